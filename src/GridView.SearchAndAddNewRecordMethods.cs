/*
 * Generates, as text, the private helper methods of one table's grid page in either C# or VB. For
 * searching, it produces a check that at least one search field is filled and that typed fields
 * parse, plus a paged, sorted data bind. For adding records, it produces panel toggling, clearing
 * of the input controls and form validation. Each entry point walks the table's primary-key
 * columns first and then its other columns, with per-column helpers appending fragments to
 * separate StringBuilders that are stitched into fixed method text afterwards. The helpers read
 * the shared _language and _table fields to choose syntax and naming.
 */
using System;
using System.Text;

namespace AspxFormsGen5
{
    partial class GridView
    {
        #region AppendSearchPrivateMethods

        /// <summary>
        /// Writes the C# IsSearchFieldsValid and FillGridViewDataSourceUsingSearch methods. Key
        /// columns come first and the remaining columns second, and binary or spatial columns are
        /// skipped in both passes. Each eligible column adds one emptiness clause, one clear line
        /// and one conversion block, and also a type check unless it is a foreign key. For a table
        /// with key Id and column Name, the emptiness condition becomes 'String.IsNullOrEmpty(a)
        /// &amp;&amp; String.IsNullOrEmpty(b)', where a and b are the two controls' value
        /// expressions.
        /// </summary>
        private void AppendSearchPrivateMethods(StringBuilder sb)
        {
            // Passed by reference through both loops, so only the very first qualifying column
            // omits the leading joiner.
            bool isFirstColumn = true;
            StringBuilder stringIsNull = new StringBuilder();
            StringBuilder validation = new StringBuilder();
            StringBuilder clearValues = new StringBuilder();
            StringBuilder convertTo = new StringBuilder();
            foreach (Column column in _table.PrimaryKeyColumns)
            {
                if (!column.IsBinaryOrSpatialDataType)
                {
                    // The three fragments receive each column in the same order, so clauses, clear
                    // lines and conversions follow the same key-first column sequence.
                    AppendSearchPrivateMethodsStringIsNullOrEmpty(ref isFirstColumn, stringIsNull, column);
                    clearValues.AppendLine("            " + column.VariableFieldAssignmentClearValues);
                    AppendSearchPrivateMethodsConvertTo(convertTo, column);

                    // Foreign-key columns get no parse check here, even when their type is
                    // numeric.
                    if (!column.IsForeignKey)
                        AppendSearchPrivateMethodsValidation(validation, column);
                }
            }
            // The first loop already covered the key columns, so IsPrimaryKey is excluded here to
            // keep any column from being emitted twice.
            foreach (Column column in _table.Columns)
            {
                if (!column.IsPrimaryKey && !column.IsBinaryOrSpatialDataType)
                {
                    AppendSearchPrivateMethodsStringIsNullOrEmpty(ref isFirstColumn, stringIsNull, column);
                    clearValues.AppendLine("            " + column.VariableFieldAssignmentClearValues);
                    AppendSearchPrivateMethodsConvertTo(convertTo, column);

                    if (!column.IsForeignKey)
                        AppendSearchPrivateMethodsValidation(validation, column);
                }
            }

            #region Append to sb

            sb.AppendLine("");
            sb.AppendLine("        private bool IsSearchFieldsValid()");
            sb.AppendLine("        {");
            sb.AppendLine("            bool isValid = true;");
            sb.AppendLine("            StringBuilder sb = new StringBuilder();");
            // The generated method resets _validationErrors on every call, so a message from an
            // earlier failed search does not survive a later valid one.
            sb.AppendLine("            _validationErrors = String.Empty;");
            sb.AppendLine("");

            sb.AppendLine("            // check if at least one control has a value");
            // The condition is true only when every search control is empty, so the type checks in
            // the else branch run only once something has been entered.
            sb.AppendLine("            if(" + stringIsNull.ToString() + ")");
            sb.AppendLine("            {");
            sb.AppendLine("                sb.Append(\"- At least one search value must be filled<br>\");");
            sb.AppendLine("                isValid = false;");
            sb.AppendLine("            }");
            sb.AppendLine("            else");
            sb.AppendLine("            {");
            sb.Append(validation.ToString());
            sb.AppendLine("            }");
            sb.AppendLine("");

            sb.AppendLine("            if (!isValid)");
            // Errors are stored only on failure; on success the field keeps the empty string set
            // at the start of the method.
            sb.AppendLine("                _validationErrors = sb.ToString();");
            sb.AppendLine("");
            sb.AppendLine("            return isValid;");
            sb.AppendLine("        }");
            sb.AppendLine("");
            sb.AppendLine("        private void FillGridViewDataSourceUsingSearch(bool isFromSearchButton = false)");
            sb.AppendLine("        {");
            sb.AppendLine("            // everything is nullable, only items being searched for should be filled");
            // Resetting every search variable first keeps a value from an earlier search from
            // being reused after its control is emptied; the conversions that follow refill only
            // the controls that hold text.
            sb.Append(clearValues.ToString());
            sb.AppendLine("");
            sb.Append(convertTo.ToString());
            // Trim drops the joining space when nothing is set: "Name" and "ASC" give "Name ASC",
            // while two empty literals give "" rather than " ".
            sb.AppendLine("            string sortExpression = (LitSortExpression.Text + \" \" + LitSortDirection.Text).Trim();");
            sb.AppendLine("            string parameter = Request[\"__EVENTARGUMENT\"];");
            sb.AppendLine("            int totalRowCount;");
            sb.AppendLine("            int startRowIndex;");
            sb.AppendLine("");
            // A search click, or a GridView sort postback whose event argument contains 'Sort$',
            // restarts at the first page. Any other call keeps the page stored in LitCurrentPage;
            // for example, page 3 with PageSize 10 gives startRowIndex (3 - 1) * 10 = 20.
            sb.AppendLine("            if (isFromSearchButton || (!String.IsNullOrEmpty(parameter) && parameter.Contains(\"Sort$\")))");
            sb.AppendLine("            {");
            sb.AppendLine("                startRowIndex = 0;");
            sb.AppendLine("                LitCurrentPage.Text = \"1\";");
            sb.AppendLine("            }");
            sb.AppendLine("            else");
            sb.AppendLine("                startRowIndex = (Convert.ToInt32(LitCurrentPage.Text) - 1) * GridView1.PageSize;");
            sb.AppendLine("");
            // The business object returns one page of rows and reports the full match count
            // through totalRowCount, which the pager arithmetic below depends on.
            sb.AppendLine("            GridView1.DataSource = " + _table.NameFullyQualifiedBusinessObject + ".SelectSkipAndTakeDynamicWhere(" + Functions.GetCommaDelimitedParamsForPassingToSearchMethod(_table) +", GridView1.PageSize, startRowIndex, out totalRowCount, sortExpression);");
            sb.AppendLine("            GridView1.DataBind();");
            sb.AppendLine("");
            // Integer ceiling: 25 rows at PageSize 10 give 24 / 10 + 1 = 3 pages, and 20 rows give
            // 19 / 10 + 1 = 2. Zero rows give -1 / 10 + 1 = 1, because integer division truncates
            // toward zero, so BuildPager receives at least 1.
            sb.AppendLine("            int pageCount = (totalRowCount - 1) / GridView1.PageSize + 1;");
            sb.AppendLine("            BuildPager(pageCount);");
            sb.AppendLine("        }");

            #endregion
        }

