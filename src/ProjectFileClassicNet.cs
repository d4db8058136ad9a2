using System;

namespace AspxFormsGen5
{
    /// <summary>
    /// Generator created by Default for the file(s) it writes.
    /// </summary>
    internal class ProjectFileClassicNet
    {
        internal ProjectFileClassicNet(Tables arg1, string arg2, Language arg3, string arg4, string arg5, DatabaseObjectToGenerateFrom arg6, ApplicationVersion arg7, bool arg8, string arg9, bool arg10, DotNetType arg11, bool arg12)
        {
            throw new NotImplementedException("ProjectFileClassicNet: filled by the issue \"Generate with stored procedures or ad-hoc SQL\" (issue 8)");
        }
    }
}
