/*
 * Handles the two buttons of the activation dialog. Activate checks the input in three steps,
 * stopping at the first that fails with a message: both fields filled, the local rules passed,
 * then the server's reply. Only after all three pass does it write the serial file and replace
 * this window with the main one.
 */
using System;
using System.IO;
using System.Windows.Forms;
using AspxFormsGen5.ProductServiceReference;

namespace AspxFormsGen5
{
    /// <summary>
    /// The window shown at start when no valid serial file is found. A serial number and
    /// activation code that pass the local rules in CheckActivation are sent to the product
    /// server; only when it activates them is the serial file written beside the executable and
    /// the main window opened.
    /// </summary>
    public partial class ActivationForm : Form
    {
        public ActivationForm()
        {
            InitializeComponent();
            Icon = MySettings.AppIcon;
            Text = MySettings.AppTitle + " - Activation";
        }

        private void BtnActivate_Click(object sender, EventArgs e)
        {
            // Trimmed so that stray spaces around pasted text are dropped; only these trimmed
            // values are checked, sent and saved.
            string serialNumber = TxtSerialNumber.Text.Trim();
            string activationCode = TxtActivationCode.Text.Trim();

            if (string.IsNullOrEmpty(serialNumber) || string.IsNullOrEmpty(activationCode))
            {
                MessageBox.Show("Please enter your serial number and activation code.", MySettings.AppTitle);
                return;
            }

            if (!CheckActivation.IsSerialNumberAndActivationCodeValid(serialNumber, activationCode))
            {
                MessageBox.Show("The serial number and/or activation code is not valid.  Please check them and try again.", MySettings.AppTitle);
                return;
            }

            // The same upper-cased name goes to the server and into the confirm code line, e.g.
            // "pc-01 " becomes "PC-01".
            string computerName = Environment.MachineName.Trim().ToUpper();
            string activation;
            // Declared outside the try so that the catch can abort a client that was created
            // before the failure.
            ProductServiceClient theProductServiceClient = null;

            try
            {
                theProductServiceClient = new ProductServiceClient();
                activation = theProductServiceClient.ActivateProduct(MySettings.ProductEditionID, serialNumber, activationCode, computerName);
                theProductServiceClient.Close();
            }
            catch (Exception)
            {
                if (theProductServiceClient != null)
                {
                    theProductServiceClient.Abort();
                }
                MessageBox.Show("An error occured while trying to connect to our server.  Please try again.", MySettings.AppTitle);
                return;
            }

            // Any reply other than the exact text "activated" counts as a refusal, and the reply
            // is shown to the user.
            if (activation != "activated")
            {
                MessageBox.Show("Our server did not activate this serial number and activation code (" + activation + ").  Please contact us to retrieve your license.", MySettings.AppTitle);
                return;
            }

            // Written only after the server accepts; an existing file at this path is overwritten.
            string serialNumberFile = Path.GetDirectoryName(Application.ExecutablePath) + "\\" + MySettings.SerialNumberFileName;
            using (StreamWriter sw = new StreamWriter(serialNumberFile))
            {
                sw.WriteLine("serial number: " + serialNumber);
                sw.WriteLine("activation code: " + activationCode);
                sw.WriteLine("confirm code: " + SymmetricKey.Encrypt(computerName));
            }

            // The main window runs modally while this one is hidden, and Close runs only after the
            // main window returns.
            Hide();
            new Default().ShowDialog();
            Close();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
