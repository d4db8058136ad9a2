/*
 * Generates the ASPX markup and the matching C# or VB.NET code-behind text for a grid page and
 * appends it all to a StringBuilder the caller passes in. The output covers checkbox toggle
 * handlers for bit columns, the add buttons, the search or inline-add row, the sorting and
 * row-deleting handlers, and the search and cancel-search handlers. The code-writing methods come
 * in C# and VB twins, and they read shared state from the _table, _language, _gridViewType,
 * _gridViewStyle and _fixedGridWidth fields. Markup and code must agree on control IDs: the Ddl,
 * Txt and ImgSort controls written by the markup methods are the ones the generated handlers read,
 * clear and reset. The visibility of IBtnCancelSearch is the flag the generated sorting and
 * deleting handlers use to choose between search results and the full list.
 */
using System;
using System.Linq;
using System.Text;

namespace AspxFormsGen5
{
    partial class GridView
    {
        /// <summary>
        /// Writes one C# click handler per bit column, named IBtn plus the column name (for column
        /// IsActive that is IBtnIsActive_Click). A table with no bit columns adds nothing. Each
        /// handler loads the row by the primary key carried in the button's AlternateText, flips
        /// the checkbox image and the matching property, then saves.
        /// </summary>
        private void AppendCheckImageButtonClickEvent(StringBuilder sb)
        {
            // Besides this table-level flag, the SQLType.bit test inside the loop decides which
            // columns get a handler.
            if (_table.IsContainsBitFields)
            {
                foreach (Column column in _table.Columns)
                {
                    if (column.SQLDataType == SQLType.bit)
                    {
                        sb.AppendLine("");
                        sb.AppendLine("        protected void IBtn" + column.Name + "_Click(object sender, System.Web.UI.ImageClickEventArgs e)");
                        sb.AppendLine("        {");
                        sb.AppendLine("            // toggle checked and unchecked image, then save");
                        sb.AppendLine("            ImageButton ibtn = sender as ImageButton;");

                        // With a composite key, AlternateText has to hold every key value joined
                        // by '|' in PrimaryKeyColumns order, because values[i] is paired with the
                        // i-th key column. With a single key, the whole AlternateText is the key:
                        // a Guid key goes through new Guid and any other type through Convert.To
                        // plus the type, so "42" for an Int32 key becomes
                        // Convert.ToInt32(ibtn.AlternateText).
                        if (_table.PrimaryKeyCount > 1)
                        {
                            // i is the slot index in the split array, advanced once per key column
                            // so each generated local reads its own value.
                            int i = 0;

                            // Example: for Int32 keys OrderId and LineNo and AlternateText "10|3",
                            // the output declares one local per key, named by NameCamelStyle,
                            // reading Convert.ToInt32(values[0]) and Convert.ToInt32(values[1]).
                            sb.AppendLine("            string[] values = ibtn.AlternateText.Split(\"|\".ToCharArray());");
                            foreach (Column pkcolumn in _table.PrimaryKeyColumns)
                            {
                                // Strings are assigned as they are, and Guids use the Guid
                                // constructor because System.Convert has no ToGuid. Every other
                                // type uses Convert.To plus SystemTypeNative, so SystemTypeNative
                                // has to name an existing Convert method such as Int32 or
                                // DateTime. Lowercasing first makes "String" and "string" both
                                // match.
                                if (pkcolumn.SystemTypeNative.ToLower() == "string")
                                    sb.AppendLine("            " + pkcolumn.SystemType + " " + pkcolumn.NameCamelStyle + " = values[" + i.ToString() + "];");
                                else if (pkcolumn.SystemTypeNative.ToLower() == "guid")
                                    sb.AppendLine("            " + pkcolumn.SystemType + " " + pkcolumn.NameCamelStyle + " = new Guid(values[" + i.ToString() + "]);");
                                else
                                    sb.AppendLine("            " + pkcolumn.SystemType + " " + pkcolumn.NameCamelStyle + " = Convert.To" + pkcolumn.SystemTypeNative + "(values[" + i.ToString() + "]);");

                                ++i;
                            }

                            // The SelectByPrimaryKey arguments come from
                            // Functions.GetCommaDelimitedPrimaryKeys for the current language and
                            // follow the locals declared above in the generated text.
                            sb.AppendLine("            " + _table.Name + " " + _table.VariableObjName + " = " + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeys(_table, _language, true, false, false) + ");");
                        }
                        else
                            sb.AppendLine("            " + _table.Name + " " + _table.VariableObjName + " = " + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" + (_table.FirstPrimaryKeySystemTypeNative.ToLower() == "guid" ? "new Guid(ibtn.AlternateText)" : "Convert.To" + _table.FirstPrimaryKeySystemTypeNative + "(ibtn.AlternateText)") + ");");

                        sb.AppendLine("");
                        // When no row is found, the generated handler skips both the image swap
                        // and the save, so a click on a record that no longer exists changes
                        // nothing.
                        sb.AppendLine("            if (" + _table.VariableObjName + " != null)");
                        sb.AppendLine("            {");
                        // The toggle is driven by the current image URL, not by the stored value.
                        // Any URL containing CheckBoxTrue.png sets the property to false, and
                        // every other URL, including an empty one, sets it to true. The image is
                        // swapped to match before Update() persists the change.
                        sb.AppendLine("                if (ibtn.ImageUrl.Contains(\"CheckBoxTrue.png\"))");
                        sb.AppendLine("                {");
                        sb.AppendLine("                    ibtn.ImageUrl = \"~/Images/CheckBoxFalse.png\";");
                        sb.AppendLine("                    " + _table.VariableObjName + "." + column.Name + " = false;");
                        sb.AppendLine("                }");
                        sb.AppendLine("                else");
                        sb.AppendLine("                {");
                        sb.AppendLine("                    ibtn.ImageUrl = \"~/Images/CheckBoxTrue.png\";");
                        sb.AppendLine("                    " + _table.VariableObjName + "." + column.Name + " = true;");
                        sb.AppendLine("                }");
                        sb.AppendLine("");
                        sb.AppendLine("                " + _table.VariableObjName + ".Update();");
                        sb.AppendLine("            }");
                        sb.AppendLine("        }");
                    }
                }
            }
        }

