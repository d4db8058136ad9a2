using System;

namespace AspxFormsGen5
{
    /// <summary>
    /// Symmetric encryption of short texts such as the confirm code of the serial file.
    /// </summary>
    internal static class SymmetricKey
    {
        internal static string Encrypt(string plainText)
        {
            throw new NotImplementedException("SymmetricKey: filled by the issue \"Licence\" (issue 6)");
        }
    }
}
