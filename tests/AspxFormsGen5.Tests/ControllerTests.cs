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
    /// The controllers and view models, the Web API's controllers and the code
    /// examples that Generate writes per table.
    /// </summary>
    public class ControllerTests : IDisposable
    {
        /// <summary>
        /// Generate Code saves the form's settings (selected tables among them); the next tests
        /// start from the defaults.
        /// </summary>
        public void Dispose()
        {
            Properties.Settings.Default.Reset();
        }

        private static readonly string[] _views = { "ListCrudRedirect", "AddNewRecord", "UpdateRecord", "RecordDetails", "ListReadOnly", "ListCrud",
            "ListGroupedBy", "ListTotals", "ListTotalsGroupedBy", "ListSearch", "ListScrollLoad", "ListInline", "ListForeach",
            "ListMasterDetailGrid", "ListMasterDetailSubGrid", "Unbound" };

        /// <summary>
        /// Linq-to-Entities, the given views checked (all when null), the given tables (all when
        /// null), Web API and code examples as given.
        /// </summary>
        private static void Configure(Default form, string[] views, string[] tables, bool isUseWebApi, bool isCodeExamples)
        {
            if (tables == null)
            {
                FormHelper.Get<RadioButton>(form, "RbtnGenerateFromAllTables").Checked = true;
            }
            else
            {
                FormHelper.Get<RadioButton>(form, "RbtnGenerateFromSelectedTables").Checked = true;
                FormHelper.Click(form, "BtnLoadTables_Click");
                CheckedListBox list = FormHelper.Get<CheckedListBox>(form, "ClbxTables");
                for (int i = 0; i < list.Items.Count; i++)
                {
                    list.SetItemChecked(i, tables.Contains(list.Items[i].ToString()));
                }
            }

            FormHelper.Get<RadioButton>(form, "RbtnUseLinqToEntities").Checked = true;
            FormHelper.Get<TextBox>(form, "TxtWebAppName").Text = "ShopApp";
            FormHelper.Get<TextBox>(form, "TxtDevServerPort").Text = "5123";
            FormHelper.Get<CheckBox>(form, "CbxUseWebApi").Checked = isUseWebApi;
            FormHelper.Get<CheckBox>(form, "CbxGenerateCodeExamples").Checked = isCodeExamples;
            // All cleared first: checking ListCrudRedirect checks Add, Update and Details with it.
            foreach (string view in _views)
            {
                FormHelper.Get<CheckBox>(form, "Cbx" + view).Checked = false;
            }
            foreach (string view in _views.Where(v => views == null || views.Contains(v)))
            {
                FormHelper.Get<CheckBox>(form, "Cbx" + view).Checked = true;
            }
        }

        private static string Text(Default form, string textBox)
        {
            return FormHelper.Get<TextBox>(form, textBox).Text.Trim();
        }

        /// <summary>
        /// Names of the public actions (web app) or data methods (Web API) of a controller base.
        /// </summary>
        private static HashSet<string> Actions(string code)
        {
            return new HashSet<string>(Regex.Matches(code, @"public (?:IActionResult|object) (\w+)\(").Cast<Match>().Select(m => m.Groups[1].Value));
        }

        [Fact]
        public void GenerateWritesControllersViewModelsWebApiAndCodeExamples()
        {
            using (Default form = TestDatabase.OpenMainWindow())
            {
                List<string> messages;
                string root = TestDatabase.Generate(form, f => Configure(f, null, null, true, true), out messages);
                Assert.True(messages.Exists(m => m.Contains("have been generated in")), string.Join(" | ", messages));

                // The web app's controller base has a page action per view name, named as
                // the form gives them (the grouped and master/detail ones once per foreign key);
                // its data goes through the Web API.
                string controllerBase = GeneratedCode.Read(root, @"ShopApp\Controllers\Base\OrdersControllerBase.cs");
                Assert.Contains("namespace ShopApp.Controllers.Base", controllerBase);
                Assert.Contains("public class OrdersControllerBase : Controller", controllerBase);
                Assert.Contains(": OrdersControllerBase", GeneratedCode.Read(root, @"ShopApp\Controllers\OrdersController.cs"));
                HashSet<string> actions = Actions(controllerBase);
                foreach (string textBox in new[] { "TxtListCrudRedirect", "TxtAdd", "TxtUpdate", "TxtDetails", "TxtListReadOnly", "TxtListCrud",
                    "TxtListTotals", "TxtListSearch", "TxtListScrollLoad", "TxtListInline", "TxtListForeach", "TxtUnbound" })
                {
                    Assert.Contains(Text(form, textBox), actions);
                }
                foreach (string column in new[] { "CustomerId", "ShipAddressId", "BillAddressId" })
                {
                    foreach (string textBox in new[] { "TxtListGroupedBy", "TxtListTotalsGroupedBy", "TxtListMasterDetailGrid", "TxtListMasterDetailSubGrid" })
                    {
                        Assert.Contains(Text(form, textBox) + column, actions);
                    }
                }
                Assert.Contains(Text(form, "TxtListInline") + "Add", actions);
                Assert.Contains("Delete", actions);
                Assert.DoesNotContain(actions, a => a.StartsWith("GridData"));
                Assert.Contains("client.PostAsync(\"api/OrdersApi/Insert\"", controllerBase);
                Assert.Contains("new Uri(Functions.WebApiBaseAddress)", controllerBase);
                Assert.Contains("viewModel.AddressDropDownListData = ShopAppAPI.BusinessObject.Address.SelectAddressDropDownListData();", controllerBase);

                // The view models the views bind to: one drop-down list per foreign key table
                // (two columns refer to Address), and the Foreach view model.
                string viewModelBase = GeneratedCode.Read(root, @"ShopAppAPI\ViewModels\Base\OrdersViewModelBase.cs");
                Assert.Contains("public OrdersModel OrdersModel { get; set; }", viewModelBase);
                Assert.Contains("public CrudOperation Operation { get; set; }", viewModelBase);
                Assert.Contains("public List<Customer> CustomerDropDownListData { get; set; }", viewModelBase);
                Assert.Single(Regex.Matches(viewModelBase, "AddressDropDownListData"));
                Assert.Contains("public List<Orders> OrdersData { get; set; }", GeneratedCode.Read(root, @"ShopAppAPI\ViewModels\Foreach\Base\OrdersForeachViewModelBase.cs"));
                Assert.Contains("public class OrdersForeachViewModel : OrdersForeachViewModelBase", GeneratedCode.Read(root, @"ShopAppAPI\ViewModels\Foreach\OrdersForeachViewModel.cs"));

                // The Web API's controller and its base with the data calls, among them the
                // drop-down list data the web app reads for Orders.
                Assert.Contains("public class OrdersApiController : OrdersApiControllerBase", GeneratedCode.Read(root, @"ShopAppWebAPI\Controllers\OrdersApiController.cs"));
                string apiBase = GeneratedCode.Read(root, @"ShopAppWebAPI\Controllers\Base\OrdersApiControllerBase.cs");
                Assert.Contains("namespace ShopAppWebAPI.ApiControllers.Base", apiBase);
                Assert.Contains("public IActionResult Insert([FromBody] ShopAppAPI.Models.OrdersModel model)", apiBase);
                HashSet<string> apiActions = Actions(apiBase);
                foreach (string action in new[] { "Insert", "Update", "Delete", "SelectByPrimaryKey", "SelectAll", "SelectSkipAndTake", "SelectSkipAndTakeWithFilters",
                    "SelectSkipAndTakeWithTotals", "SelectSkipAndTakeGroupedByCustomerId", "SelectSkipAndTakeTotalsGroupedByBillAddressId" })
                {
                    Assert.Contains(action, apiActions);
                }
                Assert.Contains("SelectAddressDropDownListData", Actions(GeneratedCode.Read(root, @"ShopAppWebAPI\Controllers\Base\AddressApiControllerBase.cs")));

                // Every action a list view calls is in the controller base it calls.
                foreach (string view in Directory.GetFiles(Path.Combine(root, "ShopApp/Views/Orders"), "*.cshtml"))
                {
                    string code = File.ReadAllText(view);
                    foreach (Match m in Regex.Matches(code, @"~/(\w+)/(\w+)"))
                    {
                        Assert.Contains(m.Groups[2].Value, Actions(GeneratedCode.Read(root, @"ShopApp\Controllers\Base\" + m.Groups[1].Value + "ControllerBase.cs")));
                    }
                    foreach (Match m in Regex.Matches(code, @"api/(\w+)Api/(\w+)"))
                    {
                        Assert.Contains(m.Groups[2].Value, Actions(GeneratedCode.Read(root, @"ShopAppWebAPI\Controllers\Base\" + m.Groups[1].Value + "ApiControllerBase.cs")));
                    }
                }

                // The examples; an integral key of Insert and Delete is one more than the
                // highest in the table (Customer 1-3; OrderLine 3/2), other values come from the
                // column's sample data.
                string customerExample = GeneratedCode.Read(root, @"ShopApp\Examples\CustomerExample.cs");
                Assert.Contains("public sealed class CustomerExample", customerExample);
                Assert.Contains("Customer.Delete(4);", customerExample);
                Assert.DoesNotMatch(@"void Insert\(\)[^}]*\.CustomerId = ", customerExample);
                string orderLineExample = GeneratedCode.Read(root, @"ShopApp\Examples\OrderLineExample.cs");
                Assert.Contains("OrderLine.Delete(4, 3);", orderLineExample);
                Assert.Matches(@"void Insert\(\)[^}]*\.OrderId = 4;\s*\w+\.LineNo = 3;", orderLineExample);

                GeneratedCode.AssertAllCSharpParses(root);
                form.Hide();
            }
        }

        [Fact]
        public void ActionsFollowCheckedViewsKeysAndSelectedForeignKeyTables()
        {
            using (Default form = TestDatabase.OpenMainWindow())
            {
                List<string> messages;
                string root = TestDatabase.Generate(form, f => Configure(f, new[] { "ListCrudRedirect", "ListGroupedBy", "ListSearch" },
                    new[] { "dbo.orders", "dbo.orderline" }, false, false), out messages);
                Assert.True(messages.Exists(m => m.Contains("have been generated in")), string.Join(" | ", messages));

                // Only the checked views get their actions (ListCrudRedirect brings Add, Update
                // and Details); the grids read the web app's grid data, as no Web API is used.
                string orders = GeneratedCode.Read(root, @"ShopApp\Controllers\Base\OrdersControllerBase.cs");
                HashSet<string> actions = Actions(orders);
                foreach (string action in new[] { "Index", Text(form, "TxtListCrudRedirect"), Text(form, "TxtAdd"), Text(form, "TxtUpdate"), Text(form, "TxtDetails"),
                    Text(form, "TxtListSearch"), "Delete", "GridData", "GridDataWithFilters" })
                {
                    Assert.Contains(action, actions);
                }
                foreach (string textBox in new[] { "TxtListCrud", "TxtListReadOnly", "TxtListInline", "TxtListForeach", "TxtUnbound", "TxtListTotals" })
                {
                    Assert.DoesNotContain(Text(form, textBox), actions);
                }

                // The foreign key tables of Orders are not selected: no grouped views, no
                // drop-down lists.
                Assert.DoesNotContain(actions, a => a.StartsWith(Text(form, "TxtListGroupedBy")));
                Assert.DoesNotContain("DropDownListData", orders);
                Assert.DoesNotContain("DropDownListData", GeneratedCode.Read(root, @"ShopAppAPI\ViewModels\Base\OrdersViewModelBase.cs"));

                // A composite key is passed key by key.
                string orderLine = GeneratedCode.Read(root, @"ShopApp\Controllers\Base\OrderLineControllerBase.cs");
                Assert.Matches(@"public IActionResult " + Text(form, "TxtUpdate") + @"\(int orderId, int lineNo\)", orderLine);
                Assert.Contains("public IActionResult Delete(int orderId, int lineNo, OrderLineViewModel viewModel, string returnUrl)", orderLine);
                Assert.Contains("OrderLine.SelectByPrimaryKey(orderId, lineNo);", orderLine);
                Assert.Contains("OrderLine.SelectByPrimaryKey(model.OrderId, model.LineNo);", orderLine);

                // Without the Foreach view, Web API and examples none of their files are written.
                Assert.False(Directory.Exists(Path.Combine(root, "ShopAppAPI/ViewModels/Foreach")));
                Assert.False(Directory.Exists(Path.Combine(root, "ShopAppWebAPI")));
                Assert.False(Directory.Exists(Path.Combine(root, "ShopApp/Examples")));
                GeneratedCode.AssertAllCSharpParses(root);
                form.Hide();
            }
        }
    }
}
