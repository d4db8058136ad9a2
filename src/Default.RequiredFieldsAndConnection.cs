/*
 * Validates the generator form's settings, reports what is wrong, and loads the list of tables or
 * views from SQL Server. IsRequiredFieldsBlank returns true at the first rule that fails.
 * ShowRequiredFieldError then checks most of the same rules again to build a full message, and
 * moves focus through SetTextBoxFocus. LoadSelectedTablesOrViews ties these together: it refreshes
 * form state, validates, connects through CanConnectToDatabase, and fills a checked list box.
 * CanConnectToDatabase stores the string from GetConnectionString in _connectionString, which the
 * list loading reuses, so the connection test must run before any query.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;

namespace AspxFormsGen5
{
    public partial class Default : Form
    {
        /// <summary>
        /// Returns true when the form is not ready. Besides missing values, it also fails on
        /// duplicate view names, on names that don't match _alphaNumericDashUnderscoreRegex, on a
        /// missing app files directory, and on a bad stored procedure prefix or suffix. It stops at
        /// the first failure, so it only says that something is wrong; ShowRequiredFieldError says
        /// what. A duplicate name sets _isViewNameUnique to false before returning, and the message
        /// builder reads that flag.
        /// </summary>
        private bool IsRequiredFieldsBlank()
        {
            // Reused for both the prefix and the suffix checks further down.
            string trimmedText;

            // These seven boxes are tested without trimming, so a value of only spaces passes
            // here. Any empty one sends control straight to the final else, which returns true.
            if (!string.IsNullOrEmpty(TxtServer.Text) &&
                !string.IsNullOrEmpty(TxtDatabase.Text) &&
                !string.IsNullOrEmpty(TxtUserName.Text) &&
                !string.IsNullOrEmpty(TxtPassword.Text) &&
                !string.IsNullOrEmpty(TxtDirectory.Text) &&
                !string.IsNullOrEmpty(TxtAppFilesDirectory.Text) &&
                !string.IsNullOrEmpty(TxtWebAppName.Text))
            {
                // The per-view rules apply only when generating from all or from selected tables.
                // Otherwise only the read-only list name is checked, in the else branch.
                if (RbtnGenerateFromAllTables.Checked || RbtnGenerateFromSelectedTables.Checked)
                {
                    // Fails when none of the sixteen view flags is set, since there would be no
                    // view to generate.
                    if (!_isCheckedViewListCrudRedirect && !_isCheckedViewAddRecord &&
                        !_isCheckedViewUpdateRecord && !_isCheckedViewRecordDetails &&
                        !_isCheckedViewListReadOnly && !_isCheckedViewListCrud &&
                        !_isCheckedViewListGroupedBy && !_isCheckedViewListTotals &&
                        !_isCheckedViewListTotalsGroupedBy && !_isCheckedViewListSearch && !_isCheckedViewListScrollLoad && !_isCheckedViewListInline &&
                            !_isCheckedViewListForeach && !_isCheckedViewListMasterDetailGrid && !_isCheckedViewListMasterDetailSubGrid && !_isCheckedViewUnbound)
                    {
                        // Returning here keeps an empty selection from passing just because no
                        // view names are then required.
                        return true;
                    }
                    // Each checked view needs a name that is not blank after trimming. Unchecked
                    // views are skipped, so their boxes may stay empty. The blocks through
                    // TxtUnbound follow the same pattern, one per view flag.
                    if (_isCheckedViewListCrudRedirect && string.IsNullOrEmpty(TxtListCrudRedirect.Text.Trim()))
                    {
                        return true;
                    }
                    if (_isCheckedViewAddRecord && string.IsNullOrEmpty(TxtAdd.Text.Trim()))
                    {
                        return true;
                    }
                    if (_isCheckedViewUpdateRecord && string.IsNullOrEmpty(TxtUpdate.Text.Trim()))
                    {
                        return true;
                    }
                    if (_isCheckedViewRecordDetails && string.IsNullOrEmpty(TxtDetails.Text.Trim()))
                    {
                        return true;
                    }
                    if (_isCheckedViewListReadOnly && string.IsNullOrEmpty(TxtListReadOnly.Text.Trim()))
                    {
                        return true;
                    }
                    if (_isCheckedViewListCrud && string.IsNullOrEmpty(TxtListCrud.Text.Trim()))
                    {
                        return true;
                    }
                    if (_isCheckedViewListGroupedBy && string.IsNullOrEmpty(TxtListGroupedBy.Text.Trim()))
                    {
                        return true;
                    }
                    if (_isCheckedViewListTotals && string.IsNullOrEmpty(TxtListTotals.Text.Trim()))
                    {
                        return true;
                    }
                    if (_isCheckedViewListTotalsGroupedBy && string.IsNullOrEmpty(TxtListTotalsGroupedBy.Text.Trim()))
                    {
                        return true;
                    }
                    if (_isCheckedViewListSearch && string.IsNullOrEmpty(TxtListSearch.Text.Trim()))
                    {
                        return true;
                    }
                    if (_isCheckedViewListScrollLoad && string.IsNullOrEmpty(TxtListScrollLoad.Text.Trim()))
                    {
                        return true;
                    }
                    if (_isCheckedViewListInline && string.IsNullOrEmpty(TxtListInline.Text.Trim()))
                    {
                        return true;
                    }
                    if (_isCheckedViewListForeach && string.IsNullOrEmpty(TxtListForeach.Text.Trim()))
                    {
                        return true;
                    }
                    if (_isCheckedViewListMasterDetailGrid && string.IsNullOrEmpty(TxtListMasterDetailGrid.Text.Trim()))
                    {
                        return true;
                    }
                    if (_isCheckedViewListMasterDetailSubGrid && string.IsNullOrEmpty(TxtListMasterDetailSubGrid.Text.Trim()))
                    {
                        return true;
                    }
                    if (_isCheckedViewUnbound && string.IsNullOrEmpty(TxtUnbound.Text.Trim()))
                    {
                        return true;
                    }

                    // Compares every pair of entries in _viewNameList without regard to case, and
                    // skips comparing an entry with itself. For example, ["Add", "ADD"] matches at
                    // i = 0, j = 1, so the method marks the names as not unique and returns true.
                    // With n names this takes up to n squared comparisons.
                    for (int i = 0; i < _viewNameList.Count; i++)
                    {
                        for (int j = 0; j < _viewNameList.Count; j++)
                        {
                            // ToLower uses the current culture, so the comparison follows that
                            // culture's casing rules.
                            if (_viewNameList[i].ToLower() == _viewNameList[j].ToLower() && i != j)
                            {
                                // Only this method sets the flag to false; ShowRequiredFieldError
                                // reads it to add the "View names must be unique" line.
                                _isViewNameUnique = false;
                                return true;
                            }
                        }
                    }

                    // The format checks run after the blank and duplicate checks. By then any
                    // blank checked name has already returned true, so each pattern is matched
                    // against a non-empty trimmed name.
                    if (_isCheckedViewListCrudRedirect && !Regex.IsMatch(TxtListCrudRedirect.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        return true;
                    }
                    if (_isCheckedViewAddRecord && !Regex.IsMatch(TxtAdd.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        return true;
                    }
                    if (_isCheckedViewUpdateRecord && !Regex.IsMatch(TxtUpdate.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        return true;
                    }
                    if (_isCheckedViewRecordDetails && !Regex.IsMatch(TxtDetails.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        return true;
                    }
                    if (_isCheckedViewListReadOnly && !Regex.IsMatch(TxtListReadOnly.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        return true;
                    }
                    if (_isCheckedViewListCrud && !Regex.IsMatch(TxtListCrud.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        return true;
                    }
                    if (_isCheckedViewListGroupedBy && !Regex.IsMatch(TxtListGroupedBy.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        return true;
                    }
                    if (_isCheckedViewListTotals && !Regex.IsMatch(TxtListTotals.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        return true;
                    }
                    if (_isCheckedViewListTotalsGroupedBy && !Regex.IsMatch(TxtListTotalsGroupedBy.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        return true;
                    }
                    if (_isCheckedViewListSearch && !Regex.IsMatch(TxtListSearch.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        return true;
                    }
                    if (_isCheckedViewListScrollLoad && !Regex.IsMatch(TxtListScrollLoad.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        return true;
                    }
                    if (_isCheckedViewListInline && !Regex.IsMatch(TxtListInline.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        return true;
                    }
                    if (_isCheckedViewListForeach && !Regex.IsMatch(TxtListForeach.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        return true;
                    }
                    if (_isCheckedViewListMasterDetailGrid && !Regex.IsMatch(TxtListMasterDetailGrid.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        return true;
                    }
                    if (_isCheckedViewListMasterDetailSubGrid && !Regex.IsMatch(TxtListMasterDetailSubGrid.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        return true;
                    }
                    if (_isCheckedViewUnbound && !Regex.IsMatch(TxtUnbound.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        return true;
                    }
                }
                else
                {
                    // Reached when neither table option is checked. The read-only list name is
                    // then required and must match the pattern, whatever the view flags say.
                    string readOnlyText = TxtListReadOnly.Text.Trim();
                    if (string.IsNullOrEmpty(readOnlyText))
                    {
                        return true;
                    }
                    else if (!Regex.IsMatch(readOnlyText, _alphaNumericDashUnderscoreRegex))
                    {
                        return true;
                    }
                }

                // Which directory is checked depends on MySettings.AppVersion: a nonzero value
                // checks the text box, and zero checks _appFilesDirectory.
                // LoadSelectedTablesOrViews copies the text box into _appFilesDirectory before
                // calling this method, so on that path both checks look at the same folder.
                if (!Directory.Exists(TxtAppFilesDirectory.Text) && (int)MySettings.AppVersion != 0)
                {
                    return true;
                }
                else if ((int)MySettings.AppVersion == 0 && !Directory.Exists(_appFilesDirectory))
                {
                    return true;
                }
                // Prefix and suffix are checked independently, and each is required only when its
                // own radio button is checked.
                if (RbtnUseStoredProc.Checked)
                {
                    if (RbtnSpPrefix.Checked)
                    {
                        trimmedText = TxtSpPrefix.Text.Trim();
                        // Emptiness is tested on the raw text, while the pattern is matched
                        // against the trimmed text.
                        if (string.IsNullOrEmpty(TxtSpPrefix.Text) ||
                            !Regex.IsMatch(trimmedText, _alphaNumericDashUnderscoreRegex))
                        {
                            return true;
                        }
                    }
                    if (RbtnSpSuffix.Checked)
                    {
                        trimmedText = TxtSpSuffix.Text.Trim();
                        if (string.IsNullOrEmpty(TxtSpSuffix.Text) ||
                            !Regex.IsMatch(trimmedText, _alphaNumericDashUnderscoreRegex))
                        {
                            return true;
                        }
                    }
                }
                // A Dev Server port is required only when Web API is checked; its format is not
                // checked here.
                if (CbxUseWebApi.Checked && string.IsNullOrEmpty(TxtDevServerPort.Text.Trim()))
                {
                    return true;
                }
                // Reached only when every rule above has passed.
                return false;
            }
            else
            {
                // One of the seven base fields was empty.
                return true;
            }
        }

        /// <summary>
        /// Builds one message that lists each failed rule with the tab where it can be fixed, shows
        /// it, and then moves focus. Unlike IsRequiredFieldsBlank, it does not stop at the first
        /// problem, so the user sees all of them at once. It is meant to run after
        /// IsRequiredFieldsBlank has returned true, because the duplicate-name line depends on
        /// _isViewNameUnique, which only that method sets to false.
        /// </summary>
        private void ShowRequiredFieldError()
        {
            // Each problem is appended below this on its own line, starting with a dash and naming
            // its tab in parentheses.
            string errorMessage = "At least one required field is blank, or names are not unique, " +
                "or names are not alphanumeric.  Please go to the Database Settings, Code Settings, " +
                "UI Settings, or App Settings tab to correct the following errors." + Environment.NewLine;

            // These checks trim, so a box holding only spaces is reported here as missing.
            if (string.IsNullOrEmpty(TxtServer.Text.Trim()))
            {
                errorMessage = errorMessage + Environment.NewLine + "- Server is required. (Database Settings)";
            }
            if (string.IsNullOrEmpty(TxtDatabase.Text.Trim()))
            {
                errorMessage = errorMessage + Environment.NewLine + "- Database Name is required. (Database Settings)";
            }
            if (string.IsNullOrEmpty(TxtUserName.Text.Trim()))
            {
                errorMessage = errorMessage + Environment.NewLine + "- Username is required. (Database Settings)";
            }
            if (string.IsNullOrEmpty(TxtPassword.Text.Trim()))
            {
                errorMessage = errorMessage + Environment.NewLine + "- Password is required. (Database Settings)";
            }
            if (string.IsNullOrEmpty(TxtWebAppName.Text.Trim()))
            {
                errorMessage = errorMessage + Environment.NewLine + "- Web Application Name is required. (Code Settings)";
            }
            if (string.IsNullOrEmpty(TxtDirectory.Text.Trim()))
            {
                errorMessage = errorMessage + Environment.NewLine + "- Web Application Directory is required. (Code Settings)";
            }
            // The else-if keeps the two directory messages apart. A blank box gives "required",
            // and only a filled box leads to the existence check on _appFilesDirectory.
            if (string.IsNullOrEmpty(TxtAppFilesDirectory.Text.Trim()))
            {
                errorMessage = errorMessage + Environment.NewLine + "- App Files Directory is required. (App Settings)";
            }
            else if (!Directory.Exists(_appFilesDirectory))
            {
                errorMessage = errorMessage + Environment.NewLine + "- App Files Directory does not exist. (App Settings)";
            }

            string webAppName = TxtWebAppName.Text.Trim();
            // The format is checked only when the name is not blank, so a blank name gets the
            // "required" line above and not both lines.
            if (!string.IsNullOrEmpty(webAppName) &&
                !Regex.IsMatch(webAppName, _alphaNumericDashUnderscoreRegex))
            {
                errorMessage = errorMessage + Environment.NewLine + "- Invalid Web Application Name.  " +
                    "Alphanumeric, dashes, underscores only. (Code Settings)";
            }

            if (RbtnUseStoredProc.Checked)
            {
                // Because of the else-if, at most one of the prefix or suffix "required" lines is
                // added, and prefix is tested first.
                if (RbtnSpPrefix.Checked && string.IsNullOrEmpty(TxtSpPrefix.Text.Trim()))
                {
                    errorMessage = errorMessage + Environment.NewLine + "- " +
                        "Stored Procedure Prefix is required. (Database Settings)";
                }
                else if (RbtnSpSuffix.Checked && string.IsNullOrEmpty(TxtSpSuffix.Text.Trim()))
                {
                    errorMessage = errorMessage + Environment.NewLine + "- " +
                        "Stored Procedure Suffix is required. (Database Settings)";
                }
                
                string prefixText = TxtSpPrefix.Text.Trim();
                string suffixText = TxtSpSuffix.Text.Trim();
                // Format works the same way: at most one "invalid" line is added, and blank values
                // are skipped because they were already reported as required.
                if (RbtnSpPrefix.Checked && !string.IsNullOrEmpty(prefixText) &&
                    !Regex.IsMatch(prefixText, _alphaNumericDashUnderscoreRegex))
                {
                    errorMessage = errorMessage + Environment.NewLine + "- Invalid Stored Procedure Prefix.  " +
                        "Alphanumeric, dashes, underscores only. (Database Settings)";
                }
                else if (RbtnSpSuffix.Checked && !string.IsNullOrEmpty(suffixText) &&
                    !Regex.IsMatch(suffixText, _alphaNumericDashUnderscoreRegex))
                {
                    errorMessage = errorMessage + Environment.NewLine + "- Invalid Stored Procedure Suffix.  " +
                        "Alphanumeric, dashes, underscores only. (Database Settings)";
                }
            }

            if (RbtnGenerateFromAllTables.Checked || RbtnGenerateFromSelectedTables.Checked)
            {
                // Same sixteen flags as in IsRequiredFieldsBlank. When none is set, the per-view
                // lines below are skipped, since there are no names to check.
                if (!_isCheckedViewListCrudRedirect && !_isCheckedViewAddRecord &&
                    !_isCheckedViewUpdateRecord && !_isCheckedViewRecordDetails &&
                    !_isCheckedViewListReadOnly && !_isCheckedViewListCrud &&
                    !_isCheckedViewListGroupedBy && !_isCheckedViewListTotals &&
                    !_isCheckedViewListTotalsGroupedBy && !_isCheckedViewListSearch && !_isCheckedViewListScrollLoad && !_isCheckedViewListInline &&
                    !_isCheckedViewListForeach && !_isCheckedViewListMasterDetailGrid && !_isCheckedViewListMasterDetailSubGrid && !_isCheckedViewUnbound)
                {
                    errorMessage = errorMessage + Environment.NewLine + "- " +
                        "At least One (1) view to generate must be checked. (UI Settings)";
                }
                else
                {
                    // Adds one line for each checked view whose name is blank; unchecked views are
                    // never reported.
                    if (_isCheckedViewListCrudRedirect && string.IsNullOrEmpty(TxtListCrudRedirect.Text.Trim()))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Name for List with Add, Edit Redirect, & Delete is required. (UI Settings)";
                    }
                    if (_isCheckedViewAddRecord &&
                        string.IsNullOrEmpty(TxtAdd.Text.Trim()))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Name for Add New Record is required. (UI Settings)";
                    }
                    if (_isCheckedViewUpdateRecord &&
                        string.IsNullOrEmpty(TxtUpdate.Text.Trim()))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Name for Update Record is required. (UI Settings)";
                    }
                    if (_isCheckedViewRecordDetails &&
                        string.IsNullOrEmpty(TxtDetails.Text.Trim()))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Name for Record Details (Read-Only) is required. (UI Settings)";
                    }
                    if (_isCheckedViewListReadOnly &&
                        string.IsNullOrEmpty(TxtListReadOnly.Text.Trim()))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Name for List (Read-Only) is required. (UI Settings)";
                    }
                    if (_isCheckedViewListCrud &&
                        string.IsNullOrEmpty(TxtListCrud.Text.Trim()))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Name for List with Add, Edit, & Delete (Same Page) is required. (UI Settings)";
                    }
                    if (_isCheckedViewListGroupedBy &&
                        string.IsNullOrEmpty(TxtListGroupedBy.Text.Trim()))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Name for List with Grouping is required. (UI Settings)";
                    }
                    if (_isCheckedViewListTotals &&
                        string.IsNullOrEmpty(TxtListTotals.Text.Trim()))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Name for List with Totals is required. (UI Settings)";
                    }
                    if (_isCheckedViewListTotalsGroupedBy &&
                        string.IsNullOrEmpty(TxtListTotalsGroupedBy.Text.Trim()))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Name for List with Total and Grouping is required. (UI Settings)";
                    }
                    if (_isCheckedViewListSearch &&
                        string.IsNullOrEmpty(TxtListSearch.Text.Trim()))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Name for List with Search is required. (UI Settings)";
                    }
                    if (_isCheckedViewListScrollLoad &&
                        string.IsNullOrEmpty(TxtListScrollLoad.Text.Trim()))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Name for List Scroll-Load Data is required. (UI Settings)";
                    }
                    if (_isCheckedViewListInline &&
                        string.IsNullOrEmpty(TxtListInline.Text.Trim()))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Name for List with Inline Add & Edit is required. (UI Settings)";
                    }
                    if (_isCheckedViewListForeach &&
                        string.IsNullOrEmpty(TxtListForeach.Text.Trim()))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Name for List with Manual Foreach is required. (UI Settings)";
                    }
                    if (_isCheckedViewListMasterDetailGrid &&
                        string.IsNullOrEmpty(TxtListMasterDetailGrid.Text.Trim()))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Name for List with Master Detail (Grid) is required. (UI Settings)";
                    }
                    if (_isCheckedViewListMasterDetailSubGrid &&
                        string.IsNullOrEmpty(TxtListMasterDetailSubGrid.Text.Trim()))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Name for List with Master Detail (Sub Grid) is required. (UI Settings)";
                    }
                    if (_isCheckedViewUnbound &&
                        string.IsNullOrEmpty(TxtUnbound.Text.Trim()))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Name for Unbound View is required. (UI Settings)";
                    }

                    // Relies on the flag left by the duplicate scan in IsRequiredFieldsBlank
                    // rather than scanning _viewNameList again.
                    if (!_isViewNameUnique)
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- View names must be unique. (UI Settings)";
                    }
                    // The format lines skip blank names, so a checked view with a blank name gets
                    // only the "required" line.
                    if (_isCheckedViewListCrudRedirect &&
                        !string.IsNullOrEmpty(TxtListCrudRedirect.Text.Trim()) &&
                        !Regex.IsMatch(TxtListCrudRedirect.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Invalid name for List with Add, Edit Redirect, & Delete.  " +
                            "Alphanumeric, dashes, underscores only. (UI Settings)";
                    }
                    if (_isCheckedViewAddRecord &&
                        !string.IsNullOrEmpty(TxtAdd.Text.Trim()) &&
                        !Regex.IsMatch(TxtAdd.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Invalid name for Add New Record.  " +
                            "Alphanumeric, dashes, underscores only. (UI Settings)";
                    }
                    if (_isCheckedViewUpdateRecord &&
                        !string.IsNullOrEmpty(TxtUpdate.Text.Trim()) &&
                        !Regex.IsMatch(TxtUpdate.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Invalid name for Update Record.  " +
                            "Alphanumeric, dashes, underscores only. (UI Settings)";
                    }
                    if (_isCheckedViewRecordDetails &&
                        !string.IsNullOrEmpty(TxtDetails.Text.Trim()) &&
                        !Regex.IsMatch(TxtDetails.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Invalid name for Record Details (Read-Only)  " +
                            "Alphanumeric, dashes, underscores only. (UI Settings)";
                    }
                    if (_isCheckedViewListReadOnly &&
                        !string.IsNullOrEmpty(TxtListReadOnly.Text.Trim()) &&
                        !Regex.IsMatch(TxtListReadOnly.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Invalid name for List (Read-Only).  " +
                            "Alphanumeric, dashes, underscores only. (UI Settings)";
                    }
                    if (_isCheckedViewListCrud &&
                        !string.IsNullOrEmpty(TxtListCrud.Text.Trim()) &&
                        !Regex.IsMatch(TxtListCrud.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Invalid name for List with Add, Edit, & Delete (Same Page).  " +
                            "Alphanumeric, dashes, underscores only. (UI Settings)";
                    }
                    if (_isCheckedViewListGroupedBy &&
                        !string.IsNullOrEmpty(TxtListGroupedBy.Text.Trim()) &&
                        !Regex.IsMatch(TxtListGroupedBy.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Invalid name for List with Grouping.  " +
                            "Alphanumeric, dashes, underscores only. (UI Settings)";
                    }
                    if (_isCheckedViewListTotals &&
                        !string.IsNullOrEmpty(TxtListTotals.Text.Trim()) &&
                        !Regex.IsMatch(TxtListTotals.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Invalid name for List with Totals.  " +
                            "Alphanumeric, dashes, underscores only. (UI Settings)";
                    }
                    if (_isCheckedViewListTotalsGroupedBy &&
                        !string.IsNullOrEmpty(TxtListTotalsGroupedBy.Text.Trim()) &&
                        !Regex.IsMatch(TxtListTotalsGroupedBy.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Invalid name for List with Total and Grouping.  " +
                            "Alphanumeric, dashes, underscores only. (UI Settings)";
                    }
                    if (_isCheckedViewListSearch &&
                        !string.IsNullOrEmpty(TxtListSearch.Text.Trim()) &&
                        !Regex.IsMatch(TxtListSearch.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Invalid name for List with Search.  " +
                            "Alphanumeric, dashes, underscores only. (UI Settings)";
                    }
                    if (_isCheckedViewListScrollLoad &&
                        !string.IsNullOrEmpty(TxtListScrollLoad.Text.Trim()) &&
                        !Regex.IsMatch(TxtListScrollLoad.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Invalid name for List Scroll-Load Data.  " +
                            "Alphanumeric, dashes, underscores only. (UI Settings)";
                    }
                    if (_isCheckedViewListInline &&
                        !string.IsNullOrEmpty(TxtListInline.Text.Trim()) &&
                        !Regex.IsMatch(TxtListInline.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Invalid name for List with Inline Add & Edit.  " +
                            "Alphanumeric, dashes, underscores only. (UI Settings)";
                    }
                    if (_isCheckedViewListForeach &&
                        !string.IsNullOrEmpty(TxtListForeach.Text.Trim()) &&
                        !Regex.IsMatch(TxtListForeach.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Invalid name for List with Manual Foreach.  " +
                            "Alphanumeric, dashes, underscores only. (UI Settings)";
                    }
                    if (_isCheckedViewListMasterDetailGrid &&
                        !string.IsNullOrEmpty(TxtListMasterDetailGrid.Text.Trim()) &&
                        !Regex.IsMatch(TxtListMasterDetailGrid.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Invalid name for List with Master Detail (Grid).  " +
                            "Alphanumeric, dashes, underscores only. (UI Settings)";
                    }
                    if (_isCheckedViewListMasterDetailSubGrid &&
                        !string.IsNullOrEmpty(TxtListMasterDetailSubGrid.Text.Trim()) &&
                        !Regex.IsMatch(TxtListMasterDetailSubGrid.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Invalid name for List with Master Detail (Sub Grid).  " +
                            "Alphanumeric, dashes, underscores only. (UI Settings)";
                    }
                    if (_isCheckedViewUnbound &&
                        !string.IsNullOrEmpty(TxtUnbound.Text.Trim()) &&
                        !Regex.IsMatch(TxtUnbound.Text.Trim(), _alphaNumericDashUnderscoreRegex))
                    {
                        errorMessage = errorMessage + Environment.NewLine + "- Invalid name for Unbound View.  " +
                            "Alphanumeric, dashes, underscores only. (UI Settings)";
                    }
                }
                // The port is reported as missing whenever the Web API box is checked.
                if (CbxUseWebApi.Checked && string.IsNullOrEmpty(TxtDevServerPort.Text.Trim()))
                {
                    // Added only when the port box is also blank after trimming; a filled port
                    // adds nothing.
                    errorMessage = errorMessage + Environment.NewLine + "- " +
                        "Dev Server Port is required. (Code Settings)";
                }
            }
            else
            {
                // With neither table option checked, a missing read-only list name is reported,
                // not its format, along with a missing port.
                if (string.IsNullOrEmpty(TxtListReadOnly.Text.Trim()))
                {
                    errorMessage = errorMessage + Environment.NewLine + "- " +
                        "Name for List (Read-Only) is required. (UI Settings)";
                }
                if (CbxUseWebApi.Checked && string.IsNullOrEmpty(TxtDevServerPort.Text.Trim()))
                {
                    errorMessage = errorMessage + Environment.NewLine + "- " +
                        "Dev Server Port is required. (Code Settings)";
                }
            }
           
            // The message box has only an OK button, so dismissing it normally returns OK. Focus
            // then moves to the first blank connection or directory box.
            if (MessageBox.Show(errorMessage, MySettings.AppTitle) ==
                DialogResult.OK)
            {
                SetTextBoxFocus();
            }
        }

        /// <summary>
        /// Puts focus on the first empty box in this order: server, database, user name, password,
        /// web application directory. No other boxes are considered, so when these five are filled,
        /// focus stays where it was. Emptiness is not trimmed here, so a box of spaces is passed
        /// over.
        /// </summary>
        private void SetTextBoxFocus()
        {
            if (string.IsNullOrEmpty(TxtServer.Text))
            {
                TxtServer.Focus();
            }
            else if (string.IsNullOrEmpty(TxtDatabase.Text))
            {
                TxtDatabase.Focus();
            }
            else if (string.IsNullOrEmpty(TxtUserName.Text))
            {
                TxtUserName.Focus();
            }
            else if (string.IsNullOrEmpty(TxtPassword.Text))
            {
                TxtPassword.Focus();
            }
            else if (string.IsNullOrEmpty(TxtDirectory.Text))
            {
                TxtDirectory.Focus();
            }
        }

        /// <summary>
        /// Handles a request to load tables or views: validate, connect, query the list of objects,
        /// then fill ClbxTables or ClbxViews. A validation failure shows the error message instead.
        /// A failed connection stops after CanConnectToDatabase shows its own message.
        /// </summary>
        private void LoadSelectedTablesOrViews()
        {
            // Runs before the check because IsRequiredFieldsBlank reads the view flags and
            // _viewNameList.
            AssignVariablesBeforeChecking4BlankFields();
            // Copied before validation so the app files directory checks see the current text in
            // the box.
            _appFilesDirectory = TxtAppFilesDirectory.Text;
            if (!IsRequiredFieldsBlank())
            {
                // Also sets _connectionString, which the Dbase below is built from.
                if (CanConnectToDatabase())
                {
                    //=================
                    //Load tables and/or views.
                    //=================
                    string tableOrView = "table";
                    // Defaults to the tables list and button. The views branch below swaps all
                    // three together, so the later enable and message steps refer to the same kind
                    // of object.
                    Button loadTableOrView = BtnLoadTables;
                    CheckedListBox tablesOrViews = ClbxTables;
                    Dbase dbase = new Dbase(_connectionString);

                    if (RbtnGenerateFromSelectedTables.Checked)
                    {
                        _dsAllTables = dbase.GetDataSet(_sqlGetAllTables, false);
                    }
                    if (RbtnGenerateFromSelectedViews.Checked)
                    {
                        // Switches every target to the views list and its button, and replaces the
                        // table query with the views query.
                        tableOrView = "view";
                        loadTableOrView = BtnLoadViews;
                        tablesOrViews = ClbxViews;
                        _dsAllTables = dbase.GetDataSet(_sqlGetAllViews, false);
                    }

                    // The first pass only counts rows that survive the system-object filter, so
                    // the list is cleared only when at least one candidate exists. When the count
                    // is zero, the old items stay in the list and the user gets a "not found"
                    // message.
                    int totalDesiredRows = 0;
                    foreach (DataRow drow in _dsAllTables.Tables[0].Rows)
                    {
                        // Name and owner are trimmed and lowercased so the filter matches
                        // regardless of case. The items added later carry these lowercased values,
                        // for example "dbo.customers".
                        string tableName = drow["TABLE_NAME"].ToString().Trim().ToLower();
                        string tableOwner = drow["TABLE_OWNER"].ToString().Trim().ToLower();
                        //Exclude tables from the SQL Server database from the list of tables.
                        if (tableName != "sysdiagrams" &&
                            tableName != "dtproperties" &&
                            tableOwner != "sys" &&
                            tableOwner != "information_schema")
                        {
                            totalDesiredRows++;
                        }
                    }
                    if (totalDesiredRows > 0)
                    {
                        // Cleared only here, so each load that finds candidates replaces the
                        // previous list instead of adding to it.
                        tablesOrViews.Items.Clear();
                        foreach (DataRow drow in _dsAllTables.Tables[0].Rows)
                        {
                            string tableName = drow["TABLE_NAME"].ToString().Trim().ToLower();
                            string tableOwner = drow["TABLE_OWNER"].ToString().Trim().ToLower();
                            //Exclude tables from the SQL Server database from the list of tables.
                            if (tableName != "sysdiagrams" &&
                                tableName != "dtproperties" &&
                                tableOwner != "sys" &&
                                tableOwner != "information_schema")
                            {
                                // Builds a batch of one query and two stored procedure calls.
                                // GetDataSet returns their results as three tables in order: all
                                // columns, primary key columns from sp_pkeys, and foreign key
                                // columns from sp_fkeys.
                                StringBuilder sqlGetTablePrimaryForeignKeys = new StringBuilder();
                                // Single quotes are doubled because both values go inside quoted
                                // SQL string literals, so a name like o'brien becomes o''brien.
                                string quotedTableName = tableName.Replace("'", "''");
                                string quotedTableOwner = tableOwner.Replace("'", "''");

                                sqlGetTablePrimaryForeignKeys.Append("select column_name from information_schema.columns ");
                                sqlGetTablePrimaryForeignKeys.Append("where table_schema = '" + quotedTableOwner + "' AND table_name = '" + quotedTableName + "' ");
                                sqlGetTablePrimaryForeignKeys.Append("Exec sp_pkeys @table_owner = '" + quotedTableOwner + "',  @table_name = '" + quotedTableName + "' ");
                                sqlGetTablePrimaryForeignKeys.Append("Exec sp_fkeys @fktable_owner = '" + quotedTableOwner + "',  @fktable_name = '" + quotedTableName + "' ");

                                DataSet dsTablePrimaryForeignKeys = dbase.GetDataSet(sqlGetTablePrimaryForeignKeys.ToString(), false);

                                // A null data set skips the object, so it is left out of the list.
                                if (dsTablePrimaryForeignKeys != null)
                                {
                                    DataTable allTableColumns = dsTablePrimaryForeignKeys.Tables[0];
                                    DataTable tablePrimaryKeys = dsTablePrimaryForeignKeys.Tables[1];
                                    DataTable tableForeignKeys = dsTablePrimaryForeignKeys.Tables[2];

                                    // Only tables with a primary key go through the column test.
                                    // Views and tables without a primary key are added as they
                                    // are.
                                    if (tableOrView == "table" && tablePrimaryKeys.Rows.Count > 0)
                                    {
                                        // Quick path: if there are more columns than key rows, at
                                        // least one column cannot be a key column, so the table is
                                        // added. For example, 5 columns with 1 primary key row and
                                        // 2 foreign key rows gives 5 > 3.
                                        if (allTableColumns.Rows.Count > (tablePrimaryKeys.Rows.Count + tableForeignKeys.Rows.Count))
                                        {
                                            tablesOrViews.Items.Add(tableOwner + "." + tableName);
                                        }
                                        else
                                        {
                                            // Slow path for when the count is not larger, which
                                            // can happen when one column is in both keys. Example:
                                            // columns Id and Name, where Id is the primary key and
                                            // also a foreign key. Here 2 is not greater than 1 +
                                            // 1, but {Id, Name} minus {Id} minus {Id} leaves
                                            // {Name}, so the table is added. A table whose every
                                            // column is a key column leaves nothing and is left
                                            // out.
                                            IEnumerable<string> columnList = allTableColumns.AsEnumerable().Select<DataRow, string>(c => c.Field<string>("column_name"));
                                            IEnumerable<string> pkcolumnList = tablePrimaryKeys.AsEnumerable().Select<DataRow, string>(pk => pk.Field<string>("column_name"));
                                            IEnumerable<string> fkcolumnList = tableForeignKeys.AsEnumerable().Select<DataRow, string>(fk => fk.Field<string>("fkcolumn_name"));

                                            if (columnList.Except(pkcolumnList).Except(fkcolumnList).Count() > 0)
                                            {
                                                tablesOrViews.Items.Add(tableOwner + "." + tableName);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        tablesOrViews.Items.Add(tableOwner + "." + tableName);
                                    }
                                }
                            }
                        }
                        // Enabled whenever at least one object passed the system filter, even if
                        // the key test then left the list empty.
                        if (tableOrView == "table")
                        {
                            BtnClearSelectedTables.Enabled = true;
                        }
                        else
                        {
                            BtnClearSelectedViews.Enabled = true;
                        }
                    }
                    else
                    {
                        if (tableOrView == "table")
                        {
                            BtnClearSelectedTables.Enabled = false;
                        }
                        else
                        {
                            BtnClearSelectedViews.Enabled = false;
                        }
                        // Re-enabled so the user can try the load again after nothing was found.
                        loadTableOrView.Enabled = true;
                        // The text uses the chosen kind, for example "No views found!".
                        MessageBox.Show("No " + tableOrView + "s found!", MySettings.AppTitle);
                    }
                }
            }
            else
            {
                ShowRequiredFieldError();
            }
        }

        /// <summary>
        /// Tests the connection with the current credentials and records the SQL Server version
        /// flag used later. The built string is kept in _connectionString whether or not the test
        /// succeeds, so later Dbase objects use the same settings. On failure it shows a message
        /// and returns false without changing _isSqlVersion2012OrHigher.
        /// </summary>
        private bool CanConnectToDatabase()
        {
            _connectionString = GetConnectionString();
            Dbase dbase = new Dbase(_connectionString);
            bool isCanConnectToDatabase = dbase.CanConnectToDatabase();
            if (!isCanConnectToDatabase)
            {
                MessageBox.Show("Please check your Server, Database, User Name, and/or Password under the Database Settings table.  " +
                    "Make sure you type them correctly.", "Database Connection Error");
                return isCanConnectToDatabase;
            }
            else
            {
                // The server version is detected only in automatic script mode; otherwise the flag
                // is set to false.
                if (RbtnSqlScriptAutomatic.Checked)
                {
                    _isSqlVersion2012OrHigher = dbase.IsSqlVersion2012OrHigher;
                }
                else
                {
                    _isSqlVersion2012OrHigher = false;
                }
                return isCanConnectToDatabase;
            }
        }

        /// <summary>
        /// Builds a SQL Server login string from the server, database, user name and password
        /// boxes, using their text untrimmed. SqlConnectionStringBuilder quotes values that contain
        /// characters such as semicolons, so a password with a semicolon stays one value.
        /// </summary>
        private string GetConnectionString()
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = TxtServer.Text;
            builder.InitialCatalog = TxtDatabase.Text;
            builder.UserID = TxtUserName.Text;
            builder.Password = TxtPassword.Text;
            return builder.ConnectionString;
        }
    }
}
