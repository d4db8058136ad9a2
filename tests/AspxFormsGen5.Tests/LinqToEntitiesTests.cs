/*
 * Runs generation through the main window with the default Linq-to-Entities setting, once for all
 * tables and once for all views, and asserts on the text of the files written. Each run's API
 * folder is kept in a static field, so only the first test that needs a run pays for it and later
 * tests reuse its output. Generate opens the window, applies an optional configure step, checks
 * the success message, checks that every .cs file parses, and always closes the window.
 * InsertUpdate cuts one generated method out of a data layer file, so insert and update
 * assignments can be checked apart from the rest of it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace AspxFormsGen5.Tests
{
    /// <summary>
    /// Generate Code with Linq-to-Entities (the default code setting) and from the views:
    /// models, business objects, data layer and the EF Core context.
    /// </summary>
    public class LinqToEntitiesTests
    {
        /// <summary>
        /// Each of these tables must get all seven generated files and a DbSet in the context.
        /// </summary>
        private static readonly string[] _sampleTables = { "Customer", "Address", "Product", "Orders", "OrderLine" };

        // API folders of the runs, made once for all tests
        private static string _tablesApi;
        /// <summary>
        /// xUnit makes a new instance per test, so these caches are static to be shared across
        /// tests; each stays null until its run happens.
        /// </summary>
        private static string _viewsApi;

        [Fact]
        public void AllTablesGetModelsBusinessObjectsDataLayerAndContext()
        {
            string api = TablesApi();

            foreach (string table in _sampleTables)
            {
                // The {0} is replaced by the table name, so "Models/{0}Model.cs" with "Orders"
                // gives "Models/OrdersModel.cs"; Read fails the test if the file is absent.
                foreach (string file in new[] { "Models/{0}Model.cs", "Models/Base/{0}ModelBase.cs", "BusinessObject/{0}.cs",
                    "BusinessObject/Base/{0}Base.cs", "DataLayer/{0}DataLayer.cs", "DataLayer/Base/{0}DataLayerBase.cs", "EF/{0}.cs" })
                {
                    GeneratedCode.Read(api, string.Format(file, table));
                }
            }
            // the link table and the table without a primary key are not generated
            Assert.False(File.Exists(api + "/EF/OrderProduct.cs"));
            Assert.False(File.Exists(api + "/EF/AuditLog.cs"));

            // The context file name is built from the test database name, and the assert below
            // fixes that name as SampleDbContext.
            string context = GeneratedCode.Read(api, "EF/" + TestDatabase.Database + "Context.cs");
            Assert.Contains("public partial class SampleDbContext : DbContext", context);
            foreach (string table in _sampleTables)
            {
                // Each DbSet property takes the table's own name as both its type and its property
                // name.
                Assert.Contains("public virtual DbSet<" + table + "> " + table + " { get; set; }", context);
            }
            // The connection string is written as a verbatim string that carries the test server
            // name.
            Assert.Contains("UseSqlServer(@\"Data Source=" + TestDatabase.Server + ";Initial Catalog=SampleDb;User ID=sa;Password=Stand-in-1\")", context);

            string model = GeneratedCode.Read(api, "Models/Base/CustomerModelBase.cs");
            Assert.Contains("public class CustomerModelBase", model);
            // Assert.Contains matches literally, so {0} and {1} are checked as the text in the
            // generated attribute.
            Assert.Contains("[StringLength(50, ErrorMessage = \"{0} must be a maximum of {1} characters long!\")]", model);
            // Each property must read the same in the model base and in the entity class.
            foreach (string property in new[] { "int CustomerId", "string Name", "string Email", "bool IsActive", "DateTime? CreatedDate" })
            {
                Assert.Contains("public " + property + " { get; set; }", model);
                Assert.Contains("public " + property + " { get; set; }", GeneratedCode.Read(api, "EF/Customer.cs"));
            }
            Assert.Contains("public class CustomerModel : CustomerModelBase", GeneratedCode.Read(api, "Models/CustomerModel.cs"));

            string businessObject = GeneratedCode.Read(api, "BusinessObject/Base/CustomerBase.cs");
            Assert.Contains("public class CustomerBase : Models.CustomerModel", businessObject);
            // The "public " prefix is added in the loop, so each entry is the rest of the
            // signature.
            foreach (string member in new[] { "static Customer SelectByPrimaryKey(int customerId)", "static List<Customer> SelectAll(string sortExpression)",
                "static List<Customer> SelectSkipAndTake(int rows, int startRowIndex, out int totalRowCount, string sortByExpression)",
                "static int GetRecordCount()", "static List<Customer> SelectCustomerDropDownListData()", "int Insert()", "void Update()",
                "static void Delete(int customerId)", "static Comparison<Customer> ByName", "Lazy<List<Orders>> OrdersCollection" })
            {
                Assert.Contains("public " + member, businessObject);
            }
            Assert.Contains("public class Customer : CustomerBase", GeneratedCode.Read(api, "BusinessObject/Customer.cs"));

            string dataLayer = GeneratedCode.Read(api, "DataLayer/Base/CustomerDataLayerBase.cs");
            Assert.Contains("context.Customer.FirstOrDefault(e => e.CustomerId == customerId)", dataLayer);
            // The skip is one-based: startRowIndex 11 with rows 10 skips 10 rows and takes rows 11
            // to 20.
            Assert.Contains("query.Skip(startRowIndex.Value - 1).Take(rows.Value)", dataLayer);
            Assert.Contains("public class CustomerDataLayer : CustomerDataLayerBase", GeneratedCode.Read(api, "DataLayer/CustomerDataLayer.cs"));
        }

        [Fact]
        public void KeysNullablesGeneratedColumnsRepeatedForeignKeysAndViews()
        {
            string api = TablesApi();

            // composite key: both parts map the entity key, select it and are set on insert; no key is returned
            Assert.Contains("entity.HasKey(e => new { e.OrderId, e.LineNo });", GeneratedCode.Read(api, "EF/SampleDbContext.cs"));
            string orderLine = GeneratedCode.Read(api, "DataLayer/Base/OrderLineDataLayerBase.cs");
            Assert.Contains("SelectByPrimaryKey(int orderId, int lineNo)", orderLine);
            Assert.Contains("FirstOrDefault(e => e.OrderId == orderId && e.LineNo == lineNo)", orderLine);
            // The check runs on the InsertUpdate slice only, so a match elsewhere in the file
            // cannot pass it.
            Assert.Contains("entity.OrderId = objOrderLine.OrderId;", InsertUpdate(orderLine));
            Assert.Contains("entity.LineNo = objOrderLine.LineNo;", InsertUpdate(orderLine));
            // A composite key gives a void Insert, where a single-key table returns an int.
            Assert.Contains("public void Insert()", GeneratedCode.Read(api, "BusinessObject/Base/OrderLineBase.cs"));
            Assert.Contains("[Required(ErrorMessage = \"{0} is required!\")]", GeneratedCode.Read(api, "Models/Base/OrderLineModelBase.cs"));

            // identity, newid, computed and getdate columns are left to the database
            string product = InsertUpdate(GeneratedCode.Read(api, "DataLayer/Base/ProductDataLayerBase.cs"));
            Assert.Contains("entity.ProductName = objProduct.ProductName;", product);
            Assert.Contains("entity.Quantity = objProduct.Quantity;", product);
            // These columns must not be assigned, or insert would write over values the database
            // generates.
            foreach (string column in new[] { "ProductId", "RowGuid", "TotalValue" })
            {
                Assert.DoesNotContain("entity." + column + " =", product);
            }
            Assert.DoesNotContain("entity.OrderDate =", InsertUpdate(GeneratedCode.Read(api, "DataLayer/Base/OrdersDataLayerBase.cs")));
            string context = GeneratedCode.Read(api, "EF/SampleDbContext.cs");
            Assert.Contains("entity.Property(e => e.ProductId).ValueGeneratedOnAdd();", context);
            Assert.Contains("entity.Property(e => e.RowGuid).HasDefaultValueSql(\"newid()\");", context);
            Assert.Contains("entity.Property(e => e.TotalValue).ValueGeneratedOnAddOrUpdate();", context);
            Assert.Contains("entity.Property(e => e.OrderDate).HasDefaultValueSql(\"getdate()\");", context);

            // nullable value types: nullable in model and entity, compared as nullable, totals plain
            string ordersModel = GeneratedCode.Read(api, "Models/Base/OrdersModelBase.cs");
            Assert.Contains("public decimal? Freight { get; set; }", ordersModel);
            Assert.Contains("public decimal FreightTotal { get; set; }", ordersModel);
            Assert.Contains("public decimal? Freight { get; set; }", GeneratedCode.Read(api, "EF/Orders.cs"));
            string orders = GeneratedCode.Read(api, "BusinessObject/Base/OrdersBase.cs");
            Assert.Contains("return Nullable.Compare(x.Freight, y.Freight);", orders);
            // Freight is summed as nullable and falls back to 0, which fits the non-nullable
            // FreightTotal.
            Assert.Contains("Sum(e => (decimal?)e.Freight) ?? 0", GeneratedCode.Read(api, "DataLayer/Base/OrdersDataLayerBase.cs"));

            // two foreign keys to Address: two related objects, one method of each kind per column
            Assert.Contains("public Lazy<Address> Address\n", orders.Replace("\r", ""));
            Assert.Contains("public Lazy<Address> Address1\n", orders.Replace("\r", ""));
            Assert.Contains("Int32.TryParse(BillAddressId.ToString(), out value)", orders);
            Assert.Contains("public static List<Orders> SelectOrdersCollectionByShipAddressId(int addressId)", orders);
            Assert.Contains("public static List<Orders> SelectOrdersCollectionByBillAddressId(int addressId)", orders);
            Assert.Contains("return new Lazy<Customer>(() => BusinessObject.Customer.SelectByPrimaryKey(CustomerId));", orders);

            // a view: no key of its own, read-only, its first column stands in for the key
            string view = ViewsApi();
            Assert.Contains("entity.HasKey(e => e.CustomerId);", GeneratedCode.Read(view, "EF/SampleDbContext.cs"));
            string viewDataLayer = GeneratedCode.Read(view, "DataLayer/Base/VwCustomerListDataLayerBase.cs");
            Assert.Contains("internal static List<VwCustomerList> SelectSkipAndTake(string sortByExpression, int startRowIndex, int rows)", viewDataLayer);
            Assert.Contains("internal static int GetRecordCount()", viewDataLayer);
            // The word must not appear anywhere in the view's data layer.
            Assert.DoesNotContain("Insert", viewDataLayer);
            Assert.DoesNotContain("SelectByPrimaryKey", GeneratedCode.Read(view, "BusinessObject/Base/VwCustomerListBase.cs"));
            Assert.Contains("public string Email { get; set; }", GeneratedCode.Read(view, "Models/Base/VwCustomerListModelBase.cs"));
        }

        /// <summary>
        /// The text of the generated InsertUpdate method, up to the save.
        /// </summary>
        private static string InsertUpdate(string dataLayer)
        {
            // The search starts at the first "private static", so any "InsertUpdate(" earlier in
            // the file is skipped. If either text is missing, the -1 index makes IndexOf or
            // Substring throw, which fails the test.
            int start = dataLayer.IndexOf("InsertUpdate(", dataLayer.IndexOf("private static"));
            // The slice runs from "InsertUpdate(" up to, but not including, "SaveChanges".
            return dataLayer.Substring(start, dataLayer.IndexOf("SaveChanges", start) - start);
        }

        private static string TablesApi()
        {
            // The first call generates and stores the folder; after that the stored value is
            // returned.
            return _tablesApi ?? (_tablesApi = Generate(null, "for all tables have been generated in"));
        }

        private static string ViewsApi()
        {
            // The only change from the defaults is the all-views radio button.
            return _viewsApi ?? (_viewsApi = Generate(f => FormHelper.Get<RadioButton>(f, "RbtnGenerateFromAllViews").Checked = true,
                "for all views have been generated in"));
        }

        /// <summary>
        /// Generates with the default code setting (Linq-to-Entities), checks the success message
        /// and that every .cs file parses, and returns the API folder.
        /// </summary>
        private static string Generate(Action<Default> configure, string success)
        {
            Default form = TestDatabase.OpenMainWindow();
            try
            {
                // Linq-to-Entities must already be checked by default, since no configure step
                // here sets it.
                Assert.True(FormHelper.Get<RadioButton>(form, "RbtnUseLinqToEntities").Checked);
                List<string> messages;
                string root = TestDatabase.Generate(form, configure, out messages);
                // A success message that also reports "Some errors" does not count.
                Assert.Contains(messages, m => m.Contains(success) && !m.Contains("Some errors"));
                // The parse check covers the whole output root, not only the API folder.
                GeneratedCode.AssertAllCSharpParses(root);
                // The returned folder is the root joined with the trimmed API name from the form.
                return root + "/" + FormHelper.Get<TextBox>(form, "TxtAPIName").Text.Trim();
            }
            finally
            {
                // The window is closed even when an assert fails, so the next run can open a fresh
                // one.
                FormHelper.CloseMainWindow(form);
            }
        }
    }
}