        /// <summary>
        /// VB.NET twin of the C# toggle handler writer, producing the same per-bit-column Sub with
        /// TryCast, Dim declarations and If/End If blocks. The key parsing and toggle rules are
        /// identical, so a change to either version has to be mirrored in the other.
        /// </summary>
        private void AppendCheckImageButtonClickEventVB(StringBuilder sb)
        {
            if (_table.IsContainsBitFields)
            {
                foreach (Column column in _table.Columns)
                {
                    if (column.SQLDataType == SQLType.bit)
                    {
                        sb.AppendLine("");
                        sb.AppendLine("        Protected Sub IBtn" + column.Name + "_Click(sender As Object, e As ImageClickEventArgs)");
                        sb.AppendLine("            ' toggle checked and unchecked image, then save");
                        sb.AppendLine("            Dim ibtn As ImageButton = TryCast(sender, ImageButton)");

                        if (_table.PrimaryKeyCount > 1)
                        {
                            int i = 0;

                            // VB indexes arrays with parentheses, so values(i) stands in for
                            // values[i]. The '|' split and the key order are the same as in the C#
                            // version.
                            sb.AppendLine("            Dim values As String() = ibtn.AlternateText.Split(\"|\".ToCharArray())");
                            foreach (Column pkcolumn in _table.PrimaryKeyColumns)
                            {
                                if (pkcolumn.SystemTypeNative.ToLower() == "string")
                                    sb.AppendLine("            Dim " + pkcolumn.NameCamelStyle + " As " + pkcolumn.SystemType + " = values(" + i.ToString() + ")");
                                else if (pkcolumn.SystemTypeNative.ToLower() == "guid")
                                    sb.AppendLine("            Dim " + pkcolumn.NameCamelStyle + " As " + pkcolumn.SystemType + " = New Guid(values(" + i.ToString() + "))");
                                else
                                    sb.AppendLine("            Dim " + pkcolumn.NameCamelStyle + " As " + pkcolumn.SystemType + " = Convert.To" + pkcolumn.SystemTypeNative + "(values(" + i.ToString() + "))");

                                ++i;
                            }

                            sb.AppendLine("            Dim " + _table.VariableObjName + " As " + _table.Name + " = " + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeys(_table, _language, true, false, false) + ")");
                        }
                        else
                            sb.AppendLine("            Dim " + _table.VariableObjName + " As " + _table.Name + " = " + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" + (_table.FirstPrimaryKeySystemTypeNative.ToLower() == "guid" ? "New Guid(ibtn.AlternateText)" : "Convert.To" + _table.FirstPrimaryKeySystemTypeNative + "(ibtn.AlternateText)") + ")");

                        sb.AppendLine("");
                        sb.AppendLine("            If " + _table.VariableObjName + " IsNot Nothing Then");
                        // The VB branches swap the same two image URLs and assign False or True,
                        // matching the C# toggle rule.
                        sb.AppendLine("                If ibtn.ImageUrl.Contains(\"CheckBoxTrue.png\") Then");
                        sb.AppendLine("                    ibtn.ImageUrl = \"~/Images/CheckBoxFalse.png\"");
                        sb.AppendLine("                    " + _table.VariableObjName + "." + column.Name + " = False");
                        sb.AppendLine("                Else");
                        sb.AppendLine("                    ibtn.ImageUrl = \"~/Images/CheckBoxTrue.png\"");
                        sb.AppendLine("                    " + _table.VariableObjName + "." + column.Name + " = True");
                        sb.AppendLine("                End If");
                        sb.AppendLine("");
                        sb.AppendLine("                " + _table.VariableObjName + ".Update()");
                        sb.AppendLine("            End If");
                        sb.AppendLine("        End Sub");
                    }
                }
            }
        }