        /// <summary>
        /// VB counterpart of AppendSearchPrivateMethods, with the same column passes and the same
        /// generated logic. It also builds clearValues1 itself as the argument list for
        /// SelectSkipAndTakeDynamicWhere, where the C# version calls
        /// Functions.GetCommaDelimitedParamsForPassingToSearchMethod.
        /// </summary>
        private void AppendSearchPrivateMethodsVB(StringBuilder sb)
        {
            bool isFirstColumn = true;
            StringBuilder stringIsNull = new StringBuilder();
            StringBuilder validation = new StringBuilder();
            StringBuilder clearValues = new StringBuilder();
            StringBuilder convertTo = new StringBuilder();
            // Collects the search variables as a ', '-terminated argument list, so
            // GridView1.PageSize can follow it directly in the generated call.
            StringBuilder clearValues1 = new StringBuilder();
            foreach (Column column in _table.PrimaryKeyColumns)
            {
                if (!column.IsBinaryOrSpatialDataType)
                {
                    AppendSearchPrivateMethodsStringIsNullOrEmpty(ref isFirstColumn, stringIsNull, column);
                    clearValues.AppendLine("            " + column.VariableFieldAssignmentClearValues);
                    AppendSearchPrivateMethodsConvertTo(convertTo, column);

                    if (!column.IsForeignKey)
                        AppendSearchPrivateMethodsValidation(validation, column);
                }
            }
            foreach (Column column in _table.Columns)
            {
                if (!column.IsPrimaryKey && !column.IsBinaryOrSpatialDataType)
                {
                    AppendSearchPrivateMethodsStringIsNullOrEmpty(ref isFirstColumn, stringIsNull, column);
                    clearValues.AppendLine("            " + column.VariableFieldAssignmentClearValues);
                    AppendSearchPrivateMethodsConvertTo(convertTo, column);

                    if (!column.IsForeignKey)
                        AppendSearchPrivateMethodsValidation(validation, column);
                }
            }
            // This pass takes key and non-key columns alike, in _table.Columns order, skipping
            // only binary or spatial types. The argument order therefore follows the table's
            // column order rather than the key-first order used above.
            foreach (Column column in _table.Columns)
            {
                if (!column.IsBinaryOrSpatialDataType)
                {
                    // Lowercasing both names makes the match case-insensitive, as VB identifiers
                    // are. For example, a column Status in a table Status is passed with the
                    // suffix 1 after its camel-style name.
                    if (column.Name.ToLower() == _table.Name.ToLower())
                        clearValues1.Append(column.NameCamelStyle + "1, ");
                    else
                        clearValues1.Append(column.NameCamelStyle + ", ");
                }
            }

            #region Append to sb

            sb.AppendLine("");
            sb.AppendLine("        Private Function IsSearchFieldsValid() As Boolean");
            sb.AppendLine("            Dim isValid As Boolean = True");
            sb.AppendLine("            Dim sb As New StringBuilder()");
            sb.AppendLine("            _validationErrors = String.Empty");
            sb.AppendLine("");
            sb.AppendLine("            ' check if at least one control has a value");
            // The helpers choose their joiner and syntax from _language, not from which of these
            // two methods runs, so this VB text is consistent only when _language is not CSharp.
            sb.AppendLine("            If " + stringIsNull.ToString() + " Then");
            sb.AppendLine("                sb.Append(\"- At least one search value must be filled<br>\")");
            sb.AppendLine("                isValid = False");
            sb.AppendLine("            Else");
            sb.Append(validation.ToString());
            sb.AppendLine("            End If");
            sb.AppendLine("");
            sb.AppendLine("            If Not isValid Then");
            sb.AppendLine("                _validationErrors = sb.ToString()");
            sb.AppendLine("            End If");
            sb.AppendLine("");
            sb.AppendLine("            Return isValid");
            sb.AppendLine("        End Function");
            sb.AppendLine("");
            sb.AppendLine("        Private Sub FillGridViewDataSourceUsingSearch(Optional ByVal isFromSearchButton As Boolean = False)");
            sb.AppendLine("            ' everything is nullable, only items being searched for should be filled");
            sb.Append(clearValues.ToString());
            sb.AppendLine("");
            sb.Append(convertTo.ToString());
            sb.AppendLine("            Dim sortExpression As String = (LitSortExpression.Text & \" \" & LitSortDirection.Text).Trim()");
            sb.AppendLine("            Dim parameter As String = Request(\"__EVENTARGUMENT\")");
            sb.AppendLine("            Dim totalRowCount As Integer");
            sb.AppendLine("            Dim startRowIndex As Integer");
            sb.AppendLine("");
            // Or evaluates both sides, and the right side uses AndAlso so that Contains is reached
            // only for a non-empty parameter.
            sb.AppendLine("            If isFromSearchButton Or (Not [String].IsNullOrEmpty(parameter) AndAlso parameter.Contains(\"Sort$\")) Then");
            sb.AppendLine("                startRowIndex = 0");
            sb.AppendLine("                LitCurrentPage.Text = \"1\"");
            sb.AppendLine("            Else");
            sb.AppendLine("                startRowIndex = (Convert.ToInt32(LitCurrentPage.Text) - 1) * GridView1.PageSize");
            sb.AppendLine("            End If");
            sb.AppendLine("");
            // clearValues1 already ends with ', ', so GridView1.PageSize follows without another
            // separator, and totalRowCount is passed without the out keyword that C# needs.
            sb.AppendLine("            GridView1.DataSource = " + _table.NameFullyQualifiedBusinessObject + ".SelectSkipAndTakeDynamicWhere(" + clearValues1.ToString() + "GridView1.PageSize, startRowIndex, totalRowCount, sortExpression)");
            sb.AppendLine("            GridView1.DataBind()");
            sb.AppendLine("");
            // The escaped backslash emits VB's integer division, which truncates like C#'s int
            // '/', so the page counts match: 25 rows at PageSize 10 still yield 3.
            sb.AppendLine("            Dim pageCount As Integer = (totalRowCount - 1) \\ GridView1.PageSize + 1");
            sb.AppendLine("            BuildPager(pageCount)");
            sb.AppendLine("        End Sub");

            #endregion
        }

