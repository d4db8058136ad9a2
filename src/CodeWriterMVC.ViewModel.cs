/*
 * Creates a C# ViewModel class for a table that derives from the table's generated base class. The
 * file is written only when it does not already exist, so code added to it by hand survives later
 * runs. The constructor builds the target directory and calls Generate. The class body is left
 * empty for that hand-written code.
 */
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    class ViewModel
    {
        //--------------------------------------------------------------------
        #region private data members
        //--------------------------------------------------------------------
        private Table _table = null;
        private const string _fileExtension = ".cs";

        private string _webAppRootDirectory;
        private string _webAppName;
        #endregion
        //--------------------------------------------------------------------
        #region constructors
        //--------------------------------------------------------------------
        internal ViewModel(Table table, string webAppName, string webAppRootDirectory)
        {
            _table = table;

            // The caller passes the API directory without a trailing separator, so one is added
            // before the directory constant.
            _webAppRootDirectory = webAppRootDirectory + MyConstants.DirectoryBackSlash + MyConstants.DirectoryViewModel;
            _webAppName = webAppName;

            Generate();
        }

        #endregion
        //--------------------------------------------------------------------
        #region private methods
        //--------------------------------------------------------------------
        private void Generate()
        {
            string fileName;

            // The name is the table name plus MyConstants.WordViewModel plus ".cs", matching the
            // class name written below.
            fileName = _webAppRootDirectory + _table.Name + MyConstants.WordViewModel + _fileExtension;
            // don't want to overwrite as it may have additional code added.
            if (!File.Exists(fileName))
            {
                // The stream is only opened after the existence check, because opening it would
                // create or truncate the file.
                using (StreamWriter file = new StreamWriter(fileName))
                {
                    StringBuilder sb = new StringBuilder();

                    sb.AppendLine("using System;");
                    // The base class named in the declaration below is expected to live in this
                    // namespace.
                    sb.AppendLine("using " + _webAppName + "." + MyConstants.WordViewModelsDotBase + ";");
                    sb.AppendLine("");
                    // The views declare their model in apiName plus WordViewModels. They only find
                    // this class when the name passed here as webAppName leads to that same
                    // namespace.
                    sb.AppendLine("namespace " + _webAppName + "." + MyConstants.WordViewModels);

                    sb.AppendLine("{ ");
                    sb.AppendLine("     /// <summary>");
                    sb.AppendLine("     /// This file will not be overwritten.  You can put");
                    sb.AppendLine("     /// additional " + _table.Name + "ViewModel code in this class.");
                    sb.AppendLine("     /// </summary>");
                    // For a table "Order" the class is Order plus WordViewModel, deriving from
                    // Order plus WordViewModelBase.
                    sb.AppendLine("     public class " + _table.Name + MyConstants.WordViewModel + " : " + _table.Name + MyConstants.WordViewModelBase);
                    sb.AppendLine("     { ");
                    sb.AppendLine("     } ");
                    sb.AppendLine("} ");
                    file.Write(sb.ToString());
                }
            }
        }
        #endregion
    }
}
