using System;

namespace AspxFormsGen5
{
    /// <summary>
    /// Generator created by Default for the file(s) it writes.
    /// </summary>
    internal class BundleConfig
    {
        internal BundleConfig(string arg1)
        {
            throw new NotImplementedException("BundleConfig: filled by the issue \"Generate the project, solution and support files\" (issue 11)");
        }
    }
}
