using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// The core shared by MVCGridView (C# Razor) and MVCGridViewVB (VB Razor). One page builder
    /// serves every list view kind; the kinds differ only in the grid data action they call and a
    /// few grid options, and the languages only in the Razor syntax bits (model declaration, code
    /// blocks, loops, array indexes).
    /// </summary>
    internal partial class MVCGridView
    {
        protected Language _language;
        protected string _fileExtension;
        protected MVCGridViewType _gridViewType;
        protected Table _table;
        protected Tables _selectedTables;
        protected string _directory;
        protected string _webAppName;
        protected string _apiName;
        protected ViewNames _viewNames;
        protected string _viewName;
        protected string _jQueryUITheme;
        protected DotNetType _dotNetType;
        protected ApplicationVersion _appVersion;
        protected ApplicationType _appType;
        protected bool _isUseWebApi;
        protected string _webApiBaseAddress;
        protected string _viewModelNamespace;

        protected void Generate()
        {
            switch (_gridViewType)
            {
                // One view per foreign key column whose table is selected and has one primary key,
                // named view name + column name, e.g. ListGroupedByCustomerID, as the Home page
                // links them and the controller base names their actions.
                case MVCGridViewType.GroupedBy:
                case MVCGridViewType.GroupedByWithTotals:
                case MVCGridViewType.MasterDetailGrid:
                case MVCGridViewType.MasterDetailSubGrid:
                    foreach (Column column in _table.Columns)
                    {
                        if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                        {
                            WriteView(_viewName + column.Name, column);
                        }
                    }
                    break;
                default:
                    WriteView(_viewName, null);
                    break;
            }
        }

        /// <summary>
        /// Writes one view file; an existing file is replaced.
        /// </summary>
        private void WriteView(string viewName, Column foreignKeyColumn)
        {
            using (StreamWriter sw = new StreamWriter(_directory + viewName + _fileExtension))
            {
                StringBuilder sb = new StringBuilder();
                string title = _table.Name + " " + viewName;

                WriteHeader(sb, title);

                if (_gridViewType == MVCGridViewType.Foreach)
                {
                    WriteForeachList(sb, title);
                }
                else
                {
                    WriteGridPage(sb, title, foreignKeyColumn);
                }

                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// The model declaration (only for the views whose controller action passes a view model)
        /// and the page title.
        /// </summary>
        private void WriteHeader(StringBuilder sb, string title)
        {
            string model = null;

            if (_gridViewType == MVCGridViewType.CRUD || _gridViewType == MVCGridViewType.Search || _gridViewType == MVCGridViewType.Inline)
            {
                model = _viewModelNamespace + "." + _table.Name + MyConstants.WordViewModel;
            }
            else if (_gridViewType == MVCGridViewType.Foreach)
            {
                model = _viewModelNamespace + "." + _table.Name + "Foreach" + MyConstants.WordViewModel;
            }

            if (_language == Language.CSharp)
            {
                if (model != null)
                {
                    sb.AppendLine("@model " + model);
                }

                sb.AppendLine("@{");
                sb.AppendLine("    ViewBag.Title = \"" + title + "\";");
                sb.AppendLine("}");
            }
            else
            {
                if (model != null)
                {
                    sb.AppendLine("@ModelType " + model);
                }

                sb.AppendLine("@Code");
                sb.AppendLine("    ViewBag.Title = \"" + title + "\"");
                sb.AppendLine("    Layout = \"~/Views/Shared/_Layout.vbhtml\"");
                sb.AppendLine("End Code");
            }

            sb.AppendLine("");
        }

        /// <summary>
        /// The Foreach view: no grid, a table filled by loops over the Foreach view model, with
        /// sort links on the headers and page links below.
        /// </summary>
        private void WriteForeachList(StringBuilder sb, string title)
        {
            string fieldNames = "Model." + _table.Name + "FieldNames";
            string field = Code(fieldNames + "[i, 0]", fieldNames + "(i, 0)");
            string fieldTitle = Code(fieldNames + "[i, 1]", fieldNames + "(i, 1)");
            // A header sorts ascending, or descending when its field is already sorted ascending.
            string sortOrder = Code("Model.FieldToSort == " + field + " && Model.FieldSortOrder == \"asc\" ? \"desc\" : \"asc\"",
                                    "If(Model.FieldToSort = " + field + " AndAlso Model.FieldSortOrder = \"asc\", \"desc\", \"asc\")");
            StringBuilder cells = new StringBuilder();

            foreach (Column column in _table.Columns)
            {
                cells.Append("<td>@item." + column.Name + "</td>");
            }

            sb.AppendLine("<h2>" + title + "</h2>");
            sb.AppendLine("");
            sb.AppendLine("<table class=\"ui-widget ui-widget-content\">");
            sb.AppendLine("    <tr class=\"ui-widget-header\">");
            AppendLoop(sb, "        ", "for (int i = 0; i < " + fieldNames + ".GetLength(0); i++)", "For i As Integer = 0 To " + fieldNames + ".GetLength(0) - 1",
                "<th><a href=\"?sidx=@(" + field + ")&sord=@(" + sortOrder + ")\">@(" + fieldTitle + ")</a></th>");
            sb.AppendLine("    </tr>");
            AppendLoop(sb, "    ", "foreach (var item in Model." + _table.Name + "Data)", "For Each item In Model." + _table.Name + "Data",
                "<tr>" + cells.ToString() + "</tr>");
            sb.AppendLine("</table>");
            sb.AppendLine("<div>");
            AppendLoop(sb, "    ", "for (int pageNumber = Model.StartPage; pageNumber <= Model.EndPage; pageNumber++)", "For pageNumber As Integer = Model.StartPage To Model.EndPage",
                "<a href=\"?sidx=@Model.FieldToSort&sord=@Model.FieldSortOrder&page=@pageNumber\">@pageNumber</a>");
            sb.AppendLine("    <span>Page @Model.CurrentPage of @Model.TotalPages</span>");
            sb.AppendLine("</div>");
        }

        /// <summary>
        /// Every other view kind: a jqGrid page (two grids for master/detail) that reads its rows
        /// from the grid data action of the controller base, or of the Web API when it is on.
        /// </summary>
        private void WriteGridPage(StringBuilder sb, string title, Column foreignKeyColumn)
        {
            bool isMasterDetail = _gridViewType == MVCGridViewType.MasterDetailGrid || _gridViewType == MVCGridViewType.MasterDetailSubGrid;
            string indent = "        ";
            List<string> options = new List<string>();
            string url = GetGridDataUrl(_table, "");
            string datatype = "json";
            Column groupColumn = null;

            // jQuery, jQuery UI and the chosen theme come from the layout's head; the page adds
            // the grid plugin.
            sb.AppendLine("<link rel=\"stylesheet\" href=\"https://cdnjs.cloudflare.com/ajax/libs/jqgrid/4.6.0/css/ui.jqgrid.css\" />");
            sb.AppendLine("<script src=\"https://cdnjs.cloudflare.com/ajax/libs/jqgrid/4.6.0/js/i18n/grid.locale-en.js\"></script>");
            sb.AppendLine("<script src=\"https://cdnjs.cloudflare.com/ajax/libs/jqgrid/4.6.0/js/jquery.jqGrid.min.js\"></script>");
            sb.AppendLine("");
            sb.AppendLine("<h2>" + title + "</h2>");
            sb.AppendLine("");

            if (isMasterDetail)
            {
                sb.AppendLine("<table id=\"master\"></table>");
                sb.AppendLine("<div id=\"masterPager\"></div>");
                sb.AppendLine("<br />");
            }

            if (_gridViewType != MVCGridViewType.MasterDetailSubGrid)
            {
                sb.AppendLine("<table id=\"list\"></table>");
                sb.AppendLine("<div id=\"pager\"></div>");
            }

            if (_gridViewType == MVCGridViewType.CRUD)
            {
                WriteCrudForm(sb);
            }

            sb.AppendLine("");
            sb.AppendLine("<script type=\"text/javascript\">");
            // jQuery passes itself to the ready handler as $.
            sb.AppendLine("    jQuery(function ($) {");

            switch (_gridViewType)
            {
                case MVCGridViewType.Redirect:
                    WriteSelectedRowFunctions(sb);
                    break;
                case MVCGridViewType.CRUD:
                    WriteSelectedRowFunctions(sb);
                    options.Add("onSelectRow: function (id) {" + Environment.NewLine + GetFillFormScript(indent + "        ") + indent + "    }");
                    break;
                case MVCGridViewType.Search:
                    url = GetGridDataUrl(_table, "WithFilters");
                    break;
                case MVCGridViewType.ScrollLoad:
                    // Rows load page by page as the grid is scrolled.
                    options.Add("scroll: 1");
                    options.Add("height: 300");
                    break;
                case MVCGridViewType.Inline:
                    WriteSelectedRowFunctions(sb);
                    options.Add("editurl: '" + GetActionUrl(_viewNames.ListInline + "Update") + "'");
                    break;
                case MVCGridViewType.Totals:
                    // The grid data action returns the totals of the money and decimal columns
                    // as userdata, which jqGrid shows in the footer row.
                    url = GetGridDataUrl(_table, "WithTotals");
                    options.Add("footerrow: true");
                    options.Add("userDataOnFooter: true");
                    break;
                case MVCGridViewType.GroupedBy:
                case MVCGridViewType.GroupedByWithTotals:
                    // Grouped on the hidden last column, the foreign key table's text field; the
                    // action strips that field from the sort expression jqGrid sends.
                    string groupSummary = string.Empty;
                    groupColumn = foreignKeyColumn;
                    url = GetGridDataUrl(_table, "GroupedBy" + foreignKeyColumn.Name);

                    if (_gridViewType == MVCGridViewType.GroupedByWithTotals)
                    {
                        url = GetGridDataUrl(_table, "TotalsGroupedBy" + foreignKeyColumn.Name);
                        groupSummary = ", groupSummary: [true]";
                    }

                    options.Add("grouping: true");
                    options.Add("groupingView: { groupField: ['" + foreignKeyColumn.ForeignKeyTable.DataTextField + "'], groupColumnShow: [false], groupText: ['<b>{0}</b>']" + groupSummary + " }");
                    break;
                case MVCGridViewType.MasterDetailGrid:
                    // The detail grid stays empty until a master row is selected, then loads the
                    // rows whose foreign key is the master's key through the filtered grid data.
                    url = GetGridDataUrl(_table, "WithFilters");
                    datatype = "local";
                    AppendGrid(sb, indent, "'#master'", "'#masterPager'", foreignKeyColumn.ForeignKeyTable, GetGridDataUrl(foreignKeyColumn.ForeignKeyTable, ""), "json", null,
                        new List<string> { "onSelectRow: function (id) {" + Environment.NewLine
                            + indent + "        $('#list').jqGrid('setGridParam', { datatype: 'json', search: true, page: 1, postData: " + GetForeignKeyFilter(foreignKeyColumn, "id") + " }).trigger('reloadGrid');" + Environment.NewLine
                            + indent + "    }" });
                    break;
                case MVCGridViewType.MasterDetailSubGrid:
                    // Each master row expands into a sub grid of its detail rows.
                    StringBuilder subGrid = new StringBuilder();
                    subGrid.AppendLine(indent + "        var subGridTableId = subGridId + '_t', subGridPagerId = subGridId + '_p';");
                    subGrid.AppendLine(indent + "        $('#' + subGridId).html('<table id=\"' + subGridTableId + '\"></table><div id=\"' + subGridPagerId + '\"></div>');");
                    AppendGrid(subGrid, indent + "        ", "'#' + subGridTableId", "'#' + subGridPagerId", _table, GetGridDataUrl(_table, "WithFilters"), "json", null,
                        new List<string> { "search: true", "postData: " + GetForeignKeyFilter(foreignKeyColumn, "rowId") });
                    AppendGrid(sb, indent, "'#master'", "'#masterPager'", foreignKeyColumn.ForeignKeyTable, GetGridDataUrl(foreignKeyColumn.ForeignKeyTable, ""), "json", null,
                        new List<string> { "subGrid: true", "subGridRowExpanded: function (subGridId, rowId) {" + Environment.NewLine + subGrid.ToString() + indent + "    }" });
                    break;
            }

            if (_gridViewType != MVCGridViewType.MasterDetailSubGrid)
            {
                AppendGrid(sb, indent, "'#list'", "'#pager'", _table, url, datatype, groupColumn, options);
            }

            switch (_gridViewType)
            {
                case MVCGridViewType.Redirect:
                    // Add and edit redirect to the Add and Update views.
                    sb.AppendLine(indent + "$('#list').jqGrid('navGrid', '#pager', { add: false, edit: false, del: false, search: false });");
                    sb.AppendLine(indent + "$('#list').jqGrid('navButtonAdd', '#pager', { caption: 'Add', buttonicon: 'ui-icon-plus', onClickButton: function () { window.location.href = '" + GetActionUrl(_viewNames.AddRecord) + "'; } });");
                    sb.AppendLine(indent + "$('#list').jqGrid('navButtonAdd', '#pager', { caption: 'Edit', buttonicon: 'ui-icon-pencil', onClickButton: function () {");
                    sb.AppendLine(indent + "    var row = getSelectedRow();");
                    sb.AppendLine(indent + "    if (row) { window.location.href = '" + GetActionUrl(_viewNames.UpdateRecord) + "?' + $.param(" + GetKeyParameters() + "); }");
                    sb.AppendLine(indent + "} });");
                    sb.AppendLine(indent + "$('#list').jqGrid('navButtonAdd', '#pager', { caption: 'Delete', buttonicon: 'ui-icon-trash', onClickButton: deleteSelectedRow });");
                    break;
                case MVCGridViewType.CRUD:
                    sb.AppendLine(indent + "$('#inputClear').click(function () { $('#crudForm')[0].reset(); $('#inputSubmit').val('Add'); $('#list').jqGrid('resetSelection'); });");
                    sb.AppendLine(indent + "$('#inputDelete').click(deleteSelectedRow);");
                    break;
                case MVCGridViewType.Search:
                    // The search row on the column headers sends the filters the grid data
                    // action reads.
                    sb.AppendLine(indent + "$('#list').jqGrid('filterToolbar', { stringResult: true, searchOnEnter: false });");
                    break;
                case MVCGridViewType.Inline:
                    // New rows are saved through the inline add action, edited rows through the
                    // inline update action.
                    sb.AppendLine(indent + "$('#list').jqGrid('navGrid', '#pager', { add: false, edit: false, del: false, search: false });");
                    sb.AppendLine(indent + "$('#list').jqGrid('inlineNav', '#pager', {");
                    sb.AppendLine(indent + "    addParams: { addRowParams: { url: '" + GetActionUrl(_viewNames.ListInline + "Add") + "', extraparam: {}, aftersavefunc: reloadGrid } },");
                    sb.AppendLine(indent + "    editParams: { url: '" + GetActionUrl(_viewNames.ListInline + "Update") + "', aftersavefunc: reloadGrid }");
                    sb.AppendLine(indent + "});");
                    sb.AppendLine(indent + "$('#list').jqGrid('navButtonAdd', '#pager', { caption: 'Delete', buttonicon: 'ui-icon-trash', onClickButton: deleteSelectedRow });");
                    break;
            }

            sb.AppendLine("    });");
            sb.AppendLine("</script>");
        }

        /// <summary>
        /// Writes a jqGrid call with the options every grid shares, then the given ones.
        /// </summary>
        private void AppendGrid(StringBuilder sb, string indent, string gridSelector, string pagerSelector, Table table, string url, string datatype, Column groupColumn, List<string> options)
        {
            List<string> gridOptions = new List<string>();
            gridOptions.Add("url: '" + url + "'");
            gridOptions.Add("datatype: '" + datatype + "'");
            gridOptions.Add("mtype: 'GET'");
            gridOptions.Add("colModel: [" + Environment.NewLine + GetColModel(table, groupColumn, indent + "        ") + Environment.NewLine + indent + "    ]");
            gridOptions.Add("pager: " + pagerSelector);
            gridOptions.Add("rowNum: 10");
            gridOptions.Add("rowList: [10, 20, 50]");
            gridOptions.Add("sortname: '" + table.Columns[0].Name + "'");
            gridOptions.Add("sortorder: 'asc'");
            gridOptions.Add("viewrecords: true");
            gridOptions.Add("caption: '" + table.Name + "'");

            if (!options.Exists(o => o.StartsWith("height:")))
            {
                gridOptions.Add("height: 'auto'");
            }

            gridOptions.AddRange(options);

            sb.AppendLine(indent + "$(" + gridSelector + ").jqGrid({");
            sb.AppendLine(indent + "    " + string.Join("," + Environment.NewLine + indent + "    ", gridOptions));
            sb.AppendLine(indent + "});");
        }

        /// <summary>
        /// One column per table column, in the order of the cells the grid data action returns,
        /// plus the hidden group column (the foreign key table's text field) for grouped grids.
        /// </summary>
        private string GetColModel(Table table, Column groupColumn, string indent)
        {
            List<string> colModel = new List<string>();

            foreach (Column column in table.Columns)
            {
                string col = "{ name: '" + column.Name + "', index: '" + column.Name + "', label: '" + column.NameWithSpaces + "'";

                if (column.IsBinaryOrSpatialDataType)
                {
                    col += ", hidden: true, search: false";
                }

                if (column.IsMoneyOrDecimalField)
                {
                    col += ", align: 'right'";

                    if (_gridViewType == MVCGridViewType.GroupedByWithTotals)
                    {
                        col += ", summaryType: 'sum'";
                    }
                }

                // Identity keys are shown but not typed in.
                if (_gridViewType == MVCGridViewType.Inline && !column.IsComputed && !column.IsBinaryOrSpatialDataType)
                {
                    col += column.IsIdentity ? ", editable: true, editoptions: { readonly: 'readonly' }" : ", editable: true";
                }

                colModel.Add(col + " }");
            }

            if (groupColumn != null)
            {
                colModel.Add("{ name: '" + groupColumn.ForeignKeyTable.DataTextField + "', index: '" + groupColumn.ForeignKeyTable.DataTextField + "', label: '" + groupColumn.ForeignKeyTable.Name + "', hidden: true }");
            }

            return indent + string.Join("," + Environment.NewLine + indent, colModel);
        }

        /// <summary>
        /// The add/edit form of the CRUD view, posted to the CRUD action with inputSubmit "Add" or
        /// "Update"; the fields bind to the view model's model, and foreign keys are picked from
        /// the view model's drop down list data.
        /// </summary>
        private void WriteCrudForm(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("<form id=\"crudForm\" method=\"post\" action=\"" + GetActionUrl(_viewNames.ListCrud) + "\">");
            sb.AppendLine("    <table>");

            foreach (Column column in _table.Columns)
            {
                if (!column.IsComputed && !column.IsBinaryOrSpatialDataType)
                {
                    string name = "id=\"" + column.Name + "\" name=\"" + _table.Name + MyConstants.WordModel + "." + column.Name + "\"";

                    sb.AppendLine("        <tr>");
                    sb.AppendLine("            <td>" + column.NameWithSpaces + ":</td>");

                    if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                    {
                        sb.AppendLine("            <td>");
                        sb.AppendLine("                <select " + name + ">");

                        if (column.IsNullable)
                        {
                            sb.AppendLine("                    <option value=\"\"></option>");
                        }

                        AppendLoop(sb, "                    ", "foreach (var item in Model." + column.ForeignKeyTableName + MyConstants.WordDropDownListData + ")",
                            "For Each item In Model." + column.ForeignKeyTableName + MyConstants.WordDropDownListData,
                            "<option value=\"@item." + column.ForeignKeyTable.FirstPrimaryKeyName + "\">@item." + column.ForeignKeyTable.DataTextField + "</option>");
                        sb.AppendLine("                </select>");
                        sb.AppendLine("            </td>");
                    }
                    else if (column.IsIdentity)
                    {
                        sb.AppendLine("            <td><input type=\"text\" " + name + " readonly=\"readonly\" /></td>");
                    }
                    else
                    {
                        sb.AppendLine("            <td><input type=\"text\" " + name + " /></td>");
                    }

                    sb.AppendLine("        </tr>");
                }
            }

            sb.AppendLine("    </table>");
            sb.AppendLine("    <input type=\"submit\" id=\"inputSubmit\" name=\"inputSubmit\" value=\"Add\" />");
            sb.AppendLine("    <input type=\"button\" id=\"inputClear\" value=\"Clear\" />");
            sb.AppendLine("    <input type=\"button\" id=\"inputDelete\" value=\"Delete\" />");
            sb.AppendLine("</form>");

            // The mask partial view is generated for C# only, under the same condition.
            if (_language == Language.CSharp && _table.IsGenerateMaskPartialView)
            {
                sb.AppendLine("");
                sb.AppendLine("@await Html.PartialAsync(\"_Mask" + _table.Name + MyConstants.PartialToken + "\")");
            }
        }

        /// <summary>
        /// Fills the CRUD form from the selected row and switches it to Update.
        /// </summary>
        private string GetFillFormScript(string indent)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(indent + "var row = $('#list').jqGrid('getRowData', id);");

            foreach (Column column in _table.Columns)
            {
                if (!column.IsComputed && !column.IsBinaryOrSpatialDataType)
                {
                    sb.AppendLine(indent + "$('#" + column.Name + "').val(row." + column.Name + ");");
                }
            }

            sb.AppendLine(indent + "$('#inputSubmit').val('Update');");
            return sb.ToString();
        }

        /// <summary>
        /// The functions behind the Edit and Delete buttons: the selected row's data, and its
        /// deletion through the controller base's Delete action.
        /// </summary>
        private void WriteSelectedRowFunctions(StringBuilder sb)
        {
            sb.AppendLine("        function getSelectedRow() {");
            sb.AppendLine("            var id = $('#list').jqGrid('getGridParam', 'selrow');");
            sb.AppendLine("            if (!id) { alert('Please select a record first.'); return null; }");
            sb.AppendLine("            return $('#list').jqGrid('getRowData', id);");
            sb.AppendLine("        }");
            sb.AppendLine("");
            sb.AppendLine("        function reloadGrid() {");
            sb.AppendLine("            $('#list').trigger('reloadGrid');");
            sb.AppendLine("        }");
            sb.AppendLine("");
            sb.AppendLine("        function deleteSelectedRow() {");
            sb.AppendLine("            var row = getSelectedRow();");
            sb.AppendLine("            if (row && confirm('Delete the selected record?')) {");
            sb.AppendLine("                $.post('" + GetActionUrl("Delete") + "', " + GetKeyParameters() + ", reloadGrid);");
            sb.AppendLine("            }");
            sb.AppendLine("        }");
            sb.AppendLine("");
        }

        /// <summary>
        /// The primary key parameters of the Delete and Update actions from a row's data: "id" for
        /// one key, the camel-case key names for a composite key.
        /// </summary>
        private string GetKeyParameters()
        {
            if (_table.PrimaryKeyCount > 1)
            {
                List<string> keys = new List<string>();

                foreach (Column column in _table.PrimaryKeyColumns)
                {
                    keys.Add(column.NameCamelStyle + ": row." + column.Name);
                }

                return "{ " + string.Join(", ", keys) + " }";
            }

            return "{ id: row." + _table.FirstPrimaryKeyName + " }";
        }

        /// <summary>
        /// The filters the filtered grid data action reads, selecting the rows whose foreign key
        /// column equals the given script variable, e.g. the selected master row's key.
        /// </summary>
        private string GetForeignKeyFilter(Column foreignKeyColumn, string idVariable)
        {
            return "{ filters: JSON.stringify({ groupOp: 'AND', rules: [{ field: '" + foreignKeyColumn.Name + "', op: 'eq', data: " + idVariable + " }] }) }";
        }

        /// <summary>
        /// The grid data of a table: the controller base's action, e.g. /Orders/GridDataWithTotals,
        /// or with Web API on the Web API's, e.g. http://localhost:8080/api/OrdersApi/SelectSkipAndTakeWithTotals.
        /// </summary>
        private string GetGridDataUrl(Table table, string suffix)
        {
            if (_isUseWebApi)
            {
                return _webApiBaseAddress + "api/" + table.Name + MyConstants.WordApi + "/SelectSkipAndTake" + suffix;
            }

            return "@Url.Content(\"~/" + table.Name + "/GridData" + suffix + "\")";
        }

        /// <summary>
        /// The URL of an action of this table's controller.
        /// </summary>
        private string GetActionUrl(string action)
        {
            return "@Url.Content(\"~/" + _table.Name + "/" + action + "\")";
        }

        /// <summary>
        /// A Razor loop around one line of markup: C# "@for (...) { markup }", VB "@For ...
        /// @markup Next" (VB Razor marks markup inside code with @).
        /// </summary>
        private void AppendLoop(StringBuilder sb, string indent, string cSharpLoop, string vbLoop, string markup)
        {
            if (_language == Language.CSharp)
            {
                sb.AppendLine(indent + "@" + cSharpLoop);
                sb.AppendLine(indent + "{");
                sb.AppendLine(indent + "    " + markup);
                sb.AppendLine(indent + "}");
            }
            else
            {
                sb.AppendLine(indent + "@" + vbLoop);
                sb.AppendLine(indent + "    @" + markup);
                sb.AppendLine(indent + "Next");
            }
        }

        /// <summary>
        /// Picks the C# or the VB form of a Razor expression.
        /// </summary>
        private string Code(string cSharp, string vb)
        {
            return _language == Language.CSharp ? cSharp : vb;
        }
    }
}
