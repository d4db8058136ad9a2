using System;

namespace AspxFormsGen5
{
    /// <summary>
    /// Generator created by Default for the file(s) it writes.
    /// </summary>
    internal class ViewStartFile
    {
        internal ViewStartFile(string arg1, Language arg2)
        {
            throw new NotImplementedException("ViewStartFile: filled by the issue \"Generate the project, solution and support files\" (issue 11)");
        }
    }
}
