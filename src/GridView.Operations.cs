/*
 * Emits C# or VB.NET source text for the code-behind of a generated grid page, appending each
 * piece to a caller-supplied StringBuilder. The text is built from the table metadata in _table,
 * the target _language and the _appType. Every operation has a C# method and a VB twin that write
 * the same logic in the other syntax, so a change to one usually needs the same change to its
 * twin. The totals methods work as a set: one declares decimal fields, one adds into them when the
 * data source returns rows, and one prints them in the grid footer. All three pick the same
 * decimal, money and smallmoney columns and use the same field names. Several emitted blocks
 * branch on ASPNET45 to add try/catch error dialogs, model-binding methods and grand totals, while
 * other application types get plainer code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Text;


namespace AspxFormsGen5
{
    partial class GridView
    {
        /// <summary>
        /// Writes the add and update click handlers, a shared AddOrUpdateRecord method that fills a
        /// business object from the page's web controls and saves it, and a static web method that
        /// returns one record by primary key. Both buttons route to the same method with the
        /// strings "add" or "update", and the emitted code compares against those exact strings, so
        /// the literals in the handlers and the comparisons must match.
        /// </summary>
        private void AppendAddEditOperations(StringBuilder sb)
        {
            sb.AppendLine("");
            // The C# handlers carry no wiring of their own, unlike the Handles clauses in the VB
            // twin, so they run only if attached elsewhere.
            sb.AppendLine("        protected void BtnAddRecord_Click(object sender, EventArgs e)");
            sb.AppendLine("        {");
            sb.AppendLine("            AddOrUpdateRecord(\"add\");");
            sb.AppendLine("        }");
            sb.AppendLine("");
            sb.AppendLine("        protected void BtnUpdateRecord_Click(object sender, EventArgs e)");
            sb.AppendLine("        {");
            sb.AppendLine("            AddOrUpdateRecord(\"update\");");
            sb.AppendLine("        }");
            sb.AppendLine("");
            sb.AppendLine("        private void AddOrUpdateRecord(string operation)");
            sb.AppendLine("        {");
            // The whole emitted body sits inside an IsValid check, so when page validation fails
            // nothing is read, saved or rebound.
            sb.AppendLine("            if (IsValid)");
            sb.AppendLine("            {");
            // The variable is declared without a value and assigned in both branches below, which
            // satisfies the C# definite-assignment rule.
            sb.AppendLine("                " + _table.Name + " " + _table.VariableObjName + ";");
            sb.AppendLine("");
            sb.AppendLine("                if (operation == \"update\")");

            // On update the existing row is loaded first, keyed by the primary key controls
            // converted to their types, so columns this method does not assign keep their stored
            // values when Update runs.
            sb.AppendLine("                    " + _table.VariableObjName + " = " + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeyWebControlsWithConvert(_table, _language, true) + ");");
            sb.AppendLine("                else");
            sb.AppendLine("                {");
            sb.AppendLine("                    " + _table.VariableObjName + " = new " + _table.Name + "();");

            // On add, only primary key columns whose IsPrimaryKeyUnique is false get a value
            // written from their controls. Each appended line lands inside the else block opened
            // above.
            foreach (Column col in _table.PrimaryKeyColumns)
            {
                if (!col.IsPrimaryKeyUnique)
                {
                    // Foreign key columns take their assignment text from
                    // Functions.GetWebControlFieldAssignment, which is also given the selected
                    // tables; other columns use the column's own prepared
                    // WebControlFieldAssignment text.
                    if (col.IsForeignKey)
                    {
                        string s = Functions.GetWebControlFieldAssignment(_table, col, _selectedTables, _language);
                        sb.AppendLine("                    " + s);
                    }
                    else
                    {
                        // set primary key value
                        sb.AppendLine("                    " + col.WebControlFieldAssignment);
                    }
                }
            }
            // This brace closes the else opened before the key loop, so the column assignments
            // emitted after it run for both add and update.
            sb.AppendLine("                }");
            sb.AppendLine("");

            // c counts the required-column assignments emitted and is used only to decide whether
            // a separating blank line follows them.
            int c = 0;
            foreach (Column col in _table.Columns)
            {
                // Required columns are the non-nullable ones plus every bit column, nullable or
                // not, so a bit column always gets a direct assignment and never the null branch
                // below. Primary key, identity, computed, IsUniqueIdWithNewId and
                // IsDateWithGetDate columns are skipped, so no form value is written to them.
                if (!col.IsNullable || col.SQLDataType == SQLType.bit)
                {
                    if (!col.IsPrimaryKey && !col.IsIdentity && !col.IsUniqueIdWithNewId && !col.IsDateWithGetDate && !col.IsComputed)
                    {
                        if (col.IsForeignKey)
                        {
                            string fieldAssignmentValue = Functions.GetWebControlFieldAssignment(_table, col, _selectedTables, _language);
                            sb.AppendLine("                " + fieldAssignmentValue);
                        }
                        else
                        {
                            sb.AppendLine("                " + col.WebControlFieldAssignment);
                        }
                        c++;
                    }
                }
            }

            if (c > 0)
            {
                sb.AppendLine("");
            }

            // nullable columns
            foreach (Column col in _table.Columns)
            {
                // Nullable non-bit columns get a guarded assignment. For a nullable column Notes
                // whose control is blank, the emitted code sets the object's Notes to null and
                // skips the else assignment; a filled control runs the same assignment text a
                // required column would get.
                if (col.IsNullable && col.SQLDataType != SQLType.bit && !col.IsIdentity
                     && !col.IsComputed && !col.IsUniqueIdWithNewId && !col.IsDateWithGetDate)
                {
                    // GetWebControllValue supplies the expression tested for emptiness; the
                    // assignment in the else branch comes from separate text.
                    string webControlValue = Functions.GetWebControllValue(_table, col, _selectedTables);
                    sb.AppendLine("                if (String.IsNullOrEmpty(" + webControlValue + "))");
                    sb.AppendLine("                    " + _table.VariableObjName + "." + col.Name + " = null;");
                    sb.AppendLine("                else");
                    // The emitted else has no braces, so each assignment text must be a single
                    // statement for the if/else to keep its meaning.
                    if (col.IsForeignKey)
                    {
                        string s = Functions.GetWebControlFieldAssignment(_table, col, _selectedTables, _language);
                        sb.AppendLine("                    " + s);
                    }
                    else
                    {
                        sb.AppendLine("                    " + col.WebControlFieldAssignment);
                    }
                    sb.AppendLine("");
                }
            }

            // The key variable is emitted only for single-column keys, because only then does the
            // emitted code capture the return value of Insert; with a composite key, Insert is
            // called and any result is discarded. Its type text comes from
            // FirstPrimaryKeySystemType.
            if (_table.PrimaryKeyCount == 1)
            {
                // create a variable of primary key type
                sb.AppendLine("                // the insert method returns the newly created primary key");
                sb.AppendLine("                " + _table.FirstPrimaryKeySystemType + " newlyCreatedPrimaryKey;");
                sb.AppendLine("");
            }

            // save the record, either insert or update
            if (_appType == ApplicationType.ASPNET45)
            {
                // For ASPNET45 the save is wrapped in try/catch, and any exception is shown
                // through Functions.ShowModalError with an update or addition message chosen by
                // the same operation string. Execution then continues to DataBind.
                sb.AppendLine("                try");
                sb.AppendLine("                {");
                sb.AppendLine("                    if (operation == \"update\")");
                sb.AppendLine("                        " + _table.VariableObjName + ".Update();");
                sb.AppendLine("                    else");
                // The emitted if/else has no braces, so exactly one statement may follow else;
                // this branch picks which single Insert line that is.
                if (_table.PrimaryKeyCount == 1)
                {
                    // save the new primary key to the variable
                    sb.AppendLine("                        newlyCreatedPrimaryKey = " + _table.VariableObjName + ".Insert();");
                }
                else
                {
                    sb.AppendLine("                        " + _table.VariableObjName + ".Insert();");
                }
                sb.AppendLine("                }");
                sb.AppendLine("                catch (Exception ex)");
                sb.AppendLine("                {");
                sb.AppendLine("                    if (operation == \"update\")");
                sb.AppendLine("                        Functions.ShowModalError(ex, this, \"An error occured during item update!\");");
                sb.AppendLine("                    else");
                sb.AppendLine("                        Functions.ShowModalError(ex, this, \"An error occured during item addition!\");");
                sb.AppendLine("                }");
            }
            else
            {
                // Other application types emit the save without try/catch, so an exception from
                // Update or Insert leaves AddOrUpdateRecord before GridView1.DataBind runs.
                sb.AppendLine("                if (operation == \"update\")");
                sb.AppendLine("                    " + _table.VariableObjName + ".Update();");
                sb.AppendLine("                else");
                if (_table.PrimaryKeyCount == 1)
                {
                    // save the new primary key to the variable
                    sb.AppendLine("                    newlyCreatedPrimaryKey = " + _table.VariableObjName + ".Insert();");
                }
                else
                {
                    sb.AppendLine("                    " + _table.VariableObjName + ".Insert();");
                }
            }

            sb.AppendLine("");

            // Rebinding after the save makes the grid show the added or changed row; in ASPNET45
            // output it also runs after a caught error.
            sb.AppendLine("                GridView1.DataBind();");
            sb.AppendLine("            }");
            sb.AppendLine("        }");
            sb.AppendLine("");

            // The static web method lets client script fetch one record by its primary key values.
            // Its parameters come from GetCommaDelimitedPrimaryKeysAsString and are converted
            // before the SelectByPrimaryKey call, so the parameter list and the conversion list
            // must describe the same key columns in the same order.
            sb.AppendLine("        [WebMethod]");
            sb.AppendLine("        public static " + _table.Name + " Get" + _table.Name + "(" + Functions.GetCommaDelimitedPrimaryKeysAsString(_table, _language) + ")");
            sb.AppendLine("        {");
            sb.AppendLine("            return " + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeyVariablesWithConvert(_table, _language, true) + ");");
            sb.AppendLine("        }");
        }

        /// <summary>
        /// VB.NET twin of AppendAddEditOperations, emitting the same handlers, AddOrUpdateRecord
        /// logic and web method in VB syntax, with If/End If blocks in place of braces.
        /// </summary>
        private void AppendAddEditOperationsVB(StringBuilder sb)
        {
            sb.AppendLine("");
            // Unlike the C# version, these handlers bind themselves through Handles clauses, which
            // compile only when the page declares BtnAddRecord and BtnUpdateRecord as WithEvents
            // controls.
            sb.AppendLine("        Protected Sub BtnAddRecord_Click(sender As Object, e As EventArgs) Handles BtnAddRecord.Click");
            sb.AppendLine("            AddOrUpdateRecord(\"add\")");
            sb.AppendLine("        End Sub");
            sb.AppendLine("");
            sb.AppendLine("        Protected Sub BtnUpdateRecord_Click(sender As Object, e As EventArgs) Handles BtnUpdateRecord.Click");
            sb.AppendLine("            AddOrUpdateRecord(\"update\")");
            sb.AppendLine("        End Sub");
            sb.AppendLine("");
            sb.AppendLine("        Private Sub AddOrUpdateRecord(operation As String)");
            sb.AppendLine("            If IsValid Then");
            // Dim without New leaves the variable Nothing until one of the branches below assigns
            // it.
            sb.AppendLine("                Dim " + _table.VariableObjName + " As " + _table.Name + "");
            sb.AppendLine("");
            sb.AppendLine("                If operation = \"update\" Then");
            sb.AppendLine("                    " + _table.VariableObjName + " = " + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeyWebControlsWithConvert(_table, _language, true) + ")");
            sb.AppendLine("                Else");
            sb.AppendLine("                    " + _table.VariableObjName + " = New " + _table.Name + "()");

            // Same key rule as the C# method: on add, only columns with IsPrimaryKeyUnique false
            // are filled from their controls, inside the Else branch that the End If after the
            // loop closes.
            foreach (Column col in _table.PrimaryKeyColumns)
            {
                if (!col.IsPrimaryKeyUnique)
                {
                    if (col.IsForeignKey)
                    {
                        string s = Functions.GetWebControlFieldAssignment(_table, col, _selectedTables, _language);
                        sb.AppendLine("                    " + s);
                    }
                    else
                    {
                        // set primary key value
                        sb.AppendLine("                    " + col.WebControlFieldAssignment);
                    }
                }
            }
            sb.AppendLine("                End If");
            sb.AppendLine("");

            // Required-column pass with the same filter as the C# method; c only controls the
            // trailing blank line.
            int c = 0;
            foreach (Column col in _table.Columns)
            {
                if (!col.IsNullable || col.SQLDataType == SQLType.bit)
                {
                    if (!col.IsPrimaryKey && !col.IsIdentity && !col.IsUniqueIdWithNewId && !col.IsDateWithGetDate && !col.IsComputed)
                    {
                        if (col.IsForeignKey)
                        {
                            string fieldAssignmentValue = Functions.GetWebControlFieldAssignment(_table, col, _selectedTables, _language);
                            sb.AppendLine("                " + fieldAssignmentValue);
                        }
                        else
                        {
                            sb.AppendLine("                " + col.WebControlFieldAssignment);
                        }
                        c++;
                    }
                }
            }

            if (c > 0)
            {
                sb.AppendLine("");
            }

            // nullable columns
            foreach (Column col in _table.Columns)
            {
                // Nullable non-bit columns get the same guarded assignment as in C#, but each VB
                // block is closed with End If rather than relying on a single-statement else.
                if (col.IsNullable && col.SQLDataType != SQLType.bit && !col.IsIdentity
                     && !col.IsComputed && !col.IsUniqueIdWithNewId && !col.IsDateWithGetDate)
                {
                    string webControlValue = Functions.GetWebControllValue(_table, col, _selectedTables);
                    // The brackets escape the String keyword so the shared IsNullOrEmpty method is
                    // called on the type.
                    sb.AppendLine("                If [String].IsNullOrEmpty(" + webControlValue + ") Then");
                    sb.AppendLine("                    " + _table.VariableObjName + "." + col.Name + " = Nothing");
                    sb.AppendLine("                Else");
                    if (col.IsForeignKey)
                    {
                        string s = Functions.GetWebControlFieldAssignment(_table, col, _selectedTables, _language);
                        sb.AppendLine("                    " + s);
                    }
                    else
                    {
                        sb.AppendLine("                    " + col.WebControlFieldAssignment);
                    }
                    sb.AppendLine("                End If");
                    sb.AppendLine("");
                }
            }

            // Single-column keys get a typed variable that receives the return value of Insert,
            // matching the C# method.
            if (_table.PrimaryKeyCount == 1)
            {
                // create a variable of primary key type
                sb.AppendLine("                ' the insert method returns the newly created primary key");
                sb.AppendLine("                Dim newlyCreatedPrimaryKey As " + _table.FirstPrimaryKeySystemType + "");
                sb.AppendLine("");
            }

            // save the record, either insert or update
            if (_appType == ApplicationType.ASPNET45)
            {
                // ASPNET45 output wraps the save in Try/Catch and reports failures through
                // Functions.ShowModalError with Me as the page; the nested If/End If is closed
                // before Catch.
                sb.AppendLine("                Try");
                sb.AppendLine("                    If operation = \"update\" Then");
                sb.AppendLine("                        " + _table.VariableObjName + ".Update()");
                sb.AppendLine("                    Else");
                if (_table.PrimaryKeyCount == 1)
                {
                    // save the new primary key to the variable
                    sb.AppendLine("                        newlyCreatedPrimaryKey = " + _table.VariableObjName + ".Insert()");
                }
                else
                {
                    sb.AppendLine("                        " + _table.VariableObjName + ".Insert()");
                }
                sb.AppendLine("                    End If");
                sb.AppendLine("                Catch ex As Exception");
                sb.AppendLine("                    If operation = \"update\" Then");
                sb.AppendLine("                        Functions.ShowModalError(ex, Me, \"An error occured during item update!\")");
                sb.AppendLine("                    Else");
                sb.AppendLine("                        Functions.ShowModalError(ex, Me, \"An error occured during item addition!\")");
                sb.AppendLine("                    End If");
                sb.AppendLine("                End Try");
            }
            else
            {
                // Without ASPNET45 the save has no Try, so an exception skips GridView1.DataBind.
                sb.AppendLine("                If operation = \"update\" Then");
                sb.AppendLine("                    " + _table.VariableObjName + ".Update()");
                sb.AppendLine("                Else");
                if (_table.PrimaryKeyCount == 1)
                {
                    // save the new primary key to the variable
                    sb.AppendLine("                    newlyCreatedPrimaryKey = " + _table.VariableObjName + ".Insert()");
                }
                else
                {
                    sb.AppendLine("                    " + _table.VariableObjName + ".Insert()");
                }

                sb.AppendLine("                End If");
            }

            sb.AppendLine("");

            sb.AppendLine("                GridView1.DataBind()");
            sb.AppendLine("            End If");
            sb.AppendLine("        End Sub");
            sb.AppendLine("");

            // The trailing space and underscore are the explicit VB line continuation, joining the
            // attribute to the Function line that follows.
            sb.AppendLine("        <WebMethod()> _");
            // The method is emitted as Public Shared, the same as the C#
            // version.
            sb.AppendLine("        Public Shared Function Get" + _table.Name + "(" + Functions.GetCommaDelimitedPrimaryKeysAsString(_table, _language) + ") As " + _table.Name);
            // The Return text matches the C# web method: key parameters are converted and passed
            // to SelectByPrimaryKey on the fully qualified business object.
            sb.AppendLine("            Return " + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeyVariablesWithConvert(_table, _language, true) + ")");
            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// Emits only the static page method that returns one record by primary key, the same text
        /// that AppendAddEditOperations ends with; emitting both into one page would declare the
        /// same method twice.
        /// </summary>
        private void AppendMoreInfoOperations(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        [WebMethod]");
            sb.AppendLine("        public static " + _table.Name + " Get" + _table.Name + "(" + Functions.GetCommaDelimitedPrimaryKeysAsString(_table, _language) + ")");
            sb.AppendLine("        {");
            sb.AppendLine("            return " + _table.NameFullyQualifiedBusinessObject + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeyVariablesWithConvert(_table, _language, true) + ");");
            sb.AppendLine("        }");
        }

        /// <summary>
        /// VB twin; it builds the business object's qualified name from _nameSpace,
        /// MyConstants.WordBusinessObject and the table name rather than from
        /// NameFullyQualifiedBusinessObject, so the C# and VB outputs agree only while those yield
        /// the same name.
        /// </summary>
        private void AppendMoreInfoOperationsVB(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        <WebMethod()> _");
            sb.AppendLine("        Public Shared Function Get" + _table.Name + "(" + Functions.GetCommaDelimitedPrimaryKeysAsString(_table, _language) + ") As " + _table.Name);
            sb.AppendLine("            Return " + _nameSpace + "." + MyConstants.WordBusinessObject + "." + _table.Name + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeyVariablesWithConvert(_table, _language, true) + ")");
            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// Emits the data source Selected handler that shows the row count and adds each summable
        /// column into its total field as the rows are read. The emitted handler does nothing when
        /// the select threw or returned null.
        /// </summary>
        private void AppendTotalsOperations(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        protected void ObjectDataSource1_Selected(object sender, System.Web.UI.WebControls.ObjectDataSourceStatusEventArgs e)");
            sb.AppendLine("        {");
            sb.AppendLine("            if (e.Exception == null && e.ReturnValue != null)");
            sb.AppendLine("            {");
            // The cast requires that the data source returned a List of the table type; any other
            // return type makes the emitted cast throw.
            sb.AppendLine("                List<" + _table.Name + "> " + _table.VariableObjCollectionName + " = (List<" + _table.Name + ">)e.ReturnValue;");
            // "n0" formats the count with group separators and no decimals, so 1234 rows show as
            // 1,234 in an English culture.
            sb.AppendLine("                LblNumberOfRecords.Text = " + _table.VariableObjCollectionName + ".Count.ToString(\"n0\");");
            sb.AppendLine("");
            sb.AppendLine("                foreach (var " + _table.VariableObjName + " in " + _table.VariableObjCollectionName + ")");
            sb.AppendLine("                {");
            // Only decimal, money and smallmoney columns are summed, the same filter
            // AppendTotalVariables uses to declare the fields, so each += targets a declared
            // field. The fields are never reset here, so every Selected call adds on top of
            // earlier sums for the same page instance.
            foreach (Column col in _table.Columns)
            {
                if (col.SQLDataType == SQLType.decimalnumber || col.SQLDataType == SQLType.money || col.SQLDataType == SQLType.smallmoney)
                {
                    // Nullable values are checked for null and passed through Convert.ToDecimal,
                    // so rows with no value add nothing; non-nullable values are added directly.
                    if (col.IsNullable)
                    {
                        sb.AppendLine("                    if (" + _table.VariableObjName + "." + col.Name + " != null)");
                        sb.AppendLine("                        " + MyConstants.WordUnderScoreTotal + col.Name + " += Convert.ToDecimal(" + _table.VariableObjName + "." + col.Name + ");");
                    }
                    else
                        sb.AppendLine("                    " + MyConstants.WordUnderScoreTotal + col.Name + " += " + _table.VariableObjName + "." + col.Name + ";");
                }
            }
            sb.AppendLine("                }");
            sb.AppendLine("            }");
            sb.AppendLine("        }");
        }

        /// <summary>
        /// VB twin of AppendTotalsOperations; DirectCast needs the returned object to be a List(Of
        /// the table type) or a type derived from it.
        /// </summary>
        private void AppendTotalsOperationsVB(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        Protected Sub ObjectDataSource1_Selected(sender As Object, e As System.Web.UI.WebControls.ObjectDataSourceStatusEventArgs)");
            sb.AppendLine("            If e.Exception Is Nothing AndAlso e.ReturnValue IsNot Nothing Then");
            sb.AppendLine("                Dim " + _table.VariableObjCollectionName + " As List(Of " + _table.Name + ") = DirectCast(e.ReturnValue, List(Of " + _table.Name + "))");
            sb.AppendLine("                LblNumberOfRecords.Text = " + _table.VariableObjCollectionName + ".Count.ToString(\"n0\")");
            sb.AppendLine("");
            // For Each without an As clause infers the loop variable's type from the list when
            // Option Infer is on.
            sb.AppendLine("                For Each " + _table.VariableObjName + " In " + _table.VariableObjCollectionName);
            foreach (Column col in _table.Columns)
            {
                if (col.SQLDataType == SQLType.decimalnumber || col.SQLDataType == SQLType.money || col.SQLDataType == SQLType.smallmoney)
                {
                    if (col.IsNullable)
                    {
                        // IsNot Nothing plays the role of the C# != null test before the value is
                        // converted and added.
                        sb.AppendLine("                    If " + _table.VariableObjName + "." + col.Name + " IsNot Nothing Then");
                        sb.AppendLine("                        " + MyConstants.WordUnderScoreTotal + col.Name + " += Convert.ToDecimal(" + _table.VariableObjName + "." + col.Name + ")");
                        sb.AppendLine("                    End If");
                    }
                    else
                        sb.AppendLine("                    " + MyConstants.WordUnderScoreTotal + col.Name + " += " + _table.VariableObjName + "." + col.Name + "");
                }
            }
            sb.AppendLine("                Next");
            sb.AppendLine("            End If");
            sb.AppendLine("        End Sub");

        }

        /// <summary>
        /// Emits a footer block that writes totals into the grid's footer cells. It refers to e.Row
        /// but declares no method, so it must be appended inside a method body whose parameter e
        /// exposes the row.
        /// </summary>
        private void AppendTotalRowDataBound(StringBuilder sb)
        {
            // i tracks the position in _table.Columns and advances for every column, summable or
            // not, so each total lands in the footer cell matching its column's position. For
            // columns Id, Name, Price, the Price total goes to Cells[2].
            int i = 0;
            sb.AppendLine("");
            sb.AppendLine("            if (e.Row.RowType == DataControlRowType.Footer)");
            sb.AppendLine("            {");
            sb.AppendLine("                // display totals in the footer");
            // For ASPNET45, a record holding grand totals is loaded once through SelectTotals; its
            // per-column properties are read below for the Grand Total text.
            if (_appType == ApplicationType.ASPNET45)
            {
                sb.AppendLine("                " + _table.Name + " " + _table.VariableObjName + " = " + _table.Name + ".SelectTotals();");                
            }

            foreach (Column col in _table.Columns)
            {
                if (col.SQLDataType == SQLType.decimalnumber || col.SQLDataType == SQLType.money || col.SQLDataType == SQLType.smallmoney)
                {
                    // "c" formats money and smallmoney as currency; decimal columns use "n2", two
                    // decimals with group separators, so 1234.5 shows as 1,234.50 in an English
                    // culture.
                    string currency = "c"; // meaning currency
                    if (col.SQLDataType == SQLType.decimalnumber) 
                    {                        
                        // decimal
                        currency = "n2";
                    }

                    if (_appType == ApplicationType.ASPNET45)
                    {
                        // ASPNET45 cells show two values: the page subtotal from the total field
                        // and the grand total from the SelectTotals record's property named by the
                        // column name plus MyConstants.WordTotal. A <br/> joins them so they
                        // appear on separate lines.
                        sb.AppendLine("                e.Row.Cells[" + i.ToString() + "].Text = \"Subtotal: \" + " + MyConstants.WordUnderScoreTotal + col.Name + ".ToString(\"" + currency + "\")" + " + \"<br/>Grand Total: \" + " + _table.VariableObjName + "." + col.Name + MyConstants.WordTotal + ".ToString(\"" + currency + "\");");
                    }
                    else
                    {
                        // Other application types show only the accumulated total field.
                        sb.AppendLine("                e.Row.Cells[" + i.ToString() + "].Text = " + MyConstants.WordUnderScoreTotal + col.Name + ".ToString(\"" + currency + "\");");
                    }
                }

                i++;
            }

            sb.AppendLine("            }");
        }

        /// <summary>
        /// VB twin of AppendTotalRowDataBound, using Cells(i) indexing and &amp; for string joins;
        /// the same column-position rule decides each cell index.
        /// </summary>
        private void AppendTotalRowDataBoundVB(StringBuilder sb)
        {
            int i = 0;
            sb.AppendLine("");
            sb.AppendLine("            If e.Row.RowType = DataControlRowType.Footer Then");
            sb.AppendLine("                ' display totals in the footer");
            if (_appType == ApplicationType.ASPNET45)
            {
                sb.AppendLine("                Dim " + _table.VariableObjName + " As " + _table.Name + " = " + _table.Name + ".SelectTotals()");
            }
            
            foreach (Column col in _table.Columns)
            {
                if (col.SQLDataType == SQLType.decimalnumber || col.SQLDataType == SQLType.money || col.SQLDataType == SQLType.smallmoney)
                {
                    string currency = "c"; // meaning currency
                    if (col.SQLDataType == SQLType.decimalnumber)
                    {
                        // decimal
                        currency = "n2";
                    }

                    if (_appType == ApplicationType.ASPNET45)
                    {
                        sb.AppendLine("                e.Row.Cells(" + i.ToString() + ").Text = \"Subtotal: \" & " + MyConstants.WordUnderScoreTotal + col.Name + ".ToString(\"" + currency + "\") & \"<br/>Grand Total: \" & " + _table.VariableObjName + "." + col.Name + MyConstants.WordTotal + ".ToString(\"" + currency + "\")");
                    }
                    else
                    {
                        sb.AppendLine("                e.Row.Cells(" + i.ToString() + ").Text = " + MyConstants.WordUnderScoreTotal + col.Name + ".ToString(\"" + currency + "\")");
                    }

                }

                i++;
            }
            sb.AppendLine("            End If");
        }

        /// <summary>
        /// Declares one decimal field starting at 0 for each decimal, money or smallmoney column.
        /// These are the fields the Selected handler adds into and the footer block reads, so all
        /// three methods must keep the same column filter and names.
        /// </summary>
        private void AppendTotalVariables(StringBuilder sb)
        {
            foreach (Column col in _table.Columns)
            {
                if (col.SQLDataType == SQLType.decimalnumber || col.SQLDataType == SQLType.money || col.SQLDataType == SQLType.smallmoney)
                {
                    sb.AppendLine("        private decimal " + MyConstants.WordUnderScoreTotal + col.Name + " = 0;");
                }
            }
            sb.AppendLine("");
        }

        /// <summary>
        /// VB twin that declares the same fields as Private Decimal fields starting at 0.
        /// </summary>
        private void AppendTotalVariablesVB(StringBuilder sb)
        {
            foreach (Column col in _table.Columns)
            {
                if (col.SQLDataType == SQLType.decimalnumber || col.SQLDataType == SQLType.money || col.SQLDataType == SQLType.smallmoney)
                {
                    sb.AppendLine("        Private " + MyConstants.WordUnderScoreTotal + col.Name + " As Decimal = 0");
                }
            }
            sb.AppendLine("");
        }

        /// <summary>
        /// Emits the delete path. For ASPNET45 it writes a DeleteGridItem method that takes the
        /// typed primary key values, deletes through the business object and shows any exception in
        /// a modal. Other application types get an ObjectDataSource Deleted handler that hands the
        /// event to Functions.ObjectDataSourceDeleted.
        /// </summary>
        private void AppendObjectDataSourceDeletedEvent(StringBuilder sb)
        {
            sb.AppendLine("");

            if (_appType == ApplicationType.ASPNET45)
            {
                // The parameter list is built with Language.CSharp because this method always
                // writes C#.
                sb.AppendLine("        public void DeleteGridItem(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, Language.CSharp) + ")");
                sb.AppendLine("        {");

                sb.AppendLine("            try");
                sb.AppendLine("            {");
                // The arguments in the Delete call come from GetCommaDelimitedPrimaryKeys and must
                // name the same keys, in the same order, as the DeleteGridItem parameters.
                sb.AppendLine("                " + _table.NameFullyQualifiedBusinessObject + ".Delete(" + Functions.GetCommaDelimitedPrimaryKeys(_table, _language, true, false, false) + ");");
                sb.AppendLine("            }");
                sb.AppendLine("            catch (Exception ex)");
                sb.AppendLine("            {");
                // This call passes no message text, unlike the add and update error calls.
                sb.AppendLine("                Functions.ShowModalError(ex, this);");
                sb.AppendLine("            }");
                sb.AppendLine("        }");
            }
            else
            {
                // The handler only forwards sender, the event arguments and the page; the handling
                // of a failed delete is left to Functions.ObjectDataSourceDeleted.
                sb.AppendLine("        protected void ObjectDataSource1_Deleted(object sender, System.Web.UI.WebControls.ObjectDataSourceStatusEventArgs e)");
                sb.AppendLine("        {");
                sb.AppendLine("            Functions.ObjectDataSourceDeleted(sender, e, this.Page);");
                sb.AppendLine("        }");
            }
        }

        /// <summary>
        /// VB twin; here the key parameter list is built with _language.
        /// </summary>
        private void AppendObjectDataSourceDeletedEventVB(StringBuilder sb)
        {
            sb.AppendLine("");
            if (_appType == ApplicationType.ASPNET45)
            {
                sb.AppendLine("        Public Sub DeleteGridItem(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, _language) + ")");
                sb.AppendLine("            Try");
                sb.AppendLine("                " + _table.NameFullyQualifiedBusinessObject + ".Delete(" + Functions.GetCommaDelimitedPrimaryKeys(_table, _language, true, false, false) + ")");
                sb.AppendLine("            Catch ex As Exception");
                sb.AppendLine("                Functions.ShowModalError(ex, Me)");
                sb.AppendLine("            End Try");
                sb.AppendLine("        End Sub");
            }
            else
            {
                sb.AppendLine("        Protected Sub ObjectDataSource1_Deleted(sender As Object, e As System.Web.UI.WebControls.ObjectDataSourceStatusEventArgs)");
                sb.AppendLine("            Functions.ObjectDataSourceDeleted(sender, e, Me.Page)");
                sb.AppendLine("        End Sub");
            }
        }

        /// <summary>
        /// Emits an ASP.NET model-binding UpdateItem method. TryUpdateModel copies posted values
        /// onto the object, and Update runs only when ModelState is valid, with any exception shown
        /// in a modal. No record is reloaded first, so the saved values are whatever the bound
        /// object holds after TryUpdateModel.
        /// </summary>
        private void AppendUpdateItemMethod(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        public void UpdateItem(" + _table.Name + " " + _table.VariableObjName + ")");
            sb.AppendLine("        {");
            sb.AppendLine("            TryUpdateModel(" + _table.VariableObjName + ");");
            sb.AppendLine("");
            sb.AppendLine("            if (ModelState.IsValid)");
            sb.AppendLine("            {");
            sb.AppendLine("                try");
            sb.AppendLine("                {");
            sb.AppendLine("                    " + _table.VariableObjName + ".Update();");
            sb.AppendLine("                }");
            sb.AppendLine("                catch (Exception ex)");
            sb.AppendLine("                {");
            sb.AppendLine("                    Functions.ShowModalError(ex, this, \"An error occured on item update!\");");
            sb.AppendLine("                }");
            sb.AppendLine("            }");
            sb.AppendLine("        }");
        }

        /// <summary>
        /// VB twin of AppendUpdateItemMethod with the same validity check and Try/Catch.
        /// </summary>
        private void AppendUpdateItemMethodVB(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        Public Sub UpdateItem(" + _table.VariableObjName + " As " + _table.Name + ")");
            sb.AppendLine("            TryUpdateModel(" + _table.VariableObjName + ")");
            sb.AppendLine("");
            sb.AppendLine("            If ModelState.IsValid Then");
            sb.AppendLine("                Try");
            sb.AppendLine("                    " + _table.VariableObjName + ".Update()");
            sb.AppendLine("                Catch ex As Exception");
            sb.AppendLine("                    Functions.ShowModalError(ex, Me, \"An error occured on item update!\")");
            sb.AppendLine("                End Try");
            sb.AppendLine("            End If");
            sb.AppendLine("        End Sub");
        }

        /// <summary>
        /// Emits the add-panel handlers: two add controls open the panel, the save button
        /// validates, inserts a new record and closes the panel, and the cancel button clears and
        /// closes it. It first walks the columns, letting helper methods fill buffers with
        /// conversion statements and the IsFormValid argument list, which are then spliced into the
        /// save handler.
        /// </summary>
        private void AppendAddNewRecordButtonEvents(StringBuilder sb)
        {
            StringBuilder sbConvert = new StringBuilder();
            StringBuilder sbParam = new StringBuilder();
            StringBuilder sbValFirstPart = new StringBuilder();
            StringBuilder sbValSecondPart = new StringBuilder();
            StringBuilder sbValThirdPart = new StringBuilder();
            StringBuilder sbValFourthPart = new StringBuilder();
            StringBuilder sbValFifthPart = new StringBuilder();

            // PRIMARY KEYS
            foreach (Column col in _table.PrimaryKeyColumns)
            {
                // Key columns with IsPrimaryKeyUnique false are processed first and non-key
                // columns after them, and that order fixes the order of both the conversion lines
                // and the IsFormValid arguments.
                if (!col.IsPrimaryKeyUnique)
                {
                    // The same three helpers run for each chosen column, each appending to its own
                    // buffers; sbParam is shared by both validation helpers.
                    AppendAddNewRecordConvertTo(sbConvert, col);
                    AppendAddNewRecordRequiredValidation(sbValFirstPart, sbValThirdPart, sbValFifthPart, sbValFourthPart, sbParam, col, false, false, false, false, true, -1);
                    AppendAddNewRecordDataTypeValidation(sbValSecondPart, sbValThirdPart, sbValFifthPart, sbValFourthPart, sbParam, col, false, false, false, false, true, -1);
                }
            }

            // COLUMNS
            foreach (Column col in _table.Columns)
            {
                // Every non-key column goes through the helpers. Unlike AddOrUpdateRecord, no
                // identity, computed or nullability filter is applied at this level, so any such
                // handling rests with the helpers.
                if(!col.IsPrimaryKey)
                {
                    AppendAddNewRecordConvertTo(sbConvert, col);
                    AppendAddNewRecordRequiredValidation(sbValFirstPart, sbValThirdPart, sbValFifthPart, sbValFourthPart, sbParam, col, false, false, false, false, true, -1);
                    AppendAddNewRecordDataTypeValidation(sbValSecondPart, sbValThirdPart, sbValFifthPart, sbValFourthPart, sbParam, col, false, false, false, false, true, -1);
                }
            }

            sb.AppendLine("");
            sb.AppendLine("        protected void IBtnAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)");
            sb.AppendLine("        {");
            sb.AppendLine("            ShowAddPanel();");
            sb.AppendLine("        }");
            sb.AppendLine("");
            sb.AppendLine("        protected void LbtnAdd_Click(object sender, EventArgs e)");
            sb.AppendLine("        {");
            sb.AppendLine("            ShowAddPanel();");
            sb.AppendLine("        }");
            sb.AppendLine("");
            sb.AppendLine("        protected void IBtnAddNewRecord_Click(object sender, System.Web.UI.ImageClickEventArgs e)");
            sb.AppendLine("        {");
            // RemoveLastComma is applied to the collected argument text before it becomes the
            // argument list of IsFormValid.
            sb.AppendLine("            if (IsFormValid(" + Functions.RemoveLastComma(sbParam.ToString()) + "))");
            sb.AppendLine("            {");
            // isErrorOccured keeps the panel open when Insert throws, and because
            // ClearControlValues follows Insert inside the try, the entered values also remain. On
            // success the controls are cleared and the panel is hidden.
            sb.AppendLine("                bool isErrorOccured = false;");
            sb.AppendLine("");
            sb.AppendLine("                try");
            sb.AppendLine("                {");
            sb.AppendLine("                    " + _table.Name + " " + _table.VariableObjName + " = new " + _table.Name + "();");
            sb.AppendLine("");
            // The collected conversion statements are inserted verbatim between creating the
            // object and Insert, so they must be complete, indented statement lines.
            sb.Append(sbConvert.ToString());
            sb.AppendLine("                    // save record");
            sb.AppendLine("                    " + _table.VariableObjName + ".Insert();");
            sb.AppendLine("");
            sb.AppendLine("                    ClearControlValues();");
            sb.AppendLine("                }");
            sb.AppendLine("                catch (Exception ex)");
            sb.AppendLine("                {");
            sb.AppendLine("                    Functions.ShowModalError(ex, this, \"An error occured on item addition!\");");
            sb.AppendLine("                    isErrorOccured = true;");
            sb.AppendLine("                }");
            sb.AppendLine("");
            sb.AppendLine("                if (!isErrorOccured)");
            sb.AppendLine("                    HideAddPanel();");
            sb.AppendLine("            }");
            sb.AppendLine("            else");
            sb.AppendLine("            {");
            // When IsFormValid returns false, _validationErrors is shown as an HTML error dialog
            // and nothing is inserted.
            sb.AppendLine("                Functions.ShowModalHtmlError(_validationErrors, this, \"Validation error occured\");");
            sb.AppendLine("            }");
            sb.AppendLine("        }");
            
            sb.AppendLine("");
            // Cancel clears the inputs before hiding the panel, so the panel starts empty when it
            // is opened again.
            sb.AppendLine("        protected void IBtnCancelAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)");
            sb.AppendLine("        {");
            sb.AppendLine("            ClearControlValues();");
            sb.AppendLine("            HideAddPanel();");
            sb.AppendLine("        }");
        }

        /// <summary>
        /// VB twin of AppendAddNewRecordButtonEvents, gathering the same buffers in the same column
        /// order. These handlers carry no Handles clauses, so they run only if attached elsewhere.
        /// </summary>
        private void AppendAddNewRecordButtonEventsVB(StringBuilder sb)
        {
            StringBuilder sbConvert = new StringBuilder();
            StringBuilder sbParam = new StringBuilder();
            StringBuilder sbValFirstPart = new StringBuilder();
            StringBuilder sbValSecondPart = new StringBuilder();
            StringBuilder sbValThirdPart = new StringBuilder();
            StringBuilder sbValFourthPart = new StringBuilder();
            StringBuilder sbValFifthPart = new StringBuilder();

            // PRIMARY KEYS
            foreach (Column col in _table.PrimaryKeyColumns)
            {
                if (!col.IsPrimaryKeyUnique)
                {
                    AppendAddNewRecordConvertTo(sbConvert, col);
                    AppendAddNewRecordRequiredValidation(sbValFirstPart, sbValThirdPart, sbValFifthPart, sbValFourthPart, sbParam, col, false, false, false, false, true, -1);
                    AppendAddNewRecordDataTypeValidation(sbValSecondPart, sbValThirdPart, sbValFifthPart, sbValFourthPart, sbParam, col, false, false, false, false, true, -1);
                }
            }

            // COLUMNS
            foreach (Column col in _table.Columns)
            {
                if(!col.IsPrimaryKey)
                {
                    AppendAddNewRecordConvertTo(sbConvert, col);
                    AppendAddNewRecordRequiredValidation(sbValFirstPart, sbValThirdPart, sbValFifthPart, sbValFourthPart, sbParam, col, false, false, false, false, true, -1);
                    AppendAddNewRecordDataTypeValidation(sbValSecondPart, sbValThirdPart, sbValFifthPart, sbValFourthPart, sbParam, col, false, false, false, false, true, -1);
                }
            }

            sb.AppendLine("");
            sb.AppendLine("        Protected Sub IBtnAdd_Click(sender As Object, e As ImageClickEventArgs)");
            sb.AppendLine("            ShowAddPanel()");
            sb.AppendLine("        End Sub");
            sb.AppendLine("");
            sb.AppendLine("        Protected Sub LbtnAdd_Click(sender As Object, e As EventArgs)");
            sb.AppendLine("            ShowAddPanel()");
            sb.AppendLine("        End Sub");
            sb.AppendLine("");
            sb.AppendLine("        Protected Sub IBtnAddNewRecord_Click(sender As Object, e As ImageClickEventArgs)");
            sb.AppendLine("            If IsFormValid(" + Functions.RemoveLastComma(sbParam.ToString()) + ") Then");
            sb.AppendLine("                Dim isErrorOccured As Boolean = False");
            sb.AppendLine("");
            sb.AppendLine("                Try");
            sb.AppendLine("                    Dim " + _table.VariableObjName + " As New  " + _table.Name + "()");
            sb.AppendLine("");
            sb.Append(sbConvert.ToString());
            sb.AppendLine("                    ' save record");
            sb.AppendLine("                    " + _table.VariableObjName + ".Insert()");
            sb.AppendLine("");
            sb.AppendLine("                    ClearControlValues()");
            sb.AppendLine("                Catch ex As Exception");
            sb.AppendLine("                    Functions.ShowModalError(ex, Me, \"An error occured on item addition!\")");
            sb.AppendLine("                    isErrorOccured = True");
            sb.AppendLine("                End Try");
            sb.AppendLine("");
            sb.AppendLine("                If Not isErrorOccured Then");
            sb.AppendLine("                    HideAddPanel()");

            sb.AppendLine("                End If");
            sb.AppendLine("            Else");
            sb.AppendLine("                Functions.ShowModalHtmlError(_validationErrors, Me, \"Validation error occured\")");
            sb.AppendLine("            End If");
            sb.AppendLine("        End Sub");
            sb.AppendLine("");
            sb.AppendLine("        Protected Sub IBtnCancelAdd_Click(sender As Object, e As ImageClickEventArgs)");
            sb.AppendLine("            ClearControlValues()");
            sb.AppendLine("            HideAddPanel()");
            sb.AppendLine("        End Sub");
        }
    }
}
