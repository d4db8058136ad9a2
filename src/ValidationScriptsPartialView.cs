using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes the _ValidationScriptsPartial view that the add and update views render in their
    /// Scripts section: jQuery Validation and its unobtrusive adapter, from the CDN with the
    /// bower copies in wwwroot/lib as fallback. Creating an instance writes the file.
    /// </summary>
    internal class ValidationScriptsPartialView
    {
        private string _fullFileNamePath;

        internal ValidationScriptsPartialView(string fullFileNamePath)
        {
            _fullFileNamePath = fullFileNamePath;

            Generate();
        }

        private void Generate()
        {
            using (StreamWriter sw = new StreamWriter(_fullFileNamePath))
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("<script src=\"https://ajax.aspnetcdn.com/ajax/jquery.validate/1.14.0/jquery.validate.min.js\"");
                sb.AppendLine("        asp-fallback-src=\"~/lib/jquery-validation/dist/jquery.validate.min.js\"");
                sb.AppendLine("        asp-fallback-test=\"window.jQuery && window.jQuery.validator\"></script>");
                sb.AppendLine("<script src=\"https://ajax.aspnetcdn.com/ajax/jquery.validation.unobtrusive/3.2.6/jquery.validate.unobtrusive.min.js\"");
                sb.AppendLine("        asp-fallback-src=\"~/lib/jquery-validation-unobtrusive/jquery.validate.unobtrusive.min.js\"");
                sb.AppendLine("        asp-fallback-test=\"window.jQuery && window.jQuery.validator && window.jQuery.validator.unobtrusive\"></script>");

                sw.Write(sb.ToString());
            }
        }
    }
}
