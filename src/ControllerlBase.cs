using System;
using System.Data;

namespace AspxFormsGen5
{
    /// <summary>
    /// Generator created by Default for the file(s) it writes.
    /// </summary>
    internal class ControllerlBase
    {
        internal ControllerlBase(Table arg1, Tables arg2, string arg3, string arg4, string arg5, string arg6, string arg7, string arg8, bool arg9, bool arg10, IsCheckedView arg11, ViewNames arg12, DatabaseObjectToGenerateFrom arg13, ApplicationVersion arg14, DotNetType arg15, ControllerBaseType arg16, bool arg17, DataTable arg18)
        {
            throw new NotImplementedException("ControllerlBase: filled by the issue \"Generate view models, controllers, the Web API and code examples\" (issue 9)");
        }
    }
}
