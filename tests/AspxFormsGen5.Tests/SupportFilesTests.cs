/*
 * Runs full generations against the test database through TestDatabase.Generate and inspects the
 * tree under the returned solution root. Configure is the callback Generate calls after pointing
 * the window at a fresh output folder and the AppFiles folder, so settings made there win over
 * Generate's own. Names feeds a cross-check: every Functions, CrudOperation or FieldType member
 * referenced in generated code must be declared in the generated file that defines it. The second
 * test reruns into the first run's folder to check the overwrite boxes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace AspxFormsGen5.Tests
{
    /// <summary>
    /// The solution, project and support files that Generate writes after the per-table
    /// files, and the AppFiles templates it copies.
    /// </summary>
    public class SupportFilesTests
    {
        /// <summary>
        /// Sets one fixed baseline: the first language entry, which the assertions treat as C#, all
        /// tables, LINQ to Entities, app name ShopApp, port 5123 and the Redmond theme; only the
        /// Web API box varies.
        /// </summary>
        private static void Configure(Default form, bool isUseWebApi)
        {
            FormHelper.Get<ComboBox>(form, "CbxLanguage").SelectedIndex = 0;
            FormHelper.Get<RadioButton>(form, "RbtnGenerateFromAllTables").Checked = true;
            FormHelper.Get<RadioButton>(form, "RbtnUseLinqToEntities").Checked = true;
            FormHelper.Get<TextBox>(form, "TxtWebAppName").Text = "ShopApp";
            FormHelper.Get<CheckBox>(form, "CbxUseWebApi").Checked = isUseWebApi;
            FormHelper.Get<TextBox>(form, "TxtDevServerPort").Text = "5123";
            FormHelper.Get<ComboBox>(form, "CbxJQueryUITheme").SelectedItem = "Redmond";
        }

        /// <summary>
        /// Finds each prefix.Member reference whose member starts with a capital letter and returns
        /// the distinct names sorted and comma-joined; the word boundary before the prefix keeps
        /// MyFunctions.X out. For example "Functions.GetA(x); Functions.Build(); Functions.GetA(y)"
        /// gives "Build,GetA", and code with no match gives an empty string.
        /// </summary>
        private static string Names(string code, string prefix)
        {
            return string.Join(",", Regex.Matches(code, @"\b" + prefix + @"\.([A-Z]\w*)").Cast<Match>().Select(m => m.Groups[1].Value).Distinct().OrderBy(n => n));
        }

        [Fact]
        public void GenerateWritesSolutionStartupLayoutFunctionsAndCopiesAppFiles()
        {
            using (Default form = TestDatabase.OpenMainWindow())
            {
                List<string> messages;
                // The returned root is the new output folder plus ShopApp, where the solution and
                // project folders are expected.
                string root = TestDatabase.Generate(form, f => Configure(f, true), out messages);
                Assert.Contains(messages, m => m.Contains("have been generated in"));

                // The solution lists the three projects, each with its GUID and configurations.
                string sln = GeneratedCode.Read(root, "ShopApp.sln");
                foreach (string project in new[] { "ShopApp", "ShopAppAPI", "ShopAppWebAPI" })
                {
                    // Matches the Project line's name and path pair, then captures the
                    // 36-character upper-case GUID in braces; the next assert requires a Debug
                    // build entry for that same GUID.
                    Match m = Regex.Match(sln, "= \"" + project + "\", \"" + project + @"\\" + project + @"\.csproj"", ""\{([0-9A-F-]{36})\}""");
                    Assert.True(m.Success, project);
                    Assert.Contains("{" + m.Groups[1].Value + "}.Debug|Any CPU.Build.0", sln);
                }

                // Program and Startup of the web app and of the Web API.
                Assert.Contains("namespace ShopApp", GeneratedCode.Read(root, @"ShopApp\Program.cs"));
                Assert.Contains("{controller=Home}/{action=Index}", GeneratedCode.Read(root, @"ShopApp\StartUp.cs"));
                Assert.Contains("namespace ShopAppWebAPI", GeneratedCode.Read(root, @"ShopAppWebAPI\Program.cs"));
                Assert.Contains("api/{controller}/{action}", GeneratedCode.Read(root, @"ShopAppWebAPI\StartUp.cs"));

                // The layout names the theme; the views use it and the tag helpers it needs.
                Assert.Contains("themes/redmond/jquery-ui.css", GeneratedCode.Read(root, @"ShopApp\Views\Shared\_Layout.cshtml"));
                Assert.Contains("Layout = \"_Layout\"", GeneratedCode.Read(root, @"ShopApp\Views\_ViewStart.cshtml"));
                Assert.Contains("@addTagHelper", GeneratedCode.Read(root, @"ShopApp\Views\_ViewImports.cshtml"));
                Assert.Contains("jquery.validate", GeneratedCode.Read(root, @"ShopApp\Views\Shared\_ValidationScriptsPartial.cshtml"));
                Assert.Contains("wwwroot/js/site.js", GeneratedCode.Read(root, @"ShopApp\bundleconfig.json"));

                // The AppFiles templates, copied; launchSettings.json carries the dev server port.
                foreach (string file in new[] { @"ShopApp\bower.json", @"ShopApp\.bowerrc", @"ShopApp\appsettings.json",
                    @"ShopApp\appsettings.Development.json", @"ShopApp\wwwroot\css\site.css", @"ShopApp\wwwroot\js\site.js",
                    @"ShopAppWebAPI\appsettings.json", @"ShopAppWebAPI\appsettings.Development.json" })
                {
                    // These are only read, with nothing asserted on their content.
                    GeneratedCode.Read(root, file);
                }
                Assert.Contains("localhost:5123", GeneratedCode.Read(root, @"ShopApp\Properties\launchSettings.json"));
                Assert.Contains("localhost:5123", GeneratedCode.Read(root, @"ShopAppWebAPI\Properties\launchSettings.json"));

                // Every Functions, CrudOperation and FieldType member that a generated file uses
                // is declared by the Functions class and the Domain enums.
                string functions = GeneratedCode.Read(root, @"ShopApp\Helper\Functions.cs");
                string crudOperation = GeneratedCode.Read(root, @"ShopAppAPI\Domain\CrudOperation.cs");
                string fieldType = GeneratedCode.Read(root, @"ShopAppAPI\Domain\FieldType.cs");
                Assert.Contains("http://localhost:5123/", functions);
                // The *.cs* pattern takes in .cs, .cshtml and .csproj files; Functions.cs itself
                // is left out.
                foreach (string file in Directory.GetFiles(root, "*.cs*", SearchOption.AllDirectories).Where(f => !f.EndsWith("Functions.cs")))
                {
                    string code = File.ReadAllText(file);
                    // Splitting with RemoveEmptyEntries turns the empty string Names returns for a
                    // file without references into no names at all.
                    foreach (string name in Names(code, "Functions").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        Assert.True(Regex.IsMatch(functions, @"public (static|const) \w+ " + name + @"\b"), file + ": Functions." + name);
                    foreach (string name in Names(code, "CrudOperation").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        Assert.True(Regex.IsMatch(crudOperation, @"^\s+" + name + @",?\s*$", RegexOptions.Multiline), file + ": CrudOperation." + name);
                    foreach (string name in Names(code, "FieldType").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        Assert.True(Regex.IsMatch(fieldType, @"^\s+" + name + @",?\s*$", RegexOptions.Multiline), file + ": FieldType." + name);
                }

                GeneratedCode.AssertAllCSharpParses(root);
                form.Hide();
            }
        }

        [Fact]
        public void SecondRunKeepsFilesWhoseOverwriteBoxIsClearedAndDropsTheWebApiProject()
        {
            using (Default form = TestDatabase.OpenMainWindow())
            {
                List<string> messages;
                string root = TestDatabase.Generate(form, f => Configure(f, true), out messages);
                string layout = Path.Combine(root, "ShopApp/Views/Shared/_Layout.cshtml");
                string functions = Path.Combine(root, "ShopApp/Helper/Functions.cs");
                // Marks both files so the second run shows which one it rewrote.
                File.AppendAllText(layout, "<!-- mine -->");
                File.AppendAllText(functions, "// mine");

                // root has no trailing slash, so its parent is the first run's output folder: for
                // /tmp/gen-ab/ShopApp this gives /tmp/gen-ab/, with the trailing slash Generate
                // also uses.
                string directory = Path.GetDirectoryName(root) + "/";
                // The callback runs after Generate sets its own fresh folder, so the folder set
                // here is the one written to; the path Generate returns names that unused fresh
                // folder and is ignored.
                TestDatabase.Generate(form, f =>
                {
                    Configure(f, false);
                    FormHelper.Get<TextBox>(f, "TxtDirectory").Text = directory;
                    FormHelper.Get<CheckBox>(f, "CbxOverwriteLayoutPage").Checked = false;
                    FormHelper.Get<CheckBox>(f, "CbxOverwriteFunctionsFile").Checked = true;
                }, out messages);

                Assert.EndsWith("<!-- mine -->", File.ReadAllText(layout));
                Assert.DoesNotContain("// mine", File.ReadAllText(functions));
                string sln = GeneratedCode.Read(root, "ShopApp.sln");
                // Without the Web API the solution is rewritten with the API project but no WebAPI
                // project.
                Assert.Contains("ShopAppAPI", sln);
                Assert.DoesNotContain("ShopAppWebAPI", sln);
                form.Hide();
            }
        }

        [Fact]
        public void VisualBasicGetsVisualBasicSupportFiles()
        {
            try
            {
                using (Default form = TestDatabase.OpenMainWindow())
                {
                    List<string> messages;
                    string root = TestDatabase.Generate(form, f =>
                    {
                        Configure(f, false);
                        // Index 1 is the second language entry, which the assertions below expect
                        // to produce VB files.
                        FormHelper.Get<ComboBox>(f, "CbxLanguage").SelectedIndex = 1;
                        // From views the VB branch writes no page views of its own.
                        FormHelper.Get<RadioButton>(f, "RbtnGenerateFromAllViews").Checked = true;
                    }, out messages);

                    // The Project line must carry this exact project type GUID and point at a
                    // .vbproj file.
                    Assert.Matches(@"Project\(""\{F184B08F-C81C-45F6-A57F-5ABD9991F28F\}""\) = ""ShopApp"", ""ShopApp\\ShopApp\.vbproj""", GeneratedCode.Read(root, "ShopApp.sln"));
                    Assert.Contains("Public Shared Function GetWhereValue", GeneratedCode.Read(root, @"ShopApp\Helper\Functions.vb"));
                    Assert.Contains("@Code", GeneratedCode.Read(root, @"ShopApp\Views\_ViewStart.vbhtml"));
                    Assert.Contains("@Imports ShopApp", GeneratedCode.Read(root, @"ShopApp\Views\_ViewImports.vbhtml"));
                    Assert.Contains("Public Enum CrudOperation", GeneratedCode.Read(root, @"ShopAppAPI\Domain\CrudOperation.vb"));
                    Assert.Contains("Public Enum FieldType", GeneratedCode.Read(root, @"ShopAppAPI\Domain\FieldType.vb"));
                    form.Hide();
                }
            }
            finally
            {
                // The run saved VB as the language; later tests expect C#.
                Properties.Settings.Default.Language = 0;
                Properties.Settings.Default.Save();
            }
        }
    }
}