        /// <summary>
        /// Writes the add controls: an image button and a link button that both post back with
        /// CausesValidation off, so they work even when the page's validators would fail. After
        /// them comes a panel that wraps the search or inline-add table.
        /// </summary>
        private void AppendAddButtonsAndTablePanel(StringBuilder sb)
        {
            sb.AppendLine("	        <asp:ImageButton ID=\"IBtnAdd\" ImageUrl=\"~/Images/Add.gif\" AlternateText=\"Add New " + Functions.GetNameWithSpaces(_table.Name) + "\" OnClick=\"IBtnAdd_Click\" CausesValidation=\"false\" runat=\"server\"  />");
            sb.AppendLine("	        <asp:LinkButton ID=\"LbtnAdd\" Text=\"Add New " + Functions.GetNameWithSpaces(_table.Name) + "\" OnClick=\"LbtnAdd_Click\" CausesValidation=\"false\" runat=\"server\"  />");
            sb.AppendLine("	        <br /><br />");
            // Visible="false" means ASP.NET sends nothing for this panel to the browser until
            // server code sets Visible to true.
            sb.AppendLine("	        <asp:Panel ID=\"PnlAddNewRecord\" Visible=\"false\" runat=\"server\">");

            AppendSearchOrInlineAddControls(sb);

            sb.AppendLine("	        </asp:Panel>");
        }

        /// <summary>
        /// Builds a one-row HTML table in a single pass over the columns. Header cells and input
        /// cells are written into separate builders and then stitched together, so the nth header
        /// lines up with the nth input cell. Search mode gets sortable headers plus search and
        /// cancel buttons; inline mode gets plain headers plus add and cancel buttons.
        /// </summary>
        private void AppendSearchOrInlineAddControls(StringBuilder sb)
        {
            // Only one of the two header builders is filled for a given _gridViewType; the other
            // stays empty and is never written out.
            StringBuilder thWithSortImage = new StringBuilder();
            StringBuilder thWithOutSortImage = new StringBuilder();
            StringBuilder webControls = new StringBuilder();
            // This style string is placed directly before font-weight:bold in the header row's
            // style attribute, so it has to be empty or end with a semicolon.
            string headerColor = Functions.GetGridViewHeaderColorByTheme(_gridViewStyle);

            // Key columns come first, then the remaining columns in table order. The generated
            // cancel-search handler clears inputs and resets sort images in this same order.
            foreach (Column column in _table.PrimaryKeyColumns)
            {
                if (_gridViewType == GridViewType.Search)
                    AppendSearchControlsHeader(thWithSortImage, column);
                else if (_gridViewType == GridViewType.Inline)
                    thWithOutSortImage.AppendLine("	        	    <th>" + column.NameWithSpaces + "</th>");

                // Each column gets exactly one input cell, a &nbsp; placeholder when no control
                // applies, so the cell count always equals the column count.
                AppendSearchOrInlineWebControls(webControls, column);
            }

            foreach (Column column in _table.Columns)
            {
                // Keys are skipped here because the loop above already wrote them.
                if (!column.IsPrimaryKey)
                {
                    if (_gridViewType == GridViewType.Search)
                        AppendSearchControlsHeader(thWithSortImage, column);
                    else if (_gridViewType == GridViewType.Inline)
                        thWithOutSortImage.AppendLine("	        	    <th>" + column.NameWithSpaces + "</th>");

                    AppendSearchOrInlineWebControls(webControls, column);
                }
            }

            // The last input cell loses its fixed 100px width so it can take the remaining table
            // width. Every branch of AppendSearchOrInlineWebControls writes this exact opening
            // tag, so LastIndexOf finds the final column's cell. With no columns at all it returns
            // -1, and StringBuilder.Replace then throws ArgumentOutOfRangeException.
            string searchTag1 = "<td style=\"width:100px; text-align: center;\">";
            int finalIdx = webControls.ToString().LastIndexOf(searchTag1);
            // Limiting the replace to the range starting at finalIdx with the tag's length changes
            // only that one occurrence; earlier cells keep their 100px width.
            webControls.Replace(searchTag1, "<td style=\"text-align: center;\">", finalIdx, searchTag1.Length);

            // The grid width is the configured _fixedGridWidth in pixels, written straight into
            // the inline style.
            sb.AppendLine("	        <table class=\"gridviewGridLines\" cellspacing=\"0\" cellpadding=\"8\" rules=\"all\" border=\"1\" id=\"MainContent_GridView1\" style=\"color:Black; width: " + _fixedGridWidth + "px;border-collapse:collapse;\">");
            sb.AppendLine("	            <tr style=\"" + headerColor + "font-weight:bold;\">");

            // For a grid type other than Search or Inline, no header cells are written, while the
            // input row below still gets its cells.
            if (_gridViewType == GridViewType.Search)
            {
                sb.Append(thWithSortImage.ToString());
                // The two empty headers sit over the 60px button cell and the trailing 30px cell
                // written after the inputs. That keeps the header row the same width in cells as
                // the input row: N columns plus two.
                sb.AppendLine("	        	    <th scope=\"col\">&nbsp;</th>");
                sb.AppendLine("	        	    <th scope=\"col\">&nbsp;</th>");
            }
            else if (_gridViewType == GridViewType.Inline)
            {
                sb.Append(thWithOutSortImage.ToString());
                sb.AppendLine("	        	    <th>&nbsp;</th>");
                sb.AppendLine("	        	    <th>&nbsp;</th>");
            }

            sb.AppendLine("	            </tr>");
            sb.AppendLine("	            <tr>");
            sb.Append(webControls.ToString());
            // This cell holds the action buttons. The Search type gets search and cancel buttons,
            // and every other grid type falls through to the add and cancel pair.
            sb.AppendLine("	                <td style=\"width:60px; text-align: center;\">");

            if (_gridViewType == GridViewType.Search)
            {
                sb.AppendLine("	                    <asp:ImageButton ID=\"IBtnSearch\" runat=\"server\" ToolTip=\"Click to search\" ImageUrl=\"~/Images/Search.png\" Width=\"16\" Height=\"16\" BorderStyle=\"None\" BackColor=\"Transparent\" OnClick=\"IBtnSearch_Click\" />");
                // IBtnCancelSearch starts hidden and posts back without validation. Its Visible
                // value doubles as the search-active marker read by the generated Sorting and
                // RowDeleting handlers.
                sb.AppendLine("	                    <asp:ImageButton ID=\"IBtnCancelSearch\" Visible=\"false\" runat=\"server\" ToolTip=\"Cancel search\" ImageUrl=\"~/Images/Cancel.png\" Width=\"16\" Height=\"16\" BorderStyle=\"None\" BackColor=\"Transparent\" OnClick=\"IBtnCancelSearch_Click\" CausesValidation=\"false\" />");
            }
            else
            {
                sb.AppendLine("	                    <asp:ImageButton ID=\"IBtnAddNewRecord\" runat=\"server\" ToolTip=\"Click to Add New Record\" ImageUrl=\"~/Images/Add.gif\" Width=\"16\" Height=\"16\" BorderStyle=\"None\" BackColor=\"Transparent\" OnClick=\"IBtnAddNewRecord_Click\" />");
                // The add button keeps validation on so the inline inputs are validated, while its
                // cancel button skips validation.
                sb.AppendLine("	                    <asp:ImageButton ID=\"IBtnCancelAdd\" runat=\"server\" ToolTip=\"Cancel\" ImageUrl=\"~/Images/Cancel.png\" Width=\"16\" Height=\"16\" BorderStyle=\"None\" BackColor=\"Transparent\" OnClick=\"IBtnCancelAdd_Click\" CausesValidation=\"false\" />");
            }

            sb.AppendLine("	                </td>");
            sb.AppendLine("	                <td style=\"width:30px;\"></td>");
            sb.AppendLine("	            </tr>");
            sb.AppendLine("	        </table>");
        }

