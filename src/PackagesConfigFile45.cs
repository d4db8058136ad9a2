/*
 * Writes a fixed NuGet packages.config listing for a .NET 4.5 web project to a given path, the
 * moment the object is built. The two-argument constructor stores the path and flag and then calls
 * Generate, which builds the whole XML text in memory and writes it in one go. The flag adds or
 * drops the two friendly-URL packages.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace AspxFormsGen5
{
    internal class PackagesConfigFile45
    {
        /// <summary>
        /// Target file path; any existing file there is replaced, not appended to.
        /// </summary>
        private string _fullFileNamePath;
        /// <summary>
        /// When true, Generate adds two extra package entries, giving 23 instead of 21.
        /// </summary>
        private bool _isUserFriendlyUrls;

        /// <summary>
        /// Sets no fields and never calls Generate, so no file is written.
        /// </summary>
        internal PackagesConfigFile45() { }
        /// <summary>
        /// File output happens inside the constructor, so an invalid path or an I/O error surfaces
        /// as an exception from new.
        /// </summary>
        internal PackagesConfigFile45(string fullFileNamePath, bool isUserFriendlyUrls)
        {
            _fullFileNamePath = fullFileNamePath;
            _isUserFriendlyUrls = isUserFriendlyUrls;
            Generate();
        }

        private void Generate()
        {
            // This StreamWriter overload creates the file or truncates an existing one before
            // anything is written; the using block flushes and closes it at the end.
            using (StreamWriter sw = new StreamWriter(_fullFileNamePath))
            {
                // The full document is collected here first so the file gets a single write.
                StringBuilder sqlCode = new StringBuilder();

                sqlCode.AppendLine(@"<?xml version=""1.0"" encoding=""utf-8""?>");
                sqlCode.AppendLine(@"<packages>");
                sqlCode.AppendLine(@"  <package id=""AspNet.ScriptManager.jQuery.UI.Combined"" version=""1.9.2"" targetFramework=""net45"" />");
                sqlCode.AppendLine(@"  <package id=""DataAnnotationsExtensions"" version=""1.1.0.0"" targetFramework=""net45"" />");
                sqlCode.AppendLine(@"  <package id=""DotNetOpenAuth.AspNet"" version=""4.0.3.12153"" targetFramework=""net45"" />");
                sqlCode.AppendLine(@"  <package id=""DotNetOpenAuth.Core"" version=""4.0.3.12153"" targetFramework=""net45"" />");
                sqlCode.AppendLine(@"  <package id=""DotNetOpenAuth.OAuth.Consumer"" version=""4.0.3.12153"" targetFramework=""net45"" />");
                sqlCode.AppendLine(@"  <package id=""DotNetOpenAuth.OAuth.Core"" version=""4.0.3.12153"" targetFramework=""net45"" />");
                sqlCode.AppendLine(@"  <package id=""DotNetOpenAuth.OpenId.Core"" version=""4.0.3.12153"" targetFramework=""net45"" />");
                sqlCode.AppendLine(@"  <package id=""DotNetOpenAuth.OpenId.RelyingParty"" version=""4.0.3.12153"" targetFramework=""net45"" />");
                sqlCode.AppendLine(@"  <package id=""EntityFramework"" version=""5.0.0"" targetFramework=""net45"" />");
                sqlCode.AppendLine(@"  <package id=""jQuery"" version=""1.8.3"" targetFramework=""net45"" />");
                sqlCode.AppendLine(@"  <package id=""jQuery.UI.Combined"" version=""1.9.2"" targetFramework=""net45"" />");

                // The conditional pair sits between the jQuery and membership entries, which keeps
                // the ids in case-insensitive alphabetical order either way.
                if (_isUserFriendlyUrls)
                {
                    sqlCode.AppendLine(@"  <package id=""Microsoft.AspNet.FriendlyUrls"" version=""1.0.0"" targetFramework=""net45"" />");
                    sqlCode.AppendLine(@"  <package id=""Microsoft.AspNet.FriendlyUrls.Core"" version=""1.0.0"" targetFramework=""net45"" />");
                }

                sqlCode.AppendLine(@"  <package id=""Microsoft.AspNet.Membership.OpenAuth"" version=""1.0.0"" targetFramework=""net45"" />");
                sqlCode.AppendLine(@"  <package id=""Microsoft.AspNet.Providers.Core"" version=""1.1"" targetFramework=""net45"" />");
                sqlCode.AppendLine(@"  <package id=""Microsoft.AspNet.Providers.LocalDB"" version=""1.1"" targetFramework=""net45"" />");
                sqlCode.AppendLine(@"  <package id=""Microsoft.AspNet.ScriptManager.MSAjax"" version=""4.5.6"" targetFramework=""net45"" />");
                sqlCode.AppendLine(@"  <package id=""Microsoft.AspNet.ScriptManager.WebForms"" version=""4.5.6"" targetFramework=""net45"" />");
                sqlCode.AppendLine(@"  <package id=""Microsoft.AspNet.Web.Optimization"" version=""1.0.0"" targetFramework=""net45"" />");
                sqlCode.AppendLine(@"  <package id=""Microsoft.AspNet.Web.Optimization.WebForms"" version=""1.0.0"" targetFramework=""net45"" />");
                sqlCode.AppendLine(@"  <package id=""Microsoft.Web.Infrastructure"" version=""1.0.0.0"" targetFramework=""net45"" />");
                sqlCode.AppendLine(@"  <package id=""Modernizr"" version=""2.5.3"" targetFramework=""net45"" />");
                sqlCode.AppendLine(@"  <package id=""WebGrease"" version=""1.1.0"" targetFramework=""net45"" />");
                sqlCode.AppendLine(@"</packages>");

                // Writes everything at once; the file is closed when the using block ends.
                sw.Write(sqlCode.ToString());
            }
        }
    }
}