        /// <summary>
        /// Appends one TryParse check for a numeric or date column into the else branch of the
        /// generated IsSearchFieldsValid; any other type appends nothing. The check runs only when
        /// the control holds text. A failed parse adds one message line and clears isValid without
        /// returning, so several bad fields are all reported together.
        /// </summary>
        private void AppendSearchPrivateMethodsValidation(StringBuilder validation, Column column)
        {
            // Only numeric and date types get a TryParse check, and strings need none. "int" is
            // matched as a substring, so names like Int32 or Int64 qualify as well. The "date"
            // test lowercases the type name like the other tests.
            if (column.SystemType.ToLower().Contains("int") || column.SystemType.ToLower() == "decimal" || column.SystemType.ToLower() == "single" ||
                column.SystemType.ToLower() == "long" || column.SystemType.ToLower() == "short" || column.SystemType.ToLower() == "double" ||
                column.SystemType.ToLower().Contains("date"))
            {
                // Syntax follows _language, so the same column produces either braces and
                // semicolons or If and End If blocks.
                if (_language == Language.CSharp)
                {
                    validation.AppendLine("                if (!String.IsNullOrEmpty(" + column.WebControllValue + "))");
                    validation.AppendLine("                {");
                    // The parsed value goes into a local named after the column and declared
                    // inside the generated braces. Only the success flag is read afterwards, and
                    // the local's scope ends with the check.
                    validation.AppendLine("                    " + column.SystemType + " " + column.NameCamelStyle + ";");
                    validation.AppendLine("                    bool is" + column.Name + "Valid = " + column.SystemTypeNative + ".TryParse(" + column.WebControllValue + ", out " + column.NameCamelStyle + ");");
                    validation.AppendLine("");
                    validation.AppendLine("                    if (!is" + column.Name + "Valid)");
                    validation.AppendLine("                    {");
                    // The same "date" test as above picks the date message or the number
                    // message.
                    if (column.SystemType.ToLower().Contains("date"))
                        validation.AppendLine("                        sb.Append(\"- " + column.NameWithSpaces + " is an invalid date<br>\");");
                    else
                        validation.AppendLine("                        sb.Append(\"- " + column.NameWithSpaces + " is an invalid number<br>\");");
                    validation.AppendLine("                        isValid = false;");
                    validation.AppendLine("                    }");
                    validation.AppendLine("                }");
                    validation.AppendLine("");
                }
                else
                {
                    // VB form of the same check: the out argument is passed positionally without a
                    // keyword, and the If block scopes the local.
                    validation.AppendLine("                If Not [String].IsNullOrEmpty(" + column.WebControllValue + ") Then");
                    validation.AppendLine("                    Dim " + column.NameCamelStyle + " As " + column.SystemType);
                    validation.AppendLine("                    Dim is" + column.Name + "Valid As Boolean = " + column.SystemTypeNative + ".TryParse(" + column.WebControllValue + ", " + column.NameCamelStyle + ")");
                    validation.AppendLine("");
                    validation.AppendLine("                    If Not is" + column.Name + "Valid Then");
                    if (column.SystemType.ToLower().Contains("date"))
                        validation.AppendLine("                        sb.Append(\"- " + column.NameWithSpaces + " is an invalid date<br>\")");
                    else
                        validation.AppendLine("                        sb.Append(\"- " + column.NameWithSpaces + " is an invalid number<br>\")");
                    validation.AppendLine("                        isValid = False");
                    validation.AppendLine("                    End If");
                    validation.AppendLine("                End If");
                    validation.AppendLine("");
                }
            }
        }

