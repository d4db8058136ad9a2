using System;

namespace AspxFormsGen5
{
    /// <summary>
    /// Generator created by Default for the file(s) it writes.
    /// </summary>
    internal class SolutionFile
    {
        internal SolutionFile(string arg1, string arg2, string arg3, string arg4, string arg5, bool arg6, string arg7, string arg8, Language arg9)
        {
            throw new NotImplementedException("SolutionFile: filled by the issue \"Generate the project, solution and support files\" (issue 11)");
        }
    }
}
