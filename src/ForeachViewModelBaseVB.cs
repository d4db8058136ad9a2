/*
 * Generates, for one table, a Visual Basic view-model base class. The class carries a list of the
 * table's rows, a two-dimensional array of field names, and sorting and paging state: sort field,
 * sort order, start, end and current page, pages to show and total pages. The constructor stores
 * its inputs and calls Generate, which writes fixed text in which only the table name, its
 * camel-case form and the website name vary. The generated class contains no logic: each property
 * only reads or writes its own private field.
 */
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    class ForeachViewModelBaseVB
    {
        private const Language _language = Language.CSharp;
        private Table _table;
        private string _nameSpace;
        private const string _fileExtension = ".vb";
        private string _directory;
        private string _websiteName;

        /// <summary>
        /// websiteName is trimmed because it becomes the root of both Imports lines, so it must not
        /// be null.
        /// </summary>
        internal ForeachViewModelBaseVB(Table table, string nameSpace, string path, string websiteName)
        {
            _table = table;
            _nameSpace = nameSpace;
            // The view-model base folder constant is appended to the path without adding a
            // separator.
            _directory = path + MyConstants.DirectoryViewModelBase;
            _websiteName = websiteName.Trim();
            Generate();
        }

        private void Generate()
        {
            // The output name puts "Foreach" between the table name and the view-model-base word;
            // for example, table Orders gives Orders, Foreach, that word and .vb. Any existing
            // file is overwritten.
            using (StreamWriter sw = new StreamWriter(_directory + _table.Name + "Foreach" + MyConstants.WordViewModelBase + _fileExtension))
            {
                StringBuilder sb = new StringBuilder();
                // The camel-case form is used only for the two table-specific private fields. The
                // public properties and the list's element type use the table name unchanged.
                string camelName = Functions.ConvertToCamel(_table.Name);

                // Both Imports lines are built from the trimmed website name; for example, website
                // "Shop" gives Shop.Models and Shop.BusinessObject.
                sb.AppendLine("Imports " + _websiteName + ".Models");
                sb.AppendLine("Imports " + _websiteName + ".BusinessObject");
                sb.AppendLine("");
                // The namespace is a fixed constant and does not depend on the supplied namespace
                // or the website name.
                sb.AppendLine("Namespace " + MyConstants.WordViewModelsDotBase);
                sb.AppendLine("     ''' <summary>");
                sb.AppendLine("     ''' Base class for " + _table.Name + "Foreach" + MyConstants.WordViewModel + ".  Do not make changes to this class,");
                sb.AppendLine("     ''' instead, put additional code in the " + _table.Name + "Foreach" + MyConstants.WordViewModel + " class");
                sb.AppendLine("     ''' </summary>");
                sb.AppendLine("     Public Class " + _table.Name + "Foreach" + MyConstants.WordViewModelBase);
                sb.AppendLine("         ' private members");
                // The list's element type is the bare table name. The field-name array is declared
                // as String(,), a two-dimensional array whose sizes the generated class does not
                // fix.
                sb.AppendLine("         Private _" + camelName + "Data As List(Of " + _table.Name + ")");
                sb.AppendLine("         Private _" + camelName + "FieldNames As String(,)");
                sb.AppendLine("         Private _fieldToSort As String");
                sb.AppendLine("         Private _fieldToSortWithOrder As String");
                sb.AppendLine("         Private _fieldSortOrder As String");
                sb.AppendLine("         Private _startPage As Integer");
                sb.AppendLine("         Private _endPage As Integer");
                sb.AppendLine("         Private _currentPage As Integer");
                sb.AppendLine("         Private _numberOfPagesToShow As Integer");
                sb.AppendLine("         Private _totalPages As Integer");
                sb.AppendLine("");
                sb.AppendLine("         ' properties");
                // Each property uses the VB Set form without a parameter list, which provides the
                // implicit Value argument. Property names come from the table name and field names
                // from the camel form, so both must come from the same table.
                sb.AppendLine("         Public Property " + _table.Name + "Data() As List(Of " + _table.Name + ")");
                // The escapes emit real tab characters after the space indent; VB ignores the
                // difference in whitespace.
                sb.AppendLine("         \tGet");
                sb.AppendLine("         \t\tReturn _" + camelName + "Data");
                sb.AppendLine("         \tEnd Get");
                sb.AppendLine("         \tSet");
                sb.AppendLine("         \t\t_" + camelName + "Data = Value");
                sb.AppendLine("         \tEnd Set");
                sb.AppendLine("         End Property");
                sb.AppendLine("");
                sb.AppendLine("         Public Property " + _table.Name + "FieldNames() As String(,)");
                sb.AppendLine("         \tGet");
                sb.AppendLine("         \t\tReturn _" + camelName + "FieldNames");
                sb.AppendLine("         \tEnd Get");
                sb.AppendLine("         \tSet");
                sb.AppendLine("         \t\t_" + camelName + "FieldNames = Value");
                sb.AppendLine("         \tEnd Set");
                sb.AppendLine("         End Property");
                sb.AppendLine("");
                // The three sort properties are separate strings with no link between them in the
                // generated code. Any agreement between FieldToSort, FieldSortOrder and
                // FieldToSortWithOrder must be kept by whoever sets them.
                sb.AppendLine("         Public Property FieldToSort() As String");
                sb.AppendLine("         \tGet");
                sb.AppendLine("         \t\tReturn _fieldToSort");
                sb.AppendLine("         \tEnd Get");
                sb.AppendLine("         \tSet");
                sb.AppendLine("         \t\t_fieldToSort = Value");
                sb.AppendLine("         \tEnd Set");
                sb.AppendLine("         End Property");
                sb.AppendLine("");
                sb.AppendLine("         Public Property FieldToSortWithOrder() As String");
                sb.AppendLine("         \tGet");
                sb.AppendLine("         \t\tReturn _fieldToSortWithOrder");
                sb.AppendLine("         \tEnd Get");
                sb.AppendLine("         \tSet");
                sb.AppendLine("         \t\t_fieldToSortWithOrder = Value");
                sb.AppendLine("         \tEnd Set");
                sb.AppendLine("         End Property");
                sb.AppendLine("");
                sb.AppendLine("         Public Property FieldSortOrder() As String");
                sb.AppendLine("         \tGet");
                sb.AppendLine("         \t\tReturn _fieldSortOrder");
                sb.AppendLine("         \tEnd Get");
                sb.AppendLine("         \tSet");
                sb.AppendLine("         \t\t_fieldSortOrder = Value");
                sb.AppendLine("         \tEnd Set");
                sb.AppendLine("         End Property");
                sb.AppendLine("");
                // The paging fields are VB Integers and start at 0. Nothing in the generated class
                // checks how start, current, end and total pages relate to one another.
                sb.AppendLine("         Public Property StartPage() As Integer");
                sb.AppendLine("         \tGet");
                sb.AppendLine("         \t\tReturn _startPage");
                sb.AppendLine("         \tEnd Get");
                sb.AppendLine("         \tSet");
                sb.AppendLine("         \t\t_startPage = Value");
                sb.AppendLine("         \tEnd Set");
                sb.AppendLine("         End Property");
                sb.AppendLine("");
                sb.AppendLine("         Public Property EndPage() As Integer");
                sb.AppendLine("         \tGet");
                sb.AppendLine("         \t\tReturn _endPage");
                sb.AppendLine("         \tEnd Get");
                sb.AppendLine("         \tSet");
                sb.AppendLine("         \t\t_endPage = Value");
                sb.AppendLine("         \tEnd Set");
                sb.AppendLine("         End Property");
                sb.AppendLine("");
                sb.AppendLine("         Public Property CurrentPage() As Integer");
                sb.AppendLine("         \tGet");
                sb.AppendLine("         \t\tReturn _currentPage");
                sb.AppendLine("         \tEnd Get");
                sb.AppendLine("         \tSet");
                sb.AppendLine("         \t\t_currentPage = Value");
                sb.AppendLine("         \tEnd Set");
                sb.AppendLine("         End Property");
                sb.AppendLine("");
                sb.AppendLine("         Public Property NumberOfPagesToShow() As Integer");
                sb.AppendLine("         \tGet");
                sb.AppendLine("         \t\tReturn _numberOfPagesToShow");
                sb.AppendLine("         \tEnd Get");
                sb.AppendLine("         \tSet");
                sb.AppendLine("         \t\t_numberOfPagesToShow = Value");
                sb.AppendLine("         \tEnd Set");
                sb.AppendLine("         End Property");
                sb.AppendLine("");
                sb.AppendLine("         Public Property TotalPages() As Integer");
                sb.AppendLine("         \tGet");
                sb.AppendLine("         \t\tReturn _totalPages");
                sb.AppendLine("         \tEnd Get");
                sb.AppendLine("         \tSet");
                sb.AppendLine("         \t\t_totalPages = Value");
                sb.AppendLine("         \tEnd Set");
                sb.AppendLine("         End Property");
                // The closing lines end with a trailing space, which VB ignores.
                sb.AppendLine("     End Class ");
                sb.AppendLine("End Namespace ");

                sw.Write(sb.ToString());
            }
        }
    } // ends class
}