        /// <summary>
        /// Adds one IsNullOrEmpty test for a column to the emptiness condition, reading the control
        /// the generated page uses for that column. That is a dropdown's SelectedValue for bit
        /// columns, a Txt text box for single-key foreign keys, and WebControllValue otherwise.
        /// Tests are joined with '&amp;&amp;' or 'AndAlso', so the generated condition stops at the
        /// first filled control.
        /// </summary>
        private void AppendSearchPrivateMethodsStringIsNullOrEmpty(ref bool isFirstColumn, StringBuilder stringIsNull, Column column)
        {
            string w = column.WebControllValue;
            // The bit test is checked first, so a bit column that is also a foreign key still
            // reads its dropdown.
            if (column.SQLDataType == SQLType.bit)
                w = "Ddl" + column.Name + ".SelectedValue";
            else if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                w = "Txt" + column.Name + ".Text";

            if (_language == Language.CSharp)
            {
                if (isFirstColumn)
                {
                    stringIsNull.Append("String.IsNullOrEmpty(" + w + ")");
                    isFirstColumn = false;
                }
                else
                    stringIsNull.Append(" && String.IsNullOrEmpty(" + w + ")");
            }
            else
            {
                if (isFirstColumn)
                {
                    // Bracketing String escapes the VB keyword so the call resolves on the String
                    // type.
                    stringIsNull.Append("[String].IsNullOrEmpty(" + w + ")");
                    isFirstColumn = false;
                }
                else
                    stringIsNull.Append(" AndAlso [String].IsNullOrEmpty(" + w + ")");
            }
        }

        /// <summary>
        /// Appends one column's search variable to a ', '-terminated argument list. The VB branch
        /// applies the same '1' suffix rule as clearValues1 in AppendSearchPrivateMethodsVB, and
        /// the C# branch never adds a suffix.
        /// </summary>
        private void AppendSearchPrivateMethodsDynamicVariables(StringBuilder dynamicWhereVariables, Column column)
        {
            if (_language == Language.CSharp)
                dynamicWhereVariables.Append(column.NameCamelStyle + ", ");
            else
            {
                if (column.Name.ToLower() == _table.Name.ToLower())
                    dynamicWhereVariables.Append(column.NameCamelStyle + "1, ");
                else
                    dynamicWhereVariables.Append(column.NameCamelStyle + ", ");
            }
        }

        /// <summary>
        /// Appends a guarded assignment that turns one control's text into its search variable,
        /// followed by a blank line. Its three cases match the control choice in
        /// AppendSearchPrivateMethodsStringIsNullOrEmpty, so the emptiness test and the conversion
        /// read the same control. Bit columns go through Convert.ToBoolean on a dropdown value,
        /// single-key foreign keys read a Txt box, and other columns use their own assignment text.
        /// </summary>
        private void AppendSearchPrivateMethodsConvertTo(StringBuilder convertTo, Column column)
        {
            if (_language == Language.CSharp)
            {
                if (column.SQLDataType == SQLType.bit)
                {
                    // An empty dropdown value means no filter on this column, so the variable
                    // stays as the generated clear line left it.
                    convertTo.AppendLine("            if (!String.IsNullOrEmpty(Ddl" + column.Name + ".SelectedValue))");
                    convertTo.AppendLine("                " + column.NameCamelStyle + " = Convert.ToBoolean(Ddl" + column.Name + ".SelectedValue);");
                }
                else if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                {
                    convertTo.AppendLine("            if (!String.IsNullOrEmpty(Txt" + column.Name + ".Text))");
                    if (column.IsStringField)
                        convertTo.AppendLine("                " + column.NameCamelStyle + " = Txt" + column.Name + ".Text;");
                    else
                        convertTo.AppendLine("                " + column.NameCamelStyle + " = Convert.To" + column.SystemTypeNative + "(Txt" + column.Name + ".Text);");
                }
                else
                {
                    convertTo.AppendLine("            if (!String.IsNullOrEmpty(" + column.WebControllValue + "))");
                    convertTo.AppendLine("                " + column.VariableFieldAssignment);
                }
            }
            else
            {
                if (column.SQLDataType == SQLType.bit)
                {
                    convertTo.AppendLine("            If Not [String].IsNullOrEmpty(Ddl" + column.Name + ".SelectedValue) Then");
                    // A bit column named like its table assigns to the suffixed variable, the same
                    // name that clearValues1 passes to the search call.
                    if (column.Name.ToLower() == _table.Name.ToLower())
                        convertTo.AppendLine("                " + column.NameCamelStyle + "1 = Convert.ToBoolean(Ddl" + column.Name + ".SelectedValue)");
                    else
                        convertTo.AppendLine("                " + column.NameCamelStyle + " = Convert.ToBoolean(Ddl" + column.Name + ".SelectedValue)");
                    convertTo.AppendLine("            End If");
                }
                else if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                {
                    convertTo.AppendLine("            If Not [String].IsNullOrEmpty(Txt" + column.Name + ".Text) Then");
                    if (column.IsStringField)
                        convertTo.AppendLine("                " + column.NameCamelStyle + " = Txt" + column.Name + ".Text");
                    else
                        convertTo.AppendLine("                " + column.NameCamelStyle + " = Convert.To" + column.SystemTypeNative + "(Txt" + column.Name + ".Text)");
                    convertTo.AppendLine("            End If");

                }
                else
                {
                    convertTo.AppendLine("            If Not [String].IsNullOrEmpty(" + column.WebControllValue + ") Then");
                    convertTo.AppendLine("                " + column.VariableFieldAssignment);
                    convertTo.AppendLine("            End If");
                }
            }
            // The blank line separates each column's block in the generated method body.
            convertTo.AppendLine("");
        }

