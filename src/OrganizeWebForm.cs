/*
 * Holds, for each kind of generated web form, the folder it is written to and the prefix put
 * before its file name. The properties have only default getters and setters, so each is null
 * until a caller assigns it.
 */
namespace AspxFormsGen5
{
    /// <summary>
    /// Folder and file-name prefix for each kind of generated web form.
    /// </summary>
    internal class OrganizeWebForm
    {
        internal string FolderForCheckedWebFormAddEdit { get; set; }
        internal string FolderForCheckedWebFormGridView { get; set; }
        internal string FolderForCheckedWebFormRecordDetails { get; set; }
        internal string PrefixForCheckedWebFormAddEdit { get; set; }
        internal string PrefixForCheckedWebFormGridView { get; set; }
        internal string PrefixForCheckedWebFormGridViewAddEdit { get; set; }
        internal string PrefixForCheckedWebFormGridViewGrouping { get; set; }
        internal string PrefixForCheckedWebFormGridViewMoreInfo { get; set; }
        internal string PrefixForCheckedWebFormRecordDetails { get; set; }
        internal string PrefixForCheckedWebFormUnbound { get; set; }
    }
}
