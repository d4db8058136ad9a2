/*
 * Writes an AssemblyInfo file for the API project, in C# attribute syntax or, for any other
 * Language value, in Visual Basic syntax. Both forms carry the same title, product, COM setting
 * and versions.
 */
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes Properties\AssemblyInfo of the Classic business/data layer API project: its title,
    /// product and version. Creating an instance writes the file.
    /// </summary>
    internal class AssemblyInfoFile
    {
        private string _apiName;
        private string _fullFileNamePath;
        private Language _language;

        internal AssemblyInfoFile(string apiName, string fullFileNamePath, Language language)
        {
            _apiName = apiName;
            _fullFileNamePath = fullFileNamePath;
            _language = language;

            // Called from the constructor, so every field must be assigned before it.
            Generate();
        }

        private void Generate()
        {
            // The StreamWriter replaces any existing file at this path.
            using (StreamWriter sw = new StreamWriter(_fullFileNamePath))
            {
                StringBuilder sb = new StringBuilder();

                // Only CSharp gets the bracket form; every other language gets the Imports and
                // angle-bracket form.
                if (_language == Language.CSharp)
                {
                    sb.AppendLine("using System.Reflection;");
                    sb.AppendLine("using System.Runtime.InteropServices;");
                    sb.AppendLine("");
                    sb.AppendLine("[assembly: AssemblyTitle(\"" + _apiName + "\")]");
                    sb.AppendLine("[assembly: AssemblyDescription(\"\")]");
                    sb.AppendLine("[assembly: AssemblyProduct(\"" + _apiName + "\")]");
                    sb.AppendLine("[assembly: ComVisible(false)]");
                    sb.AppendLine("[assembly: AssemblyVersion(\"1.0.0.0\")]");
                    sb.AppendLine("[assembly: AssemblyFileVersion(\"1.0.0.0\")]");
                }
                else
                {
                    sb.AppendLine("Imports System.Reflection");
                    sb.AppendLine("Imports System.Runtime.InteropServices");
                    sb.AppendLine("");
                    sb.AppendLine("<Assembly: AssemblyTitle(\"" + _apiName + "\")>");
                    sb.AppendLine("<Assembly: AssemblyDescription(\"\")>");
                    sb.AppendLine("<Assembly: AssemblyProduct(\"" + _apiName + "\")>");
                    // Visual Basic spells the boolean as False.
                    sb.AppendLine("<Assembly: ComVisible(False)>");
                    sb.AppendLine("<Assembly: AssemblyVersion(\"1.0.0.0\")>");
                    sb.AppendLine("<Assembly: AssemblyFileVersion(\"1.0.0.0\")>");
                }

                sw.Write(sb.ToString());
            }
        }
    }
}
