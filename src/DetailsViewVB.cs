/*
 * Writes a VB Razor details page for one table into that table's view folder, named by the trimmed
 * view name, as soon as the object is constructed. The page is typed to the table's view model and
 * uses the shared layout. Its body comes from the same helper that add/edit views use, called here
 * with the Details content type. Any existing file with that name is overwritten.
 */
using System;
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    class DetailsViewVB
    {
        Language _language = Language.VB;
        Table _table;
        Tables _selectedTables;
        string _fileExtension = MyConstants.CodeFileExtensionVB;
        string _directory;
        string _websiteName;
        string _viewName;
        ApplicationVersion _appVersion;

        internal DetailsViewVB(Table table, Tables selectedTables, string path, string websiteName, string viewName, ApplicationVersion appVersion)
        {
            _table = table;
            _selectedTables = selectedTables;
            _websiteName = websiteName.Trim();
            _viewName = viewName.Trim();
            _appVersion = appVersion;
            _directory = path + MyConstants.DirectoryView + _table.Name  + MyConstants.DirectoryBackSlash;
            Generate(); 
        }

        void Generate()
        {
            using (StreamWriter sw = new StreamWriter(_directory + _viewName + ".vbhtml"))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("@ModelType " + _websiteName + "." + MyConstants.WordViewModels + "." + _table.Name + MyConstants.WordViewModel);
                sb.AppendLine("@Code");
                sb.AppendLine("    Layout = \"~/Views/Shared/_Layout.vbhtml\"");
                sb.AppendLine("End Code");
                sb.AppendLine("");
                sb.AppendLine("<h2>Record Details</h2>");
                sb.AppendLine("<div>");

                // The app type is always passed as ASPNETMVC here, whatever app type the other
                // generators were given.
                Functions.AppendAddEditRecordMVC_VB(sb, _table, _selectedTables, AppendAddEditRecordType.AddEdit, AppendAddEditRecordContentType.Details, _appVersion, ApplicationType.ASPNETMVC);

                sb.AppendLine("</div>");
                sw.Write(sb.ToString());
            }
        }
    }
}
