/*
 * Writes a VB Razor view (.vbhtml) holding the add/edit form for one table, and does so as soon as
 * the object is constructed. The constructor stores its settings, picks the target folder from the
 * content type, then calls Generate. Generate builds the whole page in a StringBuilder and writes
 * it at the end. The Unbound type produces a standalone page named after the view name, with a
 * layout and heading, in the table's view folder. The other types produce a partial in the shared
 * views folder. The form fields come from Functions.AppendAddEditRecordMVC_VB, placed between the
 * page header and the closing tags.
 */
using System;
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    class AddEditPartialViewVB
    {
        Language _language = Language.VB;
        Table _table;
        Tables _selectedTables;
        string _fileExtension = MyConstants.CodeFileExtensionVB;
        string _directory;
        string _websiteName;
        string _viewName;
        ApplicationVersion _appVersion;
        AppendAddEditRecordContentType _appendAddEditRecordContentType;
        ApplicationType _appType;

        /// <summary>
        /// All work happens here, so the caller needs no further call. websiteName and viewName are
        /// trimmed, so null for either throws. viewName is read only for the Unbound type, where it
        /// becomes both the file name and the heading text.
        /// </summary>
        internal AddEditPartialViewVB(Table table, Tables selectedTables, string path, string websiteName, AppendAddEditRecordContentType appendAddEditRecordContentType, string viewName = "", ApplicationVersion appVersion = ApplicationVersion.ProfessionalPlus, ApplicationType appType = ApplicationType.ASPNETMVC5)
        {
            _table = table;
            _selectedTables = selectedTables;
            _websiteName = websiteName.Trim();
            _viewName = viewName.Trim();
            _appVersion = appVersion;
            _appendAddEditRecordContentType = appendAddEditRecordContentType;
            _appType = appType;

            // Unbound pages go into the table's own view folder, for example path + DirectoryView
            // + "Customer" + a backslash. All other types go into the shared views folder.
            if (_appendAddEditRecordContentType == AppendAddEditRecordContentType.Unbound)
            {
                _directory = path + MyConstants.DirectoryView + _table.Name + MyConstants.DirectoryBackSlash;
            }
            else
            {
                _directory = path + MyConstants.DirectoryViewShared;
            }
            Generate();
        }

        private void Generate()
        {
            // This is the partial file name for the non-Unbound types: for table Customer it is
            // "_AddEditCustomer" + PartialToken + ".vbhtml". AddOrUpdateViewVB renders a partial
            // with this same name.
            string file = _directory + "_AddEdit" + _table.Name + MyConstants.PartialToken + ".vbhtml";
            if (_appendAddEditRecordContentType == AppendAddEditRecordContentType.Unbound)
            {
                file = _directory + _viewName + ".vbhtml";
            }

            // StreamWriter creates the file or overwrites an existing one, and it throws if the
            // folder does not exist.
            using (StreamWriter sw = new StreamWriter(file))
            {
                StringBuilder sb = new StringBuilder();
                // The AddEditPartialView type always gets the Domain import. Unbound gets it only
                // when the version is not Standard, and no other type gets it here.
                if ((_appendAddEditRecordContentType == AppendAddEditRecordContentType.Unbound && _appVersion != ApplicationVersion.Standard)
                    || _appendAddEditRecordContentType == AppendAddEditRecordContentType.AddEditPartialView)
                {
                    sb.AppendLine("@Imports " + _websiteName + ".Domain");
                }
                // The model type website.ViewModels.<Table>ViewModel matches the class that
                // ViewModelVB writes.
                sb.AppendLine("@ModelType " + _websiteName + "." + MyConstants.WordViewModels + "." + _table.Name + MyConstants.WordViewModel);
                if (_appendAddEditRecordContentType == AppendAddEditRecordContentType.Unbound)
                {
                    sb.AppendLine("@Code");
                    sb.AppendLine("    Layout = \"~/Views/Shared/_Layout.vbhtml\"");
                    sb.AppendLine("End Code");
                }
                sb.AppendLine("");
                // MVC5 output loads validation through the jqueryval bundle. Other app types
                // reference the two validate scripts directly through Url.Content.
                if (_appType == ApplicationType.ASPNETMVC5)
                {
                    sb.AppendLine("@Scripts.Render(\"~/bundles/jqueryval\")");
                    sb.AppendLine("");
                }
                else
                {
                    sb.AppendLine("<script src=\"@Url.Content(\"~/Scripts/jquery.validate.min.js\")\" type=\"text/javascript\"></script>");
                    sb.AppendLine("<script src=\"@Url.Content(\"~/Scripts/jquery.validate.unobtrusive.min.js\")\" type=\"text/javascript\"></script>");
                }
                sb.AppendLine("<script type=\"text/javascript\">");
                sb.AppendLine("    $(function () {");
                // Every element with class datetextbox gets a jQuery UI date picker that uses
                // month/day/two-digit-year format.
                sb.AppendLine("        $('.datetextbox').datepicker({dateFormat: 'm/d/yy'});");
                sb.AppendLine("    });");
                sb.AppendLine("</script>");
                sb.AppendLine("");
                // The heading and wrapping div are added only for Unbound pages, and the closing
                // div below must use the same condition so that the tags stay balanced.
                if (_appendAddEditRecordContentType == AppendAddEditRecordContentType.Unbound)
                {
                    sb.AppendLine("<h2>" + _viewName + " Record</h2>");
                    sb.AppendLine("<div>");
                }

                // The helper receives the AddEdit record type together with this view's content
                // type, version and app type.
                Functions.AppendAddEditRecordMVC_VB(sb, _table, _selectedTables, AppendAddEditRecordType.AddEdit, _appendAddEditRecordContentType, _appVersion, _appType);

                if (_appendAddEditRecordContentType == AppendAddEditRecordContentType.Unbound)
                {
                    sb.AppendLine("</div>");
                }
                sw.Write(sb.ToString());
            }
        }
    }
}
