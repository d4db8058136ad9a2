using System;
using System.Collections.Generic;
using System.Data;

namespace AspxFormsGen5
{
    /// <summary>
    /// A table or view read from the database, with its columns and keys.
    /// </summary>
    internal class Table
    {
        internal Table(DataRow dataRow, string connectionString, Language language, string directory, bool isLoadColumns, string apiName)
        {
            throw new NotImplementedException("Table: filled by the issue \"Database layer: Dbase, Table, Column\" (issue 4)");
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
