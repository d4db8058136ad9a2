using System;

namespace AspxFormsGen5
{
    /// <summary>
    /// Generator created by Default for the file(s) it writes.
    /// </summary>
    internal class ForeachViewModel
    {
        internal ForeachViewModel(Table arg1, string arg2, string arg3)
        {
            throw new NotImplementedException("ForeachViewModel: filled by the issue \"Generate view models, controllers, the Web API and code examples\" (issue 9)");
        }
    }
}
