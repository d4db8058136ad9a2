using System;

namespace AspxFormsGen5
{
    /// <summary>
    /// Generator created by Default for the file(s) it writes.
    /// </summary>
    internal class StoredProcedure
    {
        internal StoredProcedure(Table arg1, string arg2, string arg3, bool arg4, int arg5, string arg6, string arg7, DatabaseObjectToGenerateFrom arg8, string arg9, bool arg10)
        {
            throw new NotImplementedException("StoredProcedure: filled by the issue \"Generate with stored procedures or ad-hoc SQL\" (issue 8)");
        }
    }
}
