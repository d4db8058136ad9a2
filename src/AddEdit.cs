/*
 * Generates, for one database table, an ASP.NET Web Forms add/edit page and its code-behind in C#
 * or VB. It builds the text in StringBuilders and writes each file to disk. All work happens in
 * the full constructor: it picks master page and placeholder names from the application type, then
 * GenerateWebForm writes the .aspx and sets the file names, and only after that the C# or VB
 * generator writes the code-behind those names point to. Options such as friendly URLs, jQuery
 * validation, unbound forms and organized folders decide which fragments are emitted, and the
 * shared Functions helpers supply per-column markup and assignment text.
 */
using System;
using System.Data;
using System.Text;
using System.IO;

namespace AspxFormsGen5
{
    /// <summary>
    /// The object is used for the files it writes: settings are stored in fields so the private
    /// generators can share them without passing parameters.
    /// </summary>
    internal class AddEdit
    {
        private Table _table;
        private Tables _selectedTables;
        private DataTable _referencedTables;
        private string _fileExtension;
        private string _nameSpace;
        private string _directory;
        private Language _language;
        private string _languageAbbreviation;
        private bool _isUseJQueryValidation;
        private bool _isOrganizeGeneratedWebForms;
        /// <summary>
        /// Prefix for the relative script src in non-4.5 pages; GenerateWebForm clears it in the
        /// flat layout, so only organized pages reference "../Scripts/".
        /// </summary>
        private string _dotDotSlash = @"../";
        /// <summary>
        /// Full path of the .aspx, set by GenerateWebForm; the code-behind generators append
        /// _fileExtension to it, so they must run after it.
        /// </summary>
        private string _fileName;
        /// <summary>
        /// Page name without folder or extension; it becomes the CodeFile stem, the Inherits suffix
        /// and the code-behind class name, which keeps all three equal.
        /// </summary>
        private string _fileNameOnly;
        /// <summary>
        /// When true the page is a plain form: the code-behind gets empty handlers and only the
        /// System import, no ObjectDataSources are emitted, and a different name prefix and script
        /// are used.
        /// </summary>
        private bool _isUnboundWebForm;
        private OrganizeWebForm _organizeWebForm;
        private ApplicationVersion _appVersion;
        private ApplicationType _appType;
        /// <summary>
        /// Master page and placeholder names; the constructor sets the pre-4.5 defaults and
        /// replaces all three for ASP.NET 4.5.
        /// </summary>
        private string _masterPageName;
        private string _headContentPlaceHolderName;
        private string _mainContentPlaceHolderName;
        private bool _isUseFriendlyUrls;


        /// <summary>
        /// Leaves every field at its default and writes no files; only the other constructor
        /// generates anything.
        /// </summary>
        internal AddEdit()
        {
        }

        /// <summary>
        /// Does the whole generation during construction: it stores the settings, then writes the
        /// .aspx and its code-behind. StreamWriter opened on a path creates or overwrites the file,
        /// so running it again replaces earlier output, and I/O exceptions surface from this
        /// constructor.
        /// </summary>
        internal AddEdit(Table table, Tables selectedTables, DataTable referencedTables,
            string fileExtension, string nameSpace, Language language, string languageAbbreviation,
            bool isUseJQueryValidation, string path, bool isOrganizeGeneratedWebForms,
            OrganizeWebForm organizeWebForm, ApplicationVersion appVersion, ApplicationType appType,
            bool isUnboundWebForm = false, bool isUseFriendlyUrls = false)
        {
            _table = table;
            _selectedTables = selectedTables;
            _referencedTables = referencedTables;
            _fileExtension = fileExtension;
            _nameSpace = nameSpace;
            // The trailing backslash lets file names be appended directly, e.g. path C:\out and
            // table Orders give C:\out\ followed by the page name.
            _directory = path + @"\";
            _language = language;
            _languageAbbreviation = languageAbbreviation;
            _isOrganizeGeneratedWebForms = isOrganizeGeneratedWebForms;
            _isUseJQueryValidation = isUseJQueryValidation;
            _isUnboundWebForm = isUnboundWebForm;
            _organizeWebForm = organizeWebForm;
            _appVersion = appVersion;
            _appType = appType;
            // Pre-4.5 defaults; the ContentPlaceHolderID values written into the page must match
            // the placeholders of the master page it references.
            _masterPageName = "MasterPage";
            _headContentPlaceHolderName = "head";
            _mainContentPlaceHolderName = "ContentPlaceHolder1";
            _isUseFriendlyUrls = isUseFriendlyUrls;

            // ASP.NET 4.5 projects use Site.master with HeadContent and MainContent, so all three
            // names switch together.
            if (_appType == ApplicationType.ASPNET45)
            {
                _masterPageName = "Site";
                _headContentPlaceHolderName = "HeadContent";
                _mainContentPlaceHolderName = "MainContent";
            }

            // Must come first: it sets _fileName and _fileNameOnly, which the code-behind
            // generators use for the file name and the partial class name.
            GenerateWebForm();

            // Any Language value other than CSharp produces VB.
            if (_language == Language.CSharp)
                GenerateCodeCS();
            else
                GenerateCodeVB();
        }

