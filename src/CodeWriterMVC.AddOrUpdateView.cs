/*
 * Writes a standalone Razor view, named by the caller, into the table's view folder. The view adds
 * validation scripts and a heading, then renders the table's add/edit partial inside a div. The
 * constructor calls Generate straight away, and the page only works at runtime if the partial
 * written by AddEditPartialView exists.
 */
using System;
using System.Text;
using System.IO;

namespace AspxFormsGen5
{
    class AddOrUpdateView
    {
        //--------------------------------------------------------------------
        #region private data members
        //--------------------------------------------------------------------
        private const Language _language = Language.CSharp;
        private const string _fileExtension = ".cs";
        private Table _table = null;
        private string _directory;
        private string _viewName;
        #endregion
        //--------------------------------------------------------------------
        #region constructors
        //--------------------------------------------------------------------
        internal AddOrUpdateView(Table table, string viewName, string webAppRootDirectory)
        {
            _table = table;
            // The trailing backslash lets the view name be appended directly in Generate.
            _directory = webAppRootDirectory + MyConstants.DirectoryView + _table.Name + "\\";


            _viewName = viewName.Trim();

            Generate();
        }

        #endregion
        //--------------------------------------------------------------------
        #region private methods
        //--------------------------------------------------------------------
        private void Generate()
        {

            // Any existing view of this name is replaced.
            using (StreamWriter file = new StreamWriter(_directory + _viewName + ".cshtml"))
            {
                StringBuilder sb = new StringBuilder();

                // script.js for validations
                Functions.GetAdditionalJavaScriptForValidationScriptsPartial(sb, _table);

                sb.AppendLine("<h2>" + _viewName + " Record</h2>");
                sb.AppendLine("");

                sb.AppendLine("<div>");
                // The partial name must match the file AddEditPartialView writes, "_AddEdit" +
                // table name + "Partial"; for a table "Order" that is "_AddEditOrderPartial".
                sb.AppendLine("    @await Html.PartialAsync(\"_AddEdit" + _table.Name + "Partial\")");
                sb.AppendLine("</div>");

                file.Write(sb.ToString());
            }
        }
        #endregion
    }
}
