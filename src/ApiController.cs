using System;

namespace AspxFormsGen5
{
    /// <summary>
    /// Generator created by Default for the file(s) it writes.
    /// </summary>
    internal class ApiController
    {
        internal ApiController(Table arg1, string arg2, string arg3)
        {
            throw new NotImplementedException("ApiController: filled by the issue \"Generate view models, controllers, the Web API and code examples\" (issue 9)");
        }
    }
}
