using System;
using System.Data;

namespace AspxFormsGen5
{
    /// <summary>
    /// Generator created by Default for the file(s) it writes.
    /// </summary>
    internal class EfBusinessObject
    {
        internal EfBusinessObject(Table arg1, Tables arg2, DataTable arg3, string arg4, string arg5, bool arg6, int arg7, string arg8, string arg9, DatabaseObjectToGenerateFrom arg10)
        {
            throw new NotImplementedException("EfBusinessObject: filled by the issue \"Generate with Linq-to-Entities\" (issue 7)");
        }
    }
}
