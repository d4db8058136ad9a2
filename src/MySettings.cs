using System.Drawing;

namespace AspxFormsGen5
{
    /// <summary>
    /// The edition this build is, and the values that name it: title, version, icon, the serial
    /// file beside the executable and the fixed parts of a serial number.
    /// </summary>
    internal static class MySettings
    {
        internal static ApplicationVersion AppVersion
        {
            get { return ApplicationVersion.ProfessionalPlus; }
        }

        internal static ApplicationType AppType
        {
            get { return ApplicationType.ASPCORE10; }
        }

        internal static string AppVersionNumber
        {
            get { return "1.0"; }
        }

        internal static string AppTitle
        {
            get { return "AspxFormsGen5 " + AppVersionNumber + " Professional Plus"; }
        }

        /// <summary>
        /// The form's own icon from its resources.
        /// </summary>
        internal static Icon AppIcon
        {
            get { return (Icon)new System.ComponentModel.ComponentResourceManager(typeof(Default)).GetObject("$this.Icon"); }
        }

        internal static string ProductEditionID
        {
            get { return "AFG5-PROPLUS-10"; }
        }

        internal static string SerialNumberFileName
        {
            get { return "SerialNumber.txt"; }
        }

        /// <summary>
        /// A serial number is eight groups of five characters joined by dashes (47 characters);
        /// the first group and the last dash and group are fixed for this edition.
        /// </summary>
        internal static string AppActivationFirst5Letters
        {
            get { return "AFG5P"; }
        }

        internal static string AppActivationLastCharacters
        {
            get { return "-PPLUS"; }
        }
    }
}
