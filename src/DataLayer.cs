/*
 * Produces the editable per-table data layer class: a subclass of the table's regenerated data
 * layer base with only an empty public constructor. The constructor builds the target directory
 * from the API path and then calls Generate. Generate returns without writing when the file
 * already exists, so anything a developer adds to the class survives later runs. Only the base
 * class, written elsewhere, is regenerated each time.
 */
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes the editable data layer class for one table, which inherits the generated data layer
    /// base; it is created once and never overwritten.
    /// </summary>
    internal class DataLayer
    {
        private Table _table;
        private const string _fileExtension = ".cs";
        private string _nameSpace;
        private string _directory;

        internal DataLayer(Table table, string nameSpace, string path)
        {
            _table = table;
            _nameSpace = nameSpace;
            // The API directory comes without a trailing separator.
            _directory = path + MyConstants.DirectoryBackSlash + MyConstants.DirectoryDataLayer;
            Generate();
        }

        private void Generate()
        {
            // For a table named Orders this gives the data-layer directory plus OrdersDataLayer.cs.
            string fullPath = _directory + _table.Name + MyConstants.WordDataLayer + _fileExtension;

            // This existence check is what keeps the file from being overwritten; without it,
            // StreamWriter would truncate the developer's version on every run.
            if (!File.Exists(fullPath))
            {
                using (StreamWriter sw = new StreamWriter(fullPath))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("using System;");
                    // The imported namespace ends in DataLayer.Base, which is where DataLayerBase
                    // places the parent class that the declaration below inherits.
                    sb.AppendLine("using " + _nameSpace + "." + MyConstants.WordDataLayer + ".Base;");
                    sb.AppendLine("");
                    sb.AppendLine("namespace " + _nameSpace + "." + MyConstants.WordDataLayer);
                    sb.AppendLine("{");
                    sb.AppendLine("     /// <summary>");
                    sb.AppendLine("     /// This file will not be overwritten.  You can put");
                    sb.AppendLine("     /// additional " + _table.Name + " DataLayer code in this class");
                    sb.AppendLine("     /// </summary>");
                    // For a table named Orders the emitted class is OrdersDataLayer, deriving from
                    // the Orders class name plus the data-layer-base word, the same name
                    // DataLayerBase gives its class.
                    sb.AppendLine("     public class " + _table.Name + MyConstants.WordDataLayer + " : " + _table.Name + MyConstants.WordDataLayerBase);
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
            sb.AppendLine("         public " + _table.Name + MyConstants.WordDataLayer + "()");
            sb.AppendLine("         {");
            sb.AppendLine("         }");
        }
    }
}
