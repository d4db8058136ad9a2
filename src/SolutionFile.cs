/*
 * Builds the text of a Visual Studio solution file in memory and writes it to the given path as
 * soon as an instance is constructed. The web app and the business/data API project are always
 * listed; the Web API project is listed only when its flag is set. For each project, AppendProject
 * appends a Project block to one builder and its Debug and Release build lines to a second
 * builder. Generate then places the second builder's lines inside the Global section after all the
 * projects.
 */
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes the solution file that ties the web app, the business/data layer API and, when it
    /// is generated, the Web API project together. Creating an instance writes the file.
    /// </summary>
    internal class SolutionFile
    {
        private string _fullFileNamePath;
        private string _webAppName;
        private string _webAppProjectGuid;
        private string _apiName;
        private string _apiProjectGuid;
        private bool _isUseWebApi;
        private string _webApiName;
        private string _webApiProjectGuid;
        private Language _language;

        /// <summary>
        /// The GUIDs are passed without braces, because AppendProject adds them. The Web API name
        /// and GUID are only read when isUseWebApi is true.
        /// </summary>
        internal SolutionFile(string fullFileNamePath, string webAppName, string webAppProjectGuid, string apiName,
            string apiProjectGuid, bool isUseWebApi, string webApiName, string webApiProjectGuid, Language language)
        {
            _fullFileNamePath = fullFileNamePath;
            _webAppName = webAppName;
            _webAppProjectGuid = webAppProjectGuid;
            _apiName = apiName;
            _apiProjectGuid = apiProjectGuid;
            _isUseWebApi = isUseWebApi;
            _webApiName = webApiName;
            _webApiProjectGuid = webApiProjectGuid;
            _language = language;

            Generate();
        }

        private void Generate()
        {
            // The project type GUID tells the IDE the language of the project; each project sits
            // in a folder of its own name beside the solution file.
            string projectTypeGuid = "FAE04EC0-301F-11D3-BF4B-00C04F79EFBC";
            string projectExtension = ".csproj";

            // Only VB swaps the type GUID and the extension; any other Language value keeps the C#
            // ones.
            if (_language == Language.VB)
            {
                projectTypeGuid = "F184B08F-C81C-45F6-A57F-5ABD9991F28F";
                projectExtension = ".vbproj";
            }

            // StreamWriter creates the file or overwrites an existing one. If the folder in the
            // path does not exist, it throws instead.
            using (StreamWriter sw = new StreamWriter(_fullFileNamePath))
            {
                StringBuilder sb = new StringBuilder();
                // Build lines are kept apart because the ProjectConfigurationPlatforms section
                // must come after every Project block. AppendProject fills both builders in a
                // single pass per project.
                StringBuilder configurations = new StringBuilder();

                sb.AppendLine("");
                sb.AppendLine("Microsoft Visual Studio Solution File, Format Version 12.00");
                sb.AppendLine("# Visual Studio 15");
                sb.AppendLine("VisualStudioVersion = 15.0.26228.4");
                sb.AppendLine("MinimumVisualStudioVersion = 10.0.40219.1");

                // The order of these calls sets the order of the projects in the file: web app,
                // then API, then Web API when it is used.
                AppendProject(sb, configurations, projectTypeGuid, _webAppName, projectExtension, _webAppProjectGuid);
                AppendProject(sb, configurations, projectTypeGuid, _apiName, projectExtension, _apiProjectGuid);

                if (_isUseWebApi)
                {
                    AppendProject(sb, configurations, projectTypeGuid, _webApiName, projectExtension, _webApiProjectGuid);
                }

                sb.AppendLine("Global");
                sb.AppendLine("\tGlobalSection(SolutionConfigurationPlatforms) = preSolution");
                sb.AppendLine("\t\tDebug|Any CPU = Debug|Any CPU");
                sb.AppendLine("\t\tRelease|Any CPU = Release|Any CPU");
                sb.AppendLine("\tEndGlobalSection");
                sb.AppendLine("\tGlobalSection(ProjectConfigurationPlatforms) = postSolution");
                // Append rather than AppendLine, because every collected line already ends with a
                // newline.
                sb.Append(configurations.ToString());
                sb.AppendLine("\tEndGlobalSection");
                sb.AppendLine("\tGlobalSection(SolutionProperties) = preSolution");
                sb.AppendLine("\t\tHideSolutionNode = FALSE");
                sb.AppendLine("\tEndGlobalSection");
                sb.AppendLine("EndGlobal");

                sw.Write(sb.ToString());
            }
        }

        private void AppendProject(StringBuilder sb, StringBuilder configurations, string projectTypeGuid, string projectName,
            string projectExtension, string projectGuid)
        {
            // Each project is expected in a folder of its own name. For example, projectName
            // MyWebApp with .csproj yields the path MyWebApp\MyWebApp.csproj, written relative to
            // the solution file.
            sb.AppendLine("Project(\"{" + projectTypeGuid + "}\") = \"" + projectName + "\", \"" + projectName + "\\" + projectName
                + projectExtension + "\", \"{" + projectGuid + "}\"");
            sb.AppendLine("EndProject");

            // Each project gets four lines, ActiveCfg and Build.0 for both Debug and Release.
            // Three projects therefore add twelve lines.
            configurations.AppendLine("\t\t{" + projectGuid + "}.Debug|Any CPU.ActiveCfg = Debug|Any CPU");
            configurations.AppendLine("\t\t{" + projectGuid + "}.Debug|Any CPU.Build.0 = Debug|Any CPU");
            configurations.AppendLine("\t\t{" + projectGuid + "}.Release|Any CPU.ActiveCfg = Release|Any CPU");
            configurations.AppendLine("\t\t{" + projectGuid + "}.Release|Any CPU.Build.0 = Release|Any CPU");
        }
    }
}
