/*
 * A plain holder of internal get/set flags with no logic of its own; a new instance starts with
 * every flag false, the default for bool, until a caller sets it.
 */
namespace AspxFormsGen5
{
    /// <summary>
    /// Which of the 16 view kinds are checked on the UI Settings tab.
    /// </summary>
    internal class IsCheckedView
    {
        /// <summary>
        /// The flags are independent: nothing here checks one against another, so any mix, none or
        /// all included, can be set.
        /// </summary>
        internal bool AddRecord { get; set; }
        internal bool ListCrud { get; set; }
        internal bool ListCrudRedirect { get; set; }
        internal bool ListForeach { get; set; }
        internal bool ListGroupedBy { get; set; }
        internal bool ListInline { get; set; }
        internal bool ListMasterDetailGrid { get; set; }
        internal bool ListMasterDetailSubGrid { get; set; }
        internal bool ListReadOnly { get; set; }
        internal bool ListScrollLoad { get; set; }
        internal bool ListSearch { get; set; }
        internal bool ListTotals { get; set; }
        internal bool ListTotalsGroupedBy { get; set; }
        internal bool RecordDetails { get; set; }
        internal bool Unbound { get; set; }
        internal bool UpdateRecord { get; set; }
    }
}
