/*
 * Writes one SDK-style MSBuild project file for a generated solution. Its content depends on three
 * settings: the project kind, the .NET flavour and whether a Web API project is in use. All the
 * work happens during construction. The constructor copies its arguments into private fields and
 * then calls Generate, which builds the whole XML text in a StringBuilder and writes it through a
 * StreamWriter opened on the given path. The fields are set once and only read after that, so
 * Generate relies on the constructor having assigned every one of them first. The XML is plain
 * string concatenation with no XML library, so indentation, quoting and escaping come from the
 * literals themselves.
 */
using System;
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// The class is sealed and internal, and nothing in it can be reached after construction.
    /// Creating an instance is the whole operation, and the object holds nothing a caller can read
    /// back. To get a second project file, construct a second instance with another path.
    /// Constructing one with the same path again replaces the earlier file, because a StreamWriter
    /// opened on a path overwrites what is there.
    /// </summary>
    internal sealed class ProjectFile
    {
        /// <summary>
        /// This is the destination path, handed straight to the StreamWriter. A relative path
        /// resolves against the process's current directory. Its folder must already exist, because
        /// nothing here creates directories, so a missing folder makes construction throw before
        /// any text is written.
        /// </summary>
        private string _fullFileNamePath;
        private string _projectGuid;
        /// <summary>
        /// Chooses the SDK attribute and which item groups follow. WebApp and WebAPI each have
        /// their own block. Every other value falls through to the shared tail, which depends only
        /// on _dotNetType. A new enum value therefore behaves like a library-style project until it
        /// is tested for explicitly.
        /// </summary>
        private ProjectFileType _projectFileType;
        private string _webAppName;
        /// <summary>
        /// Gives both the folder and the file stem of the project that every WebApp and WebAPI
        /// output references. It is written twice in each reference, once as the directory name and
        /// once as the file name, so on disk the folder and the project file must carry the same
        /// name.
        /// </summary>
        private string _apiName;
        /// <summary>
        /// Plays the same role as _apiName for a second reference. It is written only when a WebApp
        /// project is generated with _isUseWebApi set, and no other branch reads it.
        /// </summary>
        private string _webApiName;
        /// <summary>
        /// Decides the framework block. Core gets netcoreapp1.1, and any other value gets a
        /// full-framework moniker plus a RuntimeIdentifier. Only Core adds the
        /// PackageTargetFallback group to web apps and the Entity Framework packages to other
        /// kinds.
        /// </summary>
        private DotNetType _dotNetType;
        /// <summary>
        /// Goes between the project name and the literal "proj", so it must include its own leading
        /// dot. For example, ".cs" yields "Name.csproj", while "cs" would yield "Namecsproj" and
        /// point to a file that is probably not there. A null value adds nothing, giving
        /// "Nameproj".
        /// </summary>
        private string _fileExtension;
        /// <summary>
        /// Read in two places. For a Classic target it selects net452 instead of net462, and in the
        /// WebApp block it adds the second ProjectReference. A WebAPI or other kind is affected
        /// only through the framework choice.
        /// </summary>
        private bool _isUseWebApi;

        /// <summary>
        /// Stops the class from being created without the full argument set. Because it is private,
        /// only code inside ProjectFile could call it. Such an instance would keep every field at
        /// its default and would never write a file, since Generate is called only from the other
        /// constructor.
        /// </summary>
        private ProjectFile()
        {
        }

        /// <summary>
        /// Construction writes to disk: the file exists before the constructor returns. Any I/O
        /// exception from Generate propagates out of the new expression, so the caller never gets
        /// back an instance whose file failed to write. No argument is validated. A null path makes
        /// the StreamWriter throw. A null name or extension is treated as empty by string
        /// concatenation and shows up as a shortened path in the output.
        /// </summary>
        internal ProjectFile(string fullFileNamePath, string projectGuid, ProjectFileType projectFileType, string webAppName, string apiName, string webApiName, DotNetType dotNetType, string fileExtension, bool isUseWebApi)
        {
            _fullFileNamePath = fullFileNamePath;
            // ToLower on a null projectGuid throws NullReferenceException here. Construction then
            // fails before Generate runs, so no file is created or truncated. ToLower uses the
            // current culture's casing rules, not the invariant culture.
            _projectGuid = projectGuid.ToLower();
            _projectFileType = projectFileType;
            _webAppName = webAppName;
            _apiName = apiName;
            _webApiName = webApiName;
            _dotNetType = dotNetType;
            _fileExtension = fileExtension;
            _isUseWebApi = isUseWebApi;

            // This must stay the last statement in the constructor. Generate reads every field, so
            // calling it above any assignment would emit that field's default value: for example,
            // a reference path with empty names, or the net462 branch when _isUseWebApi had not
            // yet been set.
            Generate();
        }

        /// <summary>
        /// Builds the project XML in a single top-to-bottom pass. It writes the Project element
        /// with its SDK, one PropertyGroup for the target framework, at most one kind-specific set
        /// of item groups, and then the closing tag. Worked case: WebAPI with Classic and
        /// _isUseWebApi false produces Sdk.Web, net462 with win7-x86, and three item groups holding
        /// three packages, one CLI tool and one reference to the API project.
        /// </summary>
        private void Generate()
        {
            // The writer opens before any text is built, so the target file is created or emptied
            // at once. The using block closes and flushes the writer even if an exception escapes.
            // All text is written in one call at the end, so an exception while building leaves
            // the file empty. A StreamWriter given only a path writes UTF-8 without a byte order
            // mark.
            using (StreamWriter objFile = new StreamWriter(_fullFileNamePath))
            {
                // All output collects here and is written once. AppendLine ends each line with
                // Environment.NewLine, so the generated file has CRLF line endings on Windows and
                // LF elsewhere. The output therefore depends on the machine that runs the
                // generator.
                StringBuilder objOut = new StringBuilder();
                // WebApp and WebAPI are built against Microsoft.NET.Sdk.Web, and every other value
                // of _projectFileType gets the plain Microsoft.NET.Sdk. The test is an exact match
                // on two enum values. A new web-like kind would get the plain SDK until it is
                // added to this condition.
                if (_projectFileType == ProjectFileType.WebApp || _projectFileType == ProjectFileType.WebAPI)
                    objOut.AppendLine("<Project Sdk=\"Microsoft.NET.Sdk.Web\">");
                else
                    objOut.AppendLine("<Project Sdk=\"Microsoft.NET.Sdk\">");
                // Blank lines separate the top-level sections of the generated file. MSBuild
                // ignores whitespace between elements, so they only affect how the file looks.
                objOut.AppendLine("");
                // Every case writes exactly one PropertyGroup with a TargetFramework, either this
                // Core one or the one in the else branch. The project always ends up with one
                // target rather than a TargetFrameworks list.
                if (_dotNetType == DotNetType.Core)
                {
                    objOut.AppendLine("  <PropertyGroup>");
                    // Core output targets netcoreapp1.1 and carries no RuntimeIdentifier. The
                    // build is not tied to one operating system or processor.
                    objOut.AppendLine("    <TargetFramework>netcoreapp1.1</TargetFramework>");
                    objOut.AppendLine("  </PropertyGroup>");
                    objOut.AppendLine("");
                }
                else
                {
                    // Any _dotNetType other than Core reaches this branch, whatever its value, and
                    // gets a full .NET Framework moniker.
                    objOut.AppendLine("  <PropertyGroup>");
                    // Trace: Classic with _isUseWebApi true gives net452, and Classic with it
                    // false gives net462. Any other non-Core value gives net462 regardless of
                    // _isUseWebApi, because both conditions must hold for the lower framework.
                    if (_isUseWebApi && _dotNetType == DotNetType.Classic)
                        objOut.AppendLine("    <TargetFramework>net452</TargetFramework>");
                    else
                        objOut.AppendLine("    <TargetFramework>net462</TargetFramework>");
                    // Every non-Core project is pinned to the win7-x86 runtime identifier, so
                    // restore and build pick runtime assets for 32-bit Windows. Core projects
                    // never get this element, which keeps the two PropertyGroup shapes different.
                    objOut.AppendLine("    <RuntimeIdentifier>win7-x86</RuntimeIdentifier>");
                    objOut.AppendLine("  </PropertyGroup>");
                    objOut.AppendLine("");
                }
                // Only one of three kind-specific blocks runs: WebApp, WebAPI, or the Core-only
                // Entity Framework block for every other kind. A non-Core project of any other
                // kind gets no item groups at all; its output goes straight from the framework
                // group to the closing tag.
                if (_projectFileType == ProjectFileType.WebApp)
                {
                    // This fallback group sits inside the WebApp branch. A Core WebAPI or a Core
                    // project of another kind never receives it, even on the same framework.
                    if (_dotNetType == DotNetType.Core)
                    {
                        objOut.AppendLine("  <PropertyGroup>");
                        // The value begins with $(PackageTargetFallback), so any value already set
                        // is kept, and the portable profile is appended after it. NuGet can then
                        // accept packages that ship only for that profile. The trailing semicolon
                        // leaves an empty list entry, which MSBuild drops when it splits the list.
                        objOut.AppendLine("    <PackageTargetFallback>$(PackageTargetFallback);portable-net45+win8+wp8+wpa81;</PackageTargetFallback>");
                        objOut.AppendLine("  </PropertyGroup>");
                        objOut.AppendLine("");
                    }

                    // This ItemGroup lists 672 Content items, all relative to the project folder
                    // and all fixed text. Nothing checks that the files exist, so the list has to
                    // be kept in step with whatever ends up in wwwroot. The entries are sorted by
                    // path, ignoring case. A new entry belongs where that order puts it.
                    objOut.AppendLine("  <ItemGroup>");
                    // The theme folders come first: 24 of them, 413 entries in all. Each folder
                    // lists its images, then jquery-ui.css, jquery-ui.min.css and theme.css,
                    // because "images" sorts before those names. black-tie has fifteen images,
                    // giving 18 entries. Each doubled backslash in the C# literal becomes a single
                    // backslash in the written path.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\black-tie\\images\\ui-bg_diagonals-thick_8_333333_40x40.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\black-tie\\images\\ui-bg_flat_65_ffffff_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\black-tie\\images\\ui-bg_glass_40_111111_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\black-tie\\images\\ui-bg_glass_55_1c1c1c_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\black-tie\\images\\ui-bg_highlight-hard_100_f9f9f9_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\black-tie\\images\\ui-bg_highlight-hard_40_aaaaaa_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\black-tie\\images\\ui-bg_highlight-soft_50_aaaaaa_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\black-tie\\images\\ui-bg_inset-hard_45_cd0a0a_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\black-tie\\images\\ui-bg_inset-hard_55_ffeb80_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\black-tie\\images\\ui-icons_222222_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\black-tie\\images\\ui-icons_4ca300_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\black-tie\\images\\ui-icons_bbbbbb_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\black-tie\\images\\ui-icons_ededed_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\black-tie\\images\\ui-icons_ffcf29_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\black-tie\\images\\ui-icons_ffffff_256x240.png\" />");
                    // Every theme block ends with the same three style sheets in this order. A
                    // theme added by hand should follow the same trio so that all folders have the
                    // same shape.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\black-tie\\jquery-ui.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\black-tie\\jquery-ui.min.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\black-tie\\theme.css\" />");
                    // blitzer has twelve images plus the three style sheets, 15 entries in all.
                    // That brings the theme entries so far to 33. The two highlight-hard_100
                    // images differ only after the number, which is where their order is decided.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\blitzer\\images\\ui-bg_diagonals-thick_75_f3d8d8_40x40.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\blitzer\\images\\ui-bg_dots-small_65_a6a6a6_2x2.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\blitzer\\images\\ui-bg_flat_0_333333_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\blitzer\\images\\ui-bg_flat_65_ffffff_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\blitzer\\images\\ui-bg_flat_75_ffffff_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\blitzer\\images\\ui-bg_glass_55_fbf8ee_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\blitzer\\images\\ui-bg_highlight-hard_100_eeeeee_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\blitzer\\images\\ui-bg_highlight-hard_100_f6f6f6_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\blitzer\\images\\ui-bg_highlight-soft_15_cc0000_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\blitzer\\images\\ui-icons_004276_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\blitzer\\images\\ui-icons_cc0000_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\blitzer\\images\\ui-icons_ffffff_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\blitzer\\jquery-ui.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\blitzer\\jquery-ui.min.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\blitzer\\theme.css\" />");
                    // cupertino has fourteen images and the usual trio, 17 entries, bringing the
                    // running theme total to 50.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\cupertino\\images\\ui-bg_diagonals-thick_90_eeeeee_40x40.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\cupertino\\images\\ui-bg_flat_15_cd0a0a_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\cupertino\\images\\ui-bg_glass_100_e4f1fb_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\cupertino\\images\\ui-bg_glass_50_3baae3_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\cupertino\\images\\ui-bg_glass_80_d7ebf9_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\cupertino\\images\\ui-bg_highlight-hard_100_f2f5f7_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\cupertino\\images\\ui-bg_highlight-hard_70_000000_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\cupertino\\images\\ui-bg_highlight-soft_100_deedf7_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\cupertino\\images\\ui-bg_highlight-soft_25_ffef8f_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\cupertino\\images\\ui-icons_2694e8_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\cupertino\\images\\ui-icons_2e83ff_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\cupertino\\images\\ui-icons_3d80b3_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\cupertino\\images\\ui-icons_72a7cf_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\cupertino\\images\\ui-icons_ffffff_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\cupertino\\jquery-ui.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\cupertino\\jquery-ui.min.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\cupertino\\theme.css\" />");
                    // dark-hive also has fourteen images, so 17 entries, and the running total
                    // reaches 67. The hyphen in the folder name is written exactly as in the other
                    // hyphenated themes.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dark-hive\\images\\ui-bg_flat_30_cccccc_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dark-hive\\images\\ui-bg_flat_50_5c5c5c_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dark-hive\\images\\ui-bg_glass_40_ffc73d_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dark-hive\\images\\ui-bg_highlight-hard_20_0972a5_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dark-hive\\images\\ui-bg_highlight-soft_33_003147_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dark-hive\\images\\ui-bg_highlight-soft_35_222222_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dark-hive\\images\\ui-bg_highlight-soft_44_444444_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dark-hive\\images\\ui-bg_highlight-soft_80_eeeeee_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dark-hive\\images\\ui-bg_loop_25_000000_21x21.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dark-hive\\images\\ui-icons_222222_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dark-hive\\images\\ui-icons_4b8e0b_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dark-hive\\images\\ui-icons_a83300_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dark-hive\\images\\ui-icons_cccccc_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dark-hive\\images\\ui-icons_ffffff_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dark-hive\\jquery-ui.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dark-hive\\jquery-ui.min.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dark-hive\\theme.css\" />");
                    // dot-luv has twelve images and the trio, 15 entries, for a running total of
                    // 82. Its dots-small images are ordered by the text that follows the pattern
                    // name, compared character by character.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dot-luv\\images\\ui-bg_diagonals-thick_15_0b3e6f_40x40.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dot-luv\\images\\ui-bg_dots-medium_30_0b58a2_4x4.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dot-luv\\images\\ui-bg_dots-small_20_333333_2x2.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dot-luv\\images\\ui-bg_dots-small_30_a32d00_2x2.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dot-luv\\images\\ui-bg_dots-small_40_00498f_2x2.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dot-luv\\images\\ui-bg_flat_0_aaaaaa_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dot-luv\\images\\ui-bg_flat_40_292929_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dot-luv\\images\\ui-bg_gloss-wave_20_111111_500x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dot-luv\\images\\ui-icons_00498f_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dot-luv\\images\\ui-icons_98d2fb_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dot-luv\\images\\ui-icons_9ccdfc_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dot-luv\\images\\ui-icons_ffffff_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dot-luv\\jquery-ui.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dot-luv\\jquery-ui.min.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\dot-luv\\theme.css\" />");
                    // eggplant has fifteen images, 18 entries, and the running total reaches 100
                    // theme entries.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\eggplant\\images\\ui-bg_flat_0_aaaaaa_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\eggplant\\images\\ui-bg_flat_0_eeeeee_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\eggplant\\images\\ui-bg_flat_55_994d53_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\eggplant\\images\\ui-bg_flat_55_fafafa_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\eggplant\\images\\ui-bg_gloss-wave_30_3d3644_500x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\eggplant\\images\\ui-bg_highlight-soft_100_dcd9de_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\eggplant\\images\\ui-bg_highlight-soft_100_eae6ea_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\eggplant\\images\\ui-bg_highlight-soft_25_30273a_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\eggplant\\images\\ui-bg_highlight-soft_45_5f5964_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\eggplant\\images\\ui-icons_454545_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\eggplant\\images\\ui-icons_734d99_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\eggplant\\images\\ui-icons_8d78a5_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\eggplant\\images\\ui-icons_a8a3ae_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\eggplant\\images\\ui-icons_ebccce_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\eggplant\\images\\ui-icons_ffffff_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\eggplant\\jquery-ui.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\eggplant\\jquery-ui.min.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\eggplant\\theme.css\" />");
                    // excite-bike has thirteen images, 16 entries, for a running total of 116. Its
                    // diagonals-small image comes before the diagonals-thick ones because "small"
                    // sorts before "thick".
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\excite-bike\\images\\ui-bg_diagonals-small_25_c5ddfc_40x40.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\excite-bike\\images\\ui-bg_diagonals-thick_20_e69700_40x40.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\excite-bike\\images\\ui-bg_diagonals-thick_22_1484e6_40x40.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\excite-bike\\images\\ui-bg_diagonals-thick_26_2293f7_40x40.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\excite-bike\\images\\ui-bg_flat_0_e69700_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\excite-bike\\images\\ui-bg_flat_0_e6b900_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\excite-bike\\images\\ui-bg_highlight-soft_100_f9f9f9_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\excite-bike\\images\\ui-bg_inset-hard_100_eeeeee_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\excite-bike\\images\\ui-icons_0a82eb_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\excite-bike\\images\\ui-icons_0b54d5_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\excite-bike\\images\\ui-icons_5fa5e3_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\excite-bike\\images\\ui-icons_fcdd4a_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\excite-bike\\images\\ui-icons_ffffff_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\excite-bike\\jquery-ui.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\excite-bike\\jquery-ui.min.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\excite-bike\\theme.css\" />");
                    // flick has thirteen images and the trio, 16 entries, for a running total of
                    // 132.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\flick\\images\\ui-bg_flat_0_aaaaaa_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\flick\\images\\ui-bg_flat_0_eeeeee_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\flick\\images\\ui-bg_flat_55_ffffff_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\flick\\images\\ui-bg_flat_75_ffffff_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\flick\\images\\ui-bg_glass_65_ffffff_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\flick\\images\\ui-bg_highlight-soft_100_f6f6f6_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\flick\\images\\ui-bg_highlight-soft_25_0073ea_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\flick\\images\\ui-bg_highlight-soft_50_dddddd_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\flick\\images\\ui-icons_0073ea_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\flick\\images\\ui-icons_454545_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\flick\\images\\ui-icons_666666_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\flick\\images\\ui-icons_ff0084_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\flick\\images\\ui-icons_ffffff_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\flick\\jquery-ui.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\flick\\jquery-ui.min.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\flick\\theme.css\" />");
                    // hot-sneaks has fifteen images, 18 entries, for a running total of 150. The
                    // white-lines image falls between the flat images and the icons, following the
                    // same name order.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\hot-sneaks\\images\\ui-bg_diagonals-small_40_db4865_40x40.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\hot-sneaks\\images\\ui-bg_diagonals-small_50_93c3cd_40x40.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\hot-sneaks\\images\\ui-bg_diagonals-small_50_ff3853_40x40.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\hot-sneaks\\images\\ui-bg_diagonals-small_75_ccd232_40x40.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\hot-sneaks\\images\\ui-bg_dots-medium_80_ffff38_4x4.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\hot-sneaks\\images\\ui-bg_dots-small_35_35414f_2x2.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\hot-sneaks\\images\\ui-bg_flat_75_ba9217_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\hot-sneaks\\images\\ui-bg_flat_75_ffffff_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\hot-sneaks\\images\\ui-bg_white-lines_85_f7f7ba_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\hot-sneaks\\images\\ui-icons_454545_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\hot-sneaks\\images\\ui-icons_88a206_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\hot-sneaks\\images\\ui-icons_c02669_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\hot-sneaks\\images\\ui-icons_e1e463_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\hot-sneaks\\images\\ui-icons_ffeb33_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\hot-sneaks\\images\\ui-icons_ffffff_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\hot-sneaks\\jquery-ui.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\hot-sneaks\\jquery-ui.min.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\hot-sneaks\\theme.css\" />");
                    // humanity has fourteen images and the trio, 17 entries, for a running total
                    // of 167.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\humanity\\images\\ui-bg_flat_75_aaaaaa_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\humanity\\images\\ui-bg_glass_100_f5f0e5_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\humanity\\images\\ui-bg_glass_25_cb842e_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\humanity\\images\\ui-bg_glass_70_ede4d4_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\humanity\\images\\ui-bg_highlight-hard_100_f4f0ec_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\humanity\\images\\ui-bg_highlight-hard_65_fee4bd_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\humanity\\images\\ui-bg_highlight-hard_75_f5f5b5_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\humanity\\images\\ui-bg_inset-soft_100_f4f0ec_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\humanity\\images\\ui-icons_c47a23_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\humanity\\images\\ui-icons_cb672b_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\humanity\\images\\ui-icons_f08000_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\humanity\\images\\ui-icons_f35f07_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\humanity\\images\\ui-icons_ff7519_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\humanity\\images\\ui-icons_ffffff_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\humanity\\jquery-ui.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\humanity\\jquery-ui.min.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\humanity\\theme.css\" />");
                    // le-frog has thirteen images, 16 entries, for a running total of 183. Its
                    // folder name sorts after humanity and before mint-choc.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\le-frog\\images\\ui-bg_diagonals-small_0_aaaaaa_40x40.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\le-frog\\images\\ui-bg_diagonals-thick_15_444444_40x40.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\le-frog\\images\\ui-bg_diagonals-thick_95_ffdc2e_40x40.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\le-frog\\images\\ui-bg_glass_55_fbf5d0_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\le-frog\\images\\ui-bg_highlight-hard_30_285c00_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\le-frog\\images\\ui-bg_highlight-soft_33_3a8104_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\le-frog\\images\\ui-bg_highlight-soft_50_4eb305_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\le-frog\\images\\ui-bg_highlight-soft_60_4ca20b_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\le-frog\\images\\ui-bg_inset-soft_10_285c00_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\le-frog\\images\\ui-icons_4eb305_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\le-frog\\images\\ui-icons_72b42d_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\le-frog\\images\\ui-icons_cd0a0a_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\le-frog\\images\\ui-icons_ffffff_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\le-frog\\jquery-ui.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\le-frog\\jquery-ui.min.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\le-frog\\theme.css\" />");
                    // mint-choc has fourteen images and the trio, 17 entries, for a running total
                    // of 200. Its three gloss-wave images are ordered by the number that follows
                    // the pattern name.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\mint-choc\\images\\ui-bg_flat_0_aaaaaa_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\mint-choc\\images\\ui-bg_glass_15_5f391b_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\mint-choc\\images\\ui-bg_gloss-wave_20_1c160d_500x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\mint-choc\\images\\ui-bg_gloss-wave_25_453326_500x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\mint-choc\\images\\ui-bg_gloss-wave_30_44372c_500x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\mint-choc\\images\\ui-bg_highlight-soft_20_201913_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\mint-choc\\images\\ui-bg_highlight-soft_20_619226_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\mint-choc\\images\\ui-bg_inset-soft_10_201913_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\mint-choc\\images\\ui-icons_222222_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\mint-choc\\images\\ui-icons_9bcc60_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\mint-choc\\images\\ui-icons_add978_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\mint-choc\\images\\ui-icons_e3ddc9_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\mint-choc\\images\\ui-icons_f1fd86_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\mint-choc\\images\\ui-icons_ffffff_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\mint-choc\\jquery-ui.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\mint-choc\\jquery-ui.min.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\mint-choc\\theme.css\" />");
                    // overcast has fourteen images, 17 entries, for a running total of 217.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\overcast\\images\\ui-bg_flat_0_aaaaaa_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\overcast\\images\\ui-bg_flat_0_eeeeee_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\overcast\\images\\ui-bg_flat_55_c0402a_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\overcast\\images\\ui-bg_flat_55_eeeeee_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\overcast\\images\\ui-bg_glass_100_f8f8f8_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\overcast\\images\\ui-bg_glass_35_dddddd_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\overcast\\images\\ui-bg_glass_60_eeeeee_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\overcast\\images\\ui-bg_inset-hard_75_999999_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\overcast\\images\\ui-bg_inset-soft_50_c9c9c9_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\overcast\\images\\ui-icons_3383bb_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\overcast\\images\\ui-icons_454545_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\overcast\\images\\ui-icons_70b2e1_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\overcast\\images\\ui-icons_999999_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\overcast\\images\\ui-icons_fbc856_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\overcast\\jquery-ui.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\overcast\\jquery-ui.min.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\overcast\\theme.css\" />");
                    // pepper-grinder has fifteen images, 18 entries, for a running total of 235.
                    // Its diagonal-maze images come before the fine-grain ones because "d" sorts
                    // before "f".
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\pepper-grinder\\images\\ui-bg_diagonal-maze_20_6e4f1c_10x10.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\pepper-grinder\\images\\ui-bg_diagonal-maze_40_000000_10x10.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\pepper-grinder\\images\\ui-bg_fine-grain_10_eceadf_60x60.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\pepper-grinder\\images\\ui-bg_fine-grain_10_f8f7f6_60x60.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\pepper-grinder\\images\\ui-bg_fine-grain_15_eceadf_60x60.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\pepper-grinder\\images\\ui-bg_fine-grain_15_f7f3de_60x60.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\pepper-grinder\\images\\ui-bg_fine-grain_15_ffffff_60x60.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\pepper-grinder\\images\\ui-bg_fine-grain_65_654b24_60x60.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\pepper-grinder\\images\\ui-bg_fine-grain_68_b83400_60x60.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\pepper-grinder\\images\\ui-icons_222222_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\pepper-grinder\\images\\ui-icons_3572ac_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\pepper-grinder\\images\\ui-icons_8c291d_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\pepper-grinder\\images\\ui-icons_b83400_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\pepper-grinder\\images\\ui-icons_fbdb93_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\pepper-grinder\\images\\ui-icons_ffffff_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\pepper-grinder\\jquery-ui.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\pepper-grinder\\jquery-ui.min.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\pepper-grinder\\theme.css\" />");
                    // redmond has fifteen images and the trio, 18 entries, for a running total of
                    // 253.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\redmond\\images\\ui-bg_flat_0_aaaaaa_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\redmond\\images\\ui-bg_flat_55_fbec88_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\redmond\\images\\ui-bg_glass_75_d0e5f5_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\redmond\\images\\ui-bg_glass_85_dfeffc_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\redmond\\images\\ui-bg_glass_95_fef1ec_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\redmond\\images\\ui-bg_gloss-wave_55_5c9ccc_500x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\redmond\\images\\ui-bg_inset-hard_100_f5f8f9_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\redmond\\images\\ui-bg_inset-hard_100_fcfdfd_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\redmond\\images\\ui-icons_217bc0_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\redmond\\images\\ui-icons_2e83ff_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\redmond\\images\\ui-icons_469bdd_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\redmond\\images\\ui-icons_6da8d5_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\redmond\\images\\ui-icons_cd0a0a_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\redmond\\images\\ui-icons_d8e7f3_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\redmond\\images\\ui-icons_f9bd01_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\redmond\\jquery-ui.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\redmond\\jquery-ui.min.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\redmond\\theme.css\" />");
                    // smoothness has thirteen images, 16 entries, for a running total of 269.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\smoothness\\images\\ui-bg_flat_0_aaaaaa_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\smoothness\\images\\ui-bg_flat_75_ffffff_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\smoothness\\images\\ui-bg_glass_55_fbf9ee_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\smoothness\\images\\ui-bg_glass_65_ffffff_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\smoothness\\images\\ui-bg_glass_75_dadada_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\smoothness\\images\\ui-bg_glass_75_e6e6e6_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\smoothness\\images\\ui-bg_glass_95_fef1ec_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\smoothness\\images\\ui-bg_highlight-soft_75_cccccc_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\smoothness\\images\\ui-icons_222222_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\smoothness\\images\\ui-icons_2e83ff_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\smoothness\\images\\ui-icons_454545_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\smoothness\\images\\ui-icons_888888_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\smoothness\\images\\ui-icons_cd0a0a_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\smoothness\\jquery-ui.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\smoothness\\jquery-ui.min.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\smoothness\\theme.css\" />");
                    // south-street has fifteen images, 18 entries, for a running total of 287.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\south-street\\images\\ui-bg_glass_55_fcf0ba_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\south-street\\images\\ui-bg_gloss-wave_100_ece8da_500x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\south-street\\images\\ui-bg_highlight-hard_100_f5f3e5_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\south-street\\images\\ui-bg_highlight-hard_100_fafaf4_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\south-street\\images\\ui-bg_highlight-hard_15_459e00_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\south-street\\images\\ui-bg_highlight-hard_95_cccccc_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\south-street\\images\\ui-bg_highlight-soft_25_67b021_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\south-street\\images\\ui-bg_highlight-soft_95_ffedad_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\south-street\\images\\ui-bg_inset-soft_15_2b2922_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\south-street\\images\\ui-icons_808080_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\south-street\\images\\ui-icons_847e71_256x240.png\" />");
                    // Unlike the other theme image names, this one has upper-case letters. The
                    // generated text keeps that case exactly, so on a case-sensitive file system
                    // the file in the theme's images folder must be named the same way.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\south-street\\images\\ui-icons_8DC262_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\south-street\\images\\ui-icons_cd0a0a_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\south-street\\images\\ui-icons_eeeeee_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\south-street\\images\\ui-icons_ffffff_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\south-street\\jquery-ui.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\south-street\\jquery-ui.min.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\south-street\\theme.css\" />");
                    // start has sixteen images, the most of any theme along with sunny, and the
                    // trio, 19 entries. The running total reaches 306.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\start\\images\\ui-bg_flat_55_999999_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\start\\images\\ui-bg_flat_75_aaaaaa_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\start\\images\\ui-bg_glass_45_0078ae_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\start\\images\\ui-bg_glass_55_f8da4e_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\start\\images\\ui-bg_glass_75_79c9ec_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\start\\images\\ui-bg_gloss-wave_45_e14f1c_500x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\start\\images\\ui-bg_gloss-wave_50_6eac2c_500x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\start\\images\\ui-bg_gloss-wave_75_2191c0_500x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\start\\images\\ui-bg_inset-hard_100_fcfdfd_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\start\\images\\ui-icons_0078ae_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\start\\images\\ui-icons_056b93_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\start\\images\\ui-icons_d8e7f3_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\start\\images\\ui-icons_e0fdff_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\start\\images\\ui-icons_f5e175_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\start\\images\\ui-icons_f7a50d_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\start\\images\\ui-icons_fcd113_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\start\\jquery-ui.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\start\\jquery-ui.min.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\start\\theme.css\" />");
                    // sunny also has sixteen images and the trio, 19 entries, for a running total
                    // of 325.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\sunny\\images\\ui-bg_diagonals-medium_20_d34d17_40x40.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\sunny\\images\\ui-bg_flat_30_cccccc_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\sunny\\images\\ui-bg_flat_50_5c5c5c_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\sunny\\images\\ui-bg_gloss-wave_45_817865_500x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\sunny\\images\\ui-bg_gloss-wave_60_fece2f_500x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\sunny\\images\\ui-bg_gloss-wave_70_ffdd57_500x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\sunny\\images\\ui-bg_gloss-wave_90_fff9e5_500x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\sunny\\images\\ui-bg_highlight-soft_100_feeebd_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\sunny\\images\\ui-bg_inset-soft_30_ffffff_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\sunny\\images\\ui-icons_3d3d3d_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\sunny\\images\\ui-icons_bd7b00_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\sunny\\images\\ui-icons_d19405_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\sunny\\images\\ui-icons_eb990f_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\sunny\\images\\ui-icons_ed9f26_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\sunny\\images\\ui-icons_fadc7a_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\sunny\\images\\ui-icons_ffe180_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\sunny\\jquery-ui.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\sunny\\jquery-ui.min.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\sunny\\theme.css\" />");
                    // swanky-purse has fifteen images, 18 entries, for a running total of 343. Its
                    // diamond images are ordered as text, so diamond_8 comes after diamond_25
                    // because "8" sorts after "2".
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\swanky-purse\\images\\ui-bg_diamond_10_4f4221_10x8.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\swanky-purse\\images\\ui-bg_diamond_20_372806_10x8.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\swanky-purse\\images\\ui-bg_diamond_25_675423_10x8.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\swanky-purse\\images\\ui-bg_diamond_25_d5ac5d_10x8.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\swanky-purse\\images\\ui-bg_diamond_8_261803_10x8.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\swanky-purse\\images\\ui-bg_diamond_8_443113_10x8.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\swanky-purse\\images\\ui-bg_flat_75_ddd4b0_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\swanky-purse\\images\\ui-bg_highlight-hard_65_fee4bd_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\swanky-purse\\images\\ui-icons_070603_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\swanky-purse\\images\\ui-icons_e8e2b5_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\swanky-purse\\images\\ui-icons_e9cd86_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\swanky-purse\\images\\ui-icons_efec9f_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\swanky-purse\\images\\ui-icons_f2ec64_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\swanky-purse\\images\\ui-icons_f9f2bd_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\swanky-purse\\images\\ui-icons_ff7519_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\swanky-purse\\jquery-ui.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\swanky-purse\\jquery-ui.min.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\swanky-purse\\theme.css\" />");
                    // trontastic has fifteen images and the trio, 18 entries, for a running total
                    // of 361.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\trontastic\\images\\ui-bg_diagonals-small_50_262626_40x40.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\trontastic\\images\\ui-bg_flat_0_303030_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\trontastic\\images\\ui-bg_flat_0_4c4c4c_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\trontastic\\images\\ui-bg_glass_40_0a0a0a_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\trontastic\\images\\ui-bg_glass_55_f1fbe5_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\trontastic\\images\\ui-bg_glass_60_000000_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\trontastic\\images\\ui-bg_gloss-wave_55_000000_500x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\trontastic\\images\\ui-bg_gloss-wave_85_9fda58_500x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\trontastic\\images\\ui-bg_gloss-wave_95_f6ecd5_500x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\trontastic\\images\\ui-icons_000000_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\trontastic\\images\\ui-icons_1f1f1f_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\trontastic\\images\\ui-icons_9fda58_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\trontastic\\images\\ui-icons_b8ec79_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\trontastic\\images\\ui-icons_cd0a0a_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\trontastic\\images\\ui-icons_ffffff_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\trontastic\\jquery-ui.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\trontastic\\jquery-ui.min.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\trontastic\\theme.css\" />");
                    // ui-darkness has fourteen images, 17 entries, for a running total of 378. It
                    // sorts before ui-lightness because "d" comes before "l".
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-darkness\\images\\ui-bg_flat_30_cccccc_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-darkness\\images\\ui-bg_flat_50_5c5c5c_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-darkness\\images\\ui-bg_glass_20_555555_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-darkness\\images\\ui-bg_glass_40_0078a3_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-darkness\\images\\ui-bg_glass_40_ffc73d_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-darkness\\images\\ui-bg_gloss-wave_25_333333_500x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-darkness\\images\\ui-bg_highlight-soft_80_eeeeee_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-darkness\\images\\ui-bg_inset-soft_25_000000_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-darkness\\images\\ui-bg_inset-soft_30_f58400_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-darkness\\images\\ui-icons_222222_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-darkness\\images\\ui-icons_4b8e0b_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-darkness\\images\\ui-icons_a83300_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-darkness\\images\\ui-icons_cccccc_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-darkness\\images\\ui-icons_ffffff_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-darkness\\jquery-ui.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-darkness\\jquery-ui.min.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-darkness\\theme.css\" />");
                    // ui-lightness has fourteen images and the trio, 17 entries, for a running
                    // total of 395.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-lightness\\images\\ui-bg_diagonals-thick_18_b81900_40x40.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-lightness\\images\\ui-bg_diagonals-thick_20_666666_40x40.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-lightness\\images\\ui-bg_flat_10_000000_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-lightness\\images\\ui-bg_glass_100_f6f6f6_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-lightness\\images\\ui-bg_glass_100_fdf5ce_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-lightness\\images\\ui-bg_glass_65_ffffff_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-lightness\\images\\ui-bg_gloss-wave_35_f6a828_500x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-lightness\\images\\ui-bg_highlight-soft_100_eeeeee_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-lightness\\images\\ui-bg_highlight-soft_75_ffe45c_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-lightness\\images\\ui-icons_222222_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-lightness\\images\\ui-icons_228ef1_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-lightness\\images\\ui-icons_ef8c08_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-lightness\\images\\ui-icons_ffd27a_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-lightness\\images\\ui-icons_ffffff_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-lightness\\jquery-ui.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-lightness\\jquery-ui.min.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\ui-lightness\\theme.css\" />");
                    // vader is the last theme, with fifteen images and the trio, 18 entries. That
                    // brings the theme section to its 413 entries: 341 images and 72 style sheets.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\vader\\images\\ui-bg_flat_0_aaaaaa_40x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\vader\\images\\ui-bg_glass_95_fef1ec_1x400.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\vader\\images\\ui-bg_gloss-wave_16_121212_500x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\vader\\images\\ui-bg_highlight-hard_15_888888_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\vader\\images\\ui-bg_highlight-hard_55_555555_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\vader\\images\\ui-bg_highlight-soft_35_adadad_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\vader\\images\\ui-bg_highlight-soft_60_dddddd_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\vader\\images\\ui-bg_inset-soft_15_121212_1x100.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\vader\\images\\ui-icons_666666_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\vader\\images\\ui-icons_aaaaaa_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\vader\\images\\ui-icons_bbbbbb_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\vader\\images\\ui-icons_c98000_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\vader\\images\\ui-icons_cccccc_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\vader\\images\\ui-icons_cd0a0a_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\vader\\images\\ui-icons_f29a00_256x240.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\vader\\jquery-ui.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\vader\\jquery-ui.min.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4-themes\\vader\\theme.css\" />");
                    // Four base jQuery UI 1.11.4 style sheets sit directly in wwwroot\css. They
                    // come after the theme folders because "jquery-ui-1.11.4-themes" and
                    // "jquery-ui-1.11.4.css" share a prefix, and at the first difference "-" sorts
                    // before ".".
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4.min.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4.structure.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\jquery-ui-1.11.4.structure.min.css\" />");
                    // site.css and the three jqGrid style files finish wwwroot\css. Together with
                    // the four base sheets, that makes eight css-folder entries outside the theme
                    // folders.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\site.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\ui.jqgrid.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\ui.jqgrid.min.css\" />");
                    // Source-map files are listed as Content just like the files they describe.
                    // Leaving one out would leave that map out of the project's content while its
                    // minified sheet stays in.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\css\\ui.jqgrid.min.css.map\" />");
                    // The icon sits at the wwwroot root. It falls between css and images because
                    // the entries are sorted by full path, and "css\" sorts before "favicon.ico".
                    objOut.AppendLine("    <Content Include=\"wwwroot\\favicon.ico\" />");
                    // Eleven images in wwwroot\images, a mix of .gif and .png. Their names keep
                    // their capital letters, so the files must match that case exactly wherever
                    // the file system is case-sensitive.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\images\\ActivityIndicator.gif\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\images\\Add.gif\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\images\\ArrowDown.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\images\\ArrowUp.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\images\\Calendar.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\images\\Checked.gif\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\images\\Delete.png\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\images\\Edit.gif\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\images\\MoreInfo.gif\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\images\\Spacer.gif\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\images\\Unchecked.gif\" />");
                    // The top level of wwwroot\js starts with a Bootstrap script. It is separate
                    // from the copy listed under wwwroot\lib\bootstrap, and each entry stands on
                    // its own.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\bootstrap.min.js\" />");
                    // Fourteen grid.* modules. The same fourteen names appear again under
                    // jqgrid-min, each with a .map. Keeping the two lists aligned keeps the
                    // unminified and minified module sets matched.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\grid.base.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\grid.celledit.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\grid.common.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\grid.custom.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\grid.filter.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\grid.formedit.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\grid.grouping.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\grid.import.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\grid.inlinedit.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\grid.jqueryui.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\grid.pivot.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\grid.subgrid.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\grid.tbltogrid.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\grid.treegrid.js\" />");
                    // jqdnr.js comes right after the grid modules because "jqd" sorts before
                    // "jqg". jqmodal.js, jquery.fmatter.js and jsonxml.js appear much later, after
                    // the jqgrid-* folders, for the same alphabetical reason.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqdnr.js\" />");
                    // 39 jqGrid locales, each listed as a .js file, a .min.js file and a .min.map
                    // file, 117 entries in all. A new locale needs all three entries to match the
                    // rest.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-ar.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-ar.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-ar.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-bg.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-bg.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-bg.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-ca.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-ca.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-ca.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-cn.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-cn.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-cn.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-cs.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-cs.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-cs.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-da.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-da.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-da.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-de.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-de.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-de.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-el.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-el.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-el.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-en.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-en.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-en.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-es.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-es.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-es.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-fa.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-fa.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-fa.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-fi.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-fi.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-fi.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-fr.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-fr.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-fr.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-gl.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-gl.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-gl.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-he.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-he.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-he.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-hr.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-hr.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-hr.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-hu.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-hu.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-hu.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-id.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-id.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-id.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-is.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-is.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-is.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-it.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-it.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-it.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-ja.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-ja.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-ja.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-kr.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-kr.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-kr.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-lt.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-lt.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-lt.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-me.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-me.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-me.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-nl.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-nl.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-nl.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-no.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-no.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-no.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-pl.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-pl.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-pl.min.map\" />");
                    // pt-br comes before pt. Comparing "grid.locale-pt-br" with
                    // "grid.locale-pt.js", the first difference is "-" against ".", and "-" sorts
                    // first.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-pt-br.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-pt-br.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-pt-br.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-pt.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-pt.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-pt.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-ro.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-ro.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-ro.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-ru.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-ru.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-ru.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-sk.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-sk.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-sk.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-sr.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-sr.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-sr.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-sv.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-sv.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-sv.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-th.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-th.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-th.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-tr.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-tr.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-tr.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-tw.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-tw.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-tw.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-ua.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-ua.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-ua.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-vi.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-vi.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-i18n\\grid.locale-vi.min.map\" />");
                    // Five jqgrid-list scripts directly in wwwroot\js. listcrud.js comes before
                    // listcrudredirect.js because, after the shared "listcrud", "." sorts before
                    // "r".
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-listcrud.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-listcrudredirect.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-listforeach.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-listinline.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-listsearch.js\" />");
                    // jqgrid-min holds 18 scripts, each followed by its .map, 36 entries in all.
                    // In this folder the minified files keep a plain .js extension rather than
                    // .min.js, so the folder name alone marks them as minified.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\grid.base.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\grid.base.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\grid.celledit.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\grid.celledit.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\grid.common.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\grid.common.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\grid.custom.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\grid.custom.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\grid.filter.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\grid.filter.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\grid.formedit.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\grid.formedit.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\grid.grouping.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\grid.grouping.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\grid.import.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\grid.import.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\grid.inlinedit.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\grid.inlinedit.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\grid.jqueryui.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\grid.jqueryui.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\grid.pivot.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\grid.pivot.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\grid.subgrid.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\grid.subgrid.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\grid.tbltogrid.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\grid.tbltogrid.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\grid.treegrid.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\grid.treegrid.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\jqdnr.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\jqdnr.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\jqmodal.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\jqmodal.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\jquery.fmatter.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\jquery.fmatter.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\jsonxml.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-min\\jsonxml.map\" />");
                    // jqgrid-plugins has 21 entries. Five plugins are each listed as .js, .min.js
                    // and .min.map, making 15, and the multiselect widget adds six more.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-plugins\\grid.odata.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-plugins\\grid.odata.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-plugins\\grid.odata.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-plugins\\jquery.contextmenu-ui.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-plugins\\jquery.contextmenu-ui.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-plugins\\jquery.contextmenu-ui.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-plugins\\jquery.contextmenu.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-plugins\\jquery.contextmenu.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-plugins\\jquery.contextmenu.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-plugins\\jquery.createcontexmenufromnavigatorbuttons.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-plugins\\jquery.createcontexmenufromnavigatorbuttons.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-plugins\\jquery.createcontexmenufromnavigatorbuttons.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-plugins\\jquery.jqgrid.showhidecolumnmenu.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-plugins\\jquery.jqgrid.showhidecolumnmenu.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-plugins\\jquery.jqgrid.showhidecolumnmenu.min.map\" />");
                    // The multiselect plugin ships a style sheet as well as a script. Each comes
                    // in plain and minified form, and each minified form has a map, giving six
                    // entries.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-plugins\\ui.multiselect.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-plugins\\ui.multiselect.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-plugins\\ui.multiselect.min.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-plugins\\ui.multiselect.min.css.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-plugins\\ui.multiselect.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqgrid-plugins\\ui.multiselect.min.map\" />");
                    // jqmodal.js sits here, away from jqdnr.js, because the jqgrid-* folders sort
                    // between them. The only other jqmodal entry is the file with its map under
                    // jqgrid-min.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jqmodal.js\" />");
                    // A versioned jQuery 1.12.2 pair, full and minified. Another jQuery copy is
                    // listed under wwwroot\lib\jquery further down; the two are separate entries,
                    // and changing one does not change the other.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jquery-1.12.2.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jquery-1.12.2.min.js\" />");
                    // The jqGrid 4.13.2 bundle: full script, minified script and map. The version
                    // is part of each file name, so an upgrade means renaming all three entries.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jquery-jqgrid-4.13.2.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jquery-jqgrid-4.13.2.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jquery-jqgrid-4.13.2.min.map\" />");
                    // The jQuery UI 1.11.4 scripts match the 1.11.4 style sheets and theme folder
                    // above. The version appears in every one of those paths, so changing it means
                    // editing the script, css and theme entries together.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jquery-ui-1.11.4.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jquery-ui-1.11.4.min.js\" />");
                    // jquery.fmatter.js and jsonxml.js are the unminified versions of the files of
                    // the same name under jqgrid-min, placed here by sort order.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jquery.fmatter.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\jsonxml.js\" />");
                    // site.js and its minified twin close the wwwroot\js top level. Their css
                    // counterpart is site.css, listed with the other style sheets.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\site.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\js\\site.min.js\" />");
                    // wwwroot\lib starts with Bootstrap's 18 entries. The .bower.json manifest
                    // comes first because it begins with a dot, and LICENSE comes after dist
                    // because the order ignores case.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\bootstrap\\.bower.json\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\bootstrap\\dist\\css\\bootstrap-theme.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\bootstrap\\dist\\css\\bootstrap-theme.css.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\bootstrap\\dist\\css\\bootstrap-theme.min.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\bootstrap\\dist\\css\\bootstrap-theme.min.css.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\bootstrap\\dist\\css\\bootstrap.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\bootstrap\\dist\\css\\bootstrap.css.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\bootstrap\\dist\\css\\bootstrap.min.css\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\bootstrap\\dist\\css\\bootstrap.min.css.map\" />");
                    // The glyphicons font is listed in five formats. Each format is a separate
                    // file and needs its own Content entry.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\bootstrap\\dist\\fonts\\glyphicons-halflings-regular.eot\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\bootstrap\\dist\\fonts\\glyphicons-halflings-regular.svg\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\bootstrap\\dist\\fonts\\glyphicons-halflings-regular.ttf\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\bootstrap\\dist\\fonts\\glyphicons-halflings-regular.woff\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\bootstrap\\dist\\fonts\\glyphicons-halflings-regular.woff2\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\bootstrap\\dist\\js\\bootstrap.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\bootstrap\\dist\\js\\bootstrap.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\bootstrap\\dist\\js\\npm.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\bootstrap\\LICENSE\" />");
                    // jquery-validation-unobtrusive comes before jquery-validation because after
                    // the shared prefix the next character is "-" in one and "\" in the other, and
                    // "-" sorts first.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\jquery-validation-unobtrusive\\.bower.json\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\jquery-validation-unobtrusive\\jquery.validate.unobtrusive.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\jquery-validation-unobtrusive\\jquery.validate.unobtrusive.min.js\" />");
                    // jquery-validation has six entries: its manifest, four dist scripts and a
                    // license file.
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\jquery-validation\\.bower.json\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\jquery-validation\\dist\\additional-methods.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\jquery-validation\\dist\\additional-methods.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\jquery-validation\\dist\\jquery.validate.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\jquery-validation\\dist\\jquery.validate.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\jquery-validation\\LICENSE.md\" />");
                    // lib\jquery comes last, with five entries. "jquery\" sorts after both
                    // "jquery-" folders because "\" sorts after "-".
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\jquery\\.bower.json\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\jquery\\dist\\jquery.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\jquery\\dist\\jquery.min.js\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\jquery\\dist\\jquery.min.map\" />");
                    objOut.AppendLine("    <Content Include=\"wwwroot\\lib\\jquery\\LICENSE.txt\" />");
                    // This closes the single Content group. The package, tool and reference groups
                    // follow with no blank lines between them, unlike the PropertyGroups above.
                    objOut.AppendLine("  </ItemGroup>");
                    // Package references for the web app. Every version is a fixed literal, so an
                    // upgrade means editing each string. The WebAPI block repeats three of these
                    // packages with the same numbers, and both places must be kept in step.
                    objOut.AppendLine("  <ItemGroup>");
                    // NuGet reads a bare version as a minimum, so restore asks for Mvc 1.1.2 or
                    // higher. Here Mvc is at 1.1.2, while the other packages in this group are at
                    // 1.1.1 or 1.1.0.
                    objOut.AppendLine("    <PackageReference Include=\"Microsoft.AspNetCore\" Version=\"1.1.1\" />");
                    objOut.AppendLine("    <PackageReference Include=\"Microsoft.AspNetCore.Mvc\" Version=\"1.1.2\" />");
                    // StaticFiles appears only in the WebApp block. The WebAPI block, which has no
                    // Content list, leaves it out.
                    objOut.AppendLine("    <PackageReference Include=\"Microsoft.AspNetCore.StaticFiles\" Version=\"1.1.1\" />");
                    objOut.AppendLine("    <PackageReference Include=\"Microsoft.Extensions.Logging.Debug\" Version=\"1.1.1\" />");
                    // The BrowserLink package is also WebApp-only, and it is the one package in
                    // this group at 1.1.0.
                    objOut.AppendLine("    <PackageReference Include=\"Microsoft.VisualStudio.Web.BrowserLink\" Version=\"1.1.0\" />");
                    objOut.AppendLine("  </ItemGroup>");
                    // A separate ItemGroup for the CLI tool. DotNetCliToolReference is a different
                    // item type from PackageReference and is restored as a tool instead of being
                    // compiled into the project.
                    objOut.AppendLine("  <ItemGroup>");
                    // Once restored, this tool reference lets the dotnet command run the
                    // code-generation tool from the project folder. The WebAPI block declares the
                    // same tool at the same version.
                    objOut.AppendLine("    <DotNetCliToolReference Include=\"Microsoft.VisualStudio.Web.CodeGeneration.Tools\" Version=\"1.0.0\" />");
                    objOut.AppendLine("  </ItemGroup>");
                    // Project references come last. Both WebApp and WebAPI reference the project
                    // named by _apiName through the same relative-path pattern.
                    objOut.AppendLine("  <ItemGroup>");
                    // The path goes up one folder and then into a sibling folder named after the
                    // project. Worked example: _apiName "Shop.Api" with _fileExtension ".cs"
                    // produces Include="..\Shop.Api\Shop.Api.csproj". This only resolves if the
                    // generated projects sit side by side under one parent folder.
                    objOut.AppendLine("    <ProjectReference Include=\"..\\" + _apiName + "\\" + _apiName + _fileExtension + "proj\" />");
                    // The second reference is written only when _isUseWebApi is true, and it uses
                    // the same pattern with _webApiName. With the flag false, the group holds just
                    // the API reference, and _webApiName is never read.
                    if (_isUseWebApi)
                        objOut.AppendLine("    <ProjectReference Include=\"..\\" + _webApiName + "\\" + _webApiName + _fileExtension + "proj\" />");
                    // This closes the reference group. The WebApp branch has four item groups in
                    // all: content, packages, tool and references.
                    objOut.AppendLine("  </ItemGroup>");
                }
                else if (_projectFileType == ProjectFileType.WebAPI)
                {
                    // The WebAPI block has three of the web app's packages at the same versions.
                    // It has no Content list, no StaticFiles, no BrowserLink and no
                    // PackageTargetFallback, whatever _dotNetType is.
                    objOut.AppendLine("  <ItemGroup>");
                    objOut.AppendLine("    <PackageReference Include=\"Microsoft.AspNetCore\" Version=\"1.1.1\" />");
                    objOut.AppendLine("    <PackageReference Include=\"Microsoft.AspNetCore.Mvc\" Version=\"1.1.2\" />");
                    objOut.AppendLine("    <PackageReference Include=\"Microsoft.Extensions.Logging.Debug\" Version=\"1.1.1\" />");
                    objOut.AppendLine("  </ItemGroup>");
                    // The same CLI tool reference as in the WebApp block, at the same version.
                    // Both must change together to stay aligned.
                    objOut.AppendLine("  <ItemGroup>");
                    objOut.AppendLine("    <DotNetCliToolReference Include=\"Microsoft.VisualStudio.Web.CodeGeneration.Tools\" Version=\"1.0.0\" />");
                    objOut.AppendLine("  </ItemGroup>");
                    // The WebAPI block references only the project named by _apiName. _isUseWebApi
                    // does not add any reference here.
                    objOut.AppendLine("  <ItemGroup>");
                    // The same path pattern as in the WebApp reference. With _apiName "Shop.Api"
                    // and ".cs", it yields "..\Shop.Api\Shop.Api.csproj".
                    objOut.AppendLine("    <ProjectReference Include=\"..\\" + _apiName + "\\" + _apiName + _fileExtension + "proj\" />");
                    objOut.AppendLine("  </ItemGroup>");
                }
                else if (_dotNetType == DotNetType.Core)
                {
                    // Reached only by kinds other than WebApp and WebAPI when _dotNetType is Core.
                    // Trace: a Core project of another kind gets the plain SDK, netcoreapp1.1 and
                    // these three Entity Framework Core packages. The same kind on any other
                    // flavour gets none of them.
                    objOut.AppendLine("  <ItemGroup>");
                    // The SQL Server provider and its design-time package are both at 1.1.1 and
                    // must stay on matching versions.
                    objOut.AppendLine("    <PackageReference Include=\"Microsoft.EntityFrameworkCore.SqlServer\" Version=\"1.1.1\" />");
                    objOut.AppendLine("    <PackageReference Include=\"Microsoft.EntityFrameworkCore.SqlServer.Design\" Version=\"1.1.1\" />");
                    // The Tools package is at 1.1.0, one step behind the two SqlServer packages.
                    // Like every version here, it is a fixed literal.
                    objOut.AppendLine("    <PackageReference Include=\"Microsoft.EntityFrameworkCore.Tools\" Version=\"1.1.0\" />");
                    objOut.AppendLine("  </ItemGroup>");
                }
                // A blank line comes before the closing tag in every branch, including the
                // non-Core branch that writes no item groups.
                objOut.AppendLine("");
                // The closing tag must stay the last text appended. Any new group has to be added
                // above this point, or it would land outside the Project element and the file
                // would no longer be valid XML.
                objOut.AppendLine("</Project>");

                // The whole document is written in one call inside the using block. Disposal
                // flushes and closes the file when the block ends, and nothing stays open after
                // the constructor returns.
                objFile.Write(objOut.ToString());
            }
        }
    }
}
