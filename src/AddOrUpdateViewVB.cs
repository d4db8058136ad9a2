/*
 * Writes a standalone VB Razor page for one table when constructed. The page sets the shared
 * layout, shows a heading built from the trimmed view name, and renders the table's add/edit
 * partial inside a div, overwriting any existing file of that name.
 */
using System;
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    class AddOrUpdateViewVB
    {
        Language _language = Language.VB;
        string _fileExtension = MyConstants.CodeFileExtensionVB;
        string _viewName;
        Table _table;
        string _directory;

        internal AddOrUpdateViewVB(Table table, string path, string viewName)
        {
            _table = table;
            _directory = path + MyConstants.DirectoryView + _table.Name  + MyConstants.DirectoryBackSlash;
            _viewName = viewName.Trim();
            Generate(); 
        }

        void Generate()
        {
            using (StreamWriter sw = new StreamWriter(_directory + _viewName + ".vbhtml"))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("@Code");
                sb.AppendLine("    Layout = \"~/Views/Shared/_Layout.vbhtml\"");
                sb.AppendLine("End Code");
                sb.AppendLine("");
                sb.AppendLine("<h2>" + _viewName +" Record</h2>");
                sb.AppendLine("");
                sb.AppendLine("<div>");
                // The partial name "_AddEdit" + table + PartialToken must match the file that
                // AddEditPartialViewVB writes for its non-Unbound types, or the page fails to find
                // the partial.
                sb.AppendLine("    @Html.Partial(\"_AddEdit" + _table.Name  + MyConstants.PartialToken + "\")");
                sb.AppendLine("</div>");
                sw.Write(sb.ToString());
            }
        }
    }
}
