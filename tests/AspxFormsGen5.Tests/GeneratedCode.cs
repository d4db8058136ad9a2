using System.IO;
using System.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Xunit;

namespace AspxFormsGen5.Tests
{
    /// <summary>
    /// Checks on the files a generation run wrote.
    /// </summary>
    internal static class GeneratedCode
    {
        /// <summary>
        /// Every .cs file under the folder parses without a syntax error.
        /// </summary>
        internal static void AssertAllCSharpParses(string folder)
        {
            foreach (string file in Directory.GetFiles(folder, "*.cs", SearchOption.AllDirectories))
            {
                var errors = CSharpSyntaxTree.ParseText(File.ReadAllText(file)).GetDiagnostics()
                    .Where(d => d.Severity == DiagnosticSeverity.Error).Select(d => d.ToString()).ToList();
                Assert.True(errors.Count == 0, file + ": " + string.Join("; ", errors));
            }
        }

        internal static string Read(string root, string relativePath)
        {
            string path = Path.Combine(root, relativePath.Replace('\\', '/'));
            Assert.True(File.Exists(path), "missing " + relativePath);
            return File.ReadAllText(path);
        }
    }
}
