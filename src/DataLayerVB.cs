using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    class DataLayerVB
    {
        private Table _table;
        private const string _fileExtension = ".vb";
        private string _nameSpace;
        private string _directory;
        private ApplicationType _appType;
        private string _websiteName;

        internal DataLayerVB()
        { }

        /// <summary>
        /// Construction writes the file at once; the default constructor writes nothing.
        /// </summary>
        internal DataLayerVB(Table table, string nameSpace, string path,
                             ApplicationType appType = ApplicationType.ASPNET, string websiteName = "")
        {
            _table = table;
            _nameSpace = nameSpace;
            _directory = path + MyConstants.DirectoryDataLayer;
            _appType = appType;
            // Trimmed here because it is written straight into the Imports line for MVC 5 and
            // WinForms output.
            _websiteName = websiteName.Trim();
            Generate();
        }

        private void Generate()
        {
            // For a table named Order this gives the data-layer directory plus Order,
            // WordDataLayer and ".vb".
            string fullPath = _directory + _table.Name + MyConstants.WordDataLayer + _fileExtension;
            // Existing files are never touched, so hand-written additions in this class survive
            // regeneration; delete the file to get a fresh one.
            if (!File.Exists(fullPath))
            {
                using (StreamWriter sw = new StreamWriter(fullPath))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("Imports System");

                    // MVC 5 and WinForms output imports the base through the website name and
                    // declares a bare DataLayer namespace, while other types nest it under the
                    // configured namespace.
                    if (_appType == ApplicationType.ASPNETMVC5 ||
                            _appType == ApplicationType.WINFORMS)
                    {
                        sb.AppendLine("Imports " + _websiteName + ".DataLayer.Base");
                        sb.AppendLine("");
                        sb.AppendLine("Namespace DataLayer");
                    }
                    else
                    {
                        sb.AppendLine("Imports " + _nameSpace + ".DataLayer.Base");
                        sb.AppendLine("");
                        sb.AppendLine("Namespace " + _nameSpace + ".DataLayer");
                    }

                    sb.AppendLine("");
                    sb.AppendLine("     ''' <summary>");
                    sb.AppendLine("     ''' This file will not be overwritten.  You can put");
                    sb.AppendLine("     ''' additional " + _table.Name + " DataLayer code in this class");
                    sb.AppendLine("     ''' </summary>");
                    sb.AppendLine("     Friend Class " + _table.Name + MyConstants.WordDataLayer);
                    // The base class name is built from the literal "DataLayerBase", not from
                    // MyConstants.WordDataLayer, so both must stay in step with the generated base
                    // file.
                    sb.AppendLine("         Inherits " + _table.Name + "DataLayerBase");
                    WriteConstructor(sb);
                    sb.AppendLine("     End Class");
                    sb.AppendLine("End Namespace");
                    sw.Write(sb.ToString());
                }
            }
        }

        private void WriteConstructor(StringBuilder sb)
        {
            sb.AppendLine("         ' constructor");
            sb.AppendLine("         Friend Sub New()");
            sb.AppendLine("         End Sub");
        }
    }
}
