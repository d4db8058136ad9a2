using System;

namespace AspxFormsGen5
{
    /// <summary>
    /// Generator created by Default for the file(s) it writes.
    /// </summary>
    internal class FieldTypeFile
    {
        internal FieldTypeFile(string arg1, Language arg2, string arg3)
        {
            throw new NotImplementedException("FieldTypeFile: filled by the issue \"Generate the project, solution and support files\" (issue 11)");
        }
    }
}
