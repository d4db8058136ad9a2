using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AspxFormsGen5.Properties;
using Xunit;

namespace AspxFormsGen5.Tests
{
    /// <summary>
    /// The list views (jqGrid pages and the foreach list) and the mask partial view
    /// that Generate writes per table, in C# and in VB.
    /// </summary>
    public class ListViewTests : IDisposable
    {
        private static readonly string[] _views = { "ListCrudRedirect", "AddNewRecord", "UpdateRecord", "RecordDetails", "ListReadOnly", "ListCrud",
            "ListGroupedBy", "ListTotals", "ListTotalsGroupedBy", "ListSearch", "ListScrollLoad", "ListInline", "ListForeach",
            "ListMasterDetailGrid", "ListMasterDetailSubGrid", "Unbound" };

        private static readonly string[] _foreignKeys = { "CustomerId", "ShipAddressId", "BillAddressId" };

        private Default _form;

        /// <summary>
        /// Closes the main window (which saves its settings) and puts the settings back to their
        /// defaults for the tests that follow.
        /// </summary>
        public void Dispose()
        {
            if (_form != null) FormHelper.CloseMainWindow(_form);
            Settings.Default.Reset();
        }

        /// <summary>
        /// Generates all tables (or all views) with Linq-to-Entities, every view kind but the
        /// given ones checked and the Web API as given; checks the success message and returns
        /// the web app folder.
        /// </summary>
        private string Generate(bool isUseWebApi, string[] uncheckedViews, string source = "RbtnGenerateFromAllTables")
        {
            _form = TestDatabase.OpenMainWindow();
            List<string> messages;
            string root = TestDatabase.Generate(_form, f =>
            {
                FormHelper.Get<RadioButton>(f, source).Checked = true;
                FormHelper.Get<RadioButton>(f, "RbtnUseLinqToEntities").Checked = true;
                FormHelper.Get<TextBox>(f, "TxtWebAppName").Text = "ShopApp";
                FormHelper.Get<TextBox>(f, "TxtDevServerPort").Text = "5123";
                FormHelper.Get<CheckBox>(f, "CbxUseWebApi").Checked = isUseWebApi;
                foreach (string view in _views)
                {
                    FormHelper.Get<CheckBox>(f, "Cbx" + view).Checked = !uncheckedViews.Contains(view);
                }
            }, out messages);
            Assert.Contains(messages, m => m.Contains("have been generated in") && !m.Contains("Some errors"));
            return Path.Combine(root, "ShopApp");
        }

