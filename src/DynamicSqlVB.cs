/*
 * Produces a VB.NET source file holding one Friend NotInheritable class for a table, whose shared
 * functions return SQL text for selecting, paging, counting, filtering, inserting, updating and
 * deleting that table's rows. The constructor stores the table and options and at once calls
 * Generate, which opens the output file, writes the VB namespace and class shell and asks
 * WriteMethods for the function bodies. Each Build method appends one or more complete VB
 * functions to a shared StringBuilder. The Get helpers return ready-made VB lines of the form
 * sb.Append("...") that are spliced into those bodies. Most generated functions call the generated
 * GetSelectStatement at run time, so WriteMethods emits it in every branch.
 */
using AspxFormsGen5.Properties;
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Holds no state beyond what the constructor sets, and does all of its work during
    /// construction, so one instance produces exactly one file.
    /// </summary>
    internal class DynamicSqlVB
    {
        /// <summary>
        /// Source of every column, key and name used in the emitted SQL; all Build and Get methods
        /// read it.
        /// </summary>
        private Table _table;
        private Tables _selectedTables;
        private const string _fileExtension = ".vb";
        /// <summary>
        /// Prefix of the VB namespace, used only for application types other than MVC, MVC5 and
        /// WinForms.
        /// </summary>
        private string _nameSpace;
        /// <summary>
        /// Folder that receives the output file, built as the constructor's path followed by
        /// MyConstants.DirectoryDynamicSQL.
        /// </summary>
        private string _directory;
        /// <summary>
        /// When this is DatabaseObjectToGenerateFrom.Nothing, WriteMethods emits the full table
        /// set; any other value limits output to count, paging and the base select.
        /// </summary>
        private DatabaseObjectToGenerateFrom _generateFrom;
        /// <summary>
        /// Decides the namespace layout and whether the count, paging, dynamic-where and totals
        /// functions are emitted.
        /// </summary>
        private ApplicationType _appType;
        private string _websiteName;
        /// <summary>
        /// Chooses between OFFSET/FETCH paging and the ROW_NUMBER common-table-expression form in
        /// every paging function.
        /// </summary>
        private bool _isSqlVersion2012OrHigher;

        /// <summary>
        /// Leaves every field unset and writes nothing, because only the other constructor calls
        /// Generate.
        /// </summary>
        internal DynamicSqlVB()
        {}

        /// <summary>
        /// Generation happens inside this constructor, so creating the object writes the file, and
        /// any I/O failure surfaces as an exception from the constructor itself.
        /// </summary>
        internal DynamicSqlVB(Table table, Tables selectedTables, string nameSpace, string path, DatabaseObjectToGenerateFrom generateFrom
            , ApplicationType appType = ApplicationType.ASPNET, bool isSqlVersion2012OrHigher = false, string websiteName = "")
        {
            _table = table;
            _selectedTables = selectedTables;
            _nameSpace = nameSpace;
            // Plain concatenation with no separator inserted, so path must already end in whatever
            // form MyConstants.DirectoryDynamicSQL needs to follow it.
            _directory = path + MyConstants.DirectoryDynamicSQL;
            _generateFrom = generateFrom;
            _appType = appType;
            // Trim is called directly, so passing null instead of the empty default throws
            // NullReferenceException.
            _websiteName = websiteName.Trim();
            _isSqlVersion2012OrHigher = isSqlVersion2012OrHigher;
            // Must run last, after every field is set, because all Build and Get methods read the
            // fields.
            Generate();
        }

        private void Generate()
        {
            // The file is named after the table plus "Sql.vb"; StreamWriter creates it or
            // overwrites an existing one, and it throws if the folder does not exist.
            using (StreamWriter sw = new StreamWriter(_directory + _table.Name + "Sql" + _fileExtension))
            { 
                // The whole VB text is assembled in memory and written with a single Write once
                // all functions are appended.
                StringBuilder sb = new StringBuilder();
                
                sb.AppendLine("Imports System ");
                sb.AppendLine("Imports System.Text ");
                sb.AppendLine("");
                // For MVC, MVC5 and WinForms the namespace is the fixed "DataLayer.Base"; every
                // other application type gets _nameSpace + ".DataLayer.Base", for example
                // "Shop.DataLayer.Base".
                if (_appType == ApplicationType.ASPNETMVC || _appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                {
                    sb.AppendLine("Namespace DataLayer.Base");
                }
                else 
                {
                    sb.AppendLine("Namespace " + _nameSpace + ".DataLayer.Base");
                }
                // Generated class name is the table name plus "Sql", matching the file name.
                sb.AppendLine("    Friend NotInheritable Class " + _table.Name + "Sql");
                    // A private constructor in a NotInheritable VB class stops callers creating
                    // instances, so only the Shared functions that follow can be used.
                    sb.AppendLine("        Private Sub New() ");
                    sb.AppendLine("        End Sub ");

                    // Must sit between the class header and "End Class", because every function it
                    // emits belongs inside the generated class.
                    WriteMethods(sb);

                sb.AppendLine("    End Class ");
                sb.AppendLine("End Namespace ");

                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Picks which VB functions to emit and in what order; the order fixes the layout of the
        /// generated class but not its behaviour, since VB functions can call each other regardless
        /// of position.
        /// </summary>
        private void WriteMethods(StringBuilder sb)
        {
            // Full set for a table: key lookups, optional paging and totals, select-all variants,
            // drop-down data and insert/update/delete.
            if (_generateFrom == DatabaseObjectToGenerateFrom.Nothing) 
            {
                //
                // Methods based on either a primary key or a foreign key.
                //
                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                {
                    BuildSelectByPrimaryKey(sb);
                }

                // Count, paging and dynamic-where functions exist only for ASP.NET 4.5, MVC5 and
                // WinForms targets.
                if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                {
                        BuildGetRecordCount(sb);
                        BuildGetRecordByCount(sb);
                        BuildGetRecordCountDynamicWhere(sb);
                        BuildSelectSkipAndTake(sb);
                        BuildSelectSkipAndTakeBy(sb);
                        BuildSelectSkipAndTakeDynamicWhereMethod(sb);
                        // Totals are emitted only when the table has a money or decimal column,
                        // which also guarantees GetSelectStatementForTotals has at least one SUM
                        // to write.
                        if (_table.IsContainsMoneyOrDecimalField)
                        {
                            BuildSelectTotals(sb);
                        }
                }
                
                BuildSelectAll(sb);
                BuildSelectAllBy(sb);
                if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                {
                    BuildSelectAllDynamicWhere(sb);
                }

                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                {
                    BuildSelectDropDownListData(sb);
                }

                BuildInsert(sb);
                BuildUpdate(sb);
                BuildDelete(sb);
                // Emitted in both branches because SelectAll, the paging functions and others call
                // GetSelectStatement in the generated code.
                BuildSelectStatement(sb);
            }
            else 
            {
                BuildGetRecordCount(sb);
                BuildSelectSkipAndTake(sb);
                BuildSelectStatement(sb);
            }
        }

        /// <summary>
        /// Emits SelectByPrimaryKey, which appends the primary-key WHERE clause from
        /// GetWhereStatement to the runtime result of GetSelectStatement.
        /// </summary>
        private void BuildSelectByPrimaryKey(StringBuilder sb)
        {
            // Computed before writing so the same key condition text can be spliced directly into
            // the function body.
            string whereStatement = GetWhereStatement();
            
            sb.AppendLine("");
            sb.AppendLine("        Friend Shared Function SelectByPrimaryKey() As String ");
                sb.AppendLine("            Dim selectStatement As String = GetSelectStatement() ");
                sb.AppendLine("            Dim sb As New StringBuilder() ");
                sb.AppendLine("");
                sb.AppendLine("            sb.Append(selectStatement) ");
                // Append rather than AppendLine because GetWhereStatement already ends its text
                // with line breaks.
                sb.Append(whereStatement);
                sb.AppendLine("            Return sb.ToString() ");
            sb.AppendLine("        End Function ");
        }

        /// <summary>
        /// Emits GetRecordCount, a COUNT(*) over the whole table aliased as RecordCount, using the
        /// table's original owner and name in brackets.
        /// </summary>
        private void BuildGetRecordCount(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        Friend Shared Function GetRecordCount() As String ");
                sb.AppendLine("            Dim sb As New StringBuilder() ");
                sb.AppendLine("");
                sb.AppendLine("            sb.Append(\"SELECT COUNT(*) AS RecordCount FROM [" + _table.OwnerOriginal + "].[" + _table.NameOriginal + "]\")");
                sb.AppendLine("");
                sb.AppendLine("            Return sb.ToString() ");
            sb.AppendLine("        End Function ");
        }

        /// <summary>
        /// Emits one GetRecordCountBy function per foreign-key column, each taking that column's
        /// value as a typed parameter; a table without foreign keys gets none.
        /// </summary>
        private void BuildGetRecordByCount(StringBuilder sb)
        {
            foreach (Column c in _table.Columns)
            {
                if (c.IsForeignKey)
                {
                    sb.AppendLine("");
                    sb.AppendLine("        ''' <summary>");
                    sb.AppendLine("        ''' Related to column " + c.Name);
                    sb.AppendLine("        ''' </summary>");
                    // The VB parameter name is the column's camel-style name and its type is
                    // c.SystemType, for example a column named CategoryId with SystemType Integer
                    // gives GetRecordCountByCategoryId(categoryId As Integer).
                    sb.AppendLine("        Friend Shared Function GetRecordCountBy" + c.Name + "(" + c.NameCamelStyle + " As " + c.SystemType + ") As String");
                        sb.AppendLine("            Dim sb As New StringBuilder() ");
                        sb.AppendLine("");
                        sb.AppendLine("            sb.Append(\"SELECT COUNT(*) AS RecordCount FROM [" + _table.OwnerOriginal + "].[" + _table.NameOriginal + "] \")");
                        // The SQL uses the named parameter @ plus the camel-style name, so the
                        // caller must bind a parameter of that exact name when running the query.
                        sb.AppendLine("            sb.Append(\"WHERE [" + c.NameOriginal + "] = @" + c.NameCamelStyle + " \")");
                        sb.AppendLine("");
                        sb.AppendLine("            Return sb.ToString() ");
                    sb.AppendLine("        End Function ");
                }
            }
        }

        /// <summary>
        /// Emits GetRecordCountDynamicWhere, which counts rows matching the same optional
        /// per-column filters that SelectSkipAndTakeDynamicWhere uses, so page counts and page
        /// contents agree.
        /// </summary>
        private void BuildGetRecordCountDynamicWhere(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        Friend Shared Function GetRecordCountDynamicWhere() As String ");
                sb.AppendLine("            Dim sb As New StringBuilder() ");
                sb.AppendLine("");
                sb.AppendLine("            sb.Append(\"SELECT COUNT(*) AS RecordCount FROM [" + _table.OwnerOriginal + "].[" + _table.NameOriginal + "]\")");
                // The helper's text begins with an empty line and a " WHERE " append, and is
                // spliced straight after the FROM line.
                sb.Append(GetWhereParameterStatementForDynamicWhere());
                sb.AppendLine("");
                sb.AppendLine("            Return sb.ToString() ");
            sb.AppendLine("        End Function ");
        }

        private void BuildSelectSkipAndTake(StringBuilder sb)
        {
            string selectSkipAndTakeStatement;
            // Both helpers return the SELECT ... FROM text plus the sort logic; the choice of
            // helper must match the paging syntax appended below it.
            if (_isSqlVersion2012OrHigher)
            {
                selectSkipAndTakeStatement = GetSelectSkipAndTakeStatementForSQL2012OrHigher();
            }
            else
            {
                selectSkipAndTakeStatement = GetSelectSkipAndTakeStatement();
            }

            sb.AppendLine("");
            sb.AppendLine("        Friend Shared Function SelectSkipAndTake() As String ");
                sb.AppendLine("            Dim selectStatement As String = GetSelectStatement() ");
                sb.AppendLine("            Dim sb As New StringBuilder() ");
                sb.AppendLine("");
                if (_isSqlVersion2012OrHigher)
                {
                    // OFFSET counts rows to skip while @start is 1-based, so start 11 with
                    // numberOfRows 10 skips 10 rows and fetches rows 11 to 20.
                    sb.AppendLine("            sb.Append(\"DECLARE @numberOfRowsToSkip int = @start - 1; \")");
                    sb.AppendLine("");
                    // On this path the helper already includes FROM and ORDER BY, which
                    // OFFSET/FETCH requires directly before it.
                    sb.Append(selectSkipAndTakeStatement.ToString());
                    sb.AppendLine("");
                    sb.AppendLine("            sb.Append(\"OFFSET @numberOfRowsToSkip ROWS \")");
                    sb.AppendLine("            sb.Append(\"FETCH NEXT @numberOfRows ROWS ONLY \")");
                }
                else
                {
                    // Computes the last row number of the window: start 11 with numberOfRows 10
                    // gives end 11 + 10 - 1 = 20, so BETWEEN 11 AND 20 returns ten rows, the same
                    // window as the OFFSET path.
                    sb.AppendLine("            sb.Append(\"DECLARE @end int \")");
                    sb.AppendLine("            sb.Append(\"SET @end = @start + @numberOfRows - 1; \")");
                    sb.AppendLine("");
                    sb.AppendLine("            sb.Append(\"WITH temporaryTableOnly AS \")");
                    sb.AppendLine("            sb.Append(\"( \")");
                    // The helper supplies the columns plus ROW_NUMBER() OVER (ORDER BY ...) AS
                    // 'RowNum' and FROM, forming the body of the temporaryTableOnly expression.
                    sb.Append(selectSkipAndTakeStatement.ToString());
                    sb.AppendLine("            sb.Append(\") \")");
                    sb.AppendLine("            sb.Append(\"SELECT * FROM temporaryTableOnly \")");
                    // Filtering on RowNum must happen outside the common table expression, because
                    // a window function's alias cannot be used in the WHERE of the same SELECT.
                    sb.AppendLine("            sb.Append(\"WHERE RowNum BETWEEN @start AND @end \")");
                }
                sb.AppendLine("");
                sb.AppendLine("            Return sb.ToString() ");
            sb.AppendLine("        End Function ");
        }

        /// <summary>
        /// Emits one SelectSkipAndTakeBy function per foreign-key column, paging only rows whose
        /// key column equals the passed value.
        /// </summary>
        private void BuildSelectSkipAndTakeBy(StringBuilder sb)
        {
            foreach (Column c in _table.Columns)
            {
                if (c.IsForeignKey)
                {
                    string selectSkipAndTakeStatement;
                    if (_isSqlVersion2012OrHigher)
                    {
                        // On the OFFSET path the helper receives the column so it can place the
                        // WHERE between FROM and ORDER BY.
                        selectSkipAndTakeStatement = GetSelectSkipAndTakeStatementForSQL2012OrHigher(c);
                    }
                    else
                    {
                        selectSkipAndTakeStatement = GetSelectSkipAndTakeStatement(c);
                    }

                    sb.AppendLine("");
                    sb.AppendLine("        Friend Shared Function SelectSkipAndTakeBy" + c.Name + "(" + c.NameCamelStyle + " As " + c.SystemType + ") As String ");
                        sb.AppendLine("            Dim selectStatement As String = GetSelectStatement() ");
                        sb.AppendLine("            Dim sb As New StringBuilder() ");
                        sb.AppendLine("");
                        if (_isSqlVersion2012OrHigher)
                        {
                            sb.AppendLine("            sb.Append(\"DECLARE @numberOfRowsToSkip int = @start - 1; \")");
                            sb.AppendLine("");
                            sb.Append(selectSkipAndTakeStatement.ToString());
                            sb.AppendLine("");
                            sb.AppendLine("            sb.Append(\"OFFSET @numberOfRowsToSkip ROWS \")");
                            sb.AppendLine("            sb.Append(\"FETCH NEXT @numberOfRows ROWS ONLY \")");
                        }
                        else
                        {
                            sb.AppendLine("            sb.Append(\"DECLARE @end int \")");
                            sb.AppendLine("            sb.Append(\"SET @end = @start + @numberOfRows - 1; \")");
                            sb.AppendLine("");
                            sb.AppendLine("            sb.Append(\"WITH temporaryTableOnly AS \")");
                            sb.AppendLine("            sb.Append(\"( \")");
                            sb.Append(selectSkipAndTakeStatement.ToString());
                            // On the ROW_NUMBER path the WHERE goes after the helper's FROM line
                            // and before the closing parenthesis, so row numbers are assigned only
                            // to matching rows and the window runs over the filtered set.
                            sb.AppendLine("            sb.Append(\"WHERE [" + c.NameOriginal + "] = @" + c.NameCamelStyle + " \")");
                            sb.AppendLine("            sb.Append(\") \")");
                            sb.AppendLine("            sb.Append(\"SELECT * FROM temporaryTableOnly \")");
                            sb.AppendLine("            sb.Append(\"WHERE RowNum BETWEEN @start AND @end \")");
                        }
                        sb.AppendLine("");
                        sb.AppendLine("            Return sb.ToString() ");
                    sb.AppendLine("        End Function ");
                }
            }
        }

        private void BuildSelectSkipAndTakeDynamicWhereMethod(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        Friend Shared Function SelectSkipAndTakeDynamicWhere() As String ");
                sb.AppendLine("            Dim sb As New StringBuilder() ");
                sb.AppendLine("");
                if (_isSqlVersion2012OrHigher)
                {
                    sb.AppendLine("            sb.Append(\"DECLARE @numberOfRowsToSkip int = @start - 1; \")");
                    sb.AppendLine("");
                    // This calls the C# helper, so the column list and FROM are written out in
                    // full in the generated function rather than fetched through the generated
                    // GetSelectStatement at run time.
                    sb.Append(GetSelectStatement());
                    sb.Append(GetWhereParameterStatementForDynamicWhere());
                    sb.AppendLine("");
                    // ORDER BY follows WHERE here because OFFSET/FETCH must come directly after
                    // ORDER BY.
                    sb.Append(GetOrderByCaseWhenStatement());
                    sb.AppendLine("");
                    sb.AppendLine("");
                    sb.AppendLine("            sb.Append(\"OFFSET @numberOfRowsToSkip ROWS \")");
                    sb.AppendLine("            sb.Append(\"FETCH NEXT @numberOfRows ROWS ONLY \")");
                }
                else
                {
                    sb.AppendLine("            sb.Append(\"DECLARE @end int \")");
                    sb.AppendLine("            sb.Append(\"SET @end = @start + @numberOfRows - 1; \")");
                    sb.AppendLine("");
                    sb.AppendLine("            sb.Append(\"WITH temporaryTableOnly AS \")");
                    sb.AppendLine("            sb.Append(\"( \")");
                    // Writes the column list ending with "ROW_NUMBER() OVER "; the parenthesis,
                    // ORDER BY and the RowNum alias are added around the next helper's output.
                    sb.Append(GetSelectNoFromWithRowNumberStatement());
                    sb.AppendLine("            sb.Append(\"( \")");
                    sb.Append(GetOrderByCaseWhenStatement());
                    sb.AppendLine("");
                    sb.AppendLine("            sb.Append(\") AS 'RowNum' \")");
                    sb.AppendLine("            sb.Append(\"FROM [" + _table.OwnerOriginal + "].[" + _table.NameOriginal + "] \")");
                    // The filters go after FROM inside the common table expression, so RowNum
                    // counts only matching rows and @start refers to positions within the filtered
                    // set.
                    sb.Append(GetWhereParameterStatementForDynamicWhere());
                    sb.AppendLine("            sb.Append(\") \")");
                    sb.AppendLine("            sb.Append(\"SELECT * FROM temporaryTableOnly \")");
                    sb.AppendLine("            sb.Append(\"WHERE RowNum BETWEEN @start AND @end \")");
                }
                sb.AppendLine("");
                sb.AppendLine("            Return sb.ToString() ");
            sb.AppendLine("        End Function ");
        }

        /// <summary>
        /// Emits SelectTotals, returning a single row with one SUM per money or decimal column.
        /// </summary>
        private void BuildSelectTotals(StringBuilder sb)
        {
            // Built before writing because the whole SELECT ... FROM text is spliced in as a unit.
            string selectStatementForTotals = GetSelectStatementForTotals();

            sb.AppendLine("");
            sb.AppendLine("        Friend Shared Function SelectTotals() As String ");
                sb.AppendLine("            Dim selectStatement As String = GetSelectStatement() ");
                sb.AppendLine("            Dim sb As New StringBuilder() ");
                sb.AppendLine("");
                sb.Append(selectStatementForTotals.ToString());
                sb.AppendLine("            Return sb.ToString() ");
            sb.AppendLine("        End Function ");
        }

        /// <summary>
        /// Emits SelectAll, which returns the generated GetSelectStatement result unchanged with no
        /// filter or ordering.
        /// </summary>
        private void BuildSelectAll(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        Friend Shared Function SelectAll() As String ");
                sb.AppendLine("            Dim selectStatement As String = GetSelectStatement() ");
                sb.AppendLine("            Dim sb As New StringBuilder() ");
                sb.AppendLine("");
                sb.AppendLine("            sb.Append(selectStatement) ");
                sb.AppendLine("");
                sb.AppendLine("            Return sb.ToString() ");
            sb.AppendLine("        End Function ");
        }

        /// <summary>
        /// Emits one SelectAllBy function per foreign-key column, filtering on that column by
        /// placing the passed value into the SQL text rather than into a parameter.
        /// </summary>
        private void BuildSelectAllBy(StringBuilder sb)
        {
            StringBuilder methodNamesTestList = new StringBuilder();
            int count = 0;
            foreach (Column c in _table.Columns)
            {
                if (c.IsForeignKey)
                {
                    string methodName = c.ForeignKeyTableName;
                    if (("," + methodNamesTestList.ToString()).Contains("," + methodName + ","))
                    {
                        count++;
                        methodName += count.ToString();
                    }
                    methodNamesTestList.Append(methodName + ",");

                    sb.AppendLine("");
                    sb.AppendLine("        ''' <summary>");
                    sb.AppendLine("        ''' Related to column " + c.Name);
                    sb.AppendLine("        ''' </summary>");
                    // Unlike GetRecordCountBy and SelectSkipAndTakeBy, this function's result
                    // contains no @parameter, so callers run it without binding values.
                    sb.AppendLine("        Friend Shared Function SelectAllBy" + c.Name + "(ByVal " + c.NameCamelStyle + " As " + c.SystemType + ") As String ");
                    sb.AppendLine("            Dim selectStatement As String = GetSelectStatement() ");
                        sb.AppendLine("            Dim sb As New StringBuilder() ");
                        sb.AppendLine(" ");
                        sb.AppendLine("            sb.Append(selectStatement) ");
                        // Columns flagged IsSqlDataMustBeEnclosedInApostrophe get their value
                        // quoted; others are appended as they are.
                        if (c.IsSqlDataMustBeEnclosedInApostrophe)
                        {
                            // Concatenating with String.Empty turns the value into a string before
                            // Replace doubles each apostrophe, so a value O'Brien becomes
                            // 'O''Brien' in the WHERE clause.
                            sb.AppendLine("            sb.Append(\"WHERE [" + c.NameOriginal + "] = '\" & (" + c.NameCamelStyle + " & String.Empty).Replace(\"'\", \"''\") & \"'\") ");
                        }
                        else
                        {
                            sb.AppendLine("            sb.Append(\"WHERE [" + c.NameOriginal + "] = \" & " + c.NameCamelStyle + ") ");
                        }
                        sb.AppendLine(" ");
                        sb.AppendLine("            Return sb.ToString() ");
                    sb.AppendLine("        End Function ");
                }
            }
        }

        /// <summary>
        /// Emits SelectAllDynamicWhere, the base select followed by one optional filter per
        /// searchable column, with no paging.
        /// </summary>
        private void BuildSelectAllDynamicWhere(StringBuilder sb)
        {
            StringBuilder whereStatement = new StringBuilder();
            foreach (Column c in _table.Columns)
            {
                // Binary and spatial columns are left out of the filters, so no parameter is
                // expected for them.
                if (!c.IsBinaryOrSpatialDataType)
                {
                    // Columns whose Functions.GetFieldType result is "String" match on substrings
                    // with LIKE, for example @name 'ann' matches 'Joanna'; all other columns need
                    // an exact match.
                    if (Functions.GetFieldType(c) == "String")
                    {
                        // The "OR @x IS NULL" part switches a filter off when its parameter is
                        // null, so passing null for every parameter returns every row.
                        whereStatement.AppendLine("            sb.Append(\"([" + c.NameOriginal + "] LIKE '%' + @" + c.NameCamelStyle + " + '%' OR @" + c.NameCamelStyle + " IS NULL) AND \")");
                    }
                    else
                    {
                        whereStatement.AppendLine("            sb.Append(\"([" + c.NameOriginal + "] = @" + c.NameCamelStyle + " OR @" + c.NameCamelStyle + " IS NULL) AND \")");
                    }
                }
            }

            sb.AppendLine("");
            sb.AppendLine("        Friend Shared Function SelectAllDynamicWhere() As String");
                sb.AppendLine("            Dim selectStatement As String = GetSelectStatement()");
                sb.AppendLine("            Dim sb As New StringBuilder()");
                sb.AppendLine("");
                sb.AppendLine("            sb.Append(selectStatement)");
                sb.AppendLine("            sb.Append(\" WHERE \")");
                // Each emitted condition ends in AND, and the joined text passes through
                // Functions.RemoveLastAnd before being spliced after " WHERE ".
                sb.Append(Functions.RemoveLastAnd(whereStatement.ToString()));
                sb.AppendLine("");
                sb.AppendLine("            Return sb.ToString() ");
            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// Emits a function returning the first primary-key column and the table's DataTextField,
        /// sorted ascending by that text field.
        /// </summary>
        private void BuildSelectDropDownListData(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        ''' <summary>");
            sb.AppendLine("        ''' Selects " + _table.FirstPrimaryKeyName + " and " + _table.DataTextField + " columns for use with a DropDownList web control");
            sb.AppendLine("        ''' </summary>");
            // Name is "Select" + table name + MyConstants.WordDropDownListData, so it differs per
            // table even though every other function name is fixed.
            sb.AppendLine("        Friend Shared Function Select" + _table.Name + MyConstants.WordDropDownListData + "() As String");
                // Here the whole SQL is a single VB string literal rather than a series of
                // sb.Append calls.
                sb.AppendLine("            Dim selectStatement As String = \"SELECT [" + _table.FirstPrimaryKeyName + "], [" + _table.DataTextField + "] FROM [" + _table.OwnerOriginal + "].[" + _table.NameOriginal + "] ORDER BY [" + _table.DataTextField + "] ASC \" ");
                sb.AppendLine("            Dim sb As New StringBuilder() ");
                sb.AppendLine("");
                sb.AppendLine("            sb.Append(selectStatement)");
                sb.AppendLine("");
                sb.AppendLine("            Return sb.ToString() ");
            sb.AppendLine("        End Function ");
        }

        private void BuildInsert(StringBuilder sb)
        {
            Functions.GetCommaDelimitedInsertOrUdateMethodParamsWithSystemType(_table, "vb");

            StringBuilder columnNames = new StringBuilder();
            StringBuilder columnParameterNames = new StringBuilder();
            foreach (Column c in _table.Columns)
            {
                // Leaves out computed columns and primary-key columns flagged IsPrimaryKeyUnique;
                // a key column without that flag is still inserted and needs a parameter.
                if (!(c.IsPrimaryKey && c.IsPrimaryKeyUnique) && !c.IsComputed)
                {
                    columnNames.AppendLine("            sb.Append(\"[" + c.NameOriginal + "], \")");
                    columnParameterNames.AppendLine("            sb.Append(\"@" + c.NameCamelStyle + ",\")");
                }
            }
            // Removes the last comma in the accumulated text, which is the one after the final
            // column, for example "[B], " becoming "[B] "; with no writable column LastIndexOf
            // returns -1 and StringBuilder.Replace throws ArgumentOutOfRangeException.
            columnNames.Replace(",", "", columnNames.ToString().LastIndexOf(","), 1);
            columnParameterNames.Replace(",", "", columnParameterNames.ToString().LastIndexOf(","), 1);

            sb.AppendLine("");
            sb.AppendLine("        Friend Shared Function Insert() As String");
                sb.AppendLine("            Dim sb As New StringBuilder() ");
                sb.AppendLine("");
                sb.AppendLine("            sb.Append(\"INSERT INTO [" + _table.OwnerOriginal + "].[" + _table.NameOriginal + "] \") ");
                sb.AppendLine("            sb.Append(\"(\") ");
                sb.Append(columnNames.ToString());
                sb.AppendLine("            sb.Append(\") \") ");
                // OUTPUT is written only for a single-column key, because it names just
                // FirstPrimaryKeyNameOriginal.
                if (_table.PrimaryKeyCount == 1)
                {
                    // T-SQL requires the OUTPUT clause between the column list and VALUES; it
                    // returns the inserted key as a one-row result.
                    sb.AppendLine("            sb.Append(\"OUTPUT inserted.[" + _table.FirstPrimaryKeyNameOriginal + "] \") ");
                }
                sb.AppendLine("            sb.Append(\"VALUES \") ");
                sb.AppendLine("            sb.Append(\"(\") ");
                sb.Append(columnParameterNames.ToString());
                sb.AppendLine("            sb.Append(\")\") ");
                sb.AppendLine("");
                sb.AppendLine("            Return sb.ToString() ");
            sb.AppendLine("        End Function ");
        }

        private void BuildUpdate(StringBuilder sb)
        {
            Functions.GetCommaDelimitedInsertOrUdateMethodParamsWithSystemType(_table, "vb");
            // The same primary-key condition used by SelectByPrimaryKey and Delete, so all three
            // address a row by the same parameters.
            string whereStatement = GetWhereStatement();
            
            StringBuilder columnNames = new StringBuilder();
            foreach (Column c in _table.Columns)
            {
                // Uses the same column filter as BuildInsert, so Insert and Update expect the same
                // set of value parameters.
                if (!(c.IsPrimaryKey && c.IsPrimaryKeyUnique) && !c.IsComputed)
                {
                    columnNames.AppendLine("            sb.Append(\"[" + c.NameOriginal + "] = @" + c.NameCamelStyle + ",\")");
                }
            }
            // Strips the comma after the final assignment, for example "[Price] = @price,"
            // becoming "[Price] = @price", so the SET list is followed cleanly by " WHERE ".
            columnNames.Replace(",", "", columnNames.ToString().LastIndexOf(","), 1);

            sb.AppendLine("");
            sb.AppendLine("        Friend Shared Function Update() As String");
                sb.AppendLine("            Dim sb As New StringBuilder() ");
                sb.AppendLine("");
                sb.AppendLine("            sb.Append(\"UPDATE [" + _table.OwnerOriginal + "].[" + _table.NameOriginal + "] \") ");
                sb.AppendLine("            sb.Append(\"SET \") ");
                sb.Append(columnNames.ToString());
                // Key columns appear only here, so key parameters must be bound for the WHERE even
                // when they are absent from the SET list.
                sb.Append(whereStatement);
                sb.AppendLine("            Return sb.ToString() ");
            sb.AppendLine("        End Function ");
        }

        private void BuildDelete(StringBuilder sb)
        {
            string whereStatement = GetWhereStatement();

            sb.AppendLine("");
            sb.AppendLine("        Friend Shared Function Delete() As String ");
                sb.AppendLine("            Dim sb As New StringBuilder() ");
                sb.AppendLine("");
                sb.AppendLine("            sb.Append(\"DELETE FROM [" + _table.OwnerOriginal + "].[" + _table.NameOriginal + "] \") ");
                sb.Append(whereStatement);
                sb.AppendLine("            Return sb.ToString() ");
            sb.AppendLine("        End Function ");
        }

        /// <summary>
        /// Emits the generated GetSelectStatement function that most other generated functions call
        /// at run time for their column list and FROM clause.
        /// </summary>
        private void BuildSelectStatement(StringBuilder sb)
        {
            string selectStatement = GetSelectStatement();

            sb.AppendLine("");
            sb.AppendLine("        Friend Shared Function GetSelectStatement() As String ");
                sb.AppendLine("            Dim sb As New StringBuilder() ");
                sb.AppendLine("");
                // The helper's lines reference sb, which resolves to the StringBuilder declared
                // inside the generated function.
                sb.AppendLine(selectStatement);
                sb.AppendLine("");
                sb.AppendLine("            Return sb.ToString() ");
            sb.AppendLine("        End Function ");
        }

        /// <summary>
        /// Returns VB lines that build "SELECT [col], ... FROM [owner].[table]", one Append per
        /// column, in the order of _table.Columns.
        /// </summary>
        private string GetSelectStatement()
        {
            StringBuilder selectStatement = new StringBuilder();
            StringBuilder columnNames = new StringBuilder();

            selectStatement.AppendLine("            sb.Append(\"SELECT \") ");

            foreach (Column c in _table.Columns)
            {
                // Adds an alias only when the database name differs from the name used in code,
                // for example NameOriginal "Unit Price" with Name "UnitPrice" gives "[Unit Price]
                // AS [UnitPrice]", so result columns always carry the code-side name.
                string @as = string.Empty;
                if (c.NameOriginal != c.Name)
                {
                    @as = " AS [" + c.Name + "]";
                }
                columnNames.AppendLine("            sb.Append(\"[" + c.NameOriginal + "]" + @as +", \") ");
            }
            // Removes the comma after the last column so the list runs directly into FROM; a table
            // with no columns would make LastIndexOf return -1 and Replace throw.
            columnNames.Replace(",", "", columnNames.ToString().LastIndexOf(","), 1);

            selectStatement.Append(columnNames.ToString());
            // Append without a newline, so the returned text does not end in a line break and the
            // caller supplies one.
            selectStatement.Append("            sb.Append(\"FROM [" + _table.OwnerOriginal + "].[" + _table.NameOriginal + "] \") ");

            return selectStatement.ToString();
        }

        /// <summary>
        /// Returns VB lines building "SELECT SUM([col]) AS [col + WordTotal], ... FROM
        /// [owner].[table]" over the money and decimal columns.
        /// </summary>
        private string GetSelectStatementForTotals()
        {
            StringBuilder selectStatement = new StringBuilder();
            StringBuilder names = new StringBuilder();
            selectStatement.AppendLine("            sb.Append(\"SELECT \")");
            foreach (Column c in _table.Columns)
            {
                if (c.IsMoneyOrDecimalField)
                {
                    // Each total is aliased with the column's code-side name plus
                    // MyConstants.WordTotal, for example Price becoming a total column named Price
                    // followed by that word.
                    names.AppendLine("            sb.Append(\"SUM([" + c.NameOriginal + "]) AS [" + c.Name + MyConstants.WordTotal + "], \")");
                }
            }

            // The trailing comma after the last SUM goes through Functions.RemoveTheVeryLastComma
            // before FROM is added.
            selectStatement.Append(Functions.RemoveTheVeryLastComma(names.ToString()));
            selectStatement.AppendLine("");
            selectStatement.AppendLine("            sb.Append(\"FROM [" + _table.OwnerOriginal + "].[" + _table.NameOriginal + "]\")");
            
            return selectStatement.ToString();
        }

        /// <summary>
        /// Returns the inner query for ROW_NUMBER paging: every column, then ROW_NUMBER() OVER
        /// (ORDER BY the sort cases) AS 'RowNum', then FROM; callers wrap it in the
        /// temporaryTableOnly expression.
        /// </summary>
        private string GetSelectSkipAndTakeStatement(Column fkColumn = null)
        {
            StringBuilder selectStatement = new StringBuilder();
            StringBuilder names = new StringBuilder();
            StringBuilder orderByStatement = new StringBuilder();

            selectStatement.AppendLine("            sb.Append(\"SELECT \")");
            foreach (Column c in _table.Columns)
            {
                string @as = string.Empty;
                if (c.NameOriginal != c.Name)
                {
                    @as = " AS [" + c.Name + "]";
                }
                names.AppendLine("            sb.Append(\"[" + c.NameOriginal + "]" + @as + ", \")");
            }
            // Placed after the last column, whose comma is kept because ROW_NUMBER follows it as
            // another select item.
            names.AppendLine("            sb.Append(\"ROW_NUMBER() OVER \")");
            
            selectStatement.Append(names.ToString());
            selectStatement.AppendLine("            sb.Append(\"(\")");
            selectStatement.AppendLine("            sb.Append(\"ORDER BY \")");
            // Binary and spatial columns are left out of sorting, so @sortByExpression naming one
            // of them matches no CASE.
            foreach (Column c in _table.Columns)
            {
                if (!c.IsBinaryOrSpatialDataType) 
                {
                    // Two CASE expressions per column, one ascending and one DESC; only the one
                    // whose text equals @sortByExpression, for example 'Price desc', yields
                    // values, and the rest are NULL for every row and so do not change the order.
                    orderByStatement.AppendLine("\t        sb.Append(\"CASE WHEN @sortByExpression = '" + c.Name + "' THEN [" + c.NameOriginal + "] END, \")");
                    orderByStatement.AppendLine("\t        sb.Append(\"CASE WHEN @sortByExpression = '" + c.Name + " desc' THEN [" + c.NameOriginal + "] END DESC, \")");
                    orderByStatement.AppendLine("");
                }
            }
            selectStatement.Append(Functions.RemoveTheVeryLastComma(orderByStatement.ToString()));
            selectStatement.AppendLine("");
            // Closes the OVER clause and names the row number column that the outer BETWEEN filter
            // reads.
            selectStatement.AppendLine("            sb.Append(\") AS 'RowNum' \")");
            selectStatement.AppendLine("            sb.Append(\"FROM [" + _table.OwnerOriginal + "].[" + _table.NameOriginal + "] \")");

            return selectStatement.ToString();
        }

        /// <summary>
        /// Returns SELECT columns, FROM, an optional foreign-key WHERE and the CASE-based ORDER BY,
        /// ready to be followed by OFFSET and FETCH.
        /// </summary>
        private string GetSelectSkipAndTakeStatementForSQL2012OrHigher(Column fkColumn = null)
        {
            StringBuilder selectStatement = new StringBuilder();
            StringBuilder names = new StringBuilder();
            StringBuilder orderByStatement = new StringBuilder();

            selectStatement.AppendLine("            sb.Append(\"SELECT \")");
            foreach (Column c in _table.Columns)
            {
                string @as = string.Empty;
                if (c.NameOriginal != c.Name)
                {
                    @as = " AS [" + c.Name + "]";
                }
                names.AppendLine("            sb.Append(\"[" + c.NameOriginal + "]" + @as + ", \")");
            }

            // The trailing comma is removed here because, unlike the ROW_NUMBER form, no further
            // select item follows the last column.
            selectStatement.Append(Functions.RemoveTheVeryLastComma(names.ToString()));
            selectStatement.AppendLine("");
            selectStatement.AppendLine("            sb.Append(\"FROM [" + _table.OwnerOriginal + "].[" + _table.NameOriginal + "] \")");
            // When a foreign-key column is passed, its WHERE goes before ORDER BY as T-SQL
            // requires; the plain SelectSkipAndTake call passes none.
            if (fkColumn != null)
            {
                selectStatement.AppendLine("            sb.Append(\"WHERE [" + fkColumn.NameOriginal + "] = @" + fkColumn.NameCamelStyle + " \")");
            }
            // OFFSET/FETCH requires an ORDER BY, which this always emits even when
            // @sortByExpression matches no column.
            selectStatement.AppendLine("            sb.Append(\"ORDER BY \")");
            foreach (Column c in _table.Columns)
            {
                if (!c.IsBinaryOrSpatialDataType) 
                {
                    orderByStatement.AppendLine("\t        sb.Append(\"CASE WHEN @sortByExpression = '" + c.Name + "' THEN [" + c.NameOriginal + "] END, \")");
                    orderByStatement.AppendLine("\t        sb.Append(\"CASE WHEN @sortByExpression = '" + c.Name + " desc' THEN [" + c.NameOriginal + "] END DESC, \")");
                    orderByStatement.AppendLine("");
                }
            }
            selectStatement.Append(Functions.RemoveTheVeryLastComma(orderByStatement.ToString()));
            selectStatement.AppendLine("");

            return selectStatement.ToString();
        }

        private string GetWhereStatement() 
        {
            int count = 0;
            StringBuilder sb = new StringBuilder();
            StringBuilder whereClause = new StringBuilder();
            // count tells the loop whether an AND is needed, so none precedes the first key
            // column.
            foreach(Column c in _table.PrimaryKeyColumns) {
                // AppendLine("") ends the previous Append line, which was written without a
                // newline, before the AND line starts.
                if (count > 0)
		        {
                    whereClause.AppendLine("");
			        whereClause.AppendLine("            sb.Append(\" AND \") ");
		        }
                whereClause.Append("            sb.Append(\"[" + c.NameOriginal + "] = @" + c.NameCamelStyle + " \") ");
                count++;
            }
            // With no primary-key columns the result is " WHERE " followed by nothing, so every
            // caller depends on the table having a key.
            sb.AppendLine("            sb.Append(\" WHERE \") ");
            sb.AppendLine(whereClause.ToString());
            sb.AppendLine("");
            
            return sb.ToString();
        }

        /// <summary>
        /// Returns the " WHERE " line and one optional filter per searchable column, shared by
        /// GetRecordCountDynamicWhere and SelectSkipAndTakeDynamicWhere so both apply the same
        /// conditions.
        /// </summary>
        private string GetWhereParameterStatementForDynamicWhere()
        {
            StringBuilder whereStatement = new StringBuilder();
            whereStatement.AppendLine("");
            whereStatement.AppendLine("            sb.Append(\" WHERE \")");
            foreach (Column c in _table.Columns)
            {
                if (!c.IsBinaryOrSpatialDataType) 
                {
                    // Same rule as in BuildSelectAllDynamicWhere: "String" columns match on
                    // substrings with LIKE, others by equality, and a null parameter switches that
                    // filter off.
                    if(Functions.GetFieldType(c) == "String")
	                {
                        whereStatement.AppendLine("            sb.Append(\"([" + c.NameOriginal + "] LIKE '%' + @" + c.NameCamelStyle + " + '%' OR @" + c.NameCamelStyle + " IS NULL) AND \")");
                    }
                    else
                    {
                        whereStatement.AppendLine("            sb.Append(\"([" + c.NameOriginal + "] = @" + c.NameCamelStyle + " OR @" + c.NameCamelStyle + " IS NULL) AND \")");
                    }
                }
            }

            // Each condition ends in AND, so the text goes through Functions.RemoveLastAnd before
            // being returned.
            return Functions.RemoveLastAnd(whereStatement.ToString());
        }

        /// <summary>
        /// Returns "ORDER BY" followed by the ascending and DESC CASE pair for each sortable
        /// column, the same sort rules used by both paging helpers.
        /// </summary>
        private string GetOrderByCaseWhenStatement()
        {
            StringBuilder whereStatement = new StringBuilder();
            StringBuilder orderByStatement = new StringBuilder();
            whereStatement.AppendLine("            sb.Append(\"ORDER BY \")");
            foreach (Column c in _table.Columns)
            {
                if (!c.IsBinaryOrSpatialDataType) 
                {
                    // Only the CASE whose label equals @sortByExpression produces values; the word
                    // desc after the column name, as in 'Name desc', selects the descending case.
                    orderByStatement.AppendLine("\t        sb.Append(\"CASE WHEN @sortByExpression = '" + c.Name + "' THEN [" + c.NameOriginal + "] END, \")");
                    orderByStatement.AppendLine("\t        sb.Append(\"CASE WHEN @sortByExpression = '" + c.Name + " desc' THEN [" + c.NameOriginal + "] END DESC, \")");
                    orderByStatement.AppendLine("");
                }
            }
            // The trailing comma after the final CASE goes through
            // Functions.RemoveTheVeryLastComma.
            whereStatement.Append(Functions.RemoveTheVeryLastComma(orderByStatement.ToString()));

            return whereStatement.ToString();
        }

        /// <summary>
        /// Returns the SELECT list of every column, aliased as in GetSelectStatement, ending with
        /// "ROW_NUMBER() OVER " and with no FROM, so the caller can insert the ORDER BY before the
        /// table name.
        /// </summary>
        private string GetSelectNoFromWithRowNumberStatement()
        {
            StringBuilder names = new StringBuilder();
            names.AppendLine("            sb.Append(\"SELECT \")");
            foreach (Column c in _table.Columns)
            {
                string @as = string.Empty;
                if (c.NameOriginal != c.Name)
                {
                    @as = " AS [" + c.Name + "]";
                }
                names.AppendLine("            sb.Append(\"[" + c.NameOriginal + "]" + @as + ", \")");
            }
            // The comma after the last column stays because ROW_NUMBER follows as one more select
            // item; the caller must add the parenthesised ORDER BY and the RowNum alias after it.
            names.AppendLine("            sb.Append(\"ROW_NUMBER() OVER \")");

            return names.ToString();
        }

    }
}