        /// <summary>
        /// Writes one sortable header cell. The link posts back to GridView1 with the argument
        /// Sort$ plus the column name, which a GridView handles as a sort command. The ImgSort
        /// image starts as Spacer.gif and is later swapped for an arrow by the generated sort code.
        /// </summary>
        private void AppendSearchControlsHeader(StringBuilder thWithSortImage, Column column)
        {
            thWithSortImage.AppendLine("	        	    <th scope=\"col\">");
            // The <%= %> block stays in the markup text, so the page fills in GridView1's UniqueID
            // when it renders. For column Name the postback argument is 'Sort$Name'.
            thWithSortImage.AppendLine("	                    <a href=\"javascript:__doPostBack('<%=GridView1.UniqueID %>','Sort$" + column.Name + "');\" style=\"color:White;\">" + column.NameWithSpaces + "</a>");
            thWithSortImage.AppendLine("	                    <asp:Image ID=\"ImgSort" + column.Name + "\" ImageUrl=\"~/Images/Spacer.gif\" AlternateText=\"\" runat=\"server\" />");
            thWithSortImage.AppendLine("	        	    </th>");
        }

        /// <summary>
        /// Writes one input cell for a column. Because &amp;&amp; binds tighter than ||, the test
        /// reads (not binary and Search) or Inline. Inline mode enters for every column, including
        /// binary or spatial ones, while search mode gets a blank cell for those, and any other
        /// grid type always gets a blank cell.
        /// </summary>
        private void AppendSearchOrInlineWebControls(StringBuilder webControls, Column column)
        {
            if (!column.IsBinaryOrSpatialDataType && _gridViewType == GridViewType.Search || _gridViewType == GridViewType.Inline)
            {
                // A foreign key gets a drop-down only when
                // IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK is true; otherwise it falls back to
                // a plain text box with the Txt prefix.
                if (column.IsForeignKey)
                {
                    // The list loads items through a Get<related table>DropDownListData select
                    // method and binds values to the related table's FirstPrimaryKeyName.
                    // AppendDataBoundItems keeps the static 'Select One' item, whose value is
                    // empty, in front of the bound items, so an empty SelectedValue means no
                    // choice.
                    if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                        webControls.AppendLine("	        	    <td style=\"width:100px; text-align: center;\"><asp:DropDownList ID=\"Ddl" + column.Name + "\" SkinID=\"DropDownInline\" SelectMethod=\"Get" + column.ForeignKeyTable.Name + "DropDownListData\" DataValueField=\"" + column.ForeignKeyTable.FirstPrimaryKeyName + "\" DataTextField=\"" + column.ForeignKeyTable.DataTextField + "\" AppendDataBoundItems=\"true\" runat=\"server\"><asp:ListItem Value=\"\">Select One</asp:ListItem></asp:DropDownList></td>");
                    else
                        webControls.AppendLine("	        	    <td style=\"width:100px; text-align: center;\"><asp:TextBox ID=\"Txt" + column.Name + "\" SkinID=\"TextBoxInline\" runat=\"server\" /></td>");
                }
                else if (column.SQLDataType == SQLType.bit)
                {
                    // Search mode uses a three-state list so a bit column can be left out of the
                    // search (empty value) or matched as true or false. The cancel handler resets
                    // it by setting SelectedValue to String.Empty.
                    if (_gridViewType == GridViewType.Search)
                    {
                        webControls.AppendLine("	                <td style=\"width:100px; text-align: center;\">");
                        webControls.AppendLine("	                    <asp:DropDownList ID=\"Ddl" + column.Name + "\" SkinID=\"DropDownInline\" runat=\"server\">");
                        webControls.AppendLine("	                        <asp:ListItem Value=\"\">Select One</asp:ListItem>");
                        webControls.AppendLine("	                        <asp:ListItem Value=\"true\">True</asp:ListItem>");
                        webControls.AppendLine("	                        <asp:ListItem Value=\"false\">False</asp:ListItem>");
                        webControls.AppendLine("	                    </asp:DropDownList>");
                        webControls.AppendLine("	                </td>");
                    }
                    else
                    {
                        // Inline mode uses whatever control markup the column supplies in
                        // WebControl, wrapped in the standard 100px cell.
                        webControls.AppendLine("	                <td style=\"width:100px; text-align: center;\">" + column.WebControl + "</td>");
                    }
                }
                else
                {
                    // Ordinary search columns get a text box with ID Txt plus the column name, the
                    // control the cancel handler's per-column clear statement targets.
                    if (_gridViewType == GridViewType.Search)
                        webControls.AppendLine("	        	    <td style=\"width:100px; text-align: center;\"><asp:TextBox ID=\"Txt" + column.Name + "\" SkinID=\"TextBoxInline\" runat=\"server\" /></td>");
                    else
                    {
                        // In inline-add mode, a column with any of these five flags gets an empty
                        // cell instead of a text box, so no value is entered for it when adding a
                        // row.
                        if (column.IsPrimaryKeyUnique || column.IsIdentity || column.IsComputed || column.IsUniqueIdWithNewId || column.IsDateWithGetDate)
                            webControls.AppendLine("	        	    <td style=\"width:100px; text-align: center;\">&nbsp;</td>");
                        else
                            webControls.AppendLine("	        	    <td style=\"width:100px; text-align: center;\"><asp:TextBox ID=\"Txt" + column.Name + "\" SkinID=\"TextBoxInline\" runat=\"server\" /></td>");
                    }
                }
            }
            else
                webControls.AppendLine("	        	    <td style=\"width:100px; text-align: center;\">&nbsp;</td>");
        }

