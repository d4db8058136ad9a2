/*
 * Builds one project file in memory and writes it to the given path, replacing any file already
 * there. The constructor stores its settings and calls Generate at once; Generate writes the
 * property group, a framework reference and one Compile item per file through AppendCompile, which
 * adds the shared extension to each relative path. The items follow the folder constants and name
 * suffixes the generators use, so a file name changed in a generator must change here too.
 */
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes the SDK-style project file of the business/data layer for the classic choice. It
    /// lists by name every file generated into the API folder for the selected tables, so the
    /// project holds exactly the generated code.
    /// </summary>
    internal class ProjectFileClassicNet
    {
        private Tables _selectedTables;
        private string _fullFileNamePath;
        private Language _language;
        private string _apiName;
        private string _projectGuid;
        private DatabaseObjectToGenerateFrom _generateFrom;
        private ApplicationVersion _appVersion;
        private bool _isUseStoredProcedure;
        /// <summary>
        /// One extension is added to every listed file, so the list assumes all the generated code
        /// files share it.
        /// </summary>
        private string _fileExtension;
        private bool _isCheckedViewListForeach;
        private DotNetType _dotNetType;
        private bool _isUseWebApi;

        internal ProjectFileClassicNet(Tables selectedTables, string fullFileNamePath, Language language, string apiName, string projectGuid,
            DatabaseObjectToGenerateFrom generateFrom, ApplicationVersion appVersion, bool isUseStoredProcedure, string fileExtension,
            bool isCheckedViewListForeach, DotNetType dotNetType, bool isUseWebApi)
        {
            _selectedTables = selectedTables;
            _fullFileNamePath = fullFileNamePath;
            _language = language;
            _apiName = apiName;
            _projectGuid = projectGuid;
            _generateFrom = generateFrom;
            _appVersion = appVersion;
            _isUseStoredProcedure = isUseStoredProcedure;
            _fileExtension = fileExtension;
            _isCheckedViewListForeach = isCheckedViewListForeach;
            _dotNetType = dotNetType;
            _isUseWebApi = isUseWebApi;
            Generate();
        }

        private void Generate()
        {
            using (StreamWriter sw = new StreamWriter(_fullFileNamePath))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("<Project Sdk=\"Microsoft.NET.Sdk\">");
                sb.AppendLine("");
                sb.AppendLine("  <PropertyGroup>");
                // The same framework as the web projects ProjectFile writes for the classic choice.
                sb.AppendLine("    <TargetFramework>" + (_isUseWebApi ? "net452" : "net462") + "</TargetFramework>");
                // The runtime identifier is fixed to 32-bit Windows 7, whatever the other choices
                // are.
                sb.AppendLine("    <RuntimeIdentifier>win7-x86</RuntimeIdentifier>");
                sb.AppendLine("    <RootNamespace>" + _apiName + "</RootNamespace>");
                // The GUID is wrapped in braces here, so projectGuid must be passed without them.
                sb.AppendLine("    <ProjectGuid>{" + _projectGuid + "}</ProjectGuid>");
                // The files are listed below, and AssemblyInfo is a generated file.
                sb.AppendLine("    <EnableDefaultCompileItems>false</EnableDefaultCompileItems>");
                sb.AppendLine("    <GenerateAssemblyInfo>false</GenerateAssemblyInfo>");
                sb.AppendLine("  </PropertyGroup>");
                sb.AppendLine("");
                sb.AppendLine("  <ItemGroup>");
                sb.AppendLine("    <Reference Include=\"System.ComponentModel.DataAnnotations\" />");
                sb.AppendLine("  </ItemGroup>");
                sb.AppendLine("");
                sb.AppendLine("  <ItemGroup>");
                // AppSettings sits at the project root and is listed for every edition.
                AppendCompile(sb, "AppSettings");
                // These three are not written in the BusinessObjectAndDataLayerOnly edition.
                if (_appVersion != ApplicationVersion.BusinessObjectAndDataLayerOnly)
                {
                    AppendCompile(sb, "Domain\\" + MyConstants.WordCrudOperation);
                    AppendCompile(sb, "Domain\\FieldType");
                    AppendCompile(sb, "Properties\\" + MyConstants.WordAssemblyInfo);
                }

                // Each table adds four business and data layer files first, e.g. for Orders:
                // BusinessObject\Orders.cs, BusinessObject\Base\OrdersBase.cs,
                // DataLayer\OrdersDataLayer.cs and DataLayer\Base\OrdersDataLayerBase.cs.
                foreach (Table table in _selectedTables)
                {
                    AppendCompile(sb, MyConstants.DirectoryBusinessObject + table.Name);
                    AppendCompile(sb, MyConstants.DirectoryBusinessObjectBase + table.Name + MyConstants.WordBase);
                    AppendCompile(sb, MyConstants.DirectoryDataLayer + table.Name + MyConstants.WordDataLayer);
                    AppendCompile(sb, MyConstants.DirectoryDataLayerBase + table.Name + MyConstants.WordDataLayerBase);
                    if (!_isUseStoredProcedure)
                    {
                        // Listed only without stored procedures, e.g. SQL\OrdersSql.cs; it uses a
                        // literal Sql rather than MyConstants.WordSQL, which has the same text.
                        AppendCompile(sb, MyConstants.DirectoryDynamicSQL + table.Name + "Sql");
                    }
                    // These two match the names Model and ModelBase write, e.g.
                    // Models\OrdersModel.cs and Models\Base\OrdersModelBase.cs.
                    AppendCompile(sb, MyConstants.DirectoryModel + table.Name + MyConstants.WordModel);
                    AppendCompile(sb, MyConstants.DirectoryModelBase + table.Name + MyConstants.WordModelBase);

                    // Tables of key columns only get no view models.
                    if (!table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                    {
                        AppendCompile(sb, MyConstants.DirectoryViewModel + table.Name + MyConstants.WordViewModel);
                        AppendCompile(sb, MyConstants.DirectoryViewModelBase + table.Name + MyConstants.WordViewModelBase);
                        // The foreach view models sit in their own Foreach folders, e.g.
                        // ViewModels\Foreach\OrdersForeachViewModel.cs and
                        // ViewModels\Foreach\Base\OrdersForeachViewModelBase.cs.
                        if (_isCheckedViewListForeach)
                        {
                            AppendCompile(sb, MyConstants.DirectoryViewModel + "Foreach\\" + table.Name + "Foreach" + MyConstants.WordViewModel);
                            AppendCompile(sb, MyConstants.DirectoryViewModel + "Foreach\\Base\\" + table.Name + "Foreach" + MyConstants.WordViewModelBase);
                        }
                    }
                }
                sb.AppendLine("  </ItemGroup>");
                sb.AppendLine("");
                sb.AppendLine("</Project>");
                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Writes one Compile item whose path is relative to the project file and uses backslashes,
        /// as the Directory constants do.
        /// </summary>
        private void AppendCompile(StringBuilder sb, string fileWithoutExtension)
        {
            sb.AppendLine("    <Compile Include=\"" + fileWithoutExtension + _fileExtension + "\" />");
        }
    }
}
