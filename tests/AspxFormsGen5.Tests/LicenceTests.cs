/*
 * Writes a serial file beside the executable, or drives the activation window and the main window,
 * and checks that each licence path refuses. The forms are driven through FormHelper, which sets
 * controls, invokes click handlers and collects the messages they show. Each test must leave no
 * serial file behind, because every test reads and writes the same path, so the file is deleted in
 * a finally block.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace AspxFormsGen5.Tests
{
    /// <summary>
    /// The licence check at start, the activation window and Check for Updates.
    /// No serial number that passes the local rules is made here.
    /// </summary>
    public class LicenceTests
    {
        /// <summary>
        /// This is the same file name the code under test reads, in the executable's folder, so
        /// writing here controls what the start check sees.
        /// </summary>
        private static readonly string _serialFile = Path.GetDirectoryName(Application.ExecutablePath) + "/" + MySettings.SerialNumberFileName;
        /// <summary>
        /// These are six five-letter groups, so a five-letter prefix plus this plus a five-letter
        /// suffix gives eight hyphenated groups.
        /// </summary>
        private const string _middle = "-AAAAA-BBBBB-CCCCC-DDDDD-EEEEE-FFFFF";

        /// <summary>
        /// The first row has only three groups. The next two change only the first or the last
        /// group of the eight-group shape. The last row uses the eight-group serial as its own
        /// activation code.
        /// </summary>
        [Theory]
        [InlineData("AFG5P-11111-22222", "x")]
        [InlineData("XXXXX" + _middle + "-PPLUS", "AFG5P" + _middle + "-PPLUS")]
        [InlineData("AFG5P" + _middle + "-XXXXX", "AFG5P" + _middle + "-PPLUS")]
        [InlineData("AFG5P" + _middle + "-PPLUS", "AFG5P" + _middle + "-PPLUS")]
        public void StartCheckRefusesASerialFileThatFailsALocalRule(string serialNumber, string activationCode)
        {
            try
            {
                // The confirm line is built the same way for every row, so only the serial number
                // and activation code differ between cases.
                File.WriteAllLines(_serialFile, new[] { "serial number: " + serialNumber, "activation code: " + activationCode,
                    "confirm code: " + SymmetricKey.Encrypt(System.Environment.MachineName.Trim().ToUpper()) });
                Assert.False(CheckActivation.IsActivationCodeValid());
                Assert.False(CheckActivation.IsSerialNumberAndActivationCodeValid(serialNumber, activationCode));
            }
            finally
            {
                // The file is deleted even when an assert fails, so later tests do not start with
                // a serial file.
                File.Delete(_serialFile);
            }
        }

        /// <summary>
        /// Each row must produce exactly one message that contains the expected text.
        /// </summary>
        [Theory]
        [InlineData("", "", "Please enter your serial number and activation code.")]
        [InlineData("AFG5P" + _middle + "-PPLUS", "", "Please enter your serial number and activation code.")]
        [InlineData("AFG5P" + _middle + "-PPLUS", "AFG5P" + _middle + "-PPLUS", "The serial number and/or activation code is not valid.")]
        public void ActivationWindowRefusesEmptyFieldsAndARefusedPair(string serialNumber, string activationCode, string expected)
        {
            using (var form = new ActivationForm())
            {
                form.Show();
                FormHelper.Get<TextBox>(form, "TxtSerialNumber").Text = serialNumber;
                FormHelper.Get<TextBox>(form, "TxtActivationCode").Text = activationCode;
                var messages = FormHelper.CatchMessages(() => FormHelper.Click(form, "BtnActivate_Click"));
                Assert.Single(messages);
                Assert.Contains(expected, messages[0]);
                // A refused activation must not write a serial file.
                Assert.False(File.Exists(_serialFile));
                form.Hide();
            }
        }
    
        [Fact]
        public void CheckForUpdatesIsRefusedAsUnlicensedAndRemovesTheSerialFile()
        {
            // The serial number has the eight-group shape, but the activation and confirm codes
            // are a single letter.
            File.WriteAllLines(_serialFile, new[] { "serial number: AFG5P" + _middle + "-PPLUS", "activation code: x", "confirm code: x" });
            try
            {
                using (var form = new Default())
                {
                    form.Show();
                    var messages = FormHelper.CatchMessages(() => FormHelper.Click(form, "BtnCheckForUpdates_Click"));
                    Assert.Single(messages);
                    Assert.Contains("The copy you have may be unlicensed.", messages[0]);
                    // The click handler itself must remove the file; the finally block only covers
                    // a failed assert.
                    Assert.False(File.Exists(_serialFile));
                    form.Hide();
                }
            }
            finally
            {
                File.Delete(_serialFile);
            }
        }
    }
}
