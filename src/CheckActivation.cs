using System;
using System.IO;
using System.Windows.Forms;

namespace AspxFormsGen5
{
	/// <summary>
	/// Summary description for CheckActivation.
	/// </summary>
	sealed class CheckActivation
	{
		private CheckActivation() { } // clean code warning fix - hide the implicit default constructor

		/// <summary>
		/// Starts the program: the main window opens only behind a valid serial file, otherwise
		/// the activation window opens.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			if (IsActivationCodeValid())
			{
				ShowMainForm();
			}
			else
			{
				ShowActivationForm();
			}
		}

		/// <summary>
		/// Reads the serial file beside the executable and validates its contents. Returns false
		/// when the file is absent; a read failure shows a message and returns false.
		/// </summary>
		internal static bool IsActivationCodeValid()
		{
			bool isActivationCodeValid = false;

			string currentDirectory = Path.GetDirectoryName(Application.ExecutablePath);
			string serialNumberFile = currentDirectory + "\\" + MySettings.SerialNumberFileName;

			if (File.Exists(serialNumberFile))
			{
				string serialNumber = string.Empty;
				string activationCode = string.Empty;
				string confirmCode = string.Empty;

				try
				{
					using (StreamReader sr = new StreamReader(serialNumberFile))
					{
						// Only the first three lines are used, each with its label prefix
						// stripped. A missing line leaves that value empty, so validation then
						// fails.
						int intLineCounter = 1;
						string line;

						while ((line = sr.ReadLine()) != null)
						{
							if (intLineCounter == 1)
							{
								serialNumber = line.Replace("serial number: ", "");
							}
							else if (intLineCounter == 2)
							{
								activationCode = line.Replace("activation code: ", "");
							}
							else if (intLineCounter == 3)
							{
								// the subscription is in line 4, but we don't need it right now
								confirmCode = line.Replace("confirm code: ", "");
								break;
							}

							intLineCounter++;
						}
					}
				}
				catch
				{
					MessageBox.Show("An error occured while trying to parse file to get serial number, activation code, confirm code, and/or subscription.");
					return false;
				}

				isActivationCodeValid = IsActivationCodeValid(serialNumber, activationCode, confirmCode);
			}

			return isActivationCodeValid;
		}

		/// <summary>
		/// Requires a 47-character serial and a 47-character activation code. Only the serial is
		/// trimmed, so stray spaces around the activation code make it fail.
		/// </summary>
		internal static bool IsActivationCodeValid(string serialNumber, string activationCode, string confirmCode)
		{
			bool isActivationCodeValid = false;

			string s64AlphaNumeric = string.Empty;

			serialNumber = serialNumber.Trim();

			int intMaxLengthTotal = 47;

			// make sure the serial number (maximum length should be 47 characters) and s64 are not empty, and contain at least 1 character
			if (!string.IsNullOrEmpty(serialNumber) && !string.IsNullOrEmpty(activationCode) && serialNumber.Length == intMaxLengthTotal && activationCode.Length == intMaxLengthTotal)
			{
				try
				{
					string first5Letters = serialNumber.Substring(0, 5);
					// Index 41 plus 6 characters ends at 47, so both Substring calls rely on the
					// length check above.
					string last6Characters = serialNumber.Substring(41, 6);

					if (first5Letters == MySettings.AppActivationFirst5Letters && last6Characters == MySettings.AppActivationLastCharacters)
					{
						// start by doing activation
						// to convert numbers to letters or letters to numbers
						GenerateProductSerial gps = new GenerateProductSerial();

						// The expected activation code is built one serial character at a time and
						// must match the given code exactly.
						foreach (char c in serialNumber)
						{
							s64AlphaNumeric += gps.ConvertSerial(c.ToString());
						}
						// The machine name is trimmed and upper-cased before encrypting, so case
						// differences in the name do not change the confirm code.
						if (s64AlphaNumeric == activationCode)
						{
							// now the confirm code
							string localComputerName = SymmetricKey.Encrypt(Environment.MachineName.ToString().Trim().ToUpper());

							// the user may this application may have been activated, but not the same computer. a user cannot copy an activation and use on a different computer
							// the serial number and activation code will be the same, but the computer was changed
							if (confirmCode == localComputerName)
							{
								return true;
							}
						}
					}
				}
				catch { }
			}

			// Any exception in the checks above ends here as false.
			return isActivationCodeValid;
		}

		/// <summary>
		/// To see if the serial number is valid or not
		/// </summary>
		/// <param name="serialNumber"></param>
		/// <param name="activationCode"></param>
		/// <returns></returns>
		internal static bool IsSerialNumberAndActivationCodeValid(string serialNumber, string activationCode)
		{
			bool isSerialNumberValid = false;

			string s64AlphaNumeric = string.Empty;

			serialNumber = serialNumber.Trim();

			int intMaxLengthTotal = 47;

			// make sure the serial number (maximum length should be 47 characters) and s64 are not empty, and contain at least 1 character
			if (!string.IsNullOrEmpty(serialNumber) && !string.IsNullOrEmpty(activationCode) && serialNumber.Length == intMaxLengthTotal && activationCode.Length == intMaxLengthTotal)
			{
				// Same serial and activation rules as above, without the machine check and without
				// a try block.
				string first5Letters = serialNumber.Substring(0, 5);
				string last6Characters = serialNumber.Substring(41, 6);

				if (first5Letters == MySettings.AppActivationFirst5Letters && last6Characters == MySettings.AppActivationLastCharacters)
				{
					// start by doing activation
					// to convert numbers to letters or letters to numbers
					GenerateProductSerial gps = new GenerateProductSerial();

					foreach (char c in serialNumber)
					{
						s64AlphaNumeric += gps.ConvertSerial(c.ToString());
					}

					if (s64AlphaNumeric == activationCode)
					{
						isSerialNumberValid = true;
					}
				}
			}

			return isSerialNumberValid;
		}

		private static void ShowActivationForm()
		{
			ActivationForm activationForm = new ActivationForm();
			activationForm.ShowDialog();
		}

		private static void ShowMainForm()
		{
			Default defaultForm = new Default();
			defaultForm.ShowDialog();
		}
	}
}
