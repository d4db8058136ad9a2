using System;

namespace AspxFormsGen5
{
    /// <summary>
    /// Turns a serial number into its activation code, one character at a time.
    /// </summary>
    internal class GenerateProductSerial
    {
        internal string ConvertSerial(string serialCharacter)
        {
            throw new NotImplementedException("GenerateProductSerial: filled by the issue \"Licence\" (issue 6)");
        }
    }
}
