/*
 * Generates the VB.NET source of one table's business-object base class or, in the API-controller
 * mode, the text of methods that forward to that business object and return objects shaped for
 * JSON. The constructor copies its settings into fields. In BusinessObjectBase mode it immediately
 * calls Generate, which builds the whole class in one StringBuilder and writes it to a .vb file.
 * In other modes it only resolves _businessObjectName, for a later WriteMethodsForControllerBase
 * call. Every Write* helper appends to a shared builder and reads _table, _appType and
 * _businessObjectBaseType to choose between Shared methods that call the table's DataLayer class
 * and instance methods marked HttpGet.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Each instance is bound to one table and one set of options at construction; only the
    /// constructor assigns fields, so the output depends entirely on the constructor arguments.
    /// </summary>
    internal class BusinessObjectBaseVB
    {
        /// <summary>
        /// Supplies the class name, the columns, the key information and the variable names used
        /// inside generated bodies; every Write* helper dereferences it, so it must be set before
        /// any of them run.
        /// </summary>
        private Table _table;
        /// <summary>
        /// Tables chosen for generation. A foreign key gets an object field or Lazy property, and a
        /// referencing table gets a list property, only when the other table is found in this
        /// collection.
        /// </summary>
        private Tables _selectedTables;
        /// <summary>
        /// Rows read by position in WriteProperties: positions 4 and 5 are matched against this
        /// table's original owner and name, and positions 1, 2, 3 and 6 supply the names written
        /// into list properties. It may be null or empty, in which case that section is skipped.
        /// </summary>
        private DataTable _referencedTables;
        /// <summary>
        /// Fixed to VB and passed to every Functions helper, so keyword escaping, parameter lists
        /// and type names come out in VB form.
        /// </summary>
        private Language _language = Language.VB;
        private const string _fileExtension = ".vb";
        /// <summary>
        /// Root for the Imports and Namespace lines of output other than MVC5 and WinForms; the
        /// constructor empties it when the application type is ASPNETMVC.
        /// </summary>
        private string _nameSpace;
        private string _nameSpaceDot;
        /// <summary>
        /// Output folder; Generate appends the file name directly, so this string must already end
        /// where a file name can follow.
        /// </summary>
        private string _directory;
        /// <summary>
        /// Tables means a database table source, which gets key-based CRUD methods; any other value
        /// is handled as a stored-procedure source, which gets only count and paging methods.
        /// </summary>
        private DatabaseObjectToGenerateFrom _generateFrom;
        private bool _isUseStoredProcedure;
        private ApplicationType _appType;
        /// <summary>
        /// Only compared with TwoPointZero, which suppresses the dynamic-where select methods.
        /// </summary>
        private ApplicationVersion _appVersion;
        /// <summary>
        /// Root of the Imports lines for ASPNETMVC5 and WINFORMS, used in place of _nameSpace.
        /// </summary>
        private string _websiteName;
        /// <summary>
        /// Mode switch read by nearly every Write* helper: BusinessObjectBase produces Shared
        /// entity methods, and MethodsForApiControllerBase produces instance HttpGet methods that
        /// return objects shaped for JSON.
        /// </summary>
        private BusinessObjectBaseType _businessObjectBaseType;
        /// <summary>
        /// Set only when the mode is not BusinessObjectBase; the API method bodies call static
        /// methods on this name.
        /// </summary>
        private string _businessObjectName;

        /// <summary>
        /// Leaves every field at its default except _language, so no table is bound and nothing is
        /// generated.
        /// </summary>
        internal BusinessObjectBaseVB()
        { }

        /// <summary>
        /// nameSpace is trimmed only when appType is not ASPNETMVC, and websiteName is always
        /// trimmed. A null websiteName, or a null nameSpace outside ASPNETMVC, therefore throws
        /// NullReferenceException before any output is produced.
        /// </summary>
        internal BusinessObjectBaseVB(Table table, Tables selectedTables, DataTable referencedTables, string nameSpace, string path, DatabaseObjectToGenerateFrom generateFrom, bool isUseStoredProcedure,
            ApplicationVersion appVersion, ApplicationType appType = ApplicationType.ASPNET, string websiteName = "", BusinessObjectBaseType businessObjectBaseType = BusinessObjectBaseType.BusinessObjectBase)
        {
            _table = table;
            _selectedTables = selectedTables;
            _referencedTables = referencedTables;
            // ASPNETMVC output carries no namespace prefix, so both namespace fields are blanked
            // and the nameSpace argument is ignored.
            if (appType == ApplicationType.ASPNETMVC)
            {
                _nameSpace = string.Empty;
                _nameSpaceDot = string.Empty;
            }
            else
            {
                _nameSpace = nameSpace.Trim();
                // Holds the trimmed namespace followed by a dot, so "MyApp " becomes "MyApp.".
                _nameSpaceDot = nameSpace.Trim() + ".";
            }
            _directory = path + MyConstants.DirectoryBusinessObjectBase;
            _generateFrom = generateFrom;
            _appType = appType;
            _appVersion = appVersion;
            _websiteName = websiteName.Trim();
            _isUseStoredProcedure = isUseStoredProcedure;
            _businessObjectBaseType = businessObjectBaseType;

            // In this mode construction has a side effect: Generate writes the file before the
            // constructor returns. In the other modes nothing is written, and the caller must use
            // WriteMethodsForControllerBase to get text.
            if (_businessObjectBaseType == BusinessObjectBaseType.BusinessObjectBase)
            {
                Generate();
            }
            else
            {
                // Resolved through Functions from the table's NameFullyQualifiedBusinessObject and
                // the selected tables, so generated API bodies can call, for example,
                // <name>.SelectAll().
                _businessObjectName = Functions.GetFullyQualifiedTableName(_table, _selectedTables, _language, _table.NameFullyQualifiedBusinessObject);
            }
        }

        /// <summary>
        /// Opens the target file first, then builds the complete class in a StringBuilder and
        /// writes it in one call. The using block closes the writer even when building throws; in
        /// that case the StreamWriter constructor has already created or truncated the file, and it
        /// is left with no content.
        /// </summary>
        private void Generate()
        {
            // The file name is _directory + table name + MyConstants.WordBase + ".vb"; an existing
            // file with that name is overwritten.
            using (var sw = new System.IO.StreamWriter(_directory + _table.Name + MyConstants.WordBase + _fileExtension))
            {
                var sb = new StringBuilder();

                sb.AppendLine("Imports System");
                sb.AppendLine("Imports System.Data");
                // MVC5 and WinForms output imports namespaces rooted at _websiteName, and MVC5
                // also imports the models namespace that its Inherits line refers to. All other
                // types root the imports at _nameSpace.
                if (_appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                {
                    sb.AppendLine("Imports " + _websiteName + ".DataLayer");
                    sb.AppendLine("Imports " + _websiteName + ".BusinessObject");
                    if (_appType == ApplicationType.ASPNETMVC5)
                    {
                        sb.AppendLine("Imports " + _websiteName + "." + MyConstants.WordModels);
                    }
                }
                else
                {
                    sb.AppendLine("Imports " + _nameSpace + ".DataLayer");
                    sb.AppendLine("Imports " + _nameSpace + ".BusinessObject");
                }
                // This namespace supplies the ScriptIgnore attribute on related-object properties,
                // and InteropServices supplies the Out attribute on totalRowCount parameters.
                // DataAnnotations is imported only for ASPNET45, the one type that gets Required
                // attributes.
                sb.AppendLine("Imports System.Web.Script.Serialization");
                if (_appType == ApplicationType.ASPNET45)
                {
                    sb.AppendLine("Imports System.ComponentModel.DataAnnotations");
                }
                sb.AppendLine("Imports System.Runtime.InteropServices");
                sb.AppendLine(string.Empty);
                // The namespace line follows the same choice as the imports: MVC5 and WinForms use
                // the relative BusinessObject.Base, and the others prefix _nameSpace.
                if (_appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                {
                    sb.AppendLine("Namespace BusinessObject.Base");
                }
                else
                {
                    sb.AppendLine("Namespace " + _nameSpace + ".BusinessObject.Base");
                }
                sb.AppendLine(string.Empty);
                sb.AppendLine("     ''' <summary>");
                sb.AppendLine("     ''' Base class for " + _table.Name + ".  Do not make changes to this class,");
                sb.AppendLine("     ''' instead, put additional code in the " + _table.Name + " class");
                sb.AppendLine("     ''' </summary>");
                // MVC5 base classes inherit Models.<Table><WordModel>; column fields and column
                // properties are written only for ASPNET45 and WinForms.
                if (_appType == ApplicationType.ASPNETMVC5)
                {
                    sb.AppendLine("     Public Class " + _table.Name + MyConstants.WordBase);
                    sb.AppendLine("         Inherits " + MyConstants.WordModels + "." + _table.Name + MyConstants.WordModel);
                }
                else
                {
                    sb.AppendLine("     Public Class " + _table.Name + MyConstants.WordBase);
                }

                if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.WINFORMS)
                {
                    // Backing fields are written before the properties that read them; other app
                    // types get no private members at all.
                    WritePrivateVariables(sb);
                }
                // Each call appends to the same builder, so this order is the member order of the
                // generated class. VB resolves members regardless of order, so GetSortExpression,
                // which is written at the end of WriteMethods, can still be called by the paging
                // methods above it.
                WriteProperties(sb);
                WriteConstructor(sb);
                WriteMethods(sb);
                WriteComparison(sb);
                sb.AppendLine("     End Class");
                sb.AppendLine("End Namespace");

                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Writes one private backing field per column, plus an object field for each foreign key
        /// whose table is selected, a Decimal total field for each money or decimal column, and
        /// related-table fields from Functions. Field names are "_" followed by the keyword-safe
        /// camel-case name, the same expression WriteProperties uses in its Get and Set bodies, so
        /// the two must change together.
        /// </summary>
        private void WritePrivateVariables(StringBuilder sb)
        {
            var foreignKeyList = new StringBuilder();
            int counter = 0;

            sb.AppendLine("         ' private members");
            foreach (Column column in _table.Columns)
            {
                string columnNameCamelStyle = Functions.GetNoneKeywordVariableName(column.NameCamelStyle, _language);
                string type = column.SystemType;
                // Nullable non-key columns of any type other than those listed are wrapped; for
                // example, a nullable non-key Integer column becomes System.Nullable(Of Integer).
                // String (compared case-insensitively), Binary, object and XElement columns stay
                // as they are, and key columns are never wrapped even when nullable.
                if (column.IsNullable &&
                    column.SystemType.ToLower() != "string" &&
                    column.SystemType != "System.Data.Linq.Binary" &&
                    column.SystemType != "object" &&
                    column.SystemType != "System.Xml.Linq.XElement" &&
                    !column.IsPrimaryKey)
                {
                    type = "System.Nullable(Of " + column.SystemType + ")";
                }

                sb.AppendLine("         Private _" + columnNameCamelStyle + " As " + type);

                // A foreign-key object field is written only when the referenced owner.name pair
                // appears in _selectedTables; Find returns null for an unselected table, and then
                // no field is written.
                if (column.IsForeignKey && _selectedTables.Find(t => t.Owner + "." + t.Name == column.ForeignKeyTableOwner + "." + column.ForeignKeyTableName) != null)
                {
                    string foreignKeyTableName = column.ForeignKeyTableName;

                    // Checking for table names that are referencing multiple columns of the same table name e.g. Payroll table's ApprovedByEmployeeID and PreparedByEmployeeID
                    // E.g. when Payroll table's ApprovedByEmployeeID column is found: Employee will not add an counter to it and the line below will not become True since
                    // we are still retrieving Employee records at this iteration.  It will become True when the PreparedByEmployeeID column is being addressed
                    if (("," + foreignKeyList.ToString()).Contains("," + column.ForeignKeyTableName + ","))
                    {
                        // Example: foreignKeyList starts empty, so the first Employee reference
                        // gets no suffix. After it the list is "Employee,", so ",Employee," is
                        // found for the next reference, which becomes Employee1. The counter is
                        // shared by all tables, so a later repeated Department reference becomes
                        // Department2, not Department1. The leading comma makes the search match
                        // whole names only, so an entry "SubEmployee," does not count as Employee.
                        counter++;
                        foreignKeyTableName = foreignKeyTableName + counter.ToString();
                    }
                    // Keyword escaping is applied after the numeric suffix, and only the field
                    // name changes; the declared type stays the plain ForeignKeyTableName.
                    foreignKeyTableName = Functions.GetNoneKeywordVariableName(foreignKeyTableName, _language);
                    string objectVariableName = Functions.ConvertToCamel(foreignKeyTableName);
                    sb.AppendLine("         Private _" + objectVariableName + " As " + column.ForeignKeyTableName);

                    // A table is recorded only after the check, so its first reference is never
                    // suffixed.
                    foreignKeyList.Append(column.ForeignKeyTableName + ",");
                }

                // Money and decimal columns get an extra Decimal field with the
                // MyConstants.WordTotal suffix; it backs the matching Total property written in
                // WriteProperties.
                if (column.IsMoneyOrDecimalField)
                {
                    sb.AppendLine("         Private _" + columnNameCamelStyle + MyConstants.WordTotal + " As Decimal");
                }
            }

            // Related-table private members are left to Functions and selected by the
            // BusinessObjectBaseWritePrivateMembers part.
            Functions.WriteRelatedTableStringBuilder(_table, sb, RelatedTablePart.BusinessObjectBaseWritePrivateMembers, _selectedTables, _referencedTables, _language);
            sb.AppendLine(string.Empty);
        }

        /// <summary>
        /// Writes properties in three groups: column properties with their Total companions
        /// (ASPNET45 and WinForms only), Lazy single-object properties for columns flagged
        /// IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK, and Lazy list properties for selected
        /// tables that reference this one. The foreignKeyList and counter locals are separate from
        /// those in WritePrivateVariables and start again from empty and zero here.
        /// </summary>
        private void WriteProperties(StringBuilder sb)
        {
            var foreignKeyList = new StringBuilder();
            int counter = 0;

            // Column properties are written under the same app-type condition as the backing
            // fields in Generate, so each Get and Set refers to a field that exists.
            if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.WINFORMS)
            {
                foreach (Column column in _table.Columns)
                {
                    string columnNameCamelStyle = Functions.GetNoneKeywordVariableName(column.NameCamelStyle, _language);
                    string type = column.SystemType;
                    // Uses the same wrapping rule as WritePrivateVariables, so the property type
                    // and the field type agree.
                    if (column.IsNullable &&
                        column.SystemType.ToLower() != "string" &&
                        column.SystemType != "System.Data.Linq.Binary" &&
                        column.SystemType != "object" &&
                        column.SystemType != "System.Xml.Linq.XElement" &&
                        !column.IsPrimaryKey)
                    {
                        type = "System.Nullable(Of " + column.SystemType + ")";
                    }
                    sb.AppendLine("         ''' <summary>");
                    sb.AppendLine("         ''' Gets or Sets " + column.Name);
                    sb.AppendLine("         ''' </summary>");

                    // Required rules for ASPNET45: a key column not flagged IsPrimaryKeyUnique
                    // gets <Required()>, and a key flagged IsPrimaryKeyUnique gets nothing. A
                    // non-nullable non-key column gets <Required()> unless IsPrimaryKeyUnique is
                    // set, and nullable non-key columns get nothing. The empty branches keep those
                    // cases from reaching the last test.
                    if (_appType == ApplicationType.ASPNET45)
                    {
                        if (column.IsPrimaryKey && !column.IsPrimaryKeyUnique)
                        {
                            // The trailing space and underscore are VB line continuation, joining
                            // the attribute to the Property line that follows.
                            sb.AppendLine("         <Required()> _");
                        }
                        else if (column.IsPrimaryKey && column.IsPrimaryKeyUnique)
                        { }
                        else if ((!column.IsNullable) && column.IsPrimaryKeyUnique)
                        { }
                        else if (!column.IsNullable)
                        {
                            sb.AppendLine("         <Required()> _");
                        }
                    }
                    sb.AppendLine("         Public Property " + column.Name + "() As " + type);
                    sb.AppendLine("             Get");
                    sb.AppendLine("                 Return _" + columnNameCamelStyle);
                    sb.AppendLine("             End Get");
                    sb.AppendLine("             Set(ByVal value As " + type + ")");
                    sb.AppendLine("                 _" + columnNameCamelStyle + " = value");
                    sb.AppendLine("             End Set");
                    sb.AppendLine("         End Property");
                    sb.AppendLine(string.Empty);

                    if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.WINFORMS)
                    {
                        // Each money or decimal column gets a Decimal <Name><WordTotal> property
                        // over the total field from WritePrivateVariables, and the API
                        // SelectTotals method reads these properties.
                        if (column.IsMoneyOrDecimalField)
                        {
                            sb.AppendLine("         ''' <summary>");
                            sb.AppendLine("         ''' Gets or Sets " + column.Name + MyConstants.WordTotal);
                            sb.AppendLine("         ''' </summary>");
                            sb.AppendLine("         Public Property " + column.Name + MyConstants.WordTotal + "() As Decimal");
                            sb.AppendLine("             Get");
                            sb.AppendLine("                 Return _" + columnNameCamelStyle + MyConstants.WordTotal);
                            sb.AppendLine("             End Get");
                            sb.AppendLine("             Set(ByVal value As Decimal)");
                            sb.AppendLine("                 _" + columnNameCamelStyle + MyConstants.WordTotal + " = value");
                            sb.AppendLine("             End Set");
                            sb.AppendLine("         End Property");
                            sb.AppendLine(string.Empty);
                        }
                    }
                }
            }

            // One to Many Side (e.g. for Employee.vb Related Properties are Order, ComputerAssetPool, AuditTrail)
            foreach (Column c in _table.Columns)
            {
                // Only flagged columns get a related-object property. Its name starts from the
                // referenced table name and gets the same repeat suffix as the private fields.
                if (c.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                {
                    // Checking for table names that are referencing multiple columns of the same table name e.g. Payroll table's ApprovedByEmployeeID and PreparedByEmployeeID
                    // E.g. when Payroll table's ApprovedByEmployeeID column is found: Employee will not add an counter to it and the line below will not become True since
                    // we are still retrieving Employee records at this iteration.  It will become True when the PreparedByEmployeeID column is being addressed
                    string objectVariableName = c.ForeignKeyTableName;
                    if (("," + foreignKeyList.ToString()).Contains("," + c.ForeignKeyTableName + ","))
                    {
                        counter++;
                        objectVariableName = objectVariableName + counter.ToString();
                    }
                    // WinForms output keeps the raw name here, without keyword escaping.
                    if (_appType != ApplicationType.WINFORMS)
                    {
                        objectVariableName = Functions.GetNoneKeywordVariableName(objectVariableName, _language);
                    }

                    if (c.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                    {
                        sb.AppendLine("         ''' <summary>");
                        sb.AppendLine("         ''' Gets or sets the Related " + c.ForeignKeyTableName + ".  Related to column " + c.Name);
                        sb.AppendLine("         ''' </summary>");
                        // ScriptIgnore keeps JavaScriptSerializer from serializing the Lazy
                        // related object; WinForms output leaves the attribute out.
                        if (_appType != ApplicationType.WINFORMS)
                        {
                            sb.AppendLine("         <ScriptIgnore()> _");
                        }

                        // E.g. Employee.ManagedByEmployeeID
                        if (_table.Name == c.ForeignKeyTable.Name)
                        {
                            sb.AppendLine("         Public ReadOnly Property " + c.ForeignKeyTable.Name + c.Name + "() As Lazy(Of " + c.ForeignKeyTableName + ")");
                        }
                        // E.g. Department.Departmentid
                        else if (_table.Name.ToLower() == c.ForeignKeyTableName.ToLower())
                        {
                            sb.AppendLine("         Public ReadOnly Property " + objectVariableName + c.Name + "() As Lazy(Of " + c.ForeignKeyTableName + ")");
                        }
                        else
                        {
                            sb.AppendLine("         Public ReadOnly Property " + objectVariableName + "() As Lazy(Of " + c.ForeignKeyTableName + ")");
                        }
                        sb.AppendLine("             Get");
                        // This is the converted key expression for the non-nullable branch; it is
                        // computed for every flagged column but used only there.
                        string variable = Functions.GetForeignKeyVariableWithConvert(c.ForeignKeyTable, c);
                        // Nullable
                        if (c.IsNullable)
                        {
                            // For a nullable string key, a null or empty value yields Nothing, so
                            // no lookup is attempted; otherwise the Lazy defers SelectByPrimaryKey
                            // until .Value is first read.
                            if (c.SystemType.ToLower() == "string")
                            {
                                sb.AppendLine("                 If Not String.IsNullOrEmpty(" + c.Name + ") Then");
                                sb.AppendLine("                     Return New Lazy(Of " + c.ForeignKeyTableName + ")(Function()" + MyConstants.WordBusinessObject + "." + c.ForeignKeyTableName + ".SelectByPrimaryKey(" + c.Name + "))");
                                sb.AppendLine("                 Else");
                                sb.AppendLine("                     Return Nothing");
                                sb.AppendLine("                 End If");
                            }
                            else
                            {
                                // For a nullable value key, the generated getter parses the
                                // property's ToString(). An empty Nullable gives an empty string,
                                // so TryParse fails and the getter returns Nothing. A Nullable(Of
                                // Integer) holding 5 yields "5", value 5, and a Lazy that loads
                                // the related row with key 5.
                                sb.AppendLine("                 Dim value As " + c.SystemType);
                                sb.AppendLine("                 Dim hasValue As Boolean = " + c.SystemTypeNative + ".TryParse(" + c.Name + ".ToString(), value)");
                                sb.AppendLine(string.Empty);
                                sb.AppendLine("                 If hasValue Then");
                                sb.AppendLine("                     Return New Lazy(Of " + c.ForeignKeyTableName + ")(Function() " + MyConstants.WordBusinessObject + "." + c.ForeignKeyTableName + ".SelectByPrimaryKey(value))");
                                sb.AppendLine("                 Else");
                                sb.AppendLine("                     Return Nothing");
                                sb.AppendLine("                 End If");
                            }
                        }
                        else
                        {
                            // For a non-nullable key, a Lazy is always returned, and the related
                            // row is loaded on the first .Value access.
                            sb.AppendLine("                 Return New Lazy(Of " + c.ForeignKeyTableName + ")(Function() " + MyConstants.WordBusinessObject + "." + c.ForeignKeyTableName + ".SelectByPrimaryKey(" + variable + "))");
                        }
                        sb.AppendLine("             End Get");
                        sb.AppendLine("         End Property");
                        sb.AppendLine(string.Empty);
                    }

                    // A table is recorded after its property is written, so its first reference
                    // keeps the bare name and each later one takes the next counter value.
                    foreignKeyList.Append(c.ForeignKeyTableName + ",");
                }
            }

            // Many to Many Side (e.g. for Employee.vb Related Properties are Orders, Departments)
            if (_table.PrimaryKeyCount == 1)
            {
                var sb3 = new StringBuilder();
                // Each row whose positions 4 and 5 equal this table's original owner and name is
                // used. Positions 1 and 2 give the referencing table's owner and name, 6 gives the
                // referencing column, and 3 gives the name placed after "By" in the called select
                // method; all are Pascal-cased first.
                if (_referencedTables != null && _referencedTables.Rows.Count > 0)
                {
                    foreach (DataRow r in _referencedTables.Rows)
                    {
                        if (_table.OwnerOriginal == r[4].ToString() && _table.NameOriginal == r[5].ToString())
                        {
                            string referencingTableOwner = Functions.ConvertToPascal(r[1].ToString());
                            string referencingTableName = Functions.ConvertToPascal(r[2].ToString());
                            string referencingColumn = Functions.ConvertToPascal(r[6].ToString());
                            string friendTableName = Functions.ConvertToPascal(r[3].ToString());

                            // sb3 lists the referencing tables already handled, using the same
                            // leading-comma whole-name match. Only the first matching row per
                            // referencing table produces a property; later rows for that table are
                            // skipped even when their column differs.
                            if (!("," + sb3.ToString()).Contains("," + referencingTableName + ","))
                            {
                                // The referencing table must also be among the selected tables.
                                // Otherwise no property is written and the table is not recorded
                                // in sb3, so a later row for it is checked again.
                                Table friendTable = Functions.GetTableFromSelectedTables(referencingTableOwner, referencingTableName, _selectedTables);
                                if (friendTable != null)
                                {
                                    Functions.GetCommaDelimitedPrimaryKeyVariablesWithConvert(_table, _language);

                                    sb.AppendLine("         ''' <summary>");
                                    sb.AppendLine("         ''' Gets or sets the related " + referencingTableName + "(s) by " + referencingColumn);
                                    sb.AppendLine("         ''' </summary>");
                                    sb.AppendLine("         <ScriptIgnore()> _");
                                    // The property name is the referencing table name plus
                                    // MyConstants.WordList. It returns a Lazy(Of List(Of ...))
                                    // that runs the select only when .Value is read.
                                    sb.AppendLine("         Public ReadOnly Property " + referencingTableName + MyConstants.WordList + "() As Lazy(Of List(Of " + referencingTableName + "))");
                                    sb.AppendLine("             Get");
                                    // The generated guard depends on the type of this table's
                                    // first key: a string key is tested with String.IsNullOrEmpty,
                                    // and other types go through TryParse.
                                    if (_table.FirstPrimaryKeySystemType.ToLower() == "string")
                                    {
                                        sb.AppendLine("                 If Not String.IsNullOrEmpty(" + _table.FirstPrimaryKeyName + ") Then");

                                        // These app types pass the referencing column; the others
                                        // pass the primary key.
                                        if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                                        {
                                            sb.AppendLine("                     Return New Lazy(Of List(Of " + friendTable.Name + "))(Function() " + friendTable.Name + ".Select" + friendTable.Name + MyConstants.WordList + "By" + friendTableName + "(" + referencingColumn + "))");
                                        }
                                        else
                                        {
                                            sb.AppendLine("                     Return New Lazy(Of List(Of " + friendTable.Name + "))(Function() " + friendTable.Name + ".Select" + friendTable.Name + MyConstants.WordList + "By" + friendTableName + "(" + _table.FirstPrimaryKeyName + "))");
                                        }
                                        sb.AppendLine("                 Else");
                                        sb.AppendLine("                     Return Nothing");
                                        sb.AppendLine("                 End If");
                                    }
                                    else
                                    {
                                        // For non-string keys the generated getter returns Nothing
                                        // whenever TryParse of the referencing value's text fails,
                                        // so no query runs.
                                        sb.AppendLine("                 Dim value As " + _table.FirstPrimaryKeySystemType);
                                        sb.AppendLine("                 Dim hasValue As Boolean = " + _table.FirstPrimaryKeySystemTypeNative + ".TryParse(" + referencingColumn + ".ToString(), value)");
                                        sb.AppendLine(string.Empty);
                                        sb.AppendLine("                 If hasValue Then");

                                        if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                                        {
                                            sb.AppendLine("                     Return New Lazy(Of List(Of " + friendTable.Name + "))(Function() " + friendTable.Name + ".Select" + friendTable.Name + MyConstants.WordList + "By" + friendTableName + "(value))");
                                        }
                                        else
                                        {
                                            sb.AppendLine("                     Return New Lazy(Of List(Of " + friendTable.Name + "))(Function() " + friendTable.Name + ".Select" + friendTable.Name + MyConstants.WordList + "By" + friendTableName + "(value))");
                                        }

                                        sb.AppendLine("                 Else");
                                        sb.AppendLine("                     Return Nothing");
                                        sb.AppendLine("                 End If");
                                    }
                                    sb.AppendLine("             End Get");
                                    sb.AppendLine("         End Property");
                                    sb.AppendLine(string.Empty);

                                    // A table is recorded only after its property has been
                                    // written.
                                    sb3.Append(referencingTableName + ",");
                                }
                            }
                        }
                    }
                }
            }
            // Any further related-table properties come from Functions under the
            // BusinessObjectBaseWriteProperties part.
            Functions.WriteRelatedTableStringBuilder(_table, sb, RelatedTablePart.BusinessObjectBaseWriteProperties, _selectedTables, _referencedTables, _language);
            sb.AppendLine(string.Empty);
        }

        /// <summary>
        /// Every class built by Generate gets an explicit, empty Public Sub New(), placed after the
        /// properties.
        /// </summary>
        private void WriteConstructor(StringBuilder sb)
        {
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Constructor");
            sb.AppendLine("         ''' </summary>");
            sb.AppendLine("         Public Sub New()");
            sb.AppendLine("         End Sub");
        }

        /// <summary>
        /// Chooses methods by source and app type. For tables, SelectByPrimaryKey and Update are
        /// skipped when IsContainsPrimaryAndForeignKeyColumnsOnly is set. Count and paging methods
        /// appear only for ASPNET45, MVC5 and WinForms, dynamic-where selects are skipped for
        /// TwoPointZero, and the drop-down method needs a single key column. Insert and Delete are
        /// always written for tables. Stored-procedure sources get only count and paging methods,
        /// and only for those three app types.
        /// </summary>
        private void WriteMethods(StringBuilder sb)
        {
            if (_generateFrom == DatabaseObjectToGenerateFrom.Tables)
            {
                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                {
                    WriteSelectByPrimaryKeyMethod(sb);
                }

                if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                {
                    WriteGetRecordCountMethod(sb);
                    WriteGetRecordByCountMethods(sb);
                    WriteGetRecordCountDynamicWhere(sb);
                    WriteSelectSkipAndTakeMethod(sb);
                    WriteSelectSkipAndTakeNoTotalRowCountMethod(sb);
                    WriteSelectSkipAndTakeByMethods(sb);
                    WriteSelectSkipAndTakeDynamicWhereMethod(sb);
                    // The second call writes the overload without the out totalRowCount parameter;
                    // VB tells the two overloads apart by their parameter lists.
                    WriteSelectSkipAndTakeDynamicWhereMethod(sb, false);
                    if (_table.IsContainsMoneyOrDecimalField)
                    {
                        WriteSelectTotalsMethod(sb);
                    }
                }

                WriteSelectAllMethod(sb);
                WriteSelectAllWithSortExpressionMethod(sb);
                if (_appVersion != ApplicationVersion.TwoPointZero)
                {
                    WriteSelectAllDynamicWhereMethod(sb);
                    WriteSelectAllDynamicWhereWithSortExpressionMethod(sb);
                }
                WriteCollectionByMethods(sb);
                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly && _table.PrimaryKeyCount == 1)
                {
                    WriteSelectDropDownListData(sb);
                }
                WriteSortByExpressionMethod(sb);

                WriteInsertMethod(sb);
                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                {
                    WriteUpdateMethod(sb);
                }
                WriteDeleteMethod(sb);
            }
            else // BusinessObjectBase from stored procedure
            {
                if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                {
                    WriteGetRecordCountMethod(sb);
                    WriteSelectSkipAndTakeMethod(sb);
                    WriteSelectSkipAndTakeNoTotalRowCountMethod(sb);
                }
            }
            // GetSortExpression is written for every source type, since the generated
            // SelectSkipAndTake bodies call it.
            WriteGetSortExpressionMethod(sb);
        }

        /// <summary>
        /// Returns method text instead of writing a file; it is used in the API-controller mode,
        /// where _businessObjectName is set. For table sources it leaves out, compared with
        /// WriteMethods, the SelectSkipAndTake overload with an out total, the sorted dynamic-where
        /// select, SortByExpression, and Insert, Update and Delete. For MVC5 it adds
        /// GetJsonCollection.
        /// </summary>
        internal string WriteMethodsForControllerBase()
        {
            var sb = new StringBuilder();

            if (_generateFrom == DatabaseObjectToGenerateFrom.Tables)
            {
                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                {
                    WriteSelectByPrimaryKeyMethod(sb);
                }

                if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                {
                    WriteGetRecordCountMethod(sb);
                    WriteGetRecordByCountMethods(sb);
                    WriteGetRecordCountDynamicWhere(sb);
                    WriteSelectSkipAndTakeNoTotalRowCountMethod(sb);
                    WriteSelectSkipAndTakeByMethods(sb);
                    // In API mode this single call already writes the variant without
                    // totalRowCount, because that method forces it.
                    WriteSelectSkipAndTakeDynamicWhereMethod(sb);
                    if (_table.IsContainsMoneyOrDecimalField)
                    {
                        WriteSelectTotalsMethod(sb);
                    }
                }

                WriteSelectAllMethod(sb);
                WriteSelectAllWithSortExpressionMethod(sb);
                if (_appVersion != ApplicationVersion.TwoPointZero)
                {
                    WriteSelectAllDynamicWhereMethod(sb);
                }
                WriteCollectionByMethods(sb);
                if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly && _table.PrimaryKeyCount == 1)
                {
                    WriteSelectDropDownListData(sb);
                }
                if (_appType == ApplicationType.ASPNETMVC5)
                {
                    WriteGetJsonCollectionMethod(sb);
                }
            }
            else // BusinessObjectBase from stored procedure
            {
                // For stored-procedure sources, only BusinessObjectBase mode gets SelectAll, its
                // sorted overload and SortByExpression; other modes get nothing from this branch.
                if (_businessObjectBaseType == BusinessObjectBaseType.BusinessObjectBase)
                {
                    WriteSelectAllMethod(sb);
                    WriteSelectAllWithSortExpressionMethod(sb);
                    WriteSortByExpressionMethod(sb);
                }
            }

            // Here GetSortExpression is written only for table sources.
            if (_generateFrom == DatabaseObjectToGenerateFrom.Tables)
            {
                WriteGetSortExpressionMethod(sb);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Entity mode writes, for table Employee, "Public Shared Function GetRecordCount() As
        /// Integer" returning EmployeeDataLayer.GetRecordCount(). API mode writes an instance
        /// method with a returns doc line and an HttpGet attribute that forwards to
        /// _businessObjectName.GetRecordCount().
        /// </summary>
        private void WriteGetRecordCountMethod(StringBuilder sb)
        {
            var methodModifier = new StringBuilder();
            string classOwner = "Shared ";
            string spacer = "DataLayer";

            // BusinessObject for ApiControllerBase
            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                classOwner = string.Empty;
                spacer = string.Empty;
                methodModifier.AppendLine("         ''' <returns>Total number of records in the " + _table.Name + " table</returns>");
                methodModifier.AppendLine("         <HttpGet> _");
            }

            sb.AppendLine(string.Empty);
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Gets the total number of records in the " + _table.Name + " table");
            sb.AppendLine("         ''' </summary>");
            // methodModifier is empty in entity mode, so nothing is appended there.
            sb.Append(methodModifier.ToString());
            sb.AppendLine("         Public " + classOwner + "Function GetRecordCount() As Integer");
            // BusinessObject for ApiControllerBase
            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                sb.AppendLine("             Return " + _businessObjectName + ".GetRecordCount()");
            }
            else
            {
                sb.AppendLine("             Return " + _table.Name + spacer + ".GetRecordCount()");
            }
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// Writes one GetRecordCountBy&lt;Column&gt; per foreign key column. In API mode the
        /// parameter is renamed id, and because spacer is empty the body calls
        /// &lt;Table&gt;.GetRecordCountBy&lt;Column&gt;(id) on the table class; entity mode calls
        /// &lt;Table&gt;DataLayer with the camel-case column name.
        /// </summary>
        private void WriteGetRecordByCountMethods(StringBuilder sb)
        {
            string classOwner = "Shared ";
            string spacer = "DataLayer";

            // BusinessObject for ApiControllerBase
            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                classOwner = string.Empty;
                spacer = string.Empty;
            }

            foreach (Column column in _table.Columns)
            {
                if (column.IsForeignKey)
                {
                    var methodModifier = new StringBuilder();
                    string columnNameCameStyle = column.NameCamelStyle;

                    // BusinessObject for ApiControllerBase
                    if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
                    {
                        columnNameCameStyle = "id";
                        methodModifier.AppendLine("         ''' <param name=\"id\">" + column.NameCamelStyle + "</param>");
                        methodModifier.AppendLine("         ''' <returns>Total number of records in the " + _table.Name + " table by " + column.NameCamelStyle + "</returns>");
                        methodModifier.AppendLine("         <HttpGet> _");
                    }

                    sb.AppendLine(string.Empty);
                    sb.AppendLine("         ''' <summary>");
                    sb.AppendLine("         ''' Gets the total number of records in the " + _table.Name + " table by " + column.Name);
                    sb.AppendLine("         ''' </summary>");
                    // BusinessObject for ApiControllerBase
                    if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
                    {
                        sb.Append(methodModifier.ToString());
                    }
                    // The parameter uses the column's own SystemType; for column EmployeeID on
                    // table Order this gives GetRecordCountByEmployeeID(<camel name> As <type>) As
                    // Integer.
                    sb.AppendLine("         Public " + classOwner + "Function GetRecordCountBy" + column.Name + "(" + columnNameCameStyle + " As " + column.SystemType + ") As Integer");
                    sb.AppendLine("             Return " + _table.Name + spacer + ".GetRecordCountBy" + column.Name + "(" + columnNameCameStyle + ")");
                    sb.AppendLine("         End Function");
                }
            }
        }

        /// <summary>
        /// Writes GetRecordCountDynamicWhere. Its parameters come from
        /// GetCommaDelimitedParamsForSearchMethod and its forwarded arguments from
        /// GetCommaDelimitedParamsForPassingToSearchMethod. Entity mode forwards to
        /// &lt;Table&gt;DataLayer; API mode drops Shared and forwards to _businessObjectName by
        /// replacing methodLine.
        /// </summary>
        private void WriteGetRecordCountDynamicWhere(StringBuilder sb)
        {
            var methodModifier = new StringBuilder();
            string classOwner = "Shared ";

            string methodLine = "             Return " + _table.Name + "DataLayer.GetRecordCountDynamicWhere(" + Functions.GetCommaDelimitedParamsForPassingToSearchMethod(_table) + ")";

            // BusinessObject for ApiControllerBase
            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                classOwner = string.Empty;
                var sb2 = new StringBuilder();
                // Parameter docs skip binary and spatial columns, the same filter used in
                // WriteSelectAllDynamicWhereWithSortExpressionMethod.
                foreach (Column column in _table.Columns)
                {
                    if (!column.IsBinaryOrSpatialDataType)
                    {
                        sb2.AppendLine("         ''' <param name=\"" + column.NameCamelStyle + "\">" + column.Name + "</param>");
                    }
                }
                methodModifier.Append(sb2.ToString());
                methodModifier.AppendLine("         ''' <returns>Total number of records in the " + _table.Name + " table based on the search parameters</returns>");
                methodModifier.AppendLine("         <HttpGet> _");

                methodLine = "             Return " + _businessObjectName + ".GetRecordCountDynamicWhere(" + Functions.GetCommaDelimitedParamsForPassingToSearchMethod(_table) + ")";
            }

            sb.AppendLine(string.Empty);
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Gets the total number of records in the " + _table.Name + " table based on search parameters");
            sb.AppendLine("         ''' </summary>");
            sb.AppendLine("         Public " + classOwner + "Function GetRecordCountDynamicWhere(" + Functions.GetCommaDelimitedParamsForSearchMethod(_table, _language) + ") As Integer");
            sb.AppendLine(methodLine);
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// Entity-only paging method with an out total. The generated body sets totalRowCount from
        /// GetRecordCount(), which counts the whole table, normalizes the sort with
        /// GetSortExpression, and calls the data layer with arguments reordered to
        /// (sortByExpression, startRowIndex, rows). Page 3 at 10 rows per page means rows 10 and
        /// startRowIndex 20.
        /// </summary>
        private void WriteSelectSkipAndTakeMethod(StringBuilder sb)
        {
            sb.AppendLine(string.Empty);
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Selects records as a collection (List) of " + _table.Name + " sorted by the sortByExpression and returns the rows (# of records) starting from the startRowIndex");
            sb.AppendLine("         ''' </summary>");
            sb.AppendLine("         Public Shared Function SelectSkipAndTake(rows As Integer, startRowIndex As Integer, <Out()> ByRef totalRowCount As Integer, sortByExpression As String) As List(Of " + _table.Name + ")");
            sb.AppendLine("             totalRowCount = GetRecordCount()");
            sb.AppendLine("             sortByExpression = GetSortExpression(sortByExpression)");
            sb.AppendLine(string.Empty);
            sb.AppendLine("             Return " + _table.Name + MyConstants.WordDataLayer + ".SelectSkipAndTake(sortByExpression, startRowIndex, rows)");
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// Paging without a total. In API mode the return type becomes Object, and the body first
        /// fills a local list from _businessObjectName.SelectSkipAndTake, then returns
        /// GetJsonCollection of it. The Dim line is written before methodLine because methodLine
        /// reads that local.
        /// </summary>
        private void WriteSelectSkipAndTakeNoTotalRowCountMethod(StringBuilder sb)
        {
            var methodModifier = new StringBuilder();
            string methodReturnType = "List(Of " + _table.Name + ")";
            string classOwner = "Shared ";
            string methodLine = "             Return " + _table.Name + MyConstants.WordDataLayer + ".SelectSkipAndTake(sortByExpression, startRowIndex, rows)";

            // BusinessObject for ApiControllerBase
            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                methodReturnType = "Object";
                classOwner = string.Empty;

                methodModifier.AppendLine("         ''' <param name=\"rows\">Number of rows to retrieve</param>");
                methodModifier.AppendLine("         ''' <param name=\"startRowIndex\">Zero-based.  Row index where to start taking rows from</param>");
                methodModifier.AppendLine("         ''' <param name=\"sortByExpression\">Field to sort and sort direction.  E.g. \"FieldName asc\" or \"FieldName desc\"</param>");
                methodModifier.AppendLine("         ''' <returns>Serialized " + _table.Name + " collection in json format</returns>");
                methodModifier.AppendLine("         <HttpGet> _");

                methodLine = "             Return GetJsonCollection(" + _table.VariableObjCollectionName + ")";
            }

            sb.AppendLine(string.Empty);
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Selects records as a collection (List) of " + _table.Name + " sorted by the sortByExpression and returns the rows (# of records) starting from the startRowIndex.  Use for non model-binded gridview control.  Does not return total row count.");
            sb.AppendLine("         ''' </summary>");
            sb.Append(methodModifier.ToString());
            sb.AppendLine("         Public " + classOwner + "Function SelectSkipAndTake(rows As Integer, startRowIndex As Integer, sortByExpression As String) As " + methodReturnType);
            sb.AppendLine("             sortByExpression = GetSortExpression(sortByExpression)");
            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As List(Of " + _table.Name + ") = " + _businessObjectName + ".SelectSkipAndTake(rows, startRowIndex, sortByExpression)");
            }
            sb.AppendLine(methodLine);
            sb.AppendLine("         End Function");
        }

        // Select Skip and Take By FK
        private void WriteSelectSkipAndTakeByMethods(StringBuilder sb)
        {
            // Entity mode writes both overloads for each foreign key, with and without the out
            // totalRowCount; API mode writes only the one without.
            foreach (Column column in _table.Columns)
            {
                if (column.IsForeignKey)
                {
                    if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
                    {
                        WriteSelectSkipAndTakeByMethods(sb, column, false);
                    }
                    else
                    {
                        WriteSelectSkipAndTakeByMethods(sb, column);
                        WriteSelectSkipAndTakeByMethods(sb, column, false);
                    }
                }
            }
        }

        // Select Skip and Take By FK
        private void WriteSelectSkipAndTakeByMethods(StringBuilder sb, Column column, bool isWithTotalRowCount = true)
        {
            // The signature is assembled from pieces that the mode and isWithTotalRowCount can
            // blank out; API mode drops Shared, the summary phrase and the out parameter, and
            // returns Object.
            var methodModifier = new StringBuilder();
            string methodReturnType = "List(Of " + _table.Name + ")";
            string classOwner = "Shared ";
            string msg2 = "and returns the rows (# of records) ";
            string totalRowCountParam = "<Out()> ByRef totalRowCount As Integer, ";
            string methodLine = "             Return " + _table.Name + MyConstants.WordDataLayer + ".SelectSkipAndTakeBy" + column.Name + "(sortByExpression, startRowIndex, ending, " + column.NameCamelStyle + ")";

            // BusinessObject for ApiControllerBase
            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                methodReturnType = "Object";
                classOwner = string.Empty;
                msg2 = string.Empty;
                totalRowCountParam = string.Empty;
                var sb2 = new StringBuilder();
                sb2.AppendLine("         ''' <param name=\"rows\">Number of rows to retrieve</param>");
                sb2.AppendLine("         ''' <param name=\"startRowIndex\">Zero-based.  Row index where to start taking rows from</param>");
                sb2.AppendLine("         ''' <param name=\"sortByExpression\">Field to sort and sort direction.  E.g. \"FieldName asc\" or \"FieldName desc\"</param>");
                sb2.AppendLine("         ''' <param name=\"" + column.NameCamelStyle + "\">" + column.Name + "</param>");
                sb2.AppendLine("         ''' <returns>Serialized " + _table.Name + " collection in json format</returns>");
                sb2.AppendLine("         <HttpGet> _");
                methodModifier.Append(sb2.ToString());

                methodLine = "             Return GetJsonCollection(" + _table.VariableObjCollectionName + ")";
            }
            // Without a total, the out parameter and its summary phrase are removed.
            if (isWithTotalRowCount == false)
            {
                msg2 = string.Empty;
                totalRowCountParam = string.Empty;
            }

            sb.AppendLine(string.Empty);
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Selects records by " + column.Name + " as a collection (List) of " + _table.Name + " sorted by the sortByExpression " + msg2 + "starting from the startRowIndex");
            sb.AppendLine("         ''' </summary>");
            sb.Append(methodModifier.ToString());
            sb.AppendLine("         Public " + classOwner + " Function SelectSkipAndTakeBy" + column.Name + "(rows As Integer, startRowIndex As Integer, " + totalRowCountParam + " sortByExpression As String, " + column.NameCamelStyle + " As " + column.SystemType + ") As " + methodReturnType);
            if (isWithTotalRowCount)
            {
                // The total comes from the data layer's GetRecordCountBy<Column>, so it counts
                // only rows with the given foreign key value.
                sb.AppendLine("             totalRowCount = " + _table.Name + MyConstants.WordDataLayer + ".GetRecordCountBy" + column.Name + "(" + column.NameCamelStyle + ")");
            }

            // BusinessObject for ApiControllerBase
            if (_appType == ApplicationType.ASPNETMVC5 && _businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                sb.AppendLine("             sortByExpression = GetSortExpression(sortByExpression)");
                sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As List(Of " + _table.Name + ") = " + _table.Name + ".SelectSkipAndTakeBy" + column.Name + "(rows, startRowIndex, sortByExpression, " + column.NameCamelStyle + ")");
            }
            else
            {
                sb.AppendLine("             Dim ending As Integer = startRowIndex + rows");
                sb.AppendLine("             sortByExpression = GetSortExpression(sortByExpression)");
            }

            sb.AppendLine(methodLine);
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// Writes SelectSkipAndTakeDynamicWhere. API mode forces isWithTotalRowCount to false, so
        /// the API method never has the out parameter whatever the caller passes; entity mode
        /// writes the overload the caller asks for.
        /// </summary>
        private void WriteSelectSkipAndTakeDynamicWhereMethod(StringBuilder sb, bool isWithTotalRowCount = true)
        {
            var methodModifier = new StringBuilder();
            string methodReturnType = "List(Of " + _table.Name + ")";
            string classOwner = "Shared ";
            string msg2 = "and returns the rows (# of records) ";
            string totalRowCountParam = "<Out()> ByRef totalRowCount As Integer, ";
            string parmsPassToMethod = Functions.GetCommaDelimitedParamsForPassingToSearchMethod(_table);

            // BusinessObject for ApiControllerBase
            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                methodReturnType = "Object";
                classOwner = string.Empty;
                var sb2 = new StringBuilder();
                foreach (Column column in _table.Columns)
                {
                    if (!column.IsBinaryOrSpatialDataType)
                    {
                        sb2.AppendLine("         ''' <param name=\"" + column.NameCamelStyle + "\">" + column.Name + "</param>");
                    }
                }
                methodModifier.Append(sb2.ToString());
                methodModifier.AppendLine("         ''' <param name=\"rows\">Number of rows to retrieve</param>");
                methodModifier.AppendLine("         ''' <param name=\"startRowIndex\">Zero-based.  Row index where to start taking rows from</param>");
                methodModifier.AppendLine("         ''' <param name=\"sortByExpression\">Field to sort and sort direction.  E.g. \"FieldName asc\" or \"FieldName desc\"</param>");
                methodModifier.AppendLine("         ''' <returns>Serialized " + _table.Name + " collection in json format</returns>");
                methodModifier.AppendLine("         <HttpGet> _");

                isWithTotalRowCount = false;
            }
            if (isWithTotalRowCount == false)
            {
                msg2 = string.Empty;
                totalRowCountParam = string.Empty;
            }

            sb.AppendLine(string.Empty);
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Selects records as a collection (List) of " + _table.Name + " sorted by the sortByExpression " + msg2 + "starting from the startRowIndex, based on the search parameters");
            sb.AppendLine("         ''' </summary>");
            sb.Append(methodModifier.ToString());
            // Parameter order is the search filters, rows, startRowIndex, the optional out total,
            // then sortByExpression; the entity data-layer call below reorders them to filters,
            // sortByExpression, startRowIndex, rows.
            sb.AppendLine("         Public " + classOwner + "Function SelectSkipAndTakeDynamicWhere(" + Functions.GetCommaDelimitedParamsForSearchMethod(_table, _language) + ", rows As Integer, startRowIndex As Integer, " + totalRowCountParam + "sortByExpression As String) As " + methodReturnType);
            if (isWithTotalRowCount)
            {
                // The total is computed by calling the generated GetRecordCountDynamicWhere with
                // the same filters, so it counts matching rows, not the whole table.
                sb.AppendLine("             totalRowCount = GetRecordCountDynamicWhere(" + parmsPassToMethod + ")");
            }
            sb.AppendLine("             sortByExpression = GetSortExpression(sortByExpression)");

            // BusinessObject for ApiControllerBase
            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As List(Of " + _table.Name + ") = " + _businessObjectName + ".SelectSkipAndTakeDynamicWhere(" + parmsPassToMethod + ", rows, startRowIndex, sortByExpression)");
                sb.AppendLine("             Return GetJsonCollection(" + _table.VariableObjCollectionName + ")");
            }
            else
            {
                sb.AppendLine("             Return " + _table.Name + MyConstants.WordDataLayer + ".SelectSkipAndTakeDynamicWhere(" + parmsPassToMethod + ", sortByExpression, startRowIndex, rows)");
            }

            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// totals collects "&lt;Name&gt;&lt;WordTotal&gt;, " entries for the summary example, and
        /// totals2 collects one anonymous-object member line per money or decimal column for the
        /// API body. The return type is the table class in entity mode and Object in API mode.
        /// </summary>
        private void WriteSelectTotalsMethod(StringBuilder sb)
        {
            var totals = new StringBuilder();
            var totals2 = new StringBuilder();
            string methodReturnType = _table.Name;
            string classOwner = "Shared ";

            // BusinessObject for ApiControllerBase
            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                methodReturnType = "Object";
                classOwner = string.Empty;
            }

            foreach (Column column in _table.Columns)
            {
                if (column.IsMoneyOrDecimalField)
                {
                    totals.Append(column.Name + MyConstants.WordTotal + ", ");
                    totals2.AppendLine("                 ." + column.Name + MyConstants.WordTotal + " = " + _table.VariableObjName + "." + column.Name + MyConstants.WordTotal + ", _");
                }
            }

            sb.AppendLine(string.Empty);
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Gets the grand total or sum of fields with a money or decimal data type.  E.g. " + Functions.RemoveLastComma(totals.ToString()));
            sb.AppendLine("         ''' </summary>");
            // BusinessObject for ApiControllerBase
            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                sb.AppendLine("         <HttpGet> _");
            }

            sb.AppendLine("         Public " + classOwner + "Function SelectTotals() As " + methodReturnType);
            // BusinessObject for ApiControllerBase
            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                // API mode calls the table class's SelectTotals and copies each total property
                // into an anonymous object, which is returned as Object.
                sb.AppendLine("             Dim " + _table.VariableObjName + " As " + _table.Name + " = " + _table.Name + ".SelectTotals()");
                sb.AppendLine(string.Empty);
                sb.AppendLine("             Dim jsonData = New With { _");
                sb.Append(Functions.RemoveTheVeryLastComma(totals2.ToString()));
                sb.AppendLine(string.Empty);
                sb.AppendLine("             }");
                sb.AppendLine(string.Empty);
                sb.AppendLine("             Return jsonData");
            }
            else
            {
                sb.AppendLine("             Return " + _table.Name + "DataLayer.SelectTotals()");
            }
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// Entity mode writes a Shared SelectByPrimaryKey that takes every key column with its type
        /// and forwards to &lt;Table&gt;DataLayer. Other modes write an instance HttpGet method.
        /// With one key its parameter is named id and typed as the first key's type; with several
        /// keys the full typed key list is used, and each key gets a param doc line.
        /// </summary>
        private void WriteSelectByPrimaryKeyMethod(StringBuilder sb)
        {
            sb.AppendLine(string.Empty);
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Selects a record by primary key(s)");
            sb.AppendLine("         ''' </summary>");
            // BusinessObject for Entity Class
            if (_businessObjectBaseType == BusinessObjectBaseType.BusinessObjectBase)
            {
                sb.AppendLine("         Public Shared Function SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, _language) + ") As " + _table.Name + "");
                sb.AppendLine("             Return " + _table.Name + "DataLayer.SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeys(_table, _language) + ")");
                sb.AppendLine("         End Function");
            }
            // BusinessObject for Controller or ApiController
            else
            {
                var jsonObjectDefaultValue = new StringBuilder();
                var jsonObjectBlank = new StringBuilder();

                string primaryKeyParams = "id";
                string primaryKeyParamsWithType = "id As " + _table.FirstPrimaryKeySystemType;

                if (_table.PrimaryKeyCount > 1)
                {
                    primaryKeyParams = Functions.GetCommaDelimitedPrimaryKeys(_table, Language.CSharp);
                    primaryKeyParamsWithType = Functions.GetCommaDelimitedPrimaryKeysAndType(_table, _language);
                    foreach (Column col in _table.PrimaryKeyColumns)
                    {
                        jsonObjectBlank.AppendLine("         ''' <param name=\"" + col.NameCamelStyle + "\">" + col.Name + "</param>");
                    }
                }
                else
                {
                    jsonObjectBlank.AppendLine("         ''' <param name=\"id\">id</param>");
                }

                // Builds the JSON projection. DateTime columns become short date strings, and
                // nullable ones map to Nothing when empty; for example, a nullable HireDate yields
                // If(<obj>.HireDate.HasValue, <obj>.HireDate.Value.ToShortDateString(), Nothing).
                // All other columns are copied as they are.
                foreach (Column col in _table.Columns)
                {
                    if (col.SystemTypeNative.ToLower() == "datetime")
                    {
                        if (col.IsNullable)
                        {
                            jsonObjectDefaultValue.AppendLine("                 ." + col.Name + " = If(" + _table.VariableObjName + "." + col.Name + ".HasValue, " + _table.VariableObjName + "." + col.Name + ".Value.ToShortDateString(), Nothing), _");
                        }
                        else
                        {
                            jsonObjectDefaultValue.AppendLine("                 ." + col.Name + " = " + _table.VariableObjName + "." + col.Name + ".ToShortDateString(), _");
                        }
                    }
                    else
                    {
                        jsonObjectDefaultValue.AppendLine("                 ." + col.Name + " = " + _table.VariableObjName + "." + col.Name + ", _");
                    }
                }

                sb.Append(jsonObjectBlank.ToString());
                sb.AppendLine("         ''' <returns>One serialized " + _table.Name + " record in json format</returns>");
                sb.AppendLine("         <HttpGet> _");
                sb.AppendLine("         Public Function SelectByPrimaryKey(" + primaryKeyParamsWithType + ") As Object");
                // The record is loaded through _businessObjectName and projected into an anonymous
                // object returned as Object.
                sb.AppendLine("             Dim " + _table.VariableObjName + " As " + _businessObjectName + " = " + _businessObjectName + ".SelectByPrimaryKey(" + primaryKeyParams + ")");
                sb.AppendLine(string.Empty);
                sb.AppendLine("             Dim jsonData = New With { _");
                sb.Append(Functions.RemoveTheVeryLastComma(jsonObjectDefaultValue.ToString()));
                sb.AppendLine(string.Empty);
                sb.AppendLine("             }");
                sb.AppendLine(string.Empty);
                sb.AppendLine("             Return jsonData");
                sb.AppendLine("         End Function");
            }
        }

        /// <summary>
        /// Entity mode forwards SelectAll to &lt;Table&gt;DataLayer; API mode drops Shared, returns
        /// Object and passes the business object's list through GetJsonCollection.
        /// </summary>
        private void WriteSelectAllMethod(StringBuilder sb)
        {
            string methodReturnType = "List(Of " + _table.Name + ")";
            string classOwner = "Shared ";

            // BusinessObject for ApiControllerBase
            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                methodReturnType = "Object";
                classOwner = string.Empty;
            }

            sb.AppendLine(string.Empty);
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Selects all records as a collection (List) of " + _table.Name + "");
            sb.AppendLine("         ''' </summary>");
            // BusinessObject for ApiControllerBase
            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                sb.AppendLine("         ''' <returns>Serialized " + _table.Name + " collection in json format</returns>");
                sb.AppendLine("         <HttpGet> _");
            }
            sb.AppendLine("         Public " + classOwner + "Function SelectAll() As " + methodReturnType);
            // BusinessObject for ApiControllerBase
            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As List(Of " + _table.Name + ") = " + _businessObjectName + ".SelectAll()");
                sb.AppendLine("             Return GetJsonCollection(" + _table.VariableObjCollectionName + ")");
            }
            else
            {
                sb.AppendLine("             Return " + _table.Name + "DataLayer.SelectAll()");
            }
            sb.AppendLine("         End Function");
        }

        private void WriteSelectAllWithSortExpressionMethod(StringBuilder sb)
        {
            string methodReturnType = "List(Of " + _table.Name + ")";
            string classOwner = "Shared ";

            // BusinessObject for ApiControllerBase
            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                methodReturnType = "Object";
                classOwner = string.Empty;
            }

            sb.AppendLine(string.Empty);
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Selects all records as a collection (List) of " + _table.Name + " sorted by the sort expression");
            sb.AppendLine("         ''' </summary>");
            // BusinessObject for ApiControllerBase
            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                sb.AppendLine("         ''' <param name=\"sortExpression\">Field to sort and sort direction.  E.g. \"FieldName asc\" or \"FieldName desc\"</param>");
                sb.AppendLine("         ''' <returns>Serialized " + _table.Name + " collection in json format</returns>");
                sb.AppendLine("         <HttpGet> _");
            }
            sb.AppendLine("         Public " + classOwner + "Function SelectAll(sortExpression As String) As " + methodReturnType);
            // BusinessObject for ApiControllerBase
            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As List(Of " + _table.Name + ") = " + _businessObjectName + ".SelectAll(sortExpression)");
                sb.AppendLine("             Return GetJsonCollection(" + _table.VariableObjCollectionName + ")");
            }
            else
            {
                // Entity mode loads every row from the data layer and sorts in memory with the
                // generated SortByExpression, so no ordering is requested from the data layer
                // here.
                sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As List(Of " + _table.Name + ") = " + _table.Name + MyConstants.WordDataLayer + ".SelectAll()");
                sb.AppendLine("             Return SortByExpression(" + _table.VariableObjCollectionName + ", sortExpression)");
            }
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// Same shape as GetRecordCountDynamicWhere: filter parameters and forwarded arguments come
        /// from the two Functions helpers. API mode adds param docs for non-binary, non-spatial
        /// columns and returns the JSON collection.
        /// </summary>
        private void WriteSelectAllDynamicWhereMethod(StringBuilder sb)
        {
            sb.AppendLine(string.Empty);
            var methodModifier = new StringBuilder();
            string methodReturnType = "List(Of " + _table.Name + ")";
            string classOwner = "Shared ";
            string parmsPassToMethod = Functions.GetCommaDelimitedParamsForPassingToSearchMethod(_table);

            // BusinessObject for ApiControllerBase
            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                methodReturnType = "Object";
                classOwner = string.Empty;
                var sb2 = new StringBuilder();
                foreach (Column column in _table.Columns)
                {
                    if (!column.IsBinaryOrSpatialDataType)
                    {
                        sb2.AppendLine("         ''' <param name=\"" + column.NameCamelStyle + "\">" + column.Name + "</param>");
                    }
                }
                methodModifier.Append(sb2.ToString());
                methodModifier.AppendLine("         ''' <returns>Serialized " + _table.Name + " collection in json format</returns>");
                methodModifier.AppendLine("         <HttpGet> _");
            }

            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Selects records based on the passed filters as a collection (List) of " + _table.Name + ".");
            sb.AppendLine("         ''' </summary>");
            sb.Append(methodModifier.ToString());
            sb.AppendLine("         Public " + classOwner + "Function SelectAllDynamicWhere(" + Functions.GetCommaDelimitedParamsForSearchMethod(_table, _language) + ") As " + methodReturnType);
            if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
            {
                sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As List(Of " + _table.Name + ") = " + _businessObjectName + ".SelectAllDynamicWhere(" + parmsPassToMethod + ")");
                sb.AppendLine("             Return GetJsonCollection(" + _table.VariableObjCollectionName + ")");
            }
            else
            {
                sb.AppendLine("             Return " + _table.Name + "DataLayer.SelectAllDynamicWhere(" + parmsPassToMethod + ")");
            }
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// Writes a sorted SelectAllDynamicWhere overload with its own parameter list. String
        /// columns stay String, other non-binary, non-spatial columns become System.Nullable(Of T),
        /// and sortExpression comes last. For columns EmployeeID (Integer) and LastName (String)
        /// this gives "&lt;camel EmployeeID&gt; As System.Nullable(Of Integer), &lt;camel
        /// LastName&gt; As String, sortExpression As String". The body filters through the data
        /// layer, then sorts in memory.
        /// </summary>
        private void WriteSelectAllDynamicWhereWithSortExpressionMethod(StringBuilder sb)
        {
            sb.AppendLine(string.Empty);
            var declareVariables = new StringBuilder();
            var callingDynamicSearch = new StringBuilder();
            foreach (Column column in _table.Columns)
            {
                if (!column.IsBinaryOrSpatialDataType)
                {
                    if (column.SystemType.ToLower() == "string")
                    {
                        declareVariables.Append(column.NameCamelStyle + " As String, ");
                    }
                    else
                    {
                        declareVariables.Append(column.NameCamelStyle + " As System.Nullable(Of " + column.SystemType + "), ");
                    }
                    // Arguments are collected in the same loop as the parameters, so both lists
                    // have the same columns in the same order. The parameter list keeps its
                    // trailing ", " because sortExpression follows it.
                    callingDynamicSearch.Append(column.NameCamelStyle + ", ");
                }
            }

            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Selects records based on the passed filters as a collection (List) of " + _table.Name + " sorted by the sort expression.");
            sb.AppendLine("         ''' </summary>");
            sb.AppendLine("         Public Shared Function SelectAllDynamicWhere(" + declareVariables.ToString() + "sortExpression As String) As List(Of " + _table.Name + ")");
            // RemoveLastComma trims the argument list, since nothing follows it in the call.
            sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As List(Of " + _table.Name + ") = " + _table.Name + "DataLayer.SelectAllDynamicWhere(" + Functions.RemoveLastComma(callingDynamicSearch.ToString()) + ")");
            sb.AppendLine("             Return SortByExpression(" + _table.VariableObjCollectionName + ", sortExpression)");
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// For each foreign key column, writes Select&lt;Table&gt;CollectionBy&lt;Column&gt;(key)
        /// and an overload that also takes sortExpression. The parameter uses the foreign key's
        /// type, with its camel name in entity mode or id in API mode. In API mode the body calls
        /// the table's NameFullyQualifiedBusinessObject and returns GetJsonCollection.
        /// </summary>
        private void WriteCollectionByMethods(StringBuilder sb)
        {
            foreach (Column c in _table.Columns)
            {
                if (c.IsForeignKey)
                {
                    var methodModifier = new StringBuilder();
                    var methodModifier2 = new StringBuilder();
                    string methodReturnType = "List(Of " + _table.Name + ")";
                    string classOwner = "Shared ";
                    string parms = c.ForeignKeyColumnNameCamelStyle;

                    // BusinessObject for ApiControllerBase
                    if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
                    {
                        methodReturnType = "Object";
                        classOwner = string.Empty;
                        parms = "id";
                        methodModifier.AppendLine("         ''' <param name=\"id\">" + c.ForeignKeyColumnNameCamelStyle + "</param>");
                        methodModifier.AppendLine("         ''' <returns>Total number of records in the " + _table.Name + " table by " + c.NameCamelStyle + "</returns>");
                        methodModifier.AppendLine("         <HttpGet> _");

                        methodModifier2.AppendLine("         ''' <param name=\"id\">" + c.ForeignKeyColumnNameCamelStyle + "</param>");
                        methodModifier2.AppendLine("         ''' <param name=\"sortExpression\">Field to sort and sort direction.  E.g. \"FieldName asc\" or \"FieldName desc\"</param>");
                        methodModifier2.AppendLine("         ''' <returns>Total number of records in the " + _table.Name + " table by " + c.NameCamelStyle + "</returns>");
                        methodModifier2.AppendLine("         <HttpGet> _");
                    }

                    sb.AppendLine(string.Empty);
                    sb.AppendLine("         ''' <summary>");
                    sb.AppendLine("         ''' Selects all " + _table.Name + " by " + c.ForeignKeyTableName + ", related to column " + c.Name);
                    sb.AppendLine("         ''' </summary>");
                    sb.Append(methodModifier.ToString());
                    sb.AppendLine("         Public " + classOwner + "Function Select" + _table.Name + "CollectionBy" + c.Name + "(" + parms + " As " + c.ForeignKeySystemType + ") As " + methodReturnType);
                    // BusinessObject for ApiControllerBase
                    if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
                    {
                        sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As List(Of " + _table.Name + ") = " + _table.NameFullyQualifiedBusinessObject + ".Select" + _table.Name + "CollectionBy" + c.Name + "(id)");
                        sb.AppendLine("             Return GetJsonCollection(" + _table.VariableObjCollectionName + ")");
                    }
                    else
                    {
                        sb.AppendLine("             Return " + _table.Name + "DataLayer.Select" + _table.Name + "CollectionBy" + c.Name + "(" + c.ForeignKeyColumnNameCamelStyle + ")");
                    }
                    sb.AppendLine("         End Function");

                    sb.AppendLine(string.Empty);
                    sb.AppendLine("         ''' <summary>");
                    sb.AppendLine("         ''' Selects all " + _table.Name + " by " + c.ForeignKeyTableName + ", related to column " + c.Name + ", sorted by the sort expression");
                    sb.AppendLine("         ''' </summary>");
                    sb.Append(methodModifier2.ToString());
                    sb.AppendLine("         Public " + classOwner + "Function Select" + _table.Name + "CollectionBy" + c.Name + "(" + parms + " As " + c.ForeignKeySystemType + ", sortExpression As String) As " + methodReturnType);
                    // BusinessObject for ApiControllerBase
                    if (_businessObjectBaseType == BusinessObjectBaseType.MethodsForApiControllerBase)
                    {
                        // The API sorted overload selects by id and sorts through the business
                        // object's own SortByExpression before serializing.
                        sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As List(Of " + _table.Name + ") = " + _table.NameFullyQualifiedBusinessObject + ".SortByExpression(" + _table.NameFullyQualifiedBusinessObject + ".Select" + _table.Name + "CollectionBy" + c.Name + "(id), sortExpression)");
                        sb.AppendLine("             Return GetJsonCollection(" + _table.VariableObjCollectionName + ")");
                    }
                    else
                    {
                        // The sorted entity overload loads the full filtered list and sorts it in
                        // memory through SortByExpression.
                        sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As List(Of " + _table.Name + ") = " + _table.Name + "DataLayer.Select" + _table.Name + "CollectionBy" + c.Name + "(" + c.ForeignKeyColumnNameCamelStyle + ")");
                        sb.AppendLine("             Return SortByExpression(" + _table.VariableObjCollectionName + ", sortExpression)");
                    }
                    sb.AppendLine("         End Function");
                }
            }
        }

        /// <summary>
        /// Writes Select&lt;Table&gt;&lt;WordDropDownListData&gt;; both callers write it only for
        /// single-key tables that do not contain key columns only. API mode reads the list through
        /// _businessObjectName and projects each row to its first key and DataTextField only,
        /// returning an array.
        /// </summary>
        private void WriteSelectDropDownListData(StringBuilder sb)
        {
            sb.AppendLine(string.Empty);
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Selects " + _table.FirstPrimaryKeyName + " and " + _table.DataTextField + " columns for use with a DropDownList web control, ComboBox, CheckedBoxList, ListView, ListBox, etc");
            sb.AppendLine("         ''' </summary>");
            // BusinessObject for Entity Class
            if (_businessObjectBaseType == BusinessObjectBaseType.BusinessObjectBase)
            {
                sb.AppendLine("         Public Shared Function Select" + _table.Name + MyConstants.WordDropDownListData + "() As List(Of " + _table.Name + ")");
                sb.AppendLine("             Return " + _table.Name + "DataLayer.Select" + _table.Name + MyConstants.WordDropDownListData + "()");
                sb.AppendLine("         End Function");
            }
            // BusinessObject for Controller or ApiController
            else
            {
                sb.AppendLine("         ''' <returns>Serialized " + _table.Name + " collection in json format</returns>");
                sb.AppendLine("         <HttpGet> _");
                sb.AppendLine("         Public Function Select" + _table.Name + MyConstants.WordDropDownListData + "() As Object");
                sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As List(Of " + _table.Name + ") = " + _businessObjectName + ".Select" + _table.Name + MyConstants.WordDropDownListData + "()");
                sb.AppendLine(string.Empty);
                sb.AppendLine("             Dim jsonData = (From " + _table.VariableObjName + " In " + _table.VariableObjCollectionName + " Select New With { _");
                sb.AppendLine("                     ." + _table.FirstPrimaryKeyName + " = " + _table.VariableObjName + "." + _table.FirstPrimaryKeyName + ", _");
                sb.AppendLine("                     ." + _table.DataTextField + " = " + _table.VariableObjName + "." + _table.DataTextField + " _");
                sb.AppendLine("                 }).ToArray()");
                sb.AppendLine(string.Empty);
                sb.AppendLine("             Return jsonData");
                sb.AppendLine("         End Function");
            }
        }

        /// <summary>
        /// The generated method detects a " desc" suffix case-insensitively, removes the suffix,
        /// sorts ascending with the By&lt;Column&gt; comparison picked by Select Case, and reverses
        /// the list for descending. "LastName desc" sorts with ByLastName, then reverses. An
        /// unknown name hits Case Else and the list keeps its order, reversed if descending. The
        /// list passed in is sorted in place and also returned.
        /// </summary>
        private void WriteSortByExpressionMethod(StringBuilder sb)
        {
            sb.AppendLine(string.Empty);
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Sorts the List(Of " + _table.Name + ") by sort expression");
            sb.AppendLine("         ''' </summary>");
            sb.AppendLine("         Public Shared Function SortByExpression(" + _table.VariableObjCollectionName + " As List(Of " + _table.Name + "), sortExpression As String) As List(Of " + _table.Name + ")");
            sb.AppendLine("             Dim isSortDescending As Boolean = sortExpression.ToLower().Contains(\" desc\")");
            sb.AppendLine(string.Empty);
            sb.AppendLine("             If isSortDescending Then");
            sb.AppendLine("                 sortExpression = sortExpression.Replace(\" DESC\", \"\")");
            sb.AppendLine("                 sortExpression = sortExpression.Replace(\" desc\", \"\")");
            sb.AppendLine("             Else");
            sb.AppendLine("                 sortExpression = sortExpression.Replace(\" ASC\", \"\")");
            sb.AppendLine("                 sortExpression = sortExpression.Replace(\" asc\", \"\")");
            sb.AppendLine("             End If");
            sb.AppendLine(string.Empty);
            sb.AppendLine("             Select Case sortExpression");
            foreach (Column c in _table.Columns)
            {
                // XElement columns are skipped here and in WriteComparison, so every Case names a
                // By<Column> comparison that exists.
                if (c.SystemType != "System.Xml.Linq.XElement")
                {
                    sb.AppendLine("                 Case \"" + c.Name + "\"");
                    sb.AppendLine("                     " + _table.VariableObjCollectionName + ".Sort(" + _table.NameFullyQualifiedBusinessObject + ".By" + c.Name + ")");
                    sb.AppendLine("                     Exit Select");
                }
            }
            sb.AppendLine("                 Case Else");
            sb.AppendLine("                     Exit Select");
            sb.AppendLine("             End Select");
            sb.AppendLine(string.Empty);
            sb.AppendLine("             If isSortDescending Then");
            sb.AppendLine("                 " + _table.VariableObjCollectionName + ".Reverse()");
            sb.AppendLine("             End If");
            sb.AppendLine(string.Empty);
            sb.AppendLine("             Return " + _table.VariableObjCollectionName + "");
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// Insert is an instance method that casts Me to the derived table class with DirectCast,
        /// which throws InvalidCastException when Me is not of that class. When
        /// GetInsertMethodReturnType gives null or empty, the method is a Sub; otherwise it is a
        /// Function that returns the data layer's Insert result.
        /// </summary>
        private void WriteInsertMethod(StringBuilder sb)
        {
            string insertMethodReturnType = Functions.GetInsertMethodReturnType(_table, _language);
            sb.AppendLine(string.Empty);
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Inserts a record");
            sb.AppendLine("         ''' </summary>");

            if (string.IsNullOrEmpty(insertMethodReturnType))
            {
                sb.AppendLine("         Public Sub Insert()");
            }
            else
            {
                sb.AppendLine("         Public Function Insert() As " + insertMethodReturnType + "");
            }
            sb.AppendLine("             Dim " + _table.VariableObjName + " As " + _table.Name + " = DirectCast(Me, " + _table.Name + ")");
            if (string.IsNullOrEmpty(insertMethodReturnType))
            {
                sb.AppendLine("              " + _table.Name + "DataLayer.Insert(" + _table.VariableObjName + ")");
                sb.AppendLine("         End Sub");
            }
            else
            {
                sb.AppendLine("             Return " + _table.Name + "DataLayer.Insert(" + _table.VariableObjName + ")");
                sb.AppendLine("         End Function");
            }
        }

        /// <summary>
        /// Uses the same DirectCast pattern as Insert; it is written only for tables that do not
        /// contain key columns only.
        /// </summary>
        private void WriteUpdateMethod(StringBuilder sb)
        {
            sb.AppendLine(string.Empty);
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Updates a record");
            sb.AppendLine("         ''' </summary>");
            sb.AppendLine("         Public Sub Update()");
            sb.AppendLine("             Dim " + _table.VariableObjName + " As " + _table.Name + " = DirectCast(Me, " + _table.Name + ")");
            sb.AppendLine("             " + _table.Name + "DataLayer.Update(" + _table.VariableObjName + ")");
            sb.AppendLine("         End Sub");
        }

        /// <summary>
        /// The Shared Delete takes every key column with its type and forwards the keys to the data
        /// layer.
        /// </summary>
        private void WriteDeleteMethod(StringBuilder sb)
        {
            sb.AppendLine(string.Empty);
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' Deletes a record based on primary key(s)");
            sb.AppendLine("         ''' </summary>");
            sb.AppendLine("         Public Shared Sub Delete(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, _language) + ")");
            sb.AppendLine("             " + _table.Name + "DataLayer.Delete(" + Functions.GetCommaDelimitedPrimaryKeys(_table, _language) + ")");
            sb.AppendLine("         End Sub");
        }

        /// <summary>
        /// Writes a Public Shared Comparison(Of &lt;Table&gt;) lambda By&lt;Column&gt; for each
        /// non-XElement column; SortByExpression hands these to List.Sort.
        /// </summary>
        private void WriteComparison(StringBuilder sb)
        {
            foreach (Column column in _table.Columns)
            {
                if (column.SystemType != "System.Xml.Linq.XElement")
                {
                    sb.AppendLine(string.Empty);
                    sb.AppendLine("         ''' <summary>");
                    sb.AppendLine("         ''' Compares " + column.Name + " used for sorting");
                    sb.AppendLine("         ''' </summary>");
                    sb.AppendLine("         Public Shared By" + column.Name + " As Comparison(Of " + _table.Name + ") =");
                    sb.AppendLine("         Function(ByVal x As " + _table.Name + ", ByVal y As " + _table.Name + ")");
                    // For strings, Nothing is replaced by String.Empty before CompareTo, so null
                    // values sort together with empty strings instead of throwing.
                    if (column.SystemType.ToLower() == "string")
                    {
                        sb.AppendLine("             Dim value1 As String = If(x." + column.Name + ", String.Empty)");
                        sb.AppendLine("             Dim value2 As String = If(y." + column.Name + ", String.Empty)");
                        sb.AppendLine("             Return value1.CompareTo(value2)");
                    }
                    else if (column.IsNullable)
                    {
                        // Nullable columns use Nullable.Compare, which orders Nothing before any
                        // value; in MVC and MVC5 output a nullable Boolean column uses CompareTo
                        // directly instead.
                        if ((_appType == ApplicationType.ASPNETMVC || _appType == ApplicationType.ASPNETMVC5) && column.SystemType.ToLower() == "boolean")
                        {
                            sb.AppendLine("             Return x." + column.Name + ".CompareTo(y." + column.Name + ")");
                        }
                        else
                        {
                            sb.AppendLine("             Return Nullable.Compare(x." + column.Name + ", y." + column.Name + ")");
                        }
                    }
                    else
                    {
                        // Non-nullable columns compare with the value's own CompareTo.
                        sb.AppendLine("             Return x." + column.Name + ".CompareTo(y." + column.Name + ")");
                    }
                    sb.AppendLine("         End Function");
                }
            }

            sb.AppendLine(string.Empty);
        }

        private void WriteGetSortExpressionMethod(StringBuilder sb)
        {
            // The default sort column is the first key, or the first column when the table has no
            // key; the fallback needs at least one column.
            string pk = _table.FirstPrimaryKeyName;
            if (string.IsNullOrEmpty(pk))
            {
                pk = _table.Columns[0].Name;
            }

            sb.AppendLine(string.Empty);
            sb.AppendLine("         Private Shared Function GetSortExpression(sortByExpression As String) As String");
            // In the generated logic, a null, empty or exactly " asc" value becomes the default
            // column; otherwise any " asc" is removed and " desc" is kept. "LastName asc" becomes
            // "LastName", and "LastName desc" is unchanged. VB's Or evaluates both sides and VB's
            // string = treats Nothing as an empty string, so a Nothing argument does not throw.
            sb.AppendLine("             If [String].IsNullOrEmpty(sortByExpression) Or sortByExpression = \" asc\" Then");
            sb.AppendLine("                 sortByExpression = \"" + pk + "\"");
            sb.AppendLine("             Else If sortByExpression.Contains(\" asc\") Then");
            sb.AppendLine("                 sortByExpression = sortByExpression.Replace(\" asc\", \"\")");
            sb.AppendLine("             End If");
            sb.AppendLine(string.Empty);
            sb.AppendLine("             Return sortByExpression");
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// Writes the Private Shared helper that the API methods call. A Nothing list returns a
        /// fixed empty-result string. Otherwise each row is projected into an anonymous object,
        /// with DateTime columns as short date strings as in the API SelectByPrimaryKey, and the
        /// projection is returned as an array.
        /// </summary>
        private void WriteGetJsonCollectionMethod(StringBuilder sb)
        {
            var jsonDataColumn = new StringBuilder();
            foreach (Column col in _table.Columns)
            {
                if (col.SystemTypeNative.ToLower() == "datetime")
                {
                    if (col.IsNullable)
                    {
                        jsonDataColumn.AppendLine("                 ." + col.Name + " = If(" + _table.VariableObjName + "." + col.Name + ".HasValue, " + _table.VariableObjName + "." + col.Name + ".Value.ToShortDateString(), Nothing), _");
                    }
                    else
                    {
                        jsonDataColumn.AppendLine("                 ." + col.Name + " = " + _table.VariableObjName + "." + col.Name + ".ToShortDateString(), _");
                    }
                }
                else
                {
                    jsonDataColumn.AppendLine("                 ." + col.Name + " = " + _table.VariableObjName + "." + col.Name + ", _");
                }
            }

            sb.AppendLine(string.Empty);
            sb.AppendLine("         Private Shared Function GetJsonCollection(" + _table.VariableObjCollectionName + " As List(Of " + _table.Name + ")) As Object");
            sb.AppendLine("             If (" + _table.VariableObjCollectionName + " Is Nothing) Then");
            sb.AppendLine("                 Return \"{ total = 0, page = 0, records = 0, rows = null }\"");
            sb.AppendLine("             End If");
            sb.AppendLine(string.Empty);
            sb.AppendLine("             Dim jsonData = (From " + _table.VariableObjName + " In " + _table.VariableObjCollectionName + " Select New With { _");
            sb.Append(Functions.RemoveTheVeryLastComma(jsonDataColumn.ToString()));
            sb.AppendLine(string.Empty);
            sb.AppendLine("                 }).ToArray()");
            sb.AppendLine(string.Empty);
            sb.AppendLine("             Return jsonData");
            sb.AppendLine("         End Function");
        }
    }
}
