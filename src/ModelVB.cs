/*
 * Generates, once per table, an editable Visual Basic model class that inherits the generated
 * model base class and has no members of its own. Generate writes the file only if it does not
 * already exist, so code added to it survives later runs while the base class is regenerated. For
 * ASPNET45, the Imports and Namespace lines put the supplied namespace in front; other types
 * import through the website name and use a bare namespace.
 */
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    class ModelVB
    {
        private Table _table;
        private const string _fileExtension = ".vb";
        private string _directory;
        private string _websiteName;
        private string _nameSpace;

        private ApplicationType _appType;

        internal ModelVB(Table table, string path, string websiteName, string nameSpace, ApplicationType appType = ApplicationType.ASPNETMVC5)
        {
            _table = table;
            _directory = path + MyConstants.DirectoryModel;
            _websiteName = websiteName.Trim();
            _nameSpace = nameSpace;
            _appType = appType;
            Generate();
        }

        private void Generate()
        {
            string fullPathFileName = _directory + _table.Name + MyConstants.WordModel + _fileExtension;
            // This existence check is what keeps hand-written code. If the file exists, nothing is
            // written and no error is raised.
            if (!File.Exists(fullPathFileName))
            {
                using (StreamWriter sw = new StreamWriter(fullPathFileName))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("Imports System");
                    // The import must reach the namespace that ModelBaseVB writes for the same
                    // application type, so that the Inherits line below can find the base class.
                    if (_appType == ApplicationType.ASPNET45)
                    {
                        sb.AppendLine("Imports " + _nameSpace + "." + MyConstants.WordModelsDotBase);
                    }
                    else
                    {
                        sb.AppendLine("Imports " + _websiteName + "." + MyConstants.WordModelsDotBase);
                    }
                    sb.AppendLine("");
                   
                    if (_appType == ApplicationType.ASPNET45)
                    {
                       sb.AppendLine("Namespace " + _nameSpace + "." + MyConstants.WordModels);
                    }
                    else
                    {
                        sb.AppendLine("Namespace " + MyConstants.WordModels); // no name space for mvc files.
                    }

                    sb.AppendLine("");
                    sb.AppendLine("     ''' <summary>");
                    sb.AppendLine("     ''' This file will not be overwritten.  You can put");
                    sb.AppendLine("     ''' additional " + _table.Name + " Model code in this class.");
                    sb.AppendLine("     ''' </summary>");
                    sb.AppendLine("     Public Class " + _table.Name + MyConstants.WordModel);
                    // Inherits names the base class that ModelBaseVB generates for the same table,
                    // using the same table name and model-base word.
                    sb.AppendLine("         Inherits " + _table.Name + MyConstants.WordModelBase);
                    sb.AppendLine("     End Class");
                    sb.AppendLine("End Namespace");

                    sw.Write(sb.ToString());
                }
            }
        }
    } // ends class
}
