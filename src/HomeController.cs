/*
 * Writes a minimal ASP.NET Core MVC HomeController source file, in C# or VB, into a target
 * directory. The internal constructor does all the work: it stores the inputs, picks the file
 * extension and calls the matching generator at once. Each generator builds the text in a
 * StringBuilder and writes it with a StreamWriter, which overwrites any existing file at that
 * path.
 */
using System;
using System.Data.SqlClient;
using System.Drawing.Text;
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    class HomeController
    {
        private string _directory;
        private Language _language;
        private string _webAppName;
        /// <summary>
        /// Defaults to C# and is switched to ".vb" only on the VB branch; both generators build the
        /// output path from it.
        /// </summary>
        string _fileExtension = ".cs";

        /// <summary>
        /// Keeps instances from being created without the inputs that generation needs.
        /// </summary>
        private HomeController () { }

        internal HomeController(string directory, Language language, string webAppName)
        {
            _directory = directory;
            _language = language;
            _webAppName = webAppName;
            // Any value other than CSharp falls through to VB output.
            if (language == Language.CSharp)
                GenerateCodeCS();
            else
            {
                // Must be set before GenerateCodeVB runs, or the VB code would be written to a
                // ".cs" file.
                _fileExtension = ".vb";
                GenerateCodeVB();
            }
        }

        private void GenerateCodeCS()
        {
            // The path is plain concatenation, so _directory must already end with a separator.
            using (StreamWriter sw = new StreamWriter(_directory + MyConstants.WordHomeController + _fileExtension))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("using Microsoft.AspNetCore.Mvc;");
                sb.AppendLine("");
                // The app name becomes the namespace prefix, e.g. "Shop" gives "Shop.Controllers".
                sb.AppendLine("namespace " + _webAppName + ".Controllers");
                sb.AppendLine("{");
                sb.AppendLine("    public class HomeController : Controller");
                sb.AppendLine("    {");
                sb.AppendLine("        public IActionResult Index()");
                sb.AppendLine("        {");
                sb.AppendLine("            return View();");
                sb.AppendLine("        }");
                sb.AppendLine("    }");
                sb.AppendLine("}");
                sw.Write(sb.ToString());
            }
        }

        private void GenerateCodeVB()
        {
            using (StreamWriter sw = new StreamWriter(_directory + MyConstants.WordHomeController + _fileExtension))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("Imports Microsoft.AspNetCore.Mvc");
                sb.AppendLine("");
                sb.AppendLine("Namespace " + _webAppName + ".Controllers");
                sb.AppendLine("");
                sb.AppendLine("    Public Class HomeController");
                // VB declares the base class with a separate Inherits line rather than a colon.
                sb.AppendLine("        Inherits Controller");
                sb.AppendLine("");
                sb.AppendLine("        Function Index() As IActionResult");
                sb.AppendLine("            Return View()");
                sb.AppendLine("        End Function");
                sb.AppendLine("    End Class");
                sb.AppendLine("");
                sb.AppendLine("End Namespace");

                sw.Write(sb.ToString());
            }
        }
    }
}
