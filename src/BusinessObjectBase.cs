/*
 * Generates the C# text of a business object base class for one table or view and writes it in one
 * pass. The constructor stores its options and calls Generate only for the BusinessObjectBase
 * kind. Generate emits the header, then calls WriteProperties, WriteConstructor, WriteMethods and
 * WriteComparison in that fixed order into one StringBuilder. Almost every emitted method calls
 * the data layer class named in _dataLayer, so the generated signatures must match that layer's.
 * In the output, SortByExpression relies on the By comparisons, and the paging methods rely on
 * GetSortExpression.
 */
using System.Data;
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes the regenerated business object base class for one table or view (TableNameBase).
    /// It inherits the table's model, adds the related objects of its foreign keys, and has the
    /// static select, count, paging and sort methods and the instance Insert and Update, all of
    /// which call the table's data layer. The data layer is the Entity Framework one or the
    /// classic one; both have the same method names and arguments.
    /// </summary>
    internal class BusinessObjectBase
    {
        /// <summary>
        /// The table or view being generated; its Name prefixes the class, the data layer, the file
        /// name and the per-table method names.
        /// </summary>
        private Table _table;
        /// <summary>
        /// All tables chosen for generation. A related-object or list property is written only when
        /// the other table is in this set.
        /// </summary>
        private Tables _selectedTables;
        /// <summary>
        /// Foreign key relation rows, read by column index in WriteProperties. When this is null or
        /// empty, the referencing-table lists are skipped.
        /// </summary>
        private DataTable _referencedTables;
        /// <summary>
        /// Fixed to C#, so every Functions helper that takes a language produces C# text here,
        /// matching the .cs extension.
        /// </summary>
        private const Language _language = Language.CSharp;
        private const string _fileExtension = ".cs";
        private string _nameSpace;
        private string _directory;
        /// <summary>
        /// Tables get the full method set; any other value gets only the count and paging methods
        /// in WriteMethods.
        /// </summary>
        private DatabaseObjectToGenerateFrom _generateFrom;
        private bool _isUseStoredProcedure;
        /// <summary>
        /// TwoPointZero leaves out both SelectAllDynamicWhere overloads; every other version writes
        /// them.
        /// </summary>
        private ApplicationVersion _appVersion;
        private DotNetType _dotNetType;
        private BusinessObjectBaseType _businessObjectBaseType;

        // The data layer class every method calls, e.g. OrdersDataLayer.
        private string _dataLayer;

        /// <summary>
        /// Only the BusinessObjectBase type writes a file.
        /// </summary>
        internal BusinessObjectBase(Table table, Tables selectedTables, DataTable referencedTables, string nameSpace, string path,
            DatabaseObjectToGenerateFrom generateFrom, bool isUseStoredProcedure, ApplicationVersion appVersion, DotNetType dotNetType,
            BusinessObjectBaseType businessObjectBaseType)
        {
            _table = table;
            _selectedTables = selectedTables;
            _referencedTables = referencedTables;
            // Trimmed because it is concatenated straight into the using and namespace lines of
            // the output.
            _nameSpace = nameSpace.Trim();
            // The API directory comes without a trailing separator.
            _directory = path + MyConstants.DirectoryBackSlash + MyConstants.DirectoryBusinessObjectBase;
            _generateFrom = generateFrom;
            _isUseStoredProcedure = isUseStoredProcedure;
            _appVersion = appVersion;
            _dotNetType = dotNetType;
            _businessObjectBaseType = businessObjectBaseType;
            _dataLayer = _table.Name + MyConstants.WordDataLayer;

            // Any other kind only stores its arguments and writes nothing.
            if (_businessObjectBaseType == BusinessObjectBaseType.BusinessObjectBase)
            {
                Generate();
            }
        }

        private void Generate()
        {
            // The file name is TableName + WordBase + ".cs"; an existing file is overwritten.
            using (StreamWriter sw = new StreamWriter(_directory + _table.Name + MyConstants.WordBase + _fileExtension))
            {
                // The whole class is assembled in memory and written with a single Write at the
                // end.
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("using System;");
                sb.AppendLine("using System.Collections.Generic;");
                sb.AppendLine("using System.Linq;");
                sb.AppendLine("using " + _nameSpace + "." + MyConstants.WordDataLayer + ";");
                sb.AppendLine("using " + _nameSpace + "." + MyConstants.WordBusinessObject + ";");
                sb.AppendLine("using " + _nameSpace + "." + MyConstants.WordModels + ";");
                sb.AppendLine("");
                // The derived class written by BusinessObject imports this .Base namespace, so the
                // two names must stay in step.
                sb.AppendLine("namespace " + _nameSpace + "." + MyConstants.WordBusinessObject + ".Base");
                sb.AppendLine("{");
                sb.AppendLine("     /// <summary>");
                sb.AppendLine("     /// Base class for " + _table.Name + ".  Do not make changes to this class,");
                sb.AppendLine("     /// instead, put additional code in the " + _table.Name + " class");
                sb.AppendLine("     /// </summary>");
                // The base class inherits the generated model, so the column properties come from
                // the model and are not written here.
                sb.AppendLine("     public class " + _table.Name + MyConstants.WordBase + " : " + MyConstants.WordModels + "." + _table.Name + MyConstants.WordModel);
                sb.AppendLine("     {");

                // This call order fixes the member order: relation properties, constructor,
                // methods, then the By comparisons that SortByExpression refers to.
                WriteProperties(sb);
                WriteConstructor(sb);
                WriteMethods(sb);
                WriteComparison(sb);

                sb.AppendLine("     }");
                sb.AppendLine("}");

                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Writes a lazy property for each foreign key whose table is selected with one primary key
        /// (the object it points to), then, for a table with one primary key, a lazy list of the
        /// records of each selected table that references it.
        /// </summary>
        private void WriteProperties(StringBuilder sb)
        {
            // Comma-terminated record of the foreign table names that already have a property,
            // e.g. "Customer,Address," after two keys.
            StringBuilder foreignKeyList = new StringBuilder();
            // One counter serves all repeated tables, not one per table. Keys to Customer,
            // Address, Address and Customer give Customer, Address, Address1 and Customer2.
            int counter = 0;

            // The column properties come from the model, but the lists of the many-to-many
            // relations written at the end keep their records in fields declared here.
            Functions.WriteRelatedTableStringBuilder(_table, sb, RelatedTablePart.BusinessObjectBaseWritePrivateMembers, _selectedTables, _referencedTables, _language);

            // One to Many Side (e.g. for Orders the related Customer and Address)
            foreach (Column c in _table.Columns)
            {
                // Only keys into a selected table with a single primary key get a property,
                // because the generated getter passes one value to SelectByPrimaryKey.
                if (c.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                {
                    // A table that references the same table from several columns, e.g. Orders'
                    // BillingAddressId and ShippingAddressId, gets Address and Address1. The
                    // controller base names the related objects by the same rule.
                    string objectVariableName = c.ForeignKeyTableName;
                    // The leading comma makes the test match whole names only, so ",EmailAddress,"
                    // does not contain ",Address,".
                    if (("," + foreignKeyList.ToString()).Contains("," + c.ForeignKeyTableName + ","))
                    {
                        counter++;
                        objectVariableName = objectVariableName + counter.ToString();
                    }
                    // The keyword check runs after any number is appended, so it sees the final
                    // name.
                    objectVariableName = Functions.GetNoneKeywordVariableName(objectVariableName, _language);

                    sb.AppendLine("         /// <summary>");
                    sb.AppendLine("         /// Gets or sets the Related " + c.ForeignKeyTableName + ".  Related to column " + c.Name);
                    sb.AppendLine("         /// </summary>");

                    // E.g. Employee.ManagedByEmployeeID
                    if (_table.Name == c.ForeignKeyTable.Name)
                    {
                        // A self-reference names the property after the table followed by the
                        // column, so the property does not take the class's own name.
                        sb.AppendLine("         public Lazy<" + c.ForeignKeyTableName + "> " + c.ForeignKeyTable.Name + c.Name);
                    }
                    // E.g. Department.Departmentid
                    else if (_table.Name.ToLower() == c.ForeignKeyTableName.ToLower())
                    {
                        // The names differ only in letter case, so the column name is appended
                        // just as for a self-reference.
                        sb.AppendLine("         public Lazy<" + c.ForeignKeyTableName + "> " + objectVariableName + c.Name);
                    }
                    else
                    {
                        // The usual case, using the possibly numbered name, e.g. Address1.
                        sb.AppendLine("         public Lazy<" + c.ForeignKeyTableName + "> " + objectVariableName);
                    }
                    sb.AppendLine("         {");
                    sb.AppendLine("             get");
                    sb.AppendLine("             {");

                    // A static call on the related business object class, passed a single key
                    // value.
                    string selectByPrimaryKey = MyConstants.WordBusinessObject + "." + c.ForeignKeyTableName + ".SelectByPrimaryKey";
                    // A nullable key may hold no value, in which case the getter returns null
                    // rather than a Lazy.
                    if (c.IsNullable)
                    {
                        if (c.SystemType.ToLower() == "string")
                        {
                            // A null or empty string key means there is no related record.
                            sb.AppendLine("                 if (!String.IsNullOrEmpty(" + c.Name + "))");
                            sb.AppendLine("                 {");
                            sb.AppendLine("                     return new Lazy<" + c.ForeignKeyTableName + ">(() => " + selectByPrimaryKey + "(" + c.Name + "));");
                            sb.AppendLine("                 }");
                        }
                        else
                        {
                            // TryParse on the ToString() of the nullable value fails for an empty
                            // value, which is how a missing key maps to null.
                            sb.AppendLine("                 " + c.SystemType + " value;");
                            sb.AppendLine("                 bool hasValue = " + c.SystemTypeNative + ".TryParse(" + c.Name + ".ToString(), out value);");
                            sb.AppendLine("");
                            sb.AppendLine("                 if (hasValue)");
                            sb.AppendLine("                 {");
                            sb.AppendLine("                     return new Lazy<" + c.ForeignKeyTableName + ">(() => " + selectByPrimaryKey + "(value));");
                            sb.AppendLine("                 }");
                        }
                        sb.AppendLine("");
                        sb.AppendLine("                 return null;");
                    }
                    else
                    {
                        // A required key always has a value, so this getter always returns a Lazy;
                        // Functions.GetForeignKeyVariableWithConvert builds the argument text.
                        sb.AppendLine("                 return new Lazy<" + c.ForeignKeyTableName + ">(() => " + selectByPrimaryKey + "(" + Functions.GetForeignKeyVariableWithConvert(c.ForeignKeyTable, c) + "));");
                    }
                    sb.AppendLine("             }");
                    sb.AppendLine("         }");
                    sb.AppendLine("");

                    // The name is recorded only after the property is written, so the first use of
                    // a table keeps the plain name and later uses get the counter.
                    foreignKeyList.Append(c.ForeignKeyTableName + ",");
                }
            }

            // Many to Many Side (e.g. for Customer the related Orders)
            if (_table.PrimaryKeyCount == 1 && _referencedTables != null && _referencedTables.Rows.Count > 0)
            {
                // Comma-terminated record of the referencing tables that already have a list,
                // tested the same way as foreignKeyList.
                StringBuilder referencingTables = new StringBuilder();
                foreach (DataRow r in _referencedTables.Rows)
                {
                    // Column indexes of the referenced-table rows: 1 and 2 are the referencing
                    // owner and table, 3 the referencing table's column, 4 and 5 this table's
                    // owner and name, and 6 this table's column.
                    if (_table.OwnerOriginal == r[4].ToString() && _table.NameOriginal == r[5].ToString())
                    {
                        // Pascal-cased to match the generated identifiers. By the index layout
                        // above, friendTableName holds the referencing table's column and
                        // referencingColumn holds this table's column.
                        string referencingTableOwner = Functions.ConvertToPascal(r[1].ToString());
                        string referencingTableName = Functions.ConvertToPascal(r[2].ToString());
                        string referencingColumn = Functions.ConvertToPascal(r[6].ToString());
                        string friendTableName = Functions.ConvertToPascal(r[3].ToString());

                        // One list property per referencing table; a second foreign key from the
                        // same table to this one is skipped.
                        if (!("," + referencingTables.ToString()).Contains("," + referencingTableName + ","))
                        {
                            // A referencing table outside the selection gets no list and is not
                            // recorded, so a later row for that table is checked again.
                            Table friendTable = Functions.GetTableFromSelectedTables(referencingTableOwner, referencingTableName, _selectedTables);
                            if (friendTable != null)
                            {
                                // The referencing class's static method: Select, its name, the
                                // list word, By and the referencing column, e.g. for
                                // Orders.CustomerID the name ends in ByCustomerID.
                                string selectCollection = friendTable.Name + ".Select" + friendTable.Name + MyConstants.WordList + "By" + friendTableName;

                                sb.AppendLine("         /// <summary>");
                                sb.AppendLine("         /// Gets or sets the related " + referencingTableName + "(s) by " + referencingColumn);
                                sb.AppendLine("         /// </summary>");
                                sb.AppendLine("         public Lazy<List<" + referencingTableName + ">> " + referencingTableName + MyConstants.WordList);
                                sb.AppendLine("         {");
                                sb.AppendLine("             get");
                                sb.AppendLine("             {");
                                // The null test reads this table's first primary key, while the
                                // value passed is the property named by referencingColumn.
                                if (_table.FirstPrimaryKeySystemType.ToLower() == "string")
                                {
                                    sb.AppendLine("                 if (!String.IsNullOrEmpty(" + _table.FirstPrimaryKeyName + "))");
                                    sb.AppendLine("                 {");
                                    sb.AppendLine("                     return new Lazy<List<" + friendTable.Name + ">>(() => " + selectCollection + "(" + referencingColumn + "));");
                                    sb.AppendLine("                 }");
                                }
                                else
                                {
                                    sb.AppendLine("                 " + _table.FirstPrimaryKeySystemType + " value;");
                                    // As in the one-to-many getters, when the key's text fails to
                                    // parse, the getter returns null instead of a list.
                                    sb.AppendLine("                 bool hasValue = " + _table.FirstPrimaryKeySystemTypeNative + ".TryParse(" + referencingColumn + ".ToString(), out value);");
                                    sb.AppendLine("");
                                    sb.AppendLine("                 if (hasValue)");
                                    sb.AppendLine("                 {");
                                    sb.AppendLine("                     return new Lazy<List<" + friendTable.Name + ">>(() => " + selectCollection + "(value));");
                                    sb.AppendLine("                 }");
                                }
                                sb.AppendLine("");
                                sb.AppendLine("                 return null;");
                                sb.AppendLine("             }");
                                sb.AppendLine("         }");
                                sb.AppendLine("");

                                referencingTables.Append(referencingTableName + ",");
                            }
                        }
                    }
                }
            }

            // The second call of the related-table helper writes the properties that use the
            // fields declared by its first call.
            Functions.WriteRelatedTableStringBuilder(_table, sb, RelatedTablePart.BusinessObjectBaseWriteProperties, _selectedTables, _referencedTables, _language);
        }

        private void WriteConstructor(StringBuilder sb)
        {
            sb.AppendLine("         /// <summary>");
            sb.AppendLine("         /// Constructor");
            sb.AppendLine("         /// </summary>");
            // Parameterless, so the constructor of the derived class written by BusinessObject
            // calls it implicitly.
            sb.AppendLine("         public " + _table.Name + MyConstants.WordBase + "()");
            sb.AppendLine("         {");
            sb.AppendLine("         }");
        }

        /// <summary>
        /// The order of calls fixes the member order in the generated class. Views get only the
        /// count and paging methods, plus the sort helper.
        /// </summary>
        private void WriteMethods(StringBuilder sb)
        {
            if (_generateFrom == DatabaseObjectToGenerateFrom.Tables)
            {
                // A table whose columns are all key columns gets neither SelectByPrimaryKey nor
                // Update.
                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                {
                    WriteSelectByPrimaryKeyMethod(sb);
                }

                WriteGetRecordCountMethod(sb);
                WriteGetRecordByCountMethods(sb);
                WriteGetRecordCountDynamicWhere(sb);
                // Both paging overloads: with the out total and without it.
                WriteSelectSkipAndTakeMethod(sb, true);
                WriteSelectSkipAndTakeMethod(sb, false);
                WriteSelectSkipAndTakeByMethods(sb);
                WriteSelectSkipAndTakeDynamicWhereMethod(sb, true);
                WriteSelectSkipAndTakeDynamicWhereMethod(sb, false);
                // SelectTotals is written only when at least one money or decimal column exists.
                if (_table.IsContainsMoneyOrDecimalField)
                {
                    WriteSelectTotalsMethod(sb);
                }

                WriteSelectAllMethod(sb);
                WriteSelectAllWithSortExpressionMethod(sb);
                if (_appVersion != ApplicationVersion.TwoPointZero)
                {
                    WriteSelectAllDynamicWhereMethod(sb);
                    WriteSelectAllDynamicWhereWithSortExpressionMethod(sb);
                }
                WriteCollectionByMethods(sb);
                // The drop-down method is written only for a table with a single primary key and
                // columns outside its keys.
                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly && _table.PrimaryKeyCount == 1)
                {
                    WriteSelectDropDownListData(sb);
                }
                // Written for tables only, but every sorted SelectAll and collection overload
                // above calls it.
                WriteSortByExpressionMethod(sb);

                WriteInsertMethod(sb);
                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                {
                    WriteUpdateMethod(sb);
                }
                WriteDeleteMethod(sb);
            }
            else
            {
                // Views get the count and the two paging overloads; GetSortExpression, below, is
                // written in both cases because the paging methods call it.
                WriteGetRecordCountMethod(sb);
                WriteSelectSkipAndTakeMethod(sb, true);
                WriteSelectSkipAndTakeMethod(sb, false);
            }
            WriteGetSortExpressionMethod(sb);
        }

        /// <summary>
        /// Writes a public static method whose body is the given statements.
        /// </summary>
        private void WriteStaticMethod(StringBuilder sb, string summary, string signature, params string[] lines)
        {
            // The blank line separates each method from the member before it.
            sb.AppendLine("");
            sb.AppendLine("         /// <summary>");
            sb.AppendLine("         /// " + summary);
            sb.AppendLine("         /// </summary>");
            sb.AppendLine("         public static " + signature);
            sb.AppendLine("         {");
            foreach (string line in lines)
            {
                // An empty line stands for a statement this variant leaves out.
                if (line.Length > 0)
                {
                    sb.AppendLine("             " + line);
                }
            }
            sb.AppendLine("         }");
        }

        private void WriteSelectByPrimaryKeyMethod(StringBuilder sb)
        {
            // The parameter list and the argument list come from two Functions helpers, which must
            // list the keys in the same order.
            WriteStaticMethod(sb, "Selects a record by primary key(s)",
                _table.Name + " SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, _language) + ")",
                "return " + _dataLayer + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeys(_table, _language) + ");");
        }

        private void WriteGetRecordCountMethod(StringBuilder sb)
        {
            WriteStaticMethod(sb, "Gets the total number of records in the " + _table.Name + " table",
                "int GetRecordCount()",
                "return " + _dataLayer + ".GetRecordCount();");
        }

        /// <summary>
        /// One count method per foreign key column.
        /// </summary>
        private void WriteGetRecordByCountMethods(StringBuilder sb)
        {
            // Every foreign key column counts here, including keys into tables that are not
            // selected, unlike the related-object properties.
            foreach (Column column in _table.Columns)
            {
                if (column.IsForeignKey)
                {
                    // E.g. an int CustomerID column gives GetRecordCountByCustomerID, whose
                    // camel-style parameter is passed on unchanged.
                    WriteStaticMethod(sb, "Gets the total number of records in the " + _table.Name + " table by " + column.Name,
                        "int GetRecordCountBy" + column.Name + "(" + column.SystemType + " " + column.NameCamelStyle + ")",
                        "return " + _dataLayer + ".GetRecordCountBy" + column.Name + "(" + column.NameCamelStyle + ");");
                }
            }
        }

        /// <summary>
        /// The search parameters are passed straight through to the data layer; binary and spatial
        /// columns are left out of them.
        /// </summary>
        private void WriteGetRecordCountDynamicWhere(StringBuilder sb)
        {
            // The declared parameters and the passed arguments come from separate helpers, which
            // must agree on names and order.
            WriteStaticMethod(sb, "Gets the total number of records in the " + _table.Name + " table based on search parameters",
                "int GetRecordCountDynamicWhere(" + Functions.GetCommaDelimitedParamsForSearchMethod(_table, _language) + ")",
                "return " + _dataLayer + ".GetRecordCountDynamicWhere(" + Functions.GetCommaDelimitedParamsForPassingToSearchMethod(_table) + ");");
        }

        /// <summary>
        /// With isWithTotalRowCount, totalRowCount counts every row in the table. The data layer
        /// takes the sort, the start index and then the rows.
        /// </summary>
        private void WriteSelectSkipAndTakeMethod(StringBuilder sb, bool isWithTotalRowCount)
        {
            string summary = "Selects records as a collection (List) of " + _table.Name + " sorted by the sortByExpression and returns the rows (# of records) starting from the startRowIndex";
            string totalRowCountParam = "out int totalRowCount, ";
            // The out total counts the whole table, whichever page is requested.
            string totalRowCountLine = "totalRowCount = GetRecordCount();";
            if (!isWithTotalRowCount)
            {
                summary += ".  Does not return total row count.";
                totalRowCountParam = string.Empty;
                totalRowCountLine = string.Empty;
            }

            // The method takes rows first, but the data layer receives the sort, the start index
            // and then rows; SelectSkipAndTake(10, 20, "Name") passes ("Name", 20, 10).
            WriteStaticMethod(sb, summary,
                "List<" + _table.Name + "> SelectSkipAndTake(int rows, int startRowIndex, " + totalRowCountParam + "string sortByExpression)",
                totalRowCountLine,
                "sortByExpression = GetSortExpression(sortByExpression);",
                "return " + _dataLayer + ".SelectSkipAndTake(sortByExpression, startRowIndex, rows);");
        }

        /// <summary>
        /// Two paging methods per foreign key column: with and without the total row count.
        /// </summary>
        private void WriteSelectSkipAndTakeByMethods(StringBuilder sb)
        {
            foreach (Column column in _table.Columns)
            {
                if (column.IsForeignKey)
                {
                    WriteSelectSkipAndTakeByMethods(sb, column, true);
                    WriteSelectSkipAndTakeByMethods(sb, column, false);
                }
            }
        }

        private void WriteSelectSkipAndTakeByMethods(StringBuilder sb, Column column, bool isWithTotalRowCount)
        {
            string msg2 = "and returns the rows (# of records) ";
            string totalRowCountParam = "out int totalRowCount, ";
            // The total calls the data layer's count for this column directly, with the same
            // filter value as the page.
            string totalRowCountLine = "totalRowCount = " + _dataLayer + ".GetRecordCountBy" + column.Name + "(" + column.NameCamelStyle + ");";
            if (!isWithTotalRowCount)
            {
                msg2 = string.Empty;
                totalRowCountParam = string.Empty;
                totalRowCountLine = string.Empty;
            }

            // The filter value is the last parameter, after the sort expression.
            WriteStaticMethod(sb, "Selects records by " + column.Name + " as a collection (List) of " + _table.Name + " sorted by the sortByExpression " + msg2 + "starting from the startRowIndex",
                "List<" + _table.Name + "> SelectSkipAndTakeBy" + column.Name + "(int rows, int startRowIndex, " + totalRowCountParam + "string sortByExpression, " + column.SystemType + " " + column.NameCamelStyle + ")",
                totalRowCountLine,
                "sortByExpression = GetSortExpression(sortByExpression);",
                "return " + _dataLayer + ".SelectSkipAndTakeBy" + column.Name + "(sortByExpression, startRowIndex, rows, " + column.NameCamelStyle + ");");
        }

        /// <summary>
        /// The total count uses the same filter values as the page, so paging sees the filtered
        /// total.
        /// </summary>
        private void WriteSelectSkipAndTakeDynamicWhereMethod(StringBuilder sb, bool isWithTotalRowCount)
        {
            // One argument string serves both the total and the page call, so both see the same
            // filters.
            string parmsPassToMethod = Functions.GetCommaDelimitedParamsForPassingToSearchMethod(_table);
            string msg2 = "and returns the rows (# of records) ";
            string totalRowCountParam = "out int totalRowCount, ";
            string totalRowCountLine = "totalRowCount = GetRecordCountDynamicWhere(" + parmsPassToMethod + ");";
            if (!isWithTotalRowCount)
            {
                msg2 = string.Empty;
                totalRowCountParam = string.Empty;
                totalRowCountLine = string.Empty;
            }

            // The search parameters come first, then the paging arguments.
            WriteStaticMethod(sb, "Selects records as a collection (List) of " + _table.Name + " sorted by the sortByExpression " + msg2 + "starting from the startRowIndex, based on the search parameters",
                "List<" + _table.Name + "> SelectSkipAndTakeDynamicWhere(" + Functions.GetCommaDelimitedParamsForSearchMethod(_table, _language) + ", int rows, int startRowIndex, " + totalRowCountParam + "string sortByExpression)",
                totalRowCountLine,
                "sortByExpression = GetSortExpression(sortByExpression);",
                "return " + _dataLayer + ".SelectSkipAndTakeDynamicWhere(" + parmsPassToMethod + ", sortByExpression, startRowIndex, rows);");
        }

        private void WriteSelectTotalsMethod(StringBuilder sb)
        {
            // Names of money and decimal columns, each followed by the total word and a comma;
            // they appear only in the summary, after RemoveLastComma.
            StringBuilder totals = new StringBuilder();
            foreach (Column column in _table.Columns)
            {
                if (column.IsMoneyOrDecimalField)
                {
                    totals.Append(column.Name + MyConstants.WordTotal + ", ");
                }
            }

            WriteStaticMethod(sb, "Gets the grand total or sum of fields with a money or decimal data type.  E.g. " + Functions.RemoveLastComma(totals.ToString()),
                _table.Name + " SelectTotals()",
                "return " + _dataLayer + ".SelectTotals();");
        }

        private void WriteSelectAllMethod(StringBuilder sb)
        {
            WriteStaticMethod(sb, "Selects all records as a collection (List) of " + _table.Name,
                "List<" + _table.Name + "> SelectAll()",
                "return " + _dataLayer + ".SelectAll();");
        }

        private void WriteSelectAllWithSortExpressionMethod(StringBuilder sb)
        {
            // Sorting happens in memory, after the data layer has returned every row.
            WriteStaticMethod(sb, "Selects all records as a collection (List) of " + _table.Name + " sorted by the sort expression",
                "List<" + _table.Name + "> SelectAll(string sortExpression)",
                "List<" + _table.Name + "> " + _table.VariableObjCollectionName + " = " + _dataLayer + ".SelectAll();",
                "return SortByExpression(" + _table.VariableObjCollectionName + ", sortExpression);");
        }

        private void WriteSelectAllDynamicWhereMethod(StringBuilder sb)
        {
            WriteStaticMethod(sb, "Selects records based on the passed filters as a collection (List) of " + _table.Name + ".",
                "List<" + _table.Name + "> SelectAllDynamicWhere(" + Functions.GetCommaDelimitedParamsForSearchMethod(_table, _language) + ")",
                "return " + _dataLayer + ".SelectAllDynamicWhere(" + Functions.GetCommaDelimitedParamsForPassingToSearchMethod(_table) + ");");
        }

        /// <summary>
        /// Every filter is nullable (strings stay string), so callers can leave any column out of
        /// the search. The extra sortExpression parameter tells this overload apart from the
        /// unsorted one.
        /// </summary>
        private void WriteSelectAllDynamicWhereWithSortExpressionMethod(StringBuilder sb)
        {
            // Strings stay string and every other type gets a ?, so any filter can be passed as
            // null.
            StringBuilder declareVariables = new StringBuilder();
            StringBuilder callingDynamicSearch = new StringBuilder();
            foreach (Column column in _table.Columns)
            {
                // Binary and spatial columns are left out of both the declarations and the call.
                if (!column.IsBinaryOrSpatialDataType)
                {
                    if (column.SystemType.ToLower() == "string")
                    {
                        declareVariables.Append("string " + column.NameCamelStyle + ", ");
                    }
                    else
                    {
                        declareVariables.Append(column.SystemType + "? " + column.NameCamelStyle + ", ");
                    }
                    // The arguments follow column order, which must match the data layer's
                    // parameter order.
                    callingDynamicSearch.Append(column.NameCamelStyle + ", ");
                }
            }

            // The declaration list ends in ", ", so sortExpression follows it directly; the call
            // list has its last comma removed.
            WriteStaticMethod(sb, "Selects records based on the passed filters as a collection (List) of " + _table.Name + " sorted by the sort expression.",
                "List<" + _table.Name + "> SelectAllDynamicWhere(" + declareVariables.ToString() + "string sortExpression)",
                "List<" + _table.Name + "> " + _table.VariableObjCollectionName + " = " + _dataLayer + ".SelectAllDynamicWhere(" + Functions.RemoveLastComma(callingDynamicSearch.ToString()) + ");",
                "return SortByExpression(" + _table.VariableObjCollectionName + ", sortExpression);");
        }

        /// <summary>
        /// The parameter takes the referenced column's name and type, not this table's column
        /// name.
        /// </summary>
        private void WriteCollectionByMethods(StringBuilder sb)
        {
            foreach (Column c in _table.Columns)
            {
                if (c.IsForeignKey)
                {
                    // E.g. Orders with a CustomerID key gives SelectOrdersCollectionByCustomerID,
                    // and the data layer method has the same name.
                    string selectBy = "Select" + _table.Name + "CollectionBy" + c.Name;
                    // The parameter takes the referenced column's type, and its camel-style name
                    // is the argument passed on.
                    string parameter = c.ForeignKeySystemType + " " + c.ForeignKeyColumnNameCamelStyle;

                    WriteStaticMethod(sb, "Selects all " + _table.Name + " by " + c.ForeignKeyTableName + ", related to column " + c.Name,
                        "List<" + _table.Name + "> " + selectBy + "(" + parameter + ")",
                        "return " + _dataLayer + "." + selectBy + "(" + c.ForeignKeyColumnNameCamelStyle + ");");

                    // The sorted overload fetches through the data layer, then sorts in memory
                    // with SortByExpression.
                    WriteStaticMethod(sb, "Selects all " + _table.Name + " by " + c.ForeignKeyTableName + ", related to column " + c.Name + ", sorted by the sort expression",
                        "List<" + _table.Name + "> " + selectBy + "(" + parameter + ", string sortExpression)",
                        "List<" + _table.Name + "> " + _table.VariableObjCollectionName + " = " + _dataLayer + "." + selectBy + "(" + c.ForeignKeyColumnNameCamelStyle + ");",
                        "return SortByExpression(" + _table.VariableObjCollectionName + ", sortExpression);");
                }
            }
        }

        private void WriteSelectDropDownListData(StringBuilder sb)
        {
            WriteStaticMethod(sb, "Selects " + _table.FirstPrimaryKeyName + " and " + _table.DataTextField + " columns for use with a DropDownList web control, ComboBox, CheckedBoxList, ListView, ListBox, etc",
                "List<" + _table.Name + "> Select" + _table.Name + MyConstants.WordDropDownListData + "()",
                "return " + _dataLayer + ".Select" + _table.Name + MyConstants.WordDropDownListData + "();");
        }

        /// <summary>
        /// Detects " desc" in any case but strips only the " DESC" and " desc" forms. An unknown
        /// column name leaves the list in its incoming order; descending order is produced by
        /// reversing the ascending sort.
        /// </summary>
        private void WriteSortByExpressionMethod(StringBuilder sb)
        {
            // The collection variable name is used both as the parameter name and as the target of
            // Sort and Reverse.
            string collection = _table.VariableObjCollectionName;
            StringBuilder cases = new StringBuilder();
            foreach (Column c in _table.Columns)
            {
                // XElement columns get neither a sort case nor a By comparison.
                if (c.SystemType != "System.Xml.Linq.XElement")
                {
                    // The case labels are the exact column names, so matching is case-sensitive:
                    // "Name" matches but "name" falls to default.
                    cases.AppendLine("                 case \"" + c.Name + "\":");
                    cases.AppendLine("                     " + collection + ".Sort(" + _table.NameFullyQualifiedBusinessObject + ".By" + c.Name + ");");
                    cases.AppendLine("                     break;");
                }
            }

            sb.AppendLine("");
            sb.AppendLine("         /// <summary>");
            sb.AppendLine("         /// Sorts the List<" + _table.Name + "> by sort expression");
            sb.AppendLine("         /// </summary>");
            sb.AppendLine("         public static List<" + _table.Name + "> SortByExpression(List<" + _table.Name + "> " + collection + ", string sortExpression)");
            sb.AppendLine("         {");
            // E.g. "Name desc" is flagged as descending, stripped to "Name", sorted with ByName
            // and then reversed.
            sb.AppendLine("             bool isSortDescending = sortExpression.ToLower().Contains(\" desc\");");
            sb.AppendLine("");
            sb.AppendLine("             if (isSortDescending)");
            sb.AppendLine("             {");
            sb.AppendLine("                 sortExpression = sortExpression.Replace(\" DESC\", \"\");");
            sb.AppendLine("                 sortExpression = sortExpression.Replace(\" desc\", \"\");");
            sb.AppendLine("             }");
            sb.AppendLine("             else");
            sb.AppendLine("             {");
            // Ascending suffixes in upper or lower case are removed, e.g. "Name ASC" becomes
            // "Name".
            sb.AppendLine("                 sortExpression = sortExpression.Replace(\" ASC\", \"\");");
            sb.AppendLine("                 sortExpression = sortExpression.Replace(\" asc\", \"\");");
            sb.AppendLine("             }");
            sb.AppendLine("");
            sb.AppendLine("             switch (sortExpression)");
            sb.AppendLine("             {");
            sb.Append(cases.ToString());
            sb.AppendLine("                 default:");
            sb.AppendLine("                     break;");
            sb.AppendLine("             }");
            sb.AppendLine("");
            sb.AppendLine("             if (isSortDescending)");
            sb.AppendLine("             {");
            sb.AppendLine("                 " + collection + ".Reverse();");
            sb.AppendLine("             }");
            sb.AppendLine("");
            sb.AppendLine("             return " + collection + ";");
            sb.AppendLine("         }");
        }

        /// <summary>
        /// An empty return type from the helper makes Insert void; otherwise it returns the data
        /// layer's result, the new key.
        /// </summary>
        private void WriteInsertMethod(StringBuilder sb)
        {
            string insertMethodReturnType = Functions.GetInsertMethodReturnType(_table, _language);
            string returnWord = "return ";
            if (string.IsNullOrEmpty(insertMethodReturnType))
            {
                insertMethodReturnType = "void";
                returnWord = string.Empty;
            }

            sb.AppendLine("");
            sb.AppendLine("         /// <summary>");
            sb.AppendLine("         /// Inserts a record");
            sb.AppendLine("         /// </summary>");
            sb.AppendLine("         public " + insertMethodReturnType + " Insert()");
            sb.AppendLine("         {");
            // The cast fails at run time unless the instance really is the derived table class.
            sb.AppendLine("             " + _table.Name + " " + _table.VariableObjName + " = (" + _table.Name + ")this;");
            // returnWord is empty for a void Insert, so the data layer call stands alone as a
            // statement.
            sb.AppendLine("             " + returnWord + _dataLayer + ".Insert(" + _table.VariableObjName + ");");
            sb.AppendLine("         }");
        }

        private void WriteUpdateMethod(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         /// <summary>");
            sb.AppendLine("         /// Updates a record");
            sb.AppendLine("         /// </summary>");
            sb.AppendLine("         public void Update()");
            sb.AppendLine("         {");
            // The same downcast as in Insert: the instance must be the derived table class.
            sb.AppendLine("             " + _table.Name + " " + _table.VariableObjName + " = (" + _table.Name + ")this;");
            sb.AppendLine("             " + _dataLayer + ".Update(" + _table.VariableObjName + ");");
            sb.AppendLine("         }");
        }

        private void WriteDeleteMethod(StringBuilder sb)
        {
            // Static and void; the keys are declared and passed as in SelectByPrimaryKey.
            WriteStaticMethod(sb, "Deletes a record based on primary key(s)",
                "void Delete(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, _language) + ")",
                _dataLayer + ".Delete(" + Functions.GetCommaDelimitedPrimaryKeys(_table, _language) + ");");
        }

        /// <summary>
        /// Writes one static Comparison per column for SortByExpression. Null strings compare as
        /// empty and nullable values go through Nullable.Compare; bit columns are plain in the
        /// model, so they compare directly.
        /// </summary>
        private void WriteComparison(StringBuilder sb)
        {
            foreach (Column column in _table.Columns)
            {
                // The same XElement exclusion as the sort cases, so every case label has its
                // comparison.
                if (column.SystemType != "System.Xml.Linq.XElement")
                {
                    sb.AppendLine("");
                    sb.AppendLine("         /// <summary>");
                    sb.AppendLine("         /// Compares " + column.Name + " used for sorting");
                    sb.AppendLine("         /// </summary>");
                    // Each comparison is a static field named By followed by the column name,
                    // which is the name SortByExpression's cases use.
                    sb.AppendLine("         public static Comparison<" + _table.Name + "> By" + column.Name + " = (" + _table.Name + " x, " + _table.Name + " y) =>");
                    sb.AppendLine("         {");
                    if (column.SystemType.ToLower() == "string")
                    {
                        // Null strings count as empty, so they sort first and CompareTo is never
                        // called on null.
                        sb.AppendLine("             string value1 = x." + column.Name + " ?? String.Empty;");
                        sb.AppendLine("             string value2 = y." + column.Name + " ?? String.Empty;");
                        sb.AppendLine("             return value1.CompareTo(value2);");
                    }
                    else if (column.IsNullable && column.SQLDataType != SQLType.bit)
                    {
                        // Nullable.Compare places null before any value.
                        sb.AppendLine("             return Nullable.Compare(x." + column.Name + ", y." + column.Name + ");");
                    }
                    else
                    {
                        // Non-nullable columns, and bit columns, compare with the type's own
                        // CompareTo.
                        sb.AppendLine("             return x." + column.Name + ".CompareTo(y." + column.Name + ");");
                    }
                    sb.AppendLine("         };");
                }
            }
        }

        /// <summary>
        /// An empty expression or a bare " asc" sorts by the key; otherwise " asc" is stripped and
        /// " desc" is kept for the data layer. Views without a primary key fall back to the first
        /// column.
        /// </summary>
        private void WriteGetSortExpressionMethod(StringBuilder sb)
        {
            // The key name is written into the generated code as a literal at generation time.
            string pk = _table.FirstPrimaryKeyName;
            if (string.IsNullOrEmpty(pk))
            {
                // A view without a primary key sorts by its first column instead.
                pk = _table.Columns[0].Name;
            }

            sb.AppendLine("");
            sb.AppendLine("         private static string GetSortExpression(string sortByExpression)");
            sb.AppendLine("         {");
            // E.g. null or "" becomes the key name, "Name asc" becomes "Name", and "Name desc" is
            // passed on unchanged.
            sb.AppendLine("             if (String.IsNullOrEmpty(sortByExpression) || sortByExpression == \" asc\")");
            sb.AppendLine("             {");
            sb.AppendLine("                 sortByExpression = \"" + pk + "\";");
            sb.AppendLine("             }");
            sb.AppendLine("             else if (sortByExpression.Contains(\" asc\"))");
            sb.AppendLine("             {");
            sb.AppendLine("                 sortByExpression = sortByExpression.Replace(\" asc\", \"\");");
            sb.AppendLine("             }");
            sb.AppendLine("");
            sb.AppendLine("             return sortByExpression;");
            sb.AppendLine("         }");
        }
    }
}