        /// <summary>
        /// Writes one branch of the Sort$ dispatch for a column. useIf and isFirstColumn are ref
        /// parameters shared across calls: the keyword the caller passes first opens the chain, and
        /// after the first column it switches to else if / Else If so later columns extend the same
        /// chain. Example: starting with "if", columns Id then Name give 'if (parameter ==
        /// "Sort$Id")' then 'else if (parameter == "Sort$Name")'.
        /// </summary>
        private void AppendSearchSortDirection(StringBuilder sb, ref bool isFirstColumn, ref string useIf, Column column)
        {
            if (_language == Language.CSharp)
            {
                sb.AppendLine("                " + useIf + " (parameter == \"Sort$" + column.Name + "\")");
                sb.AppendLine("                {");
                // The direction flips based on the current image. ArrowUp.png turns into
                // ArrowDown.png with LitSortDirection set to "desc". Anything else, including
                // Spacer.gif on a column not yet sorted, becomes ArrowUp.png, and LitSortDirection
                // is left as it was.
                sb.AppendLine("                    if (ImgSort" + column.Name + ".ImageUrl.Contains(\"ArrowUp.png\"))");
                sb.AppendLine("                    {");
                sb.AppendLine("                        ImgSort" + column.Name + ".ImageUrl = \"~/Images/ArrowDown.png\";");
                sb.AppendLine("                        LitSortDirection.Text = \"desc\";");
                sb.AppendLine("                    }");
                sb.AppendLine("                    else");
                sb.AppendLine("                    {");
                sb.AppendLine("                        ImgSort" + column.Name + ".ImageUrl = \"~/Images/ArrowUp.png\";");
                sb.AppendLine("                    }");
                sb.AppendLine("                }");

                // Only the first call changes the keyword; after that isFirstColumn stays false
                // and useIf keeps its continuation form.
                if (isFirstColumn)
                {
                    useIf = "else if";
                    isFirstColumn = false;
                }
            }
            else
            {
                // The VB branch compares with = and writes no End If after the branch, so the
                // caller closes the If chain after the last column.
                sb.AppendLine("                " + useIf + " parameter = \"Sort$" + column.Name + "\" Then");
                sb.AppendLine("                    If (ImgSort" + column.Name + ".ImageUrl.Contains(\"ArrowUp.png\"))");
                sb.AppendLine("                        ImgSort" + column.Name + ".ImageUrl = \"~/Images/ArrowDown.png\"");
                sb.AppendLine("                        LitSortDirection.Text = \"desc\"");
                sb.AppendLine("                    Else");
                sb.AppendLine("                        ImgSort" + column.Name + ".ImageUrl = \"~/Images/ArrowUp.png\"");
                sb.AppendLine("                    End If");

                if (isFirstColumn)
                {
                    useIf = "Else If";
                    isFirstColumn = false;
                }
            }
        }

