/*
 * Writes a Visual Basic source file that declares an empty API controller class for one table,
 * which inherits from that table's base API controller class. The constructor stores the table,
 * the target directory and the website name, then calls Generate at once, so constructing the
 * object is what produces the file. Generation is skipped when the target file already exists, so
 * code added to it by hand survives later runs.
 */
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    class ApiControllerVB
    {
        #region private fields

        private Table _table;
        private const string _fileExtension = ".vb";
        private string _directory;
        private string _websiteName;

        #endregion // End Of private fields

        #region constructors

  
        internal ApiControllerVB(Table table, string path, string websiteName)
        {
            this._table = table;
            // Plain string concatenation with no separator added, so path and the directory
            // constant must already join into a valid directory; the file name is appended the
            // same way in Generate.
            this._directory = path + MyConstants.DirectoryApiController;
            this._websiteName = websiteName;

            // Generate reads all three fields, so it has to run after they are assigned.
            Generate();
        }

        #endregion //End Of constructors

        #region private methods

        private void Generate()
        {
            // The file name is the generated class name plus ".vb", so the file and the class it
            // declares always share a name.
            string targetFilename = this._directory + this._table.Name + 
                MyConstants.WordApi + MyConstants.WordController + _fileExtension;

            // Don't overwrite the base controller if it already exists.
            // You may add additional code to it.
            // API Controller dierectory should be empty if your initial code generation.
            if (!File.Exists(targetFilename))
            {
                // StreamWriter creates the file, but it throws if the directory does not already
                // exist.
                using (StreamWriter sw = new StreamWriter(targetFilename))
                {
                    // The whole text is built in memory and then written with one Write call.
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("Imports System");
                    sb.AppendLine("Imports " + this._websiteName + "." 
                        + MyConstants.WordApi + MyConstants.WordControllersDotBase);
                    sb.AppendLine("");
                    sb.AppendLine("Namespace " + MyConstants.WordControllers);
                    sb.AppendLine("     ''' <summary>");
                    sb.AppendLine("     ''' This file will not be overwritten.  You can put");
                    sb.AppendLine("     ''' additional " + this._table.Name + " " +
                        MyConstants.WordApi + "Controller code in this class.");
                    sb.AppendLine("     ''' </summary>");
                    sb.AppendLine("     Public Class " + this._table.Name + MyConstants.WordApi +
                        MyConstants.WordController);
                    // The base class name ends in WordControllerBase and is resolved through the
                    // Controllers base namespace imported above.
                    sb.AppendLine("         Inherits " + this._table.Name + MyConstants.WordApi +
                        MyConstants.WordControllerBase);
                    sb.AppendLine("     End Class");
                    sb.AppendLine("End Namespace");
                    sw.Write(sb.ToString());
                }
            }
        }

        #endregion //End Of private methods
    }
}
