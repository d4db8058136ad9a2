using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes the partial view with the input masks of the table's date, time, money and decimal
    /// fields (Table.IsGenerateMaskPartialView), e.g. Views\Shared\_MaskOrdersPartial.cshtml;
    /// the list with add, edit and delete on the same page renders it. The masks apply to the
    /// fields named as the view model's model fields ("OrdersModel.OrderDate"), as the add/edit
    /// forms name them.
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

                sb.AppendLine("<script type=\"text/javascript\">");
                sb.AppendLine("    jQuery(function ($) {");

                foreach (Column column in _table.Columns)
                {
                    // The characters a field keeps as it is typed in: digits and the date and time
                    // separators (with AM/PM) in a date or time, digits, the decimal point and the
                    // sign in money and decimal fields. Values filled in from a grid stay as they
                    // are shown.
                    string allowed = null;

                    if (column.IsDateOrTimeField)
                    {
                        allowed = "0-9\\/:. APMapm-";
                    }
                    else if (column.IsMoneyOrDecimalField)
                    {
                        allowed = "0-9.-";
                    }

                    if (allowed != null && !column.IsComputed)
                    {
                        sb.AppendLine("        $('[name=\"" + _table.Name + MyConstants.WordModel + "." + column.Name + "\"]').on('input', function () { this.value = this.value.replace(/[^" + allowed + "]/g, ''); });");
                    }
                }

                sb.AppendLine("    });");
                sb.AppendLine("</script>");

                sw.Write(sb.ToString());
            }
        }
    }
}