        #endregion AppendSearchPrivateMethods

        #region AppendAddNewRecordPrivateMethods

        /// <summary>
        /// Appends the statements that copy one control's value onto the object being inserted. Bit
        /// columns are assigned from WebControllValue without a guard. Identity, computed,
        /// IsUniqueIdWithNewId and IsDateWithGetDate columns get no statement. Every other column
        /// is assigned only when its control has text, so an empty control leaves the property as
        /// the object already held it.
        /// </summary>
        private void AppendAddNewRecordConvertTo(StringBuilder convertTo, Column column)
        {
            if (_language == Language.CSharp)
            {
                // The bit test comes before the exclusions, so a bit column gets its statement
                // even if one of those flags is also set.
                if (column.SQLDataType == SQLType.bit)
                    convertTo.AppendLine("                    " + _table.VariableObjName + "." + column.Name + " = " + column.WebControllValue + ";");
                else if (!column.IsIdentity && !column.IsComputed
                    && !column.IsUniqueIdWithNewId && !column.IsDateWithGetDate)
                {
                    // Single-key foreign keys read a Txt text box, converting through Convert.To
                    // plus the native type unless the field is a string. Their target object is
                    // named obj followed by the column's TableName, whereas bit columns use
                    // _table.VariableObjName.
                    if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                    {
                        if (column.IsStringField)
                        {
                            convertTo.AppendLine("                    if (!String.IsNullOrEmpty(Txt" + column.Name + ".Text))");
                            convertTo.AppendLine("                        obj" + column.TableName + "." + column.Name + " = Txt" + column.Name + ".Text;");
                        }
                        else
                        {
                            convertTo.AppendLine("                    if (!String.IsNullOrEmpty(Txt" + column.Name + ".Text))");
                            convertTo.AppendLine("                        obj" + column.TableName + "." + column.Name + " = Convert.To" + column.SystemTypeNative + "(Txt" + column.Name + ".Text);");
                        }
                    }
                    else
                    {
                        convertTo.AppendLine("                    if (!String.IsNullOrEmpty(" + column.WebControllValue + "))");
                        convertTo.AppendLine("                        " + column.WebControlFieldAssignment);
                    }
                }
            }
            else
            {
                // VB mirror of the C# branch: each guard is closed by End If and the statements
                // carry no terminators.
                if (column.SQLDataType == SQLType.bit)
                    convertTo.AppendLine("                    " + _table.VariableObjName + "." + column.Name + " = " + column.WebControllValue);
                else if (!column.IsIdentity && !column.IsComputed
                    && !column.IsUniqueIdWithNewId && !column.IsDateWithGetDate)
                {
                    if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                    {
                        if (column.IsStringField)
                        {
                            convertTo.AppendLine("                    If Not [String].IsNullOrEmpty(Txt" + column.Name + ".Text) Then");
                            convertTo.AppendLine("                        obj" + column.TableName + "." + column.Name + " = Txt" + column.Name + ".Text");
                            convertTo.AppendLine("                    End If");
                        }
                        else
                        {
                            convertTo.AppendLine("                    If Not [String].IsNullOrEmpty(Txt" + column.Name + ".Text) Then");
                            convertTo.AppendLine("                        obj" + column.TableName + "." + column.Name + " = Convert.To" + column.SystemTypeNative + "(Txt" + column.Name + ".Text)");
                            convertTo.AppendLine("                    End If");
                        }
                    }
                    else
                    {
                        convertTo.AppendLine("                    If Not [String].IsNullOrEmpty(" + column.WebControllValue + ") Then");
                        convertTo.AppendLine("                        " + column.WebControlFieldAssignment);
                        convertTo.AppendLine("                    End If");
                    }
                }
            }
            convertTo.AppendLine("");
        }

