/*
 * For a parent table with exactly one key column, generates one master-detail page per selected
 * child table that references it, plus a C# or VB code-behind for each page. Each page is a jQuery
 * accordion of parent rows that expands into a grid of that parent's child rows. The constructor
 * stores the settings and immediately runs Generate, which scans the foreign-key rows and sets
 * _referencingTable and _referencingColumnName for each match. Generate then calls GenerateWebForm
 * before the code generator. GenerateWebForm sets _fileName and _fileNameOnly, which both code
 * generators read, so that call order is required.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.Windows.Forms;

namespace AspxFormsGen5
{
    class GridViewAccordion
    {
        Table _table;
        Tables _selectedTables;
        DataTable _referencedTables;
        StringBuilder _delimitedForeignKeyTableNames = new StringBuilder();
        string _fileExtension;
        string _nameSpace;
        string _directory;
        Language _language;
        string _languageAbbreviation;
        GridViewStyle _gridViewStyle;
        string _gridViewSkinId;
        /// <summary>
        /// The child table currently being generated. Generate clears it for every row and sets it
        /// only when the child is found among the selected tables.
        /// </summary>
        Table _referencingTable;
        /// <summary>
        /// The child's foreign-key column name in Pascal case, used as the suffix of the generated
        /// Select...By call.
        /// </summary>
        string _referencingColumnName;
        bool _isOrganizeGeneratedWebForms;
        /// <summary>
        /// Full path of the .aspx file. _fileNameOnly is the same name without directory or
        /// extension and also serves as the generated class name. GenerateWebForm sets both.
        /// </summary>
        string _fileName;
        string _fileNameOnly;
        OrganizeWebForm _organizeWebForm;
        /// <summary>
        /// Prefix for the script path in non-ASPNET45 pages. It stays "../" for organized output,
        /// is emptied by GenerateWebForm otherwise, and is never set back.
        /// </summary>
        string _dotDotSlash = "../";
        ApplicationType _appType;
        string _masterPageName;
        string _headContentPlaceHolderName;
        string _mainContentPlaceHolderName;

        /// <summary>
        /// Creates an instance with no settings and writes nothing; only the other constructor
        /// generates files.
        /// </summary>
        internal GridViewAccordion()
        {

        }

        internal GridViewAccordion(GridViewStyle gridViewStyle, Table table, Tables selectedTables, DataTable referencedTables, string fileExtension, string nameSpace, Language language, string languageAbbreviation, string path, OrganizeWebForm organizeWebForm, bool isOrganizeGeneratedWebForms, ApplicationType appType)
        {
            _gridViewStyle = gridViewStyle;
            // The skin ID is "GridView" followed by the style's enum name. The ASPNET45 markup
            // appends "NoPagingNoSorting" to it.
            _gridViewSkinId = "GridView" + _gridViewStyle.ToString();
            _table = table;
            _selectedTables = selectedTables;
            _referencedTables = referencedTables;
            _fileExtension = fileExtension;
            _nameSpace = nameSpace;
            // _directory always ends with a backslash, so file names are appended to it directly.
            _directory = path + "\\";
            _language = language;
            _languageAbbreviation = languageAbbreviation;
            _referencingTable = null;
            _isOrganizeGeneratedWebForms = isOrganizeGeneratedWebForms;
            _organizeWebForm = organizeWebForm;
            _appType = appType;
            _masterPageName = "MasterPage";
            _headContentPlaceHolderName = "head";
            _mainContentPlaceHolderName = "ContentPlaceHolder1";
            // ASPNET45 projects use Site.master with the HeadContent and MainContent placeholders.
            // Every other application type keeps MasterPage.master with head and
            // ContentPlaceHolder1.
            if (_appType == ApplicationType.ASPNET45)
            {
                _masterPageName = "Site";
                _headContentPlaceHolderName = "HeadContent";
                _mainContentPlaceHolderName = "MainContent";
            }

            // Generation runs inside the constructor, so creating the object writes files to disk.
            Generate();
        }

        void Generate()
        {
            // Only single-key parents are handled, because the hidden field, the GetGridData
            // parameter and the child lookup are all built from the first key column. Any other
            // table produces nothing.
            if (_table.PrimaryKeyCount == 1)
            {
                StringBuilder tableNames = new StringBuilder();

                if (_referencedTables != null && _referencedTables.Rows.Count > 0)
                {
                    // Each row describes one foreign key. Columns 4 and 5 are compared with the
                    // parent's original owner and name, while columns 1 to 3 supply the child's
                    // owner, table and column.
                    foreach (DataRow row in _referencedTables.Rows)
                    {
                        // Cleared for every row so that a non-matching row or a failed lookup does
                        // not leave a child from an earlier row in place.
                        _referencingTable = null;

                        if (_table.OwnerOriginal == row[4].ToString() && _table.NameOriginal == row[5].ToString())
                        {
                            
                            // Child names are converted to Pascal case before the lookup and file
                            // naming, whereas the parent comparison above uses the unconverted
                            // originals.
                            string referencingTableOwner = row[1].ToString().ConvertToPascal();
                            string referencingTableName = row[2].ToString().ConvertToPascal();
                            string referencingTableColumnName = row[3].ToString().ConvertToPascal();
                            string table = row[6].ToString().ConvertToPascal();

                            // Tracks children already written as "Name," entries, so a child with
                            // two foreign keys to this table gets a page only for the first one.
                            // Entries are matched whole, bounded by commas.
                            if (!("," + tableNames.ToString()).Contains("," + referencingTableName + ","))
                            {
                                // A referencing table that is not among the selected tables yields
                                // null and gets no page.
                                _referencingTable = Functions.GetTableFromSelectedTables(referencingTableOwner, referencingTableName, _selectedTables);

                                if (_referencingTable != null)
                                {
                                    _referencingColumnName = referencingTableColumnName;
                                    
                                    GenerateWebForm();

                                    if (_language == Language.CSharp)
                                    {
                                        GenerateCodeCS();
                                    }
                                    else
                                    {
                                        GenerateCodeVB();
                                    }

                                    tableNames.Append(referencingTableName + ",");
                                }
                            }
                        }
                    }
                }
            }
        }

        void GenerateWebForm()
        {
            // Organized output names the page <Child>By<Parent> followed by WordWeb; otherwise the
            // grouping prefix goes in front and WordWeb is left out. Example: child OrderLine and
            // parent Order give OrderLineByOrder + WordWeb + WordDotAspx, or prefix +
            // OrderLineByOrder + WordDotAspx.
            if (_isOrganizeGeneratedWebForms)
            {
                _fileName = _directory + _referencingTable.Name + "By" + _table.Name + MyConstants.WordWeb + MyConstants.WordDotAspx;
                _fileNameOnly = _referencingTable.Name + "By" + _table.Name + MyConstants.WordWeb;
            }
            else
            {
                string prefix = _organizeWebForm.PrefixForCheckedWebFormGridViewGrouping;

                _fileName = _directory + prefix + _referencingTable.Name + "By" + _table.Name + MyConstants.WordDotAspx;
                _fileNameOnly = prefix + _referencingTable.Name + "By" + _table.Name;
                // Prefixed pages drop the "../" from the script path. The field keeps this value
                // for later children, all of which take this same branch.
                _dotDotSlash = string.Empty;
            }

            // Constructing a StreamWriter from a path creates the file, or overwrites it if it
            // already exists.
            using (StreamWriter sw = new StreamWriter(_fileName))
            {
                StringBuilder sb = new StringBuilder();
                // CodeFile is the page name plus the code extension, and Inherits is
                // namespace.className. Both match the file and class written by GenerateCodeCS or
                // GenerateCodeVB.
                sb.AppendLine("<%@ Page Title=\"" + _referencingTable.Name + " By " + _table.Name + "\" Language=\"" + _languageAbbreviation + "\" MasterPageFile=\"~/" + _masterPageName + ".master\" AutoEventWireup=\"true\" CodeFile=\"" + _fileNameOnly + MyConstants.WordDotAspx + _fileExtension + "\" Inherits=\"" + _nameSpace + "." + _fileNameOnly + "\" %>");
                sb.AppendLine("");
                sb.AppendLine("<asp:Content ID=\"Content1\" ContentPlaceHolderID=\"" + _headContentPlaceHolderName + "\" Runat=\"Server\">");
                // ASPNET45 renders the accordion script through Scripts.Render with an
                // app-relative path. Other types emit a plain script tag whose path starts with
                // _dotDotSlash.
                if (_appType == ApplicationType.ASPNET45)
                {
                    sb.AppendLine("    <%: Scripts.Render(\"~/Scripts/gridview-accordion-script.js\") %>");
                }
                else
                {
                    sb.AppendLine("    <script src=\"" + _dotDotSlash + "Scripts/gridview-accordion-script.js\" type=\"text/javascript\"></script>");
                }
                sb.AppendLine("    <script type=\"text/javascript\">");
                sb.AppendLine("        $(function () {");
                // The selector must match the divItems id written by
                // AppendMasterDetailGridViewContent; otherwise the accordion binds to nothing.
                sb.AppendLine("            $(\"#divItems\").accordion();");
                sb.AppendLine("        });");
                sb.AppendLine("    </script>");
                sb.AppendLine("</asp:Content>");
                sb.AppendLine("");
                sb.AppendLine("<asp:Content ID=\"Content2\" ContentPlaceHolderID=\"" + _mainContentPlaceHolderName + "\" Runat=\"Server\">");
                AppendMasterDetailGridViewContent(sb);
                sb.AppendLine("</asp:Content>");

                sw.Write(sb.ToString());
            }
        }

        void GenerateCodeCS()
        {
            string fileName = _fileName + _fileExtension;
            string className = _fileNameOnly;

            using (StreamWriter sw = new StreamWriter(fileName))
            {
                StringBuilder sb = new StringBuilder();

                // For a non-string key, the GetGridData parameter is nullable, is tested with
                // HasValue and is cast back from .Value. Example: key OrderId of type Int32 gives
                // Int32? HfOrderId, if (HfOrderId.HasValue) and (Int32)HfOrderId.Value. For a
                // string key, the parameter is a plain string checked with String.IsNullOrEmpty
                // and passed unchanged.
                string forQuestionMarkForInt32 = "?";
                string getDataForParameter = "(" + _table.FirstPrimaryKeySystemType + ")Hf" + _table.FirstPrimaryKeyName + ".Value";
                string ifHiddenFieldHasValue = "if (Hf" + _table.FirstPrimaryKeyName + ".HasValue)";
                if (_table.FirstPrimaryKeySystemType.ToLower() == "string")
                {
                    forQuestionMarkForInt32 = string.Empty;
                    getDataForParameter = "Hf" + _table.FirstPrimaryKeyName;
                    ifHiddenFieldHasValue = "if (!String.IsNullOrEmpty(Hf" + _table.FirstPrimaryKeyName + "))";
                }

                sb.AppendLine("using System;");
                sb.AppendLine("using System.Web.ModelBinding;");
                sb.AppendLine("using " + _nameSpace + ".BusinessObject;");
                sb.AppendLine("");
                sb.AppendLine("namespace " + _nameSpace);
                sb.AppendLine("{");
                sb.AppendLine("    public partial class " + className + " : System.Web.UI.Page");
                sb.AppendLine("    {");

                sb.AppendLine("        protected void GridView1_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)");
                sb.AppendLine("        {");
                sb.AppendLine("            Functions.GridViewRowDataBound(sender, e, 1);");
                sb.AppendLine("        }");
                sb.AppendLine("");

                // Supplies every parent row to the Repeater through its SelectMethod.
                sb.AppendLine("        public List<" + _table.Name + "> GetRepeaterData()");
                sb.AppendLine("        {");
                sb.AppendLine("            return " + _table.NameFullyQualifiedBusinessObject + ".SelectAll();");
                sb.AppendLine("        }");
                sb.AppendLine("");

                // The [Control] parameter name equals the HiddenField ID inside each Repeater
                // item, which is how model binding supplies the current parent's key. When that
                // key has no value, the grid receives null.
                sb.AppendLine("        public List<" + _referencingTable.Name + "> GetGridData([Control]" + _table.FirstPrimaryKeySystemType + forQuestionMarkForInt32 + " Hf" + _table.FirstPrimaryKeyName + ")");
                sb.AppendLine("        {");
                sb.AppendLine("            " + ifHiddenFieldHasValue);
                sb.AppendLine("                return " + _referencingTable.NameFullyQualifiedBusinessObject + ".Select" + _referencingTable.Name + MyConstants.WordList + "By" + _referencingColumnName + "(" + getDataForParameter + ");");
                sb.AppendLine("            else");
                sb.AppendLine("                return null;");
                sb.AppendLine("        }");

                sb.AppendLine("    }");
                sb.AppendLine("}");

                sw.Write(sb.ToString());
            }
        }

        void GenerateCodeVB()
        {
            string fileName = _fileName + _fileExtension;
            string className = _fileNameOnly;

            using (StreamWriter sw = new StreamWriter(fileName))
            {
                StringBuilder sb = new StringBuilder();

                string forQuestionMarkForInt32 = "?";
                // VB converts a non-string key with Convert.To followed by the native type name
                // rather than a cast. The string case works as in the C# generator.
                string getDataForParameter = "Convert.To" + _table.FirstPrimaryKeySystemTypeNative + "(Hf" + _table.FirstPrimaryKeyName + ".Value)";
                string ifHiddenFieldHasValue = "If Hf" + _table.FirstPrimaryKeyName + ".HasValue Then";
                if (_table.FirstPrimaryKeySystemType.ToLower() == "string")
                {
                    forQuestionMarkForInt32 = string.Empty;
                    getDataForParameter = "Hf" + _table.FirstPrimaryKeyName;
                    ifHiddenFieldHasValue = "If Not [String].IsNullOrEmpty(Hf" + _table.FirstPrimaryKeyName + ") Then";
                }

                sb.AppendLine("Imports System");
                sb.AppendLine("Imports System.Web.ModelBinding");
                sb.AppendLine("Imports " + _nameSpace + ".BusinessObject");
                sb.AppendLine("");
                sb.AppendLine("Namespace " + _nameSpace);
                sb.AppendLine("    Partial Public Class " + className);
                sb.AppendLine("        Inherits System.Web.UI.Page");
                sb.AppendLine("");
                sb.AppendLine("        Protected Sub GridView1_RowDataBound(sender As Object, e As System.Web.UI.WebControls.GridViewRowEventArgs)");
                sb.AppendLine("            Functions.GridViewRowDataBound(sender, e, 1)");
                sb.AppendLine("        End Sub");
                sb.AppendLine("");

                // Select methods are public so model binding can find them.
                sb.AppendLine("        Public Function GetRepeaterData() As List(Of " + _table.Name + ")");
                sb.AppendLine("            Return " + _table.NameFullyQualifiedBusinessObject + ".SelectAll()");
                sb.AppendLine("        End Function");
                sb.AppendLine("");

                // The return type is the child name followed by WordList, and the called select
                // method has the same name as in the C# code-behind.
                sb.AppendLine("        Public Function GetGridData(<Control> Hf" + _table.FirstPrimaryKeyName + " As " + _table.FirstPrimaryKeySystemType + forQuestionMarkForInt32 + ") As " + _referencingTable.Name + MyConstants.WordList);
                sb.AppendLine("            " + ifHiddenFieldHasValue);
                sb.AppendLine("                Return " + _referencingTable.NameFullyQualifiedBusinessObject + ".Select" + _referencingTable.Name + MyConstants.WordList + "By" + _referencingColumnName + "(" + getDataForParameter + ")");
                sb.AppendLine("            Else");
                sb.AppendLine("                Return Nothing");
                sb.AppendLine("            End If");
                sb.AppendLine("        End Function");

                sb.AppendLine("    End Class");
                sb.AppendLine("End Namespace");

                sw.Write(sb.ToString());
            }
        }

        void AppendMasterDetailGridViewContent(StringBuilder sb)
        {
            // The column returned here labels each accordion header with its spaced name and its
            // value.
            Column nonPkColumn = Functions.GetNextNonPrimaryKeyColumnForDesc(_table);
            string cellPadding = "4";
            // ASPNET45 uses model binding: a strongly typed Repeater with a SelectMethod, a hidden
            // field carrying the parent key, and a nested grid that calls GetGridData. Other
            // application types bind the Repeater to an ObjectDataSource and feed each nested grid
            // from the parent item's child-list property through Eval.
            if (_appType == ApplicationType.ASPNET45)
            {
                cellPadding = "8";

                sb.AppendLine("    <div id=\"divItems\">");
                sb.AppendLine("        <asp:Repeater ID=\"Repeater1\" ItemType=\"" + _nameSpace + "." + MyConstants.WordBusinessObject + "." + _table.Name + "\" SelectMethod=\"GetRepeaterData\" runat=\"server\">");
                sb.AppendLine("            <ItemTemplate>");
                // The header count reads Count from the Value of the parent's child-list property,
                // which is named after the child table followed by WordList.
                sb.AppendLine("                <h3><a href=\"#\">" + nonPkColumn.NameWithSpaces + ": <%#: Item." + nonPkColumn.Name + " %> (<%#: Item." + _referencingTable.Name + MyConstants.WordList + ".Value.Count %>)</a><asp:HiddenField ID=\"Hf" + _table.FirstPrimaryKeyName + "\" Value=\"<%#: Item." + _table.FirstPrimaryKeyName + " %>\" runat=\"server\" /></h3>");
                sb.AppendLine("                <div>");
                sb.AppendLine("                   <asp:GridView ID=\"GridView1\" runat=\"server\" SelectMethod=\"GetGridData\"");
                sb.AppendLine("                        AutoGenerateColumns=\"False\" SkinID=\"" + _gridViewSkinId + "NoPagingNoSorting\"");
                sb.AppendLine("                        CellPadding=\"" + cellPadding + "\" ForeColor=\"Black\" GridLines=\"Both\" CssClass=\"gridviewGridLines\"");
                sb.AppendLine("                        onrowdatabound=\"GridView1_RowDataBound\">");
                sb.AppendLine("                        <Columns>");
                // Every child column, keys included, becomes one field taken from its
                // GridViewColumnFieldNoSortNoHyperLink markup.
                foreach (Column column in _referencingTable.Columns)
                {
                    sb.AppendLine("                            " + column.GridViewColumnFieldNoSortNoHyperLink);
                }
                sb.AppendLine("                        </Columns>");
                sb.AppendLine("                    </asp:GridView>");
                sb.AppendLine("                </div>");
                sb.AppendLine("            </ItemTemplate>");
                sb.AppendLine("        </asp:Repeater>");
                sb.AppendLine("    </div>");
            }
            else
            {
                sb.AppendLine("    <div id=\"divItems\">");
                sb.AppendLine("        <asp:Repeater ID=\"Repeater1\" DataSourceID=\"ObjectDataSource1\" runat=\"server\">");
                sb.AppendLine("            <ItemTemplate>");
                sb.AppendLine("                <h3><a href=\"#\">" + nonPkColumn.NameWithSpaces + ": <%# Eval(\"" + nonPkColumn.Name + "\") %> (<%# Eval(\"" + _referencingTable.Name + MyConstants.WordList + ".Value.Count\") %>)</a></h3>");
                sb.AppendLine("                <div>");
                sb.AppendLine("                   <asp:GridView ID=\"GridView1\" runat=\"server\" DataSource='<%# Eval(\"" + _referencingTable.Name + MyConstants.WordList + ".Value\") %>'");
                sb.AppendLine("                        AllowPaging=\"False\" AllowSorting=\"False\" AutoGenerateColumns=\"False\" SkinID=\"" + _gridViewSkinId + "\"");
                sb.AppendLine("                        CellPadding=\"" + cellPadding + "\" ForeColor=\"Black\" GridLines=\"Both\" CssClass=\"gridviewGridLines\"");
                sb.AppendLine("                        onrowdatabound=\"GridView1_RowDataBound\">");
                sb.AppendLine("                        <Columns>");
                foreach (Column column in _referencingTable.Columns)
                {
                    sb.AppendLine("                            " + column.GridViewColumnFieldNoSortNoHyperLink);
                }
                sb.AppendLine("                        </Columns>");
                sb.AppendLine("                    </asp:GridView>");
                sb.AppendLine("                </div>");
                sb.AppendLine("            </ItemTemplate>");
                sb.AppendLine("        </asp:Repeater>");
                sb.AppendLine("    </div>");
                sb.AppendLine("");
                // TypeName is the parent's business-object class, so the Repeater lists all parent
                // rows through its SelectAll method.
                sb.AppendLine("\t<asp:ObjectDataSource ID=\"ObjectDataSource1\" runat=\"server\"");
                sb.AppendLine("\t\tTypeName=\"" + _nameSpace + ".BusinessObject." + _table.Name + "\"");
                sb.AppendLine("\t\tSelectMethod=\"SelectAll\">");
                sb.AppendLine("\t</asp:ObjectDataSource>");
            }
        }
    }
}
