using System;

namespace AspxFormsGen5
{
    /// <summary>
    /// Generator created by Default for the file(s) it writes.
    /// </summary>
    internal class MVCGridView
    {
        internal MVCGridView(MVCGridViewType arg1, Table arg2, Tables arg3, string arg4, string arg5, string arg6, ViewNames arg7, string arg8, string arg9, DotNetType arg10, ApplicationVersion arg11, bool arg12, string arg13)
        {
            throw new NotImplementedException("MVCGridView: filled by the issue \"Generate the list views\" (issue 10)");
        }
    }
}
