using System;

namespace AspxFormsGen5
{
    /// <summary>
    /// Generator created by Default for the file(s) it writes.
    /// </summary>
    internal class MaskPartialView
    {
        internal MaskPartialView(Table arg1, string arg2)
        {
            throw new NotImplementedException("MaskPartialView: filled by the issue \"Generate the list views\" (issue 10)");
        }
    }
}
