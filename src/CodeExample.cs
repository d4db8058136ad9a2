using System;
using System.Data;

namespace AspxFormsGen5
{
    /// <summary>
    /// Generator created by Default for the file(s) it writes.
    /// </summary>
    internal class CodeExample
    {
        internal CodeExample(Table arg1, Tables arg2, DataTable arg3, string arg4, string arg5, string arg6, bool arg7, string arg8, DatabaseObjectToGenerateFrom arg9, DotNetType arg10, ApplicationVersion arg11, bool arg12)
        {
            throw new NotImplementedException("CodeExample: filled by the issue \"Generate view models, controllers, the Web API and code examples\" (issue 9)");
        }
    }
}
