/*
 * Exposes the embedded QuestionMark image. It loads the image through a resource manager that is
 * created on first use and kept for every later call.
 */
using System.Drawing;
using System.Resources;

namespace AspxFormsGen5.Properties
{
    /// <summary>
    /// The images of Properties/Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager _resourceManager;

        private static ResourceManager ResourceManager
        {
            get
            {
                // The manager is created on the first request and reused afterwards. The base name
                // must match the embedded resource's full name, or GetObject fails.
                if (_resourceManager == null)
                {
                    _resourceManager = new ResourceManager("AspxFormsGen5.Properties.Resources", typeof(Resources).Assembly);
                }

                return _resourceManager;
            }
        }

        internal static Image QuestionMark
        {
            get { return (Image)ResourceManager.GetObject("QuestionMark"); }
        }
    }
}
