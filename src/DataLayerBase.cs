using System;
using System.Data;

namespace AspxFormsGen5
{
    /// <summary>
    /// Generator created by Default for the file(s) it writes.
    /// </summary>
    internal class DataLayerBase
    {
        internal DataLayerBase(Table arg1, Tables arg2, DataTable arg3, string arg4, string arg5, bool arg6, int arg7, string arg8, string arg9, DatabaseObjectToGenerateFrom arg10, ApplicationVersion arg11, string arg12, DotNetType arg13)
        {
            throw new NotImplementedException("DataLayerBase: filled by the issue \"Generate with Linq-to-Entities\" (issue 7)");
        }
    }
}
