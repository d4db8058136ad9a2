/*
 * Writes the base view model of a table's Foreach list view. It holds the rows to list, the column
 * names and titles, the sort state and the pager numbers. The file is written again on every run,
 * and the generated summary tells users to put their own code in the derived class instead. The
 * constructor writes the file into ViewModels Foreach Base, which must already exist.
 */
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    internal class ForeachViewModelBase
    {
        private Table _table;
        private Tables _selectedTables;
        private const string _fileExtension = ".cs";
        private string _directory;
        private string _apiName;

        internal ForeachViewModelBase(Table table, Tables selectedTables, string apiName, string path)
        {
            _table = table;
            _selectedTables = selectedTables;
            // Default.CreateDirectories makes ViewModels\Foreach\Base when the Foreach view is
            // checked; the API directory comes without a trailing separator.
            _directory = path + MyConstants.DirectoryBackSlash + MyConstants.DirectoryViewModel + "Foreach" + MyConstants.DirectoryBackSlash + MyConstants.WordBase + MyConstants.DirectoryBackSlash;
            // Trimmed so that the namespaces written here match the ones ForeachViewModel writes,
            // since that file imports this namespace to find the base class.
            _apiName = apiName.Trim();
            Generate();
        }

        private void Generate()
        {
            // The name inserts "Foreach" between the table name and the ViewModelBase suffix;
            // ForeachViewModel inherits it by the same pattern.
            using (StreamWriter sw = new StreamWriter(_directory + _table.Name + "Foreach" + MyConstants.WordViewModelBase + _fileExtension))
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("using System;");
                sb.AppendLine("using System.Collections.Generic;");
                // The Models and BusinessObject imports are what the generated code relies on to
                // resolve the element type of the List property below, which is named after the
                // table.
                sb.AppendLine("using " + _apiName + ".Models;");
                sb.AppendLine("using " + _apiName + ".BusinessObject;");
                sb.AppendLine("");
                // This is the namespace ForeachViewModel imports. If it changes, the derived class
                // no longer finds its base.
                sb.AppendLine("namespace " + _apiName + "." + MyConstants.WordViewModelsDotBase);
                sb.AppendLine("{");
                sb.AppendLine("     /// <summary>");
                sb.AppendLine("     /// Base class for " + _table.Name + "Foreach" + MyConstants.WordViewModel + ".  Do not make changes to this class,");
                sb.AppendLine("     /// instead, put additional code in the " + _table.Name + "Foreach" + MyConstants.WordViewModel + " class");
                sb.AppendLine("     /// </summary>");
                sb.AppendLine("     public class " + _table.Name + "Foreach" + MyConstants.WordViewModelBase);
                sb.AppendLine("     {");
                // The property name is the table name followed by "Data". For example, a table
                // named Customer gives CustomerData, which is the list of rows the view shows.
                sb.AppendLine("         public List<" + _table.Name + "> " + _table.Name + "Data { get; set; }");
                // FieldNames is a two-dimensional array of field name and title pairs.
                sb.AppendLine("         public string[,] " + _table.Name + "FieldNames { get; set; }");
                // The three sort strings are plain text, and the view model applies no rules to
                // them. They are filled and read by the generated controller and page.
                sb.AppendLine("         public string FieldToSort { get; set; }");
                sb.AppendLine("         public string FieldToSortWithOrder { get; set; }");
                sb.AppendLine("         public string FieldSortOrder { get; set; }");
                // StartPage and EndPage match the results of the web app's
                // Functions.GetPagerStartPage and GetPagerEndPage. CurrentPage,
                // NumberOfPagesToShow and TotalPages match the arguments of those helpers.
                sb.AppendLine("         public int StartPage { get; set; }");
                sb.AppendLine("         public int EndPage { get; set; }");
                sb.AppendLine("         public int CurrentPage { get; set; }");
                sb.AppendLine("         public int NumberOfPagesToShow { get; set; }");
                sb.AppendLine("         public int TotalPages { get; set; }");
                sb.AppendLine("     }");
                sb.AppendLine("}");

                sw.Write(sb.ToString());
            }
        }
    }
}
