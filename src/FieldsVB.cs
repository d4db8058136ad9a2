using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes the hand-editable Fields class for one table, which only inherits from its
    /// FieldsBase.
    /// </summary>
    class FieldsVB
    {
        private Table _table;
        private const string _fileExtension = ".vb";
        private string _directory;
        private string _websiteName;

        internal FieldsVB(Table table, string path, string websiteName)
        {
            _table = table;
            _directory = path + MyConstants.DirectoryFields;
            _websiteName = websiteName;
            Generate();
        }

        private void Generate()
        {
            string fullPathFileName = _directory + _table.Name + MyConstants.WordFields + _fileExtension;
            // An existing file is never overwritten, so user code in it survives regeneration; a
            // later change to this template only reaches tables that have no file yet.
            if (!File.Exists(fullPathFileName))
            {
                using (StreamWriter sw = new StreamWriter(fullPathFileName))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("Imports System");
                    sb.AppendLine("Imports " + _websiteName + "." + MyConstants.WordFieldsDotBase);
                    sb.AppendLine("");
                    sb.AppendLine("Namespace " + MyConstants.WordModels);
                    sb.AppendLine("     ''' <summary>");
                    sb.AppendLine("     ''' This file will not be overwritten.  You can put");
                    sb.AppendLine("     ''' additional " + _table.Name + " Fields code in this class.");
                    sb.AppendLine("     ''' </summary>");
                    sb.AppendLine("     Public Class " + _table.Name + MyConstants.WordFields);
                    sb.AppendLine("         Inherits " + _table.Name + MyConstants.WordFieldsBase);
                    sb.AppendLine("     End Class");
                    sb.AppendLine("End Namespace");

                    sw.Write(sb.ToString());
                }
            }
        }
    } // ends class
}
