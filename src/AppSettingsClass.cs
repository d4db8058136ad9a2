using System;

namespace AspxFormsGen5
{
    /// <summary>
    /// Generator created by Default for the file(s) it writes.
    /// </summary>
    internal class AppSettingsClass
    {
        internal AppSettingsClass(string arg1, string arg2, string arg3, string arg4, string arg5, string arg6)
        {
            throw new NotImplementedException("AppSettingsClass: filled by the issue \"Generate with stored procedures or ad-hoc SQL\" (issue 8)");
        }
    }
}
