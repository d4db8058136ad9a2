using System;
using System.Data;

namespace AspxFormsGen5
{
    /// <summary>
    /// Generator created by Default for the file(s) it writes.
    /// </summary>
    internal class EfDbContext
    {
        internal EfDbContext(Tables arg1, DataTable arg2, string arg3, string arg4, bool arg5, int arg6, string arg7, string arg8, DatabaseObjectToGenerateFrom arg9, string arg10, string arg11, string arg12, string arg13)
        {
            throw new NotImplementedException("EfDbContext: filled by the issue \"Generate with Linq-to-Entities\" (issue 7)");
        }
    }
}
