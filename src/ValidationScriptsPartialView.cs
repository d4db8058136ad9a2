using System;

namespace AspxFormsGen5
{
    /// <summary>
    /// Generator created by Default for the file(s) it writes.
    /// </summary>
    internal class ValidationScriptsPartialView
    {
        internal ValidationScriptsPartialView(string arg1)
        {
            throw new NotImplementedException("ValidationScriptsPartialView: filled by the issue \"Generate the project, solution and support files\" (issue 11)");
        }
    }
}
