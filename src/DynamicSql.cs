/*
 * Constructing a DynamicSql writes one generated C# source file for a table or view: a sealed
 * class holding only static methods, each of which rebuilds and returns one SQL statement as a
 * string. The statement text comes from StoredProcedure.GetStatement and is written out line by
 * line as StringBuilder appends. WriteMethods picks which methods to emit, WriteByMethods repeats
 * one method per foreign key column, and WriteMethod writes the body of each. Everything is
 * collected in memory and written to the file in a single call at the end of Generate.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes TableNameSql.cs: the ad-hoc SQL the classic data layer sends instead of calling
    /// stored procedures. The statements are those of StoredProcedure, and values go in as the
    /// same parameters.
    /// </summary>
    internal class DynamicSql
    {
        private Table _table;
        private const string _fileExtension = ".cs";
        private string _nameSpace;
        private string _directory;
        private DatabaseObjectToGenerateFrom _generateFrom;
        private bool _isSqlVersion2012OrHigher;

        /// <summary>
        /// The constructor does all the work: once the fields are set, it calls Generate, so a
        /// caller writes the file just by creating the object. The fields must be assigned first
        /// because Generate and the methods it calls read them.
        /// </summary>
        internal DynamicSql(Table table, Tables selectedTables, string nameSpace, string path, DatabaseObjectToGenerateFrom generateFrom, bool isSqlVersion2012OrHigher)
        {
            _table = table;
            _nameSpace = nameSpace;
            // The callers pass the API folder without a trailing separator.
            _directory = path + MyConstants.DirectoryBackSlash + MyConstants.DirectoryDynamicSQL;
            _generateFrom = generateFrom;
            _isSqlVersion2012OrHigher = isSqlVersion2012OrHigher;
            Generate();
        }

        private void Generate()
        {
            // The file name is the table name plus "Sql.cs", for example OrdersSql.cs for a table
            // named Orders. The StreamWriter overwrites any file already at that path.
            using (StreamWriter sw = new StreamWriter(_directory + _table.Name + "Sql" + _fileExtension))
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("using System;");
                sb.AppendLine("using System.Text;");
                sb.AppendLine("");
                sb.AppendLine("namespace " + _nameSpace + ".DataLayer.Base");
                sb.AppendLine("{");
                sb.AppendLine("     /// <summary>");
                sb.AppendLine("     /// Ad-hoc SQL for " + _table.Name + "DataLayerBase.  Do not make changes to this class.");
                sb.AppendLine("     /// </summary>");
                sb.AppendLine("     internal sealed class " + _table.Name + "Sql");
                sb.AppendLine("     {");
                // A private constructor means the generated class can't be instantiated, so its
                // static methods are the only way to use it.
                sb.AppendLine("         private " + _table.Name + "Sql()");
                sb.AppendLine("         {");
                sb.AppendLine("         }");

                WriteMethods(sb);

                sb.AppendLine("     }");
                sb.AppendLine("}");

                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// The same methods as the data layer base calls: views get only the count and paging.
        /// </summary>
        private void WriteMethods(StringBuilder sb)
        {
            // The order of the calls below sets the order of the methods in the generated class.
            if (_generateFrom == DatabaseObjectToGenerateFrom.Tables)
            {
                // A table whose columns are all key columns gets no SelectByPrimaryKey and no
                // Update.
                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly) { WriteMethod(sb, "SelectByPrimaryKey", StoredProcName.SelectByPrimaryKey, null); }
                WriteMethod(sb, "GetRecordCount", StoredProcName.GetRecordCount, null);
                WriteByMethods(sb, "GetRecordCountBy", StoredProcName.GetRecordCountBy);
                WriteMethod(sb, "GetRecordCountDynamicWhere", StoredProcName.GetRecordCountWhereDynamic, null);
                WriteMethod(sb, "SelectSkipAndTake", StoredProcName.SelectSkipAndTake, null);
                WriteByMethods(sb, "SelectSkipAndTakeBy", StoredProcName.SelectSkipAndTakeBy);
                WriteMethod(sb, "SelectSkipAndTakeDynamicWhere", StoredProcName.SelectSkipAndTakeWhereDynamic, null);
                if (_table.IsContainsMoneyOrDecimalField) { WriteMethod(sb, "SelectTotals", StoredProcName.SelectTotals, null); }
                WriteMethod(sb, "SelectAll", StoredProcName.SelectAll, null);
                WriteByMethods(sb, "SelectAllBy", StoredProcName.SelectAllBy);
                WriteMethod(sb, "SelectAllDynamicWhere", StoredProcName.SelectAllWhereDynamic, null);
                // The drop-down data method needs exactly one primary key column. For a table
                // named Orders, its name is "Select" followed by Orders and
                // MyConstants.WordDropDownListData.
                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly && _table.PrimaryKeyCount == 1)
                {
                    WriteMethod(sb, "Select" + _table.Name + MyConstants.WordDropDownListData, StoredProcName.SelectDropDownListData, null);
                }
                WriteMethod(sb, "Insert", StoredProcName.Insert, null);
                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly) { WriteMethod(sb, "Update", StoredProcName.Update, null); }
                WriteMethod(sb, "Delete", StoredProcName.Delete, null);
            }
            else
            {
                WriteMethod(sb, "GetRecordCount", StoredProcName.GetRecordCount, null);
                WriteMethod(sb, "SelectSkipAndTake", StoredProcName.SelectSkipAndTake, null);
            }
        }

        private void WriteByMethods(StringBuilder sb, string methodName, StoredProcName storedProcName)
        {
            // Each foreign key column produces one method, named by suffixing the column name. For
            // example, CustomerID and EmployeeID give GetRecordCountByCustomerID and
            // GetRecordCountByEmployeeID. A table with no foreign keys gets none.
            foreach (Column column in _table.Columns.Where(c => c.IsForeignKey))
            {
                sb.AppendLine("");
                sb.AppendLine("         /// <summary>");
                sb.AppendLine("         /// Related to column " + column.Name);
                sb.AppendLine("         /// </summary>");
                WriteMethod(sb, methodName + column.Name, storedProcName, column);
            }
        }

        private void WriteMethod(StringBuilder sb, string methodName, StoredProcName storedProcName, Column column)
        {
            // For the foreign key methods, WriteByMethods has already written a blank line before
            // the summary, so a second one is only added for the other methods. This keeps exactly
            // one blank line between methods.
            if (column == null) { sb.AppendLine(""); }
            sb.AppendLine("         internal static string " + methodName + "()");
            sb.AppendLine("         {");
            sb.AppendLine("             StringBuilder sb = new StringBuilder();");
            sb.AppendLine("");
            // The statement is split on Environment.NewLine, and each trimmed line is appended
            // with a trailing space. This keeps the words of adjacent lines apart, so "SELECT *"
            // and "FROM Orders" come out as "SELECT * FROM Orders ".
            foreach (string line in StoredProcedure.GetStatement(_table, storedProcName, column, _isSqlVersion2012OrHigher).Split(new[] { Environment.NewLine }, StringSplitOptions.None))
            {
                sb.AppendLine("             sb.Append(\"" + line.Trim() + " \");");
            }
            sb.AppendLine("");
            sb.AppendLine("             return sb.ToString();");
            sb.AppendLine("         }");
        }
    }
}
