/*
 * Writes a fixed bundle configuration with two entries. The only input is the target path, and any
 * file already at that path is replaced.
 */
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes bundleconfig.json, which tells the bundler to minify the site's own stylesheet and
    /// script (wwwroot/css/site.css, wwwroot/js/site.js) into site.min.css and site.min.js.
    /// Creating an instance writes the file.
    /// </summary>
    internal class BundleConfig
    {
        private string _fullFileNamePath;

        internal BundleConfig(string fullFileNamePath)
        {
            _fullFileNamePath = fullFileNamePath;

            Generate();
        }

        /// <summary>
        /// The content never varies, so each call writes the same text.
        /// </summary>
        private void Generate()
        {
            using (StreamWriter sw = new StreamWriter(_fullFileNamePath))
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("[");
                sb.AppendLine("  {");
                sb.AppendLine("    \"outputFileName\": \"wwwroot/css/site.min.css\",");
                sb.AppendLine("    \"inputFiles\": [");
                sb.AppendLine("      \"wwwroot/css/site.css\"");
                sb.AppendLine("    ]");
                sb.AppendLine("  },");
                sb.AppendLine("  {");
                sb.AppendLine("    \"outputFileName\": \"wwwroot/js/site.min.js\",");
                sb.AppendLine("    \"inputFiles\": [");
                sb.AppendLine("      \"wwwroot/js/site.js\"");
                sb.AppendLine("    ],");
                // Minify and source-map settings appear only on the script entry; the stylesheet
                // entry leaves them to the bundler's defaults.
                sb.AppendLine("    \"minify\": {");
                sb.AppendLine("      \"enabled\": true,");
                // renameLocals lets the minifier shorten local variable names in site.js.
                sb.AppendLine("      \"renameLocals\": true");
                sb.AppendLine("    },");
                sb.AppendLine("    \"sourceMap\": false");
                sb.AppendLine("  }");
                sb.AppendLine("]");

                sw.Write(sb.ToString());
            }
        }
    }
}
