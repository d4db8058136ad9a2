using System;

namespace AspxFormsGen5
{
    /// <summary>
    /// Generator created by Default for the file(s) it writes.
    /// </summary>
    internal class StartUp
    {
        internal StartUp(string arg1, string arg2, string arg3, StartUpType arg4, Tables arg5)
        {
            throw new NotImplementedException("StartUp: filled by the issue \"Generate the project, solution and support files\" (issue 11)");
        }
    }
}
