/*
 * Generates one VB.NET source file per table, holding a base data-access class, and writes it to
 * disk as soon as the object is constructed. The constructor stores the settings and calls
 * Generate, which builds the file in one StringBuilder: imports, namespace, constructor, method
 * bodies, and the closing lines. With ProfessionalPlus, the Write*45 methods emit working ADO.NET
 * code, mostly by filling four small builders and handing them to
 * WriteMethodWithUsingSqlConnection. Any other version gets Write*Express stubs whose bodies throw
 * NotImplementedException. Stored-procedure mode changes both signatures and calls, so every
 * emitted caller must match the SelectShared, GetRecordCountShared and InsertUpdate shapes emitted
 * in the same mode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.IO;

namespace AspxFormsGen5
{
    ////////////////////////////////////////////////////////////////
    // BEGIN: BASE Data Access Methods
    //
    ////////////////////////////////////////////////////////////////

    class DataLayerBaseVB
    {
        /// <summary>
        /// The table whose columns, keys and names drive every emitted line; the file name and the
        /// class name both come from it, so it must be set before Generate runs.
        /// </summary>
        Table _table;

        // AppVars
        Tables _selectedTables;
        /// <summary>
        /// Both this table and _selectedTables are only passed on to
        /// Functions.WriteRelatedTableStringBuilder when the DataRow helper is written.
        /// </summary>
        DataTable _referencedTables;

        /// <summary>
        /// Appended after the table name and MyConstants.WordDataLayerBase to form the output file
        /// name.
        /// </summary>
        const string _fileExtension = ".vb";
        /// <summary>
        /// Root namespace of the generated code, used for the BusinessObject import and the
        /// DataLayer.Base namespace for every app type except MVC5 and WinForms, which use
        /// _websiteName instead.
        /// </summary>
        string _nameSpace;
        /// <summary>
        /// The caller's path with MyConstants.DirectoryDataLayerBase concatenated directly, with no
        /// separator added, so the two strings must join into a valid folder path.
        /// </summary>
        string _directory;
        const Language _language = Language.VB;
        /// <summary>
        /// True selects stored-procedure mode, false inline SQL mode. It switches the command-type
        /// line, the name of the variable holding the command text, and the signatures of
        /// SelectShared and InsertUpdate.
        /// </summary>
        bool _isUseStoredProcedure;
        /// <summary>
        /// The index, prefix and suffix are only forwarded to Functions.GetStoredProcName and
        /// GetStoredProcNameBy to build procedure names.
        /// </summary>
        int _spPrefixSuffixIndex;
        string _storedProcPrefix;
        string _storedProcSuffix;
        /// <summary>
        /// Any value other than Tables makes WriteMethods45 emit only the shared select and, for
        /// three app types, counts and paging.
        /// </summary>
        DatabaseObjectToGenerateFrom _generateFrom;
        /// <summary>
        /// Only ProfessionalPlus selects the working ADO.NET bodies; every other value gets the
        /// throwing Express stubs.
        /// </summary>
        ApplicationVersion _appVersion;
        /// <summary>
        /// Decides the imports, the namespace root, the connection-string source, which count and
        /// paging methods exist, and how nullable bit columns are read and written.
        /// </summary>
        ApplicationType _appType;
        /// <summary>
        /// Trimmed in the constructor; used as the import root for MVC5 and WinForms.
        /// </summary>
        string _websiteName;

        /// <summary>
        /// Holds either the StoredProcedure or the Text assignment. It is fixed in the constructor
        /// and pasted verbatim into every emitted command block.
        /// </summary>
        string _commandTypeCode;

        /// <summary>
        /// Creates an instance without writing anything; only the parameterised constructor
        /// triggers Generate.
        /// </summary>
        internal DataLayerBaseVB() { }

        /// <summary>
        /// Constructing this object is the whole operation. The fields are set, the command-type
        /// line is chosen, and Generate writes the .vb file at once, so an I/O failure surfaces as
        /// an exception from this constructor. appType defaults to ASPNET and websiteName to an
        /// empty string.
        /// </summary>
        internal DataLayerBaseVB(
            Table table,
            Tables selectedTables,
            DataTable referencedTables,
            string nameSpace,
            string path,
            bool isUseStoredProcedure,
            int spPrefixSuffixIndex,
            string storedProcPrefix,
            string storedProcSuffix,
            DatabaseObjectToGenerateFrom generateFrom,
            ApplicationVersion appVersion,
            ApplicationType appType = ApplicationType.ASPNET,
            string websiteName = "")
        {
            _table = table;

            _selectedTables = selectedTables;
            _referencedTables = referencedTables;
            _nameSpace = nameSpace;
            _directory = path + MyConstants.DirectoryDataLayerBase;
            _isUseStoredProcedure = isUseStoredProcedure;
            _spPrefixSuffixIndex = spPrefixSuffixIndex;
            _storedProcPrefix = storedProcPrefix;
            _storedProcSuffix = storedProcSuffix;
            _generateFrom = generateFrom;
            _appVersion = appVersion;
            _appType = appType;
            // websiteName is trimmed here, so it must not be null. Without the trim, surrounding
            // spaces would end up inside the emitted Imports line.
            _websiteName = websiteName.Trim();

            // Decided once, so every method body written later uses the same command type. It must
            // agree with the storedProcName or dynamicSqlScript variable that those bodies pass to
            // SqlCommand.
            if (_isUseStoredProcedure)
            {
                _commandTypeCode = "command.CommandType = CommandType.StoredProcedure";
            }
            else
            {
                _commandTypeCode = "command.CommandType = CommandType.Text";
            }

            // Must come last, because Generate reads every field assigned above.
            Generate();
        }

        /// <summary>
        /// Opens the target file, assembles all VB text in one StringBuilder, and writes it with a
        /// single Write. The StreamWriter creates the file before any text is built, so an
        /// exception from a Write* method leaves the file created but empty. Example: for a table
        /// named Customer the path is _directory + "Customer" + MyConstants.WordDataLayerBase +
        /// ".vb".
        /// </summary>
        void Generate()
        {
            // BEGIN: Write to File
            using (StreamWriter sw = new StreamWriter(_directory + _table.Name + MyConstants.WordDataLayerBase + _fileExtension))
            {
                StringBuilder sb = new StringBuilder();

                // namespace
                sb.AppendLine("Imports System");
                // System.Data supplies DataTable, DataRow and CommandType for the emitted bodies,
                // and SqlClient supplies SqlConnection, SqlCommand and SqlDataAdapter.
                sb.AppendLine("Imports System.Data");
                sb.AppendLine("Imports System.Data.SqlClient");
                // System.Configuration is imported only for ASPNET45, MVC5 and WinForms; the
                // emitted connection code refers to ConfigurationManager.
                if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                {
                    sb.AppendLine("Imports System.Configuration");
                }

                // MVC5 and WinForms use the website name as the import root and declare a bare
                // DataLayer.Base namespace. All other types prefix both with _nameSpace, so a
                // namespace of Shop gives Imports Shop.BusinessObject and Namespace
                // Shop.DataLayer.Base.
                if (_appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                {
                    sb.AppendLine("Imports " + _websiteName + ".BusinessObject");
                    sb.AppendLine("");
                    sb.AppendLine("Namespace DataLayer.Base");
                }
                else
                {
                    sb.AppendLine("Imports " + _nameSpace + ".BusinessObject");
                    sb.AppendLine("");
                    sb.AppendLine("Namespace " + _nameSpace + ".DataLayer.Base");
                }

                // class code
                sb.AppendLine("     ''' <summary>");
                // The generated class name is the table name plus MyConstants.WordDataLayerBase,
                // the same stem used for the file name.
                sb.AppendLine("     ''' Base class for " + _table.Name + "DataLayer.  Do not make changes to this class,");
                sb.AppendLine("     ''' instead, put additional code in the " + _table.Name + "DataLayer class");
                sb.AppendLine("     ''' </summary>");
                sb.AppendLine("     Public Class " + _table.Name + MyConstants.WordDataLayerBase);

                // constructor
                WriteConstructor(sb);

                // methods
                if (_appVersion == ApplicationVersion.ProfessionalPlus)
                {
                    // ProfessionalPlus gets real data-access bodies; the else branch emits stubs
                    // with the same names.
                    WriteMethods45(sb);
                }
                else
                {
                    WriteMethodsExpress(sb);
                }

                // close class, namespace and write to file
                sb.AppendLine("     End Class");
                // The class and namespace are closed only after every writer has appended its
                // text, so each writer must leave its own Function or Sub blocks balanced.
                sb.AppendLine("End Namespace");

                // Nothing reaches disk until this single write of the complete text.
                sw.Write(sb.ToString());
            }
            // END: Write to File
        }

        /// <summary>
        /// Emits a Friend parameterless constructor, so the generated class can be instantiated
        /// only from within its own assembly.
        /// </summary>
        void WriteConstructor(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         ' constructor");
            sb.AppendLine("         Friend Sub New()");
            sb.AppendLine("         End Sub");
        }

        /// <summary>
        /// Chooses which bodies to emit for ProfessionalPlus. The call order only sets the order of
        /// methods in the output. The emitted methods call SelectShared, GetRecordCountShared,
        /// InsertUpdate and AddSearchCommandParamsShared by name, so each of these must be written
        /// whenever a method that calls it is.
        /// </summary>
        void WriteMethods45(StringBuilder sb)
        {
            // For sources other than tables, only the shared select is written, plus the count and
            // paging methods for three app types; no key lookups, inserts or deletes are written.
            if (_generateFrom != DatabaseObjectToGenerateFrom.Tables)
            {
                WriteSelectShared45Method(sb);

                if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                {
                    WriteGetRecordCountMethod(sb);
                    WriteGetRecordCountShared45Methods(sb);
                    WriteSelectSkipAndTakeMethod(sb);
                }
            }
            else
            {
                // byPK
                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly) { WriteSelectByPrimaryKey45Method(sb); }

                // The primary-key lookup above is skipped for tables made only of key columns. The
                // plain count, the per-foreign-key counts, the shared count helper and the search
                // count are written for every table.
                WriteGetRecordCountMethod(sb);
                WriteGetRecordByCountMethods(sb);
                WriteGetRecordCountShared45Methods(sb);
                WriteGetRecordCountDynamic45Where(sb);
                WriteSelectSkipAndTakeMethod(sb);
                WriteSelectSkipAndTakeByMethods(sb);
                WriteSelectSkipAndTakeDynamicWhere45Method(sb);
                // Totals are written only when some column is money or decimal, because the
                // emitted method reads one Total column for each such field.
                if (_table.IsContainsMoneyOrDecimalField) { WriteSelectTotals45Method(sb); }

                // all
                WriteSelectAllMethod(sb);
                // SelectAllDynamicWhere calls AddSearchCommandParamsShared, which is written at
                // the end of this branch.
                WriteSelectAllDynamicWhere45Method(sb);

                // by FK
                WriteCollectionByMethods(sb);

                // list
                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly && _table.PrimaryKeyCount == 1)
                { WriteSelectDropDownListData45(sb); }

                // The drop-down method needs exactly one primary key, since it fills only
                // FirstPrimaryKeyName. SelectShared serves SelectAll, the skip/take methods and
                // every Select...CollectionBy method.
                WriteSelectShared45Method(sb);

                // insertupdatedelete        
                WriteInsertMethod(sb);
                // Update is skipped for key-only tables. InsertUpdate is still written because
                // Insert calls it.
                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly) { WriteUpdateMethod(sb); }
                WriteInsertUpdate45Method(sb);
                WriteDelete45Method(sb);

                // The private search-parameter helper serves both dynamic-where selects and the
                // dynamic count.
                WriteAddSearchCommandParamsSharedMethod(sb);
            }

            // The DataRow-to-object helper is written for ASP.NET, ASP.NET 4.5, MVC, MVC5 and
            // WinForms, and every generated select method calls it.
            if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS ||
                _appType == ApplicationType.ASPNET || _appType == ApplicationType.ASPNETMVC)
            {
                // Written after all of its callers. Every select body above turns rows into
                // objects through this helper.
                WriteCreateFromDataRowSharedMethod(sb);
            }
        }

        /// <summary>
        /// Emits GetRecordCount as a one-line delegation to GetRecordCountShared. Stored-procedure
        /// mode passes the procedure name, no filter and isUseStoredProc True. Inline mode gets the
        /// SQL text from the table's Sql class and passes it as the fifth argument with
        /// isUseStoredProc False.
        /// </summary>
        void WriteGetRecordCountMethod(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Gets the total number of records in the " + _table.Name + " table");
            sb.AppendLine("         ''' </summary>");
            sb.AppendLine("         Friend Shared Function GetRecordCount() As Integer");

            if (_isUseStoredProcedure)
            {
                string storedProcGetRecordCount = Functions.GetStoredProcName(_table, StoredProcName.GetRecordCount, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);
                // The argument order matches GetRecordCountShared's optional parameters:
                // storedProcName, param, paramValue, isUseStoredProc, dynamicSqlScript.
                sb.AppendLine("             Return GetRecordCountShared(\"" + storedProcGetRecordCount + "\", Nothing, Nothing, True, Nothing)");
            }
            else
            {
                sb.AppendLine("             Dim sql As String = " + _table.Name + "Sql.GetRecordCount()");
                sb.AppendLine("             Return GetRecordCountShared(Nothing, Nothing, Nothing, False, sql)");
            }

            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// Emits one GetRecordCountBy&lt;Column&gt; method per foreign-key column; a table with no
        /// foreign keys gets none. Each passes the column's camel-case name as the param key, which
        /// GetRecordCountShared's Select Case matches in order to add the @ parameter.
        /// </summary>
        void WriteGetRecordByCountMethods(StringBuilder sb)
        {
            foreach (Column col in _table.Columns)
            {
                if (col.IsForeignKey)
                {
                    sb.AppendLine("");
                    sb.AppendLine("         ''' <summary>");
                    sb.AppendLine("         ''' Gets the total number of records in the " + _table.Name + " table by " + col.Name + "");
                    sb.AppendLine("         ''' </summary>");
                    sb.AppendLine("         Friend Shared Function GetRecordCountBy" + col.Name + "(" + col.NameCamelStyle + " As " + col.SystemType + ") As Integer");

                    if (_isUseStoredProcedure)
                    {
                        string storedProcGetRecordCountBy = Functions.GetStoredProcNameBy(_table, col, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix, StoredProcName.GetRecordCountBy);
                        // The quoted camel name is the Select Case key and the unquoted one is the
                        // method's own argument. Both must stay equal to the case labels written
                        // in WriteGetRecordCountShared45Methods.
                        sb.AppendLine("             Return GetRecordCountShared(\"" + storedProcGetRecordCountBy + "\", \"" + col.NameCamelStyle + "\", " + col.NameCamelStyle + ", True, Nothing)");
                    }
                    else
                    {
                        // In inline mode the filter value goes both into the Sql class call and
                        // again as paramValue, so the script and the SqlCommand parameter see the
                        // same value.
                        sb.AppendLine("             Dim sql As String = " + _table.Name + "Sql.GetRecordCountBy" + col.Name + "(" + col.NameCamelStyle + ")");
                        sb.AppendLine("             Return GetRecordCountShared(Nothing, \"" + col.NameCamelStyle + "\", " + col.NameCamelStyle + ", False, sql)");
                    }
                    sb.AppendLine("         End Function");
                }
            }
        }

        /// <summary>
        /// Emits SelectSkipAndTake, which pages through the whole table. It forwards sort, start
        /// and row count to SelectShared, whose body adds them as parameters only when the sort
        /// string is non-empty and both numbers are given.
        /// </summary>
        void WriteSelectSkipAndTakeMethod(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Selects " + _table.Name + " records sorted by the sortByExpression and returns records from the startRowIndex with rows (# of records)");
            sb.AppendLine("         ''' </summary>");
            sb.AppendLine("         Friend Shared Function SelectSkipAndTake(sortByExpression As String, startRowIndex As Integer, rows As Integer) As List(Of " + _table.Name + ")");

            if (_isUseStoredProcedure)
            {
                string storedProcSelectSkipAndTake = Functions.GetStoredProcName(_table, StoredProcName.SelectSkipAndTake, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);
                // These eight positional arguments match the stored-procedure signature of
                // SelectShared. The six-argument inline form below matches the other signature, so
                // switching modes changes both sides together.
                sb.AppendLine("             Return SelectShared(\"" + storedProcSelectSkipAndTake + "\", Nothing, Nothing, True, Nothing, sortByExpression, startRowIndex, rows)");
            }
            else
            {
                sb.AppendLine("             Dim dynamicSqlScript As String = " + _table.Name + "Sql.SelectSkipAndTake()");
                sb.AppendLine("             Return SelectShared(dynamicSqlScript, Nothing, Nothing, sortByExpression, startRowIndex, rows)");
            }

            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// For each foreign-key column, emits a paged select filtered by that column. It combines
        /// the column's Select Case key with the paging arguments of SelectShared.
        /// </summary>
        void WriteSelectSkipAndTakeByMethods(StringBuilder sb)
        {
            foreach (Column col in _table.Columns)
            {
                if (col.IsForeignKey)
                {
                    sb.AppendLine("");
                    sb.AppendLine("         ''' <summary>");
                    sb.AppendLine("         ''' Selects records by " + col.Name + " as a collection (List) of " + _table.Name + " sorted by the sortByExpression and returns the rows (# of records) starting from the startRowIndex");
                    sb.AppendLine("         ''' </summary>");
                    sb.AppendLine("         Friend Shared Function SelectSkipAndTakeBy" + col.Name + "(sortByExpression As String, startRowIndex As Integer, rows As Integer, " + col.NameCamelStyle + " As " + col.SystemType + ") As List(Of " + _table.Name + ")");

                    if (_isUseStoredProcedure)
                    {
                        string storedProcName = Functions.GetStoredProcNameBy(_table, col, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix, StoredProcName.SelectSkipAndTakeBy);
                        sb.AppendLine("             Return SelectShared(\"" + storedProcName + "\", \"" + col.NameCamelStyle + "\", " + col.NameCamelStyle + ", True, Nothing, sortByExpression, startRowIndex, rows)");
                    }
                    else
                    {
                        sb.AppendLine("             Dim dynamicSqlScript As String = " + _table.Name + "Sql.SelectSkipAndTakeBy" + col.Name + "(" + col.NameCamelStyle + ")");
                        sb.AppendLine("             Return SelectShared(dynamicSqlScript, \"" + col.NameCamelStyle + "\", " + col.NameCamelStyle + ", sortByExpression, startRowIndex, rows)");
                    }

                    sb.AppendLine("         End Function");
                }
            }
        }

        /// <summary>
        /// SelectAll passes an empty param and a Nothing value, so SelectShared's Select Case falls
        /// to Case Else and adds no filter. No paging parameters are added either, because
        /// sortByExpression stays Nothing.
        /// </summary>
        void WriteSelectAllMethod(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Selects all " + _table.Name);
            sb.AppendLine("         ''' </summary>");
            sb.AppendLine("         Friend Shared Function SelectAll() As List(Of " + _table.Name + ")");

            if (_isUseStoredProcedure)
            {
                string storedProcSelectAll = Functions.GetStoredProcName(_table, StoredProcName.SelectAll, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);
                // Three positional arguments fit both SelectShared signatures, because every
                // parameter after paramValue is Optional in each.
                sb.AppendLine("             Return SelectShared(\"" + storedProcSelectAll + "\", String.Empty, Nothing)");
            }
            else
            {
                sb.AppendLine("             Dim dynamicSqlScript As String = " + _table.Name + "Sql.SelectAll()");

                sb.AppendLine("             Return SelectShared(dynamicSqlScript, String.Empty, Nothing)");
            }

            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// For each foreign-key column, emits Select&lt;Table&gt;CollectionBy&lt;Column&gt;. The
        /// method's argument is named and typed after the referenced column. The key handed to
        /// SelectShared is this table's own column name, so the SQL parameter added is @&lt;this
        /// column&gt;.
        /// </summary>
        void WriteCollectionByMethods(StringBuilder sb)
        {
            foreach (Column col in _table.Columns)
            {
                if (col.IsForeignKey)
                {
                    // Computed for every foreign key, but only the stored-procedure branch writes
                    // it into the output.
                    string storedProcSelectAllBy = Functions.GetStoredProcNameBy(_table, col, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix, StoredProcName.SelectAllBy);

                    sb.AppendLine("");
                    sb.AppendLine("         ''' <summary>");
                    sb.AppendLine("         ''' Selects all " + _table.Name + " by " + col.ForeignKeyTableName + ", related to column " + col.Name + "");
                    sb.AppendLine("         ''' </summary>");
                    sb.AppendLine("         Friend Shared Function Select" + _table.Name + "CollectionBy" + col.Name + "(" + col.ForeignKeyColumnNameCamelStyle + " As " + col.ForeignKeySystemType + ") As List(Of " + _table.Name + ")");

                    if (_isUseStoredProcedure)
                    {
                        sb.AppendLine("             Return SelectShared(\"" + storedProcSelectAllBy + "\", \"" + col.NameCamelStyle + "\", " + col.ForeignKeyColumnNameCamelStyle + ")");
                    }
                    else
                    {
                        sb.AppendLine("             Dim dynamicSqlScript As String = " + _table.Name + "Sql.SelectAllBy" + col.Name + "(" + col.ForeignKeyColumnNameCamelStyle + ")");

                        sb.AppendLine("             Return SelectShared(dynamicSqlScript, \"" + col.NameCamelStyle + "\", " + col.ForeignKeyColumnNameCamelStyle + ")");
                    }

                    sb.AppendLine("         End Function");
                }
            }
        }

        /// <summary>
        /// Emits Insert as a Sub or a Function depending on whether GetInsertMethodReturnType
        /// yields a type for the table. The Function form returns whatever InsertUpdate returns, so
        /// both methods take their shape from that same call.
        /// </summary>
        void WriteInsertMethod(StringBuilder sb)
        {
            // insertupdatedelete
            string returnType = Functions.GetInsertMethodReturnType(_table, Language.VB);

            // return type
            string returnString = "Return ";
            // An empty return type drops the Return keyword, so the generated Sub calls
            // InsertUpdate as a plain statement.
            if (String.IsNullOrEmpty(returnType)) returnString = "";

            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Inserts a record");
            sb.AppendLine("         ''' </summary>");
            if (String.IsNullOrEmpty(returnType))
            {
                sb.AppendLine("         Friend Shared Sub Insert(" + _table.VariableObjName + " As " + _table.Name + ")");
            }
            else
            {
                sb.AppendLine("         Friend Shared Function Insert(" + _table.VariableObjName + " As " + _table.Name + ") As " + returnType + "");
            }

            if (_isUseStoredProcedure)
            {
                string storedProcInsert = Functions.GetStoredProcName(_table, StoredProcName.Insert, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);
                sb.AppendLine("             Dim storedProcName As String = \"" + storedProcInsert + "\"");
                // False is isUpdate. The stored-procedure name is passed as a third argument only
                // in stored-procedure mode, matching the two InsertUpdate signatures.
                sb.AppendLine("             " + returnString + "InsertUpdate(" + _table.VariableObjName + ", False, storedProcName)");
            }
            else
            {
                sb.AppendLine("             " + returnString + "InsertUpdate(" + _table.VariableObjName + ", False)");
            }

            if (String.IsNullOrEmpty(returnType))
            {
                sb.AppendLine("         End Sub");
            }
            else
            {
                sb.AppendLine("         End Function");
            }
        }

        /// <summary>
        /// Update is always a Sub. When InsertUpdate is a Function, this caller does not use the
        /// key it returns.
        /// </summary>
        void WriteUpdateMethod(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Updates a record");
            sb.AppendLine("         ''' </summary>");
            sb.AppendLine("         Friend Shared Sub Update(" + _table.VariableObjName + " As " + _table.Name + ")");

            if (_isUseStoredProcedure)
            {
                string storedProcUpdate = Functions.GetStoredProcName(_table, StoredProcName.Update, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);
                sb.AppendLine("             Dim storedProcName As String = \"" + storedProcUpdate + "\"");
                sb.AppendLine("             InsertUpdate(" + _table.VariableObjName + ", True, storedProcName)");
            }
            else
            {
                sb.AppendLine("             InsertUpdate(" + _table.VariableObjName + ", True)");
            }

            sb.AppendLine("         End Sub");
        }

        /// <summary>
        /// Emits the private AddSearchCommandParamsShared helper. The per-column body is built
        /// first in its own builder and appended after the signature. Binary and spatial columns
        /// are left out. Every other column always adds @&lt;camel name&gt;, either with its value
        /// or with DBNull.Value when a string is empty or a non-string is Nothing.
        /// </summary>
        void WriteAddSearchCommandParamsSharedMethod(StringBuilder sb)
        {
            StringBuilder sbCommandParams = new StringBuilder();

            foreach (Column col in _table.Columns)
            {
                if (!col.IsBinaryOrSpatialDataType)
                {
                    // Strings are tested with IsNullOrEmpty, so an empty search value counts as no
                    // filter; other types are compared with Nothing. Example: a String column city
                    // emits If Not [String].IsNullOrEmpty(city) Then.
                    if (Functions.GetFieldType(col) == "String")
                    {
                        sbCommandParams.AppendLine("              If Not [String].IsNullOrEmpty(" + col.NameCamelStyle + ") Then");
                    }
                    else
                    {
                        sbCommandParams.AppendLine("              If Not " + col.NameCamelStyle + " Is Nothing Then");
                    }
                    // The @ name and the VB variable share the camel name, so the procedure or
                    // script must declare a parameter with exactly that name.
                    sbCommandParams.AppendLine("                  command.Parameters.AddWithValue(\"@" + col.NameCamelStyle + "\", " + col.NameCamelStyle + ")");
                    sbCommandParams.AppendLine("              Else");
                    sbCommandParams.AppendLine("                  command.Parameters.AddWithValue(\"@" + col.NameCamelStyle + "\", System.DBNull.Value)");
                    sbCommandParams.AppendLine("              End If");
                    sbCommandParams.AppendLine("");
                }
            }

            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Adds search parameters to the Command object");
            sb.AppendLine("         ''' </summary>");
            // The signature comes from GetCommaDelimitedParamsForSearchMethod while the body uses
            // col.NameCamelStyle, so the two must name the parameters identically.
            sb.AppendLine("         Private Shared Sub AddSearchCommandParamsShared(command As SqlCommand, " + Functions.GetCommaDelimitedParamsForSearchMethod(_table, Language.VB) + ")");
            sb.Append(sbCommandParams.ToString());
            sb.AppendLine("         End Sub");
        }

        /// <summary>
        /// Emits Create&lt;Table&gt;FromDataRowShared, which fills a new object column by column
        /// from a DataRow. WriteRelatedTableStringBuilder then adds its part before the Return.
        /// </summary>
        void WriteCreateFromDataRowSharedMethod(StringBuilder sb)
        {
            // Counts every column, whichever branch it takes, so it equals the column's index in
            // _table.Columns. Sysname columns are read by this index instead of by name. Example:
            // if the third column is sysname, the emitted read is dr(2).
            int ordinalPosition = 0;

            // create from datareader shared
            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Creates a " + _table.Name + " object from the passed data row");
            sb.AppendLine("         ''' </summary>");
            sb.AppendLine("         Private Shared Function Create" + _table.Name + "FromDataRowShared(dr As DataRow) As " + _table.Name);
            sb.AppendLine("             Dim " + _table.VariableObjName + " As " + _table.Name + " = New " + _table.Name + "()");
            sb.AppendLine("");

            foreach (Column col in _table.Columns)
            {
                // Picks the DBNull-guarded form in three cases: nullable columns for ASPNET and
                // ASPNET45, every column for WinForms, and nullable non-bit columns for MVC and
                // MVC5. A nullable bit under MVC5 takes the next branch. Every other column is
                // assigned without a guard.
                if (((col.IsNullable && (_appType == ApplicationType.ASPNET || _appType == ApplicationType.ASPNET45)) ||
                     (_appType == ApplicationType.WINFORMS) ||
                     ((col.IsNullable && (_appType == ApplicationType.ASPNETMVC || _appType == ApplicationType.ASPNETMVC5) && col.SQLDataType != SQLType.bit))
                    ))
                {
                    sb.AppendLine("");
                    // The foreign-key and plain branches emit the same guard, conversion and
                    // Nothing fallback; the foreign-key branch only adds a blank line after End
                    // If.
                    if (col.IsForeignKey)
                    {
                        if (col.SQLDataType == SQLType.sysname)
                        {
                            sb.AppendLine("             If Not DbNull.Value.Equals(dr(" + ordinalPosition + ")) Then");
                        }
                        else
                        {
                            sb.AppendLine("             If Not DbNull.Value.Equals(dr(\"" + col.Name + "\")) Then");
                        }

                        if (col.SQLDataType == SQLType.sysname)
                        {
                            // All branches share one conversion rule. Sysname is read by ordinal
                            // with DirectCast, XElement by parsing the text, a type named string
                            // (in any letter case) through ToString, and anything else by
                            // DirectCast to the column's system type.
                            sb.AppendLine("                 " + _table.VariableObjName + "." + col.Name + " = DirectCast(dr(" + ordinalPosition + "), " + col.SystemType + ")");
                        }
                        else if (col.SystemType == "System.Xml.Linq.XElement")
                        {
                            sb.AppendLine("                 " + _table.VariableObjName + "." + col.Name + " = System.Xml.Linq.XElement.Parse(dr(\"" + col.Name + "\").ToString())");
                        }
                        else if (col.SystemType.ToLower() == "string")
                        {
                            sb.AppendLine("                 " + _table.VariableObjName + "." + col.Name + " = dr(\"" + col.Name + "\").ToString()");
                        }
                        else
                        {
                            sb.AppendLine("                 " + _table.VariableObjName + "." + col.Name + " = DirectCast(dr(\"" + col.Name + "\"), " + col.SystemType + ")");
                        }
                        sb.AppendLine("             Else");
                        sb.AppendLine("                 " + _table.VariableObjName + "." + col.Name + " = Nothing");
                        sb.AppendLine("             End If");
                        sb.AppendLine("");
                    }
                    else
                    {
                        if (col.SQLDataType == SQLType.sysname)
                        {
                            sb.AppendLine("             If Not DbNull.Value.Equals(dr(" + ordinalPosition + ")) Then");
                        }
                        else
                        {
                            sb.AppendLine("             If Not DbNull.Value.Equals(dr(\"" + col.Name + "\")) Then");
                        }

                        if (col.SQLDataType == SQLType.sysname)
                        {
                            sb.AppendLine("                 " + _table.VariableObjName + "." + col.Name + " = DirectCast(dr(" + ordinalPosition + "), " + col.SystemType + ")");
                        }
                        else if (col.SystemType == "System.Xml.Linq.XElement")
                        {
                            sb.AppendLine("                 " + _table.VariableObjName + "." + col.Name + " = System.Xml.Linq.XElement.Parse(dr(\"" + col.Name + "\").ToString())");
                        }
                        else if (col.SystemType.ToLower() == "string")
                        {
                            sb.AppendLine("                 " + _table.VariableObjName + "." + col.Name + " = dr(\"" + col.Name + "\").ToString()");
                        }
                        else
                        {
                            sb.AppendLine("                 " + _table.VariableObjName + "." + col.Name + " = DirectCast(dr(\"" + col.Name + "\"), " + col.SystemType + ")");
                        }

                        sb.AppendLine("             Else");
                        sb.AppendLine("                 " + _table.VariableObjName + "." + col.Name + " = Nothing");
                        sb.AppendLine("             End If");
                    }
                }
                else if(col.IsNullable && _appType == ApplicationType.ASPNETMVC5 && col.SQLDataType == SQLType.bit)  //IsBit
                {
                    // Under MVC5, a nullable bit column becomes False rather than Nothing when the
                    // row holds DBNull.
                    sb.AppendLine("             If Not DbNull.Value.Equals(dr(\"" + col.Name + "\")) Then");
                    sb.AppendLine("                 " + _table.VariableObjName + "." + col.Name + " = DirectCast(dr(\"" + col.Name + "\"), " + col.SystemType + ")");
                    sb.AppendLine("             Else");
                    sb.AppendLine("                 " + _table.VariableObjName + "." + col.Name + " = False");
                    sb.AppendLine("             End If");
                }
                else
                {
                    // Columns outside the guarded cases are assigned straight from the row, using
                    // the same conversion rule.
                    if (col.SQLDataType == SQLType.sysname)
                    {
                        sb.AppendLine("             " + _table.VariableObjName + "." + col.Name + " = DirectCast(dr(" + ordinalPosition + "), " + col.SystemType + ")");
                    }
                    else if (col.SystemType == "System.Xml.Linq.XElement")
                    {
                        sb.AppendLine("             " + _table.VariableObjName + "." + col.Name + " = System.Xml.Linq.XElement.Parse(dr(\"" + col.Name + "\").ToString())");
                    }
                    else if (col.SystemType.ToLower() == "string")
                    {
                        sb.AppendLine("             " + _table.VariableObjName + "." + col.Name + " = dr(\"" + col.Name + "\").ToString()");
                    }
                    else
                    {
                        sb.AppendLine("             " + _table.VariableObjName + "." + col.Name + " = DirectCast(dr(\"" + col.Name + "\"), " + col.SystemType + ")");
                    }
                }

                // Incremented after every branch, so the ordinal stays aligned even for columns
                // read by name.
                ordinalPosition += 1;
            }

            // Its output lands after all column assignments and before the Return, and it uses the
            // selected and referenced tables given to the constructor.
            Functions.WriteRelatedTableStringBuilder(_table, sb, RelatedTablePart.DataLayerBaseWriteSelectSharedMethod, _selectedTables, _referencedTables, Language.VB);

            sb.AppendLine("");
            sb.AppendLine("             Return " + _table.VariableObjName);
            sb.AppendLine("         End Function");
        }

        // Methods with logic for ASP.NET Express
        void WriteMethodsExpress(StringBuilder sb)
        {
            // byPK
            if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly) { WriteSelectByPrimaryKeyMethodExpress(sb); }

            // Express output uses the same method names as the 4.5 output, but every body is a
            // NotImplementedException stub. Count and paging stubs are emitted only for ASPNET45,
            // MVC5 and WinForms. This path writes neither the DataRow helper nor the
            // search-parameter helper.
            if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
            {
                WriteGetRecordCountMethodExpress(sb);
                WriteGetRecordByCountMethodsExpress(sb);
                WriteGetRecordCountDynamicWhereExpress(sb);
                WriteSelectSkipAndTakeMethodExpress(sb);
                WriteSelectSkipAndTakeByMethodsExpress(sb);
                WriteSelectSkipAndTakeDynamicWhereMethodExpress(sb);
                if (_table.IsContainsMoneyOrDecimalField) { WriteSelectTotalsMethodExpress(sb); }
            }

            // all
            WriteSelectAllMethodExpress(sb);

            // byfk
            WriteCollectionByMethodsExpress(sb);

            // list
            if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly && _table.PrimaryKeyCount == 1)
            { WriteSelectDropDownListDataExpress(sb); }
            // The SelectShared stub always has the three-argument form, whatever the
            // stored-procedure setting.
            WriteSelectSharedMethodExpress(sb);

            // icud
            WriteInsertMethodExpress(sb);
            if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly) { WriteUpdateMethodExpress(sb); }
            WriteInsertUpdateMethodExpress(sb);
            WriteDeleteMethodExpress(sb);
        }

        /// <summary>
        /// Has the same signature as the 4.5 lookup, built from
        /// GetCommaDelimitedPrimaryKeysAndType; the body only throws.
        /// </summary>
        void WriteSelectByPrimaryKeyMethodExpress(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Selects a record by primary key(s)");
            sb.AppendLine("         ''' </summary>");
            sb.AppendLine("         Friend Shared Function SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, Language.VB) + ") As " + _table.Name);
            sb.AppendLine("              ' add your code here");
            sb.AppendLine("              Throw New NotImplementedException()");
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// The body is a placeholder that throws NotImplementedException when called.
        /// </summary>
        void WriteSelectAllMethodExpress(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Selects all " + _table.Name);
            sb.AppendLine("         ''' </summary>");
            sb.AppendLine("         Friend Shared Function SelectAll() As List(Of " + _table.Name + ")");
            sb.AppendLine("              ' add your code here");
            sb.AppendLine("              Throw New NotImplementedException()");
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// Writes one throwing stub per foreign-key column, with the same name and parameter as the
        /// 4.5 collection method.
        /// </summary>
        void WriteCollectionByMethodsExpress(StringBuilder sb)
        {
            foreach (Column col in _table.Columns)
            {
                if (col.IsForeignKey)
                {
                    string storedProcSelectAllBy = Functions.GetStoredProcNameBy(_table, col, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix, StoredProcName.SelectAllBy);

                    sb.AppendLine("");
                    sb.AppendLine("         ''' <summary>");
                    sb.AppendLine("         ''' Selects all " + _table.Name + " by " + col.ForeignKeyTableName + ", related to column " + col.Name + "");
                    sb.AppendLine("         ''' </summary>");
                    sb.AppendLine("         Friend Shared Function Select" + _table.Name + "CollectionBy" + col.Name + "(" + col.ForeignKeyColumnNameCamelStyle + " As " + col.ForeignKeySystemType + ") As List(Of " + _table.Name + ")");
                    sb.AppendLine("              ' add your code here");
                    sb.AppendLine("              Throw New NotImplementedException()");
                    sb.AppendLine("         End Function");
                }
            }
        }

        /// <summary>
        /// Emitted under the same one-primary-key condition as the 4.5 version, with a throwing
        /// body.
        /// </summary>
        void WriteSelectDropDownListDataExpress(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Selects " + _table.FirstPrimaryKeyName + " and " + _table.DataTextField + " columns for use with a DropDownList web control");
            sb.AppendLine("         ''' </summary>");
            sb.AppendLine("         Friend Shared Function Select" + _table.Name + MyConstants.WordDropDownListData + "() As List(Of " + _table.Name + ")");
            sb.AppendLine("              ' add your code here");
            sb.AppendLine("              Throw New NotImplementedException()");
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// Unlike the 4.5 SelectShared, this stub has no paging or inline-script parameters.
        /// </summary>
        void WriteSelectSharedMethodExpress(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         Friend Shared Function SelectShared(storedProcName As String, param As String, paramValue As Object) As List(Of " + _table.Name + ")");
            sb.AppendLine("              ' add your code here");
            sb.AppendLine("              Throw New NotImplementedException()");
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// Chooses Sub or Function from GetInsertMethodReturnType exactly as WriteInsertMethod
        /// does, so the stub has the same shape as the working version.
        /// </summary>
        void WriteInsertMethodExpress(StringBuilder sb)
        {
            // insertupdatedelete
            string insertMethodType = Functions.GetInsertMethodReturnType(_table, Language.VB);

            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Inserts a record");
            sb.AppendLine("         ''' </summary>");
            if (String.IsNullOrEmpty(insertMethodType))
            {
                sb.AppendLine("         Friend Shared Sub Insert(" + _table.VariableObjName + " As " + _table.Name + ")");
            }
            else
            {
                sb.AppendLine("         Friend Shared Function Insert(" + _table.VariableObjName + " As " + _table.Name + ") As " + insertMethodType + "");
            }
            sb.AppendLine("              ' add your code here");
            sb.AppendLine("              Throw New NotImplementedException()");

            if (String.IsNullOrEmpty(insertMethodType))
            {
                sb.AppendLine("         End Sub");
            }
            else
            {
                sb.AppendLine("         End Function");
            }
        }

        /// <summary>
        /// The Update stub is always a Sub.
        /// </summary>
        void WriteUpdateMethodExpress(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Updates a record");
            sb.AppendLine("         ''' </summary>");
            sb.AppendLine("         Friend Shared Sub Update(" + _table.VariableObjName + " As " + _table.Name + ")");
            sb.AppendLine("              ' add your code here");
            sb.AppendLine("              Throw New NotImplementedException()");
            sb.AppendLine("         End Sub");
        }

        /// <summary>
        /// This stub is Private and always takes storedProcName, even in inline mode. Its Sub or
        /// Function choice follows Insert's.
        /// </summary>
        void WriteInsertUpdateMethodExpress(StringBuilder sb)
        {
            // insertupdatedelete
            string method = Functions.GetInsertMethodReturnType(_table, Language.VB);

            sb.AppendLine("");
            if (String.IsNullOrEmpty(method))
            {
                sb.AppendLine("         Private Shared Sub InsertUpdate(ByVal " + _table.VariableObjName + " As " + _table.Name + ", isUpdate As Boolean, storedProcName As String)");
            }
            else
            {
                sb.AppendLine("         Private Shared Function InsertUpdate(ByVal " + _table.VariableObjName + " As " + _table.Name + ", isUpdate As Boolean, storedProcName As String) As " + method + "");
            }
            sb.AppendLine("              ' add your code here");
            sb.AppendLine("              Throw New NotImplementedException()");
            if (String.IsNullOrEmpty(method))
            {
                sb.AppendLine("         End Sub");
            }
            else
            {
                sb.AppendLine("         End Function");
            }
            sb.AppendLine("");
        }

        /// <summary>
        /// No blank line is written before this doc comment, because
        /// WriteInsertUpdateMethodExpress, called just before, ends with one.
        /// </summary>
        void WriteDeleteMethodExpress(StringBuilder sb)
        {
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Deletes a record based on primary key(s)");
            sb.AppendLine("         ''' </summary>");
            sb.AppendLine("         Friend Shared Sub Delete(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, Language.VB) + ")");
            sb.AppendLine("              ' add your code here");
            sb.AppendLine("              Throw New NotImplementedException()");
            sb.AppendLine("         End Sub");
        }

        /// <summary>
        /// Count stub, written only for ASPNET45, MVC5 and WinForms.
        /// </summary>
        void WriteGetRecordCountMethodExpress(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Gets the total number of records in the " + _table.Name + " table");
            sb.AppendLine("         ''' </summary>");
            sb.AppendLine("         Friend Shared Function GetRecordCount() As Integer");
            sb.AppendLine("              ' add your code here");
            sb.AppendLine("              Throw New NotImplementedException()");
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// One count stub per foreign-key column, mirroring GetRecordCountBy in the 4.5 path.
        /// </summary>
        void WriteGetRecordByCountMethodsExpress(StringBuilder sb)
        {
            foreach (Column col in _table.Columns)
            {
                if (col.IsForeignKey)
                {
                    sb.AppendLine("");
                    sb.AppendLine("         ''' <summary>");
                    sb.AppendLine("         ''' Gets the total number of records in the " + _table.Name + " table by " + col.Name + "");
                    sb.AppendLine("         ''' </summary>");
                    sb.AppendLine("         Friend Shared Function GetRecordCountBy" + col.Name + "(" + col.NameCamelStyle + " As " + col.SystemType + ") As Integer");
                    sb.AppendLine("              ' add your code here");
                    sb.AppendLine("              Throw New NotImplementedException()");
                    sb.AppendLine("         End Function");
                }
            }
        }

        /// <summary>
        /// Search-count stub whose parameter list comes from
        /// GetCommaDelimitedParamsForSearchMethod.
        /// </summary>
        void WriteGetRecordCountDynamicWhereExpress(StringBuilder sb)
        {
            string storedProcSearch = Functions.GetStoredProcName(_table, StoredProcName.GetRecordCountWhereDynamic, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);

            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Gets the total number of records in the " + _table.Name + " table based on search parameters");
            sb.AppendLine("         ''' </summary>");
            sb.AppendLine("         Friend Shared Function GetRecordCountDynamicWhere(" + Functions.GetCommaDelimitedParamsForSearchMethod(_table, Language.VB) + ") As Integer");
            sb.AppendLine("              ' add your code here");
            sb.AppendLine("              Throw New NotImplementedException()");
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// Paging stub with sort, start and row-count parameters.
        /// </summary>
        void WriteSelectSkipAndTakeMethodExpress(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Selects " + _table.Name + " records sorted by the sortByExpression and returns records from the startRowIndex with rows (# of records)");
            sb.AppendLine("         ''' </summary>");
            sb.AppendLine("         Friend Shared Function SelectSkipAndTake(sortByExpression As String, startRowIndex As Integer, rows As Integer) As List(Of " + _table.Name + ")");
            sb.AppendLine("              ' add your code here");
            sb.AppendLine("              Throw New NotImplementedException()");
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// Per-foreign-key paging stub; the filter argument comes last, after the paging arguments.
        /// </summary>
        void WriteSelectSkipAndTakeByMethodsExpress(StringBuilder sb)
        {
            foreach (Column col in _table.Columns)
            {
                if (col.IsForeignKey)
                {
                    sb.AppendLine("");
                    sb.AppendLine("         ''' <summary>");
                    sb.AppendLine("         ''' Selects records by " + col.Name + " as a collection (List) of " + _table.Name + " sorted by the sortByExpression and returns the rows (# of records) starting from the startRowIndex");
                    sb.AppendLine("         ''' </summary>");
                    sb.AppendLine("         Friend Shared Function SelectSkipAndTakeBy" + col.Name + "(sortByExpression As String, startRowIndex As Integer, rows As Integer, " + col.NameCamelStyle + " As " + col.SystemType + ") As List(Of " + _table.Name + ")");
                    sb.AppendLine("              ' add your code here");
                    sb.AppendLine("              Throw New NotImplementedException()");
                    sb.AppendLine("         End Function");
                }
            }
        }

        /// <summary>
        /// Search-plus-paging stub, written without a doc comment.
        /// </summary>
        void WriteSelectSkipAndTakeDynamicWhereMethodExpress(StringBuilder sb)
        {
            string storedProcName = Functions.GetStoredProcName(_table, StoredProcName.SelectSkipAndTakeWhereDynamic, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);

            sb.AppendLine("");
            sb.AppendLine("         Friend Shared Function SelectSkipAndTakeDynamicWhere(" + Functions.GetCommaDelimitedParamsForSearchMethod(_table, Language.VB) + ", sortByExpression As String, startRowIndex As Integer, rows  As Integer) As List(Of " + _table.Name + ")");
            sb.AppendLine("              ' add your code here");
            sb.AppendLine("              Throw New NotImplementedException()");
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// Totals stub, written only when the table has a money or decimal column.
        /// </summary>
        void WriteSelectTotalsMethodExpress(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Gets the grand total or sum of fields with a money of decimal data type");
            sb.AppendLine("         ''' </summary>");
            sb.AppendLine("         Friend Shared Function SelectTotals() As " + _table.Name);
            sb.AppendLine("              ' add your code here");
            sb.AppendLine("              Throw New NotImplementedException()");
            sb.AppendLine("         End Function");
        }

        /////////////////////////////////////////////////////////////////
        //
        // Methods with logic for ASP.NET 4.5
        // 
        ///////////////////////////////////////////////////////////

        void WriteSelectByPrimaryKey45Method(StringBuilder sb)
        {
            // Builds the primary-key lookup with the four-part pattern shared by the *45 writers:
            // doc comments, code before the connection, command parameters, and code run on the
            // filled DataTable. All four are handed to WriteMethodWithUsingSqlConnection with the
            // signature and the name of the variable to return.
            StringBuilder sbDocComments = new StringBuilder();
            StringBuilder sbCodeBeforeUsing = new StringBuilder();
            StringBuilder sbParameters = new StringBuilder();
            StringBuilder sbDataAdapterRows = new StringBuilder();

            string method = "Friend Shared Function SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, Language.VB) + ") As " + _table.Name;
            string returnObject = _table.VariableObjName;

            // doc comments
            sbDocComments.AppendLine("         ''' <summary>");
            sbDocComments.AppendLine("         ''' Selects a record by primary key(s)");
            sbDocComments.AppendLine("         ''' </summary>");

            // BeforeUsing
            string sqlOrProc;
            // The local is storedProcName in stored-procedure mode and dynamicSqlScript otherwise,
            // matching the variable WriteMethodWithUsingSqlConnection passes to SqlCommand.
            if (_isUseStoredProcedure == true)
            {
                string storedProcByPK = Functions.GetStoredProcName(_table, StoredProcName.SelectByPrimaryKey, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);
                sqlOrProc = "Dim storedProcName As String = \"" + storedProcByPK + "\"";
            }
            else
            {
                sqlOrProc = "Dim dynamicSqlScript As String = " + _table.Name + "Sql.SelectByPrimaryKey()";
            }
            // Starts as Nothing, so a key with no matching row returns Nothing; the row code runs
            // only when the table has rows.
            sbCodeBeforeUsing.AppendLine("              Dim " + _table.VariableObjName + " As " + _table.Name + " = Nothing");
            sbCodeBeforeUsing.AppendLine("              " + sqlOrProc + "");
            sbCodeBeforeUsing.AppendLine("");

            // Parameters
            sbParameters.AppendLine("");
            sbParameters.AppendLine("                      ' parameters");
            foreach (Column col in _table.PrimaryKeyColumns)
            {
                // The value side uses the name from GetValidParameterNameInVB, which must match
                // the parameter name in the signature from GetCommaDelimitedPrimaryKeysAndType.
                // The SQL parameter keeps the plain camel name.
                string columnName = Functions.GetValidParameterNameInVB(_table.Name, col.NameCamelStyle);

                sbParameters.AppendLine("                      command.Parameters.AddWithValue(\"@" + col.NameCamelStyle + "\", " + columnName + ")");
            }

            // sbDataAdapterRows
            sbDataAdapterRows.AppendLine("                                  " + _table.VariableObjName + " = Create" + _table.Name + "FromDataRowShared(dt.Rows(0))");

            // Only the first row is mapped; any further rows returned for the key are ignored.
            WriteMethodWithUsingSqlConnection(sb, sbDocComments, sbCodeBeforeUsing, sbParameters, sbDataAdapterRows, method, returnObject);
        }

        /// <summary>
        /// Emits GetRecordCountShared, the helper behind every count method, with all parameters
        /// Optional. The Select Case on param is emitted only when the table has foreign keys; it
        /// maps each foreign key's camel name to an @ parameter carrying paramValue. Any other
        /// param, including Nothing, adds no parameter. No doc comment is written.
        /// </summary>
        void WriteGetRecordCountShared45Methods(StringBuilder sb)
        {
            StringBuilder sbDocComments = new StringBuilder();
            StringBuilder sbCodeBeforeUsing = new StringBuilder();
            StringBuilder sbParameters = new StringBuilder();
            StringBuilder sbDataAdapterRows = new StringBuilder();

            string method = "Friend Shared Function GetRecordCountShared(Optional ByVal storedProcName As String = Nothing, Optional ByVal param As String = Nothing, Optional ByVal paramValue As Object = Nothing, Optional ByVal isUseStoredProc As Boolean = True, Optional ByVal dynamicSqlScript As String = Nothing) As Integer";
            string returnObject = "recordCount";

            // BeforeUsing
            sbCodeBeforeUsing.AppendLine("              Dim recordCount As Integer = 0");
            sbCodeBeforeUsing.AppendLine("");

            // Parameters
            if (_table.ForeignKeyCount > 0)
            {
                sbParameters.AppendLine("");
                sbParameters.AppendLine("                      ' parameters");
                sbParameters.AppendLine("                      Select Case param");
                foreach (Column col in _table.Columns)
                {
                    if (col.IsForeignKey)
                    {
                        sbParameters.AppendLine("                          Case \"" + col.NameCamelStyle + "\"");
                        sbParameters.AppendLine("                              command.Parameters.AddWithValue(\"@" + col.NameCamelStyle + "\", paramValue)");
                    }
                }
                sbParameters.AppendLine("                          Case Else");
                sbParameters.AppendLine("                              Exit Select");
                sbParameters.AppendLine("                      End Select");
            }

            // sbDataAdapterRows
            sbDataAdapterRows.AppendLine("                                  recordCount = DirectCast(dt.Rows(0)(\"RecordCount\"), Integer)");

            // The first result row must have a column named RecordCount. With no rows, the method
            // returns 0.
            WriteMethodWithUsingSqlConnection(sb, sbDocComments, sbCodeBeforeUsing, sbParameters, sbDataAdapterRows, method, returnObject);
        }

        /// <summary>
        /// Emits GetRecordCountDynamicWhere. It fills the same search parameters as the dynamic
        /// selects through AddSearchCommandParamsShared and reads RecordCount from the first row.
        /// </summary>
        void WriteGetRecordCountDynamic45Where(StringBuilder sb)
        {
            StringBuilder sbDocComments = new StringBuilder();
            StringBuilder sbCodeBeforeUsing = new StringBuilder();
            StringBuilder sbParameters = new StringBuilder();
            StringBuilder sbDataAdapterRows = new StringBuilder();

            string method = "Friend Shared Function GetRecordCountDynamicWhere(" + Functions.GetCommaDelimitedParamsForSearchMethod(_table, Language.VB) + ") As Integer";
            string returnObject = "recordCount";

            // doc comments
            sbDocComments.AppendLine("         ''' <summary>");
            sbDocComments.AppendLine("         ''' Gets the total number of records in the " + _table.Name + " table based on search parameters");
            sbDocComments.AppendLine("         ''' </summary>");

            // BeforeUsing
            string sqlOrProc;
            if (_isUseStoredProcedure == true)
            {
                string storedProcSearch = Functions.GetStoredProcName(_table, StoredProcName.GetRecordCountWhereDynamic, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);
                sqlOrProc = "Dim storedProcName As String = \"" + storedProcSearch + "\"";
            }
            else
            {
                sqlOrProc = "Dim dynamicSqlScript As String = " + _table.Name + "Sql.GetRecordCountDynamicWhere()";
            }
            sbCodeBeforeUsing.AppendLine("              Dim recordCount As Integer = 0");
            sbCodeBeforeUsing.AppendLine("              " + sqlOrProc + "");
            sbCodeBeforeUsing.AppendLine("");

            // Parameters
            sbParameters.AppendLine("");
            sbParameters.AppendLine("                      ' search parameters");
            // The argument list from GetCommaDelimitedParamsForPassingToSearchMethod must line up
            // by position with the helper's signature built from
            // GetCommaDelimitedParamsForSearchMethod.
            sbParameters.AppendLine("                      AddSearchCommandParamsShared(command, " + Functions.GetCommaDelimitedParamsForPassingToSearchMethod(_table) + ")");

            // sbDataAdapterRows
            sbDataAdapterRows.AppendLine("                                  recordCount = DirectCast(dt.Rows(0)(\"RecordCount\"), Integer)");

            WriteMethodWithUsingSqlConnection(sb, sbDocComments, sbCodeBeforeUsing, sbParameters, sbDataAdapterRows, method, returnObject);
        }

        void WriteSelectSkipAndTakeDynamicWhere45Method(StringBuilder sb)
        {
            StringBuilder sbDocComments = new StringBuilder();
            StringBuilder sbCodeBeforeUsing = new StringBuilder();
            StringBuilder sbParameters = new StringBuilder();
            StringBuilder sbDataAdapterRows = new StringBuilder();

            string method = "Friend Shared Function SelectSkipAndTakeDynamicWhere(" + Functions.GetCommaDelimitedParamsForSearchMethod(_table, Language.VB) + ", sortByExpression As String, startRowIndex As Integer, rows  As Integer) As List(Of " + _table.Name + ")";
            string returnObject = _table.VariableObjCollectionName;

            // doc comments
            sbDocComments.AppendLine("         ''' <summary>");
            sbDocComments.AppendLine("         ''' Selects " + _table.Name + " records sorted by the sortByExpression and returns records between the start and end based on search parameters");
            sbDocComments.AppendLine("         ''' </summary>");

            // BeforeUsing
            string sqlOrProc;
            if (_isUseStoredProcedure == true)
            {
                string storedProcSelectSkipAndTakePK = Functions.GetStoredProcName(_table, StoredProcName.SelectSkipAndTakeWhereDynamic, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);
                sqlOrProc = "Dim storedProcName As String = \"" + storedProcSelectSkipAndTakePK + "\"";
            }
            else
            {
                sqlOrProc = "Dim dynamicSqlScript As String = " + _table.Name + "Sql.SelectSkipAndTakeDynamicWhere()";
            }
            // The list stays Nothing, not empty, when no rows come back.
            sbCodeBeforeUsing.AppendLine("              Dim  " + _table.VariableObjCollectionName + " As List(Of " + _table.Name + ") = Nothing");
            sbCodeBeforeUsing.AppendLine("              " + sqlOrProc + "");
            sbCodeBeforeUsing.AppendLine("");

            // Parameters
            sbParameters.AppendLine("");
            sbParameters.AppendLine("                      ' select, skip, take, sort parameters");
            sbParameters.AppendLine("                      command.Parameters.AddWithValue(\"@start\", startRowIndex)");
            sbParameters.AppendLine("                      command.Parameters.AddWithValue(\"@numberOfRows\", rows)");
            sbParameters.AppendLine("                      command.Parameters.AddWithValue(\"@sortByExpression\", sortByExpression)");
            sbParameters.AppendLine("");
            sbParameters.AppendLine("                      ' search parameters");
            sbParameters.AppendLine("                      AddSearchCommandParamsShared(command, " + Functions.GetCommaDelimitedParamsForPassingToSearchMethod(_table) + ")");

            // sbDataAdapterRows
            sbDataAdapterRows.AppendLine("                                  " + _table.VariableObjCollectionName + " = New List(Of " + _table.Name + ")");
            sbDataAdapterRows.AppendLine("");
            sbDataAdapterRows.AppendLine("                                  For Each dr As DataRow in dt.Rows");
            sbDataAdapterRows.AppendLine("                                      Dim " + _table.VariableObjName + " As " + _table.Name + " = Create" + _table.Name + "FromDataRowShared(dr)");
            sbDataAdapterRows.AppendLine("                                      " + _table.VariableObjCollectionName + ".Add(" + _table.VariableObjName + ")");
            sbDataAdapterRows.AppendLine("                                  Next");

            WriteMethodWithUsingSqlConnection(sb, sbDocComments, sbCodeBeforeUsing, sbParameters, sbDataAdapterRows, method, returnObject);
        }

        /// <summary>
        /// Emits SelectTotals. It adds no command parameters and builds a single object whose
        /// &lt;Column&gt;Total properties are set from the first row. A total that is DBNull leaves
        /// the property at its default. Example: a decimal column Price is read from a result
        /// column named Price followed by MyConstants.WordTotal.
        /// </summary>
        void WriteSelectTotals45Method(StringBuilder sb)
        {
            StringBuilder sbDocComments = new StringBuilder();
            StringBuilder sbCodeBeforeUsing = new StringBuilder();
            StringBuilder sbParameters = new StringBuilder();
            StringBuilder sbDataAdapterRows = new StringBuilder();

            string method = "Friend Shared Function SelectTotals() As " + _table.Name;
            string returnObject = _table.VariableObjName;

            // doc comments
            sbDocComments.AppendLine("         ''' <summary>");
            sbDocComments.AppendLine("         ''' Gets the grand total or sum of fields with a money of decimal data type");
            sbDocComments.AppendLine("         ''' </summary>");

            // BeforeUsing
            string sqlOrProc;
            if (_isUseStoredProcedure == true)
            {
                string storedProcSelectTotals = Functions.GetStoredProcName(_table, StoredProcName.SelectTotals, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);
                sqlOrProc = "Dim storedProcName As String = \"" + storedProcSelectTotals + "\"";
            }
            else
            {
                sqlOrProc = "Dim dynamicSqlScript As String = " + _table.Name + "Sql.SelectTotals()";
            }
            sbCodeBeforeUsing.AppendLine("              Dim " + _table.VariableObjName + " As " + _table.Name + " = Nothing");
            sbCodeBeforeUsing.AppendLine("              " + sqlOrProc + "");
            sbCodeBeforeUsing.AppendLine("");

            // sbDataAdapterRows
            sbDataAdapterRows.AppendLine("                                  " + _table.VariableObjName + " = New " + _table.Name + "()");
            foreach (Column col in _table.Columns)
            {
                if (col.IsMoneyOrDecimalField)
                {
                    // The result set needs one column per money or decimal field, named with the
                    // WordTotal suffix, and the business object needs a property of the same name.
                    sbDataAdapterRows.AppendLine("                                  If Not DbNull.Value.Equals(dt.Rows(0)(\"" + col.Name + MyConstants.WordTotal + "\")) Then");
                    sbDataAdapterRows.AppendLine("                                       " + _table.VariableObjName + "." + col.Name + MyConstants.WordTotal + " = DirectCast(dt.Rows(0)(\"" + col.Name + MyConstants.WordTotal + "\"), " + col.SystemType + ")");
                    sbDataAdapterRows.AppendLine("                                  End If");
                }
            }

            WriteMethodWithUsingSqlConnection(sb, sbDocComments, sbCodeBeforeUsing, sbParameters, sbDataAdapterRows, method, returnObject);
        }

        /// <summary>
        /// Emits SelectAllDynamicWhere: search parameters only, no paging, with each row mapped
        /// through the DataRow helper into a new list.
        /// </summary>
        void WriteSelectAllDynamicWhere45Method(StringBuilder sb)
        {
            StringBuilder sbDocComments = new StringBuilder();
            StringBuilder sbCodeBeforeUsing = new StringBuilder();
            StringBuilder sbParameters = new StringBuilder();
            StringBuilder sbDataAdapterRows = new StringBuilder();

            string method = "Friend Shared Function SelectAllDynamicWhere(" + Functions.GetCommaDelimitedParamsForSearchMethod(_table, Language.VB) + ") As List(Of " + _table.Name + ")";
            string returnObject = _table.VariableObjCollectionName;

            // doc comments
            sbDocComments.AppendLine("         ''' <summary>");
            sbDocComments.AppendLine("         ''' Selects records based on the passed filters as a collection (List) of " + _table.Name + ".");
            sbDocComments.AppendLine("         ''' </summary>");

            // BeforeUsing
            string sqlOrProc;
            if (_isUseStoredProcedure == true)
            {
                string storedProcSearch = Functions.GetStoredProcName(_table, StoredProcName.SelectAllWhereDynamic, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);
                sqlOrProc = "Dim storedProcName As String = \"" + storedProcSearch + "\"";
            }
            else
            {
                sqlOrProc = "Dim dynamicSqlScript As String = " + _table.Name + "Sql.SelectAllDynamicWhere()";
            }
            sbCodeBeforeUsing.AppendLine("              Dim " + _table.VariableObjCollectionName + " As List(Of " + _table.Name + ") = Nothing");
            sbCodeBeforeUsing.AppendLine("              " + sqlOrProc + "");
            sbCodeBeforeUsing.AppendLine("");

            // Parameters
            sbParameters.AppendLine("");
            sbParameters.AppendLine("                      ' search parameters");
            sbParameters.AppendLine("                      AddSearchCommandParamsShared(command, " + Functions.GetCommaDelimitedParamsForPassingToSearchMethod(_table) + ")");

            // sbDataAdapterRows
            sbDataAdapterRows.AppendLine("                                  " + _table.VariableObjCollectionName + " = New List(Of " + _table.Name + ")");
            sbDataAdapterRows.AppendLine("");
            sbDataAdapterRows.AppendLine("                                  For Each dr As DataRow In dt.Rows");
            sbDataAdapterRows.AppendLine("                                      Dim " + _table.VariableObjName + " As " + _table.Name + " = Create" + _table.Name + "FromDataRowShared(dr)");
            sbDataAdapterRows.AppendLine("                                      " + _table.VariableObjCollectionName + ".Add(" + _table.VariableObjName + ")");
            sbDataAdapterRows.AppendLine("                                  Next");

            WriteMethodWithUsingSqlConnection(sb, sbDocComments, sbCodeBeforeUsing, sbParameters, sbDataAdapterRows, method, returnObject);
        }

        /// <summary>
        /// Emits the drop-down loader. It maps each row to an object with only the first primary
        /// key and DataTextField set; other properties keep their defaults.
        /// </summary>
        void WriteSelectDropDownListData45(StringBuilder sb)
        {
            StringBuilder sbDocComments = new StringBuilder();
            StringBuilder sbCodeBeforeUsing = new StringBuilder();
            StringBuilder sbParameters = new StringBuilder();
            StringBuilder sbDataAdapterRows = new StringBuilder();

            string method = "Friend Shared Function Select" + _table.Name + MyConstants.WordDropDownListData + "() As List(Of " + _table.Name + ")";
            string returnObject = _table.VariableObjCollectionName;

            // doc comments
            sbDocComments.AppendLine("         ''' <summary>");
            sbDocComments.AppendLine("         ''' Selects " + _table.FirstPrimaryKeyName + " and " + _table.DataTextField + " columns for use with a DropDownList web control");
            sbDocComments.AppendLine("         ''' </summary>");

            // BeforeUsing
            string sqlOrProc;
            if (_isUseStoredProcedure == true)
            {
                string storedProcName = Functions.GetStoredProcName(_table, StoredProcName.SelectDropDownListData, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);
                sqlOrProc = "Dim storedProcName As String = \"" + storedProcName + "\"";
            }
            else
            {
                sqlOrProc = "Dim dynamicSqlScript As String = " + _table.Name + "Sql.Select" + _table.Name + MyConstants.WordDropDownListData + "()";
            }
            sbCodeBeforeUsing.AppendLine("              Dim " + _table.VariableObjCollectionName + " As List(Of " + _table.Name + ") = Nothing");
            sbCodeBeforeUsing.AppendLine("              " + sqlOrProc + "");
            sbCodeBeforeUsing.AppendLine("");

            // sbDataAdapterRows
            sbDataAdapterRows.AppendLine("                                  " + _table.VariableObjCollectionName + " = New List(Of " + _table.Name + ")");
            sbDataAdapterRows.AppendLine("");
            sbDataAdapterRows.AppendLine("                                  For Each dr As DataRow In dt.Rows");
            sbDataAdapterRows.AppendLine("                                      Dim " + _table.VariableObjName + " As " + _table.Name + "  = New " + _table.Name + "()");
            // A uniqueidentifier key is assigned through ToString; other key types are cast to
            // FirstPrimaryKeySystemType.
            if (_table.FirstPrimaryKeySQLDataType == SQLType.uniqueidentifier)
            {
                sbDataAdapterRows.AppendLine("                                      " + _table.VariableObjName + "." + _table.FirstPrimaryKeyName + " = dr(\"" + _table.FirstPrimaryKeyName + "\").ToString()");
            }
            else
            {
                sbDataAdapterRows.AppendLine("                                      " + _table.VariableObjName + "." + _table.FirstPrimaryKeyName + " = DirectCast(dr(\"" + _table.FirstPrimaryKeyName + "\"), " + _table.FirstPrimaryKeySystemType + ")");
            }
            // A nullable text column is guarded, so a DBNull value becomes Nothing instead of
            // reaching DirectCast.
            if (_table.IsDataTextFieldNullable)
            {
                sbDataAdapterRows.AppendLine("");
                sbDataAdapterRows.AppendLine("                                      If Not dr(\"" + _table.DataTextField + "\").Equals(System.DBNull.Value) Then");
                sbDataAdapterRows.AppendLine("                                          " + _table.VariableObjName + "." + _table.DataTextField + " = DirectCast(dr(\"" + _table.DataTextField + "\"), " + _table.DataTextFieldSystemType + ")");
                sbDataAdapterRows.AppendLine("                                      Else");
                sbDataAdapterRows.AppendLine("                                          " + _table.VariableObjName + "." + _table.DataTextField + " = Nothing");
                sbDataAdapterRows.AppendLine("                                      End If");
            }
            else
            {
                sbDataAdapterRows.AppendLine("                                      " + _table.VariableObjName + "." + _table.DataTextField + " = DirectCast(dr(\"" + _table.DataTextField + "\"), " + _table.DataTextFieldSystemType + ")");
            }
            sbDataAdapterRows.AppendLine("");
            sbDataAdapterRows.AppendLine("                                      " + _table.VariableObjCollectionName + ".Add(" + _table.VariableObjName + ")");
            sbDataAdapterRows.AppendLine("                                  Next");

            WriteMethodWithUsingSqlConnection(sb, sbDocComments, sbCodeBeforeUsing, sbParameters, sbDataAdapterRows, method, returnObject);
        }

        /// <summary>
        /// Emits SelectShared, the common select behind SelectAll, the skip/take methods and the
        /// foreign-key collections. Its signature depends on the mode: stored-procedure mode leads
        /// with storedProcName and still carries an Optional inline-script parameter, while inline
        /// mode leads with dynamicSqlScript.
        /// </summary>
        void WriteSelectShared45Method(StringBuilder sb)
        {
            StringBuilder sbDocComments = new StringBuilder();
            StringBuilder sbCodeBeforeUsing = new StringBuilder();
            StringBuilder sbParameters = new StringBuilder();
            StringBuilder sbDataAdapterRows = new StringBuilder();

            string method;
            string returnObject = _table.VariableObjCollectionName;

            // method
            if (_isUseStoredProcedure)
            {
                // Stored-procedure callers pass eight positional arguments to this form and inline
                // callers pass six to the next. Any change to either parameter list must be
                // mirrored in WriteSelectSkipAndTakeMethod and WriteSelectSkipAndTakeByMethods.
                method = "Friend Shared Function SelectShared(storedProcName As String, param  As String, paramValue As Object, Optional ByVal isUseStoredProc As Boolean = True, Optional ByVal dynamicSqlScript As String = Nothing, Optional ByVal sortByExpression As String = Nothing, Optional ByVal startRowIndex As Integer? = Nothing, Optional ByVal rows As Integer? = Nothing) As List(Of " + _table.Name + ")";
            }
            else
            {
                method = "Friend Shared Function SelectShared(dynamicSqlScript As String, param As String, paramValue As Object, Optional ByVal sortByExpression As String = Nothing, Optional ByVal startRowIndex As Integer? = Nothing, Optional ByVal rows As Integer? = Nothing) As List(Of " + _table.Name + ")";
            }

            // BeforeUsing
            sbCodeBeforeUsing.AppendLine("              Dim " + _table.VariableObjCollectionName + " As List(Of " + _table.Name + ") = Nothing");
            sbCodeBeforeUsing.AppendLine("");


            // Parameters
            sbParameters.AppendLine("");
            sbParameters.AppendLine("                      ' select, skip, take, sort parameters");
            // All three values must be present for paging. A call with a sort string but no row
            // count adds none of these parameters.
            sbParameters.AppendLine("                      If Not [String].IsNullOrEmpty(sortByExpression) AndAlso startRowIndex IsNot Nothing AndAlso rows IsNot Nothing Then");
            sbParameters.AppendLine("                          command.Parameters.AddWithValue(\"@start\", startRowIndex.Value)");
            sbParameters.AppendLine("                          command.Parameters.AddWithValue(\"@numberOfRows\", rows.Value)");
            sbParameters.AppendLine("                          command.Parameters.AddWithValue(\"@sortByExpression\", sortByExpression)");
            sbParameters.AppendLine("                      End If");

            // The foreign-key Select Case is emitted only when the table has foreign keys; its
            // labels are the camel names that callers pass as param.
            if (_table.ForeignKeyCount > 0)
            {
                sbParameters.AppendLine("");
                sbParameters.AppendLine("                      ' parameters");
                sbParameters.AppendLine("                      Select Case param");
                foreach (Column col in _table.Columns)
                {
                    if (col.IsForeignKey)
                    {
                        sbParameters.AppendLine("                          Case \"" + col.NameCamelStyle + "\"");
                        sbParameters.AppendLine("                              command.Parameters.AddWithValue(\"@" + col.NameCamelStyle + "\", paramValue)");
                        sbParameters.AppendLine("                              Exit Select");
                    }
                }
                sbParameters.AppendLine("                          Case Else");
                sbParameters.AppendLine("                              Exit Select");
                sbParameters.AppendLine("                      End Select");
            }

            // sbDataAdapterRows
            sbDataAdapterRows.AppendLine("                                  " + _table.VariableObjCollectionName + " = New List(Of " + _table.Name + ")()");
            sbDataAdapterRows.AppendLine("");
            sbDataAdapterRows.AppendLine("                                  For Each dr As DataRow In dt.Rows");
            sbDataAdapterRows.AppendLine("                                      Dim " + _table.VariableObjName + " As " + _table.Name + " = Create" + _table.Name + "FromDataRowShared(dr)");
            sbDataAdapterRows.AppendLine("                                      " + _table.VariableObjCollectionName + ".Add(" + _table.VariableObjName + ")");
            sbDataAdapterRows.AppendLine("                                  Next");

            // Returns Nothing, not an empty list, when the command yields no rows.
            WriteMethodWithUsingSqlConnection(sb, sbDocComments, sbCodeBeforeUsing, sbParameters, sbDataAdapterRows, method, returnObject);
        }

        /// <summary>
        /// Emits the private InsertUpdate used by Insert (isUpdate False) and Update (isUpdate
        /// True). It is a Function returning the first primary key when GetInsertMethodReturnType
        /// gives a type, and a Sub otherwise. The body copies nullable columns into Object locals,
        /// swaps empty values for DBNull, adds key and column parameters, then runs ExecuteNonQuery
        /// or ExecuteScalar without a data adapter.
        /// </summary>
        void WriteInsertUpdate45Method(StringBuilder sb)
        {
            StringBuilder sbDocComments = new StringBuilder();
            StringBuilder sbCodeBeforeUsing = new StringBuilder();
            StringBuilder sbParameters = new StringBuilder();
            StringBuilder sbDataAdapterRows = new StringBuilder();

            string method;
            // Example: a first primary key named Id gives a local named newlyCreatedId.
            string returnVar = "newlyCreated" + _table.FirstPrimaryKeyName;
            string returnObject = returnVar;
            string returnType = Functions.GetInsertMethodReturnType(_table, Language.VB);
            string functionOrSub = "Sub";

            // returnType is rewritten to carry its own " As ", so it can be appended straight
            // after the parameter list. From here on an empty value means Sub.
            if (!String.IsNullOrEmpty(returnType))  // insert, function
            {
                returnType = " As " + returnType;
                functionOrSub = "Function";
            }

            // method
            if (_isUseStoredProcedure)
            {
                method = "Private Shared " + functionOrSub + " InsertUpdate(" + _table.VariableObjName + " As " + _table.Name + ", isUpdate As Boolean, storedProcName As String)" + returnType + "";
            }
            else
            {
                method = "Private Shared " + functionOrSub + " InsertUpdate(" + _table.VariableObjName + " As " + _table.Name + ", isUpdate As Boolean)" + returnType + "";
            }

            // BeforeUsing
            if (!String.IsNullOrEmpty(returnType))
            {
                // Seeded with the object's current key, so an update returns the key it was given
                // while an insert overwrites it with the value from ExecuteScalar.
                sbCodeBeforeUsing.AppendLine("              Dim " + returnVar + " As " + _table.FirstPrimaryKeySystemType + " = " + _table.VariableObjName + "." + _table.FirstPrimaryKeyName + "");
                sbCodeBeforeUsing.AppendLine("");
            }

            if (!_isUseStoredProcedure) // sql
            {
                sbCodeBeforeUsing.AppendLine("              Dim dynamicSqlScript As String = String.Empty");
                sbCodeBeforeUsing.AppendLine("");
                // Inline mode chooses the Update or Insert script at run time from isUpdate and
                // stores it in the dynamicSqlScript local that the command uses.
                sbCodeBeforeUsing.AppendLine("              If isUpdate Then");
                sbCodeBeforeUsing.AppendLine("                  dynamicSqlScript = " + _table.Name + "Sql.Update()");
                sbCodeBeforeUsing.AppendLine("              Else");
                sbCodeBeforeUsing.AppendLine("                  dynamicSqlScript = " + _table.Name + "Sql.Insert()");
                sbCodeBeforeUsing.AppendLine("              End If");
            }

            // nullable with none keywords for column names
            String columnName;
            int cnt = 0;

            // This first pass declares one Object local per nullable, writable column, in column
            // order, before any null handling is emitted. Identity, computed, NEWID-defaulted and
            // GETDATE-defaulted columns are skipped, matching the parameter loop below, which
            // sends nothing for them. Under MVC and MVC5, nullable bit columns are skipped as
            // well.
            foreach (Column col in _table.Columns)
            {
                if (col.IsNullable)
                {
                    if ((_appType != ApplicationType.ASPNETMVC && _appType != ApplicationType.ASPNETMVC5) || col.SQLDataType != SQLType.bit) //!IsBit
                    {
                        if (!col.IsIdentity && !col.IsComputed && !col.IsUniqueIdWithNewId && !col.IsDateWithGetDate)
                        {
                            // The same GetNoneKeywordVariableName call is repeated in the null
                            // checks and the parameter loop, so the declaration, the check and the
                            // parameter all refer to one name.
                            columnName = Functions.GetNoneKeywordVariableName(col.NameCamelStyle, Language.VB);
                            sbCodeBeforeUsing.AppendLine("              Dim " + columnName + " As Object = " + _table.VariableObjName + "." + col.Name);
                            cnt += 1;
                        }
                    }
                }
            }

            // cnt only decides whether a blank line separates the declarations from the null
            // checks.
            if (cnt > 0)
            {
                sbCodeBeforeUsing.AppendLine("");
            }

            // handle empty values or nulls
            foreach (Column col in _table.Columns)
            {
                if (col.IsNullable)
                {
                    if ((_appType != ApplicationType.ASPNETMVC && _appType != ApplicationType.ASPNETMVC5) || col.SQLDataType != SQLType.bit) //!IsBit
                    {
                        if (!col.IsIdentity && !col.IsComputed && !col.IsUniqueIdWithNewId && !col.IsDateWithGetDate)
                        {
                            // A string is stored as NULL when it is empty as well as when it is
                            // Nothing; other types become NULL only when Nothing.
                            if (col.IsStringField)
                            {
                                sbCodeBeforeUsing.AppendLine("              If [String].IsNullOrEmpty(" + _table.VariableObjName + "." + col.Name + ") Then");
                            }
                            else
                            {
                                sbCodeBeforeUsing.AppendLine("              If " + _table.VariableObjName + "." + col.Name + " Is Nothing Then");
                            }

                            columnName = Functions.GetNoneKeywordVariableName(col.NameCamelStyle, Language.VB);
                            sbCodeBeforeUsing.AppendLine("                  " + columnName + " = System.DBNull.Value");
                            sbCodeBeforeUsing.AppendLine("              End If");
                            sbCodeBeforeUsing.AppendLine("");
                        }
                    }
                }
            }

            // Parameters
            sbParameters.AppendLine("");
            sbParameters.AppendLine("                      ' parameters");
            // There are three key cases. If every key is auto-filled, key parameters are added
            // only on update, so an insert sends no key. If none is auto-filled, every key
            // parameter is always added. If some are, keys flagged IsPrimaryKeyUnique are added on
            // update only and the rest always. Example: two keys with one auto-filled gives counts
            // 1 and 2, so the mixed branch runs.
            if (_table.PrimaryKeyAutoFilledCount == _table.PrimaryKeyCount) // All primary keys auto-filled
            {
                sbParameters.AppendLine("                      If isUpdate Then");
                sbParameters.AppendLine("                          ' for update only");
                foreach (Column col in _table.PrimaryKeyColumns)
                {
                    sbParameters.AppendLine("                          command.Parameters.AddWithValue(\"@" + col.NameCamelStyle + "\", " + _table.VariableObjName + "." + col.Name + ")");
                }
                sbParameters.AppendLine("                      End If");
                sbParameters.AppendLine("");
            }
            else if (_table.PrimaryKeyAutoFilledCount == 0)  // NO auto-filled primary keys
            {
                foreach (Column col in _table.PrimaryKeyColumns)
                {
                    sbParameters.AppendLine("                      command.Parameters.AddWithValue(\"@" + col.NameCamelStyle + "\", " + _table.VariableObjName + "." + col.Name + ")");
                }
            }
            else
            {
                // unique primary keys; add this first
                sbParameters.AppendLine("                      If isUpdate Then");
                sbParameters.AppendLine("                          ' for update only");
                foreach (Column col in _table.PrimaryKeyColumns)
                {
                    if (col.IsPrimaryKeyUnique == true)
                    {
                        sbParameters.AppendLine("                          command.Parameters.AddWithValue(\"@" + col.NameCamelStyle + "\", " + _table.VariableObjName + "." + col.Name + ")");
                    }
                }
                sbParameters.AppendLine("                      End If");
                sbParameters.AppendLine("");

                foreach (Column col in _table.PrimaryKeyColumns)
                {
                    if (col.IsPrimaryKeyUnique == false)
                    {
                        sbParameters.AppendLine("                      command.Parameters.AddWithValue(\"@" + col.NameCamelStyle + "\", " + _table.VariableObjName + "." + col.Name + ")");
                    }
                }
            }

            // sbParameters - non primary keys
            foreach (Column col in _table.Columns)
            {
                // Non-key parameters skip the same generated columns as the locals above.
                // Non-nullable columns read the property directly; nullable ones read the local,
                // which may now hold DBNull.
                if (!col.IsPrimaryKey && !col.IsIdentity && !col.IsComputed && !col.IsUniqueIdWithNewId && !col.IsDateWithGetDate)
                {
                    if (!col.IsNullable) // NOT nullable
                    {
                        if (col.SystemType == "System.Xml.Linq.XElement")
                        {
                            sbParameters.AppendLine("                      command.Parameters.AddWithValue(\"@" + col.NameCamelStyle + "\", " + _table.VariableObjName + "." + col.Name + ".ToString())");
                        }
                        else
                        {
                            sbParameters.AppendLine("                      command.Parameters.AddWithValue(\"@" + col.NameCamelStyle + "\", " + _table.VariableObjName + "." + col.Name + ")");
                        }
                    }
                    else  // nullable
                    {
                        // used in nullable calculation
                        columnName = Functions.GetNoneKeywordVariableName(col.NameCamelStyle, Language.VB);

                        if (col.SystemType == "System.Xml.Linq.XElement")
                        {
                            // For nullable XML the DBNull test comes before ToString, so DBNull
                            // passes through unchanged and any other value is sent as its text.
                            sbParameters.AppendLine("                      command.Parameters.AddWithValue(\"@" + col.NameCamelStyle + "\", If(" + columnName + " Is System.DBNull.Value, " + columnName + ", " + columnName + ".ToString()))");
                        }
                        else if (_appType == ApplicationType.ASPNETMVC || _appType == ApplicationType.ASPNETMVC5)  // BIT - Special Case
                        {
                            // Under MVC and MVC5 a nullable bit column has no local, so its
                            // property is passed directly.
                            if (col.SQLDataType == SQLType.bit)
                            {
                                sbParameters.AppendLine("                      command.Parameters.AddWithValue(\"@" + col.NameCamelStyle + "\", " + _table.VariableObjName + "." + col.Name + ")");
                            }
                            else
                            {
                                sbParameters.AppendLine("                      command.Parameters.AddWithValue(\"@" + col.NameCamelStyle + "\", " + columnName + ")");
                            }
                        }
                        else
                        {
                            sbParameters.AppendLine("                      command.Parameters.AddWithValue(\"@" + col.NameCamelStyle + "\", " + columnName + ")");
                        }
                    }
                }
            }

            // sbDataAdapterRows
            if (!String.IsNullOrEmpty(returnType))
            {
                // Only the insert path produces a new key. Update runs ExecuteNonQuery and keeps
                // the seeded key; insert takes the first column of the first result row from
                // ExecuteScalar. A uniqueidentifier key is converted with ToString, other key
                // types with DirectCast.
                sbDataAdapterRows.AppendLine("                      If isUpdate Then");
                sbDataAdapterRows.AppendLine("                          command.ExecuteNonQuery()");
                sbDataAdapterRows.AppendLine("                      Else");
                if (_table.FirstPrimaryKeyStoredProcParameter == "uniqueidentifier")
                {
                    sbDataAdapterRows.AppendLine("                          " + returnVar + " = command.ExecuteScalar().ToString()");
                }
                else
                {
                    sbDataAdapterRows.AppendLine("                          " + returnVar + " = DirectCast(command.ExecuteScalar(), " + _table.FirstPrimaryKeySystemType + ")");
                }
                sbDataAdapterRows.AppendLine("                      End If");
            }
            else
            {
                sbDataAdapterRows.AppendLine("                      command.ExecuteNonQuery()");
            }

            // isUseDataAdapter is false, so this text goes directly inside the command block.
            // Whether a Return of the key is emitted depends on the Sub or Function wording of the
            // method string.
            WriteMethodWithUsingSqlConnection(sb, sbDocComments, sbCodeBeforeUsing, sbParameters, sbDataAdapterRows, method, returnObject, false, returnType);
        }

        /// <summary>
        /// Emits Delete as a Sub taking the primary keys. It runs ExecuteNonQuery without a data
        /// adapter, and the empty return object is never written because the method string contains
        /// no Function keyword.
        /// </summary>
        void WriteDelete45Method(StringBuilder sb)
        {
            StringBuilder sbDocComments = new StringBuilder();
            StringBuilder sbCodeBeforeUsing = new StringBuilder();
            StringBuilder sbParameters = new StringBuilder();
            StringBuilder sbDataAdapterRows = new StringBuilder();

            string method = "Friend Shared Sub Delete(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, Language.VB) + ")";
            string returnObject = String.Empty;
            string returnType = String.Empty;

            // doc comments
            sbDocComments.AppendLine("         ''' <summary>");
            sbDocComments.AppendLine("         ''' Deletes a record based on primary key(s)");
            sbDocComments.AppendLine("         ''' </summary>");

            // BeforeUsing
            string sqlOrProc;
            if (_isUseStoredProcedure == true) // store proc
            {
                string storedProcDelete = Functions.GetStoredProcName(_table, StoredProcName.Delete, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);
                sqlOrProc = "Dim storedProcName As String = \"" + storedProcDelete + "\"";
            }
            else
            {
                sqlOrProc = "Dim dynamicSqlScript As String = " + _table.Name + "Sql.Delete()";
            }
            sbCodeBeforeUsing.AppendLine("              " + sqlOrProc + "");
            sbCodeBeforeUsing.AppendLine("");

            // Parameters
            sbParameters.AppendLine("");
            sbParameters.AppendLine("                      ' parameters");
            foreach (Column col in _table.PrimaryKeyColumns)
            {
                // Uses the same name mapping as SelectByPrimaryKey, so the argument matches the
                // signature built by GetCommaDelimitedPrimaryKeysAndType.
                string columnName = Functions.GetValidParameterNameInVB(_table.Name, col.NameCamelStyle);
                sbParameters.AppendLine("                      command.Parameters.AddWithValue(\"@" + col.NameCamelStyle + "\", " + columnName + ")");
            }

            // sbDataAdapterRows
            sbDataAdapterRows.AppendLine("                      ' execute");
            sbDataAdapterRows.AppendLine("                      command.ExecuteNonQuery()");

            WriteMethodWithUsingSqlConnection(sb, sbDocComments, sbCodeBeforeUsing, sbParameters, sbDataAdapterRows, method, returnObject, false, returnType);
        }

        /// <summary>
        /// Shared skeleton for every *45 body. In order, it writes the doc comments, the signature,
        /// the code before the connection, a Using SqlConnection that is opened, and a Using
        /// SqlCommand with the command type and parameters. Then it writes either a data adapter
        /// that fills a DataTable and runs the row code only when rows exist, or the row code as
        /// is. It ends with Return and End Function when the signature contains " Function ",
        /// otherwise with End Sub.
        /// </summary>
        void WriteMethodWithUsingSqlConnection(StringBuilder sb, StringBuilder sbDocComments, StringBuilder sbCodeBeforeUsing, StringBuilder sbParameters, StringBuilder sbDataAdapterRows, string method, string returnObject, bool isUseDataAdapter = true, string returnType = "")
        {
            // The command text is a variable name, not a value. storedProcName or dynamicSqlScript
            // must exist in the emitted method, either as a local from sbCodeBeforeUsing or as a
            // parameter in the signature.
            string cmdText = "storedProcName";
            if (!_isUseStoredProcedure)
            {
                cmdText = "dynamicSqlScript";
            }

            sb.AppendLine("");

            sb.Append(sbDocComments.ToString());
            sb.AppendLine("         " + method + "");
            sb.Append(sbCodeBeforeUsing.ToString());
            // WinForms reads the connectionStrings entry named ConnectionString; all other types
            // read an appSettings key with the same name.
            if (_appType == ApplicationType.WINFORMS)
            {
                sb.AppendLine("              Using connection As New SqlConnection(ConfigurationManager.ConnectionStrings(\"ConnectionString\").ConnectionString)");
            }
            else
            {
                sb.AppendLine("              Using connection As New SqlConnection(ConfigurationManager.AppSettings(\"ConnectionString\"))");
            }
            sb.AppendLine("                  connection.Open()");
            sb.AppendLine("");
            sb.AppendLine("                  Using command As New SqlCommand(" + cmdText + ", connection)");
            // Every method gets the same command-type line, so a generated class uses stored
            // procedures throughout or inline SQL throughout.
            sb.AppendLine("                      " + _commandTypeCode + "");
            sb.Append(sbParameters.ToString());
            sb.AppendLine("");

            if (isUseDataAdapter)
            {
                sb.AppendLine("                      Using da As New SqlDataAdapter(command)");
                sb.AppendLine("                          Dim dt As New DataTable()");
                sb.AppendLine("                          da.Fill(dt)");
                sb.AppendLine("");
                // The row-count check keeps the Rows(0) reads in the row code from running on an
                // empty result; the emitted method then returns its variable's initial value.
                sb.AppendLine("                          If dt IsNot Nothing Then");
                sb.AppendLine("                              If dt.Rows.Count > 0 Then");
                sb.Append(sbDataAdapterRows.ToString());
                sb.AppendLine("                              End If");
                sb.AppendLine("                          End If");
                sb.AppendLine("                      End Using");
            }
            else
            {
                sb.Append(sbDataAdapterRows.ToString());
            }

            sb.AppendLine("                  End Using");
            sb.AppendLine("              End Using");

            // The spaces around the keyword mean only the keyword itself matches, so a Sub
            // signature never gets a Return line. Example: Private Shared Sub InsertUpdate(...)
            // ends with End Sub, while Friend Shared Function SelectTotals() As Customer gets
            // Return plus End Function.
            if (method.Contains(" Function "))
            {
                sb.AppendLine("");
                sb.AppendLine("              Return " + returnObject + "");
                sb.AppendLine("         End Function");
            }
            else
            {
                sb.AppendLine("         End Sub");
            }
        }
    }

    ////////////////////////////////////////////////////////////////
    // END: BASE Data Access Methods
    //
    ////////////////////////////////////////////////////////////////
}
