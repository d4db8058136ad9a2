using System;

namespace AspxFormsGen5
{
    /// <summary>
    /// Generator created by Default for the file(s) it writes.
    /// </summary>
    internal class BusinessObject
    {
        internal BusinessObject(Table arg1, string arg2, string arg3)
        {
            throw new NotImplementedException("BusinessObject: filled by the issue \"Generate with Linq-to-Entities\" (issue 7)");
        }
    }
}
