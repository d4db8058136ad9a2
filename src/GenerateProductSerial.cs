namespace AspxFormsGen5
{
    /// <summary>
    /// Turns a serial number into its activation code, one character at a time: numbers become
    /// letters and letters become numbers or other letters, by a fixed rotation of the digits
    /// and letters; any other character, such as the dashes, stays as it is.
    /// </summary>
    internal class GenerateProductSerial
    {
        private const string _characters = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        internal string ConvertSerial(string serialCharacter)
        {
            int index = _characters.IndexOf(serialCharacter.ToUpper());

            if (serialCharacter.Length != 1 || index < 0)
            {
                return serialCharacter;
            }

            return _characters[(index + 18) % _characters.Length].ToString();
        }
    }
}