        /// <summary>
        /// Chooses the page file name from the layout option, then writes the .aspx: an optional
        /// FriendlyUrls import, the Page directive, a head Content block with scripts, and a main
        /// Content block holding the form and, for bound pre-4.5 pages, the drop-down data sources.
        /// </summary>
        private void GenerateWebForm()
        {
            // Organized layout: the page is named table name plus WordWeb, the same name the
            // redirect code builds inside the grid-view folder, and _dotDotSlash keeps "../".
            if (_isOrganizeGeneratedWebForms)
            {
                _fileName = _directory + _table.Name + MyConstants.WordWeb + MyConstants.WordDotAspx;
                _fileNameOnly = _table.Name + MyConstants.WordWeb;
            }
            else
            {
                // Flat layout: an OrganizeWebForm prefix tells add/edit and unbound pages apart,
                // e.g. table Orders with prefix P gives POrders.aspx and class POrders.
                var prefix = _organizeWebForm.PrefixForCheckedWebFormAddEdit;

                if (_isUnboundWebForm)
                    prefix = _organizeWebForm.PrefixForCheckedWebFormUnbound;

                _fileName = _directory + prefix + _table.Name + MyConstants.WordDotAspx;
                _fileNameOnly = prefix + _table.Name;

                // Flat-layout pages reference Scripts/ without the "../" prefix.
                _dotDotSlash = string.Empty;
            }

            using (StreamWriter sw = new StreamWriter(_fileName))
            {
                var sb = new StringBuilder();

                if (_isUseFriendlyUrls)
                    sb.AppendLine(@"<%@ Import Namespace=""Microsoft.AspNet.FriendlyUrls"" %>");

                // CodeFile is _fileNameOnly + ".aspx" + extension, exactly the file GenerateCodeCS
                // or GenerateCodeVB writes, and Inherits is namespace.fileNameOnly, the partial
                // class they declare; changing one of these alone leaves the page unable to find
                // its code-behind class.
                sb.AppendLine(@"<%@ Page Title=""" + _table.Name + @""" Language=""" + _languageAbbreviation +
                    @""" MasterPageFile=""~/" + _masterPageName + @".master"" AutoEventWireup=""true"" CodeFile=""" +
                    _fileNameOnly + MyConstants.WordDotAspx + _fileExtension + @""" Inherits=""" +
                    _nameSpace + @"." + _fileNameOnly + @""" %>");

                sb.AppendLine("");
                sb.AppendLine(@"<asp:Content ID=""Content1"" ContentPlaceHolderID=""" + _headContentPlaceHolderName + @""" Runat=""Server"">");

                // Writes the head scripts; it may write nothing, leaving this Content block empty.
                AppendJavaScriptForAddEdit(sb);

                sb.AppendLine(@"</asp:Content>");
                sb.AppendLine("");
                sb.AppendLine(@"<asp:Content ID=""Content2"" ContentPlaceHolderID=""" + _mainContentPlaceHolderName + @""" Runat=""Server"">");

                // The code-behind refers to controls such as LblTitle, BtnAddRecord,
                // BtnUpdateRecord, PnlPrimaryKey and Ddl-prefixed lists, so the form markup
                // produced here must declare them with those IDs.
                Functions.AppendAddEditRecord(sb, _language, _table, _selectedTables, AppendAddEditRecordType.AddEdit,
                    _isUseJQueryValidation, _isOrganizeGeneratedWebForms, _organizeWebForm, _appVersion,
                    _isUnboundWebForm, _appType, _isUseFriendlyUrls);

                // append drop down list data sources for versions before asp.net 4.5 only
                if (!_isUnboundWebForm && _appType != ApplicationType.ASPNET45)
                    AppendDropDownListDataSource(sb);

                sb.AppendLine("</asp:Content>");

                // The page is built fully in memory and written in one call before the writer is
                // disposed.
                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Writes the C# code-behind beside the page, named by adding _fileExtension to the page
        /// path, e.g. POrders.aspx plus the extension. Bound forms import Web.UI, the generated
        /// BusinessObject namespace and Web.Services, and with friendly URLs also
        /// Collections.Generic and FriendlyUrls for IList and GetFriendlyUrlSegments.
        /// </summary>
        private void GenerateCodeCS()
        {
            var csFile = _fileName + _fileExtension;
            var nameSpaceFileNameOnly = _fileNameOnly;

            using (StreamWriter sw = new StreamWriter(csFile))
            {
                var sb = new StringBuilder();

                sb.AppendLine("using System;");

                // Unbound forms only get empty handlers, so System is the only import they use.
                if (!_isUnboundWebForm)
                {
                    sb.AppendLine("using System.Web.UI;");
                    sb.AppendLine("using " + _nameSpace + ".BusinessObject;");
                    sb.AppendLine("using System.Web.Services;");

                    if (_isUseFriendlyUrls)
                    {
                        sb.AppendLine("using System.Collections.Generic;");
                        sb.AppendLine("using Microsoft.AspNet.FriendlyUrls;");
                    }
                }

                sb.AppendLine("");
                sb.AppendLine("namespace " + _nameSpace);
                sb.AppendLine("{");
                // This class name must equal the Inherits value in the Page directive.
                sb.AppendLine("    public partial class " + nameSpaceFileNameOnly + " : System.Web.UI.Page");
                sb.AppendLine("    {");

                // Only one body is written: empty stubs for unbound forms, or the full
                // load-and-save logic.
                if (_isUnboundWebForm)
                    AppendUnboundWebFormOperations(sb);
                else
                    AppendAddEditOperations(sb);

                sb.AppendLine("    }");
                sb.AppendLine("}");

                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// VB counterpart of GenerateCodeCS with the same file naming and class name; Imports
        /// replace using, and Inherits goes on its own line inside the class.
        /// </summary>
        private void GenerateCodeVB()
        {
            var vbFile = _fileName + _fileExtension;
            var nameSpaceFileNameOnly = _fileNameOnly;

            using (StreamWriter sw = new StreamWriter(vbFile))
            {
                var sb = new StringBuilder();

                sb.AppendLine("Imports System");

                if (!_isUnboundWebForm)
                {
                    sb.AppendLine("Imports System.Web.UI");
                    sb.AppendLine("Imports " + _nameSpace + ".BusinessObject");
                    sb.AppendLine("Imports System.Web.Services");

                    if (_isUseFriendlyUrls)
                    {
                        sb.AppendLine("Imports System.Collections.Generic");
                        sb.AppendLine("Imports Microsoft.AspNet.FriendlyUrls");
                    }
                }

                sb.AppendLine("");
                sb.AppendLine("Namespace " + _nameSpace);
                // This class name must equal the Inherits value in the Page directive.
                sb.AppendLine("    Partial Public Class " + nameSpaceFileNameOnly);
                sb.AppendLine("        Inherits System.Web.UI.Page");
                sb.AppendLine("");

                if (_isUnboundWebForm)
                    AppendUnboundWebFormOperationsVB(sb);
                else
                    AppendAddEditOperationsVB(sb);

                sb.AppendLine("    End Class");
                sb.AppendLine("End Namespace");

                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Writes script references and a jQuery ready function that attaches date pickers and,
        /// when chosen, validation. Scripts are written when validation is on or the table has a
        /// DateTime column; otherwise nothing is appended.
        /// </summary>
        private void AppendJavaScriptForAddEdit(StringBuilder sb)
        {
            // if jquery validation is cheked or if it's not checked but there are DateTime columns in the table
            // then include the reference to jquery and the date time library in which includes
            // the jquery ui validation plugin for now
            bool includeDateTimeLibrary = false;

            // The scan is only needed when validation is off, since validation alone already
            // requires the scripts; it stops at the first datetime column.
            if (!_isUseJQueryValidation)
            {
                foreach (Column c in _table.Columns)
                {
                    if (c.SystemTypeNative.ToLower() == "datetime")
                    {
                        includeDateTimeLibrary = true;
                        break;
                    }
                }
            }

            // The test reduces to validation OR DateTime column: validation off with a DateTime
            // column gives (true & true) | false = true; validation off without one gives false |
            // false, so no scripts.
            if ((!_isUseJQueryValidation & includeDateTimeLibrary) | _isUseJQueryValidation)
            {
                // ASP.NET 4.5 pages render app-relative scripts through Scripts.Render, adding the
                // validate and metadata plugins and choosing the unbound or bound add-record
                // script; other app types get only addrecord-script.js through a relative src
                // built with _dotDotSlash.
                if (_appType == ApplicationType.ASPNET45)
                {
                    sb.AppendLine(@"    <%: Scripts.Render(""~/Scripts/jquery.validate.min.js"") %>");
                    sb.AppendLine(@"    <%: Scripts.Render(""~/Scripts/jquery.metadata.min.js"") %>");

                    if (_isUnboundWebForm)
                        sb.AppendLine(@"    <%: Scripts.Render(""~/Scripts/unbound-addrecord-script.js"") %>");
                    else
                        sb.AppendLine(@"    <%: Scripts.Render(""~/Scripts/addrecord-script.js"") %>");
                }
                else 
                {
                    sb.AppendLine(@"    <script src=""" + _dotDotSlash + @"Scripts/addrecord-script.js"" type=""text/javascript""></script>");
                }

                sb.AppendLine(@"    <script type=""text/javascript"">");
                sb.AppendLine(@"        $(function () {");

                // Declared once inside the ready function so every InitializeDatePicker call below
                // can pass the same image URL resolved by FriendlyUrl.Href.
                if (_isUseFriendlyUrls && !_isUnboundWebForm)
                    sb.AppendLine("            var calendarImage = '<%: FriendlyUrl.Href(\"~/Images/Calendar.png\", \"\") %>';");

                // initialize the date picker
                foreach (Column c in _table.Columns)
                {
                    // A control with WebControlID TxtOrderDate yields
                    // InitializeDatePicker("input[id$=TxtOrderDate]"); the ends-with selector
                    // still matches when ASP.NET prefixes the rendered id with container names.
                    if (c.SystemTypeNative == @"DateTime")
                    {
                        if (_isUseFriendlyUrls && !_isUnboundWebForm)
                        {
                            sb.AppendLine(@"            InitializeDatePicker(""input[id$=" + c.WebControlID +
                                @"]"", calendarImage);");
                        }
                        else
                        {
                            sb.AppendLine(@"            InitializeDatePicker(""input[id$=" + c.WebControlID +
                                @"]"");");
                        }
                    }
                }

                // initialize the jquery validation
                if (_isUseJQueryValidation)
                    sb.AppendLine(@"            InitializeValidation();");

                sb.AppendLine(@"        });");
                sb.AppendLine(@"    </script>");
            }
        }

