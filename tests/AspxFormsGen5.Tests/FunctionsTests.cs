/*
 * Tests the static helpers in Functions that turn tables and key columns into code text: key and
 * parameter lists for C# and VB, stored procedure names, name case changes, trimming of a trailing
 * comma or AND, and folder copying and launch settings files. Table and Column objects are made
 * without running their constructors, with only the names, types and key fields the helpers read
 * set by hand, so no database is needed. The last test works in a new folder under the temp path
 * and deletes it at its end.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Xunit;

namespace AspxFormsGen5.Tests
{
    public class FunctionsTests
    {
        private static Column NewColumn(string name)
        {
            // GetUninitializedObject runs no constructor, so every field starts at its default; a
            // helper reading a field not set here or by the caller sees null, false or zero.
            var column = (Column)FormatterServices.GetUninitializedObject(typeof(Column));
            column.Name = name;
            // NameCamelStyle is filled from ConvertToCamel, e.g. CustomerID gives customerID, the
            // form the key lists below print.
            column.NameCamelStyle = Functions.ConvertToCamel(name);
            return column;
        }

        private static Column Key(string name, string systemType)
        {
            Column column = NewColumn(name);
            column.SystemType = systemType;
            column.IsPrimaryKey = true;
            return column;
        }

        private static Table MakeTable(string name, params Column[] keys)
        {
            // The key columns also serve as the whole column list, and the first-key fields copy
            // keys[0]; an empty keys array throws IndexOutOfRangeException there.
            var table = (Table)FormatterServices.GetUninitializedObject(typeof(Table));
            table.Name = name;
            table.PrimaryKeyColumns = new List<Column>(keys);
            table.Columns = new List<Column>(keys);
            table.PrimaryKeyCount = keys.Length;
            table.FirstPrimaryKeyName = keys[0].Name;
            table.FirstPrimaryKeySystemType = keys[0].SystemType;
            return table;
        }

        [Fact]
        public void KeyListsForSingleAndCompositeKeys()
        {
            Table customer = MakeTable("Customer", Key("CustomerID", "int"));
            Table orderLine = MakeTable("OrderLine", Key("OrderID", "int"), Key("LineCode", "string"));
            Table regionVB = MakeTable("Region", Key("Region", "Integer"));

            Assert.Equal("int customerID", Functions.GetCommaDelimitedPrimaryKeysAndType(customer, Language.CSharp));
            Assert.Equal("int orderID, string lineCode", Functions.GetCommaDelimitedPrimaryKeysAndType(orderLine, Language.CSharp));
            // VB puts As between name and type; the type text is copied from SystemType unchanged,
            // here int.
            Assert.Equal("orderID As int, lineCode As string", Functions.GetCommaDelimitedPrimaryKeysAndType(orderLine, Language.VB));
            Assert.Equal("orderID, lineCode", Functions.GetCommaDelimitedPrimaryKeys(orderLine, Language.CSharp, true, false, false));
            // The model form uses the column names as written, not the camel names.
            Assert.Equal("model.OrderID, model.LineCode", Functions.GetCommaDelimitedModelDotPrimaryKeys(orderLine, DotNetType.Core));

            // VB ignores case: a key named like its table is renamed, in the list and the SQL parameter value alike.
            Assert.Equal("regionValue As Integer", Functions.GetCommaDelimitedPrimaryKeysAndType(regionVB, Language.VB));
            Assert.Equal("regionValue", Functions.GetValidParameterNameInVB("Region", "region"));

            // String keys are converted to the key types; string keys stay as they are.
            Assert.Equal("int.Parse(orderID), lineCode", Functions.GetCommaDelimitedPrimaryKeyVariablesWithConvert(orderLine, Language.CSharp, true));
            // The VB form reads each key from its TableCell text and wraps only the int key in
            // CType.
            Assert.Equal("CType(orderIDTableCell.Text, int), lineCodeTableCell.Text", Functions.GetCommaDelimitedPrimaryKeyTableCellWithConvert(orderLine, Language.VB));

            // Each pair is camel name, equals sign and value, joined with VB's &; the second pair
            // starts with &lineCode=.
            Assert.Equal("\"orderID=\" & orderID & \"&lineCode=\" & lineCode", Functions.GetQueryStringDelimitedPrimaryKeys(orderLine, Language.VB, null));
            Assert.Equal("Eval(\"CustomerID\")", Functions.GetDelimitedEvalPrimaryKeys(customer, Language.CSharp));
            Assert.Equal("Item.OrderID & \"|\" & Item.LineCode", Functions.GetDelimitedItemPrimaryKeys(orderLine, Language.VB));
            // Query string names here are lower case, while Eval takes the column names as
            // written.
            Assert.Equal("orderid=<%# Eval(\"OrderID\") %>&linecode=<%# Eval(\"LineCode\") %>", Functions.GetAmpDelimitedEvalPrimaryKeys(orderLine));

            // Only a single key is returned by Insert.
            Assert.Equal("int", Functions.GetInsertMethodReturnType(customer, Language.CSharp));
            // The composite key of OrderLine gives an empty return type.
            Assert.Equal("", Functions.GetInsertMethodReturnType(orderLine, Language.CSharp));
        }

        [Fact]
        public void StoredProcedureNameByPrefixSuffixIndex()
        {
            Table orders = MakeTable("Orders", Key("OrderID", "int"));
            Column customerID = NewColumn("CustomerID");
            customerID.IsForeignKey = true;

            // The index picks the form: 1 gives Table_Action with no affix, 2 adds the prefix, 3
            // adds the suffix.
            Assert.Equal("Orders_SelectAll", Functions.GetStoredProcName(orders, StoredProcName.SelectAll, 1, "sp_", "_sp"));
            Assert.Equal("sp_Orders_SelectAll", Functions.GetStoredProcName(orders, StoredProcName.SelectAll, 2, "sp_", "_sp"));
            Assert.Equal("Orders_SelectAll_sp", Functions.GetStoredProcName(orders, StoredProcName.SelectAll, 3, "sp_", "_sp"));
            // The By forms put the column name straight after the action and before any suffix.
            Assert.Equal("Orders_SelectAllByCustomerID", Functions.GetStoredProcNameBy(orders, customerID, 1, "sp_", "_sp", StoredProcName.SelectAllBy));
            Assert.Equal("sp_Orders_GetRecordCountByCustomerID", Functions.GetStoredProcNameBy(orders, customerID, 2, "sp_", "_sp", StoredProcName.GetRecordCountBy));
            Assert.Equal("Orders_SelectSkipAndTakeByCustomerID_sp", Functions.GetStoredProcNameBy(orders, customerID, 3, "sp_", "_sp", StoredProcName.SelectSkipAndTakeBy));
        }

        [Fact]
        public void NameConversionsAndKeywords()
        {
            // Spaces and underscores split words, each word's first letter is raised and the rest
            // keeps its case, so customerID gives CustomerID.
            Assert.Equal("OrderLine", "order line".ConvertToPascal());
            Assert.Equal("OrderLineItem", Functions.ConvertToPascal("order_line_item"));
            Assert.Equal("CustomerID", "customerID".ConvertToPascal());
            // A name starting with a digit gets a leading underscore.
            Assert.Equal("_1stQuarter", "1st quarter".ConvertToPascal());
            Assert.Equal("customerID", Functions.ConvertToCamel("CustomerID"));
            Assert.Equal("orderLine", Functions.ConvertToCamel("Order Line"));
            // A leading run of capitals is lowered as one word: ID gives id, and IDNumber gives
            // idNumber, keeping the N that starts the next word.
            Assert.Equal("id", Functions.ConvertToCamel("ID"));
            Assert.Equal("idNumber", Functions.ConvertToCamel("IDNumber"));
            Assert.Equal("_1stQuarter", Functions.ConvertToCamel("1st_quarter"));
            // A space goes before each word, and the capitals of ID stay together.
            Assert.Equal("Order Line ID", Functions.GetNameWithSpaces("OrderLineID"));

            // C# keywords match with case, VB keywords without.
            Assert.Equal("classValue", Functions.GetNoneKeywordVariableName("class", Language.CSharp));
            // Class differs from the C# keyword class in case, so it is kept.
            Assert.Equal("Class", Functions.GetNoneKeywordVariableName("Class", Language.CSharp));
            // VB matches Date in either case; Value is appended and the first letter keeps its
            // case.
            Assert.Equal("DateValue", Functions.GetNoneKeywordVariableName("Date", Language.VB));
            Assert.Equal("dateValue", Functions.GetNoneKeywordVariableName("date", Language.VB));
            Assert.Equal("name", Functions.GetNoneKeywordVariableName("name", Language.VB));
        }

        [Fact]
        public void LastCommaAndLastAndTrims()
        {
            // The trailing comma goes with the space after it.
            Assert.Equal("ATotal, BTotal", Functions.RemoveLastComma("ATotal, BTotal, "));
            Assert.Equal("    .A = 1,\r\n    .B = 2", "    .A = 1,\r\n    .B = 2,\r\n".RemoveLastComma());
            // Text without a comma comes back unchanged.
            Assert.Equal("a b", Functions.RemoveLastComma("a b"));

            // The very last comma goes, the text after it stays; a VB ", _" continuation goes with it.
            Assert.Equal("sb.Append(\"[A], \")\r\nsb.Append(\"[B] \")\r\n", Functions.RemoveTheVeryLastComma("sb.Append(\"[A], \")\r\nsb.Append(\"[B], \")\r\n"));
            Assert.Equal("  .A = a, _\r\n  .B = b", Functions.RemoveTheVeryLastComma("  .A = a, _\r\n  .B = b, _\r\n"));

            // Only the last AND goes, with one of the spaces around it, so the closing quote and
            // line break stay.
            Assert.Equal("sb.Append(\"([A] = @a) AND \")\r\nsb.Append(\"([B] = @b) \")\r\n",
                Functions.RemoveLastAnd("sb.Append(\"([A] = @a) AND \")\r\nsb.Append(\"([B] = @b) AND \")\r\n"));
        }

        [Fact]
        public void CopyFolderDeleteErrorLogAndLaunchSettings()
        {
            // A new GUID-named folder keeps each run's files apart.
            string root = Path.Combine(Path.GetTempPath(), "fn-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "AppFiles", "srcWebApp", "Views", "Shared"));
            File.WriteAllText(Path.Combine(root, "AppFiles", "srcWebApp", "top.txt"), "top");
            File.WriteAllText(Path.Combine(root, "AppFiles", "srcWebApp", "Views", "Shared", "deep.txt"), "deep");

            // Paths joined with backslashes, as Generate builds them.
            Functions.CopyFolder(root + "\\AppFiles\\srcWebApp\\", root + "\\Out\\WebApp");
            // Files at both depths arrive, so the copy goes down into Views\Shared.
            Assert.Equal("top", File.ReadAllText(Path.Combine(root, "Out", "WebApp", "top.txt")));
            Assert.Equal("deep", File.ReadAllText(Path.Combine(root, "Out", "WebApp", "Views", "Shared", "deep.txt")));

            File.WriteAllText(Path.Combine(root, "Out", "ErrorLog.txt"), "old");
            Functions.DeleteErrorLog(root + "\\Out");
            Assert.False(File.Exists(Path.Combine(root, "Out", "ErrorLog.txt")));
            // A folder that does not exist is passed without an exception.
            Functions.DeleteErrorLog(root + "\\NotYetCreated");

            // A copied template gets its tokens replaced; without one a plain file is written.
            string webAppSettings = root + "\\Out\\WebApp\\Properties\\launchSettings.json";
            Directory.CreateDirectory(root + "\\Out\\WebApp\\Properties");
            File.WriteAllText(webAppSettings, "{\"url\": \"http://localhost:{DevServerPort}\", \"api\": \"{WebApiName}\"}");
            // Both {DevServerPort} and {WebApiName} are replaced in the existing file.
            Functions.ReplaceLaunchPortAndCreateFile(webAppSettings, "5123", "WebApp", "WebApi");
            Assert.Equal("{\"url\": \"http://localhost:5123\", \"api\": \"WebApi\"}", File.ReadAllText(webAppSettings));

            string webApiSettings = root + "\\Out\\WebApi\\Properties\\launchSettings.json";
            Directory.CreateDirectory(root + "\\Out\\WebApi\\Properties");
            // No file exists at this path, so one is written from scratch with a WebApi profile
            // and the port in its URL.
            Functions.ReplaceLaunchPortAndCreateFile(webApiSettings, "5123", "WebApp", "WebApi");
            string written = File.ReadAllText(Path.Combine(root, "Out", "WebApi", "Properties", "launchSettings.json"));
            Assert.Contains("\"WebApi\": {", written);
            Assert.Contains("\"applicationUrl\": \"http://localhost:5123\"", written);

            Directory.Delete(root, true);
        }
    }
}
