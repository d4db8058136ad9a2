/*
 * Builds the markup of one ASP.NET Web Forms page that lists a database table in a GridView, for
 * the grid style held in _gridViewType, and writes it to disk. The method first picks the output
 * path and class name, then appends the page directive, the head content with stylesheet and
 * script references, and the main content: add links or filter controls, an UpdatePanel holding
 * the GridView, a progress indicator and, for older application types, declarative data sources.
 * The grid columns are written in two passes, primary key columns first and then the remaining
 * columns, and the foreign key tracking fields are reset before each pass. Settings come from
 * fields of the partial class set elsewhere. The method writes _fileName, _fileNameOnly and, on
 * one branch, _dotDotSlash, and every Append helper adds its block to the same StringBuilder at
 * the point where it is called.
 */
using System;
using System.Text;
using System.IO;
using System.Data.SqlClient;

namespace AspxFormsGen5
{
    partial class GridView
    {
        #region GenerateWebForm

        /// <summary>
        /// Writes one .aspx page for the current table and grid style. The order of sections
        /// matters: head content, then main content with the UpdatePanel, the GridView columns, the
        /// pager, the progress indicator and the data sources, because the later sections reference
        /// IDs declared earlier.
        /// </summary>
        private void GenerateWebForm()
        {
            // The file name chosen here also becomes the CodeFile and Inherits class name in the
            // page directive, so both branches must keep _fileName and _fileNameOnly in step.
            if (_isOrganizeGeneratedWebForms)
            {
                // Organized pages put the WordWeb constant after the table name. For example,
                // table Products gives _directory, then "Products", then WordWeb, then the
                // WordDotAspx constant.
                _fileName = _directory + _table.Name + MyConstants.WordWeb + MyConstants.WordDotAspx;
                // _fileNameOnly carries neither the directory nor the extension. It serves as the
                // class name in Inherits and as the stem of CodeFile in the directive written
                // below.
                _fileNameOnly = _table.Name + MyConstants.WordWeb;
                // FilterBy overwrites both values set just above. _fkColumn must be set for this
                // style, or reading its Name throws a NullReferenceException.
                if (_gridViewType == GridViewType.FilterBy)
                {
                    // FilterBy pages are named after both the table and the foreign key column,
                    // for example table Orders with FK CustomerID gives
                    // OrdersByCustomerIDWeb.aspx, so one page per filtering column can sit beside
                    // the plain page.
                    _fileName = _directory + _table.Name + "By" + _fkColumn.Name + MyConstants.WordWeb + MyConstants.WordDotAspx;
                    // Kept equal to _fileName minus the directory and the WordDotAspx constant, so
                    // the directive's CodeFile and Inherits match the file actually created.
                    _fileNameOnly = _table.Name + "By" + _fkColumn.Name + MyConstants.WordWeb;
                }
            }
                    
            else
            {
                // Unorganized pages get their distinguishing text from
                // Functions.GetWebFormFileNamePrefix, chosen from the grid style and the organize
                // settings. It is placed in front of the table name instead of the WordWeb suffix
                // used above.
                string webFormFileNamePrefix = Functions.GetWebFormFileNamePrefix(_gridViewType, _organizeWebForm);
                // Path is _directory, then the prefix, then the table name, then the WordDotAspx
                // constant.
                _fileName = _directory + webFormFileNamePrefix + _table.Name + MyConstants.WordDotAspx;
                _fileNameOnly = webFormFileNamePrefix + _table.Name;

                // Pages that are not organized into folders sit at the root, so relative links to
                // Styles, Scripts and Images need no parent-folder prefix.
                _dotDotSlash = string.Empty;

                // Same "By" plus FK column naming as the organized branch, but with the prefix in
                // front and no WordWeb suffix. For example, table Orders with FK CustomerID gives
                // the prefix followed by OrdersByCustomerID.
                if (_gridViewType == GridViewType.FilterBy)
                {
                    _fileName = _directory + webFormFileNamePrefix + _table.Name + "By" + _fkColumn.Name + MyConstants.WordDotAspx;
                    _fileNameOnly = webFormFileNamePrefix + _table.Name + "By" + _fkColumn.Name;
                }
            }

            // The whole page is built in memory and written in one call at the end, so an
            // exception while building leaves the file created by the StreamWriter empty.
            using (StreamWriter outfile = new StreamWriter(_fileName))
            {
                // Every section is appended here in page order. Nothing reaches the file until the
                // single Write at the end.
                StringBuilder stbTextToWrite = new StringBuilder();

                // The three directive forms differ only in Title and in whether
                // EnableEventValidation="false" is present. All three share MasterPageFile,
                // CodeFile and Inherits.
                if (_gridViewType == GridViewType.FilterBy)
                {
                    // The FilterBy title names both the table and the column, for example "Orders
                    // By CustomerID". CodeFile is _fileNameOnly plus the WordDotAspx constant plus
                    // _fileExtension. Inherits is _nameSpace, a dot, then _fileNameOnly, so the
                    // code-behind class must carry exactly that name in that namespace.
                    stbTextToWrite.AppendLine("<%@ Page Title=\"" + _table.Name + " By " + _fkColumn.Name + "\" Language=\"" + _languageAbbreviation + "\" MasterPageFile=\"~/" + _masterPageName + ".master\" AutoEventWireup=\"true\" CodeFile=\"" + _fileNameOnly + MyConstants.WordDotAspx + _fileExtension + "\" Inherits=\"" + _nameSpace + "." + _fileNameOnly + "\" %>");
                }

                else if (_gridViewType == GridViewType.Search)
                {
                    // Search pages turn off event validation in the directive.
                    stbTextToWrite.AppendLine("<%@ Page Title=\"" + _table.Name + "\" Language=\"" + _languageAbbreviation + "\" EnableEventValidation=\"false\" MasterPageFile=\"~/" + _masterPageName + ".master\" AutoEventWireup=\"true\" CodeFile=\"" + _fileNameOnly + MyConstants.WordDotAspx + _fileExtension + "\" Inherits=\"" + _nameSpace + "." + _fileNameOnly + "\" %>");
                }

                else
                {
                    // Used for every grid style other than FilterBy and Search. The title is just
                    // the table name.
                    stbTextToWrite.AppendLine("<%@ Page Title=\"" + _table.Name + "\" Language=\"" + _languageAbbreviation + "\" MasterPageFile=\"~/" + _masterPageName + ".master\" AutoEventWireup=\"true\" CodeFile=\"" + _fileNameOnly + MyConstants.WordDotAspx + _fileExtension + "\" Inherits=\"" + _nameSpace + "." + _fileNameOnly + "\" %>");
                }

                // A blank line separates the directive from the first content block.
                stbTextToWrite.AppendLine("");
                // Content1 fills the head placeholder whose ID comes from
                // _headContentPlaceHolderName. That ID must exist in the master page named by
                // _masterPageName.
                stbTextToWrite.AppendLine("<asp:Content ID=\"Content1\" ContentPlaceHolderID=\"" + _headContentPlaceHolderName + "\" Runat=\"Server\">");

                // The tooltip stylesheet is emitted only for these grid styles. With ASP.NET 4.5
                // and tables it is bundled along with the tooltip script; in every other case only
                // the stylesheet link is written.
                if (_gridViewType == GridViewType.AddEdit || _gridViewType == GridViewType.ReadOnly || _gridViewType == GridViewType.MoreInfoOnly || _gridViewType == GridViewType.Totals || _gridViewType == GridViewType.FilterBy)
                {
                    // Styles.Render and Scripts.Render take "~/" application paths, so this branch
                    // never needs _dotDotSlash.
                    if (_appType == ApplicationType.ASPNET45 && _generateFrom == DatabaseObjectToGenerateFrom.Tables)
                    {
                        stbTextToWrite.AppendLine("    <%: Styles.Render(\"~/Styles/jquery.tooltip.css\") %>");
                        stbTextToWrite.AppendLine("    <%: Scripts.Render(\"~/Scripts/jquery.tooltip.min.js\") %>");
                    }
                    else
                    {
                        // This plain href is relative to the page. _dotDotSlash is empty in the
                        // unorganized layout; in the organized layout it keeps whatever value it
                        // already holds.
                        stbTextToWrite.AppendLine("    <link rel=\"stylesheet\" type=\"text/css\" href=\"" + _dotDotSlash + "Styles/jquery.tooltip.css\" />");
                    }
                }

                // Each grid style gets one dedicated script file. ASP.NET 4.5 renders it through
                // Scripts.Render with a "~/" path; older types get a script tag whose src is
                // prefixed with _dotDotSlash.
                if (_gridViewType == GridViewType.Redirect)
                {
                    if (_appType == ApplicationType.ASPNET45)
                    {
                        stbTextToWrite.AppendLine("    <%: Scripts.Render(\"~/Scripts/gridview-script.js\") %>");
                    }
                    else
                    {
                        stbTextToWrite.AppendLine("    <script src=\"" + _dotDotSlash + "Scripts/gridview-script.js\" type=\"text/javascript\"></script>");
                    }
                }

                else if (_gridViewType == GridViewType.AddEdit)
                {
                    // For AddEdit on ASP.NET 4.5, the validation and metadata plugins are rendered
                    // ahead of the add-record script. The browser loads them in that order.
                    if (_appType == ApplicationType.ASPNET45)
                    {
                        stbTextToWrite.AppendLine("    <%: Scripts.Render(\"~/Scripts/jquery.validate.min.js\") %>");
                        stbTextToWrite.AppendLine("    <%: Scripts.Render(\"~/Scripts/jquery.metadata.min.js\") %>");
                        stbTextToWrite.AppendLine("    <%: Scripts.Render(\"~/Scripts/gridview-addrecord-script.js\") %>");
                    }
                    else
                    {
                        // Older application types get only the add-record script, without the
                        // validation and metadata files.
                        stbTextToWrite.AppendLine("    <script src=\"" + _dotDotSlash + "Scripts/gridview-addrecord-script.js\" type=\"text/javascript\"></script>");
                    }
                }

                else if (_gridViewType == GridViewType.ReadOnly)
                {
                    if (_appType == ApplicationType.ASPNET45)
                    {
                        stbTextToWrite.AppendLine("    <%: Scripts.Render(\"~/Scripts/gridview-readonly-script.js\") %>");
                    }
                    else
                    {
                        stbTextToWrite.AppendLine("    <script src=\"" + _dotDotSlash + "Scripts/gridview-readonly-script.js\" type=\"text/javascript\"></script>");
                    }
                }

                else if (_gridViewType == GridViewType.MoreInfoOnly)
                {
                    if (_appType == ApplicationType.ASPNET45)
                    {
                        stbTextToWrite.AppendLine("    <%: Scripts.Render(\"~/Scripts/gridview-moreinfo-script.js\") %>");
                    }
                    else
                    {
                        stbTextToWrite.AppendLine("    <script src=\"" + _dotDotSlash + "Scripts/gridview-moreinfo-script.js\" type=\"text/javascript\"></script>");
                    }
                }

                else if (_gridViewType == GridViewType.Totals || _gridViewType == GridViewType.FilterBy)
                {
                    // Totals and FilterBy share gridview-totals-script.js, matching the shared
                    // JavaScript helper called further down.
                    if (_appType == ApplicationType.ASPNET45)
                    {
                        stbTextToWrite.AppendLine("    <%: Scripts.Render(\"~/Scripts/gridview-totals-script.js\") %>");
                    }
                    else
                    {
                        stbTextToWrite.AppendLine("    <script src=\"" + _dotDotSlash + "Scripts/gridview-totals-script.js\" type=\"text/javascript\"></script>");
                    }
                }

                else if (_gridViewType == GridViewType.Inline)
                {
                    // Inline always writes Scripts.Render lines, with no branch on _appType. The
                    // same holds for Search below.
                    stbTextToWrite.AppendLine("    <%: Scripts.Render(\"~/Scripts/jquery.validate.min.js\") %>");
                    stbTextToWrite.AppendLine("    <%: Scripts.Render(\"~/Scripts/jquery.metadata.min.js\") %>");
                    stbTextToWrite.AppendLine("    <%: Scripts.Render(\"~/Scripts/gridview-inline-script.js\") %>");
                }

                else if (_gridViewType == GridViewType.Search)
                {
                    // Search loads the same validation and metadata plugins as Inline, followed by
                    // its own search script.
                    stbTextToWrite.AppendLine("    <%: Scripts.Render(\"~/Scripts/jquery.validate.min.js\") %>");
                    stbTextToWrite.AppendLine("    <%: Scripts.Render(\"~/Scripts/jquery.metadata.min.js\") %>");
                    stbTextToWrite.AppendLine("    <%: Scripts.Render(\"~/Scripts/gridview-search-script.js\") %>");
                }

                // Only these grid styles get page-specific JavaScript; Inline and Search rely on
                // the script files rendered above.
                if (_gridViewType == GridViewType.Redirect)
                {
                    // Page-specific script for Redirect. Like the other helpers in this chain, it
                    // is appended inside the head content, before Content1 closes.
                    AppendJavaScriptForAdminOnly(stbTextToWrite);
                }
                else if (_gridViewType == GridViewType.AddEdit)
                {
                    AppendJavaScriptForAddEdit(stbTextToWrite);
                }
                else if (_gridViewType == GridViewType.MoreInfoOnly)
                {
                    AppendJavaScriptForMoreInfo(stbTextToWrite);
                }
                else if (_gridViewType == GridViewType.ReadOnly)
                {
                    AppendJavaScriptForReadOnly(stbTextToWrite);
                }
                else if (_gridViewType == GridViewType.Totals || _gridViewType == GridViewType.FilterBy)
                {
                    // Totals and FilterBy share this helper, just as they share the script file
                    // above.
                    AppendJavaScriptForTotalsAndFilterBy(stbTextToWrite);
                }

                // Closes Content1. Everything after this belongs to the main content block.
                stbTextToWrite.AppendLine("</asp:Content>");
                stbTextToWrite.AppendLine("");
                // Content2 fills the placeholder named by _mainContentPlaceHolderName, which must
                // exist in the same master page.
                stbTextToWrite.AppendLine("<asp:Content ID=\"Content2\" ContentPlaceHolderID=\"" + _mainContentPlaceHolderName + "\" Runat=\"Server\">");

                // Older application types get a ScriptManager in the page, which the UpdatePanel
                // written below needs.
                if (_appType != ApplicationType.ASPNET45)
                {
                    // Written first in the main content, so it comes before the UpdatePanel and
                    // UpdateProgress that depend on it.
                    stbTextToWrite.AppendLine("    <asp:ScriptManager ID=\"ScriptManager1\" runat=\"server\" />");
                    stbTextToWrite.AppendLine("");
                }

                // Hidden literals keep sort state, and for Search also the current page, across
                // postbacks. LitCurrentPage starts at 1, so the first request shows the first
                // page.
                if (_gridViewType == GridViewType.Inline || _gridViewType == GridViewType.Search)
                {
                    // Visible="false" keeps these literals out of the rendered HTML. They carry no
                    // initial text.
                    stbTextToWrite.AppendLine("    <asp:Literal ID=\"LitSortExpression\" Visible=\"false\" runat=\"server\" />");
                    stbTextToWrite.AppendLine("    <asp:Literal ID=\"LitSortDirection\" Visible=\"false\" runat=\"server\" />");

                    if (_gridViewType == GridViewType.Search)
                    {
                        // LitCurrentPage and ListLastParam are written only for Search, which
                        // pages through its own pager rather than the GridView's.
                        stbTextToWrite.AppendLine("    <asp:Literal ID=\"LitCurrentPage\" Text=\"1\" Visible=\"false\" runat=\"server\" />");
                        // ListLastParam starts without any Text, unlike LitCurrentPage.
                        stbTextToWrite.AppendLine("    <asp:Literal ID=\"ListLastParam\" Visible=\"false\" runat=\"server\" />");
                    }

                    stbTextToWrite.AppendLine("");
                }

                // The delete dialogs are only written for grid styles that offer deletion. The
                // dialog ID differs by application type and must match what the matching script
                // file looks for.
                if (_gridViewType == GridViewType.Redirect || _gridViewType == GridViewType.AddEdit || _gridViewType == GridViewType.Inline || _gridViewType == GridViewType.Search)
                {
                    // The confirmation dialog div is written empty, with no title, for all four
                    // deleting styles.
                    stbTextToWrite.AppendLine("    <div id=\"deleteConfirmationDialog\"></div>");

                    if (_appType == ApplicationType.ASPNET45)
                    {
                        // The two branches differ only in the div's ID. The title text is
                        // identical.
                        stbTextToWrite.AppendLine("    <div id=\"errorDialog\" title=\"An error occured during item deletion!\"></div>");
                    }
                    else
                    {
                        stbTextToWrite.AppendLine("    <div id=\"deleteErrorDialog\" title=\"An error occured during item deletion!\"></div>");
                    }

                    // The blank line only spaces the generated markup.
                    stbTextToWrite.AppendLine("");
                }

                // Redirect and Search link away to a separate add/edit page, while AddEdit below
                // uses "#" links that stay on this page.
                if (_gridViewType == GridViewType.Redirect || _gridViewType == GridViewType.Search)
                {
                    // Add links point to the table's add/edit page. With organized folders this
                    // becomes Folder/TableWeb.aspx, and friendly URLs drop the .aspx, for example
                    // Products.aspx?operation=add becomes Products/add.
                    string prefixForCheckedWebFormAddEdit = _organizeWebForm.PrefixForCheckedWebFormAddEdit + _table.Name + MyConstants.WordDotAspx;
                    // Organized pages use a folder, a slash, the table name and WordWeb, matching
                    // the naming organized pages receive when this method generates them.
                    if (_isOrganizeGeneratedWebForms)
                    {
                        prefixForCheckedWebFormAddEdit = _organizeWebForm.FolderForCheckedWebFormAddEdit + "/" + _table.Name + MyConstants.WordWeb + MyConstants.WordDotAspx;
                    }

                    if (_isUseFriendlyUrls)
                    {
                        // String.Replace removes every ".aspx" in the path, not just a trailing
                        // one.
                        prefixForCheckedWebFormAddEdit = prefixForCheckedWebFormAddEdit.Replace(".aspx", "");
                    }

                    if (_appType == ApplicationType.ASPNET45)
                    {
                        if (_isUseFriendlyUrls)
                        {
                            // The image link and the text link point to the same URL, for example
                            // ~/ followed by the prefix, Products and /add.
                            stbTextToWrite.AppendLine("    <asp:HyperLink ID=\"HlnkAdd\" NavigateUrl=\"~/" + prefixForCheckedWebFormAddEdit + "/add\" ImageUrl=\"~/Images/Add.gif\" ToolTip=\"Add New " + _table.Name + "\" runat=\"server\" />");
                            stbTextToWrite.AppendLine("    <asp:HyperLink ID=\"HlnkAddNewRecord\" Text=\"Add New " + _table.Name + "\" NavigateUrl=\"~/" + prefixForCheckedWebFormAddEdit + "/add\" runat=\"server\" />");
                        }
                        else
                        {
                            // Without friendly URLs the add operation travels in the query string
                            // as operation=add, after the prefix that still ends with the
                            // WordDotAspx constant.
                            stbTextToWrite.AppendLine("    <asp:HyperLink ID=\"HlnkAdd\" NavigateUrl=\"~/" + prefixForCheckedWebFormAddEdit + "?operation=add\" ImageUrl=\"~/Images/Add.gif\" ToolTip=\"Add New " + _table.Name + "\" runat=\"server\" />");
                            stbTextToWrite.AppendLine("    <asp:HyperLink ID=\"HlnkAddNewRecord\" Text=\"Add New " + _table.Name + "\" NavigateUrl=\"~/" + prefixForCheckedWebFormAddEdit + "?operation=add\" runat=\"server\" />");
                        }
                    }
                    else
                    {
                        // Older application types always use the query-string form, even when
                        // friendly URLs are on, because only the ASP.NET 4.5 branch checks
                        // _isUseFriendlyUrls.
                        stbTextToWrite.AppendLine("    <a href=\"" + _dotDotSlash + prefixForCheckedWebFormAddEdit + "?operation=add\"><img src=\"" + _dotDotSlash + "Images/Add.gif\" alt=\"Add New " + _table.Name + "\" style=\"border: none;\" /></a>&nbsp;<asp:HyperLink runat=\"server\" ID=\"hlAddNewRecord\" Text=\"Add New Record\" NavigateUrl=\"~/" + prefixForCheckedWebFormAddEdit + "?operation=add\" />");
                    }

                    // Two line breaks separate the add links from the content that follows.
                    stbTextToWrite.AppendLine("    <br /><br />");
                } 

                else if (_gridViewType == GridViewType.AddEdit)
                {
                    if (_appType == ApplicationType.ASPNET45)
                    {
                        // ClientIDMode Static keeps these IDs unchanged in the rendered HTML, so
                        // client script can find showAddNewRecord1 and showAddNewRecord2.
                        stbTextToWrite.AppendLine("    <asp:HyperLink ID=\"showAddNewRecord1\" ClientIDMode=\"Static\" NavigateUrl=\"#\" ImageUrl=\"~/Images/Add.gif\" ToolTip=\"Add New " + _table.Name + "\" runat=\"server\" />");
                        stbTextToWrite.AppendLine("    <asp:HyperLink ID=\"showAddNewRecord2\" ClientIDMode=\"Static\" Text=\"Add New " + _table.Name + "\" NavigateUrl=\"#\" runat=\"server\" /> ");
                    }
                    else
                    {
                        // Plain anchors keep their IDs exactly as written, because no server
                        // control renders them. They use the same IDs as the ASP.NET 4.5 branch.
                        stbTextToWrite.AppendLine("    <a id=\"showAddNewRecord1\" href=\"#\"><img src=\"" + _dotDotSlash + "Images/Add.gif\" alt=\"Add New " + _table.Name + "\" style=\"border: none;\" /></a>&nbsp;<a id=\"showAddNewRecord2\" href=\"#\">Add New " + _table.Name + "</a>");
                    }

                    // Same spacing as the Redirect and Search links.
                    stbTextToWrite.AppendLine("    <br /><br />");
                }

                // Only one extra block goes between the add links and the UpdatePanel, chosen by
                // grid style. Redirect, ReadOnly, Inline and Search get none here.
                if (_gridViewType == GridViewType.AddEdit)
                {
                    // The add-record form is produced by the shared Functions.AppendAddEditRecord,
                    // which is told through AppendAddEditRecordType.GridView that it is embedded
                    // in a grid page.
                    Functions.AppendAddEditRecord(stbTextToWrite, _language, _table, _selectedTables, AppendAddEditRecordType.GridView, _isUseJQueryValidation, _isOrganizeGeneratedWebForms, _organizeWebForm, _appVersion, false, _appType, false);
                }

                else if (_gridViewType == GridViewType.MoreInfoOnly)
                {
                    // The more-info markup for MoreInfoOnly is appended here, ahead of the
                    // UpdatePanel.
                    AppendMoreInfoOnRecord(stbTextToWrite);
                }

                else if (_gridViewType == GridViewType.Totals)
                {
                    // The label is written without text, inside bold markup and followed by two
                    // line breaks.
                    stbTextToWrite.AppendLine("    <b>Number of Records: <asp:Label ID=\"LblNumberOfRecords\" runat=\"server\" /></b><br /><br />");
                }

                else if (_gridViewType == GridViewType.FilterBy)
                {
                    // In ASP.NET 4.5 the drop-down gets no DataSourceID. Older types bind it to
                    // the object data source written near the end of the page, whose ID must match
                    // this name.
                    string dataSourceId = " DataSourceID=\"Ods" + _fkTable.Name + "DropDownListData\"";

                    // Emptying dataSourceId drops the whole attribute, including its leading
                    // space, from the drop-down tag.
                    if (_appType == ApplicationType.ASPNET45)
                    {
                        dataSourceId = string.Empty;
                    }

                    stbTextToWrite.AppendLine("    <b>" + _fkColumn.Name + ":</b>");
                    // The drop-down ID is "Ddl" plus the FK table name, for example DdlCustomers.
                    // The optional DataSourceID is appended straight after it.
                    stbTextToWrite.AppendLine("    <asp:DropDownList ID=\"Ddl" + _fkTable.Name + "\"" + dataSourceId);
                    // Values come from the referenced key column (ForeignKeyColumnName). Display
                    // text comes from the FK table's DataTextField.
                    stbTextToWrite.AppendLine("        DataValueField=\"" + _fkColumn.ForeignKeyColumnName + "\" DataTextField=\"" + _fkTable.DataTextField + "\"");
                    // AutoPostBack="true" posts the page back as soon as the selected item
                    // changes.
                    stbTextToWrite.AppendLine("        AutoPostBack=\"true\" runat=\"server\" />");
                    stbTextToWrite.AppendLine("    <br /><br />");
                    stbTextToWrite.AppendLine("");
                }

                // The UpdatePanel wraps the grid and, for Search, the pager written after it, so
                // they refresh together on partial postbacks.
                stbTextToWrite.AppendLine("    <asp:UpdatePanel ID=\"UpdatePanel1\" runat=\"server\">");
                stbTextToWrite.AppendLine("        <ContentTemplate>");

                // In ASP.NET 4.5 the grid binds through model binding with ItemType and
                // SelectMethod; older types bind through ObjectDataSource1.
                if (_appType == ApplicationType.ASPNET45)
                {
                    // Inline and Search put their own controls inside the panel, above the grid,
                    // so those controls refresh along with it.
                    if (_gridViewType == GridViewType.Inline)
                    {
                        AppendAddButtonsAndTablePanel(stbTextToWrite);
                    }

                    if (_gridViewType == GridViewType.Search)
                    {
                        AppendSearchOrInlineAddControls(stbTextToWrite);
                    }

                    // Both strings default to empty, so styles without a delete or update method
                    // add nothing to the ItemType line.
                    string strDeleteMethod = string.Empty;
                    string strUpdateMethod = string.Empty;

                    // Only these styles get a DeleteMethod, and only Inline gets an UpdateMethod;
                    // the code-behind must define methods with these exact names.
                    if (_gridViewType == GridViewType.Redirect || _gridViewType == GridViewType.AddEdit || _gridViewType == GridViewType.Inline)
                    {
                        // For example, AddEdit on table Products gets SelectMethod="GetGridData"
                        // DeleteMethod="DeleteGridItem" with no UpdateMethod.
                        strDeleteMethod = " DeleteMethod=\"DeleteGridItem\"";
                    }

                    if (_gridViewType == GridViewType.Inline)
                    {
                        strUpdateMethod = " UpdateMethod=\"UpdateItem\"";
                    }

                    // Read-only grids over views have no DataKeyNames and use ObjectDataSource1,
                    // which is appended after the UpdatePanel for this case.
                    if (_gridViewType == GridViewType.ReadOnly && _generateFrom == DatabaseObjectToGenerateFrom.Views)
                    {
                        // Unlike the other 4.5 branches, this tag is bound by DataSourceID and
                        // carries no DataKeyNames.
                        stbTextToWrite.AppendLine("	        <asp:GridView ID=\"GridView1\" runat=\"server\" DataSourceID=\"ObjectDataSource1\"");
                    }
                    else
                    {
                        // DataKeyNames comes from _table.DataKeyNames, the keys the grid tracks
                        // for each row.
                        stbTextToWrite.AppendLine("	        <asp:GridView ID=\"GridView1\" runat=\"server\" DataKeyNames=\"" + _table.DataKeyNames + "\"");
                    }

                    // On 4.5, Search writes neither ItemType nor SelectMethod, because the else-if
                    // below skips it.
                    if (_gridViewType == GridViewType.Search)
                    {
                        // Search grids hide the header and handle sorting and deleting in events
                        // instead of through model-binding methods.
                        stbTextToWrite.AppendLine("                onsorting=\"GridView1_Sorting\" OnRowDeleting=\"GridView1_RowDeleting\" ShowHeader=\"false\"");
                    }

                    else if (_gridViewType != GridViewType.ReadOnly || _generateFrom != DatabaseObjectToGenerateFrom.Views)
                    {
                        // Reached for every 4.5 style except Search and read-only over views. For
                        // example, table Products gives ItemType _nameSpace, then
                        // WordBusinessObject, then "Products", each joined by a dot.
                        stbTextToWrite.AppendLine("             ItemType=\"" + _nameSpace + "." + MyConstants.WordBusinessObject + "." + _table.Name + "\" SelectMethod=\"GetGridData\"" + strDeleteMethod + strUpdateMethod);
                    }

                    if (_gridViewType == GridViewType.Inline)
                    {
                        // Inline adds a RowUpdating handler and turns on model validation for the
                        // edited row.
                        stbTextToWrite.AppendLine("                OnRowUpdating=\"GridView1_RowUpdating\" EnableModelValidation=\"true\"");
                    }
                }

                else
                {
                    // Every older style shares this single opening tag, with both DataKeyNames and
                    // ObjectDataSource1. The matching data source is appended after the progress
                    // indicator.
                    stbTextToWrite.AppendLine("	        <asp:GridView ID=\"GridView1\" runat=\"server\" DataKeyNames=\"" + _table.DataKeyNames + "\" DataSourceID=\"ObjectDataSource1\"");
                }

                // Exactly one of these lines closes the GridView opening tag with ">", so every
                // path above must leave the tag open.
                if (_gridViewType == GridViewType.Totals)
                {
                    // Totals alone sets ShowFooter="true", so the grid renders a footer row, and
                    // it keeps the base skin ID.
                    stbTextToWrite.AppendLine("		        onrowdatabound=\"GridView1_RowDataBound\" onrowcreated=\"GridView1_RowCreated\" SkinID=\"" + _gridViewSkinId + "\" ShowFooter=\"true\">");
                }

				else if (_gridViewType == GridViewType.Search)
                {
					// The Search and Inline skin IDs add a suffix to the base skin, so the theme
					// must define those suffixed skins.
					stbTextToWrite.AppendLine("		        onrowdatabound=\"GridView1_RowDataBound\" SkinID=\"" + _gridViewSkinId + "FixedNoPaging\" Width=\"" + _fixedGridWidth + "\">");
                }
                
                else if (_gridViewType == GridViewType.Inline)
                {
					// Inline keeps the RowCreated handler that Search leaves out. Both use the
					// fixed width _fixedGridWidth.
					stbTextToWrite.AppendLine("		        onrowdatabound=\"GridView1_RowDataBound\" onrowcreated=\"GridView1_RowCreated\" SkinID=\"" + _gridViewSkinId + "Fixed\" Width=\"" + _fixedGridWidth + "\">");
                }
				
                else
                {
                    // Redirect, AddEdit, ReadOnly, MoreInfoOnly and FilterBy all close the tag
                    // here with both row handlers and the base skin.
                    stbTextToWrite.AppendLine("		        onrowdatabound=\"GridView1_RowDataBound\" onrowcreated=\"GridView1_RowCreated\" SkinID=\"" + _gridViewSkinId + "\">");
                }

                // All column markup below goes inside this Columns element until it closes after
                // the action fields.
                stbTextToWrite.AppendLine("		        <Columns>");

                // The foreign key name tracking is reset before each column pass, so state from
                // one pass or page does not leak into the next.
                _delimitedForeignKeyTableNames.Clear();
                // Cleared together with the name list, before any primary key column is written.
                _delimitedForeignKeyCtr = 0;

                // Empty for styles other than Search and Inline, so appending it leaves their
                // field markup unchanged.
                string extraItemStyle = string.Empty;

				if (_gridViewType == GridViewType.Search || _gridViewType == GridViewType.Inline)
				{
					// Must stay identical to stringToRemove further down, which searches for this
					// exact text.
					extraItemStyle = " ItemStyle-CssClass=\"inlineGridViewItemStyle\"";
				}

                // Primary key columns are written first and kept read-only or as links, so key
                // values are never edited in the grid. Binary and spatial columns get no sort
                // expression because they cannot be sorted.
                foreach (Column c in _table.PrimaryKeyColumns)
                {
                    // For example, column ProductID gives SortExpression="ProductID". It keeps its
                    // leading space so it can be concatenated directly into the tag.
                    string sortExpression = " SortExpression=\"" + c.Name + "\"";
                    if (c.IsBinaryOrSpatialDataType)
                    {
                        sortExpression = string.Empty;
                    }

                    // The first matching branch wins. An FK in Redirect or Search becomes a link
                    // or is skipped, an FK in Inline becomes a link or a read-only field, any
                    // other FK goes to the template helper, and a non-FK key becomes an Inline
                    // field or a read-only bound field.
                    if (c.IsForeignKey && (_gridViewType == GridViewType.Redirect || _gridViewType == GridViewType.Search))
                    {
                        // In Default and Search grids, a foreign key that is part of the primary
                        // key is skipped entirely unless its FK table is selected and has exactly
                        // one PK.
                        if (!c.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                        {
                            // continue drops the column from the grid entirely, header included.
                            continue;
                        }

                        // The details link targets the FK table's page: the record-details prefix,
                        // then the FK table name, then the WordDotAspx constant.
                        string PrefixForCheckedWebFormRecordDetails = _organizeWebForm.PrefixForCheckedWebFormRecordDetails + c.ForeignKeyTableName + MyConstants.WordDotAspx;
                        if (_isOrganizeGeneratedWebForms)
                        {
                            // This uses the record-details folder, like the Inline and non-key
                            // branches do for the same link.
                            PrefixForCheckedWebFormRecordDetails = _organizeWebForm.FolderForCheckedWebFormRecordDetails + "/" + c.ForeignKeyTableName + MyConstants.WordWeb + MyConstants.WordDotAspx;
                        }

                        if (_isUseFriendlyUrls)
                        {
                            PrefixForCheckedWebFormRecordDetails = PrefixForCheckedWebFormRecordDetails.Replace(".aspx", "");
                        }

                        if (_isUseFriendlyUrls)
                        {
                            // Friendly URLs append the key as a path segment, so key 5 yields the
                            // details path followed by /5.
                            stbTextToWrite.AppendLine("			        <asp:HyperLinkField DataTextField=\"" + c.Name + "\" HeaderText=\"" + c.NameWithSpaces + "\" DataNavigateUrlFields=\"" + c.Name + "\" DataNavigateUrlFormatString=\"~/" + PrefixForCheckedWebFormRecordDetails + "/{0}\"" + sortExpression + " " + c.GridViewItemStyleHorizontalAlign + extraItemStyle + " />");
                        }
                        else
                        {
                            // Without friendly URLs the key is passed in the query string under
                            // the lower-cased FK column name, for example CategoryID={0} becomes
                            // ?categoryid=5.
                            stbTextToWrite.AppendLine("			        <asp:HyperLinkField DataTextField=\"" + c.Name + "\" HeaderText=\"" + c.NameWithSpaces + "\" DataNavigateUrlFields=\"" + c.Name + "\" DataNavigateUrlFormatString=\"~/" + PrefixForCheckedWebFormRecordDetails + "?" + c.ForeignKeyColumnNameNoSpaces.ToLower() + "={0}\"" + sortExpression + " " + c.GridViewItemStyleHorizontalAlign + extraItemStyle + " />");
                        }
                    }

                    else if (c.IsForeignKey && (_gridViewType == GridViewType.Inline))
                    {
                        // For Inline, a foreign key in the primary key becomes a details link when
                        // its FK table qualifies, and a read-only bound field otherwise; it is
                        // never skipped.
                        if (c.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                        {
                            string PrefixForCheckedWebFormRecordDetails2 = _organizeWebForm.PrefixForCheckedWebFormRecordDetails + c.ForeignKeyTableName + MyConstants.WordDotAspx;
                            if (_isOrganizeGeneratedWebForms)
                            {
                                PrefixForCheckedWebFormRecordDetails2 = _organizeWebForm.FolderForCheckedWebFormRecordDetails + "/" + c.ForeignKeyTableName + MyConstants.WordWeb + MyConstants.WordDotAspx;
                            }

                            if (_isUseFriendlyUrls)
                            {
                                PrefixForCheckedWebFormRecordDetails2 = PrefixForCheckedWebFormRecordDetails2.Replace(".aspx", "");
                            }

                            if (_isUseFriendlyUrls)
                            {
                                stbTextToWrite.AppendLine("			        <asp:HyperLinkField DataTextField=\"" + c.Name + "\" HeaderText=\"" + c.NameWithSpaces + "\" DataNavigateUrlFields=\"" + c.Name + "\" DataNavigateUrlFormatString=\"~/" + PrefixForCheckedWebFormRecordDetails2 + "/{0}\"" + sortExpression + " " + c.GridViewItemStyleHorizontalAlign + extraItemStyle + " />");
                            }
                            else
                            {
                                stbTextToWrite.AppendLine("			        <asp:HyperLinkField DataTextField=\"" + c.Name + "\" HeaderText=\"" + c.NameWithSpaces + "\" DataNavigateUrlFields=\"" + c.Name + "\" DataNavigateUrlFormatString=\"~/" + PrefixForCheckedWebFormRecordDetails2 + "?" + c.ForeignKeyColumnNameNoSpaces.ToLower() + "={0}\"" + sortExpression + " " + c.GridViewItemStyleHorizontalAlign + extraItemStyle + " />");
                            }
                        }

                        else
                        {
                            // A read-only BoundField that carries alignment and the inline item
                            // style.
                            stbTextToWrite.AppendLine("			        <asp:BoundField DataField=\"" + c.Name + "\" HeaderText=\"" + c.NameWithSpaces + "\" ReadOnly=\"true\"" + sortExpression + " " + c.GridViewItemStyleHorizontalAlign + extraItemStyle + " />");                    
                        }
                    }

                    else if (c.IsForeignKey)
                    {
                        // FK key columns in AddEdit, ReadOnly, MoreInfoOnly, Totals and FilterBy
                        // get their markup from AppendForeignKeyTemplateFields, which receives the
                        // column.
                        AppendForeignKeyTemplateFields(stbTextToWrite, c);
                    }

                    else if (_gridViewType == GridViewType.Inline)
                    {  
                        // A unique single-key column stays read-only in inline edit. Other key
                        // parts get an edit template bound through BindItem.
                        if (c.IsPrimaryKeyUnique)
                        {
                            // ReadOnly="true" keeps this column out of the editable values when a
                            // row is in edit mode.
                            stbTextToWrite.AppendLine("			        <asp:BoundField DataField=\"" + c.Name + "\" HeaderText=\"" + c.NameWithSpaces + "\" ReadOnly=\"true\"" + sortExpression + " " + c.GridViewItemStyleHorizontalAlign + extraItemStyle + " />");
                        }
                        else
                        {
                            // Computed by the same rule as sortExpression above, so the two always
                            // hold the same text.
                            string sortExpression2 = " SortExpression=\"" + c.Name + "\"";
                            if (c.IsBinaryOrSpatialDataType)
                            {
                                sortExpression2 = string.Empty;
                            }
                            
                            stbTextToWrite.AppendLine("			        <asp:TemplateField HeaderText=\"" + c.NameWithSpaces + "\"" + sortExpression2 + extraItemStyle + ">");
                            stbTextToWrite.AppendLine("			            <EditItemTemplate>");
                            // BindItem is two-way, so the edited text flows back on update. The
                            // ItemTemplate uses <%#:, which HTML-encodes the displayed value.
                            stbTextToWrite.AppendLine("			                <asp:TextBox ID=\"Txt" + c.Name + "\" SkinID=\"TextBoxInline\" Text='<%# BindItem." + c.Name + " %>' runat=\"server\" />");
                            stbTextToWrite.AppendLine("			            </EditItemTemplate>");
                            stbTextToWrite.AppendLine("			            <ItemTemplate>");
                            stbTextToWrite.AppendLine("			                <asp:Label ID=\"Lbl" + c.Name + "\" Text='<%#: Item." + c.Name + " %>' runat=\"server\" />");
                            stbTextToWrite.AppendLine("			            </ItemTemplate>");
                            stbTextToWrite.AppendLine("			        </asp:TemplateField>");
                        }
                    }
                     
                    else
                    {
                        stbTextToWrite.AppendLine("			        <asp:BoundField DataField=\"" + c.Name + "\" HeaderText=\"" + c.NameWithSpaces + "\" ReadOnly=\"true\"" + sortExpression + " " + c.GridViewItemStyleHorizontalAlign + extraItemStyle + " />");
                    }
                }

                // The second reset clears any foreign key names recorded during the key-column
                // pass before the other columns are processed.
                _delimitedForeignKeyTableNames.Clear();
                _delimitedForeignKeyCtr = 0;

                // Walks every column in _table.Columns, and the IsPrimaryKey test skips those
                // already written in the key pass, so no column appears twice.
                foreach (Column c in _table.Columns)
                {
                    if (!c.IsPrimaryKey)
                    {
                        // In Inline, each non-key column becomes a TemplateField with edit and
                        // item templates. The other styles take one of the two else branches
                        // below.
                        if ((_gridViewType == GridViewType.Inline))
                        {
                            // Alignment starts empty, so types matching neither test add no
                            // attribute.
                            string horizontalAlign = string.Empty;
                            string sortExpression = " SortExpression=\"" + c.Name + "\"";
                            
                            // Dates and numeric types are right-aligned and bit columns are
                            // centered. Other types get no alignment.
                            if ((c.SQLDataType == SQLType.smalldatetime) || (c.SQLDataType == SQLType.datetime) || (c.SQLDataType == SQLType.date) || (c.SQLDataType == SQLType.smallint) || (c.SQLDataType == SQLType.integer) || (c.SQLDataType == SQLType.money) || (c.SQLDataType == SQLType.smallmoney) || (c.SQLDataType == SQLType.floatnumber) || (c.SQLDataType == SQLType.decimalnumber))
                            {
                                horizontalAlign = " ItemStyle-HorizontalAlign=\"Right\"";
                            }
                            
                            else if (c.SQLDataType == SQLType.bit)
                            {
                                horizontalAlign = " ItemStyle-HorizontalAlign=\"Center\"";
                            }

                            if (c.IsBinaryOrSpatialDataType)
                            {
                                sortExpression = string.Empty;
                            }
                            
                            // Attribute order is header, sort, item style, then alignment. The
                            // TemplateField stays open until all three kinds of content below have
                            // been written.
                            stbTextToWrite.AppendLine("			        <asp:TemplateField HeaderText=\"" + c.NameWithSpaces + "\"" + sortExpression + extraItemStyle + horizontalAlign + ">");
                            
                            if (c.SQLDataType == SQLType.bit)
                            {
                                // The row's primary key values are put into AlternateText so the
                                // image button's click handler can tell which row was clicked.
                                string delimitedItemPrimaryKeys = Functions.GetDelimitedItemPrimaryKeys(_table, _language);
                                // Bit columns show an image instead of a checkbox in both
                                // templates.
                                stbTextToWrite.AppendLine("			            <EditItemTemplate>");
                                // The button ID is "IBtn" plus the column name, and its OnClick
                                // names IBtn<column>_Click, a method the page class must provide.
                                stbTextToWrite.AppendLine("			                <asp:ImageButton ID=\"IBtn" + c.Name + "\" runat=\"server\"");

                                // C# pages get a ternary expression and VB pages get If(). The
                                // image chosen is the same either way.
                                if (_language == Language.CSharp)
                                {
                                    // Nullable bits treat null as false, so a null value shows the
                                    // unchecked image.
                                    if (c.IsNullable)
                                    {
                                        // For example, a null value resolves to false and shows
                                        // CheckBoxFalse.png; true shows CheckBoxTrue.png.
                                        stbTextToWrite.AppendLine("			                    ImageUrl='<%#: (Item." + c.Name + ".HasValue ? Item." + c.Name + ".Value : false) ? \"~/Images/CheckBoxTrue.png\" : \"~/Images/CheckBoxFalse.png\" %>'");
                                    }
                                    else
                                    {
                                        stbTextToWrite.AppendLine("			                    ImageUrl='<%#: Item." + c.Name + " ? \"~/Images/CheckBoxTrue.png\" : \"~/Images/CheckBoxFalse.png\" %>'");
                                    }
                                }
                                else
                                {
                                    if (c.IsNullable)
                                    {
                                        stbTextToWrite.AppendLine("			                    ImageUrl='<%#: If(If(Item." + c.Name + ".HasValue, Item." + c.Name + ".Value, False), \"~/Images/CheckBoxTrue.png\", \"~/Images/CheckBoxFalse.png\") %>'");
                                    }
                                    else
                                    {
                                        stbTextToWrite.AppendLine("			                    ImageUrl='<%#: If(Item." + c.Name + ", \"~/Images/CheckBoxTrue.png\", \"~/Images/CheckBoxFalse.png\") %>'");
                                    }
                                }
                                
                                stbTextToWrite.AppendLine("			                    BorderStyle=\"None\" BackColor=\"Transparent\" ");
                                stbTextToWrite.AppendLine("			                    AlternateText='<%#: " + delimitedItemPrimaryKeys + " %>' ");
                                // The image button has a fixed 16 by 16 size, a transparent
                                // background and no border.
                                stbTextToWrite.AppendLine("			                    Width=\"16\" Height=\"16\" OnClick=\"IBtn" + c.Name + "_Click\" />");
                                stbTextToWrite.AppendLine("			            </EditItemTemplate>");
                                // Rows not being edited show a plain Image with the same true or
                                // false choice; it raises no click events.
                                stbTextToWrite.AppendLine("			            <ItemTemplate>");

                                if (_language == Language.CSharp)
                                {
                                    if (c.IsNullable)
                                    {
                                        stbTextToWrite.AppendLine("			                <asp:Image ID=\"Img" + c.Name + "\" ImageUrl='<%#: (Item." + c.Name + ".HasValue ? Item." + c.Name + ".Value : false) ? \"~/Images/CheckBoxTrue.png\" : \"~/Images/CheckBoxFalse.png\" %>' runat=\"server\" />");
                                    }
                                    else
                                    {
                                        stbTextToWrite.AppendLine("			                <asp:Image ID=\"Img" + c.Name + "\" ImageUrl='<%#: Item." + c.Name + " ? \"~/Images/CheckBoxTrue.png\" : \"~/Images/CheckBoxFalse.png\" %>' runat=\"server\" />");
                                    }
                                }
                                else
                                {
                                    if (c.IsNullable)
                                    {
                                        stbTextToWrite.AppendLine("			                <asp:Image ID=\"Img" + c.Name + "\" ImageUrl='<%#: If(If(Item." + c.Name + ".HasValue, Item." + c.Name + ".Value, false), \"~/Images/CheckBoxTrue.png\", \"~/Images/CheckBoxFalse.png\") %>' runat=\"server\" />");
                                    }
                                    else
                                    {
                                        stbTextToWrite.AppendLine("			                <asp:Image ID=\"Img" + c.Name + "\" ImageUrl='<%#: If(Item." + c.Name + ", \"~/Images/CheckBoxTrue.png\", \"~/Images/CheckBoxFalse.png\") %>' runat=\"server\" />");
                                    }
                                }
                                stbTextToWrite.AppendLine("			            </ItemTemplate>");
                            }

                            else if (c.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                            {
                                // Used only in the ItemTemplate anchor below, not in a
                                // HyperLinkField.
                                string prefixForCheckedWebFormRecordDetails = _organizeWebForm.PrefixForCheckedWebFormRecordDetails + c.ForeignKeyTableName + MyConstants.WordDotAspx;
                                // The query key comes from this column's NameCamelStyle, not from
                                // the lower-cased FK column name that the HyperLinkField branches
                                // use.
                                string fileExtensionForFriendlyUrl = "?" + c.NameCamelStyle + "=";

                                if (_isOrganizeGeneratedWebForms)
                                {
                                    // The extra parent-folder step is needed because this is a
                                    // plain relative href, not a "~/" application path, so it must
                                    // climb out of the current page's folder.
                                    prefixForCheckedWebFormRecordDetails = "../" + _organizeWebForm.FolderForCheckedWebFormRecordDetails + "/" + c.ForeignKeyTableName + MyConstants.WordWeb + MyConstants.WordDotAspx;
                                }

                                if (_isUseFriendlyUrls)
                                {
                                    // The replacement applies to the whole path, including any
                                    // "../" folder part.
                                    prefixForCheckedWebFormRecordDetails = prefixForCheckedWebFormRecordDetails.Replace(".aspx", "");
                                    // Friendly URLs put the key after a slash, for example
                                    // Customers/5, instead of ?customerID=5.
                                    fileExtensionForFriendlyUrl = "/";
                                }

                                stbTextToWrite.AppendLine("			            <EditItemTemplate>");
                                // The drop-down ID is "Ddl" plus the column name, filled through
                                // SelectMethod Get<FK table>DropDownListData. SelectedValue is
                                // bound two-way with BindItem, so the chosen key is written back
                                // on update.
                                stbTextToWrite.AppendLine("			                <asp:DropDownList ID=\"Ddl" + c.Name + "\" SkinID=\"DropDownInline\" SelectMethod=\"Get" + c.ForeignKeyTableName + "DropDownListData\" DataValueField=\"" + c.ForeignKeyColumnName + "\" DataTextField=\"" + c.ForeignKeyTable.DataTextField + "\" SelectedValue='<%# BindItem." + c.Name + " %>' AppendDataBoundItems=\"true\" runat=\"server\">");
                                // The empty "Select One" item is kept through
                                // AppendDataBoundItems, so a null foreign key still has a value to
                                // select.
                                stbTextToWrite.AppendLine("			                    <asp:ListItem Value=\"\">Select One</asp:ListItem>");
                                stbTextToWrite.AppendLine("			                </asp:DropDownList>");
                                stbTextToWrite.AppendLine("			            </EditItemTemplate>");
                                stbTextToWrite.AppendLine("			            <ItemTemplate>");
                                // The key value appears HTML-encoded twice: once in the href after
                                // the path and its separator, and once as the link text.
                                stbTextToWrite.AppendLine("			                <a href=\"" + prefixForCheckedWebFormRecordDetails + fileExtensionForFriendlyUrl + "<%#: Item." + c.Name + " %>\"><%#: Item." + c.Name + " %></a>");
                                stbTextToWrite.AppendLine("			            </ItemTemplate>");
                            }

                            else
                            {
                                // Columns that are neither bit nor qualifying FK get a text box
                                // for editing and a label for display.
                                stbTextToWrite.AppendLine("			            <EditItemTemplate>");
                                stbTextToWrite.AppendLine("			                <asp:TextBox ID=\"Txt" + c.Name + "\" SkinID=\"TextBoxInline\" Text='<%# BindItem." + c.Name + " %>' runat=\"server\" />");
                                stbTextToWrite.AppendLine("			            </EditItemTemplate>");
                                stbTextToWrite.AppendLine("			            <ItemTemplate>");
                                stbTextToWrite.AppendLine("			                <asp:Label ID=\"Lbl" + c.Name + "\" Text='<%#: Item." + c.Name + " %>' runat=\"server\" />");
                                stbTextToWrite.AppendLine("			            </ItemTemplate>");
                            }
                            
                            // Closes the TemplateField opened above, whichever of the three
                            // content branches ran.
                            stbTextToWrite.AppendLine("			        </asp:TemplateField>");
                        }
                        
                        else if (!c.IsForeignKey)
                        {
                            // For every style except Inline, a non-FK column uses markup already
                            // prepared on the Column object, either the sortable form or the
                            // variant without sort or hyperlink.
                            if (c.IsBinaryOrSpatialDataType)
                            {
                                // Binary and spatial columns use the field markup without sort or
                                // hyperlink. The item style is placed before the self-closing tag.
                                stbTextToWrite.AppendLine("			        " + c.GridViewColumnFieldNoSortNoHyperLink.Replace(" />", extraItemStyle + " />"));
                            }
                            else
                            {
                                // Replace acts on every " />" in the field markup. With an empty
                                // extraItemStyle it changes nothing.
                                stbTextToWrite.AppendLine("			        " + c.GridViewColumnField.Replace(" />", extraItemStyle + " />"));
                            }
                        }
                        
                        else
                        {
                            // Non-key FK columns in Redirect and Search become a details link or a
                            // read-only bound field. The remaining styles use
                            // AppendForeignKeyTemplateFields.
                            if (_gridViewType == GridViewType.Redirect || _gridViewType == GridViewType.Search)
                            {
                                // Computed the same way as in the key-column pass.
                                string sortExpression = " SortExpression=\"" + c.Name + "\"";
                                if (c.IsBinaryOrSpatialDataType)
                                {
                                    sortExpression = string.Empty;
                                }
                                
                                if (c.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                                {
                                    string PrefixForCheckedWebFormRecordDetails3 = _organizeWebForm.PrefixForCheckedWebFormRecordDetails + c.ForeignKeyTableName + MyConstants.WordDotAspx;
                                    if (_isOrganizeGeneratedWebForms)
                                    {
                                        PrefixForCheckedWebFormRecordDetails3 = _organizeWebForm.FolderForCheckedWebFormRecordDetails + "/" + c.ForeignKeyTableName + MyConstants.WordWeb + MyConstants.WordDotAspx;
                                    }

                                    if (_isUseFriendlyUrls)
                                    {
                                        PrefixForCheckedWebFormRecordDetails3 = PrefixForCheckedWebFormRecordDetails3.Replace(".aspx", "");
                                    }

                                    if (_isUseFriendlyUrls)
                                    {
                                        // Same friendly-URL form as the key-column links, so a key
                                        // of 5 ends in /5.
                                        stbTextToWrite.AppendLine("			        <asp:HyperLinkField DataTextField=\"" + c.Name + "\" HeaderText=\"" + c.NameWithSpaces + "\" DataNavigateUrlFields=\"" + c.Name + "\" DataNavigateUrlFormatString=\"~/" + PrefixForCheckedWebFormRecordDetails3 + "/{0}\"" + sortExpression + " " + c.GridViewItemStyleHorizontalAlign + extraItemStyle + " />");
                                    }
                                    else
                                    {
                                        // The query-string form uses the lower-cased
                                        // ForeignKeyColumnNameNoSpaces, the same key as the
                                        // key-column links.
                                        stbTextToWrite.AppendLine("			        <asp:HyperLinkField DataTextField=\"" + c.Name + "\" HeaderText=\"" + c.NameWithSpaces + "\" DataNavigateUrlFields=\"" + c.Name + "\" DataNavigateUrlFormatString=\"~/" + PrefixForCheckedWebFormRecordDetails3 + "?" + c.ForeignKeyColumnNameNoSpaces.ToLower() + "={0}\"" + sortExpression + " " + c.GridViewItemStyleHorizontalAlign + extraItemStyle + " />");
                                    }
                                }
                                else
                                {
                                    // Unlike the other bound fields, this one leaves out the
                                    // horizontal alignment.
                                    stbTextToWrite.AppendLine("			        <asp:BoundField DataField=\"" + c.Name + "\" HeaderText=\"" + c.NameWithSpaces + "\" ReadOnly=\"true\"" + sortExpression + extraItemStyle + " />");
                                }
                            }
                            else
                            {
                                // Same helper as the FK key-column branch, now for non-key FK
                                // columns.
                                AppendForeignKeyTemplateFields(stbTextToWrite, c);
                            }
                        }
                    }
                }

                // Runs after every data column is appended and before the edit, delete and
                // more-info template fields, so the removal cannot touch those trailing fields.
                if (_gridViewType == GridViewType.Search || _gridViewType == GridViewType.Inline)
                {
                    // Must match the extraItemStyle text set above character for character, or the
                    // search finds nothing.
                    string stringToRemove = " ItemStyle-CssClass=\"inlineGridViewItemStyle\"";
                    // ToString copies the whole builder, and LastIndexOf scans the entire page
                    // written so far. For example, if three columns carry the class, the third one
                    // written loses it.
                    int lastIndex = stbTextToWrite.ToString().LastIndexOf(stringToRemove);
                    // Only the last occurrence of the inline item-style class is stripped, so
                    // exactly one column, the last one written before the action template fields,
                    // loses it. LastIndexOf returns -1 when the string is absent, and
                    // StringBuilder.Replace then throws ArgumentOutOfRangeException, so this
                    // relies on at least one column having been written with extraItemStyle.
                    stbTextToWrite.Replace(stringToRemove, "", lastIndex, stringToRemove.Length);
                }

                // Action columns come last in the grid, after every data column.
                if (_gridViewType == GridViewType.Redirect || _gridViewType == GridViewType.AddEdit || _gridViewType == GridViewType.Search)
                {
                    AppendAddEditDeleteTemplateFields(stbTextToWrite);
                }

                else if (_gridViewType == GridViewType.MoreInfoOnly)
                {
                    // MoreInfoOnly gets a slide template field instead of edit or delete actions.
                    AppendMoreInfoSlideTemplateField(stbTextToWrite);
                }

                else if (_gridViewType == GridViewType.Inline)
                {
                    // Inline's action column holds its edit, update, cancel and delete buttons.
                    AppendAddGridViewInlineEditUpdateCancelDeleteTemplateFields(stbTextToWrite);
                }
                
                // Closes the Columns element opened before the key-column pass.
                stbTextToWrite.AppendLine("		        </Columns>");

                if (_appType == ApplicationType.ASPNET45)
                {
                    // The empty-data message is written only for ASP.NET 4.5.
                    stbTextToWrite.AppendLine("		        <EmptyDataTemplate>No records found!</EmptyDataTemplate>");
                }

                stbTextToWrite.AppendLine("	        </asp:GridView>");

                // The Search pager sits inside the ContentTemplate, after the grid, so each
                // partial postback refreshes it together with the rows.
                if (_gridViewType == GridViewType.Search)
                {
                    AppendSearchPager(stbTextToWrite);
                }

                // Closes the panel template and the UpdatePanel opened before the grid.
                stbTextToWrite.AppendLine("        </ContentTemplate>");
                stbTextToWrite.AppendLine("    </asp:UpdatePanel>");
                stbTextToWrite.AppendLine("");
                // UpdateProgress is tied to UpdatePanel1 by ID. DisplayAfter="0" shows it as soon
                // as an asynchronous postback starts.
                stbTextToWrite.AppendLine("    <asp:UpdateProgress ID=\"UpdateProgress1\" AssociatedUpdatePanelID=\"UpdatePanel1\" runat=\"server\" DisplayAfter=\"0\">");
                stbTextToWrite.AppendLine("        <ProgressTemplate>");
                stbTextToWrite.AppendLine("	        <br />");
                // The indicator image uses a page-relative src, so it depends on _dotDotSlash like
                // the other plain links.
                stbTextToWrite.AppendLine("	        <img src=\"" + _dotDotSlash + "Images/ActivityIndicator.gif\" alt=\"\" /> Processing your request.  Please wait....");
                stbTextToWrite.AppendLine("        </ProgressTemplate>");
                stbTextToWrite.AppendLine("    </asp:UpdateProgress>");
                stbTextToWrite.AppendLine("");

                // A read-only grid over views still needs ObjectDataSource1 in ASP.NET 4.5,
                // because the GridView above references it.
                if (_appType == ApplicationType.ASPNET45 && _gridViewType == GridViewType.ReadOnly && _generateFrom == DatabaseObjectToGenerateFrom.Views)
                {
                    // This is the only 4.5 case that declares a data source in markup.
                    AppendObjectDataSourceNoDelete(stbTextToWrite);
                }

                // Older application types declare their data sources in markup. The IDs must match
                // the DataSourceID values written for the grid and the drop-down.
                if (_appType != ApplicationType.ASPNET45)
                {
                    // Exactly one grid data source is written, picked by style: with delete,
                    // without delete, with OnSelected, or with select parameters.
                    if (_gridViewType == GridViewType.Redirect || _gridViewType == GridViewType.AddEdit)
                    {
                        AppendObjectDataSourceWithDelete(stbTextToWrite);
                    }

                    else if (_gridViewType == GridViewType.ReadOnly || _gridViewType == GridViewType.MoreInfoOnly)
                    {
                        AppendObjectDataSourceNoDelete(stbTextToWrite);
                    }

                    else if (_gridViewType == GridViewType.Totals)
                    {
                        AppendObjectDataSourceWithOnSelected(stbTextToWrite);
                    }

                    else if (_gridViewType == GridViewType.FilterBy)
                    {
                        AppendObjectDataSourceWithOnSelectParameters(stbTextToWrite);
                    }

                    // AddEdit and FilterBy also need a drop-down data source. For FilterBy, it
                    // supplies the source the drop-down's DataSourceID names.
                    if (_gridViewType == GridViewType.AddEdit)
                    {
                        AppendDropDownListDataSource(stbTextToWrite);
                    }

                    else if (_gridViewType == GridViewType.FilterBy)
                    {
                        AppendDropDownListDataSourceForFilterBy(stbTextToWrite);
                    }
                }

                // Closes Content2, opened just after the head content.
                stbTextToWrite.AppendLine("</asp:Content>");
                // The whole page is written in one call. Leaving the using block disposes the
                // StreamWriter, which flushes and closes the file.
                outfile.Write(stbTextToWrite.ToString());
            }
        }

        #endregion GenerateWebForm
    }
}
