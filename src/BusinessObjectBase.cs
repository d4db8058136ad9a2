using System;
using System.Data;

namespace AspxFormsGen5
{
    /// <summary>
    /// Generator created by Default for the file(s) it writes.
    /// </summary>
    internal class BusinessObjectBase
    {
        internal BusinessObjectBase(Table arg1, Tables arg2, DataTable arg3, string arg4, string arg5, DatabaseObjectToGenerateFrom arg6, bool arg7, ApplicationVersion arg8, DotNetType arg9, BusinessObjectBaseType arg10)
        {
            throw new NotImplementedException("BusinessObjectBase: filled by the issue \"Generate with Linq-to-Entities\" (issue 7)");
        }
    }
}
