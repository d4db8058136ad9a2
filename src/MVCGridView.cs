namespace AspxFormsGen5
{
    /// <summary>
    /// Writes one list view (a jqGrid page, or the foreach list) as a C# Razor view under
    /// Views\TableName\. The page itself is built by the shared core in MVCGridView.Page.cs, which
    /// MVCGridViewVB also uses for the VB Razor views.
    /// </summary>
    internal partial class MVCGridView
    {
        /// <summary>
        /// Lets MVCGridViewVB set the fields itself before it calls Generate.
        /// </summary>
        protected MVCGridView() { }

        internal MVCGridView(MVCGridViewType gridViewType, Table table, Tables selectedTables, string webAppRootDirectory, string webAppName, string apiName, ViewNames viewNames, string viewName, string jQueryUITheme, DotNetType dotNetType, ApplicationVersion appVersion, bool isUseWebApi, string webApiBaseAddress)
        {
            _language = Language.CSharp;
            _fileExtension = ".cshtml";
            _gridViewType = gridViewType;
            _table = table;
            _selectedTables = selectedTables;
            // Views go in the table's own folder, e.g. view directory + "Orders\".
            _directory = webAppRootDirectory + MyConstants.DirectoryView + _table.Name + MyConstants.DirectoryBackSlash;
            _webAppName = webAppName;
            _apiName = apiName;
            _viewNames = viewNames;
            _viewName = viewName.Trim();
            _jQueryUITheme = jQueryUITheme;
            _dotNetType = dotNetType;
            _appVersion = appVersion;
            _isUseWebApi = isUseWebApi;
            _webApiBaseAddress = webApiBaseAddress;
            // The view models the controller passes are generated in the API's ViewModels
            // namespace, as DetailsView names them.
            _viewModelNamespace = apiName + "." + MyConstants.WordViewModels;

            Generate();
        }
    }
}
