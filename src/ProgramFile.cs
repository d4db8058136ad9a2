using System;

namespace AspxFormsGen5
{
    /// <summary>
    /// Generator created by Default for the file(s) it writes.
    /// </summary>
    internal class ProgramFile
    {
        internal ProgramFile(string arg1, string arg2)
        {
            throw new NotImplementedException("ProgramFile: filled by the issue \"Generate the project, solution and support files\" (issue 11)");
        }
    }
}
