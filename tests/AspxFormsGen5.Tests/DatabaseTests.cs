/*
 * Tests the main window's database work against the database named by
 * TestDatabase.ConnectionString: a failed connection, filling the table and view check lists, and
 * the two passes that decide which tables and foreign keys generation uses. Each test opens the
 * window through TestDatabase and drives it by reflection through FormHelper, calling private
 * handlers by name and reading private fields such as _tables and _isSqlVersion2012OrHigher.
 * RunPasses follows the worker's order: the connection check first, then the generation fields,
 * the first pass on each sp_tables row, and the second pass once over what was kept. Table objects
 * are also built straight from sp_tables rows to check type mapping and key flags.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AspxFormsGen5.Tests
{
    /// <summary>
    /// The database settings, Load Tables, Load Views, and the first and second pass that read
    /// the tables for generation, against the stand-in's sample database.
    /// </summary>
    public class DatabaseTests
    {
        /// <summary>
        /// Asks sp_tables for base tables only; the single quotes inside the double quotes are part
        /// of the type list value sp_tables reads. Its rows carry TABLE_NAME, which TableRow
        /// filters on and RunPasses records.
        /// </summary>
        private const string _sqlGetAllTables = "EXEC sp_tables @table_type = \"'TABLE'\"";

        private static List<string> Items(Default form, string list)
        {
            // Cast throws InvalidCastException if any item in the list is not a string; the lists
            // hold lower-case schema.name entries such as dbo.customer.
            return FormHelper.Get<CheckedListBox>(form, list).Items.Cast<string>().ToList();
        }

        /// <summary>
        /// The main window with the database and the folders filled in, as a user does before
        /// loading tables.
        /// </summary>
        private static Default Open(string generateFrom)
        {
            var form = TestDatabase.OpenMainWindow();
            // Both output folders are set to the temp folder, a path that exists on any machine
            // running the tests.
            FormHelper.Get<TextBox>(form, "TxtDirectory").Text = System.IO.Path.GetTempPath();
            FormHelper.Get<TextBox>(form, "TxtAppFilesDirectory").Text = System.IO.Path.GetTempPath();
            // The radio button named here selects whether generation works from the table list or
            // the view list; callers pass its field name.
            FormHelper.Get<RadioButton>(form, generateFrom).Checked = true;
            return form;
        }

        private static void Set(Default form, string field, object value)
        {
            // GetField returns null for a misspelled or public field name, and SetValue on it then
            // throws NullReferenceException.
            typeof(Default).GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, value);
        }

        private static DataRow TableRow(string name)
        {
            // Reads every table again and picks the row whose TABLE_NAME equals the name, the same
            // kind of row the passes receive; indexing [0] throws IndexOutOfRangeException when no
            // table has that name.
            return new Dbase(TestDatabase.ConnectionString).GetDataSet(_sqlGetAllTables, true).Tables[0].Select("TABLE_NAME = '" + name + "'")[0];
        }

        [Fact]
        public void WrongPasswordShowsConnectionError()
        {
            using (var form = Open("RbtnGenerateFromSelectedTables"))
            {
                // Only the password differs from what OpenMainWindow fills in, so loading tables
                // fails at the login.
                FormHelper.Get<TextBox>(form, "TxtPassword").Text = "wrong";
                // CatchMessages answers the box the handler opens, which would otherwise block the
                // test, and returns it as one caption-and-text line.
                var messages = FormHelper.CatchMessages(() => FormHelper.Click(form, "BtnLoadTables_Click"));
                Assert.Single(messages);
                // The entry is caption, colon, text, so this checks the caption Database
                // Connection Error and the start of the text in one assert.
                Assert.StartsWith("Database Connection Error: Please check your Server, Database", messages[0]);
                Assert.Empty(Items(form, "ClbxTables"));
            }
        }

        [Fact]
        public void LoadTablesListsTablesAndSelectAllSwitchesGenerate()
        {
            using (var form = Open("RbtnGenerateFromSelectedTables"))
            {
                FormHelper.Get<RadioButton>(form, "RbtnSqlScriptAutomatic").Checked = true;
                // An empty message list means the load finished without an error box.
                var messages = FormHelper.CatchMessages(() => FormHelper.Click(form, "BtnLoadTables_Click"));
                Assert.Empty(messages);
                // The stand-in reports version 15 (SQL Server 2019).
                Assert.True(FormHelper.Get<bool>(form, "_isSqlVersion2012OrHigher"));
                // The link table OrderProduct (keys only) is left out; AuditLog (no key) is listed.
                Assert.Equal(new[] { "dbo.address", "dbo.auditlog", "dbo.customer", "dbo.orderline", "dbo.orders", "dbo.product" },
                    Items(form, "ClbxTables").OrderBy(t => t));

                // This button toggles: its caption shows the next action, selecting all or
                // clearing the selection.
                Button selectAll = FormHelper.Get<Button>(form, "BtnClearSelectedTables");
                Button generate = FormHelper.Get<Button>(form, "BtnGenerateCode");
                Assert.True(selectAll.Enabled);
                // The first click checks all six listed tables, which enables generation and
                // changes the caption to Clear Selection.
                FormHelper.Click(form, "BtnClearSelectedTables_Click");
                Assert.Equal(6, FormHelper.Get<CheckedListBox>(form, "ClbxTables").CheckedItems.Count);
                Assert.True(generate.Enabled);
                Assert.Equal("Clear Selection", selectAll.Text);
                // The second click unchecks every table, and with nothing selected the generate
                // button is disabled again.
                FormHelper.Click(form, "BtnClearSelectedTables_Click");
                Assert.Empty(FormHelper.Get<CheckedListBox>(form, "ClbxTables").CheckedItems);
                Assert.False(generate.Enabled);
            }
        }

        [Fact]
        public void LoadViewsListsTheView()
        {
            using (var form = Open("RbtnGenerateFromSelectedViews"))
            {
                var messages = FormHelper.CatchMessages(() => FormHelper.Click(form, "BtnLoadViews_Click"));
                Assert.Empty(messages);
                // The single view comes back lower-case with its schema, in the same form as the
                // table names.
                Assert.Equal(new[] { "dbo.vwcustomerlist" }, Items(form, "ClbxViews"));
            }
        }

        /// <summary>
        /// Runs the form's first pass over the given sp_tables rows, then its second pass, as the
        /// generation worker does; returns the tables kept and the names the first pass skipped.
        /// </summary>
        private static Tables RunPasses(Default form, IEnumerable<DataRow> rows, out List<string> skipped)
        {
            // The connection check runs first, in the worker's order; its return value is not used
            // here.
            FormHelper.Call(form, "CanConnectToDatabase");
            // The passes read these three fields, so they are set by hand; the new Tables list
            // also keeps a second RunPasses call on the same form from adding to the first call's
            // tables.
            Set(form, "_generateFrom", DatabaseObjectToGenerateFrom.Tables);
            Set(form, "_semicolon", ";");
            Set(form, "_tables", new Tables());
            skipped = new List<string>();
            foreach (DataRow dr in rows)
            {
                // Do1stPass returns true for a row it skips; those names are collected, e.g.
                // AuditLog, which has no primary key.
                if ((bool)FormHelper.Call(form, "Do1stPass", dr))
                {
                    skipped.Add(dr["TABLE_NAME"].ToString());
                }
            }
            // The second pass runs once after every row, so it can link foreign keys only to
            // tables the first pass kept.
            FormHelper.Call(form, "Do2ndPass");
            return FormHelper.Get<Tables>(form, "_tables");
        }

        [Fact]
        public void PassesKeepTablesWithKeysAndFlagForeignKeys()
        {
            using (var form = TestDatabase.OpenMainWindow())
            {
                List<string> skipped;
                // The full sp_tables result, so every table in the sample goes through both
                // passes.
                DataSet all = new Dbase(TestDatabase.ConnectionString).GetDataSet(_sqlGetAllTables, true);
                Tables tables = RunPasses(form, all.Tables[0].Rows.Cast<DataRow>(), out skipped);

                // No primary key: skipped. Link table of keys only: marked, and not kept.
                Assert.Equal(new[] { "AuditLog" }, skipped);
                Assert.Equal(new[] { "Address", "Customer", "OrderLine", "Orders", "Product" }, tables.Select(t => t.NameOriginal).OrderBy(n => n));
                // OrderProduct is not kept by the passes, so it is built directly from its row to
                // check the keys-only flag and its two key columns.
                Table link = new Table(TableRow("OrderProduct"), TestDatabase.ConnectionString, Language.CSharp, "", true, "");
                Assert.True(link.IsContainsPrimaryAndForeignKeyColumnsOnly);
                Assert.Equal(2, link.PrimaryKeyCount);
                Table orders = tables.Find(t => t.Name == "Orders");
                Assert.False(orders.IsContainsPrimaryAndForeignKeyColumnsOnly);

                // A foreign key to a kept table with one key becomes a combo box; the two to
                // Address are both flagged as referencing the same table.
                Column customer = orders.Columns.Find(c => c.Name == "CustomerId");
                Assert.True(customer.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK);
                Assert.Equal(WinControlType.ComboBox, customer.WinControlType);
                // As a combo box, the control ID is the Cbx prefix followed by the column name.
                Assert.Equal("CbxCustomerId", customer.WebControlID);
                // ForeignKeyTable is the very Table object kept by the passes, compared by
                // reference.
                Assert.Same(tables.Find(t => t.Name == "Customer"), customer.ForeignKeyTable);
                // CustomerId is the only key from Orders to Customer, so the same-table flag stays
                // false.
                Assert.False(customer.IsForeignKeyWithTheSameReferencingTable);
                foreach (string name in new[] { "ShipAddressId", "BillAddressId" })
                {
                    Column address = orders.Columns.Find(c => c.Name == name);
                    Assert.True(address.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK);
                    Assert.True(address.IsForeignKeyWithTheSameReferencingTable);
                    Assert.Equal("Address.AddressId", address.ForeignKeyTableName + "." + address.ForeignKeyColumnName);
                }
                Assert.True(orders.IsContainsForeignKeysWithTableSelected);
                // Three foreign keys: CustomerId plus the two keys to Address.
                Assert.Equal(3, orders.ForeignKeyCount);
                Assert.Equal("PK_Orders", orders.PrimaryKeyName);
                // The composite key lists its columns in order, OrderId before LineNo.
                Assert.Equal(new[] { "OrderId", "LineNo" }, tables.Find(t => t.Name == "OrderLine").PrimaryKeyColumns.Select(c => c.Name));

                // Only Orders selected: its keys point at tables not kept and stay text boxes.
                tables = RunPasses(form, new[] { TableRow("Orders") }, out skipped);
                // The fresh _tables list holds only Orders, so its first entry is Orders.
                customer = tables[0].Columns.Find(c => c.Name == "CustomerId");
                Assert.False(customer.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK);
                Assert.Equal(WinControlType.TextBox, customer.WinControlType);
                // As a text box, the generated assignment reads TxtCustomerId and converts the
                // text with Convert.ToInt32.
                Assert.Equal("customerId = Convert.ToInt32(TxtCustomerId.Text.ToString());", customer.VariableFieldAssignment);
            }
        }

        [Fact]
        public void ColumnsMapTypesDefaultsAndKeys()
        {
            Table product = new Table(TableRow("Product"), TestDatabase.ConnectionString, Language.CSharp, "", true, "Api");
            Table orders = new Table(TableRow("Orders"), TestDatabase.ConnectionString, Language.CSharp, "", true, "Api");
            // Customer is built with Language.VB, so its SystemType values come out as VB type
            // names.
            Table customerVB = new Table(TableRow("Customer"), TestDatabase.ConnectionString, Language.VB, "", true, "Api");
            // One lookup keyed by Table.Column across Product and Orders; ToDictionary throws on a
            // repeated key.
            var c = product.Columns.Concat(orders.Columns).ToDictionary(x => x.TableName + "." + x.Name);

            // name: SQLType, C# type, .NET type, nullable mark
            var expected = new Dictionary<string, string>
            {
                { "Product.ProductId", "integer int Int32 " },
                { "Product.ProductName", "nvarchar string String " },
                { "Product.UnitPrice", "money decimal Decimal " },
                { "Product.Quantity", "integer int Int32 ?" },
                { "Product.RowGuid", "uniqueidentifier Guid Guid " },
                { "Orders.OrderDate", "datetime DateTime DateTime " },
                { "Orders.Freight", "decimalnumber decimal Decimal ?" },
                { "Orders.ShipAddressId", "integer int Int32 ?" },
            };
            foreach (var e in expected)
            {
                Column col = c[e.Key];
                // The four properties are joined with single spaces, so a column with an empty
                // NullableChar ends in a trailing space, while Product.Quantity ends in a question
                // mark.
                Assert.Equal(e.Value, col.SQLDataType + " " + col.SystemType + " " + col.SystemTypeNative + " " + col.NullableChar);
            }
            // Email is left out; the other four Customer columns give Integer, String, Boolean and
            // Date in column order.
            Assert.Equal("Integer String Boolean Date", string.Join(" ", customerVB.Columns.Where(x => x.Name != "Email").Select(x => x.SystemType)));
            Assert.Equal(50, c["Product.ProductName"].Length);

            // ProductId is both identity and primary key, the one auto-filled key counted further
            // down.
            Assert.True(c["Product.ProductId"].IsIdentity && c["Product.ProductId"].IsPrimaryKeyUnique);
            Assert.True(c["Product.RowGuid"].IsUniqueIdWithNewId);
            // TotalValue is flagged computed, while UnitPrice, a plain money column, is not.
            Assert.True(c["Product.TotalValue"].IsComputed);
            Assert.False(c["Product.UnitPrice"].IsComputed);
            Assert.True(c["Orders.OrderDate"].IsDateWithGetDate);
            Assert.True(c["Orders.Freight"].IsMoneyOrDecimalField && orders.IsContainsMoneyOrDecimalField);
            Assert.True(customerVB.IsContainsBitFields);
            Assert.Equal(1, product.PrimaryKeyAutoFilledCount);
            Assert.Equal("ProductName", product.DataTextField);
            // The first key's stored procedure parameter type is int, the SQL type of ProductId.
            Assert.Equal("int", product.FirstPrimaryKeyStoredProcParameter);
        }

        [Fact]
        public void ReferencedTablesAreReadByPosition()
        {
            // Six rows come back for the sample database; each row gives the constraint name, then
            // the referencing schema, table and column, then the referenced schema, table and
            // column, which the ItemArray check below compares by position.
            DataTable referenced = new Dbase(TestDatabase.ConnectionString).GetReferencedTables(TestDatabase.Database);
            Assert.Equal(6, referenced.Rows.Count);
            DataRow ship = referenced.Select("FKCOLUMN_NAME = 'ShipAddressId'")[0];
            Assert.Equal(new object[] { "FK_Orders_ShipAddress", "dbo", "Orders", "ShipAddressId", "dbo", "Address", "AddressId" }, ship.ItemArray);
        }
    }
}
