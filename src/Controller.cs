/*
 * Writes a C# source file for one table's controller class, which derives from that table's base
 * controller, into the web app's Controllers directory. The constructor stores the table and
 * names, appends the controller directory to the root path and then calls Generate, so creating a
 * Controller is what writes the file.
 */
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
	/// <summary>
	/// Summary description for Controller.
	/// </summary>
	internal class Controller
	{
		private Table _table;
		private const string _fileExtension = ".cs";
		private string _webAppRootDirectory;
		private string _webAppName;
		private string _apiName;

		internal Controller(Table table, string webAppName, string apiName, string webAppRootDirectory)
		{
			_table = table;

			// we need to add /Controllers to the directory
			_webAppRootDirectory = webAppRootDirectory + MyConstants.DirectoryController;

			_webAppName = webAppName;
			_apiName = apiName;

			// Generate runs from the constructor, so the fields above must be assigned before this
			// call.
			Generate();
		}

		private void Generate()
		{
			// No separator is added here, so the directory string must already end with one.
			string fileName = _webAppRootDirectory + _table.Name + MyConstants.WordController + _fileExtension;

			// An existing file is never overwritten, so code added to it is kept when generation
			// runs again.
			if (!File.Exists(fileName))
			{
				using (StreamWriter sw = new StreamWriter(fileName))
				{
					StringBuilder sb = new StringBuilder();

					#region Header
					sb.AppendLine("using " + _webAppName + ";");
					sb.AppendLine("using " + _webAppName + "." + MyConstants.WordControllersDotBase + ";");
					sb.AppendLine("");
					sb.AppendLine("namespace " + _webAppName + "." + MyConstants.WordControllers);
					sb.AppendLine("{");
					#endregion

					sb.AppendLine("     /// <summary>");
					sb.AppendLine("     /// This file will not be overwritten.  You can put");
					sb.AppendLine("     /// additional " + _table.Name + " Controller code in this class.");
					sb.AppendLine("     /// </summary>");
					sb.AppendLine("     public class " + _table.Name + MyConstants.WordController + " : " + _table.Name + MyConstants.WordControllerBase);
					sb.AppendLine("     {");
					sb.AppendLine("     }");

					#region Footer
					sb.AppendLine("}");
					#endregion

					// The whole text is built first and then written in one call.
					sw.Write(sb.ToString());
				}
			}
		}
	}
}