        /// <summary>
        /// Writes the C# ShowAddPanel, HideAddPanel, ClearControlValues and IsFormValid methods.
        /// For each processed column, a clear statement is built unless its value is generated. The
        /// column is also passed to AppendAddNewRecordRequiredValidation and
        /// AppendAddNewRecordDataTypeValidation, which fill the builders declared here.
        /// </summary>
        private void AppendAddNewRecordPrivateMethods(StringBuilder sb)
        {
            StringBuilder clearControlValues = new StringBuilder();
            StringBuilder validation = new StringBuilder();
            StringBuilder requiredValidation = new StringBuilder();
            StringBuilder fieldValueVariables = new StringBuilder();
            // Collects IsFormValid's parameter list. Both validation helpers receive it, and the
            // required-validation helper adds each 'string xValue, ' entry only once per name.
            StringBuilder fieldValueVariablesWithStringDataType = new StringBuilder();
            StringBuilder fieldValueAssignments = new StringBuilder();
            StringBuilder controlValues = new StringBuilder();
            foreach (Column column in _table.PrimaryKeyColumns)
            {
                // Key columns flagged IsPrimaryKeyUnique get neither a clear line nor any
                // validation.
                if (!column.IsPrimaryKeyUnique)
                {
                    // Clear control values
                    if (!column.IsIdentity && !column.IsComputed
                        && !column.IsUniqueIdWithNewId && !column.IsDateWithGetDate)
                    {
                        // Columns whose values come from identity, computation,
                        // IsUniqueIdWithNewId or IsDateWithGetDate get no clear line, since the
                        // add form writes nothing to them.
                        if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                            clearControlValues.AppendLine("            Txt" + column.Name + ".Text = String.Empty;");
                        else
                            clearControlValues.AppendLine("            " + column.WebControlFieldAssignmentReverseClearValues);
                    }

                    // Validation
                    AppendAddNewRecordRequiredValidation(requiredValidation, fieldValueVariables,
                        fieldValueVariablesWithStringDataType, fieldValueAssignments, controlValues, column, true, false, true);
                    // Like the required-validation call above, this call receives every builder.
                    // The required call's flags fill the check text and the typed parameters, but
                    // leave fieldValueVariables, fieldValueAssignments and controlValues
                    // untouched.
                    AppendAddNewRecordDataTypeValidation(validation, fieldValueVariables,
                        fieldValueVariablesWithStringDataType, fieldValueAssignments, controlValues, column, true, false, true, false, false, -1);
                }
            }
            foreach(Column column in _table.Columns)
            {
                // Every key column is excluded here, because the first loop already handled the
                // key columns that qualify; each remaining column is therefore processed once.
                if (!column.IsPrimaryKey)
                {
                    // Clear control values
                    if (!column.IsIdentity && !column.IsComputed
                        && !column.IsUniqueIdWithNewId && !column.IsDateWithGetDate)
                    {
                        // Single-key foreign keys are entered in a Txt text box, so clearing
                        // empties its Text; other columns use the column's own reverse clear
                        // assignment.
                        if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                            clearControlValues.AppendLine("            Txt" + column.Name + ".Text = String.Empty;");
                        else
                            clearControlValues.AppendLine("            " + column.WebControlFieldAssignmentReverseClearValues);
                    }

                    // Validation
                    AppendAddNewRecordRequiredValidation(requiredValidation, fieldValueVariables,
                        fieldValueVariablesWithStringDataType, fieldValueAssignments, controlValues, column, true, false, true);
                    AppendAddNewRecordDataTypeValidation(validation, fieldValueVariables,
                        fieldValueVariablesWithStringDataType, fieldValueAssignments, controlValues, column, true, false, true, false, false, -1);
                }
            }

            #region Append to sb

            sb.AppendLine("");
            // The two toggles set the same pair of properties to opposite states: the grid header
            // is hidden while the add panel is visible and restored when the panel is hidden.
            sb.AppendLine("        private void ShowAddPanel()");
            sb.AppendLine("        {");
            sb.AppendLine("            GridView1.ShowHeader = false;");
            sb.AppendLine("            PnlAddNewRecord.Visible = true;");
            sb.AppendLine("        }");
            sb.AppendLine("");
            sb.AppendLine("        private void HideAddPanel()");
            sb.AppendLine("        {");
            sb.AppendLine("            GridView1.ShowHeader = true;");
            sb.AppendLine("            PnlAddNewRecord.Visible = false;");
            sb.AppendLine("        }");
            sb.AppendLine("");
            sb.AppendLine("        private void ClearControlValues()");
            sb.AppendLine("        {");
            // Clear lines arrive in key-first order, one for each column that takes user input.
            sb.Append(clearControlValues.ToString());
            sb.AppendLine("        }");
            sb.AppendLine("");
            // The parameters are the raw string values of the columns that need checking. The
            // accumulated list ends in ', ' and passes through Functions.RemoveLastComma before it
            // closes the signature. With required columns Name and Code, the signature would read
            // along the lines of IsFormValid(string nameValue, string codeValue).
            sb.AppendLine("        private bool IsFormValid(" + Functions.RemoveLastComma(fieldValueVariablesWithStringDataType.ToString()) + ")");
            sb.AppendLine("        {");
            sb.AppendLine("            bool isValid = true;");
            sb.AppendLine("            StringBuilder sb = new StringBuilder();");
            sb.AppendLine("            _validationErrors = String.Empty;");
            sb.AppendLine("");

            // Each section and its heading are written only when the helpers produced non-blank
            // text, so a table with no required columns gets no empty heading. Required checks are
            // written first, so their messages come before type errors in _validationErrors.
            if (!String.IsNullOrWhiteSpace(requiredValidation.ToString()))
            {
                sb.AppendLine("            // validate required fields");
                sb.Append(requiredValidation.ToString());
            }
            if (!String.IsNullOrWhiteSpace(validation.ToString()))
            {
                sb.AppendLine("            // validate field data type");
                sb.Append(validation.ToString());
            }

            sb.AppendLine("            if (!isValid)");
            sb.AppendLine("                _validationErrors = sb.ToString();");
            sb.AppendLine("");
            sb.AppendLine("            return isValid;");
            sb.AppendLine("        }");

            #endregion
        }

