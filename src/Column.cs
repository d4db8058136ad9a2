/*
 * Turns one column row of SQL Server catalog output, plus the table's primary key, foreign key and
 * computed column rows, into a set of ready-made names, flags and code fragments that the
 * generators paste into C# or VB and ASP.NET markup. The constructor does all the work in a fixed
 * order: it first settles the SQL type, then the C#, VB and .NET type names, then flags derived
 * from those, then key information, and finally the control, variable and grid strings built from
 * everything before. The fragments depend on the type names already being set, so the order of
 * these steps matters. Apart from the public setters, nothing changes the values afterwards.
 */
using System;
using System.Data;

namespace AspxFormsGen5
{
    /// <summary>
    /// One column of a table or view, with the names, types and code fragments the generators
    /// write for it. Columns are made by Table.
    /// </summary>
    internal class Column
    {
        /// <summary>
        /// Made from a row of sp_columns, and the table's sp_pkeys, sp_fkeys (as the referencing
        /// table) and computed column rows.
        /// </summary>
        internal Column(DataRow dr, Table table, DataTable primaryKeys, DataTable foreignKeys, DataTable computedColumns, Language language)
        {
            // VB statements end without a terminator, so this is appended to every generated
            // statement and is empty for any language other than C#.
            string semicolon = language == Language.CSharp ? ";" : "";
            // Lowercased so the type comparisons below and the enum name lookup see one spelling;
            // the column default is lowercased for the same reason, so a default written as
            // GETDATE() still matches.
            string typeName = dr["TYPE_NAME"].ToString().ToLower();
            string columnDefault = dr["COLUMN_DEF"].ToString().ToLower();

            NameOriginal = dr["COLUMN_NAME"].ToString();
            Name = Functions.ConvertToPascal(NameOriginal);
            NameCamelStyle = Functions.ConvertToCamel(Name);
            NameLowerCase = Name.ToLower();
            NameWithSpaces = Functions.GetNameWithSpaces(Name);
            TableName = table.Name;
            TableNameOriginal = table.NameOriginal;
            TableOwnerOriginal = table.OwnerOriginal;

            // sp_columns gives e.g. "int identity"; PRECISION is the length in characters, and 0
            // for the (max) types.
            IsIdentity = typeName.EndsWith(" identity");
            // The suffix is removed before the type lookup, so "int identity" is looked up as
            // "int".
            typeName = typeName.Replace(" identity", "");
            Length = Convert.ToInt32(dr["PRECISION"]);
            SQLType sqlType;
            // These four names are mapped by hand; any other name must equal an SQLType member
            // name exactly, since TryParse is called without ignoring case, and an unknown name
            // becomes SQLType.other.
            if (typeName == "int") sqlType = SQLType.integer;
            else if (typeName == "decimal") sqlType = SQLType.decimalnumber;
            else if (typeName == "float") sqlType = SQLType.floatnumber;
            else if (typeName == "char") sqlType = SQLType.character;
            else if (!Enum.TryParse(typeName, out sqlType)) sqlType = SQLType.other;
            // Example: an nvarchar column with PRECISION 0 becomes "nvarcharmax" and parses to
            // SQLType.nvarcharmax; a plain nvarchar(50) keeps SQLType.nvarchar.
            if (Length == 0 && (sqlType == SQLType.nvarchar || sqlType == SQLType.varchar || sqlType == SQLType.varbinary))
                sqlType = (SQLType)Enum.Parse(typeof(SQLType), typeName + "max");
            SQLDataType = sqlType;

            // C#, VB and .NET (Convert.To..., TryParse) names of the type.
            string[] types;
            // Each array holds the C# name, the VB name and the .NET name, in that order;
            // SQLType.other and any type not listed get object.
            switch (sqlType)
            {
                case SQLType.bigint: types = new[] { "long", "Long", "Int64" }; break;
                case SQLType.integer: types = new[] { "int", "Integer", "Int32" }; break;
                case SQLType.smallint: types = new[] { "short", "Short", "Int16" }; break;
                case SQLType.tinyint: types = new[] { "byte", "Byte", "Byte" }; break;
                case SQLType.bit: types = new[] { "bool", "Boolean", "Boolean" }; break;
                case SQLType.decimalnumber:
                case SQLType.numeric:
                case SQLType.money:
                case SQLType.smallmoney: types = new[] { "decimal", "Decimal", "Decimal" }; break;
                case SQLType.floatnumber: types = new[] { "double", "Double", "Double" }; break;
                case SQLType.real: types = new[] { "float", "Single", "Single" }; break;
                case SQLType.date:
                case SQLType.datetime:
                case SQLType.datetime2:
                case SQLType.smalldatetime: types = new[] { "DateTime", "Date", "DateTime" }; break;
                case SQLType.datetimeoffset: types = new[] { "DateTimeOffset", "DateTimeOffset", "DateTimeOffset" }; break;
                case SQLType.time: types = new[] { "TimeSpan", "TimeSpan", "TimeSpan" }; break;
                case SQLType.uniqueidentifier: types = new[] { "Guid", "Guid", "Guid" }; break;
                case SQLType.binary:
                case SQLType.varbinary:
                case SQLType.varbinarymax:
                case SQLType.image:
                case SQLType.timestamp: types = new[] { "byte[]", "Byte()", "Byte[]" }; break;
                case SQLType.character:
                case SQLType.nchar:
                case SQLType.varchar:
                case SQLType.varcharmax:
                case SQLType.nvarchar:
                case SQLType.nvarcharmax:
                case SQLType.text:
                case SQLType.ntext:
                case SQLType.sysname:
                case SQLType.xml: types = new[] { "string", "String", "String" }; break;
                default: types = new[] { "object", "Object", "Object" }; break;
            }
            // Any language other than C# takes the VB name.
            SystemType = language == Language.CSharp ? types[0] : types[1];
            // The .NET name is what the later checks compare against, and GetConvertedValue builds
            // Convert.To calls from it, e.g. Int32 gives Convert.ToInt32.
            SystemTypeNative = types[2];

            IsNullable = Convert.ToInt32(dr["NULLABLE"]) == 1;
            IsStringField = SystemTypeNative == "String";
            // Strings, byte arrays and object already accept null, so only the remaining types
            // need a nullable marker.
            bool isValueType = !IsStringField && SystemTypeNative != "Byte[]" && SystemTypeNative != "Object";
            // Example: a nullable int column gets "?", so a generator can write int?; a nullable
            // varchar column gets "" and stays string.
            NullableChar = IsNullable && isValueType ? "?" : "";
            IsDateOrTimeField = SystemTypeNative == "DateTime" || SystemTypeNative == "DateTimeOffset" || SystemTypeNative == "TimeSpan";
            IsMoneyOrDecimalField = sqlType == SQLType.decimalnumber || sqlType == SQLType.money || sqlType == SQLType.smallmoney;
            IsBinaryOrSpatialDataType = SystemTypeNative == "Byte[]" || sqlType == SQLType.geography || sqlType == SQLType.geometry || sqlType == SQLType.hierarchyid;
            IsSqlDataMustBeEnclosedInApostrophe = IsStringField || IsDateOrTimeField || sqlType == SQLType.uniqueidentifier;
            // Both checks look for the function anywhere in the default text, so a default stored
            // as "(getdate())" counts.
            IsDateWithGetDate = IsDateOrTimeField && columnDefault.Contains("getdate()");
            IsUniqueIdWithNewId = sqlType == SQLType.uniqueidentifier && columnDefault.Contains("newid()");
            // DataTable.Select takes a filter expression in which a quote inside a literal is
            // doubled, so a column named O'Brien is matched with 'O''Brien'.
            IsComputed = computedColumns.Select("COLUMN_NAME = '" + NameOriginal.Replace("'", "''") + "'").Length > 0;

            DataRow[] primaryKey = primaryKeys.Select("COLUMN_NAME = '" + NameOriginal.Replace("'", "''") + "'");
            IsPrimaryKey = primaryKey.Length > 0;
            if (IsPrimaryKey)
            {
                // Only the first matching row is read, which is enough for the key name, since
                // every row of one key carries the same PK_NAME.
                PrimaryKeyName = primaryKey[0]["PK_NAME"].ToString();
                // Its value is made by the database, so the key is unique without user input.
                IsPrimaryKeyUnique = IsIdentity || IsUniqueIdWithNewId;
            }

            // A column in several foreign keys takes the first.
            DataRow[] foreignKey = foreignKeys.Select("FKCOLUMN_NAME = '" + NameOriginal.Replace("'", "''") + "'");
            // The column is matched against FKCOLUMN_NAME, the referencing side, while the fields
            // set below come from the referenced table and column.
            IsForeignKey = foreignKey.Length > 0;
            if (IsForeignKey)
            {
                ForeignKeyTableOwnerOriginal = foreignKey[0]["PKTABLE_OWNER"].ToString();
                ForeignKeyTableNameOriginal = foreignKey[0]["PKTABLE_NAME"].ToString();
                ForeignKeyTableOwner = Functions.ConvertToPascal(ForeignKeyTableOwnerOriginal);
                ForeignKeyTableName = Functions.ConvertToPascal(ForeignKeyTableNameOriginal);
                // Starts as the Pascal name of the referenced table alone, with no owner in it.
                ForeignKeyTableNameFullyQualifiedBusinessObject = ForeignKeyTableName;
                ForeignKeyColumnName = Functions.ConvertToPascal(foreignKey[0]["PKCOLUMN_NAME"].ToString());
                ForeignKeyColumnNameCamelStyle = Functions.ConvertToCamel(ForeignKeyColumnName);
                // The same Pascal name with every space taken out.
                ForeignKeyColumnNameNoSpaces = ForeignKeyColumnName.Replace(" ", "");
                // The referencing and referenced columns have the same type.
                ForeignKeySystemType = SystemType;
                ForeignKeySystemTypeNative = SystemTypeNative;
            }

            // Sample values by type; string types other than xml get "abc", and dates, binary, xml
            // and unlisted types get null, so callers must allow for a missing sample.
            switch (sqlType)
            {
                case SQLType.bigint:
                case SQLType.integer:
                case SQLType.smallint:
                case SQLType.tinyint: SampleData = "12"; break;
                case SQLType.decimalnumber:
                case SQLType.numeric:
                case SQLType.money:
                case SQLType.smallmoney: SampleData = "52.4"; break;
                case SQLType.floatnumber: SampleData = "9.4"; break;
                case SQLType.real: SampleData = "2"; break;
                case SQLType.bit: SampleData = "1"; break;
                case SQLType.uniqueidentifier: SampleData = "6f9619ff-8b86-d011-b42d-00c04fc964ff"; break;
                default: SampleData = IsStringField && sqlType != SQLType.xml ? "abc" : null; break;
            }

            // Desktop controls; the second pass turns a foreign key into a combo box or text box.
            if (sqlType == SQLType.bit) WinControlType = WinControlType.CheckBox;
            else if (SystemTypeNative == "DateTime") WinControlType = WinControlType.DateTimePicker;
            else if (SystemTypeNative.StartsWith("Int") || sqlType == SQLType.tinyint) WinControlType = WinControlType.MaskedTextBoxNumeric;
            else if (SystemTypeNative == "Decimal" || SystemTypeNative == "Double" || SystemTypeNative == "Single") WinControlType = WinControlType.MaskedTextBoxWithDecimal;
            else WinControlType = WinControlType.TextBox;
            // Kept as text as well, so generators can write the control type name without
            // converting the enum themselves.
            WinControlTypeString = WinControlType.ToString();

            // Web controls: a check box for a bit column, a text box otherwise.
            string obj = table.VariableObjName + "." + Name;
            // A check box yields a bool directly, so its assignments need no conversion, unlike
            // the text box branch.
            if (sqlType == SQLType.bit)
            {
                WebControlID = "Chk" + Name;
                WebControllValue = WebControlID + ".Checked";
                WebControl = "<asp:CheckBox ID=\"" + WebControlID + "\" runat=\"server\" />";
                WebControlFieldAssignment = obj + " = " + WebControllValue + semicolon;
                WebControlFieldAssignmentReverse = WebControllValue + " = " + obj + semicolon;
                WebControlFieldAssignmentReverseClearValues = WebControllValue + " = " + (language == Language.CSharp ? "false" : "False") + semicolon;
            }
            else
            {
                WebControlID = "Txt" + Name;
                WebControllValue = WebControlID + ".Text";
                WebControl = "<asp:TextBox ID=\"" + WebControlID + "\" runat=\"server\" />";
                // GetConvertedValue reads IsStringField and SystemTypeNative, so this line must
                // stay after those are set.
                WebControlFieldAssignment = obj + " = " + GetConvertedValue(WebControllValue, language) + semicolon;
                // Going from object to control, the value is written as text with ToString, the
                // reverse of the conversion above.
                WebControlFieldAssignmentReverse = WebControllValue + " = " + obj + ".ToString()" + semicolon;
                WebControlFieldAssignmentReverseClearValues = WebControllValue + " = String.Empty" + semicolon;
            }
            // Search forms reuse the same control ID as the edit form.
            SearchControlID = WebControlID;
            WebControlReadOnly = "<asp:Label ID=\"Lbl" + Name + "\" runat=\"server\" />";
            // Read-only labels use the "Lbl" prefix and are filled the same way as the text box,
            // through ToString.
            WebControlFieldAssignmentLabelReverse = "Lbl" + Name + ".Text = " + obj + ".ToString()" + semicolon;

            // Search variables, all nullable; in VB a variable named like its table gets a "1".
            string variable = NameCamelStyle;
            // VB names are case-insensitive, so the comparison is done in lower case.
            if (language == Language.VB && Name.ToLower() == table.Name.ToLower())
            {
                variable = NameCamelStyle + "1";
            }
            // Uses the same conversion as the web control assignment, but stores the result in the
            // local search variable.
            VariableFieldAssignment = variable + " = " + GetConvertedValue(WebControllValue, language) + semicolon;
            if (language == Language.CSharp)
                VariableFieldAssignmentClearValues = SystemType + (isValueType ? "?" : "") + " " + variable + " = null;";
            else
                VariableFieldAssignmentClearValues = "Dim " + variable + " As " + SystemType + (isValueType ? "?" : "") + " = Nothing";

            // Grid columns: dates and numbers right-aligned, bit columns centered.
            if (sqlType == SQLType.smalldatetime || sqlType == SQLType.datetime || sqlType == SQLType.date || sqlType == SQLType.smallint ||
                sqlType == SQLType.integer || sqlType == SQLType.money || sqlType == SQLType.smallmoney || sqlType == SQLType.floatnumber ||
                sqlType == SQLType.decimalnumber)
                GridViewItemStyleHorizontalAlign = "ItemStyle-HorizontalAlign=\"Right\"";
            else if (sqlType == SQLType.bit)
                GridViewItemStyleHorizontalAlign = "ItemStyle-HorizontalAlign=\"Center\"";
            else
                GridViewItemStyleHorizontalAlign = "";
            string field = (sqlType == SQLType.bit ? "<asp:CheckBoxField" : "<asp:BoundField") + " DataField=\"" + Name + "\" HeaderText=\"" + NameWithSpaces + "\"";
            // The leading space is added only when there is an attribute, so an unaligned field
            // has no double space.
            string align = GridViewItemStyleHorizontalAlign == "" ? "" : " " + GridViewItemStyleHorizontalAlign;
            // Example: a bit column Active gives a CheckBoxField with DataField, HeaderText,
            // SortExpression="Active" and ItemStyle-HorizontalAlign="Center", closed by " />".
            GridViewColumnField = field + " SortExpression=\"" + Name + "\"" + align + " />";
            // The same field without SortExpression, for grids that do not sort.
            GridViewColumnFieldNoSortNoHyperLink = field + align + " />";
        }

