using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes the editable Web API controller for one table; it is created only when absent and
    /// inherits the generated API controller base.
    /// </summary>
    internal class ApiController
    {
        private Table _table;
        private const string _fileExtension = ".cs";
        private string _directory;
        private string _webApiName;

        internal ApiController(Table table, string webApiName, string path)
        {
            _table = table;
            // The Web API directory comes without a trailing separator.
            _directory = path + MyConstants.DirectoryBackSlash + MyConstants.DirectoryApiController;
            _webApiName = webApiName;
            Generate();
        }

        private void Generate()
        {
            // For a table named Orders the name is OrdersApiController.cs, matching the class.
            string targetFilename = _directory + _table.Name + MyConstants.WordApi + MyConstants.WordController + _fileExtension;

            // Don't overwrite the controller if it already exists; you may add code to it.
            if (!File.Exists(targetFilename))
            {
                using (StreamWriter sw = new StreamWriter(targetFilename))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("using System;");
                    sb.AppendLine("using " + _webApiName + "." + MyConstants.WordApi + MyConstants.WordControllersDotBase + ";");
                    sb.AppendLine("");
                    sb.AppendLine("namespace " + _webApiName + "." + MyConstants.WordControllers);
                    sb.AppendLine("{");
                    sb.AppendLine("     /// <summary>");
                    sb.AppendLine("     /// This file will not be overwritten.  You can put");
                    sb.AppendLine("     /// additional " + _table.Name + " " + MyConstants.WordApi + "Controller code in this class.");
                    sb.AppendLine("     /// </summary>");
                    sb.AppendLine("     public class " + _table.Name + MyConstants.WordApi + MyConstants.WordController + " : " + _table.Name + MyConstants.WordApi + MyConstants.WordControllerBase);
                    sb.AppendLine("     {");
                    sb.AppendLine("     }");
                    sb.AppendLine("}");
                    sw.Write(sb.ToString());
                }
            }
        }
    }
}
