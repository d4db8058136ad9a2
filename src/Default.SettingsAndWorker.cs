/*
 * Copies the form's state to and from the saved user settings, and runs the code-generation job on
 * a BackgroundWorker. RememberSettings writes the controls of each tab into Settings.Default and
 * saves them. GetSavedApplicationSettings puts those values back, turning radio groups into small
 * numeric indexes and back again. DoWork creates the root directory, collects the chosen tables or
 * views (Do1stPass per row, then Do2ndPass once) and calls Generate, while ProgressChanged and
 * RunWorkerCompleted update the bar and label. Cancellation, errors and an empty result travel
 * between these steps through shared flags that RunWorkerCompleted reads and then resets, and a
 * serial number and activation code are read from a text file beside the executable.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AspxFormsGen5.Properties;

namespace AspxFormsGen5
{
    public partial class Default
    {
        /// <summary>
        /// Saves the whole form state so the next start can restore it through
        /// GetSavedApplicationSettings; the two methods must stay in step, key for key and index
        /// for index.
        /// </summary>
        private void RememberSettings()
        {
            // The selected tab, the enabled flags and the caption of the buttons are kept too, so
            // the form reopens with its buttons in the same state it was closed in.
            Settings.Default.SelectedTabIndex = TabControl1.SelectedIndex;
            Settings.Default.IsGenerateCodeButtonEnabled = BtnGenerateCode.Enabled;
            Settings.Default.GenerateCodeButtonText = BtnGenerateCode.Text;
            Settings.Default.IsCancelButtonEnabled = BtnCancel.Enabled;
            Settings.Default.IsLoadTablesEnabled = BtnLoadTables.Enabled;
            Settings.Default.IsClearSelectedTablesEnabled = BtnClearSelectedTables.Enabled;
            Settings.Default.IsLoadViewsEnabled = BtnLoadViews.Enabled;
            Settings.Default.IsClearSelectedViewsEnabled = BtnClearSelectedViews.Enabled;

            // tab connect to database
            Settings.Default.Server = TxtServer.Text;
            // Server, database and user name are always stored, but the password is kept only when
            // the user has asked for it to be remembered.
            Settings.Default.DatabaseName = TxtDatabase.Text;
            Settings.Default.Username = TxtUserName.Text;
            Settings.Default.ShowPassword = CbxRememberPassword.Checked;
            // The ShowPassword setting, set just above, holds the remember-password checkbox
            // state, and it decides here whether the text is stored.
            if (CbxRememberPassword.Checked == true)
            {
                Settings.Default.Password = TxtPassword.Text;
            }
            else
            {
                // Blanking the stored value means that unchecking the box and closing the form
                // erases any password saved earlier.
                Settings.Default.Password = string.Empty;
            }

            // tab settings
            if (RbtnUseLinqToEntities.Checked == true)
                Settings.Default.GenerateSqlIndex = 1;
            else if (RbtnUseStoredProc.Checked == true)
                Settings.Default.GenerateSqlIndex = 2;
            else
                Settings.Default.GenerateSqlIndex = 3;

            // Each radio group is stored as a 1-based index, and the last button in a group is
            // never tested but taken as the fallback. For the SQL group above, 3 means neither
            // LINQ-to-Entities nor stored procedures was checked, which restore maps back to the
            // ad hoc SQL button.
            if (RbtnNoPrefixOrSuffix.Checked == true)
                Settings.Default.StoredProcPrefixSuffixIndex = 1;
            else if (RbtnSpPrefix.Checked == true)
                Settings.Default.StoredProcPrefixSuffixIndex = 2;
            else
                Settings.Default.StoredProcPrefixSuffixIndex = 3;

            // Both the prefix and the suffix text are stored whatever the prefix/suffix radio
            // choice is, so switching the choice later does not lose the other text.
            Settings.Default.SpPrefix = TxtSpPrefix.Text;
            Settings.Default.SpSuffix = TxtSpSuffix.Text;
            Settings.Default.IsGenerateCodeExamples = CbxGenerateCodeExamples.Checked;

            // Index 4 stands for "selected views" only because none of the other three buttons was
            // checked; restore maps any value other than 1 to 3 back to that button.
            if (RbtnGenerateFromAllTables.Checked == true)
                Settings.Default.DatabaseObjectsToGenerateFromIndex = 1;
            else if (RbtnGenerateFromAllViews.Checked == true)
                Settings.Default.DatabaseObjectsToGenerateFromIndex = 2;
            else if (RbtnGenerateFromSelectedTables.Checked == true)
                Settings.Default.DatabaseObjectsToGenerateFromIndex = 3;
            else
                Settings.Default.DatabaseObjectsToGenerateFromIndex = 4;

            Settings.Default.Directory = TxtDirectory.Text;
            // The language and, below, the jQuery UI theme are stored as combo box positions
            // rather than item text, so reordering the items in either list changes what a saved
            // value means.
            Settings.Default.Language = CbxLanguage.SelectedIndex;
            Settings.Default.WebsiteName = TxtWebAppName.Text;
            Settings.Default.IsUseWebApi = CbxUseWebApi.Checked;
            Settings.Default.DevServerPort = TxtDevServerPort.Text;

            // tab for views
            Settings.Default.IsCheckedViewListCrudRedirect = CbxListCrudRedirect.Checked;
            Settings.Default.IsCheckedViewAddRecord = CbxAddNewRecord.Checked;
            Settings.Default.IsCheckedViewUpdateRecord = CbxUpdateRecord.Checked;
            Settings.Default.IsCheckedViewRecordDetails = CbxRecordDetails.Checked;
            Settings.Default.IsCheckedViewListReadOnly = CbxListReadOnly.Checked;
            Settings.Default.IsCheckedViewListCrud = CbxListCrud.Checked;
            Settings.Default.IsCheckedViewListGroupedBy = CbxListGroupedBy.Checked;
            Settings.Default.IsCheckedViewListTotals = CbxListTotals.Checked;
            Settings.Default.IsCheckedViewListTotalsGroupedBy = CbxListTotalsGroupedBy.Checked;
            Settings.Default.IsCheckedViewListSearch = CbxListSearch.Checked;
            Settings.Default.IsCheckedViewListScrollLoad = CbxListScrollLoad.Checked;
            Settings.Default.IsCheckedViewListInline = CbxListInline.Checked;
            Settings.Default.IsCheckedViewListForeach = CbxListForeach.Checked;
            Settings.Default.IsCheckedViewListMasterDetailGrid = CbxListMasterDetailGrid.Checked;
            Settings.Default.IsCheckedViewListMasterDetailSubGrid = CbxListMasterDetailSubGrid.Checked;
            Settings.Default.IsCheckedViewUnbound = CbxUnbound.Checked;

            // View names are trimmed before saving, so surrounding spaces typed by the user are
            // not restored.
            Settings.Default.NameForCheckedViewListCrudRedirect = TxtListCrudRedirect.Text.Trim();
            Settings.Default.NameForCheckedViewAddRecord = TxtAdd.Text.Trim();
            Settings.Default.NameForCheckedViewUpdateRecord = TxtUpdate.Text.Trim();
            Settings.Default.NameForCheckedViewRecordDetails = TxtDetails.Text.Trim();
            Settings.Default.NameForCheckedViewListReadOnly = TxtListReadOnly.Text.Trim();
            Settings.Default.NameForCheckedViewListCrud = TxtListCrud.Text.Trim();
            Settings.Default.NameForCheckedViewListGroupedBy = TxtListGroupedBy.Text.Trim();
            Settings.Default.NameForCheckedViewListTotals = TxtListTotals.Text.Trim();
            Settings.Default.NameForCheckedViewListTotalsGroupedBy = TxtListTotalsGroupedBy.Text.Trim();
            Settings.Default.NameForCheckedViewListSearch = TxtListSearch.Text.Trim();
            Settings.Default.NameForCheckedViewListScrollLoad = TxtListScrollLoad.Text.Trim();
            Settings.Default.NameForCheckedViewListInline = TxtListInline.Text.Trim();
            Settings.Default.NameForCheckedViewListForeach = TxtListForeach.Text.Trim();
            Settings.Default.NameForCheckedViewListMasterDetailGrid = TxtListMasterDetailGrid.Text.Trim();
            Settings.Default.NameForCheckedViewListMasterDetailSubGrid = TxtListMasterDetailSubGrid.Text.Trim();
            Settings.Default.NameForCheckedViewUnbound = TxtUnbound.Text.Trim();

            // tab for advanced settings
            Settings.Default.JQueryUITheme = CbxJQueryUITheme.SelectedIndex;
            Settings.Default.IsOverwriteLaunchSettingsJson = CbxOverwriteLaunchSettingsJson.Checked;
            Settings.Default.IsOverwriteSiteCss = CbxOverwriteSiteCss.Checked;
            Settings.Default.IsOverwriteFunctionsFile = CbxOverwriteFunctionsFile.Checked;
            Settings.Default.IsOverwriteLayoutPage = CbxOverwriteLayoutPage.Checked;
            Settings.Default.IsOverwriteValidationScriptsPartialView = CbxOverwriteValidationScriptsPartialView.Checked;
            Settings.Default.IsOverwriteViewImportsView = CbxOverwriteViewImportsView.Checked;
            Settings.Default.IsOverwriteViewStartPage = CbxOverwriteViewStartPage.Checked;
            Settings.Default.IsOverwriteAppSettingsJson = CbxOverwriteAppSettingsJson.Checked;
            Settings.Default.IsOverwriteBowerJson = CbxOverwriteBowerJson.Checked;
            Settings.Default.IsOverwriteBundleConfigJson = CbxOverwriteBundleConfigJson.Checked;
            Settings.Default.IsOverwriteProgramClassFile = CbxOverwriteProgramClass.Checked;
            Settings.Default.IsOverwriteStartUpClassFile = CbxOverwriteStartUpClass.Checked;
            Settings.Default.IsOverwriteProjectJson = CbxOverwriteProjectJson.Checked;
            Settings.Default.IsOverwriteAppConfig = CbxOverwriteAppConfig.Checked;
            Settings.Default.IsOverwriteAssemblyInfo = CbxOverwriteAssemblyInfo.Checked;
            // This setting key holds the state of the AppSettings-class checkbox; restore reads
            // the same key back into the same checkbox.
            Settings.Default.IsOverwritProjectJsonBusLayer = CbxOverwriteAppSettingsClass.Checked;

            Settings.Default.IsOverwriteLaunchSettingsJsonWebApi = CbxOverwriteLaunchSettingsJsonWebApi.Checked;
            Settings.Default.IsOverwriteAppSettingsWebApi = CbxOverwriteAppSettingsJsonWebApi.Checked;
            Settings.Default.IsOverwriteProgramClassWebApi = CbxOverwriteProgramClassWebApi.Checked;
            Settings.Default.IsOverwriteStartUpClassWebApi = CbxOverwriteStartUpClassWebApi.Checked;
            Settings.Default.IsOverwriteProjectJsonWebApi = CbxOverwriteProjectJsonWebApi.Checked;
            Settings.Default.IsOverwriteAppConfigWebApi = CbxOverwriteAppConfigWebApi.Checked;

            Settings.Default.ApplicationDirectory = TxtAppFilesDirectory.Text;

            // tab for others
            Settings.Default.IsAutomaticallyOpenTab = CbxAutomaticallyOpenTab.Checked;

            // Until Save is called the assignments above live only in memory for this session;
            // this call writes them to the user settings store.
            Settings.Default.Save();
        }

        /// <summary>
        /// Reverses RememberSettings, setting each control from Settings.Default. Assigning control
        /// properties here can raise the controls' own change events, such as CheckedChanged.
        /// </summary>
        private void GetSavedApplicationSettings()
        {
            // Setting SelectedIndex on TabControl and ComboBox controls needs a value inside the
            // range of their items, so the stored indexes must match the current number of tabs,
            // languages and themes.
            TabControl1.SelectedIndex = Settings.Default.SelectedTabIndex;
            BtnGenerateCode.Enabled = Settings.Default.IsGenerateCodeButtonEnabled;
            BtnGenerateCode.Text = Settings.Default.GenerateCodeButtonText;
            BtnCancel.Enabled = Settings.Default.IsCancelButtonEnabled;
            BtnLoadTables.Enabled = Settings.Default.IsLoadTablesEnabled;
            BtnClearSelectedTables.Enabled = Settings.Default.IsClearSelectedTablesEnabled;
            BtnLoadViews.Enabled = Settings.Default.IsLoadViewsEnabled;
            BtnClearSelectedViews.Enabled = Settings.Default.IsClearSelectedViewsEnabled;

            // tab connect to database
            TxtServer.Text = Settings.Default.Server;
            TxtDatabase.Text = Settings.Default.DatabaseName;
            TxtUserName.Text = Settings.Default.Username;
            CbxRememberPassword.Checked = Settings.Default.ShowPassword;

            // The password box is filled only when remembering was on; otherwise it keeps whatever
            // text it already has.
            if (CbxRememberPassword.Checked)
                TxtPassword.Text = Settings.Default.Password;

            // tab settings
            if (Settings.Default.GenerateSqlIndex == 1)
            {
                // All three buttons are set explicitly so exactly one ends checked for this group;
                // a stored value other than 1 or 2, including an unset 0, selects ad hoc SQL.
                RbtnUseLinqToEntities.Checked = true;
                RbtnUseStoredProc.Checked = false;
                RbtnUseAdHocSql.Checked = false;
            }
            else if (Settings.Default.GenerateSqlIndex == 2)
            {          
                RbtnUseStoredProc.Checked = true;
                RbtnUseLinqToEntities.Checked = false;
                RbtnUseAdHocSql.Checked = false;
            }
            else
            {
                RbtnUseAdHocSql.Checked = true;
                RbtnUseLinqToEntities.Checked = false;
                RbtnUseStoredProc.Checked = false;
            }

            // Here only the chosen button is set to true, so the others are left to the radio
            // group's own exclusive checking.
            if (Settings.Default.StoredProcPrefixSuffixIndex == 1)
                RbtnNoPrefixOrSuffix.Checked = true;
            else if (Settings.Default.StoredProcPrefixSuffixIndex == 2)
                RbtnSpPrefix.Checked = true;
            else
                RbtnSpSuffix.Checked = true;
            
            TxtSpPrefix.Text = Settings.Default.SpPrefix;
            TxtSpSuffix.Text = Settings.Default.SpSuffix;
            CbxGenerateCodeExamples.Checked = Settings.Default.IsGenerateCodeExamples;

            // Any value outside 1 to 3 falls through to "selected views", so an unset 0 also
            // selects that button.
            if (Settings.Default.DatabaseObjectsToGenerateFromIndex == 1)
                RbtnGenerateFromAllTables.Checked = true;
            else if (Settings.Default.DatabaseObjectsToGenerateFromIndex == 2)
                RbtnGenerateFromAllViews.Checked = true;
            else if (Settings.Default.DatabaseObjectsToGenerateFromIndex == 3)
                RbtnGenerateFromSelectedTables.Checked = true;
            else
                RbtnGenerateFromSelectedViews.Checked = true;
            
            TxtDirectory.Text = Settings.Default.Directory;
            CbxLanguage.SelectedIndex = Settings.Default.Language;
            TxtWebAppName.Text = Settings.Default.WebsiteName;
            CbxUseWebApi.Checked = Settings.Default.IsUseWebApi;
            TxtDevServerPort.Text = Settings.Default.DevServerPort;

            // With no base directory the two derived path boxes are cleared rather than built from
            // empty parts.
            if (string.IsNullOrEmpty(TxtDirectory.Text))
            {
                TxtAPINameDirectory.Text = string.Empty;
                TxtWebAPINameDirectory.Text = string.Empty;
            }
            else
            {
                // The path is a plain concatenation with no separator between the base directory
                // and the web app name, so the directory text must already end with a backslash.
                // For example "C:\Gen\" + "Shop" + "\" + "Api" gives "C:\Gen\Shop\Api". TxtAPIName
                // and TxtWebAPIName are not restored in this method, so their current text is
                // used.
                TxtAPINameDirectory.Text = TxtDirectory.Text.Trim() + TxtWebAppName.Text.Trim() + @"\" + TxtAPIName.Text.Trim();
                TxtWebAPINameDirectory.Text = TxtDirectory.Text.Trim() + TxtWebAppName.Text.Trim() + @"\" + TxtWebAPIName.Text.Trim();
            }

            // tab for views
            if (MySettings.AppVersion != ApplicationVersion.Express)
            {
                // In the Express edition this whole block is skipped, and the view checkboxes and
                // names keep the values they already hold rather than the saved ones.
                CbxListCrudRedirect.Checked = Settings.Default.IsCheckedViewListCrudRedirect;
                CbxAddNewRecord.Checked = Settings.Default.IsCheckedViewAddRecord;
                CbxUpdateRecord.Checked = Settings.Default.IsCheckedViewUpdateRecord;
                CbxRecordDetails.Checked = Settings.Default.IsCheckedViewRecordDetails;
                CbxListReadOnly.Checked = Settings.Default.IsCheckedViewListReadOnly;
                CbxListCrud.Checked = Settings.Default.IsCheckedViewListCrud;
                CbxListGroupedBy.Checked = Settings.Default.IsCheckedViewListGroupedBy;
                CbxListTotals.Checked = Settings.Default.IsCheckedViewListTotals;
                CbxListTotalsGroupedBy.Checked = Settings.Default.IsCheckedViewListTotalsGroupedBy;
                CbxListSearch.Checked = Settings.Default.IsCheckedViewListSearch;
                CbxListScrollLoad.Checked = Settings.Default.IsCheckedViewListScrollLoad;
                CbxListInline.Checked = Settings.Default.IsCheckedViewListInline;
                CbxListForeach.Checked = Settings.Default.IsCheckedViewListForeach;
                CbxListMasterDetailGrid.Checked = Settings.Default.IsCheckedViewListMasterDetailGrid;
                CbxListMasterDetailSubGrid.Checked = Settings.Default.IsCheckedViewListMasterDetailSubGrid;
                CbxUnbound.Checked = Settings.Default.IsCheckedViewUnbound;

                TxtListCrudRedirect.Text = Settings.Default.NameForCheckedViewListCrudRedirect;
                TxtAdd.Text = Settings.Default.NameForCheckedViewAddRecord;
                TxtUpdate.Text = Settings.Default.NameForCheckedViewUpdateRecord;
                TxtDetails.Text = Settings.Default.NameForCheckedViewRecordDetails;
                TxtListReadOnly.Text = Settings.Default.NameForCheckedViewListReadOnly;
                TxtListCrud.Text = Settings.Default.NameForCheckedViewListCrud;
                TxtListGroupedBy.Text = Settings.Default.NameForCheckedViewListGroupedBy;
                TxtListTotals.Text = Settings.Default.NameForCheckedViewListTotals;
                TxtListTotalsGroupedBy.Text = Settings.Default.NameForCheckedViewListTotalsGroupedBy;
                TxtListSearch.Text = Settings.Default.NameForCheckedViewListSearch;
                TxtListScrollLoad.Text = Settings.Default.NameForCheckedViewListScrollLoad;
                TxtListInline.Text = Settings.Default.NameForCheckedViewListInline;
                TxtListForeach.Text = Settings.Default.NameForCheckedViewListForeach;
                TxtListMasterDetailGrid.Text = Settings.Default.NameForCheckedViewListMasterDetailGrid;
                TxtListMasterDetailSubGrid.Text = Settings.Default.NameForCheckedViewListMasterDetailSubGrid;
                TxtUnbound.Text = Settings.Default.NameForCheckedViewUnbound;
            }

            // tab for advanced settings
            CbxJQueryUITheme.SelectedIndex = Settings.Default.JQueryUITheme;
            // The overwrite checkboxes are restored one for one with the keys RememberSettings
            // writes.
            CbxOverwriteLaunchSettingsJson.Checked = Settings.Default.IsOverwriteLaunchSettingsJson;
            CbxOverwriteSiteCss.Checked = Settings.Default.IsOverwriteSiteCss;
            CbxOverwriteFunctionsFile.Checked = Settings.Default.IsOverwriteFunctionsFile;
            CbxOverwriteLayoutPage.Checked = Settings.Default.IsOverwriteLayoutPage;
            CbxOverwriteValidationScriptsPartialView.Checked = Settings.Default.IsOverwriteValidationScriptsPartialView;
            CbxOverwriteViewImportsView.Checked = Settings.Default.IsOverwriteViewImportsView;
            CbxOverwriteViewStartPage.Checked = Settings.Default.IsOverwriteViewStartPage;
            CbxOverwriteAppSettingsJson.Checked = Settings.Default.IsOverwriteAppSettingsJson;
            CbxOverwriteBowerJson.Checked = Settings.Default.IsOverwriteBowerJson;
            CbxOverwriteBundleConfigJson.Checked = Settings.Default.IsOverwriteBundleConfigJson;
            CbxOverwriteProgramClass.Checked = Settings.Default.IsOverwriteProgramClassFile;
            CbxOverwriteStartUpClass.Checked = Settings.Default.IsOverwriteStartUpClassFile;
            CbxOverwriteProjectJson.Checked = Settings.Default.IsOverwriteProjectJson;
            CbxOverwriteAppConfig.Checked = Settings.Default.IsOverwriteAppConfig;
            CbxOverwriteAssemblyInfo.Checked = Settings.Default.IsOverwriteAssemblyInfo;
            CbxOverwriteAppSettingsClass.Checked = Settings.Default.IsOverwritProjectJsonBusLayer;

            CbxOverwriteLaunchSettingsJsonWebApi.Checked = Settings.Default.IsOverwriteLaunchSettingsJsonWebApi;
            CbxOverwriteAppSettingsJsonWebApi.Checked = Settings.Default.IsOverwriteAppSettingsWebApi;
            CbxOverwriteProgramClassWebApi.Checked = Settings.Default.IsOverwriteProgramClassWebApi;
            CbxOverwriteStartUpClassWebApi.Checked = Settings.Default.IsOverwriteStartUpClassWebApi;
            CbxOverwriteProjectJsonWebApi.Checked = Settings.Default.IsOverwriteProjectJsonWebApi;
            CbxOverwriteAppConfigWebApi.Checked = Settings.Default.IsOverwriteAppConfigWebApi;

            TxtAppFilesDirectory.Text = Settings.Default.ApplicationDirectory;

            // tab for others
            CbxAutomaticallyOpenTab.Checked = Settings.Default.IsAutomaticallyOpenTab;
        }

        /// <summary>
        /// The ProgressChanged handler divides by Maximum, so the range starts at 0 to 1 and
        /// Maximum must stay above zero when it is later changed.
        /// </summary>
        private void InitializeProgressBarValues()
        {
            progressBar.Minimum = 0;
            progressBar.Maximum = 1;
        }

        /// <summary>
        /// Fills _serialNumber and _activationCode from a text file beside the executable. Line one
        /// holds the serial number and line two the activation code, each with its label prefix
        /// removed.
        /// </summary>
        private void GetSerialNumberAndActivationCode()
        {
            // The file name is joined to the executable's folder with a backslash, so the file is
            // looked for there and not in the current working directory.
            string fileName = Path.GetDirectoryName(Application.ExecutablePath) + @"\" + MySettings.SerialNumberFileName;

            if (File.Exists(fileName))
            {
                try
                {
                    using (var sr = new StreamReader(fileName))
                    {
                        string line;
                        int ctr = 1;

                        // Reading stops after the second line, so any later lines are ignored. A
                        // file with only one line sets the serial number and leaves the activation
                        // code unchanged.
                        while ((line = sr.ReadLine()) != null)
                        {
                            if (ctr == 1)
                                _serialNumber = line.Replace("serial number: ", "");
                            else if (ctr == 2)
                            {
                                _activationCode = line.Replace("activation code: ", "");
                                break;
                            }

                            ctr++;
                        }
                    }
                }
                catch
                {
                    // Any failure while reading is replaced with one generic exception that
                    // carries no inner exception, so the original cause is not passed on.
                    throw new Exception("An error occured while trying to parse file to get serial number and/or activation code.");
                }
            }
            else
            {
                // A missing file is reported to the user but not thrown, and both fields keep
                // their earlier values.
                MessageBox.Show("An error occured.  The file " + fileName + " cannot be found", "Missing File");
            }
        }

        /// <summary>
        /// Runs on the worker thread in a fixed order: the root directory must exist before tables
        /// are collected, and collection must finish before Generate uses _tables. Any exception
        /// thrown here reaches RunWorkerCompleted through e.Error.
        /// </summary>
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;

            // _semicolon is read by the generation code as the statement terminator: ";" for C#,
            // and an empty string for every other language.
            if (_language == Language.CSharp)
                _semicolon = ";";
            else
                _semicolon = string.Empty;

            CreateRootDirectory(worker, e);

            // The "all" radio buttons read every row of _dsAllTables, and the "selected" ones read
            // only the checked list items. If neither pair is checked, no collection step runs and
            // Generate is still called.
            if (RbtnGenerateFromAllTables.Checked || RbtnGenerateFromAllViews.Checked)
                GetTablesOrViews(worker, e);
            else if (RbtnGenerateFromSelectedTables.Checked || RbtnGenerateFromSelectedViews.Checked)
                GetSelectedTablesOrViews(worker, e);

            Generate(worker, e);
        }

        private void CreateRootDirectory(BackgroundWorker worker, DoWorkEventArgs e)
        {
            // A cancel request made before the directory is created stops only this step. The flag
            // and e.Cancel are what tell the later steps and RunWorkerCompleted that the run was
            // cancelled.
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                _isCancelled = true;
                return;
            }

            try
            {
                ReportProgress("Creating root directory: " + _rootDirectory);
                // Directory.CreateDirectory also creates missing parent folders and does nothing
                // when the folder already exists.
                Directory.CreateDirectory(_rootDirectory);
            }
            catch (Exception)
            {
                // The flag is set before rethrowing so that RunWorkerCompleted chooses the error
                // message. The rethrow makes the exception itself arrive there as e.Error.
                _isCreateDirectoryError = true;
                throw;
            }
        }

        private void BackgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // progressBar.Value must lie between Minimum and Maximum, so the percentage passed to
            // ReportProgress has to be within the bar's current range.
            progressBar.Value = e.ProgressPercentage;
            // The percentage comes from integer arithmetic on _progressCtr and Maximum rather than
            // from e.ProgressPercentage. For example, with _progressCtr 3 and Maximum 12, 300 / 12
            // gives "25% completed.".
            LblProgress.Text = 100 * _progressCtr / progressBar.Maximum + "% completed.  " + _progressText;

            // Long labels are cut to 100 characters and "..." is added, so a long file path in
            // _progressText cannot widen the label.
            if (LblProgress.Text.Length > 100)
                LblProgress.Text = LblProgress.Text.Substring(0, 100) + "...";
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // When nothing was found, ShowNoTableOrViewFoundError has already told the user. The
            // completion message is skipped and only the resets below run.
            if (!_isNoTableOrViewsFound)
            {
                // The bar is filled to the end before the message appears, whatever point the run
                // had reached.
                progressBar.Value = progressBar.Maximum;
                string errorLog = _rootDirectory + @"\ErrorLog.txt";
                string msg;

                // The checks run in priority order: cancellation first, then errors, then the
                // success wording chosen by the radio button that is still checked on the form.
                if (_isCancelled)
                    msg = "Code generation was cancelled.";
                else if (_isCreateDirectoryError || e.Error != null)
                    msg = "An error occured. " + e.Error.Message;
                else if (RbtnGenerateFromAllTables.Checked)
                    msg = "Models, Views, Controllers, View Models, Business Layer, and Data Layer code for all tables have been generated in " + _rootDirectory;
                else if (RbtnGenerateFromAllViews.Checked)
                    msg = "Models, Views, Controllers, View Models, Business Layer, and Data Layer code for all views have been generated in " + _rootDirectory;
                else if (RbtnGenerateFromSelectedTables.Checked)
                    msg = "Models, Views, Controllers, View Models, Business Layer, and Data Layer code for selected tables have been generated in " + _rootDirectory;
                else
                    msg = "Models, Views, Controllers, View Models, Business Layer, and Data Layer code for selected views have been generated in " + _rootDirectory;

                // The error-log note is added to an error or success message, but never to the
                // cancel message.
                if (File.Exists(errorLog) && !_isCancelled)
                    msg += "  Some errors were encountered during code generation.  Please look at the " + errorLog + " file";

                LblProgress.Text = "100% Completed.  Code Generation is completed.";

                // MessageBox.Show with only text and caption shows just an OK button, so the UI
                // reset inside this branch runs once the user closes the box.
                if (MessageBox.Show(msg, MySettings.AppTitle) == DialogResult.OK)
                {
                    LblProgress.Text = string.Empty;
                    progressBar.Value = 0;

                    BtnGenerateCode.Enabled = true;
                    AcceptButton = BtnGenerateCode;
                }
            }
            else
            {
                // When no objects were found the user has already seen that message, so the bar
                // and label are cleared here without any completion message.
                LblProgress.Text = string.Empty;
                progressBar.Value = 0;

                BtnGenerateCode.Enabled = true;
                AcceptButton = BtnGenerateCode;
            }

            // These per-run flags and collections are reset on every completion, whether the run
            // succeeded, failed, was cancelled or found nothing, so the next run starts clean.
            _isCancelled = false;
            _isCreateDirectoryError = false;
            _selectedTables = null;
            _referencedTables = null;
            _progressCtr = 0;
            _isNoTableOrViewsFound = false;

            // Re-enables the controls the form uses while idle and disables Cancel, since no job
            // is running any more.
            TabControl1.Enabled = true;
            BtnCancel.Enabled = false;
            ControlBox = true;
            BtnClose.Enabled = true;
        }

        /// <summary>
        /// Builds a fresh Tables collection from every row of the first table in _dsAllTables. Each
        /// row goes through Do1stPass, then Do2ndPass runs once after all rows are done.
        /// </summary>
        private void GetTablesOrViews(BackgroundWorker worker, DoWorkEventArgs e)
        {
            if (_dsAllTables != null)
            {
                _tables = new Tables();

                if (_dsAllTables.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow row in _dsAllTables.Tables[0].Rows)
                    {
                        // The loop does not break on a cancel request. Every row from that point
                        // on is skipped without Do1stPass, and Do2ndPass still runs over the rows
                        // collected before the request.
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            _isCancelled = true;
                        }
                        else
                            Do1stPass(row);
                    }

                    Do2ndPass();
                }
                else
                    ShowNoTableOrViewFoundError(e);
            }
            else
                ShowNoTableOrViewFoundError(e);
        }

        /// <summary>
        /// Sets _isNoTableOrViewsFound so RunWorkerCompleted skips its completion message. The
        /// MessageBox wording depends on whether tables or views were being generated.
        /// </summary>
        private void ShowNoTableOrViewFoundError(DoWorkEventArgs e)
        {
            _isNoTableOrViewsFound = true;

            if (_generateFrom == DatabaseObjectToGenerateFrom.Tables)
                MessageBox.Show("No tables were found!  Please make sure you have tables in the " + TxtDatabase.Text + " database.  Also make sure that your table(s) have Primary Keys.", MySettings.AppTitle);
            else
                MessageBox.Show("No views were found!  Please make sure you have tables in the " + TxtDatabase.Text + " database.", MySettings.AppTitle);

            // When called from the worker, setting Cancel leaves the form reset to
            // RunWorkerCompleted. When e is null, the same reset is done here directly.
            if (e != null)
                e.Cancel = true;
            else
            {
                BtnGenerateCode.Enabled = true;
                AcceptButton = BtnGenerateCode;
                BtnCancel.Enabled = false;
                LblProgress.Text = string.Empty;
                progressBar.Value = 0;
                _isCancelled = false;
                _isCreateDirectoryError = false;
                _selectedTables = null;
                _referencedTables = null;
                _progressCtr = 0;
                TabControl1.Enabled = true;
            }
        }

        /// <summary>
        /// Collects only the items checked in the tables list or, when generating from views, the
        /// views list. Each one goes through Do1stPass, and Do2ndPass runs once at the end. With no
        /// checked items the loop does nothing, but Do2ndPass still runs.
        /// </summary>
        private void GetSelectedTablesOrViews(BackgroundWorker worker, DoWorkEventArgs e)
        {
            if (_dsAllTables != null)
            {
                _tables = new Tables();

                // The tables list is the default, and it is swapped for the views list only when
                // _generateFrom is Views.
                var clbxList = ClbxTables;

                if (_generateFrom == DatabaseObjectToGenerateFrom.Views)
                    clbxList = ClbxViews;

                foreach (object selectedItem in clbxList.CheckedItems)
                {
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        _isCancelled = true;
                    }
                    else
                    {
                        // Each checked item's text is matched against "owner.name" built in a
                        // DataTable.Select expression. Single quotes are doubled so they stay
                        // inside the string literal; for example dbo.Cust'Orders becomes
                        // 'dbo.Cust''Orders'. Single throws when no row or more than one row
                        // matches, and that exception reaches RunWorkerCompleted as e.Error.
                        DataRow row = _dsAllTables.Tables[0].Select("TABLE_OWNER + '.' + TABLE_NAME = '" + selectedItem.ToString().Replace("'", "''") + "'").Single();
                        Do1stPass(row);
                    }
                }

                // As in GetTablesOrViews, Do2ndPass runs after the loop even when cancellation
                // skipped some items.
                Do2ndPass();
            }
            else
                ShowNoTableOrViewFoundError(e);
        }
    }
}
