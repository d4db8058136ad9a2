using System;

namespace AspxFormsGen5
{
    /// <summary>
    /// Generator created by Default for the file(s) it writes.
    /// </summary>
    internal class DynamicSql
    {
        internal DynamicSql(Table arg1, Tables arg2, string arg3, string arg4, DatabaseObjectToGenerateFrom arg5, bool arg6)
        {
            throw new NotImplementedException("DynamicSql: filled by the issue \"Generate with stored procedures or ad-hoc SQL\" (issue 8)");
        }
    }
}
