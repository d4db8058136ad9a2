using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes the shared layout view (_Layout.cshtml) that every generated view renders in: the
    /// jQuery UI theme chosen on the UI Settings tab, jQuery and jQuery UI (in the head, so the
    /// views' own scripts, such as the list views' jqGrid, can use them), the site's stylesheet
    /// and script, and the Scripts section the views fill. Creating an instance writes the file.
    /// </summary>
    internal class LayoutFile
    {
        private string _fullFileNamePath;
        private string _webAppName;
        private string _jQueryUITheme;

        /// <summary>
        /// jQueryUITheme is the theme's folder name, the lower-cased item of the theme combo box,
        /// for example "redmond" or "ui-lightness".
        /// </summary>
        internal LayoutFile(string fullFileNamePath, string webAppName, string jQueryUITheme)
        {
            _fullFileNamePath = fullFileNamePath;
            _webAppName = webAppName;
            _jQueryUITheme = jQueryUITheme;

            Generate();
        }

        private void Generate()
        {
            using (StreamWriter sw = new StreamWriter(_fullFileNamePath))
            {
                StringBuilder sb = new StringBuilder();

                // The libraries load from their CDN; when it can't be reached the tag helpers fall
                // back to the copies that bower.json restores into wwwroot/lib (.bowerrc).
                sb.AppendLine("<!DOCTYPE html>");
                sb.AppendLine("<html>");
                sb.AppendLine("<head>");
                sb.AppendLine("    <meta charset=\"utf-8\" />");
                sb.AppendLine("    <meta name=\"viewport\" content=\"width=device-width, initial-scale=1.0\" />");
                sb.AppendLine("    <title>@ViewBag.Title - " + _webAppName + "</title>");
                sb.AppendLine("    <link rel=\"stylesheet\" href=\"https://code.jquery.com/ui/1.11.4/themes/" + _jQueryUITheme + "/jquery-ui.css\" />");
                sb.AppendLine("    <link rel=\"stylesheet\" href=\"~/css/site.css\" />");
                sb.AppendLine("    <script src=\"https://code.jquery.com/jquery-1.12.2.min.js\"");
                sb.AppendLine("            asp-fallback-src=\"~/lib/jquery/dist/jquery.min.js\" asp-fallback-test=\"window.jQuery\"></script>");
                sb.AppendLine("    <script src=\"https://code.jquery.com/ui/1.11.4/jquery-ui.min.js\"");
                sb.AppendLine("            asp-fallback-src=\"~/lib/jquery-ui/jquery-ui.min.js\" asp-fallback-test=\"window.jQuery.ui\"></script>");
                sb.AppendLine("</head>");
                sb.AppendLine("<body>");
                sb.AppendLine("    <div class=\"page\">");
                sb.AppendLine("        <header>");
                sb.AppendLine("            <h1><a href=\"~/\">" + _webAppName + "</a></h1>");
                sb.AppendLine("        </header>");
                sb.AppendLine("        <div id=\"main\">");
                sb.AppendLine("            @RenderBody()");
                sb.AppendLine("        </div>");
                sb.AppendLine("        <footer>");
                sb.AppendLine("            <p>&copy; @DateTime.Now.Year - " + _webAppName + "</p>");
                sb.AppendLine("        </footer>");
                sb.AppendLine("    </div>");
                sb.AppendLine("    <script src=\"~/js/site.js\"></script>");
                sb.AppendLine("    @RenderSection(\"Scripts\", false)");
                sb.AppendLine("</body>");
                sb.AppendLine("</html>");

                sw.Write(sb.ToString());
            }
        }
    }
}
