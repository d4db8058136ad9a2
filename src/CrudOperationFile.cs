/*
 * Builds the source text of a two-member enum, Add and Update, inside the API's Domain namespace,
 * and writes it to the given path. The constructor stores its three arguments and then calls
 * Generate, so the file exists by the time construction returns. StreamWriter opened with only a
 * path replaces any file already there, so every run rewrites it.
 */
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes the CrudOperation enum into the Domain folder of the business/data layer API. The
    /// generated controllers pass CrudOperation.Add or CrudOperation.Update to their shared
    /// add/edit method. Creating an instance writes the file.
    /// </summary>
    internal class CrudOperationFile
    {
        private string _fullFileNamePath;
        private Language _language;
        private string _apiName;

        internal CrudOperationFile(string fullFileNamePath, Language language, string apiName)
        {
            _fullFileNamePath = fullFileNamePath;
            _language = language;
            _apiName = apiName;

            // Generate reads all three fields, so it can only run after they are assigned above.
            Generate();
        }

        private void Generate()
        {
            using (StreamWriter sw = new StreamWriter(_fullFileNamePath))
            {
                StringBuilder sb = new StringBuilder();

                // Any language value other than CSharp produces the Visual Basic form, whose enum
                // members take no separating commas and which closes with End Enum and End
                // Namespace instead of braces.
                if (_language == Language.CSharp)
                {
                    sb.AppendLine("namespace " + _apiName + ".Domain");
                    sb.AppendLine("{");
                    sb.AppendLine("    public enum CrudOperation");
                    sb.AppendLine("    {");
                    sb.AppendLine("        Add,");
                    sb.AppendLine("        Update");
                    sb.AppendLine("    }");
                    sb.AppendLine("}");
                }
                else
                {
                    sb.AppendLine("Namespace " + _apiName + ".Domain");
                    sb.AppendLine("    Public Enum CrudOperation");
                    sb.AppendLine("        Add");
                    sb.AppendLine("        Update");
                    sb.AppendLine("    End Enum");
                    sb.AppendLine("End Namespace");
                }

                sw.Write(sb.ToString());
            }
        }
    }
}
