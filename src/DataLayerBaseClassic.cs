/*
 * Generates the C# source of one table's data-layer base class and writes it to a .cs file under
 * the DataLayerBase folder. The constructor stores the settings, fixes the command-type line, and
 * then runs Generate, which builds the whole class in a StringBuilder and writes it in one go.
 * WriteMethods chooses which methods to emit. When generating from something other than tables, it
 * emits only the shared select, record counts and paging. Tables also get key, foreign-key,
 * search, totals, drop-down, insert, update and delete methods. Most emitted methods reuse
 * WriteMethodWithUsingSqlConnection for the connection, command and data-adapter skeleton.
 * GetSqlOrProc, SqlOrProcArguments and PagingArguments keep the emitted wrappers in step with the
 * two signatures of the emitted SelectShared and GetRecordCountShared, in both the
 * stored-procedure form and the ad-hoc SQL form.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes TableNameDataLayerBase.cs for the classic choice: ADO.NET methods that call the
    /// table's stored procedures or, with ad-hoc SQL, send the statements of TableNameSql. The
    /// connection string comes from the generated AppSettings class.
    /// </summary>
    internal class DataLayerBaseClassic
    {
        /// <summary>
        /// The table or view being generated; its name, columns and key details drive every emitted
        /// signature, parameter and row mapping.
        /// </summary>
        private Table _table;
        private Tables _selectedTables;
        /// <summary>
        /// Passed on to Functions.WriteRelatedTableStringBuilder together with _selectedTables,
        /// when the row-mapping method is written.
        /// </summary>
        private DataTable _referencedTables;
        private const string _fileExtension = ".cs";
        private const Language _language = Language.CSharp;
        private string _nameSpace;
        private string _directory;
        private bool _isUseStoredProcedure;
        /// <summary>
        /// Passed unchanged to Functions.GetStoredProcName and GetStoredProcNameBy, together with
        /// the prefix and suffix.
        /// </summary>
        private int _spPrefixSuffixIndex;
        private string _storedProcPrefix;
        private string _storedProcSuffix;
        private DatabaseObjectToGenerateFrom _generateFrom;
        private ApplicationVersion _appVersion;
        /// <summary>
        /// Set once in the constructor and pasted into every method that
        /// WriteMethodWithUsingSqlConnection emits.
        /// </summary>
        private string _commandTypeCode;

        /// <summary>
        /// Constructing the object does all the work: the file is written before the constructor
        /// returns. Any exception from opening or writing the file comes out of the constructor.
        /// </summary>
        internal DataLayerBaseClassic(Table table, Tables selectedTables, DataTable referencedTables, string nameSpace, string path,
            bool isUseStoredProcedure, int spPrefixSuffixIndex, string storedProcPrefix, string storedProcSuffix,
            DatabaseObjectToGenerateFrom generateFrom, ApplicationVersion appVersion)
        {
            _table = table;
            _selectedTables = selectedTables;
            _referencedTables = referencedTables;
            _nameSpace = nameSpace;
            // The callers pass the API folder without a trailing separator.
            _directory = path + MyConstants.DirectoryBackSlash + MyConstants.DirectoryDataLayerBase;
            _isUseStoredProcedure = isUseStoredProcedure;
            _spPrefixSuffixIndex = spPrefixSuffixIndex;
            _storedProcPrefix = storedProcPrefix;
            _storedProcSuffix = storedProcSuffix;
            _generateFrom = generateFrom;
            _appVersion = appVersion;

            // The same command type for every method of the file.
            if (_isUseStoredProcedure)
            {
                _commandTypeCode = "command.CommandType = CommandType.StoredProcedure;";
            }
            else
            {
                _commandTypeCode = "command.CommandType = CommandType.Text;";
            }

            // Generate runs last, after every field including _commandTypeCode is set. If it were
            // called earlier, the emitted methods would get a null command-type line and empty
            // settings.
            Generate();
        }

        private void Generate()
        {
            // The table name is appended straight to _directory, so any separator between folder
            // and file has to come from MyConstants.DirectoryDataLayerBase. The StreamWriter is
            // opened in its default overwrite mode, so an existing file of the same name is
            // replaced.
            using (StreamWriter sw = new StreamWriter(_directory + _table.Name + MyConstants.WordDataLayerBase + _fileExtension))
            {
                // The whole class is assembled in memory and written to the stream once, at the
                // end of the using block.
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("using System;");
                sb.AppendLine("using System.Collections.Generic;");
                sb.AppendLine("using System.Data;");
                sb.AppendLine("using System.Data.SqlClient;");
                // The emitted methods use the business object class named after the table, which
                // is expected in the BusinessObject namespace under _nameSpace.
                sb.AppendLine("using " + _nameSpace + ".BusinessObject;");
                sb.AppendLine("");
                sb.AppendLine("namespace " + _nameSpace + ".DataLayer.Base");
                sb.AppendLine("{");
                sb.AppendLine("     /// <summary>");
                sb.AppendLine("     /// Base class for " + _table.Name + "DataLayer.  Do not make changes to this class,");
                sb.AppendLine("     /// instead, put additional code in the " + _table.Name + "DataLayer class");
                sb.AppendLine("     /// </summary>");
                sb.AppendLine("     public class " + _table.Name + MyConstants.WordDataLayerBase);
                sb.AppendLine("     {");
                sb.AppendLine("         // constructor");
                sb.AppendLine("         public " + _table.Name + MyConstants.WordDataLayerBase + "()");
                sb.AppendLine("         {");
                sb.AppendLine("         }");

                // All methods land between the empty constructor and the closing brace of the
                // class.
                WriteMethods(sb);

                sb.AppendLine("     }");
                sb.AppendLine("}");

                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// The order of the calls sets only the layout of the output, because the emitted methods
        /// can call each other in any order. For each foreign-key column, a table gets one method
        /// each of GetRecordCountBy, SelectSkipAndTakeBy and the CollectionBy family. For example,
        /// two foreign keys add six methods.
        /// </summary>
        private void WriteMethods(StringBuilder sb)
        {
            // Views get the shared select with the count and paging methods only.
            if (_generateFrom != DatabaseObjectToGenerateFrom.Tables)
            {
                // SelectShared is emitted here too, because the SelectSkipAndTake wrapper emitted
                // below calls it.
                WriteSelectSharedMethod(sb);
                WriteGetRecordCountMethod(sb);
                WriteGetRecordCountSharedMethod(sb);
                WriteSelectSkipAndTakeMethod(sb);
            }
            else
            {
                // A table whose columns are all key columns gets no SelectByPrimaryKey.
                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly) { WriteSelectByPrimaryKeyMethod(sb); }

                WriteGetRecordCountMethod(sb);
                WriteGetRecordCountByMethods(sb);
                WriteGetRecordCountSharedMethod(sb);
                WriteGetRecordCountDynamicWhereMethod(sb);
                WriteSelectSkipAndTakeMethod(sb);
                WriteSelectSkipAndTakeByMethods(sb);
                WriteSelectSkipAndTakeDynamicWhereMethod(sb);
                // The totals method is written only when some column is money or decimal, since
                // its body reads one Total column per such field.
                if (_table.IsContainsMoneyOrDecimalField) { WriteSelectTotalsMethod(sb); }

                WriteSelectAllMethod(sb);
                WriteSelectAllDynamicWhereMethod(sb);
                WriteCollectionByMethods(sb);

                // The drop-down method reads only the first primary key, so it is emitted only
                // when the table has exactly one key.
                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly && _table.PrimaryKeyCount == 1) { WriteSelectDropDownListDataMethod(sb); }

                WriteSelectSharedMethod(sb);

                WriteInsertMethod(sb);
                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly) { WriteUpdateMethod(sb); }
                WriteInsertUpdateMethod(sb);
                WriteDeleteMethod(sb);

                // The DynamicWhere methods of this branch call this helper, so it must be emitted
                // whenever they are.
                WriteAddSearchCommandParamsSharedMethod(sb);
            }

            // Both branches need this method, because the row loop of the emitted SelectShared
            // calls Create<Table>FromDataRowShared for every row.
            WriteCreateFromDataRowSharedMethod(sb);
        }

        /// <summary>
        /// The line that names the procedure, or takes the statement from TableNameSql, for
        /// methodName.
        /// </summary>
        private string GetSqlOrProc(StoredProcName storedProcName, string methodName, Column column = null)
        {
            // In the ad-hoc form, methodName must name a method of the generated TableNameSql
            // class. For example, table Orders with methodName "SelectAll" yields "string
            // dynamicSqlScript = OrdersSql.SelectAll();".
            if (_isUseStoredProcedure)
            {
                // A column is given only by the per-foreign-key methods, so their procedure names
                // are built from that column.
                string name = column == null
                    ? Functions.GetStoredProcName(_table, storedProcName, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix)
                    : Functions.GetStoredProcNameBy(_table, column, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix, storedProcName);
                // The emitted local is named storedProcName, which is the name SqlOrProcArguments
                // and the shared-method calls refer to.
                return "string storedProcName = \"" + name + "\";";
            }
            return "string dynamicSqlScript = " + _table.Name + "Sql." + methodName + "();";
        }

        /// <summary>
        /// Emits a count without a filter: the param and paramValue passed to GetRecordCountShared
        /// are null, so its switch adds no parameter.
        /// </summary>
        private void WriteGetRecordCountMethod(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         /// <summary>");
            sb.AppendLine("         /// Gets the total number of records in the " + _table.Name + " table");
            sb.AppendLine("         /// </summary>");
            sb.AppendLine("         internal static int GetRecordCount()");
            sb.AppendLine("         {");
            sb.AppendLine("             " + GetSqlOrProc(StoredProcName.GetRecordCount, "GetRecordCount"));
            if (_isUseStoredProcedure)
            {
                // Only the procedure name is passed; the script argument stays null.
                sb.AppendLine("             return GetRecordCountShared(storedProcName, null, null, true, null);");
            }
            else
            {
                // In the ad-hoc form the procedure name is null and the statement travels in
                // dynamicSqlScript.
                sb.AppendLine("             return GetRecordCountShared(null, null, null, false, dynamicSqlScript);");
            }
            sb.AppendLine("         }");
        }

        private void WriteGetRecordCountByMethods(StringBuilder sb)
        {
            foreach (Column col in _table.Columns.Where(c => c.IsForeignKey))
            {
                sb.AppendLine("");
                sb.AppendLine("         /// <summary>");
                sb.AppendLine("         /// Gets the total number of records in the " + _table.Name + " table by " + col.Name);
                sb.AppendLine("         /// </summary>");
                sb.AppendLine("         internal static int GetRecordCountBy" + col.Name + "(" + col.SystemType + " " + col.NameCamelStyle + ")");
                sb.AppendLine("         {");
                sb.AppendLine("             " + GetSqlOrProc(StoredProcName.GetRecordCountBy, "GetRecordCountBy" + col.Name, col));
                // The parameter name is what the switch in GetRecordCountShared matches.
                if (_isUseStoredProcedure)
                {
                    sb.AppendLine("             return GetRecordCountShared(storedProcName, \"" + col.NameCamelStyle + "\", " + col.NameCamelStyle + ", true, null);");
                }
                else
                {
                    sb.AppendLine("             return GetRecordCountShared(null, \"" + col.NameCamelStyle + "\", " + col.NameCamelStyle + ", false, dynamicSqlScript);");
                }
                sb.AppendLine("         }");
            }
        }

        /// <summary>
        /// Emits the unfiltered paging wrapper, which passes null as param so that no foreign-key
        /// parameter is added.
        /// </summary>
        private void WriteSelectSkipAndTakeMethod(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         /// <summary>");
            sb.AppendLine("         /// Selects " + _table.Name + " records sorted by the sortByExpression and returns records from the startRowIndex with rows (# of records)");
            sb.AppendLine("         /// </summary>");
            sb.AppendLine("         internal static List<" + _table.Name + "> SelectSkipAndTake(string sortByExpression, int startRowIndex, int rows)");
            sb.AppendLine("         {");
            sb.AppendLine("             " + GetSqlOrProc(StoredProcName.SelectSkipAndTake, "SelectSkipAndTake"));
            // Stored-procedure form, for example: "return SelectShared(storedProcName, null, null,
            // true, null, sortByExpression, startRowIndex, rows);". Ad-hoc form: "return
            // SelectShared(dynamicSqlScript, null, null, sortByExpression, startRowIndex, rows);".
            sb.AppendLine("             return SelectShared(" + SqlOrProcArguments() + ", null, null, " + PagingArguments() + ");");
            sb.AppendLine("         }");
        }

        private void WriteSelectSkipAndTakeByMethods(StringBuilder sb)
        {
            foreach (Column col in _table.Columns.Where(c => c.IsForeignKey))
            {
                sb.AppendLine("");
                sb.AppendLine("         /// <summary>");
                sb.AppendLine("         /// Selects records by " + col.Name + " as a collection (List) of " + _table.Name + " sorted by the sortByExpression and returns the rows (# of records) starting from the startRowIndex");
                sb.AppendLine("         /// </summary>");
                sb.AppendLine("         internal static List<" + _table.Name + "> SelectSkipAndTakeBy" + col.Name + "(string sortByExpression, int startRowIndex, int rows, " + col.SystemType + " " + col.NameCamelStyle + ")");
                sb.AppendLine("         {");
                sb.AppendLine("             " + GetSqlOrProc(StoredProcName.SelectSkipAndTakeBy, "SelectSkipAndTakeBy" + col.Name, col));
                // The quoted camel name must match a case label of the switch that
                // WriteSelectSharedMethod emits for the same column.
                sb.AppendLine("             return SelectShared(" + SqlOrProcArguments() + ", \"" + col.NameCamelStyle + "\", " + col.NameCamelStyle + ", " + PagingArguments() + ");");
                sb.AppendLine("         }");
            }
        }

        private void WriteSelectAllMethod(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         /// <summary>");
            sb.AppendLine("         /// Selects all " + _table.Name);
            sb.AppendLine("         /// </summary>");
            sb.AppendLine("         internal static List<" + _table.Name + "> SelectAll()");
            sb.AppendLine("         {");
            sb.AppendLine("             " + GetSqlOrProc(StoredProcName.SelectAll, "SelectAll"));
            // String.Empty matches no case label, and no paging values are passed, so SelectShared
            // adds no parameters at all.
            sb.AppendLine("             return SelectShared(" + SqlOrProcArguments() + ", String.Empty, null);");
            sb.AppendLine("         }");
        }

        private void WriteCollectionByMethods(StringBuilder sb)
        {
            foreach (Column col in _table.Columns.Where(c => c.IsForeignKey))
            {
                sb.AppendLine("");
                sb.AppendLine("         /// <summary>");
                sb.AppendLine("         /// Selects all " + _table.Name + " by " + col.ForeignKeyTableName + ", related to column " + col.Name);
                sb.AppendLine("         /// </summary>");
                // For example, table Orders and column CustomerID give
                // SelectOrdersCollectionByCustomerID. The argument is typed and named after the
                // referenced table's key.
                sb.AppendLine("         internal static List<" + _table.Name + "> Select" + _table.Name + "CollectionBy" + col.Name + "(" + col.ForeignKeySystemType + " " + col.ForeignKeyColumnNameCamelStyle + ")");
                sb.AppendLine("         {");
                sb.AppendLine("             " + GetSqlOrProc(StoredProcName.SelectAllBy, "SelectAllBy" + col.Name, col));
                // The filter parameter is named after this table's column and carries the value of
                // the referenced key.
                sb.AppendLine("             return SelectShared(" + SqlOrProcArguments() + ", \"" + col.NameCamelStyle + "\", " + col.ForeignKeyColumnNameCamelStyle + ");");
                sb.AppendLine("         }");
            }
        }

        /// <summary>
        /// The command text variable: the procedure name or the statement.
        /// </summary>
        private string SqlOrProcArguments()
        {
            // Returns the name of an emitted variable. Every method that uses it must therefore
            // declare that name, either through the GetSqlOrProc line or as a parameter of the
            // shared methods.
            return _isUseStoredProcedure ? "storedProcName" : "dynamicSqlScript";
        }

        /// <summary>
        /// The paging arguments of SelectShared, after isUseStoredProc and dynamicSqlScript in the
        /// stored procedure form.
        /// </summary>
        private string PagingArguments()
        {
            // Stored-procedure form: "true, null, sortByExpression, startRowIndex, rows". Ad-hoc
            // form: "sortByExpression, startRowIndex, rows". Each matches the matching
            // SelectShared signature that WriteSelectSharedMethod emits.
            return (_isUseStoredProcedure ? "true, null, " : "") + "sortByExpression, startRowIndex, rows";
        }

        private void WriteInsertMethod(StringBuilder sb)
        {
            // An empty return type makes Insert void and drops the "return" keyword. The same call
            // in WriteInsertUpdateMethod keeps both methods' return types aligned.
            string returnType = Functions.GetInsertMethodReturnType(_table, _language);
            string returnString = String.IsNullOrEmpty(returnType) ? "" : "return ";

            sb.AppendLine("");
            sb.AppendLine("         /// <summary>");
            sb.AppendLine("         /// Inserts a record");
            sb.AppendLine("         /// </summary>");
            sb.AppendLine("         internal static " + (String.IsNullOrEmpty(returnType) ? "void" : returnType) + " Insert(" + _table.Name + " " + _table.VariableObjName + ")");
            sb.AppendLine("         {");
            if (_isUseStoredProcedure)
            {
                sb.AppendLine("             " + GetSqlOrProc(StoredProcName.Insert, "Insert"));
                // isUpdate false tells InsertUpdate to send the keys as an insert needs them and
                // to read back the new key.
                sb.AppendLine("             " + returnString + "InsertUpdate(" + _table.VariableObjName + ", false, storedProcName);");
            }
            else
            {
                // No statement is declared here, because InsertUpdate picks Insert or Update from
                // TableNameSql by itself, based on isUpdate.
                sb.AppendLine("             " + returnString + "InsertUpdate(" + _table.VariableObjName + ", false);");
            }
            sb.AppendLine("         }");
        }

        /// <summary>
        /// Update always returns nothing and passes isUpdate true, so InsertUpdate also sends any
        /// database-filled keys.
        /// </summary>
        private void WriteUpdateMethod(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         /// <summary>");
            sb.AppendLine("         /// Updates a record");
            sb.AppendLine("         /// </summary>");
            sb.AppendLine("         internal static void Update(" + _table.Name + " " + _table.VariableObjName + ")");
            sb.AppendLine("         {");
            if (_isUseStoredProcedure)
            {
                sb.AppendLine("             " + GetSqlOrProc(StoredProcName.Update, "Update"));
                sb.AppendLine("             InsertUpdate(" + _table.VariableObjName + ", true, storedProcName);");
            }
            else
            {
                sb.AppendLine("             InsertUpdate(" + _table.VariableObjName + ", true);");
            }
            sb.AppendLine("         }");
        }

        private void WriteAddSearchCommandParamsSharedMethod(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         /// <summary>");
            sb.AppendLine("         /// Adds search parameters to the Command object");
            sb.AppendLine("         /// </summary>");
            // The emitted body uses each column's camel name as a variable, so the signature built
            // by GetCommaDelimitedParamsForSearchMethod has to declare those same names.
            sb.AppendLine("         private static void AddSearchCommandParamsShared(SqlCommand command, " + Functions.GetCommaDelimitedParamsForSearchMethod(_table, _language) + ")");
            sb.AppendLine("         {");
            // Binary and spatial columns get no search parameter. Every other column gets exactly
            // one, either its value or DBNull, so the command always carries the full set.
            foreach (Column col in _table.Columns.Where(c => !c.IsBinaryOrSpatialDataType))
            {
                // An empty string, like null, means no filter.
                if (Functions.GetFieldType(col) == "String")
                {
                    sb.AppendLine("             if (!String.IsNullOrEmpty(" + col.NameCamelStyle + "))");
                }
                else
                {
                    // Non-string parameters are tested only against null.
                    sb.AppendLine("             if (" + col.NameCamelStyle + " != null)");
                }
                sb.AppendLine("                 command.Parameters.AddWithValue(\"@" + col.NameCamelStyle + "\", " + col.NameCamelStyle + ");");
                sb.AppendLine("             else");
                sb.AppendLine("                 command.Parameters.AddWithValue(\"@" + col.NameCamelStyle + "\", System.DBNull.Value);");
                sb.AppendLine("");
            }
            sb.AppendLine("         }");
        }

        /// <summary>
        /// Fills the business object from a row; a null value leaves the property at its default.
        /// </summary>
        private void WriteCreateFromDataRowSharedMethod(StringBuilder sb)
        {
            // Counts every column, not only the sysname ones. The index used for a sysname column
            // is therefore its position in Columns.
            int ordinalPosition = 0;

            sb.AppendLine("");
            sb.AppendLine("         /// <summary>");
            sb.AppendLine("         /// Creates a " + _table.Name + " object from the passed data row");
            sb.AppendLine("         /// </summary>");
            sb.AppendLine("         private static " + _table.Name + " Create" + _table.Name + "FromDataRowShared(DataRow dr)");
            sb.AppendLine("         {");
            sb.AppendLine("             " + _table.Name + " " + _table.VariableObjName + " = new " + _table.Name + "();");
            sb.AppendLine("");

            foreach (Column col in _table.Columns)
            {
                // sysname columns are read by position, so the row holds the columns in the order
                // of Columns.
                string value = col.SQLDataType == SQLType.sysname ? "dr[" + ordinalPosition + "]" : "dr[\"" + col.Name + "\"]";
                string assignment;
                // An XML column is stored as text in the row and parsed back into an XElement.
                if (col.SystemType == "System.Xml.Linq.XElement")
                {
                    assignment = _table.VariableObjName + "." + col.Name + " = System.Xml.Linq.XElement.Parse(" + value + ".ToString());";
                }
                else if (col.SystemType.ToLower() == "string")
                {
                    assignment = _table.VariableObjName + "." + col.Name + " = " + value + ".ToString();";
                }
                else
                {
                    // The cast unboxes the cell, so SystemType has to be the exact type the
                    // provider returns for that column, or a nullable form of it.
                    assignment = _table.VariableObjName + "." + col.Name + " = (" + col.SystemType + ")" + value + ";";
                }

                // Only nullable columns get a DBNull check. A non-nullable column is assigned
                // directly, and a DBNull there would fail the cast.
                if (col.IsNullable)
                {
                    sb.AppendLine("             if (!DBNull.Value.Equals(" + value + "))");
                    sb.AppendLine("                 " + assignment);
                    sb.AppendLine("");
                }
                else
                {
                    sb.AppendLine("             " + assignment);
                }

                // Incremented for every column so that the position stays aligned with the column
                // order.
                ordinalPosition += 1;
            }

            // related tables use the filled object
            Functions.WriteRelatedTableStringBuilder(_table, sb, RelatedTablePart.DataLayerBaseWriteSelectSharedMethod, _selectedTables, _referencedTables, _language);

            sb.AppendLine("");
            // The business object is returned after the related-table code has run on it.
            sb.AppendLine("             return " + _table.VariableObjName + ";");
            sb.AppendLine("         }");
        }

        private void WriteSelectByPrimaryKeyMethod(StringBuilder sb)
        {
            // One parameter for each key column. If the table has two keys, the emitted method
            // adds two parameters.
            StringBuilder sbParameters = new StringBuilder();
            foreach (Column col in _table.PrimaryKeyColumns)
            {
                // named as in GetCommaDelimitedPrimaryKeysAndType
                sbParameters.AppendLine("                     command.Parameters.AddWithValue(\"@" + col.NameCamelStyle + "\", " + Functions.GetNoneKeywordVariableName(col.NameCamelStyle, _language) + ");");
            }

            // Only the first row is mapped. When no row matches, the emitted method returns null,
            // because its assignment runs only when the table has rows.
            WriteMethodWithUsingSqlConnection(sb,
                "Selects a record by primary key(s)",
                "internal static " + _table.Name + " SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, _language) + ")",
                _table.Name + " " + _table.VariableObjName + " = null;",
                GetSqlOrProc(StoredProcName.SelectByPrimaryKey, "SelectByPrimaryKey"),
                sbParameters.ToString(),
                "                                 " + _table.VariableObjName + " = Create" + _table.Name + "FromDataRowShared(dt.Rows[0]);" + Environment.NewLine,
                _table.VariableObjName);
        }

        private void WriteGetRecordCountSharedMethod(StringBuilder sb)
        {
            // Only a param naming one of the foreign keys adds a parameter.
            StringBuilder sbParameters = new StringBuilder();
            // With no foreign key no switch is emitted, so param and paramValue are ignored and
            // the count is unfiltered.
            if (_table.ForeignKeyCount > 0)
            {
                sbParameters.AppendLine("                     switch (param)");
                sbParameters.AppendLine("                     {");
                foreach (Column col in _table.Columns.Where(c => c.IsForeignKey))
                {
                    sbParameters.AppendLine("                         case \"" + col.NameCamelStyle + "\":");
                    sbParameters.AppendLine("                             command.Parameters.AddWithValue(\"@" + col.NameCamelStyle + "\", paramValue);");
                    sbParameters.AppendLine("                             break;");
                }
                sbParameters.AppendLine("                         default:");
                sbParameters.AppendLine("                             break;");
                sbParameters.AppendLine("                     }");
            }

            // sqlOrProc is null because the command text arrives as a parameter. The count is read
            // from a RecordCount column of the first row, and the method returns 0 when no row
            // comes back.
            WriteMethodWithUsingSqlConnection(sb,
                null,
                "internal static int GetRecordCountShared(string storedProcName = null, string param = null, object paramValue = null, bool isUseStoredProc = true, string dynamicSqlScript = null)",
                "int recordCount = 0;",
                null,
                sbParameters.ToString(),
                "                                 recordCount = (int)dt.Rows[0][\"RecordCount\"];" + Environment.NewLine,
                "recordCount");
        }

        private void WriteGetRecordCountDynamicWhereMethod(StringBuilder sb)
        {
            // The search values go through AddSearchCommandParamsShared, so every searchable
            // column is sent, each as its value or as DBNull.
            WriteMethodWithUsingSqlConnection(sb,
                "Gets the total number of records in the " + _table.Name + " table based on search parameters",
                "internal static int GetRecordCountDynamicWhere(" + Functions.GetCommaDelimitedParamsForSearchMethod(_table, _language) + ")",
                "int recordCount = 0;",
                GetSqlOrProc(StoredProcName.GetRecordCountWhereDynamic, "GetRecordCountDynamicWhere"),
                "                     AddSearchCommandParamsShared(command, " + Functions.GetCommaDelimitedParamsForPassingToSearchMethod(_table) + ");" + Environment.NewLine,
                "                                 recordCount = (int)dt.Rows[0][\"RecordCount\"];" + Environment.NewLine,
                "recordCount");
        }

        private void WriteSelectSkipAndTakeDynamicWhereMethod(StringBuilder sb)
        {
            // The paging values are always sent here.
            StringBuilder sbParameters = new StringBuilder();
            sbParameters.AppendLine("                     command.Parameters.AddWithValue(\"@start\", startRowIndex);");
            sbParameters.AppendLine("                     command.Parameters.AddWithValue(\"@numberOfRows\", rows);");
            sbParameters.AppendLine("                     command.Parameters.AddWithValue(\"@sortByExpression\", sortByExpression);");
            sbParameters.AppendLine("                     AddSearchCommandParamsShared(command, " + Functions.GetCommaDelimitedParamsForPassingToSearchMethod(_table) + ");");

            // The list stays null, not empty, when no row matches, because GetRowsToCollection
            // creates it only inside the rows check.
            WriteMethodWithUsingSqlConnection(sb,
                "Selects " + _table.Name + " records sorted by the sortByExpression and returns records between the start and end based on search parameters",
                "internal static List<" + _table.Name + "> SelectSkipAndTakeDynamicWhere(" + Functions.GetCommaDelimitedParamsForSearchMethod(_table, _language) + ", string sortByExpression, int startRowIndex, int rows)",
                "List<" + _table.Name + "> " + _table.VariableObjCollectionName + " = null;",
                GetSqlOrProc(StoredProcName.SelectSkipAndTakeWhereDynamic, "SelectSkipAndTakeDynamicWhere"),
                sbParameters.ToString(),
                GetRowsToCollection(),
                _table.VariableObjCollectionName);
        }

        private void WriteSelectTotalsMethod(StringBuilder sb)
        {
            // Each money or decimal column is read from its "<name>Total" sum.
            StringBuilder sbRows = new StringBuilder();
            // The object is created only when a row comes back, so the emitted method returns null
            // otherwise.
            sbRows.AppendLine("                                 " + _table.VariableObjName + " = new " + _table.Name + "();");
            foreach (Column col in _table.Columns.Where(c => c.IsMoneyOrDecimalField))
            {
                sbRows.AppendLine("                                 if (!DBNull.Value.Equals(dt.Rows[0][\"" + col.Name + MyConstants.WordTotal + "\"]))");
                // Each sum goes into a business-object property named after the column plus
                // MyConstants.WordTotal, and a DBNull sum leaves it at its default.
                sbRows.AppendLine("                                     " + _table.VariableObjName + "." + col.Name + MyConstants.WordTotal + " = (" + col.SystemType + ")dt.Rows[0][\"" + col.Name + MyConstants.WordTotal + "\"];");
            }

            WriteMethodWithUsingSqlConnection(sb,
                "Gets the grand total or sum of fields with a money of decimal data type",
                "internal static " + _table.Name + " SelectTotals()",
                _table.Name + " " + _table.VariableObjName + " = null;",
                GetSqlOrProc(StoredProcName.SelectTotals, "SelectTotals"),
                "",
                sbRows.ToString(),
                _table.VariableObjName);
        }

        private void WriteSelectAllDynamicWhereMethod(StringBuilder sb)
        {
            // The same search parameters as the count method, without paging, so counts and full
            // lists are filtered alike.
            WriteMethodWithUsingSqlConnection(sb,
                "Selects records based on the passed filters as a collection (List) of " + _table.Name + ".",
                "internal static List<" + _table.Name + "> SelectAllDynamicWhere(" + Functions.GetCommaDelimitedParamsForSearchMethod(_table, _language) + ")",
                "List<" + _table.Name + "> " + _table.VariableObjCollectionName + " = null;",
                GetSqlOrProc(StoredProcName.SelectAllWhereDynamic, "SelectAllDynamicWhere"),
                "                     AddSearchCommandParamsShared(command, " + Functions.GetCommaDelimitedParamsForPassingToSearchMethod(_table) + ");" + Environment.NewLine,
                GetRowsToCollection(),
                _table.VariableObjCollectionName);
        }

        /// <summary>
        /// Each emitted object gets only the first key and the DataTextField; all its other
        /// properties keep their defaults.
        /// </summary>
        private void WriteSelectDropDownListDataMethod(StringBuilder sb)
        {
            StringBuilder sbRows = new StringBuilder();
            sbRows.AppendLine("                                 " + _table.VariableObjCollectionName + " = new List<" + _table.Name + ">();");
            sbRows.AppendLine("");
            sbRows.AppendLine("                                 foreach (DataRow dr in dt.Rows)");
            sbRows.AppendLine("                                 {");
            sbRows.AppendLine("                                     " + _table.Name + " " + _table.VariableObjName + " = new " + _table.Name + "();");
            sbRows.AppendLine("                                     " + _table.VariableObjName + "." + _table.FirstPrimaryKeyName + " = (" + _table.FirstPrimaryKeySystemType + ")dr[\"" + _table.FirstPrimaryKeyName + "\"];");
            // A nullable text field is checked for DBNull before the cast; a non-nullable one is
            // cast directly.
            if (_table.IsDataTextFieldNullable)
            {
                sbRows.AppendLine("");
                sbRows.AppendLine("                                     if (!dr[\"" + _table.DataTextField + "\"].Equals(System.DBNull.Value))");
                sbRows.AppendLine("                                         " + _table.VariableObjName + "." + _table.DataTextField + " = (" + _table.DataTextFieldSystemType + ")dr[\"" + _table.DataTextField + "\"];");
            }
            else
            {
                sbRows.AppendLine("                                     " + _table.VariableObjName + "." + _table.DataTextField + " = (" + _table.DataTextFieldSystemType + ")dr[\"" + _table.DataTextField + "\"];");
            }
            sbRows.AppendLine("");
            sbRows.AppendLine("                                     " + _table.VariableObjCollectionName + ".Add(" + _table.VariableObjName + ");");
            sbRows.AppendLine("                                 }");

            WriteMethodWithUsingSqlConnection(sb,
                "Selects " + _table.FirstPrimaryKeyName + " and " + _table.DataTextField + " columns for use with a DropDownList web control",
                "internal static List<" + _table.Name + "> Select" + _table.Name + MyConstants.WordDropDownListData + "()",
                "List<" + _table.Name + "> " + _table.VariableObjCollectionName + " = null;",
                GetSqlOrProc(StoredProcName.SelectDropDownListData, "Select" + _table.Name + MyConstants.WordDropDownListData),
                "",
                sbRows.ToString(),
                _table.VariableObjCollectionName);
        }

        /// <summary>
        /// Emits the select that the thin wrappers share. Its two signatures match the argument
        /// lists built by SqlOrProcArguments and PagingArguments.
        /// </summary>
        private void WriteSelectSharedMethod(StringBuilder sb)
        {
            string method;
            if (_isUseStoredProcedure)
            {
                // In this form the emitted command text is storedProcName. isUseStoredProc and
                // dynamicSqlScript are accepted, but the emitted body does not read them.
                method = "internal static List<" + _table.Name + "> SelectShared(string storedProcName, string param, object paramValue, bool isUseStoredProc = true, string dynamicSqlScript = null, string sortByExpression = null, int? startRowIndex = null, int? rows = null)";
            }
            else
            {
                // The ad-hoc form has no procedure name, and the statement comes first.
                method = "internal static List<" + _table.Name + "> SelectShared(string dynamicSqlScript, string param, object paramValue, string sortByExpression = null, int? startRowIndex = null, int? rows = null)";
            }

            // The paging values are sent only when all three are given.
            StringBuilder sbParameters = new StringBuilder();
            sbParameters.AppendLine("                     if (!String.IsNullOrEmpty(sortByExpression) && startRowIndex != null && rows != null)");
            sbParameters.AppendLine("                     {");
            sbParameters.AppendLine("                         command.Parameters.AddWithValue(\"@start\", startRowIndex.Value);");
            sbParameters.AppendLine("                         command.Parameters.AddWithValue(\"@numberOfRows\", rows.Value);");
            sbParameters.AppendLine("                         command.Parameters.AddWithValue(\"@sortByExpression\", sortByExpression);");
            sbParameters.AppendLine("                     }");
            if (_table.ForeignKeyCount > 0)
            {
                sbParameters.AppendLine("");
                // The switch maps param to a parameter of the same camel name. A name that is
                // null, empty or unknown falls to the default case and adds nothing.
                sbParameters.AppendLine("                     switch (param)");
                sbParameters.AppendLine("                     {");
                foreach (Column col in _table.Columns.Where(c => c.IsForeignKey))
                {
                    sbParameters.AppendLine("                         case \"" + col.NameCamelStyle + "\":");
                    sbParameters.AppendLine("                             command.Parameters.AddWithValue(\"@" + col.NameCamelStyle + "\", paramValue);");
                    sbParameters.AppendLine("                             break;");
                }
                sbParameters.AppendLine("                         default:");
                sbParameters.AppendLine("                             break;");
                sbParameters.AppendLine("                     }");
            }

            WriteMethodWithUsingSqlConnection(sb,
                null,
                method,
                "List<" + _table.Name + "> " + _table.VariableObjCollectionName + " = null;",
                null,
                sbParameters.ToString(),
                GetRowsToCollection(),
                _table.VariableObjCollectionName);
        }

        /// <summary>
        /// Shared by every method that returns a full list. Each row goes through
        /// Create&lt;Table&gt;FromDataRowShared, and the list exists only when the table has rows.
        /// </summary>
        private string GetRowsToCollection()
        {
            StringBuilder sbRows = new StringBuilder();
            sbRows.AppendLine("                                 " + _table.VariableObjCollectionName + " = new List<" + _table.Name + ">();");
            sbRows.AppendLine("");
            sbRows.AppendLine("                                 foreach (DataRow dr in dt.Rows)");
            sbRows.AppendLine("                                 {");
            sbRows.AppendLine("                                     " + _table.Name + " " + _table.VariableObjName + " = Create" + _table.Name + "FromDataRowShared(dr);");
            sbRows.AppendLine("                                     " + _table.VariableObjCollectionName + ".Add(" + _table.VariableObjName + ");");
            sbRows.AppendLine("                                 }");
            return sbRows.ToString();
        }

        /// <summary>
        /// A single emitted method serves both Insert and Update, selected at run time by isUpdate.
        /// </summary>
        private void WriteInsertUpdateMethod(StringBuilder sb)
        {
            // For example, a first key OrderID gives the local newlyCreatedOrderID.
            string returnVar = "newlyCreated" + _table.FirstPrimaryKeyName;
            string returnType = Functions.GetInsertMethodReturnType(_table, _language);

            // Only the stored-procedure form takes the procedure name as a parameter. The ad-hoc
            // form chooses its statement inside the method.
            string method = "private static " + (String.IsNullOrEmpty(returnType) ? "void" : returnType) + " InsertUpdate(" + _table.Name + " " + _table.VariableObjName + ", bool isUpdate"
                + (_isUseStoredProcedure ? ", string storedProcName)" : ")");

            // The database fills identity, computed, newid and getdate columns, so they are not sent.
            var writableColumns = _table.Columns.Where(c => !c.IsPrimaryKey && !c.IsIdentity && !c.IsComputed && !c.IsUniqueIdWithNewId && !c.IsDateWithGetDate).ToList();

            // The first line here is written without indentation, because
            // WriteMethodWithUsingSqlConnection indents it. Later lines carry their own 13 spaces.
            StringBuilder sbBeforeUsing = new StringBuilder();
            // An update returns the key the object already has.
            if (!String.IsNullOrEmpty(returnType))
            {
                sbBeforeUsing.AppendLine(_table.FirstPrimaryKeySystemType + " " + returnVar + " = " + _table.VariableObjName + "." + _table.FirstPrimaryKeyName + ";");
            }
            if (!_isUseStoredProcedure)
            {
                // The statement is chosen at run time, so Insert and Update both reach this method
                // without a declaration of their own.
                sbBeforeUsing.AppendLine("             string dynamicSqlScript = isUpdate ? " + _table.Name + "Sql.Update() : " + _table.Name + "Sql.Insert();");
            }
            // null, and an empty string, are sent as DBNull
            foreach (Column col in writableColumns.Where(c => c.IsNullable))
            {
                // The local is an object so that it can hold either the value or DBNull.
                // GetNoneKeywordVariableName gives it a name that is not a language keyword.
                string columnName = Functions.GetNoneKeywordVariableName(col.NameCamelStyle, _language);
                sbBeforeUsing.AppendLine("             object " + columnName + " = " + _table.VariableObjName + "." + col.Name + ";");
                if (col.IsStringField)
                {
                    sbBeforeUsing.AppendLine("             if (String.IsNullOrEmpty(" + _table.VariableObjName + "." + col.Name + "))");
                }
                else
                {
                    sbBeforeUsing.AppendLine("             if (" + _table.VariableObjName + "." + col.Name + " == null)");
                }
                sbBeforeUsing.AppendLine("                 " + columnName + " = System.DBNull.Value;");
                sbBeforeUsing.AppendLine("");
            }

            // Keys filled by the database are sent for an update only; when some are and some are
            // not, the ones marked IsPrimaryKeyUnique are sent for an update only.
            StringBuilder sbParameters = new StringBuilder();
            // For example, with 2 keys and 1 database-filled key, isAllKeysAutoFilled is false and
            // the mixed rule below applies.
            bool isAllKeysAutoFilled = _table.PrimaryKeyAutoFilledCount == _table.PrimaryKeyCount;
            if (_table.PrimaryKeyAutoFilledCount > 0)
            {
                sbParameters.AppendLine("                     if (isUpdate)");
                sbParameters.AppendLine("                     {");
                // When all keys are database-filled, every key is sent for an update only. In the
                // mixed case, only the keys marked IsPrimaryKeyUnique are sent for an update only.
                foreach (Column col in _table.PrimaryKeyColumns.Where(c => isAllKeysAutoFilled || c.IsPrimaryKeyUnique))
                {
                    sbParameters.AppendLine("                         command.Parameters.AddWithValue(\"@" + col.NameCamelStyle + "\", " + _table.VariableObjName + "." + col.Name + ");");
                }
                sbParameters.AppendLine("                     }");
            }
            // With no database-filled key, every key is always sent. For example, in a mixed table
            // with keys K1 (IsPrimaryKeyUnique) and K2 (not marked), K2 is sent on every call
            // while K1 is sent only inside the isUpdate block.
            foreach (Column col in _table.PrimaryKeyColumns.Where(c => _table.PrimaryKeyAutoFilledCount == 0 || (!isAllKeysAutoFilled && !c.IsPrimaryKeyUnique)))
            {
                sbParameters.AppendLine("                     command.Parameters.AddWithValue(\"@" + col.NameCamelStyle + "\", " + _table.VariableObjName + "." + col.Name + ");");
            }
            foreach (Column col in writableColumns)
            {
                // Nullable columns send the local that may hold DBNull; the others send the
                // property directly.
                string value = col.IsNullable ? Functions.GetNoneKeywordVariableName(col.NameCamelStyle, _language) : _table.VariableObjName + "." + col.Name;
                // XML is sent as its text.
                if (col.SystemType == "System.Xml.Linq.XElement") { value += ".ToString()"; }
                sbParameters.AppendLine("                     command.Parameters.AddWithValue(\"@" + col.NameCamelStyle + "\", " + value + ");");
            }

            StringBuilder sbExecute = new StringBuilder();
            if (!String.IsNullOrEmpty(returnType))
            {
                // The insert returns the new key as its first value.
                sbExecute.AppendLine("                     if (isUpdate)");
                sbExecute.AppendLine("                         command.ExecuteNonQuery();");
                sbExecute.AppendLine("                     else");
                // ExecuteScalar returns the first column of the first row, and the cast unboxes it
                // into the key type.
                sbExecute.AppendLine("                         " + returnVar + " = (" + _table.FirstPrimaryKeySystemType + ")command.ExecuteScalar();");
            }
            else
            {
                // With no return type, insert and update both run the same way.
                sbExecute.AppendLine("                     command.ExecuteNonQuery();");
            }

            // Trim removes the leading spaces of the first line and the trailing newline, since
            // WriteMethodWithUsingSqlConnection adds both itself. The data adapter is off, so
            // sbExecute runs directly inside the command block. The method is void when returnType
            // is empty.
            WriteMethodWithUsingSqlConnection(sb, null, method, sbBeforeUsing.Length == 0 ? null : sbBeforeUsing.ToString().Trim(), null, sbParameters.ToString(), sbExecute.ToString(),
                String.IsNullOrEmpty(returnType) ? null : returnVar, false);
        }

        private void WriteDeleteMethod(StringBuilder sb)
        {
            StringBuilder sbParameters = new StringBuilder();
            // Every key column becomes a parameter, so a table with a composite key deletes by all
            // its keys together.
            foreach (Column col in _table.PrimaryKeyColumns)
            {
                // named as in GetCommaDelimitedPrimaryKeysAndType
                sbParameters.AppendLine("                     command.Parameters.AddWithValue(\"@" + col.NameCamelStyle + "\", " + Functions.GetNoneKeywordVariableName(col.NameCamelStyle, _language) + ");");
            }

            // There is no data adapter and no return value; the emitted method only runs the
            // command.
            WriteMethodWithUsingSqlConnection(sb,
                "Deletes a record based on primary key(s)",
                "internal static void Delete(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, _language) + ")",
                null,
                GetSqlOrProc(StoredProcName.Delete, "Delete"),
                sbParameters.ToString(),
                "                     command.ExecuteNonQuery();" + Environment.NewLine,
                null,
                false);
        }

        /// <summary>
        /// Writes one method: summary, signature, declarations, the procedure name or statement,
        /// then the connection and command with its parameters. With isUseDataAdapter the rows
        /// code runs only when the filled table has rows; without it, the rows code executes the
        /// command itself. returnObject null makes a method that returns nothing.
        /// </summary>
        private void WriteMethodWithUsingSqlConnection(StringBuilder sb, string summary, string method, string codeBeforeUsing, string sqlOrProc,
            string parameters, string dataAdapterRows, string returnObject, bool isUseDataAdapter = true)
        {
            sb.AppendLine("");
            if (summary != null)
            {
                sb.AppendLine("         /// <summary>");
                sb.AppendLine("         /// " + summary);
                sb.AppendLine("         /// </summary>");
            }
            sb.AppendLine("         " + method);
            sb.AppendLine("         {");
            // Only the first line of codeBeforeUsing is indented here, so any later lines have to
            // bring their own indentation.
            if (codeBeforeUsing != null) { sb.AppendLine("             " + codeBeforeUsing); }
            // Shared methods pass null, because their command text arrives as a parameter.
            if (sqlOrProc != null) { sb.AppendLine("             " + sqlOrProc); }
            sb.AppendLine("");
            sb.AppendLine("             using (SqlConnection connection = new SqlConnection(AppSettings.ConnectionString))");
            sb.AppendLine("             {");
            sb.AppendLine("                 connection.Open();");
            sb.AppendLine("");
            // The command text variable comes from SqlOrProcArguments. The emitted method must
            // declare it, through sqlOrProc or as a parameter of its own.
            sb.AppendLine("                 using (SqlCommand command = new SqlCommand(" + SqlOrProcArguments() + ", connection))");
            sb.AppendLine("                 {");
            sb.AppendLine("                     " + _commandTypeCode);
            // Appended as given, so each fragment carries its own 21-space indentation and
            // newlines. An empty string adds nothing.
            sb.Append(parameters);
            sb.AppendLine("");

            if (isUseDataAdapter)
            {
                sb.AppendLine("                     using (SqlDataAdapter da = new SqlDataAdapter(command))");
                sb.AppendLine("                     {");
                sb.AppendLine("                         DataTable dt = new DataTable();");
                sb.AppendLine("                         da.Fill(dt);");
                sb.AppendLine("");
                sb.AppendLine("                         if (dt != null)");
                sb.AppendLine("                         {");
                sb.AppendLine("                             if (dt.Rows.Count > 0)");
                sb.AppendLine("                             {");
                // The rows fragment may use dt and must be indented for this depth (33 spaces). It
                // runs only when the filled table has rows.
                sb.Append(dataAdapterRows);
                sb.AppendLine("                             }");
                sb.AppendLine("                         }");
                sb.AppendLine("                     }");
            }
            else
            {
                // Without the adapter, the fragment executes the command itself, for example
                // ExecuteNonQuery or ExecuteScalar.
                sb.Append(dataAdapterRows);
            }

            sb.AppendLine("                 }");
            sb.AppendLine("             }");

            // Any value assigned earlier is returned after the connection and command have been
            // disposed.
            if (returnObject != null)
            {
                sb.AppendLine("");
                sb.AppendLine("             return " + returnObject + ";");
            }
            sb.AppendLine("         }");
        }
    }
}
