namespace AspxFormsGen5
{
    /// <summary>
    /// Writes the same list views as MVCGridView, as VB Razor (.vbhtml) views. The page is built
    /// by the shared core in MVCGridView.Page.cs; only the Razor syntax differs.
    /// </summary>
    internal class MVCGridViewVB : MVCGridView
    {
        internal MVCGridViewVB(MVCGridViewType gridViewType, Table table, Tables selectedTables, string rootDirectory, string websiteName, ViewNames viewNames, string viewName, string jQueryUITheme, ApplicationVersion appVersion, ApplicationType appType, bool isUseWebApi, string webApiBaseAddress)
        {
            _language = Language.VB;
            _fileExtension = ".vbhtml";
            _gridViewType = gridViewType;
            _table = table;
            _selectedTables = selectedTables;
            // The root directory is the solution folder without a trailing separator, and the web
            // app is the folder named after it inside, e.g. "C:\Code\Shop" + "\Shop\Views\Orders\".
            _directory = rootDirectory + MyConstants.DirectoryBackSlash + websiteName.Trim() + MyConstants.DirectoryBackSlash
                + MyConstants.DirectoryView + _table.Name + MyConstants.DirectoryBackSlash;
            _webAppName = websiteName.Trim();
            _viewNames = viewNames;
            _viewName = viewName.Trim();
            _jQueryUITheme = jQueryUITheme;
            _appVersion = appVersion;
            _appType = appType;
            _isUseWebApi = isUseWebApi;
            _webApiBaseAddress = webApiBaseAddress;
            // VB view models live in the web site's ViewModels namespace, as DetailsViewVB names
            // them.
            _viewModelNamespace = _webAppName + "." + MyConstants.WordViewModels;

            Generate();
        }
    }
}
