using System;

namespace AspxFormsGen5
{
    /// <summary>
    /// Generator created by Default for the file(s) it writes.
    /// </summary>
    internal class ModelBase
    {
        internal ModelBase(Table arg1, string arg2, string arg3, DotNetType arg4)
        {
            throw new NotImplementedException("ModelBase: filled by the issue \"Generate with Linq-to-Entities\" (issue 7)");
        }
    }
}
