using System;

namespace AspxFormsGen5
{
    /// <summary>
    /// Generator created by Default for the file(s) it writes.
    /// </summary>
    internal class CrudOperationFile
    {
        internal CrudOperationFile(string arg1, Language arg2, string arg3)
        {
            throw new NotImplementedException("CrudOperationFile: filled by the issue \"Generate the project, solution and support files\" (issue 11)");
        }
    }
}
