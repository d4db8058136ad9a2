/*
 * Builds, as text, the ASP.NET Web Forms markup and code-behind members for a GridView page over
 * `_table`. It covers foreign-key template columns with tooltip tables, edit, delete and more-info
 * action columns, a search pager, several ObjectDataSource declarations, and drop-down data
 * sources or model-binding methods in C# or VB. Every method appends to a caller-supplied
 * StringBuilder, so the order of calls sets the order of the emitted markup. The methods read
 * shared fields such as `_table`, `_language`, `_appType` and `_gridViewType`. The foreign-key
 * column method also updates `_delimitedForeignKeyTableNames` and `_delimitedForeignKeyCtr`, so
 * its output depends on which columns were processed before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace AspxFormsGen5
{
    internal partial class GridView
    {
        /// <summary>
        /// Emits one grid column for `column`. A foreign key to a selected table with a single
        /// primary key becomes a TemplateField whose cell shows the key value as a link, with a
        /// hidden tooltip table listing every column of the referenced table. Any other column
        /// becomes a read-only BoundField. Because the method records each referenced table name in
        /// a shared field, it must be called once per column, in column order, for the generated
        /// property names to line up.
        /// </summary>
        private void AppendForeignKeyTemplateFields(StringBuilder sb, Column column)
        {
            if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
            {
                if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                {
                    // The property path used in the tooltip bindings starts from the referenced
                    // table's name. When that table was already referenced by an earlier column,
                    // the name gets a numeric suffix so that two foreign keys to the same table
                    // bind to distinct properties.
                    string delimitedForeignKeyTableName = column.ForeignKeyTable.Name;
                    // The leading comma added to the joined list, plus the trailing comma in the
                    // search term, make the test match whole entries only. For example, with the
                    // list "BigCustomer," the text searched is ",BigCustomer,", which does not
                    // contain ",Customer,", so "Customer" is not treated as a repeat.
                    if (("," + _delimitedForeignKeyTableNames.ToString()).Contains("," + column.ForeignKeyTable.Name + ","))
                    {
                        // The counter is one field shared across all tables, not one per table. If
                        // it stood at 0 and "Customer" repeats, the name becomes "Customer1". A
                        // later repeat of some other table then gets suffix 2, not 1.
                        _delimitedForeignKeyCtr++;
                        delimitedForeignKeyTableName += _delimitedForeignKeyCtr.ToString();
                    }
                    // Sorting uses the raw column name, while the header shows the spaced display
                    // name. HeaderStyle-Wrap is off so long headers stay on one line.
                    sb.AppendLine("                    <asp:TemplateField HeaderText=\"" + column.NameWithSpaces + "\" SortExpression=\"" + column.Name + "\" HeaderStyle-Wrap=\"false\">");
                    sb.AppendLine("                        <ItemStyle Width=\"30px\" HorizontalAlign=\"Center\" />");
                    sb.AppendLine("                        <ItemTemplate>");
                    sb.AppendLine("                            <div class=\"tag\">");
                    // The ASPNET45 output uses strongly typed `Item.` binding with `<%#:`, which
                    // HTML-encodes the value. The other output uses late-bound `Eval` with `<%#`,
                    // which writes the value without encoding.
                    if (_appType == ApplicationType.ASPNET45)
                    {
                        // For nullable non-string columns the emitted expression tests `HasValue`
                        // and yields null or Nothing when empty. Nullable string columns, handled
                        // next, are tested with `String.IsNullOrEmpty` instead.
                        if (column.IsNullable && !column.IsStringField)
                        {
                            if (_language == Language.CSharp)
                            {
                                sb.AppendLine("                                <a href=\"#\" class=\"gridViewToolTip\"><%#: Item." + column.Name + ".HasValue ? Item." + column.Name + " : null %></a>");
                            }
                            else
                            {
                                sb.AppendLine("                                <a href=\"#\" class=\"gridViewToolTip\"><%#: If(Item." + column.Name + ".HasValue, Item." + column.Name + ", Nothing) %></a>");
                            }
                        }
                        else if (column.IsNullable && column.IsStringField)
                        {
                            if (_language == Language.CSharp)
                            {
                                sb.AppendLine("                                <a href=\"#\" class=\"gridViewToolTip\"><%#: !String.IsNullOrEmpty(Item." + column.Name + ") ? Item." + column.Name + " : null %></a>");
                            }
                            else
                            {
                                sb.AppendLine("                                <a href=\"#\" class=\"gridViewToolTip\"><%#: If(Not [String].IsNullOrEmpty(Item." + column.Name + "), Item." + column.Name + ", Nothing) %></a>");
                            }
                        }
                        else
                        {
                            // Non-nullable columns need no guard, so the value is bound directly.
                            sb.AppendLine("                                <a href=\"#\" class=\"gridViewToolTip\"><%#: Item." + column.Name + " %></a>");
                        }
                    }
                    else
                    {
                        // The older application type binds through `Eval` by column name, with no
                        // null guard and no language-specific syntax.
                        sb.AppendLine("                                <a href=\"#\" class=\"gridViewToolTip\"><%# Eval(\"" + column.Name + "\")%></a>");
                    }
                    // The tooltip div starts hidden, so the link's class hook in the page's script
                    // or CSS decides when the table is shown.
                    sb.AppendLine("                                <div id=\"tooltip\" style=\"display: none;\">");
                    // Only the ASPNET45 output left-aligns the tooltip table through an inline
                    // style.
                    if (_appType == ApplicationType.ASPNET45)
                    {
                        sb.AppendLine("                                    <table style=\"text-align: left;\">");
                    }
                    else
                    {
                        sb.AppendLine("                                    <table>");
                    }
                    // One table row is written per column of the referenced table. Each cell binds
                    // to that column through the navigation property named by
                    // `delimitedForeignKeyTableName`.
                    foreach (Column fkColumn in column.ForeignKeyTable.Columns)
                    {
                        sb.AppendLine("                                        <tr>");
                        sb.AppendLine("                                            <td style=\"white-space: nowrap;\"><b>" + fkColumn.NameWithSpaces + ":</b>&nbsp;</td>");
                        // The null guard in each cell is chosen from the outer `column` (nullable
                        // or not, string or not). The fallback value is chosen from the type of
                        // the tooltip column `fkColumn`.
                        if (_appType == ApplicationType.ASPNET45)
                        {
                            // Chooses the fallback literal used when the foreign key is empty. It
                            // starts as null or Nothing, but bit becomes false or False, the
                            // integer, decimal and money types become 0, and date or time columns
                            // become DateTime.MinValue. For example, VB with a money column yields
                            // "0", and C# with a bit column yields "false".
                            if (column.IsNullable && !column.IsStringField)
                            {
                                string nothingOrNull = "null";
                                if (_language == Language.VB)
                                {
                                    nothingOrNull = "Nothing";
                                }
                                if (fkColumn.SQLDataType == SQLType.bit)
                                {
                                    if (_language == Language.CSharp)
                                    {
                                        nothingOrNull = "false";
                                    }
                                    else
                                    {
                                        nothingOrNull = "False";
                                    }
                                }
                                else if (fkColumn.SQLDataType == SQLType.integer || fkColumn.SQLDataType == SQLType.bigint || fkColumn.SQLDataType == SQLType.smallint || fkColumn.SQLDataType == SQLType.tinyint || fkColumn.SQLDataType == SQLType.numeric || fkColumn.SQLDataType == SQLType.decimalnumber || fkColumn.SQLDataType == SQLType.money || fkColumn.SQLDataType == SQLType.smallmoney)
                                {
                                    nothingOrNull = "0";
                                }
                                else if (fkColumn.IsDateOrTimeField)
                                {
                                    nothingOrNull = "DateTime.MinValue";
                                }
                                // This is a C# ternary versus a VB `If(...)` expression; both
                                // forms use the same guard and fallback.
                                if (_language == Language.CSharp)
                                {
                                    // When the tooltip column's own foreign key points back at the
                                    // table being generated, the path appends the foreign-key
                                    // column name to the table name. For example, table "Employee"
                                    // and column "ManagerID" give
                                    // "Item.EmployeeManagerID.Value.X". Otherwise the path is the
                                    // table name alone, as in "Item.Customer.Value.X".
                                    if (_table.Name == fkColumn.ForeignKeyTable.Name)
                                    {
                                        sb.AppendLine("                                            <td><%#: Item." + column.Name + ".HasValue ? Item." + delimitedForeignKeyTableName + column.Name + ".Value." + fkColumn.Name + " : " + nothingOrNull + " %></td>");
                                    }
                                    else
                                    {
                                        sb.AppendLine("                                            <td><%#: Item." + column.Name + ".HasValue ? Item." + delimitedForeignKeyTableName + ".Value." + fkColumn.Name + " : " + nothingOrNull + " %></td>");
                                    }
                                }
                                else
                                {
                                    if (_table.Name == fkColumn.ForeignKeyTable.Name)
                                    {
                                        sb.AppendLine("                                            <td><%#: If(Item." + column.Name + ".HasValue, Item." + delimitedForeignKeyTableName + column.Name + ".Value." + fkColumn.Name + ", " + nothingOrNull + ") %></td>");
                                    }
                                    else
                                    {
                                        sb.AppendLine("                                            <td><%#: If(Item." + column.Name + ".HasValue, Item." + delimitedForeignKeyTableName + ".Value." + fkColumn.Name + ", " + nothingOrNull + ") %></td>");
                                    }
                                }
                            }
                            else if (column.IsNullable && column.IsStringField)
                            {
                                // This is the string-key variant of the block above. It selects
                                // the same fallback rules, but the emitted guard is
                                // `String.IsNullOrEmpty` on the key rather than `HasValue`.
                                string nothingOrNull = "null";
                                if (_language == Language.VB)
                                {
                                    nothingOrNull = "Nothing";
                                }
                                if (fkColumn.SQLDataType == SQLType.bit)
                                {
                                    if (_language == Language.CSharp)
                                    {
                                        nothingOrNull = "false";
                                    }
                                    else
                                    {
                                        nothingOrNull = "False";
                                    }
                                }
                                else if (fkColumn.SQLDataType == SQLType.integer || fkColumn.SQLDataType == SQLType.bigint || fkColumn.SQLDataType == SQLType.smallint || fkColumn.SQLDataType == SQLType.tinyint || fkColumn.SQLDataType == SQLType.numeric || fkColumn.SQLDataType == SQLType.decimalnumber || fkColumn.SQLDataType == SQLType.money || fkColumn.SQLDataType == SQLType.smallmoney)
                                {
                                    nothingOrNull = "0";
                                }
                                else if (fkColumn.IsDateOrTimeField)
                                {
                                    nothingOrNull = "DateTime.MinValue";
                                }
                                if (_language == Language.CSharp)
                                {
                                    if (_table.Name == fkColumn.ForeignKeyTable.Name)
                                    {
                                        sb.AppendLine("                                            <td><%#: !String.IsNullOrEmpty(Item." + column.Name + ") ? Item." + delimitedForeignKeyTableName + column.Name + ".Value." + fkColumn.Name + " : " + nothingOrNull + " %></td>");
                                    }
                                    else
                                    {
                                        sb.AppendLine("                                            <td><%#: !String.IsNullOrEmpty(Item." + column.Name + ") ? Item." + delimitedForeignKeyTableName + ".Value." + fkColumn.Name + " : " + nothingOrNull + " %></td>");
                                    }
                                }
                                else
                                {
                                    if (_table.Name == fkColumn.ForeignKeyTable.Name)
                                    {
                                        sb.AppendLine("                                            <td><%#: If(Not [String].IsNullOrEmpty(Item." + column.Name + "), Item." + delimitedForeignKeyTableName + column.Name + ".Value." + fkColumn.Name + " , " + nothingOrNull + ") %></td>");
                                    }
                                    else
                                    {
                                        sb.AppendLine("                                            <td><%#: If(Not [String].IsNullOrEmpty(Item." + column.Name + "), Item." + delimitedForeignKeyTableName + ".Value." + fkColumn.Name + ", " + nothingOrNull + ") %></td>");
                                    }
                                }
                            }
                            else
                            {
                                // Non-nullable keys get the same two path shapes without any guard
                                // or fallback.
                                if (_table.Name == fkColumn.ForeignKeyTable.Name)
                                {
                                    sb.AppendLine("                                            <td><%#: Item." + delimitedForeignKeyTableName + column.Name + ".Value." + fkColumn.Name + " %></td>");
                                }
                                else
                                {
                                    sb.AppendLine("                                            <td><%#: Item." + delimitedForeignKeyTableName + ".Value." + fkColumn.Name + " %></td>");
                                }
                            }
                        }
                        else
                        {
                            // On the `Eval` path, a self-referencing tooltip column is read
                            // straight from the row by its own name. Any other column is read
                            // through the "Table.Value.Column" path string.
                            if (_table.Name == fkColumn.ForeignKeyTable.Name)
                            {
                                sb.AppendLine("                                            <td><%# Eval(\"" + fkColumn.Name + "\")%></td>");
                            }
                            else
                            {
                                sb.AppendLine("                                            <td><%# Eval(\"" + delimitedForeignKeyTableName + ".Value." + fkColumn.Name + "\")%></td>");
                            }
                        }
                        sb.AppendLine("                                        </tr>");
                    }
                    sb.AppendLine("                                    </table>");
                    sb.AppendLine("                                </div>");
                    sb.AppendLine("                            </div>");
                    sb.AppendLine("                        </ItemTemplate>");
                    sb.AppendLine("                    </asp:TemplateField> ");
                    // Records the table name followed by a comma so that a later column
                    // referencing the same table gets a suffixed name. Lookups match whole
                    // comma-delimited entries of the joined string. Here ForeignKeyTableName is
                    // appended, while the lookup above tests
                    // ForeignKeyTable.Name.
                    _delimitedForeignKeyTableNames.Append(column.ForeignKeyTableName + ",");
                }
                else
                {
                    sb.AppendLine("\t\t\t        <asp:BoundField DataField=\"" + column.Name + "\" HeaderText=\"" + column.NameWithSpaces + "\" ReadOnly=\"true\" SortExpression=\"" + column.Name + "\" " + column.GridViewItemStyleHorizontalAlign + " />");
                }
            }
            else
            {
                // Columns that are not single-key foreign keys to a selected table are shown
                // read-only. They are sortable by column name, with no template or tooltip.
                sb.AppendLine("\t\t\t        <asp:BoundField DataField=\"" + column.Name + "\" HeaderText=\"" + column.NameWithSpaces + "\" ReadOnly=\"true\" SortExpression=\"" + column.Name + "\" />");
            }
        }

        /// <summary>
        /// Emits two action columns: first an edit column whose content depends on `_gridViewType`,
        /// then a delete column. For grid types other than Select, Search and AddEdit, the edit
        /// column is written with an empty ItemTemplate.
        /// </summary>
        private void AppendAddEditDeleteTemplateFields(StringBuilder sb)
        {
            // These two helpers give the primary-key binding expressions in the `Eval` form and
            // the `Item.` form, in the syntax of `_language`. Which one is emitted depends on the
            // application type below.
            string delimitedPrimaryKeys = Functions.GetDelimitedEvalPrimaryKeys(_table, _language);
            string delimitedItemPrimaryKeys = Functions.GetDelimitedItemPrimaryKeys(_table, _language);

            sb.AppendLine("                    <asp:TemplateField>");
            // Search grids get a 60px action column, all others 30px.
            if (_gridViewType == GridViewType.Search)
            {
                sb.AppendLine("                        <ItemStyle Width=\"60px\" HorizontalAlign=\"Center\" />");
            }
            else
            {
                sb.AppendLine("                        <ItemStyle Width=\"30px\" HorizontalAlign=\"Center\" />");
            }
            sb.AppendLine("                        <ItemTemplate>");
            // Select and Search grids link to a separate add/edit page, while AddEdit grids use an
            // image button that calls a client-side script.
            if (_gridViewType == GridViewType.Select || _gridViewType == GridViewType.Search)
            {
                // The default target is the checked-form prefix, then the table name, then the
                // .aspx suffix.
                string folderName = _organizeWebForm.PrefixForCheckedWebFormAddEdit + _table.Name + MyConstants.WordDotAspx;
                if (_isOrganizeGeneratedWebForms)
                {
                    // When generated forms are organized into folders, the target becomes folder +
                    // "/" + table name + the Web word + the .aspx suffix, replacing the prefix
                    // form.
                    folderName = _organizeWebForm.FolderForCheckedWebFormAddEdit + @"/" + _table.Name + MyConstants.WordWeb + MyConstants.WordDotAspx;
                }
                if (_isUseFriendlyUrls)
                {
                    // Friendly URLs drop the extension, so "Customer.aspx" becomes "Customer".
                    // `Replace` removes every occurrence of ".aspx" in the path, not only a
                    // trailing one.
                    folderName = folderName.Replace(".aspx", "");
                }
                // Search grids and the older application type take the `Eval`-based key helpers in
                // the else branch; only ASPNET45 non-search grids use the `Item.`-based ones.
                if (_appType == ApplicationType.ASPNET45 && _gridViewType != GridViewType.Search)
                {
                    if (_isUseFriendlyUrls)
                    {
                        string forwardSlashDelimitedPrimaryKeys = Functions.GetForwardSlashDelimitedItemPrimaryKeys(_table);
                        // With friendly URLs the keys become path segments after "/update".
                        // Without them the keys become query-string pairs after
                        // "?operation=update&".
                        sb.AppendLine("                            <a href=\"" + _dotDotSlash + folderName + "/update" + forwardSlashDelimitedPrimaryKeys + "\" title=\"Click to edit\"><img src=\"" + _dotDotSlash + "Images/Edit.gif\" alt=\"\" style=\"border: none;\" /></a>");
                    }
                    else
                    {
                        string ampDelimitedPrimaryKeys = Functions.GetAmpDelimitedItemPrimaryKeys(_table);
                        sb.AppendLine("                            <a href=\"" + _dotDotSlash + folderName + "?operation=update&" + ampDelimitedPrimaryKeys + "\" title=\"Click to edit\"><img src=\"" + _dotDotSlash + "Images/Edit.gif\" alt=\"\" style=\"border: none;\" /></a>");
                    }
                }
                else
                {
                    if (_isUseFriendlyUrls)
                    {
                        string forwardSlashDelimitedPrimaryKeys = Functions.GetForwardSlashDelimitedEvalPrimaryKeys(_table);
                        sb.AppendLine("                            <a href=\"" + _dotDotSlash + folderName + "/update" + forwardSlashDelimitedPrimaryKeys + "\" title=\"Click to edit\"><img src=\"" + _dotDotSlash + "Images/Edit.gif\" alt=\"\" style=\"border: none;\" /></a>");
                    }
                    else
                    {
                        string ampDelimitedPrimaryKeys = Functions.GetAmpDelimitedEvalPrimaryKeys(_table);
                        sb.AppendLine("                            <a href=\"" + _dotDotSlash + folderName + "?operation=update&" + ampDelimitedPrimaryKeys + "\" title=\"Click to edit\"><img src=\"" + _dotDotSlash + "Images/Edit.gif\" alt=\"\" style=\"border: none;\" /></a>");
                    }
                }
            }
            else if (_gridViewType == GridViewType.AddEdit)
            {
                sb.AppendLine("                            <asp:ImageButton ID=\"IBtnEdit\" runat=\"server\" ToolTip=\"Click to edit\"");
                // The first argument is the list of key names. The comma-delimited list from the
                // helper has ", " turned into "|", so "OrderID, LineID" becomes "OrderID|LineID".
                // The key values arrive as `this.alt`, which the AlternateText binding below
                // fills.
                sb.AppendLine("\t\t\t\t\t   \t        OnClientClick=\"javascript:return editItem('" + Functions.GetCommaDelimitedPrimaryKeys(_table, _language, true, false, false).Replace(", ", "|") + "', this.alt);\"");
                sb.AppendLine("\t\t\t\t\t   \t        BorderStyle=\"None\" BackColor=\"Transparent\"");
                if (_appType == ApplicationType.ASPNET45)
                {
                    // AlternateText carries the delimited key values of the row, so the script can
                    // pair them with the names passed in OnClientClick.
                    sb.AppendLine("\t\t\t\t\t   \t        ImageUrl=\"~/Images/Edit.gif\" AlternateText='<%#: " + delimitedItemPrimaryKeys + " %>'/>");
                }
                else
                {
                    sb.AppendLine("\t\t\t\t\t   \t        ImageUrl=\"~/Images/Edit.gif\" AlternateText='<%# " + delimitedPrimaryKeys + " %>'/>");
                }
            }
            sb.AppendLine("                        </ItemTemplate>");
            sb.AppendLine("                    </asp:TemplateField>");

            // The delete column is emitted for every grid type, after the edit column.
            sb.AppendLine("\t\t\t        <asp:TemplateField>");
            sb.AppendLine("\t\t\t\t        <ItemStyle Width=\"30px\" HorizontalAlign=\"Center\" />");
            sb.AppendLine("\t\t\t\t        <ItemTemplate>");
            // Search grids use the `Eval` binding even on ASPNET45, in step with the edit link
            // above.
            if (_appType == ApplicationType.ASPNET45 && _gridViewType != GridViewType.Search)
            {
                sb.AppendLine("\t\t\t\t\t        <asp:ImageButton ID=\"IBtnDelete\" runat=\"server\" ToolTip=\"Click to delete\"");
                // The CommandArgument holds only the first primary key. The full delimited key
                // values travel in AlternateText for the script. The script's return value in
                // OnClientClick decides whether the postback that raises the GridView's Delete
                // command goes ahead.
                sb.AppendLine("\t\t\t\t\t\t        CommandArgument='<%#: Item." + _table.FirstPrimaryKeyName + " %>' BorderStyle=\"None\" BackColor=\"Transparent\"");
                sb.AppendLine("\t\t\t\t\t\t        OnClientClick=\"javascript:return deleteItem(this.name, this.alt);\"");
                sb.AppendLine("\t\t\t\t\t\t        ImageUrl=\"~/Images/Delete.png\" AlternateText='<%#: " + delimitedItemPrimaryKeys + " %>'");
                sb.AppendLine("\t\t\t\t\t\t        Width=\"16\" Height=\"16\"");
                sb.AppendLine("\t\t\t\t\t\t        CommandName=\"Delete\" />");
            }
            else
            {
                sb.AppendLine("\t\t\t\t\t        <asp:ImageButton ID=\"IBtnDelete\" runat=\"server\" ToolTip=\"Click to delete\"");
                sb.AppendLine("\t\t\t\t\t\t        CommandArgument='<%# Eval(\"" + _table.FirstPrimaryKeyName + "\") %>' BorderStyle=\"None\" BackColor=\"Transparent\"");
                sb.AppendLine("\t\t\t\t\t\t        OnClientClick=\"javascript:return deleteItem(this.name, this.alt);\"");
                sb.AppendLine("\t\t\t\t\t\t        ImageUrl=\"~/Images/Delete.png\" AlternateText='<%# " + delimitedPrimaryKeys + " %>'");
                sb.AppendLine("\t\t\t\t\t\t        Width=\"16\" Height=\"16\"");
                sb.AppendLine("\t\t\t\t\t\t        CommandName=\"Delete\" />");
            }
            sb.AppendLine("\t\t\t\t        </ItemTemplate>");
            sb.AppendLine("\t\t\t        </asp:TemplateField>");
        }

        /// <summary>
        /// Emits a column for the GridView's built-in inline editing. Its ItemTemplate holds an
        /// Edit button, and its EditItemTemplate holds Update and Cancel buttons; their CommandName
        /// values are the names the GridView treats as its edit, update and cancel commands. A
        /// delete column follows it.
        /// </summary>
        private void AppendAddGridViewInlineEditUpdateCancelDeleteTemplateFields(StringBuilder sb)
        {
            // This path always uses the `Item.` form with `<%#:`, whatever `_appType` is.
            string delimitedPrimaryKeys = Functions.GetDelimitedItemPrimaryKeys(_table, _language);

            sb.AppendLine("                    <asp:TemplateField ShowHeader=\"False\" ItemStyle-Width=\"60px\" ItemStyle-HorizontalAlign=\"Center\">");
            sb.AppendLine("                        <ItemTemplate>");
            sb.AppendLine("                            <asp:ImageButton ID=\"IBtnEdit\" runat=\"server\" ToolTip=\"Click to Edit\"");
            sb.AppendLine("                    \t\t\tImageUrl=\"~/Images/Edit.gif\" Width=\"16\" Height=\"16\"");
            sb.AppendLine("                    \t\t\tBorderStyle=\"None\" BackColor=\"Transparent\"");
            sb.AppendLine("                    \t\t\tCommandName=\"Edit\" />");
            sb.AppendLine("                        </ItemTemplate>");
            // The EditItemTemplate is shown only for the row in edit mode, replacing the single
            // Edit button with Update and Cancel.
            sb.AppendLine("                        <EditItemTemplate>");
            sb.AppendLine("                            <asp:ImageButton ID=\"IBtnUpdate\" runat=\"server\" ToolTip=\"Click to Update\"");
            sb.AppendLine("                    \t\t\tImageUrl=\"~/Images/Checked.gif\" Width=\"16\" Height=\"16\"");
            sb.AppendLine("                    \t\t\tBorderStyle=\"None\" BackColor=\"Transparent\"");
            sb.AppendLine("                    \t\t\tCommandName=\"Update\" />");
            sb.AppendLine("");
            sb.AppendLine("                            <asp:ImageButton ID=\"IBtnCancel\" runat=\"server\" ToolTip=\"Click to Cancel\"");
            sb.AppendLine("                    \t\t    ImageUrl=\"~/Images/Unchecked.gif\" Width=\"16\" Height=\"16\"");
            sb.AppendLine("                    \t\t\tBorderStyle=\"None\" BackColor=\"Transparent\"");
            sb.AppendLine("                    \t\t\tCommandName=\"Cancel\" />");
            sb.AppendLine("                        </EditItemTemplate>");
            sb.AppendLine("                    </asp:TemplateField>");
            sb.AppendLine("                    <asp:TemplateField>");
            sb.AppendLine("                    \t<ItemStyle Width=\"30px\" HorizontalAlign=\"Center\" />");
            sb.AppendLine("                    \t<ItemTemplate>");
            sb.AppendLine("\t\t\t\t\t        <asp:ImageButton ID=\"IBtnDelete\" runat=\"server\" ToolTip=\"Click to delete\"");
            // As in the other delete column, the CommandArgument is the first primary key and
            // AlternateText holds every key value for `deleteItem`.
            sb.AppendLine("\t\t\t\t\t\t        CommandArgument='<%#: Item." + _table.FirstPrimaryKeyName + " %>' BorderStyle=\"None\" BackColor=\"Transparent\"");
            sb.AppendLine("\t\t\t\t\t\t        OnClientClick=\"javascript:return deleteItem(this.name, this.alt);\"");
            sb.AppendLine("\t\t\t\t\t\t        ImageUrl=\"~/Images/Delete.png\" AlternateText='<%#: " + delimitedPrimaryKeys + " %>'");
            sb.AppendLine("\t\t\t\t\t\t        Width=\"16\" Height=\"16\"");
            sb.AppendLine("\t\t\t\t\t\t        CommandName=\"Delete\" />");
            sb.AppendLine("                    \t</ItemTemplate>");
            sb.AppendLine("                    </asp:TemplateField>");
        }

        /// <summary>
        /// Emits only the inner ItemStyle and ItemTemplate; the enclosing asp:TemplateField tags
        /// are not written here. The link points to the table's ViewRecord page, one folder up,
        /// with the keys as query-string pairs from the `Eval`-based helper.
        /// </summary>
        private void AppendMoreInfoTemplateField(StringBuilder sb)
        {
            string amdDelimitedPrimaryKeys = Functions.GetAmpDelimitedEvalPrimaryKeys(_table);
            sb.AppendLine("                        <ItemStyle Width=\"30px\" HorizontalAlign=\"Center\" />");
            sb.AppendLine("                        <ItemTemplate>");
            sb.AppendLine("                            <a href=\"../ViewRecord/" + _table.Name + MyConstants.WordWeb + MyConstants.WordDotAspx + "?" + amdDelimitedPrimaryKeys + "\" title=\"Click for more info\"><img src=\"../Images/MoreInfo.gif\" alt=\"\" style=\"border: none;\" /></a>");
            sb.AppendLine("                        </ItemTemplate>");
        }

        /// <summary>
        /// Emits a more-info column whose image button calls `viewItem` with pipe-delimited key
        /// names and passes the key values through AlternateText, the same pattern as the AddEdit
        /// edit button.
        /// </summary>
        private void AppendMoreInfoSlideTemplateField(StringBuilder sb)
        {
            string delimitedPrimaryKeys = Functions.GetDelimitedItemPrimaryKeys(_table, _language);

            sb.AppendLine("                    <asp:TemplateField>");
            sb.AppendLine("                        <ItemStyle Width=\"30px\" HorizontalAlign=\"Center\" />");
            sb.AppendLine("                        <ItemTemplate>");
            sb.AppendLine("                            <asp:ImageButton ID=\"IBtnMoreInfo\" runat=\"server\" ToolTip=\"Click for more info\"");
            // ", " is replaced with "|" here as well, so the name list matches the format that
            // `editItem` receives.
            sb.AppendLine("\t\t\t\t\t   \t        OnClientClick=\"javascript:return viewItem('" + Functions.GetCommaDelimitedPrimaryKeys(_table, _language, true, false, false).Replace(", ", "|") + "', this.alt);\"");
            sb.AppendLine("\t\t\t\t\t   \t        ImageUrl=\"~/Images/MoreInfo.gif\" AlternateText='<%# " + delimitedPrimaryKeys + " %>'");
            sb.AppendLine("\t\t\t\t\t   \t        BorderStyle=\"None\" BackColor=\"Transparent\" Width=\"16\" Height=\"16\" />");
            sb.AppendLine("                        </ItemTemplate>");
            sb.AppendLine("\t\t\t        </asp:TemplateField>");
        }

        /// <summary>
        /// Emits a one-cell table that hosts the pager literal "LitPager"; its HTML is set
        /// elsewhere. The header color and alignment come from the current grid theme. The table
        /// width is `_fixedGridWidth` pixels, so the pager lines up with a fixed-width grid.
        /// </summary>
        private void AppendSearchPager(StringBuilder sb)
        {
            string color = Functions.GetGridViewHeaderColorByTheme(_gridViewStyle);
            string alignment = Functions.GetPagerAlignmentByTheme(_gridViewStyle);

            sb.AppendLine("\t        <table class=\"gridviewGridLines\" cellspacing=\"0\" cellpadding=\"8\" rules=\"all\" border=\"1\" style=\"color:Black; width: " + _fixedGridWidth + "px;border-collapse:collapse;\">");
            sb.AppendLine("\t            <tr class=\"gridviewPagerStyle\" align=\"" + alignment + "\" style=\"" + color + "\">");
            sb.AppendLine("\t                <td><asp:Literal ID=\"LitPager\" runat=\"server\" /></td>");
            sb.AppendLine("\t            </tr>");
            sb.AppendLine("\t        </table>");
        }

        /// <summary>
        /// Declares the page's ObjectDataSource against the table's BusinessObject class, with
        /// SelectAll for reading, sorting through "sortExpression", and Delete wired to a Deleted
        /// handler. Its DeleteParameters list every primary-key column in order.
        /// </summary>
        private void AppendObjectDataSourceWithDelete(StringBuilder sb)
        {
            sb.AppendLine("    <asp:ObjectDataSource ID=\"ObjectDataSource1\" runat=\"server\"");
            sb.AppendLine("        TypeName=\"" + _nameSpace + ".BusinessObject." + _table.Name + "\"");
            sb.AppendLine("        SelectMethod=\"SelectAll\" SortParameterName=\"sortExpression\"");
            sb.AppendLine("        DeleteMethod=\"Delete\" ondeleted=\"ObjectDataSource1_Deleted\">");
            sb.AppendLine("        <DeleteParameters>");
            foreach (Column pkColumn in _table.PrimaryKeyColumns)
            {
                // A key whose native type is "Guid" is declared as a String parameter; any other
                // native type name is written unchanged.
                string systemTypeNativeIfGuidThenString = pkColumn.SystemTypeNative == "Guid" ? "String" : pkColumn.SystemTypeNative;
                sb.AppendLine("\t       <asp:Parameter Name=\"" + pkColumn.Name + "\" Type=\"" + systemTypeNativeIfGuidThenString + "\" />");
            }
            sb.AppendLine("        </DeleteParameters>");
            sb.AppendLine("    </asp:ObjectDataSource>");
        }

        /// <summary>
        /// This is the same data source without delete support, for grids that do not delete
        /// through it.
        /// </summary>
        private void AppendObjectDataSourceNoDelete(StringBuilder sb)
        {
            sb.AppendLine("    <asp:ObjectDataSource ID=\"ObjectDataSource1\" runat=\"server\"");
            sb.AppendLine("        TypeName=\"" + _nameSpace + ".BusinessObject." + _table.Name + "\"");
            sb.AppendLine("        SelectMethod=\"SelectAll\" SortParameterName=\"sortExpression\">");
            sb.AppendLine("    </asp:ObjectDataSource>");
        }

        /// <summary>
        /// This is the same read-only data source, plus a Selected event hook so the page can react
        /// after SelectAll runs.
        /// </summary>
        private void AppendObjectDataSourceWithOnSelected(StringBuilder sb)
        {
            sb.AppendLine("    <asp:ObjectDataSource ID=\"ObjectDataSource1\" runat=\"server\"");
            sb.AppendLine("        TypeName=\"" + _nameSpace + ".BusinessObject." + _table.Name + "\"");
            sb.AppendLine("        SelectMethod=\"SelectAll\" SortParameterName=\"sortExpression\"");
            sb.AppendLine("        onselected=\"ObjectDataSource1_Selected\">");
            sb.AppendLine("    </asp:ObjectDataSource>");
        }

        /// <summary>
        /// Declares a data source filtered by a foreign key. The select method name is built as
        /// "Select" + table + the List word + "By" + `_fkTable.Name`. Its key parameter is read
        /// from the SelectedValue of the drop-down "Ddl" + `_fkTable.Name`, using the foreign key's
        /// name and native type.
        /// </summary>
        private void AppendObjectDataSourceWithOnSelectParameters(StringBuilder sb)
        {
            sb.AppendLine("    <asp:ObjectDataSource ID=\"ObjectDataSource1\" runat=\"server\"");
            sb.AppendLine("        TypeName=\"" + _nameSpace + ".BusinessObject." + _table.Name + "\"");
            sb.AppendLine("        SelectMethod=\"Select" + _table.Name + MyConstants.WordList + "By" + _fkTable.Name + "\" SortParameterName=\"sortExpression\">");
            sb.AppendLine("        <SelectParameters>");
            // sortExpression is declared explicitly so it matches SortParameterName, and the
            // select method receives it alongside the filter value.
            sb.AppendLine("            <asp:Parameter Name=\"sortExpression\" Type=\"String\" />");
            sb.AppendLine("            <asp:ControlParameter ControlID=\"Ddl" + _fkTable.Name + "\" Type=\"" + _fkColumn.ForeignKeySystemTypeNative + "\" PropertyName=\"SelectedValue\" Name=\"" + _fkColumn.ForeignKeyColumnName + "\" />");
            sb.AppendLine("        </SelectParameters>");
            sb.AppendLine("    </asp:ObjectDataSource>");
        }

        /// <summary>
        /// Emits one ObjectDataSource for each distinct foreign-key table referenced by a
        /// single-key, selected-table column of `_table`. Each one calls that table's
        /// Select…DropDownListData method. The local builder records the IDs already written, so
        /// two columns that reference the same table produce a single data source. For example,
        /// BillToCustomerID and ShipToCustomerID both give "OdsCustomer…" once.
        /// </summary>
        private void AppendDropDownListDataSource(StringBuilder sb)
        {
            StringBuilder delimitedForeignKeyTableNames = new StringBuilder();
            foreach (Column pkColumn in _table.Columns)
            {
                if (pkColumn.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                {
                    // The data source ID is "Ods" + referenced table name + the DropDownListData
                    // word. The same ID is the key for the repeat test.
                    string odsDropDownListDatKeyTableName = @"Ods" + pkColumn.ForeignKeyTableName + MyConstants.WordDropDownListData;
                    // The repeat test uses the same whole-entry comma matching as the foreign-key
                    // column method. Because the builder is local, the record starts empty on each
                    // call.
                    if (!("," + delimitedForeignKeyTableNames.ToString()).Contains("," + odsDropDownListDatKeyTableName + ","))
                    {
                        sb.AppendLine("");
                        sb.AppendLine("    <asp:ObjectDataSource ID=\"" + odsDropDownListDatKeyTableName + "\" runat=\"server\"");
                        sb.AppendLine("        SelectMethod=\"Select" + pkColumn.ForeignKeyTableName + "DropDownListData\"");
                        sb.AppendLine("        TypeName=\"" + _nameSpace + ".BusinessObject." + pkColumn.ForeignKeyTableName + "\"");
                        sb.AppendLine("        OldValuesParameterFormatString=\"original_{0}\" />");
                        delimitedForeignKeyTableNames.Append(odsDropDownListDatKeyTableName + ",");
                    }
                }
            }
        }

        /// <summary>
        /// This is the model-binding counterpart in C#. For each distinct referenced table it emits
        /// a public method named "Get" + table + the DropDownListData word, returning a List of
        /// that table's type from the business object's select method. Repeats are skipped with the
        /// same comma-delimited check.
        /// </summary>
        private void AppendDropDownListDataModelBinding(StringBuilder sb)
        {
            StringBuilder delimitedForeignKeyTableNames = new StringBuilder();
            foreach (Column pkColumn in _table.Columns)
            {
                if (pkColumn.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                {
                    string odsDropDownListDatKeyTableName = @"Get" + pkColumn.ForeignKeyTableName + MyConstants.WordDropDownListData;
                    if (!("," + delimitedForeignKeyTableNames.ToString()).Contains("," + odsDropDownListDatKeyTableName + ","))
                    {
                        sb.AppendLine("");
                        // The emitted method is public and takes no parameters.
                        sb.AppendLine("        public List<" + pkColumn.ForeignKeyTable.Name + "> " + odsDropDownListDatKeyTableName + "()");
                        sb.AppendLine("        {");
                        sb.AppendLine("            return " + pkColumn.ForeignKeyTableNameFullyQualifiedBusinessObject + ".Select" + pkColumn.ForeignKeyTableName + MyConstants.WordDropDownListData + "();");
                        sb.AppendLine("        }");
                        delimitedForeignKeyTableNames.Append(odsDropDownListDatKeyTableName + ",");
                    }
                }
            }
        }

        /// <summary>
        /// This is the VB form of the model-binding methods, with the same naming, repeat check and
        /// return value. It emits Function … End Function blocks instead of C# braces.
        /// </summary>
        private void AppendDropDownListDataModelBindingVB(StringBuilder sb)
        {
            StringBuilder delimitedForeignKeyTableNames = new StringBuilder();
            foreach (Column pkColumn in _table.Columns)
            {
                if (pkColumn.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                {
                    string odsDropDownListDatKeyTableName = @"Get" + pkColumn.ForeignKeyTableName + MyConstants.WordDropDownListData;
                    if (!("," + delimitedForeignKeyTableNames.ToString()).Contains("," + odsDropDownListDatKeyTableName + ","))
                    {
                        sb.AppendLine("");
                        // The emitted text for the VB variant is Public, as model binding needs,
                        // and uses the VB generic form List(Of T).
                        sb.AppendLine("        Public Function " + odsDropDownListDatKeyTableName + "() As List(Of " + pkColumn.ForeignKeyTable.Name + ")");
                        sb.AppendLine("            Return " + pkColumn.ForeignKeyTableNameFullyQualifiedBusinessObject + ".Select" + pkColumn.ForeignKeyTableName + MyConstants.WordDropDownListData + "()");
                        sb.AppendLine("        End Function");
                        delimitedForeignKeyTableNames.Append(odsDropDownListDatKeyTableName + ",");
                    }
                }
            }
        }

        /// <summary>
        /// Emits the single drop-down data source for the filter table `_fkTable`, using the same
        /// ID and attribute pattern as the per-column version.
        /// </summary>
        private void AppendDropDownListDataSourceForFilterBy(StringBuilder sb)
        {
            StringBuilder delimitedForeignKeyTableNames = new StringBuilder();
            string odsDropDownListDatKeyTableName = @"Ods" + _fkTable.Name + MyConstants.WordDropDownListData;
            if (!("," + delimitedForeignKeyTableNames.ToString()).Contains("," + odsDropDownListDatKeyTableName + ","))
            {
                sb.AppendLine("");
                sb.AppendLine("    <asp:ObjectDataSource ID=\"" + odsDropDownListDatKeyTableName + "\" runat=\"server\"");
                sb.AppendLine("        SelectMethod=\"Select" + _fkTable.Name + "DropDownListData\"");
                sb.AppendLine("        TypeName=\"" + _nameSpace + ".BusinessObject." + _fkTable.Name + "\"");
                sb.AppendLine("        OldValuesParameterFormatString=\"original_{0}\" />");
                delimitedForeignKeyTableNames.Append(odsDropDownListDatKeyTableName + ",");
            }
        }
    }
}
