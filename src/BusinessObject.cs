using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes the editable business class for one table, which inherits the generated base class
    /// and is only ever created once.
    /// </summary>
    internal class BusinessObject
    {
        private Table _table;
        private const string _fileExtension = ".cs";
        private string _nameSpace;
        private string _directory;

        internal BusinessObject(Table table, string nameSpace, string path)
        {
            _table = table;
            _nameSpace = nameSpace;
            // The API directory comes without a trailing separator.
            _directory = path + MyConstants.DirectoryBackSlash + MyConstants.DirectoryBusinessObject;
            Generate();
        }

        private void Generate()
        {
            // For a table named Orders this gives the directory followed by Orders.cs.
            string targetFile = _directory + _table.Name + _fileExtension;

            // Don't overwrite the business object if it already exists.
            // You may add additional code to it.
            if (!File.Exists(targetFile))
            {
                using (StreamWriter sw = new StreamWriter(targetFile))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("using System;");
                    sb.AppendLine("using " + _nameSpace + "." + MyConstants.WordBusinessObject + ".Base;");
                    sb.AppendLine("");
                    sb.AppendLine("namespace " + _nameSpace + "." + MyConstants.WordBusinessObject);
                    sb.AppendLine("{");
                    sb.AppendLine("     /// <summary>");
                    sb.AppendLine("     /// This file will not be overwritten.  You can put");
                    sb.AppendLine("     /// additional " + _table.Name + " Business Layer code in this class.");
                    sb.AppendLine("     /// </summary>");
                    // The base class is the table name plus Base, written by BusinessObjectBase.
                    sb.AppendLine("     public class " + _table.Name + " : " + _table.Name + MyConstants.WordBase);
                    sb.AppendLine("     {");
                    WriteConstructor(sb);
                    sb.AppendLine("     }");
                    sb.AppendLine("}");
                    sw.Write(sb.ToString());
                }
            }
        }

        private void WriteConstructor(StringBuilder sb)
        {
            sb.AppendLine("         // constructor");
            sb.AppendLine("         public " + _table.Name + "()");
            sb.AppendLine("         {");
            sb.AppendLine("         }");
        }
    }
}
