/*
 * Generates the C# source of one table's controller base for an ASP.NET Core project. The text is
 * built in a StringBuilder and written to disk once. All the work happens in the constructor: it
 * stores the settings, derives the model and business object names, picks the output directory and
 * calls either Generate (the web app) or GenerateApiControllerBase (the Web API). Each of these
 * writes the usings and the class shell, then calls Write* helpers that each append one generated
 * method. The IsCheckedView flags, the application version, the foreign key count and the presence
 * of money or decimal columns decide which helpers run. WriteGridDataForGroupedBy hands the
 * current foreign key column to WriteGridData through three shared fields, so it must set them
 * before each call.
 */
using System.Data;
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes the regenerated controller base of one table: for the web app (ControllerBase) the
    /// actions of the checked views and the data they call, or for the Web API
    /// (ApiControllerBase) the same data calls as Web API actions. ASP.NET Core only.
    /// </summary>
    internal class ControllerlBase
    {
        #region Member Variables

        /// <summary>
        /// The table whose controller base is written. Its columns, primary keys, foreign keys and
        /// names shape every generated method and also the output file name.
        /// </summary>
        private Table _table;
        /// <summary>
        /// Passed only to the Functions name helpers in the constructor, which build the fully
        /// qualified model and business object names.
        /// </summary>
        private Tables _selectedTables;
        /// <summary>
        /// Name of the web app project. It becomes the first part of the namespace of the generated
        /// ControllerBase class.
        /// </summary>
        private string _webAppName;
        /// <summary>
        /// Name of the API project that holds the models, business objects and view models. The
        /// generated usings and the drop-down list calls are qualified with it.
        /// </summary>
        private string _apiName;
        /// <summary>
        /// Name of the Web API project. It becomes the first part of the namespace of the generated
        /// ApiControllerBase class.
        /// </summary>
        private string _webApiName;
        /// <summary>
        /// Root directory of the web app. Only the ControllerBase output path is built from it.
        /// </summary>
        private string _webAppRootDirectory;
        private string _apiNameDirectory;
        /// <summary>
        /// Directory of the Web API project. The constructor adds a separator before appending the
        /// controller base folder.
        /// </summary>
        private string _webApiNameDirectory;
        private const string _fileExtension = ".cs";
        /// <summary>
        /// Output directory, set once in the constructor. The file name is appended to it directly,
        /// so it has to end with a directory separator.
        /// </summary>
        private string _directory;
        /// <summary>
        /// Decides only whether GetWhereValue is written: that helper is written only when stored
        /// procedures are not used and the source is tables.
        /// </summary>
        private bool _isUseStoredProcedure;
        private bool _isSqlVersion2012OrHigher;
        /// <summary>
        /// The checked views. Each flag adds the matching page, post and helper actions; some
        /// helpers are shared by several flags.
        /// </summary>
        private IsCheckedView _isCheckedView;
        /// <summary>
        /// View names used both as generated action names and in the route text of the generated
        /// doc comments.
        /// </summary>
        private ViewNames _viewNames;
        /// <summary>
        /// Tables or views. A view has no primary key id in the grid rows and no SelectAll, so its
        /// grid data is paged by the business object. No view models using, filtered data or Web
        /// API data actions are written for it.
        /// </summary>
        private DatabaseObjectToGenerateFrom _generateFrom;
        /// <summary>
        /// ProfessionalPlus writes the full set of actions; Express writes only Index and the
        /// unbound form.
        /// </summary>
        private ApplicationVersion _appVersion;
        /// <summary>
        /// Used only when AddEdit loads a record by a composite primary key taken from the model.
        /// </summary>
        private DotNetType _dotNetType;
        /// <summary>
        /// Chooses between the web app's controller base and the Web API's controller base. Several
        /// Write* helpers branch on it to change the generated signature and return values.
        /// </summary>
        private ControllerBaseType _controllerBaseType;
        /// <summary>
        /// When set, the web app reads and saves through HttpClient calls to the Web API instead of
        /// calling the business object, and the grid data actions are left out of the web app.
        /// </summary>
        private bool _isUseWebApi;
        private DataTable _referencedTables;
        /// <summary>
        /// Set in the constructor. In the generated code it is used as a type and as the receiver
        /// of static calls such as SelectAll, SelectByPrimaryKey and Delete.
        /// </summary>
        private string _businessObjectName;
        /// <summary>
        /// Fully qualified model type, used as the parameter of the posts, the Web API actions and
        /// AddEdit.
        /// </summary>
        private string _modelName;
        /// <summary>
        /// Working state shared by WriteGridDataForGroupedBy and WriteGridData: the foreign key
        /// table of the column currently being written.
        /// </summary>
        private Table _currentFkTable;
        /// <summary>
        /// The foreign key column currently being written. WriteGridData reads its name for the
        /// GroupedBy/TotalsGroupedBy action suffix and its nullability for the last cell.
        /// </summary>
        private Column _currentColumn;
        /// <summary>
        /// Name of the business object property that leads to the foreign key record. It carries a
        /// counter or the column name when the plain table name would repeat.
        /// </summary>
        private string _currentFkTableName;

        #endregion

        #region Constructor

        /// <summary>
        /// Generates the file as a side effect of construction; nothing else needs to be called.
        /// The output directory is chosen by controllerBaseType, so each instance writes exactly
        /// one file.
        /// </summary>
        internal ControllerlBase(Table table, Tables selectedTables, string webAppName, string apiName, string webApiName,
            string webAppRootDirectory, string apiNameDirectory, string webApiNameDirectory, bool isUseStoredProcedure,
            bool isSqlVersion2012OrHigher, IsCheckedView isCheckedView, ViewNames viewNames, DatabaseObjectToGenerateFrom generateFrom,
            ApplicationVersion appVersion, DotNetType dotNetType, ControllerBaseType controllerBaseType, bool isUseWebApi, DataTable referencedTables)
        {
            _table = table;
            _selectedTables = selectedTables;
            _webAppName = webAppName;
            _apiName = apiName;
            _webApiName = webApiName;
            _webAppRootDirectory = webAppRootDirectory;
            _apiNameDirectory = apiNameDirectory;
            _webApiNameDirectory = webApiNameDirectory;
            _isUseStoredProcedure = isUseStoredProcedure;
            _isSqlVersion2012OrHigher = isSqlVersion2012OrHigher;
            _isCheckedView = isCheckedView;
            _viewNames = viewNames;
            _generateFrom = generateFrom;
            _appVersion = appVersion;
            _dotNetType = dotNetType;
            _controllerBaseType = controllerBaseType;
            _isUseWebApi = isUseWebApi;
            _referencedTables = referencedTables;
            // Qualified with the API's namespace, e.g. ShopAPI.Models.OrdersModel: the web app's
            // and the Web API's controllers are in other projects' namespaces.
            _modelName = Functions.GetFullyQualifiedModelName(table, selectedTables, apiName + ".");
            // Computed before the branch because both the web app and the Web API files call the
            // business object by this name.
            _businessObjectName = Functions.GetFullyQualifiedTableName(_table, _selectedTables, Language.CSharp, _table.NameFullyQualifiedBusinessObject, "");

            // The early return keeps Generate from also running, so a Web API instance never
            // writes the web app's file.
            if (_controllerBaseType == ControllerBaseType.ApiControllerBase)
            {
                // The Web API directory comes without a trailing separator.
                _directory = webApiNameDirectory + MyConstants.DirectoryBackSlash + MyConstants.DirectoryApiControllerBase;
                GenerateApiControllerBase();
                return;
            }

            // The web app root ends with a separator, e.g. "C:\Out\Shop\Shop\".
            _directory = webAppRootDirectory + MyConstants.DirectoryControllerBase;
            Generate();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Writes the web app's controller base; Controller writes the class that inherits it.
        /// </summary>
        private void Generate()
        {
            // The file name matches the generated class name: table name plus the ControllerBase
            // word. The StreamWriter creates or overwrites the file as soon as it opens. If a
            // helper throws before the single Write, the file is left empty.
            using (StreamWriter sw = new StreamWriter(_directory + _table.Name + MyConstants.WordControllerBase + _fileExtension))
            {
                // The whole file is assembled in memory, and the helpers only append to this
                // builder, so their call order is the method order in the generated class.
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("using System;");
                sb.AppendLine("using System.Text;");
                sb.AppendLine("using System.Linq;");
                sb.AppendLine("using Microsoft.AspNetCore.Mvc;");
                // The generated methods refer to business objects and models, which live in the
                // API project's namespaces rather than the web app's.
                sb.AppendLine("using " + _apiName + "." + MyConstants.WordBusinessObject + ";");
                sb.AppendLine("using " + _apiName + "." + MyConstants.WordModels + ";");

                // Only a table source has view models; a view source writes no view models using.
                if (_generateFrom == DatabaseObjectToGenerateFrom.Tables)
                {
                    sb.AppendLine("using " + _apiName + "." + MyConstants.WordViewModels + ";");
                }

                if (_appVersion == ApplicationVersion.ProfessionalPlus)
                {
                    sb.AppendLine("using " + _apiName + ".Domain;");
                }

                // Newtonsoft's JsonConvert and HttpClient are used only by the Web API calls that
                // the web app makes when _isUseWebApi is set.
                if (_isUseWebApi)
                {
                    sb.AppendLine("using Newtonsoft.Json;");
                    sb.AppendLine("using System.Net.Http;");
                }

                sb.AppendLine("using System.Collections.Generic;");
                sb.AppendLine("using System.Text.RegularExpressions;");
                sb.AppendLine("");
                sb.AppendLine("namespace " + _webAppName + "." + MyConstants.WordControllersDotBase);
                sb.AppendLine("{");
                sb.AppendLine("     /// <summary>");
                sb.AppendLine("     /// Base class for " + _table.Name + MyConstants.WordController + ".  Do not make changes to this class,");
                sb.AppendLine("     /// instead, put additional code in the " + _table.Name + MyConstants.WordController + " class");
                sb.AppendLine("     /// </summary>");
                // Inheriting Controller gives the generated code View, Json, RedirectToAction,
                // ModelState, Url and Request.
                sb.AppendLine("     public class " + _table.Name + MyConstants.WordControllerBase + " : Controller");
                sb.AppendLine("     {");

                // WriteCode decides, from the version and the checked views, which actions go
                // inside the class braces.
                WriteCode(sb);

                sb.AppendLine("     }");
                sb.AppendLine("}");

                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Writes the Web API's controller base; ApiController writes the class that inherits it.
        /// Its actions are reached as api/TableApi/Action, e.g. api/OrdersApi/Insert.
        /// </summary>
        private void GenerateApiControllerBase()
        {
            // Same naming as the web app file, with the Api word between the table name and
            // ControllerBase, matching the generated class name below.
            using (StreamWriter sw = new StreamWriter(_directory + _table.Name + MyConstants.WordApi + MyConstants.WordControllerBase + _fileExtension))
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("using System;");
                sb.AppendLine("using System.Text;");
                sb.AppendLine("using System.Linq;");
                sb.AppendLine("using Microsoft.AspNetCore.Mvc;");
                sb.AppendLine("using " + _apiName + "." + MyConstants.WordBusinessObject + ";");
                sb.AppendLine("using " + _apiName + "." + MyConstants.WordModels + ";");

                if (_generateFrom == DatabaseObjectToGenerateFrom.Tables)
                {
                    sb.AppendLine("using " + _apiName + "." + MyConstants.WordViewModels + ";");
                }

                if (_appVersion == ApplicationVersion.ProfessionalPlus)
                {
                    sb.AppendLine("using " + _apiName + ".Domain;");
                }

                // No Newtonsoft or HttpClient usings here: the Web API side calls the business
                // object directly. WriteAddEdit takes its HttpClient branch only for
                // ControllerBase.
                sb.AppendLine("using System.Collections.Generic;");
                sb.AppendLine("using System.Text.RegularExpressions;");
                sb.AppendLine("");
                sb.AppendLine("namespace " + _webApiName + "." + MyConstants.WordApi + MyConstants.WordControllersDotBase);
                sb.AppendLine("{");
                sb.AppendLine("     /// <summary>");
                sb.AppendLine("     /// Base class for " + _table.Name + MyConstants.WordApi + MyConstants.WordController + ".  Do not make changes to this class,");
                sb.AppendLine("     /// instead, put additional code in the " + _table.Name + MyConstants.WordApi + MyConstants.WordController + " class");
                sb.AppendLine("     /// </summary>");
                // The class inherits Controller as well, which gives the generated actions Ok.
                sb.AppendLine("     public class " + _table.Name + MyConstants.WordApi + MyConstants.WordControllerBase + " : Controller");
                sb.AppendLine("     {");

                // The Web API gets Insert and Update only for the views whose web app posts call
                // them through AddEdit.
                if (_isCheckedView.AddRecord)
                {
                    WriteAddPost(sb);
                }

                if (_isCheckedView.UpdateRecord)
                {
                    WriteUpdatePost(sb);
                }

                // Delete is reached from both CRUD list views, so either flag writes it.
                if (_isCheckedView.ListCrudRedirect || _isCheckedView.ListCrud)
                {
                    WriteDelete(sb);
                }

                // AddEdit is the body behind Insert and Update. Here it takes the model directly
                // and returns Ok.
                if (_isCheckedView.AddRecord || _isCheckedView.UpdateRecord || _isCheckedView.ListCrud)
                {
                    WriteAddEdit(sb);
                }

                // Written under the same condition as SelectSkipAndTakeWithFilters below, its only
                // caller. The GetWhereValue helper of the web app is not written here: the Web API
                // project has no Functions class and nothing calls it.
                if (_generateFrom == DatabaseObjectToGenerateFrom.Tables)
                {
                    WriteFilteredData(sb);
                }

                // SelectSkipAndTake, the unfiltered grid data, is written whatever views are
                // checked.
                WriteGridData(sb, "");

                // Filtered and totals grid data need SelectAll and GetFilteredData, which only a
                // table source has.
                if (_generateFrom == DatabaseObjectToGenerateFrom.Tables)
                {
                    WriteGridData(sb, "search");
                    WriteGridData(sb, "totals");
                }

                // isWriteGridData is true, so grid data is written for each qualifying foreign key
                // column. WriteGridDataForGroupedBy writes no page actions here because the type
                // is ApiControllerBase.
                if (_table.ForeignKeyCount > 0)
                {
                    WriteGridDataForGroupedBy(sb, "", true);
                }

                if (_table.ForeignKeyCount > 0 && _table.IsContainsMoneyOrDecimalField)
                {
                    WriteGridDataForGroupedBy(sb, "totalsgroupedby", true);
                }

                // Returns at once for a view source.
                WriteApiDataMethods(sb);

                sb.AppendLine("     }");
                sb.AppendLine("}");

                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Writes the web app controller's actions: one per checked view and what those views
        /// call.
        /// </summary>
        private void WriteCode(StringBuilder sb)
        {
            // ProfessionalPlus writes Index and then one group of actions per checked view,
            // followed by the shared helpers those actions call.
            if (_appVersion == ApplicationVersion.ProfessionalPlus)
            {
                // Index gets MVCGridViewType.None, so it returns View() with no model.
                WriteListing(sb, "Index", MVCGridViewType.None);

                // The GET, the POST and GetAddViewModel are written together because both actions
                // return GetAddViewModel().
                if (_isCheckedView.AddRecord)
                {
                    WriteAddGet(sb);
                    WriteAddPost(sb);
                    WriteGetAddViewModel(sb);
                }

                // The update GET and POST both return GetUpdateViewModel with the same key
                // parameters, so the three are written together.
                if (_isCheckedView.UpdateRecord)
                {
                    WriteUpdateGet(sb);
                    WriteUpdatePost(sb);
                    WriteGetUpdateViewModel(sb);
                }

                // Both CRUD list views delete rows, so one Delete action serves either.
                if (_isCheckedView.ListCrudRedirect || _isCheckedView.ListCrud)
                {
                    WriteDelete(sb);
                }

                if (_isCheckedView.RecordDetails)
                {
                    WriteDetails(sb);
                }

                if (_isCheckedView.ListCrudRedirect)
                {
                    WriteListing(sb, _viewNames.ListCrudRedirect, MVCGridViewType.Redirect);
                }

                if (_isCheckedView.ListReadOnly)
                {
                    WriteListing(sb, _viewNames.ListReadOnly, MVCGridViewType.ReadOnly);
                }

                if (_isCheckedView.ListCrud)
                {
                    WriteListing(sb, _viewNames.ListCrud, MVCGridViewType.CRUD);
                    // The CRUD list page also gets a POST with the same action name, where the
                    // grid's form adds or updates a record.
                    WriteListingPost(sb, _viewNames.ListCrud);
                }

                // The Totals view is written (Default.GenerateFiles) for a table with a money or
                // decimal column, so it gets its page action under the same condition.
                if (_table.IsContainsMoneyOrDecimalField && _isCheckedView.ListTotals)
                {
                    WriteListing(sb, _viewNames.ListTotals, MVCGridViewType.Totals);
                }

                if (_isCheckedView.ListSearch)
                {
                    WriteListing(sb, _viewNames.ListSearch, MVCGridViewType.Search);
                }

                if (_isCheckedView.ListScrollLoad)
                {
                    WriteListing(sb, _viewNames.ListScrollLoad, MVCGridViewType.ScrollLoad);
                }

                if (_isCheckedView.ListInline)
                {
                    WriteListing(sb, _viewNames.ListInline, MVCGridViewType.Inline);
                    // The inline grid posts new rows and edited rows to separate actions, both of
                    // which save through AddEdit.
                    WriteListInlineAddPost(sb);
                    WriteListingInlineUpdatePost(sb);
                }

                if (_isCheckedView.ListForeach)
                {
                    WriteListForeach(sb);
                }

                if (_isCheckedView.ListMasterDetailGrid)
                {
                    // One page action is written per qualifying foreign key column, not one for
                    // the whole view.
                    WriteListingMasteDetailOrSub(sb, MVCGridViewType.MasterDetailGrid);
                }

                if (_isCheckedView.ListMasterDetailSubGrid)
                {
                    WriteListingMasteDetailOrSub(sb, MVCGridViewType.MasterDetailSubGrid);
                }

                if (_isCheckedView.Unbound)
                {
                    WriteUnboundGet(sb);
                    WriteUnboundPost(sb);
                    WriteGetUnboundViewModel(sb);
                }

                // The inline add and update posts call AddEdit and the inline page calls
                // GetViewModel, so the Inline view needs both too.
                if (_isCheckedView.AddRecord || _isCheckedView.UpdateRecord || _isCheckedView.ListCrud || _isCheckedView.ListInline)
                {
                    WriteAddEdit(sb);
                }

                // GetViewModel is written when a page of one of these views returns
                // View(GetViewModel()), or when the CRUD list's POST does.
                if (_isCheckedView.ListCrud || _isCheckedView.ListSearch || _isCheckedView.ListInline)
                {
                    WriteModel(sb);
                }

                // The master/detail views read their detail rows as filtered grid data.
                bool isFilteredGridData = _isCheckedView.ListSearch || _isCheckedView.ListMasterDetailGrid || _isCheckedView.ListMasterDetailSubGrid;

                // With the Web API the web app writes no grid data actions that would call
                // GetFilteredData, so it is left out.
                if (!_isUseWebApi && isFilteredGridData)
                {
                    WriteFilteredData(sb);
                }

                // Written independently of _isUseWebApi, whenever the source is tables and stored
                // procedures are not used.
                if (!_isUseStoredProcedure && _generateFrom == DatabaseObjectToGenerateFrom.Tables)
                {
                    WriteWhereValue(sb);
                }

                if (!_isUseWebApi)
                {
                    // Every grid that lists all rows reads GridData.
                    if (_isCheckedView.ListCrud || _isCheckedView.ListCrudRedirect || _isCheckedView.ListReadOnly || _isCheckedView.ListScrollLoad
                        || _isCheckedView.ListInline || _isCheckedView.ListMasterDetailGrid || _isCheckedView.ListMasterDetailSubGrid)
                    {
                        WriteGridData(sb, "");
                    }

                    // GridDataWithFilters calls the GetFilteredData written above, so the two
                    // share the same condition.
                    if (isFilteredGridData)
                    {
                        WriteGridData(sb, "search");
                    }

                    if (_table.IsContainsMoneyOrDecimalField && _isCheckedView.ListTotals)
                    {
                        WriteGridData(sb, "totals");
                    }

                    // isWriteGridData is true, so the grouped page and its GridDataGroupedBy
                    // action are written for each qualifying column.
                    if (_table.ForeignKeyCount > 0 && _isCheckedView.ListGroupedBy)
                    {
                        WriteGridDataForGroupedBy(sb, "", true);
                    }

                    if (_table.ForeignKeyCount > 0 && _table.IsContainsMoneyOrDecimalField && _isCheckedView.ListTotalsGroupedBy)
                    {
                        WriteGridDataForGroupedBy(sb, "totalsgroupedby", true);
                    }
                }
                else
                {
                    // With the Web API the grids read their data from it; only the pages are
                    // written here.
                    if (_table.ForeignKeyCount > 0 && _isCheckedView.ListGroupedBy)
                    {
                        WriteGridDataForGroupedBy(sb, "", false);
                    }

                    if (_table.ForeignKeyCount > 0 && _table.IsContainsMoneyOrDecimalField && _isCheckedView.ListTotalsGroupedBy)
                    {
                        WriteGridDataForGroupedBy(sb, "totalsgroupedby", false);
                    }

                    if (_generateFrom == DatabaseObjectToGenerateFrom.Tables)
                    {
                        // These are the helpers that read a record and the drop-down list data
                        // through the Web API. They are written only for a table source.
                        WriteGetModelByPrimaryKeyWebApiCall(sb);
                        WriteGetDropDownListWebApiHttpClientCallsForFks(sb);
                    }
                }
            }

            // The two version checks are separate ifs, but a version has one value, so at most one
            // of the two blocks runs.
            if (_appVersion == ApplicationVersion.Express)
            {
                WriteListing(sb, "Index", MVCGridViewType.None);
                WriteUnboundGet(sb);
                WriteUnboundPost(sb);
                WriteGetUnboundViewModel(sb);
            }
        }

        /// <summary>
        /// Writes a page action; the CRUD, Search and Inline pages get the view model with the
        /// drop-down list data.
        /// </summary>
        private void WriteListing(StringBuilder sb, string action, MVCGridViewType mvcGridViewType)
        {
            sb.AppendLine("");
            sb.AppendLine("        /// <summary>");
            // Index is documented as the controller's root route; any other action gets its name
            // after the table.
            if (action == "Index")
            {
                sb.AppendLine("        /// GET: /" + _table.Name + "/");
            }
            else
            {
                sb.AppendLine("        /// GET: /" + _table.Name + "/" + action);
            }
            sb.AppendLine("        /// </summary>");
            // The action has no parameters, so its route is just /Table/Action.
            sb.AppendLine("        public IActionResult " + action + "()");
            sb.AppendLine("        {");

            // Only these three views render a form with drop-down lists, so only they pass the
            // view model. Every other grid view, such as ReadOnly, returns View() and loads its
            // rows from the grid data action.
            switch (mvcGridViewType)
            {
                case MVCGridViewType.CRUD:
                case MVCGridViewType.Search:
                case MVCGridViewType.Inline:
                    sb.AppendLine("            return View(GetViewModel());");
                    break;

                default:
                    sb.AppendLine("            return View();");
                    break;
            }

            sb.AppendLine("        }");
        }

        /// <summary>
        /// Writes the Foreach page: one page of sorted rows, the field names and titles, and the
        /// pager state. With the Web API the rows come from its SelectAll and are paged here.
        /// </summary>
        private void WriteListForeach(StringBuilder sb)
        {
            // Builds one array row per column, pairing column.Name with column.NameWithSpaces. The
            // generated view uses the first value to sort and shows the second as the title.
            StringBuilder fieldNames = new StringBuilder();

            foreach (Column column in _table.Columns)
            {
                fieldNames.AppendLine("                 {\"" + column.Name + "\", \"" + column.NameWithSpaces + "\"},");
            }

            sb.AppendLine("");
            sb.AppendLine("         /// <summary>");
            sb.AppendLine("         /// GET: /" + _table.Name + "/" + _viewNames.ListForeach);
            sb.AppendLine("         /// </summary>");
            // sidx and sord are the sort field and direction. page is nullable so that a first
            // request without a page number still works.
            sb.AppendLine("         public IActionResult " + _viewNames.ListForeach + "(string sidx, string sord, int? page)");
            sb.AppendLine("         {");
            // An ASP.NET Core controller has no static app settings to read these from; 10 rows
            // as the list views' grids show.
            sb.AppendLine("             int rows = 10;");
            sb.AppendLine("             int numberOfPagesToShow = 10;");
            // With page null the current page is 1.
            sb.AppendLine("             int currentPage = page == null ? 1 : Convert.ToInt32(page);");
            // The start row is one-based. Page 3 with 10 rows gives 30 - 10 + 1 = 21.
            sb.AppendLine("             int startRowIndex = ((currentPage * rows) - rows) + 1;");

            if (_isUseWebApi)
            {
                sb.AppendLine("             List<" + _table.Name + "> " + _table.VariableObjCollectionName + " = null;");
                sb.AppendLine("");
                sb.AppendLine("             using (var client = new HttpClient())");
                sb.AppendLine("             {");
                sb.AppendLine("                 client.BaseAddress = new Uri(Functions.WebApiBaseAddress);");
                // The sort expression is sidx, a space and sord. With no sort given it is a single
                // space, which still goes to the Web API's SelectAll.
                sb.AppendLine("                 HttpResponseMessage response = client.GetAsync(\"api/" + _table.Name + "Api/SelectAll/?sortExpression=\" + sidx + \" \" + sord).Result;");
                sb.AppendLine("");
                // The error check ends with a throw and no else of its own, so the generated else
                // block below pairs with it.
                WriteWebApiErrorCheck(sb, "                 ");
                sb.AppendLine("                 else");
                sb.AppendLine("                 {");
                sb.AppendLine("                     var responseBody = response.Content.ReadAsStringAsync().Result;");
                sb.AppendLine("                     " + _table.VariableObjCollectionName + " = JsonConvert.DeserializeObject<List<" + _table.Name + ">>(responseBody);");
                sb.AppendLine("                 }");
                sb.AppendLine("             }");
                sb.AppendLine("");
                // The Web API returns every row, so counting and paging happen here. With 25 rows,
                // totalPages is ceiling(25 / 10) = 3, and page 3 skips 20 rows and takes the last
                // 5.
                sb.AppendLine("             int totalRecords = " + _table.VariableObjCollectionName + ".Count;");
                sb.AppendLine("             int totalPages = (int)Math.Ceiling((float)totalRecords / (float)rows);");
                sb.AppendLine("             " + _table.VariableObjCollectionName + " = " + _table.VariableObjCollectionName + ".Skip(startRowIndex - 1).Take(rows).ToList();");
            }
            else
            {
                // Without the Web API, the business object counts the rows and returns just the
                // requested page from the one-based start row.
                sb.AppendLine("             int totalRecords = " + _businessObjectName + ".GetRecordCount();");
                sb.AppendLine("             int totalPages = (int)Math.Ceiling((float)totalRecords / (float)rows);");
                sb.AppendLine("             List<" + _table.Name + "> " + _table.VariableObjCollectionName + " = " + _businessObjectName + ".SelectSkipAndTake(rows, startRowIndex, sidx + \" \" + sord);");
            }

            sb.AppendLine("");
            sb.AppendLine("             // fields and titles");
            sb.AppendLine("             string[,] fieldNames = new string[,] {");
            sb.Append(Functions.RemoveTheVeryLastComma(fieldNames.ToString()));
            sb.AppendLine("             };");
            sb.AppendLine("");
            sb.AppendLine("             // view model");
            sb.AppendLine("             " + _table.Name + "ForeachViewModel viewModel = new " + _table.Name + "ForeachViewModel();");
            sb.AppendLine("             viewModel." + _table.Name + "Data = " + _table.VariableObjCollectionName + ";");
            sb.AppendLine("             viewModel." + _table.Name + "FieldNames = fieldNames;");
            sb.AppendLine("             viewModel.TotalPages = totalPages;");
            sb.AppendLine("             viewModel.CurrentPage = currentPage;");
            // When no sort field is given, the view shows the first primary key as the sort field
            // and asc as the order.
            sb.AppendLine("             viewModel.FieldToSort = String.IsNullOrEmpty(sidx) ? \"" + _table.FirstPrimaryKeyName + "\" : sidx;");
            sb.AppendLine("             viewModel.FieldSortOrder = String.IsNullOrEmpty(sord) ? \"asc\" : sord;");
            // Trim removes the trailing space when sord is empty, so "Name " becomes "Name".
            sb.AppendLine("             viewModel.FieldToSortWithOrder = String.IsNullOrEmpty(sidx) ? \"" + _table.FirstPrimaryKeyName + "\" : (sidx + \" \" + sord).Trim();");
            sb.AppendLine("             viewModel.NumberOfPagesToShow = numberOfPagesToShow;");
            // The pager's start and end pages come from Functions helpers, so that at most
            // numberOfPagesToShow page links appear around the current page.
            sb.AppendLine("             viewModel.StartPage = Functions.GetPagerStartPage(currentPage, numberOfPagesToShow, totalPages);");
            sb.AppendLine("             viewModel.EndPage = Functions.GetPagerEndPage(viewModel.StartPage, currentPage, numberOfPagesToShow, totalPages);");
            sb.AppendLine("");
            sb.AppendLine("             return View(viewModel);");
            sb.AppendLine("         }");
        }

        /// <summary>
        /// Writes the inline grid's add post; the grid posts the model's fields.
        /// </summary>
        private void WriteListInlineAddPost(StringBuilder sb)
        {
            // Produces the action named ListInline view name plus "Add", which calls AddEdit with
            // CrudOperation.Add.
            WriteListInlinePost(sb, "Add");
        }

        private void WriteListingInlineUpdatePost(StringBuilder sb)
        {
            // Produces the action named ListInline view name plus "Update", which calls AddEdit
            // with CrudOperation.Update.
            WriteListInlinePost(sb, "Update");
        }

        /// <summary>
        /// Writes POST /Table/ListInlineAdd or /Table/ListInlineUpdate with the matching
        /// CrudOperation.
        /// </summary>
        private void WriteListInlinePost(StringBuilder sb, string operation)
        {
            sb.AppendLine("");
            sb.AppendLine("         /// <summary>");
            sb.AppendLine("         /// POST: /" + _table.Name + "/" + _viewNames.ListInline + operation);
            sb.AppendLine("         /// </summary>");
            sb.AppendLine("         [HttpPost]");
            // The action name is the inline view name with the operation appended. A view named X
            // gets XAdd and XUpdate, so their routes differ from the page's route.
            sb.AppendLine("         public IActionResult " + _viewNames.ListInline + operation + "(" + _modelName + " model)");
            sb.AppendLine("         {");
            // AddEdit takes a view model, so the posted model is wrapped in a new one before
            // saving.
            sb.AppendLine("             " + _table.Name + "ViewModel viewModel = new " + _table.Name + "ViewModel();");
            sb.AppendLine("             viewModel." + _table.Name + MyConstants.WordModel + " = model;");
            sb.AppendLine("");
            sb.AppendLine("             AddEdit" + _table.Name + "(viewModel, CrudOperation." + operation + ");");
            // The grid receives an empty json string; no record data is sent back.
            sb.AppendLine("             return Json(\"\");");
            sb.AppendLine("         }");
        }

        /// <summary>
        /// Writes a page action per qualifying foreign key column, named view name + column name.
        /// </summary>
        private void WriteListingMasteDetailOrSub(StringBuilder sb, MVCGridViewType mvcGridViewType)
        {
            foreach (Column column in _table.Columns)
            {
                if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                {
                    // The column name is appended so that each foreign key column gets its own
                    // action, e.g. the grid view name followed by CustomerID.
                    string viewName = mvcGridViewType == MVCGridViewType.MasterDetailGrid ? _viewNames.ListMasterDetailGrid + column.Name : _viewNames.ListMasterDetailSubGrid + column.Name;
                    // Both grid types fall to the default case in WriteListing, so these pages
                    // return View() without a model.
                    WriteListing(sb, viewName, mvcGridViewType);
                }
            }
        }

        private void WriteUnboundGet(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        /// <summary>");
            sb.AppendLine("        /// GET: /" + _table.Name + "/" + _viewNames.Unbound);
            sb.AppendLine("        /// </summary>");
            sb.AppendLine("        public IActionResult " + _viewNames.Unbound + "()");
            sb.AppendLine("        {");
            // The unbound form is filled from GetUnboundViewModel, which WriteCode writes under
            // the same conditions as this GET.
            sb.AppendLine("            return View(GetUnboundViewModel());");
            sb.AppendLine("        }");
        }

        private void WriteDetails(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        /// <summary>");
            // The trailing 5 in the route doc is a sample key value.
            sb.AppendLine("        /// GET: /" + _table.Name + "/" + _viewNames.RecordDetails + "/5");
            sb.AppendLine("        /// </summary>");

            // false makes the shared writer emit the public Details action instead of
            // GetUpdateViewModel.
            WriteUpdatePostAndDetailsBody(sb, false);
        }

        private void WriteUnboundPost(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        /// <summary>");
            sb.AppendLine("        /// POST: /" + _table.Name + "/" + _viewNames.Unbound);
            sb.AppendLine("        /// </summary>");
            sb.AppendLine("        [HttpPost]");
            sb.AppendLine("        public IActionResult " + _viewNames.Unbound + "(" + _table.Name + MyConstants.WordViewModel + " viewModel, string returnUrl)");
            sb.AppendLine("        {");
            // On a valid post the generated code does no save here; the user is meant to add it
            // before the redirect.
            sb.AppendLine("            if (ModelState.IsValid)");
            sb.AppendLine("            {");
            sb.AppendLine("                // do something here before redirecting");
            sb.AppendLine("");

            // ProfessionalPlus redirects to returnUrl when Url.IsLocalUrl accepts it, otherwise to
            // the controller's default action. Express goes to Home/Index.
            if (_appVersion == ApplicationVersion.ProfessionalPlus)
            {
                sb.AppendLine("                if (Url.IsLocalUrl(returnUrl))");
                sb.AppendLine("                    return Redirect(returnUrl);");
                sb.AppendLine("                else");
                sb.AppendLine("                    return RedirectToAction(\"/\");");
            }
            else
            {
                sb.AppendLine("                return RedirectToAction(\"Index\", \"Home\");");
            }

            sb.AppendLine("            }");
            sb.AppendLine("");
            sb.AppendLine("            // if we got this far, something failed, redisplay form");
            // On invalid input the form is rebuilt by the same helper the GET uses.
            sb.AppendLine("            return View(GetUnboundViewModel());");
            sb.AppendLine("        }");
        }

        private void WriteAddGet(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        /// <summary>");
            sb.AppendLine("        /// GET: /" + _table.Name + "/" + _viewNames.AddRecord);
            sb.AppendLine("        /// </summary>");
            sb.AppendLine("        public IActionResult " + _viewNames.AddRecord + "()");
            sb.AppendLine("        {");
            // GetAddViewModel returns the view result itself, so the GET only forwards it.
            sb.AppendLine("            return GetAddViewModel();");
            sb.AppendLine("        }");
        }

        /// <summary>
        /// Writes the add page's post, or the Web API's Insert action.
        /// </summary>
        private void WriteAddPost(StringBuilder sb)
        {
            // The Web API's Insert reads the model from the json body and returns AddEdit's Ok
            // result.
            if (_controllerBaseType == ControllerBaseType.ApiControllerBase)
            {
                sb.AppendLine("");
                sb.AppendLine("         /// <summary>");
                sb.AppendLine("         /// Inserts/Adds/Creates a new record in the database");
                sb.AppendLine("         /// </summary>");
                sb.AppendLine("         /// <param name=\"model\">Pass the " + _table.Name + MyConstants.WordModel + " here.</param>");
                sb.AppendLine("         [HttpPost]");
                sb.AppendLine("         public IActionResult Insert([FromBody] " + _modelName + " model)");
                sb.AppendLine("         {");
                sb.AppendLine("             return AddEdit" + _table.Name + "(model, CrudOperation.Add);");
                sb.AppendLine("         }");
                return;
            }

            sb.AppendLine("");
            sb.AppendLine("        /// <summary>");
            sb.AppendLine("        /// POST: /" + _table.Name + "/" + _viewNames.AddRecord);
            sb.AppendLine("        /// </summary>");
            sb.AppendLine("        [HttpPost]");
            // The web app's post binds the whole view model and the page to return to.
            sb.AppendLine("        public IActionResult " + _viewNames.AddRecord + "(" + _table.Name + MyConstants.WordViewModel + " viewModel, string returnUrl)");
            sb.AppendLine("        {");
            // The body returns on success and falls through on invalid input or a failed save, so
            // the line after it is the fallback.
            WriteAddOrUpdatePostBody(sb, "add new record", "Add");
            // The fallback rebuilds a blank add form with fresh drop-down data. The errors stay in
            // ModelState and are shown on the form.
            sb.AppendLine("            return GetAddViewModel();");
            sb.AppendLine("        }");
        }

        /// <summary>
        /// The body shared by the add and update posts: save through AddEdit, then go back.
        /// </summary>
        private void WriteAddOrUpdatePostBody(StringBuilder sb, string comment, string operation)
        {
            // The body ends without a return, which is why each caller appends its own fallback
            // return after it.
            sb.AppendLine("            if (ModelState.IsValid)");
            sb.AppendLine("            {");
            sb.AppendLine("                try");
            sb.AppendLine("                {");
            sb.AppendLine("                    // " + comment);
            sb.AppendLine("                    AddEdit" + _table.Name + "(viewModel, CrudOperation." + operation + ");");
            sb.AppendLine("");
            // Url.IsLocalUrl lets the redirect go only to a local path; any other returnUrl falls
            // back to Index.
            sb.AppendLine("                    if (Url.IsLocalUrl(returnUrl))");
            sb.AppendLine("                        return Redirect(returnUrl);");
            sb.AppendLine("                    else");
            sb.AppendLine("                        return RedirectToAction(\"Index\");");
            sb.AppendLine("                }");
            sb.AppendLine("                catch (Exception ex)");
            sb.AppendLine("                {");
            // The exception message goes into ModelState under an empty key, so the redisplayed
            // form can show it as a model-wide error.
            sb.AppendLine("                    ModelState.AddModelError(\"\", ex.Message);");
            sb.AppendLine("                }");
            sb.AppendLine("            }");
            sb.AppendLine("");
            sb.AppendLine("            // if we got this far, something failed, redisplay form");
        }

        private void WriteGetAddViewModel(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        private IActionResult GetAddViewModel()");
            sb.AppendLine("        {");
            sb.AppendLine("            " + _table.Name + MyConstants.WordViewModel + " viewModel = new " + _table.Name + MyConstants.WordViewModel + "();");
            // A null model leaves every form field empty for a new record.
            sb.AppendLine("            viewModel." + _table.Name + MyConstants.WordModel + " = null;");
            sb.AppendLine("            viewModel.Operation = CrudOperation.Add;");
            // The controller and action names tell the shared form view where to post.
            sb.AppendLine("            viewModel.ViewControllerName = \"" + _table.Name + "\";");
            sb.AppendLine("            viewModel.ViewActionName = \"" + _viewNames.AddRecord + "\";");

            WriteViewModelAssignments(sb);
            // When no Referer header is present, the form's cancel or return target is Index.
            WriteViewReturnUrl(sb, "Index");

            sb.AppendLine("");
            sb.AppendLine("            return View(viewModel);");
            sb.AppendLine("        }");
        }

        /// <summary>
        /// The page the form returns to: the referring page, else the given one.
        /// </summary>
        private void WriteViewReturnUrl(StringBuilder sb, string defaultUrl)
        {
            sb.AppendLine("");
            // Request.Headers returns an empty value when the header is missing, which
            // IsNullOrEmpty catches.
            sb.AppendLine("            if (!String.IsNullOrEmpty(Request.Headers[\"Referer\"]))");
            // Only the path and query of the referring page are kept, e.g.
            // /Orders/ListCrud?page=2, so the later IsLocalUrl check on the post accepts it.
            sb.AppendLine("                viewModel.ViewReturnUrl = new Uri(Request.Headers[\"Referer\"]).PathAndQuery;");
            sb.AppendLine("            else");
            sb.AppendLine("                viewModel.ViewReturnUrl = \"" + defaultUrl + "\";");
        }

        private void WriteUpdateGet(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        /// <summary>");
            sb.AppendLine("        /// GET: /" + _table.Name + "/" + _viewNames.UpdateRecord + "/5");
            sb.AppendLine("        /// </summary>");
            // Takes the same key parameters as GetUpdateViewModel and passes them on unchanged.
            sb.AppendLine("        public IActionResult " + _viewNames.UpdateRecord + "(" + GetPrimaryKeysAndType() + ")");
            sb.AppendLine("        {");
            sb.AppendLine("            return GetUpdateViewModel(" + GetPrimaryKeys() + ");");
            sb.AppendLine("        }");
        }

        /// <summary>
        /// "int id" for a single key, else every key with its type.
        /// </summary>
        private string GetPrimaryKeysAndType()
        {
            // With a single key the parameter is named id, so the default route's id segment binds
            // it. For example, an int key gives "int id" and /Table/Update/5 binds 5.
            if (_table.PrimaryKeyCount > 1)
            {
                // Composite keys get one typed parameter per key column, as Functions names them.
                return Functions.GetCommaDelimitedPrimaryKeysAndType(_table, Language.CSharp);
            }

            return _table.FirstPrimaryKeySystemType + " id";
        }

        /// <summary>
        /// "id" for a single key, else every key.
        /// </summary>
        private string GetPrimaryKeys()
        {
            if (_table.PrimaryKeyCount > 1)
            {
                // The names must match the parameters from GetPrimaryKeysAndType, because the
                // generated code forwards those parameters by name.
                return Functions.GetCommaDelimitedPrimaryKeys(_table, Language.CSharp, true, false, false);
            }

            // The single key is passed as id, the same name GetPrimaryKeysAndType declares.
            return "id";
        }

        /// <summary>
        /// Writes the details page action, or GetUpdateViewModel: both read the record by key
        /// into the view model.
        /// </summary>
        private void WriteUpdatePostAndDetailsBody(StringBuilder sb, bool isFromGetUpdateViewModel)
        {
            if (isFromGetUpdateViewModel)
            {
                // Private and returning IActionResult, so the update GET and the update post's
                // fallback can return its view directly.
                sb.AppendLine("        private IActionResult GetUpdateViewModel(" + GetPrimaryKeysAndType() + ")");
            }
            else
            {
                sb.AppendLine("        public IActionResult " + _viewNames.RecordDetails + "(" + GetPrimaryKeysAndType() + ")");
            }

            sb.AppendLine("        {");
            sb.AppendLine("            // select a record by primary key(s)");
            // Loads the stored record with the same key parameters the action received.
            sb.AppendLine("            " + _businessObjectName + " " + _table.VariableObjName + " = " + _businessObjectName + ".SelectByPrimaryKey(" + GetPrimaryKeys() + ");");
            sb.AppendLine("");
            sb.AppendLine("            // assign values to the model");
            sb.AppendLine("            " + _modelName + " model = new " + _modelName + "();");

            // Every column is copied into the model, computed ones included, so the form can show
            // them even though AddEdit does not save them.
            foreach (Column column in _table.Columns)
            {
                sb.AppendLine("            model." + column.Name + " = " + _table.VariableObjName + "." + column.Name + ";");
            }

            sb.AppendLine("");
            sb.AppendLine("            // assign values to the view model");
            sb.AppendLine("            " + _table.Name + MyConstants.WordViewModel + " viewModel = new " + _table.Name + MyConstants.WordViewModel + "();");
            sb.AppendLine("            viewModel." + _table.Name + MyConstants.WordModel + " = model;");

            // Only the update form needs an operation and a post target; the details page is
            // read-only.
            if (isFromGetUpdateViewModel)
            {
                sb.AppendLine("            viewModel.Operation = CrudOperation.Update;");
                sb.AppendLine("            viewModel.ViewControllerName = \"" + _table.Name + "\";");
                sb.AppendLine("            viewModel.ViewActionName = \"" + _viewNames.UpdateRecord + "\";");
            }

            WriteViewModelAssignments(sb);
            WriteViewReturnUrl(sb, "Index");

            sb.AppendLine("");
            sb.AppendLine("            return View(viewModel);");
            sb.AppendLine("        }");
        }

        /// <summary>
        /// Writes the update page's post, or the Web API's Update action.
        /// </summary>
        private void WriteUpdatePost(StringBuilder sb)
        {
            sb.AppendLine("");

            // The Web API's Update reads the model, keys included, from the json body and saves
            // through AddEdit.
            if (_controllerBaseType == ControllerBaseType.ApiControllerBase)
            {
                sb.AppendLine("         /// <summary>");
                sb.AppendLine("         /// Updates an existing record in the database by primary key.  Pass the primary key in the " + _table.Name + MyConstants.WordModel);
                sb.AppendLine("         /// </summary>");
                sb.AppendLine("         /// <param name=\"model\">Pass the " + _table.Name + MyConstants.WordModel + " here.</param>");
                sb.AppendLine("         [HttpPost]");
                sb.AppendLine("         public IActionResult Update([FromBody] " + _modelName + " model)");
                sb.AppendLine("         {");
                sb.AppendLine("             return AddEdit" + _table.Name + "(model, CrudOperation.Update);");
                sb.AppendLine("         }");
                return;
            }

            sb.AppendLine("        /// <summary>");
            sb.AppendLine("        /// POST: /" + _table.Name + "/" + _viewNames.UpdateRecord + "/5");
            sb.AppendLine("        /// </summary>");
            sb.AppendLine("        [HttpPost]");
            // The key parameters come first, matching the GET's route, followed by the bound view
            // model and returnUrl.
            sb.AppendLine("        public IActionResult " + _viewNames.UpdateRecord + "(" + GetPrimaryKeysAndType() + ", " + _table.Name + MyConstants.WordViewModel + " viewModel, string returnUrl)");
            sb.AppendLine("        {");
            WriteAddOrUpdatePostBody(sb, "update record", "Update");
            // On failure the form is refilled from the stored record by key. Any errors stay in
            // ModelState.
            sb.AppendLine("            return GetUpdateViewModel(" + GetPrimaryKeys() + ");");
            sb.AppendLine("        }");
        }

        private void WriteGetUpdateViewModel(StringBuilder sb)
        {
            sb.AppendLine("");
            // true makes the shared writer emit GetUpdateViewModel, with the Update operation and
            // the form's post target.
            WriteUpdatePostAndDetailsBody(sb, true);
        }

        /// <summary>
        /// Writes AddEdit: saves the model through the business object, or, in the web app with
        /// the Web API, posts it to the Web API's Insert or Update.
        /// </summary>
        private void WriteAddEdit(StringBuilder sb)
        {
            sb.AppendLine("");

            // The Web API version takes the model and returns IActionResult. The web app version
            // takes the view model, unwraps the model and returns nothing, so its callers handle
            // errors through exceptions.
            if (_controllerBaseType == ControllerBaseType.ApiControllerBase)
            {
                sb.AppendLine("         private IActionResult AddEdit" + _table.Name + "(" + _modelName + " model, CrudOperation operation)");
                sb.AppendLine("         {");
            }
            else
            {
                sb.AppendLine("        /// <summary>");
                sb.AppendLine("        /// Adds or updates the record of the view model's " + _table.Name + MyConstants.WordModel);
                sb.AppendLine("        /// </summary>");
                sb.AppendLine("        private void AddEdit" + _table.Name + "(" + _table.Name + MyConstants.WordViewModel + " viewModel, CrudOperation operation)");
                sb.AppendLine("        {");
                sb.AppendLine("            " + _modelName + " model = viewModel." + _table.Name + MyConstants.WordModel + ";");
            }

            // Only the web app posts to the Web API. The Web API itself always uses the business
            // object branch.
            if (_isUseWebApi && _controllerBaseType == ControllerBaseType.ControllerBase)
            {
                sb.AppendLine("             string serializedModel = JsonConvert.SerializeObject(model);");
                sb.AppendLine("");
                sb.AppendLine("             using (var client = new HttpClient())");
                sb.AppendLine("             {");
                sb.AppendLine("                 client.BaseAddress = new Uri(Functions.WebApiBaseAddress);");
                sb.AppendLine("                 HttpResponseMessage response;");
                sb.AppendLine("");
                sb.AppendLine("                 if (operation == CrudOperation.Add)");
                // Posts the json model to the Web API's Insert or Update action, both written by
                // WriteAddPost and WriteUpdatePost in the Web API file.
                sb.AppendLine("                     response = client.PostAsync(\"api/" + _table.Name + "Api/Insert\", new StringContent(serializedModel, Encoding.UTF8, \"application/json\")).Result;");
                sb.AppendLine("                 else");
                sb.AppendLine("                     response = client.PostAsync(\"api/" + _table.Name + "Api/Update\", new StringContent(serializedModel, Encoding.UTF8, \"application/json\")).Result;");
                sb.AppendLine("");
                // A failed status throws, and the add and update post bodies catch the exception
                // as a model error.
                WriteWebApiErrorCheck(sb, "                 ");
                sb.AppendLine("             }");
            }
            else
            {
                sb.AppendLine("             " + _businessObjectName + " " + _table.VariableObjName + ";");
                sb.AppendLine("");
                sb.AppendLine("             if (operation == CrudOperation.Add)");
                // A new business object is created for Add. For Update the existing record is
                // loaded, so values not taken from the model are kept.
                sb.AppendLine("                " + _table.VariableObjName + " = new " + _businessObjectName + "();");
                sb.AppendLine("             else");

                if (_table.PrimaryKeyCount > 1)
                {
                    // With composite keys, every key value is taken from the posted model.
                    sb.AppendLine("                " + _table.VariableObjName + " = " + _businessObjectName + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedModelDotPrimaryKeys(_table, _dotNetType) + ");");
                }
                else
                {
                    sb.AppendLine("                " + _table.VariableObjName + " = " + _businessObjectName + ".SelectByPrimaryKey(model." + _table.FirstPrimaryKeyName + ");");
                }

                sb.AppendLine("");

                foreach (Column column in _table.Columns)
                {
                    // Computed columns are skipped, since their values come from the database
                    // rather than the model.
                    if (!column.IsComputed)
                    {
                        sb.AppendLine("             " + _table.VariableObjName + "." + column.Name + " = model." + column.Name + ";");
                    }
                }

                sb.AppendLine("");
                // The operation chooses Insert or Update on the same filled object.
                sb.AppendLine("             if (operation == CrudOperation.Add)");
                sb.AppendLine("                 " + _table.VariableObjName + ".Insert();");
                sb.AppendLine("             else");
                sb.AppendLine("                 " + _table.VariableObjName + ".Update();");
            }

            // Only the Web API version has a return value. Ok gives the caller a success status
            // with no body.
            if (_controllerBaseType == ControllerBaseType.ApiControllerBase)
            {
                sb.AppendLine("");
                sb.AppendLine("             return Ok();");
            }

            sb.AppendLine("         }");
        }

        /// <summary>
        /// Throws with the status of a failed Web API call.
        /// </summary>
        private void WriteWebApiErrorCheck(StringBuilder sb, string indent)
        {
            // The check writes an if with no else. Callers that read the response then emit their
            // own else block straight after it.
            sb.AppendLine(indent + "if (!response.IsSuccessStatusCode)");
            // The exception text includes the status code, the reason phrase and the request
            // message description.
            sb.AppendLine(indent + "    throw new Exception(\"Error Status Code: \" + response.StatusCode.ToString() + \" Error Reason: \" + response.ReasonPhrase + \" Error Message: \" + response.RequestMessage.ToString());");
        }

        /// <summary>
        /// Writes Delete by primary key(s): the web app's post (through the Web API when it is
        /// used) or the Web API's delete action.
        /// </summary>
        private void WriteDelete(StringBuilder sb)
        {
            // Parameter doc lines are built first but used only by the Web API's Delete.
            StringBuilder paramComments = new StringBuilder();

            if (_table.PrimaryKeyCount > 1)
            {
                // One doc line per key column, named in camel style like the parameters Functions
                // generates.
                foreach (Column column in _table.PrimaryKeyColumns)
                {
                    paramComments.AppendLine("         /// <param name=\"" + column.NameCamelStyle + "\">" + column.Name + "</param>");
                }
            }
            else
            {
                paramComments.AppendLine("         /// <param name=\"id\">" + _table.FirstPrimaryKeyName + "</param>");
            }

            if (_controllerBaseType == ControllerBaseType.ApiControllerBase)
            {
                sb.AppendLine("");
                sb.AppendLine("         /// <summary>");
                sb.AppendLine("         /// Deletes an existing record by primary key");
                sb.AppendLine("         /// </summary>");
                sb.Append(paramComments.ToString());
                sb.AppendLine("         [HttpDelete]");
                // Takes the same key parameters as the other key-based actions, so one key gives
                // api/TableApi/Delete/5.
                sb.AppendLine("         public IActionResult Delete(" + GetPrimaryKeysAndType() + ")");
                sb.AppendLine("         {");
                sb.AppendLine("             " + _businessObjectName + ".Delete(" + GetPrimaryKeys() + ");");
                sb.AppendLine("             return Ok();");
                sb.AppendLine("         }");
                return;
            }

            sb.AppendLine("");
            sb.AppendLine("        /// <summary>");
            sb.AppendLine("        /// POST: /" + _table.Name + "/Delete/5");
            sb.AppendLine("        /// </summary>");
            sb.AppendLine("        [HttpPost]");
            sb.AppendLine("        public IActionResult Delete(" + GetPrimaryKeysAndType() + ", " + _table.Name + MyConstants.WordViewModel + " viewModel, string returnUrl)");
            sb.AppendLine("        {");

            // With the Web API, the web app forwards the delete. A single key goes on the path and
            // composite keys go after "?" as a query string.
            if (_isUseWebApi)
            {
                string queryStringKeys = "id";
                string queryStringPrefix = string.Empty;

                if (_table.PrimaryKeyCount > 1)
                {
                    queryStringKeys = Functions.GetQueryStringDelimitedPrimaryKeys(_table, Language.CSharp, null);
                    queryStringPrefix = "?";
                }

                sb.AppendLine("             using (var client = new HttpClient())");
                sb.AppendLine("             {");
                sb.AppendLine("                 client.BaseAddress = new Uri(Functions.WebApiBaseAddress);");
                // The generated line appends the key expression at run time. With a single key of
                // 5 it requests api/TableApi/Delete/5.
                sb.AppendLine("                 HttpResponseMessage response = client.DeleteAsync(\"api/" + _table.Name + "Api/Delete/" + queryStringPrefix + "\" + " + queryStringKeys + ").Result;");
                sb.AppendLine("");
                WriteWebApiErrorCheck(sb, "                 ");
                sb.AppendLine("");
                // On success both branches return json true. A failed Web API call throws before
                // this line.
                sb.AppendLine("                 return Json(true);");
                sb.AppendLine("             }");
            }
            else
            {
                sb.AppendLine("            " + _businessObjectName + ".Delete(" + GetPrimaryKeys() + ");");
                sb.AppendLine("            return Json(true);");
            }

            sb.AppendLine("        }");
        }

        /// <summary>
        /// Writes the CRUD page's post: adds or updates (by the submit button), then redisplays.
        /// </summary>
        private void WriteListingPost(StringBuilder sb, string action)
        {
            sb.AppendLine("");
            sb.AppendLine("        /// <summary>");
            sb.AppendLine("        /// POST: /" + _table.Name + "/" + action);
            sb.AppendLine("        /// </summary>");
            sb.AppendLine("        [HttpPost]");
            // inputSubmit is the clicked submit button's value. Only "Update" updates; any other
            // value, or none, adds.
            sb.AppendLine("        public IActionResult " + action + "(string inputSubmit, " + _table.Name + MyConstants.WordViewModel + " viewModel)");
            sb.AppendLine("        {");
            sb.AppendLine("            if (ModelState.IsValid)");
            sb.AppendLine("            {");
            sb.AppendLine("                CrudOperation operation = CrudOperation.Add;");
            sb.AppendLine("");
            sb.AppendLine("                if (inputSubmit == \"Update\")");
            sb.AppendLine("                    operation = CrudOperation.Update;");
            sb.AppendLine("");
            sb.AppendLine("                try");
            sb.AppendLine("                {");
            // A failed save is caught and stored as a model error. The page then redisplays with
            // the message.
            sb.AppendLine("                    AddEdit" + _table.Name + "(viewModel, operation);");
            sb.AppendLine("                }");
            sb.AppendLine("                catch (Exception ex)");
            sb.AppendLine("                {");
            sb.AppendLine("                    ModelState.AddModelError(\"\", ex.Message);");
            sb.AppendLine("                }");
            sb.AppendLine("            }");
            sb.AppendLine("");
            // The page is always redisplayed with a fresh view model, not redirected, so the grid
            // reloads its rows.
            sb.AppendLine("            return View(GetViewModel());");
            sb.AppendLine("        }");
        }

        private void WriteGetUnboundViewModel(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        private " + _table.Name + "ViewModel GetUnboundViewModel()");
            sb.AppendLine("        {");
            sb.AppendLine("            " + _table.Name + MyConstants.WordViewModel + " viewModel = new " + _table.Name + MyConstants.WordViewModel + "();");

            // Only ProfessionalPlus sets the controller name and a return url, with the site root
            // as its default. Express returns a bare view model.
            if (_appVersion == ApplicationVersion.ProfessionalPlus)
            {
                sb.AppendLine("            viewModel." + _table.Name + MyConstants.WordModel + " = null;");
                sb.AppendLine("            viewModel.ViewControllerName = \"" + _table.Name + "\";");
                WriteViewReturnUrl(sb, "/");
            }

            sb.AppendLine("");
            sb.AppendLine("            return viewModel;");
            sb.AppendLine("        }");
        }

        /// <summary>
        /// Writes GetViewModel, the view model of the CRUD, Search and Inline pages.
        /// </summary>
        private void WriteModel(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        private " + _table.Name + MyConstants.WordViewModel + " GetViewModel()");
            sb.AppendLine("        {");
            sb.AppendLine("            " + _table.Name + MyConstants.WordViewModel + " viewModel = new " + _table.Name + MyConstants.WordViewModel + "();");
            // A null model gives the page's add form empty fields. The drop-down data is filled
            // next.
            sb.AppendLine("            viewModel." + _table.Name + MyConstants.WordModel + " = null;");

            WriteViewModelAssignments(sb);

            sb.AppendLine("");
            sb.AppendLine("            return viewModel;");
            sb.AppendLine("        }");
        }

        /// <summary>
        /// Writes a grid's data: GridData{action} in the web app or SelectSkipAndTake{action} in
        /// the Web API, a page of rows in the jqGrid json shape, sorted by sidx and sord. Action
        /// "" is every row, "search" the filtered rows, "totals" every row with the money and
        /// decimal totals, "groupedby"/"totalsgroupedby" the rows grouped by _currentColumn.
        /// </summary>
        private void WriteGridData(StringBuilder sb, string action)
        {
            // Maps the action to a method name suffix: "" gives no suffix, "search" WithFilters
            // plus a filters parameter, "totals" WithTotals, and the grouped ones GroupedBy or
            // TotalsGroupedBy plus the current column's name.
            string actionName = "";
            string parameterName = "";
            if (action == "totals")
            {
                actionName = "WithTotals";
            }
            else if (action == "groupedby")
            {
                // _currentColumn must already be set by WriteGridDataForGroupedBy, or this read
                // fails.
                actionName = "GroupedBy" + _currentColumn.Name;
            }
            else if (action == "totalsgroupedby")
            {
                actionName = "TotalsGroupedBy" + _currentColumn.Name;
            }
            else if (action == "search")
            {
                actionName = "WithFilters";
                parameterName = ", string filters";
            }

            // The Web API version returns a plain object so ASP.NET Core serializes it, and its
            // name starts with SelectSkipAndTake instead of GridData.
            if (_controllerBaseType == ControllerBaseType.ApiControllerBase)
            {
                sb.AppendLine("");
                sb.AppendLine("         /// <summary>");
                sb.AppendLine("         /// Use in a JQGrid plugin.  Selects records as a collection (List) of " + _table.Name + " sorted by the sortByExpression.");

                if (action == "search")
                {
                    sb.AppendLine("         /// Also returns total pages, current page, and total records based on the search filters.");
                    sb.AppendLine("         /// </summary>");
                    sb.AppendLine("         /// <param name=\"_search\">true or false</param>");
                    sb.AppendLine("         /// <param name=\"nd\">nd</param>");
                    sb.AppendLine("         /// <param name=\"rows\">Number of rows to retrieve</param>");
                    sb.AppendLine("         /// <param name=\"page\">Current page</param>");
                    sb.AppendLine("         /// <param name=\"sidx\">Field to sort.  Can be an empty string.</param>");
                    sb.AppendLine("         /// <param name=\"sord\">asc or an empty string = ascending.  desc = descending</param>");
                    sb.AppendLine("         /// <param name=\"filters\">Optional.  Filters used in search</param>");
                    sb.AppendLine("         /// <returns>Serialized " + _businessObjectName + " collection in json format for use in a JQGrid plugin</returns>");
                    sb.AppendLine("         [HttpGet]");
                    // The search action also takes _search and nd, which jqGrid sends with a
                    // search request. filters is optional and defaults to an empty string.
                    sb.AppendLine("         public object SelectSkipAndTakeWithFilters(string _search, string nd, int rows, int page, string sidx, string sord, string filters = \"\")");
                }
                else
                {
                    sb.AppendLine("         /// Also returns total pages, current page, and total records.");
                    sb.AppendLine("         /// </summary>");
                    sb.AppendLine("         /// <param name=\"sidx\">Field to sort.  Can be an empty string.</param>");
                    sb.AppendLine("         /// <param name=\"sord\">asc or an empty string = ascending.  desc = descending</param>");
                    sb.AppendLine("         /// <param name=\"page\">Current page</param>");
                    sb.AppendLine("         /// <param name=\"rows\">Number of rows to retrieve</param>");
                    sb.AppendLine("         /// <returns>Serialized " + _businessObjectName + " collection in json format for use in a JQGrid plugin</returns>");
                    sb.AppendLine("         [HttpGet]");
                    sb.AppendLine("         public object SelectSkipAndTake" + actionName + "(string sidx, string sord, int page, int rows" + parameterName + ")");
                }
            }
            else
            {
                sb.AppendLine("");
                sb.AppendLine("        /// <summary>");
                sb.AppendLine("        /// GET: /" + _table.Name + "/GridData" + actionName);
                sb.AppendLine("        /// </summary>");
                // In the web app the action is GridData plus the suffix, e.g. GridDataWithFilters,
                // called with jqGrid's sidx, sord, page and rows.
                sb.AppendLine("        public IActionResult GridData" + actionName + "(string sidx, string sord, int page, int rows" + parameterName + ")");
            }

            sb.AppendLine("        {");

            if (action == "search")
            {
                // Search reads the filtered rows, or every row when there are no filters, already
                // sorted.
                sb.AppendLine("            List<" + _businessObjectName + "> " + _table.VariableObjCollectionName + " = GetFilteredData(sidx, sord, filters);");
            }
            else if (_generateFrom == DatabaseObjectToGenerateFrom.Tables)
            {
                // A table source reads every row sorted and pages the list below.
                sb.AppendLine("            List<" + _businessObjectName + "> " + _table.VariableObjCollectionName + " = " + _businessObjectName + ".SelectAll(sidx + \" \" + sord);");
            }
            else
            {
                // A view's business object has no SelectAll: it reads one page and counts the rows.
                sb.AppendLine("            int totalRecords;");
                // For a view, the one-based start row is computed and the business object returns
                // only that page and the full count through totalRecords. Page 2 with 10 rows
                // gives start row 11.
                sb.AppendLine("            int startRowIndex = ((page * rows) - rows) + 1;");
                sb.AppendLine("            List<" + _businessObjectName + "> " + _table.VariableObjCollectionName + " = " + _businessObjectName + ".SelectSkipAndTake(rows, startRowIndex, out totalRecords, sidx + \" \" + sord);");
            }

            // A list holding every row is paged here. A view's list already holds one page, so it
            // is used as it is.
            bool isPagedHere = action == "search" || _generateFrom == DatabaseObjectToGenerateFrom.Tables;
            sb.AppendLine("");
            // The zero-based page index: page 2 gives 1, which skips 10 rows when pageSize is 10.
            sb.AppendLine("            int pageIndex = Convert.ToInt32(page) - 1;");
            sb.AppendLine("            int pageSize = rows;");

            if (isPagedHere)
            {
                // The full list's count is the total. A view source declared totalRecords before
                // the call instead.
                sb.AppendLine("            int totalRecords = " + _table.VariableObjCollectionName + ".Count;");
            }

            // 35 rows at 10 per page gives ceiling(3.5) = 4 pages.
            sb.AppendLine("            int totalPages = (int)Math.Ceiling((float)totalRecords / (float)pageSize);");
            // The rows of the page itself. With 35 rows and page 4, this skips 30 and takes the
            // remaining 5.
            sb.AppendLine("            var paged" + _table.Name + "Col = " + _table.VariableObjCollectionName + (isPagedHere ? ".Skip(pageIndex * pageSize).Take(pageSize);" : ";"));
            sb.AppendLine("");
            // A null list is answered with the text of an empty grid result.
            sb.AppendLine("            if (" + _table.VariableObjCollectionName + " == null)");

            if (_controllerBaseType == ControllerBaseType.ApiControllerBase)
            {
                sb.AppendLine("                return \"{ total = 0, page = 0, records = 0, rows = null }\";");
            }
            else
            {
                sb.AppendLine("                return Json(\"{ total = 0, page = 0, records = 0, rows = null }\");");
            }

            sb.AppendLine("");
            // The anonymous object uses jqGrid's default json reader fields: total pages, current
            // page, record count and rows, where each row has an id and a cell array.
            sb.AppendLine("            var jsonData = new");
            sb.AppendLine("            {");
            sb.AppendLine("                total = totalPages,");
            sb.AppendLine("                page = page,");
            sb.AppendLine("                records = totalRecords,");

            // Only the totals grid gets userdata, which holds the column sums of the whole list.
            if (action == "totals")
            {
                WriteColumnTotals(sb);
            }

            sb.AppendLine("                rows = (");
            sb.AppendLine("                    from " + _table.VariableObjName + " in paged" + _table.Name + "Col");
            sb.AppendLine("                    select new");
            sb.AppendLine("                    {");

            // Only a table source writes a row id. A view's rows get cells only.
            if (_generateFrom == DatabaseObjectToGenerateFrom.Tables)
            {
                if (_table.PrimaryKeyCount > 1)
                {
                    int counter = 1;
                    string ids = string.Empty;
                    string stringConversion = string.Empty;

                    // Composite keys are joined into one id, e.g. orderLine.OrderId.ToString() +
                    // orderLine.LineNo.ToString().
                    foreach (Column column in _table.PrimaryKeyColumns)
                    {
                        // Non-string keys are converted so that the key parts join as strings.
                        // Once set, the conversion is also appended to every later key.
                        if (column.SystemType.ToLower() != "string")
                        {
                            stringConversion = ".ToString()";
                        }

                        ids = ids + _table.VariableObjName + "." + column.Name + stringConversion;

                        // " + " goes between key parts only. For two keys the loop yields
                        // A.ToString() + B.ToString(), so keys 12 and 3 give the id "123".
                        if (counter < _table.PrimaryKeyCount)
                        {
                            ids += " + ";
                        }

                        counter++;
                    }

                    sb.AppendLine("                        id = " + ids + ",");
                }
                else
                {
                    sb.AppendLine("                        id = " + _table.VariableObjName + "." + _table.FirstPrimaryKeyName + ",");
                }
            }

            // Every cell is written as a string, so each column below needs its own conversion.
            sb.AppendLine("                        cell = new string[] {");

            StringBuilder sbCell = new StringBuilder();
            string item = "                            " + _table.VariableObjName + ".";
            foreach (Column column in _table.Columns)
            {
                // A nullable string foreign key whose table is selected shows "" when null or
                // empty. Otherwise it is written as it is.
                if (column.IsNullable && column.IsForeignKey && column.IsStringField)
                {
                    if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                    {
                        sbCell.AppendLine("                            !String.IsNullOrEmpty(" + _table.VariableObjName + "." + column.Name + ") ? " + _table.VariableObjName + "." + column.Name + " : \"\",");
                    }
                    else
                    {
                        sbCell.AppendLine(item + column.Name + ",");
                    }
                }
                // datetime; ToString("d") is the short date, ToShortDateString is not in .NET Core 1.x
                else if (column.SystemTypeNative.ToLower() == "datetime")
                {
                    if (column.IsNullable)
                    {
                        sbCell.AppendLine(item + column.Name + ".HasValue ? " + _table.VariableObjName + "." + column.Name + ".Value.ToString(\"d\") : \"\",");
                    }
                    else
                    {
                        sbCell.AppendLine(item + column.Name + ".ToString(\"d\"),");
                    }
                }
                // number datatypes
                else if (column.IsNullable && column.SQLDataType != SQLType.bit && column.SystemTypeNative.ToLower() != "string")
                {
                    if (column.SQLDataType == SQLType.xml)
                    {
                        sbCell.AppendLine(item + column.Name + " != null ? " + _table.VariableObjName + "." + column.Name + ".ToString(System.Xml.Linq.SaveOptions.DisableFormatting) : \"\",");
                    }
                    else
                    {
                        sbCell.AppendLine(item + column.Name + ".HasValue ? " + _table.VariableObjName + "." + column.Name + ".Value.ToString() : \"\",");
                    }
                }
                else if (column.SystemTypeNative.ToLower() != "string")
                {
                    sbCell.AppendLine(item + column.Name + ".ToString(),");
                }
                else
                {
                    sbCell.AppendLine(item + column.Name + ",");
                }
            }

            // The grouped grids add the text of the row's foreign key record, e.g.
            // orders.Customer.Value.Name.
            if (action == "groupedby" || action == "totalsgroupedby")
            {
                string stringConversion = string.Empty;

                // A display field that is not a string is converted so that the cell stays a
                // string.
                if (_currentFkTable.DataTextFieldSystemType.ToLower() != "string")
                {
                    stringConversion = ".ToString()";
                }

                // A nullable foreign key with no value shows "" instead of reading the referenced
                // record.
                if (_currentColumn.IsNullable)
                {
                    sbCell.AppendLine("                            " + _table.VariableObjName + "." + _currentColumn.Name + " == null ? \"\" : " + _table.VariableObjName + "." + _currentFkTableName + ".Value." + _currentFkTable.DataTextField + stringConversion + ",");
                }
                else
                {
                    sbCell.AppendLine(item + _currentFkTableName + ".Value." + _currentFkTable.DataTextField + stringConversion + ",");
                }
            }

            // The trailing comma is taken off the last cell line before the array is closed.
            sb.Append(Functions.RemoveTheVeryLastComma(sbCell.ToString()));
            sb.AppendLine("                        }");
            sb.AppendLine("                    }");
            sb.AppendLine("                ).ToArray()");
            sb.AppendLine("            };");
            sb.AppendLine("");

            if (_controllerBaseType == ControllerBaseType.ApiControllerBase)
            {
                // The Web API returns the object and lets ASP.NET Core serialize it. The web app
                // wraps it in Json.
                sb.AppendLine("            return jsonData;");
            }
            else
            {
                sb.AppendLine("            return Json(jsonData);");
            }

            sb.AppendLine("        }");
        }

        /// <summary>
        /// For each qualifying foreign key column: the grouped page (web app only) and, when
        /// asked, its grid data, named after the column.
        /// </summary>
        private void WriteGridDataForGroupedBy(StringBuilder sb, string action, bool isWriteGridData)
        {
            // A comma-separated list of the foreign key table names already seen. It decides when
            // a repeated table needs a counter in its property name.
            StringBuilder sbForeignTables = new StringBuilder();
            int foreignTableCount = 0;

            foreach (Column column in _table.Columns)
            {
                // a grid for each foreign key column whose table is selected
                if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                {
                    string fkTableNameWithCounter = column.ForeignKeyTable.Name;

                    // a counter for a table with more than one foreign key to the same table,
                    // e.g. Orders' Address and Address1, as the business object names them
                    if (("," + sbForeignTables.ToString()).Contains("," + column.ForeignKeyTable.Name + ","))
                    {
                        foreignTableCount++;
                        // The counter is not reset between tables. The first repeat of any table
                        // gets 1, the next repeat 2, and so on.
                        fkTableNameWithCounter += foreignTableCount.ToString();
                    }

                    sbForeignTables.Append(column.ForeignKeyTable.Name + ",");

                    // a self reference, like an employee's ReportsTo, gets the column name added
                    if (_table.Name == column.ForeignKeyTable.Name)
                    {
                        // A foreign key to its own table gets the column name appended, e.g.
                        // Employees plus ReportsTo.
                        fkTableNameWithCounter += column.Name;
                    }

                    // All three fields are set before the writers are called, because
                    // WriteGridData reads them for the action suffix and the last cell.
                    _currentFkTableName = fkTableNameWithCounter;
                    _currentFkTable = column.ForeignKeyTable;
                    _currentColumn = column;

                    if (action == "totalsgroupedby")
                    {
                        // The page action is written only for the web app. The Web API file writes
                        // only the grid data.
                        if (_controllerBaseType == ControllerBaseType.ControllerBase)
                        {
                            WriteListing(sb, _viewNames.ListTotalsGroupedBy + _currentColumn.Name, MVCGridViewType.GroupedByWithTotals);
                        }

                        if (isWriteGridData)
                        {
                            WriteGridData(sb, "totalsgroupedby");
                        }
                    }
                    else
                    {
                        if (_controllerBaseType == ControllerBaseType.ControllerBase)
                        {
                            WriteListing(sb, _viewNames.ListGroupedBy + _currentColumn.Name, MVCGridViewType.GroupedBy);
                        }

                        if (isWriteGridData)
                        {
                            WriteGridData(sb, "groupedby");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the jqGrid footer data: the sum of each money or decimal column.
        /// </summary>
        private void WriteColumnTotals(StringBuilder sb)
        {
            StringBuilder userData = new StringBuilder();

            foreach (Column column in _table.Columns)
            {
                // Only decimal, money and smallmoney columns are summed.
                if (column.SQLDataType == SQLType.decimalnumber || column.SQLDataType == SQLType.money || column.SQLDataType == SQLType.smallmoney)
                {
                    // Sums the list before paging, so the footer shows the total of every row, not
                    // just the page. For example, three rows of 10.5, 4 and 1 give "15.5".
                    userData.AppendLine("                    " + column.Name + " = " + _table.VariableObjCollectionName + ".Select(" + _table.LinqFromVariable + " => " + _table.LinqFromVariable + "." + column.Name + ").Sum().ToString(),");
                }
            }

            // No userdata block is written when the table has none of these columns.
            if (userData.Length > 0)
            {
                sb.AppendLine("                userdata = new");
                sb.AppendLine("                {");
                sb.AppendLine(Functions.RemoveLastComma(userData.ToString()));
                sb.AppendLine("                },");
            }
        }

        /// <summary>
        /// Fills the view model's drop-down list data, once per foreign key table.
        /// </summary>
        private void WriteViewModelAssignments(StringBuilder sb)
        {
            // Keeps the names already assigned, so two foreign keys to the same table fill its
            // drop-down list once.
            StringBuilder viewModelAssignments = new StringBuilder();

            foreach (Column column in _table.Columns)
            {
                if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                {
                    string FKDropDownDataName = column.ForeignKeyTableName + MyConstants.WordDropDownListData;

                    // The names are comma-wrapped for an exact match, as in
                    // WriteGridDataForGroupedBy.
                    if (!("," + viewModelAssignments.ToString()).Contains("," + FKDropDownDataName + ","))
                    {
                        // The assignment is written straight to the output; the builder above only
                        // records the name.
                        sb.AppendLine("            viewModel." + FKDropDownDataName + " = " + _apiName + "." + MyConstants.WordBusinessObject + "." + column.ForeignKeyTableName + ".Select" + column.ForeignKeyTableName + "DropDownListData();");
                        viewModelAssignments.Append(FKDropDownDataName + ",");
                    }
                }
            }
        }

        /// <summary>
        /// Writes GetFilteredData: the rows matching the jqGrid search filters (every row when
        /// there are none), sorted by sidx and sord.
        /// </summary>
        private void WriteFilteredData(StringBuilder sb)
        {
            // Three pieces are built in one pass over the columns: the argument list for
            // SelectAllDynamicWhere, the local variable declarations, and the code that assigns a
            // filter value to the variable of its field.
            StringBuilder methodCall = new StringBuilder();
            StringBuilder variables = new StringBuilder();
            StringBuilder foreachData = new StringBuilder();

            foreach (Column column in _table.Columns)
            {
                // Binary and spatial columns take no part in the search: they get no variable and
                // no argument.
                if (!column.IsBinaryOrSpatialDataType)
                {
                    methodCall.Append(column.NameCamelStyle + ", ");

                    if (column.SystemType.ToLower() == "string")
                    {
                        // String columns start empty; every other type starts as a null nullable,
                        // so only filtered fields carry a value.
                        variables.AppendLine("                    " + column.SystemType + " " + column.NameCamelStyle + " = String.Empty;");
                        foreachData.AppendLine("                        if (item == \"" + column.NameLowerCase + "\")");
                        foreachData.AppendLine("                            " + column.NameCamelStyle + " = data[ctr];");
                        foreachData.AppendLine("");
                    }
                    else
                    {
                        variables.AppendLine("                    " + column.SystemType + "? " + column.NameCamelStyle + " = null;");
                        foreachData.AppendLine("                        if (item == \"" + column.NameLowerCase + "\")");

                        if (column.SQLDataType == SQLType.time)
                        {
                            // TimeSpan and Guid have no Convert.To method, and a datetimeoffset is
                            // built from the converted date.
                            foreachData.AppendLine("                            " + column.NameCamelStyle + " = TimeSpan.Parse(data[ctr]);");
                        }
                        else if (column.SQLDataType == SQLType.datetimeoffset)
                        {
                            foreachData.AppendLine("                            " + column.NameCamelStyle + " = new DateTimeOffset(Convert.ToDateTime(data[ctr]));");
                        }
                        // Convert has no ToGuid.
                        else if (column.SQLDataType == SQLType.uniqueidentifier)
                        {
                            foreachData.AppendLine("                            " + column.NameCamelStyle + " = Guid.Parse(data[ctr]);");
                        }
                        else
                        {
                            // The method name comes from the native type. A native type of Int32,
                            // for example, gives Convert.ToInt32.
                            foreachData.AppendLine("                            " + column.NameCamelStyle + " = Convert.To" + column.SystemTypeNative + "(data[ctr]);");
                        }

                        foreachData.AppendLine("");
                    }
                }
            }

            sb.AppendLine("");
            sb.AppendLine("        private List<" + _table.Name + "> GetFilteredData(string sidx, string sord, string filters)");
            sb.AppendLine("        {");
            // No filters, or text without field, op and data, falls through to the unfiltered,
            // sorted SelectAll at the end.
            sb.AppendLine("            if (!String.IsNullOrEmpty(filters))");
            sb.AppendLine("            {");
            sb.AppendLine("                if (filters.Contains(\"field\") && filters.Contains(\"op\") && filters.Contains(\"data\"))");
            sb.AppendLine("                {");
            // The filters json is taken apart as text. For example,
            // {"groupOp":"AND","rules":[{"field":"City","op":"eq","data":"Oslo"}]} becomes
            // "field":"City","op":"eq","data":"Oslo", and each rule is then split on commas.
            sb.AppendLine("                    filters = filters.Replace(\"{\\\"groupOp\\\":\\\"AND\\\",\\\"rules\\\":[{\", \"\");");
            sb.AppendLine("                    filters = filters.Replace(\"}]}\", \"\");");
            sb.AppendLine("");
            // Several rules are separated by },{, so each array item holds one rule.
            sb.AppendLine("                    string[] filterArray = Regex.Split(filters, \"},{\");");
            sb.AppendLine("                    List<string> fieldName = new List<string>();");
            sb.AppendLine("                    List<string> data = new List<string>();");
            sb.AppendLine("                    int ctr = 0;");
            sb.Append(variables);
            sb.AppendLine("");
            sb.AppendLine("                    foreach (string filter in filterArray)");
            sb.AppendLine("                    {");
            sb.AppendLine("                        string[] fieldsArray = Regex.Split(filter, \",\");");
            // Field name and value are taken from rule positions 0 and 2; the op at 1 is not used.
            // Both are lowercased, so the example gives city and oslo.
            sb.AppendLine("                        fieldName.Add(fieldsArray[0].Replace(\"\\\"field\\\":\", \"\").Replace(\"\\\"\", \"\").ToLower().Trim());");
            sb.AppendLine("                        data.Add(fieldsArray[2].Replace(\"\\\"data\\\":\", \"\").Replace(\"\\\"\", \"\").ToLower().Trim());");
            sb.AppendLine("                    }");
            sb.AppendLine("");
            // ctr runs in step with fieldName, so data[ctr] is the value of the field being
            // matched.
            sb.AppendLine("                    foreach (string item in fieldName)");
            sb.AppendLine("                    {");
            sb.Append(foreachData);
            sb.AppendLine("                        ctr++;");
            sb.AppendLine("                    }");
            sb.AppendLine("");
            // Every searchable column's variable is passed in column order, with unfiltered ones
            // still empty or null, followed by the sort expression.
            sb.AppendLine("                    return " + _businessObjectName + ".SelectAllDynamicWhere(" + methodCall.ToString() + "sidx + \" \" + sord);");
            sb.AppendLine("                }");
            sb.AppendLine("            }");
            sb.AppendLine("");
            sb.AppendLine("            return " + _businessObjectName + ".SelectAll(sidx + \" \" + sord);");
            sb.AppendLine("        }");
        }

        /// <summary>
        /// Writes GetWhereValue: the search value of a field as its field type needs it.
        /// </summary>
        private void WriteWhereValue(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        private object GetWhereValue(string fieldName, string data)");
            sb.AppendLine("        {");
            // Single quotes in the search value are doubled, so O'Neil becomes O''Neil.
            sb.AppendLine("            data = data.Replace(\"'\", \"''\");");
            sb.AppendLine("");
            sb.AppendLine("            switch (fieldName)");
            sb.AppendLine("            {");

            foreach (Column column in _table.Columns)
            {
                // Primary and foreign key columns get no case of their own and use the Default
                // field type.
                if (!column.IsPrimaryKey && !column.IsForeignKey)
                {
                    string fieldType = Functions.GetFieldType(column);

                    // Only columns whose type differs from Default get a case; every other field
                    // reaches the default branch.
                    if (fieldType != "Default")
                    {
                        sb.AppendLine("                case \"" + column.Name + "\":");
                        sb.AppendLine("                    return Functions.GetWhereValue(fieldName, data, FieldType." + fieldType + ");");
                    }
                }
            }

            sb.AppendLine("                default:");
            sb.AppendLine("                    return Functions.GetWhereValue(fieldName, data, FieldType.Default);");
            sb.AppendLine("            }");
            sb.AppendLine("        }");
        }

        /// <summary>
        /// Writes GetModelByPrimaryKey, which reads the record through the Web API.
        /// </summary>
        private void WriteGetModelByPrimaryKeyWebApiCall(StringBuilder sb)
        {
            StringBuilder modelAssignments = new StringBuilder();
            // A single key is passed by its camel-style parameter name on the path. Composite keys
            // become a query string after "?".
            string primaryKeys = Functions.ConvertToCamel(_table.FirstPrimaryKeyName);
            string queryStringPrefix = string.Empty;

            if (_table.PrimaryKeyCount > 1)
            {
                primaryKeys = Functions.GetQueryStringDelimitedPrimaryKeys(_table, Language.CSharp, null);
                queryStringPrefix = "?";
            }

            foreach (Column column in _table.Columns)
            {
                modelAssignments.AppendLine("                     model." + column.Name + " = " + _table.VariableObjName + "." + column.Name + ";");
            }

            sb.AppendLine("");
            sb.AppendLine("         private " + _modelName + " GetModelByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeyParametersWithSystemType(_table, Language.CSharp) + ")");
            sb.AppendLine("         {");
            sb.AppendLine("             " + _modelName + " model = null;");
            sb.AppendLine("");
            sb.AppendLine("             using (var client = new HttpClient())");
            sb.AppendLine("             {");
            sb.AppendLine("                 client.BaseAddress = new Uri(Functions.WebApiBaseAddress);");
            // Requests the Web API's SelectByPrimaryKey with the keys appended at run time, e.g.
            // api/TableApi/SelectByPrimaryKey/5.
            sb.AppendLine("                 HttpResponseMessage response = client.GetAsync(\"api/" + _table.Name + "Api/SelectByPrimaryKey/" + queryStringPrefix + "\" + " + primaryKeys + ").Result;");
            sb.AppendLine("");
            WriteWebApiErrorCheck(sb, "                 ");
            sb.AppendLine("                 else");
            sb.AppendLine("                 {");
            sb.AppendLine("                     var responseBody = response.Content.ReadAsStringAsync().Result;");
            // The json is read into the business object type, then copied column by column into a
            // new model.
            sb.AppendLine("                     " + _businessObjectName + " " + _table.VariableObjName + " = JsonConvert.DeserializeObject<" + _businessObjectName + ">(responseBody);");
            sb.AppendLine("");
            sb.AppendLine("                     // assign values to the model");
            sb.AppendLine("                     model = new " + _modelName + "();");
            sb.Append(modelAssignments.ToString());
            sb.AppendLine("                 }");
            sb.AppendLine("             }");
            sb.AppendLine("");
            sb.AppendLine("             return model;");
            sb.AppendLine("         }");
        }

        /// <summary>
        /// Writes Get{FK table}DropDownListData per foreign key table, read through the Web API.
        /// </summary>
        private void WriteGetDropDownListWebApiHttpClientCallsForFks(StringBuilder sb)
        {
            // A table without foreign keys gets no drop-down helpers.
            if (_table.ForeignKeyCount > 0)
            {
                StringBuilder dropDownDataNames = new StringBuilder();

                foreach (Column column in _table.Columns)
                {
                    if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                    {
                        string FKDropDownDataName = column.ForeignKeyTableName + MyConstants.WordDropDownListData;

                        // Entries are separated by ", ", so the check wraps the name the same way
                        // for an exact match.
                        if (!(", " + dropDownDataNames.ToString()).Contains(", " + FKDropDownDataName + ", "))
                        {
                            dropDownDataNames.Append(FKDropDownDataName + ", ");
                            string fkTableName = column.ForeignKeyTable.Name;
                            string fkCollection = column.ForeignKeyTable.VariableObjCollectionName;

                            sb.AppendLine("");
                            sb.AppendLine("         private List<" + fkTableName + "> Get" + fkTableName + "DropDownListData()");
                            sb.AppendLine("         {");
                            sb.AppendLine("             List<" + fkTableName + "> " + fkCollection + " = null;");
                            sb.AppendLine("");
                            sb.AppendLine("             using (var client = new HttpClient())");
                            sb.AppendLine("             {");
                            sb.AppendLine("                 client.BaseAddress = new Uri(Functions.WebApiBaseAddress);");
                            // Calls the foreign key table's own Web API drop-down action, which
                            // WriteApiDataMethods writes in that table's Web API file.
                            sb.AppendLine("                 HttpResponseMessage response = client.GetAsync(\"api/" + fkTableName + "Api/Select" + fkTableName + "DropDownListData/\").Result;");
                            sb.AppendLine("");
                            WriteWebApiErrorCheck(sb, "                 ");
                            sb.AppendLine("                 else");
                            sb.AppendLine("                 {");
                            sb.AppendLine("                     var responseBody = response.Content.ReadAsStringAsync().Result;");
                            sb.AppendLine("                     " + fkCollection + " = JsonConvert.DeserializeObject<List<" + fkTableName + ">>(responseBody);");
                            sb.AppendLine("                 }");
                            sb.AppendLine("             }");
                            sb.AppendLine("");
                            sb.AppendLine("             return " + fkCollection + ";");
                            sb.AppendLine("         }");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the Web API's data actions over the business object (tables only): the record
        /// by key, all records (optionally sorted), the records by search values, the records by
        /// each foreign key and the drop-down list data, each returned as json data.
        /// </summary>
        private void WriteApiDataMethods(StringBuilder sb)
        {
            // A view source gets no data actions.
            if (_generateFrom != DatabaseObjectToGenerateFrom.Tables)
            {
                return;
            }

            string collection = _table.VariableObjCollectionName;
            // The same return line ends each collection action, so they all return their rows
            // through GetJsonCollection.
            string jsonCollection = "             return GetJsonCollection(" + collection + ");";

            // A table made only of key columns gets no SelectByPrimaryKey and no drop-down action.
            if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly)
            {
                StringBuilder jsonObject = new StringBuilder();

                foreach (Column col in _table.Columns)
                {
                    // Dates become short date strings through GetJsonValue; other columns are
                    // passed as they are.
                    jsonObject.AppendLine("                 " + col.Name + " = " + GetJsonValue(col) + ",");
                }

                sb.AppendLine("");
                sb.AppendLine("         /// <summary>");
                sb.AppendLine("         /// Selects a record by primary key(s)");
                sb.AppendLine("         /// </summary>");
                sb.AppendLine("         /// <returns>One serialized " + _table.Name + " record in json format</returns>");
                sb.AppendLine("         [HttpGet]");
                sb.AppendLine("         public object SelectByPrimaryKey(" + GetPrimaryKeysAndType() + ")");
                sb.AppendLine("         {");
                sb.AppendLine("             " + _businessObjectName + " " + _table.VariableObjName + " = " + _businessObjectName + ".SelectByPrimaryKey(" + GetPrimaryKeys() + ");");
                sb.AppendLine("");
                sb.AppendLine("             var jsonData = new");
                sb.AppendLine("             {");
                sb.Append(Functions.RemoveTheVeryLastComma(jsonObject.ToString()));
                sb.AppendLine("             };");
                sb.AppendLine("");
                sb.AppendLine("             return jsonData;");
                sb.AppendLine("         }");
            }

            // One action per name, the sort expression optional: ASP.NET Core does not choose
            // between overloads by their parameters.
            sb.AppendLine("");
            sb.AppendLine("         /// <summary>");
            sb.AppendLine("         /// Selects all records as a collection (List) of " + _table.Name + ", sorted by the sort expression if one is given");
            sb.AppendLine("         /// </summary>");
            sb.AppendLine("         /// <param name=\"sortExpression\">Field to sort and sort direction.  E.g. \"FieldName asc\" or \"FieldName desc\"</param>");
            sb.AppendLine("         [HttpGet]");
            sb.AppendLine("         public object SelectAll(string sortExpression = null)");
            sb.AppendLine("         {");
            // No sort expression calls the unsorted SelectAll; any value, even an empty one, is
            // passed on for sorting.
            sb.AppendLine("             List<" + _table.Name + "> " + collection + " = sortExpression == null ? " + _businessObjectName + ".SelectAll() : " + _businessObjectName + ".SelectAll(sortExpression);");
            sb.AppendLine(jsonCollection);
            sb.AppendLine("         }");

            sb.AppendLine("");
            sb.AppendLine("         /// <summary>");
            sb.AppendLine("         /// Selects records based on the passed filters as a collection (List) of " + _table.Name + ".");
            sb.AppendLine("         /// </summary>");
            sb.AppendLine("         [HttpGet]");
            // The parameters and the arguments of SelectAllDynamicWhere both come from Functions,
            // so they stay in the same order.
            sb.AppendLine("         public object SelectAllDynamicWhere(" + Functions.GetCommaDelimitedParamsForSearchMethod(_table, Language.CSharp) + ")");
            sb.AppendLine("         {");
            sb.AppendLine("             List<" + _table.Name + "> " + collection + " = " + _businessObjectName + ".SelectAllDynamicWhere(" + Functions.GetCommaDelimitedParamsForPassingToSearchMethod(_table) + ");");
            sb.AppendLine(jsonCollection);
            sb.AppendLine("         }");

            foreach (Column c in _table.Columns)
            {
                if (c.IsForeignKey)
                {
                    // One action per foreign key column, named after the table and the column,
                    // e.g. SelectOrdersCollectionByCustomerID.
                    string selectBy = "Select" + _table.Name + "CollectionBy" + c.Name;

                    sb.AppendLine("");
                    sb.AppendLine("         /// <summary>");
                    sb.AppendLine("         /// Selects all " + _table.Name + " by " + c.ForeignKeyTableName + ", related to column " + c.Name + ", sorted by the sort expression if one is given");
                    sb.AppendLine("         /// </summary>");
                    sb.AppendLine("         /// <param name=\"id\">" + c.ForeignKeyColumnNameCamelStyle + "</param>");
                    sb.AppendLine("         /// <param name=\"sortExpression\">Field to sort and sort direction.  E.g. \"FieldName asc\" or \"FieldName desc\"</param>");
                    sb.AppendLine("         [HttpGet]");
                    sb.AppendLine("         public object " + selectBy + "(" + c.ForeignKeySystemType + " id, string sortExpression = null)");
                    sb.AppendLine("         {");
                    sb.AppendLine("             List<" + _table.Name + "> " + collection + " = " + _businessObjectName + "." + selectBy + "(id);");
                    sb.AppendLine("");
                    // The rows are read unsorted and sorted afterwards, only when a sort
                    // expression is given.
                    sb.AppendLine("             if (sortExpression != null)");
                    sb.AppendLine("                 " + collection + " = " + _businessObjectName + ".SortByExpression(" + collection + ", sortExpression);");
                    sb.AppendLine("");
                    sb.AppendLine(jsonCollection);
                    sb.AppendLine("         }");
                }
            }

            // The web apps of the tables referring to this one read it as their drop-down list.
            if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly && _table.PrimaryKeyCount == 1)
            {
                sb.AppendLine("");
                sb.AppendLine("         /// <summary>");
                sb.AppendLine("         /// Selects " + _table.FirstPrimaryKeyName + " and " + _table.DataTextField + " columns for use with a drop down list");
                sb.AppendLine("         /// </summary>");
                sb.AppendLine("         [HttpGet]");
                sb.AppendLine("         public object Select" + _table.Name + MyConstants.WordDropDownListData + "()");
                sb.AppendLine("         {");
                sb.AppendLine("             List<" + _table.Name + "> " + collection + " = " + _businessObjectName + ".Select" + _table.Name + MyConstants.WordDropDownListData + "();");
                sb.AppendLine("");
                sb.AppendLine("             var jsonData = (from " + _table.VariableObjName + " in " + collection + " select new");
                sb.AppendLine("                 {");
                // A table whose text field is its key (e.g. Orders, with no text column) gives the
                // key once; an anonymous type takes no repeated name.
                if (_table.DataTextField == _table.FirstPrimaryKeyName)
                {
                    sb.AppendLine("                     " + _table.FirstPrimaryKeyName + " = " + _table.VariableObjName + "." + _table.FirstPrimaryKeyName);
                }
                else
                {
                    sb.AppendLine("                     " + _table.FirstPrimaryKeyName + " = " + _table.VariableObjName + "." + _table.FirstPrimaryKeyName + ",");
                    sb.AppendLine("                     " + _table.DataTextField + " = " + _table.VariableObjName + "." + _table.DataTextField);
                }
                sb.AppendLine("                 }).ToArray();");
                sb.AppendLine("");
                sb.AppendLine("             return jsonData;");
                sb.AppendLine("         }");
            }

            // The row shape of GetJsonCollection: one property per column, dates as short dates.
            StringBuilder jsonDataColumn = new StringBuilder();
            foreach (Column col in _table.Columns)
            {
                jsonDataColumn.AppendLine("                     " + col.Name + " = " + GetJsonValue(col) + ",");
            }

            // The select actions above return the rows through it, dates as short date strings.
            sb.AppendLine("");
            sb.AppendLine("         private object GetJsonCollection(List<" + _table.Name + "> " + collection + ")");
            sb.AppendLine("         {");
            // A null list returns the text of an empty grid result instead of an array.
            sb.AppendLine("             if (" + collection + " == null)");
            sb.AppendLine("                 return \"{ total = 0, page = 0, records = 0, rows = null }\";");
            sb.AppendLine("");
            sb.AppendLine("             var jsonData = (from " + _table.VariableObjName + " in " + collection + " select new");
            sb.AppendLine("                 {");
            sb.Append(Functions.RemoveTheVeryLastComma(jsonDataColumn.ToString()));
            sb.AppendLine("                 }).ToArray();");
            sb.AppendLine("");
            sb.AppendLine("             return jsonData;");
            sb.AppendLine("         }");
        }

        /// <summary>
        /// A column's value in the Web API's json data: a date as its short date string (null for
        /// an empty nullable date), anything else as it is.
        /// </summary>
        private string GetJsonValue(Column col)
        {
            // Builds the value expression on the generated LINQ range variable, e.g.
            // order.OrderDate.
            string value = _table.VariableObjName + "." + col.Name;

            if (col.SystemTypeNative.ToLower() == "datetime")
            {
                if (col.IsNullable)
                {
                    // A nullable date with no value is written as null, not as an empty string.
                    return value + ".HasValue ? " + value + ".Value.ToString(\"d\") : null";
                }

                return value + ".ToString(\"d\")";
            }

            return value;
        }

        #endregion
    }
}
