using System;
using System.Data;

namespace AspxFormsGen5
{
    /// <summary>
    /// Generator created by Default for the file(s) it writes.
    /// </summary>
    internal class DataLayerBaseClassic
    {
        internal DataLayerBaseClassic(Table arg1, Tables arg2, DataTable arg3, string arg4, string arg5, bool arg6, int arg7, string arg8, string arg9, DatabaseObjectToGenerateFrom arg10, ApplicationVersion arg11)
        {
            throw new NotImplementedException("DataLayerBaseClassic: filled by the issue \"Generate with stored procedures or ad-hoc SQL\" (issue 8)");
        }
    }
}
