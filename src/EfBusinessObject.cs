using System.Data;
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes the Entity Framework entity class for one table or view into the API project's EF
    /// folder: one property per column, with the column's nullability. The class has the table's
    /// name in the EF namespace, and EfDbContext maps it to the table.
    /// </summary>
    internal class EfBusinessObject
    {
        private Table _table;
        private Tables _selectedTables;
        private DataTable _referencedTables;
        private const string _fileExtension = ".cs";
        private string _nameSpace;
        private string _directory;
        private bool _isUseStoredProcedure;
        private int _spPrefixSuffixIndex;
        private string _storedProcPrefix;
        private string _storedProcSuffix;
        private DatabaseObjectToGenerateFrom _generateFrom;

        internal EfBusinessObject(Table table, Tables selectedTables, DataTable referencedTables, string nameSpace, string path,
            bool isUseStoredProcedure, int spPrefixSuffixIndex, string storedProcPrefix, string storedProcSuffix,
            DatabaseObjectToGenerateFrom generateFrom)
        {
            _table = table;
            _selectedTables = selectedTables;
            _referencedTables = referencedTables;
            _nameSpace = nameSpace;
            // The API directory comes without a trailing separator; Default makes the EF folder
            // for Core.
            _directory = path + MyConstants.DirectoryBackSlash + "EF" + MyConstants.DirectoryBackSlash;
            _isUseStoredProcedure = isUseStoredProcedure;
            _spPrefixSuffixIndex = spPrefixSuffixIndex;
            _storedProcPrefix = storedProcPrefix;
            _storedProcSuffix = storedProcSuffix;
            _generateFrom = generateFrom;
            Generate();
        }

        private void Generate()
        {
            // Regenerated on every run, like the context that maps it.
            using (StreamWriter sw = new StreamWriter(_directory + _table.Name + _fileExtension))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("using System;");
                sb.AppendLine("");
                sb.AppendLine("namespace " + _nameSpace + ".EF");
                sb.AppendLine("{");
                sb.AppendLine("     /// <summary>");
                sb.AppendLine("     /// Entity Framework entity for " + _table.OwnerOriginal + "." + _table.NameOriginal + ".  Do not make changes to this class,");
                sb.AppendLine("     /// instead, put additional code in the " + _table.Name + " business object class");
                sb.AppendLine("     /// </summary>");
                sb.AppendLine("     public partial class " + _table.Name);
                sb.AppendLine("     {");

                // The entity keeps the column's own nullability (bit columns included), so a NULL
                // read from the database always fits the property.
                foreach (Column column in _table.Columns)
                {
                    sb.AppendLine("         public " + column.SystemType + column.NullableChar + " " + column.Name + " { get; set; }");
                }

                sb.AppendLine("     }");
                sb.AppendLine("}");
                sw.Write(sb.ToString());
            }
        }
    }
}
