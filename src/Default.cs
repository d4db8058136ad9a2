/*
 * Main Windows Forms window of a generator that reads SQL Server tables or views and builds an
 * ASP.NET Core web project, a class library and, in the Pro Plus edition, an optional Web API
 * project. On load it applies edition limits, locks the language choice, restores saved settings
 * and fills in default combo selections. Clicking Generate copies checkbox and text values into
 * private fields, checks required input and the database connection, settles the overwrite flags
 * and whether to work from tables or views, builds the output paths and saves settings. It then
 * disables the UI and starts a background worker. The private fields are the state shared between
 * these handlers and the generation code, so they must be filled before RunGenerateCodeWorker
 * runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AspxFormsGen5
{
    public partial class Default : Form
    {
        private const string _sqlGetAllTables = "EXEC sp_tables @table_type = \"'TABLE'\"";
        /// <summary>
        /// Same call as the table query, but filtered to views, for the generate-from-views
        /// options.
        /// </summary>
        private const string _sqlGetAllViews = "EXEC sp_tables @table_type = \"'VIEW'\"";

        private DataSet _dsAllTables;
        private string _connectionString;
        private string _progressText;

        private Tables _tables;
        private int _progressCtr;

        private string _rootDirectory;
        private string _webAppRootDirectory;

        /// <summary>
        /// Language and file extension are kept together; nothing in this file sets them.
        /// </summary>
        private Language _language;
        private string _fileExtension;

        private Tables _selectedTables;
        private DataTable _referencedTables;

        /// <summary>
        /// Stored procedure prefix and suffix settings; none of them are assigned in this file.
        /// </summary>
        private bool _isUseStoredProc;
        private string _spPrefix;
        private string _spSuffix;
        private string _selectedJQueryUITheme;

        /// <summary>
        /// Run state flags; _isNoTableOrViewsFound is reset to false at the start of every Generate
        /// click so a previous run's result does not carry over.
        /// </summary>
        private bool _isCancelled;
        private bool _isCreateDirectoryError;
        private string _serialNumber;
        private string _activationCode;
        private const int _thingsToProcessAfterFileGenerationCtr = 37;


        /// <summary>
        /// Overwrite flags for the web app, class library and Web API files. BtnGenerateCode_Click
        /// sets every one to true in Express, or copies them from the overwrite checkboxes in the
        /// other editions.
        /// </summary>
        private bool _isOverwriteLaunchSettingsJson;

        private bool _isOverwriteSiteCss;

        private bool _isOverwriteFunctionsFile;

        private bool _isOverwriteLayoutView;
             
        private bool _isOverwriteValidationScriptsPartialView;

        private bool _isOverwriteViewImportsView;

        private bool _isOverwriteViewStartPage;
   
        private bool _isOverwriteAppSettingsJson;

        private bool _isOverwriteBowerJson;

        private bool _isOverwriteBundleConfigJson;

        private bool _isOverwriteProgramClass;
     
        private bool _isOverwriteStartUpClassFile;

        private bool _isOverwriteProjectJson;

        private bool _isOverwriteAppConfig;

        private bool _isOverwriteAssemblyInfo;

        private bool _isOverwriteAppSettingsClass;

        private bool _isOverwriteLaunchSettingsJsonWebApi;

        private bool _isOverwriteAppSettingsJsonWebApi;

        private bool _isOverwriteProgramClassWebApi;

        private bool _isOverwriteStartUpClassFileWebApi;

        private bool _isOverwriteProjectJsonWebApi;

        private bool _isOverwriteAppConfigWebApi;


        /// <summary>
        /// Snapshot of which views to generate, copied from the view checkboxes in
        /// AssignVariablesBeforeChecking4BlankFields so later code reads fields, not controls.
        /// </summary>
        private bool _isCheckedViewListCrudRedirect;

        private bool _isCheckedViewAddRecord;

        private bool _isCheckedViewUpdateRecord;

        private bool _isCheckedViewRecordDetails;

        private bool _isCheckedViewListReadOnly;

        private bool _isCheckedViewListCrud;

        private bool _isCheckedViewListGroupedBy;

        private bool _isCheckedViewListTotals;

        private bool _isCheckedViewListTotalsGroupedBy;

        private bool _isCheckedViewListSearch;

        private bool _isCheckedViewListScrollLoad;

        private bool _isCheckedViewListInline;

        private bool _isCheckedViewListForeach;

        private bool _isCheckedViewListMasterDetailGrid;

        private bool _isCheckedViewListMasterDetailSubGrid;

        private bool _isCheckedViewUnbound;

        /// <summary>
        /// Anchored at both ends, so the whole string must be one or more ASCII letters, digits,
        /// dashes or underscores. The dash after the 0-9 range is a literal character, not a range.
        /// For example "My-App_1" matches, while "My App" and an empty string do not.
        /// </summary>
        private const string _alphaNumericDashUnderscoreRegex = "^[a-zA-Z0-9-_]+$";

        /// <summary>
        /// Set on each Generate click: Tables when either table radio button is checked, otherwise
        /// Views.
        /// </summary>
        private DatabaseObjectToGenerateFrom _generateFrom;
        private int _spPrefixSuffixIndex = 1;
        private string _appFilesDirectory;
        /// <summary>
        /// Trimmed names of the checked views that have a non-blank name, rebuilt on every Generate
        /// click.
        /// </summary>
        private List<string> _viewNameList;
        private bool _isViewNameUnique;
        private bool _isNoTableOrViewsFound;

        private const bool _isJQueryValidationChecked = true;

        private bool _isSqlVersion2012OrHigher;

        private string _softwareDownloadDirectoryAndName;
        private string _webApiBaseAddress;
        private string _semicolon;
        private DotNetType _dotNetType;

        /// <summary>
        /// Container and controls that InitializeComponent creates; the numbered picture boxes and
        /// labels keep their default names.
        /// </summary>
        private IContainer components;
        private TextBox TxtListMasterDetailGrid;
        private CheckBox CbxListMasterDetailSubGrid;
        private CheckBox CbxListMasterDetailGrid;
        private PictureBox pictureBox54;
        private ToolTip toolTip1;
        private PictureBox pictureBox49;
        private CheckBox CbxListForeach;
        private PictureBox pictureBox34;
        private CheckBox CbxListScrollLoad;
        private PictureBox pictureBox51;
        private CheckBox CbxListInline;
        private PictureBox pictureBox50;
        private PictureBox pictureBox39;
        private PictureBox pictureBox21;
        private TextBox TxtListMasterDetailSubGrid;
        private GroupBox GbxWebFormsToGenerate;
        private PictureBox pictureBox11;
        private PictureBox pictureBox10;
        private PictureBox pictureBox17;
        private PictureBox pictureBox24;
        private PictureBox pictureBox27;
        private CheckBox CbxListSearch;
        private CheckBox CbxListTotalsGroupedBy;
        private PictureBox pictureBox20;
        private CheckBox CbxUnbound;
        private PictureBox pictureBox29;
        private CheckBox CbxRecordDetails;
        private CheckBox CbxUpdateRecord;
        private PictureBox pictureBox16;
        private CheckBox CbxListTotals;
        private CheckBox CbxListCrud;
        private PictureBox pictureBox26;
        private PictureBox pictureBox22;
        private CheckBox CbxListGroupedBy;
        private CheckBox CbxAddNewRecord;
        private CheckBox CbxListReadOnly;
        private CheckBox CbxListCrudRedirect;
        private Label label10;
        private TextBox TxtListForeach;
        private ComboBox CbxJQueryUITheme;
        private GroupBox GbxThemes;
        private PictureBox pictureBox19;
        private Button BtnAbout;
        private TextBox TxtListScrollLoad;
        private TextBox TxtListInline;
        private Label label6;
        private TextBox TxtWebAppName;
        private RadioButton RbtnGenerateFromSelectedViews;
        private RadioButton RbtnGenerateFromSelectedTables;
        private RadioButton RbtnGenerateFromAllViews;
        private GroupBox groupBox2;
        private PictureBox pictureBox15;
        private PictureBox pictureBox13;
        private Label LblLanguage;
        private ComboBox CbxLanguage;
        private Label label5;
        private TextBox TxtAPIName;
        private TabControl TabControl1;
        private TabPage TabSelectedTables;
        private PictureBox pictureBox46;
        private Button BtnClearSelectedTables;
        private Button BtnLoadTables;
        private CheckedListBox ClbxTables;
        private TabPage TabSelectedViews;
        private PictureBox pictureBox47;
        private Button BtnClearSelectedViews;
        private Button BtnLoadViews;
        private CheckedListBox ClbxViews;
        private TabPage TabDatabase;
        private GroupBox GbxGenerateSql;
        private GroupBox GbxGeneratedSqlScript;
        private PictureBox pictureBox56;
        private PictureBox pictureBox57;
        private RadioButton RbtnSqlScriptAutomatic;
        private RadioButton RbtnSqlScript2008;
        private GroupBox GbxStoredProcedure;
        private PictureBox pictureBox5;
        private PictureBox pictureBox4;
        private PictureBox pictureBox3;
        private RadioButton RbtnNoPrefixOrSuffix;
        private RadioButton RbtnSpSuffix;
        private RadioButton RbtnSpPrefix;
        private TextBox TxtSpSuffix;
        private TextBox TxtSpPrefix;
        private GroupBox GboxStoredProcOrLinq;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private RadioButton RbtnUseStoredProc;
        private RadioButton RbtnUseLinqToEntities;
        private GroupBox groupBox1;
        private PictureBox pictureBox42;
        private PictureBox PicbUserName;
        private PictureBox PicbPassword;
        private PictureBox PicbShowPassword;
        private PictureBox PicbDatabaseName;
        private CheckBox CbxRememberPassword;
        private Label label1;
        private TextBox TxtServer;
        private TextBox TxtDatabase;
        private TextBox TxtUserName;
        private TextBox TxtPassword;
        private Label label4;
        private Label label2;
        private Label label3;
        private TabPage TabGeneratedCode;
        private GroupBox GbxWebApi;
        private CheckBox CbxUseWebApi;
        private PictureBox pictureBox48;
        private GroupBox groupBox4;
        private PictureBox pictureBox41;
        private PictureBox pictureBox14;
        private TextBox TxtDirectory;
        private Button BtnBrowseCodeDirectory;
        private Label label12;
        private GroupBox groupBox3;
        private PictureBox pictureBox9;
        private PictureBox pictureBox6;
        private PictureBox pictureBox7;
        private PictureBox pictureBox8;
        private RadioButton RbtnGenerateFromAllTables;
        private TabPage TabUISettings;
        private GroupBox GbxViewNames;
        private TextBox TxtListTotals;
        private TextBox TxtListTotalsGroupedBy;
        private TextBox TxtUnbound;
        private TextBox TxtListSearch;
        private TextBox TxtListCrudRedirect;
        private TextBox TxtAdd;
        private TextBox TxtUpdate;
        private TextBox TxtDetails;
        private TextBox TxtListReadOnly;
        private TextBox TxtListCrud;
        private TextBox TxtListGroupedBy;
        private TabPage TabAppSettings;
        private Button BtnCheckForUpdates;
        private CheckBox CbxAutomaticallyOpenTab;
        private GroupBox GbxOverwriteFiles;
        private PictureBox pictureBox53;
        private CheckBox CbxOverwriteProgramClass;
        private PictureBox pictureBox52;
        private CheckBox CbxOverwriteAppSettingsJson;
        private CheckBox CbxOverwriteViewStartPage;
        private PictureBox pictureBox45;
        private PictureBox pictureBox43;
        private CheckBox CbxOverwriteAssemblyInfo;
        private PictureBox pictureBox40;
        private PictureBox pictureBox36;
        private PictureBox pictureBox35;
        private PictureBox pictureBox23;
        private PictureBox pictureBox18;
        private PictureBox pictureBox12;
        private CheckBox CbxOverwriteLaunchSettingsJsonWebApi;
        private PictureBox pictureBox33;
        private PictureBox pictureBox31;
        private PictureBox pictureBox32;
        private PictureBox pictureBox28;
        private CheckBox CbxOverwriteLaunchSettingsJson;
        private PictureBox pictureBox44;
        private CheckBox CbxOverwriteAppSettingsClass;
        private CheckBox CbxOverwriteViewImportsView;
        private CheckBox CbxOverwriteBowerJson;
        private CheckBox CbxOverwriteBundleConfigJson;
        private CheckBox CbxOverwriteValidationScriptsPartialView;
        private CheckBox CbxOverwriteLayoutPage;
        private Button BtnRestoreAllSettings;
        private TextBox TxtAppFilesDirectory;
        private Button BtnBrowseAppDirectory;
        private Label label7;
        private PictureBox pictureBox38;
        private Button BtnCancel;
        private ProgressBar progressBar;
        private Label LblProgress;
        private BackgroundWorker BackgroundWorker1;
        private Button BtnGenerateCode;
        private Button BtnClose;
        private PictureBox pictureBox55;
        private TextBox TxtAPINameDirectory;
        private Label label8;
        private PictureBox pictureBox58;
        private PictureBox pictureBox59;
        private TextBox TxtWebAPINameDirectory;
        private Label label9;
        private Label label11;
        private TextBox TxtWebAPIName;
        private CheckBox CbxGenerateCodeExamples;
        private PictureBox pictureBox60;
        private PictureBox pictureBox61;
        private Label label13;
        private TextBox TxtDevServerPort;
        private GroupBox GbxOverwriteBusinessDataLayerFiles;
        private PictureBox pictureBox25;
        private CheckBox CbxOverwriteProjectJsonWebApi;
        private PictureBox pictureBox65;
        private CheckBox CbxOverwriteAppConfigWebApi;
        private PictureBox pictureBox64;
        private CheckBox CbxOverwriteStartUpClassWebApi;
        private CheckBox CbxOverwriteProgramClassWebApi;
        private PictureBox pictureBox63;
        private CheckBox CbxOverwriteAppSettingsJsonWebApi;
        private PictureBox pictureBox62;
        private PictureBox pictureBox66;
        private GroupBox groupBox9;
        private PictureBox pictureBox68;
        private RadioButton RbtnUseAdHocSql;
        private GroupBox GbxOverwriteWebApiFiles;
        private PictureBox pictureBox30;
        private CheckBox CbxOverwriteAppConfig;
        private PictureBox pictureBox37;
        private CheckBox CbxOverwriteProjectJson;
        private CheckBox CbxOverwriteSiteCss;
        private CheckBox CbxOverwriteFunctionsFile;
        private CheckBox CbxOverwriteStartUpClass;
        
        /// <summary>
        /// InitializeComponent has to run first, because every later handler reads or writes these
        /// controls.
        /// </summary>
        public Default()
        {
            InitializeComponent();
        }

        private void Default_Load(object sender, System.EventArgs e)
        {
            // All load-time setup lives in LoadThisForm, so this handler only delegates to it.
            LoadThisForm();
        }

        /// <summary>
        /// The order matters. Edition limits come first, then the language lock, title and icon,
        /// then saved settings. The index checks come last, so they only fill in a selection that
        /// is still missing after settings are restored.
        /// </summary>
        private void LoadThisForm()
        {
            if (MySettings.AppVersion == ApplicationVersion.Express)
            {
                SetExpressSettings();
            }
            else
            {
                // In a non-Express edition, an app files directory that still points at an Express
                // install is switched to the Pro Plus folder. It is changed in both the saved
                // setting and the text box so they agree.
                if (TxtAppFilesDirectory.Text.Contains(@"Express\AppFiles") || Properties.Settings.Default.ApplicationDirectory.Contains(@"Express\AppFiles"))
                {
                    Properties.Settings.Default.ApplicationDirectory = @"C:\Program Files (x86)\Junnark.Com\AspCoreGen 1.0 Professional Plus\AppFiles\";
                    TxtAppFilesDirectory.Text = @"C:\Program Files (x86)\Junnark.Com\AspCoreGen 1.0 Professional Plus\AppFiles\";
                }
            }

            //No VB.Net should be work done at this time for the first sale.
            NoVbDotNetOnFirstSale();

            Icon = MySettings.AppIcon;
            Text = MySettings.AppTitle;
            GetSavedApplicationSettings();

            // SelectedIndex -1 means nothing is selected; the first language becomes the default.
            if (CbxLanguage.SelectedIndex == -1)
            {
                CbxLanguage.SelectedIndex = 0;
            }

            if (CbxJQueryUITheme.SelectedIndex == -1)
            {
                // Falls back to the theme at position 13. The list must hold at least 14 items, or
                // the setter throws ArgumentOutOfRangeException.
                CbxJQueryUITheme.SelectedIndex = 13;
            }

            if (CbxGenerateCodeExamples.Enabled == false)
            {
                // The code examples checkbox is always left enabled after loading, whatever state
                // the saved settings or edition code left it in.
                CbxGenerateCodeExamples.Enabled = true;
            }

            // Pressing Enter anywhere on the form fires the Generate button.
            AcceptButton = BtnGenerateCode;
        }

        /// <summary>
        /// Pins the first language and disables the combo so the user cannot pick another one.
        /// </summary>
        private void NoVbDotNetOnFirstSale()
        {
            CbxLanguage.SelectedIndex = 0;
            CbxLanguage.Enabled = false;
        }

        /// <summary>
        /// Express edition limits: LINQ to Entities is forced, update checks are turned off, and
        /// the Pro+ group boxes are relabelled and disabled. Every view except Unbound is unchecked
        /// and its name cleared, and the app files directory is moved off a Professional Plus path.
        /// </summary>
        private void SetExpressSettings()
        {
            RbtnUseLinqToEntities.Checked = true;

            // Sets the saved GenerateSqlIndex to 1 before GetSavedApplicationSettings runs later
            // in LoadThisForm.
            Properties.Settings.Default.GenerateSqlIndex = 1;

            //Check for Updates Button 
            BtnCheckForUpdates.Enabled = false;

            //Validation Scripts PartialView
            CbxOverwriteValidationScriptsPartialView.Checked = false;

            //Generate SQL
            GbxGenerateSql.Text = @"Generate SQL (Pro+ Only)";
            // Disabling a GroupBox also disables every control inside it, so its radio buttons and
            // checkboxes can no longer be changed.
            GbxGenerateSql.Enabled = false;
            //Option buttons
            RbtnGenerateFromAllViews.Enabled = false;
            RbtnGenerateFromSelectedViews.Enabled = false;

            GbxThemes.Text = @"Themes (Pro+ Only)";
            GbxThemes.Enabled = false;

            GbxWebFormsToGenerate.Text = @"        Views to Generate (Pro+ Only)";
            GbxWebFormsToGenerate.Enabled = false;

            GbxOverwriteFiles.Text = @"Overwrite Web Application Files (Pro+ Only)";
            GbxOverwriteFiles.Enabled = false;

            //Business Data Layer Files (Overwrite)
            GbxOverwriteBusinessDataLayerFiles.Text = @"Overwrite Business/Data Layer Files (Pro+ Only)";
            GbxOverwriteBusinessDataLayerFiles.Enabled = false;

            //Web API Files (Overwrite)
            GbxOverwriteWebApiFiles.Text = @"Overwrite Web API Files (Pro+ Only)";
            GbxOverwriteWebApiFiles.Enabled = false;

            // The checkbox and the saved setting are both cleared, so Web API stays off even after
            // settings are saved and reloaded.
            CbxUseWebApi.Checked = false;
            Properties.Settings.Default.IsUseWebApi = false;
            GbxWebApi.Text = @"Web API (Pro+ Only)";
            GbxWebApi.Enabled = false;

            //Views
            CbxListCrudRedirect.Checked = false;
            CbxAddNewRecord.Checked = false;
            CbxUpdateRecord.Checked = false;
            CbxRecordDetails.Checked = false;
            CbxListReadOnly.Checked = false;
            CbxListCrud.Checked = false;
            CbxListGroupedBy.Checked = false;
            CbxListTotals.Checked = false;
            CbxListTotalsGroupedBy.Checked = false;
            CbxListSearch.Checked = false;
            CbxListScrollLoad.Checked = false;
            CbxListInline.Checked = false;
            CbxListForeach.Checked = false;
            CbxListMasterDetailGrid.Checked = false;
            CbxListMasterDetailSubGrid.Checked = false;

            // Unbound is the only view left checked. Its name is restored from the saved setting
            // because all other view names are blanked above.
            CbxUnbound.Checked = true;
            TxtListCrudRedirect.Text = string.Empty;
            TxtAdd.Text = string.Empty;
            TxtUpdate.Text = string.Empty;
            TxtDetails.Text = string.Empty;
            TxtListReadOnly.Text = string.Empty;
            TxtListCrud.Text = string.Empty;
            TxtListGroupedBy.Text = string.Empty;
            TxtListTotals.Text = string.Empty;
            TxtListTotalsGroupedBy.Text = string.Empty;
            TxtListSearch.Text = string.Empty;
            TxtListScrollLoad.Text = string.Empty;
            TxtListInline.Text = string.Empty;
            TxtListForeach.Text = string.Empty;
            TxtListMasterDetailGrid.Text = string.Empty;
            TxtListMasterDetailSubGrid.Text = string.Empty;

            TxtUnbound.Text = Properties.Settings.Default.NameForCheckedViewUnbound;

            // Mirror of the check in LoadThisForm. An app files directory that points at a
            // Professional Plus install is switched to the Express folder in both the saved
            // setting and the text box.
            if (   TxtAppFilesDirectory.Text.Contains("Professional Plus")
                || Properties.Settings.Default.ApplicationDirectory.Contains("Professional Plus"))
            {
                Properties.Settings.Default.ApplicationDirectory = @"C:\Program Files (x86)\Junnark.Com\AspCoreGen 1.0 Express\AppFiles\";
                TxtAppFilesDirectory.Text = @"C:\Program Files (x86)\Junnark.Com\AspCoreGen 1.0 Express\AppFiles\";
            }
        }

        private void Default_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Settings are saved on every close path, including the title bar button, before the
            // form goes away.
            RememberSettings();
        }

        private void Default_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Ends the application message loop once this window has closed, so the process exits.
            Application.Exit();
        }

        /// <summary>
        /// Builds the about text from the app settings. The Pro Plus edition adds the data access
        /// options and the Web API project to the list of projects it describes.
        /// </summary>
        private void BtnAbout_Click(object sender, System.EventArgs e)
        {
            var aspectNetCore = string.Empty;
            string projects = @"and a Class Library Project";

            if (MySettings.AppVersion == ApplicationVersion.ProfessionalPlus)
            {
                aspectNetCore = @"  The Pro Plus Edition also generates Linq-to-Entities (EF Core), or Stored Procs, or Ad-Hoc SQL scripts.";
                projects = @"a Class Library Project, and an optional ASP.NET Core Web API Project";
            }

            MessageBox.Show(@"Product: " + MySettings.AppTitle + "\r\n\r\nDeveloped by: Vellato.Com\r\n\r\nVersion: " + MySettings.AppVersionNumber + ", " + MySettings.AppVersion + " \r\n\r\nContact Email: support@vellato.com\r\n\r\n" + MySettings.AppTitle + @" automatically generates an ASP.NET Core Web Project, "  + projects + " based on the tables in your MS SQL Server database.\r\n\r\n" + MySettings.AppTitle + @" generates a 3-tier, layered web application code structure in C# compatible with the .NET Core 1.1.  It generates front end code, middle tier and data tier classes." + aspectNetCore, MySettings.AppTitle);
        }

        private void BtnClose_Click(object sender, System.EventArgs e)
        {
            // Exits the application directly. Application.Exit raises FormClosing for this form,
            // so RememberSettings still runs.
            Application.Exit();
        }

        /// <summary>
        /// Generate flow: snapshot controls, validate, test the connection, resolve flags and
        /// paths, save settings, lock the UI and start the worker. Any failing check returns before
        /// anything is written or disabled.
        /// </summary>
        private void BtnGenerateCode_Click(object sender, System.EventArgs e)
        {
            // Must run before the blank field check, because it fills the view flags and
            // _viewNameList that later steps read.
            AssignVariablesBeforeChecking4BlankFields();

            _appFilesDirectory = TxtAppFilesDirectory.Text;

            if (IsRequiredFieldsBlank())
            {
                ShowRequiredFieldError();
                return;
            }

            // CanConnectToDatabase reports its own failure, so this only stops the flow.
            if (CanConnectToDatabase() == false)
            {
                return;
            }

            // Relies on a theme being selected, which LoadThisForm sets up. The name is lowercased
            // before being stored for the generated code.
            _selectedJQueryUITheme = CbxJQueryUITheme.SelectedItem.ToString().ToLower();

            _isNoTableOrViewsFound = false;

            // Express ignores the disabled overwrite checkboxes and overwrites every file. This
            // replaces the checkbox values already copied by
            // AssignVariablesBeforeChecking4BlankFields, and it also forces Web API off.
            if (MySettings.AppVersion == ApplicationVersion.Express)
            {
                _isOverwriteLaunchSettingsJson = true;
                _isOverwriteSiteCss = true;
                _isOverwriteFunctionsFile = true;
                _isOverwriteLayoutView = true;
                _isOverwriteValidationScriptsPartialView = true;
                _isOverwriteViewImportsView = true;
                _isOverwriteViewStartPage = true;
                _isOverwriteAppSettingsJson = true;
                _isOverwriteBowerJson = true;
                _isOverwriteBundleConfigJson = true;
                _isOverwriteProgramClass = true;
                _isOverwriteStartUpClassFile = true;
                _isOverwriteProjectJson = true;
                _isOverwriteAppConfig = true;
                _isOverwriteAssemblyInfo = true;
                _isOverwriteAppSettingsClass = true;

                _isOverwriteLaunchSettingsJsonWebApi = true;
                _isOverwriteAppSettingsJsonWebApi = true;
                _isOverwriteProgramClassWebApi = true;
                _isOverwriteStartUpClassFileWebApi = true;
                _isOverwriteProjectJsonWebApi = true;
                _isOverwriteAppConfigWebApi = true;

                CbxUseWebApi.Checked = false;
            }
            else
            {
                // Other editions take the overwrite flags from the checkboxes again, after the
                // connection check has passed.
                AssignAppSettingsPrivateVariablesToCheckedBoxControlValues();
            }

            //Save to _generateFrom
            if (RbtnGenerateFromAllTables.Checked || RbtnGenerateFromSelectedTables.Checked)
            {
                _generateFrom = DatabaseObjectToGenerateFrom.Tables;
            }
            else
            {
                _generateFrom = DatabaseObjectToGenerateFrom.Views;
            }

            // SetPath must come before DeleteErrorLog because it sets _rootDirectory. Settings are
            // saved before generation so the choices survive a crash or cancel.
            SetPath();
            RememberSettings();
            
            //GENERATE FILES --------------------------
            try
            {
                // Runs against the output root that SetPath has just built from the directory and
                // app name.
                Functions.DeleteErrorLog(_rootDirectory);

                // While the worker runs, the tabs and Generate button are disabled and only Cancel
                // is enabled. Hiding the ControlBox removes the title bar buttons so the form
                // cannot be closed mid-run.
                TabControl1.Enabled = false;
                BtnGenerateCode.Enabled = false;
                BtnCancel.Enabled = true;
                ControlBox = false;
                BtnClose.Enabled = false;

                RunGenerateCodeWorker();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MySettings.AppTitle);
            }
        }

        /// <summary>
        /// Builds two paths: the output root is the chosen directory plus the app name, and the web
        /// app root is a folder of the same name inside it, ending in a backslash. For example,
        /// "C:\Code\" and "Shop" give "C:\Code\Shop" and "C:\Code\Shop\Shop\".
        /// </summary>
        private void SetPath()
        {
            _rootDirectory = TxtDirectory.Text.Trim();
            // Drops one trailing backslash so joining with "\\" does not double it. An empty
            // directory would make Substring throw ArgumentOutOfRangeException, so the text must
            // be non-blank by now.
            if (_rootDirectory.Substring(_rootDirectory.Length - 1, 1) == "\\")
            {
                _rootDirectory = _rootDirectory.Substring(0, _rootDirectory.Length - 1);
            }

            _rootDirectory = _rootDirectory + "\\" + TxtWebAppName.Text;

            //the root of aspnet app contains a sub-folder same as the app name.
            _webAppRootDirectory = _rootDirectory + "\\" + TxtWebAppName.Text.Trim() + "\\";
        }
        
        /// <summary>
        /// Copies the app settings and view checkboxes into fields, then collects the trimmed names
        /// of checked views into a new _viewNameList and resets _isViewNameUnique to true. For
        /// example, List CRUD checked with " Orders " and Add checked with a blank name give a list
        /// holding only "Orders".
        /// </summary>
        private void AssignVariablesBeforeChecking4BlankFields()
        {
            // Copies the overwrite checkboxes; BtnGenerateCode_Click later overrides these values
            // in Express.
            AssignAppSettingsPrivateVariablesToCheckedBoxControlValues();

            _isCheckedViewListCrudRedirect = CbxListCrudRedirect.Checked;
            _isCheckedViewAddRecord = CbxAddNewRecord.Checked;
            _isCheckedViewUpdateRecord = CbxUpdateRecord.Checked;
            _isCheckedViewRecordDetails = CbxRecordDetails.Checked;
            _isCheckedViewListReadOnly = CbxListReadOnly.Checked;
            _isCheckedViewListCrud = CbxListCrud.Checked;
            _isCheckedViewListGroupedBy = CbxListGroupedBy.Checked;
            _isCheckedViewListTotals = CbxListTotals.Checked;
            _isCheckedViewListTotalsGroupedBy = CbxListTotalsGroupedBy.Checked;
            _isCheckedViewListSearch = CbxListSearch.Checked;
            _isCheckedViewListScrollLoad = CbxListScrollLoad.Checked;
            _isCheckedViewListInline = CbxListInline.Checked;
            _isCheckedViewListForeach = CbxListForeach.Checked;
            _isCheckedViewListMasterDetailGrid = CbxListMasterDetailGrid.Checked;
            _isCheckedViewListMasterDetailSubGrid = CbxListMasterDetailSubGrid.Checked;
            _isCheckedViewUnbound = CbxUnbound.Checked;

            // A new list and a reset flag on each call keep names from an earlier click out of
            // this run.
            _viewNameList = new List<string>();
            _isViewNameUnique = true;

            // Every block below follows the same rule. A view is added only when its checkbox is
            // checked and its trimmed name is non-blank, and the list keeps the order of these
            // checks. Duplicate names are added as they are.
            if (_isCheckedViewListCrudRedirect && !string.IsNullOrEmpty(TxtListCrudRedirect.Text.Trim()))
            {
                _viewNameList.Add(TxtListCrudRedirect.Text.Trim());
            }

            if (_isCheckedViewAddRecord && !string.IsNullOrEmpty(TxtAdd.Text.Trim()))
            {
                _viewNameList.Add(TxtAdd.Text.Trim());
            }

            if (_isCheckedViewUpdateRecord && !string.IsNullOrEmpty(TxtUpdate.Text.Trim()))
            {
                _viewNameList.Add(TxtUpdate.Text.Trim());
            }

            if (_isCheckedViewRecordDetails && !string.IsNullOrEmpty(TxtDetails.Text.Trim()))
            {
                _viewNameList.Add(TxtDetails.Text.Trim());
            }

            if (_isCheckedViewListReadOnly && !string.IsNullOrEmpty(TxtListReadOnly.Text.Trim()))
            {
                _viewNameList.Add(TxtListReadOnly.Text.Trim());
            }

            if (_isCheckedViewListCrud && !string.IsNullOrEmpty(TxtListCrud.Text.Trim()))
            {
                _viewNameList.Add(TxtListCrud.Text.Trim());
            }

            if (_isCheckedViewListGroupedBy && !string.IsNullOrEmpty(TxtListGroupedBy.Text.Trim()))
            {
                _viewNameList.Add(TxtListGroupedBy.Text.Trim());
            }

            if (_isCheckedViewListTotals && !string.IsNullOrEmpty(TxtListTotals.Text.Trim()))
            {
                _viewNameList.Add(TxtListTotals.Text.Trim());
            }

            if (_isCheckedViewListTotalsGroupedBy && !string.IsNullOrEmpty(TxtListTotalsGroupedBy.Text.Trim()))
            {
                _viewNameList.Add(TxtListTotalsGroupedBy.Text.Trim());
            }

            if (_isCheckedViewListSearch && !string.IsNullOrEmpty(TxtListSearch.Text.Trim()))
            {
                _viewNameList.Add(TxtListSearch.Text.Trim());
            }

            if (_isCheckedViewListScrollLoad && !string.IsNullOrEmpty(TxtListScrollLoad.Text.Trim()))
            {
                _viewNameList.Add(TxtListScrollLoad.Text.Trim());
            }

            if (_isCheckedViewListInline && !string.IsNullOrEmpty(TxtListInline.Text.Trim()))
            {
                _viewNameList.Add(TxtListInline.Text.Trim());
            }

            if (_isCheckedViewListForeach && !string.IsNullOrEmpty(TxtListForeach.Text.Trim()))
            {
                _viewNameList.Add(TxtListForeach.Text.Trim());
            }

            if (_isCheckedViewListMasterDetailGrid && !string.IsNullOrEmpty(TxtListMasterDetailGrid.Text.Trim()))
            {
                _viewNameList.Add(TxtListMasterDetailGrid.Text.Trim());
            }

            if (_isCheckedViewListMasterDetailSubGrid && !string.IsNullOrEmpty(TxtListMasterDetailSubGrid.Text.Trim()))
            {
                _viewNameList.Add(TxtListMasterDetailSubGrid.Text.Trim());
            }

            // Unbound is checked last, so its name is always the final entry when present.
            if (_isCheckedViewUnbound && !string.IsNullOrEmpty(TxtUnbound.Text.Trim()))
            {
                _viewNameList.Add(TxtUnbound.Text.Trim());
            }

        }

    }
}
