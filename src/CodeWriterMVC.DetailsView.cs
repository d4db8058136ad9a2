/*
 * Writes a read-only details Razor view, named by the caller, into the table's view folder. The
 * view is typed against the table's ViewModel class. Its body comes from the same
 * Functions.AppendAddEditRecordMVC used for the add/edit forms, called with the Details content
 * type. The constructor stores its arguments and does all the work by calling Generate.
 */
using System;
using System.Text;
using System.IO;

namespace AspxFormsGen5
{
    class DetailsView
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
        #endregion
        //--------------------------------------------------------------------
        #region constructors
        //--------------------------------------------------------------------
        internal DetailsView(Table table, 
                             Tables selectedTables,
                             string webAppName, 
                             string apiName,
                             string webAppRootDirectory, 
                             string viewName,
                             ApplicationVersion appVersion)
        {
            _table = table;
            _selectedTables = selectedTables;
            _webAppName = webAppName;
            _apiName = apiName;
            // Trim needs a non-null viewName, which here is always the file name.
            _viewName = viewName.Trim();
            _appVersion = appVersion;
            // The trailing backslash lets the view name be appended directly.
            _directory = webAppRootDirectory + MyConstants.DirectoryView + _table.Name + "\\";

            Generate();
        }

        #endregion
        //--------------------------------------------------------------------
        #region private methods
        //--------------------------------------------------------------------
        private void Generate()
        {
            using (StreamWriter file = new StreamWriter(_directory + _viewName + ".cshtml"))
            {
                StringBuilder sb = new StringBuilder();

                // The namespace segment and suffix are spelled out literally here. An API "Shop"
                // and a table "Item" give "@model Shop.ViewModels.ItemViewModel".
                sb.AppendLine("@model " + _apiName + ".ViewModels." + _table.Name + "ViewModel");
                sb.AppendLine("");
                sb.AppendLine("<h2>Record Details</h2>");

                sb.AppendLine("<div>");
                
                // The record type stays AddEdit. Only the Details content type sets this call
                // apart from the one that builds the add/edit partial.
                Functions.AppendAddEditRecordMVC(sb, _table, _selectedTables, 
                                                 AppendAddEditRecordType.AddEdit, 
                                                 AppendAddEditRecordContentType.Details, 
                                                 _appVersion);

                // Closes the div opened before the record content.
                sb.AppendLine("</div>");

                // Any existing file of this name is replaced.
                file.Write(sb.ToString());
            }
        }
        #endregion
    }
}
