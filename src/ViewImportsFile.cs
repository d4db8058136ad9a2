using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes the _ViewImports view: the web app's namespace for every view and, when asked, the
    /// MVC tag helpers that the layout's asp-fallback-src attributes need. Creating an instance
    /// writes the file.
    /// </summary>
    internal class ViewImportsFile
    {
        private string _fullFileNamePath;
        private string _webAppName;
        /// <summary>
        /// Stored for completeness. The views reach the Web API by its address, not by its
        /// namespace, so Generate never reads it.
        /// </summary>
        private string _webApiName;
        private bool _isAddTagHelpers;
        private Language _language;

        internal ViewImportsFile(string fullFileNamePath, string webAppName, string webApiName, bool isAddTagHelpers, Language language)
        {
            _fullFileNamePath = fullFileNamePath;
            _webAppName = webAppName;
            _webApiName = webApiName;
            _isAddTagHelpers = isAddTagHelpers;
            _language = language;

            Generate();
        }

        private void Generate()
        {
            using (StreamWriter sw = new StreamWriter(_fullFileNamePath))
            {
                StringBuilder sb = new StringBuilder();

                if (_language == Language.CSharp)
                    sb.AppendLine("@using " + _webAppName);
                else
                    sb.AppendLine("@Imports " + _webAppName);

                if (_isAddTagHelpers)
                    sb.AppendLine("@addTagHelper *, Microsoft.AspNetCore.Mvc.TagHelpers");

                sw.Write(sb.ToString());
            }
        }
    }
}
