/*
 * Writes the web app's Functions helper class as C# or VB, with the same members in each: a
 * constant with the API address, two pager helpers and a where-value helper. The constructor picks
 * the writer by language and writes the file at once. The generated code imports the API's Domain
 * namespace for FieldType, so the enum that FieldTypeFile writes must exist, with the member names
 * the switch below uses.
 */
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes Helper\Functions, the static class of the generated web app that its controllers
    /// call: the Web API's address, the first and last page of the Foreach list's pager, and the
    /// where-clause value of a search filter. It is in the web app's root namespace, so the
    /// controllers in its sub-namespaces reach it without a using. Creating an instance writes
    /// the file.
    /// </summary>
    internal class FunctionsFile
    {
        private string _fullFileNamePath;
        private string _webAppName;
        private string _apiName;
        private Language _language;
        private string _webApiBaseAddress;

        internal FunctionsFile(string fullFileNamePath, string webAppName, string apiName, Language language, string webApiBaseAddress)
        {
            _fullFileNamePath = fullFileNamePath;
            _webAppName = webAppName;
            _apiName = apiName;
            _language = language;
            _webApiBaseAddress = webApiBaseAddress;

            // Any Language value other than CSharp gets the VB writer.
            if (_language == Language.CSharp)
                GenerateCodeCS();
            else
                GenerateCodeVB();
        }

        private void GenerateCodeCS()
        {
            // StreamWriter opened on a path creates the file or overwrites it, so this helper is
            // regenerated on every run.
            using (StreamWriter sw = new StreamWriter(_fullFileNamePath))
            {
                StringBuilder sb = new StringBuilder();

                // FieldType comes from the API's Domain namespace. The cases String, Date and
                // Boolean below must stay in step with the names FieldTypeFile writes.
                sb.AppendLine("using " + _apiName + ".Domain;");
                sb.AppendLine("");
                sb.AppendLine("namespace " + _webAppName);
                sb.AppendLine("{");
                sb.AppendLine("    /// <summary>");
                sb.AppendLine("    /// Helpers the generated controllers call.");
                sb.AppendLine("    /// </summary>");
                sb.AppendLine("    public static class Functions");
                sb.AppendLine("    {");
                sb.AppendLine("        /// <summary>");
                sb.AppendLine("        /// Address of the Web API (its dev server port).");
                sb.AppendLine("        /// </summary>");
                // The address is placed between the quotes exactly as given, producing a
                // compile-time constant in the generated app. To change the address, run again or
                // edit the constant.
                sb.AppendLine("        public const string WebApiBaseAddress = \"" + _webApiBaseAddress + "\";");
                sb.AppendLine("");
                sb.AppendLine("        /// <summary>");
                sb.AppendLine("        /// First page number the pager shows: the current page in the middle of");
                sb.AppendLine("        /// numberOfPagesToShow pages, kept within 1 to totalPages.");
                sb.AppendLine("        /// </summary>");
                sb.AppendLine("        public static int GetPagerStartPage(int currentPage, int numberOfPagesToShow, int totalPages)");
                sb.AppendLine("        {");
                // Integer division centres the current page. With currentPage 7, 5 pages to show
                // and 20 total, start is 7 - 2 = 5, the end check 5 + 4 = 9 is within 20, and
                // pages 5 to 9 show. With currentPage 19, start is 17, but 17 + 4 = 21 is past 20,
                // so start becomes 16.
                sb.AppendLine("            int startPage = currentPage - (numberOfPagesToShow / 2);");
                sb.AppendLine("");
                sb.AppendLine("            if (startPage + numberOfPagesToShow - 1 > totalPages)");
                sb.AppendLine("                startPage = totalPages - numberOfPagesToShow + 1;");
                sb.AppendLine("");
                // This check comes after the end check on purpose. When there are fewer pages than
                // slots, for example 3 total pages, 5 to show and current page 2, start goes 0 and
                // then -1, and is lifted back to 1 here.
                sb.AppendLine("            if (startPage < 1)");
                sb.AppendLine("                startPage = 1;");
                sb.AppendLine("");
                sb.AppendLine("            return startPage;");
                sb.AppendLine("        }");
                sb.AppendLine("");
                sb.AppendLine("        /// <summary>");
                sb.AppendLine("        /// Last page number the pager shows.");
                sb.AppendLine("        /// </summary>");
                sb.AppendLine("        public static int GetPagerEndPage(int startPage, int currentPage, int numberOfPagesToShow, int totalPages)");
                sb.AppendLine("        {");
                // The end page follows from the start page. With start 16 and 5 to show, the end
                // is 20. With start 1, 5 to show and 3 total pages, the end is 5, which is cut to
                // 3.
                sb.AppendLine("            int endPage = startPage + numberOfPagesToShow - 1;");
                sb.AppendLine("");
                sb.AppendLine("            if (endPage > totalPages)");
                sb.AppendLine("                endPage = totalPages;");
                sb.AppendLine("");
                sb.AppendLine("            return endPage;");
                sb.AppendLine("        }");
                sb.AppendLine("");
                sb.AppendLine("        /// <summary>");
                sb.AppendLine("        /// The value of a search filter as it goes into a where clause; the quotes in data");
                sb.AppendLine("        /// are already doubled. Text and dates are quoted, a bit gives 1 or 0.");
                sb.AppendLine("        /// </summary>");
                // The return type is object because Boolean yields an int while every other case
                // yields a string.
                sb.AppendLine("        public static object GetWhereValue(string fieldName, string data, FieldType fieldType)");
                sb.AppendLine("        {");
                sb.AppendLine("            switch (fieldType)");
                sb.AppendLine("            {");
                sb.AppendLine("                case FieldType.String:");
                sb.AppendLine("                case FieldType.Date:");
                sb.AppendLine("                    return \"'\" + data + \"'\";");
                sb.AppendLine("                case FieldType.Boolean:");
                // Only the exact lowercase text "true" gives 1. Anything else, "True" included,
                // gives 0.
                sb.AppendLine("                    return data == \"true\" ? 1 : 0;");
                sb.AppendLine("                default:");
                // Default, and any FieldType value without a case, returns the text unchanged and
                // unquoted.
                sb.AppendLine("                    return data;");
                sb.AppendLine("            }");
                sb.AppendLine("        }");
                sb.AppendLine("    }");
                sb.AppendLine("}");

                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Writes the VB counterpart of the C# helper, with the same names and logic, so
        /// controllers in either language call it the same way.
        /// </summary>
        private void GenerateCodeVB()
        {
            using (StreamWriter sw = new StreamWriter(_fullFileNamePath))
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("Imports " + _apiName + ".Domain");
                sb.AppendLine("");
                sb.AppendLine("Namespace " + _webAppName);
                sb.AppendLine("");
                sb.AppendLine("    ''' <summary>");
                sb.AppendLine("    ''' Helpers the generated controllers call.");
                sb.AppendLine("    ''' </summary>");
                // A NotInheritable class with Shared members stands in for the C# static class, so
                // callers write Functions.GetPagerStartPage in both languages.
                sb.AppendLine("    Public NotInheritable Class Functions");
                sb.AppendLine("");
                sb.AppendLine("        Public Const WebApiBaseAddress As String = \"" + _webApiBaseAddress + "\"");
                sb.AppendLine("");
                sb.AppendLine("        Public Shared Function GetPagerStartPage(currentPage As Integer, numberOfPagesToShow As Integer, totalPages As Integer) As Integer");
                // The doubled backslash in this C# string emits VB's integer division operator.
                // VB's / would produce a Double, whereas \ matches the C# integer result.
                sb.AppendLine("            Dim startPage As Integer = currentPage - (numberOfPagesToShow \\ 2)");
                sb.AppendLine("");
                sb.AppendLine("            If startPage + numberOfPagesToShow - 1 > totalPages Then");
                sb.AppendLine("                startPage = totalPages - numberOfPagesToShow + 1");
                sb.AppendLine("            End If");
                sb.AppendLine("");
                sb.AppendLine("            If startPage < 1 Then");
                sb.AppendLine("                startPage = 1");
                sb.AppendLine("            End If");
                sb.AppendLine("");
                sb.AppendLine("            Return startPage");
                sb.AppendLine("        End Function");
                sb.AppendLine("");
                sb.AppendLine("        Public Shared Function GetPagerEndPage(startPage As Integer, currentPage As Integer, numberOfPagesToShow As Integer, totalPages As Integer) As Integer");
                sb.AppendLine("            Dim endPage As Integer = startPage + numberOfPagesToShow - 1");
                sb.AppendLine("");
                sb.AppendLine("            If endPage > totalPages Then");
                sb.AppendLine("                endPage = totalPages");
                sb.AppendLine("            End If");
                sb.AppendLine("");
                sb.AppendLine("            Return endPage");
                sb.AppendLine("        End Function");
                sb.AppendLine("");
                sb.AppendLine("        Public Shared Function GetWhereValue(fieldName As String, data As String, fieldType As FieldType) As Object");
                sb.AppendLine("            Select Case fieldType");
                sb.AppendLine("                Case FieldType.String, FieldType.Date");
                // VB joins strings with &, and this line wraps the data in single quotes just as
                // the C# version does.
                sb.AppendLine("                    Return \"'\" & data & \"'\"");
                sb.AppendLine("                Case FieldType.Boolean");
                // VB's If(condition, a, b) mirrors the C# conditional operator and returns 1 or 0
                // the same way.
                sb.AppendLine("                    Return If(data = \"true\", 1, 0)");
                sb.AppendLine("                Case Else");
                sb.AppendLine("                    Return data");
                sb.AppendLine("            End Select");
                sb.AppendLine("        End Function");
                sb.AppendLine("    End Class");
                sb.AppendLine("");
                sb.AppendLine("End Namespace");

                sw.Write(sb.ToString());
            }
        }
    }
}
