using System;
using System.Data;
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes example code of how to use the properties and methods of a table's business object,
    /// one file per table in the web app's Examples folder.
    /// </summary>
    internal class CodeExample
    {
        #region Fields

        Table _table;
        Tables _selectedTables;
        // the referenced tables i.e. "Lookup" type tables (synonyms are : "Parent" and "Master" table)
        DataTable _referencedTables;
        const string _fileExtension = ".cs";
        string _webAppName;
        string _apiName;
        string _directory;
        string _path;
        bool _isTesting;
        DatabaseObjectToGenerateFrom _generateFrom;
        Dbase _dbase;
        DotNetType _dotNetType;
        ApplicationVersion _appVersion;
        bool _isUseWebApi;

        // used in unit-tests project
        string _classAccessablity = "public";
        string _methodAccessablity = "private";

        #endregion

        #region Constructors

        /// <summary> Generates example code of how to use the properties and methods in the business object class of a table </summary>
        /// <param name="webAppName"> Namespace of the web app the examples are written into </param>
        /// <param name="apiName"> Namespace of the business and data layer project </param>
        /// <param name="path"> The web app root, with a trailing separator </param>
        /// <param name="isTesting"> is this being generated for a unit tests project </param>
        /// <param name="connectionString"> Database connection information, used to read the highest key </param>
        /// <param name="isUseWebApi"> is it for your Web API project </param>
        internal CodeExample(Table table, Tables selectedTables, DataTable referencedTables, string webAppName, string apiName, string path, bool isTesting,
            string connectionString, DatabaseObjectToGenerateFrom generateFrom, DotNetType dotNetType, ApplicationVersion appVersion, bool isUseWebApi)
        {
            _table = table;
            _selectedTables = selectedTables;
            _referencedTables = referencedTables;
            _webAppName = webAppName.Trim();
            _apiName = apiName.Trim();
            _directory = path + MyConstants.DirectoryExamples;
            _path = path;
            _isTesting = isTesting;
            _dbase = new Dbase(connectionString, _path);
            _generateFrom = generateFrom;
            _dotNetType = dotNetType;
            _appVersion = appVersion;
            _isUseWebApi = isUseWebApi;

            Generate();
        }

        #endregion

        #region Private Methods

        private void Generate()
        {
            // In test mode the generated methods become public static, so a test project can
            // call them. Otherwise they stay private.
            if (_isTesting)
            {
                _classAccessablity = "public";
                _methodAccessablity = "public static";
            }

            // Writes <directory><TableName>Example.cs, overwriting any earlier one.
            using (StreamWriter sw = new StreamWriter(_directory + _table.Name + MyConstants.WordExample + _fileExtension))
            {
                StringBuilder sbClassCode = new StringBuilder();

                sbClassCode.AppendLine("using System;");
                sbClassCode.AppendLine("using System.Collections.Generic;");
                sbClassCode.AppendLine("using Microsoft.AspNetCore.Mvc.Rendering;");
                sbClassCode.AppendLine("using " + _apiName + "." + MyConstants.WordBusinessObject + ";");

                if (_isUseWebApi)
                {
                    sbClassCode.AppendLine("");
                    sbClassCode.AppendLine("// for use with web api");
                    sbClassCode.AppendLine("using System.Net.Http;");
                    sbClassCode.AppendLine("using " + _apiName + "." + MyConstants.WordModels + ";");
                    sbClassCode.AppendLine("using Newtonsoft.Json;");
                    sbClassCode.AppendLine("using System.Text;");
                }

                sbClassCode.AppendLine("");
                sbClassCode.AppendLine("namespace " + _webAppName);
                sbClassCode.AppendLine("{");
                sbClassCode.AppendLine("/// <summary>");
                sbClassCode.AppendLine("/// These are data-centric code examples for the " + _table.Name + " table.");
                sbClassCode.AppendLine("/// You can cut and paste the respective codes into your application");
                sbClassCode.AppendLine("/// by changing the sample values assigned from these examples.");
                sbClassCode.AppendLine("/// NOTE: This class contains private methods because they're");
                sbClassCode.AppendLine("/// not meant to be called by an outside client.  Each method contains");
                sbClassCode.AppendLine("/// code for the respective example being shown");
                sbClassCode.AppendLine("/// </summary>");
                sbClassCode.AppendLine(_classAccessablity + " sealed class " + _table.Name + MyConstants.WordExample);
                sbClassCode.AppendLine("{");
                sbClassCode.AppendLine("    private " + _table.Name + MyConstants.WordExample + "()");
                sbClassCode.AppendLine("    {");
                sbClassCode.AppendLine("    }");

                // Tables get the CRUD examples; any other object only gets SelectSkipAndTake. The
                // count, paging, totals and dynamic-where examples belong to the ASPNET45, MVC5 and
                // WinForms business objects, not to the ASP.NET Core one written here.
                if (_generateFrom == DatabaseObjectToGenerateFrom.Tables)
                {
                    // FYI.  Identity(s) are not passed into the insert
                    WriteSelectAllExample(sbClassCode);

                    // SelectByPrimaryKey and Update are skipped for tables that hold only key and
                    // foreign key columns.
                    if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                    {
                        WriteSelectByPrimaryKeyExample(sbClassCode);
                    }

                    WriteCollectionByExample(sbClassCode);

                    // The drop-down example binds a single value field, so it is written only when
                    // there is exactly one primary key.
                    if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly && _table.PrimaryKeyCount == 1)
                    {
                        WriteSelectDropDownListData(sbClassCode);
                    }

                    WriteInsertExample(sbClassCode);

                    if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                    {
                        WriteUpdateExample(sbClassCode);
                    }

                    WriteDeleteExample(sbClassCode);
                }
                else
                {
                    // Only SelectSkipAndTake is allowed for views because they're read-only.
                    WriteSelectSkipAndTakeExample(sbClassCode);
                }

                sbClassCode.AppendLine("}");
                sbClassCode.AppendLine("}");

                sw.Write(sbClassCode.ToString());
            }
        }

        private void WriteSelectByPrimaryKeyExample(StringBuilder sb)
        {
            string primaryKeys = GetCommaDelimitedSampleValues(CrudOperation.Select);

            sb.AppendLine("");
            sb.AppendLine("    " + _methodAccessablity + " void SelectByPrimaryKey()");
            sb.AppendLine("    {");
            sb.AppendLine("        // select a record by primary key(s)");

            // A fresh random Guid is shown only as a format hint.
            if (_table.FirstPrimaryKeySystemType == "Guid")
            {
                sb.AppendLine("        // e.g. Guid.Parse(\"" + Guid.NewGuid().ToString() + "\")");
            }

            sb.AppendLine("        " + _table.Name + " " + _table.VariableObjName + " = " + _table.Name + ".SelectByPrimaryKey(" + primaryKeys + ");");
            sb.AppendLine("");
            sb.AppendLine("        if (" + _table.VariableObjName + " != null)");
            sb.AppendLine("        {");
            sb.AppendLine("            // if record is found, a record is returned");

            WriteColumnVariables(sb);
            WriteRelatedTable(sb);

            sb.AppendLine("        }");
            sb.AppendLine("    }");
        }

        private void WriteSelectAllExample(StringBuilder sb)
        {
            if (_isUseWebApi == false)
            {
                sb.AppendLine("");
                sb.AppendLine("    " + _methodAccessablity + " void SelectAll()");
                sb.AppendLine("    {");
                sb.AppendLine("        // select all records");
                sb.AppendLine("        List<" + _table.Name + "> " + _table.VariableObjCollectionName + " = " + _table.Name + ".SelectAll();");

                WriteSelectAllSharedExample(sb);
            }
        }

        private void WriteCollectionByExample(StringBuilder sb)
        {
            foreach (Column col in _table.Columns)
            {
                if (col.IsForeignKey)
                {
                    string sampleData = GetSampleData(col, CrudOperation.Select);
                    sb.AppendLine("");
                    sb.AppendLine("    /// <summary>");
                    sb.AppendLine("    /// Select all records by " + col.ForeignKeyTableName + ", related to column " + col.Name);
                    sb.AppendLine("    /// </summary>");
                    sb.AppendLine("    " + _methodAccessablity + " void Select" + _table.Name + "CollectionBy" + col.Name + "()");
                    sb.AppendLine("    {");
                    sb.AppendLine("        List<" + _table.Name + "> " + _table.VariableObjCollectionName + " = " + _table.Name + ".Select" + _table.Name + "CollectionBy" + col.Name + "(" + sampleData + ");");

                    WriteSelectAllSharedExample(sb);
                }
            }
        }

        private void WriteSelectAllSharedExample(StringBuilder sb)
        {
            string field = string.Empty;
            foreach (Column col in _table.Columns)
            {
                // The sort field is the first non-key column that is not xml. If there is none,
                // the two sort examples are left out.
                if (!col.IsPrimaryKey && col.SQLDataType != SQLType.xml)
                {
                    field = col.Name;
                    break;
                }
            }

            if (!string.IsNullOrEmpty(field))
            {
                sb.AppendLine("");
                sb.AppendLine("        // Example 1:  you can optionally sort the collection in ascending order by your chosen field ");
                sb.AppendLine("        " + _table.VariableObjCollectionName + ".Sort(" + _table.Name + ".By" + field + ");");
                sb.AppendLine("");
                sb.AppendLine("        // Example 2:  to sort in descending order, add this line to the Sort code in Example 1");
                sb.AppendLine("        " + _table.VariableObjCollectionName + ".Reverse();");
            }

            // An ASP.NET Core web app has no GridView to bind to, so the loop is the next example.
            sb.AppendLine("");
            sb.AppendLine("        // Example 3:  loop through all the " + _table.Name);
            sb.AppendLine("        foreach (" + _table.Name + " " + _table.VariableObjName + " in " + _table.VariableObjCollectionName + ")");
            sb.AppendLine("        {");

            WriteColumnVariables(sb);
            WriteRelatedTable(sb);

            sb.AppendLine("        }");
            sb.AppendLine("    }");
        }

        /// <summary>
        /// Reads every column into a local typed as the model property, with a name that cannot
        /// clash with a C# keyword.
        /// </summary>
        private void WriteColumnVariables(StringBuilder sb)
        {
            foreach (Column col in _table.Columns)
            {
                string name = Functions.GetNoneKeywordVariableName(col.NameCamelStyle, Language.CSharp);
                sb.AppendLine("            " + col.SystemType + col.NullableChar + " " + name + " = " + _table.VariableObjName + "." + col.Name + ";");
            }
        }

        private void WriteSelectDropDownListData(StringBuilder sb)
        {
            string pkToStringAppend = ".ToString()";
            string textToStringAppend = ".ToString()";

            if (_table.FirstPrimaryKeySystemType.ToLower() == "string")
            {
                pkToStringAppend = string.Empty;
            }

            if (_table.DataTextFieldSystemType.ToLower() == "string")
            {
                textToStringAppend = string.Empty;
            }

            sb.AppendLine("");
            sb.AppendLine("    /// <summary>");
            sb.AppendLine("    /// Selects " + _table.FirstPrimaryKeyName + " and " + _table.DataTextField + " columns for use with a with a Drop Down List, Combo Box, Checked Box List, List View, List Box, etc");
            sb.AppendLine("    /// </summary>");
            sb.AppendLine("    " + _methodAccessablity + " void Select" + _table.Name + MyConstants.WordDropDownListData + "()");
            sb.AppendLine("    {");
            sb.AppendLine("        List<" + _table.Name + "> " + _table.VariableObjCollectionName + " = " + _table.Name + ".Select" + _table.Name + MyConstants.WordDropDownListData + "();");
            // An ASP.NET Core view binds a drop down list to a SelectList rather than a web
            // control.
            sb.AppendLine("");
            sb.AppendLine("        // Example 1:  directly bind to a drop down list, e.g. @Html.DropDownList(\"" + _table.FirstPrimaryKeyName + "\", selectList1)");
            sb.AppendLine("        SelectList selectList1 = new SelectList(" + _table.VariableObjCollectionName + ", \"" + _table.FirstPrimaryKeyName + "\", \"" + _table.DataTextField + "\");");
            sb.AppendLine("");
            sb.AppendLine("        // Example 2:  add each item through a loop");
            sb.AppendLine("        List<SelectListItem> selectList2 = new List<SelectListItem>();");
            sb.AppendLine("");
            sb.AppendLine("        foreach (" + _table.Name + " " + _table.VariableObjName + " in " + _table.VariableObjCollectionName + ")");
            sb.AppendLine("        {");
            sb.AppendLine("            selectList2.Add(new SelectListItem { Text = " + _table.VariableObjName + "." + _table.DataTextField + textToStringAppend + ", Value = " + _table.VariableObjName + "." + _table.FirstPrimaryKeyName + pkToStringAppend + " });");
            sb.AppendLine("        }");
            sb.AppendLine("    }");
        }

        private void WriteInsertExample(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("    " + _methodAccessablity + " void Insert()");
            sb.AppendLine("    {");
            sb.AppendLine("        // first instantiate a new " + _table.Name);
            sb.AppendLine("        " + _table.Name + " " + _table.VariableObjName + " = new " + _table.Name + "();");
            sb.AppendLine("");
            sb.AppendLine("        // assign values you want inserted");

            foreach (Column col in _table.Columns)
            {
                // Columns that are both primary key and unique key are left out, since the
                // database supplies them. Columns of a composite key are still assigned.
                if (!col.IsPrimaryKey || !col.IsPrimaryKeyUnique)
                {
                    sb.AppendLine("        " + _table.VariableObjName + "." + col.Name + " = " + GetSampleData(col, CrudOperation.Insert) + ";");
                }
            }

            sb.AppendLine("");
            sb.AppendLine("        // finally, insert a new record");

            // Only a single-key table has an Insert that returns the new key.
            if (_table.PrimaryKeyCount == 1)
            {
                sb.AppendLine("        // the insert method returns the newly created primary key");
                sb.AppendLine("        " + _table.FirstPrimaryKeySystemType + " newlyCreatedPrimaryKey = " + _table.VariableObjName + ".Insert();");
            }
            else
            {
                sb.AppendLine("        " + _table.VariableObjName + ".Insert();");
            }

            sb.AppendLine("    }");
        }

        private void WriteUpdateExample(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("    " + _methodAccessablity + " void Update()");
            sb.AppendLine("    {");
            sb.AppendLine("        // first instantiate a new " + _table.Name);
            sb.AppendLine("        " + _table.Name + " " + _table.VariableObjName + " = new " + _table.Name + "();");
            sb.AppendLine("");
            sb.AppendLine("        // assign the existing primary key(s)");
            sb.AppendLine("        // of the record you want updated");

            foreach (Column col in _table.PrimaryKeyColumns)
            {
                if (col.SystemType == "Guid")
                {
                    sb.AppendLine("        // e.g. Guid.Parse(\"" + Guid.NewGuid().ToString() + "\")");
                }

                sb.AppendLine("        " + _table.VariableObjName + "." + col.Name + " = " + GetSampleData(col, CrudOperation.Update) + ";");
            }

            sb.AppendLine("");
            sb.AppendLine("        // assign values you want updated");

            foreach (Column col in _table.Columns)
            {
                if (!col.IsPrimaryKey)
                {
                    // CrudOperation.None sends Guid columns to Guid.NewGuid() and skips the
                    // highest-key lookup.
                    sb.AppendLine("        " + _table.VariableObjName + "." + col.Name + " = " + GetSampleData(col, CrudOperation.None) + ";");
                }
            }

            sb.AppendLine("");
            sb.AppendLine("        // finally, update an existing record");
            sb.AppendLine("        " + _table.VariableObjName + ".Update();");
            sb.AppendLine("    }");
        }

        private void WriteDeleteExample(StringBuilder sb)
        {
            string primaryKeys = GetCommaDelimitedSampleValues(CrudOperation.Delete);

            sb.AppendLine("");
            sb.AppendLine("    " + _methodAccessablity + " void Delete()");
            sb.AppendLine("    {");
            sb.AppendLine("        // delete a record by primary key");

            if (_table.FirstPrimaryKeySystemType == "Guid")
            {
                sb.AppendLine("        // e.g. Guid.Parse(\"" + Guid.NewGuid().ToString() + "\")");
            }

            sb.AppendLine("        " + _table.Name + ".Delete(" + primaryKeys + ");");
            sb.AppendLine("    }");
        }

        private void WriteSelectSkipAndTakeExample(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("    /// <summary>");
            sb.AppendLine("    /// Shows how to get a specific number of sorted records, starting from an index.  The total number of records are also retrieved when using the SelectSkipAndTake() method.");
            sb.AppendLine("    /// For example, if ther are 200 records (totalRecordCount), take only 10 records (numberOfRecordsToRetrieve), starting from the first index (startRetrievalFromRecordIndex = 0)");
            sb.AppendLine("    /// The example below uses some variables, here are their definitions:");
            sb.AppendLine("    /// totalRecordCount - total number of records if you were to retrieve everything");
            sb.AppendLine("    /// startRetrievalFromRecordIndex - the index to start taking records from. Zero (0) E.g. If you want to skip the first 20 records, then assign 19 here.");
            sb.AppendLine("    /// numberOfRecordsToRetrieve - take n records starting from the startRetrievalFromRecordIndex");
            sb.AppendLine("    /// sortBy - to sort in Ascending order by Field Name, just assign just the Field Name, do not pass 'asc'");
            sb.AppendLine("    /// sortBy - to sort in Descending order by Field Name, use the Field Name, a space and the word 'desc'");
            sb.AppendLine("    /// </summary>");
            sb.AppendLine("    " + _methodAccessablity + " void SelectSkipAndTake()");
            sb.AppendLine("    {");
            sb.AppendLine("        int totalRecordCount;");
            sb.AppendLine("        int startRetrievalFromRecordIndex = 0;");
            sb.AppendLine("        int numberOfRecordsToRetrieve = 10;");
            sb.AppendLine("        string sortBy = \"" + _table.FirstPrimaryKeyName + "\";");
            sb.AppendLine("        // string sortBy = \"" + _table.FirstPrimaryKeyName + " desc\";");
            sb.AppendLine("");
            sb.AppendLine("        // 1. select a specific number of sorted records starting from the index you specify with totalRecordCount");
            sb.AppendLine("        List<" + _table.Name + "> " + _table.VariableObjCollectionName + " = " + _table.Name + ".SelectSkipAndTake(numberOfRecordsToRetrieve, startRetrievalFromRecordIndex, out totalRecordCount, sortBy);");
            sb.AppendLine("");
            sb.AppendLine("        // 2. or you can also select a specific number of sorted records starting from the index you specify Without the totalRecordCount");
            sb.AppendLine("        List<" + _table.Name + "> " + _table.VariableObjCollectionName + "2 = " + _table.Name + ".SelectSkipAndTake(numberOfRecordsToRetrieve, startRetrievalFromRecordIndex, sortBy);");
            sb.AppendLine("");
            sb.AppendLine("        // to use " + _table.VariableObjCollectionName + " please see the SelectAll() method examples");
            sb.AppendLine("        // No need for Examples 1 and 2 because the Collection here is already sorted");
            sb.AppendLine("        // Example 3:  loop through all the " + _table.Name + "(s).  The example above will only loop for 10 items.");
            sb.AppendLine("    }");
        }

        /// <summary> Returns a comma delimited string of already formatted, sample data </summary>
        /// <param name="operation"> The operation the sample data is used for </param>
        /// <returns> E.g. "12, 4" </returns>
        private string GetCommaDelimitedSampleValues(CrudOperation operation)
        {
            StringBuilder sb = new StringBuilder();

            foreach (Column col in _table.PrimaryKeyColumns)
            {
                sb.Append(GetSampleData(col, operation) + ", ");
            }

            // remove trailing comma and space
            sb.Replace(",", "", sb.ToString().LastIndexOf(","), 1);

            return sb.ToString().Trim();
        }

        /// <summary> Returns the sample data for the Column as a C# expression based on the System Type </summary>
        /// <param name="column"> The respective column </param>
        /// <param name="operation"> The operation the sample data is used for </param>
        private string GetSampleData(Column column, CrudOperation operation)
        {
            // if no sample data is set, then return the constant values.
            if (string.IsNullOrEmpty(column.SampleData)) { return GetConstantValueByType(column, operation); }

            if (column.SystemType.ToLower() == "string" && column.SQLDataType == SQLType.xml)
            {
                return "\"<root><name>Your Name</name></root>\"";
            }
            else if (column.SystemType.ToLower() == "string")
            {
                // Newlines become spaces and backslashes and double quotes are escaped, so the
                // sample stays a single valid C# string literal.
                return "\"" + column.SampleData.Trim().Replace(Environment.NewLine, " ").Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
            }
            else if (column.SystemType == "DateTime")
            {
                return "DateTime.Now";
            }
            else if (column.SystemType == "TimeSpan")
            {
                return "DateTime.Parse(\"23:59:59\").TimeOfDay";
            }
            else if (column.SystemType == "DateTimeOffset")
            {
                return "DateTimeOffset.Parse(\"1666-09-02 1:00:00+0\")";
            }
            else if (column.SystemType == "int" || column.SystemType == "long" || column.SystemType == "short" || column.SystemType == "byte")
            {
                // Only keys of integral type, in tables with more than key columns, get a
                // database lookup, and only for Insert and Delete.
                if (column.IsPrimaryKey && !_table.IsContainsPrimaryAndForeignKeyColumnsOnly
                    && (operation == CrudOperation.Insert || operation == CrudOperation.Delete))
                {
                    string columnName = (column.NameOriginal ?? string.Empty).Replace("]", "]]");
                    string tableOwner = (column.TableOwnerOriginal ?? string.Empty).Replace("]", "]]");
                    string tableName = (column.TableNameOriginal ?? string.Empty).Replace("]", "]]");
                    // Reads the current highest key value, so the Insert and Delete examples show
                    // a key one greater than any existing row. For example, a top value of 41
                    // gives "42".
                    string sql = "Select Top 1 [" + columnName + "] From [" + tableOwner + "].[" + tableName + "] Order By [" + columnName + "] Desc ";

                    DataSet ds = _dbase.GetDataSet(sql, true);
                    // With no DataSet or no rows the configured sample value is used instead.
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        return Convert.ToString(Convert.ToInt64(ds.Tables[0].Rows[0][column.NameOriginal]) + 1);
                    }
                }

                return column.SampleData;
            }
            else if (column.SystemType == "double" || column.SystemType == "float")
            {
                return column.SampleData;
            }
            else if (column.SystemType == "bool")
            {
                // Only the exact text "1" gives true.
                return column.SampleData == "1" ? "true" : "false";
            }
            else if (column.SystemType == "decimal")
            {
                return "Convert.ToDecimal(" + column.SampleData + ")";
            }
            else if (column.SystemType == "System.Xml.Linq.XElement")
            {
                return "System.Xml.Linq.XElement.Parse(\"<root><name>Your Name</name></root>\")";
            }
            else if (column.SystemType == "Guid")
            {
                // Select, Update and Delete need an existing key, so the stored sample Guid is
                // parsed. Insert and None produce a new Guid.
                if (operation == CrudOperation.Select || operation == CrudOperation.Update || operation == CrudOperation.Delete)
                {
                    return "Guid.Parse(\"" + column.SampleData + "\")";
                }

                return "Guid.NewGuid()";
            }

            return "null";
        }

        /// <summary> Used when no sample data is assigned to the column: a constant by System Type </summary>
        /// <returns> E.g. (string) returns "abc", (int) returns 12 </returns>
        private string GetConstantValueByType(Column column, CrudOperation operation)
        {
            // This mirrors GetSampleData type for type.
            if (column.SystemType.ToLower() == "string" && column.SQLDataType == SQLType.xml)
            {
                return "\"<root><name>Your Name</name></root>\"";
            }
            else if (column.SystemType.ToLower() == "string")
            {
                return "\"abc\"";
            }
            else if (column.SystemType == "DateTime")
            {
                return "DateTime.Now";
            }
            else if (column.SystemType == "TimeSpan")
            {
                return "DateTime.Parse(\"23:59:59\").TimeOfDay";
            }
            else if (column.SystemType == "DateTimeOffset")
            {
                return "DateTimeOffset.Parse(\"1666-09-02 1:00:00+0\")";
            }
            else if (column.SystemType == "int" || column.SystemType == "long" || column.SystemType == "short" || column.SystemType == "byte")
            {
                return "12";
            }
            else if (column.SystemType == "double")
            {
                return "9.4";
            }
            else if (column.SystemType == "float")
            {
                return "2";
            }
            else if (column.SystemType == "bool")
            {
                return "true";
            }
            else if (column.SystemType == "decimal")
            {
                return "52.4m";
            }
            else if (column.SystemType == "System.Xml.Linq.XElement")
            {
                return "System.Xml.Linq.XElement.Parse(\"<root><name>Your Name</name></root>\")";
            }
            else if (column.SystemType == "Guid")
            {
                if (operation == CrudOperation.Select || operation == CrudOperation.Update || operation == CrudOperation.Delete)
                {
                    return "Guid.Parse(\"\")";
                }

                return "Guid.NewGuid()";
            }

            return "null";
        }

        /// <summary> Writes a code block for each foreign key whose table is selected </summary>
        private void WriteRelatedTable(StringBuilder sb)
        {
            foreach (Column col in _table.Columns)
            {
                if (col.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                {
                    string relatedTableFieldName = col.ForeignKeyTable.VariableObjName + "RelatedTo" + col.Name;
                    string recTabProp = col.ForeignKeyTable.Name;

                    // A self reference gets the column name added, so the variable and property
                    // names stay distinct, e.g. employee.EmployeeReportsTo.
                    if (_table.Name == col.ForeignKeyTable.Name)
                    {
                        relatedTableFieldName = _table.VariableObjName + "RelatedTo" + col.Name;
                        recTabProp = col.ForeignKeyTable.Name + col.Name;
                    }

                    sb.AppendLine("");
                    sb.AppendLine("            // optionally get the " + col.ForeignKeyTableName + " related to " + col.Name + ".");
                    sb.AppendLine("            // Note this is lazily loaded which means there's no value until you ask for it");

                    // Nullable foreign keys are guarded before the related value is read.
                    string indent = "            ";
                    if (col.IsNullable)
                    {
                        if (col.SystemType.ToLower() == "string")
                        {
                            sb.AppendLine("            if (!String.IsNullOrEmpty(" + _table.VariableObjName + "." + col.Name + "))");
                        }
                        else
                        {
                            sb.AppendLine("            if (" + _table.VariableObjName + "." + col.Name + " != null)");
                        }

                        sb.AppendLine("            {");
                        indent = "                ";
                    }

                    sb.AppendLine(indent + col.ForeignKeyTableName + " " + relatedTableFieldName + ";");
                    sb.AppendLine("");
                    sb.AppendLine(indent + "if (" + _table.VariableObjName + "." + recTabProp + ".IsValueCreated)");
                    sb.AppendLine(indent + "    " + relatedTableFieldName + " = " + _table.VariableObjName + "." + recTabProp + ".Value;");

                    if (col.IsNullable)
                    {
                        sb.AppendLine("            }");
                    }
                }
            }
        }

        #endregion
    }
}
