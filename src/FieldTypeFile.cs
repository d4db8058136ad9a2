using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes the FieldType enum into the Domain folder of the business/data layer API. Its
    /// members are the names Functions.GetFieldType gives a column, which the generated
    /// controllers pass to the web app's Functions.GetWhereValue (FieldType.Default for the rest).
    /// Creating an instance writes the file.
    /// </summary>
    internal class FieldTypeFile
    {
        private string _fullFileNamePath;
        private Language _language;
        private string _apiName;

        internal FieldTypeFile(string fullFileNamePath, Language language, string apiName)
        {
            _fullFileNamePath = fullFileNamePath;
            _language = language;
            _apiName = apiName;

            Generate();
        }

        private void Generate()
        {
            string[] fieldTypes = { "Default", "String", "Date", "Boolean" };

            using (StreamWriter sw = new StreamWriter(_fullFileNamePath))
            {
                StringBuilder sb = new StringBuilder();

                if (_language == Language.CSharp)
                {
                    sb.AppendLine("namespace " + _apiName + ".Domain");
                    sb.AppendLine("{");
                    sb.AppendLine("    public enum FieldType");
                    sb.AppendLine("    {");
                    sb.AppendLine("        " + string.Join("," + System.Environment.NewLine + "        ", fieldTypes));
                    sb.AppendLine("    }");
                    sb.AppendLine("}");
                }
                else
                {
                    sb.AppendLine("Namespace " + _apiName + ".Domain");
                    sb.AppendLine("    Public Enum FieldType");
                    sb.AppendLine("        " + string.Join(System.Environment.NewLine + "        ", fieldTypes));
                    sb.AppendLine("    End Enum");
                    sb.AppendLine("End Namespace");
                }

                sw.Write(sb.ToString());
            }
        }
    }
}
