using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes the partial view with the input masks of the table's date, time, money and decimal
    /// fields (Table.IsGenerateMaskPartialView), e.g. Views\Shared\_MaskOrdersPartial.cshtml.
    /// The masks apply to the fields named as the view model's model fields
    /// ("OrdersModel.OrderDate"), as the add/edit forms name them.
    /// </summary>
    internal class MaskPartialView
    {
        private Table _table;
        private string _directory;

        internal MaskPartialView(Table table, string webAppRootDirectory)
        {
            _table = table;
            _directory = webAppRootDirectory + MyConstants.DirectoryViewShared;

            Generate();
        }

        private void Generate()
        {
            // Replaced on every run, like the add/edit partial.
            using (StreamWriter sw = new StreamWriter(_directory + "_Mask" + _table.Name + MyConstants.PartialToken + ".cshtml"))
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("<script src=\"https://cdnjs.cloudflare.com/ajax/libs/jquery.maskedinput/1.4.1/jquery.maskedinput.min.js\"></script>");
                sb.AppendLine("<script type=\"text/javascript\">");
                sb.AppendLine("    jQuery(function ($) {");

                foreach (Column column in _table.Columns)
                {
                    string field = "$('[name=\"" + _table.Name + MyConstants.WordModel + "." + column.Name + "\"]')";

                    if (column.IsComputed)
                    {
                        continue;
                    }

                    // A time takes hours, minutes and seconds; every other date or time field
                    // takes a month/day/year date; money and decimal fields keep only digits, the
                    // decimal point and the sign.
                    if (column.SQLDataType == SQLType.time)
                    {
                        sb.AppendLine("        " + field + ".mask('99:99:99');");
                    }
                    else if (column.IsDateOrTimeField)
                    {
                        sb.AppendLine("        " + field + ".mask('99/99/9999');");
                    }
                    else if (column.IsMoneyOrDecimalField)
                    {
                        sb.AppendLine("        " + field + ".on('input', function () { this.value = this.value.replace(/[^0-9.-]/g, ''); });");
                    }
                }

                sb.AppendLine("    });");
                sb.AppendLine("</script>");

                sw.Write(sb.ToString());
            }
        }
    }
}
