/*
 * Event handlers of the main form. They keep its controls consistent with one another, copy the
 * user's choices into private fields, and start code generation and update checks.
 * RunGenerateCodeWorker reads the table or view list through Dbase.GetDataSet, sizes the shared
 * progress bar, and hands off to BackgroundWorker1. The radio-button handlers switch between all
 * or selected tables and views by enabling the matching list box, its buttons, the Generate button
 * and the form's AcceptButton. The update check asks a WCF service client for a reply string, then
 * downloads asynchronously with WebClient; two callbacks report progress on the same progress bar
 * and launch the downloaded file.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Security.Principal;
using System.ServiceModel;
using Microsoft.Win32;
using System.Data.SqlClient;

namespace AspxFormsGen5
{
    public partial class Default : System.Windows.Forms.Form
    {
        //save all application settings in check box controls to local variables
        //so that our default values from app.config will be overwritten!
        private void AssignAppSettingsPrivateVariablesToCheckedBoxControlValues()
        {
            //Razor / aspx  
            _isOverwriteLaunchSettingsJson = CbxOverwriteLaunchSettingsJson.Checked;
            // The fields take the boxes' state as of this call. The view checkboxes further down,
            // by contrast, copy their state into their fields inside their own CheckedChanged
            // handlers.
            _isOverwriteSiteCss = CbxOverwriteSiteCss.Checked;
            _isOverwriteFunctionsFile = CbxOverwriteFunctionsFile.Checked;
            _isOverwriteLayoutView = CbxOverwriteLayoutPage.Checked;
            _isOverwriteValidationScriptsPartialView = CbxOverwriteValidationScriptsPartialView.Checked;
            _isOverwriteViewImportsView = CbxOverwriteViewImportsView.Checked;
            _isOverwriteViewStartPage = CbxOverwriteViewStartPage.Checked;
            _isOverwriteAppSettingsJson = CbxOverwriteAppSettingsJson.Checked;
            _isOverwriteBowerJson = CbxOverwriteBowerJson.Checked;
            _isOverwriteBundleConfigJson = CbxOverwriteBundleConfigJson.Checked;
            _isOverwriteProgramClass = CbxOverwriteProgramClass.Checked;
            _isOverwriteStartUpClassFile = CbxOverwriteStartUpClass.Checked;
            _isOverwriteProjectJson = CbxOverwriteProjectJson.Checked;
            _isOverwriteAppConfig = CbxOverwriteAppConfig.Checked;
            _isOverwriteAssemblyInfo = CbxOverwriteAssemblyInfo.Checked;
            _isOverwriteAppSettingsClass = CbxOverwriteAppSettingsClass.Checked;

            //Web API
            _isOverwriteLaunchSettingsJsonWebApi = CbxOverwriteLaunchSettingsJsonWebApi.Checked;
            // The Web API project keeps its own set of overwrite flags. Checking a Razor/aspx box
            // here does not affect its Web API counterpart.
            _isOverwriteAppSettingsJsonWebApi = CbxOverwriteAppSettingsJsonWebApi.Checked;
            _isOverwriteProgramClassWebApi = CbxOverwriteProgramClassWebApi.Checked;
            _isOverwriteStartUpClassFileWebApi = CbxOverwriteStartUpClassWebApi.Checked;
            _isOverwriteProjectJsonWebApi = CbxOverwriteProjectJsonWebApi.Checked;
            _isOverwriteAppConfigWebApi = CbxOverwriteAppConfigWebApi.Checked;
        }

        /// <summary>
        /// Validates that there is something to generate and sets progressBar.Maximum before
        /// starting the background worker. When the list is missing or empty it shows an error and
        /// the worker is not started.
        /// </summary>
        private void RunGenerateCodeWorker()
        {
            // Only the connection string is passed. Each GetDataSet call opens and closes its own
            // connection.
            Dbase db = new Dbase(_connectionString);

            //Get all tables / views
            if (_generateFrom == DatabaseObjectToGenerateFrom.Tables)
            {
                // Passing true means a failed query shows its message box and returns null, which
                // the null checks below turn into the "no table or view" error.
                _dsAllTables = db.GetDataSet(_sqlGetAllTables, true);
            }
            else
            {
                _dsAllTables = db.GetDataSet(_sqlGetAllViews, true);
            }

            // The radio buttons decide the progress count. In "all" mode the count is computed
            // from the query result; in "selected" mode it comes from the checked items in the
            // list box.
            if (RbtnGenerateFromAllTables.Checked || RbtnGenerateFromAllViews.Checked)
            {
                //From All Tables/Views
                if (_dsAllTables != null)
                {
                    // Tables[0] is the first result set of the query; its rows are the tables or
                    // views found.
                    if (_dsAllTables.Tables[0].Rows.Count > 0)
                    {
                        //Compute for setting ProgressBar.Maximum
                        int ctr = 0;
                        for (int i = 0; i < _dsAllTables.Tables[0].Rows.Count; i++)
                        {
                            // Trim and ToLower make the system-name test below case-insensitive;
                            // for example, "SysDiagrams " becomes "sysdiagrams" and is skipped.
                            string tableName = _dsAllTables.Tables[0].Rows[i]["TABLE_NAME"].ToString().Trim().ToLower();
                            string ownerName = _dsAllTables.Tables[0].Rows[i]["TABLE_OWNER"].ToString().Trim().ToLower();
                            // Diagram support tables and objects owned by sys or
                            // information_schema are left out of the count. This loop only counts
                            // and does not change _dsAllTables.
                            if (tableName != "sysdiagrams" && tableName != "dtproperties" && ownerName != "sys" && ownerName != "information_schema")
                            {
                                ctr++;
                            }
                        }
                        //2x because when generating files, we write the file and update the progress bar / status label
                        //There is also somethings we need to do after generating all files - so we multiple the 
                        //number of tasks after file generation by 1
                        progressBar.Maximum = (ctr * 2) + 1;
                        // Worked example: 3 user tables with
                        // _thingsToProcessAfterFileGenerationCtr = 2 give 3*2+1 = 7, then 7+2 = 9
                        // steps.
                        progressBar.Maximum = progressBar.Maximum + _thingsToProcessAfterFileGenerationCtr;
                        // With one table the formula gives 2+1+extra, and one more step is added
                        // on top. For example, with extra = 2 the maximum becomes 6 instead of 5.
                        if (ctr == 1) //if only one file is generated, progress bar should have 1 item (exception detected when i don't increment)
                        {
                            progressBar.Maximum = progressBar.Maximum + 1;
                        }

                        // RunWorkerAsync returns at once and the work runs on a pool thread.
                        // Calling it while the worker is still busy throws
                        // InvalidOperationException.
                        BackgroundWorker1.RunWorkerAsync();
                    }
                    else //no user tables
                    {
                        // No rows at all means the database has no tables or views of the
                        // requested kind.
                        ShowNoTableOrViewFoundError(null);
                    }
                }
                else //no data
                {
                    ShowNoTableOrViewFoundError(null);
                }
            }
            else if (RbtnGenerateFromSelectedTables.Checked || RbtnGenerateFromSelectedViews.Checked)
            {
                //From Selected Tables Only / Selected Views Only

                //Determine if we're generating for tables or views
                CheckedListBox clbx = ClbxTables;
                // The same code serves both modes; only the list box whose CheckedItems are
                // counted changes.
                if (RbtnGenerateFromSelectedViews.Checked)
                {
                    clbx = ClbxViews;
                }

                if (_dsAllTables != null)
                {
                    if (_dsAllTables.Tables[0].Rows.Count > 0)
                    {
                        // If the list box has never been loaded (no items), nothing happens: no
                        // message appears and the worker does not start.
                        if (clbx.Items.Count > 0)
                        {
                            //2x because when generating files, we write the file and update the progress bar / status label
                            //There is also somethings we need to do after generating all files - so we multiple the 
                            //number of tasks after file generation by 1
                            progressBar.Maximum = (clbx.CheckedItems.Count * 2) + 1;
                            // Example: 4 checked items and 2 extra steps give 4*2+1 = 9, then 9+2
                            // = 11. System tables are not filtered here; every checked item
                            // counts.
                            progressBar.Maximum = progressBar.Maximum + _thingsToProcessAfterFileGenerationCtr;
                            if (clbx.CheckedItems.Count == 1) //if only one file is generated, progress bar should have 1 item (exception detected when i don't increment)
                            {
                                progressBar.Maximum = progressBar.Maximum + 1;
                            }
                            // The worker starts even when no item is checked; the Generate
                            // button's enabled state is what normally prevents that.
                            BackgroundWorker1.RunWorkerAsync();
                        }
                    }
                    else //no user tables
                    {
                        ShowNoTableOrViewFoundError(null);
                    }
                }
                else //no data
                {
                    ShowNoTableOrViewFoundError(null);
                }
            }
        }

        /// <summary>
        /// CancelAsync only sets CancellationPending; the worker's loop has to check it and stop.
        /// It throws InvalidOperationException if WorkerSupportsCancellation is false.
        /// </summary>
        private void BtnCancel_Click(System.Object sender, System.EventArgs e)
        {
            //Cancel Loop
            BackgroundWorker1.CancelAsync();
        }

        private void TabControl1_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // Moves focus to the first input of tabs 2 to 5 when they are opened; tabs 0 and 1 get
            // no focus change.
            if (TabControl1.SelectedIndex == 2)
            {
                TxtServer.Focus();
            }
            else if (TabControl1.SelectedIndex == 3)
            {
                TxtWebAppName.Focus();
            }
            else if (TabControl1.SelectedIndex == 4)
            {
                TxtListCrudRedirect.Focus();
            }
            else if (TabControl1.SelectedIndex == 5)
            {
                TxtAppFilesDirectory.Focus();
            }
        }

        private void CbxRememberPassword_CheckedChanged(object sender, EventArgs e)
        {
            if (CbxRememberPassword.Checked)
            {
                // '\0' turns masking off, so checking "remember password" also shows the typed
                // password in plain text.
                TxtPassword.PasswordChar = '\0';
            }
            else
            {
                TxtPassword.PasswordChar = '*';
            }
        }

        private void RbtnUseLinqToEntities_CheckedChanged(object sender, EventArgs e)
        {
            // Choosing LINQ to Entities turns off both SQL option groups and both view modes.
            if (RbtnUseLinqToEntities.Checked)
            {
                RbtnUseStoredProc.Checked = false;
                RbtnUseAdHocSql.Checked = false;

                GbxStoredProcedure.Enabled = false;
                GbxGeneratedSqlScript.Enabled = false;

                RbtnGenerateFromAllViews.Enabled = false;
                RbtnGenerateFromSelectedViews.Enabled = false;

                if (RbtnGenerateFromAllViews.Checked || RbtnGenerateFromSelectedViews.Checked)
                {
                    // A view mode cannot stay selected while its radio button is disabled, so the
                    // choice falls back to all tables, whose handler then reconfigures the form.
                    RbtnGenerateFromAllTables.Checked = true;
                }
            }
            else
            {
                // Leaving LINQ to Entities makes views selectable again; the SQL groups are
                // re-enabled by whichever other option's handler runs.
                RbtnGenerateFromAllViews.Enabled = true;
                RbtnGenerateFromSelectedViews.Enabled = true;
            }
        }

        private void RbtnUseStoredProc_CheckedChanged(object sender, EventArgs e)
        {
            if (RbtnUseStoredProc.Checked)
            {
                RbtnUseLinqToEntities.Checked = false;
                RbtnUseAdHocSql.Checked = false;

                // Stored procedures use both the procedure naming options and the generated script
                // options.
                GbxStoredProcedure.Enabled = true;
                GbxGeneratedSqlScript.Enabled = true;
            }

            // This part runs whether the button was checked or unchecked. Unchecking it from the
            // other two handlers can therefore also move focus to the prefix or suffix box.
            if (RbtnSpPrefix.Checked)
            {
                TxtSpPrefix.Focus();
            }
            if (RbtnSpSuffix.Checked)
            {
                TxtSpSuffix.Focus();
            }
        }

        private void RbtnUseAdHocSql_CheckedChanged(object sender, EventArgs e)
        {
            if (RbtnUseAdHocSql.Checked)
            {
                RbtnUseLinqToEntities.Checked = false;
                RbtnUseStoredProc.Checked = false;

                // Ad hoc SQL keeps the script options but has no stored procedure names, so only
                // the procedure group is disabled.
                GbxStoredProcedure.Enabled = false;
                GbxGeneratedSqlScript.Enabled = true;
            }
        }

        private void RbtnNoPrefixOrSuffix_CheckedChanged(object sender, EventArgs e)
        {
            // _spPrefixSuffixIndex is 1 for no affix, 2 for prefix and 3 for suffix. These three
            // handlers do not test Checked, so each also runs when its button becomes unchecked.
            _spPrefixSuffixIndex = 1;
            TxtSpPrefix.Enabled = false;
            TxtSpSuffix.Enabled = false;
        }

        private void RbtnSpPrefix_CheckedChanged(object sender, EventArgs e)
        {
            _spPrefixSuffixIndex = 2;
            TxtSpPrefix.Enabled = true;
            TxtSpSuffix.Enabled = false;
            TxtSpPrefix.Focus();
        }

        private void RbtnSpSuffix_CheckedChanged(object sender, EventArgs e)
        {
            _spPrefixSuffixIndex = 3;
            TxtSpSuffix.Enabled = true;
            TxtSpPrefix.Enabled = false;
            TxtSpSuffix.Focus();
        }

        private void RbtnGenerateFromAllTables_CheckedChanged(object sender, EventArgs e)
        {
            if (RbtnGenerateFromAllTables.Checked)
            {
                // AcceptButton makes Enter on the form press Generate.
                BtnGenerateCode.Enabled = true;
                AcceptButton = BtnGenerateCode;
                BtnGenerateCode.Text = "Generate Code for All Tables";
                DisableSelectedTablesAndSelectedViews();
                // Only enables text boxes whose checkboxes are checked, undoing what the view
                // modes disabled.
                EnableUISettingsForTables();

                //Make sure web forms is enabled
                if (!GbxWebFormsToGenerate.Enabled)
                {
                    // The web forms group is re-enabled only when MySettings.AppVersion is
                    // non-zero; at zero it stays disabled.
                    if (MySettings.AppVersion != 0)
                    {
                        GbxWebFormsToGenerate.Enabled = true;
                    }
                }
            }
        }

        private void RbtnGenerateFromAllViews_CheckedChanged(object sender, EventArgs e)
        {
            if (RbtnGenerateFromAllViews.Checked)
            {
                BtnGenerateCode.Enabled = true;
                AcceptButton = BtnGenerateCode;
                BtnGenerateCode.Text = "Generate Code for All Views";
                DisableSelectedTablesAndSelectedViews();
                // Order of these two: the first checks List Read Only, whose handler enables
                // TxtListReadOnly. DisableUISettingsForViews does not touch that text box, so the
                // read-only list is the one page name left editable for views.
                EnableUISettingsForViews();
                DisableUISettingsForViews();

                //Disable web forms (views don't produce any webforms - .aspx, .htm, .asmx)
                if (GbxWebFormsToGenerate.Enabled)
                {
                    // Views produce no web forms, so the group is turned off while a view mode is
                    // chosen.
                    GbxWebFormsToGenerate.Enabled = false;
                }
            }
        }

        /// <summary>
        /// In "all" modes neither list box is used, so both lists and their load and clear buttons
        /// are disabled.
        /// </summary>
        private void DisableSelectedTablesAndSelectedViews()
        {
            ClbxTables.Enabled = false;
            BtnLoadTables.Enabled = false;
            BtnClearSelectedTables.Enabled = false;

            ClbxViews.Enabled = false;
            BtnLoadViews.Enabled = false;
            BtnClearSelectedViews.Enabled = false;
        }

        /// <summary>
        /// This method never disables anything. A text box whose checkbox is unchecked keeps
        /// whatever enabled state it already had.
        /// </summary>
        private void EnableUISettingsForTables()
        {
            if (!GbxThemes.Enabled)
            {
                GbxThemes.Enabled = true;
            }
            if (CbxListCrudRedirect.Checked)
            {
                TxtListCrudRedirect.Enabled = true;
            }
            if (CbxAddNewRecord.Checked)
            {
                TxtAdd.Enabled = true;
            }
            if (CbxUpdateRecord.Checked)
            {
                TxtUpdate.Enabled = true;
            }
            if (CbxRecordDetails.Checked)
            {
                TxtDetails.Enabled = true;
            }
            if (CbxListReadOnly.Checked)
            {
                TxtListReadOnly.Enabled = true;
            }
            if (CbxListCrud.Checked)
            {
                TxtListCrud.Enabled = true;
            }
            if (CbxListGroupedBy.Checked)
            {
                TxtListGroupedBy.Enabled = true;
            }
            if (CbxListTotals.Checked)
            {
                TxtListTotals.Enabled = true;
            }
            if (CbxListTotalsGroupedBy.Checked)
            {
                TxtListTotalsGroupedBy.Enabled = true;
            }
            if (CbxListSearch.Checked)
            {
                TxtListSearch.Enabled = true;
            }
            if (CbxListScrollLoad.Checked)
            {
                TxtListScrollLoad.Enabled = true;
            }
            if (CbxListInline.Checked)
            {
                TxtListInline.Enabled = true;
            }
            if (CbxListForeach.Checked)
            {
                TxtListForeach.Enabled = true;
            }
            if (CbxUnbound.Checked)
            {
                TxtUnbound.Enabled = true;
            }
            if (CbxListMasterDetailGrid.Checked)
            {
                TxtListMasterDetailGrid.Enabled = true;
            }
            if (CbxListMasterDetailSubGrid.Checked)
            {
                TxtListMasterDetailSubGrid.Enabled = true;
            }
        }

        /// <summary>
        /// Disables every page-name text box except TxtListReadOnly, together with the themes
        /// group.
        /// </summary>
        private void DisableUISettingsForViews()
        {
            if (GbxThemes.Enabled)
            {
                GbxThemes.Enabled = false;
            }
            TxtListCrudRedirect.Enabled = false;
            TxtAdd.Enabled = false;
            TxtUpdate.Enabled = false;
            TxtDetails.Enabled = false;
            TxtListCrud.Enabled = false;
            TxtListGroupedBy.Enabled = false;
            TxtListTotals.Enabled = false;
            TxtListTotalsGroupedBy.Enabled = false;
            TxtListSearch.Enabled = false;
            TxtListScrollLoad.Enabled = false;
            TxtListInline.Enabled = false;
            TxtListForeach.Enabled = false;
            TxtUnbound.Enabled = false;
            TxtListMasterDetailGrid.Enabled = false;
            TxtListMasterDetailSubGrid.Enabled = false;
        }

        /// <summary>
        /// Setting Checked raises CbxListReadOnly_CheckedChanged only if the box was unchecked
        /// before. That handler sets _isCheckedViewListReadOnly and enables TxtListReadOnly.
        /// </summary>
        private void EnableUISettingsForViews()
        {
            CbxListReadOnly.Checked = true;
        }

        private void RbtnGenerateFromSelectedTables_CheckedChanged(object sender, EventArgs e)
        {
            if (RbtnGenerateFromSelectedTables.Checked)
            {
                // Generate stays enabled only when the list already holds checked items; otherwise
                // Load Tables or a check in the list has to enable it.
                BtnGenerateCode.Text = "Generate Code for Selected Tables Only";
                ClbxTables.Enabled = true;
                BtnLoadTables.Enabled = true;
                if (ClbxTables.Items.Count > 0)
                {
                    // Items loaded earlier keep their checks while other modes are in use, so an
                    // earlier selection can be reused directly.
                    if (IsAnyItemChecked(ClbxTables))
                    {
                        BtnClearSelectedTables.Enabled = true;
                    }
                    else
                    {
                        BtnClearSelectedTables.Enabled = false;
                        BtnGenerateCode.Enabled = false;
                    }
                }
                else
                {
                    BtnClearSelectedTables.Enabled = false;
                    BtnGenerateCode.Enabled = false;
                }
                ClbxViews.Enabled = false;
                BtnLoadViews.Enabled = false;
                BtnClearSelectedViews.Enabled = false;

                EnableUISettingsForTables();

                //Make sure web forms is enabled
                if (!GbxWebFormsToGenerate.Enabled)
                {
                    if (MySettings.AppVersion != 0)
                    {
                        GbxWebFormsToGenerate.Enabled = true;
                    }
                }

                //Open Tab - Generating Code from Selected Tables
                if (CbxAutomaticallyOpenTab.Checked)
                {
                    // Index 0 is the tab for the selected-tables list, and 697 uses index 1 for
                    // views.
                    TabControl1.SelectedIndex = 0;
                }
            }
        }

        private void RbtnGenerateFromSelectedViews_CheckedChanged(object sender, EventArgs e)
        {
            if (RbtnGenerateFromSelectedViews.Checked)
            {
                BtnGenerateCode.Text = "Generate Code for Selected Views Only";
                ClbxViews.Enabled = true;
                BtnLoadViews.Enabled = true;
                if (ClbxViews.Items.Count > 0)
                {
                    if (IsAnyItemChecked(ClbxViews))
                    {
                        BtnClearSelectedViews.Enabled = true;
                    }
                    else
                    {
                        BtnClearSelectedViews.Enabled = false;
                        BtnGenerateCode.Enabled = false;
                    }

                }
                else
                {
                    BtnClearSelectedViews.Enabled = false;
                    BtnGenerateCode.Enabled = false;
                }
                ClbxTables.Enabled = false;
                BtnLoadTables.Enabled = false;
                BtnClearSelectedTables.Enabled = false;

                // Same order as in the all-views handler, leaving only the read-only list name
                // editable.
                EnableUISettingsForViews();
                DisableUISettingsForViews();

                //Disable web forms (views don't produce any webforms - .aspx, .htm, .asmx)
                if (GbxWebFormsToGenerate.Enabled)
                {
                    GbxWebFormsToGenerate.Enabled = false;
                }

                //Open Tab - Generating Code from Selected Views
                if (CbxAutomaticallyOpenTab.Checked)
                {
                    TabControl1.SelectedIndex = 1;
                }
            }
        }

        /// <summary>
        /// Returns true on the first checked index, so the result equals CheckedIndices.Count &gt;
        /// 0; the loop variable is never read.
        /// </summary>
        private bool IsAnyItemChecked(CheckedListBox clbx)
        {
            //Loop through item(s)
            foreach (int intIndex in clbx.CheckedIndices)
            {
                //tables/view found in checklist
                return true;
            }

            //tables/view NOT found in checklist
            return false;
        }
        /// <summary>
        /// ShowNewFolderButton is false, so only existing folders can be picked.
        /// </summary>
        private void BtnBrowseCodeDirectory_Click(object sender, System.EventArgs e)
        {
            //Display FolderBrowserDialog so user can select Folder to process files
            FolderBrowserDialog theFolderBrowserDialog = new FolderBrowserDialog();
            theFolderBrowserDialog.ShowNewFolderButton = false;
            theFolderBrowserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
            if (theFolderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                TxtDirectory.Text = theFolderBrowserDialog.SelectedPath;
                string directoryText = TxtDirectory.Text.Trim();
                // Appends a backslash when missing, for example "C:\Code" becomes "C:\Code\". A
                // drive root such as "C:\" already ends with one. Each assignment to Text raises
                // TxtDirectory_TextChanged.
                if (directoryText.Substring(directoryText.Length - 1, 1) != "\\")
                {
                    TxtDirectory.Text = TxtDirectory.Text + "\\";
                }
            }
        }

        private void CbxLanguage_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            SetLanguageAndFileExtension();
        }

        private void SetLanguageAndFileExtension()
        {
            // Index 0 is C#. Every other index, including -1 when nothing is selected, falls
            // through to VB.
            if (CbxLanguage.SelectedIndex == 0)
            {
                _language = Language.CSharp;
                _fileExtension = ".cs";
                TxtAPIName.Enabled = true;
            }
            else
            {
                _language = Language.VB;
                _fileExtension = ".vb";
                // The API project name can only be edited for C#.
                TxtAPIName.Enabled = false;
            }
        }

        private void TxtWebAppName_TextChanged(System.Object sender, System.EventArgs e)
        {
            // For example, "Shop" gives "ShopAPI" and "ShopWebAPI". Both names are rebuilt on
            // every keystroke, replacing any manual edits.
            TxtAPIName.Text = TxtWebAppName.Text.Trim() + "API";
            TxtWebAPIName.Text = TxtWebAppName.Text.Trim() + "WebAPI";
            UpdateAPIDirectories();
        }

        private void TxtDirectory_TextChanged(System.Object sender, System.EventArgs e)
        {
            UpdateAPIDirectories();
        }

        private void UpdateAPIDirectories()
        {
            // The parts are joined with no separator between directory and app name, so the
            // directory must already end in a backslash. For example, "C:\Code\" with "Shop" gives
            // "C:\Code\Shop\ShopAPI".
            TxtAPINameDirectory.Text = TxtDirectory.Text.Trim() + TxtWebAppName.Text.Trim() + "\\" + TxtAPIName.Text.Trim();
            TxtWebAPINameDirectory.Text = TxtDirectory.Text.Trim() + TxtWebAppName.Text.Trim() + "\\" + TxtWebAPIName.Text.Trim();
        }

        /// <summary>
        /// This box and Add, Update and Details move together. Checking or unchecking any one of
        /// them makes the others follow through the handlers below. The cascade stops because
        /// CheckedChanged is raised only when a value actually changes.
        /// </summary>
        private void CbxListCrudRedirect_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (CbxListCrudRedirect.Checked)
            {
                // Each of these assignments can raise the Add, Update or Details handler. That
                // handler sets this box to the value it already has, so no further event follows.
                CbxAddNewRecord.Checked = true;
                CbxUpdateRecord.Checked = true;
                CbxRecordDetails.Checked = true;
                TxtListCrudRedirect.Enabled = true;
                TxtAdd.Enabled = true;
                TxtUpdate.Enabled = true;
                TxtDetails.Enabled = true;
            }
            else
            {
                CbxAddNewRecord.Checked = false;
                CbxUpdateRecord.Checked = false;
                CbxRecordDetails.Checked = false;
                TxtListCrudRedirect.Enabled = false;
                TxtAdd.Enabled = false;
                TxtUpdate.Enabled = false;
                TxtDetails.Enabled = false;
            }

            // Taken after the cascade, so all four fields hold the final states.
            _isCheckedViewListCrudRedirect = CbxListCrudRedirect.Checked;
            _isCheckedViewAddRecord = CbxAddNewRecord.Checked;
            _isCheckedViewUpdateRecord = CbxUpdateRecord.Checked;
            _isCheckedViewRecordDetails = CbxRecordDetails.Checked;
        }

        /// <summary>
        /// Example: unchecking Add unchecks Redirect, whose handler unchecks Update and Details.
        /// All four fields then end up false.
        /// </summary>
        private void CbxAddNewRecord_CheckedChanged(object sender, EventArgs e)
        {
            if (CbxAddNewRecord.Checked)
            {
                CbxListCrudRedirect.Checked = true;
            }
            else
            {
                CbxListCrudRedirect.Checked = false;
            }
        }

        private void CbxUpdateRecord_CheckedChanged(object sender, EventArgs e)
        {
            if (CbxUpdateRecord.Checked)
            {
                CbxListCrudRedirect.Checked = true;
            }
            else
            {
                CbxListCrudRedirect.Checked = false;
            }
        }

        private void CbxRecordDetails_CheckedChanged(object sender, EventArgs e)
        {
            if (CbxRecordDetails.Checked)
            {
                CbxListCrudRedirect.Checked = true;
            }
            else
            {
                CbxListCrudRedirect.Checked = false;
            }
        }

        private void CbxListReadOnly_CheckedChanged(object sender, EventArgs e)
        {
            // The field always mirrors the checkbox, including when EnableUISettingsForViews
            // checks it from code.
            _isCheckedViewListReadOnly = CbxListReadOnly.Checked;
            if (CbxListReadOnly.Checked)
            {
                TxtListReadOnly.Enabled = true;
            }
            else
            {
                TxtListReadOnly.Enabled = false;
            }
        }

        private void CbxListCrud_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern for each list page option: the field records the choice, and the text
            // box holding that page's name is editable only while the option is checked.
            _isCheckedViewListCrud = CbxListCrud.Checked;
            if (CbxListCrud.Checked)
            {
                TxtListCrud.Enabled = true;
            }
            else
            {
                TxtListCrud.Enabled = false;
            }
        }

        private void CbxListGroupedBy_CheckedChanged(object sender, EventArgs e)
        {
            _isCheckedViewListGroupedBy = CbxListGroupedBy.Checked;
            if (CbxListGroupedBy.Checked)
            {
                TxtListGroupedBy.Enabled = true;
            }
            else
            {
                TxtListGroupedBy.Enabled = false;
            }
        }

        private void CbxListTotals_CheckedChanged(object sender, EventArgs e)
        {
            _isCheckedViewListTotals = CbxListTotals.Checked;
            if (CbxListTotals.Checked)
            {
                TxtListTotals.Enabled = true;
            }
            else
            {
                TxtListTotals.Enabled = false;
            }
        }

        private void CbxListTotalsGroupedBy_CheckedChanged(object sender, EventArgs e)
        {
            _isCheckedViewListTotalsGroupedBy = CbxListTotalsGroupedBy.Checked;
            if (CbxListTotalsGroupedBy.Checked)
            {
                TxtListTotalsGroupedBy.Enabled = true;
            }
            else
            {
                TxtListTotalsGroupedBy.Enabled = false;
            }
        }

        private void CbxListSearch_CheckedChanged(object sender, EventArgs e)
        {
            _isCheckedViewListSearch = CbxListSearch.Checked;
            if (CbxListSearch.Checked)
            {
                TxtListSearch.Enabled = true;
            }
            else
            {
                TxtListSearch.Enabled = false;
            }
        }

        private void CbxListScrollLoad_CheckedChanged(object sender, EventArgs e)
        {
            _isCheckedViewListScrollLoad = CbxListScrollLoad.Checked;
            if (CbxListScrollLoad.Checked)
            {
                TxtListScrollLoad.Enabled = true;
            }
            else
            {
                TxtListScrollLoad.Enabled = false;
            }
        }

        private void CbxListInline_CheckedChanged(object sender, EventArgs e)
        {
            _isCheckedViewListInline = CbxListInline.Checked;
            if (CbxListInline.Checked)
            {
                TxtListInline.Enabled = true;
            }
            else
            {
                TxtListInline.Enabled = false;

            }
        }

        private void CbxListForeach_CheckedChanged(object sender, EventArgs e)
        {
            _isCheckedViewListForeach = CbxListForeach.Checked;
            if (CbxListForeach.Checked)
            {
                TxtListForeach.Enabled = true;
            }
            else
            {
                TxtListForeach.Enabled = false;
            }
        }

        private void CbxListMasterDetailGrid_CheckedChanged(object sender, EventArgs e)
        {
            _isCheckedViewListMasterDetailGrid = CbxListMasterDetailGrid.Checked;
            if (CbxListMasterDetailGrid.Checked)
            {
                TxtListMasterDetailGrid.Enabled = true;
            }
            else
            {
                TxtListMasterDetailGrid.Enabled = false;
            }
        }

        private void CbxListMasterDetailSubGrid_CheckedChanged(object sender, EventArgs e)
        {
            _isCheckedViewListMasterDetailSubGrid = CbxListMasterDetailSubGrid.Checked;
            if (CbxListMasterDetailSubGrid.Checked)
            {
                TxtListMasterDetailSubGrid.Enabled = true;
            }
            else
            {
                TxtListMasterDetailSubGrid.Enabled = false;
            }
        }

        private void CbxUnbound_CheckedChanged(object sender, EventArgs e)
        {
            _isCheckedViewUnbound = CbxUnbound.Checked;
            if (CbxUnbound.Checked)
            {
                TxtUnbound.Enabled = true;
            }
            else
            {
                TxtUnbound.Enabled = false;
            }
        }

        private void BtnBrowseAppDirectory_Click(System.Object sender, System.EventArgs e)
        {
            //Display FolderBrowserDialog so user can select Folder to process files
            FolderBrowserDialog theFolderBrowserDialog = new FolderBrowserDialog();
            theFolderBrowserDialog.ShowNewFolderButton = false;
            theFolderBrowserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
            if (theFolderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                TxtAppFilesDirectory.Text = theFolderBrowserDialog.SelectedPath;
                string directoryText = TxtAppFilesDirectory.Text.Trim();
                if (directoryText.Substring(directoryText.Length - 1, 1) != "\\")
                {
                    TxtAppFilesDirectory.Text = TxtAppFilesDirectory.Text + "\\";
                }
            }
        }

        /// <summary>
        /// Asks the service whether an update exists and, if the user agrees, downloads it. The
        /// reply is a plain string read three ways: a URL, "unauthorized", or anything else meaning
        /// no update.
        /// </summary>
        private void BtnCheckForUpdates_Click(System.Object sender, System.EventArgs e)
        {
            if (Functions.CanConnectToInternet())
            {
                // Called before the service call, which sends _serialNumber and _activationCode.
                GetSerialNumberAndActivationCode();

                //Use WCF to connect to our server
                AspxFormsGen5.ProductServiceReference.ProductServiceClient theProductServiceClient = null;

                // Left unassigned here; the compiler accepts its use below because the catch block
                // returns.
                string isUpdateAvailable;

                try
                {
                    // The machine name is sent trimmed and in upper case, together with the
                    // edition ID and version number.
                    theProductServiceClient = new AspxFormsGen5.ProductServiceReference.ProductServiceClient();

                    //call remote service
                    isUpdateAvailable = theProductServiceClient.IsUpdateAvailable(MySettings.ProductEditionID, _serialNumber, _activationCode, System.Environment.MachineName.ToString().Trim().ToUpper(), MySettings.AppVersionNumber);
                }
                catch (Exception)
                {
                    // The client can be null if its constructor threw, so Abort is guarded.
                    if (theProductServiceClient != null)
                    {
                        theProductServiceClient.Abort();
                    }
                    MessageBox.Show("An error occured while trying to connect to our server.  Please try again.  If you tried a few times and the UI has locked on you, please close the application, and then open it again, then try once more.  If this condition persist, please contact us at support@vellato.com so we can help you further.", MySettings.AppTitle);
                    return;
                }
                finally
                {
                    // Runs after the try, and also after the catch block's return.
                    if (theProductServiceClient != null)
                    {
                        //close the instance of the product service software to release memory and resources
                        theProductServiceClient.Close();
                    }
                }

                // Any reply containing an http or https scheme is taken as the download address of
                // the new version.
                if (isUpdateAvailable.Contains("http://") || isUpdateAvailable.Contains("https://"))
                {
                    //Update Available
                    if (MessageBox.Show("We found a new version for your product.  Do you want to download and install the update?", MySettings.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        //Begin download
                        try
                        {
                            // Takes the text after the last '/' as the file name; for example,
                            // ".../files/setup.exe" gives "setup.exe", which is saved at the root
                            // of C:.
                            string fileName = Path.GetFileName(isUpdateAvailable.Substring(isUpdateAvailable.LastIndexOf("/") + 1));
                            _softwareDownloadDirectoryAndName = @"c:\" + fileName;

                            WebClient theWebClient = new WebClient();
                            // The handlers are attached before DownloadFileAsync starts. The catch
                            // only sees errors thrown while starting; later failures arrive in
                            // SoftwareDownloadCompleted through e.Error.
                            theWebClient.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(SoftwareDownloadCompleted);
                            theWebClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(SoftwareDownloadProgressChanged);
                            theWebClient.DownloadFileAsync(new Uri(isUpdateAvailable), _softwareDownloadDirectoryAndName);
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("An error occured while downloading the software update.  Please try to download the update again.  If you get this error again, please try to download at a later date, or you may also contact us at support@vellato.com for help.", MySettings.AppTitle);
                            return;
                        }

                    }
                }
                else
                {
                    // Deleting the serial number file next to the executable clears the stored
                    // registration; deletion errors are ignored. LoadThisForm then runs before
                    // returning.
                    if (isUpdateAvailable == "unauthorized")
                    {
                        //Delete SerialNumberFilename IF Already Exists
                        //so user may try again to register with a valid serial number from the server
                        string fileName = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\" + MySettings.SerialNumberFileName;
                        if (File.Exists(fileName))
                        {
                            //Delete file
                            try
                            {
                                File.Delete(fileName);
                            }
                            catch
                            { }
                        }
                        MessageBox.Show("The copy you have may be unlicensed.  You are allowed 2 maximum installs in a computer you own or use at work per license.  Please contact us at support@vellato.com to buy another license or to retrieve your current license.", MySettings.AppTitle);
                        LoadThisForm();
                        return;
                    }
                    else //NO Update Found
                    {
                        MessageBox.Show("You currently have the latest version (4.5." + MySettings.AppVersionNumber + ").  There are no updates at this time.", MySettings.AppTitle);
                        return;
                    }
                }
            }
            else //No Internet Connection
            {
                MessageBox.Show("Cannot connect to the internet, please check your internet settings.", MySettings.AppTitle);
            }
        }

        /// <summary>
        /// WebClient raises this on the thread that started the download, here the UI thread, so
        /// controls can be set directly. ProgressPercentage runs from 0 to 100, and ProgressBar
        /// throws if Value falls outside Minimum..Maximum, so the bar's range has to cover 0–100.
        /// </summary>
        private void SoftwareDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            LblProgress.Text = e.ProgressPercentage + "% completed.";

            //Update Progress Bar to Latest
            progressBar.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Called once when the download ends. Both branches reset the label and the bar and clear
        /// _softwareDownloadDirectoryAndName.
        /// </summary>
        private void SoftwareDownloadCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            if (e.Cancelled || e.Error != null)
            {
                LblProgress.Text = string.Empty;
                progressBar.Value = 0;
                MessageBox.Show("An error occured while downloading the software update.  Please try to download the update again.  If you get this error again, please try to download at a later date, or you may also contact us at support@vellato.com for help.", MySettings.AppTitle);
                _softwareDownloadDirectoryAndName = string.Empty;
                return;
            }

            MessageBox.Show("Software Update download is completed.  Please go to " + _softwareDownloadDirectoryAndName + " to run the update.", MySettings.AppTitle);

            LblProgress.Text = string.Empty;
            //Update Progress Bar to Latest
            progressBar.Value = 0;

            //Automatically execute the downloaded file
            try
            {
                // Process.Start with a file path opens the file through the shell, so a downloaded
                // installer is run.
                System.Diagnostics.Process.Start(_softwareDownloadDirectoryAndName);
            }
            catch (Exception)
            {
                MessageBox.Show("An error occured while opening the software update located in " + _softwareDownloadDirectoryAndName + ".  Please try to download the update again.  If you get this error again, please try to download at a later date, or you may also contact us at support@vellato.com for help.", MySettings.AppTitle);
            }
            _softwareDownloadDirectoryAndName = string.Empty;
        }

        private void BtnRestoreAllSettings_Click(object sender, System.EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show("Are you sure you want to restore all settings to their default values?", MySettings.AppTitle, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                RestoreAppSettingsToDefault();
            }
        }

        /// <summary>
        /// Reset returns every Properties.Settings value to its default;
        /// GetSavedApplicationSettings then reads them back. The password is cleared only after
        /// that, so neither the box nor the stored setting keeps one.
        /// </summary>
        public void RestoreAppSettingsToDefault()
        {
            //Reset app.config default values
            Properties.Settings.Default.Reset();

            //Get the Saved App Settings
            GetSavedApplicationSettings();

            //Clear Password
            TxtPassword.Text = string.Empty;
            Properties.Settings.Default.Password = string.Empty;

            NoVbDotNetOnFirstSale();
        }

        private void BtnLoadTables_Click(object sender, System.EventArgs e)
        {
            LoadSelectedTablesOrViews();
        }

        /// <summary>
        /// The button's own text chooses the action: "Select All" checks every item, any other text
        /// unchecks them all.
        /// </summary>
        private void BtnClearSelectedTables_Click(System.Object sender, System.EventArgs e)
        {
            bool isCheckTables = false;
            if (BtnClearSelectedTables.Text == "Select All")
            {
                isCheckTables = true;
            }

            // SetItemChecked raises ItemCheck, not SelectedIndexChanged, so the button text and
            // the Generate state are updated by hand below.
            for (int loop = 0; loop < ClbxTables.Items.Count; loop++)
            {
                ClbxTables.SetItemChecked(loop, isCheckTables);
            }

            if (isCheckTables)
            {
                BtnClearSelectedTables.Text = "Clear Selection";
                BtnGenerateCode.Enabled = true;
                AcceptButton = BtnGenerateCode;
            }
            else
            {
                BtnClearSelectedTables.Text = "Select All";
                BtnGenerateCode.Enabled = false;
            }
        }

        /// <summary>
        /// Re-evaluates the buttons each time an item is clicked.
        /// </summary>
        private void ClbxTables_SelectedIndexChanged(object sender, EventArgs e)
        {
            TurnOnOrOffGenerateCodeForSelectedTables();
        }

        /// <summary>
        /// With no checked tables, Enter goes to Load Tables and Generate is off. Otherwise Enter
        /// generates, and the toggle button offers to clear the selection.
        /// </summary>
        private void TurnOnOrOffGenerateCodeForSelectedTables()
        {
            if (ClbxTables.CheckedItems.Count == 0)
            {
                BtnGenerateCode.Enabled = false;
                BtnClearSelectedTables.Text = "Select All";
                AcceptButton = BtnLoadTables;
            }
            else
            {
                BtnGenerateCode.Enabled = true;
                AcceptButton = BtnGenerateCode;
                BtnClearSelectedTables.Text = "Clear Selection";
            }
        }

        private void BtnLoadViews_Click(object sender, EventArgs e)
        {
            LoadSelectedTablesOrViews();
        }

        /// <summary>
        /// Mirror of the table version for the views list, with its own button text driving
        /// check-all versus clear.
        /// </summary>
        private void BtnClearSelectedViews_Click(object sender, EventArgs e)
        {
            bool isCheckViews = false;
            if (BtnClearSelectedViews.Text == "Select All")
            {
                isCheckViews = true;
            }

            for (int loop = 0; loop < ClbxViews.Items.Count; loop++)
            {
                ClbxViews.SetItemChecked(loop, isCheckViews);
            }

            if (isCheckViews)
            {
                BtnClearSelectedViews.Text = "Clear Selection";
                BtnGenerateCode.Enabled = true;
                AcceptButton = BtnGenerateCode;
            }
            else
            {
                BtnClearSelectedViews.Text = "Select All";
                BtnGenerateCode.Enabled = false;
            }
        }

        private void ClbxViews_SelectedIndexChanged(object sender, EventArgs e)
        {
            TurnOnOrOffGenerateCodeForSelectedViews();
        }

        /// <summary>
        /// Same rules as for tables, using ClbxViews and BtnLoadViews.
        /// </summary>
        private void TurnOnOrOffGenerateCodeForSelectedViews()
        {
            if (ClbxViews.CheckedItems.Count == 0)
            {
                BtnGenerateCode.Enabled = false;
                BtnClearSelectedViews.Text = "Select All";
                AcceptButton = BtnLoadViews;
            }
            else
            {
                BtnGenerateCode.Enabled = true;
                AcceptButton = BtnGenerateCode;
                BtnClearSelectedViews.Text = "Clear Selection";
            }
        }
    }
}
