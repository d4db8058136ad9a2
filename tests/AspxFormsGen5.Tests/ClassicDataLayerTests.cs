/*
 * Tests the classic data layer in two ways. Some tests drive the main window's Generate Code with
 * chosen form settings. Others call the stored procedure, SQL and data layer writers directly on
 * one sample table. Generate resets the saved settings, runs the form and keeps the form's loaded
 * tables in the static _tables, then resets the settings again. SampleTable reuses those tables
 * and runs an ad-hoc generation first when none are loaded. Generated files are checked as text
 * with regexes, and a procedure is shown to exist when creating one of the same name fails with
 * SQL error 2714.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace AspxFormsGen5.Tests
{
    /// <summary>
    /// Generate Code with stored procedures or ad-hoc SQL: the classic data layer.
    /// </summary>
    public class ClassicDataLayerTests
    {
        // the sample's tables as the last generation run loaded them
        private static Tables _tables;

        /// <summary>
        /// Chooses stored procedures with the "usp" prefix, then checks three things. Orders' data
        /// layer calls procedures whose names carry the prefix. Each of those procedures exists.
        /// The script pages with OFFSET/FETCH and not ROW_NUMBER.
        /// </summary>
        [Fact]
        public void StoredProceduresAreWrittenAndCreatedInTheDatabase()
        {
            string api = GenerateClassic(f =>
            {
                FormHelper.Get<RadioButton>(f, "RbtnUseStoredProc").Checked = true;
                FormHelper.Get<RadioButton>(f, "RbtnSpPrefix").Checked = true;
                FormHelper.Get<TextBox>(f, "TxtSpPrefix").Text = "usp";
            });

            string dataLayer = GeneratedCode.Read(api, "DataLayer/Base/OrdersDataLayerBase.cs");
            Assert.Contains("CommandType.StoredProcedure", dataLayer);
            // Reads each name from a `string storedProcName = "..."` assignment in the generated
            // code.
            List<string> names = StoredProcNames(dataLayer);
            Assert.Contains(names, n => n.Contains("uspOrders"));
            // the stand-in holds every procedure the data layer calls
            names.ForEach(AssertProcedureExists);

            // paging for the stand-in's SQL Server 2019
            string script = GeneratedCode.Read(api, "OrdersStoredProcedures.sql");
            Assert.Contains("FETCH NEXT @numberOfRows ROWS ONLY", script);
            Assert.DoesNotContain("ROW_NUMBER()", script);
            // Refused procedures are logged to sprocErrors.txt, as the last test shows, so its
            // absence means none was refused.
            Assert.False(File.Exists(api + "/sprocErrors.txt"));
        }

        /// <summary>
        /// Checks the ad-hoc SQL option. The data layer runs text commands built by a generated Sql
        /// class. Paging uses ROW_NUMBER, no procedure script is written and an existing
        /// AssemblyInfo is kept.
        /// </summary>
        [Fact]
        public void AdHocSqlClassIsWrittenWithTheDataLayer()
        {
            string api = GenerateClassic(f =>
            {
                FormHelper.Get<RadioButton>(f, "RbtnUseAdHocSql").Checked = true;
                FormHelper.Get<RadioButton>(f, "RbtnSqlScript2008").Checked = true;
                // the API folder already holds an AssemblyInfo, whose overwrite box is cleared
                string properties = FormHelper.Get<TextBox>(f, "TxtAPINameDirectory").Text.Trim().Replace('\\', '/') + "/Properties";
                Directory.CreateDirectory(properties);
                File.WriteAllText(properties + "/AssemblyInfo.cs", "// mine");
                FormHelper.Get<CheckBox>(f, "CbxOverwriteAssemblyInfo").Checked = false;
            });

            string dataLayer = GeneratedCode.Read(api, "DataLayer/Base/OrdersDataLayerBase.cs");
            Assert.Contains("CommandType.Text", dataLayer);
            Assert.Contains("OrdersSql.SelectAll()", dataLayer);
            string sql = GeneratedCode.Read(api, "SQL/OrdersSql.cs");
            Assert.Contains("internal static string SelectAll()", sql);
            // values go in as parameters
            Assert.Contains("WHERE [CustomerId] = @customerId", sql);
            // paging as before SQL Server 2012
            Assert.Contains("ROW_NUMBER() OVER", sql);
            Assert.DoesNotContain("OFFSET", sql);
            // The generated settings point at the test database the run read from.
            Assert.Contains("Initial Catalog=" + TestDatabase.Database, GeneratedCode.Read(api, "AppSettings.cs"));
            Assert.False(File.Exists(api + "/OrdersStoredProcedures.sql"));
            // With the overwrite box cleared, the file written before generation keeps its text.
            Assert.Equal("// mine", GeneratedCode.Read(api, "Properties/AssemblyInfo.cs"));

            // the project lists exactly the .cs files of the API folder
            string project = Directory.GetFiles(api, "*.csproj").Single();
            // Include paths are turned to forward slashes and sorted, so the comparison ignores
            // separators and order.
            var listed = Regex.Matches(File.ReadAllText(project), "<Compile Include=\"([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value.Replace('\\', '/')).OrderBy(s => s);
            // Cuts the API folder and one separator, e.g. api + "/SQL/OrdersSql.cs" becomes
            // "SQL/OrdersSql.cs".
            var written = Directory.GetFiles(api, "*.cs", SearchOption.AllDirectories).Select(f => f.Substring(api.Length + 1)).OrderBy(s => s);
            Assert.Equal(written, listed);
        }

        /// <summary>
        /// For each naming index the procedures are created and the data layer written. The data
        /// layer's names must match what was created: index 1 plain, index 2 with the prefix before
        /// the table name, index 3 with the suffix.
        /// </summary>
        [Fact]
        public void ProcedureNamesOfEachPrefixSuffixIndexAreTheOnesCreated()
        {
            Table customer = SampleTable("Customer");
            foreach (int index in new[] { 1, 2, 3 })
            {
                // A fresh folder per index, so one index's data layer file is never read for
                // another.
                string folder = NewApiFolder();
                // Creates the procedures in the test database, which the existence check at the
                // end of the loop depends on.
                new StoredProcedure(customer, folder, TestDatabase.ConnectionString, true, index, "RulePre", "RuleSuf",
                    DatabaseObjectToGenerateFrom.Tables, folder + "/sprocErrors.txt", true);
                new DataLayerBaseClassic(customer, _tables, ReferencedTables(), "RuleApi", folder, true, index, "RulePre", "RuleSuf",
                    DatabaseObjectToGenerateFrom.Tables, ApplicationVersion.ProfessionalPlus);

                List<string> names = StoredProcNames(GeneratedCode.Read(folder, "DataLayer/Base/CustomerDataLayerBase.cs"));
                Assert.NotEmpty(names);
                Assert.All(names, n => Assert.Equal(index == 2, n.Contains("RulePreCustomer")));
                // TrimEnd drops a closing bracket, so a quoted name such as [...RuleSuf] still
                // counts as ending in the suffix.
                Assert.All(names, n => Assert.Equal(index == 3, n.TrimEnd(']').EndsWith("RuleSuf")));
                names.ForEach(AssertProcedureExists);
            }
        }

        /// <summary>
        /// Calls the writers directly. OrderLine has a two-column key. Product has identity,
        /// default and computed columns the database fills itself.
        /// </summary>
        [Fact]
        public void StatementsUseCompositeKeysAndLeaveOutColumnsTheDatabaseFills()
        {
            string folder = NewApiFolder();
            new DynamicSql(SampleTable("OrderLine"), _tables, "RuleApi", folder, DatabaseObjectToGenerateFrom.Tables, true);
            new DynamicSql(SampleTable("Product"), _tables, "RuleApi", folder, DatabaseObjectToGenerateFrom.Tables, true);
            new DataLayerBaseClassic(SampleTable("Product"), _tables, ReferencedTables(), "RuleApi", folder, false, 1, "", "",
                DatabaseObjectToGenerateFrom.Tables, ApplicationVersion.ProfessionalPlus);

            string orderLine = GeneratedCode.Read(folder, "SQL/OrderLineSql.cs");
            // Both key columns appear in the WHERE, joined by AND, in key order.
            Assert.Contains("WHERE [OrderId] = @orderId AND [LineNo] = @lineNo", orderLine);
            Assert.Contains("INSERT INTO [dbo].[OrderLine] ([OrderId], [LineNo], [ProductId], [Amount])", orderLine);

            // identity, newid default and computed columns are not inserted; the new key is returned
            string product = GeneratedCode.Read(folder, "SQL/ProductSql.cs");
            Assert.Contains("INSERT INTO [dbo].[Product] ([ProductName], [UnitPrice], [Quantity])", product);
            Assert.Contains("OUTPUT inserted.[ProductId]", product);
            string dataLayer = GeneratedCode.Read(folder, "DataLayer/Base/ProductDataLayerBase.cs");
            // Takes the text from the Product InsertUpdate signature up to the next Delete(
            // method. Singleline lets . span lines, and the lazy .*? stops at the first Delete(.
            string insertUpdate = Regex.Match(dataLayer, @" InsertUpdate\(Product .*? Delete\(", RegexOptions.Singleline).Value;
            // [^@]* allows no parameter name before the isUpdate block, so @productId is added
            // only when updating and is left out of inserts.
            Assert.Matches(@"^[^@]*if \(isUpdate\)\s*\{\s*command.Parameters.AddWithValue\(""@productId""", insertUpdate);
            Assert.DoesNotContain("\"@rowGuid\"", insertUpdate);
            Assert.DoesNotContain("\"@totalValue\"", insertUpdate);
            GeneratedCode.AssertAllCSharpParses(folder);
        }

        /// <summary>
        /// Blocks one procedure name with a table, then checks the error file. Only that refused
        /// name is logged, and another procedure of the same run is still created.
        /// </summary>
        [Fact]
        public void ProcedureTheServerRefusesIsWrittenToTheErrorFile()
        {
            Table customer = SampleTable("Customer");
            // Index 2 puts "Refused" in front of the table name, so this is the exact name the
            // writer will try.
            string selectAll = Functions.GetStoredProcName(customer, StoredProcName.SelectAll, 2, "Refused", "");
            string folder = NewApiFolder();
            // a table already holds the name
            Execute("CREATE TABLE " + selectAll + " (Id int)");
            // The finally drops the blocking table even if the writer throws, so later runs can
            // create the name.
            try
            {
                new StoredProcedure(customer, folder, TestDatabase.ConnectionString, true, 2, "Refused", "",
                    DatabaseObjectToGenerateFrom.Tables, folder + "/sprocErrors.txt", true);
            }
            finally
            {
                Execute("DROP TABLE " + selectAll);
            }

            string errors = File.ReadAllText(folder + "/sprocErrors.txt");
            // Each entry is the procedure name, a colon and the server's message.
            Assert.Contains(selectAll + ": There is already an object named", errors);
            Assert.DoesNotContain("SelectByPrimaryKey", errors);
            AssertProcedureExists(Functions.GetStoredProcName(customer, StoredProcName.SelectByPrimaryKey, 2, "Refused", ""));
        }

        /// <summary>
        /// Generates for all tables with the classic data layer, checks the success message and
        /// that every .cs file parses, and returns the API folder.
        /// </summary>
        private static string GenerateClassic(Action<Default> configure)
        {
            List<string> messages;
            // Messages are joined with " | " to show in the failure output.
            string api = Generate(configure, out messages);
            Assert.True(messages.Any(m => m.Contains("have been generated in")), string.Join(" | ", messages));
            // Parses from the API folder's parent, so the other projects the run wrote are checked
            // too.
            GeneratedCode.AssertAllCSharpParses(Path.GetDirectoryName(api));
            return api;
        }

        /// <summary>
        /// Clicks Generate Code from the default settings, keeps the tables the run loaded and
        /// returns the API folder. The settings the run saved are put back to their defaults.
        /// </summary>
        private static string Generate(Action<Default> configure, out List<string> messages)
        {
            // Resetting first keeps settings saved by an earlier run from changing this one.
            Properties.Settings.Default.Reset();
            Default form = TestDatabase.OpenMainWindow();
            try
            {
                string root = TestDatabase.Generate(form, configure, out messages);
                // The form's private _tables field is read by name, after the run has filled it.
                _tables = FormHelper.Get<Tables>(form, "_tables");
                // The API folder is the output root plus the trimmed API name, e.g. root + "/" +
                // the TxtAPIName text.
                return root + "/" + FormHelper.Get<TextBox>(form, "TxtAPIName").Text.Trim();
            }
            finally
            {
                // The window is closed and settings reset even when generation or an assertion
                // fails.
                FormHelper.CloseMainWindow(form);
                Properties.Settings.Default.Reset();
            }
        }

        private static Table SampleTable(string name)
        {
            // Tables are loaded once, by an ad-hoc run, when no earlier test has run Generate.
            if (_tables == null)
            {
                List<string> messages;
                Generate(f => FormHelper.Get<RadioButton>(f, "RbtnUseAdHocSql").Checked = true, out messages);
            }
            // Single throws if the name is missing or appears twice.
            return _tables.Single(t => t.Name == name);
        }

        private static System.Data.DataTable ReferencedTables()
        {
            return new Dbase(TestDatabase.ConnectionString).GetReferencedTables(TestDatabase.Database);
        }

        private static string NewApiFolder()
        {
            // A GUID in "N" format, 32 hex digits, gives each call its own folder under the temp
            // path.
            string folder = Path.Combine(Path.GetTempPath(), "classic-" + Guid.NewGuid().ToString("N"));
            // The writers write into these subfolders, so they are created beforehand.
            Directory.CreateDirectory(folder + "/DataLayer/Base");
            Directory.CreateDirectory(folder + "/SQL");
            return folder;
        }

        private static List<string> StoredProcNames(string dataLayer)
        {
            return Regex.Matches(dataLayer, "string storedProcName = \"([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        }

        /// <summary>
        /// The stand-in refuses a second procedure of the same name.
        /// </summary>
        private static void AssertProcedureExists(string name)
        {
            // Creating a procedure that already exists fails with server error 2714, which proves
            // the name is taken.
            var ex = Assert.Throws<SqlException>(() => Execute("CREATE PROCEDURE " + name + " AS SELECT 1"));
            Assert.Equal(2714, ex.Number);
        }

        private static void Execute(string sql)
        {
            // Each statement opens and disposes its own connection.
            using (var connection = new SqlConnection(TestDatabase.ConnectionString))
            {
                connection.Open();
                using (var command = new SqlCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