        /// <summary>
        /// Writes a guard that resets this column's sort image to Spacer.gif unless this column is
        /// the one being sorted. When it is written for every column, only the sorted column keeps
        /// its arrow.
        /// </summary>
        private void AppendSearchSearchSortImageToSpacer(StringBuilder sb, Column column)
        {
            if (_language == Language.CSharp)
            {
                sb.AppendLine("                if (parameter != \"Sort$" + column.Name + "\")");
                sb.AppendLine("                    ImgSort" + column.Name + ".ImageUrl = \"~/Images/Spacer.gif\";");
                sb.AppendLine("");
            }
            else
            {
                sb.AppendLine("                If parameter <> \"Sort$" + column.Name + "\" Then");
                sb.AppendLine("                    ImgSort" + column.Name + ".ImageUrl = \"~/Images/Spacer.gif\"");
                sb.AppendLine("                End If");
                sb.AppendLine("");
            }
        }

        /// <summary>
        /// Writes the C# Sorting handler. While IBtnCancelSearch is visible it reruns the search;
        /// otherwise it reloads the full list with sort expression and direction joined by a space
        /// and trimmed. 'Name' and 'desc' give 'Name desc', 'Name' and '' give 'Name', and two
        /// empty literals give ''.
        /// </summary>
        private void AppendGridViewSortingEvent(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)");
            sb.AppendLine("        {");
            sb.AppendLine("            if (IBtnCancelSearch.Visible)");
            sb.AppendLine("                FillGridViewDataSourceUsingSearch();");
            sb.AppendLine("            else");
            sb.AppendLine("                FillGridView((LitSortExpression.Text + \" \" + LitSortDirection.Text).Trim());");
            sb.AppendLine("        }");
        }

        /// <summary>
        /// VB twin of the Sorting handler writer, with the same choice between search results and
        /// the full list.
        /// </summary>
        private void AppendGridViewSortingEventVB(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        Protected Sub GridView1_Sorting(sender As Object, e As GridViewSortEventArgs)");
            sb.AppendLine("            If IBtnCancelSearch.Visible Then");
            sb.AppendLine("                FillGridViewDataSourceUsingSearch()");
            sb.AppendLine("            Else");
            sb.AppendLine("                FillGridView((LitSortExpression.Text + \" \" + LitSortDirection.Text).Trim())");
            sb.AppendLine("            End If");
            sb.AppendLine("        End Sub");
        }

        /// <summary>
        /// Writes the C# RowDeleting handler. Key column i is read from cell i of the deleted row,
        /// so the grid has to show the key columns first and in PrimaryKeyColumns order. The cell
        /// locals are named by NameCamelStyle.
        /// </summary>
        private void AppendGridViewRowDeletingEvent(StringBuilder sb)
        {
            int cellsIdx = 0;
            // The Delete argument text is built once for the table and language and inserted into
            // the generated Delete call unchanged.
            string parameters = Functions.GetCommaDelimitedPrimaryKeyTableCellWithConvert(_table, _language);

            sb.AppendLine("");
            sb.AppendLine("        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)");
            sb.AppendLine("        {");
            sb.AppendLine("            try");
            sb.AppendLine("            {");
            foreach (Column column in _table.PrimaryKeyColumns)
            {
                // For keys OrderId and LineNo the generated lines read Cells[0] and Cells[1] of
                // GridView1.Rows[e.RowIndex].
                sb.AppendLine("                TableCell " + column.NameCamelStyle + " = GridView1.Rows[e.RowIndex].Cells[" + cellsIdx + "];");

                ++cellsIdx;
            }
            sb.AppendLine("                " + _table.NameFullyQualifiedBusinessObject + ".Delete(" + parameters + ");");
            sb.AppendLine("");
            // After a delete, the grid is rebound from the search when a search is active, or else
            // from SelectAll using the current sort expression and direction.
            sb.AppendLine("                if (IBtnCancelSearch.Visible)");
            sb.AppendLine("                {");
            sb.AppendLine("                    FillGridViewDataSourceUsingSearch();");
            sb.AppendLine("                }");
            sb.AppendLine("                else");
            sb.AppendLine("                {");
            sb.AppendLine("                    GridView1.DataSource = " + _table.NameFullyQualifiedBusinessObject + ".SelectAll(LitSortExpression.Text + \" \" + LitSortDirection.Text);");
            sb.AppendLine("                    GridView1.DataBind();");
            sb.AppendLine("                }");
            sb.AppendLine("");
            sb.AppendLine("            }");
            sb.AppendLine("            catch (Exception ex)");
            sb.AppendLine("            {");
            // If the business call throws, setting e.Cancel cancels the GridView delete operation,
            // and the exception is shown in a modal instead of leaving the handler.
            sb.AppendLine("                e.Cancel = true;");
            sb.AppendLine("                Functions.ShowModalError(ex, this);");
            sb.AppendLine("            }");
            sb.AppendLine("        }");
        }

