/*
 * Generates source text, in C# or VB depending on _language, that validates and collects edited
 * grid values. The data-type helper handles one numeric or date column at a time. For that column
 * it can append a TryParse check, an argument-list entry, a string parameter declaration, an
 * e.NewValues read and a control-value expression, each into its own caller-owned StringBuilder.
 * The last four are skipped when their text is already present. Both RowUpdating builders call
 * AppendAddNewRecordRequiredValidation and then the data-type helper for every counted column,
 * passing the same shared builders and a running slot index. They then wrap the collected reads
 * and arguments into an update handler.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace AspxFormsGen5
{
    partial class GridView
    {
        /// <summary>
        /// A column produces output only if its lower-cased SystemType contains "int" or "date", or
        /// equals decimal, single, long, short or double. For example, "Int32" and "DateTime"
        /// qualify, while "String" and "Boolean" do not. Each isFill flag switches one output
        /// builder on or off, so callers choose which pieces they need. fieldValueAssignmentIndex
        /// becomes the e.NewValues slot in the emitted read and is used only when
        /// isFillFieldValueAssignments is set.
        /// </summary>
        void AppendAddNewRecordDataTypeValidation(StringBuilder validation, StringBuilder fieldValueVariables, StringBuilder fieldValueVariablesWithStringDataType, StringBuilder fieldValueAssignments, StringBuilder controlValues, Column column, bool isFillValidation = true, bool isFillFieldValueVariables = true, bool isFillFieldValueVariablesWithStringDataType = false, bool isFillFieldValueAssignments = false, bool isFillControlValues = false, int fieldValueAssignmentIndex = -1)
        {
            // Starts true and is cleared for a column flagged
            // IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK. Such a column passes the type test but
            // contributes to none of the outputs below.
            bool isNotFKAndFKTableIsSelectedAndOnlyOnePK = true;
            // itemChosen is not assigned anywhere in this method, so the foreign-key test further
            // down always sees it as null.
            Table itemChosen = null;
            if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
            {
                isNotFKAndFKTableIsSelectedAndOnlyOnePK = false;
            }

            if (column.SystemType.ToLower().Contains("int") || 
                column.SystemType.ToLower() == "decimal" ||
                column.SystemType.ToLower() == "single" ||
                column.SystemType.ToLower() == "long" ||
                column.SystemType.ToLower() == "short" ||
                column.SystemType.ToLower() == "double" ||
                column.SystemType.ToLower().Contains("date"))
            {
                // Columns flagged IsIdentity, IsComputed, IsUniqueIdWithNewId or IsDateWithGetDate
                // also contribute nothing, the same as the foreign-key case above.
                if (isNotFKAndFKTableIsSelectedAndOnlyOnePK && !column.IsIdentity && !column.IsComputed && !column.IsUniqueIdWithNewId && !column.IsDateWithGetDate)
                {
                    if (isFillValidation)
                    {
                        // The emitted block parses only a non-empty raw string, so an empty value
                        // adds no data-type message here. A failed parse appends an HTML line to
                        // the generated sb and sets the generated isValid to false, so the
                        // generated method that receives this text must already declare both.
                        if (_language == Language.CSharp)
                        {
                            validation.AppendLine("            if (!String.IsNullOrEmpty(" + column.NameCamelStyle + "Value))");
                            validation.AppendLine("            {");
                            validation.AppendLine("                " + column.SystemType + " " + column.NameCamelStyle + ";");
                            // The out variable is declared with SystemType while TryParse is
                            // called on SystemTypeNative, so both names must resolve in the
                            // generated code. The parsed value is not read again inside the
                            // emitted block.
                            validation.AppendLine("                bool is" + column.Name + "Valid = " + column.SystemTypeNative + ".TryParse(" + column.NameCamelStyle + "Value, out " + column.NameCamelStyle + ");");
                            validation.AppendLine("");
                            validation.AppendLine("                if (!is" + column.Name + "Valid)");
                            validation.AppendLine("                {");
                            // Date columns get a date message and every other qualifying type gets
                            // a number message, using the same "date" substring test as the type
                            // check above.
                            if (column.SystemType.ToLower().Contains("date"))
                                validation.AppendLine("                    sb.Append(\"- " + column.NameWithSpaces + " is an invalid date<br>\");");
                            else
                                validation.AppendLine("                    sb.Append(\"- " + column.NameWithSpaces + " is an invalid number<br>\");");
                            validation.AppendLine("                    isValid = false;");
                            validation.AppendLine("                }");
                            validation.AppendLine("            }");
                            validation.AppendLine("");
                        }
                        else
                        {
                            // VB form of the same block: the out argument is passed positionally
                            // because VB has no out keyword, and String is written as the escaped
                            // identifier [String].
                            validation.AppendLine("            If Not [String].IsNullOrEmpty(" + column.NameCamelStyle + "Value) Then");
                            validation.AppendLine("                Dim " + column.NameCamelStyle + " As " + column.SystemType);
                            validation.AppendLine("                Dim is" + column.Name + "Valid As Boolean = " + column.SystemTypeNative + ".TryParse(" + column.NameCamelStyle + "Value, " + column.NameCamelStyle + ")");
                            validation.AppendLine("");
                            validation.AppendLine("                If Not is" + column.Name + "Valid Then");
                            if (column.SystemType.ToLower().Contains("date"))
                                validation.AppendLine("                    sb.Append(\"- " + column.NameWithSpaces + " is an invalid date<br>\")");
                            else
                                validation.AppendLine("                    sb.Append(\"- " + column.NameWithSpaces + " is an invalid number<br>\")");
                            validation.AppendLine("                    isValid = False");
                            validation.AppendLine("                End If");
                            validation.AppendLine("            End If");
                            validation.AppendLine("");
                        }
                    }

                    // Each entry is matched whole between separators, so a column is skipped only
                    // when its own name is already in the list.
                    if (isFillFieldValueVariables && !(", " + fieldValueVariables.ToString()).Contains(", " + column.NameCamelStyle + "Value, "))
                    {
                        fieldValueVariables.Append(column.NameCamelStyle + "Value, ");
                    }

                    // With this flag set, the builder becomes a parameter list of string-typed
                    // values, such as "<camel>Value As String, " in VB or "string <camel>Value, "
                    // in C#. An entry already in the list is not added again.
                    if (isFillFieldValueVariablesWithStringDataType)
                    {
                        if (_language == Language.CSharp)
                        {
                            if (!fieldValueVariablesWithStringDataType.ToString().Contains("string " + column.NameCamelStyle + "Value"))
                            {
                                fieldValueVariablesWithStringDataType.Append("string " + column.NameCamelStyle + "Value, ");
                            }
                        }
                        else
                        {
                            if (!fieldValueVariablesWithStringDataType.ToString().Contains(column.NameCamelStyle + "Value As String"))
                            {
                                fieldValueVariablesWithStringDataType.Append(column.NameCamelStyle + "Value As String, ");
                            }
                        }
                    }

                    // Declares one string variable per column, read from e.NewValues at the given
                    // slot. The duplicate check compares the whole line, slot number included, so
                    // calling again for the same column and index adds nothing new.
                    if (isFillFieldValueAssignments)
                    {
                        if (column.SystemType.ToLower().Contains("int") || 
                            column.SystemType.ToLower() == "decimal" ||
                            column.SystemType.ToLower() == "single" ||
                            column.SystemType.ToLower() == "long" ||
                            column.SystemType.ToLower() == "short" ||
                            column.SystemType.ToLower() == "double" ||
                            column.SystemType.ToLower().Contains("date"))
                        {
                            if (isNotFKAndFKTableIsSelectedAndOnlyOnePK && !column.IsIdentity && !column.IsComputed && !column.IsUniqueIdWithNewId && !column.IsDateWithGetDate)
                            {
                                if (_language == Language.CSharp)
                                {
                                    if (!fieldValueAssignments.ToString().Contains("string " + column.NameCamelStyle + "Value = (string)e.NewValues[" + fieldValueAssignmentIndex + "];"))
                                    {
                                        fieldValueAssignments.AppendLine("            string " + column.NameCamelStyle + "Value = (string)e.NewValues[" + fieldValueAssignmentIndex + "];");
                                    }
                                }
                                else
                                {
                                    if (!fieldValueAssignments.ToString().Contains("Dim " + column.NameCamelStyle + "Value As String = DirectCast(e.NewValues(" + fieldValueAssignmentIndex + "), String)"))
                                    {
                                        fieldValueAssignments.AppendLine("            Dim " + column.NameCamelStyle + "Value As String = DirectCast(e.NewValues(" + fieldValueAssignmentIndex + "), String)");
                                    }
                                }
                            }
                        }
                    }

                    // Foreign-key columns that reach this point contribute the Text of a Txt<Name>
                    // box, and all other columns contribute their WebControllValue expression.
                    // Each entry ends with ", ", and text already present in the list is not
                    // appended again.
                    if (column.IsForeignKey && itemChosen == null)
                    {
                        if (!controlValues.ToString().Contains("Txt" + column.Name + ".Text"))
                        {
                            controlValues.Append("Txt" + column.Name + ".Text, ");
                        }
                    }
                    else
                    {
                        if (!controlValues.ToString().Contains(column.WebControllValue))
                        {
                            controlValues.Append(column.WebControllValue + ", ");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a C# RowUpdating handler that reads each key and non-key value from e.NewValues
        /// and passes them to IsFormValid, and cancels the update when they are invalid. The
        /// validation text is built but never written out; only the assignments and argument list
        /// are used.
        /// </summary>
        void AppendGridViewRowUpdatedEvent(StringBuilder sb)
        {
            // Starts at -1 and is incremented before each use, so the first counted column reads
            // slot 0. Example: with key columns A and B not flagged IsPrimaryKeyUnique, and
            // non-key columns C and D, the reads use slots 0, 1, 2 and 3 in that order. A key
            // column flagged IsPrimaryKeyUnique is skipped and takes no slot.
            int index = -1;
            // Both helper calls for every column share these builders, so their duplicate checks
            // see entries left by earlier columns and by the other helper.
            StringBuilder vars = new StringBuilder();
            StringBuilder assignments = new StringBuilder();
            StringBuilder strDataTypes = new StringBuilder();
            StringBuilder controlValues = new StringBuilder();
            StringBuilder validation = new StringBuilder();
            StringBuilder dataTypeValidation = new StringBuilder();

            foreach (Column column in _table.PrimaryKeyColumns)
            {
                if (!column.IsPrimaryKeyUnique)
                {
                    index++;
                    // Both helpers get the same flags (argument list and NewValues reads on,
                    // everything else off) and the same slot index, so each column is tied to
                    // exactly one slot.
                    AppendAddNewRecordRequiredValidation(validation, vars, strDataTypes, assignments, controlValues, column, false, true, false, true, false, index);
                    AppendAddNewRecordDataTypeValidation(dataTypeValidation, vars, strDataTypes, assignments, controlValues, column, false, true, false, true, false, index);
                }
            }

            // The counter carries on from the key columns, so non-key values read the NewValues
            // slots that follow the keys.
            foreach (Column column in _table.Columns)
            {
                // Key columns were counted in the first pass, so they are excluded here; otherwise
                // they would take a second slot.
                if (!column.IsPrimaryKey)
                {
                    index++;
                    AppendAddNewRecordRequiredValidation(validation, vars, strDataTypes, assignments, controlValues, column, false, true, false, true, false, index);
                    AppendAddNewRecordDataTypeValidation(dataTypeValidation, vars, strDataTypes, assignments, controlValues, column, false, true, false, true, false, index);
                }
            }

            sb.AppendLine("");
            sb.AppendLine("        protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)");
            sb.AppendLine("        {");
            // The collected NewValues reads are emitted first so that every variable named in the
            // IsFormValid argument list is declared before the call.
            sb.Append(assignments.ToString());
            sb.AppendLine("");
            // Every entry in vars ends with ", ", and RemoveLastComma is applied before the list
            // goes between the parentheses. Arguments appear in the order the columns were first
            // added.
            sb.AppendLine("            if (!IsFormValid(" + vars.ToString().RemoveLastComma() + "))");
            sb.AppendLine("            {");
            // Setting e.Cancel stops the GridView from carrying out the update when validation
            // fails. _validationErrors is referenced only by name, so it must exist in the
            // generated page class.
            sb.AppendLine("                e.Cancel = true;");
            sb.AppendLine("                Functions.ShowModalHtmlError(_validationErrors, this, \"An error occured on item update!\");");
            sb.AppendLine("            }");
            sb.AppendLine("        }");
        }

        /// <summary>
        /// Mirrors the C# builder above with the same two passes, flags and slot numbering. Only
        /// the emitted handler differs: it uses a Handles clause to attach to GridView1.RowUpdating
        /// and VB If/End If syntax.
        /// </summary>
        void AppendGridViewRowUpdatedEventVB(StringBuilder sb)
        {
            int index = -1;
            StringBuilder vars = new StringBuilder();
            StringBuilder assignments = new StringBuilder();
            StringBuilder strDataTypes = new StringBuilder();
            StringBuilder controlValues = new StringBuilder();
            StringBuilder validation = new StringBuilder();
            StringBuilder dataTypeValidation = new StringBuilder();

            foreach (Column column in _table.PrimaryKeyColumns)
            {
                if (!column.IsPrimaryKeyUnique)
                {
                    index++;
                    AppendAddNewRecordRequiredValidation(validation, vars, strDataTypes, assignments, controlValues, column, false, true, false, true, false, index);
                    AppendAddNewRecordDataTypeValidation(dataTypeValidation, vars, strDataTypes, assignments, controlValues, column, false, true, false, true, false, index);
                }
            }

            // Non-key columns continue the slot count from the key pass, exactly as in the C#
            // builder.
            foreach (Column column in _table.Columns)
            {
                if (!column.IsPrimaryKey)
                {
                    index++;
                    AppendAddNewRecordRequiredValidation(validation, vars, strDataTypes, assignments, controlValues, column, false, true, false, true, false, index);
                    AppendAddNewRecordDataTypeValidation(dataTypeValidation, vars, strDataTypes, assignments, controlValues, column, false, true, false, true, false, index);
                }
            }

            sb.AppendLine("");
            sb.AppendLine("        Protected Sub GridView1_RowUpdating(sender As Object, e As GridViewUpdateEventArgs) Handles GridView1.RowUpdating");
            sb.Append(assignments.ToString());
            sb.AppendLine("");
            sb.AppendLine("            If Not IsFormValid(" + vars.ToString().RemoveLastComma() + ") Then");
            sb.AppendLine("                e.Cancel = True");
            sb.AppendLine("                Functions.ShowModalHtmlError(_validationErrors, Me, \"An error occured on item update!\")");
            sb.AppendLine("            End If");
            sb.AppendLine("        End Sub");
        }

    }
}
