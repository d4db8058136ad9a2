using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes a VB stub class for one table that inherits its generated base class, so custom code
    /// added to it survives later regeneration. All work happens in the constructor.
    /// </summary>
    class ControllerVB
    {
        // Receives table information
        private Table _table;

        // VB file extension
        private const string _fileExtension = ".vb";

        // Base directory where files should be stored
        private string _directory;

        // Website name
        private string _websiteName;


        // Create controller files
        internal ControllerVB(Table table, string path, string websiteName)
        {
            // _directory is joined to the file name by plain concatenation, so path and
            // MyConstants.DirectoryController must together end with a separator.
            _table = table;

            // Set _directory
            _directory = path + MyConstants.DirectoryController;

            // Set website name
            _websiteName = websiteName.Trim();

            // Build controller file
            Generate();
        }


        // Build controller file
        private void Generate()
        {
            // Set file information
            string filename = _directory + _table.Name + MyConstants.WordController + _fileExtension;

            // Only create file if it does not already exist
            if (!File.Exists(filename))
            {
                // Create file
                using (StreamWriter writer = new StreamWriter(filename))
                {
                    // Create and store contents in StringBuilder: SB
                    StringBuilder SB = new StringBuilder();


                    // Part 1:
                    SB.AppendLine("Imports System");
                    // The namespace imported here must match the one the base-class generator
                    // uses, or the Inherits line below will not resolve.
                    SB.AppendLine("Imports "+_websiteName+"."+MyConstants.WordControllersDotBase);
                    SB.AppendLine("");
                    SB.AppendLine("Namespace "+MyConstants.WordControllers);
                    // The promise in this summary holds only because Generate skips files that
                    // already exist.
                    SB.AppendLine("     ''' <summary>");
                    SB.AppendLine("     ''' This file will not be overwritten.  You can put");
                    SB.AppendLine("     ''' additional "+_table.Name+" Controller code in this class.");
                    SB.AppendLine("     ''' </summary>");
                    SB.AppendLine("     Friend Class "+_table.Name+ MyConstants.WordController);
                    // Class and base names both start with _table.Name, so they stay paired per
                    // table.
                    SB.AppendLine("         Inherits "+_table.Name+ MyConstants.WordControllerBase);  // Inherits _base file
                    SB.AppendLine("     End Class");
                    SB.AppendLine("End Namespace");

                    // Write contents of StringBuilder to file
                    writer.Write(SB.ToString());
                }
            }

        }
    }
}
