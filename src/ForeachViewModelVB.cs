using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes the hand-editable ForeachViewModel class, which only inherits from the generated base
    /// class.
    /// </summary>
    class ForeachViewModelVB
    {
        private Table _table;
        private const string _fileExtension = ".vb";
        private string _directory;
        private string _websiteName;

        /// <summary>
        /// Constructor
        /// </summary>
        internal ForeachViewModelVB(Table table, string path, string websiteName)
        {
            _table = table;
            _directory = path + MyConstants.DirectoryViewModel;
            _websiteName = websiteName;
            Generate();
        }

        private void Generate()
        {
            string fullPathFileName = _directory + _table.Name + "Foreach" + MyConstants.WordViewModel + _fileExtension;
            // An existing file is kept, so user code added to the view model survives
            // regeneration.
            if (!File.Exists(fullPathFileName))
            {
                using (StreamWriter sw = new StreamWriter(fullPathFileName))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("Imports System");
                    // The Imports line uses the website name without trimming it, unlike the base
                    // generator, so a name with spaces around it produces a different namespace.
                    sb.AppendLine("Imports " + _websiteName + "." + MyConstants.WordViewModelsDotBase);
                    sb.AppendLine("");
                    sb.AppendLine("Namespace " + MyConstants.WordViewModels);
                    sb.AppendLine("     ''' <summary>");
                    sb.AppendLine("     ''' This file will not be overwritten.  You can put");
                    sb.AppendLine("     ''' additional " + _table.Name + "ForeachViewModel code in this class.");
                    sb.AppendLine("     ''' </summary>");
                    sb.AppendLine("     Public Class " + _table.Name + "Foreach" + MyConstants.WordViewModel);
                    sb.AppendLine("         Inherits " + _table.Name + "Foreach" + MyConstants.WordViewModelBase);
                    sb.AppendLine("     End Class");
                    sb.AppendLine("End Namespace");

                    sw.Write(sb.ToString());
                }
            }
        }
    } // ends class
}
