/*
 * Describes one table or view: its names come from an sp_tables row, and, when isLoadColumns is
 * set, its columns and keys come from sp_columns, sp_pkeys, sp_fkeys and a query for computed
 * columns. Every Column is built from its sp_columns row, together with the owning Table and the
 * key and computed-column result tables. All derived counts, flags and First* and DataText* values
 * are computed once in the constructor from Columns and PrimaryKeyColumns. Changing those lists
 * later does not update them. Without isLoadColumns both lists stay empty, so the counts are zero.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace AspxFormsGen5
{
    /// <summary>
    /// A table or view read from the database, with its columns and keys.
    /// </summary>
    internal class Table
    {
        /// <summary>
        /// COLUMNPROPERTY with 'IsComputed' flags computed columns; QUOTENAME makes OBJECT_ID work
        /// for schema or table names that need brackets.
        /// </summary>
        private const string _sqlGetComputedColumns = "SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_SCHEMA = @owner AND TABLE_NAME = @table " +
            "AND COLUMNPROPERTY(OBJECT_ID(QUOTENAME(TABLE_SCHEMA) + '.' + QUOTENAME(TABLE_NAME)), COLUMN_NAME, 'IsComputed') = 1";

        /// <summary>
        /// dataRow is a row of sp_tables. With isLoadColumns the columns and keys are read from
        /// the database. The directory and API name are not needed here: the second pass sets
        /// the API name into NameFullyQualifiedBusinessObject where a column is named like its
        /// table.
        /// </summary>
        internal Table(DataRow dataRow, string connectionString, Language language, string directory, bool isLoadColumns, string apiName)
        {
            // The Original names are the database spelling used in SQL; the Pascal-case forms are
            // used for generated names.
            OwnerOriginal = dataRow["TABLE_OWNER"].ToString();
            NameOriginal = dataRow["TABLE_NAME"].ToString();
            Owner = Functions.ConvertToPascal(OwnerOriginal);
            Name = Functions.ConvertToPascal(NameOriginal);
            NameFullyQualifiedBusinessObject = Name;
            VariableObjName = "obj" + Name;
            VariableObjCollectionName = "obj" + Name + "Col";
            // Lower-cased first letter of Name, e.g. Order gives o. An empty Name gives
            // Substring(0, 0), an empty string.
            LinqFromVariable = Name.ToLower().Substring(0, Name.Length > 0 ? 1 : 0);
            Columns = new List<Column>();
            PrimaryKeyColumns = new List<Column>();

            if (isLoadColumns)
            {
                Dbase dbase = new Dbase(connectionString);
                // Each query filters on this table's original name and owner.
                DataTable columns = dbase.GetDataTable("sp_columns", CommandType.StoredProcedure, "@table_name", NameOriginal, "@table_owner", OwnerOriginal);
                DataTable primaryKeys = dbase.GetDataTable("sp_pkeys", CommandType.StoredProcedure, "@table_name", NameOriginal, "@table_owner", OwnerOriginal);
                // The fktable parameters return the foreign keys in which this table is the
                // referencing side.
                DataTable foreignKeys = dbase.GetDataTable("sp_fkeys", CommandType.StoredProcedure, "@fktable_name", NameOriginal, "@fktable_owner", OwnerOriginal);
                DataTable computedColumns = dbase.GetDataTable(_sqlGetComputedColumns, CommandType.Text, "@owner", OwnerOriginal, "@table", NameOriginal);

                foreach (DataRow dr in columns.Rows)
                {
                    // Columns keep the order that sp_columns returns.
                    Columns.Add(new Column(dr, this, primaryKeys, foreignKeys, computedColumns, language));
                }
                // In key order (KEY_SEQ), as sp_pkeys returns them.
                foreach (DataRow dr in primaryKeys.Rows)
                {
                    PrimaryKeyColumns.Add(Columns.Find(c => c.NameOriginal == dr["COLUMN_NAME"].ToString()));
                }
            }

            // Counted here once; later changes to the lists leave these values as they are.
            PrimaryKeyCount = PrimaryKeyColumns.Count;
            // Keys marked IsPrimaryKeyUnique count as filled by the database;
            // StoredProcedure.GetInsertColumns compares this count with PrimaryKeyCount.
            PrimaryKeyAutoFilledCount = PrimaryKeyColumns.Count(c => c.IsPrimaryKeyUnique);
            ForeignKeyCount = Columns.Count(c => c.IsForeignKey);
            DataKeyNames = string.Join(",", PrimaryKeyColumns.Select(c => c.Name));
            IsContainsBitFields = Columns.Any(c => c.SQLDataType == SQLType.bit);
            IsContainsMoneyOrDecimalField = Columns.Any(c => c.IsMoneyOrDecimalField);
            // All is true on an empty list, so a table loaded without columns reports true here.
            IsContainsPrimaryAndForeignKeyColumnsOnly = Columns.All(c => c.IsPrimaryKey || c.IsForeignKey);
            IsGenerateMaskPartialView = Columns.Any(c => c.IsMoneyOrDecimalField || c.IsDateOrTimeField);

            // A view has no primary key, so its first column stands in for it.
            Column firstPrimaryKey = PrimaryKeyColumns.FirstOrDefault() ?? Columns.FirstOrDefault();
            // Null only when there are no columns, in which case the First* properties keep their
            // defaults.
            if (firstPrimaryKey != null)
            {
                FirstPrimaryKeyName = firstPrimaryKey.Name;
                FirstPrimaryKeyNameOriginal = firstPrimaryKey.NameOriginal;
                FirstPrimaryKeySQLDataType = firstPrimaryKey.SQLDataType;
                FirstPrimaryKeyStoredProcParameter = GetStoredProcParameterType(firstPrimaryKey);
                FirstPrimaryKeySystemType = firstPrimaryKey.SystemType;
                FirstPrimaryKeySystemTypeNative = firstPrimaryKey.SystemTypeNative;
            }

            // The text shown for a record in a drop-down list: its first text column that is not
            // a key, or else its first key.
            Column dataTextField = Columns.FirstOrDefault(c => c.IsStringField && !c.IsPrimaryKey) ?? firstPrimaryKey;
            // Null only when there are no columns.
            if (dataTextField != null)
            {
                DataTextField = dataTextField.Name;
                DataTextFieldSystemType = dataTextField.SystemType;
                IsDataTextFieldNullable = dataTextField.IsNullable;
            }
        }

        /// <summary>
        /// The SQL type as a stored procedure parameter is declared, e.g. int, nvarchar(50),
        /// varchar(max), decimal(18, 2).
        /// </summary>
        private static string GetStoredProcParameterType(Column column)
        {
            // Removes max from the enum name, e.g. nvarcharmax becomes nvarchar, and the max
            // branch then adds (max).
            string type = column.SQLDataType.ToString().Replace("max", "");
            if (column.SQLDataType == SQLType.integer) return "int";
            if (column.SQLDataType == SQLType.floatnumber) return "float";
            // The enum name character is not a SQL type, so char is used for both the length and
            // the plain form.
            if (column.SQLDataType == SQLType.character) type = "char";
            if (column.SQLDataType == SQLType.nvarcharmax || column.SQLDataType == SQLType.varcharmax || column.SQLDataType == SQLType.varbinarymax)
                return type + "(max)";
            if (column.SQLDataType == SQLType.character || column.SQLDataType == SQLType.nchar || column.SQLDataType == SQLType.varchar ||
                column.SQLDataType == SQLType.nvarchar || column.SQLDataType == SQLType.binary || column.SQLDataType == SQLType.varbinary)
                return type + "(" + column.Length + ")";
            if (column.SQLDataType == SQLType.decimalnumber) return "decimal";
            return type;
        }

        internal List<Column> Columns { get; set; }
        internal string DataKeyNames { get; set; }
        internal string DataTextField { get; set; }
        internal string DataTextFieldSystemType { get; set; }
        internal string FirstPrimaryKeyName { get; set; }
        internal string FirstPrimaryKeyNameOriginal { get; set; }
        internal SQLType FirstPrimaryKeySQLDataType { get; set; }
        internal string FirstPrimaryKeyStoredProcParameter { get; set; }
        internal string FirstPrimaryKeySystemType { get; set; }
        internal string FirstPrimaryKeySystemTypeNative { get; set; }
        internal int ForeignKeyCount { get; set; }
        internal bool IsContainsBitFields { get; set; }
        internal bool IsContainsForeignKeysWithTableSelected { get; set; }
        internal bool IsContainsMoneyOrDecimalField { get; set; }
        internal bool IsContainsPrimaryAndForeignKeyColumnsOnly { get; set; }
        internal bool IsDataTextFieldNullable { get; set; }
        internal bool IsGenerateMaskPartialView { get; set; }
        internal string LinqFromVariable { get; set; }
        internal string Name { get; set; }
        internal string NameFullyQualifiedBusinessObject { get; set; }
        internal string NameOriginal { get; set; }
        internal string Owner { get; set; }
        internal string OwnerOriginal { get; set; }
        internal int PrimaryKeyAutoFilledCount { get; set; }
        internal List<Column> PrimaryKeyColumns { get; set; }
        internal int PrimaryKeyCount { get; set; }
        internal string PrimaryKeyName { get; set; }
        internal string VariableObjCollectionName { get; set; }
        internal string VariableObjName { get; set; }
    }
}
