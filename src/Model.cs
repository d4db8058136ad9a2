/*
 * Writes the editable model class for one table into the API project's Models folder, as a thin
 * subclass of the generated ModelBase class, and only when that file does not exist yet. The
 * constructor stores the table, folder and API name and then calls Generate at once, so creating
 * an instance is what writes the file.
 */
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    internal class Model
    {
        private Table _table;
        private const string _fileExtension = ".cs";
        private string _directory;
        private string _apiName;

        internal Model(Table table, string apiName, string path)
        {
            _table = table;
            // The API directory comes without a trailing separator, e.g. "C:\Out\Shop\ShopAPI".
            _directory = path + MyConstants.DirectoryBackSlash + MyConstants.DirectoryModel;
            _apiName = apiName;
            Generate();
        }

        private void Generate()
        {
            // The name joins the folder, the table name and the Model suffix, e.g.
            // Models\OrdersModel.cs for a table named Orders; ProjectFileClassicNet lists the same
            // name, so both must change together.
            string fullPathFileName = _directory + _table.Name + MyConstants.WordModel + _fileExtension;

            // An existing model file is kept as it is, so code added to it survives regeneration.
            if (!File.Exists(fullPathFileName))
            {
                using (StreamWriter sw = new StreamWriter(fullPathFileName))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("using System;");
                    // Must name the namespace ModelBase writes, or the base class does not resolve.
                    sb.AppendLine("using " + _apiName + "." + MyConstants.WordModelsDotBase + ";");
                    sb.AppendLine("");
                    sb.AppendLine("namespace " + _apiName + "." + MyConstants.WordModels);
                    sb.AppendLine("{");
                    sb.AppendLine("     /// <summary>");
                    sb.AppendLine("     /// This file will not be overwritten.  You can put");
                    sb.AppendLine("     /// additional " + _table.Name + " Model code in this class.");
                    sb.AppendLine("     /// </summary>");
                    // The base class name is the table name plus ModelBase, the exact name
                    // ModelBase declares, so the inheritance only compiles while the two agree.
                    sb.AppendLine("     public class " + _table.Name + MyConstants.WordModel + " : " + _table.Name + MyConstants.WordModelBase);
                    sb.AppendLine("     {");
                    sb.AppendLine("     }");
                    sb.AppendLine("}");

                    sw.Write(sb.ToString());
                }
            }
        }
    }
}
