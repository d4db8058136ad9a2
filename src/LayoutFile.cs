using System;

namespace AspxFormsGen5
{
    /// <summary>
    /// Generator created by Default for the file(s) it writes.
    /// </summary>
    internal class LayoutFile
    {
        internal LayoutFile(string arg1, string arg2, string arg3)
        {
            throw new NotImplementedException("LayoutFile: filled by the issue \"Generate the project, solution and support files\" (issue 11)");
        }
    }
}
