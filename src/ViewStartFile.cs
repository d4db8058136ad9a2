using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes the _ViewStart view, which makes _Layout the layout of every view. Creating an
    /// instance writes the file.
    /// </summary>
    internal class ViewStartFile
    {
        private string _fullFileNamePath;
        private Language _language;

        internal ViewStartFile(string fullFileNamePath, Language language)
        {
            _fullFileNamePath = fullFileNamePath;
            _language = language;

            Generate();
        }

        private void Generate()
        {
            // Writes the file whole and replaces an existing _ViewStart.
            using (StreamWriter sw = new StreamWriter(_fullFileNamePath))
            {
                StringBuilder sb = new StringBuilder();

                // Every language other than CSharp gets VB Razor: a @Code block whose statement
                // has no semicolon.
                if (_language == Language.CSharp)
                {
                    sb.AppendLine("@{");
                    sb.AppendLine("    Layout = \"_Layout\";");
                    sb.AppendLine("}");
                }
                else
                {
                    sb.AppendLine("@Code");
                    sb.AppendLine("    Layout = \"_Layout\"");
                    sb.AppendLine("End Code");
                }

                sw.Write(sb.ToString());
            }
        }
    }
}
