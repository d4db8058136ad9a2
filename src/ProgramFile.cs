using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes Program.cs, the entry point that hosts the web app or the Web API on Kestrel with
    /// the Startup class of the same project. Creating an instance writes the file.
    /// </summary>
    internal class ProgramFile
    {
        private string _directory;
        private string _nameSpace;
        private const string _fileExtension = ".cs";

        /// <summary>
        /// directory is the project folder (a trailing backslash gives a doubled one, as in the
        /// path Default checks); nameSpace is the project's name, the namespace of its Startup.
        /// </summary>
        internal ProgramFile(string directory, string nameSpace)
        {
            _directory = directory;
            _nameSpace = nameSpace;

            Generate();
        }

        private void Generate()
        {
            using (StreamWriter sw = new StreamWriter(_directory + "\\Program" + _fileExtension))
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("using System.IO;");
                sb.AppendLine("using Microsoft.AspNetCore.Hosting;");
                sb.AppendLine("");
                sb.AppendLine("namespace " + _nameSpace);
                sb.AppendLine("{");
                sb.AppendLine("    public class Program");
                sb.AppendLine("    {");
                sb.AppendLine("        public static void Main(string[] args)");
                sb.AppendLine("        {");
                sb.AppendLine("            var host = new WebHostBuilder()");
                sb.AppendLine("                .UseKestrel()");
                sb.AppendLine("                .UseContentRoot(Directory.GetCurrentDirectory())");
                sb.AppendLine("                .UseIISIntegration()");
                sb.AppendLine("                .UseStartup<Startup>()");
                sb.AppendLine("                .Build();");
                sb.AppendLine("");
                sb.AppendLine("            host.Run();");
                sb.AppendLine("        }");
                sb.AppendLine("    }");
                sb.AppendLine("}");

                sw.Write(sb.ToString());
            }
        }
    }
}