        /// <summary>
        /// VB counterpart of AppendAddNewRecordPrivateMethods, with the same column selection and
        /// the same helper calls. Only the emitted syntax differs, for example the text-box clear
        /// line has no semicolon.
        /// </summary>
        private void AppendAddNewRecordPrivateMethodsVB(StringBuilder sb)
        {
            StringBuilder clearControlValues = new StringBuilder();
            StringBuilder validation = new StringBuilder();
            StringBuilder requiredValidation = new StringBuilder();
            StringBuilder fieldValueVariables = new StringBuilder();
            StringBuilder fieldValueVariablesWithStringDataType = new StringBuilder();
            StringBuilder fieldValueAssignments = new StringBuilder();
            StringBuilder controlValues = new StringBuilder();
            foreach (Column column in _table.PrimaryKeyColumns)
            {
                if(!column.IsPrimaryKeyUnique)
                {
                    // Clear control values
                    if (!column.IsIdentity && !column.IsComputed
                        && !column.IsUniqueIdWithNewId && !column.IsDateWithGetDate)
                    {
                        if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                            clearControlValues.AppendLine("            Txt" + column.Name + ".Text = String.Empty");
                        else
                            clearControlValues.AppendLine("            " + column.WebControlFieldAssignmentReverseClearValues);
                    }

                    // Validation
                    AppendAddNewRecordRequiredValidation(requiredValidation, fieldValueVariables,
                        fieldValueVariablesWithStringDataType, fieldValueAssignments, controlValues, column, true, false, true);
                    AppendAddNewRecordDataTypeValidation(validation, fieldValueVariables,
                        fieldValueVariablesWithStringDataType, fieldValueAssignments, controlValues, column, true, false, true, false, false, -1);
                }
            }
            foreach (Column column in _table.Columns)
            {
                if (!column.IsPrimaryKey)
                {
                    // Clear control values
                    if (!column.IsIdentity && !column.IsComputed
                        && !column.IsUniqueIdWithNewId && !column.IsDateWithGetDate)
                    {
                        if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                            clearControlValues.AppendLine("            Txt" + column.Name + ".Text = String.Empty");
                        else
                            clearControlValues.AppendLine("            " + column.WebControlFieldAssignmentReverseClearValues);
                    }

                    // Validation
                    AppendAddNewRecordRequiredValidation(requiredValidation, fieldValueVariables,
                        fieldValueVariablesWithStringDataType, fieldValueAssignments, controlValues, column, true, false, true);
                    AppendAddNewRecordDataTypeValidation(validation, fieldValueVariables,
                        fieldValueVariablesWithStringDataType, fieldValueAssignments, controlValues, column, true, false, true, false, false, -1);
                }
            }

            #region Append to sb

            sb.AppendLine("");
            sb.AppendLine("        Private Sub ShowAddPanel()");
            sb.AppendLine("            GridView1.ShowHeader = False");
            sb.AppendLine("            PnlAddNewRecord.Visible = True");
            sb.AppendLine("        End Sub");
            sb.AppendLine("");
            sb.AppendLine("        Private Sub HideAddPanel()");
            sb.AppendLine("            GridView1.ShowHeader = True");
            sb.AppendLine("            PnlAddNewRecord.Visible = False");
            sb.AppendLine("        End Sub");
            sb.AppendLine("");
            sb.AppendLine("        Private Sub ClearControlValues()");
            sb.Append(clearControlValues.ToString());
            sb.AppendLine("        End Sub");
            sb.AppendLine("");
            // The helpers build this list in VB form, as 'xValue As String, ' entries, only when
            // _language is not CSharp.
            sb.AppendLine("        Private Function IsFormValid(" + Functions.RemoveLastComma(fieldValueVariablesWithStringDataType.ToString()) + ") As Boolean");
            sb.AppendLine("            Dim isValid As Boolean = True");
            sb.AppendLine("            Dim sb As New StringBuilder()");
            sb.AppendLine("            _validationErrors = String.Empty");
            sb.AppendLine("");

            if (!String.IsNullOrWhiteSpace(requiredValidation.ToString()))
            {
                sb.AppendLine("            ' validate required fields");
                sb.Append(requiredValidation.ToString());
            }
            if(!String.IsNullOrWhiteSpace(validation.ToString()))
            {
                sb.AppendLine("            ' validate field data type");
                sb.Append(validation.ToString());
            }

            // As in the C# version, errors are stored only on failure, and the If block replaces
            // the single-line C# form.
            sb.AppendLine("            If Not isValid Then");
            sb.AppendLine("                _validationErrors = sb.ToString()");
            sb.AppendLine("            End If");
            sb.AppendLine("");
            sb.AppendLine("            Return isValid");
            sb.AppendLine("        End Function");
            #endregion
        }