        /// <summary>
        /// VB twin of the RowDeleting writer. Here the cell locals get a TableCell suffix after
        /// NameCamelStyle, unlike the C# version, so any change to these names has to match the VB
        /// argument text.
        /// </summary>
        private void AppendGridViewRowDeletingEventVB(StringBuilder sb)
        {
            int cellsIdx = 0;
            string parameters = Functions.GetCommaDelimitedPrimaryKeyTableCellWithConvert(_table, _language);

            sb.AppendLine("");
            sb.AppendLine("        Protected Sub GridView1_RowDeleting(sender As Object, e As GridViewDeleteEventArgs)");
            sb.AppendLine("            Try");
            foreach (Column column in _table.PrimaryKeyColumns)
            {
                sb.AppendLine("                Dim " + column.NameCamelStyle + "TableCell As TableCell = GridView1.Rows(e.RowIndex).Cells(" + cellsIdx + ")");

                ++cellsIdx;
            }
            sb.AppendLine("                " + _table.NameFullyQualifiedBusinessObject + ".Delete(" + parameters + ")");
            sb.AppendLine("");
            sb.AppendLine("                If IBtnCancelSearch.Visible Then");
            sb.AppendLine("                    FillGridViewDataSourceUsingSearch()");
            sb.AppendLine("                Else");
            sb.AppendLine("                    GridView1.DataSource = " + _table.NameFullyQualifiedBusinessObject + ".SelectAll(LitSortExpression.Text + \" \" + LitSortDirection.Text)");
            sb.AppendLine("                    GridView1.DataBind()");
            sb.AppendLine("                End If");
            sb.AppendLine("");
            sb.AppendLine("            Catch ex As Exception");
            sb.AppendLine("                e.Cancel = True");
            sb.AppendLine("                Functions.ShowModalError(ex, Me)");
            sb.AppendLine("            End Try");
            sb.AppendLine("        End Sub");
        }

        /// <summary>
        /// Writes the C# search and cancel-search handlers. Search validates the inputs, runs the
        /// search and shows IBtnCancelSearch, which switches Sorting and RowDeleting into search
        /// mode. When validation fails, it shows _validationErrors in a modal and does not refill
        /// the grid.
        /// </summary>
        private void AppendSearchButtonEvents(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        protected void IBtnSearch_Click(object sender, System.Web.UI.ImageClickEventArgs e)");
            sb.AppendLine("        {");
            sb.AppendLine("           if (IsSearchFieldsValid())");
            sb.AppendLine("           {");
            sb.AppendLine("               FillGridViewDataSourceUsingSearch(true);");
            sb.AppendLine("");
            sb.AppendLine("               if (!IBtnCancelSearch.Visible)");
            sb.AppendLine("                   IBtnCancelSearch.Visible = true;");
            sb.AppendLine("           }");
            sb.AppendLine("           else");
            sb.AppendLine("           {");
            sb.AppendLine("               Functions.ShowModalHtmlError(_validationErrors, this, \"Validation error occured\");");
            sb.AppendLine("           }");
            sb.AppendLine("        }");
            sb.AppendLine("");
            sb.AppendLine("        protected void IBtnCancelSearch_Click(object sender, ImageClickEventArgs e)");
            sb.AppendLine("        {");
            // Hiding the cancel button first ends search mode for later sorting and deleting
            // postbacks.
            sb.AppendLine("           IBtnCancelSearch.Visible = false;");

            sb.AppendLine("");
            sb.AppendLine("           // clear control values");
            // Controls are cleared in the same key-then-other order, with the same binary or
            // spatial skip, as AppendSearchOrInlineWebControls rendered them in search mode.
            // Drop-downs return to the empty 'Select One' value, and other columns use the
            // column's own clear statement.
            foreach (Column column in _table.PrimaryKeyColumns)
            {
                if (!column.IsBinaryOrSpatialDataType)
                {
                    if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                        sb.AppendLine("           Ddl" + column.Name + ".SelectedValue = String.Empty;");
                    else
                        sb.AppendLine("           " + column.WebControlFieldAssignmentReverseClearValues);
                }
            }

            foreach (Column column in _table.Columns)
            {
                if (!column.IsPrimaryKey && !column.IsBinaryOrSpatialDataType)
                {
                    // Bit columns are cleared through SelectedValue because search mode renders a
                    // non-foreign-key bit column as the three-state Ddl list.
                    if (column.SQLDataType == SQLType.bit)
                        sb.AppendLine("           Ddl" + column.Name + ".SelectedValue = String.Empty;");
                    else if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                        sb.AppendLine("           Ddl" + column.Name + ".SelectedValue = String.Empty;");
                    else
                        sb.AppendLine("           " + column.WebControlFieldAssignmentReverseClearValues);
                }
            }

            sb.AppendLine("");
            sb.AppendLine("           // clear sorting and paging");
            // Sort state is cleared before FillGridView, so the full list reloads without a sort
            // expression.
            sb.AppendLine("           LitSortExpression.Text = String.Empty;");
            sb.AppendLine("           LitSortDirection.Text = String.Empty;");
            sb.AppendLine("");
            sb.AppendLine("           FillGridView(String.Empty);");
            sb.AppendLine("");
            sb.AppendLine("           // reset paging");
            // This is an integer ceiling of record count over page size. 25 records with PageSize
            // 10 give 24 / 10 + 1 = 3 pages, 20 records give 2, and 0 records give -1 / 10 + 1 = 1
            // because integer division truncates toward zero.
            sb.AppendLine("           int pageCount = (" + _table.NameFullyQualifiedBusinessObject + ".GetRecordCount() - 1) / GridView1.PageSize + 1;");
            sb.AppendLine("           BuildPager(pageCount);");
            sb.AppendLine("");
            sb.AppendLine("           // clear sort images");
            // The search header wrote an ImgSort image for every column, binary or spatial ones
            // included, so all of them are reset here without the binary skip used for inputs.
            foreach (Column column in _table.PrimaryKeyColumns)
            {
                sb.AppendLine("           ImgSort" + column.Name + ".ImageUrl = \"~/Images/Spacer.gif\";");
            }

            foreach (Column column in _table.Columns)
            {
                if (!column.IsPrimaryKey)
                {
                    sb.AppendLine("           ImgSort" + column.Name + ".ImageUrl = \"~/Images/Spacer.gif\";");
                }
            }

            sb.AppendLine("        }");
        }

