using System;

namespace AspxFormsGen5
{
    /// <summary>
    /// Generator created by Default for the file(s) it writes.
    /// </summary>
    internal class AssemblyInfoFile
    {
        internal AssemblyInfoFile(string arg1, string arg2, Language arg3)
        {
            throw new NotImplementedException("AssemblyInfoFile: filled by the issue \"Generate the project, solution and support files\" (issue 11)");
        }
    }
}
