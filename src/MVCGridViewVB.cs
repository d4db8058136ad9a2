using System;

namespace AspxFormsGen5
{
    /// <summary>
    /// Generator created by Default for the file(s) it writes.
    /// </summary>
    internal class MVCGridViewVB
    {
        internal MVCGridViewVB(MVCGridViewType arg1, Table arg2, Tables arg3, string arg4, string arg5, ViewNames arg6, string arg7, string arg8, ApplicationVersion arg9, ApplicationType arg10, bool arg11, string arg12)
        {
            throw new NotImplementedException("MVCGridViewVB: filled by the issue \"VB page views\" (issue 12)");
        }
    }
}
