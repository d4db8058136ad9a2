/*
 * Generates the VB.NET code-behind for a grid-view web form, plus helpers that emit the form's
 * client-side script and a details panel. GenerateCodeVB branches on _gridViewType and _appType to
 * choose imports, page-load logic, data-retrieval functions and event handlers. It appends
 * everything to one StringBuilder that is written to the output file once, at the end. It reads
 * state shared across the partial class, such as _table, _fkTable, _fkColumn, _nameSpace and the
 * SQL-version flag. It hands large blocks to other Append...VB methods that add to the same
 * builder, while the JavaScript and markup helpers append to a builder supplied by their caller.
 */
namespace AspxFormsGen5
{
    internal partial class GridView
    {
        /// <summary>
        /// Builds the whole VB class in memory and writes it to _fileName plus _fileExtension.
        /// Every grid type gets the Imports, Namespace and class frame and the RowDataBound
        /// handler; each type adds its own imports, members and handlers. The order of the
        /// if-blocks below fixes the order of members in the output.
        /// </summary>
        private void GenerateCodeVB()
        {
            string path = _fileName + _fileExtension;
            string className = _fileNameOnly;
            // param is pasted as source text into every generated SelectSkipAndTake call, so the
            // adjustment happens in the generated VB at run time. With page 3 and page size 10,
            // startRowIndex is 20, and older servers receive 20 + 1 = 21.
            string param = "startRowIndex";

            // SQL 2005 convert 1 to 0 in startRowIndex
            if (!_isSqlVersion2012OrHigher)
            {
                param = "startRowIndex + 1";
            }

            // Constructing the writer creates or truncates the target file at once, but nothing is
            // written until the builder is complete, so an exception in any Append helper leaves
            // an empty file rather than partial code.
            using (System.IO.StreamWriter outfile = new System.IO.StreamWriter(path))
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendLine("Imports System");

                // Imports differ per grid type. FilterBy and ReadOnly add the business-object
                // namespace only for ASP.NET 4.5, where the generated GetGridData names the table
                // type without qualification.
                if (_gridViewType == GridViewType.Redirect || _gridViewType == GridViewType.AddEdit || _gridViewType == GridViewType.MoreInfoOnly)
                {
                    sb.AppendLine("Imports System.Web.UI");
                    sb.AppendLine("Imports " + _nameSpace + ".BusinessObject");
                    sb.AppendLine("Imports System.Web.Services");
                }
                else if (_gridViewType == GridViewType.Totals)
                {
                    sb.AppendLine("Imports " + _nameSpace + ".BusinessObject");
                    sb.AppendLine("Imports System.Web.UI.WebControls");
                }
                else if (_gridViewType == GridViewType.FilterBy)
                {
                    if (_appType == ApplicationType.ASPNET45)
                    {
                        sb.AppendLine("Imports System.Web.ModelBinding");
                        sb.AppendLine("Imports " + _nameSpace + ".BusinessObject");
                    }
                }
                else if (_gridViewType == GridViewType.ReadOnly)
                {
                    if (_appType == ApplicationType.ASPNET45)
                    {
                        sb.AppendLine("Imports " + _nameSpace + ".BusinessObject");
                    }
                }
                else if (_gridViewType == GridViewType.Inline)
                {
                    sb.AppendLine("Imports System.Collections.Generic");
                    sb.AppendLine("Imports System.ComponentModel.DataAnnotations");
                    sb.AppendLine("Imports System.Text");
                    sb.AppendLine("Imports System.Web.UI.WebControls");
                    sb.AppendLine("Imports " + _nameSpace + ".BusinessObject");
                }
                else if (_gridViewType == GridViewType.Search)
                {
                    sb.AppendLine("Imports System.Text");
                    sb.AppendLine("Imports System.Web.UI");
                    sb.AppendLine("Imports System.Web.UI.WebControls");
                    sb.AppendLine("Imports " + _nameSpace + ".BusinessObject");
                }

                // Always imported because the GetGridData functions mark totalRowCount with
                // <Out()>, and that attribute lives in System.Runtime.InteropServices.
                sb.AppendLine("Imports System.Runtime.InteropServices");
                sb.AppendLine("");
                sb.AppendLine("Namespace " + _nameSpace);
                // _fileNameOnly becomes the partial class name, and the class derives directly
                // from System.Web.UI.Page.
                sb.AppendLine("    Partial Public Class " + className);
                sb.AppendLine("        Inherits System.Web.UI.Page");
                sb.AppendLine("");

                if (_gridViewType == GridViewType.Totals)
                {
                    // Appends variables = All total variables for numeric fields.
                    AppendTotalVariablesVB(sb);
                }
                else if (_gridViewType == GridViewType.FilterBy || _gridViewType == GridViewType.AddEdit)
                {
                    // Page_Load is emitted for FilterBy and AddEdit only under ASP.NET 4.5. The
                    // IsPostBack guard binds the drop-downs on the first request only, so
                    // postbacks keep the user's selection instead of rebinding it.
                    if (_appType == ApplicationType.ASPNET45)
                    {
                        sb.AppendLine("");
                        sb.AppendLine("        Protected Sub Page_Load(ByVal sender As Object, ByVal e As System.EventArgs) Handles Me.Load");
                        sb.AppendLine("            If Not IsPostBack Then");
                        if (_gridViewType == GridViewType.FilterBy)
                        {
                            // The drop-down ID, Ddl plus the foreign-key table name, must equal
                            // the GetGridData parameter emitted later, because the <Control>
                            // attribute binds that parameter from the control with the same ID.
                            sb.AppendLine("                Ddl" + _fkTable.Name + ".DataSource = " + _fkTable.NameFullyQualifiedBusinessObject + ".Select" + _fkTable.Name + MyConstants.WordDropDownListData + "()");
                            sb.AppendLine("                Ddl" + _fkTable.Name + ".DataBind()");
                        }
                        if (_gridViewType == GridViewType.AddEdit)
                        {
                            foreach (Column column in _table.Columns)
                            {
                                // Only foreign-key columns that pass
                                // IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK get a bound
                                // drop-down, and it is named after the column rather than the
                                // referenced table.
                                if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                                {
                                    sb.AppendLine("                Ddl" + column.Name + ".DataSource = " + column.ForeignKeyTable.NameFullyQualifiedBusinessObject + ".Select" + column.ForeignKeyTable.Name + MyConstants.WordDropDownListData + "()");
                                    sb.AppendLine("                Ddl" + column.Name + ".DataBind()");
                                    sb.AppendLine("");
                                }
                            }
                        }
                        sb.AppendLine("            End If");
                        sb.AppendLine("        End Sub");
                        sb.AppendLine("");
                    }
                }
                else if (_gridViewType == GridViewType.Search)
                {
                    // Search pages wire their own paging and sorting. Page_Load reads the
                    // postback's __EVENTARGUMENT and passes it to SetSortImage and SetPaging,
                    // which recognise arguments such as Sort$Name and Page$3.
                    sb.AppendLine("        Private _validationErrors As String = [String].Empty");
                    sb.AppendLine("");
                    sb.AppendLine("        Protected Sub Page_Load(ByVal sender As Object, ByVal e As System.EventArgs) Handles Me.Load");
                    sb.AppendLine("            Dim parameter As String = Request(\"__EVENTARGUMENT\")");
                    sb.AppendLine("");
                    sb.AppendLine("            SetSortImage(parameter)");
                    sb.AppendLine("            SetPaging(parameter)");
                    sb.AppendLine("        End Sub");
                    sb.AppendLine("");
                    sb.AppendLine("        Private Sub SetSortImage(parameter As String)");
                    // An argument of Sort$Name becomes the sort expression Name. The direction is
                    // cleared here and then set by the per-column branches appended next.
                    sb.AppendLine("            If Not [String].IsNullOrEmpty(parameter) AndAlso parameter.Contains(\"Sort$\") Then");
                    sb.AppendLine("                LitSortExpression.Text = parameter.Replace(\"Sort$\", \"\")");
                    sb.AppendLine("                LitSortDirection.Text = [String].Empty");
                    sb.AppendLine("");
                    // The flag and the opening keyword are passed by reference to every
                    // AppendSearchSortDirection call, so each call sees what the previous one
                    // left. This lets the per-column branches form one If chain, closed by the
                    // Else and End If below.
                    bool firtCheck = true;
                    string firstCheckWord = "If";

                    // Primary-key columns come first, then the other columns filtered by
                    // IsPrimaryKey so keys are not visited twice. The same order is reused for the
                    // spacer images.
                    foreach (Column column in _table.PrimaryKeyColumns)
                    {
                        AppendSearchSortDirection(sb, ref firtCheck, ref firstCheckWord, column);
                    }
                    foreach (Column column in _table.Columns)
                    {
                        if (!column.IsPrimaryKey)
                        {
                            AppendSearchSortDirection(sb, ref firtCheck, ref firstCheckWord, column);
                        }
                    }

                    sb.AppendLine("                Else");
                    sb.AppendLine("                    LitSortExpression.Text = [String].Empty");
                    sb.AppendLine("                End If");
                    sb.AppendLine("");
                    sb.AppendLine("                ' set all ImgSort images to spacer.gif");

                    foreach (Column column in _table.PrimaryKeyColumns)
                    {
                        AppendSearchSearchSortImageToSpacer(sb, column);
                    }
                    foreach (Column column in _table.Columns)
                    {
                        if (!column.IsPrimaryKey)
                        {
                            AppendSearchSearchSortImageToSpacer(sb, column);
                        }
                    }

                    sb.AppendLine("            End If");
                    sb.AppendLine("        End Sub");
                    sb.AppendLine("");
                    sb.AppendLine("        Private Sub SetPaging(parameter As String)");
                    // A Page$ argument updates LitCurrentPage only when the remainder parses as an
                    // integer; otherwise the current page stays as it was.
                    sb.AppendLine("            If Not [String].IsNullOrEmpty(parameter) AndAlso parameter.Contains(\"Page$\") Then");
                    sb.AppendLine("                Dim pageNumber As Integer");
                    sb.AppendLine("");
                    sb.AppendLine("                If Integer.TryParse(parameter.Replace(\"Page$\", \"\"), pageNumber) Then");
                    sb.AppendLine("                    LitCurrentPage.Text = pageNumber.ToString()");
                    sb.AppendLine("                End If");
                    sb.AppendLine("            End If");
                    sb.AppendLine("");
                    // The grid is refilled only when the argument is Nothing or differs from the
                    // one stored in ListLastParam. While the cancel-search button is visible, the
                    // search results are reloaded instead of the sorted page and the pager.
                    sb.AppendLine("            If parameter Is Nothing Or parameter <> ListLastParam.Text Then");
                    sb.AppendLine("                If IBtnCancelSearch.Visible Then");
                    sb.AppendLine("                    FillGridViewDataSourceUsingSearch()");
                    sb.AppendLine("                Else");
                    sb.AppendLine("                    FillGridView((LitSortExpression.Text + \" \" + LitSortDirection.Text).Trim())");
                    sb.AppendLine("                    ListLastParam.Text = System.Web.HttpUtility.HtmlEncode(parameter)");
                    sb.AppendLine("");
                    // The generated page count is ceiling division: 25 records at page size 10
                    // give (24 \ 10) + 1 = 3 and 20 records give 2. Zero records give (-1 \ 10) +
                    // 1 = 1, because VB integer division truncates toward zero.
                    sb.AppendLine("                    Dim pageCount As Integer = (" + _table.NameFullyQualifiedBusinessObject + ".GetRecordCount() - 1) \\ GridView1.PageSize + 1");
                    sb.AppendLine("                    BuildPager(pageCount)");
                    sb.AppendLine("                End If");
                    sb.AppendLine("            End If");
                    sb.AppendLine("        End Sub");
                    sb.AppendLine("");
                    sb.AppendLine("        Private Sub BuildPager(pageCount As Integer)");
                    // LitCurrentPage must hold an integer here or Convert.ToInt32 throws;
                    // SetPaging only stores values that parsed as integers.
                    sb.AppendLine("            Dim currentPage As Integer = Convert.ToInt32(LitCurrentPage.Text)");
                    sb.AppendLine("            Dim nearestTen As Integer = Functions.RoundToNearestTens(currentPage)");
                    sb.AppendLine("");
                    sb.AppendLine("            Dim pager As New StringBuilder()");
                    sb.AppendLine("            pager.Append(\"<table><tr>\")");
                    sb.AppendLine("");
                    // The First and previous-block links appear only beyond the first ten pages.
                    // The previous link targets nearestTen - 10, so a window ending at 30 links
                    // back to page 20.
                    sb.AppendLine("            If nearestTen > 10 Then");
                    sb.AppendLine("                Dim previousPage As Integer = nearestTen - 10");
                    // Each link posts back to the grid's control path with a Page$n argument,
                    // which SetPaging then reads from __EVENTARGUMENT.
                    sb.AppendLine("                pager.Append(\"<td><a href='javascript:__doPostBack(&#39;ctl00$MainContent$GridView1&#39;,&#39;Page$1&#39;)' style='color:#333333;'>< First</a></td>\")");
                    sb.AppendLine("                pager.Append(\"<td><a href='javascript:__doPostBack(&#39;ctl00$MainContent$GridView1&#39;,&#39;Page$\" & previousPage & \"&#39;)' style='color:#333333;'>...</a></td>\")");
                    sb.AppendLine("            End If");
                    sb.AppendLine("");
                    // The window runs from nearestTen - 9 to nearestTen, for example 11 to 20. The
                    // current page renders as plain text and the others as links. When the window
                    // passes the last page, the loop stops at pageCount, so 13 pages show 11
                    // through 13.
                    sb.AppendLine("            For i As Integer = (nearestTen - 9) To nearestTen");
                    sb.AppendLine("                If i = currentPage Then");
                    sb.AppendLine("                    pager.Append(\"<td><span style='font-size:12px;'>\" & i & \"</span></td>\")");
                    sb.AppendLine("                Else");
                    sb.AppendLine("                    pager.Append(\"<td><a href='javascript:__doPostBack(&#39;ctl00$MainContent$GridView1&#39;,&#39;Page$\" & i & \"&#39;)' style='color:#333333;'>\" & i & \"</a></td>\")");
                    sb.AppendLine("                End If");
                    sb.AppendLine("");
                    sb.AppendLine("                If nearestTen > pageCount AndAlso i = pageCount Then");
                    sb.AppendLine("                    Exit For");
                    sb.AppendLine("                End If");
                    sb.AppendLine("            Next");
                    sb.AppendLine("");
                    // Next and Last links appear only when pages remain past the window: the next
                    // link goes to nearestTen + 1 and Last goes to pageCount.
                    sb.AppendLine("            If pageCount > nearestTen Then");
                    sb.AppendLine("                Dim nextPage As Integer = nearestTen + 1");
                    sb.AppendLine("                pager.Append(\"<td><a href='javascript:__doPostBack(&#39;ctl00$MainContent$GridView1&#39;,&#39;Page$\" & nextPage & \"&#39;)' style='color:#333333;'>...</a></td>\")");
                    sb.AppendLine("                pager.Append(\"<td><a href='javascript:__doPostBack(&#39;ctl00$MainContent$GridView1&#39;,&#39;Page$\" & pageCount & \"&#39;)' style='color:#333333;'>Last ></a></td>\")");
                    sb.AppendLine("            End If");
                    sb.AppendLine("");
                    sb.AppendLine("            pager.Append(\"</tr></table>\")");
                    sb.AppendLine("            LitPager.Text = pager.ToString()");
                    sb.AppendLine("        End Sub");
                    sb.AppendLine("");
                    sb.AppendLine("        Private Sub FillGridView(sortExpression As String)");
                    // Rows are addressed from zero: page 1 starts at 0 and page 3 with page size
                    // 10 starts at 20, before param applies any server adjustment.
                    sb.AppendLine("            Dim startRowIndex As Integer = (Convert.ToInt32(LitCurrentPage.Text) - 1) * GridView1.PageSize");
                    sb.AppendLine("            GridView1.DataSource = " + _table.NameFullyQualifiedBusinessObject + ".SelectSkipAndTake(GridView1.PageSize, " + param + ", sortExpression)");
                    sb.AppendLine("            GridView1.DataBind()");
                    sb.AppendLine("        End Sub");
                    sb.AppendLine("");
                }
                else if (_gridViewType == GridViewType.Inline)
                {
                    // Inline grids declare the same validation-error field as Search, but get no
                    // Page_Load.
                    sb.AppendLine("        Private _validationErrors As String = [String].Empty");
                    sb.AppendLine("");
                }

                // Every grid type gets this handler; Totals appends extra statements before End
                // Sub.
                sb.AppendLine("        Protected Sub GridView1_RowDataBound(sender As Object, e As System.Web.UI.WebControls.GridViewRowEventArgs)");
                sb.AppendLine("            Functions.GridViewRowDataBound(sender, e, 1)");

                if (_gridViewType == GridViewType.Totals)
                {
                    AppendTotalRowDataBoundVB(sb);
                }

                sb.AppendLine("        End Sub");

                // Search grids get no RowCreated handler. ReadOnly, Totals and FilterBy pass 0 as
                // the third argument, and all other types pass 1.
                if (_gridViewType != GridViewType.Search)
                {
                    sb.AppendLine("");
                    sb.AppendLine("        Protected Sub GridView1_RowCreated(sender As Object, e As System.Web.UI.WebControls.GridViewRowEventArgs)");

                    if (_gridViewType == GridViewType.ReadOnly || _gridViewType == GridViewType.Totals || _gridViewType == GridViewType.FilterBy)
                    {
                        sb.AppendLine("            Functions.GridViewRowCreated(sender, e, 0)");
                    }
                    else
                    {
                        sb.AppendLine("            Functions.GridViewRowCreated(sender, e, 1)");
                    }

                    sb.AppendLine("        End Sub");
                }

                // GetGridData, the model-binding select method, is emitted only for ASP.NET 4.5
                // and never for Search. Outside FilterBy it also requires generating from tables,
                // so any other source gets no GetGridData.
                if (_appType == ApplicationType.ASPNET45 && _gridViewType != GridViewType.Search)
                {
                    sb.AppendLine("");

                    if (_gridViewType == GridViewType.FilterBy)
                    {
                        string wordValue = string.Empty;
                        string wordNullable = string.Empty;

                        // Value-type keys become nullable in the signature and are unwrapped with
                        // .Value when forwarded. "string" is matched case-insensitively, while the
                        // binary, object and XElement names must match exactly, so a Guid key
                        // yields Guid? and Ddl plus the table name plus .Value.
                        if (_fkColumn.SystemType.ToLower() != "string" && _fkColumn.SystemType != "System.Data.Linq.Binary" && _fkColumn.SystemType != "object" && _fkColumn.SystemType != "System.Xml.Linq.XElement")
                        {
                            wordNullable = "?";
                            wordValue = ".Value";
                        }

                        // The <Control> attribute fills the first parameter from the drop-down
                        // whose ID equals the parameter name. That is why the parameter is named
                        // Ddl plus the foreign-key table name, like the control bound in
                        // Page_Load.
                        sb.AppendLine("        Public Function GetGridData(<Control> Ddl" + _fkTable.Name + " As " + _fkColumn.SystemType + wordNullable + ", maximumRows As Integer, startRowIndex As Integer, <Out()> ByRef totalRowCount As integer, sortByExpression As String) As List(Of " + _table.Name + ")");
                        sb.AppendLine("            Return " + _table.NameFullyQualifiedBusinessObject + ".SelectSkipAndTakeBy" + _fkColumn.Name + "(maximumRows, " + param + ", totalRowCount, sortByExpression, Ddl" + _fkTable.Name + wordValue + ")");
                        sb.AppendLine("        End Function");
                    }
                    else if (_generateFrom == DatabaseObjectToGenerateFrom.Tables)
                    {
                        sb.AppendLine("        Public Function GetGridData(maximumRows As Integer, startRowIndex As Integer, <Out()> ByRef totalRowCount As Integer, sortByExpression As String) As List(Of " + _table.Name + ")");

                        if (_gridViewType == GridViewType.Totals)
                        {
                            // Totals keeps the page's rows in a local list so it can show
                            // totalRowCount, formatted by n0 with thousands separators. It then
                            // adds each decimal or money column into its _total field before
                            // returning the same list.
                            sb.AppendLine("            Dim " + _table.VariableObjCollectionName + " As List(Of " + _table.Name + ") = " + _table.Name + ".SelectSkipAndTake(maximumRows, " + param + ", totalRowCount, sortByExpression)");
                            sb.AppendLine("            LblNumberOfRecords.Text = totalRowCount.ToString(\"n0\")");
                            sb.AppendLine("");
                            sb.AppendLine("            For Each " + _table.VariableObjName + " As " + _table.Name + " In " + _table.VariableObjCollectionName);
                            foreach (Column column in _table.Columns)
                            {
                                if (column.SQLDataType == SQLType.decimalnumber || column.SQLDataType == SQLType.money || column.SQLDataType == SQLType.smallmoney)
                                {
                                    // Nullable columns are added only when HasValue is true, so
                                    // null cells leave the total unchanged instead of throwing on
                                    // .Value.
                                    if (column.IsNullable)
                                    {
                                        sb.AppendLine("                If " + _table.VariableObjName + "." + column.Name + ".HasValue Then");
                                        sb.AppendLine("                    _total" + column.Name + " += " + _table.VariableObjName + "." + column.Name + ".Value");
                                        sb.AppendLine("                End If ");
                                        sb.AppendLine("");
                                    }
                                    else
                                    {
                                        sb.AppendLine("                _total" + column.Name + " += " + _table.VariableObjName + "." + column.Name);
                                    }
                                }
                            }
                            sb.AppendLine("            Next");
                            sb.AppendLine(" ");

                            sb.AppendLine("            Return " + _table.VariableObjCollectionName);
                        }
                        else
                        {
                            sb.AppendLine("            Return " + _table.NameFullyQualifiedBusinessObject + ".SelectSkipAndTake(maximumRows, " + param + ", totalRowCount, sortByExpression)");
                        }

                        sb.AppendLine("        End Function");
                    }

                    // These two blocks sit inside the ASPNET45 branch, so inline and add/edit
                    // grids get their row-updating and drop-down binding members only for that
                    // application type.
                    if (_gridViewType == GridViewType.Inline)
                    {
                        AppendGridViewRowUpdatedEventVB(sb);
                    }

                    if (_gridViewType == GridViewType.AddEdit || _gridViewType == GridViewType.Inline)
                    {
                        AppendDropDownListDataModelBindingVB(sb);
                    }
                }

                // Redirect, AddEdit and Inline grids share the ObjectDataSource deleted handler
                // for every application type.
                if (_gridViewType == GridViewType.Redirect || _gridViewType == GridViewType.AddEdit || _gridViewType == GridViewType.Inline)
                {
                    AppendObjectDataSourceDeletedEventVB(sb);
                }

                if (_gridViewType == GridViewType.AddEdit)
                {
                    AppendAddEditOperationsVB(sb);
                }

                if (_gridViewType == GridViewType.MoreInfoOnly)
                {
                    AppendMoreInfoOperationsVB(sb);
                }

                // Totals under ASP.NET 4.5 accumulates its sums inside GetGridData, so the
                // separate totals operations are appended only for other application types.
                if (_gridViewType == GridViewType.Totals && _appType != ApplicationType.ASPNET45)
                {
                    AppendTotalsOperations(sb);
                }

                // The Inline helpers are appended in this fixed order, which sets their order in
                // the generated class.
                if (_gridViewType == GridViewType.Inline)
                {
                    AppendUpdateItemMethodVB(sb);
                    AppendAddNewRecordButtonEventsVB(sb);
                    AppendCheckImageButtonClickEventVB(sb);
                    AppendAddNewRecordPrivateMethodsVB(sb);
                }

                // Search uses the drop-down model-binding helper that AddEdit and Inline also use,
                // but unlike them it gets the helper for every application type.
                if (_gridViewType == GridViewType.Search)
                {
                    AppendGridViewSortingEventVB(sb);
                    AppendGridViewRowDeletingEventVB(sb);
                    AppendSearchButtonEventsVB(sb);
                    AppendSearchPrivateMethodsVB(sb);
                    AppendDropDownListDataModelBindingVB(sb);
                }

                // These lines close the Namespace and Partial Public Class opened earlier, so
                // every branch above must emit balanced blocks for the output to compile.
                sb.AppendLine("    End Class");
                sb.AppendLine("End Namespace");

                // The full text is written in one call; the using block then flushes and closes
                // the file.
                outfile.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Under ASP.NET 4.5 nothing is appended, so the page gets no delete-confirmation script.
        /// </summary>
        private void AppendJavaScriptForAdminOnly(System.Text.StringBuilder sb)
        {
            if (_appType != ApplicationType.ASPNET45)
            {
                sb.AppendLine("    <script type=\"text/javascript\">");
                sb.AppendLine("        $(function () {");
                sb.AppendLine("            InitializeDeleteConfirmation();");
                sb.AppendLine("        });");
                sb.AppendLine("    </script>");
            }
        }

        /// <summary>
        /// Emits the add/edit page script: globals for the dialog title and the page-method URL,
        /// start-up initialisers, and two functions that clear and fill the form controls column by
        /// column.
        /// </summary>
        private void AppendJavaScriptForAddEdit(System.Text.StringBuilder sb)
        {
            bool foundDate = false;
            // The default URL is the table's web page plus a Get method. It is replaced by the
            // prefixed add/edit form name when _isOrganizeGeneratedWebForms is false.
            string urlEtMethod = _table.Name + MyConstants.WordWeb + MyConstants.WordDotAspx + "/Get" + _table.Name;

            // The DateTime scan runs only when jQuery validation is off, and it stops at the first
            // match.
            if (!_isUseJQueryValidation)
            {
                foreach (Column column in _table.Columns)
                {
                    if (column.SystemTypeNative == "DateTime")
                    {
                        foundDate = true;
                        break;
                    }
                }
            }

            if (_isOrganizeGeneratedWebForms == false)
            {
                urlEtMethod = _organizeWebForm.PrefixForCheckedWebFormGridViewAddEdit + _table.Name + MyConstants.WordDotAspx + "/Get" + _table.Name;
            }

            sb.AppendLine("    <script type=\"text/javascript\">");
            sb.AppendLine("        var addEditTitle = \"" + Functions.GetNameWithSpaces(_table.Name) + "\";");
            sb.AppendLine("        var urlAndMethod = \"" + urlEtMethod + "\";");
            sb.AppendLine("");
            sb.AppendLine("        $(function () {");

            // Using Datepicker
            if (((!_isUseJQueryValidation) && foundDate) || _isUseJQueryValidation)
            {
                // The condition reduces to "validation is on or a DateTime column was found".
                // Either way, the loop emits one InitializeDatePicker per DateTime column, matched
                // by an element ID ending in the control ID.
                foreach (Column column in _table.Columns)
                {
                    if (column.SystemTypeNative == "DateTime")
                    {
                        // For Datepicker
                        sb.AppendLine("            InitializeDatePicker(\"input[id$=" + column.WebControlID + "]\");");
                    }
                }
            }

            // Delete confirmation for Admin only
            if (_appType != ApplicationType.ASPNET45)
            {
                sb.AppendLine("            InitializeDeleteConfirmation();");
            }

            // The add/edit and tooltip initialisers run for every application type; validation
            // setup runs only when jQuery validation is on.
            sb.AppendLine("            InitializeAddEditRecord();");
            sb.AppendLine("            InitializeToolTip();");

            if (_isUseJQueryValidation)
            {
                sb.AppendLine("            InitializeValidation();");
            }

            sb.AppendLine("        });");
            sb.AppendLine("");
            // clearFields resets the form for a new record. Key controls are re-enabled, undoing
            // the disabling done in assignRetrievedItems, and values are emptied or unchecked.
            sb.AppendLine("        function clearFields() {");

            // A primary key that is not a foreign key is re-enabled through its Txt control. The
            // non-foreign-key branch below then also clears it, unless it is an identity,
            // computed, new-ID or get-date column.
            foreach (Column column in _table.Columns)
            {
                if (column.IsPrimaryKey)
                {
                    if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                    {
                        sb.AppendLine("\t        $(\"#<%=" + column.WebControlID + ".ClientID %>\").attr('disabled', false);");
                    }
                    else
                    {
                        // Textbox
                        sb.AppendLine("\t        $(\"#<%=Txt" + column.Name + ".ClientID %>\").attr('disabled', false);");
                    }
                }

                if (column.IsForeignKey)
                {
                    if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                    {
                        sb.AppendLine("            $(\"#<%=" + column.WebControlID + ".ClientID %>\").val('');");
                    }
                    else
                    {
                        // Textbox
                        sb.AppendLine("            $(\"#<%=Txt" + column.Name + ".ClientID %>\").val('');");
                    }
                }
                else
                {
                    if (column.SQLDataType == SQLType.bit && !column.IsComputed)
                    {
                        sb.AppendLine("            $(\"#<%=" + column.WebControlID + ".ClientID %>\").attr('checked', false);");
                    }
                    else
                    {
                        // Identity, computed, new-ID and get-date columns are skipped, so clearing
                        // leaves their controls as they are.
                        if (!column.IsIdentity && !column.IsComputed && !column.IsUniqueIdWithNewId && !column.IsDateWithGetDate)
                        {
                            sb.AppendLine("            $(\"#<%=" + column.WebControlID + ".ClientID %>\").val('');");
                        }
                    }
                }
            }

            sb.AppendLine("        }");
            sb.AppendLine("");
            // assignRetrievedItems copies a fetched record, msg.d, into the controls. Each key
            // value also goes to its Hfld hidden field, and the key control is disabled while that
            // record is loaded.
            sb.AppendLine("        function assignRetrievedItems(msg) {");

            foreach (Column column in _table.Columns)
            {
                if (column.IsPrimaryKey)
                {
                    sb.AppendLine("\t        $(\"#<%=Hfld" + column.Name + ".ClientID %>\").val(msg.d." + column.Name + ");");

                    if (column.IsForeignKey)
                    {
                        if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                        {
                            sb.AppendLine("\t        $(\"#<%=" + column.WebControlID + ".ClientID %>\").attr('disabled', true);");
                        }
                        else
                        {
                            // Textbox
                            sb.AppendLine("\t        $(\"#<%=Txt" + column.Name + ".ClientID %>\").attr('disabled', true);");
                        }
                    }
                    else
                    {
                        sb.AppendLine("\t        $(\"#<%=" + column.WebControlID + ".ClientID %>\").attr('disabled', true);");
                    }
                }

                // Foreign-key DateTime values go through ConvertToDate. Other foreign keys go
                // through ConvertNullToString into either the drop-down or the Txt textbox.
                if (column.IsForeignKey && column.SystemTypeNative.ToLower() == "datetime")
                {
                    sb.AppendLine("            $(\"#<%=" + column.WebControlID + ".ClientID %>\").val(ConvertToDate(msg.d." + column.Name + "));");
                }
                else if (column.IsForeignKey)
                {
                    if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                    {
                        sb.AppendLine("            $(\"#<%=" + column.WebControlID + ".ClientID %>\").val(ConvertNullToString(msg.d." + column.Name + "));");
                    }
                    else
                    {
                        // Textbox
                        sb.AppendLine("            $(\"#<%=Txt" + column.Name + ".ClientID %>\").val(ConvertNullToString(msg.d." + column.Name + "));");
                    }
                }
                else
                {
                    if (column.IsDateOrTimeField && !column.IsComputed && !column.IsDateWithGetDate)
                    {
                        sb.AppendLine("            $(\"#<%=" + column.WebControlID + ".ClientID %>\").val(ConvertToDate(msg.d." + column.Name + "));");
                    }
                    else if (column.SQLDataType == SQLType.bit && !column.IsComputed)
                    {
                        sb.AppendLine("            $(\"#<%=" + column.WebControlID + ".ClientID %>\").attr('checked', ConvertNullToFalse(msg.d." + column.Name + "));");
                    }
                    else
                    {
                        // An identity primary key is displayed, but identity columns that are not
                        // keys get no assignment at all. Non-identity columns skip computed,
                        // new-ID and get-date values.
                        if (column.IsIdentity && column.IsPrimaryKey)
                        {
                            sb.AppendLine("            $(\"#<%=" + column.WebControlID + ".ClientID %>\").val(ConvertNullToString(msg.d." + column.Name + "));");
                        }
                        else if (!column.IsIdentity)
                        {
                            if (!column.IsComputed && !column.IsUniqueIdWithNewId && !column.IsDateWithGetDate)
                            {
                                sb.AppendLine("            $(\"#<%=" + column.WebControlID + ".ClientID %>\").val(ConvertNullToString(msg.d." + column.Name + "));");
                            }
                        }
                    }
                }
            }

            sb.AppendLine("        }");

            sb.AppendLine("    </script>");
        }

        /// <summary>
        /// Uses the same URL scheme as the add/edit script, but is read-only: it fills controls
        /// from msg.d and lets the inpClose button hide the details panel.
        /// </summary>
        private void AppendJavaScriptForMoreInfo(System.Text.StringBuilder sb)
        {
            string urlEtMethod = _table.Name + MyConstants.WordWeb + MyConstants.WordDotAspx + "/Get" + _table.Name;

            if (!_isOrganizeGeneratedWebForms)
            {
                urlEtMethod = _organizeWebForm.PrefixForCheckedWebFormGridViewMoreInfo + _table.Name + MyConstants.WordDotAspx + "/Get" + _table.Name;
            }

            sb.AppendLine("    <script type=\"text/javascript\">");
            sb.AppendLine("        var urlAndMethod = \"" + urlEtMethod + "\";");
            sb.AppendLine("");
            sb.AppendLine("        $(function () {");
            sb.AppendLine("            InitializeToolTip();");
            sb.AppendLine("");
            // Close runs a jQuery UI blind effect lasting 300 ms, and returning false stops the
            // button's default action.
            sb.AppendLine("            $(\"#inpClose\").click(function () {");
            sb.AppendLine("                var options = {};");
            sb.AppendLine("                $(\"#divMoreInfo\").hide('blind', options, 300);");
            sb.AppendLine("                return false;");
            sb.AppendLine("            });");
            sb.AppendLine("        });");
            sb.AppendLine("");
            sb.AppendLine("        function assignRetrievedItems(msg) {");

            foreach (Column column in _table.Columns)
            {
                if (column.IsForeignKey)
                {
                    // Foreign-key control IDs come from Functions.GetWebControlID rather than
                    // column.WebControlID. The date and non-date branches differ only in the
                    // conversion function they call.
                    if (column.SystemTypeNative.ToLower() == "datetime")
                    {
                        string webControlID = Functions.GetWebControlID(_table, column, _selectedTables, true);
                        sb.AppendLine("            $(\"#<%=" + webControlID + ".ClientID %>\").val(ConvertToDate(msg.d." + column.Name + "));");
                    }
                    else
                    {
                        string webControlID = Functions.GetWebControlID(_table, column, _selectedTables, true);
                        sb.AppendLine("            $(\"#<%=" + webControlID + ".ClientID %>\").val(ConvertNullToString(msg.d." + column.Name + "));");
                    }
                }
                else
                {
                    // For Datetime only
                    if (column.SystemTypeNative.ToLower() == "datetime")
                    {
                        // Non-key DateTime columns are addressed by Txt plus the column name,
                        // while bit and other columns use WebControlID.
                        sb.AppendLine("            $(\"#<%=Txt" + column.Name + ".ClientID %>\").val(ConvertToDate(msg.d." + column.Name + "));");
                    }
                    else if (column.SQLDataType == SQLType.bit)
                    {
                        sb.AppendLine("            $(\"#<%=" + column.WebControlID + ".ClientID %>\").attr('checked', ConvertNullToFalse(msg.d." + column.Name + "));");
                    }
                    else
                    {
                        sb.AppendLine("            $(\"#<%=" + column.WebControlID + ".ClientID %>\").val(ConvertNullToString(msg.d." + column.Name + "));");
                    }
                }
            }

            sb.AppendLine("        }");

            sb.AppendLine("    </script>");
        }

        /// <summary>
        /// Emits the same tooltip-only script as AppendJavaScriptForTotalsAndFilterBy.
        /// </summary>
        private void AppendJavaScriptForReadOnly(System.Text.StringBuilder sb)
        {
            sb.AppendLine("    <script type=\"text/javascript\">");
            sb.AppendLine("        $(function () {");
            sb.AppendLine("            InitializeToolTip();");
            sb.AppendLine("        });");
            sb.AppendLine("    </script>");
        }

        /// <summary>
        /// Emits the same tooltip-only script as AppendJavaScriptForReadOnly.
        /// </summary>
        private void AppendJavaScriptForTotalsAndFilterBy(System.Text.StringBuilder sb)
        {
            sb.AppendLine("    <script type=\"text/javascript\">");
            sb.AppendLine("        $(function () {");
            sb.AppendLine("            InitializeToolTip();");
            sb.AppendLine("        });");
            sb.AppendLine("    </script>");
        }

        /// <summary>
        /// Emits the details panel, hidden at first. Each column gets one row with its label, an
        /// empty spacer cell and its read-only control. The panel ends with the inpClose button,
        /// which the handler from AppendJavaScriptForMoreInfo uses to hide the panel again.
        /// </summary>
        private void AppendMoreInfoOnRecord(System.Text.StringBuilder sb)
        {
            sb.AppendLine("    <div id=\"divMoreInfo\" class=\"ui-widget-content\" style=\"display: none; width: 600px; padding: 0px 10px 20px 10px;\">");
            sb.AppendLine("        <h3 id=\"h3MoreInfo\" class=\"ui-widget-header\">" + _table.Name + " Details</h3>");
            sb.AppendLine("        <table>");
            foreach (Column column in _table.Columns)
            {
                sb.AppendLine("\t        <tr>");
                sb.AppendLine("\t\t        <td>" + column.NameWithSpaces + ":</td>");
                sb.AppendLine("                <td></td>");
                sb.AppendLine("\t\t        <td>" + column.WebControlReadOnly + "</td>");
                sb.AppendLine("\t        </tr>");
            }
            sb.AppendLine("\t        <tr>");
            sb.AppendLine("\t\t        <td colspan=\"2\"></td>");
            sb.AppendLine("\t\t        <td><input id=\"inpClose\" type=\"button\" value=\"Close\" /></td>");
            sb.AppendLine("\t        </tr>");
            sb.AppendLine("        </table> ");
            sb.AppendLine("    </div>");
            sb.AppendLine("    <br />");
        }
    }
}
