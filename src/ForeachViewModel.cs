/*
 * Writes, for one table, the derived view model class of the Foreach list view into the ViewModels
 * Foreach folder under the given path. The class is empty and inherits the class that
 * ForeachViewModelBase writes into the Base namespace. It is written only when the file is absent,
 * so hand-written code in it survives a new run. The constructor writes the file, so the folder
 * must already exist when an instance is created.
 */
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    internal class ForeachViewModel
    {
        private Table _table;
        private const string _fileExtension = ".cs";
        private string _directory;
        private string _apiName;

        internal ForeachViewModel(Table table, string apiName, string path)
        {
            _table = table;
            // Default.CreateDirectories makes ViewModels\Foreach when the Foreach view is checked.
            _directory = path + MyConstants.DirectoryBackSlash + MyConstants.DirectoryViewModel + "Foreach" + MyConstants.DirectoryBackSlash;
            // Trimmed in the same way as in ForeachViewModelBase, so that the using and namespace
            // lines written here match the ones written into the base file.
            _apiName = apiName.Trim();
            Generate();
        }

        private void Generate()
        {
            string fullPathFileName = _directory + _table.Name + "Foreach" + MyConstants.WordViewModel + _fileExtension;
            // An existing file is never overwritten, because this class is where hand-written code
            // goes. To get a fresh copy, delete the file and run again.
            if (!File.Exists(fullPathFileName))
            {
                using (StreamWriter sw = new StreamWriter(fullPathFileName))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("using System;");
                    sb.AppendLine("using " + _apiName + "." + MyConstants.WordViewModelsDotBase + ";");
                    sb.AppendLine("");
                    sb.AppendLine("namespace " + _apiName + "." + MyConstants.WordViewModels);
                    sb.AppendLine("{");
                    sb.AppendLine("     /// <summary>");
                    sb.AppendLine("     /// This file will not be overwritten.  You can put");
                    sb.AppendLine("     /// additional " + _table.Name + "ForeachViewModel code in this class.");
                    sb.AppendLine("     /// </summary>");
                    // The class name is the table name, then "Foreach", then the WordViewModel
                    // constant. The base name follows the same pattern with WordViewModelBase, so
                    // it must match what ForeachViewModelBase writes, which is reached through the
                    // Base using above.
                    sb.AppendLine("     public class " + _table.Name + "Foreach" + MyConstants.WordViewModel + " : " + _table.Name + "Foreach" + MyConstants.WordViewModelBase);
                    sb.AppendLine("     {");
                    sb.AppendLine("     }");
                    sb.AppendLine("}");

                    sw.Write(sb.ToString());
                }
            }
        }
    }
}