        /// <summary>
        /// Emits a 'required' check for one add-form column and records that column's parameter and
        /// value names. A column qualifies only when it is non-nullable, not bit and not
        /// IsPrimaryKeyUnique, and is none of identity, computed, IsUniqueIdWithNewId or
        /// IsDateWithGetDate. Single-key foreign keys are also left out. The flags choose which
        /// builders to fill, and each addition is first checked against the builder's current text,
        /// so a second call for the same column adds nothing.
        /// </summary>
        private void AppendAddNewRecordRequiredValidation(StringBuilder validation, StringBuilder fieldValueVariables,
                    StringBuilder fieldValueVariablesWithStringDataType, StringBuilder fieldValueAssignments, StringBuilder controlValues,
                    Column column, bool isFillValidation = true, bool isFillFieldValueVariables = true,
                    bool isFillFieldValueVariablesWithStringDataType = false, bool isFillFieldValueAssignments = false,
                    bool isFillControlValues = false, int fieldValueAssignmentIndex = -1)
        {
            // Stays true for every column except a single-key foreign key, which sets it false and
            // so receives none of the output below.
            bool doNotProcess = true;
            if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                doNotProcess = false;

            // Example: a NOT NULL text column such as Name passes every test here. A nullable
            // column, or an identity key, is dropped before any text is written.
            if (!column.IsPrimaryKeyUnique && !column.IsNullable && column.SQLDataType != SQLType.bit
                && !column.IsIdentity && !column.IsComputed
                && !column.IsUniqueIdWithNewId && !column.IsDateWithGetDate)
            {
                    if (doNotProcess)
                    {

                        if (isFillValidation)
                        {
                            if (_language == Language.CSharp)
                            {
                                // Tests the string parameter that IsFormValid receives, the
                                // camel-style name plus 'Value'. A null or empty input adds the
                                // 'is required' line and clears isValid without stopping the later
                                // checks.
                                validation.AppendLine("            if (String.IsNullOrEmpty(" + column.NameCamelStyle + "Value))");
                                validation.AppendLine("            {");
                                validation.AppendLine("                sb.Append(\"- " + column.NameWithSpaces + " is required<br>\");");
                                validation.AppendLine("                isValid = false;");
                                validation.AppendLine("            }");
                                validation.AppendLine("");
                            }
                            else
                            {
                                // VB form of the required check, again bracketing String and
                                // closing with End If.
                                validation.AppendLine("            If [String].IsNullOrEmpty(" + column.NameCamelStyle + "Value) Then");
                                validation.AppendLine("                sb.Append(\"- " + column.NameWithSpaces + " is required<br>\")");
                                validation.AppendLine("                isValid = False");
                                validation.AppendLine("            End If");
                                validation.AppendLine("");
                            }
                        }

                        // Each entry is matched whole between separators, so a column is skipped
                        // only when its own name is already in the list.
                        if (isFillFieldValueVariables && !(", " + fieldValueVariables.ToString()).Contains(", " + column.NameCamelStyle + "Value, "))
                            fieldValueVariables.Append(column.NameCamelStyle + "Value, ");
                        
                        if (isFillFieldValueVariablesWithStringDataType)
                        {
                            if (_language == Language.CSharp)
                            {
                                // C# entries have the form 'string xValue, '; the substring test
                                // keeps a repeated call for one column from duplicating the
                                // parameter.
                                if(!fieldValueVariablesWithStringDataType.ToString().Contains("string " + column.NameCamelStyle + "Value"))
                                    fieldValueVariablesWithStringDataType.Append("string " + column.NameCamelStyle + "Value, ");
                            }
                            else
                            {
                                // VB entries have the form 'xValue As String, ', tested the same
                                // way.
                                if (!fieldValueVariablesWithStringDataType.ToString().Contains(column.NameCamelStyle + "Value As String"))
                                    fieldValueVariablesWithStringDataType.Append(column.NameCamelStyle + "Value As String, ");
                            }
                        }

                        // The calls shown here leave this flag false. When it is set, one string
                        // local per column is declared from e.NewValues at
                        // fieldValueAssignmentIndex, and a declaration already present word for
                        // word is not repeated.
                        if (isFillFieldValueAssignments)
                        {
                            if (column.SystemType.ToLower().Contains("int") || column.SystemType.ToLower() == "decimal" || column.SystemType.ToLower() == "single" ||
                                column.SystemType.ToLower() == "long" || column.SystemType.ToLower() == "short" || column.SystemType.ToLower() == "double" ||
                                column.SystemType.ToLower().Contains("date") || !column.IsNullable)
                            {
                                if (doNotProcess)
                                {
                                    if (!column.IsIdentity && !column.IsComputed
                                        && !column.IsUniqueIdWithNewId && !column.IsDateWithGetDate)
                                    {
                                        if (_language == Language.CSharp)
                                        {
                                            // The test compares the whole declaration, index
                                            // included, so only a declaration that matches exactly
                                            // counts as already present.
                                            if (!fieldValueAssignments.ToString().Contains("string " + column.NameCamelStyle + "Value = (string)e.NewValues[" + fieldValueAssignmentIndex + "];"))
                                                fieldValueAssignments.AppendLine("            string " + column.NameCamelStyle + "Value = (string)e.NewValues[" + fieldValueAssignmentIndex + "];");
                                        }
                                        else
                                        {
                                            if (!fieldValueAssignments.ToString().Contains("Dim " + column.NameCamelStyle + "Value As String = DirectCast(e.NewValues(" + fieldValueAssignmentIndex + "), String)"))
                                                fieldValueAssignments.AppendLine("            Dim " + column.NameCamelStyle + "Value As String = DirectCast(e.NewValues(" + fieldValueAssignmentIndex + "), String)");
                                        }
                                    }
                                }
                            }
                        }

                        // The calls shown here leave this flag false. When it is set, each
                        // column's control value expression is collected into a ', '-terminated
                        // list.
                        if(isFillControlValues)
                        {
                            if(column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                            {
                                if (!controlValues.ToString().Contains("Txt" + column.Name + ".Text"))
                                    controlValues.Append("Txt" + column.Name + ".Text, ");
                            }
                            else
                            {
                                // Duplicates are detected by substring search over the list
                                // accumulated so far.
                                if (!controlValues.ToString().Contains(column.WebControllValue))
                                    controlValues.Append(column.WebControllValue + ", ");
                            }
                        }
                    }
            }
        }

        #endregion AppendAddNewRecordPrivateMethods
    }
}