        /// <summary>
        /// VB twin of the search and cancel-search writer, matching the C# handlers step for step
        /// in control order and clearing rules.
        /// </summary>
        private void AppendSearchButtonEventsVB(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        Protected Sub IBtnSearch_Click(sender As Object, e As System.Web.UI.ImageClickEventArgs)");
            sb.AppendLine("           If IsSearchFieldsValid() Then");
            sb.AppendLine("               FillGridViewDataSourceUsingSearch(True)");
            sb.AppendLine("");
            sb.AppendLine("               If Not IBtnCancelSearch.Visible Then");
            sb.AppendLine("                   IBtnCancelSearch.Visible = True");
            sb.AppendLine("               End If");
            sb.AppendLine("           Else");
            sb.AppendLine("               Functions.ShowModalHtmlError(_validationErrors, Me, \"Validation error occured\")");
            sb.AppendLine("           End If");
            sb.AppendLine("        End Sub");
            sb.AppendLine("");
            sb.AppendLine("        Protected Sub IBtnCancelSearch_Click(sender As Object, e As System.Web.UI.ImageClickEventArgs)");
            sb.AppendLine("           IBtnCancelSearch.Visible = False");
            sb.AppendLine("");
            sb.AppendLine("           ' clear control values");
            foreach (Column column in _table.PrimaryKeyColumns)
            {
                if (!column.IsBinaryOrSpatialDataType)
                {
                    if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                        sb.AppendLine("           Ddl" + column.Name + ".SelectedValue = String.Empty");
                    else
                        sb.AppendLine("           " + column.WebControlFieldAssignmentReverseClearValues);
                }
            }

            foreach (Column column in _table.Columns)
            {
                if (!column.IsPrimaryKey && !column.IsBinaryOrSpatialDataType)
                {
                    if (column.SQLDataType == SQLType.bit)
                        sb.AppendLine("           Ddl" + column.Name + ".SelectedValue = String.Empty");
                    else if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                        sb.AppendLine("           Ddl" + column.Name + ".SelectedValue = String.Empty");
                    else
                        sb.AppendLine("           " + column.WebControlFieldAssignmentReverseClearValues);
                }
            }

            sb.AppendLine("");
            sb.AppendLine("           ' clear sorting and paging");
            sb.AppendLine("           LitSortExpression.Text = String.Empty");
            sb.AppendLine("           LitSortDirection.Text = String.Empty");
            sb.AppendLine("");
            sb.AppendLine("           FillGridView(String.Empty)");
            sb.AppendLine("");
            sb.AppendLine("           ' reset paging");
            // The VB backslash operator is integer division that truncates toward zero, like C#,
            // so the page count matches the C# version; a plain / would produce a Double.
            sb.AppendLine("           Dim pageCount As Integer = (" + _table.NameFullyQualifiedBusinessObject + ".GetRecordCount() - 1) \\ GridView1.PageSize + 1");
            sb.AppendLine("           BuildPager(pageCount)");
            sb.AppendLine("");
            sb.AppendLine("           ' clear sort images");
            foreach (Column column in _table.PrimaryKeyColumns)
            {
                sb.AppendLine("           ImgSort" + column.Name + ".ImageUrl = \"~/Images/Spacer.gif\"");
            }

            foreach (Column column in _table.Columns)
            {
                if (!column.IsPrimaryKey)
                {
                    sb.AppendLine("           ImgSort" + column.Name + ".ImageUrl = \"~/Images/Spacer.gif\"");
                }
            }

            sb.AppendLine("        End Sub");
        }
    }
}
