namespace AspxFormsGen5
{
    /// <summary>
    /// One column of a table or view, with the names, types and code fragments the generators
    /// write for it. Columns are made by Table.
    /// </summary>
    internal class Column
    {
        internal string ForeignKeyColumnName { get; set; }
        internal string ForeignKeyColumnNameCamelStyle { get; set; }
        internal string ForeignKeyColumnNameNoSpaces { get; set; }
        internal string ForeignKeySystemType { get; set; }
        internal string ForeignKeySystemTypeNative { get; set; }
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
        internal bool IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK { get; set; }
        internal bool IsForeignKeyWithTheSameReferencingTable { get; set; }
        internal bool IsIdentity { get; set; }
        internal bool IsMoneyOrDecimalField { get; set; }
        internal bool IsNullable { get; set; }
        internal bool IsPrimaryKey { get; set; }
        internal bool IsPrimaryKeyUnique { get; set; }
        internal bool IsSqlDataMustBeEnclosedInApostrophe { get; set; }
        internal bool IsStringField { get; set; }
        internal bool IsUniqueIdWithNewId { get; set; }
        internal int Length { get; set; }
        internal string Name { get; set; }
        internal string NameCamelStyle { get; set; }
        internal string NameLowerCase { get; set; }
        internal string NameOriginal { get; set; }
        internal string NameWithSpaces { get; set; }
        internal string NullableChar { get; set; }
        internal string PrimaryKeyName { get; set; }
        internal string SampleData { get; set; }
        internal string SearchControlID { get; set; }
        internal SQLType SQLDataType { get; set; }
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
        internal string WebControllValue { get; set; }
        internal string WebControlReadOnly { get; set; }
        internal WinControlType WinControlType { get; set; }
        internal string WinControlTypeString { get; set; }
    }
}
