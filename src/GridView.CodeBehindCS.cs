/*
 * Builds the C# code-behind source for a generated ASP.NET Web Forms page that hosts a GridView
 * named GridView1, and writes it to disk. The grid variant in _gridViewType, the target framework
 * in _appType and the database version flag pick which using directives, event handlers and data
 * methods are emitted. Most of the text is appended here, and the longer variant-specific blocks
 * are delegated to Append* helpers that write into the same StringBuilder. The output is an
 * ordered sequence of usings, the class header, variant fields and Page_Load, row event handlers,
 * data-access methods, variant operations and the closing braces, so any added block must go
 * between the header and the final two braces.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace AspxFormsGen5
{
    internal partial class GridView
    {
        #region GenerateCode

        private void GenerateCodeCS()
        {
            // The target path is the stored base name plus extension, and the StreamWriter below
            // creates or overwrites that file.
            string pathAndFilename = _fileName + _fileExtension;
            string fileNameOnly = _fileNameOnly;
            // This text is put as the row-index argument into every emitted SelectSkipAndTake
            // call. When the database is not SQL Server 2012 or later, the generated call receives
            // startRowIndex + 1 instead of the raw index.
            string slashIndex = "startRowIndex";
            if (!_isSqlVersion2012OrHigher)
                slashIndex = "startRowIndex + 1";
            
            // All text is collected in the StringBuilder and written once at the end. If a helper
            // throws before that, the using block still disposes the writer, which leaves a
            // created but empty file.
            using (StreamWriter sw = new StreamWriter(pathAndFilename))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("using System;");
                // Each variant gets only the usings its emitted code needs, and every generated
                // file gets System. FilterBy and ReadOnly import the BusinessObject namespace only
                // under ASP.NET 4.5, where model-binding methods refer to entity types.
                if (_gridViewType == GridViewType.Redirect || _gridViewType == GridViewType.AddEdit || _gridViewType == GridViewType.MoreInfoOnly)
                {
                    sb.AppendLine("using System.Web.UI;");
                    sb.AppendLine("using " + _nameSpace + ".BusinessObject;");
                    sb.AppendLine("using System.Web.Services;");
                }
                else if (_gridViewType == GridViewType.Totals)
                {
                    // The Totals data method further down names the entity type without a
                    // namespace, so it compiles only because of this using.
                    sb.AppendLine("using " + _nameSpace + ".BusinessObject;");
                    sb.AppendLine("using System.Web.UI.WebControls;");
                }
                else if (_gridViewType == GridViewType.FilterBy)
                {
                    if (_appType == ApplicationType.ASPNET45)
                    {
                        sb.AppendLine("using System.Web.ModelBinding;");
                        sb.AppendLine("using " + _nameSpace + ".BusinessObject;");
                    }
                }
                else if (_gridViewType == GridViewType.ReadOnly)
                {
                    if (_appType == ApplicationType.ASPNET45)
                        sb.AppendLine("using " + _nameSpace + ".BusinessObject;");
                }
                else if (_gridViewType == GridViewType.Inline)
                {
                    sb.AppendLine("using System.Collections.Generic;");
                    sb.AppendLine("using System.ComponentModel.DataAnnotations;");
                    sb.AppendLine("using System.Text;");
                    sb.AppendLine("using System.Web.UI.WebControls;");
                    sb.AppendLine("using " + _nameSpace + ".BusinessObject;");
                }
                else if (_gridViewType == GridViewType.Search)
                {
                    sb.AppendLine("using System.Text;");
                    sb.AppendLine("using System.Web.UI;");
                    sb.AppendLine("using System.Web.UI.WebControls;");
                    sb.AppendLine("using " + _nameSpace + ".BusinessObject;");
                }
                sb.AppendLine("");

                //namespace
                sb.AppendLine("namespace " + _nameSpace);
                sb.AppendLine("{");
                // The generated class is partial and named after the page file, so it pairs with
                // the designer part that declares the page controls.
                sb.AppendLine("    public partial class " + fileNameOnly + " : System.Web.UI.Page");
                sb.AppendLine("    {");
                if (_gridViewType == GridViewType.Totals)
                {
                    // Totals declares its running-total fields at class level before any method is
                    // emitted.
                    AppendTotalVariables(sb);
                }
                else if (_gridViewType == GridViewType.FilterBy || _gridViewType == GridViewType.AddEdit)
                {
                    // Dropdowns are bound in Page_Load only for ASP.NET 4.5 FilterBy and AddEdit
                    // pages. The IsPostBack guard binds them on first load only, which keeps the
                    // user's selection across postbacks.
                    if (_appType == ApplicationType.ASPNET45)
                    {
                        sb.AppendLine("");
                        sb.AppendLine("        protected void Page_Load(object sender, EventArgs e)");
                        sb.AppendLine("        {");
                        sb.AppendLine("            if (!IsPostBack)");
                        sb.AppendLine("            {");
                        if (_gridViewType == GridViewType.FilterBy)
                        {
                            sb.AppendLine("                Ddl" + _fkTable.Name + ".DataSource = " + _fkTable.NameFullyQualifiedBusinessObject + ".Select" + _fkTable.Name + MyConstants.WordDropDownListData + "();");
                            sb.AppendLine("                Ddl" + _fkTable.Name + ".DataBind();");
                        }

                        if (_gridViewType == GridViewType.AddEdit)
                        {
                            // AddEdit binds one dropdown per foreign-key column that passes the
                            // predicate. The control ID is Ddl plus the column name, and its data
                            // comes from the foreign table's DropDownListData select.
                            foreach (Column column in _table.Columns.Where(col => col.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK))
                            {
                                sb.AppendLine("                Ddl" + column.Name + ".DataSource = " + column.ForeignKeyTable.NameFullyQualifiedBusinessObject + ".Select" + column.ForeignKeyTable.Name + MyConstants.WordDropDownListData + "();");
                                sb.AppendLine("                Ddl" + column.Name + ".DataBind();");
                                sb.AppendLine("");
                            }
                        }
                        sb.AppendLine("            }");
                        sb.AppendLine("        }");
                        sb.AppendLine("");
                    }
                }
                else if (_gridViewType == GridViewType.Search)
                {
                    // Search pages handle sorting and paging themselves, reading the postback
                    // argument and rebuilding the grid and pager by hand.
                    sb.AppendLine("        private string _validationErrors = String.Empty;");
                    sb.AppendLine("");
                    sb.AppendLine("        protected void Page_Load(object sender, EventArgs e)");
                    sb.AppendLine("        {");
                    sb.AppendLine("            string parameter = Request[\"__EVENTARGUMENT\"];");
                    sb.AppendLine("");
                    // Sorting runs before paging, so FillGridView in SetPaging reads the sort
                    // expression and direction that SetSortImage has just set.
                    sb.AppendLine("            SetSortImage(parameter);");
                    sb.AppendLine("            SetPaging(parameter);");
                    sb.AppendLine("        }");
                    sb.AppendLine("");
                    sb.AppendLine("        private void SetSortImage(string parameter)");
                    sb.AppendLine("        {");
                    sb.AppendLine("            if (!String.IsNullOrEmpty(parameter) && parameter.Contains(\"Sort$\"))");
                    sb.AppendLine("            {");
                    // A sort postback argument looks like Sort$ColumnName, and stripping the
                    // prefix leaves the column name as the new sort expression.
                    sb.AppendLine("                LitSortExpression.Text = parameter.Replace(\"Sort$\", \"\");");
                    sb.AppendLine("                LitSortDirection.Text = String.Empty;");
                    sb.AppendLine("");

                    // Both loops pass isFirst and ifTxt by reference, so any change the helper
                    // makes for one column carries on to the next, including from the primary-key
                    // loop into the non-key loop.
                    bool isFirst = true;
                    string ifTxt = "if";
                    foreach (Column column in _table.PrimaryKeyColumns)
                    {
                        AppendSearchSortDirection(sb, ref isFirst, ref ifTxt, column);
                    }

                    // Primary-key columns are emitted first and then every other column, so each
                    // column is handled exactly once.
                    foreach (Column column in _table.Columns.Where(col => !col.IsPrimaryKey))
                    {
                        AppendSearchSortDirection(sb, ref isFirst, ref ifTxt, column);
                    }

                    sb.AppendLine("");

                    sb.AppendLine("                // set all ImgSort images to spacer.gif");
                    // The same primary-key-then-other order is used to emit the reset of every
                    // column's sort image.
                    foreach (Column column in _table.PrimaryKeyColumns)
                    {
                        AppendSearchSearchSortImageToSpacer(sb, column);
                    }

                    foreach (Column column in _table.Columns.Where(col => !col.IsPrimaryKey))
                    {
                        AppendSearchSearchSortImageToSpacer(sb, column);
                    }

                    sb.AppendLine("            }");
                    sb.AppendLine("        }");
                    sb.AppendLine("");
                    sb.AppendLine("        private void SetPaging(string parameter)");
                    sb.AppendLine("        {");
                    // A paging argument looks like Page$N, for example Page$3, which stores 3 as
                    // the current page.
                    sb.AppendLine("            if (!String.IsNullOrEmpty(parameter) && parameter.Contains(\"Page$\"))");
                    sb.AppendLine("                LitCurrentPage.Text = parameter.Replace(\"Page$\", \"\");");
                    sb.AppendLine("");
                    // The emitted code rebuilds the grid only when the argument differs from the
                    // last one it handled. The search path takes over while the cancel-search
                    // button is visible.
                    sb.AppendLine("            if (parameter != ListLastParam.Text)");
                    sb.AppendLine("            {");
                    sb.AppendLine("                if (IBtnCancelSearch.Visible)");
                    sb.AppendLine("                {");
                    sb.AppendLine("                    FillGridViewDataSourceUsingSearch();");
                    sb.AppendLine("                }");
                    sb.AppendLine("                else");
                    sb.AppendLine("                {");
                    sb.AppendLine("                    FillGridView((LitSortExpression.Text + \" \" + LitSortDirection.Text).Trim());");
                    sb.AppendLine("                    ListLastParam.Text = parameter;");
                    sb.AppendLine("");
                    // The page count is a ceiling division. For example, 45 records with PageSize
                    // 10 give 44 / 10 + 1 = 5 pages, and 0 records give -1 / 10 + 1 = 1, because
                    // C# integer division truncates toward zero.
                    sb.AppendLine("                    int pageCount = (" + _table.NameFullyQualifiedBusinessObject + ".GetRecordCount() - 1) / GridView1.PageSize + 1;");
                    sb.AppendLine("                    BuildPager(pageCount);");
                    sb.AppendLine("                }");
                    sb.AppendLine("            }");
                    sb.AppendLine("        }");
                    sb.AppendLine("");
                    sb.AppendLine("        private void BuildPager(int pageCount)");
                    sb.AppendLine("        {");
                    sb.AppendLine("            int currentPage = Convert.ToInt32(LitCurrentPage.Text);");
                    // The pager shows a block of ten page numbers ending at nearestTen. For
                    // example, if nearestTen is 20, it shows pages 11 to 20.
                    sb.AppendLine("            int nearestTen = Functions.RoundToNearestTens(currentPage);");
                    sb.AppendLine("");
                    sb.AppendLine("            StringBuilder pager = new StringBuilder();");
                    sb.AppendLine("            pager.Append(\"<table><tr>\");");
                    sb.AppendLine("");
                    // First and previous-block links appear only past the first block. From a
                    // block ending at 20, the ellipsis posts back Page$10.
                    sb.AppendLine("            if (nearestTen > 10)");
                    sb.AppendLine("            {");
                    sb.AppendLine("                int previousPage = nearestTen - 10;");
                    // Every emitted link posts back to the fixed client ID
                    // ctl00$MainContent$GridView1. The paging handler therefore sees these
                    // arguments only when the grid renders under that naming path.
                    sb.AppendLine("                pager.Append(\"<td><a href='javascript:__doPostBack(&#39;ctl00$MainContent$GridView1&#39;,&#39;Page$1&#39;)' style='color:#333333;'>< First</a></td>\");");
                    sb.AppendLine("                pager.Append(\"<td><a href='javascript:__doPostBack(&#39;ctl00$MainContent$GridView1&#39;,&#39;Page$\" + previousPage + \"&#39;)' style='color:#333333;'>...</a></td>\");");
                    sb.AppendLine("            }");
                    sb.AppendLine("");
                    sb.AppendLine("            for (int i = (nearestTen - 9); i <= nearestTen; i++)");
                    sb.AppendLine("            {");
                    sb.AppendLine("                if (i == currentPage)");
                    sb.AppendLine("                    pager.Append(\"<td><span style='font-size:12px;'>\" + i + \"</span></td>\");");
                    sb.AppendLine("                else");
                    sb.AppendLine("                    pager.Append(\"<td><a href='javascript:__doPostBack(&#39;ctl00$MainContent$GridView1&#39;,&#39;Page$\" + i + \"&#39;)' style='color:#333333;'>\" + i + \"</a></td>\");");
                    sb.AppendLine("");
                    // The loop stops at the last real page. For example, with pageCount 14 and
                    // nearestTen 20, it shows pages 11 to 14.
                    sb.AppendLine("                if (nearestTen > pageCount && i == pageCount)");
                    sb.AppendLine("                    break;");
                    sb.AppendLine("            }");
                    sb.AppendLine("");
                    // Next-block and Last links appear only when pages remain after this block.
                    // For example, with nearestTen 20 and pageCount 35, they post Page$21 and
                    // Page$35.
                    sb.AppendLine("            if (pageCount > nearestTen)");
                    sb.AppendLine("            {");
                    sb.AppendLine("                int nextPage = nearestTen + 1;");
                    sb.AppendLine("                pager.Append(\"<td><a href='javascript:__doPostBack(&#39;ctl00$MainContent$GridView1&#39;,&#39;Page$\" + nextPage + \"&#39;)' style='color:#333333;'>...</a></td>\");");
                    sb.AppendLine("                pager.Append(\"<td><a href='javascript:__doPostBack(&#39;ctl00$MainContent$GridView1&#39;,&#39;Page$\" + pageCount + \"&#39;)' style='color:#333333;'>Last ></a></td>\");");
                    sb.AppendLine("            }");
                    sb.AppendLine("");
                    sb.AppendLine("            pager.Append(\"</tr></table>\");");
                    sb.AppendLine("            LitPager.Text = pager.ToString();");
                    sb.AppendLine("        }");
                    sb.AppendLine("");
                    sb.AppendLine("        private void FillGridView(string sortExpression)");
                    sb.AppendLine("        {");
                    // The current page is turned into a zero-based row offset. For example, page 3
                    // with PageSize 10 gives 20, which becomes 21 in the emitted call for pre-2012
                    // databases.
                    sb.AppendLine("            int startRowIndex = (Convert.ToInt32(LitCurrentPage.Text) - 1) * GridView1.PageSize;");
                    sb.AppendLine("            GridView1.DataSource = " + _table.NameFullyQualifiedBusinessObject + ".SelectSkipAndTake(GridView1.PageSize, " + slashIndex + ", sortExpression);");
                    sb.AppendLine("            GridView1.DataBind();");
                    sb.AppendLine("        }");
                    sb.AppendLine("");
                }
                else if (_gridViewType == GridViewType.Inline)
                {
                    // Inline pages also need this field for collecting validation messages.
                    sb.AppendLine("        private string _validationErrors = String.Empty;");
                    sb.AppendLine("");
                }
                // Every variant gets a RowDataBound handler that calls the shared helper with 1.
                // Totals then appends its footer logic inside the same handler.
                sb.AppendLine("        protected void GridView1_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)");
                sb.AppendLine("        {");
                sb.AppendLine("            Functions.GridViewRowDataBound(sender, e, 1);");

                if (_gridViewType == GridViewType.Totals)
                {
                    AppendTotalRowDataBound(sb);
                }

                sb.AppendLine("        }");

                // Search pages get no RowCreated handler. ReadOnly, Totals and FilterBy pass 0 to
                // the shared helper, and every other variant passes 1.
                if (_gridViewType != GridViewType.Search)
                {
                    sb.AppendLine("");
                    sb.AppendLine("        protected void GridView1_RowCreated(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)");
                    sb.AppendLine("        {");
                    if (_gridViewType == GridViewType.ReadOnly || _gridViewType == GridViewType.Totals || _gridViewType == GridViewType.FilterBy)
                    {
                        sb.AppendLine("            Functions.GridViewRowCreated(sender, e, 0);");
                    }
                    else
                    {
                        sb.AppendLine("            Functions.GridViewRowCreated(sender, e, 1);");
                    }
                    sb.AppendLine("        }");
                }

                // ASP.NET 4.5 pages other than Search get a model-binding select method,
                // GetGridData. ObjectDataSource-based pages do not.
                if (_appType == ApplicationType.ASPNET45 && _gridViewType != GridViewType.Search)
                {
                    sb.AppendLine("");
                    if (_gridViewType == GridViewType.FilterBy)
                    {
                        string FKSettingsAppendage = String.Empty;
                        string FKSettingsQuestionMark = String.Empty;
                        // Value-type foreign keys become nullable in the emitted parameter, so an
                        // empty dropdown selection can bind. For example, int yields "int? DdlX",
                        // and the call then passes DdlX.Value. String (compared
                        // case-insensitively), binary, object and XElement keys are left as they
                        // are.
                        if (_fkColumn.SystemType.ToLower() != "string" && _fkColumn.SystemType != "System.Data.Linq.Binary" && _fkColumn.SystemType != "object" && _fkColumn.SystemType != "System.Xml.Linq.XElement")
                        {
                            FKSettingsQuestionMark = "?";
                            FKSettingsAppendage = ".Value";
                        }
                        // The [Control] attribute has no control ID here, so model binding matches
                        // the parameter name. That name is Ddl plus the foreign table name, which
                        // is the same ID bound in Page_Load above.
                        sb.AppendLine("        public List<" + _table.Name + "> GetGridData([Control]" + _fkColumn.SystemType + FKSettingsQuestionMark + " Ddl" + _fkTable.Name + ", int maximumRows, int startRowIndex, out int totalRowCount, string sortByExpression)");
                        sb.AppendLine("        {");
                        sb.AppendLine("            return " + _table.NameFullyQualifiedBusinessObject + ".SelectSkipAndTakeBy" + _fkColumn.Name + "(maximumRows, " + slashIndex + ", out totalRowCount, sortByExpression, Ddl" + _fkTable.Name + FKSettingsAppendage + ");");
                        sb.AppendLine("        }");
                    }
                    else if (_generateFrom == DatabaseObjectToGenerateFrom.SkipAndTake)
                    {
                        sb.AppendLine("        public List<" + _table.Name + "> GetGridData(int maximumRows, int startRowIndex, out int totalRowCount, string sortByExpression)");
                        sb.AppendLine("        {");
                        if (_gridViewType == GridViewType.Totals)
                        {
                            // Totals fetches the page into a local list before returning it, so it
                            // can show the total row count and add up the rows.
                            sb.AppendLine("            List<" + _table.Name + "> " + _table.VariableObjCollectionName + " = " + _table.Name + ".SelectSkipAndTake(maximumRows, " + slashIndex + ", out totalRowCount, sortByExpression);");
                            sb.AppendLine("            LblNumberOfRecords.Text = totalRowCount.ToString(\"n0\");");
                            sb.AppendLine("");
                            sb.AppendLine("            foreach (" + _table.Name + " " + _table.VariableObjName + " in " + _table.VariableObjCollectionName + ")");
                            sb.AppendLine("            {");

                            foreach (Column column in _table.Columns)
                            {
                                // Only decimal, money and smallmoney columns are summed, each into
                                // a _total field named after the column, which the emitted class
                                // must declare. Nullable columns are checked with HasValue so that
                                // null values are skipped instead of throwing.
                                if (column.SQLDataType == SQLType.decimalnumber || column.SQLDataType == SQLType.money || column.SQLDataType == SQLType.smallmoney)
                                {
                                    if (column.IsNullable)
                                    {
                                        sb.AppendLine("                if (" + _table.VariableObjName + "." + column.Name + ".HasValue)");
                                        sb.AppendLine("                    _total" + column.Name + " += " + _table.VariableObjName + "." + column.Name + ".Value;");
                                    }
                                    else
                                    {
                                        sb.AppendLine("                _total" + column.Name + " += " + _table.VariableObjName + "." + column.Name + ";");
                                    }
                                }
                            }
                            sb.AppendLine("            }");
                            sb.AppendLine(" ");
                            sb.AppendLine("            return " + _table.VariableObjCollectionName + ";");
                        }
                        else
                        {
                            sb.AppendLine("            return " + _table.NameFullyQualifiedBusinessObject + ".SelectSkipAndTake(maximumRows, " + slashIndex + ", out totalRowCount, sortByExpression);");
                        }
                        sb.AppendLine("        }");
                    }
                    if (_gridViewType == GridViewType.Inline)
                    {
                        // Inline editing emits its row-updated handler only in the ASP.NET 4.5
                        // branch.
                        AppendGridViewRowUpdatedEvent(sb);
                    }
                    if (_gridViewType == GridViewType.AddEdit || _gridViewType == GridViewType.Inline)
                    {
                        // AddEdit and Inline dropdowns get their data methods here for ASP.NET
                        // 4.5. Search calls the same helper later without depending on the
                        // framework check.
                        AppendDropDownListDataModelBinding(sb);
                    }
                }

                // These deleted-event handlers are emitted for any framework, because these
                // variants delete rows.
                if (_gridViewType == GridViewType.Redirect || _gridViewType == GridViewType.AddEdit || _gridViewType == GridViewType.Inline)
                    AppendObjectDataSourceDeletedEvent(sb);

                if (_gridViewType == GridViewType.AddEdit)
                {
                    AppendAddEditOperations(sb);
                }
                if (_gridViewType == GridViewType.MoreInfoOnly)
                {
                    AppendMoreInfoOperations(sb);
                }
                // Totals uses the separate totals operations only outside ASP.NET 4.5, where
                // GetGridData above does not do the summing.
                if (_gridViewType == GridViewType.Totals && _appType != ApplicationType.ASPNET45)
                {
                    AppendTotalsOperations(sb);
                }
                if (_gridViewType == GridViewType.Inline)
                {
                    // Inline pages need all four helper blocks together for updating rows and
                    // adding new ones.
                    AppendUpdateItemMethod(sb);
                    AppendAddNewRecordButtonEvents(sb);
                    AppendCheckImageButtonClickEvent(sb);
                    AppendAddNewRecordPrivateMethods(sb);
                }
                if (_gridViewType == GridViewType.Search)
                {
                    // Search adds sorting, deleting, search-button handling and its private
                    // helpers, which fill in the FillGridViewDataSourceUsingSearch and
                    // cancel-search behaviour that SetPaging calls.
                    AppendGridViewSortingEvent(sb);
                    AppendGridViewRowDeletingEvent(sb);
                    AppendSearchButtonEvents(sb);
                    AppendSearchPrivateMethods(sb);
                    AppendDropDownListDataModelBinding(sb);
                }

                sb.AppendLine("    }"); //end class
                sb.AppendLine("}"); //end namespace
                // The whole generated source is written in a single call just before the writer is
                // disposed.
                sw.Write(sb.ToString());
            }
        }
        #endregion
    }
}
