/*
 * Writes one Razor view file for a table: either the shared "_AddEdit{Table}Partial.cshtml"
 * partial, or, for the Unbound content type, a standalone view named by the caller in the table's
 * own view folder. The constructor stores its arguments, chooses the target directory from the
 * content type and then calls Generate, so constructing the object is what produces the file.
 * Generate builds the whole text in a StringBuilder and hands the form body to
 * Functions.AppendAddEditRecordMVC. It writes the text at the end, replacing any existing file of
 * that name.
 */
using System;
using System.Text;
using System.IO;

namespace AspxFormsGen5
{
    class AddEditPartialView
    {
        //--------------------------------------------------------------------
        #region private data members
        //--------------------------------------------------------------------
        private const Language _language = Language.CSharp;
        private Table _table = null;
        private Tables _selectedTables = null;
        private const string _fileExtension = ".cs";
        private string _directory;
        private string _webAppName;
        private string _apiName;
        private string _viewName;
        private ApplicationVersion _appVersion;
        private AppendAddEditRecordContentType _appendAddEditRecordContentType;
        #endregion
        //--------------------------------------------------------------------
        #region constructors
        //--------------------------------------------------------------------
        internal AddEditPartialView(Table table, 
                                    Tables selectedTables,
                                    string webAppName, 
                                    string apiName,
                                    string webAppRootDirectory,
                                    AppendAddEditRecordContentType appendAddEditRecordContentType,
                                    string viewName = "", 
                                    ApplicationVersion appVersion = ApplicationVersion.ProfessionalPlus)
        {
            _table = table;
            _selectedTables = selectedTables;
            _webAppName = webAppName;
            _apiName = apiName;
            // Trim needs a non-null viewName. The default empty name only matters for Unbound
            // output, the one case where the view name becomes the file name.
            _viewName = viewName.Trim();
            _appVersion = appVersion;
            _appendAddEditRecordContentType = appendAddEditRecordContentType;

            // Unbound views go to a per-table folder ending in a backslash, so the file name can
            // be appended directly. For a table "Product" this is the root plus DirectoryView plus
            // "Product\". Every other content type goes to the shared view folder.
            if (_appendAddEditRecordContentType == AppendAddEditRecordContentType.Unbound)
            {
                _directory = webAppRootDirectory + MyConstants.DirectoryView + _table.Name + "\\";
            }
            else
            {
                _directory = webAppRootDirectory + MyConstants.DirectoryViewShared;
            }

            // Generate reads every field, so it has to run after all the assignments above.
            Generate();

        }
        #endregion
        //--------------------------------------------------------------------
        #region private methods
        //--------------------------------------------------------------------
        private void Generate()
        {
            string fileName;

            // For a table "Product" this gives "_AddEditProductPartial.cshtml", the name
            // AddOrUpdateView's generated views load as a partial.
            fileName = _directory + "_AddEdit" + _table.Name + "Partial.cshtml";
            if (_appendAddEditRecordContentType == AppendAddEditRecordContentType.Unbound)
            {
                // Unbound output is named after the view instead, e.g. a view name "Add" gives
                // "Add.cshtml" in the Product folder.
                fileName = _directory + _viewName + ".cshtml";
            }

            using (StreamWriter file = new StreamWriter(fileName))
            {
                StringBuilder sb = new StringBuilder();

                // The Domain using line is emitted for every AddEditPartialView file, and for
                // Unbound views only when the version is not Core. Other content types get none.
                if ((_appendAddEditRecordContentType == AppendAddEditRecordContentType.Unbound && _appVersion != ApplicationVersion.Core)
                    || (_appendAddEditRecordContentType == AppendAddEditRecordContentType.AddEditPartialView))
                {
                    sb.AppendLine("@using " + _apiName + ".Domain;");
                }

                sb.AppendLine("@model " + _apiName + "." + MyConstants.WordViewModels + "." + _table.Name + MyConstants.WordViewModel);
                sb.AppendLine("");

                // A standalone Unbound view supplies its own validation scripts, heading and
                // wrapping div. The plain partial gets these from the host view that embeds it.
                if (_appendAddEditRecordContentType == AppendAddEditRecordContentType.Unbound)
                {
                    Functions.GetAdditionalJavaScriptForValidationScriptsPartial(sb, _table);
                    sb.AppendLine("<h2>" + _viewName + " Record</h2>");
                    sb.AppendLine("<div>");
                }

                Functions.AppendAddEditRecordMVC(sb, _table, _selectedTables, AppendAddEditRecordType.AddEdit, _appendAddEditRecordContentType, _appVersion);

                // Closes the div opened above; both checks must stay on the same condition or the
                // markup is left unbalanced.
                if (_appendAddEditRecordContentType == AppendAddEditRecordContentType.Unbound)
                {
                    sb.AppendLine("</div>");
                }

                file.Write(sb.ToString());
            }

        }
        #endregion
    }
}
