/*
 * Writes a Visual Basic source file declaring a business object class named after the table, which
 * inherits from the table name plus "Base" and contains only an empty constructor. The constructor
 * stores its arguments and immediately calls Generate. Generate writes nothing if the file already
 * exists, so hand-added code is kept. The application type decides the naming: MVC5 and WinForms
 * import the base namespace under the trimmed website name and use a bare BusinessObject
 * namespace, while every other type uses _nameSpace for both the import and the namespace.
 */
using System;
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    class BusinessObjectVB
    {
        #region Private fields for this class

        private Table _table;
        private const string _fileExtension = ".vb";
        private string _nameSpace;
        private string _directory;
        private ApplicationType _appType;
        private string _websiteName;

        #endregion // End Of Private fields for this class

        #region Constructor(s) for this class

        /// <summary>
        /// Leaves every field unset and writes no file.
        /// </summary>
        internal BusinessObjectVB()
        {

        }
        internal BusinessObjectVB(Table table, string nameSpace, string path, ApplicationType appType = ApplicationType.ASPNET45, string websiteName="")
        {
            this._table = table;
            this._nameSpace = nameSpace;
            this._directory = path + MyConstants.DirectoryBusinessObject;
            this._appType = appType;
            // Trimmed because, for MVC5 and WinForms, the value becomes the first part of the
            // Imports line.
            this._websiteName = websiteName.Trim();

            Generate();
        }

        #endregion // End Of Constructor(s) for this class

        #region Private methods for this class

        private void Generate()
        {
            // For example, a table named Order with the business object directory gives that
            // directory followed by "Order.vb".
            string targetFile = this._directory + this._table.Name + _fileExtension;

            // Don't overwrite the business object if it already exists.
            // You may add additional code to it.
            // Business object dierectory should be empty if your initial code generation.
            if (!File.Exists(targetFile))
            {
                using (StreamWriter sw = new StreamWriter(targetFile))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("Imports System");
                    // For example, website "Shop" writes "Imports Shop.BusinessObject.Base" and
                    // "Namespace BusinessObject", while nameSpace "Shop" for any other type writes
                    // "Imports Shop.BusinessObject.Base" and "Namespace Shop.BusinessObject".
                    if (this._appType == ApplicationType.ASPNETMVC5 || this._appType == ApplicationType.WINFORMS)
                    {
                        sb.AppendLine("Imports " + this._websiteName + ".BusinessObject.Base");
                        sb.AppendLine("");
                        sb.AppendLine("Namespace BusinessObject");
                    }
                    else
                    {
                        sb.AppendLine("Imports " + this._nameSpace + ".BusinessObject.Base");
                        sb.AppendLine("");
                        sb.AppendLine("Namespace " + this._nameSpace + ".BusinessObject");
                    }
                    sb.AppendLine("");
                    sb.AppendLine("     ''' <summary>");
                    sb.AppendLine("     ''' This file will not be overwritten.  You can put");
                    sb.AppendLine("     ''' additional " + this._table.Name + " Business Layer code in this class.");
                    sb.AppendLine("     ''' </summary>");
                    sb.AppendLine("     Public Class " + this._table.Name);
                    // The base class, for example OrderBase for Order, is found through the
                    // BusinessObject.Base namespace imported above.
                    sb.AppendLine("         Inherits " + this._table.Name + "Base");
                    // write the constructor
                    WriteConstructor(sb);
                    sb.AppendLine("     End Class");
                    sb.AppendLine("End Namespace");
                    sw.Write(sb.ToString());
                }
            }
        }
        /// <summary>
        /// Appends a blank line and then an empty parameterless Sub New, placed between the
        /// Inherits line and End Class.
        /// </summary>
        private void WriteConstructor(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         ' constructor");
            sb.AppendLine("         Public Sub New()");
            sb.AppendLine("         End Sub");
        }
        #endregion // End Of Private methods for this class

    }
}
