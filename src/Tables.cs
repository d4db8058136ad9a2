using System.Collections.Generic;

namespace AspxFormsGen5
{
    /// <summary>
    /// The tables or views chosen for generation.
    /// </summary>
    internal class Tables : List<Table>
    {
    }
}