        /// <summary>
        /// The text of a control as a value of this column's type, e.g. Convert.ToInt32(TxtAge.Text).
        /// </summary>
        private string GetConvertedValue(string text, Language language)
        {
            // Text needs no conversion for string columns, so the control value is returned
            // unchanged.
            if (IsStringField)
                return text;
            // Guid is built with its constructor, with New capitalised for VB.
            if (SystemTypeNative == "Guid")
                return (language == Language.CSharp ? "new" : "New") + " Guid(" + text + ")";
            // Every other type goes through Convert.To plus the .NET name, e.g. a datetime column
            // gives Convert.ToDateTime(TxtX.Text).
            return "Convert.To" + SystemTypeNative + "(" + text + ")";
        }

        internal string ForeignKeyColumnName { get; set; }
        internal string ForeignKeyColumnNameCamelStyle { get; set; }
        internal string ForeignKeyColumnNameNoSpaces { get; set; }
        /// <summary>
        /// Copied from this column's own type, as noted in the constructor, and not read from the
        /// referenced table.
        /// </summary>
        internal string ForeignKeySystemType { get; set; }
        internal string ForeignKeySystemTypeNative { get; set; }
        /// <summary>
        /// Not set by the constructor, so it stays null until something assigns it.
        /// </summary>
        internal Table ForeignKeyTable { get; set; }
        internal string ForeignKeyTableName { get; set; }
        internal string ForeignKeyTableNameFullyQualifiedBusinessObject { get; set; }
        internal string ForeignKeyTableNameOriginal { get; set; }
        internal string ForeignKeyTableOwner { get; set; }
        internal string ForeignKeyTableOwnerOriginal { get; set; }
        internal string GridViewColumnField { get; set; }
        internal string GridViewColumnFieldNoSortNoHyperLink { get; set; }
        internal string GridViewItemStyleHorizontalAlign { get; set; }
        internal bool IsBinaryOrSpatialDataType { get; set; }
        internal bool IsComputed { get; set; }
        internal bool IsDateOrTimeField { get; set; }
        internal bool IsDateWithGetDate { get; set; }
        internal bool IsForeignKey { get; set; }
        /// <summary>
        /// Not set by the constructor, so it stays false unless it is assigned later.
        /// </summary>
        internal bool IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK { get; set; }
        /// <summary>
        /// Also left false by the constructor.
        /// </summary>
        internal bool IsForeignKeyWithTheSameReferencingTable { get; set; }
        internal bool IsIdentity { get; set; }
        internal bool IsMoneyOrDecimalField { get; set; }
        internal bool IsNullable { get; set; }
        internal bool IsPrimaryKey { get; set; }
        /// <summary>
        /// Set only for primary key columns: true when the database itself produces the value,
        /// through an identity column or a newid() default.
        /// </summary>
        internal bool IsPrimaryKeyUnique { get; set; }
        internal bool IsSqlDataMustBeEnclosedInApostrophe { get; set; }
        internal bool IsStringField { get; set; }
        internal bool IsUniqueIdWithNewId { get; set; }
        /// <summary>
        /// The PRECISION value from sp_columns, kept as read, so it is 0 for the max types.
        /// </summary>
        internal int Length { get; set; }
        internal string Name { get; set; }
        internal string NameCamelStyle { get; set; }
        internal string NameLowerCase { get; set; }
        internal string NameOriginal { get; set; }
        internal string NameWithSpaces { get; set; }
        /// <summary>
        /// Either "?" or empty, meant to be appended right after SystemType.
        /// </summary>
        internal string NullableChar { get; set; }
        internal string PrimaryKeyName { get; set; }
        internal string SampleData { get; set; }
        internal string SearchControlID { get; set; }
        /// <summary>
        /// The type after identity removal and max mapping, e.g. SQLType.nvarcharmax rather than
        /// SQLType.nvarchar.
        /// </summary>
        internal SQLType SQLDataType { get; set; }
        /// <summary>
        /// The C# name when the language is C#, the VB name for any other language.
        /// </summary>
        internal string SystemType { get; set; }
        internal string SystemTypeNative { get; set; }
        internal string TableName { get; set; }
        internal string TableNameOriginal { get; set; }
        internal string TableOwnerOriginal { get; set; }
        internal string VariableFieldAssignment { get; set; }
        internal string VariableFieldAssignmentClearValues { get; set; }
        internal string WebControl { get; set; }
        internal string WebControlFieldAssignment { get; set; }
        internal string WebControlFieldAssignmentLabelReverse { get; set; }
        internal string WebControlFieldAssignmentReverse { get; set; }
        internal string WebControlFieldAssignmentReverseClearValues { get; set; }
        internal string WebControlID { get; set; }
        /// <summary>
        /// Set to the control property that holds the value: the ID plus ".Checked" for a check
        /// box, or plus ".Text" for a text box.
        /// </summary>
        internal string WebControllValue { get; set; }
        internal string WebControlReadOnly { get; set; }
        /// <summary>
        /// The first pick, made by type; a foreign key column may later be given a combo box or
        /// text box instead, as noted in the constructor.
        /// </summary>
        internal WinControlType WinControlType { get; set; }
        internal string WinControlTypeString { get; set; }
    }
}
