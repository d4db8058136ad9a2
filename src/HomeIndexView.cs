/*
 * Writes the Home folder's Index Razor page for the generated web application, which summarises
 * the files, views and stored procedures the generator produced for the selected tables. The
 * internal constructor stores every option and then calls Generate, so creating an instance is
 * what writes the page. Generate has the List helpers fill one StringBuilder per category, each
 * helper reading only the shared fields and the selected tables. It then joins those builders into
 * numbered project blocks with collapsible folder sections. It ends with a jQuery script that
 * hides most folder lists on load and swaps each header's show/hide label on click, while
 * GenerateStoredProcLinks builds stored procedure names through the Functions helpers.
 */
using System;
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// The class keeps all generation options in private fields and exposes nothing. Every List
    /// method reads these fields instead of taking them as parameters. So every field must be set
    /// before Generate runs, and the constructor ensures this by calling Generate last.
    /// </summary>
    internal class HomeIndexView
    {
        /// <summary>
        /// Tables to report on. Each List method loops over this collection in its own pass, so the
        /// page lists tables in the order the collection yields them, and an empty collection gives
        /// headers with no entries under them.
        /// </summary>
        private Tables _selectedTables;
        /// <summary>
        /// Full path of the Home views folder, built in the constructor. Generate appends the page
        /// file name to it directly, so it has to end with a separator, and the literal Home\
        /// suffix ensures that.
        /// </summary>
        private string _directory;
        /// <summary>
        /// Extension for generated source files: .cs by default and .vb for Visual Basic. Readonly
        /// still lets the constructor overwrite it. Razor page names are formed by appending html
        /// to it, giving .cshtml or .vbhtml.
        /// </summary>
        private readonly string _fileExtension = ".cs";
        private Language _language;
        private string _webAppName;
        /// <summary>
        /// When true, the page gains a numbered stored procedures block, the intro adds a sentence
        /// about them, and the ad hoc SQL section is left out even for Classic.
        /// </summary>
        private bool _isUseStoredProcedure;
        /// <summary>
        /// Per-view-type flags. They decide which view group headers and links ListViews writes,
        /// and whether ListPartialViewsList writes anything at all.
        /// </summary>
        private IsCheckedView _isCheckedView;
        /// <summary>
        /// Supplies the route segment for each view type. ListViews appends it after the table
        /// name, and for the grouping and master-detail kinds it also appends the foreign key
        /// column name after it.
        /// </summary>
        private ViewNames _viewNames;
        /// <summary>
        /// Adds the third project block, raises the intro count from 2 to 3, and pushes the stored
        /// procedure block number from 3 to 4.
        /// </summary>
        private bool _isUseWebApi;
        /// <summary>
        /// Tables or Views. Generating from views drops the view models section, limits ListViews
        /// to read-only list links and reduces each table's stored procedures to SelectAll only.
        /// </summary>
        private DatabaseObjectToGenerateFrom _generateFrom;
        /// <summary>
        /// Compared with Express in ListViews and ListPartialViewsList. Express switches the view
        /// list to unbound views only and suppresses partial view entries.
        /// </summary>
        private ApplicationVersion _appVersion;
        /// <summary>
        /// Core or Classic. It picks the wording in each project banner and whether the data-access
        /// section is Entity Framework (Core) or ad hoc SQL (Classic without stored procedures).
        /// </summary>
        private DotNetType _dotNetType;
        /// <summary>
        /// Passed unchanged, together with the prefix and suffix below, to the Functions naming
        /// helpers that build each stored procedure name.
        /// </summary>
        private int _spPrefixSuffixIndex;
        private string _storedProcPrefix;
        private string _storedProcSuffix;
        /// <summary>
        /// Used only to name the Entity Framework context file; a database named Sales would give
        /// SalesContext followed by the extension.
        /// </summary>
        private string _databaseName;


        /// <summary>
        /// Private, so an instance can only be created with the full option set, which guarantees
        /// the fields are filled before the page is written.
        /// </summary>
        private HomeIndexView() { }


        /// <summary>
        /// Copies the options into fields and then writes the page at once, so there is no separate
        /// step to trigger output. Any IO error from Generate, such as a missing folder, is thrown
        /// out of this constructor. weAppName is trimmed, so passing null throws here before any
        /// file is touched.
        /// </summary>
        internal HomeIndexView(Tables selectedTables, string directory, Language language, string weAppName, DatabaseObjectToGenerateFrom generateFrom, ApplicationVersion appVersion, bool isUseStoredProcedure, IsCheckedView isCheckedView, ViewNames viewNames, bool isUseWebApi, DotNetType dotNetType, int spPrefixSuffixIndex, string storedProcPrefix, string storedProcSuffix, string databaseName)
        {
            this._selectedTables = selectedTables;
            // The root, MyConstants.DirectoryView and Home\ are joined with no separator added, so
            // the root and DirectoryView must already carry their own trailing separators for the
            // path to point at the Home views folder.
            this._directory = directory + MyConstants.DirectoryView + @"Home\";
            this._language = language;
            this._webAppName = weAppName.Trim();
            this._generateFrom = generateFrom;
            this._appVersion = appVersion;
            this._isUseStoredProcedure = isUseStoredProcedure;
            this._isCheckedView = isCheckedView;
            this._viewNames = viewNames;
            this._isUseWebApi = isUseWebApi;
            this._dotNetType = dotNetType;
            this._spPrefixSuffixIndex = spPrefixSuffixIndex;
            this._storedProcPrefix = storedProcPrefix;
            this._storedProcSuffix = storedProcSuffix;
            this._databaseName = databaseName;

            // Must run before Generate below, because the page's own file name and every file name
            // listed on it are built from this extension.
            if (language == Language.VB)
            {
                _fileExtension = ".vb";
            }

            // Called last so that every field, including the possibly replaced extension, is in
            // place when the page is built.
            Generate();
        }


        /// <summary>
        /// Builds the whole page in memory and writes it in a single call at the end. The
        /// StreamWriter opens the file first, so an exception while building leaves an empty file
        /// behind. The page is built in display order: Razor header, intro text, project 1 (Views,
        /// Controllers), project 2 (business objects, data layer, view models, models, SQL or EF),
        /// the optional Web API project, the optional stored procedures block, and the toggle
        /// script.
        /// </summary>
        private void Generate()
        {
            // The file name is MyConstants.WordIndex plus the extension plus html; for C# the
            // extension .cs becomes .cshtml. A StreamWriter opened on a path overwrites any
            // existing file, and the using block flushes and closes it once the page is written.
            using (StreamWriter writer = new StreamWriter(_directory + MyConstants.WordIndex + _fileExtension + "html"))
            {
                StringBuilder sb = new StringBuilder();
                StringBuilder models = new StringBuilder();
                StringBuilder views = new StringBuilder();
                StringBuilder partialViews = new StringBuilder();
                StringBuilder viewModels = new StringBuilder();
                StringBuilder controllers = new StringBuilder();
                StringBuilder webApi = new StringBuilder();
                StringBuilder businessObjects = new StringBuilder();
                StringBuilder dataLayer = new StringBuilder();
                StringBuilder storedProcs = new StringBuilder();
                StringBuilder adHocSql = new StringBuilder();
                StringBuilder entityFramework = new StringBuilder();

                // Project count shown in the intro sentence. It becomes 3 when Web API is on, and
                // the stored procedure block is numbered as this count plus one.
                int numberOfWebApps = 2;
                string storedProcedure = String.Empty;
                // Tail of the intro list of object kinds. It names only models unless Web API adds
                // its controllers below.
                string views_ = "and Models";
                // Names the data-access classes in the intro list. It stays empty when stored
                // procedures are used, because storedProcedure then carries its own extra
                // sentence.
                string courseTools_ = String.Empty;


                // Every list is built regardless of which sections will appear. ListAdHocSQL and
                // ListEntityFramework check the options themselves and otherwise leave their
                // builders empty. The stored procedure list is always built but only inserted into
                // the page when stored procedures are on.
                ListViews(views);
                ListPartialViewsList(partialViews);
                ListModels(models);
                ListControllers(controllers);
                ListBusinessObjects(businessObjects);
                ListDataLayer(dataLayer);
                ListStoredProcedures(storedProcs);
                ListAdHocSQL(adHocSql);
                ListEntityFramework(entityFramework);

                // Web API changes three things together: the project count, the intro wording and
                // the contents of the third project block. The script further down checks the same
                // flag before hiding or wiring that block.
                if (_isUseWebApi)
                {
                    numberOfWebApps = 3;
                    views_ = "Models, and Web API Controllers";
                    ListWebApi(webApi);
                }

                // View models are only listed when generating from tables, matching the section
                // that is only written further down under the same test.
                if (_generateFrom == DatabaseObjectToGenerateFrom.Tables)
                {
                    ListViewModels(viewModels);
                }

                // Razor header in the syntax of the chosen language: @{ } for C# and @Code ... End
                // Code for Visual Basic. Both set the same page title. Visual Basic drops the
                // semicolon.
                if (_language == Language.CSharp)
                {
                    sb.AppendLine("@{");
                    sb.AppendLine(@"    ViewBag.Title = ""Generated ASP.NET Core Code"";");
                    sb.AppendLine("}");
                }
                else
                {
                    sb.AppendLine("@Code");
                    sb.AppendLine(@"    ViewBag.Title = ""Generated ASP.NET Core Code""");
                    sb.AppendLine("End Code");
                }

                // Stored procedures take precedence over the .NET type. Only when they are off
                // does Core choose the Entity Framework wording and Classic the ad hoc SQL
                // wording. The two variables are never both non-empty.
                if (_isUseStoredProcedure)
                {
                    storedProcedure = "  In addition, stored procedures were also generated in your Microsoft SQL Server.";
                }
                else if (_dotNetType == DotNetType.Core)
                {
                    courseTools_ = "Entity Framework classes, ";
                }
                else
                {
                    courseTools_ = "Ad Hoc/Dynamic SQL classes, ";
                }

                // Reads the global MySettings.AppVersion rather than the _appVersion field. For
                // Express it clears both phrases, so the intro mentions neither stored procedures
                // nor data-access classes.
                if (MySettings.AppVersion == ApplicationVersion.Express)
                {
                    storedProcedure = String.Empty;
                    courseTools_ = String.Empty;
                }

                sb.AppendLine("");
                sb.AppendLine("<br/><br/>");
                // Example: Web API on, stored procedures off, Core. The intro says 3
                // applications/projects, and the next sentence lists Entity Framework classes and
                // ends with Models, and Web API Controllers.
                sb.AppendLine("<b>Thank You for using " + MySettings.AppTitle + ". " + MySettings.AppTitle + " generated " + numberOfWebApps + " applications/projects for use with Visual Studio 2017 or later." + storedProcedure);
                sb.AppendLine("  Some of the main objects generated are listed below in their respective projects including: Views, Controllers, Business Objects, Data Layer, " + courseTools_ + "View Models, " + views_ + ".</b><br/><br/>");
                // Black banner for project 1. Banners number the projects 1, 2 and optionally 3,
                // followed by the stored procedure block.
                sb.AppendLine(@"<div style=""background-color: black; color: white; padding: 14px; font-weight: bold;"">");

                if (_dotNetType == DotNetType.Core)
                {
                    sb.AppendLine(@"    1.  Web Application Project - ASP.NET Core Web Application (.NET Core)");
                }
                else
                {
                    sb.AppendLine(@"    1.  Web Application Project - ASP.NET Core Web Application (.NET Framework)");
                }

                sb.AppendLine("</div>");
                sb.AppendLine("<br/>");


                // Each folder has a header div with an id plus a sibling div whose id adds
                // ToToggle, and the script targets both by these exact ids. Views is the only
                // header that starts with the click to hide wording, because the script never
                // hides the Views list on load.
                sb.AppendLine(@"<div id=""divViewsFolder"" style=""color: White; background-color: #507CD1; font-weight: bold; font-size: 12px; padding: 8px;"">VIEWS - Views Folder (click to hide list)</div>");
                sb.AppendLine(@"<div id=""divViewsFolderToToggle"">");

                // Partial views are placed inside the same toggled div, so they collapse and
                // expand together with the view groups.
                sb.Append(views.ToString());
                sb.Append(partialViews.ToString());

                sb.AppendLine("</div>");
                sb.AppendLine("<br/>");

                // Controllers header starts with the show wording because the script hides its
                // list on load. Its id differs from the Web API controllers header, which reuses
                // the same label text.
                sb.AppendLine(@"<div id=""divControllersFolder"" style=""color: White; background-color: #507CD1; font-weight: bold; font-size: 12px; padding: 8px;"">CONTROLLERS - Controllers Folder (click to show list)</div>");
                sb.AppendLine(@"<div id=""divControllersFolderToToggle"">");

                sb.Append(controllers.ToString());

                sb.AppendLine("</div>");
                sb.AppendLine("<br/>");
                sb.AppendLine("<br/><br/>");



                sb.AppendLine(@"<div style=""background-color: black; color: white; padding: 14px; font-weight: bold;"">");

                if (_dotNetType == DotNetType.Core)
                {
                    sb.AppendLine(@"    2.  Business Objects/Data Layer - Class Library Project (.NET Core)");
                }
                else
                {
                    sb.AppendLine(@"    2.  Business Objects/Data Layer - Class Library Project (.NET Framework)");
                }

                sb.AppendLine("</div>");
                sb.AppendLine("<br/>");


                // From here on, project 2 sections all start collapsed with the show wording,
                // matching the hide calls issued on document ready.
                sb.AppendLine(@"<div id=""divBusinessObjects"" style=""color: White; background-color: #507CD1; font-weight: bold; font-size: 12px; padding: 8px;"">BUSINESS OBJECTS/MIDDLE TIER - BusinessObject Folder (click to show list)</div>");
                sb.AppendLine(@"<div id=""divBusinessObjectsToToggle"">");

                sb.Append(businessObjects.ToString());

                sb.AppendLine("</div>");
                sb.AppendLine("<br/>");


                sb.AppendLine(@"<div id=""divDataLayer"" style=""color: White; background-color: #507CD1; font-weight: bold; font-size: 12px; padding: 8px;"">DATA LAYER/DAL/DATA TIER - DataLayer Folder (click to show list)</div>");
                sb.AppendLine(@"<div id=""divDataLayerToToggle"">");

                sb.Append(dataLayer.ToString());

                sb.AppendLine("</div>");
                sb.AppendLine("<br/>");


                // Written only when generating from tables, mirroring the earlier check that
                // filled viewModels. The script still hides and wires this id in every case, which
                // has no visible effect when the div is absent.
                if (_generateFrom == DatabaseObjectToGenerateFrom.Tables)
                {
                    sb.AppendLine(@"<div id=""divViewModelsFolder"" style=""color: White; background-color: #507CD1; font-weight: bold; font-size: 12px; padding: 8px;"">VIEW MODELS - ViewModels Folder (click to show list)</div>");
                    sb.AppendLine(@"<div id=""divViewModelsFolderToToggle"">");

                    sb.Append(viewModels.ToString());

                    sb.AppendLine("</div>");
                    sb.AppendLine("<br/>");
                }


                sb.AppendLine(@"<div id=""divModelsFolder"" style=""color: White; background-color: #507CD1; font-weight: bold; font-size: 12px; padding: 8px;"">MODELS - Models Folder (click to show list)</div>");
                sb.AppendLine(@"<div id=""divModelsFolderToToggle"">");

                sb.Append(models.ToString());

                sb.AppendLine("</div>");
                sb.AppendLine("<br/>");


                // At most one data-access section is written here: ad hoc SQL for Classic without
                // stored procedures, or Entity Framework for Core. Classic with stored procedures
                // gets neither, because its procedures appear in their own block further down.
                if (_dotNetType == DotNetType.Classic && !_isUseStoredProcedure)
                {
                    sb.AppendLine(@"<div id=""divSqlFolder"" style=""color: White; background-color: #507CD1; font-weight: bold; font-size: 12px; padding: 8px;"">AD HOC/DYNAMIC SQL (SQL Scripts in Code) - SQL Folder (click to show list)</div>");
                    sb.AppendLine(@"<div id=""divSqlFolderToToggle"">");

                    sb.Append(adHocSql.ToString());

                    sb.AppendLine("</div>");
                    sb.AppendLine("<br/>");
                }
                else if (_dotNetType == DotNetType.Core)
                {
                    sb.AppendLine(@"<div id=""divEfFolder"" style=""color: White; background-color: #507CD1; font-weight: bold; font-size: 12px; padding: 8px;"">ENTITY FRAMEWORK - EF Folder (click to show list)</div>");
                    sb.AppendLine(@"<div id=""divEfFolderToToggle"">");

                    sb.Append(entityFramework.ToString());

                    sb.AppendLine("</div>");
                    sb.AppendLine("<br/>");
                }

                sb.AppendLine("<br/><br/>");


                // Third project block, containing only the Web API controllers list built by
                // ListWebApi.
                if (_isUseWebApi)
                {
                    sb.AppendLine(@"<div style=""background-color: black; color: white; padding: 14px; font-weight: bold;"">");

                    if (_dotNetType == DotNetType.Core)
                    {
                        sb.AppendLine(@"    3.  Web API Project - ASP.NET Core Web Application (.NET Core)");
                    }
                    else
                    {
                        sb.AppendLine(@"    3.  Web API Project - ASP.NET Core Web Application (.NET Framework)");
                    }

                    sb.AppendLine("</div>");
                    sb.AppendLine("<br/>");


                    sb.AppendLine(@"<div id=""divControllersFolderWebApi"" style=""color: White; background-color: #507CD1; font-weight: bold; font-size: 12px; padding: 8px;"">CONTROLLERS - Controllers Folder (click to show list)</div>");
                    sb.AppendLine(@"<div id=""divControllersFolderToToggleWebApi"">");

                    sb.Append(webApi.ToString());

                    sb.AppendLine("</div>");
                    sb.AppendLine("<br/>");
                    sb.AppendLine("<br/><br/>");
                }


                // Stored procedure block. It comes after all projects and takes the next number, 3
                // without Web API or 4 with it.
                if (_isUseStoredProcedure)
                {
                    sb.AppendLine(@"<div style=""background-color: black; color: white; padding: 14px; font-weight: bold;"">");
                    // numberOfWebApps + 1 is evaluated inside parentheses, so it is added as a
                    // number rather than concatenated after the string; 2 gives "3." here.
                    sb.AppendLine("    " + (numberOfWebApps + 1) + ".  Stored Procedures");
                    sb.AppendLine("</div>");
                    sb.AppendLine("<br/>");


                    sb.AppendLine(@"<div id=""divStoredProcedures"" style=""color: White; background-color: #507CD1; font-weight: bold; font-size: 12px; padding: 8px;"">STORED PROCEDURES - In Microsoft SQL Server (click to show list)</div>");
                    sb.AppendLine(@"<div id=""divStoredProceduresToToggle"">");

                    sb.Append(storedProcs.ToString());

                    sb.AppendLine("</div>");
                    sb.AppendLine("<br/>");
                }
                sb.AppendLine("");

                // jQuery is loaded from the app-relative js folder of the generated web project.
                // The toggling below only works if that file exists there.
                sb.AppendLine(@"<script src=""~/js/jquery-1.12.2.min.js""></script>");


                sb.AppendLine(@"<script>");

                // On document ready, hides every folder list that starts collapsed. Hiding an id
                // that has no element on the page matches nothing, and jQuery then does nothing,
                // so these calls do not need to repeat the section conditions.
                sb.AppendLine(@"    $(document).ready(function () {");
                sb.AppendLine(@"        $(""#divControllersFolderToToggle"").hide();");
                sb.AppendLine(@"        $(""#divBusinessObjectsToToggle"").hide();");
                sb.AppendLine(@"        $(""#divDataLayerToToggle"").hide();");
                sb.AppendLine(@"        $(""#divViewModelsFolderToToggle"").hide();");
                sb.AppendLine(@"        $(""#divModelsFolderToToggle"").hide();");

                // The deeper indentation of these conditional hide lines only changes the layout
                // of the emitted script, not its behaviour.
                if (_isUseWebApi)
                {
                    sb.AppendLine(@"            $(""#divControllersFolderToToggleWebApi"").hide();");
                }

                // Tested in this order and only the first true branch writes its hide call. The
                // same chain decides the click handlers below, so any change here needs the same
                // change there.
                if (_dotNetType == DotNetType.Core)
                {
                    sb.AppendLine(@"            $(""#divEfFolderToToggle"").hide();");
                }
                else if (_dotNetType == DotNetType.Classic && !_isUseStoredProcedure)
                {
                    sb.AppendLine(@"            $(""#divSqlFolderToToggle"").hide();");
                }
                else if (_isUseStoredProcedure)
                {
                    sb.AppendLine(@"            $(""#divStoredProceduresToToggle"").hide();");
                }


                // Each handler toggles its list and then swaps the header text by comparing it
                // with the exact hide wording. These literals must match the header text written
                // above character for character, or the label falls out of step with whether the
                // list is visible.
                sb.AppendLine(@"        $(""#divViewsFolder"").click(function () {");
                sb.AppendLine(@"            $(""#divViewsFolderToToggle"").toggle();");

                sb.AppendLine(@"");
                sb.AppendLine(@"            if ($(""#divViewsFolder"").text() == 'VIEWS - Views Folder (click to hide list)')");
                sb.AppendLine(@"                $(""#divViewsFolder"").text('VIEWS - Views Folder (click to show list)');");
                sb.AppendLine(@"            else");
                sb.AppendLine(@"                $(""#divViewsFolder"").text('VIEWS - Views Folder (click to hide list)');");
                sb.AppendLine(@"        });");



                // Controllers list starts hidden with the show label. The first click reveals it,
                // the comparison fails, and the label switches to the hide wording.
                sb.AppendLine(@"        $(""#divControllersFolder"").click(function () {");
                sb.AppendLine(@"            $(""#divControllersFolderToToggle"").toggle();");

                sb.AppendLine(@"");
                sb.AppendLine(@"            if ($(""#divControllersFolder"").text() == 'CONTROLLERS - Controllers Folder (click to hide list)')");
                sb.AppendLine(@"                $(""#divControllersFolder"").text('CONTROLLERS - Controllers Folder (click to show list)');");
                sb.AppendLine(@"            else");
                sb.AppendLine(@"                $(""#divControllersFolder"").text('CONTROLLERS - Controllers Folder (click to hide list)');");
                sb.AppendLine(@"        });");


                // Business objects handler follows the same compare and swap pattern, keyed to the
                // BUSINESS OBJECTS/MIDDLE TIER header wording.
                sb.AppendLine(@"        $(""#divBusinessObjects"").click(function () {");
                sb.AppendLine(@"            $(""#divBusinessObjectsToToggle"").toggle();");

                sb.AppendLine(@"");
                sb.AppendLine(@"            if ($(""#divBusinessObjects"").text() == 'BUSINESS OBJECTS/MIDDLE TIER - BusinessObject Folder (click to hide list)')");
                sb.AppendLine(@"                $(""#divBusinessObjects"").text('BUSINESS OBJECTS/MIDDLE TIER - BusinessObject Folder (click to show list)');");
                sb.AppendLine(@"            else");
                sb.AppendLine(@"                $(""#divBusinessObjects"").text('BUSINESS OBJECTS/MIDDLE TIER - BusinessObject Folder (click to hide list)');");
                sb.AppendLine(@"        });");


                // Data layer handler follows the same compare and swap pattern, keyed to the DATA
                // LAYER/DAL/DATA TIER header wording.
                sb.AppendLine(@"        $(""#divDataLayer"").click(function () {");
                sb.AppendLine(@"            $(""#divDataLayerToToggle"").toggle();");

                sb.AppendLine(@"");
                sb.AppendLine(@"            if ($(""#divDataLayer"").text() == 'DATA LAYER/DAL/DATA TIER - DataLayer Folder (click to hide list)')");
                sb.AppendLine(@"                $(""#divDataLayer"").text('DATA LAYER/DAL/DATA TIER - DataLayer Folder (click to show list)');");
                sb.AppendLine(@"            else");
                sb.AppendLine(@"                $(""#divDataLayer"").text('DATA LAYER/DAL/DATA TIER - DataLayer Folder (click to hide list)');");
                sb.AppendLine(@"        });");


                // Written even when the view models section was left out. Binding a click to an id
                // that does not exist is harmless in jQuery.
                sb.AppendLine(@"        $(""#divViewModelsFolder"").click(function () {");
                sb.AppendLine(@"            $(""#divViewModelsFolderToToggle"").toggle();");

                sb.AppendLine(@"");
                sb.AppendLine(@"            if ($(""#divViewModelsFolder"").text() == 'VIEW MODELS - ViewModels Folder (click to hide list)')");
                sb.AppendLine(@"                $(""#divViewModelsFolder"").text('VIEW MODELS - ViewModels Folder (click to show list)');");
                sb.AppendLine(@"            else");
                sb.AppendLine(@"                $(""#divViewModelsFolder"").text('VIEW MODELS - ViewModels Folder (click to hide list)');");
                sb.AppendLine(@"        });");


                // Models handler follows the same compare and swap pattern, keyed to the MODELS
                // header wording.
                sb.AppendLine(@"        $(""#divModelsFolder"").click(function () {");
                sb.AppendLine(@"            $(""#divModelsFolderToToggle"").toggle();");

                sb.AppendLine(@"");
                sb.AppendLine(@"            if ($(""#divModelsFolder"").text() == 'MODELS - Models Folder (click to hide list)')");
                sb.AppendLine(@"                $(""#divModelsFolder"").text('MODELS - Models Folder (click to show list)');");
                sb.AppendLine(@"            else");
                sb.AppendLine(@"                $(""#divModelsFolder"").text('MODELS - Models Folder (click to hide list)');");
                sb.AppendLine(@"        });");


                // The Web API controllers header uses the same label text as project 1's
                // controllers header but a separate id, so each toggles only its own list.
                if (_isUseWebApi)
                {
                    sb.AppendLine(@"        $(""#divControllersFolderWebApi"").click(function () {");
                    sb.AppendLine(@"            $(""#divControllersFolderToToggleWebApi"").toggle();");

                    sb.AppendLine(@"");
                    sb.AppendLine(@"            if ($(""#divControllersFolderWebApi"").text() == 'CONTROLLERS - Controllers Folder (click to hide list)')");
                    sb.AppendLine(@"                $(""#divControllersFolderWebApi"").text('CONTROLLERS - Controllers Folder (click to show list)');");
                    sb.AppendLine(@"            else");
                    sb.AppendLine(@"                $(""#divControllersFolderWebApi"").text('CONTROLLERS - Controllers Folder (click to hide list)');");
                    sb.AppendLine(@"        });");
                }

                // Same precedence as the hide chain above: Core gets the Entity Framework handler,
                // Classic without stored procedures the SQL handler, and only otherwise the stored
                // procedure handler.
                if (_dotNetType == DotNetType.Core)
                {
                    sb.AppendLine(@"        $(""#divEfFolder"").click(function () {");
                    sb.AppendLine(@"            $(""#divEfFolderToToggle"").toggle();");

                    sb.AppendLine(@"");
                    sb.AppendLine(@"            if ($(""#divEfFolder"").text() == 'ENTITY FRAMEWORK - EF Folder (click to hide list)')");
                    sb.AppendLine(@"                $(""#divEfFolder"").text('ENTITY FRAMEWORK - EF Folder (click to show list)');");
                    sb.AppendLine(@"            else");
                    sb.AppendLine(@"                $(""#divEfFolder"").text('ENTITY FRAMEWORK - EF Folder (click to hide list)');");
                    sb.AppendLine(@"        });");
                }
                else if (_dotNetType == DotNetType.Classic && !_isUseStoredProcedure)
                {
                    sb.AppendLine(@"        $(""#divSqlFolder"").click(function () {");
                    sb.AppendLine(@"            $(""#divSqlFolderToToggle"").toggle();");

                    sb.AppendLine(@"");
                    sb.AppendLine(@"            if ($(""#divSqlFolder"").text() == 'AD HOC/DYNAMIC SQL (SQL Scripts in Code) - SQL Folder (click to hide list)')");
                    sb.AppendLine(@"                $(""#divSqlFolder"").text('AD HOC/DYNAMIC SQL (SQL Scripts in Code) - SQL Folder (click to show list)');");
                    sb.AppendLine(@"            else");
                    sb.AppendLine(@"                $(""#divSqlFolder"").text('AD HOC/DYNAMIC SQL (SQL Scripts in Code) - SQL Folder (click to hide list)');");
                    sb.AppendLine(@"        });");
                }
                else if (_isUseStoredProcedure)
                {
                    sb.AppendLine(@"        $(""#divStoredProcedures"").click(function () {");
                    sb.AppendLine(@"            $(""#divStoredProceduresToToggle"").toggle();");

                    sb.AppendLine(@"");
                    sb.AppendLine(@"            if ($(""#divStoredProcedures"").text() == 'STORED PROCEDURES - In Microsoft SQL Server (click to hide list)')");
                    sb.AppendLine(@"                $(""#divStoredProcedures"").text('STORED PROCEDURES - In Microsoft SQL Server (click to show list)');");
                    sb.AppendLine(@"            else");
                    sb.AppendLine(@"                $(""#divStoredProcedures"").text('STORED PROCEDURES - In Microsoft SQL Server (click to hide list)');");
                    sb.AppendLine(@"        });");
                }

                // Closes the document ready callback, so every hide call and click binding runs
                // only after the page's elements exist.
                sb.AppendLine(@"    });");

                sb.AppendLine(@"</script>");


                // The only write to the file: the finished page goes out in one call just before
                // the writer is disposed.
                writer.Write(sb.ToString());
            }
        }


        /// <summary>
        /// Uses one builder per view type so the page is grouped by view type rather than by table,
        /// even though each table is visited only once. The appends at the end set the group order.
        /// A group header is written whenever its flag is set, even if no table ends up qualifying,
        /// which leaves an empty group.
        /// </summary>
        private void ListViews(StringBuilder views)
        {
            StringBuilder sbCrudRedirect = new StringBuilder();
            StringBuilder sbAddRecords = new StringBuilder();
            StringBuilder sbUpdateRecord = new StringBuilder();
            StringBuilder sbDetails = new StringBuilder();
            StringBuilder sbListReadOnly = new StringBuilder();
            StringBuilder sbCrud = new StringBuilder();
            StringBuilder sbGroupedBy = new StringBuilder();
            StringBuilder sbTotals = new StringBuilder();
            StringBuilder sbTotalsGroupedBy = new StringBuilder();
            StringBuilder sbSearch = new StringBuilder();
            StringBuilder sbScrollLoad = new StringBuilder();
            StringBuilder sbListInlineCrud = new StringBuilder();
            StringBuilder sbListForeach = new StringBuilder();
            StringBuilder sbListMasterDetailGrid = new StringBuilder();
            StringBuilder sbListMasterDetailSubGrid = new StringBuilder();
            StringBuilder sbUnbound = new StringBuilder();


            // Headers are added before the table loop so each group begins with its title,
            // followed by whatever links the loop appends.
            if (_isCheckedView.ListCrudRedirect)
            {
                sbCrudRedirect.AppendLine(@"            <div style=""font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;"">LIST WITH ADD, EDIT REDIRECT, & DELETE VIEWS</div>");
            }

            if (_isCheckedView.AddRecord)
            {
                sbAddRecords.AppendLine(@"            <div style=""font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;"">ADD NEW RECORD VIEWS</div>");
            }

            if (_isCheckedView.UpdateRecord)
            {
                sbUpdateRecord.AppendLine(@"            <div style=""font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;"">UPDATE RECORD VIEWS</div>");
            }

            if (_isCheckedView.RecordDetails)
            {
                sbDetails.AppendLine(@"            <div style=""font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;"">RECORD DETAILS (READ-ONLY) VIEWS</div>");
            }

            if (_isCheckedView.ListReadOnly)
            {
                sbListReadOnly.AppendLine(@"            <div style=""font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;"">LIST (READ-ONLY) VIEWS</div>");
            }

            if (_isCheckedView.ListCrud)
            {
                sbCrud.AppendLine(@"            <div style=""font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;"">LIST WITH ADD, EDIT, & DELETE (SAME PAGE) VIEWS</div>");
            }

            if (_isCheckedView.ListGroupedBy)
            {
                sbGroupedBy.AppendLine(@"            <div style=""font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;"">LIST WITH GROUPING VIEWS</div>");
            }

            if (_isCheckedView.ListTotals)
            {
                sbTotals.AppendLine(@"            <div style=""font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;"">LIST WITH TOTALS VIEWS</div>");
            }

            if (_isCheckedView.ListTotalsGroupedBy)
            {
                sbTotalsGroupedBy.AppendLine(@"            <div style=""font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;"">LIST WITH TOTALS AND GROUPING VIEWS</div>");
            }

            if (_isCheckedView.ListSearch)
            {
                sbSearch.AppendLine(@"            <div style=""font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;"">LIST WITH SEARCH VIEWS</div>");
            }

            if (_isCheckedView.ListScrollLoad)
            {
                sbScrollLoad.AppendLine(@"            <div style=""font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;"">LIST SCROLL-LOAD DATA VIEWS</div>");
            }

            if (_isCheckedView.ListInline)
            {
                sbListInlineCrud.AppendLine(@"            <div style=""font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;"">LIST WITH INLINE ADD & EDIT</div>");
            }

            if (_isCheckedView.ListForeach)
            {
                sbListForeach.AppendLine(@"            <div style=""font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;"">LIST WITH MANUAL FOREACH</div>");
            }

            if (_isCheckedView.ListMasterDetailGrid)
            {
                sbListMasterDetailGrid.AppendLine(@"            <div style=""font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;"">LIST WITH MASTER DETAIL GRID</div>");
            }

            if (_isCheckedView.ListMasterDetailSubGrid)
            {
                sbListMasterDetailSubGrid.AppendLine(@"            <div style=""font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;"">LIST WITH MASTER DETAIL SUB GRID</div>");
            }

            if (_isCheckedView.Unbound)
            {
                sbUnbound.AppendLine(@"            <div style=""font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;"">UNBOUND VIEWS</div>");
            }

            foreach (Table table in _selectedTables)
            {
                // Tables mode, non-Express: lists every checked view kind, but only for tables
                // that have columns besides their primary and foreign keys.
                if (_generateFrom == DatabaseObjectToGenerateFrom.Tables && !table.IsContainsPrimaryAndForeignKeyColumnsOnly && _appVersion != ApplicationVersion.Express)
                {
                    if (_isCheckedView.ListCrudRedirect)
                    {
                        // Link target and link text are both Table/ViewName. For a table Orders
                        // and a view name of ListCrudRedirect, the link is
                        // ~/Orders/ListCrudRedirect with text Orders/ListCrudRedirect.
                        sbCrudRedirect.AppendLine(@"            <a href=""~/" + table.Name + "/" + _viewNames.ListCrudRedirect + @""">" + table.Name + "/" + _viewNames.ListCrudRedirect + "</a><br/>");
                    }

                    if (_isCheckedView.AddRecord)
                    {
                        sbAddRecords.AppendLine(@"            <a href=""~/" + table.Name + "/" + _viewNames.AddRecord + @""">" + table.Name + "/" + _viewNames.AddRecord + "</a><br/>");
                    }

                    if (_isCheckedView.UpdateRecord)
                    {
                        // Update and details views are shown as plain Views\Table\Name paths
                        // rather than links, and the same applies to record details below.
                        sbUpdateRecord.AppendLine(@"            Views\" + table.Name + @"\" + _viewNames.UpdateRecord + "<br/>");
                    }

                    if (_isCheckedView.RecordDetails)
                    {
                        sbDetails.AppendLine(@"            Views\" + table.Name + @"\" + _viewNames.RecordDetails + "<br/>");
                    }

                    if (_isCheckedView.ListReadOnly)
                    {
                        sbListReadOnly.AppendLine(@"            <a href=""~/" + table.Name + "/" + _viewNames.ListReadOnly + @""">" + table.Name + "/" + _viewNames.ListReadOnly + "</a><br/>");
                    }

                    if (_isCheckedView.ListCrud)
                    {
                        sbCrud.AppendLine(@"            <a href=""~/" + table.Name + "/" + _viewNames.ListCrud + @""">" + table.Name + "/" + _viewNames.ListCrud + "</a><br/>");
                    }

                    // Totals views are listed only for tables that have a money or decimal column,
                    // even when the option is checked; other tables are skipped silently.
                    if (_isCheckedView.ListTotals && table.IsContainsMoneyOrDecimalField)
                    {
                        sbTotals.AppendLine(@"            <a href=""~/" + table.Name + "/" + _viewNames.ListTotals + @""">" + table.Name + "/" + _viewNames.ListTotals + "</a><br/>");
                    }

                    if (_isCheckedView.ListSearch)
                    {
                        sbSearch.AppendLine(@"            <a href=""~/" + table.Name + "/" + _viewNames.ListSearch + @""">" + table.Name + "/" + _viewNames.ListSearch + "</a><br/>");
                    }

                    if (_isCheckedView.ListScrollLoad)
                    {
                        sbScrollLoad.AppendLine(@"            <a href=""~/" + table.Name + "/" + _viewNames.ListScrollLoad + @""">" + table.Name + "/" + _viewNames.ListScrollLoad + "</a><br/>");
                    }

                    if (_isCheckedView.ListInline)
                    {
                        sbListInlineCrud.AppendLine(@"            <a href=""~/" + table.Name + "/" + _viewNames.ListInline + @""">" + table.Name + "/" + _viewNames.ListInline + "</a><br/>");
                    }

                    if (_isCheckedView.ListForeach)
                    {
                        sbListForeach.AppendLine(@"            <a href=""~/" + table.Name + "/" + _viewNames.ListForeach + @""">" + table.Name + "/" + _viewNames.ListForeach + "</a><br/>");
                    }

                    if (_isCheckedView.Unbound)
                    {
                        sbUnbound.AppendLine(@"            <a href=""~/" + table.Name + "/" + _viewNames.Unbound + @""">" + table.Name + "/" + _viewNames.Unbound + "</a><br/>");
                    }


                    // Grouping and master-detail views are generated per foreign key. Each column
                    // flagged IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK yields one link, with
                    // the column name appended to the view name.
                    foreach (Column column in table.Columns)
                    {
                        if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                        {
                            if (_isCheckedView.ListGroupedBy)
                            {
                                // Example: table Orders, column CustomerID and a view name of
                                // ListGroupedBy give ~/Orders/ListGroupedByCustomerID. A table
                                // with two such columns gets two links in this group.
                                sbGroupedBy.AppendLine(@"            <a href=""~/" + table.Name + "/" + _viewNames.ListGroupedBy + column.Name + @""">" + table.Name + "/" + _viewNames.ListGroupedBy + column.Name + "</a><br/>");
                            }


                            // Like plain totals, grouped totals also require a money or decimal
                            // column, in addition to the qualifying foreign key column.
                            if (_isCheckedView.ListTotalsGroupedBy && table.IsContainsMoneyOrDecimalField)
                            {
                                sbTotalsGroupedBy.AppendLine(@"            <a href=""~/" + table.Name + "/" + _viewNames.ListTotalsGroupedBy + column.Name + @""">" + table.Name + "/" + _viewNames.ListTotalsGroupedBy + column.Name + "</a><br/>");
                            }


                            if (_isCheckedView.ListMasterDetailGrid)
                            {
                                sbListMasterDetailGrid.AppendLine(@"            <a href=""~/" + table.Name + "/" + _viewNames.ListMasterDetailGrid + column.Name + @""">" + table.Name + "/" + _viewNames.ListMasterDetailGrid + column.Name + "</a><br/>");
                            }


                            if (_isCheckedView.ListMasterDetailSubGrid)
                            {
                                sbListMasterDetailSubGrid.AppendLine(@"            <a href=""~/" + table.Name + "/" + _viewNames.ListMasterDetailSubGrid + column.Name + @""">" + table.Name + "/" + _viewNames.ListMasterDetailSubGrid + column.Name + "</a><br/>");
                            }
                        }
                    }
                }

                // Views mode adds a read-only list link for each qualifying table whatever the
                // ListReadOnly flag says. The group header appears only if that flag is set.
                if (_generateFrom == DatabaseObjectToGenerateFrom.Views && !table.IsContainsPrimaryAndForeignKeyColumnsOnly && _appVersion != ApplicationVersion.Express)
                {
                    sbListReadOnly.AppendLine(@"            <a href=""~/" + table.Name + "/" + _viewNames.ListReadOnly + @""">" + table.Name + "/" + _viewNames.ListReadOnly + "</a><br/>");
                }


                // Express lists only unbound views, regardless of the Unbound flag and the source
                // kind. Both branches above exclude Express, so these are the only view links it
                // gets.
                if (_appVersion == ApplicationVersion.Express && !table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                {
                    sbUnbound.AppendLine(@"            <a href=""~/" + table.Name + "/" + _viewNames.Unbound + @""">" + table.Name + "/" + _viewNames.Unbound + "</a><br/>");
                }
            }


            // Fixed group order on the page, from redirect CRUD lists through to unbound views.
            // Reordering these appends reorders the groups.
            views.Append(sbCrudRedirect);
            views.Append(sbAddRecords);
            views.Append(sbUpdateRecord);
            views.Append(sbDetails);
            views.Append(sbListReadOnly);
            views.Append(sbCrud);
            views.Append(sbGroupedBy);
            views.Append(sbTotals);
            views.Append(sbTotalsGroupedBy);
            views.Append(sbSearch);
            views.Append(sbScrollLoad);
            views.Append(sbListInlineCrud);
            views.Append(sbListForeach);
            views.Append(sbListMasterDetailGrid);
            views.Append(sbListMasterDetailSubGrid);
            views.Append(sbUnbound);
        }

        
        /// <summary>
        /// Lists one add/edit partial per qualifying table when either add or update views are
        /// checked. The name is _AddEdit + table + Partial + Razor extension, for example
        /// _AddEditOrdersPartial.cshtml. The table filter matches ListViews' Tables branch, so
        /// Views mode or Express yields just the header.
        /// </summary>
        private void ListPartialViewsList(StringBuilder partialViews)
        {
            if (_isCheckedView.AddRecord || _isCheckedView.UpdateRecord)
            {
                partialViews.AppendLine(@"            <div style=""font-weight: bolder; color: navy; padding: 24px 0px 12px 0px;"">PARTIAL VIEWS</div>");

                foreach (Table table in _selectedTables)
                {
                    if (_generateFrom == DatabaseObjectToGenerateFrom.Tables && !table.IsContainsPrimaryAndForeignKeyColumnsOnly && _appVersion != ApplicationVersion.Express)
                    {
                        partialViews.AppendLine("            " + "_AddEdit" + table.Name + "Partial" + _fileExtension + "html" + "<br/>");
                    }
                }
            }
        }
        

        /// <summary>
        /// Two passes over all selected tables with no filtering: first the derived model files,
        /// then their base classes under a Models\Base sub-header. Names join the table name with
        /// MyConstants.WordModel or WordModelBase.
        /// </summary>
        private void ListModels(StringBuilder models)
        {
            models.AppendLine("            <br/>");
            foreach (Table table in _selectedTables)
            {
                models.AppendLine("            " + table.Name + MyConstants.WordModel + _fileExtension + "<br/>");
            }
            models.AppendLine("            <br/><br/>");
            models.AppendLine(@"            <div style=""color: White; background-color: #507CD1; font-weight: bold; font-size: 12px; padding: 8px;"">MODELS (Base Class) - Models\Base Folder</div>");
            models.AppendLine("            <br/>");

            foreach (Table table in _selectedTables)
            {
                models.AppendLine("            " + table.Name + MyConstants.WordModelBase + _fileExtension + "<br/>");
            }
            models.AppendLine("            <br/><br/>");
        }

        
        /// <summary>
        /// Business object files are named after the table alone, for example Orders.cs, with
        /// OrdersBase.cs listed in the base folder pass. Every selected table appears in both
        /// passes.
        /// </summary>
        private void ListBusinessObjects(StringBuilder businessObjects)
        {
            businessObjects.AppendLine("            <br/>");
            foreach (Table table in _selectedTables)
            {
                businessObjects.AppendLine("            " + table.Name + _fileExtension + "<br/>");
            }
            businessObjects.AppendLine("            <br/><br/>");
            businessObjects.AppendLine(@"            <div style=""color: White; background-color: #507CD1; font-weight: bold; font-size: 12px; padding: 8px;"">BUSINESS OBJECTS (Base Class) - BusinessObject\Base Folder</div>");
            businessObjects.AppendLine("            <br/>");

            foreach (Table table in _selectedTables)
            {
                businessObjects.AppendLine("            " + table.Name + "Base" + _fileExtension + "<br/>");
            }
            businessObjects.AppendLine("            <br/><br/>");
        }

        
        /// <summary>
        /// Same two-pass layout as models. Orders gives OrdersDataLayer.cs and, in the base pass,
        /// OrdersDataLayerBase.cs.
        /// </summary>
        private void ListDataLayer(StringBuilder dataLayer)
        {
            dataLayer.AppendLine("            <br/>");
            foreach (Table table in _selectedTables)
            {
                dataLayer.AppendLine("            " + table.Name + "DataLayer" + _fileExtension + "<br/>");
            }
            dataLayer.AppendLine("            <br/><br/>");
            dataLayer.AppendLine(@"            <div style=""color: White; background-color: #507CD1; font-weight: bold; font-size: 12px; padding: 8px;"">DATA LAYER (Base Class) - DataLayer\Base Folder</div>");

            dataLayer.AppendLine("            <br/>");
            foreach (Table table in _selectedTables)
            {
                dataLayer.AppendLine("            " + table.Name + "DataLayerBase" + _fileExtension + "<br/>");
            }
            dataLayer.AppendLine("            <br/><br/>");
        }

        
        /// <summary>
        /// Unlike models, both passes skip tables that hold only primary and foreign key columns,
        /// matching the filter ListViews applies to the pages these view models serve.
        /// </summary>
        private void ListViewModels(StringBuilder viewModels)
        {
            viewModels.AppendLine("            <br/>");
            foreach (Table table in _selectedTables)
            {
                if (!table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                {
                    viewModels.AppendLine("            " + table.Name + MyConstants.WordViewModel + _fileExtension + "<br/>");
                }
            }
            viewModels.AppendLine("            <br/><br/>");
            viewModels.AppendLine(@"            <div style=""color: White; background-color: #507CD1; font-weight: bold; font-size: 12px; padding: 8px;"">VIEW MODELS (Base Class) - ViewModels\Base Folder</div>");

            viewModels.AppendLine("            <br/>");
            foreach (Table table in _selectedTables)
            {
                if (!table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                {
                    viewModels.AppendLine("            " + table.Name + MyConstants.WordViewModelBase + _fileExtension + "<br/>");
                }
            }
            viewModels.AppendLine("            <br/><br/>");
        }

        
        /// <summary>
        /// Both passes skip key-only tables, so the controller list matches the tables that get
        /// view links. Names use MyConstants.WordController and WordControllerBase.
        /// </summary>
        private void ListControllers(StringBuilder controllers)
        {
            controllers.AppendLine("            <br/>");
            foreach (Table table in _selectedTables)
            {
                if (!table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                {
                    controllers.AppendLine("            " + table.Name + MyConstants.WordController + _fileExtension + "<br/>");
                }
            }
            controllers.AppendLine("            <br/><br/>");
            controllers.AppendLine(@"            <div style=""color: White; background-color: #507CD1; font-weight: bold; font-size: 12px; padding: 8px;"">CONTROLLERS (Base Class) - Controllers\Base Folder</div>");

            controllers.AppendLine("            <br/>");
            foreach (Table table in _selectedTables)
            {
                if (!table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                {
                    controllers.AppendLine("            " + table.Name + MyConstants.WordControllerBase + _fileExtension + "<br/>");
                }
            }
            controllers.AppendLine("            <br/><br/>");
        }


        /// <summary>
        /// Names are table + MyConstants.WordApi + WordController (or WordControllerBase) +
        /// extension, and key-only tables are skipped. The base list sits under a header worded
        /// Controllers\Base, like the web project's controllers.
        /// </summary>
        private void ListWebApi(StringBuilder webApi)
        {
            webApi.AppendLine("            <br/>");
            foreach (Table table in _selectedTables)
            {
                if (!table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                {
                    webApi.AppendLine("            " + table.Name + MyConstants.WordApi + MyConstants.WordController + _fileExtension + "<br/>");
                }
            }
            webApi.AppendLine("            <br/><br/>");
            webApi.AppendLine(@"            <div style=""color: White; background-color: #507CD1; font-weight: bold; font-size: 12px; padding: 8px;"">CONTROLLERS (Base Class) - Controllers\Base Folder</div>");

            webApi.AppendLine("            <br/>");
            foreach (Table table in _selectedTables)
            {
                if (!table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                {
                    webApi.AppendLine("            " + table.Name + MyConstants.WordApi + MyConstants.WordControllerBase + _fileExtension + "<br/>");
                }
            }
            webApi.AppendLine("            <br/><br/>");
        }


        /// <summary>
        /// Always run by Generate but only inserted when stored procedures are on. The leading
        /// &lt;br/&gt; means the builder always holds at least one &lt;br/&gt; before
        /// GenerateStoredProcLinks may replace the last one.
        /// </summary>
        private void ListStoredProcedures(StringBuilder storedProcs)
        {
            storedProcs.AppendLine("<br/>");
            foreach (Table table in _selectedTables)
            {
                // For tables, each table's procedures are listed in a fixed order that ends with
                // Update. GenerateStoredProcLinks depends on Update being last to add spacing
                // after a key-only table's group.
                if (_generateFrom == DatabaseObjectToGenerateFrom.Tables)
                {
                    GenerateStoredProcLinks(storedProcs, table, StoredProcName.Delete);
                    GenerateStoredProcLinks(storedProcs, table, StoredProcName.GetRecordCount);
                    GenerateStoredProcLinks(storedProcs, table, StoredProcName.GetRecordCountBy);
                    GenerateStoredProcLinks(storedProcs, table, StoredProcName.GetRecordCountWhereDynamic);
                    GenerateStoredProcLinks(storedProcs, table, StoredProcName.Insert);
                    GenerateStoredProcLinks(storedProcs, table, StoredProcName.SelectAll);
                    GenerateStoredProcLinks(storedProcs, table, StoredProcName.SelectAllBy);
                    GenerateStoredProcLinks(storedProcs, table, StoredProcName.SelectAllWhereDynamic);
                    GenerateStoredProcLinks(storedProcs, table, StoredProcName.SelectByPrimaryKey);
                    GenerateStoredProcLinks(storedProcs, table, StoredProcName.SelectDropDownListData);
                    GenerateStoredProcLinks(storedProcs, table, StoredProcName.SelectSkipAndTake);
                    GenerateStoredProcLinks(storedProcs, table, StoredProcName.SelectSkipAndTakeBy);

                    // SelectTotals only exists for tables with a money or decimal column,
                    // mirroring the totals view condition in ListViews.
                    if (table.IsContainsMoneyOrDecimalField)
                    {
                        GenerateStoredProcLinks(storedProcs, table, StoredProcName.SelectTotals);
                    }

                    GenerateStoredProcLinks(storedProcs, table, StoredProcName.SelectSkipAndTakeWhereDynamic);
                    GenerateStoredProcLinks(storedProcs, table, StoredProcName.Update);
                }
                else
                {
                    // DatabaseObjectToGenerateFrom.Views
                    GenerateStoredProcLinks(storedProcs, table, StoredProcName.SelectAll);
                }
            }
        }


        /// <summary>
        /// Generate the stored procedure links.
        /// </summary>
        /// <param name="sb">StringBuilder object reference.</param>
        /// <param name="table">Table object reference.</param>
        /// <param name="storedProc">StoredProcName object.</param>
        private void GenerateStoredProcLinks(StringBuilder sb, Table table, StoredProcName storedProc)
        {
            // By-variants yield one name per foreign key column, and every other procedure yields
            // a single name per table from Functions.GetStoredProcName.
            switch (storedProc)
            {
                case StoredProcName.SelectAllBy:
                case StoredProcName.SelectSkipAndTakeBy:
                case StoredProcName.GetRecordCountBy:
                    StringBuilder sbForeignKey = new StringBuilder();
                    int count = 0;

                    // Each foreign key column produces its own line, so a table with two foreign
                    // keys gets two SelectAllBy names. The column is passed to
                    // Functions.GetStoredProcNameBy so each name is specific to that column.
                    foreach (Column column in table.Columns)
                    {
                        if (column.IsForeignKey)
                        {
                            string foreignKeyTableName = column.ForeignKeyTableName;

                            if (sbForeignKey.ToString().Contains(column.ForeignKeyTableName + ","))
                            {
                                count++;
                                foreignKeyTableName += count.ToString();
                            }

                            string storedProcName = Functions.GetStoredProcNameBy(table, column, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix, storedProc);

                            sb.AppendLine("                    " + storedProcName + "<br/>");
                        }
                    }
                    break;
                default:
                    string name = Functions.GetStoredProcName(table, storedProc, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);

                    // Key-based procedures are listed only for tables with non-key columns. For
                    // key-only tables, SelectByPrimaryKey and SelectDropDownListData write
                    // nothing.
                    switch (storedProc)
                    {
                        case StoredProcName.Update:
                        case StoredProcName.SelectByPrimaryKey:
                        case StoredProcName.SelectDropDownListData:
                            if (!table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                            {
                                if (storedProc == StoredProcName.Update)
                                {
                                    sb.AppendLine("                    " + name + "<br/>");
                                    return;
                                }
                                else
                                {
                                    sb.AppendLine("                    " + name + "<br/>");
                                    return;
                                }
                            }
                            else if (storedProc == StoredProcName.Update)
                            {
                                // For a key-only table, Update writes no name. Instead, the last
                                // <br/> already in sb is widened to three, adding a gap after that
                                // table's last listed procedure. LastIndexOf gives the start of
                                // that tag and 5 is its length. The builder starts with <br/>, so
                                // the index is never -1 when reached from ListStoredProcedures.
                                sb.Replace("<br/>", "<br/><br/><br/>", sb.ToString().LastIndexOf("<br/>"), 5);
                                return;
                            }
                            break;
                        // Every remaining procedure kind (Delete, Insert, record counts,
                        // SelectAll, paging and dynamic where variants, SelectTotals) is listed
                        // unconditionally, one name per line.
                        default:
                            sb.AppendLine("                    " + name + "<br/>");
                            break;
                    }
                    break;
            }
        }


        /// <summary>
        /// Fills the builder only under the same condition Generate uses to write the SQL section,
        /// so otherwise it stays empty. It lists one file per table, for example OrdersSql.cs.
        /// </summary>
        private void ListAdHocSQL(StringBuilder adHocSql)
        {
            if (_dotNetType == DotNetType.Classic && !_isUseStoredProcedure)
            {
                adHocSql.AppendLine("            <br/>");
                foreach (Table table in _selectedTables)
                {
                    adHocSql.AppendLine("            " + table.Name + "Sql" + _fileExtension + "<br/>");
                }
            }
        }


        /// <summary>
        /// Core only. Lists the database context file first, followed by one entity class file per
        /// selected table, named after the table, for example Orders.cs.
        /// </summary>
        private void ListEntityFramework(StringBuilder entityFramework)
        {
            if (_dotNetType == DotNetType.Core)
            {
                entityFramework.AppendLine("            <br/>");
                entityFramework.AppendLine("            " + _databaseName + "Context" + _fileExtension + "<br/><br/>");

                foreach (Table table in _selectedTables)
                {
                    entityFramework.AppendLine("            " + table.Name + _fileExtension + "<br/>");
                }
            }
        }
    }
}