        [Fact]
        public void EveryListViewLinkedOnTheHomePageIsWrittenAndCallsTheControllerBase()
        {
            string webApp = Generate(false, new string[0]);

            // Each view the Home page links exists, and each action its page calls is in the
            // controller base of the table it calls.
            var links = Regex.Matches(GeneratedCode.Read(webApp, @"Views\Home\Index.cshtml"), "href=\"~/(\\w+)/(\\w+)\"").Cast<Match>().ToList();
            Assert.Equal(22, links.Count(l => l.Groups[1].Value == "Orders"));
            foreach (Match link in links)
            {
                string view = GeneratedCode.Read(webApp, @"Views\" + link.Groups[1].Value + @"\" + link.Groups[2].Value + ".cshtml");
                foreach (Match call in Regex.Matches(view, "@Url.Content\\(\"~/(\\w+)/(\\w+)\"\\)"))
                {
                    Assert.Contains("public IActionResult " + call.Groups[2].Value + "(", GeneratedCode.Read(webApp, @"Controllers\Base\" + call.Groups[1].Value + "ControllerBase.cs"));
                }
            }

            // What makes each kind: its grid data, the view model it binds to, its grid options.
            string orders = Path.Combine(webApp, "Views/Orders/");
            Assert.Contains("url: '@Url.Content(\"~/Orders/GridData\")'", File.ReadAllText(orders + "ListReadOnly.cshtml"));
            Assert.Contains("'@Url.Content(\"~/Orders/Update\")?' + $.param({ id: row.OrderId })", File.ReadAllText(orders + "ListCrudRedirect.cshtml"));
            string crud = File.ReadAllText(orders + "ListCrud.cshtml");
            Assert.StartsWith("@model ShopAppAPI.ViewModels.OrdersViewModel", crud);
            Assert.StartsWith("@model ShopAppAPI.ViewModels.OrdersViewModel", File.ReadAllText(orders + "Details.cshtml"));
            Assert.Contains("<form id=\"crudForm\" method=\"post\" action=\"@Url.Content(\"~/Orders/ListCrud\")\">", crud);
            Assert.Contains("@foreach (var item in Model.AddressDropDownListData)", crud);
            Assert.Contains("@await Html.PartialAsync(\"_MaskOrdersPartial\")", crud);
            Assert.Contains("filterToolbar", File.ReadAllText(orders + "ListSearch.cshtml"));
            Assert.Contains("scroll: 1", File.ReadAllText(orders + "ListScrollLoad.cshtml"));
            Assert.Contains("url: '@Url.Content(\"~/Orders/ListInlineAdd\")'", File.ReadAllText(orders + "ListInline.cshtml"));
            string foreachList = File.ReadAllText(orders + "ListForeach.cshtml");
            Assert.StartsWith("@model ShopAppAPI.ViewModels.OrdersForeachViewModel", foreachList);
            Assert.Contains("@foreach (var item in Model.OrdersData)", foreachList);
            Assert.DoesNotContain("jqGrid", foreachList);
            Assert.Contains("userDataOnFooter: true", File.ReadAllText(orders + "ListTotals.cshtml"));
            Assert.Contains("groupField: ['Street']", File.ReadAllText(orders + "ListGroupedByShipAddressId.cshtml"));
            Assert.Contains("groupSummary: [true]", File.ReadAllText(orders + "ListTotalsGroupedByCustomerId.cshtml"));
            Assert.Contains("rules: [{ field: 'BillAddressId', op: 'eq', data: id }]", File.ReadAllText(orders + "ListMasterDetailGridByBillAddressId.cshtml"));
            Assert.Contains("subGridRowExpanded", File.ReadAllText(orders + "ListMasterDetailSubGridByCustomerId.cshtml"));
            string masks = GeneratedCode.Read(webApp, @"Views\Shared\_MaskOrdersPartial.cshtml");
            Assert.Contains("$('[name=\"OrdersModel.OrderDate\"]').on('input'", masks);
            Assert.Contains("$('[name=\"OrdersModel.Freight\"]').on('input', function () { this.value = this.value.replace(/[^0-9.-]/g, ''); });", masks);
            Assert.DoesNotContain("CustomerId", masks);
        }

        [Fact]
        public void VbListViewsAreWrittenWhenTheSavedLanguageIsVb()
        {
            // The language is read from the saved setting; the VB branch writes page views only.
            Settings.Default.Language = 1;
            string orders = Path.Combine(Generate(false, new string[0]), "Views/Orders/");
            foreach (string view in new[] { "Details", "Add", "Update", "Unbound", "../Shared/_AddEditOrdersPartial" })
            {
                Assert.True(File.Exists(orders + view + ".vbhtml"), view);
            }
            foreach (string view in new[] { "ListCrudRedirect", "ListReadOnly", "ListCrud", "ListSearch", "ListScrollLoad", "ListInline", "ListForeach" }
                .Concat(_foreignKeys.SelectMany(c => new[] { "ListGroupedBy", "ListTotalsGroupedBy", "ListMasterDetailGridBy", "ListMasterDetailSubGridBy" }.Select(v => v + c))))
            {
                Assert.Contains("Layout = \"~/Views/Shared/_Layout.vbhtml\"", File.ReadAllText(orders + view + ".vbhtml"));
            }
            string foreachList = File.ReadAllText(orders + "ListForeach.vbhtml");
            Assert.StartsWith("@ModelType ShopApp.ViewModels.OrdersForeachViewModel", foreachList);
            Assert.Contains("@For Each item In Model.OrdersData", foreachList);
            Assert.Contains("@(If(Model.FieldToSort = Model.OrdersFieldNames(i, 0) AndAlso", foreachList);
            Assert.Contains("@For Each item In Model.CustomerDropDownListData", File.ReadAllText(orders + "ListCrud.vbhtml"));
            // The totals list and the mask partial view are written for C# only.
            Assert.False(File.Exists(orders + "ListTotals.vbhtml"));
            Assert.Empty(Directory.GetFiles(orders + "../Shared", "_Mask*"));
        }

        [Fact]
        public void TotalsNeedMoneyOrDecimalForeignKeyViewsNeedSelectedKeysAndGridsCallTheWebApiWhenOn()
        {
            string webApp = Generate(true, new string[0]);
            string views = Path.Combine(webApp, "Views/");

            // Totals only where a money or decimal column is (Product money, OrderLine decimal).
            Assert.True(File.Exists(views + "Product/ListTotals.cshtml"));
            Assert.False(File.Exists(views + "Customer/ListTotals.cshtml"));
            Assert.False(File.Exists(views + "Address/ListTotals.cshtml"));
            Assert.Contains("summaryType: 'sum'", File.ReadAllText(views + "OrderLine/ListTotalsGroupedByProductId.cshtml"));

            // One grouped/master-detail view per qualifying foreign key, none for a table without.
            Assert.Equal(new[] { "ListGroupedByProductId.cshtml" }, Directory.GetFiles(views + "OrderLine", "ListGroupedBy*").Select(Path.GetFileName));
            Assert.Empty(Directory.GetFiles(views + "Customer", "*By*"));

            // A composite key is passed to Update and Delete key by key.
            Assert.Contains("{ orderId: row.OrderId, lineNo: row.LineNo }", File.ReadAllText(views + "OrderLine/ListCrudRedirect.cshtml"));

            // With the Web API the grids read the Web API's data at the base address; the pages
            // still post to the web app.
            string totals = File.ReadAllText(views + "Orders/ListTotals.cshtml");
            Assert.Contains("url: 'http://localhost:5123/api/OrdersApi/SelectSkipAndTakeWithTotals'", totals);
            Assert.DoesNotContain("GridData", totals);
            Assert.Contains("url: 'http://localhost:5123/api/CustomerApi/SelectSkipAndTake'", File.ReadAllText(views + "Orders/ListMasterDetailSubGridByCustomerId.cshtml"));
            Assert.Contains("$.post('@Url.Content(\"~/Orders/Delete\")'", File.ReadAllText(views + "Orders/ListInline.cshtml"));
        }

        [Fact]
        public void ADatabaseViewGetsOnlyItsReadOnlyList()
        {
            string webApp = Generate(false, new string[0], "RbtnGenerateFromAllViews");

            Assert.Equal(new[] { "ListReadOnly.cshtml" }, Directory.GetFiles(Path.Combine(webApp, "Views/VwCustomerList")).Select(Path.GetFileName));
            Assert.Contains("url: '@Url.Content(\"~/VwCustomerList/GridData\")'", GeneratedCode.Read(webApp, @"Views\VwCustomerList\ListReadOnly.cshtml"));
            string controllerBase = GeneratedCode.Read(webApp, @"Controllers\Base\VwCustomerListControllerBase.cs");
            Assert.Contains("public IActionResult GridData(", controllerBase);

            // Each call on the view's business object names a method that its base defines.
            string businessObjectBase = File.ReadAllText(Directory.GetFiles(webApp + "API", "VwCustomerListBase.cs", SearchOption.AllDirectories).Single());
            foreach (Match call in Regex.Matches(controllerBase, "VwCustomerList\\.(\\w+)\\("))
            {
                Assert.Contains(" " + call.Groups[1].Value + "(", businessObjectBase);
            }
        }
    }
}
