/*
 * Writes an HTML summary page that lists the code files and stored procedures produced for the
 * selected tables, and saves it to one file as soon as the object is constructed. The constructor
 * stores the settings, picks the file extension and a pair of colours, then calls Generate.
 * Generate builds the page in a StringBuilder and writes it in one piece. Each section of the
 * page's table goes through WriteLinks or WriteStoredProcLinks, which open a row with
 * GenerateTagsBeforeLinks, fill a bulleted list of names, and close it with GenerateTagsAfterLinks
 * and its feature notes. Because _isAlternateColor is shared by every section, the order of those
 * calls sets each row's background.
 */
using System;
using System.Data;
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    internal class GeneratedCodeHtm
    {
        /// <summary>
        /// Path of the HTML file; the StreamWriter in Generate creates it, or overwrites a file
        /// already there.
        /// </summary>
        private string _fullFileNamePath;
        /// <summary>
        /// Product title, inserted as is into the page title and into the thank-you sentence.
        /// </summary>
        private string _appTitle;
        /// <summary>
        /// Tables to list; every section enumerates them again, so each section shows them in the
        /// same order.
        /// </summary>
        private Tables _selectedTables;
        private DataTable _referencedTables;
        /// <summary>
        /// ".cs" for C# and ".vb" for any other language; appended to every listed file name and
        /// helper name.
        /// </summary>
        private string _fileExtension;
        /// <summary>
        /// Root prepended to each link href when the app type is not ASPNET45; only the Helper
        /// links add a separator after it.
        /// </summary>
        private string _directory;
        private Language _language;
        private bool _isUseStoredProcedure;
        /// <summary>
        /// Passed unchanged, with the prefix and suffix below, to the Functions naming helpers that
        /// build stored procedure names.
        /// </summary>
        private int _spPrefixSuffixIndex;
        private string _storedProcPrefix;
        private string _storedProcSuffix;
        /// <summary>
        /// With Tables, each table gets the full set of procedure kinds; any other value lists only
        /// SelectAll per object.
        /// </summary>
        private DatabaseObjectToGenerateFrom _generateFrom;
        /// <summary>
        /// Row colour toggle shared by all sections. It starts false, so the first section's list
        /// row uses _alternateBackgroundColor.
        /// </summary>
        private bool _isAlternateColor;
        /// <summary>
        /// FRAMEWORK_AND_SQL adds the SQL and helper sections and changes the intro sentence; other
        /// versions get neither.
        /// </summary>
        private ApplicationVersion _appVersion;
        /// <summary>
        /// When false, Functions is neither listed among the helper files nor described in the
        /// helper notes.
        /// </summary>
        private bool _isFormsGenProduct;
        /// <summary>
        /// ASPNET45 lists plain names without links, adds extra stored procedure kinds and uses the
        /// second palette; any other value takes the ASPNET branches.
        /// </summary>
        private ApplicationType _appType;
        /// <summary>
        /// Background of each section's bold header row.
        /// </summary>
        private string _categoryTitleBackgroundColor;
        /// <summary>
        /// Background of every other list row; the remaining rows are white.
        /// </summary>
        private string _alternateBackgroundColor;

        private GeneratedCodeHtm()
        {

        }

        /// <summary>
        /// Stores every setting and then calls Generate, so constructing the object is what writes
        /// the file; no other call is needed afterwards. isFormsGenProduct defaults to true and
        /// appType to ApplicationType.ASPNET.
        /// </summary>
        internal GeneratedCodeHtm(string fullFileNamePath, string appTitle, Tables selectedTables, DataTable referencedTables, Language language, string path, bool isUseStoredProcedure, int spPrefixSuffixIndex, string storedProcPrefix, string storedProcSuffix, DatabaseObjectToGenerateFrom generateFrom, ApplicationVersion appVersion, bool isFormsGenProduct = true, ApplicationType appType = ApplicationType.ASPNET)
        {
            _fullFileNamePath = fullFileNamePath;
            _appTitle = appTitle;
            _selectedTables = selectedTables;
            _referencedTables = referencedTables;
            _directory = path;
            _language = language;

            if (_language == Language.CSharp)
                _fileExtension = ".cs";
            else
                _fileExtension = ".vb";

            _isUseStoredProcedure = isUseStoredProcedure;
            _spPrefixSuffixIndex = spPrefixSuffixIndex;
            _storedProcPrefix = storedProcPrefix;
            _storedProcSuffix = storedProcSuffix;
            _generateFrom = generateFrom;
            _appVersion = appVersion;
            _isFormsGenProduct = isFormsGenProduct;
            _appType = appType;

            // Any app type other than ASPNET45 gets the ASPNET palette.
            if (_appType == ApplicationType.ASPNET45)
            {
                _categoryTitleBackgroundColor = "#6D00D9";
                _alternateBackgroundColor = "#F2E6FF";
            }
            else // ApplicationType.ASPNET
            {
                _categoryTitleBackgroundColor = "#507CD1";
                _alternateBackgroundColor = "#F5F5F5";
            }

            // Must stay last, because Generate reads every field set above, including the
            // extension and both colours.
            Generate();
        }

        /// <summary>
        /// Opens the output file first, then builds the whole page in memory and writes it with a
        /// single Write call. The using block disposes the writer, which flushes and closes the
        /// file. Because the file is opened and truncated before the string is built, an exception
        /// while building leaves it empty.
        /// </summary>
        private void Generate()
        {
            using (StreamWriter sw = new StreamWriter(_fullFileNamePath))
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("<html xmlns=\"http://www.w3.org/1999/xhtml\">");
                sb.AppendLine("<head>");
                sb.AppendLine("    <title>" + _appTitle + " Generated Web Forms</title>");

                // add css style
                sb.AppendLine("    <style type=\"text/css\">");
                sb.AppendLine("        body {");
                sb.AppendLine("\t         font-family: Verdana, Arial, Tahoma, Times New Roman;");
                sb.AppendLine("\t         font-size: 11px;");
                sb.AppendLine("\t         color: #000000;");
                sb.AppendLine("        }");
                sb.AppendLine("");
                sb.AppendLine("        ul {");
                sb.AppendLine("            font-size: 11px;");
                sb.AppendLine("        }");
                sb.AppendLine("    </style>");

                sb.AppendLine("</head>");
                sb.AppendLine("<body>");
                // The intro sentence mentions SQL code only for FRAMEWORK_AND_SQL, matching the
                // extra sections written further down.
                if (_appVersion == ApplicationVersion.FRAMEWORK_AND_SQL)
                    sb.AppendLine("    <b>Thank You for using " + _appTitle + ". Listed below are the Middle-Tier, Data-Tier, and SQL code generated by " + _appTitle + ".</b>");
                else
                    sb.AppendLine("    <b>Thank You for using " + _appTitle + ". Listed below are the Middle-Tier and Data-Tier code generated by " + _appTitle + ".</b>");

                // The App_code note is only written for ASPNET45, which is also the app type whose
                // list items carry no links.
                if (_appType == ApplicationType.ASPNET45)
                    sb.AppendLine("    <br /><b>All generated code listed here are located in the App_code folder, except for the Stored Procedures which are directly generated in MS SQL Server.</b>");

                sb.AppendLine("    <br /><br />");
                // Each section appends two-column rows (name list, features) into this single
                // table, which is closed after the last section.
                sb.AppendLine("    <table cellspacing=\"0\" cellpadding=\"0\" rules=\"all\" border=\"1\" style=\"color: Black; border-collapse: collapse;\">");

                // Calls here set the display order and also the colours. With the toggle starting
                // false, Business Object Classes gets the alternate colour, Business Object Base
                // Classes white, Business Object Collection Classes the alternate colour again,
                // and so on down the page.
                WriteLinks(sb, @"Business Object Classes", CodeToGenerateType.BusinessObject);
                WriteLinks(sb, @"Business Object Base Classes", CodeToGenerateType.BusinessObjectBase);
                WriteLinks(sb, @"Business Object Collection Classes", CodeToGenerateType.BusinessObjectCollection);
                WriteLinks(sb, @"Data Layer Classes", CodeToGenerateType.DataLayer);
                WriteLinks(sb, @"Data Layer Base Classes", CodeToGenerateType.DataLayerBase);
                WriteLinks(sb, @"Code Examples", CodeToGenerateType.CodeExample);

                // Only FRAMEWORK_AND_SQL adds these sections; for other versions the table ends
                // after Code Examples, with six sections in all.
                if (_appVersion == ApplicationVersion.FRAMEWORK_AND_SQL)
                {
                    // Stored procedures and dynamic SQL exclude each other: exactly one of the two
                    // sections is written, chosen by the stored procedure option.
                    if (_isUseStoredProcedure == true)
                        WriteStoredProcLinks(sb, @"Stored Procedures");
                    else
                        WriteLinks(sb, @"Dynamic SQL Classes", CodeToGenerateType.DynamicSql);

                    WriteLinks(sb, @"Helper Classes", CodeToGenerateType.Helper);
                    // DomainHelper reuses the Helper title. WriteLinks passes it a null table, and
                    // GenerateLinks writes items only for Helper or for a non-null table.
                    // GenerateFeaturesForCodeToGenerate has no DomainHelper case, so this row's
                    // header is followed by empty list and Features cells.
                    WriteLinks(sb, @"Helper Classes", CodeToGenerateType.DomainHelper);
                }

                sb.AppendLine("    </table>");
                sb.AppendLine("</body>");
                sb.AppendLine("</html>");

                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Writes one section. It writes a header row, then one list item per table for the
        /// per-table code kinds, or the fixed helper file list for Helper and DomainHelper. It ends
        /// with the features cell for codeToGenerateType.
        /// </summary>
        private void WriteLinks(StringBuilder sb, string title, CodeToGenerateType codeToGenerateType)
        {
            GenerateTagsBeforeLinks(sb, title);

            if (codeToGenerateType == CodeToGenerateType.Helper || codeToGenerateType == CodeToGenerateType.DomainHelper)
                GenerateLinks(sb, codeToGenerateType, null);
            else
            {
                foreach (Table tbl in _selectedTables)
                {
                    // Tables made only of primary and foreign key columns get no class files
                    // listed for any code kind in these sections.
                    if (tbl.IsContainsPrimaryAndForeignKeyColumnsOnly == false)
                        GenerateLinks(sb, codeToGenerateType, tbl);
                }
            }

            GenerateTagsAfterLinks(sb, codeToGenerateType);
        }

        /// <summary>
        /// Lists stored procedure names table by table in one section. For each table the kinds
        /// follow alphabetical order, with the ASPNET45-only kinds placed between the shared ones.
        /// Update closes each table's group with the line breaks that separate it from the next
        /// table.
        /// </summary>
        private void WriteStoredProcLinks(StringBuilder sb, string title)
        {
            GenerateTagsBeforeLinks(sb, title);

            // Unlike WriteLinks, this loop also covers tables made only of key columns;
            // GenerateStoredProcLinks filters the individual kinds instead.
            foreach (Table tbl in _selectedTables)
            {
                if (_generateFrom == DatabaseObjectToGenerateFrom.Tables)
                {
                    // Delete is written first for every table, so at least one list item exists
                    // before Update is reached. GenerateStoredProcLinks relies on that when it
                    // skips Update for a key-only table.
                    GenerateStoredProcLinks(sb, tbl, StoredProcName.Delete);

                    // Count procedures are listed only for ASPNET45; the By variant adds one entry
                    // per foreign key column.
                    if (_appType == ApplicationType.ASPNET45)
                    {
                        GenerateStoredProcLinks(sb, tbl, StoredProcName.GetRecordCount);
                        GenerateStoredProcLinks(sb, tbl, StoredProcName.GetRecordCountBy);
                    }

                    GenerateStoredProcLinks(sb, tbl, StoredProcName.Insert);
                    GenerateStoredProcLinks(sb, tbl, StoredProcName.SelectAll);

                    if (_appType == ApplicationType.ASPNET45)
                    {
                        // SelectAllBy adds one entry per foreign key column; SelectAllWhereDynamic
                        // adds a single entry.
                        GenerateStoredProcLinks(sb, tbl, StoredProcName.SelectAllBy);
                        GenerateStoredProcLinks(sb, tbl, StoredProcName.SelectAllWhereDynamic);
                    }

                    GenerateStoredProcLinks(sb, tbl, StoredProcName.SelectByPrimaryKey);
                    GenerateStoredProcLinks(sb, tbl, StoredProcName.SelectDropDownListData);

                    if (_appType == ApplicationType.ASPNET45)
                    {
                        // Paging kinds are ASPNET45 only; SelectSkipAndTakeBy again expands per
                        // foreign key column.
                        GenerateStoredProcLinks(sb, tbl, StoredProcName.SelectSkipAndTake);
                        GenerateStoredProcLinks(sb, tbl, StoredProcName.SelectSkipAndTakeBy);

                        // SelectTotals is listed only when the table has a money or decimal
                        // column.
                        if (tbl.IsContainsMoneyOrDecimalField)
                            GenerateStoredProcLinks(sb, tbl, StoredProcName.SelectTotals);
                    }

                    GenerateStoredProcLinks(sb, tbl, StoredProcName.Update);
                }
                else
                    GenerateStoredProcLinks(sb, tbl, StoredProcName.SelectAll);
            }

            // Closes the section with the StoredProcedure feature notes, whatever title was passed
            // in.
            GenerateTagsAfterLinks(sb, CodeToGenerateType.StoredProcedure);
        }

        /// <summary>
        /// Opens a section. It writes a bold header row with the title and a Features heading, then
        /// starts the list row, leaving an open td and ul for the caller's list items. Each call
        /// must be paired with GenerateTagsAfterLinks, which closes the ul, td and tr.
        /// </summary>
        private void GenerateTagsBeforeLinks(StringBuilder sb, string title)
        {
            string lineColor;

            // Each call flips the shared toggle. The first call sees false, uses the alternate
            // colour and sets true; the second uses white and sets false, so consecutive sections
            // alternate.
            if (_isAlternateColor)
            {
                lineColor = "white";
                _isAlternateColor = false;
            }
            else
            {
                lineColor = _alternateBackgroundColor;
                _isAlternateColor = true;
            }

            sb.AppendLine("        <tr style=\"color: White; background-color: " + _categoryTitleBackgroundColor + "; font-weight: bold; font-size: 12px; height: 18px; padding: 8px;\">");
            sb.AppendLine("            <td>" + title + "</td>");
            sb.AppendLine("            <td align=\"center\">Features</td>");
            sb.AppendLine("        </tr>");
            sb.AppendLine("        <tr style=\"background-color: " + lineColor + "; padding: 8px;\">");
            sb.AppendLine("            <td style=\"vertical-align: top;\">");
            sb.AppendLine("                <ul>");
        }

        /// <summary>
        /// Closes the list opened by GenerateTagsBeforeLinks, fills the second cell with the
        /// feature notes for codeToGenerateType and ends the row.
        /// </summary>
        private void GenerateTagsAfterLinks(StringBuilder sb, CodeToGenerateType codeToGenerateType)
        {
            sb.AppendLine("                </ul>");
            sb.AppendLine("            </td>");
            sb.AppendLine("            <td style=\"vertical-align: top;\">");

            GenerateFeaturesForCodeToGenerate(sb, codeToGenerateType);

            sb.AppendLine("            </td>");
            sb.AppendLine("        </tr>");
        }

        /// <summary>
        /// Appends list items either for the helper files or for one table. Helper ignores table.
        /// Every other kind writes exactly one item when table is non-null and nothing when it is
        /// null.
        /// </summary>
        private void GenerateLinks(StringBuilder sb, CodeToGenerateType codeToGenerateType, Table table)
        {
            if (codeToGenerateType == CodeToGenerateType.Helper)
            {
                // ASPNET45 lists plain file names; other app types wrap each name in a link to its
                // file on disk.
                if (_appType == ApplicationType.ASPNET45)
                {
                    sb.AppendLine("                    <li>Dbase" + _fileExtension + "</li>");

                    if (_isFormsGenProduct == true)
                        sb.AppendLine("                    <li>Functions" + _fileExtension + "</li>");
                }
                else
                {
                    // Helper files sit in a fixed Helper folder under _directory; the backslash
                    // separators are written here rather than taken from MyConstants.
                    sb.AppendLine("                    <li><a href=\"" + _directory + "\\Helper\\Dbase" + _fileExtension + "\">Dbase" + _fileExtension + "</a></li>");

                    if (_isFormsGenProduct == true)
                        sb.AppendLine("                    <li><a href=\"" + _directory + "\\Helper\\Functions" + _fileExtension + "\">Functions" + _fileExtension + "</a></li>");
                }
            }
            else if (table != null)
            {
                string word = GetWordByCodeToGenerateType(codeToGenerateType);
                // The file name is table name, then word, then extension. Example: table Orders
                // with BusinessObject has an empty word, so a C# run lists Orders.cs.
                string fileName = table.Name + word + _fileExtension;

                if (_appType == ApplicationType.ASPNET45)
                    sb.AppendLine("                    <li>" + fileName + "</li>");
                else
                {
                    string folder = GetFolderByCodeToGenerateType(codeToGenerateType);
                    // The href joins root, folder constant, table name, word and extension with
                    // nothing added between them, so any separators must already be in _directory
                    // and the folder constants.
                    string link = _directory + folder + table.Name + word + _fileExtension;

                    sb.AppendLine("                    <li><a href=\"" + link + "\">" + fileName + "</a></li>");
                }
            }
        }

        /// <summary>
        /// Appends the name or names of one procedure kind for one table. The three By kinds
        /// produce one entry per foreign key column, named by Functions.GetStoredProcNameBy. Every
        /// other kind produces at most one entry, named by Functions.GetStoredProcName.
        /// </summary>
        private void GenerateStoredProcLinks(StringBuilder sb, Table table, StoredProcName storedProc)
        {
            if (storedProc == StoredProcName.SelectAllBy || storedProc == StoredProcName.SelectSkipAndTakeBy || storedProc == StoredProcName.GetRecordCountBy)
            {
                StringBuilder sbLinks = new StringBuilder();
                int i = 0;

                // A table without foreign key columns gets no entries for the By kinds. Example:
                // two foreign key columns give two SelectAllBy entries, one per column.
                foreach (Column col in table.Columns)
                {
                    if (col.IsForeignKey == true)
                    {
                        string storedProcName = col.ForeignKeyTableName;

                        if (sbLinks.ToString().Contains(col.ForeignKeyTableName + ",") == true)
                        {
                            i++;
                            storedProcName = storedProcName + i;
                        }

                        string sp = Functions.GetStoredProcNameBy(table, col, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix, storedProc);
                        sb.AppendLine("                    <li>" + sp + "</li>");
                    }
                }
            }
            else
            {
                string sp = Functions.GetStoredProcName(table, storedProc, _spPrefixSuffixIndex, _storedProcPrefix, _storedProcSuffix);
                
                // These three kinds are listed only for tables that have a column other than
                // primary and foreign keys; all other kinds are always listed.
                if (storedProc == StoredProcName.SelectByPrimaryKey || storedProc == StoredProcName.Update ||  storedProc == StoredProcName.SelectDropDownListData)
                {
                    if (table.IsContainsPrimaryAndForeignKeyColumnsOnly == false)
                    {
                        // Update is the last entry in a table's group, and its two line breaks
                        // separate that group from the next table's.
                        if (storedProc == StoredProcName.Update)
                            sb.AppendLine("                    <li>" + sp + "<br/><br/></li>");
                        else
                            sb.AppendLine("                    <li>" + sp + "</li>");
                    }
                    else if (storedProc == StoredProcName.Update)
                        sb.Replace ("</li>", "<br/><br/></li>", sb.ToString().LastIndexOf("</li>"), 5);
                }
                else
                    sb.AppendLine("                    <li>" + sp + "</li>");
            }
        }

        /// <summary>
        /// Writes a nested bulleted list describing codeToGenerateType into the Features cell. A
        /// kind with no case here, such as DomainHelper, leaves the cell empty.
        /// </summary>
        private void GenerateFeaturesForCodeToGenerate(StringBuilder sb, CodeToGenerateType codeToGenerateType)
        {
            switch (codeToGenerateType)
            {
                case CodeToGenerateType.DataLayerBase:
                    sb.AppendLine("                <ul>");
                    sb.AppendLine("                    <li><b>Used as the base class to the Data Layer class</b></li>");
                    sb.AppendLine("                    <li><b>Do not add or edit code here</b></li>");
                    sb.AppendLine("                    <li>Encapsulates calls to Stored Procedures or Dynamic SQL</li>");
                    sb.AppendLine("                    <li>One Class is generated per table</li>");
                    // Folder names come from the same MyConstants values that
                    // GetFolderByCodeToGenerateType uses for links, so the text matches the link
                    // paths.
                    sb.AppendLine("                    <li>Located in the " + MyConstants.DirectoryDataLayerBase + " folder</li>");
                    sb.AppendLine("                </ul>");
                    break;
                case CodeToGenerateType.DataLayer:
                    sb.AppendLine("                <ul>");
                    sb.AppendLine("                    <li><b>Used as the gateway data layer object the middle tier objects call</b></li>");
                    sb.AppendLine("                    <li>Inherits from the respective DataLayerBase class</li>");
                    sb.AppendLine("                    <li>You can add additional code here (it will not be overwritten by the generator)</li>");
                    sb.AppendLine("                    <li>One Class is generated per table</li>");
                    sb.AppendLine("                    <li>Located in the " + MyConstants.DirectoryDataLayer + " folder</li>");
                    sb.AppendLine("                </ul>");
                    break;
                case CodeToGenerateType.BusinessObjectBase:
                    sb.AppendLine("                <ul>");
                    sb.AppendLine("                    <li><b>Used as the base class to the Business Object class</b></li>");
                    sb.AppendLine("                    <li><b>Do not add or edit code here</b></li>");
                    sb.AppendLine("                    <li>Contains table fields as properties</li>");
                    sb.AppendLine("                    <li>Encapsulates calls to the data layer</li>");
                    sb.AppendLine("                    <li>One Class is generated per table</li>");
                    sb.AppendLine("                    <li>Located in the " + MyConstants.DirectoryBusinessObjectBase + " folder</li>");
                    sb.AppendLine("                </ul>");
                    break;
                case CodeToGenerateType.BusinessObject:
                    sb.AppendLine("                <ul>");
                    sb.AppendLine("                    <li style=\"color: red;\"><b>Note: The only code you call from your application</b></li>");
                    sb.AppendLine("                    <li><b>Used as the gateway middle layer object the client calls</b></li>");
                    sb.AppendLine("                    <li>Most CRUD calls can be made in one (1) line of code</li>");
                    sb.AppendLine("                    <li>Inherits from the respective BusinessObjectBase class</li>");
                    sb.AppendLine("                    <li>You can add additional code here (it will not be overwritten by the generator)</li>");
                    sb.AppendLine("                    <li>One Class is generated per table</li>");
                    sb.AppendLine("                    <li>Located in the " + MyConstants.DirectoryBusinessObject + " folder</li>");
                    sb.AppendLine("                </ul>");
                    break;
                case CodeToGenerateType.Models:
                    sb.AppendLine("                <ul>");
                    sb.AppendLine("                    <li><b>Inherited by the Business Object Base class</b></li>");
                    sb.AppendLine("                    <li>Inherits from the respective ModelBase class</li>");
                    sb.AppendLine("                    <li>You can add additional code (properties) here (it will not be overwritten by the generator)</li>");
                    sb.AppendLine("                    <li>One Class is generated per table</li>");
                    sb.AppendLine("                    <li>Located in the " + MyConstants.DirectoryModels + " folder</li>");
                    sb.AppendLine("                </ul>");
                    break;
                case CodeToGenerateType.ModelsBase:
                    sb.AppendLine("                <ul>");
                    sb.AppendLine("                    <li><b>Used as the base class to the Models class</b></li>");
                    sb.AppendLine("                    <li><b>Promotes code separation.  Fields are separated from the Business Object Base class and placed here instead.</b></li>");
                    sb.AppendLine("                    <li><b>Do not add or edit code here</b></li>");
                    sb.AppendLine("                    <li>Contains table fields as properties</li>");
                    sb.AppendLine("                    <li>Properties contain Data Annotation attributes used for model validation</li>");
                    sb.AppendLine("                    <li>One Class is generated per table</li>");
                    sb.AppendLine("                    <li>Located in the " + MyConstants.DirectoryModelsBase + " folder</li>");
                    sb.AppendLine("                </ul>");
                    break;
                case CodeToGenerateType.BusinessObjectCollection:
                    sb.AppendLine("                <ul>");
                    sb.AppendLine("                    <li><b>Used as the Collection of the Business Object Class</b></li>");
                    sb.AppendLine("                    <li><b>Do not add or edit code here</b></li>");
                    sb.AppendLine("                    <li>One Class is generated per table</li>");
                    sb.AppendLine("                    <li>Located in the " + MyConstants.DirectoryBusinessObjectCollection + " folder</li>");
                    sb.AppendLine("                </ul>");
                    break;
                case CodeToGenerateType.CodeExample:
                    sb.AppendLine("                <ul>");
                    sb.AppendLine("                    <li style=\"color: red;\"><b>Generated solely to show how to use the Generated Code</b></li>");
                    sb.AppendLine("                    <li>Example code can be copied and pasted directly to your client code (ASP.Net web forms, Win Forms, Web Services, etc.)</li>");
                    sb.AppendLine("                    <li>You can delete the whole directory if you don't need it</li>");
                    sb.AppendLine("                    <li>One Class is generated per table</li>");
                    sb.AppendLine("                    <li>Located in the " + MyConstants.DirectoryExamples + " folder</li>");
                    sb.AppendLine("                </ul>");
                    break;
                // No folder is named for stored procedures, since the section lists them by name
                // only and they are not files.
                case CodeToGenerateType.StoredProcedure:
                    sb.AppendLine("                <ul>");
                    sb.AppendLine("                    <li><b>Created in the database and used for CRUD operations</b></li>");
                    sb.AppendLine("                    <li><b>Do not rewrite or edit generated stored procedure, instead, add a new one</b></li>");
                    sb.AppendLine("                    <li>Generated Stored Procedures may include; select all, select by primary key, insert, update, delete, and more operations</li>");
                    sb.AppendLine("                    <li>Generated only when the Stored Procedure option is selected</li>");
                    sb.AppendLine("                    <li>At least 5 Stored Procedures are generated per table (for most tables)</li>");
                    sb.AppendLine("                    <li>Located directly in the database</li>");
                    sb.AppendLine("                </ul>");
                    break;
                case CodeToGenerateType.DynamicSql:
                    sb.AppendLine("                <ul>");
                    sb.AppendLine("                    <li><b>Contains T-SQL CRUD operations in the code</b></li>");
                    sb.AppendLine("                    <li><b>Do not rewrite or edit generated Dynamic SQL, instead, new dynamic sql should be added in the DataLayer class (please see tutorial)</b></li>");
                    sb.AppendLine("                    <li>Generated Dynamic SQL may include; select all, select by primary key, insert, update, delete, and more operations</li>");
                    sb.AppendLine("                    <li>Generated only when the Dynamic SQL option is selected</li>");
                    sb.AppendLine("                    <li>One Class is generated per table</li>");
                    sb.AppendLine("                    <li>Located in the " + MyConstants.DirectoryDynamicSQL + " folder</li>");
                    sb.AppendLine("                </ul>");
                    break;
                // Mirrors GenerateLinks: Functions is described only when _isFormsGenProduct is
                // true, and the folder text uses the same Helper path as the links.
                case CodeToGenerateType.Helper:
                    sb.AppendLine("                <ul>");
                    sb.AppendLine("                    <li><b>Contains minimal helper methods</b></li>");
                    sb.AppendLine("                    <li>Dbase" + _fileExtension + " contains static/shared methods/functions that connect to the database</li>");
                    sb.AppendLine("                    <li>Dbase" + _fileExtension + " contains the connection string to the database</li>");

                    if (_isFormsGenProduct == true)
                        sb.AppendLine("                    <li>Functions" + _fileExtension + " contains static/shared functions/methods used in GridViews</li>");

                    sb.AppendLine("                    <li>Located in the \\Helper\\ folder</li>");
                    sb.AppendLine("                </ul>");
                    break;
            }
        }

        /// <summary>
        /// Returns the word placed between the table name and the extension to form a file name.
        /// BusinessObject has none, so its file is named after the table alone. Helper and
        /// DomainHelper fall through to null; GenerateLinks never asks for them, because it handles
        /// Helper on its own and receives a null table for DomainHelper.
        /// </summary>
        private string GetWordByCodeToGenerateType(CodeToGenerateType codeToGenerateType)
        {
            switch (codeToGenerateType)
            {
                case CodeToGenerateType.DataLayerBase:
                    return MyConstants.WordDataLayerBase;
                case CodeToGenerateType.DataLayer:
                    return MyConstants.WordDataLayer;
                case CodeToGenerateType.BusinessObjectBase:
                    return MyConstants.WordBase;
                case CodeToGenerateType.BusinessObject:
                    return "";
                case CodeToGenerateType.BusinessObjectCollection:
                    return MyConstants.WordList;
                case CodeToGenerateType.CodeExample:
                    return MyConstants.WordExample;
                case CodeToGenerateType.StoredProcedure:
                    return ""; // N/A
                case CodeToGenerateType.DynamicSql:
                    return MyConstants.WordSQL;
                case CodeToGenerateType.Models:
                    return MyConstants.WordModel;
                case CodeToGenerateType.ModelsBase:
                    return MyConstants.WordModelBase;
            }

            return null;
        }

        /// <summary>
        /// Returns the folder placed between _directory and the file name in links written for app
        /// types other than ASPNET45. Kinds without a case return null, which adds nothing when
        /// concatenated into the path.
        /// </summary>
        private string GetFolderByCodeToGenerateType(CodeToGenerateType codeToGenerateType)
        {
            switch (codeToGenerateType)
            {
                case CodeToGenerateType.DataLayerBase:
                    return MyConstants.DirectoryDataLayerBase;
                case CodeToGenerateType.DataLayer:
                    return MyConstants.DirectoryDataLayer;
                case CodeToGenerateType.BusinessObjectBase:
                    return MyConstants.DirectoryBusinessObjectBase;
                case CodeToGenerateType.BusinessObject:
                    return MyConstants.DirectoryBusinessObject;
                case CodeToGenerateType.BusinessObjectCollection:
                    return MyConstants.DirectoryBusinessObjectCollection;
                case CodeToGenerateType.CodeExample:
                    return MyConstants.DirectoryExamples;
                case CodeToGenerateType.StoredProcedure:
                    return MyConstants.DirectoryDynamicSQL;
                case CodeToGenerateType.DynamicSql:
                    return MyConstants.DirectoryDynamicSQL;
                case CodeToGenerateType.Models:
                    return MyConstants.DirectoryModels;
                case CodeToGenerateType.ModelsBase:
                    return MyConstants.DirectoryModelsBase;
            }

            return null;
        }
    }
}
