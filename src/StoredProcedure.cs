/*
 * Builds the CREATE PROCEDURE text for every data-access procedure of one table or view, writes it
 * all to a single .sql script, and can also run it against the database. The constructor stores
 * its settings and calls Generate at once, so constructing an instance does all the work. Generate
 * chooses the procedure kinds. Add names each one and expands the By kinds into one per foreign
 * key column. GetCreateStatement wraps the body from GetStatement in a parameter list built by
 * GetParameterColumns and GetSqlType. GetStatement and GetParameterColumns are internal static, so
 * other code can reuse the same statement text and parameter set without an instance.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes a table's stored procedures into one script file in the API folder and, when asked,
    /// creates them in the database: each is dropped if it exists and then created, each in its
    /// own batch. What the server refuses is appended to the error file. The statements are the
    /// ones DynamicSql sends as ad-hoc SQL.
    /// </summary>
    internal class StoredProcedure
    {
        /// <summary>
        /// Source of every name, column and key used in the statements; this class only reads it.
        /// </summary>
        private Table _table;
        private const string _fileExtension = ".sql";
        private string _directory;
        private string _connectionString;
        private bool _isCreateInDatabase;
        /// <summary>
        /// These three values are passed unchanged to Functions.GetStoredProcName and
        /// GetStoredProcNameBy to build each procedure name.
        /// </summary>
        private int _spPrefixSuffixIndex;
        private string _storedProcPrefix;
        private string _storedProcSuffix;
        /// <summary>
        /// Tables get the full set of procedures; any other value gets only the count and plain
        /// paging procedures.
        /// </summary>
        private DatabaseObjectToGenerateFrom _generateFrom;
        /// <summary>
        /// Each create the server refuses adds one line here; the file is only appended to, never
        /// cleared.
        /// </summary>
        private string _errorFile;
        /// <summary>
        /// Chooses OFFSET/FETCH paging (true) or ROW_NUMBER paging (false) in
        /// GetSkipAndTakeStatement.
        /// </summary>
        private bool _isSqlVersion2012OrHigher;

        internal StoredProcedure(Table table, string path, string connectionString, bool isCreateInDatabase,
            int spPrefixSuffixIndex, string storedProcPrefix, string storedProcSuffix,
            DatabaseObjectToGenerateFrom generateFrom, string errorFile, bool isSqlVersion2012OrHigher)
        {
            _table = table;
            // The callers pass the API folder without a trailing separator.
            _directory = path + MyConstants.DirectoryBackSlash;
            _connectionString = connectionString;
            _isCreateInDatabase = isCreateInDatabase;
            _spPrefixSuffixIndex = spPrefixSuffixIndex;
            _storedProcPrefix = storedProcPrefix;
            _storedProcSuffix = storedProcSuffix;
            _generateFrom = generateFrom;
            _errorFile = errorFile;
            _isSqlVersion2012OrHigher = isSqlVersion2012OrHigher;
            // All work happens here, so the instance has no further use once it is constructed.
            Generate();
        }

        /// <summary>
        /// Builds the list once and uses it for both the script and the database, so the two
        /// contain the same procedures in the same order.
        /// </summary>
        private void Generate()
        {
            // name and CREATE PROCEDURE batch of every procedure, in the order the data layer lists them
            var storedProcs = new List<KeyValuePair<string, string>>();

            // Views get only the count and paging procedures, as their data layer calls no others.
            if (_generateFrom == DatabaseObjectToGenerateFrom.Tables)
            {
                // SelectByPrimaryKey and Update are left out when every column is a primary or
                // foreign key.
                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly) { Add(storedProcs, StoredProcName.SelectByPrimaryKey); }
                Add(storedProcs, StoredProcName.GetRecordCount);
                Add(storedProcs, StoredProcName.GetRecordCountBy);
                Add(storedProcs, StoredProcName.GetRecordCountWhereDynamic);
                Add(storedProcs, StoredProcName.SelectSkipAndTake);
                Add(storedProcs, StoredProcName.SelectSkipAndTakeBy);
                Add(storedProcs, StoredProcName.SelectSkipAndTakeWhereDynamic);
                // Without a money or decimal column, the SUM list in GetStatement would be empty
                // and leave a bare SELECT.
                if (_table.IsContainsMoneyOrDecimalField) { Add(storedProcs, StoredProcName.SelectTotals); }
                Add(storedProcs, StoredProcName.SelectAll);
                Add(storedProcs, StoredProcName.SelectAllWhereDynamic);
                Add(storedProcs, StoredProcName.SelectAllBy);
                // Needs exactly one key, because the drop-down statement selects
                // FirstPrimaryKeyName only.
                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly && _table.PrimaryKeyCount == 1) { Add(storedProcs, StoredProcName.SelectDropDownListData); }
                Add(storedProcs, StoredProcName.Insert);
                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly) { Add(storedProcs, StoredProcName.Update); }
                Add(storedProcs, StoredProcName.Delete);
            }
            else
            {
                Add(storedProcs, StoredProcName.GetRecordCount);
                Add(storedProcs, StoredProcName.SelectSkipAndTake);
            }

            // The script drops each procedure if it exists and creates it, each in its own batch.
            using (StreamWriter sw = new StreamWriter(_directory + _table.Name + "StoredProcedures" + _fileExtension))
            {
                // The whole script is built in memory and written with one Write call.
                StringBuilder sb = new StringBuilder();
                foreach (var storedProc in storedProcs)
                {
                    // OBJECT_ID with type 'P' matches only procedures, so the script can be rerun.
                    // GO ends the batch, because CREATE PROCEDURE must be the first statement in
                    // its batch.
                    sb.AppendLine("IF OBJECT_ID(N'[" + storedProc.Key + "]', N'P') IS NOT NULL DROP PROCEDURE [" + storedProc.Key + "]");
                    sb.AppendLine("GO");
                    sb.AppendLine("");
                    // The value ends with END and no line break, so the GO below falls on its own
                    // line.
                    sb.AppendLine(storedProc.Value);
                    sb.AppendLine("GO");
                    sb.AppendLine("");
                }
                sw.Write(sb.ToString());
            }

            // The database path sends separate commands instead of the script, because GO is a
            // client-tool separator that SqlCommand does not accept.
            if (_isCreateInDatabase)
            {
                using (SqlConnection connection = new SqlConnection(_connectionString))
                {
                    // One connection serves every drop and create, one after the other.
                    connection.Open();
                    foreach (var storedProc in storedProcs)
                    {
                        // A refused drop is passed over, as the procedure need not exist yet; a
                        // drop refused for another reason shows up in the create that follows.
                        try
                        {
                            using (SqlCommand command = new SqlCommand("DROP PROCEDURE [" + storedProc.Key + "]", connection))
                            {
                                command.ExecuteNonQuery();
                            }
                        }
                        catch (SqlException)
                        {
                        }

                        try
                        {
                            // The create text holds no GO, so it goes to the server as one
                            // command.
                            using (SqlCommand command = new SqlCommand(storedProc.Value, connection))
                            {
                                command.ExecuteNonQuery();
                            }
                        }
                        catch (SqlException ex)
                        {
                            // The procedure name prefixes each error line. The loop goes on with
                            // the next procedure, so one failure does not stop the rest.
                            File.AppendAllText(_errorFile, storedProc.Key + ": " + ex.Message + Environment.NewLine);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the procedure of this kind, or one per foreign key column for the By kinds.
        /// </summary>
        private void Add(List<KeyValuePair<string, string>> storedProcs, StoredProcName storedProcName)
        {
            // The By kinds produce one procedure per foreign key column. For example, with foreign
            // keys CustomerId and ProductId, SelectAllBy adds two procedures; with no foreign key
            // it adds none.
            if (storedProcName == StoredProcName.SelectAllBy || storedProcName == StoredProcName.SelectSkipAndTakeBy || storedProcName == StoredProcName.GetRecordCountBy)
            {
                foreach (Column column in _table.Columns.Where(c => c.IsForeignKey))
                {
                    // The column goes into both the name and the statement, so each procedure
                    // filters on its own column.
                    string name = Functions.GetStoredProcNameBy(_table, column, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix, storedProcName);
                    storedProcs.Add(new KeyValuePair<string, string>(name, GetCreateStatement(name, storedProcName, column)));
                }
            }
            else
            {
                string name = Functions.GetStoredProcName(_table, storedProcName, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);
                storedProcs.Add(new KeyValuePair<string, string>(name, GetCreateStatement(name, storedProcName, null)));
            }
        }

        /// <summary>
        /// Puts together CREATE PROCEDURE [name], the comma-separated parameters one per line, then
        /// AS BEGIN, SET NOCOUNT ON, the statement and END.
        /// </summary>
        private string GetCreateStatement(string name, StoredProcName storedProcName, Column column)
        {
            // Parameters follow the order of GetParameterColumns, and each name is @ plus
            // NameCamelStyle, which is how GetStatement refers to them.
            var parameters = GetParameterColumns(_table, storedProcName, column).Select(c => "    @" + c.NameCamelStyle + " " + GetSqlType(c)).ToList();
            if (storedProcName == StoredProcName.SelectSkipAndTake || storedProcName == StoredProcName.SelectSkipAndTakeBy || storedProcName == StoredProcName.SelectSkipAndTakeWhereDynamic)
            {
                // Paging parameters come after any column parameters. @start is 1-based, as both
                // paging forms in GetSkipAndTakeStatement show.
                parameters.AddRange(new[] { "    @start int", "    @numberOfRows int", "    @sortByExpression nvarchar(200)" });
            }

            StringBuilder sb = new StringBuilder();
            // Unqualified, like the name the data layer calls, so both take the login's default schema.
            sb.AppendLine("CREATE PROCEDURE [" + name + "]");
            // Kinds with no parameters, such as GetRecordCount or SelectAll, get no parameter
            // list.
            if (parameters.Count > 0) { sb.AppendLine(string.Join("," + Environment.NewLine, parameters)); }
            sb.AppendLine("AS");
            sb.AppendLine("BEGIN");
            // Stops the row-count messages, so the caller receives only the result sets.
            sb.AppendLine("    SET NOCOUNT ON;");
            sb.AppendLine("");
            sb.AppendLine(GetStatement(_table, storedProcName, column, _isSqlVersion2012OrHigher));
            // Append, not AppendLine: Generate adds the line break and GO after END.
            sb.Append("END");
            return sb.ToString();
        }

        /// <summary>
        /// The columns whose values the data layer passes as parameters (named @ + the camel-case
        /// column name), besides the paging values.
        /// </summary>
        internal static IEnumerable<Column> GetParameterColumns(Table table, StoredProcName storedProcName, Column column)
        {
            // The columns returned here must match the @ names that GetStatement writes for the
            // same kind. Insert and Update reuse the same helper lists to stay in step.
            switch (storedProcName)
            {
                case StoredProcName.SelectByPrimaryKey:
                case StoredProcName.Delete:
                    return table.PrimaryKeyColumns;
                case StoredProcName.SelectAllBy:
                case StoredProcName.SelectSkipAndTakeBy:
                case StoredProcName.GetRecordCountBy:
                    // Only Add supplies a column, and only for these three kinds.
                    return new[] { column };
                case StoredProcName.SelectAllWhereDynamic:
                case StoredProcName.SelectSkipAndTakeWhereDynamic:
                case StoredProcName.GetRecordCountWhereDynamic:
                    // Every non-binary, non-spatial column is a filter; passing NULL for one
                    // switches its condition off in whereDynamic.
                    return table.Columns.Where(c => !c.IsBinaryOrSpatialDataType);
                case StoredProcName.Insert:
                    return GetInsertColumns(table);
                case StoredProcName.Update:
                    return table.PrimaryKeyColumns.Concat(GetUpdateColumns(table));
                default:
                    // Count, plain paging, totals, SelectAll and drop-down data take no column
                    // parameters.
                    return new Column[0];
            }
        }

        /// <summary>
        /// Columns the database does not fill itself: the keys that are not filled by the
        /// database, then the other writable columns.
        /// </summary>
        private static IEnumerable<Column> GetInsertColumns(Table table)
        {
            // Mirrors the data layer: when some keys are filled by the database, the ones marked
            // IsPrimaryKeyUnique are passed on update only.
            if (table.PrimaryKeyAutoFilledCount == table.PrimaryKeyCount)
            {
                // Every key is filled by the database, so only the writable non-key columns are
                // passed.
                return GetUpdateColumns(table);
            }
            // Example: keys A (IsPrimaryKeyUnique) and B give an auto-filled count of 1, not 2, so
            // B is passed and A is not. With no auto-filled key, every key is passed.
            return table.PrimaryKeyColumns.Where(c => table.PrimaryKeyAutoFilledCount == 0 || !c.IsPrimaryKeyUnique).Concat(GetUpdateColumns(table));
        }

        private static IEnumerable<Column> GetUpdateColumns(Table table)
        {
            // Leaves out keys, identity, computed, NEWID-defaulted and GETDATE-defaulted columns,
            // which are filled by the database or not written.
            return table.Columns.Where(c => !c.IsPrimaryKey && !c.IsIdentity && !c.IsComputed && !c.IsUniqueIdWithNewId && !c.IsDateWithGetDate);
        }

        /// <summary>
        /// The statement of one procedure (without its parameter list), one clause a line. The
        /// same text is sent as ad-hoc SQL. Paging uses OFFSET/FETCH from SQL Server 2012 on and
        /// ROW_NUMBER before.
        /// </summary>
        internal static string GetStatement(Table table, StoredProcName storedProcName, Column column, bool isSqlVersion2012OrHigher)
        {
            // Statements refer to database objects by their original bracketed names and to
            // parameters by camel-case names.
            string from = "FROM [" + table.OwnerOriginal + "].[" + table.NameOriginal + "]";
            // A column whose Name differs from NameOriginal is aliased to Name, so the result
            // columns carry Name.
            string select = "SELECT " + string.Join(", ", table.Columns.Select(c => "[" + c.NameOriginal + "]" + (c.NameOriginal != c.Name ? " AS [" + c.Name + "]" : "")));
            // Empty when no column is given; Lines drops empty parts, so no stray WHERE appears.
            string whereByColumn = column == null ? "" : "WHERE [" + column.NameOriginal + "] = @" + column.NameCamelStyle;
            string whereByPrimaryKey = "WHERE " + string.Join(" AND ", table.PrimaryKeyColumns.Select(c => "[" + c.NameOriginal + "] = @" + c.NameCamelStyle));
            // Text columns match on a substring: @x = 'ab' matches 'xaby'. Other columns must be
            // equal. A NULL parameter makes its condition true, so all NULLs return every row.
            string whereDynamic = "WHERE " + string.Join(" AND ", table.Columns.Where(c => !c.IsBinaryOrSpatialDataType).Select(c => Functions.GetFieldType(c) == "String"
                ? "([" + c.NameOriginal + "] LIKE '%' + @" + c.NameCamelStyle + " + '%' OR @" + c.NameCamelStyle + " IS NULL)"
                : "([" + c.NameOriginal + "] = @" + c.NameCamelStyle + " OR @" + c.NameCamelStyle + " IS NULL)"));

            switch (storedProcName)
            {
                case StoredProcName.SelectByPrimaryKey:
                    return Lines(select, from, whereByPrimaryKey);
                case StoredProcName.SelectAll:
                    return Lines(select, from);
                case StoredProcName.SelectAllBy:
                    return Lines(select, from, whereByColumn);
                case StoredProcName.SelectAllWhereDynamic:
                    return Lines(select, from, whereDynamic);
                case StoredProcName.GetRecordCount:
                    // The count comes back in a column named RecordCount.
                    return Lines("SELECT COUNT(*) AS RecordCount", from);
                case StoredProcName.GetRecordCountBy:
                    return Lines("SELECT COUNT(*) AS RecordCount", from, whereByColumn);
                case StoredProcName.GetRecordCountWhereDynamic:
                    return Lines("SELECT COUNT(*) AS RecordCount", from, whereDynamic);
                case StoredProcName.SelectSkipAndTake:
                    // The empty WHERE is dropped by Lines.
                    return GetSkipAndTakeStatement(table, select, from, "", isSqlVersion2012OrHigher);
                case StoredProcName.SelectSkipAndTakeBy:
                    return GetSkipAndTakeStatement(table, select, from, whereByColumn, isSqlVersion2012OrHigher);
                case StoredProcName.SelectSkipAndTakeWhereDynamic:
                    return GetSkipAndTakeStatement(table, select, from, whereDynamic, isSqlVersion2012OrHigher);
                case StoredProcName.SelectTotals:
                    // Each total is aliased to the column's Name followed by
                    // MyConstants.WordTotal.
                    return Lines("SELECT " + string.Join(", ", table.Columns.Where(c => c.IsMoneyOrDecimalField).Select(c => "SUM([" + c.NameOriginal + "]) AS [" + c.Name + MyConstants.WordTotal + "]")), from);
                case StoredProcName.SelectDropDownListData:
                    // Returns key and display-text pairs, sorted by the display text in ascending
                    // order.
                    return Lines("SELECT [" + table.FirstPrimaryKeyName + "], [" + table.DataTextField + "]", from, "ORDER BY [" + table.DataTextField + "] ASC");
                // With a composite key the OUTPUT part is an empty string, which Lines drops, so
                // no key is returned.
                case StoredProcName.Insert:
                    // The new key is returned to the data layer's ExecuteScalar.
                    return Lines("INSERT INTO [" + table.OwnerOriginal + "].[" + table.NameOriginal + "] (" + string.Join(", ", GetInsertColumns(table).Select(c => "[" + c.NameOriginal + "]")) + ")",
                        table.PrimaryKeyCount == 1 ? "OUTPUT inserted.[" + table.FirstPrimaryKeyNameOriginal + "]" : "",
                        "VALUES (" + string.Join(", ", GetInsertColumns(table).Select(c => "@" + c.NameCamelStyle)) + ")");
                case StoredProcName.Update:
                    // SET lists the GetUpdateColumns, and WHERE matches every primary key column.
                    return Lines("UPDATE [" + table.OwnerOriginal + "].[" + table.NameOriginal + "]",
                        "SET " + string.Join(", ", GetUpdateColumns(table).Select(c => "[" + c.NameOriginal + "] = @" + c.NameCamelStyle)), whereByPrimaryKey);
                default:
                    // Delete and any kind not listed above end up here.
                    return Lines("DELETE " + from, whereByPrimaryKey);
            }
        }

        private static string GetSkipAndTakeStatement(Table table, string select, string from, string where, bool isSqlVersion2012OrHigher)
        {
            string orderBy = "ORDER BY " + string.Join(", ", table.Columns.Where(c => !c.IsBinaryOrSpatialDataType).Select(c =>
                "CASE WHEN @sortByExpression = '" + c.Name + "' THEN [" + c.NameOriginal + "] END, CASE WHEN @sortByExpression = '" + c.Name + " desc' THEN [" + c.NameOriginal + "] END DESC"));

            if (isSqlVersion2012OrHigher)
            {
                // Example: @start 11 and @numberOfRows 10 give a skip of 10, so rows 11 to 20 are
                // returned.
                return Lines("DECLARE @numberOfRowsToSkip int = @start - 1;", select, from, where, orderBy,
                    "OFFSET @numberOfRowsToSkip ROWS FETCH NEXT @numberOfRows ROWS ONLY");
            }

            // @end = 11 + 10 - 1 = 20, and BETWEEN includes both ends, so rows 11 to 20 are
            // returned. The semicolon before WITH ends the previous statement, which a CTE needs.
            return Lines("DECLARE @end int", "SET @end = @start + @numberOfRows - 1;", "WITH temporaryTableOnly AS (",
                select + ", ROW_NUMBER() OVER (" + orderBy + ") AS RowNum", from, where, ")",
                "SELECT * FROM temporaryTableOnly WHERE RowNum BETWEEN @start AND @end");
        }

        private static string Lines(params string[] lines)
        {
            // Drops empty parts, indents each remaining part by four spaces and puts each on its
            // own line.
            return string.Join(Environment.NewLine, lines.Where(l => l.Length > 0).Select(l => "    " + l));
        }

        /// <summary>
        /// The SQL type of a parameter for the column; decimal and numeric, whose precision the
        /// column does not carry, take the widest.
        /// </summary>
        private static string GetSqlType(Column column)
        {
            // Enum names that are not SQL keywords (character, integer, floatnumber,
            // decimalnumber) are mapped. Listed types also take their length or max. Any other
            // value is used as its enum name.
            switch (column.SQLDataType)
            {
                case SQLType.character: return "char(" + column.Length + ")";
                case SQLType.nchar:
                case SQLType.varchar:
                case SQLType.nvarchar:
                case SQLType.binary:
                // The enum name is used with the column length, e.g. nvarchar with Length 50 gives
                // nvarchar(50).
                case SQLType.varbinary: return column.SQLDataType + "(" + column.Length + ")";
                case SQLType.varcharmax: return "varchar(max)";
                case SQLType.nvarcharmax: return "nvarchar(max)";
                case SQLType.varbinarymax: return "varbinary(max)";
                case SQLType.decimalnumber:
                case SQLType.numeric: return "decimal(38, 10)";
                case SQLType.floatnumber: return "float";
                case SQLType.integer: return "int";
                // A timestamp value is 8 bytes, so the parameter is declared as binary(8).
                case SQLType.timestamp: return "binary(8)";
                case SQLType.other: return "sql_variant";
                default: return column.SQLDataType.ToString();
            }
        }
    }
}
