/*
 * Generates a grid view web form and its code-behind for one table, doing all the work inside the
 * constructor. The constructor stores the settings, picks master page and placeholder names by
 * application type, then runs generation. In filter-by mode one pass runs for each qualifying
 * foreign key column, with that column and its table held in shared fields that the pass reads;
 * any other mode runs one pass. Each pass builds the web form first, then the code-behind in C# or
 * VB.
 */
namespace AspxFormsGen5
{
    using System.Data;
    using System.Text;

    internal partial class GridView
    {
        private Table _table;
        private Tables _selectedTables;
        private DataTable _referencedTables;
        private string _fileExtension;
        private string _nameSpace;
        private string _directory;
        private Language _language;
        private string _languageAbbreviation;
        private GridViewType _gridViewType;
        private GridViewStyle _gridViewStyle;

        private string _gridViewSkinId;
        private StringBuilder _delimitedForeignKeyTableNames = new StringBuilder();

        private int _delimitedForeignKeyCtr;
        /// <summary>
        /// Assigned only in filter-by mode, once per qualifying column; otherwise they keep their
        /// default null.
        /// </summary>
        private Table _fkTable;
        private Column _fkColumn;


        private string _dotDotSlash = "../";
        private bool _isUseJQueryValidation;

        private bool _isOrganizeGeneratedWebForms;

        private string _fileName;
        private string _fileNameOnly;

        private OrganizeWebForm _organizeWebForm;
        private ApplicationVersion _appVersion;
        private ApplicationType _appType;
        private string _masterPageName;
        private string _headContentPlaceHolderName;
        private string _mainContentPlaceHolderName;
        /// <summary>
        /// The constructor always overwrites this default with a width computed from the table.
        /// </summary>
        private string _fixedGridWidth = "1400";
        private bool _isSqlVersion2012OrHigher;
        private bool _isUseFriendlyUrls;
        private DatabaseObjectToGenerateFrom _generateFrom;

        internal GridView()
        {
        }

        internal GridView(GridViewType gridViewType, GridViewStyle gridViewStyle, Table table, Tables selectedTables
            , DataTable referencedTables, string fileExtension, string nameSpace, Language language
            , string languageAbbreviation, string path, bool isOrganizeGeneratedWebForms, OrganizeWebForm organizeWebForm, ApplicationVersion appVersion
            , bool isUseJQueryValidation = true, ApplicationType appType = ApplicationType.ASPNET, bool isSqlVersion2012OrHigher = false, bool isUseFriendlyUrls = false, DatabaseObjectToGenerateFrom generateFrom = DatabaseObjectToGenerateFrom.Tables)
        {
            this._gridViewType = gridViewType;
            this._gridViewStyle = gridViewStyle;
            // The skin id joins "GridView" with the style's enum name.
            this._gridViewSkinId = "GridView" + this._gridViewStyle.ToString();
            this._table = table;
            this._selectedTables = selectedTables;
            this._referencedTables = referencedTables;
            this._fileExtension = fileExtension;
            this._nameSpace = nameSpace;
            // The trailing backslash lets file names be appended directly to the directory.
            this._directory = path + "\\";
            this._language = language;
            this._languageAbbreviation = languageAbbreviation;
            this._isOrganizeGeneratedWebForms = isOrganizeGeneratedWebForms;
            this._isUseJQueryValidation = isUseJQueryValidation;
            this._organizeWebForm = organizeWebForm;
            this._appVersion = appVersion;
            this._appType = appType;
            // Defaults for non-ASPNET45 applications; the block below replaces all three names.
            this._masterPageName = "MasterPage";
            this._headContentPlaceHolderName = "head";
            this._mainContentPlaceHolderName = "ContentPlaceHolder1";
            this._isSqlVersion2012OrHigher = isSqlVersion2012OrHigher;
            this._fixedGridWidth = Functions.GetGridViewSearchFixedWidth(this._table);
            this._isUseFriendlyUrls = isUseFriendlyUrls;
            this._generateFrom = generateFrom;

            // ASPNET45 projects use the Site master page with HeadContent and MainContent
            // placeholders.
            if (this._appType == ApplicationType.ASPNET45)
            {
                this._masterPageName = "Site";
                this._headContentPlaceHolderName = "HeadContent";
                this._mainContentPlaceHolderName = "MainContent";
            }

            // Generation runs as soon as the object is built, so constructing a GridView produces
            // the output.
            if (this._gridViewType == GridViewType.FilterBy)
            {
                this.GenerateFilterBy();
            }
            else
            {
                this.Generate();
            }
        }

        private void Generate()
        {
            this.GenerateWebForm();

            // Any language other than CSharp falls through to VB code generation.
            if (this._language == Language.CSharp)
            {
                this.GenerateCodeCS();
            }
            else
            {
                this.GenerateCodeVB();
            }
        }

        private void GenerateFilterBy()
        {
            // A table with no foreign keys produces nothing at all in filter-by mode.
            if (this._table.ForeignKeyCount > 0)
            {
                foreach (var item in this._table.Columns)
                {
                    // Each matching column gets its own full pass; the fields are overwritten
                    // before every Generate call, so each pass sees only the current column and
                    // table.
                    if (item.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                    {
                        this._fkColumn = item;
                        this._fkTable = item.ForeignKeyTable;

                        this.Generate();
                    }
                }
            }
        }
    }
}
