using System;

namespace AspxFormsGen5
{
    /// <summary>
    /// Generator created by Default for the file(s) it writes.
    /// </summary>
    internal class FunctionsFile
    {
        internal FunctionsFile(string arg1, string arg2, string arg3, Language arg4, string arg5)
        {
            throw new NotImplementedException("FunctionsFile: filled by the issue \"Generate the project, solution and support files\" (issue 11)");
        }
    }
}
