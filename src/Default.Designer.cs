namespace AspxFormsGen5
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    public partial class Default : Form
    {
        /// <summary>
        /// Instantiate all UI objects and create events
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Default));
            TxtListMasterDetailGrid = new TextBox();
            CbxListMasterDetailSubGrid = new CheckBox();
            CbxListMasterDetailGrid = new CheckBox();
            pictureBox54 = new PictureBox();
            pictureBox49 = new PictureBox();
            CbxListForeach = new CheckBox();
            pictureBox34 = new PictureBox();
            CbxListScrollLoad = new CheckBox();
            pictureBox51 = new PictureBox();
            CbxListInline = new CheckBox();
            pictureBox50 = new PictureBox();
            pictureBox39 = new PictureBox();
            pictureBox21 = new PictureBox();
            TxtListMasterDetailSubGrid = new TextBox();
            GbxWebFormsToGenerate = new System.Windows.Forms.GroupBox();
            pictureBox11 = new PictureBox();
            pictureBox10 = new PictureBox();
            pictureBox17 = new PictureBox();
            pictureBox24 = new PictureBox();
            pictureBox27 = new PictureBox();
            CbxListSearch = new CheckBox();
            CbxListTotalsGroupedBy = new CheckBox();
            pictureBox20 = new PictureBox();
            CbxUnbound = new CheckBox();
            pictureBox29 = new PictureBox();
            CbxRecordDetails = new CheckBox();
            CbxUpdateRecord = new CheckBox();
            pictureBox16 = new PictureBox();
            CbxListTotals = new CheckBox();
            CbxListCrud = new CheckBox();
            pictureBox26 = new PictureBox();
            pictureBox22 = new PictureBox();
            CbxListGroupedBy = new CheckBox();
            CbxAddNewRecord = new CheckBox();
            CbxListReadOnly = new CheckBox();
            CbxListCrudRedirect = new CheckBox();
            label10 = new Label();
            TxtListForeach = new TextBox();
            CbxJQueryUITheme = new ComboBox();
            GbxThemes = new GroupBox();
            pictureBox19 = new PictureBox();
            BtnAbout = new Button();
            TxtListScrollLoad = new TextBox();
            TxtListInline = new TextBox();
            label6 = new Label();
            TxtWebAppName = new TextBox();
            RbtnGenerateFromSelectedViews = new RadioButton();
            RbtnGenerateFromSelectedTables = new RadioButton();
            RbtnGenerateFromAllViews = new RadioButton();
            groupBox2 = new GroupBox();
            pictureBox55 = new PictureBox();
            pictureBox15 = new PictureBox();
            TxtAPINameDirectory = new TextBox();
            label8 = new Label();
            pictureBox13 = new PictureBox();
            LblLanguage = new Label();
            CbxLanguage = new ComboBox();
            label5 = new Label();
            TxtAPIName = new TextBox();
            TabControl1 = new TabControl();
            TabSelectedTables = new TabPage();
            pictureBox46 = new PictureBox();
            BtnClearSelectedTables = new Button();
            BtnLoadTables = new Button();
            ClbxTables = new CheckedListBox();
            TabSelectedViews = new TabPage();
            pictureBox47 = new PictureBox();
            BtnClearSelectedViews = new Button();
            BtnLoadViews = new Button();
            ClbxViews = new CheckedListBox();
            TabDatabase = new TabPage();
            GbxGenerateSql = new GroupBox();
            groupBox9 = new GroupBox();
            RbtnUseLinqToEntities = new RadioButton();
            pictureBox2 = new PictureBox();
            GbxGeneratedSqlScript = new GroupBox();
            pictureBox56 = new PictureBox();
            pictureBox57 = new PictureBox();
            RbtnSqlScriptAutomatic = new RadioButton();
            RbtnSqlScript2008 = new RadioButton();
            GbxStoredProcedure = new GroupBox();
            pictureBox5 = new PictureBox();
            pictureBox4 = new PictureBox();
            pictureBox3 = new PictureBox();
            RbtnNoPrefixOrSuffix = new RadioButton();
            RbtnSpSuffix = new RadioButton();
            RbtnSpPrefix = new RadioButton();
            TxtSpSuffix = new TextBox();
            TxtSpPrefix = new TextBox();
            GboxStoredProcOrLinq = new GroupBox();
            pictureBox68 = new PictureBox();
            RbtnUseAdHocSql = new System.Windows.Forms.RadioButton();
            pictureBox1 = new PictureBox();
            RbtnUseStoredProc = new System.Windows.Forms.RadioButton();
            groupBox1 = new GroupBox();
            pictureBox42 = new PictureBox();
            PicbUserName = new System.Windows.Forms.PictureBox();
            PicbPassword = new System.Windows.Forms.PictureBox();
            PicbShowPassword = new System.Windows.Forms.PictureBox();
            PicbDatabaseName = new System.Windows.Forms.PictureBox();
            CbxRememberPassword = new CheckBox();
            label1 = new Label();
            TxtServer = new TextBox();
            TxtDatabase = new TextBox();
            TxtUserName = new TextBox();
            TxtPassword = new TextBox();
            label4 = new Label();
            label2 = new Label();
            label3 = new Label();
            TabGeneratedCode = new TabPage();
            GbxWebApi = new System.Windows.Forms.GroupBox();
            pictureBox58 = new System.Windows.Forms.PictureBox();
            pictureBox59 = new System.Windows.Forms.PictureBox();
            TxtWebAPINameDirectory = new System.Windows.Forms.TextBox();
            label9 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            TxtWebAPIName = new System.Windows.Forms.TextBox();
            CbxUseWebApi = new System.Windows.Forms.CheckBox();
            pictureBox48 = new System.Windows.Forms.PictureBox();
            groupBox4 = new System.Windows.Forms.GroupBox();
            pictureBox61 = new System.Windows.Forms.PictureBox();
            CbxGenerateCodeExamples = new System.Windows.Forms.CheckBox();
            label13 = new System.Windows.Forms.Label();
            TxtDevServerPort = new System.Windows.Forms.TextBox();
            pictureBox60 = new System.Windows.Forms.PictureBox();
            pictureBox41 = new PictureBox();
            pictureBox14 = new PictureBox();
            TxtDirectory = new TextBox();
            BtnBrowseCodeDirectory = new Button();
            label12 = new Label();
            groupBox3 = new GroupBox();
            pictureBox9 = new PictureBox();
            pictureBox6 = new PictureBox();
            pictureBox7 = new PictureBox();
            pictureBox8 = new PictureBox();
            RbtnGenerateFromAllTables = new RadioButton();
            TabUISettings = new TabPage();
            GbxViewNames = new GroupBox();
            TxtListTotals = new TextBox();
            TxtListTotalsGroupedBy = new TextBox();
            TxtUnbound = new TextBox();
            TxtListSearch = new TextBox();
            TxtListCrudRedirect = new TextBox();
            TxtAdd = new TextBox();
            TxtUpdate = new TextBox();
            TxtDetails = new TextBox();
            TxtListReadOnly = new TextBox();
            TxtListCrud = new TextBox();
            TxtListGroupedBy = new TextBox();
            TabAppSettings = new TabPage();
            pictureBox66 = new PictureBox();
            GbxOverwriteWebApiFiles = new GroupBox();
            pictureBox65 = new PictureBox();
            CbxOverwriteAppConfigWebApi = new CheckBox();
            pictureBox64 = new PictureBox();
            CbxOverwriteStartUpClassWebApi = new CheckBox();
            CbxOverwriteProgramClassWebApi = new CheckBox();
            pictureBox63 = new PictureBox();
            CbxOverwriteAppSettingsJsonWebApi = new CheckBox();
            pictureBox62 = new PictureBox();
            pictureBox25 = new PictureBox();
            CbxOverwriteLaunchSettingsJsonWebApi = new CheckBox();
            pictureBox33 = new PictureBox();
            CbxOverwriteProjectJsonWebApi = new CheckBox();
            GbxOverwriteBusinessDataLayerFiles = new GroupBox();
            CbxOverwriteAssemblyInfo = new CheckBox();
            pictureBox40 = new PictureBox();
            CbxOverwriteAppSettingsClass = new CheckBox();
            pictureBox36 = new PictureBox();
            BtnCheckForUpdates = new Button();
            CbxAutomaticallyOpenTab = new CheckBox();
            GbxOverwriteFiles = new GroupBox();
            CbxOverwriteStartUpClass = new CheckBox();
            CbxOverwriteFunctionsFile = new CheckBox();
            CbxOverwriteSiteCss = new CheckBox();
            pictureBox37 = new PictureBox();
            CbxOverwriteProjectJson = new CheckBox();
            pictureBox30 = new PictureBox();
            CbxOverwriteAppConfig = new CheckBox();
            pictureBox53 = new PictureBox();
            pictureBox35 = new PictureBox();
            CbxOverwriteViewStartPage = new CheckBox();
            pictureBox23 = new PictureBox();
            pictureBox18 = new PictureBox();
            CbxOverwriteProgramClass = new CheckBox();
            CbxOverwriteLayoutPage = new CheckBox();
            pictureBox52 = new PictureBox();
            pictureBox12 = new PictureBox();
            CbxOverwriteAppSettingsJson = new CheckBox();
            pictureBox31 = new PictureBox();
            pictureBox45 = new PictureBox();
            pictureBox43 = new PictureBox();
            pictureBox32 = new PictureBox();
            CbxOverwriteLaunchSettingsJson = new CheckBox();
            pictureBox44 = new PictureBox();
            pictureBox28 = new PictureBox();
            CbxOverwriteViewImportsView = new CheckBox();
            CbxOverwriteBowerJson = new CheckBox();
            CbxOverwriteBundleConfigJson = new CheckBox();
            CbxOverwriteValidationScriptsPartialView = new CheckBox();
            BtnRestoreAllSettings = new Button();
            TxtAppFilesDirectory = new TextBox();
            BtnBrowseAppDirectory = new Button();
            label7 = new Label();
            pictureBox38 = new PictureBox();
            BtnCancel = new Button();
            progressBar = new ProgressBar();
            toolTip1 = new ToolTip(this.components);
            LblProgress = new Label();
            BackgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            BtnGenerateCode = new Button();
            BtnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox54)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox49)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox51)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox50)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox39)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox21)).BeginInit();
            this.GbxWebFormsToGenerate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox22)).BeginInit();
            this.GbxThemes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox19)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox55)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).BeginInit();
            this.TabControl1.SuspendLayout();
            this.TabSelectedTables.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox46)).BeginInit();
            this.TabSelectedViews.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox47)).BeginInit();
            this.TabDatabase.SuspendLayout();
            this.GbxGenerateSql.SuspendLayout();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.GbxGeneratedSqlScript.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox56)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox57)).BeginInit();
            this.GbxStoredProcedure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.GboxStoredProcOrLinq.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox68)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox42)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.PicbUserName).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.PicbPassword).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.PicbShowPassword).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.PicbDatabaseName).BeginInit();
            this.TabGeneratedCode.SuspendLayout();
            this.GbxWebApi.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox58)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox59)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox48)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox61)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox60)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox41)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            this.TabUISettings.SuspendLayout();
            this.GbxViewNames.SuspendLayout();
            this.TabAppSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox66)).BeginInit();
            this.GbxOverwriteWebApiFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox65)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox64)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox63)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox62)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox33)).BeginInit();
            this.GbxOverwriteBusinessDataLayerFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox40)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox36)).BeginInit();
            this.GbxOverwriteFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox37)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox53)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox35)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox52)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox45)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox43)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox44)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox38)).BeginInit();
            this.SuspendLayout();
            // 
            // TxtListMasterDetailGrid
            //
            TxtListMasterDetailGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            TxtListMasterDetailGrid.Location = new System.Drawing.Point(9, 331);
            TxtListMasterDetailGrid.Name = "TxtListMasterDetailGrid";
            TxtListMasterDetailGrid.Size = new System.Drawing.Size(172, 20);
            TxtListMasterDetailGrid.TabIndex = 80;
            TxtListMasterDetailGrid.Text = "ListMasterDetailGridBy";
            // 
            // CbxListMasterDetailSubGrid
            //
            CbxListMasterDetailSubGrid.AutoSize = true;
            CbxListMasterDetailSubGrid.Checked = true;
            CbxListMasterDetailSubGrid.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxListMasterDetailSubGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxListMasterDetailSubGrid.Location = new System.Drawing.Point(40, 355);
            CbxListMasterDetailSubGrid.Name = "CbxListMasterDetailSubGrid";
            CbxListMasterDetailSubGrid.Size = new System.Drawing.Size(179, 17);
            CbxListMasterDetailSubGrid.TabIndex = 91;
            CbxListMasterDetailSubGrid.Text = "List with Master Detail (Sub Grid)";
            CbxListMasterDetailSubGrid.UseVisualStyleBackColor = true;
            CbxListMasterDetailSubGrid.CheckedChanged += new System.EventHandler(CbxListMasterDetailSubGrid_CheckedChanged);
            // 
            // CbxListMasterDetailGrid
            //
            CbxListMasterDetailGrid.AutoSize = true;
            CbxListMasterDetailGrid.Checked = true;
            CbxListMasterDetailGrid.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxListMasterDetailGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxListMasterDetailGrid.Location = new System.Drawing.Point(40, 332);
            CbxListMasterDetailGrid.Name = "CbxListMasterDetailGrid";
            CbxListMasterDetailGrid.Size = new System.Drawing.Size(157, 17);
            CbxListMasterDetailGrid.TabIndex = 90;
            CbxListMasterDetailGrid.Text = "List with Master Detail (Grid)";
            CbxListMasterDetailGrid.UseVisualStyleBackColor = true;
            CbxListMasterDetailGrid.CheckedChanged += new System.EventHandler(CbxListMasterDetailGrid_CheckedChanged);
            // 
            // pictureBox54
            //
            pictureBox54.ErrorImage = null;
            pictureBox54.Image = (System.Drawing.Image)resources.GetObject("pictureBox54.Image");
            pictureBox54.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox54.InitialImage = null;
            pictureBox54.Location = new System.Drawing.Point(12, 355);
            pictureBox54.Name = "pictureBox54";
            pictureBox54.Size = new System.Drawing.Size(18, 18);
            pictureBox54.TabIndex = 89;
            pictureBox54.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox54, "Two views, one as a Sub Grid (detail ) of the Main Grid (master) with Master-Detail relationship.  No CRUD.");
            // 
            // pictureBox49
            //
            pictureBox49.ErrorImage = null;
            pictureBox49.Image = (System.Drawing.Image)resources.GetObject("pictureBox49.Image");
            pictureBox49.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox49.InitialImage = null;
            pictureBox49.Location = new System.Drawing.Point(12, 332);
            pictureBox49.Name = "pictureBox49";
            pictureBox49.Size = new System.Drawing.Size(18, 18);
            pictureBox49.TabIndex = 88;
            pictureBox49.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox49, "Two views on top of each that has a list of items with Master-Detail relationship.  No CRUD.");
            // 
            // CbxListForeach
            //
            CbxListForeach.AutoSize = true;
            CbxListForeach.Checked = true;
            CbxListForeach.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxListForeach.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxListForeach.Location = new System.Drawing.Point(40, 308);
            CbxListForeach.Name = "CbxListForeach";
            CbxListForeach.Size = new System.Drawing.Size(144, 17);
            CbxListForeach.TabIndex = 87;
            CbxListForeach.Text = "List with Manual Foreach";
            CbxListForeach.UseVisualStyleBackColor = true;
            CbxListForeach.CheckedChanged += new System.EventHandler(CbxListForeach_CheckedChanged);
            // 
            // pictureBox34
            //
            pictureBox34.ErrorImage = null;
            pictureBox34.Image = (System.Drawing.Image)resources.GetObject("pictureBox34.Image");
            pictureBox34.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox34.InitialImage = null;
            pictureBox34.Location = new System.Drawing.Point(12, 308);
            pictureBox34.Name = "pictureBox34";
            pictureBox34.Size = new System.Drawing.Size(18, 18);
            pictureBox34.TabIndex = 86;
            pictureBox34.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox34, "Views that has a list of items.  Rather than using the JQGrid plugin, code manually fills the list using a Foreach Loop.  No CRUD functionality.");
            // 
            // CbxListScrollLoad
            //
            CbxListScrollLoad.AutoSize = true;
            CbxListScrollLoad.Checked = true;
            CbxListScrollLoad.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxListScrollLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxListScrollLoad.Location = new System.Drawing.Point(40, 260);
            CbxListScrollLoad.Name = "CbxListScrollLoad";
            CbxListScrollLoad.Size = new System.Drawing.Size(124, 17);
            CbxListScrollLoad.TabIndex = 85;
            CbxListScrollLoad.Text = "List Scroll-Load Data";
            CbxListScrollLoad.UseVisualStyleBackColor = true;
            CbxListScrollLoad.CheckedChanged += new System.EventHandler(CbxListScrollLoad_CheckedChanged);
            // 
            // pictureBox51
            //
            pictureBox51.ErrorImage = null;
            pictureBox51.Image = (System.Drawing.Image)resources.GetObject("pictureBox51.Image");
            pictureBox51.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox51.InitialImage = null;
            pictureBox51.Location = new System.Drawing.Point(12, 260);
            pictureBox51.Name = "pictureBox51";
            pictureBox51.Size = new System.Drawing.Size(18, 18);
            pictureBox51.TabIndex = 84;
            pictureBox51.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox51, "Views that dynamically loads list items as you scroll on the list.  No CRUD functionality. ");
            // 
            // CbxListInline
            //
            CbxListInline.AutoSize = true;
            CbxListInline.Checked = true;
            CbxListInline.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxListInline.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxListInline.Location = new System.Drawing.Point(40, 285);
            CbxListInline.Name = "CbxListInline";
            CbxListInline.Size = new System.Drawing.Size(144, 17);
            CbxListInline.TabIndex = 83;
            CbxListInline.Text = "List with Inline Add && Edit";
            CbxListInline.UseVisualStyleBackColor = true;
            CbxListInline.CheckedChanged += new System.EventHandler(CbxListInline_CheckedChanged);
            // 
            // pictureBox50
            //
            pictureBox50.ErrorImage = null;
            pictureBox50.Image = (System.Drawing.Image)resources.GetObject("pictureBox50.Image");
            pictureBox50.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox50.InitialImage = null;
            pictureBox50.Location = new System.Drawing.Point(12, 285);
            pictureBox50.Name = "pictureBox50";
            pictureBox50.Size = new System.Drawing.Size(18, 18);
            pictureBox50.TabIndex = 82;
            pictureBox50.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox50, "Views that has a list of items with CRUD functionality.  Adding and updating records are done Inline.");
            // 
            // pictureBox39
            //
            pictureBox39.ErrorImage = null;
            pictureBox39.Image = (System.Drawing.Image)resources.GetObject("pictureBox39.Image");
            pictureBox39.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox39.InitialImage = null;
            pictureBox39.Location = new System.Drawing.Point(12, 377);
            pictureBox39.Name = "pictureBox39";
            pictureBox39.Size = new System.Drawing.Size(18, 18);
            pictureBox39.TabIndex = 81;
            pictureBox39.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox39, "Plain MVC views that are not bound to the database.  Can be used for adding or updating records, just enter your own logic.");
            // 
            // pictureBox21
            //
            pictureBox21.ErrorImage = null;
            pictureBox21.Image = (System.Drawing.Image)resources.GetObject("pictureBox21.Image");
            pictureBox21.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox21.InitialImage = null;
            pictureBox21.Location = new System.Drawing.Point(12, 236);
            pictureBox21.Name = "pictureBox21";
            pictureBox21.Size = new System.Drawing.Size(18, 18);
            pictureBox21.TabIndex = 80;
            pictureBox21.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox21, "Views that has a list of items with search functionality on the column headers.");
            // 
            // TxtListMasterDetailSubGrid
            //
            TxtListMasterDetailSubGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            TxtListMasterDetailSubGrid.Location = new System.Drawing.Point(9, 355);
            TxtListMasterDetailSubGrid.Name = "TxtListMasterDetailSubGrid";
            TxtListMasterDetailSubGrid.Size = new System.Drawing.Size(172, 20);
            TxtListMasterDetailSubGrid.TabIndex = 81;
            TxtListMasterDetailSubGrid.Text = "ListMasterDetailSubGridBy";
            // 
            // GbxWebFormsToGenerate
            //
            GbxWebFormsToGenerate.Controls.Add(this.CbxListMasterDetailSubGrid);
            GbxWebFormsToGenerate.Controls.Add(this.CbxListMasterDetailGrid);
            GbxWebFormsToGenerate.Controls.Add(this.pictureBox54);
            GbxWebFormsToGenerate.Controls.Add(this.pictureBox49);
            GbxWebFormsToGenerate.Controls.Add(this.CbxListForeach);
            GbxWebFormsToGenerate.Controls.Add(this.pictureBox34);
            GbxWebFormsToGenerate.Controls.Add(this.CbxListScrollLoad);
            GbxWebFormsToGenerate.Controls.Add(this.pictureBox51);
            GbxWebFormsToGenerate.Controls.Add(this.CbxListInline);
            GbxWebFormsToGenerate.Controls.Add(this.pictureBox50);
            GbxWebFormsToGenerate.Controls.Add(this.pictureBox39);
            GbxWebFormsToGenerate.Controls.Add(this.pictureBox21);
            GbxWebFormsToGenerate.Controls.Add(this.pictureBox11);
            GbxWebFormsToGenerate.Controls.Add(this.pictureBox10);
            GbxWebFormsToGenerate.Controls.Add(this.pictureBox17);
            GbxWebFormsToGenerate.Controls.Add(this.pictureBox24);
            GbxWebFormsToGenerate.Controls.Add(this.pictureBox27);
            GbxWebFormsToGenerate.Controls.Add(this.CbxListSearch);
            GbxWebFormsToGenerate.Controls.Add(this.CbxListTotalsGroupedBy);
            GbxWebFormsToGenerate.Controls.Add(this.pictureBox20);
            GbxWebFormsToGenerate.Controls.Add(this.CbxUnbound);
            GbxWebFormsToGenerate.Controls.Add(this.pictureBox29);
            GbxWebFormsToGenerate.Controls.Add(this.CbxRecordDetails);
            GbxWebFormsToGenerate.Controls.Add(this.CbxUpdateRecord);
            GbxWebFormsToGenerate.Controls.Add(this.pictureBox16);
            GbxWebFormsToGenerate.Controls.Add(this.CbxListTotals);
            GbxWebFormsToGenerate.Controls.Add(this.CbxListCrud);
            GbxWebFormsToGenerate.Controls.Add(this.pictureBox26);
            GbxWebFormsToGenerate.Controls.Add(this.pictureBox22);
            GbxWebFormsToGenerate.Controls.Add(this.CbxListGroupedBy);
            GbxWebFormsToGenerate.Controls.Add(this.CbxAddNewRecord);
            GbxWebFormsToGenerate.Controls.Add(this.CbxListReadOnly);
            GbxWebFormsToGenerate.Controls.Add(this.CbxListCrudRedirect);
            GbxWebFormsToGenerate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            GbxWebFormsToGenerate.Location = new System.Drawing.Point(16, 80);
            GbxWebFormsToGenerate.Name = "GbxWebFormsToGenerate";
            GbxWebFormsToGenerate.Size = new System.Drawing.Size(278, 413);
            GbxWebFormsToGenerate.TabIndex = 27;
            GbxWebFormsToGenerate.TabStop = false;
            GbxWebFormsToGenerate.Text = "        Views to Generate";
            // 
            // pictureBox11
            //
            pictureBox11.ErrorImage = null;
            pictureBox11.Image = (System.Drawing.Image)resources.GetObject("pictureBox11.Image");
            pictureBox11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox11.InitialImage = null;
            pictureBox11.Location = new System.Drawing.Point(12, 145);
            pictureBox11.Name = "pictureBox11";
            pictureBox11.Size = new System.Drawing.Size(18, 18);
            pictureBox11.TabIndex = 79;
            pictureBox11.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox11, "Views that has a list of items with CRUD functionality.  Adding and updating records are done on the same page.");
            // 
            // pictureBox10
            //
            pictureBox10.ErrorImage = null;
            pictureBox10.Image = (System.Drawing.Image)resources.GetObject("pictureBox10.Image");
            pictureBox10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox10.InitialImage = null;
            pictureBox10.Location = new System.Drawing.Point(12, 123);
            pictureBox10.Name = "pictureBox10";
            pictureBox10.Size = new System.Drawing.Size(18, 18);
            pictureBox10.TabIndex = 78;
            pictureBox10.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox10, "Views that has a list of items, No CRUD functionality.   Note: The only MVC Objects generated when All Views or Selected Views Only is selected under Code Settings.");
            // 
            // pictureBox17
            //
            pictureBox17.ErrorImage = null;
            pictureBox17.Image = (System.Drawing.Image)resources.GetObject("pictureBox17.Image");
            pictureBox17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox17.InitialImage = null;
            pictureBox17.Location = new System.Drawing.Point(12, 79);
            pictureBox17.Name = "pictureBox17";
            pictureBox17.Size = new System.Drawing.Size(18, 18);
            pictureBox17.TabIndex = 77;
            pictureBox17.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox17, "Views that update an existing record.");
            // 
            // pictureBox24
            //
            pictureBox24.ErrorImage = null;
            pictureBox24.Image = (System.Drawing.Image)resources.GetObject("pictureBox24.Image");
            pictureBox24.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox24.InitialImage = null;
            pictureBox24.Location = new System.Drawing.Point(12, 32);
            pictureBox24.Name = "pictureBox24";
            pictureBox24.Size = new System.Drawing.Size(18, 18);
            pictureBox24.TabIndex = 76;
            pictureBox24.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox24, "Views that has a list of items with CRUD functionality.  Adding and updating records redirects to another view.");
            // 
            // pictureBox27
            //
            pictureBox27.ErrorImage = null;
            pictureBox27.Image = (System.Drawing.Image)resources.GetObject("pictureBox27.Image");
            pictureBox27.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox27.InitialImage = null;
            pictureBox27.Location = new System.Drawing.Point(12, 0);
            pictureBox27.Name = "pictureBox27";
            pictureBox27.Size = new System.Drawing.Size(18, 18);
            pictureBox27.TabIndex = 75;
            pictureBox27.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox27, "Generated for All Tables or Selected Tables only (selected under Code Settings)");
            // 
            // CbxListSearch
            //
            CbxListSearch.AutoSize = true;
            CbxListSearch.Checked = true;
            CbxListSearch.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxListSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxListSearch.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CbxListSearch.Location = new System.Drawing.Point(40, 236);
            CbxListSearch.Name = "CbxListSearch";
            CbxListSearch.Size = new System.Drawing.Size(101, 17);
            CbxListSearch.TabIndex = 73;
            CbxListSearch.Text = "List with Search";
            CbxListSearch.UseVisualStyleBackColor = true;
            CbxListSearch.CheckedChanged += new System.EventHandler(CbxListSearch_CheckedChanged);
            // 
            // CbxListTotalsGroupedBy
            //
            CbxListTotalsGroupedBy.AutoSize = true;
            CbxListTotalsGroupedBy.Checked = true;
            CbxListTotalsGroupedBy.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxListTotalsGroupedBy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxListTotalsGroupedBy.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CbxListTotalsGroupedBy.Location = new System.Drawing.Point(40, 213);
            CbxListTotalsGroupedBy.Name = "CbxListTotalsGroupedBy";
            CbxListTotalsGroupedBy.Size = new System.Drawing.Size(163, 17);
            CbxListTotalsGroupedBy.TabIndex = 56;
            CbxListTotalsGroupedBy.Text = "List with Totals and Grouping";
            CbxListTotalsGroupedBy.UseVisualStyleBackColor = true;
            CbxListTotalsGroupedBy.CheckedChanged += new System.EventHandler(CbxListTotalsGroupedBy_CheckedChanged);
            // 
            // pictureBox20
            //
            pictureBox20.ErrorImage = null;
            pictureBox20.Image = (System.Drawing.Image)resources.GetObject("pictureBox20.Image");
            pictureBox20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox20.InitialImage = null;
            pictureBox20.Location = new System.Drawing.Point(12, 213);
            pictureBox20.Name = "pictureBox20";
            pictureBox20.Size = new System.Drawing.Size(18, 18);
            pictureBox20.TabIndex = 55;
            pictureBox20.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox20, "Views that has a list of items and Totals Showing in the Footer.   Items are also grouped together.");
            // 
            // CbxUnbound
            //
            CbxUnbound.AutoSize = true;
            CbxUnbound.Checked = true;
            CbxUnbound.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxUnbound.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxUnbound.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CbxUnbound.Location = new System.Drawing.Point(40, 378);
            CbxUnbound.Name = "CbxUnbound";
            CbxUnbound.Size = new System.Drawing.Size(96, 17);
            CbxUnbound.TabIndex = 53;
            CbxUnbound.Text = "Unbound View";
            CbxUnbound.UseVisualStyleBackColor = true;
            CbxUnbound.CheckedChanged += new System.EventHandler(CbxUnbound_CheckedChanged);
            // 
            // pictureBox29
            //
            pictureBox29.ErrorImage = null;
            pictureBox29.Image = (System.Drawing.Image)resources.GetObject("pictureBox29.Image");
            pictureBox29.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox29.InitialImage = null;
            pictureBox29.Location = new System.Drawing.Point(12, 102);
            pictureBox29.Name = "pictureBox29";
            pictureBox29.Size = new System.Drawing.Size(18, 18);
            pictureBox29.TabIndex = 52;
            pictureBox29.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox29, "Views that show the details of a specific record.  Details shown are read-only.");
            // 
            // CbxRecordDetails
            //
            CbxRecordDetails.AutoSize = true;
            CbxRecordDetails.Checked = true;
            CbxRecordDetails.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxRecordDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxRecordDetails.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CbxRecordDetails.Location = new System.Drawing.Point(40, 103);
            CbxRecordDetails.Name = "CbxRecordDetails";
            CbxRecordDetails.Size = new System.Drawing.Size(155, 17);
            CbxRecordDetails.TabIndex = 51;
            CbxRecordDetails.Text = "Record Details (Read-Only)";
            CbxRecordDetails.UseVisualStyleBackColor = true;
            CbxRecordDetails.CheckedChanged += new System.EventHandler(CbxRecordDetails_CheckedChanged);
            // 
            // CbxUpdateRecord
            //
            CbxUpdateRecord.AutoSize = true;
            CbxUpdateRecord.Checked = true;
            CbxUpdateRecord.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxUpdateRecord.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxUpdateRecord.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CbxUpdateRecord.Location = new System.Drawing.Point(40, 80);
            CbxUpdateRecord.Name = "CbxUpdateRecord";
            CbxUpdateRecord.Size = new System.Drawing.Size(99, 17);
            CbxUpdateRecord.TabIndex = 48;
            CbxUpdateRecord.Text = "Update Record";
            CbxUpdateRecord.UseVisualStyleBackColor = true;
            CbxUpdateRecord.CheckedChanged += new System.EventHandler(CbxUpdateRecord_CheckedChanged);
            // 
            // pictureBox16
            //
            pictureBox16.ErrorImage = null;
            pictureBox16.Image = (System.Drawing.Image)resources.GetObject("pictureBox16.Image");
            pictureBox16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox16.InitialImage = null;
            pictureBox16.Location = new System.Drawing.Point(12, 190);
            pictureBox16.Name = "pictureBox16";
            pictureBox16.Size = new System.Drawing.Size(18, 18);
            pictureBox16.TabIndex = 47;
            pictureBox16.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox16, "Views that has a list of items and Totals Showing in the Footer.  Number of records is also visible.");
            // 
            // CbxListTotals
            //
            CbxListTotals.AutoSize = true;
            CbxListTotals.Checked = true;
            CbxListTotals.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxListTotals.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxListTotals.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CbxListTotals.Location = new System.Drawing.Point(40, 191);
            CbxListTotals.Name = "CbxListTotals";
            CbxListTotals.Size = new System.Drawing.Size(96, 17);
            CbxListTotals.TabIndex = 46;
            CbxListTotals.Text = "List with Totals";
            CbxListTotals.UseVisualStyleBackColor = true;
            CbxListTotals.CheckedChanged += new System.EventHandler(CbxListTotals_CheckedChanged);
            // 
            // CbxListCrud
            //
            CbxListCrud.AutoSize = true;
            CbxListCrud.Checked = true;
            CbxListCrud.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxListCrud.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxListCrud.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CbxListCrud.Location = new System.Drawing.Point(40, 147);
            CbxListCrud.Name = "CbxListCrud";
            CbxListCrud.Size = new System.Drawing.Size(220, 17);
            CbxListCrud.TabIndex = 42;
            CbxListCrud.Text = "List with Add, Edit, && Delete (Same Page)";
            CbxListCrud.UseVisualStyleBackColor = true;
            CbxListCrud.CheckedChanged += new System.EventHandler(CbxListCrud_CheckedChanged);
            // 
            // pictureBox26
            //
            pictureBox26.ErrorImage = null;
            pictureBox26.Image = (System.Drawing.Image)resources.GetObject("pictureBox26.Image");
            pictureBox26.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox26.InitialImage = null;
            pictureBox26.Location = new System.Drawing.Point(12, 167);
            pictureBox26.Name = "pictureBox26";
            pictureBox26.Size = new System.Drawing.Size(18, 18);
            pictureBox26.TabIndex = 40;
            pictureBox26.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox26, "Views that has a list of items grouped by a certain item.  No CRUD.");
            // 
            // pictureBox22
            //
            pictureBox22.ErrorImage = null;
            pictureBox22.Image = (System.Drawing.Image)resources.GetObject("pictureBox22.Image");
            pictureBox22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox22.InitialImage = null;
            pictureBox22.Location = new System.Drawing.Point(12, 56);
            pictureBox22.Name = "pictureBox22";
            pictureBox22.Size = new System.Drawing.Size(18, 18);
            pictureBox22.TabIndex = 38;
            pictureBox22.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox22, "Views that add a new record.");
            // 
            // CbxListGroupedBy
            //
            CbxListGroupedBy.AutoSize = true;
            CbxListGroupedBy.Checked = true;
            CbxListGroupedBy.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxListGroupedBy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxListGroupedBy.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CbxListGroupedBy.Location = new System.Drawing.Point(40, 168);
            CbxListGroupedBy.Name = "CbxListGroupedBy";
            CbxListGroupedBy.Size = new System.Drawing.Size(110, 17);
            CbxListGroupedBy.TabIndex = 3;
            CbxListGroupedBy.Text = "List with Grouping";
            CbxListGroupedBy.UseVisualStyleBackColor = true;
            CbxListGroupedBy.CheckedChanged += new System.EventHandler(CbxListGroupedBy_CheckedChanged);
            // 
            // CbxAddNewRecord
            //
            CbxAddNewRecord.AutoSize = true;
            CbxAddNewRecord.Checked = true;
            CbxAddNewRecord.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxAddNewRecord.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxAddNewRecord.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CbxAddNewRecord.Location = new System.Drawing.Point(40, 57);
            CbxAddNewRecord.Name = "CbxAddNewRecord";
            CbxAddNewRecord.Size = new System.Drawing.Size(108, 17);
            CbxAddNewRecord.TabIndex = 2;
            CbxAddNewRecord.Text = "Add New Record";
            CbxAddNewRecord.UseVisualStyleBackColor = true;
            CbxAddNewRecord.CheckedChanged += new System.EventHandler(CbxAddNewRecord_CheckedChanged);
            // 
            // CbxListReadOnly
            //
            CbxListReadOnly.AutoSize = true;
            CbxListReadOnly.Checked = true;
            CbxListReadOnly.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxListReadOnly.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxListReadOnly.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CbxListReadOnly.Location = new System.Drawing.Point(40, 124);
            CbxListReadOnly.Name = "CbxListReadOnly";
            CbxListReadOnly.Size = new System.Drawing.Size(101, 17);
            CbxListReadOnly.TabIndex = 1;
            CbxListReadOnly.Text = "List (Read-Only)";
            CbxListReadOnly.UseVisualStyleBackColor = true;
            CbxListReadOnly.CheckedChanged += new System.EventHandler(CbxListReadOnly_CheckedChanged);
            // 
            // CbxListCrudRedirect
            //
            CbxListCrudRedirect.AutoSize = true;
            CbxListCrudRedirect.Checked = true;
            CbxListCrudRedirect.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxListCrudRedirect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxListCrudRedirect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CbxListCrudRedirect.Location = new System.Drawing.Point(40, 34);
            CbxListCrudRedirect.Name = "CbxListCrudRedirect";
            CbxListCrudRedirect.Size = new System.Drawing.Size(202, 17);
            CbxListCrudRedirect.TabIndex = 0;
            CbxListCrudRedirect.Text = "List with Add, Edit Redirect, && Delete ";
            CbxListCrudRedirect.UseVisualStyleBackColor = true;
            CbxListCrudRedirect.CheckedChanged += new System.EventHandler(CbxListCrudRedirect_CheckedChanged);
            // 
            // label10
            //
            label10.AutoSize = true;
            label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label10.Location = new System.Drawing.Point(38, 24);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(57, 13);
            label10.TabIndex = 30;
            label10.Text = "JQuery UI:";
            // 
            // TxtListForeach
            //
            TxtListForeach.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            TxtListForeach.Location = new System.Drawing.Point(9, 308);
            TxtListForeach.Name = "TxtListForeach";
            TxtListForeach.Size = new System.Drawing.Size(172, 20);
            TxtListForeach.TabIndex = 79;
            TxtListForeach.Text = "ListForeach";
            // 
            // CbxJQueryUITheme
            //
            CbxJQueryUITheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            CbxJQueryUITheme.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxJQueryUITheme.FormattingEnabled = true;
            CbxJQueryUITheme.Items.AddRange(new object[] {
            "Black-Tie",
            "Blitzer",
            "Cupertino",
            "Dark-Hive",
            "Dot-Luv",
            "Eggplant",
            "Excite-Bike",
            "Hot-Sneaks",
            "Humanity",
            "Le-Frog",
            "Mint-Choc",
            "Overcast",
            "Pepper-Grinder",
            "Redmond",
            "Smoothness",
            "South-Street",
            "Start",
            "Sunny",
            "Swanky-Purse",
            "Trontastic",
            "UI-Darkness",
            "UI-Lightness",
            "Vader"});
            CbxJQueryUITheme.Location = new System.Drawing.Point(116, 21);
            CbxJQueryUITheme.Name = "CbxJQueryUITheme";
            CbxJQueryUITheme.Size = new System.Drawing.Size(98, 21);
            CbxJQueryUITheme.TabIndex = 29;
            // 
            // GbxThemes
            //
            GbxThemes.Controls.Add(this.pictureBox19);
            GbxThemes.Controls.Add(this.CbxJQueryUITheme);
            GbxThemes.Controls.Add(this.label10);
            GbxThemes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            GbxThemes.Location = new System.Drawing.Point(16, 12);
            GbxThemes.Name = "GbxThemes";
            GbxThemes.Size = new System.Drawing.Size(226, 59);
            GbxThemes.TabIndex = 28;
            GbxThemes.TabStop = false;
            GbxThemes.Text = "Themes";
            // 
            // pictureBox19
            //
            pictureBox19.ErrorImage = null;
            pictureBox19.Image = (System.Drawing.Image)resources.GetObject("pictureBox19.Image");
            pictureBox19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox19.InitialImage = null;
            pictureBox19.Location = new System.Drawing.Point(13, 22);
            pictureBox19.Name = "pictureBox19";
            pictureBox19.Size = new System.Drawing.Size(18, 18);
            pictureBox19.TabIndex = 38;
            pictureBox19.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox19, "Theme used in the generated JQuery UI controls");
            // 
            // BtnAbout
            //
            BtnAbout.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            BtnAbout.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            BtnAbout.Location = new System.Drawing.Point(13, 547);
            BtnAbout.Name = "BtnAbout";
            BtnAbout.Size = new System.Drawing.Size(47, 23);
            BtnAbout.TabIndex = 33;
            BtnAbout.Text = "About";
            BtnAbout.UseVisualStyleBackColor = true;
            BtnAbout.Click += new System.EventHandler(BtnAbout_Click);
            // 
            // TxtListScrollLoad
            //
            TxtListScrollLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            TxtListScrollLoad.Location = new System.Drawing.Point(9, 261);
            TxtListScrollLoad.Name = "TxtListScrollLoad";
            TxtListScrollLoad.Size = new System.Drawing.Size(172, 20);
            TxtListScrollLoad.TabIndex = 78;
            TxtListScrollLoad.Text = "ListScrollLoad";
            // 
            // TxtListInline
            //
            TxtListInline.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            TxtListInline.Location = new System.Drawing.Point(9, 285);
            TxtListInline.Name = "TxtListInline";
            TxtListInline.Size = new System.Drawing.Size(172, 20);
            TxtListInline.TabIndex = 77;
            TxtListInline.Text = "ListInline";
            // 
            // label6
            //
            label6.AutoSize = true;
            label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label6.Location = new System.Drawing.Point(34, 53);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(52, 13);
            label6.TabIndex = _thingsToProcessAfterFileGenerationCtr;
            label6.Text = "Directory:";
            // 
            // TxtWebAppName
            //
            TxtWebAppName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            TxtWebAppName.Location = new System.Drawing.Point(107, 25);
            TxtWebAppName.Name = "TxtWebAppName";
            TxtWebAppName.Size = new System.Drawing.Size(351, 20);
            TxtWebAppName.TabIndex = 4;
            TxtWebAppName.TextChanged += new System.EventHandler(TxtWebAppName_TextChanged);
            // 
            // RbtnGenerateFromSelectedViews
            //
            RbtnGenerateFromSelectedViews.AutoSize = true;
            RbtnGenerateFromSelectedViews.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            RbtnGenerateFromSelectedViews.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            RbtnGenerateFromSelectedViews.Location = new System.Drawing.Point(_thingsToProcessAfterFileGenerationCtr, 90);
            RbtnGenerateFromSelectedViews.Name = "RbtnGenerateFromSelectedViews";
            RbtnGenerateFromSelectedViews.Size = new System.Drawing.Size(122, 17);
            RbtnGenerateFromSelectedViews.TabIndex = 3;
            RbtnGenerateFromSelectedViews.Text = "Selected Views Only";
            RbtnGenerateFromSelectedViews.UseVisualStyleBackColor = true;
            RbtnGenerateFromSelectedViews.CheckedChanged += new System.EventHandler(RbtnGenerateFromSelectedViews_CheckedChanged);
            // 
            // RbtnGenerateFromSelectedTables
            //
            RbtnGenerateFromSelectedTables.AutoSize = true;
            RbtnGenerateFromSelectedTables.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            RbtnGenerateFromSelectedTables.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            RbtnGenerateFromSelectedTables.Location = new System.Drawing.Point(_thingsToProcessAfterFileGenerationCtr, 67);
            RbtnGenerateFromSelectedTables.Name = "RbtnGenerateFromSelectedTables";
            RbtnGenerateFromSelectedTables.Size = new System.Drawing.Size(126, 17);
            RbtnGenerateFromSelectedTables.TabIndex = 2;
            RbtnGenerateFromSelectedTables.Text = "Selected Tables Only";
            RbtnGenerateFromSelectedTables.UseVisualStyleBackColor = true;
            RbtnGenerateFromSelectedTables.CheckedChanged += new System.EventHandler(RbtnGenerateFromSelectedTables_CheckedChanged);
            // 
            // RbtnGenerateFromAllViews
            //
            RbtnGenerateFromAllViews.AutoSize = true;
            RbtnGenerateFromAllViews.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            RbtnGenerateFromAllViews.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            RbtnGenerateFromAllViews.Location = new System.Drawing.Point(_thingsToProcessAfterFileGenerationCtr, 44);
            RbtnGenerateFromAllViews.Name = "RbtnGenerateFromAllViews";
            RbtnGenerateFromAllViews.Size = new System.Drawing.Size(67, 17);
            RbtnGenerateFromAllViews.TabIndex = 1;
            RbtnGenerateFromAllViews.Text = "All Views";
            RbtnGenerateFromAllViews.UseVisualStyleBackColor = true;
            RbtnGenerateFromAllViews.CheckedChanged += new System.EventHandler(RbtnGenerateFromAllViews_CheckedChanged);
            // 
            // groupBox2
            //
            groupBox2.Controls.Add(this.pictureBox55);
            groupBox2.Controls.Add(this.pictureBox15);
            groupBox2.Controls.Add(this.TxtAPINameDirectory);
            groupBox2.Controls.Add(this.label8);
            groupBox2.Controls.Add(this.pictureBox13);
            groupBox2.Controls.Add(this.LblLanguage);
            groupBox2.Controls.Add(this.CbxLanguage);
            groupBox2.Controls.Add(this.label5);
            groupBox2.Controls.Add(this.TxtAPIName);
            groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            groupBox2.Location = new System.Drawing.Point(13, 262);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(473, 117);
            groupBox2.TabIndex = 24;
            groupBox2.TabStop = false;
            groupBox2.Text = "Business Layer and Data Layer API";
            // 
            // pictureBox55
            //
            pictureBox55.ErrorImage = null;
            pictureBox55.Image = (System.Drawing.Image)resources.GetObject("pictureBox55.Image");
            pictureBox55.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox55.InitialImage = null;
            pictureBox55.Location = new System.Drawing.Point(12, 82);
            pictureBox55.Name = "pictureBox55";
            pictureBox55.Size = new System.Drawing.Size(18, 18);
            pictureBox55.TabIndex = 42;
            pictureBox55.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox55, "The directory where the Business Layer/Data Layer project is generated in");
            // 
            // pictureBox15
            //
            pictureBox15.ErrorImage = null;
            pictureBox15.Image = (System.Drawing.Image)resources.GetObject("pictureBox15.Image");
            pictureBox15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox15.InitialImage = null;
            pictureBox15.Location = new System.Drawing.Point(12, 55);
            pictureBox15.Name = "pictureBox15";
            pictureBox15.Size = new System.Drawing.Size(18, 18);
            pictureBox15.TabIndex = 39;
            pictureBox15.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox15, "API Name.  Name of the Class Library Project where the Business Object and Data Layer code are generated.");
            // 
            // TxtAPINameDirectory
            //
            TxtAPINameDirectory.Enabled = false;
            TxtAPINameDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            TxtAPINameDirectory.Location = new System.Drawing.Point(106, 81);
            TxtAPINameDirectory.Name = "TxtAPINameDirectory";
            TxtAPINameDirectory.Size = new System.Drawing.Size(351, 20);
            TxtAPINameDirectory.TabIndex = 40;
            // 
            // label8
            //
            label8.AutoSize = true;
            label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label8.Location = new System.Drawing.Point(33, 83);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(52, 13);
            label8.TabIndex = 41;
            label8.Text = "Directory:";
            // 
            // pictureBox13
            //
            pictureBox13.ErrorImage = null;
            pictureBox13.Image = (System.Drawing.Image)resources.GetObject("pictureBox13.Image");
            pictureBox13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox13.InitialImage = null;
            pictureBox13.Location = new System.Drawing.Point(13, 27);
            pictureBox13.Name = "pictureBox13";
            pictureBox13.Size = new System.Drawing.Size(18, 18);
            pictureBox13.TabIndex = 35;
            pictureBox13.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox13, "Classes will be generated in either C# or VB.NET");
            // 
            // LblLanguage
            //
            LblLanguage.AutoSize = true;
            LblLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            LblLanguage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            LblLanguage.Location = new System.Drawing.Point(34, 29);
            LblLanguage.Name = "LblLanguage";
            LblLanguage.Size = new System.Drawing.Size(58, 13);
            LblLanguage.TabIndex = 24;
            LblLanguage.Text = "Language:";
            // 
            // CbxLanguage
            //
            CbxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            CbxLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxLanguage.FormattingEnabled = true;
            CbxLanguage.Items.AddRange(new object[] {
            "C#",
            "VB.NET"});
            CbxLanguage.Location = new System.Drawing.Point(107, 26);
            CbxLanguage.Name = "CbxLanguage";
            CbxLanguage.Size = new System.Drawing.Size(115, 21);
            CbxLanguage.TabIndex = 23;
            CbxLanguage.SelectedIndexChanged += new System.EventHandler(CbxLanguage_SelectedIndexChanged);
            // 
            // label5
            //
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label5.Location = new System.Drawing.Point(33, 56);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(38, 13);
            label5.TabIndex = 19;
            label5.Text = "Name:";
            // 
            // TxtAPIName
            //
            TxtAPIName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            TxtAPIName.Location = new System.Drawing.Point(106, 53);
            TxtAPIName.Name = "TxtAPIName";
            TxtAPIName.Size = new System.Drawing.Size(351, 20);
            TxtAPIName.TabIndex = 4;
            // 
            // TabControl1
            //
            TabControl1.Controls.Add(this.TabSelectedTables);
            TabControl1.Controls.Add(this.TabSelectedViews);
            TabControl1.Controls.Add(this.TabDatabase);
            TabControl1.Controls.Add(this.TabGeneratedCode);
            TabControl1.Controls.Add(this.TabUISettings);
            TabControl1.Controls.Add(this.TabAppSettings);
            TabControl1.SelectedIndexChanged += new System.EventHandler(TabControl1_SelectedIndexChanged);
            TabControl1.Location = new System.Drawing.Point(10, 5);
            TabControl1.Name = "TabControl1";
            TabControl1.SelectedIndex = 0;
            TabControl1.Size = new System.Drawing.Size(512, 536);
            TabControl1.TabIndex = 29;
            // 
            // TabSelectedTables
            //
            TabSelectedTables.Controls.Add(this.pictureBox46);
            TabSelectedTables.Controls.Add(this.BtnClearSelectedTables);
            TabSelectedTables.Controls.Add(this.BtnLoadTables);
            TabSelectedTables.Controls.Add(this.ClbxTables);
            TabSelectedTables.Location = new System.Drawing.Point(4, 22);
            TabSelectedTables.Name = "TabSelectedTables";
            TabSelectedTables.Padding = new System.Windows.Forms.Padding(3);
            TabSelectedTables.Size = new System.Drawing.Size(504, 510);
            TabSelectedTables.TabIndex = 1;
            TabSelectedTables.Text = "Selected Tables";
            TabSelectedTables.UseVisualStyleBackColor = true;
            // 
            // pictureBox46
            //
            pictureBox46.ErrorImage = null;
            pictureBox46.Image = global::AspxFormsGen5.Properties.Resources.QuestionMark;
            pictureBox46.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox46.InitialImage = null;
            pictureBox46.Location = new System.Drawing.Point(208, 451);
            pictureBox46.Name = "pictureBox46";
            pictureBox46.Size = new System.Drawing.Size(18, 18);
            pictureBox46.TabIndex = 25;
            pictureBox46.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox46, "Go to the Code Settings tab and choose Selected Tables Only to enable the Load Tables button");
            // 
            // BtnClearSelectedTables
            //
            BtnClearSelectedTables.Enabled = false;
            BtnClearSelectedTables.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            BtnClearSelectedTables.Location = new System.Drawing.Point(111, 449);
            BtnClearSelectedTables.Name = "BtnClearSelectedTables";
            BtnClearSelectedTables.Size = new System.Drawing.Size(89, 28);
            BtnClearSelectedTables.TabIndex = 2;
            BtnClearSelectedTables.Text = "Select All";
            BtnClearSelectedTables.UseVisualStyleBackColor = true;
            BtnClearSelectedTables.Click += new System.EventHandler(BtnClearSelectedTables_Click);
            // 
            // BtnLoadTables
            //
            BtnLoadTables.Enabled = false;
            BtnLoadTables.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            BtnLoadTables.Location = new System.Drawing.Point(13, 449);
            BtnLoadTables.Name = "BtnLoadTables";
            BtnLoadTables.Size = new System.Drawing.Size(92, 28);
            BtnLoadTables.TabIndex = 1;
            BtnLoadTables.Text = "Load Tables";
            BtnLoadTables.UseVisualStyleBackColor = true;
            BtnLoadTables.Click += new System.EventHandler(BtnLoadTables_Click);
            // 
            // ClbxTables
            //
            ClbxTables.CheckOnClick = true;
            ClbxTables.Enabled = false;
            ClbxTables.FormattingEnabled = true;
            ClbxTables.Location = new System.Drawing.Point(13, 16);
            ClbxTables.Name = "ClbxTables";
            ClbxTables.Size = new System.Drawing.Size(474, 424);
            ClbxTables.TabIndex = 0;
            ClbxTables.SelectedIndexChanged += new System.EventHandler(ClbxTables_SelectedIndexChanged);
            // 
            // TabSelectedViews
            //
            TabSelectedViews.Controls.Add(this.pictureBox47);
            TabSelectedViews.Controls.Add(this.BtnClearSelectedViews);
            TabSelectedViews.Controls.Add(this.BtnLoadViews);
            TabSelectedViews.Controls.Add(this.ClbxViews);
            TabSelectedViews.Location = new System.Drawing.Point(4, 22);
            TabSelectedViews.Name = "TabSelectedViews";
            TabSelectedViews.Size = new System.Drawing.Size(504, 510);
            TabSelectedViews.TabIndex = 3;
            TabSelectedViews.Text = "Selected Views";
            TabSelectedViews.UseVisualStyleBackColor = true;
            // 
            // pictureBox47
            //
            pictureBox47.ErrorImage = null;
            pictureBox47.Image = global::AspxFormsGen5.Properties.Resources.QuestionMark;
            pictureBox47.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox47.InitialImage = null;
            pictureBox47.Location = new System.Drawing.Point(208, 451);
            pictureBox47.Name = "pictureBox47";
            pictureBox47.Size = new System.Drawing.Size(18, 18);
            pictureBox47.TabIndex = 25;
            pictureBox47.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox47, "Go to the Code Settings tab and choose Selected Views Only to enable the Load Views button");
            // 
            // BtnClearSelectedViews
            //
            BtnClearSelectedViews.Enabled = false;
            BtnClearSelectedViews.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            BtnClearSelectedViews.Location = new System.Drawing.Point(111, 449);
            BtnClearSelectedViews.Name = "BtnClearSelectedViews";
            BtnClearSelectedViews.Size = new System.Drawing.Size(89, 28);
            BtnClearSelectedViews.TabIndex = 5;
            BtnClearSelectedViews.Text = "Select All";
            BtnClearSelectedViews.UseVisualStyleBackColor = true;
            BtnClearSelectedViews.Click += new System.EventHandler(BtnClearSelectedViews_Click);
            // 
            // BtnLoadViews
            //
            BtnLoadViews.Enabled = false;
            BtnLoadViews.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            BtnLoadViews.Location = new System.Drawing.Point(13, 449);
            BtnLoadViews.Name = "BtnLoadViews";
            BtnLoadViews.Size = new System.Drawing.Size(92, 28);
            BtnLoadViews.TabIndex = 4;
            BtnLoadViews.Text = "Load Views";
            BtnLoadViews.UseVisualStyleBackColor = true;
            BtnLoadViews.Click += new System.EventHandler(BtnLoadViews_Click);
            // 
            // ClbxViews
            //
            ClbxViews.CheckOnClick = true;
            ClbxViews.Enabled = false;
            ClbxViews.FormattingEnabled = true;
            ClbxViews.Location = new System.Drawing.Point(13, 16);
            ClbxViews.Name = "ClbxViews";
            ClbxViews.Size = new System.Drawing.Size(474, 424);
            ClbxViews.TabIndex = 3;
            ClbxViews.SelectedIndexChanged += new System.EventHandler(ClbxViews_SelectedIndexChanged);
            // 
            // TabDatabase
            //
            TabDatabase.Controls.Add(this.GbxGenerateSql);
            TabDatabase.Controls.Add(this.groupBox1);
            TabDatabase.Location = new System.Drawing.Point(4, 22);
            TabDatabase.Name = "TabDatabase";
            TabDatabase.Padding = new System.Windows.Forms.Padding(3);
            TabDatabase.Size = new System.Drawing.Size(504, 510);
            TabDatabase.TabIndex = 2;
            TabDatabase.Text = "Database Settings";
            TabDatabase.UseVisualStyleBackColor = true;
            // 
            // GbxGenerateSql
            //
            GbxGenerateSql.Controls.Add(this.groupBox9);
            GbxGenerateSql.Controls.Add(this.GbxGeneratedSqlScript);
            GbxGenerateSql.Controls.Add(this.GbxStoredProcedure);
            GbxGenerateSql.Controls.Add(this.GboxStoredProcOrLinq);
            GbxGenerateSql.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            GbxGenerateSql.Location = new System.Drawing.Point(11, 166);
            GbxGenerateSql.Name = "GbxGenerateSql";
            GbxGenerateSql.Size = new System.Drawing.Size(475, 265);
            GbxGenerateSql.TabIndex = 25;
            GbxGenerateSql.TabStop = false;
            GbxGenerateSql.Text = "Generated SQL";
            // 
            // groupBox9
            //
            groupBox9.Controls.Add(this.RbtnUseLinqToEntities);
            groupBox9.Controls.Add(this.pictureBox2);
            groupBox9.Location = new System.Drawing.Point(15, 21);
            groupBox9.Name = "groupBox9";
            groupBox9.Size = new System.Drawing.Size(446, 51);
            groupBox9.TabIndex = 41;
            groupBox9.TabStop = false;
            // 
            // RbtnUseLinqToEntities
            //
            RbtnUseLinqToEntities.AutoSize = true;
            RbtnUseLinqToEntities.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            RbtnUseLinqToEntities.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            RbtnUseLinqToEntities.Location = new System.Drawing.Point(38, 20);
            RbtnUseLinqToEntities.Name = "RbtnUseLinqToEntities";
            RbtnUseLinqToEntities.Size = new System.Drawing.Size(231, 17);
            RbtnUseLinqToEntities.TabIndex = 7;
            RbtnUseLinqToEntities.Text = "Use Linq-to-Entities (Entity Framework Core)";
            RbtnUseLinqToEntities.UseVisualStyleBackColor = true;
            RbtnUseLinqToEntities.CheckedChanged += new System.EventHandler(RbtnUseLinqToEntities_CheckedChanged);
            // 
            // pictureBox2
            //
            pictureBox2.ErrorImage = null;
            pictureBox2.Image = (System.Drawing.Image)resources.GetObject("pictureBox2.Image");
            pictureBox2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox2.InitialImage = (System.Drawing.Image)resources.GetObject("pictureBox2.InitialImage");
            pictureBox2.Location = new System.Drawing.Point(14, 19);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(18, 18);
            pictureBox2.TabIndex = 40;
            pictureBox2.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox2, "Generates Linq-to-Entities inside your code using Entity Framework Core.");
            // 
            // GbxGeneratedSqlScript
            //
            GbxGeneratedSqlScript.Controls.Add(this.pictureBox56);
            GbxGeneratedSqlScript.Controls.Add(this.pictureBox57);
            GbxGeneratedSqlScript.Controls.Add(this.RbtnSqlScriptAutomatic);
            GbxGeneratedSqlScript.Controls.Add(this.RbtnSqlScript2008);
            GbxGeneratedSqlScript.Location = new System.Drawing.Point(245, 126);
            GbxGeneratedSqlScript.Name = "GbxGeneratedSqlScript";
            GbxGeneratedSqlScript.Size = new System.Drawing.Size(201, 107);
            GbxGeneratedSqlScript.TabIndex = 42;
            GbxGeneratedSqlScript.TabStop = false;
            GbxGeneratedSqlScript.Text = "Generated SQL Script";
            // 
            // pictureBox56
            //
            pictureBox56.ErrorImage = (System.Drawing.Image)resources.GetObject("pictureBox56.ErrorImage");
            pictureBox56.Image = (System.Drawing.Image)resources.GetObject("pictureBox56.Image");
            pictureBox56.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox56.InitialImage = (System.Drawing.Image)resources.GetObject("pictureBox56.InitialImage");
            pictureBox56.Location = new System.Drawing.Point(12, 51);
            pictureBox56.Name = "pictureBox56";
            pictureBox56.Size = new System.Drawing.Size(18, 18);
            pictureBox56.TabIndex = 40;
            pictureBox56.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox56, "Generates SQL Scripts based on MS SQL 2008 and below.  Use this when your local MS SQL used for development is a higher version than what you have in production.");
            // 
            // pictureBox57
            //
            pictureBox57.ErrorImage = null;
            pictureBox57.Image = (System.Drawing.Image)resources.GetObject("pictureBox57.Image");
            pictureBox57.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox57.InitialImage = null;
            pictureBox57.Location = new System.Drawing.Point(12, 27);
            pictureBox57.Name = "pictureBox57";
            pictureBox57.Size = new System.Drawing.Size(18, 18);
            pictureBox57.TabIndex = 39;
            pictureBox57.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox57, "Automatically detects your MS SQL Server version and then generates SQL Scripts based on that version.");
            // 
            // RbtnSqlScriptAutomatic
            //
            RbtnSqlScriptAutomatic.AutoSize = true;
            RbtnSqlScriptAutomatic.Checked = true;
            RbtnSqlScriptAutomatic.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            RbtnSqlScriptAutomatic.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            RbtnSqlScriptAutomatic.Location = new System.Drawing.Point(40, 28);
            RbtnSqlScriptAutomatic.Name = "RbtnSqlScriptAutomatic";
            RbtnSqlScriptAutomatic.Size = new System.Drawing.Size(72, 17);
            RbtnSqlScriptAutomatic.TabIndex = 24;
            RbtnSqlScriptAutomatic.TabStop = true;
            RbtnSqlScriptAutomatic.Text = "Automatic";
            RbtnSqlScriptAutomatic.UseVisualStyleBackColor = true;
            // 
            // RbtnSqlScript2008
            //
            RbtnSqlScript2008.AutoSize = true;
            RbtnSqlScript2008.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            RbtnSqlScript2008.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            RbtnSqlScript2008.Location = new System.Drawing.Point(40, 51);
            RbtnSqlScript2008.Name = "RbtnSqlScript2008";
            RbtnSqlScript2008.Size = new System.Drawing.Size(127, 17);
            RbtnSqlScript2008.TabIndex = 0;
            RbtnSqlScript2008.Text = "MS SQL 2008 & Below";
            RbtnSqlScript2008.UseVisualStyleBackColor = true;
            // 
            // GbxStoredProcedure
            //
            GbxStoredProcedure.Controls.Add(this.pictureBox5);
            GbxStoredProcedure.Controls.Add(this.pictureBox4);
            GbxStoredProcedure.Controls.Add(this.pictureBox3);
            GbxStoredProcedure.Controls.Add(this.RbtnNoPrefixOrSuffix);
            GbxStoredProcedure.Controls.Add(this.RbtnSpSuffix);
            GbxStoredProcedure.Controls.Add(this.RbtnSpPrefix);
            GbxStoredProcedure.Controls.Add(this.TxtSpSuffix);
            GbxStoredProcedure.Controls.Add(this.TxtSpPrefix);
            GbxStoredProcedure.Location = new System.Drawing.Point(30, 126);
            GbxStoredProcedure.Name = "GbxStoredProcedure";
            GbxStoredProcedure.Size = new System.Drawing.Size(201, 107);
            GbxStoredProcedure.TabIndex = 23;
            GbxStoredProcedure.TabStop = false;
            GbxStoredProcedure.Text = "Stored Procedure";
            // 
            // pictureBox5
            //
            pictureBox5.ErrorImage = null;
            pictureBox5.Image = (System.Drawing.Image)resources.GetObject("pictureBox5.Image");
            pictureBox5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox5.InitialImage = null;
            pictureBox5.Location = new System.Drawing.Point(12, 77);
            pictureBox5.Name = "pictureBox5";
            pictureBox5.Size = new System.Drawing.Size(18, 18);
            pictureBox5.TabIndex = 41;
            pictureBox5.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox5, "Stored procedures generated will have a suffix that you provide.  E.g. \"Categories_SelectAll_suffix\"");
            // 
            // pictureBox4
            //
            pictureBox4.ErrorImage = null;
            pictureBox4.Image = (System.Drawing.Image)resources.GetObject("pictureBox4.Image");
            pictureBox4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox4.InitialImage = null;
            pictureBox4.Location = new System.Drawing.Point(12, 51);
            pictureBox4.Name = "pictureBox4";
            pictureBox4.Size = new System.Drawing.Size(18, 18);
            pictureBox4.TabIndex = 40;
            pictureBox4.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox4, "Stored procedures generated will have a prefix that you provide.  E.g. \"prefix_Categories_SelectAll\"");
            // 
            // pictureBox3
            //
            pictureBox3.ErrorImage = null;
            pictureBox3.Image = (System.Drawing.Image)resources.GetObject("pictureBox3.Image");
            pictureBox3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox3.InitialImage = null;
            pictureBox3.Location = new System.Drawing.Point(12, 27);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new System.Drawing.Size(18, 18);
            pictureBox3.TabIndex = 39;
            pictureBox3.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox3, "Stored procedures generated will have no prefix and no suffix.  E.g. \"Categories_SelectAll\"");
            // 
            // RbtnNoPrefixOrSuffix
            //
            RbtnNoPrefixOrSuffix.AutoSize = true;
            RbtnNoPrefixOrSuffix.Checked = true;
            RbtnNoPrefixOrSuffix.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            RbtnNoPrefixOrSuffix.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            RbtnNoPrefixOrSuffix.Location = new System.Drawing.Point(40, 28);
            RbtnNoPrefixOrSuffix.Name = "RbtnNoPrefixOrSuffix";
            RbtnNoPrefixOrSuffix.Size = new System.Drawing.Size(109, 17);
            RbtnNoPrefixOrSuffix.TabIndex = 24;
            RbtnNoPrefixOrSuffix.TabStop = true;
            RbtnNoPrefixOrSuffix.Text = "No Prefix or Suffix";
            RbtnNoPrefixOrSuffix.UseVisualStyleBackColor = true;
            RbtnNoPrefixOrSuffix.CheckedChanged += new System.EventHandler(RbtnNoPrefixOrSuffix_CheckedChanged);
            // 
            // RbtnSpSuffix
            //
            RbtnSpSuffix.AutoSize = true;
            RbtnSpSuffix.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            RbtnSpSuffix.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            RbtnSpSuffix.Location = new System.Drawing.Point(40, 75);
            RbtnSpSuffix.Name = "RbtnSpSuffix";
            RbtnSpSuffix.Size = new System.Drawing.Size(51, 17);
            RbtnSpSuffix.TabIndex = 23;
            RbtnSpSuffix.Text = "Suffix";
            RbtnSpSuffix.UseVisualStyleBackColor = true;
            RbtnSpSuffix.CheckedChanged += new System.EventHandler(RbtnSpSuffix_CheckedChanged);
            // 
            // RbtnSpPrefix
            //
            RbtnSpPrefix.AutoSize = true;
            RbtnSpPrefix.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            RbtnSpPrefix.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            RbtnSpPrefix.Location = new System.Drawing.Point(40, 51);
            RbtnSpPrefix.Name = "RbtnSpPrefix";
            RbtnSpPrefix.Size = new System.Drawing.Size(54, 17);
            RbtnSpPrefix.TabIndex = 0;
            RbtnSpPrefix.Text = "Prefix:";
            RbtnSpPrefix.UseVisualStyleBackColor = true;
            RbtnSpPrefix.CheckedChanged += new System.EventHandler(RbtnSpPrefix_CheckedChanged);
            // 
            // TxtSpSuffix
            //
            TxtSpSuffix.Enabled = false;
            TxtSpSuffix.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            TxtSpSuffix.Location = new System.Drawing.Point(99, 76);
            TxtSpSuffix.Name = "TxtSpSuffix";
            TxtSpSuffix.Size = new System.Drawing.Size(92, 20);
            TxtSpSuffix.TabIndex = 20;
            // 
            // TxtSpPrefix
            //
            TxtSpPrefix.Enabled = false;
            TxtSpPrefix.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            TxtSpPrefix.Location = new System.Drawing.Point(100, 50);
            TxtSpPrefix.Name = "TxtSpPrefix";
            TxtSpPrefix.Size = new System.Drawing.Size(92, 20);
            TxtSpPrefix.TabIndex = 22;
            // 
            // GboxStoredProcOrLinq
            //
            GboxStoredProcOrLinq.Controls.Add(this.pictureBox68);
            GboxStoredProcOrLinq.Controls.Add(this.RbtnUseAdHocSql);
            GboxStoredProcOrLinq.Controls.Add(this.pictureBox1);
            GboxStoredProcOrLinq.Controls.Add(this.RbtnUseStoredProc);
            GboxStoredProcOrLinq.Location = new System.Drawing.Point(15, 65);
            GboxStoredProcOrLinq.Name = "GboxStoredProcOrLinq";
            GboxStoredProcOrLinq.Size = new System.Drawing.Size(446, 184);
            GboxStoredProcOrLinq.TabIndex = 2;
            GboxStoredProcOrLinq.TabStop = false;
            // 
            // pictureBox68
            //
            pictureBox68.ErrorImage = null;
            pictureBox68.Image = (System.Drawing.Image)resources.GetObject("pictureBox68.Image");
            pictureBox68.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox68.InitialImage = (System.Drawing.Image)resources.GetObject("pictureBox68.InitialImage");
            pictureBox68.Location = new System.Drawing.Point(230, 21);
            pictureBox68.Name = "pictureBox68";
            pictureBox68.Size = new System.Drawing.Size(18, 18);
            pictureBox68.TabIndex = 39;
            pictureBox68.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox68, "Generates Ad Hoc SQL Script inside your code using Classic .NET.");
            // 
            // RbtnUseAdHocSql
            //
            RbtnUseAdHocSql.AutoSize = true;
            RbtnUseAdHocSql.Checked = true;
            RbtnUseAdHocSql.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            RbtnUseAdHocSql.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            RbtnUseAdHocSql.Location = new System.Drawing.Point(254, 22);
            RbtnUseAdHocSql.Name = "RbtnUseAdHocSql";
            RbtnUseAdHocSql.Size = new System.Drawing.Size(153, 17);
            RbtnUseAdHocSql.TabIndex = 6;
            RbtnUseAdHocSql.TabStop = true;
            RbtnUseAdHocSql.Text = "Use Ad Hoc/Dynamic SQL";
            RbtnUseAdHocSql.UseVisualStyleBackColor = true;
            RbtnUseAdHocSql.CheckedChanged += new System.EventHandler(RbtnUseAdHocSql_CheckedChanged);
            // 
            // pictureBox1
            //
            pictureBox1.ErrorImage = null;
            pictureBox1.Image = (System.Drawing.Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox1.InitialImage = (System.Drawing.Image)resources.GetObject("pictureBox1.InitialImage");
            pictureBox1.Location = new System.Drawing.Point(14, 22);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(18, 18);
            pictureBox1.TabIndex = 39;
            pictureBox1.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox1, "Generates Stored Procedures directly in the database using Classic .NET.");
            // 
            // RbtnUseStoredProc
            //
            RbtnUseStoredProc.AutoSize = true;
            RbtnUseStoredProc.Checked = true;
            RbtnUseStoredProc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            RbtnUseStoredProc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            RbtnUseStoredProc.Location = new System.Drawing.Point(38, 23);
            RbtnUseStoredProc.Name = "RbtnUseStoredProc";
            RbtnUseStoredProc.Size = new System.Drawing.Size(135, 17);
            RbtnUseStoredProc.TabIndex = 6;
            RbtnUseStoredProc.TabStop = true;
            RbtnUseStoredProc.Text = "Use Stored Procedures";
            RbtnUseStoredProc.UseVisualStyleBackColor = true;
            RbtnUseStoredProc.CheckedChanged += new System.EventHandler(RbtnUseStoredProc_CheckedChanged);
            // 
            // groupBox1
            //
            groupBox1.Controls.Add(this.pictureBox42);
            groupBox1.Controls.Add(this.PicbUserName);
            groupBox1.Controls.Add(this.PicbPassword);
            groupBox1.Controls.Add(this.PicbShowPassword);
            groupBox1.Controls.Add(this.PicbDatabaseName);
            groupBox1.Controls.Add(this.CbxRememberPassword);
            groupBox1.Controls.Add(this.label1);
            groupBox1.Controls.Add(this.TxtServer);
            groupBox1.Controls.Add(this.TxtDatabase);
            groupBox1.Controls.Add(this.TxtUserName);
            groupBox1.Controls.Add(this.TxtPassword);
            groupBox1.Controls.Add(this.label4);
            groupBox1.Controls.Add(this.label2);
            groupBox1.Controls.Add(this.label3);
            groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            groupBox1.Location = new System.Drawing.Point(11, 15);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(475, 134);
            groupBox1.TabIndex = 24;
            groupBox1.TabStop = false;
            groupBox1.Text = "Database Connection";
            // 
            // pictureBox42
            //
            pictureBox42.ErrorImage = null;
            pictureBox42.Image = (System.Drawing.Image)resources.GetObject("pictureBox42.Image");
            pictureBox42.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox42.InitialImage = null;
            pictureBox42.Location = new System.Drawing.Point(10, 21);
            pictureBox42.Name = "pictureBox42";
            pictureBox42.Size = new System.Drawing.Size(18, 18);
            pictureBox42.TabIndex = 39;
            pictureBox42.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox42, "The name of the MS SQL Server where your database is located.  E.g. \"localhost\".");
            // 
            // PicbUserName
            //
            PicbUserName.ErrorImage = null;
            PicbUserName.Image = (System.Drawing.Image)resources.GetObject("PicbUserName.Image");
            PicbUserName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            PicbUserName.InitialImage = null;
            PicbUserName.Location = new System.Drawing.Point(10, 71);
            PicbUserName.Name = "PicbUserName";
            PicbUserName.Size = new System.Drawing.Size(18, 18);
            PicbUserName.TabIndex = 25;
            PicbUserName.TabStop = false;
            this.toolTip1.SetToolTip(PicbUserName, "The user name you use to get access to your database.  User names that have admin rights to your database.  E.g. \"sa\"");
            // 
            // PicbPassword
            //
            PicbPassword.ErrorImage = (System.Drawing.Image)resources.GetObject("PicbPassword.ErrorImage");
            PicbPassword.Image = (System.Drawing.Image)resources.GetObject("PicbPassword.Image");
            PicbPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            PicbPassword.InitialImage = (System.Drawing.Image)resources.GetObject("PicbPassword.InitialImage");
            PicbPassword.Location = new System.Drawing.Point(10, 98);
            PicbPassword.Name = "PicbPassword";
            PicbPassword.Size = new System.Drawing.Size(18, 18);
            PicbPassword.TabIndex = 24;
            PicbPassword.TabStop = false;
            this.toolTip1.SetToolTip(PicbPassword, "The database password paired with the user name above.  This field cannot be blank.  E.g. \"mypassword\".");
            // 
            // PicbShowPassword
            //
            PicbShowPassword.ErrorImage = null;
            PicbShowPassword.Image = (System.Drawing.Image)resources.GetObject("PicbShowPassword.Image");
            PicbShowPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            PicbShowPassword.InitialImage = null;
            PicbShowPassword.Location = new System.Drawing.Point(340, 97);
            PicbShowPassword.Name = "PicbShowPassword";
            PicbShowPassword.Size = new System.Drawing.Size(18, 18);
            PicbShowPassword.TabIndex = 23;
            PicbShowPassword.TabStop = false;
            this.toolTip1.SetToolTip(PicbShowPassword, "Masks' the password with an * when unchecked.  Shows the password when checked, and remembers the last password you entered when you close the application.");
            // 
            // PicbDatabaseName
            //
            PicbDatabaseName.ErrorImage = null;
            PicbDatabaseName.Image = (System.Drawing.Image)resources.GetObject("PicbDatabaseName.Image");
            PicbDatabaseName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            PicbDatabaseName.InitialImage = null;
            PicbDatabaseName.Location = new System.Drawing.Point(10, 47);
            PicbDatabaseName.Name = "PicbDatabaseName";
            PicbDatabaseName.Size = new System.Drawing.Size(18, 18);
            PicbDatabaseName.TabIndex = 20;
            PicbDatabaseName.TabStop = false;
            this.toolTip1.SetToolTip(PicbDatabaseName, "The database you want to generate code from.  E.g. \"NorthWind\"");
            // 
            // CbxRememberPassword
            //
            CbxRememberPassword.AutoSize = true;
            CbxRememberPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxRememberPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CbxRememberPassword.Location = new System.Drawing.Point(364, 99);
            CbxRememberPassword.Name = "CbxRememberPassword";
            CbxRememberPassword.Size = new System.Drawing.Size(102, 17);
            CbxRememberPassword.TabIndex = 5;
            CbxRememberPassword.Text = "Show Password";
            CbxRememberPassword.UseVisualStyleBackColor = true;
            CbxRememberPassword.CheckedChanged += new System.EventHandler(CbxRememberPassword_CheckedChanged);
            // 
            // label1
            //
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label1.Location = new System.Drawing.Point(34, 23);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(41, 13);
            label1.TabIndex = 15;
            label1.Text = "Server:";
            // 
            // TxtServer
            //
            TxtServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            TxtServer.Location = new System.Drawing.Point(127, 19);
            TxtServer.Name = "TxtServer";
            TxtServer.Size = new System.Drawing.Size(332, 20);
            TxtServer.TabIndex = 0;
            // 
            // TxtDatabase
            //
            TxtDatabase.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            TxtDatabase.Location = new System.Drawing.Point(127, 45);
            TxtDatabase.Name = "TxtDatabase";
            TxtDatabase.Size = new System.Drawing.Size(332, 20);
            TxtDatabase.TabIndex = 2;
            // 
            // TxtUserName
            //
            TxtUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            TxtUserName.Location = new System.Drawing.Point(127, 71);
            TxtUserName.Name = "TxtUserName";
            TxtUserName.Size = new System.Drawing.Size(332, 20);
            TxtUserName.TabIndex = 3;
            // 
            // TxtPassword
            //
            TxtPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            TxtPassword.Location = new System.Drawing.Point(127, 97);
            TxtPassword.Name = "TxtPassword";
            TxtPassword.PasswordChar = '*';
            TxtPassword.Size = new System.Drawing.Size(196, 20);
            TxtPassword.TabIndex = 4;
            // 
            // label4
            //
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label4.Location = new System.Drawing.Point(34, 101);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(56, 13);
            label4.TabIndex = 18;
            label4.Text = "Password:";
            // 
            // label2
            //
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label2.Location = new System.Drawing.Point(34, 48);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(87, 13);
            label2.TabIndex = 16;
            label2.Text = "Database Name:";
            // 
            // label3
            //
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label3.Location = new System.Drawing.Point(34, 74);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(63, 13);
            label3.TabIndex = 17;
            label3.Text = "User Name:";
            // 
            // TabGeneratedCode
            //
            TabGeneratedCode.Controls.Add(this.GbxWebApi);
            TabGeneratedCode.Controls.Add(this.groupBox4);
            TabGeneratedCode.Controls.Add(this.groupBox3);
            TabGeneratedCode.Controls.Add(this.groupBox2);
            TabGeneratedCode.Location = new System.Drawing.Point(4, 22);
            TabGeneratedCode.Name = "TabGeneratedCode";
            TabGeneratedCode.Padding = new System.Windows.Forms.Padding(3);
            TabGeneratedCode.Size = new System.Drawing.Size(504, 510);
            TabGeneratedCode.TabIndex = 0;
            TabGeneratedCode.Text = "Code Settings";
            TabGeneratedCode.UseVisualStyleBackColor = true;
            // 
            // GbxWebApi
            //
            GbxWebApi.Controls.Add(this.pictureBox58);
            GbxWebApi.Controls.Add(this.pictureBox59);
            GbxWebApi.Controls.Add(this.TxtWebAPINameDirectory);
            GbxWebApi.Controls.Add(this.label9);
            GbxWebApi.Controls.Add(this.label11);
            GbxWebApi.Controls.Add(this.TxtWebAPIName);
            GbxWebApi.Controls.Add(this.CbxUseWebApi);
            GbxWebApi.Controls.Add(this.pictureBox48);
            GbxWebApi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            GbxWebApi.Location = new System.Drawing.Point(13, 390);
            GbxWebApi.Name = "GbxWebApi";
            GbxWebApi.Size = new System.Drawing.Size(473, 109);
            GbxWebApi.TabIndex = _thingsToProcessAfterFileGenerationCtr;
            GbxWebApi.TabStop = false;
            GbxWebApi.Text = "Web API";
            // 
            // pictureBox58
            //
            pictureBox58.ErrorImage = null;
            pictureBox58.Image = (System.Drawing.Image)resources.GetObject("pictureBox58.Image");
            pictureBox58.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox58.InitialImage = null;
            pictureBox58.Location = new System.Drawing.Point(14, 76);
            pictureBox58.Name = "pictureBox58";
            pictureBox58.Size = new System.Drawing.Size(18, 18);
            pictureBox58.TabIndex = 48;
            pictureBox58.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox58, "The directory where the Web API project is generated in");
            // 
            // pictureBox59
            //
            pictureBox59.ErrorImage = null;
            pictureBox59.Image = (System.Drawing.Image)resources.GetObject("pictureBox59.Image");
            pictureBox59.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox59.InitialImage = null;
            pictureBox59.Location = new System.Drawing.Point(14, 49);
            pictureBox59.Name = "pictureBox59";
            pictureBox59.Size = new System.Drawing.Size(18, 18);
            pictureBox59.TabIndex = 45;
            pictureBox59.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox59, "Web API Name.  Name of the Web API project.");
            // 
            // TxtWebAPINameDirectory
            //
            TxtWebAPINameDirectory.Enabled = false;
            TxtWebAPINameDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            TxtWebAPINameDirectory.Location = new System.Drawing.Point(108, 75);
            TxtWebAPINameDirectory.Name = "TxtWebAPINameDirectory";
            TxtWebAPINameDirectory.Size = new System.Drawing.Size(351, 20);
            TxtWebAPINameDirectory.TabIndex = 46;
            // 
            // label9
            //
            label9.AutoSize = true;
            label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label9.Location = new System.Drawing.Point(35, 77);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(52, 13);
            label9.TabIndex = 47;
            label9.Text = "Directory:";
            // 
            // label11
            //
            label11.AutoSize = true;
            label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label11.Location = new System.Drawing.Point(35, 50);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(38, 13);
            label11.TabIndex = 44;
            label11.Text = "Name:";
            // 
            // TxtWebAPIName
            //
            TxtWebAPIName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            TxtWebAPIName.Location = new System.Drawing.Point(108, 47);
            TxtWebAPIName.Name = "TxtWebAPIName";
            TxtWebAPIName.Size = new System.Drawing.Size(351, 20);
            TxtWebAPIName.TabIndex = 43;
            // 
            // CbxUseWebApi
            //
            CbxUseWebApi.AutoSize = true;
            CbxUseWebApi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxUseWebApi.Location = new System.Drawing.Point(_thingsToProcessAfterFileGenerationCtr, 23);
            CbxUseWebApi.Name = "CbxUseWebApi";
            CbxUseWebApi.Size = new System.Drawing.Size(91, 17);
            CbxUseWebApi.TabIndex = 40;
            CbxUseWebApi.Text = "Use Web API";
            CbxUseWebApi.UseVisualStyleBackColor = true;
            // 
            // pictureBox48
            //
            pictureBox48.ErrorImage = null;
            pictureBox48.Image = (System.Drawing.Image)resources.GetObject("pictureBox48.Image");
            pictureBox48.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox48.InitialImage = null;
            pictureBox48.Location = new System.Drawing.Point(13, 22);
            pictureBox48.Name = "pictureBox48";
            pictureBox48.Size = new System.Drawing.Size(18, 18);
            pictureBox48.TabIndex = 41;
            pictureBox48.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox48, "Generates Web API which will encapsulate calls to the Business Objects.");
            // 
            // groupBox4
            //
            groupBox4.Controls.Add(this.pictureBox61);
            groupBox4.Controls.Add(this.CbxGenerateCodeExamples);
            groupBox4.Controls.Add(this.label13);
            groupBox4.Controls.Add(this.TxtDevServerPort);
            groupBox4.Controls.Add(this.pictureBox60);
            groupBox4.Controls.Add(this.pictureBox41);
            groupBox4.Controls.Add(this.pictureBox14);
            groupBox4.Controls.Add(this.TxtDirectory);
            groupBox4.Controls.Add(this.BtnBrowseCodeDirectory);
            groupBox4.Controls.Add(this.label6);
            groupBox4.Controls.Add(this.label12);
            groupBox4.Controls.Add(this.TxtWebAppName);
            groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            groupBox4.Location = new System.Drawing.Point(13, 143);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new System.Drawing.Size(473, 109);
            groupBox4.TabIndex = 36;
            groupBox4.TabStop = false;
            groupBox4.Text = "Web Application";
            // 
            // pictureBox61
            //
            pictureBox61.ErrorImage = null;
            pictureBox61.Image = (System.Drawing.Image)resources.GetObject("pictureBox61.Image");
            pictureBox61.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox61.InitialImage = null;
            pictureBox61.Location = new System.Drawing.Point(212, 77);
            pictureBox61.Name = "pictureBox61";
            pictureBox61.Size = new System.Drawing.Size(18, 18);
            pictureBox61.TabIndex = 51;
            pictureBox61.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox61, "Port used when the Web app is ran.  E.g.  http://localhost:12345/.  12345 is the port.  Only used during development.  ");
            // 
            // CbxGenerateCodeExamples
            //
            CbxGenerateCodeExamples.AutoSize = true;
            CbxGenerateCodeExamples.Checked = true;
            CbxGenerateCodeExamples.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxGenerateCodeExamples.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxGenerateCodeExamples.Location = new System.Drawing.Point(_thingsToProcessAfterFileGenerationCtr, 77);
            CbxGenerateCodeExamples.Name = "CbxGenerateCodeExamples";
            CbxGenerateCodeExamples.Size = new System.Drawing.Size(146, 17);
            CbxGenerateCodeExamples.TabIndex = 43;
            CbxGenerateCodeExamples.Text = "Generate Code Examples";
            CbxGenerateCodeExamples.UseVisualStyleBackColor = true;
            // 
            // label13
            //
            label13.AutoSize = true;
            label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label13.Location = new System.Drawing.Point(228, 78);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(86, 13);
            label13.TabIndex = 50;
            label13.Text = "Dev Server Port:";
            // 
            // TxtDevServerPort
            //
            TxtDevServerPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            TxtDevServerPort.Location = new System.Drawing.Point(321, 75);
            TxtDevServerPort.Name = "TxtDevServerPort";
            TxtDevServerPort.Size = new System.Drawing.Size(136, 20);
            TxtDevServerPort.TabIndex = 49;
            // 
            // pictureBox60
            //
            pictureBox60.ErrorImage = null;
            pictureBox60.Image = (System.Drawing.Image)resources.GetObject("pictureBox60.Image");
            pictureBox60.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox60.InitialImage = null;
            pictureBox60.Location = new System.Drawing.Point(13, 76);
            pictureBox60.Name = "pictureBox60";
            pictureBox60.Size = new System.Drawing.Size(18, 18);
            pictureBox60.TabIndex = 42;
            pictureBox60.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox60, "Generates code examples");
            // 
            // pictureBox41
            //
            pictureBox41.ErrorImage = null;
            pictureBox41.Image = (System.Drawing.Image)resources.GetObject("pictureBox41.Image");
            pictureBox41.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox41.InitialImage = null;
            pictureBox41.Location = new System.Drawing.Point(13, 27);
            pictureBox41.Name = "pictureBox41";
            pictureBox41.Size = new System.Drawing.Size(18, 18);
            pictureBox41.TabIndex = 39;
            pictureBox41.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox41, "The Name of the Web Application you want generated.  A folder will be generated as a root folder inside the Directory below.");
            // 
            // pictureBox14
            //
            pictureBox14.ErrorImage = null;
            pictureBox14.Image = (System.Drawing.Image)resources.GetObject("pictureBox14.Image");
            pictureBox14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox14.InitialImage = null;
            pictureBox14.Location = new System.Drawing.Point(13, 52);
            pictureBox14.Name = "pictureBox14";
            pictureBox14.Size = new System.Drawing.Size(18, 18);
            pictureBox14.TabIndex = 38;
            pictureBox14.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox14, "The base directory where all ASP.Net 5Core objects (models, views, controllers, etc) and business objects are generated");
            // 
            // TxtDirectory
            //
            TxtDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            TxtDirectory.Location = new System.Drawing.Point(107, 51);
            TxtDirectory.Name = "TxtDirectory";
            TxtDirectory.Size = new System.Drawing.Size(273, 20);
            TxtDirectory.TabIndex = 35;
            TxtDirectory.TextChanged += new System.EventHandler(this.TxtDirectory_TextChanged);
            // 
            // BtnBrowseCodeDirectory
            //
            BtnBrowseCodeDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            BtnBrowseCodeDirectory.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            BtnBrowseCodeDirectory.Location = new System.Drawing.Point(386, 51);
            BtnBrowseCodeDirectory.Name = "BtnBrowseCodeDirectory";
            BtnBrowseCodeDirectory.Size = new System.Drawing.Size(71, 20);
            BtnBrowseCodeDirectory.TabIndex = 36;
            BtnBrowseCodeDirectory.Text = "browse...";
            BtnBrowseCodeDirectory.UseVisualStyleBackColor = true;
            BtnBrowseCodeDirectory.Click += new System.EventHandler(BtnBrowseCodeDirectory_Click);
            // 
            // label12
            //
            label12.AutoSize = true;
            label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label12.Location = new System.Drawing.Point(34, 28);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(38, 13);
            label12.TabIndex = 19;
            label12.Text = "Name:";
            // 
            // groupBox3
            //
            groupBox3.Controls.Add(this.pictureBox9);
            groupBox3.Controls.Add(this.pictureBox6);
            groupBox3.Controls.Add(this.pictureBox7);
            groupBox3.Controls.Add(this.pictureBox8);
            groupBox3.Controls.Add(this.RbtnGenerateFromSelectedViews);
            groupBox3.Controls.Add(this.RbtnGenerateFromSelectedTables);
            groupBox3.Controls.Add(this.RbtnGenerateFromAllViews);
            groupBox3.Controls.Add(this.RbtnGenerateFromAllTables);
            groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            groupBox3.Location = new System.Drawing.Point(13, 13);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(473, 119);
            groupBox3.TabIndex = 25;
            groupBox3.TabStop = false;
            groupBox3.Text = "Database Objects to Generate From";
            // 
            // pictureBox9
            //
            pictureBox9.ErrorImage = null;
            pictureBox9.Image = (System.Drawing.Image)resources.GetObject("pictureBox9.Image");
            pictureBox9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox9.InitialImage = null;
            pictureBox9.Location = new System.Drawing.Point(13, 21);
            pictureBox9.Name = "pictureBox9";
            pictureBox9.Size = new System.Drawing.Size(18, 18);
            pictureBox9.TabIndex = 39;
            pictureBox9.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox9, "Genetates models, views, controllers and code for all tables in the database.\r\n");
            // 
            // pictureBox6
            //
            pictureBox6.ErrorImage = null;
            pictureBox6.Image = (System.Drawing.Image)resources.GetObject("pictureBox6.Image");
            pictureBox6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox6.InitialImage = null;
            pictureBox6.Location = new System.Drawing.Point(13, 67);
            pictureBox6.Name = "pictureBox6";
            pictureBox6.Size = new System.Drawing.Size(18, 18);
            pictureBox6.TabIndex = 29;
            pictureBox6.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox6, "Genetates models, views, controllers and code for selected tables you choose from the Selected Tables tab.");
            // 
            // pictureBox7
            //
            pictureBox7.ErrorImage = null;
            pictureBox7.Image = (System.Drawing.Image)resources.GetObject("pictureBox7.Image");
            pictureBox7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox7.InitialImage = null;
            pictureBox7.Location = new System.Drawing.Point(13, 90);
            pictureBox7.Name = "pictureBox7";
            pictureBox7.Size = new System.Drawing.Size(18, 18);
            pictureBox7.TabIndex = 28;
            pictureBox7.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox7, "Genetates models, views, controllers and code for selected views you choose from the Selected Views tab.    Note: Generates List (Read Only) views under UI Settings.");
            // 
            // pictureBox8
            //
            pictureBox8.ErrorImage = null;
            pictureBox8.Image = (System.Drawing.Image)resources.GetObject("pictureBox8.Image");
            pictureBox8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox8.InitialImage = null;
            pictureBox8.Location = new System.Drawing.Point(13, 44);
            pictureBox8.Name = "pictureBox8";
            pictureBox8.Size = new System.Drawing.Size(18, 18);
            pictureBox8.TabIndex = 27;
            pictureBox8.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox8, "Genetates models, views, controllers and code for all views in the database.  Note: Generates List (Read Only) views under UI Settings.");
            // 
            // RbtnGenerateFromAllTables
            //
            RbtnGenerateFromAllTables.AutoSize = true;
            RbtnGenerateFromAllTables.Checked = true;
            RbtnGenerateFromAllTables.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            RbtnGenerateFromAllTables.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            RbtnGenerateFromAllTables.Location = new System.Drawing.Point(_thingsToProcessAfterFileGenerationCtr, 21);
            RbtnGenerateFromAllTables.Name = "RbtnGenerateFromAllTables";
            RbtnGenerateFromAllTables.Size = new System.Drawing.Size(71, 17);
            RbtnGenerateFromAllTables.TabIndex = 0;
            RbtnGenerateFromAllTables.TabStop = true;
            RbtnGenerateFromAllTables.Text = "All Tables";
            RbtnGenerateFromAllTables.UseVisualStyleBackColor = true;
            RbtnGenerateFromAllTables.CheckedChanged += new System.EventHandler(RbtnGenerateFromAllTables_CheckedChanged);
            // 
            // TabUISettings
            //
            TabUISettings.Controls.Add(this.GbxViewNames);
            TabUISettings.Controls.Add(this.GbxThemes);
            TabUISettings.Controls.Add(this.GbxWebFormsToGenerate);
            TabUISettings.Location = new System.Drawing.Point(4, 22);
            TabUISettings.Name = "TabUISettings";
            TabUISettings.Size = new System.Drawing.Size(504, 510);
            TabUISettings.TabIndex = 4;
            TabUISettings.Text = "UI Settings";
            TabUISettings.UseVisualStyleBackColor = true;
            // 
            // GbxViewNames
            //
            GbxViewNames.Controls.Add(this.TxtListMasterDetailSubGrid);
            GbxViewNames.Controls.Add(this.TxtListMasterDetailGrid);
            GbxViewNames.Controls.Add(this.TxtListForeach);
            GbxViewNames.Controls.Add(this.TxtListScrollLoad);
            GbxViewNames.Controls.Add(this.TxtListInline);
            GbxViewNames.Controls.Add(this.TxtListTotals);
            GbxViewNames.Controls.Add(this.TxtListTotalsGroupedBy);
            GbxViewNames.Controls.Add(this.TxtUnbound);
            GbxViewNames.Controls.Add(this.TxtListSearch);
            GbxViewNames.Controls.Add(this.TxtListCrudRedirect);
            GbxViewNames.Controls.Add(this.TxtAdd);
            GbxViewNames.Controls.Add(this.TxtUpdate);
            GbxViewNames.Controls.Add(this.TxtDetails);
            GbxViewNames.Controls.Add(this.TxtListReadOnly);
            GbxViewNames.Controls.Add(this.TxtListCrud);
            GbxViewNames.Controls.Add(this.TxtListGroupedBy);
            GbxViewNames.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            GbxViewNames.Location = new System.Drawing.Point(300, 80);
            GbxViewNames.Name = "GbxViewNames";
            GbxViewNames.Size = new System.Drawing.Size(189, 413);
            GbxViewNames.TabIndex = 29;
            GbxViewNames.TabStop = false;
            GbxViewNames.Text = "View Names";
            // 
            // TxtListTotals
            //
            TxtListTotals.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            TxtListTotals.Location = new System.Drawing.Point(9, 190);
            TxtListTotals.Name = "TxtListTotals";
            TxtListTotals.Size = new System.Drawing.Size(172, 20);
            TxtListTotals.TabIndex = 76;
            TxtListTotals.Text = "ListTotals";
            // 
            // TxtListTotalsGroupedBy
            //
            TxtListTotalsGroupedBy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            TxtListTotalsGroupedBy.Location = new System.Drawing.Point(9, 214);
            TxtListTotalsGroupedBy.Name = "TxtListTotalsGroupedBy";
            TxtListTotalsGroupedBy.Size = new System.Drawing.Size(172, 20);
            TxtListTotalsGroupedBy.TabIndex = 73;
            TxtListTotalsGroupedBy.Text = "ListTotalsGroupedBy";
            // 
            // TxtUnbound
            //
            TxtUnbound.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            TxtUnbound.Location = new System.Drawing.Point(9, 378);
            TxtUnbound.Name = "TxtUnbound";
            TxtUnbound.Size = new System.Drawing.Size(172, 20);
            TxtUnbound.TabIndex = 72;
            TxtUnbound.Text = "Unbound";
            // 
            // TxtListSearch
            //
            TxtListSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            TxtListSearch.Location = new System.Drawing.Point(9, 237);
            TxtListSearch.Name = "TxtListSearch";
            TxtListSearch.Size = new System.Drawing.Size(172, 20);
            TxtListSearch.TabIndex = 75;
            TxtListSearch.Text = "ListSearch";
            // 
            // TxtListCrudRedirect
            //
            TxtListCrudRedirect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            TxtListCrudRedirect.Location = new System.Drawing.Point(9, 30);
            TxtListCrudRedirect.Name = "TxtListCrudRedirect";
            TxtListCrudRedirect.Size = new System.Drawing.Size(172, 20);
            TxtListCrudRedirect.TabIndex = 63;
            TxtListCrudRedirect.Text = "ListCrudRedirect";
            // 
            // TxtAdd
            //
            TxtAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            TxtAdd.Location = new System.Drawing.Point(9, 54);
            TxtAdd.Name = "TxtAdd";
            TxtAdd.Size = new System.Drawing.Size(172, 20);
            TxtAdd.TabIndex = 64;
            TxtAdd.Text = "Add";
            // 
            // TxtUpdate
            //
            TxtUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            TxtUpdate.Location = new System.Drawing.Point(9, 76);
            TxtUpdate.Name = "TxtUpdate";
            TxtUpdate.Size = new System.Drawing.Size(172, 20);
            TxtUpdate.TabIndex = 71;
            TxtUpdate.Text = "Update";
            // 
            // TxtDetails
            //
            TxtDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            TxtDetails.Location = new System.Drawing.Point(9, 100);
            TxtDetails.Name = "TxtDetails";
            TxtDetails.Size = new System.Drawing.Size(172, 20);
            TxtDetails.TabIndex = 65;
            TxtDetails.Text = "Details";
            // 
            // TxtListReadOnly
            //
            TxtListReadOnly.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            TxtListReadOnly.Location = new System.Drawing.Point(9, 122);
            TxtListReadOnly.Name = "TxtListReadOnly";
            TxtListReadOnly.Size = new System.Drawing.Size(172, 20);
            TxtListReadOnly.TabIndex = 66;
            TxtListReadOnly.Text = "ListReadOnly";
            // 
            // TxtListCrud
            //
            TxtListCrud.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            TxtListCrud.Location = new System.Drawing.Point(9, 145);
            TxtListCrud.Name = "TxtListCrud";
            TxtListCrud.Size = new System.Drawing.Size(172, 20);
            TxtListCrud.TabIndex = 67;
            TxtListCrud.Text = "ListCrud";
            // 
            // TxtListGroupedBy
            //
            TxtListGroupedBy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            TxtListGroupedBy.Location = new System.Drawing.Point(9, 168);
            TxtListGroupedBy.Name = "TxtListGroupedBy";
            TxtListGroupedBy.Size = new System.Drawing.Size(172, 20);
            TxtListGroupedBy.TabIndex = 68;
            TxtListGroupedBy.Text = "ListGroupedBy";
            // 
            // TabAppSettings
            //
            TabAppSettings.Controls.Add(this.pictureBox66);
            TabAppSettings.Controls.Add(this.GbxOverwriteWebApiFiles);
            TabAppSettings.Controls.Add(this.GbxOverwriteBusinessDataLayerFiles);
            TabAppSettings.Controls.Add(this.BtnCheckForUpdates);
            TabAppSettings.Controls.Add(this.CbxAutomaticallyOpenTab);
            TabAppSettings.Controls.Add(this.GbxOverwriteFiles);
            TabAppSettings.Controls.Add(this.BtnRestoreAllSettings);
            TabAppSettings.Controls.Add(this.TxtAppFilesDirectory);
            TabAppSettings.Controls.Add(this.BtnBrowseAppDirectory);
            TabAppSettings.Controls.Add(this.label7);
            TabAppSettings.Controls.Add(this.pictureBox38);
            TabAppSettings.Location = new System.Drawing.Point(4, 22);
            TabAppSettings.Name = "TabAppSettings";
            TabAppSettings.Size = new System.Drawing.Size(504, 510);
            TabAppSettings.TabIndex = 5;
            TabAppSettings.Text = "App Settings";
            TabAppSettings.UseVisualStyleBackColor = true;
            // 
            // pictureBox66
            //
            pictureBox66.ErrorImage = null;
            pictureBox66.Image = (System.Drawing.Image)resources.GetObject("pictureBox66.Image");
            pictureBox66.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox66.InitialImage = null;
            pictureBox66.Location = new System.Drawing.Point(21, 388);
            pictureBox66.Name = "pictureBox66";
            pictureBox66.Size = new System.Drawing.Size(18, 18);
            pictureBox66.TabIndex = 68;
            pictureBox66.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox66, "Opens the Selected Tables/Selected Views tab when the Selected Tables/Selected Views is selected on the Code Settings tab.");
            // 
            // GbxOverwriteWebApiFiles
            //
            GbxOverwriteWebApiFiles.Controls.Add(this.pictureBox65);
            GbxOverwriteWebApiFiles.Controls.Add(this.CbxOverwriteAppConfigWebApi);
            GbxOverwriteWebApiFiles.Controls.Add(this.pictureBox64);
            GbxOverwriteWebApiFiles.Controls.Add(this.CbxOverwriteStartUpClassWebApi);
            GbxOverwriteWebApiFiles.Controls.Add(this.CbxOverwriteProgramClassWebApi);
            GbxOverwriteWebApiFiles.Controls.Add(this.pictureBox63);
            GbxOverwriteWebApiFiles.Controls.Add(this.CbxOverwriteAppSettingsJsonWebApi);
            GbxOverwriteWebApiFiles.Controls.Add(this.pictureBox62);
            GbxOverwriteWebApiFiles.Controls.Add(this.pictureBox25);
            GbxOverwriteWebApiFiles.Controls.Add(this.CbxOverwriteLaunchSettingsJsonWebApi);
            GbxOverwriteWebApiFiles.Controls.Add(this.pictureBox33);
            GbxOverwriteWebApiFiles.Controls.Add(this.CbxOverwriteProjectJsonWebApi);
            GbxOverwriteWebApiFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            GbxOverwriteWebApiFiles.Location = new System.Drawing.Point(18, 282);
            GbxOverwriteWebApiFiles.Name = "GbxOverwriteWebApiFiles";
            GbxOverwriteWebApiFiles.Size = new System.Drawing.Size(464, 98);
            GbxOverwriteWebApiFiles.TabIndex = 67;
            GbxOverwriteWebApiFiles.TabStop = false;
            GbxOverwriteWebApiFiles.Text = "Overwrite Web API Files";
            // 
            // pictureBox65
            //
            pictureBox65.ErrorImage = null;
            pictureBox65.Image = (System.Drawing.Image)resources.GetObject("pictureBox65.Image");
            pictureBox65.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox65.InitialImage = null;
            pictureBox65.Location = new System.Drawing.Point(256, 65);
            pictureBox65.Name = "pictureBox65";
            pictureBox65.Size = new System.Drawing.Size(18, 18);
            pictureBox65.TabIndex = 111;
            pictureBox65.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox65, "Overwrites the generated Web.config file in the Root directory.");
            // 
            // CbxOverwriteAppConfigWebApi
            //
            CbxOverwriteAppConfigWebApi.AutoSize = true;
            CbxOverwriteAppConfigWebApi.Checked = true;
            CbxOverwriteAppConfigWebApi.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxOverwriteAppConfigWebApi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxOverwriteAppConfigWebApi.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CbxOverwriteAppConfigWebApi.Location = new System.Drawing.Point(283, 66);
            CbxOverwriteAppConfigWebApi.Name = "CbxOverwriteAppConfigWebApi";
            CbxOverwriteAppConfigWebApi.Size = new System.Drawing.Size(124, 17);
            CbxOverwriteAppConfigWebApi.TabIndex = 110;
            CbxOverwriteAppConfigWebApi.Text = "Overwrite app.config";
            CbxOverwriteAppConfigWebApi.UseVisualStyleBackColor = true;
            // 
            // pictureBox64
            //
            pictureBox64.ErrorImage = null;
            pictureBox64.Image = (System.Drawing.Image)resources.GetObject("pictureBox64.Image");
            pictureBox64.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox64.InitialImage = null;
            pictureBox64.Location = new System.Drawing.Point(256, 22);
            pictureBox64.Name = "pictureBox64";
            pictureBox64.Size = new System.Drawing.Size(18, 18);
            pictureBox64.TabIndex = 109;
            pictureBox64.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox64, "Overwrites the StartUp Class file.");
            // 
            // CbxOverwriteStartUpClassWebApi
            //
            CbxOverwriteStartUpClassWebApi.AutoSize = true;
            CbxOverwriteStartUpClassWebApi.Checked = true;
            CbxOverwriteStartUpClassWebApi.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxOverwriteStartUpClassWebApi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxOverwriteStartUpClassWebApi.Location = new System.Drawing.Point(283, 24);
            CbxOverwriteStartUpClassWebApi.Name = "CbxOverwriteStartUpClassWebApi";
            CbxOverwriteStartUpClassWebApi.Size = new System.Drawing.Size(138, 17);
            CbxOverwriteStartUpClassWebApi.TabIndex = 108;
            CbxOverwriteStartUpClassWebApi.Text = "Overwrite StartUp Class";
            CbxOverwriteStartUpClassWebApi.UseVisualStyleBackColor = true;
            // 
            // CbxOverwriteProgramClassWebApi
            //
            CbxOverwriteProgramClassWebApi.AutoSize = true;
            CbxOverwriteProgramClassWebApi.Checked = true;
            CbxOverwriteProgramClassWebApi.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxOverwriteProgramClassWebApi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxOverwriteProgramClassWebApi.Location = new System.Drawing.Point(40, 67);
            CbxOverwriteProgramClassWebApi.Name = "CbxOverwriteProgramClassWebApi";
            CbxOverwriteProgramClassWebApi.Size = new System.Drawing.Size(141, 17);
            CbxOverwriteProgramClassWebApi.TabIndex = 107;
            CbxOverwriteProgramClassWebApi.Text = "Overwrite Program Class";
            CbxOverwriteProgramClassWebApi.UseVisualStyleBackColor = true;
            // 
            // pictureBox63
            //
            pictureBox63.ErrorImage = null;
            pictureBox63.Image = (System.Drawing.Image)resources.GetObject("pictureBox63.Image");
            pictureBox63.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox63.InitialImage = null;
            pictureBox63.Location = new System.Drawing.Point(13, 66);
            pictureBox63.Name = "pictureBox63";
            pictureBox63.Size = new System.Drawing.Size(18, 18);
            pictureBox63.TabIndex = 106;
            pictureBox63.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox63, "Overwrites the Program Class file.");
            // 
            // CbxOverwriteAppSettingsJsonWebApi
            //
            CbxOverwriteAppSettingsJsonWebApi.AutoSize = true;
            CbxOverwriteAppSettingsJsonWebApi.Checked = true;
            CbxOverwriteAppSettingsJsonWebApi.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxOverwriteAppSettingsJsonWebApi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxOverwriteAppSettingsJsonWebApi.Location = new System.Drawing.Point(40, 45);
            CbxOverwriteAppSettingsJsonWebApi.Name = "CbxOverwriteAppSettingsJsonWebApi";
            CbxOverwriteAppSettingsJsonWebApi.Size = new System.Drawing.Size(150, 17);
            CbxOverwriteAppSettingsJsonWebApi.TabIndex = 105;
            CbxOverwriteAppSettingsJsonWebApi.Text = "Overwrite appsettings.json";
            CbxOverwriteAppSettingsJsonWebApi.UseVisualStyleBackColor = true;
            // 
            // pictureBox62
            //
            pictureBox62.ErrorImage = null;
            pictureBox62.Image = (System.Drawing.Image)resources.GetObject("pictureBox62.Image");
            pictureBox62.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox62.InitialImage = null;
            pictureBox62.Location = new System.Drawing.Point(13, 44);
            pictureBox62.Name = "pictureBox62";
            pictureBox62.Size = new System.Drawing.Size(18, 18);
            pictureBox62.TabIndex = 104;
            pictureBox62.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox62, "Overwrites the appsetting.json file.");
            // 
            // pictureBox25
            //
            pictureBox25.ErrorImage = null;
            pictureBox25.Image = (System.Drawing.Image)resources.GetObject("pictureBox25.Image");
            pictureBox25.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox25.InitialImage = null;
            pictureBox25.Location = new System.Drawing.Point(256, 44);
            pictureBox25.Name = "pictureBox25";
            pictureBox25.Size = new System.Drawing.Size(18, 18);
            pictureBox25.TabIndex = 99;
            pictureBox25.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox25, "Overwrites the project.json and project.lock.json files.");
            // 
            // CbxOverwriteLaunchSettingsJsonWebApi
            //
            CbxOverwriteLaunchSettingsJsonWebApi.AutoSize = true;
            CbxOverwriteLaunchSettingsJsonWebApi.Checked = true;
            CbxOverwriteLaunchSettingsJsonWebApi.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxOverwriteLaunchSettingsJsonWebApi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxOverwriteLaunchSettingsJsonWebApi.Location = new System.Drawing.Point(40, 23);
            CbxOverwriteLaunchSettingsJsonWebApi.Name = "CbxOverwriteLaunchSettingsJsonWebApi";
            CbxOverwriteLaunchSettingsJsonWebApi.Size = new System.Drawing.Size(166, 17);
            CbxOverwriteLaunchSettingsJsonWebApi.TabIndex = 91;
            CbxOverwriteLaunchSettingsJsonWebApi.Text = "Overwrite launchSettings.json";
            CbxOverwriteLaunchSettingsJsonWebApi.UseVisualStyleBackColor = true;
            // 
            // pictureBox33
            //
            pictureBox33.ErrorImage = null;
            pictureBox33.Image = (System.Drawing.Image)resources.GetObject("pictureBox33.Image");
            pictureBox33.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox33.InitialImage = null;
            pictureBox33.Location = new System.Drawing.Point(13, 22);
            pictureBox33.Name = "pictureBox33";
            pictureBox33.Size = new System.Drawing.Size(18, 18);
            pictureBox33.TabIndex = 90;
            pictureBox33.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox33, "Overwrites the launchSettings.json under properties.");
            // 
            // CbxOverwriteProjectJsonWebApi
            //
            CbxOverwriteProjectJsonWebApi.AutoSize = true;
            CbxOverwriteProjectJsonWebApi.Checked = true;
            CbxOverwriteProjectJsonWebApi.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxOverwriteProjectJsonWebApi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxOverwriteProjectJsonWebApi.Location = new System.Drawing.Point(283, 45);
            CbxOverwriteProjectJsonWebApi.Name = "CbxOverwriteProjectJsonWebApi";
            CbxOverwriteProjectJsonWebApi.Size = new System.Drawing.Size(128, 17);
            CbxOverwriteProjectJsonWebApi.TabIndex = 98;
            CbxOverwriteProjectJsonWebApi.Text = "Overwrite project.json";
            CbxOverwriteProjectJsonWebApi.UseVisualStyleBackColor = true;
            // 
            // GbxOverwriteBusinessDataLayerFiles
            //
            GbxOverwriteBusinessDataLayerFiles.Controls.Add(this.CbxOverwriteAssemblyInfo);
            GbxOverwriteBusinessDataLayerFiles.Controls.Add(this.pictureBox40);
            GbxOverwriteBusinessDataLayerFiles.Controls.Add(this.CbxOverwriteAppSettingsClass);
            GbxOverwriteBusinessDataLayerFiles.Controls.Add(this.pictureBox36);
            GbxOverwriteBusinessDataLayerFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            GbxOverwriteBusinessDataLayerFiles.Location = new System.Drawing.Point(18, 218);
            GbxOverwriteBusinessDataLayerFiles.Name = "GbxOverwriteBusinessDataLayerFiles";
            GbxOverwriteBusinessDataLayerFiles.Size = new System.Drawing.Size(464, 52);
            GbxOverwriteBusinessDataLayerFiles.TabIndex = 65;
            GbxOverwriteBusinessDataLayerFiles.TabStop = false;
            GbxOverwriteBusinessDataLayerFiles.Text = "Overwrite Business/Data Layer Files";
            // 
            // CbxOverwriteAssemblyInfo
            //
            CbxOverwriteAssemblyInfo.AutoSize = true;
            CbxOverwriteAssemblyInfo.Checked = true;
            CbxOverwriteAssemblyInfo.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxOverwriteAssemblyInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxOverwriteAssemblyInfo.Location = new System.Drawing.Point(40, 22);
            CbxOverwriteAssemblyInfo.Name = "CbxOverwriteAssemblyInfo";
            CbxOverwriteAssemblyInfo.Size = new System.Drawing.Size(164, 17);
            CbxOverwriteAssemblyInfo.TabIndex = 99;
            CbxOverwriteAssemblyInfo.Text = "Overwrite AssemblyInfo Class";
            CbxOverwriteAssemblyInfo.UseVisualStyleBackColor = true;
            // 
            // pictureBox40
            //
            pictureBox40.ErrorImage = null;
            pictureBox40.Image = (System.Drawing.Image)resources.GetObject("pictureBox40.Image");
            pictureBox40.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox40.InitialImage = null;
            pictureBox40.Location = new System.Drawing.Point(13, 21);
            pictureBox40.Name = "pictureBox40";
            pictureBox40.Size = new System.Drawing.Size(18, 18);
            pictureBox40.TabIndex = 98;
            pictureBox40.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox40, "Overwrites the AssemblyInfo Class in the Properties folder.");
            // 
            // CbxOverwriteAppSettingsClass
            //
            CbxOverwriteAppSettingsClass.AutoSize = true;
            CbxOverwriteAppSettingsClass.Checked = true;
            CbxOverwriteAppSettingsClass.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxOverwriteAppSettingsClass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxOverwriteAppSettingsClass.Location = new System.Drawing.Point(283, 22);
            CbxOverwriteAppSettingsClass.Name = "CbxOverwriteAppSettingsClass";
            CbxOverwriteAppSettingsClass.Size = new System.Drawing.Size(159, 17);
            CbxOverwriteAppSettingsClass.TabIndex = 80;
            CbxOverwriteAppSettingsClass.Text = "Overwrite AppSettings Class";
            CbxOverwriteAppSettingsClass.UseVisualStyleBackColor = true;
            // 
            // pictureBox36
            //
            pictureBox36.ErrorImage = null;
            pictureBox36.Image = (System.Drawing.Image)resources.GetObject("pictureBox36.Image");
            pictureBox36.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox36.InitialImage = null;
            pictureBox36.Location = new System.Drawing.Point(256, 21);
            pictureBox36.Name = "pictureBox36";
            pictureBox36.Size = new System.Drawing.Size(18, 18);
            pictureBox36.TabIndex = 96;
            pictureBox36.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox36, "Overwrites the project.json and project.lock.json files.");
            // 
            // BtnCheckForUpdates
            //
            BtnCheckForUpdates.Location = new System.Drawing.Point(267, 473);
            BtnCheckForUpdates.Name = "BtnCheckForUpdates";
            BtnCheckForUpdates.Size = new System.Drawing.Size(215, 25);
            BtnCheckForUpdates.TabIndex = 64;
            BtnCheckForUpdates.Text = "Check for Updates";
            BtnCheckForUpdates.UseVisualStyleBackColor = true;
            BtnCheckForUpdates.Click += new System.EventHandler(BtnCheckForUpdates_Click);
            // 
            // CbxAutomaticallyOpenTab
            //
            CbxAutomaticallyOpenTab.AutoSize = true;
            CbxAutomaticallyOpenTab.Checked = true;
            CbxAutomaticallyOpenTab.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxAutomaticallyOpenTab.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CbxAutomaticallyOpenTab.Location = new System.Drawing.Point(45, 392);
            CbxAutomaticallyOpenTab.Name = "CbxAutomaticallyOpenTab";
            CbxAutomaticallyOpenTab.Size = new System.Drawing.Size(303, 17);
            CbxAutomaticallyOpenTab.TabIndex = 62;
            CbxAutomaticallyOpenTab.Text = "Automatically Open Selected Tables or Selected Views tab";
            CbxAutomaticallyOpenTab.UseVisualStyleBackColor = true;
            // 
            // GbxOverwriteFiles
            //
            GbxOverwriteFiles.Controls.Add(this.CbxOverwriteStartUpClass);
            GbxOverwriteFiles.Controls.Add(this.CbxOverwriteFunctionsFile);
            GbxOverwriteFiles.Controls.Add(this.CbxOverwriteSiteCss);
            GbxOverwriteFiles.Controls.Add(this.pictureBox37);
            GbxOverwriteFiles.Controls.Add(this.CbxOverwriteProjectJson);
            GbxOverwriteFiles.Controls.Add(this.pictureBox30);
            GbxOverwriteFiles.Controls.Add(this.CbxOverwriteAppConfig);
            GbxOverwriteFiles.Controls.Add(this.pictureBox53);
            GbxOverwriteFiles.Controls.Add(this.pictureBox35);
            GbxOverwriteFiles.Controls.Add(this.CbxOverwriteViewStartPage);
            GbxOverwriteFiles.Controls.Add(this.pictureBox23);
            GbxOverwriteFiles.Controls.Add(this.pictureBox18);
            GbxOverwriteFiles.Controls.Add(this.CbxOverwriteProgramClass);
            GbxOverwriteFiles.Controls.Add(this.CbxOverwriteLayoutPage);
            GbxOverwriteFiles.Controls.Add(this.pictureBox52);
            GbxOverwriteFiles.Controls.Add(this.pictureBox12);
            GbxOverwriteFiles.Controls.Add(this.CbxOverwriteAppSettingsJson);
            GbxOverwriteFiles.Controls.Add(this.pictureBox31);
            GbxOverwriteFiles.Controls.Add(this.pictureBox45);
            GbxOverwriteFiles.Controls.Add(this.pictureBox43);
            GbxOverwriteFiles.Controls.Add(this.pictureBox32);
            GbxOverwriteFiles.Controls.Add(this.CbxOverwriteLaunchSettingsJson);
            GbxOverwriteFiles.Controls.Add(this.pictureBox44);
            GbxOverwriteFiles.Controls.Add(this.pictureBox28);
            GbxOverwriteFiles.Controls.Add(this.CbxOverwriteViewImportsView);
            GbxOverwriteFiles.Controls.Add(this.CbxOverwriteBowerJson);
            GbxOverwriteFiles.Controls.Add(this.CbxOverwriteBundleConfigJson);
            GbxOverwriteFiles.Controls.Add(this.CbxOverwriteValidationScriptsPartialView);
            GbxOverwriteFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            GbxOverwriteFiles.Location = new System.Drawing.Point(18, 15);
            GbxOverwriteFiles.Name = "GbxOverwriteFiles";
            GbxOverwriteFiles.Size = new System.Drawing.Size(464, 191);
            GbxOverwriteFiles.TabIndex = 32;
            GbxOverwriteFiles.TabStop = false;
            GbxOverwriteFiles.Text = "Overwrite Web Application Files ";
            // 
            // CbxOverwriteStartUpClass
            //
            CbxOverwriteStartUpClass.AutoSize = true;
            CbxOverwriteStartUpClass.Checked = true;
            CbxOverwriteStartUpClass.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxOverwriteStartUpClass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxOverwriteStartUpClass.Location = new System.Drawing.Point(283, 117);
            CbxOverwriteStartUpClass.Name = "CbxOverwriteStartUpClass";
            CbxOverwriteStartUpClass.Size = new System.Drawing.Size(138, 17);
            CbxOverwriteStartUpClass.TabIndex = 118;
            CbxOverwriteStartUpClass.Text = "Overwrite StartUp Class";
            CbxOverwriteStartUpClass.UseVisualStyleBackColor = true;
            // 
            // CbxOverwriteFunctionsFile
            //
            CbxOverwriteFunctionsFile.AutoSize = true;
            CbxOverwriteFunctionsFile.Checked = true;
            CbxOverwriteFunctionsFile.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxOverwriteFunctionsFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxOverwriteFunctionsFile.Location = new System.Drawing.Point(40, 72);
            CbxOverwriteFunctionsFile.Name = "CbxOverwriteFunctionsFile";
            CbxOverwriteFunctionsFile.Size = new System.Drawing.Size(148, 17);
            CbxOverwriteFunctionsFile.TabIndex = 117;
            CbxOverwriteFunctionsFile.Text = "Overwrite Functions Class";
            CbxOverwriteFunctionsFile.UseVisualStyleBackColor = true;
            // 
            // CbxOverwriteSiteCss
            //
            CbxOverwriteSiteCss.AutoSize = true;
            CbxOverwriteSiteCss.Checked = true;
            CbxOverwriteSiteCss.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxOverwriteSiteCss.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxOverwriteSiteCss.Location = new System.Drawing.Point(40, 48);
            CbxOverwriteSiteCss.Name = "CbxOverwriteSiteCss";
            CbxOverwriteSiteCss.Size = new System.Drawing.Size(109, 17);
            CbxOverwriteSiteCss.TabIndex = 116;
            CbxOverwriteSiteCss.Text = "Overwrite site.css";
            CbxOverwriteSiteCss.UseVisualStyleBackColor = true;
            // 
            // pictureBox37
            //
            pictureBox37.ErrorImage = null;
            pictureBox37.Image = (System.Drawing.Image)resources.GetObject("pictureBox37.Image");
            pictureBox37.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox37.InitialImage = null;
            pictureBox37.Location = new System.Drawing.Point(256, 139);
            pictureBox37.Name = "pictureBox37";
            pictureBox37.Size = new System.Drawing.Size(18, 18);
            pictureBox37.TabIndex = 115;
            pictureBox37.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox37, "Overwrites the project.json and project.lock.json files.");
            // 
            // CbxOverwriteProjectJson
            //
            CbxOverwriteProjectJson.AutoSize = true;
            CbxOverwriteProjectJson.Checked = true;
            CbxOverwriteProjectJson.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxOverwriteProjectJson.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxOverwriteProjectJson.Location = new System.Drawing.Point(283, 140);
            CbxOverwriteProjectJson.Name = "CbxOverwriteProjectJson";
            CbxOverwriteProjectJson.Size = new System.Drawing.Size(128, 17);
            CbxOverwriteProjectJson.TabIndex = 114;
            CbxOverwriteProjectJson.Text = "Overwrite project.json";
            CbxOverwriteProjectJson.UseVisualStyleBackColor = true;
            // 
            // pictureBox30
            //
            pictureBox30.ErrorImage = null;
            pictureBox30.Image = (System.Drawing.Image)resources.GetObject("pictureBox30.Image");
            pictureBox30.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox30.InitialImage = null;
            pictureBox30.Location = new System.Drawing.Point(256, 162);
            pictureBox30.Name = "pictureBox30";
            pictureBox30.Size = new System.Drawing.Size(18, 18);
            pictureBox30.TabIndex = 113;
            pictureBox30.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox30, "Overwrites the generated Web.config file in the Root directory.");
            // 
            // CbxOverwriteAppConfig
            //
            CbxOverwriteAppConfig.AutoSize = true;
            CbxOverwriteAppConfig.Checked = true;
            CbxOverwriteAppConfig.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxOverwriteAppConfig.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxOverwriteAppConfig.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CbxOverwriteAppConfig.Location = new System.Drawing.Point(283, 163);
            CbxOverwriteAppConfig.Name = "CbxOverwriteAppConfig";
            CbxOverwriteAppConfig.Size = new System.Drawing.Size(124, 17);
            CbxOverwriteAppConfig.TabIndex = 112;
            CbxOverwriteAppConfig.Text = "Overwrite app.config";
            CbxOverwriteAppConfig.UseVisualStyleBackColor = true;
            // 
            // pictureBox53
            //
            pictureBox53.ErrorImage = null;
            pictureBox53.Image = (System.Drawing.Image)resources.GetObject("pictureBox53.Image");
            pictureBox53.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox53.InitialImage = null;
            pictureBox53.Location = new System.Drawing.Point(256, 117);
            pictureBox53.Name = "pictureBox53";
            pictureBox53.Size = new System.Drawing.Size(18, 18);
            pictureBox53.TabIndex = 107;
            pictureBox53.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox53, "Overwrites the StartUp Class file.");
            // 
            // pictureBox35
            //
            pictureBox35.ErrorImage = null;
            pictureBox35.Image = (System.Drawing.Image)resources.GetObject("pictureBox35.Image");
            pictureBox35.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox35.InitialImage = null;
            pictureBox35.Location = new System.Drawing.Point(13, 117);
            pictureBox35.Name = "pictureBox35";
            pictureBox35.Size = new System.Drawing.Size(18, 18);
            pictureBox35.TabIndex = 95;
            pictureBox35.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox35, "Overwrites the _ValidationScriptsPartial view in the Views/Shared folder.");
            // 
            // CbxOverwriteViewStartPage
            //
            CbxOverwriteViewStartPage.AutoSize = true;
            CbxOverwriteViewStartPage.Checked = true;
            CbxOverwriteViewStartPage.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxOverwriteViewStartPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxOverwriteViewStartPage.Location = new System.Drawing.Point(40, 164);
            CbxOverwriteViewStartPage.Name = "CbxOverwriteViewStartPage";
            CbxOverwriteViewStartPage.Size = new System.Drawing.Size(147, 17);
            CbxOverwriteViewStartPage.TabIndex = 102;
            CbxOverwriteViewStartPage.Text = "Overwrite ViewStart Page";
            CbxOverwriteViewStartPage.UseVisualStyleBackColor = true;
            // 
            // pictureBox23
            //
            pictureBox23.ErrorImage = null;
            pictureBox23.Image = (System.Drawing.Image)resources.GetObject("pictureBox23.Image");
            pictureBox23.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox23.InitialImage = null;
            pictureBox23.Location = new System.Drawing.Point(13, 140);
            pictureBox23.Name = "pictureBox23";
            pictureBox23.Size = new System.Drawing.Size(18, 18);
            pictureBox23.TabIndex = 94;
            pictureBox23.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox23, "Overwrites the _ViewImports view in the Views.");
            // 
            // pictureBox18
            //
            pictureBox18.ErrorImage = null;
            pictureBox18.Image = (System.Drawing.Image)resources.GetObject("pictureBox18.Image");
            pictureBox18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox18.InitialImage = null;
            pictureBox18.Location = new System.Drawing.Point(256, 71);
            pictureBox18.Name = "pictureBox18";
            pictureBox18.Size = new System.Drawing.Size(18, 18);
            pictureBox18.TabIndex = 93;
            pictureBox18.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox18, "Overwrites the bundleconfig.json.");
            // 
            // CbxOverwriteProgramClass
            //
            CbxOverwriteProgramClass.AutoSize = true;
            CbxOverwriteProgramClass.Checked = true;
            CbxOverwriteProgramClass.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxOverwriteProgramClass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxOverwriteProgramClass.Location = new System.Drawing.Point(283, 94);
            CbxOverwriteProgramClass.Name = "CbxOverwriteProgramClass";
            CbxOverwriteProgramClass.Size = new System.Drawing.Size(141, 17);
            CbxOverwriteProgramClass.TabIndex = 105;
            CbxOverwriteProgramClass.Text = "Overwrite Program Class";
            CbxOverwriteProgramClass.UseVisualStyleBackColor = true;
            // 
            // CbxOverwriteLayoutPage
            //
            CbxOverwriteLayoutPage.AutoSize = true;
            CbxOverwriteLayoutPage.Checked = true;
            CbxOverwriteLayoutPage.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxOverwriteLayoutPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxOverwriteLayoutPage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CbxOverwriteLayoutPage.Location = new System.Drawing.Point(40, 95);
            CbxOverwriteLayoutPage.Name = "CbxOverwriteLayoutPage";
            CbxOverwriteLayoutPage.Size = new System.Drawing.Size(138, 17);
            CbxOverwriteLayoutPage.TabIndex = 25;
            CbxOverwriteLayoutPage.Text = "Overwrite _Layout View";
            CbxOverwriteLayoutPage.UseVisualStyleBackColor = true;
            // 
            // pictureBox52
            //
            pictureBox52.ErrorImage = null;
            pictureBox52.Image = (System.Drawing.Image)resources.GetObject("pictureBox52.Image");
            pictureBox52.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox52.InitialImage = null;
            pictureBox52.Location = new System.Drawing.Point(256, 93);
            pictureBox52.Name = "pictureBox52";
            pictureBox52.Size = new System.Drawing.Size(18, 18);
            pictureBox52.TabIndex = 104;
            pictureBox52.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox52, "Overwrites the Program Class file.");
            // 
            // pictureBox12
            //
            pictureBox12.ErrorImage = null;
            pictureBox12.Image = (System.Drawing.Image)resources.GetObject("pictureBox12.Image");
            pictureBox12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox12.InitialImage = null;
            pictureBox12.Location = new System.Drawing.Point(256, 48);
            pictureBox12.Name = "pictureBox12";
            pictureBox12.Size = new System.Drawing.Size(18, 18);
            pictureBox12.TabIndex = 92;
            pictureBox12.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox12, "Overwrites the bower.json file.");
            // 
            // CbxOverwriteAppSettingsJson
            //
            CbxOverwriteAppSettingsJson.AutoSize = true;
            CbxOverwriteAppSettingsJson.Checked = true;
            CbxOverwriteAppSettingsJson.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxOverwriteAppSettingsJson.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxOverwriteAppSettingsJson.Location = new System.Drawing.Point(283, 26);
            CbxOverwriteAppSettingsJson.Name = "CbxOverwriteAppSettingsJson";
            CbxOverwriteAppSettingsJson.Size = new System.Drawing.Size(150, 17);
            CbxOverwriteAppSettingsJson.TabIndex = 103;
            CbxOverwriteAppSettingsJson.Text = "Overwrite appsettings.json";
            CbxOverwriteAppSettingsJson.UseVisualStyleBackColor = true;
            // 
            // pictureBox31
            //
            pictureBox31.ErrorImage = null;
            pictureBox31.Image = (System.Drawing.Image)resources.GetObject("pictureBox31.Image");
            pictureBox31.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox31.InitialImage = null;
            pictureBox31.Location = new System.Drawing.Point(13, 47);
            pictureBox31.Name = "pictureBox31";
            pictureBox31.Size = new System.Drawing.Size(18, 18);
            pictureBox31.TabIndex = 89;
            pictureBox31.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox31, "Overwrites the site.css stylesheet in the wwwroot/css folder.");
            // 
            // pictureBox45
            //
            pictureBox45.ErrorImage = null;
            pictureBox45.Image = (System.Drawing.Image)resources.GetObject("pictureBox45.Image");
            pictureBox45.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox45.InitialImage = null;
            pictureBox45.Location = new System.Drawing.Point(256, 25);
            pictureBox45.Name = "pictureBox45";
            pictureBox45.Size = new System.Drawing.Size(18, 18);
            pictureBox45.TabIndex = 101;
            pictureBox45.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox45, "Overwrites the appsetting.json file.");
            // 
            // pictureBox43
            //
            pictureBox43.ErrorImage = null;
            pictureBox43.Image = (System.Drawing.Image)resources.GetObject("pictureBox43.Image");
            pictureBox43.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox43.InitialImage = null;
            pictureBox43.Location = new System.Drawing.Point(13, 163);
            pictureBox43.Name = "pictureBox43";
            pictureBox43.Size = new System.Drawing.Size(18, 18);
            pictureBox43.TabIndex = 100;
            pictureBox43.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox43, "Overwrites the generated _ViewStart file in the Views folder.");
            // 
            // pictureBox32
            //
            pictureBox32.ErrorImage = null;
            pictureBox32.Image = (System.Drawing.Image)resources.GetObject("pictureBox32.Image");
            pictureBox32.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox32.InitialImage = null;
            pictureBox32.Location = new System.Drawing.Point(13, 71);
            pictureBox32.Name = "pictureBox32";
            pictureBox32.Size = new System.Drawing.Size(18, 18);
            pictureBox32.TabIndex = 88;
            pictureBox32.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox32, "Overwrites the Functions helper class file in the Helper folder.");
            // 
            // CbxOverwriteLaunchSettingsJson
            //
            CbxOverwriteLaunchSettingsJson.AutoSize = true;
            CbxOverwriteLaunchSettingsJson.Checked = true;
            CbxOverwriteLaunchSettingsJson.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxOverwriteLaunchSettingsJson.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxOverwriteLaunchSettingsJson.Location = new System.Drawing.Point(40, 25);
            CbxOverwriteLaunchSettingsJson.Name = "CbxOverwriteLaunchSettingsJson";
            CbxOverwriteLaunchSettingsJson.Size = new System.Drawing.Size(166, 17);
            CbxOverwriteLaunchSettingsJson.TabIndex = 85;
            CbxOverwriteLaunchSettingsJson.Text = "Overwrite launchSettings.json";
            CbxOverwriteLaunchSettingsJson.UseVisualStyleBackColor = true;
            // 
            // pictureBox44
            //
            pictureBox44.ErrorImage = null;
            pictureBox44.Image = (System.Drawing.Image)resources.GetObject("pictureBox44.Image");
            pictureBox44.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox44.InitialImage = null;
            pictureBox44.Location = new System.Drawing.Point(13, 24);
            pictureBox44.Name = "pictureBox44";
            pictureBox44.Size = new System.Drawing.Size(18, 18);
            pictureBox44.TabIndex = 84;
            pictureBox44.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox44, "Overwrites the launchSettings.json under properties.");
            // 
            // pictureBox28
            //
            pictureBox28.ErrorImage = null;
            pictureBox28.Image = (System.Drawing.Image)resources.GetObject("pictureBox28.Image");
            pictureBox28.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox28.InitialImage = null;
            pictureBox28.Location = new System.Drawing.Point(13, 94);
            pictureBox28.Name = "pictureBox28";
            pictureBox28.Size = new System.Drawing.Size(18, 18);
            pictureBox28.TabIndex = 87;
            pictureBox28.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox28, "Overwrites the _Layout view in the Views/Shared folder.");
            // 
            // CbxOverwriteViewImportsView
            //
            CbxOverwriteViewImportsView.AutoSize = true;
            CbxOverwriteViewImportsView.Checked = true;
            CbxOverwriteViewImportsView.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxOverwriteViewImportsView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxOverwriteViewImportsView.Location = new System.Drawing.Point(40, 141);
            CbxOverwriteViewImportsView.Name = "CbxOverwriteViewImportsView";
            CbxOverwriteViewImportsView.Size = new System.Drawing.Size(163, 17);
            CbxOverwriteViewImportsView.TabIndex = 78;
            CbxOverwriteViewImportsView.Text = "Overwrite _ViewImports View";
            CbxOverwriteViewImportsView.UseVisualStyleBackColor = true;
            // 
            // CbxOverwriteBowerJson
            //
            CbxOverwriteBowerJson.AutoSize = true;
            CbxOverwriteBowerJson.Checked = true;
            CbxOverwriteBowerJson.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxOverwriteBowerJson.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxOverwriteBowerJson.Location = new System.Drawing.Point(283, 49);
            CbxOverwriteBowerJson.Name = "CbxOverwriteBowerJson";
            CbxOverwriteBowerJson.Size = new System.Drawing.Size(125, 17);
            CbxOverwriteBowerJson.TabIndex = 76;
            CbxOverwriteBowerJson.Text = "Overwrite bower.json";
            CbxOverwriteBowerJson.UseVisualStyleBackColor = true;
            // 
            // CbxOverwriteBundleConfigJson
            //
            CbxOverwriteBundleConfigJson.AutoSize = true;
            CbxOverwriteBundleConfigJson.Checked = true;
            CbxOverwriteBundleConfigJson.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxOverwriteBundleConfigJson.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxOverwriteBundleConfigJson.Location = new System.Drawing.Point(283, 72);
            CbxOverwriteBundleConfigJson.Name = "CbxOverwriteBundleConfigJson";
            CbxOverwriteBundleConfigJson.Size = new System.Drawing.Size(157, 17);
            CbxOverwriteBundleConfigJson.TabIndex = 75;
            CbxOverwriteBundleConfigJson.Text = "Overwrite bundleconfig.json";
            CbxOverwriteBundleConfigJson.UseVisualStyleBackColor = true;
            // 
            // CbxOverwriteValidationScriptsPartialView
            //
            CbxOverwriteValidationScriptsPartialView.AutoSize = true;
            CbxOverwriteValidationScriptsPartialView.Checked = true;
            CbxOverwriteValidationScriptsPartialView.CheckState = System.Windows.Forms.CheckState.Checked;
            CbxOverwriteValidationScriptsPartialView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            CbxOverwriteValidationScriptsPartialView.Location = new System.Drawing.Point(40, 118);
            CbxOverwriteValidationScriptsPartialView.Name = "CbxOverwriteValidationScriptsPartialView";
            CbxOverwriteValidationScriptsPartialView.Size = new System.Drawing.Size(213, 17);
            CbxOverwriteValidationScriptsPartialView.TabIndex = 73;
            CbxOverwriteValidationScriptsPartialView.Text = "Overwrite _ValidationScriptsPartial View";
            CbxOverwriteValidationScriptsPartialView.UseVisualStyleBackColor = true;
            // 
            // BtnRestoreAllSettings
            //
            BtnRestoreAllSettings.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            BtnRestoreAllSettings.Location = new System.Drawing.Point(21, 473);
            BtnRestoreAllSettings.Name = "BtnRestoreAllSettings";
            BtnRestoreAllSettings.Size = new System.Drawing.Size(215, 25);
            BtnRestoreAllSettings.TabIndex = 24;
            BtnRestoreAllSettings.Text = "Restore All Settings to Default";
            BtnRestoreAllSettings.UseVisualStyleBackColor = true;
            BtnRestoreAllSettings.Click += new System.EventHandler(BtnRestoreAllSettings_Click);
            // 
            // TxtAppFilesDirectory
            //
            TxtAppFilesDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            TxtAppFilesDirectory.Location = new System.Drawing.Point(21, 435);
            TxtAppFilesDirectory.Name = "TxtAppFilesDirectory";
            TxtAppFilesDirectory.Size = new System.Drawing.Size(384, 20);
            TxtAppFilesDirectory.TabIndex = 21;
            TxtAppFilesDirectory.Text = "C:\\Program Files (x86)\\Vellato.Com\\AspCoreGen 1.0 Professional Plus\\AppFiles\\";
            // 
            // BtnBrowseAppDirectory
            //
            BtnBrowseAppDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            BtnBrowseAppDirectory.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            BtnBrowseAppDirectory.Location = new System.Drawing.Point(411, 434);
            BtnBrowseAppDirectory.Name = "BtnBrowseAppDirectory";
            BtnBrowseAppDirectory.Size = new System.Drawing.Size(71, 20);
            BtnBrowseAppDirectory.TabIndex = 22;
            BtnBrowseAppDirectory.Text = "browse...";
            BtnBrowseAppDirectory.UseVisualStyleBackColor = true;
            BtnBrowseAppDirectory.Click += new System.EventHandler(BtnBrowseAppDirectory_Click);
            // 
            // label7
            //
            label7.AutoSize = true;
            label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label7.Location = new System.Drawing.Point(42, 416);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(98, 13);
            label7.TabIndex = 23;
            label7.Text = "App Files Directory:";
            // 
            // pictureBox38
            //
            pictureBox38.ErrorImage = null;
            pictureBox38.Image = (System.Drawing.Image)resources.GetObject("pictureBox38.Image");
            pictureBox38.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pictureBox38.InitialImage = null;
            pictureBox38.Location = new System.Drawing.Point(21, 414);
            pictureBox38.Name = "pictureBox38";
            pictureBox38.Size = new System.Drawing.Size(18, 18);
            pictureBox38.TabIndex = 61;
            pictureBox38.TabStop = false;
            this.toolTip1.SetToolTip(pictureBox38, "The directory where AspCoreGen 1.0 AppFiles folder was installed.");
            // 
            // BtnCancel
            //
            BtnCancel.Enabled = false;
            BtnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            BtnCancel.Location = new System.Drawing.Point(462, 547);
            BtnCancel.Name = "BtnCancel";
            BtnCancel.Size = new System.Drawing.Size(59, 34);
            BtnCancel.TabIndex = 35;
            BtnCancel.Text = "Cancel";
            BtnCancel.UseVisualStyleBackColor = true;
            BtnCancel.Click += new System.EventHandler(BtnCancel_Click);
            // 
            // progressBar
            //
            progressBar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            progressBar.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            progressBar.Location = new System.Drawing.Point(-1, 608);
            progressBar.Name = "progressBar";
            progressBar.Size = new System.Drawing.Size(534, 193);
            progressBar.TabIndex = 30;
            // 
            // toolTip1
            //
            this.toolTip1.AutoPopDelay = 20000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ReshowDelay = 100;
            // 
            // LblProgress
            //
            LblProgress.AutoSize = true;
            LblProgress.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            LblProgress.Location = new System.Drawing.Point(11, 589);
            LblProgress.Name = "LblProgress";
            LblProgress.Size = new System.Drawing.Size(0, 13);
            LblProgress.TabIndex = 31;
            // 
            // BackgroundWorker1
            //
            BackgroundWorker1.WorkerReportsProgress = true;
            BackgroundWorker1.WorkerSupportsCancellation = true;
            BackgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWorker1_DoWork);
            BackgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(BackgroundWorker1_ProgressChanged);
            BackgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
            // 
            // BtnGenerateCode
            //
            BtnGenerateCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            BtnGenerateCode.ForeColor = System.Drawing.Color.RoyalBlue;
            BtnGenerateCode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            BtnGenerateCode.Location = new System.Drawing.Point(178, 547);
            BtnGenerateCode.Name = "BtnGenerateCode";
            BtnGenerateCode.Size = new System.Drawing.Size(278, 34);
            BtnGenerateCode.TabIndex = 32;
            BtnGenerateCode.Text = "Generate Code for All Tables";
            BtnGenerateCode.UseVisualStyleBackColor = true;
            BtnGenerateCode.Click += new System.EventHandler(BtnGenerateCode_Click);
            // 
            // BtnClose
            //
            BtnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            BtnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            BtnClose.Location = new System.Drawing.Point(66, 547);
            BtnClose.Name = "BtnClose";
            BtnClose.Size = new System.Drawing.Size(47, 23);
            BtnClose.TabIndex = 34;
            BtnClose.Text = "Close";
            BtnClose.UseVisualStyleBackColor = true;
            BtnClose.Click += new System.EventHandler(BtnClose_Click);
            // 
            // Default
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(533, 635);
            this.Controls.Add(this.BtnAbout);
            this.Controls.Add(this.TabControl1);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.LblProgress);
            this.Controls.Add(this.BtnGenerateCode);
            this.Controls.Add(this.BtnClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Default";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Default";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(Default_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(Default_FormClosed);
            this.Load += new System.EventHandler(Default_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox54)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox49)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox34)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox51)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox50)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox39)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox21)).EndInit();
            this.GbxWebFormsToGenerate.ResumeLayout(false);
            this.GbxWebFormsToGenerate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox22)).EndInit();
            this.GbxThemes.ResumeLayout(false);
            this.GbxThemes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox19)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox55)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).EndInit();
            this.TabControl1.ResumeLayout(false);
            this.TabSelectedTables.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox46)).EndInit();
            this.TabSelectedViews.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox47)).EndInit();
            this.TabDatabase.ResumeLayout(false);
            this.GbxGenerateSql.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.GbxGeneratedSqlScript.ResumeLayout(false);
            this.GbxGeneratedSqlScript.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox56)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox57)).EndInit();
            this.GbxStoredProcedure.ResumeLayout(false);
            this.GbxStoredProcedure.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.GboxStoredProcOrLinq.ResumeLayout(false);
            this.GboxStoredProcOrLinq.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox68)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox42)).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.PicbUserName).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.PicbPassword).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.PicbShowPassword).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.PicbDatabaseName).EndInit();
            this.TabGeneratedCode.ResumeLayout(false);
            this.GbxWebApi.ResumeLayout(false);
            this.GbxWebApi.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox58)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox59)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox48)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox61)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox60)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox41)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            this.TabUISettings.ResumeLayout(false);
            this.GbxViewNames.ResumeLayout(false);
            this.GbxViewNames.PerformLayout();
            this.TabAppSettings.ResumeLayout(false);
            this.TabAppSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox66)).EndInit();
            this.GbxOverwriteWebApiFiles.ResumeLayout(false);
            this.GbxOverwriteWebApiFiles.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox65)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox64)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox63)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox62)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox33)).EndInit();
            this.GbxOverwriteBusinessDataLayerFiles.ResumeLayout(false);
            this.GbxOverwriteBusinessDataLayerFiles.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox40)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox36)).EndInit();
            this.GbxOverwriteFiles.ResumeLayout(false);
            this.GbxOverwriteFiles.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox37)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox53)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox35)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox52)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox45)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox43)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox44)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox38)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
