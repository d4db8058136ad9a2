/*
 * Writes a Visual Basic source file with a collection class for one table: the table name plus
 * MyConstants.WordList, inheriting List(Of table) and holding only an empty constructor. The full
 * constructor stores its arguments and calls Generate immediately, while the parameterless one
 * leaves every field unset and writes nothing. Unlike the business object and API controller
 * generators, Generate does not check for an existing file, so the file is rewritten on every run.
 * The namespace depends on the application type: MVC5 and WinForms get a bare BusinessObject
 * namespace, and every other type gets one qualified by _nameSpace plus a matching Imports.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace AspxFormsGen5
{
    class BusinessObjectCollectionVB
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
        /// Leaves all fields at their defaults and does not call Generate.
        /// </summary>
        internal BusinessObjectCollectionVB()
        {

        }
        /// <summary>
        /// appType defaults to ASPNET45, which takes the _nameSpace-qualified branch in Generate.
        /// </summary>
        internal BusinessObjectCollectionVB(Table table, string nameSpace, string path, ApplicationType appType=ApplicationType.ASPNET45, string websiteName="")
        {
            this._table = table;
            this._nameSpace = nameSpace;
            this._directory = path + MyConstants.DirectoryBusinessObjectCollection;
            this._appType = appType;
            this._websiteName = websiteName.Trim();

            Generate();
        }
       
        #endregion // End Of Constructor(s) for this class

        #region Private methods for this class

        private void Generate()
        {
            // StreamWriter(string) truncates an existing file, so any edits to a generated list
            // file are lost.
            using (StreamWriter sw = new StreamWriter(_directory +
                    _table.Name + MyConstants.WordList + _fileExtension))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("Imports System");
                sb.AppendLine("Imports System.Collections.Generic");
                // For MVC5 and WinForms the class goes into a bare BusinessObject namespace with
                // no extra Imports; every other type goes into _nameSpace.BusinessObject.
                if (_appType == ApplicationType.ASPNETMVC5 || _appType == ApplicationType.WINFORMS)
                {
                    sb.AppendLine("");
                    sb.AppendLine("Namespace BusinessObject");
                }
                else
                {
                    // For example, with nameSpace "Shop" this writes "Imports Shop.BusinessObject"
                    // and then "Namespace Shop.BusinessObject".
                    sb.AppendLine("Imports " + _nameSpace + ".BusinessObject");
                    sb.AppendLine("");
                    sb.AppendLine("Namespace " + _nameSpace + ".BusinessObject");
                }
                sb.AppendLine("     ''' <summary>");
                sb.AppendLine("     ''' This class inherits from the Generic List of " + _table.Name + ".");
                sb.AppendLine("     ''' It's used so that you can iterate through the list or collection of the");
                sb.AppendLine("     ''' " + _table.Name + " class.  You don't need to add any code to this helper class.");
                sb.AppendLine("     ''' </summary>");
                sb.AppendLine("     Public Class " + _table.Name + MyConstants.WordList);
                sb.AppendLine("         Inherits List(Of " + _table.Name + ")");

                // write the constructor
                WriteConstructor(sb);

                sb.AppendLine("     End Class");
                sb.AppendLine("End Namespace");
                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Appends a parameterless Public Sub New with an empty body, indented for the class body,
        /// so it must be called after the Inherits line and before End Class.
        /// </summary>
        private void WriteConstructor(StringBuilder sb)
        {
            sb.AppendLine("         ' constructor");
            sb.AppendLine("         Public Sub New()");
            sb.AppendLine("         End Sub");
        }

        #endregion // End Of Private methods for this class
    }
}
