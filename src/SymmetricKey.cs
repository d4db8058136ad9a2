using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Symmetric (AES) encryption of short texts such as the confirm code of the serial file.
    /// The key and vector are derived from fixed values, so the same text always gives the same
    /// printable (Base64) result.
    /// </summary>
    internal static class SymmetricKey
    {
        private const string _passPhrase = "AspxFormsGen5.ConfirmCode";
        private static readonly byte[] _salt = Encoding.UTF8.GetBytes("MachineNameSalt");

        internal static string Encrypt(string plainText)
        {
            using (var keyBytes = new Rfc2898DeriveBytes(_passPhrase, _salt, 1000))
            using (Aes aes = Aes.Create())
            {
                aes.Key = keyBytes.GetBytes(32);
                aes.IV = keyBytes.GetBytes(16);

                using (var ms = new MemoryStream())
                {
                    using (var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] bytes = Encoding.UTF8.GetBytes(plainText);
                        cs.Write(bytes, 0, bytes.Length);
                    }

                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }
    }
}