        /// <summary>
        /// For each foreign key column the flag accepts, writes one ObjectDataSource whose
        /// SelectMethod calls the referenced business object's Select…DropDownListData, so pre-4.5
        /// drop-down lists can bind declaratively; ASP.NET 4.5 pages bind the lists in code-behind
        /// instead.
        /// </summary>
        private void AppendDropDownListDataSource(StringBuilder sb)
        {
            // Comma-terminated list of data source IDs already written, so several columns
            // referencing the same table share one data source.
            var sbFkTables = new StringBuilder();

            foreach (Column c in _table.Columns)
            {
                if (c.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                {
                    var dropDownDataSourceId = "Ods" + c.ForeignKeyTableName + MyConstants.WordDropDownListData;

                    // After emitting A the list is "A,"; with a leading comma it reads ",A,",
                    // which contains ",A," so a second column pointing at the same table is
                    // skipped, while an ID that is only part of a longer recorded ID does not
                    // match.
                    if (!("," + sbFkTables.ToString()).Contains("," + dropDownDataSourceId + ","))
                    { 
                        sb.AppendLine("");
                        sb.AppendLine(@"    <asp:ObjectDataSource ID=""" + dropDownDataSourceId + @""" runat=""server""");
                        sb.AppendLine(@"        SelectMethod=""Select" + c.ForeignKeyTableName + @"DropDownListData""");
                        sb.AppendLine(@"        TypeName=""" + _nameSpace + @".BusinessObject." + c.ForeignKeyTableName + @"""");
                        sb.AppendLine(@"        OldValuesParameterFormatString=""original_{0}"" />");

                        // Recorded only after emitting, so the first column for each referenced
                        // table wins.
                        sbFkTables.Append(dropDownDataSourceId + ",");
                    }
                }
            }
        }

        /// <summary>
        /// Writes C# Page_Load, the two button handlers and AddOrUpdateRecord. On first load the
        /// page reads the operation and keys from the query string or friendly URL segments; for
        /// update it loads the record, fills the controls and disables the key controls, otherwise
        /// it prepares the add state. AddOrUpdateRecord copies control values into a business
        /// object, calls Update or Insert and redirects to the grid page.
        /// </summary>
        private void AppendAddEditOperations(StringBuilder sb)
        {
            // index first numbers the key columns from 1 and is reset later to count emitted
            // assignments; condition gathers the not-empty test for all keys.
            var index = 0;
            var condition = string.Empty;

            sb.AppendLine("        protected void Page_Load(object sender, EventArgs e)");
            sb.AppendLine("        {");
            sb.AppendLine("            if (!IsPostBack)");
            sb.AppendLine("            {");

            // In ASP.NET 4.5 the lists are bound in code because GenerateWebForm emits
            // ObjectDataSources only for other app types.
            if (_isUseFriendlyUrls)
            {
                if (_appType == ApplicationType.ASPNET45)
                {
                    // bind the drop down lists
                    foreach (Column c in _table.Columns)
                    {
                        if (c.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                        {
                            sb.AppendLine(@"                Ddl" + c.Name + @".DataSource = " + c.ForeignKeyTable.NameFullyQualifiedBusinessObject + @".Select" + c.ForeignKeyTable.Name + MyConstants.WordDropDownListData + @"();");
                            sb.AppendLine(@"                Ddl" + c.Name + @".DataBind();");
                            sb.AppendLine("");
                        }
                    }
                }

                sb.AppendLine(@"                IList<string> queryStrings = Request.GetFriendlyUrlSegments();");
                sb.AppendLine("");
                // Segment 0 holds the operation and segments 1..N the keys, so a two-key table
                // expects 3 segments, as in /update/5/7; any other count, including none, goes to
                // the else branch written further down, which sets up an add.
                sb.AppendLine(@"                if (queryStrings.Count == " + (_table.PrimaryKeyCount + 1) + ")");
                sb.AppendLine("                {");
                sb.AppendLine(@"                    string operation = queryStrings[0];");
                sb.AppendLine("");
            }
            else
            {
                // Classic query string form, e.g. ?operation=update&orderid=5; key parameters use
                // the lower-cased column names.
                sb.AppendLine(@"                string operation = (string)Request[""operation""];");
                sb.AppendLine("");
                sb.AppendLine(@"                if (!String.IsNullOrEmpty(operation))");
                sb.AppendLine("                {");

                if (_appType == ApplicationType.ASPNET45)
                {
                    // bind the drop down lists
                    foreach (Column c in _table.Columns)
                    {
                        if (c.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                        {
                            sb.AppendLine("                    Ddl" + c.Name + ".DataSource = " + c.ForeignKeyTable.NameFullyQualifiedBusinessObject + ".Select" + c.ForeignKeyTable.Name + MyConstants.WordDropDownListData + "();");
                            sb.AppendLine("                    Ddl" + c.Name + ".DataBind();");
                            sb.AppendLine("");
                        }
                    }
                }
            }

            // Only "update" loads a record; any other non-empty operation value reaches the add
            // branch.
            sb.AppendLine(@"                    if (operation == ""update"")");
            sb.AppendLine("                    {");
            sb.AppendLine(@"                        LblTitle.Text = ""Edit " + _table.Name + @""";");
            sb.AppendLine("                        BtnUpdateRecord.Visible = true;");
            sb.AppendLine("                        BtnAddRecord.Visible = false;");
            sb.AppendLine("");
            sb.AppendLine("                        // retrieve id(s) to be updated");

            // index starts at 1 so the first key reads segment 1, after the operation. One key
            // overwrites condition; several keys are joined with &&, e.g. keys OrderId and
            // ProductId give "!String.IsNullOrEmpty(orderId) && !String.IsNullOrEmpty(productId)".
            foreach (var c in _table.PrimaryKeyColumns)
            {
                index++;

                if (_isUseFriendlyUrls)
                {
                    sb.AppendLine(@"                        string " + c.NameCamelStyle + " = queryStrings[" + index + @"];");
                }
                else
                {
                    sb.AppendLine(@"                        string " + c.NameCamelStyle + @" = (string)Request[""" +
                        c.Name.ToLower() + @"""];");
                }

                if (_table.PrimaryKeyCount == 1)
                    condition = @"!String.IsNullOrEmpty(" + c.NameCamelStyle + ")";
                else
                {
                    if (index > 1)
                        condition += @" && ";

                    condition += @"!String.IsNullOrEmpty(" + c.NameCamelStyle + ")";
                }
            }

            sb.AppendLine("");
            sb.AppendLine(@"                        if (" + condition + ")");
            sb.AppendLine("                        {");
            sb.AppendLine("                            // retrieve record to be updated");
            // The key strings are passed through the Functions conversion helper into
            // SelectByPrimaryKey; a null result skips filling the controls.
            sb.AppendLine(@"                            " + _table.Name + " " + _table.VariableObjName + @" = " + _table.NameFullyQualifiedBusinessObject + @".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeyVariablesWithConvert(_table, _language, true) + ");");
            sb.AppendLine("");
            sb.AppendLine(@"                            if (" + _table.VariableObjName + @" != null)");
            sb.AppendLine("                            {");

            // set controls that correspond to primary keys to disabled so that it is clear that they cant be updated
            foreach (var c in _table.Columns)
            {
                if (c.IsPrimaryKey)
                {
                    var webControl = Functions.GetWebControlID(_table, c, _selectedTables, false);

                    sb.AppendLine(@"                                " + webControl + @".Enabled = false;");
                }

                if (c.IsForeignKey)
                {
                    var webControlFieldAssignment = Functions.GetWebControlFieldAssignmentReverse(_table, c, _selectedTables, _language);

                    sb.AppendLine(@"                                " + webControlFieldAssignment);
                }
                else
                {
                    // Nullable non-string columns are left for the next loop, which adds a null
                    // test.
                    if (!c.IsNullable || c.IsStringField)
                    {
                        if (c.IsPrimaryKey || (!c.IsIdentity & !c.IsComputed & !c.IsUniqueIdWithNewId & !c.IsDateWithGetDate))
                            sb.AppendLine(@"                                " + c.WebControlFieldAssignmentReverse);
                    }
                }
            }

            // Example: a nullable int column Quantity produces if(obj.Quantity != null) before its
            // assignment, so a null value is never copied into a control.
            foreach (Column c in _table.Columns)
            {
                if (!c.IsPrimaryKey && !c.IsForeignKey && c.IsNullable && !c.IsStringField && !c.IsIdentity && !c.IsComputed && !c.IsUniqueIdWithNewId && !c.IsDateWithGetDate)
                {
                    sb.AppendLine("");
                    sb.AppendLine(@"                                if(" + _table.VariableObjName + "." + c.Name + " != null)");
                    sb.AppendLine(@"                                    " + c.WebControlFieldAssignmentReverse);
                }
            }

            sb.AppendLine("                            }");
            sb.AppendLine("                        }");
            sb.AppendLine("                    }");
            sb.AppendLine("                    else");
            sb.AppendLine("                    {");
            sb.AppendLine("                        // add a record");

            // One unique key column is enough to hide the key panel; break keeps the line from
            // being written twice.
            foreach (var c in _table.PrimaryKeyColumns)
            {
                if (c.IsPrimaryKeyUnique)
                {
                    sb.AppendLine("                        PnlPrimaryKey.Visible = false;");
                    break;
                }
            }

            // In the add state only the update button is hidden; the add button keeps its default
            // visibility.
            sb.AppendLine("                        BtnUpdateRecord.Visible = false;");
            sb.AppendLine("                    }");
            sb.AppendLine("                }");

            // a url without the query string allows you to add a record
            // if url friendly is true then we have to include an else statement here
            if (_isUseFriendlyUrls)
            {
                sb.AppendLine("                else");
                sb.AppendLine("                {");
                sb.AppendLine("                    // no query strings, add a record");

                foreach (var c in _table.PrimaryKeyColumns)
                {
                    if (c.IsPrimaryKeyUnique)
                    {
                        sb.AppendLine("                    PnlPrimaryKey.Visible = false;");
                        break;
                    }
                }

                sb.AppendLine("                    BtnUpdateRecord.Visible = false;");
                sb.AppendLine("                }");
            }

            sb.AppendLine("            }");
            sb.AppendLine("        }");
            sb.AppendLine("");
            // Both buttons funnel into one method, distinguished by the operation string.
            sb.AppendLine("        protected void BtnAddRecord_Click(object sender, EventArgs e)");
            sb.AppendLine("        {");
            sb.AppendLine(@"            AddOrUpdateRecord(""add"");");
            sb.AppendLine("        }");
            sb.AppendLine("");
            sb.AppendLine("        protected void BtnUpdateRecord_Click(object sender, EventArgs e)");
            sb.AppendLine("        {");
            sb.AppendLine(@"            AddOrUpdateRecord(""update"");");
            sb.AppendLine("        }");
            sb.AppendLine("");
            sb.AppendLine("        private void AddOrUpdateRecord(string operation)");
            sb.AppendLine("        {");
            // When page validation fails nothing is saved and no redirect happens.
            sb.AppendLine("            if (IsValid)");
            sb.AppendLine("            {");
            sb.AppendLine("                " + _table.Name + " " + _table.VariableObjName + ";");
            sb.AppendLine("");
            sb.AppendLine(@"                if (operation == ""update"")");
            // Update re-reads the stored record by keys taken from the controls and then
            // overwrites its fields; add starts from a new object.
            sb.AppendLine("                    " + _table.VariableObjName + " = " + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeyWebControlsWithConvert(_table, _selectedTables, _language) + ");");
            sb.AppendLine("                else");
            sb.AppendLine("                {");
            sb.AppendLine("                    " + _table.VariableObjName + " = new " + _table.Name + "();");

            foreach (Column c in _table.PrimaryKeyColumns)
            {
                // this is for tables that have a primary key which is a unique id with new id
                // or if the primary key is a datetime with getdate()
                // we don't want to add with this field because it will overright the
                // uniqueid and getdate function that are in the db schema
                // when this field isn't included the db will create a new id and getdate for us
                if (!c.IsPrimaryKeyUnique)
                {
                    // Foreign key columns get their assignment text from Functions; other columns
                    // use the column's own assignment text.
                    if (c.IsForeignKey)
                    {
                        var webControlFieldAssignment = Functions.GetWebControlFieldAssignment(_table, c, _selectedTables, _language);

                        sb.AppendLine("                    " + webControlFieldAssignment);
                    }
                    else
                    {
                        sb.AppendLine("                    " + c.WebControlFieldAssignment);
                    }
                }
            }

            sb.AppendLine("                }");
            sb.AppendLine("");

            // add any field values to object
            index = 0;

            // Non-nullable columns and all bit columns, nullable or not, are assigned
            // unconditionally; keys are skipped because adds set them above and updates keep them,
            // and database-generated columns are skipped.
            foreach (Column c in _table.Columns)
            {
                if (!c.IsNullable || c.SQLDataType == SQLType.bit)
                {
                    if (!c.IsPrimaryKey && !c.IsIdentity && !c.IsComputed && !c.IsUniqueIdWithNewId && !c.IsDateWithGetDate)
                    {
                        if (c.IsForeignKey)
                        {
                            var webControlFieldAssignment = Functions.GetWebControlFieldAssignment(_table, c, _selectedTables, _language);

                            sb.AppendLine("                " + webControlFieldAssignment);
                        }
                        else
                        {
                            sb.AppendLine("                " + c.WebControlFieldAssignment);
                        }

                        index++;
                    }
                }
            }

            // index counts the assignments just written, so the blank separator appears only when
            // there was at least one.
            if (index > 0)
                sb.AppendLine("");

            // Columns not handled above that are nullable, non-bit and not database-generated get
            // an empty test, e.g. an empty notes box sets obj.Notes = null instead of converting
            // an empty string.
            foreach (Column c in _table.Columns)
            {
                if ((c.IsNullable && c.SQLDataType != SQLType.bit) && (!c.IsIdentity && !c.IsComputed && !c.IsUniqueIdWithNewId && !c.IsDateWithGetDate))
                {
                    var varName = Functions.GetWebControllValue(_table, c, _selectedTables);

                    sb.AppendLine(@"                if (String.IsNullOrEmpty(" + varName + "))");
                    sb.AppendLine(@"                    " + _table.VariableObjName + "." + c.Name + " = null;");
                    sb.AppendLine(@"                else");

                    if (c.IsForeignKey)
                    {
                        var webControlFieldAssignment = Functions.GetWebControlFieldAssignment(_table, c, _selectedTables, _language);

                        sb.AppendLine(@"                    " + webControlFieldAssignment);
                    }
                    else
                    {
                        sb.AppendLine(@"                    " + c.WebControlFieldAssignment);
                    }

                    sb.AppendLine("");
                }
            }

            // Only single-key tables capture the value Insert returns, typed from the first key
            // column; composite-key tables call Insert and ignore any result.
            if (_table.PrimaryKeyCount == 1)
            {
                sb.AppendLine("                // the insert method returns the newly created primary key");
                sb.AppendLine(@"                " + _table.FirstPrimaryKeySystemType + @" newlyCreatedPrimaryKey;");
                sb.AppendLine("");
            }

            // add this for asp.net 4.5

            if (_appType == ApplicationType.ASPNET45)
            {
                // Flat layout redirects to prefix + table name + ".aspx"; organized layout to
                // folder + "/" + table name + WordWeb + ".aspx" inside the grid-view folder.
                var redirectUrl = _organizeWebForm.PrefixForCheckedWebFormGridView + _table.Name + MyConstants.WordDotAspx;

                if (_isOrganizeGeneratedWebForms)
                    redirectUrl = _organizeWebForm.FolderForCheckedWebFormGridView + "/" + _table.Name + MyConstants.WordWeb + MyConstants.WordDotAspx;

                // Save errors are caught, shown in a modal through Functions.ShowModalError, and
                // clear isNoErrors so the user stays on the form instead of being redirected.
                sb.AppendLine(@"                bool isNoErrors = true;");
                sb.AppendLine("");
                sb.AppendLine(@"                try");
                sb.AppendLine("                {");
                sb.AppendLine(@"                    if (operation == ""update"")");
                sb.AppendLine("                        " + _table.VariableObjName + ".Update();");
                sb.AppendLine("                    else");

                if (_table.PrimaryKeyCount == 1)
                    sb.AppendLine("                        newlyCreatedPrimaryKey = " + _table.VariableObjName + @".Insert();");
                else
                    sb.AppendLine("                        " + _table.VariableObjName + @".Insert();");

                sb.AppendLine("");
                sb.AppendLine("                }");
                sb.AppendLine("                catch (Exception ex)");
                sb.AppendLine("                {");
                sb.AppendLine(@"                    if (operation == ""update"")");
                sb.AppendLine(@"                        Functions.ShowModalError(ex, this, ""An error occured on item update!"");");
                sb.AppendLine("                    else");
                sb.AppendLine(@"                        Functions.ShowModalError(ex, this, ""An error occured on item insertion!"");");
                sb.AppendLine("");
                sb.AppendLine("                    isNoErrors = false;");
                sb.AppendLine("                }");
                sb.AppendLine("");
                sb.AppendLine("                if(isNoErrors)");

                // Friendly URLs use extensionless routes, so Replace removes ".aspx", e.g.
                // "Folder/Page.aspx" becomes "~/Folder/Page".
                if (_isUseFriendlyUrls)
                    sb.AppendLine(@"                    Response.Redirect(""~/" + redirectUrl.Replace(".aspx", "") + @""");");
                else
                    sb.AppendLine(@"                    Response.Redirect(""~/" + redirectUrl + @""");");
            }
            else
            {
                // Without the try block an exception from Update or Insert propagates out of the
                // handler and the redirect is not reached.
                sb.AppendLine(@"                if (operation == ""update"")");
                sb.AppendLine("                    " + _table.VariableObjName + @".Update();");
                sb.AppendLine("                else");

                if (_table.PrimaryKeyCount == 1)
                    sb.AppendLine("                    newlyCreatedPrimaryKey = " + _table.VariableObjName + @".Insert();");
                else
                    sb.AppendLine("                    " + _table.VariableObjName + @".Insert();");

                sb.AppendLine("");

                // Same redirect rule as the ASP.NET 4.5 branch, without the friendly URL variant.
                var redirectUrl = _organizeWebForm.PrefixForCheckedWebFormGridView + _table.Name + MyConstants.WordDotAspx;

                if (_isOrganizeGeneratedWebForms)
                    redirectUrl = _organizeWebForm.FolderForCheckedWebFormGridView + "/" + _table.Name + MyConstants.WordWeb + MyConstants.WordDotAspx;

                sb.AppendLine(@"                Response.Redirect(""~/" + redirectUrl + @""");");
            }


            sb.AppendLine("            }");
            sb.AppendLine("        }");
        }

        /// <summary>
        /// VB version of AppendAddEditOperations with the same control flow; variable names come
        /// from GetVariableNameForVB, Handles clauses bind the handlers, and every block is closed
        /// with an explicit End If or End Sub.
        /// </summary>
        private void AppendAddEditOperationsVB(StringBuilder sb)
        {
            var index = 0;
            var condition = string.Empty;

            sb.AppendLine(@"        Protected Sub Page_Load(ByVal sender As Object, ByVal e As System.EventArgs) Handles Me.Load");
            sb.AppendLine("            If Not IsPostBack Then");
            sb.AppendLine("");

            if (_isUseFriendlyUrls)
            {
                if (_appType == ApplicationType.ASPNET45)
                {
                    // bind the drop down lists
                    foreach (Column c in _table.Columns)
                    {
                        if (c.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                        {
                            sb.AppendLine(@"                Ddl" + c.Name + @".DataSource = " + c.ForeignKeyTable.NameFullyQualifiedBusinessObject + @".Select" + c.ForeignKeyTable.Name + MyConstants.WordDropDownListData + @"()");
                            sb.AppendLine(@"                Ddl" + c.Name + @".DataBind()");
                            sb.AppendLine("");
                        }
                    }
                }

                sb.AppendLine(@"                Dim queryStrings As IList(Of String) = Request.GetFriendlyUrlSegments()");
                sb.AppendLine("");
                // Same segment rule as the C# output: operation plus one segment per key column.
                sb.AppendLine(@"                If queryStrings.Count = " + (_table.PrimaryKeyCount + 1) + @" Then");
                sb.AppendLine(@"                    Dim operation As String = queryStrings(0)");
                sb.AppendLine("");
            }
            else
            {
                // The operation comes from the query string and is cast with DirectCast to String.
                sb.AppendLine("                Dim operation As String = DirectCast(Request(\"operation\"), String)");
                sb.AppendLine("");
                sb.AppendLine("                If Not [String].IsNullOrEmpty(operation) Then");

                if (_appType == ApplicationType.ASPNET45)
                {
                    // bind the drop down lists
                    foreach (Column c in _table.Columns)
                    {
                        if (c.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                        {
                            sb.AppendLine("                    Ddl" + c.Name + ".DataSource = " + c.ForeignKeyTable.NameFullyQualifiedBusinessObject + ".Select" + c.ForeignKeyTable.Name + MyConstants.WordDropDownListData + "()");
                            sb.AppendLine("                    Ddl" + c.Name + ".DataBind()");
                            sb.AppendLine("");
                        }
                    }
                }
            }

            sb.AppendLine("                    If operation = \"update\" Then");
            sb.AppendLine("                        LblTitle.Text = \"Edit " + _table.Name + "\"");
            sb.AppendLine("                        BtnUpdateRecord.Visible = True");
            sb.AppendLine("                        BtnAddRecord.Visible = False");
            sb.AppendLine("");
            sb.AppendLine("                        ' retrieve id(s) to be updated");

            foreach (var c in _table.PrimaryKeyColumns)
            {
                index++;

                // Key variable names come from GetVariableNameForVB given the table name, and the
                // same name is used in the declaration and in the condition.
                var columnName = Functions.GetVariableNameForVB(c.NameCamelStyle, _table.Name);

                if (_isUseFriendlyUrls)
                {
                    sb.AppendLine(@"                        Dim " + columnName + " As String = queryStrings(" + index + ")");
                }
                else
                {
                    sb.AppendLine(@"                        Dim " + columnName + @" As String = DirectCast(Request(""" + c.Name.ToLower() + @"""), String)");
                }

                // One key overwrites condition; several keys are joined with And, e.g. "Not
                // [String].IsNullOrEmpty(a) And Not [String].IsNullOrEmpty(b)".
                if (_table.PrimaryKeyCount == 1)
                    condition = @"Not String.IsNullOrEmpty(" + columnName + ")";
                else
                {
                    if (index > 1)
                        condition += @" And ";

                    condition += @"Not [String].IsNullOrEmpty(" + columnName + ")";
                }
            }

            sb.AppendLine("");
            sb.AppendLine("                        If " + condition + " Then");
            sb.AppendLine("                            ' retrieve record to be updated");
            // The record is loaded by SelectByPrimaryKey; the IsNot Nothing test below skips
            // filling controls when no row matches.
            sb.AppendLine(@"                            Dim " + _table.VariableObjName + " As " + _table.Name + " = " + _table.NameFullyQualifiedBusinessObject +
                @".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeyVariablesWithConvert(_table, _language, true) + ")");
            sb.AppendLine("");
            sb.AppendLine("                            If " + _table.VariableObjName + @" IsNot Nothing Then");

            // set controls that correspond to primary keys to disabled so that it is clear that they cant be updated
            foreach (var c in _table.Columns)
            {
                if (c.IsPrimaryKey)
                {
                    var webControl = Functions.GetWebControlID(_table, c, _selectedTables, false);

                    sb.AppendLine("                                " + webControl + ".Enabled = False");
                }

                if (c.IsForeignKey)
                {
                    var webControlFieldAssignment = Functions.GetWebControlFieldAssignmentReverse(_table, c, _selectedTables, _language);

                    sb.AppendLine("                                " + webControlFieldAssignment);
                }
                else
                {
                    if (!c.IsNullable || c.IsStringField)
                    {
                        if (c.IsPrimaryKey || (!c.IsIdentity & !c.IsComputed & !c.IsUniqueIdWithNewId & !c.IsDateWithGetDate))
                            sb.AppendLine("                                " + c.WebControlFieldAssignmentReverse);
                    }
                }
            }

            // Nullable non-string, non-key columns get an IsNot Nothing guard closed by its own
            // End If.
            foreach (Column c in _table.Columns)
            {
                if (!c.IsPrimaryKey && !c.IsForeignKey && c.IsNullable && !c.IsStringField && !c.IsIdentity && !c.IsComputed && !c.IsUniqueIdWithNewId && !c.IsDateWithGetDate)
                {
                    sb.AppendLine("");
                    sb.AppendLine("                                If " + _table.VariableObjName + "." + c.Name + " IsNot Nothing Then ");
                    sb.AppendLine("                                    " + c.WebControlFieldAssignmentReverse);
                    sb.AppendLine("                                End If ");
                }
            }

            sb.AppendLine("                            End If");
            sb.AppendLine("                        End If");
            sb.AppendLine("                    Else");
            sb.AppendLine("                        ' add a record");

            // One unique key column hides the key panel; break writes the line once.
            foreach (var c in _table.PrimaryKeyColumns)
            {
                if (c.IsPrimaryKeyUnique)
                {
                    sb.AppendLine("                        PnlPrimaryKey.Visible = False");
                    break;
                }
            }

            sb.AppendLine("                        BtnUpdateRecord.Visible = False");

            sb.AppendLine("                    End If");

            // As in the C# output, a friendly URL with no segments gets a separate branch that
            // adds a record.
            if (_isUseFriendlyUrls)
            {
                sb.AppendLine("                Else");
                sb.AppendLine("                    ' no query strings, add a record");

                foreach (var c in _table.PrimaryKeyColumns)
                {
                    if (c.IsPrimaryKeyUnique)
                    {
                        sb.AppendLine("                    PnlPrimaryKey.Visible = False");
                        break;
                    }
                }

                sb.AppendLine("                    BtnUpdateRecord.Visible = False");
            }

            // Closes the friendly URL segment-count test or the operation-not-empty test,
            // whichever was opened.
            sb.AppendLine("                End If");

            // Closes the If Not IsPostBack block, so postbacks skip all of the loading above.
            sb.AppendLine("            End If");
            sb.AppendLine("        End Sub");
            sb.AppendLine("");
            // The Handles clause binds each sub to the button's Click event in VB.
            sb.AppendLine("        Protected Sub BtnAddRecord_Click(sender As Object, e As EventArgs) Handles BtnAddRecord.Click");
            sb.AppendLine("            AddOrUpdateRecord(\"add\")");
            sb.AppendLine("        End Sub");
            sb.AppendLine("");
            sb.AppendLine("        Protected Sub BtnUpdateRecord_Click(sender As Object, e As EventArgs) Handles BtnUpdateRecord.Click");
            sb.AppendLine("            AddOrUpdateRecord(\"update\")");
            sb.AppendLine("        End Sub");
            sb.AppendLine("");
            // Mirrors the C# AddOrUpdateRecord: validate, load or create the object, copy control
            // values, save, redirect.
            sb.AppendLine("        Private Sub AddOrUpdateRecord(operation As String)");
            sb.AppendLine("            If IsValid Then");
            sb.AppendLine(@"                Dim " + _table.VariableObjName + " As " + _table.Name + "");
            sb.AppendLine("");
            sb.AppendLine("                If operation = \"update\" Then");
            sb.AppendLine("                    " + _table.VariableObjName + " = " + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeyWebControlsWithConvert(_table, _selectedTables, _language) + ")");
            sb.AppendLine("                Else");
            sb.AppendLine("                    " + _table.VariableObjName + " = New " + _table.Name + "()");

            foreach (Column c in _table.PrimaryKeyColumns)
            {
                // Keys that are unique ids or getdate defaults are left unset on add so the
                // database supplies them.
                if (!c.IsPrimaryKeyUnique)
                {
                    if (c.IsForeignKey)
                    {
                        var webControlFieldAssignment = Functions.GetWebControlFieldAssignment(_table, c, _selectedTables, _language);

                        sb.AppendLine("                    " + webControlFieldAssignment);
                    }
                    else
                        sb.AppendLine("                    " + c.WebControlFieldAssignment);
                }
            }

            sb.AppendLine("                End If");
            sb.AppendLine("");

            // add any field values to object
            index = 0;

            // Non-nullable and bit columns are assigned unconditionally; keys and
            // database-generated columns are skipped, and index counts the lines for the blank
            // separator.
            foreach (Column c in _table.Columns)
            {
                if (!c.IsNullable || c.SQLDataType == SQLType.bit)
                {
                    if (!c.IsPrimaryKey && !c.IsIdentity && !c.IsComputed && !c.IsUniqueIdWithNewId && !c.IsDateWithGetDate)
                    {
                        if (c.IsForeignKey)
                        {
                            var webControlFieldAssignment = Functions.GetWebControlFieldAssignment(_table, c, _selectedTables, _language);

                            sb.AppendLine("                " + webControlFieldAssignment);
                        }
                        else
                        {
                            sb.AppendLine("                " + c.WebControlFieldAssignment);
                        }

                        index++;
                    }
                }
            }

            if (index > 0)
                sb.AppendLine("");

            foreach (Column c in _table.Columns)
            {
                // Nullable non-bit columns that are not database-generated store Nothing when
                // their control value is empty.
                if ((c.IsNullable && c.SQLDataType != SQLType.bit) && (!c.IsIdentity && !c.IsComputed && !c.IsUniqueIdWithNewId && !c.IsDateWithGetDate))
                {
                    var varName = Functions.GetWebControllValue(_table, c, _selectedTables);

                    sb.AppendLine(@"                If String.IsNullOrEmpty(" + varName + ") Then");
                    sb.AppendLine(@"                    " + _table.VariableObjName + "." + c.Name + " = Nothing");
                    sb.AppendLine(@"                Else");

                    if (c.IsForeignKey)
                    {
                        var webControlFieldAssignment = Functions.GetWebControlFieldAssignment(_table, c, _selectedTables, _language);

                        sb.AppendLine(@"                    " + webControlFieldAssignment);
                    }
                    else
                    {
                        sb.AppendLine(@"                    " + c.WebControlFieldAssignment);
                    }

                    sb.AppendLine("                End If");
                    sb.AppendLine("");
                }
            }

            // The returned key is captured only for single-key tables, typed from the first key
            // column.
            if (_table.PrimaryKeyCount == 1)
            {
                sb.AppendLine("                ' the insert method returns the newly created primary key");
                sb.AppendLine("                Dim newlyCreatedPrimaryKey As " + _table.FirstPrimaryKeySystemType);
                sb.AppendLine("");
            }

            // add this for asp.net 4.5

            if (_appType == ApplicationType.ASPNET45)
            {
                // Redirect target is built as in the C# output: prefix + table + ".aspx", or
                // folder + "/" + table + WordWeb + ".aspx" in the organized layout.
                var redirectUrl = _organizeWebForm.PrefixForCheckedWebFormGridView + _table.Name + MyConstants.WordDotAspx;

                if (_isOrganizeGeneratedWebForms)
                    redirectUrl = _organizeWebForm.FolderForCheckedWebFormGridView + "/" + _table.Name + MyConstants.WordWeb + MyConstants.WordDotAspx;

                // Save errors are caught and shown through Functions.ShowModalError, and
                // isNoErrors stops the redirect.
                sb.AppendLine("                Dim isNoErrors As Boolean = True");
                sb.AppendLine("");
                sb.AppendLine("                Try");
                sb.AppendLine("                    If operation = \"update\" Then");
                sb.AppendLine("                        " + _table.VariableObjName + ".Update()");
                sb.AppendLine("                    Else");

                if (_table.PrimaryKeyCount == 1)
                    sb.AppendLine("                        newlyCreatedPrimaryKey = " + _table.VariableObjName + ".Insert()");
                else
                    sb.AppendLine("                        " + _table.VariableObjName + ".Insert()");

                sb.AppendLine("                    End If");
                sb.AppendLine("");
                sb.AppendLine("                Catch ex As Exception");
                sb.AppendLine("                    If operation = \"update\" Then");
                sb.AppendLine("                        Functions.ShowModalError(ex, Me, \"An rror occured on item update!\")");
                sb.AppendLine("                    Else");
                sb.AppendLine("                        Functions.ShowModalError(ex, Me, \"An error occured on item insertion!\")");
                sb.AppendLine("                    End If");
                sb.AppendLine("");
                sb.AppendLine("                    isNoErrors = False");
                sb.AppendLine("                End Try");
                sb.AppendLine("");
                sb.AppendLine("                If isNoErrors Then");

                // Friendly URLs drop ".aspx" from the redirect target to match the extensionless
                // route.
                if (_isUseFriendlyUrls)
                    sb.AppendLine("                    Response.Redirect(\"~/" + redirectUrl.Replace(".aspx", "") + @""")");
                else
                    sb.AppendLine("                    Response.Redirect(\"~/" + redirectUrl + @""")");

                sb.AppendLine("                End If");
            }
            else
            {

                // Without Try an exception from Update or Insert leaves the sub before
                // Response.Redirect.
                sb.AppendLine("                If operation = \"update\" Then");
                sb.AppendLine("                    " + _table.VariableObjName + ".Update()");
                sb.AppendLine("                Else");

                if (_table.PrimaryKeyCount == 1)
                    sb.AppendLine("                    newlyCreatedPrimaryKey = " + _table.VariableObjName + ".Insert()");
                else
                    sb.AppendLine("                    " + _table.VariableObjName + ".Insert()");

                sb.AppendLine("                End If");
                sb.AppendLine("");

                var redirectUrl = _organizeWebForm.PrefixForCheckedWebFormGridView + _table.Name + MyConstants.WordDotAspx;

                if (_isOrganizeGeneratedWebForms)
                    redirectUrl = _organizeWebForm.FolderForCheckedWebFormGridView + "/" + _table.Name + MyConstants.WordWeb + MyConstants.WordDotAspx;

                sb.AppendLine("                Response.Redirect(\"~/" + redirectUrl + @""")");
            }

            sb.AppendLine("            End If");
            sb.AppendLine("        End Sub");
        }

        /// <summary>
        /// Writes empty C# handlers for Page_Load and both buttons; unbound forms keep the same
        /// handler names as bound forms but contain no data logic.
        /// </summary>
        private void AppendUnboundWebFormOperations(StringBuilder sb)
        {
            sb.AppendLine("        protected void Page_Load(object sender, EventArgs e)");
            sb.AppendLine("        {");
            sb.AppendLine("        }");
            sb.AppendLine("");
            sb.AppendLine("        protected void BtnAddRecord_Click(object sender, EventArgs e)");
            sb.AppendLine("        {");
            sb.AppendLine("        }");
            sb.AppendLine("");
            sb.AppendLine("        protected void BtnUpdateRecord_Click(object sender, EventArgs e)");
            sb.AppendLine("        {");
            sb.AppendLine("        }");
        }

        /// <summary>
        /// VB stubs; their Handles clauses name BtnAddRecord and BtnUpdateRecord, so the unbound
        /// markup must declare both buttons for the code-behind to compile.
        /// </summary>
        private void AppendUnboundWebFormOperationsVB(StringBuilder sb)
        {
            sb.AppendLine("        Protected Sub Page_Load(ByVal sender As Object, ByVal e As System.EventArgs) Handles Me.Load");
            sb.AppendLine("        End Sub");
            sb.AppendLine("");
            sb.AppendLine("        Protected Sub BtnAddRecord_Click(sender As Object, e As EventArgs) Handles BtnAddRecord.Click");
            sb.AppendLine("        End Sub");
            sb.AppendLine("");
            sb.AppendLine("        Protected Sub BtnUpdateRecord_Click(sender As Object, e As EventArgs) Handles BtnUpdateRecord.Click");
            sb.AppendLine("        End Sub");
        }
    }
}
