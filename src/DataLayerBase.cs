/*
 * Emits a C# data layer class for one table or view, which the business object layer calls for
 * counts, reads, paging, totals and writes. Every emitted query opens a fresh Entity Framework
 * context and maps entities to business objects. The constructor stores its settings, derives the
 * context, entity and set names, and calls Generate, which overwrites the target file each run.
 * WriteMethods decides which generators run from the object kind and the table's shape. Most
 * generators wrap their body in WriteUsingContext, and the query methods route through
 * AddSearchParamsShared, SelectShared and the entity-to-object mapper, which are emitted at the
 * end.
 */
using System.Data;
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes the regenerated data layer base class for one table or view: the methods the
    /// business object base calls (the same names and arguments as the classic data layer), with
    /// Entity Framework Core queries through the context that EfDbContext writes and the entity
    /// class that EfBusinessObject writes. Entities are copied to and from business objects.
    /// </summary>
    internal class DataLayerBase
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
        private ApplicationVersion _appVersion;
        private string _databaseName;
        private DotNetType _dotNetType;

        // Generated-code names used by every method: the context class (named after the database,
        // as EfDbContext names it), the entity type in the EF namespace, and the context's set.
        private string _context;
        private string _entity;
        /// <summary>
        /// Inside each emitted body the context variable is always named context, so any body using
        /// this set name has to be wrapped by WriteUsingContext.
        /// </summary>
        private string _dbSet;

        internal DataLayerBase(Table table, Tables selectedTables, DataTable referencedTables, string nameSpace, string path,
            bool isUseStoredProcedure, int spPrefixSuffixIndex, string storedProcPrefix, string storedProcSuffix,
            DatabaseObjectToGenerateFrom generateFrom, ApplicationVersion appVersion, string databaseName, DotNetType dotNetType)
        {
            _table = table;
            _selectedTables = selectedTables;
            _referencedTables = referencedTables;
            _nameSpace = nameSpace;
            // The API directory comes without a trailing separator.
            _directory = path + MyConstants.DirectoryBackSlash + MyConstants.DirectoryDataLayerBase;
            _isUseStoredProcedure = isUseStoredProcedure;
            _spPrefixSuffixIndex = spPrefixSuffixIndex;
            _storedProcPrefix = storedProcPrefix;
            _storedProcSuffix = storedProcSuffix;
            _generateFrom = generateFrom;
            _appVersion = appVersion;
            _databaseName = databaseName;
            _dotNetType = dotNetType;

            // The business object and the entity share the table's name, so the entity is always
            // written with its EF namespace in front.
            _context = "EF." + _databaseName + "Context";
            _entity = "EF." + _table.Name;
            // The emitted code reads the set through a context property named after the table,
            // e.g. context.Orders for a table named Orders.
            _dbSet = "context." + _table.Name;

            // Generate reads every field assigned above, including the three derived names, so it
            // must be the last step of construction.
            Generate();
        }

        private void Generate()
        {
            // StreamWriter opened with only a path replaces an existing file, so this base class
            // is regenerated on every run, unlike the derived data layer class.
            using (StreamWriter sw = new StreamWriter(_directory + _table.Name + MyConstants.WordDataLayerBase + _fileExtension))
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("using System;");
                sb.AppendLine("using System.Collections.Generic;");
                sb.AppendLine("using System.Linq;");
                sb.AppendLine("using " + _nameSpace + "." + MyConstants.WordBusinessObject + ";");
                sb.AppendLine("");
                sb.AppendLine("namespace " + _nameSpace + "." + MyConstants.WordDataLayer + ".Base");
                sb.AppendLine("{");
                sb.AppendLine("     /// <summary>");
                sb.AppendLine("     /// Base class for " + _table.Name + MyConstants.WordDataLayer + ".  Do not make changes to this class,");
                sb.AppendLine("     /// instead, put additional code in the " + _table.Name + MyConstants.WordDataLayer + " class");
                sb.AppendLine("     /// </summary>");
                sb.AppendLine("     public class " + _table.Name + MyConstants.WordDataLayerBase);
                sb.AppendLine("     {");

                // The constructor is written first and the methods after it, all between the class
                // braces opened above and closed below.
                WriteConstructor(sb);
                WriteMethods(sb);

                sb.AppendLine("     }");
                sb.AppendLine("}");

                sw.Write(sb.ToString());
            }
        }

        private void WriteConstructor(StringBuilder sb)
        {
            sb.AppendLine("         // constructor");
            sb.AppendLine("         public " + _table.Name + MyConstants.WordDataLayerBase + "()");
            sb.AppendLine("         {");
            sb.AppendLine("         }");
        }

        /// <summary>
        /// Views get only the count and paging methods; tables made only of key columns get no
        /// SelectByPrimaryKey, Update or drop-down data.
        /// </summary>
        private void WriteMethods(StringBuilder sb)
        {
            // Any value other than Tables takes this branch. No search method is written here, so
            // nothing emitted in this branch may call AddSearchParamsShared.
            if (_generateFrom != DatabaseObjectToGenerateFrom.Tables)
            {
                WriteGetRecordCountMethod(sb);
                WriteSelectSkipAndTakeMethod(sb);
            }
            else
            {
                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                {
                    WriteSelectByPrimaryKeyMethod(sb);
                }

                WriteGetRecordCountMethod(sb);
                WriteGetRecordByCountMethods(sb);
                WriteGetRecordCountDynamicWhere(sb);
                WriteSelectSkipAndTakeMethod(sb);
                WriteSelectSkipAndTakeByMethods(sb);
                WriteSelectSkipAndTakeDynamicWhereMethod(sb);

                // Only then is there any column for SelectTotals to sum.
                if (_table.IsContainsMoneyOrDecimalField)
                {
                    WriteSelectTotalsMethod(sb);
                }

                WriteSelectAllMethod(sb);
                WriteSelectAllDynamicWhereMethod(sb);
                WriteCollectionByMethods(sb);

                // The drop-down reader keys on FirstPrimaryKeyName alone, so tables with composite
                // keys are left out.
                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly && _table.PrimaryKeyCount == 1)
                {
                    WriteSelectDropDownListData(sb);
                }

                // Insert is written for every table, key-only ones included, while Update is not;
                // InsertUpdate, which both of them call, is always written.
                WriteInsertMethod(sb);

                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                {
                    WriteUpdateMethod(sb);
                }

                WriteInsertUpdateMethod(sb);
                WriteDeleteMethod(sb);
                WriteAddSearchParamsSharedMethod(sb);
            }

            // These two helpers are written for views as well, because the view's count and paging
            // methods call SelectShared, which maps each row through the entity-to-object method.
            WriteSelectSharedMethod(sb);
            WriteCreateFromEntitySharedMethod(sb);
        }

        /// <summary>
        /// The condition that finds one record by its primary key(s), comparing each key with the
        /// key parameter GetCommaDelimitedPrimaryKeysAndType declares, or with the key property of
        /// the object named by valuePrefix, e.g. e.OrderId == orderId &amp;&amp; e.LineNumber == lineNumber.
        /// </summary>
        private string GetPrimaryKeyCondition(string valuePrefix)
        {
            StringBuilder condition = new StringBuilder();
            // Keys are joined with && in PrimaryKeyColumns order; with a single key there is no
            // separator, e.g. e.Id == id.
            foreach (Column col in _table.PrimaryKeyColumns)
            {
                if (condition.Length > 0)
                {
                    condition.Append(" && ");
                }

                // With null, the right side is the camel-case key name passed through
                // GetNoneKeywordVariableName. That name must equal the one in the emitted
                // parameter list for the lambda to compile.
                if (valuePrefix == null)
                {
                    condition.Append("e." + col.Name + " == " + Functions.GetNoneKeywordVariableName(col.NameCamelStyle, Language.CSharp));
                }
                else
                {
                    // The prefix must carry its own dot; InsertUpdate passes the object name plus
                    // ".", giving e.g. e.OrderId == order.OrderId.
                    condition.Append("e." + col.Name + " == " + valuePrefix + col.Name);
                }
            }

            return condition.ToString();
        }

        /// <summary>
        /// Opens the context around the given body lines, which may use "context".
        /// </summary>
        private void WriteUsingContext(StringBuilder sb, string body)
        {
            // Each emitted method creates and disposes its own context, so no tracked entities are
            // shared between calls to the generated methods.
            sb.AppendLine("             using (var context = new " + _context + "())");
            sb.AppendLine("             {");
            // Append rather than AppendLine, because every body built here already ends with a
            // newline from its own AppendLine calls.
            sb.Append(body);
            sb.AppendLine("             }");
        }

        /// <summary>
        /// A body that only returns the given expression.
        /// </summary>
        private void WriteUsingContextReturn(StringBuilder sb, string expression)
        {
            StringBuilder body = new StringBuilder();
            // The return sits inside the using block, so the query runs and its results are
            // materialized before the context is disposed.
            body.AppendLine("                 return " + expression + ";");
            WriteUsingContext(sb, body.ToString());
        }

        private void WriteSelectByPrimaryKeyMethod(StringBuilder sb)
        {
            StringBuilder body = new StringBuilder();
            // FirstOrDefault yields null when no row matches. The emitted check below then returns
            // null instead of passing null to the mapper.
            body.AppendLine("                 " + _entity + " entity = " + _dbSet + ".FirstOrDefault(e => " + GetPrimaryKeyCondition(null) + ");");
            body.AppendLine("");
            body.AppendLine("                 if (entity == null)");
            body.AppendLine("                 {");
            body.AppendLine("                     return null;");
            body.AppendLine("                 }");
            body.AppendLine("");
            body.AppendLine("                 return Create" + _table.Name + "FromEntityShared(entity);");

            sb.AppendLine("");
            sb.AppendLine("         /// <summary>");
            sb.AppendLine("         /// Selects a record by primary key(s)");
            sb.AppendLine("         /// </summary>");
            // The parameter names emitted here must match the identifiers in the condition above,
            // since the lambda captures these parameters.
            sb.AppendLine("         internal static " + _table.Name + " SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, Language.CSharp) + ")");
            sb.AppendLine("         {");
            WriteUsingContext(sb, body.ToString());
            sb.AppendLine("         }");
        }

        private void WriteGetRecordCountMethod(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         /// <summary>");
            sb.AppendLine("         /// Gets the total number of records in the " + _table.Name + " table");
            sb.AppendLine("         /// </summary>");
            sb.AppendLine("         internal static int GetRecordCount()");
            sb.AppendLine("         {");
            // Count on the set runs as a single counting query, so no rows are loaded into memory.
            WriteUsingContextReturn(sb, _dbSet + ".Count()");
            sb.AppendLine("         }");
        }

        private void WriteGetRecordByCountMethods(StringBuilder sb)
        {
            // One method is written per foreign key column, in column order; a table with no
            // foreign keys gets none.
            foreach (Column col in _table.Columns)
            {
                if (col.IsForeignKey)
                {
                    sb.AppendLine("");
                    sb.AppendLine("         /// <summary>");
                    sb.AppendLine("         /// Gets the total number of records in the " + _table.Name + " table by " + col.Name);
                    sb.AppendLine("         /// </summary>");
                    // The parameter takes the column's own type and camel name, e.g.
                    // GetRecordCountByCustomerId for a CustomerId column, so the lambda compares
                    // values of the same type.
                    sb.AppendLine("         internal static int GetRecordCountBy" + col.Name + "(" + col.SystemType + " " + col.NameCamelStyle + ")");
                    sb.AppendLine("         {");
                    WriteUsingContextReturn(sb, _dbSet + ".Count(e => e." + col.Name + " == " + col.NameCamelStyle + ")");
                    sb.AppendLine("         }");
                }
            }
        }

        private void WriteGetRecordCountDynamicWhere(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         /// <summary>");
            sb.AppendLine("         /// Gets the total number of records in the " + _table.Name + " table based on search parameters");
            sb.AppendLine("         /// </summary>");
            sb.AppendLine("         internal static int GetRecordCountDynamicWhere(" + Functions.GetCommaDelimitedParamsForSearchMethod(_table, Language.CSharp) + ")");
            sb.AppendLine("         {");
            // The same filter helper as the dynamic-where selects runs before Count. Given the
            // same search values, the count therefore matches the rows those methods page through.
            WriteUsingContextReturn(sb, "AddSearchParamsShared(" + _dbSet + ", " + Functions.GetCommaDelimitedParamsForPassingToSearchMethod(_table) + ").Count()");
            sb.AppendLine("         }");
        }

        private void WriteSelectSkipAndTakeMethod(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         /// <summary>");
            sb.AppendLine("         /// Selects " + _table.Name + " records sorted by the sortByExpression and returns records from the startRowIndex with rows (# of records)");
            sb.AppendLine("         /// </summary>");
            sb.AppendLine("         internal static List<" + _table.Name + "> SelectSkipAndTake(string sortByExpression, int startRowIndex, int rows)");
            sb.AppendLine("         {");
            // All three paging arguments are passed on. An empty or null sortByExpression
            // therefore returns the whole set unpaged, even when startRowIndex and rows are set.
            WriteUsingContextReturn(sb, "SelectShared(" + _dbSet + ", sortByExpression, startRowIndex, rows)");
            sb.AppendLine("         }");
        }

        private void WriteSelectSkipAndTakeByMethods(StringBuilder sb)
        {
            foreach (Column col in _table.Columns)
            {
                if (col.IsForeignKey)
                {
                    sb.AppendLine("");
                    sb.AppendLine("         /// <summary>");
                    sb.AppendLine("         /// Selects records by " + col.Name + " as a collection (List) of " + _table.Name + " sorted by the sortByExpression and returns the rows (# of records) starting from the startRowIndex");
                    sb.AppendLine("         /// </summary>");
                    // The foreign key value is the last parameter, after the sort and paging
                    // arguments.
                    sb.AppendLine("         internal static List<" + _table.Name + "> SelectSkipAndTakeBy" + col.Name + "(string sortByExpression, int startRowIndex, int rows, " + col.SystemType + " " + col.NameCamelStyle + ")");
                    sb.AppendLine("         {");
                    // The Where runs before SelectShared, so paging applies only to matching rows;
                    // e.g. startRowIndex 11 with rows 10 returns rows 11 to 20 of that key's
                    // records.
                    WriteUsingContextReturn(sb, "SelectShared(" + _dbSet + ".Where(e => e." + col.Name + " == " + col.NameCamelStyle + "), sortByExpression, startRowIndex, rows)");
                    sb.AppendLine("         }");
                }
            }
        }

        private void WriteSelectSkipAndTakeDynamicWhereMethod(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         /// <summary>");
            sb.AppendLine("         /// Selects " + _table.Name + " records sorted by the sortByExpression and returns records from the startRowIndex with rows (# of records) based on search parameters");
            sb.AppendLine("         /// </summary>");
            sb.AppendLine("         internal static List<" + _table.Name + "> SelectSkipAndTakeDynamicWhere(" + Functions.GetCommaDelimitedParamsForSearchMethod(_table, Language.CSharp) + ", string sortByExpression, int startRowIndex, int rows)");
            sb.AppendLine("         {");
            // Search filters are applied first, and sorting and paging afterwards, so the page is
            // cut from the filtered results.
            WriteUsingContextReturn(sb, "SelectShared(AddSearchParamsShared(" + _dbSet + ", " + Functions.GetCommaDelimitedParamsForPassingToSearchMethod(_table) + "), sortByExpression, startRowIndex, rows)");
            sb.AppendLine("         }");
        }

        /// <summary>
        /// Sums each money or decimal column into its Total property; an empty table gives 0.
        /// </summary>
        private void WriteSelectTotalsMethod(StringBuilder sb)
        {
            StringBuilder body = new StringBuilder();
            // Only the total properties are set, so every other property of the returned object
            // keeps its default value.
            body.AppendLine("                 " + _table.Name + " " + _table.VariableObjName + " = new " + _table.Name + "();");
            foreach (Column col in _table.Columns)
            {
                if (col.IsMoneyOrDecimalField)
                {
                    // Casting to the nullable type lets Sum give null for an empty set instead of
                    // failing, and ?? 0 then turns that into zero. For example, a Price column
                    // fills the object's Price total property.
                    body.AppendLine("                 " + _table.VariableObjName + "." + col.Name + MyConstants.WordTotal + " = " + _dbSet + ".Sum(e => (" + col.SystemType + "?)e." + col.Name + ") ?? 0;");
                }
            }
            body.AppendLine("                 return " + _table.VariableObjName + ";");

            sb.AppendLine("");
            sb.AppendLine("         /// <summary>");
            sb.AppendLine("         /// Gets the grand total or sum of fields with a money or decimal data type");
            sb.AppendLine("         /// </summary>");
            sb.AppendLine("         internal static " + _table.Name + " SelectTotals()");
            sb.AppendLine("         {");
            WriteUsingContext(sb, body.ToString());
            sb.AppendLine("         }");
        }

        private void WriteSelectAllMethod(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         /// <summary>");
            sb.AppendLine("         /// Selects all " + _table.Name);
            sb.AppendLine("         /// </summary>");
            sb.AppendLine("         internal static List<" + _table.Name + "> SelectAll()");
            sb.AppendLine("         {");
            // SelectShared is called without sort or paging values, so its defaults leave the
            // query unordered and return every row.
            WriteUsingContextReturn(sb, "SelectShared(" + _dbSet + ")");
            sb.AppendLine("         }");
        }

        private void WriteSelectAllDynamicWhereMethod(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         /// <summary>");
            sb.AppendLine("         /// Selects records based on the passed filters as a collection (List) of " + _table.Name + ".");
            sb.AppendLine("         /// </summary>");
            sb.AppendLine("         internal static List<" + _table.Name + "> SelectAllDynamicWhere(" + Functions.GetCommaDelimitedParamsForSearchMethod(_table, Language.CSharp) + ")");
            sb.AppendLine("         {");
            // With no sort or paging values, this returns every row that passes the search
            // filters.
            WriteUsingContextReturn(sb, "SelectShared(AddSearchParamsShared(" + _dbSet + ", " + Functions.GetCommaDelimitedParamsForPassingToSearchMethod(_table) + "))");
            sb.AppendLine("         }");
        }

        /// <summary>
        /// The parameter takes the referenced column's name and type, and filters this table's
        /// foreign key column.
        /// </summary>
        private void WriteCollectionByMethods(StringBuilder sb)
        {
            foreach (Column col in _table.Columns)
            {
                if (col.IsForeignKey)
                {
                    sb.AppendLine("");
                    sb.AppendLine("         /// <summary>");
                    sb.AppendLine("         /// Selects all " + _table.Name + " by " + col.ForeignKeyTableName + ", related to column " + col.Name);
                    sb.AppendLine("         /// </summary>");
                    // The method name uses this table's foreign key column, while the parameter
                    // comes from the referenced column, e.g. SelectOrderCollectionByCustomerId
                    // taking customerId as the referenced key's type.
                    sb.AppendLine("         internal static List<" + _table.Name + "> Select" + _table.Name + "CollectionBy" + col.Name + "(" + col.ForeignKeySystemType + " " + col.ForeignKeyColumnNameCamelStyle + ")");
                    sb.AppendLine("         {");
                    WriteUsingContextReturn(sb, "SelectShared(" + _dbSet + ".Where(e => e." + col.Name + " == " + col.ForeignKeyColumnNameCamelStyle + "))");
                    sb.AppendLine("         }");
                }
            }
        }

        /// <summary>
        /// Fills only the primary key and the text field, sorted by the text field.
        /// </summary>
        private void WriteSelectDropDownListData(StringBuilder sb)
        {
            // A table whose text field is its key selects that column once.
            bool isTextFieldTheKey = _table.DataTextField == _table.FirstPrimaryKeyName;
            // With key Id and text field Name this projects new { e.Id, e.Name }. When the text
            // field is Id itself, it projects just new { e.Id }, since an anonymous type cannot
            // declare the same member twice.
            string fields = "e." + _table.FirstPrimaryKeyName;
            if (!isTextFieldTheKey)
            {
                fields += ", e." + _table.DataTextField;
            }

            StringBuilder body = new StringBuilder();
            // The sort runs before the projection, so the database orders by the text field and
            // sends back only the projected columns.
            body.AppendLine("                 foreach (var entity in " + _dbSet + ".OrderBy(e => e." + _table.DataTextField + ").Select(e => new { " + fields + " }))");
            body.AppendLine("                 {");
            body.AppendLine("                     " + _table.Name + " " + _table.VariableObjName + " = new " + _table.Name + "();");
            body.AppendLine("                     " + _table.VariableObjName + "." + _table.FirstPrimaryKeyName + " = entity." + _table.FirstPrimaryKeyName + ";");
            if (!isTextFieldTheKey)
            {
                body.AppendLine("                     " + _table.VariableObjName + "." + _table.DataTextField + " = entity." + _table.DataTextField + ";");
            }
            body.AppendLine("                     " + _table.VariableObjCollectionName + ".Add(" + _table.VariableObjName + ");");
            body.AppendLine("                 }");

            sb.AppendLine("");
            sb.AppendLine("         /// <summary>");
            sb.AppendLine("         /// Selects " + _table.FirstPrimaryKeyName + " and " + _table.DataTextField + " columns for use with a DropDownList web control");
            sb.AppendLine("         /// </summary>");
            sb.AppendLine("         internal static List<" + _table.Name + "> Select" + _table.Name + MyConstants.WordDropDownListData + "()");
            sb.AppendLine("         {");
            // The list is declared outside the using block so it can be returned after the context
            // is disposed; the foreach fills it while the context is still open.
            sb.AppendLine("             List<" + _table.Name + "> " + _table.VariableObjCollectionName + " = new List<" + _table.Name + ">();");
            sb.AppendLine("");
            WriteUsingContext(sb, body.ToString());
            sb.AppendLine("");
            sb.AppendLine("             return " + _table.VariableObjCollectionName + ";");
            sb.AppendLine("         }");
        }

        /// <summary>
        /// An empty return type from the helper makes Insert void; otherwise it returns the key
        /// InsertUpdate gives back.
        /// </summary>
        private void WriteInsertMethod(StringBuilder sb)
        {
            // InsertUpdate uses this same helper for its return type, so the two signatures agree.
            string returnType = Functions.GetInsertMethodReturnType(_table, Language.CSharp);

            sb.AppendLine("");
            sb.AppendLine("         /// <summary>");
            sb.AppendLine("         /// Inserts a record");
            sb.AppendLine("         /// </summary>");
            if (string.IsNullOrEmpty(returnType))
            {
                sb.AppendLine("         internal static void Insert(" + _table.Name + " " + _table.VariableObjName + ")");
                sb.AppendLine("         {");
                // false selects the insert path in InsertUpdate.
                sb.AppendLine("             InsertUpdate(" + _table.VariableObjName + ", false);");
            }
            else
            {
                sb.AppendLine("         internal static " + returnType + " Insert(" + _table.Name + " " + _table.VariableObjName + ")");
                sb.AppendLine("         {");
                sb.AppendLine("             return InsertUpdate(" + _table.VariableObjName + ", false);");
            }
            sb.AppendLine("         }");
        }

        private void WriteUpdateMethod(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         /// <summary>");
            sb.AppendLine("         /// Updates a record");
            sb.AppendLine("         /// </summary>");
            sb.AppendLine("         internal static void Update(" + _table.Name + " " + _table.VariableObjName + ")");
            sb.AppendLine("         {");
            // true selects the update path; no value is returned, so Update stays void even when
            // InsertUpdate returns a key.
            sb.AppendLine("             InsertUpdate(" + _table.VariableObjName + ", true);");
            sb.AppendLine("         }");
        }

        /// <summary>
        /// An update loads the record by its key(s); an insert sets the keys the database does not
        /// fill (identity and newid keys are left to it). Either way only the columns a user can
        /// write are copied: identity, computed, newid and getdate columns are left to the
        /// database, as the context maps them.
        /// </summary>
        private void WriteInsertUpdateMethod(StringBuilder sb)
        {
            string returnType = Functions.GetInsertMethodReturnType(_table, Language.CSharp);
            // For a key named OrderId, the local variable is newlyCreatedOrderId.
            string returnVar = "newlyCreated" + _table.FirstPrimaryKeyName;
            string obj = _table.VariableObjName;

            sb.AppendLine("");
            if (string.IsNullOrEmpty(returnType))
            {
                sb.AppendLine("         private static void InsertUpdate(" + _table.Name + " " + obj + ", bool isUpdate)");
            }
            else
            {
                sb.AppendLine("         private static " + returnType + " InsertUpdate(" + _table.Name + " " + obj + ", bool isUpdate)");
            }
            sb.AppendLine("         {");

            // An update returns the key the object already has.
            if (!string.IsNullOrEmpty(returnType))
            {
                // The variable starts with the object's key and is reassigned after SaveChanges,
                // so an insert returns the key as stored.
                sb.AppendLine("             " + _table.FirstPrimaryKeySystemType + " " + returnVar + " = " + obj + "." + _table.FirstPrimaryKeyName + ";");
                sb.AppendLine("");
            }

            StringBuilder body = new StringBuilder();
            body.AppendLine("                 " + _entity + " entity;");
            body.AppendLine("");
            body.AppendLine("                 if (isUpdate)");
            body.AppendLine("                 {");
            // First, unlike FirstOrDefault, throws when no record has the key. An update of a
            // missing record therefore fails with an exception instead of turning into an insert.
            body.AppendLine("                     entity = " + _dbSet + ".First(e => " + GetPrimaryKeyCondition(obj + ".") + ");");
            body.AppendLine("                 }");
            body.AppendLine("                 else");
            body.AppendLine("                 {");
            body.AppendLine("                     entity = new " + _entity + "();");
            // Key columns are assigned only on insert; an update keeps the keys it used to find
            // the record.
            foreach (Column col in _table.PrimaryKeyColumns)
            {
                if (!col.IsIdentity && !col.IsUniqueIdWithNewId)
                {
                    body.AppendLine("                     entity." + col.Name + " = " + obj + "." + col.Name + ";");
                }
            }
            // Add begins tracking the entity as new, so the column values copied below become part
            // of the insert that SaveChanges sends.
            body.AppendLine("                     " + _dbSet + ".Add(entity);");
            body.AppendLine("                 }");
            body.AppendLine("");

            foreach (Column col in _table.Columns)
            {
                // Primary keys are excluded here because the insert branch has already set them,
                // and an update must not change them.
                if (!col.IsPrimaryKey && !col.IsIdentity && !col.IsComputed && !col.IsUniqueIdWithNewId && !col.IsDateWithGetDate)
                {
                    body.AppendLine("                 entity." + col.Name + " = " + obj + "." + col.Name + ";");
                }
            }

            body.AppendLine("");
            // One SaveChanges serves both paths: it sends an update of the changed columns, or an
            // insert of the new entity.
            body.AppendLine("                 context.SaveChanges();");
            if (!string.IsNullOrEmpty(returnType))
            {
                // This line runs after SaveChanges, when EF Core has copied any database-generated
                // key, such as an identity value, back into the entity.
                body.AppendLine("                 " + returnVar + " = entity." + _table.FirstPrimaryKeyName + ";");
            }

            WriteUsingContext(sb, body.ToString());

            if (!string.IsNullOrEmpty(returnType))
            {
                sb.AppendLine("");
                // The return comes after the using block, once the context has been disposed.
                sb.AppendLine("             return " + returnVar + ";");
            }
            sb.AppendLine("         }");
        }

        private void WriteDeleteMethod(StringBuilder sb)
        {
            StringBuilder body = new StringBuilder();
            // A missing key is not an error: when nothing matches, nothing is removed and
            // SaveChanges is not called.
            body.AppendLine("                 " + _entity + " entity = " + _dbSet + ".FirstOrDefault(e => " + GetPrimaryKeyCondition(null) + ");");
            body.AppendLine("");
            body.AppendLine("                 if (entity != null)");
            body.AppendLine("                 {");
            body.AppendLine("                     " + _dbSet + ".Remove(entity);");
            body.AppendLine("                     context.SaveChanges();");
            body.AppendLine("                 }");

            sb.AppendLine("");
            sb.AppendLine("         /// <summary>");
            sb.AppendLine("         /// Deletes a record based on primary key(s)");
            sb.AppendLine("         /// </summary>");
            // This uses the same key parameter list as SelectByPrimaryKey, so both methods are
            // called with the same key arguments.
            sb.AppendLine("         internal static void Delete(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, Language.CSharp) + ")");
            sb.AppendLine("         {");
            WriteUsingContext(sb, body.ToString());
            sb.AppendLine("         }");
        }

        /// <summary>
        /// Adds a filter for each search value given: strings match anywhere in the column (an
        /// empty string is no filter), other types match exactly (null is no filter). Binary and
        /// spatial columns cannot be searched.
        /// </summary>
        private void WriteAddSearchParamsSharedMethod(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         /// <summary>");
            sb.AppendLine("         /// Adds the search parameters to the query");
            sb.AppendLine("         /// </summary>");
            // The query comes first, followed by the search parameters in the order the
            // search-parameter helper lists them. The passing helper the callers use must produce
            // values in that same order.
            sb.AppendLine("         private static IQueryable<" + _entity + "> AddSearchParamsShared(IQueryable<" + _entity + "> query, " + Functions.GetCommaDelimitedParamsForSearchMethod(_table, Language.CSharp) + ")");
            sb.AppendLine("         {");

            foreach (Column col in _table.Columns)
            {
                if (!col.IsBinaryOrSpatialDataType)
                {
                    // ToLower lets a system type of either "string" or "String" take the substring
                    // branch.
                    if (col.SystemType.ToLower() == "string")
                    {
                        sb.AppendLine("             if (!String.IsNullOrEmpty(" + col.NameCamelStyle + "))");
                        sb.AppendLine("             {");
                        // EF Core translates Contains on a string into a substring match in SQL,
                        // e.g. searching "ann" finds "Joanna".
                        sb.AppendLine("                 query = query.Where(e => e." + col.Name + ".Contains(" + col.NameCamelStyle + "));");
                    }
                    else
                    {
                        sb.AppendLine("             if (" + col.NameCamelStyle + " != null)");
                        sb.AppendLine("             {");
                        // Each value that is given narrows the query further, since successive
                        // Where calls combine as AND.
                        sb.AppendLine("                 query = query.Where(e => e." + col.Name + " == " + col.NameCamelStyle + ");");
                    }
                    sb.AppendLine("             }");
                    sb.AppendLine("");
                }
            }

            sb.AppendLine("             return query;");
            sb.AppendLine("         }");
        }

        /// <summary>
        /// Sorts and pages only when the sort expression, the start and the rows are all given
        /// (the start is 1-based). The sort expression is a column name, with " desc" for
        /// descending; an unknown name leaves the order to the database.
        /// </summary>
        private void WriteSelectSharedMethod(StringBuilder sb)
        {
            sb.AppendLine("");
            // The optional parameters let SelectAll and SelectAllDynamicWhere pass only a query.
            sb.AppendLine("         private static List<" + _table.Name + "> SelectShared(IQueryable<" + _entity + "> query, string sortByExpression = null, int? startRowIndex = null, int? rows = null)");
            sb.AppendLine("         {");
            sb.AppendLine("             if (!String.IsNullOrEmpty(sortByExpression) && startRowIndex != null && rows != null)");
            sb.AppendLine("             {");
            // " desc" in any letter case sets descending, e.g. "Name DESC" sorts descending by
            // Name.
            sb.AppendLine("                 bool isSortDescending = sortByExpression.ToLower().Contains(\" desc\");");
            // After stripping, "Name DESC" becomes "Name", the exact column name that each case
            // below compares with.
            sb.AppendLine("                 sortByExpression = sortByExpression.Replace(\" DESC\", \"\").Replace(\" desc\", \"\").Trim();");
            sb.AppendLine("");
            sb.AppendLine("                 switch (sortByExpression)");
            sb.AppendLine("                 {");
            foreach (Column col in _table.Columns)
            {
                // Binary, spatial and XElement columns get no case, so a sort expression naming
                // one of them leaves the query unordered.
                if (!col.IsBinaryOrSpatialDataType && col.SystemType != "System.Xml.Linq.XElement")
                {
                    sb.AppendLine("                     case \"" + col.Name + "\":");
                    sb.AppendLine("                         query = isSortDescending ? query.OrderByDescending(e => e." + col.Name + ") : query.OrderBy(e => e." + col.Name + ");");
                    sb.AppendLine("                         break;");
                }
            }
            sb.AppendLine("                 }");
            sb.AppendLine("");
            // startRowIndex is 1-based, hence the minus one: start 1 with rows 10 skips 0 and
            // takes rows 1 to 10, and start 21 with rows 10 takes rows 21 to 30.
            sb.AppendLine("                 query = query.Skip(startRowIndex.Value - 1).Take(rows.Value);");
            sb.AppendLine("             }");
            sb.AppendLine("");
            // ToList runs the query while the context is still open; the mapper then runs in
            // memory over the loaded entities.
            sb.AppendLine("             return query.ToList().Select(entity => Create" + _table.Name + "FromEntityShared(entity)).ToList();");
            sb.AppendLine("         }");
        }

        /// <summary>
        /// Copies every column of the entity to a new business object. A nullable bit column
        /// reads as false when null, since the model keeps bit columns plain.
        /// </summary>
        private void WriteCreateFromEntitySharedMethod(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         /// <summary>");
            sb.AppendLine("         /// Creates a " + _table.Name + " object from the passed entity");
            sb.AppendLine("         /// </summary>");
            sb.AppendLine("         private static " + _table.Name + " Create" + _table.Name + "FromEntityShared(" + _entity + " entity)");
            sb.AppendLine("         {");
            sb.AppendLine("             " + _table.Name + " " + _table.VariableObjName + " = new " + _table.Name + "();");
            sb.AppendLine("");

            foreach (Column col in _table.Columns)
            {
                // For example, a nullable bit column IsActive that holds null becomes false, while
                // true stays true.
                if (col.IsNullable && col.SQLDataType == SQLType.bit)
                {
                    sb.AppendLine("             " + _table.VariableObjName + "." + col.Name + " = entity." + col.Name + " == true;");
                }
                else
                {
                    // Every other column is copied straight across, so each business object
                    // property must accept the entity property's type as it is.
                    sb.AppendLine("             " + _table.VariableObjName + "." + col.Name + " = entity." + col.Name + ";");
                }
            }

            sb.AppendLine("");
            sb.AppendLine("             return " + _table.VariableObjName + ";");
            sb.AppendLine("         }");
        }
    }
}
