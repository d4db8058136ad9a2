using System;

namespace AspxFormsGen5
{
    /// <summary>
    /// Generator created by Default for the file(s) it writes.
    /// </summary>
    internal class ViewImportsFile
    {
        internal ViewImportsFile(string arg1, string arg2, string arg3, bool arg4, Language arg5)
        {
            throw new NotImplementedException("ViewImportsFile: filled by the issue \"Generate the project, solution and support files\" (issue 11)");
        }
    }
}
