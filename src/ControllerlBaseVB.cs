/*
 * Generates Visual Basic source for an ASP.NET controller base class for one database table and
 * writes it to a .vb file while the object is being constructed. The constructor stores the
 * settings, derives the model and business-object type names, then runs one of two generators: an
 * MVC controller (Generate, whose members are chosen by WriteCode) or a Web API controller
 * (GenerateApiControllerBase). Each generator builds the whole file in one StringBuilder that
 * every Write* helper appends to in turn, then writes it once at the end. The grouped-by writers
 * pass the current foreign-key column to WriteGridData through shared fields, so WriteGridData
 * with a grouped-by action only works after WriteGridDataForGroupedBy has set them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;


namespace AspxFormsGen5
{
    /// <summary>
    /// Each instance is used once: the internal constructor does all the generation, and every
    /// other member is private, so nothing can be called on the object afterwards.
    /// </summary>
    class ControllerlBaseVB
    {
        #region Member Variables
        private const Language _language = Language.VB;
        /// <summary>
        /// Table whose columns, primary keys and foreign keys drive every generated line; its Name
        /// prefixes the output file, the generated class and most generated identifiers, such as
        /// GridData actions and AddEdit{Table}.
        /// </summary>
        private Table _table = null;
        /// <summary>
        /// The set of tables chosen for generation; used to resolve the fully qualified model and
        /// business-object names and forwarded to BusinessObjectBaseVB for the API methods.
        /// </summary>
        private Tables _selectedTables = null;
        private string _nameSpace = null;
        private string _path = null;
        private const string _fileExtension = ".vb";
        /// <summary>
        /// Set by the constructor to the base path plus either the controller-base or the
        /// API-controller-base directory constant before a generator runs; the file name is
        /// appended to it by plain string concatenation, with no separator inserted.
        /// </summary>
        private string _directory = null;
        private string _websiteName = null;
        /// <summary>
        /// When false and generating from tables, a GetWhereValue helper is emitted in both
        /// controller kinds; the flag is also forwarded to BusinessObjectBaseVB.
        /// </summary>
        private bool _isUseStoredProcedure;
        /// <summary>
        /// Per-view flags that decide which actions and helper methods are emitted; several helpers
        /// are emitted when any one of a group of flags is set, because more than one generated
        /// action calls them.
        /// </summary>
        private IsCheckedView _isCheckedView;
        /// <summary>
        /// Supplies the action names; each is used both as the generated method name and in its
        /// route comment, and several grouped-by and master-detail names get a column name
        /// appended.
        /// </summary>
        private ViewNames _viewNames;
        /// <summary>
        /// When this is Tables, the generated grid rows carry an id, the ViewModels namespace is
        /// imported, the API base gets search and totals grid endpoints, and the web-api client
        /// helpers are emitted.
        /// </summary>
        private DatabaseObjectToGenerateFrom _generateFrom;
        /// <summary>
        /// ProfessionalPlus gets the full set of selected views; Express gets only Index plus the
        /// unbound form; any other value leaves the MVC class body empty.
        /// </summary>
        private ApplicationVersion _appVersion;
        /// <summary>
        /// Fully qualified business-object type name, used in generated static calls such as
        /// SelectByPrimaryKey, Delete, GetRecordCount and SelectSkipAndTake.
        /// </summary>
        private string _businessObjectName;
        /// <summary>
        /// ASPNETMVC5 switches the generated grid code to server-side paging and adds
        /// ValidateAntiForgeryToken to generated form posts; other values page in memory after
        /// SelectAll.
        /// </summary>
        private ApplicationType _appType;
        private StringBuilder _colModelNames = null;
        /// <summary>
        /// Together with the two fields below, holds the foreign-key column currently being
        /// processed by WriteGridDataForGroupedBy: the referenced table, the column itself and the
        /// navigation property name; WriteGridData reads all three for the grouped-by actions and
        /// fails on a null field if called for them first.
        /// </summary>
        private Table _currentFkTable = null;
        private Column _currentColumn = null;
        /// <summary>
        /// Navigation property name on the generated business object for the current foreign key;
        /// it carries a counter or the column name when the plain table name would clash.
        /// </summary>
        private string _currentFkTableName = null;
        /// <summary>
        /// ControllerBase produces an MVC controller, ApiControllerBase a Web API controller; many
        /// writers emit a different signature, attribute set or return statement depending on it.
        /// </summary>
        private ControllerBaseType _controllerBaseType;
        /// <summary>
        /// When set, the generated MVC controller reads and writes through HttpClient calls to the
        /// {Table}Api endpoints instead of calling the business object directly.
        /// </summary>
        private bool _isUseWebApi;
        /// <summary>
        /// Only forwarded to BusinessObjectBaseVB when the API methods are generated.
        /// </summary>
        private DataTable _referencedTables;
        /// <summary>
        /// Fully qualified model type name, used for generated model variables, inline-post
        /// parameters and GetModelByPrimaryKey.
        /// </summary>
        private string _modelName;
        private bool _isSqlVersion2012OrHigher;
        /// <summary>
        /// Passed to Functions.GetCommaDelimitedModelDotPrimaryKeys when AddEdit selects a record
        /// with a composite key.
        /// </summary>
        private DotNetType _dotNetType;

        #endregion


        #region Public Methods

        /// <summary>
        /// Performs the whole generation, so creating an instance writes, or overwrites, exactly
        /// one file. The optional parameters default to an MVC 5 controller base that calls the
        /// business layer directly, with no referenced-tables data.
        /// </summary>
        internal ControllerlBaseVB(Table table, Tables selectedTables, string nameSpace, string path, string websiteName, bool isUseStoredProcedure, bool isSqlVersion2012OrHigher, IsCheckedView isCheckedView, ViewNames viewName, DatabaseObjectToGenerateFrom generateFrom, ApplicationVersion appVersion, DotNetType dotNetType, ApplicationType appType = ApplicationType.ASPNETMVC5, ControllerBaseType controllerBaseType = ControllerBaseType.ControllerBase, bool isUseWebApi = false, DataTable referencedTables = null)
        {
            _table = table;
            _selectedTables = selectedTables;
            _nameSpace = nameSpace;
            _path = path;
            _websiteName = websiteName;
            _isUseStoredProcedure = isUseStoredProcedure;
            _isCheckedView = isCheckedView;
            _viewNames = viewName;
            _generateFrom = generateFrom;
            _appVersion = appVersion;
            _appType = appType;
            _referencedTables = referencedTables;

            _colModelNames = new StringBuilder();
            _controllerBaseType = controllerBaseType;
            _isUseWebApi = isUseWebApi;
            _dotNetType = dotNetType;
            // The model and business-object names are worked out before either generator runs
            // because nearly every writer embeds them in the generated code.
            _modelName = Functions.GetFullyQualifiedModelName(table, selectedTables, "");
            _businessObjectName = Functions.GetFullyQualifiedTableName(_table, _selectedTables, Language.VB, _table.NameFullyQualifiedBusinessObject, "");
            _isSqlVersion2012OrHigher = isSqlVersion2012OrHigher;

            // API controller bases go to their own directory and file name; the early return keeps
            // the MVC generator from also running and resetting _directory.
            if (_controllerBaseType == ControllerBaseType.ApiControllerBase)
            {
                _directory = path + MyConstants.DirectoryApiControllerBase;
                GenerateApiControllerBase();
                return;
            }

            // Every value other than ApiControllerBase lands here and produces an MVC controller
            // base.
            _directory = path + MyConstants.DirectoryControllerBase;
            Generate();
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Generates the code in VB
        /// </summary>
        private void Generate()
        {
            // The file name is directory + table name + controller-base suffix + ".vb"; for a
            // table named Orders the name is "Orders" followed by the suffix constant and ".vb".
            // StreamWriter creates or truncates the file as soon as it is opened, before any text
            // is built.
            using (StreamWriter sw = new StreamWriter(_directory + _table.Name + MyConstants.WordControllerBase + _fileExtension))
            {
                // The whole file is built in memory and written with a single Write at the end.
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("Imports Microsoft.AspNet.Mvc");
                sb.AppendLine("Imports System");
                sb.AppendLine("Imports System.Text");
                sb.AppendLine("Imports System.Linq");
                sb.AppendLine("Imports " + _websiteName + "." + MyConstants.WordBusinessObject);
                sb.AppendLine("Imports " + _websiteName + "." + MyConstants.WordModels);

                // The ViewModels namespace is imported only for table-based generation, matching
                // the view models the other writers reference.
                if (_generateFrom == DatabaseObjectToGenerateFrom.Tables)
                {
                    sb.AppendLine("Imports " + _websiteName + ".ViewModels");
                }

                // The Domain namespace is imported only for ProfessionalPlus, the only version
                // whose members go beyond Index and the unbound form.
                if (_appVersion == ApplicationVersion.ProfessionalPlus)
                {
                    sb.AppendLine("Imports " + _websiteName + ".Domain");
                }

                // Json.NET and System.Net.Http are needed only when the generated controller calls
                // the Web API through HttpClient and deserializes its responses.
                if (_isUseWebApi && _controllerBaseType == ControllerBaseType.ControllerBase)
                {
                    sb.AppendLine("Imports Newtonsoft.Json");
                    sb.AppendLine("Imports System.Net.Http");
                }

                sb.AppendLine("Imports System.Collections.Generic");
                sb.AppendLine("Imports System.Configuration");
                sb.AppendLine("Imports System.Text.RegularExpressions");
                sb.AppendLine("Imports System.Runtime.InteropServices");
                sb.AppendLine("");
                // The generated class is named {Table} plus the controller-base suffix and
                // inherits System.Web.Mvc.Controller; its header comment tells users to put their
                // own code in the derived {Table} controller instead.
                sb.AppendLine("Namespace " + MyConstants.WordControllersDotBase);
                sb.AppendLine("");
                sb.AppendLine("     ''' <summary>");
                sb.AppendLine("     ''' Base class for " + _table.Name + MyConstants.WordController + ".  Do not make changes to this class,");
                sb.AppendLine("     ''' instead, put additional code in the " + _table.Name + MyConstants.WordController + " class ");
                sb.AppendLine("     ''' </summary>");
                sb.AppendLine("     Public Class " + _table.Name + MyConstants.WordControllerBase);
                sb.AppendLine("         Inherits System.Web.Mvc.Controller");

                // WriteCode writes every member between the class header and End Class, so all
                // generated actions land inside this class.
                WriteCode(sb);

                sb.AppendLine("     End Class");
                sb.AppendLine("End Namespace");

                // Nothing reaches the file until this point; the using block then flushes and
                // closes the writer.
                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Generates the web api controller base code in VB
        /// </summary>
        private void GenerateApiControllerBase()
        {
            // The API file name puts the API word between the table name and the controller-base
            // suffix, so the API base for a table gets a different file and class name from the
            // MVC base.
            using (StreamWriter sw = new StreamWriter(_directory + _table.Name + MyConstants.WordApi + MyConstants.WordControllerBase + _fileExtension))
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("Imports System");
                sb.AppendLine("Imports System.Text");
                sb.AppendLine("Imports System.Linq");
                sb.AppendLine("Imports System.Web.Http");
                sb.AppendLine("Imports " + _websiteName + "." + MyConstants.WordBusinessObject);
                sb.AppendLine("Imports " + _websiteName + "." + MyConstants.WordModels);

                if (_generateFrom == DatabaseObjectToGenerateFrom.Tables)
                {
                    sb.AppendLine("Imports " + _websiteName + ".ViewModels");
                }

                if (_appVersion == ApplicationVersion.ProfessionalPlus)
                {
                    sb.AppendLine("Imports " + _websiteName + ".Domain");
                }

                sb.AppendLine("Imports System.Collections.Generic");
                sb.AppendLine("Imports System.Text.RegularExpressions");

                // This method is reached only from the constructor's ApiControllerBase branch, so
                // these imports are always written here.
                if (_controllerBaseType == ControllerBaseType.ApiControllerBase)
                {
                    sb.AppendLine("Imports System.Net");
                    sb.AppendLine("Imports System.Net.Http");
                    sb.AppendLine("Imports Newtonsoft.Json");
                    sb.AppendLine("Imports System.Runtime.InteropServices");
                }

                sb.AppendLine("");
                // The namespace is the API word plus the controllers-dot-base constant, and the
                // class inherits ApiController instead of the MVC Controller.
                sb.AppendLine("Namespace " + MyConstants.WordApi + MyConstants.WordControllersDotBase);
                sb.AppendLine("     ''' <summary>");
                sb.AppendLine("     ''' Base class for " + _table.Name + MyConstants.WordApi + MyConstants.WordController + ".  Do not make changes to this class,");
                sb.AppendLine("     ''' instead, put additional code in the " + _table.Name + MyConstants.WordApi + MyConstants.WordController + " class");
                sb.AppendLine("     ''' </summary>");
                sb.AppendLine("     Public Class " + _table.Name + MyConstants.WordApi + MyConstants.WordControllerBase);
                sb.AppendLine("         Inherits ApiController");

                // Insert and Update (below) are thin endpoints that forward to AddEdit{Table}, so
                // AddEdit is emitted whenever either of them is.
                if (_isCheckedView.AddRecord)
                {
                    WriteAddPost(sb);
                }

                if (_isCheckedView.UpdateRecord)
                {
                    WriteUpdatePost(sb);
                }

                // Delete is emitted for either CRUD listing style, since both list views can
                // remove rows.
                if (_isCheckedView.ListCrudRedirect || _isCheckedView.ListCrud)
                {
                    WriteDelete(sb);
                }

                // AddEdit{Table} is the shared worker for the Insert and Update endpoints;
                // ListCrud also triggers it.
                if (_isCheckedView.AddRecord || _isCheckedView.UpdateRecord || _isCheckedView.ListCrud)
                {
                    WriteAddEdit(sb);
                }

                // GetFilteredData backs the search grid endpoint and is emitted only when the
                // search list is selected.
                if (_isCheckedView.ListSearch)
                {
                    WriteFilteredData(sb);
                }

                // GetWhereValue is emitted only for inline SQL against tables; stored-procedure
                // generation does not need it.
                if (!_isUseStoredProcedure && _generateFrom == DatabaseObjectToGenerateFrom.Tables)
                {
                    WriteWhereValue(sb);
                }

                // The plain grid endpoint is always written; the search and totals variants are
                // added only for table-based generation.
                WriteGridData(sb, "");

                if (_generateFrom == DatabaseObjectToGenerateFrom.Tables)
                {
                    WriteGridData(sb, "search");
                    WriteGridData(sb, "totals");
                }

                // Grouped-by endpoints are written once per qualifying foreign-key column; the
                // totals variant also needs at least one money or decimal column to sum.
                if (_table.ForeignKeyCount > 0)
                {
                    WriteGridDataForGroupedBy(sb, "", true);
                }

                if (_table.ForeignKeyCount > 0 && _table.IsContainsMoneyOrDecimalField)
                {
                    WriteGridDataForGroupedBy(sb, "totalsgroupedby", true);
                }

                // The remaining API methods come from BusinessObjectBaseVB in its
                // MethodsForApiControllerBase mode; its output is appended verbatim before End
                // Class, and it is given path + "\\Infrastructure" as its path.
                BusinessObjectBaseVB businessObjectBase = new BusinessObjectBaseVB(_table, _selectedTables, _referencedTables, _nameSpace, _path + "\\Infrastructure", _generateFrom, _isUseStoredProcedure, _appVersion, _appType, _websiteName, BusinessObjectBaseType.MethodsForApiControllerBase);
                string methodsForControllerBase = businessObjectBase.WriteMethodsForControllerBase();
                sb.Append(methodsForControllerBase);

                sb.AppendLine("     End Class");
                sb.AppendLine("End Namespace");

                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Writes the controller methods
        /// </summary>
        /// <param name="sb"></param>
        private void WriteCode(StringBuilder sb)
        {
            // ProfessionalPlus emits Index plus every selected view; each generated action that
            // calls a private helper has that helper emitted in the same branch.
            if (_appVersion == ApplicationVersion.ProfessionalPlus)
            {
                WriteListing(sb, "Index", MVCGridViewType.None);

                if (_isCheckedView.AddRecord)
                {
                    // The generated Add GET and POST both return GetAddViewModel(), so that helper
                    // is emitted with them.
                    WriteAddGet(sb);
                    WriteAddPost(sb);
                    WriteGetAddViewModel(sb);
                }

                if (_isCheckedView.UpdateRecord)
                {
                    // The generated Update GET and POST both return GetUpdateViewModel(...), so
                    // that helper is emitted with them.
                    WriteUpdateGet(sb);
                    WriteUpdatePost(sb);
                    WriteGetUpdateViewModel(sb);
                }

                // Delete serves both CRUD listing styles.
                if (_isCheckedView.ListCrudRedirect || _isCheckedView.ListCrud)
                {
                    WriteDelete(sb);
                }

                if (_isCheckedView.RecordDetails)
                {
                    // Details shares its body with GetUpdateViewModel through
                    // WriteUpdatePostAndDetailsBody.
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
                    // The CRUD list gets a GET action and a POST action with the same name; the
                    // POST handles add and update from the same page.
                    WriteListing(sb, _viewNames.ListCrud, MVCGridViewType.CRUD);
                    WriteListingPost(sb, _viewNames.ListCrud);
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
                    // The inline grid posts to separate {ListInline}Add and {ListInline}Update
                    // actions, written right after its listing.
                    WriteListing(sb, _viewNames.ListInline, MVCGridViewType.Inline);
                    WriteListInlineAddPost(sb);
                    WriteListingInlineUpdatePost(sb);
                }

                if (_isCheckedView.ListForeach)
                {
                    WriteListForeach(sb);
                }

                if (_isCheckedView.ListMasterDetailGrid)
                {
                    // Master-detail listings are written once per qualifying foreign-key column,
                    // with the column name appended to the view name.
                    WriteListingMasteDetailOrSub(sb, MVCGridViewType.MasterDetailGrid);
                }

                if (_isCheckedView.ListMasterDetailSubGrid)
                {
                    WriteListingMasteDetailOrSub(sb, MVCGridViewType.MasterDetailSubGrid);
                }

                if (_isCheckedView.Unbound)
                {
                    // The unbound GET and POST both call GetUnboundViewModel(), so the three are
                    // emitted together.
                    WriteUnboundGet(sb);
                    WriteUnboundPost(sb);
                    WriteGetUnboundViewModel(sb);
                }

                // Every generated action that saves a record (Add, Update, the CRUD list POST and
                // the inline posts) calls AddEdit{Table}, so it is emitted when any of those views
                // is selected.
                if (_isCheckedView.AddRecord || _isCheckedView.UpdateRecord || _isCheckedView.ListCrud || _isCheckedView.ListInline)
                {
                    WriteAddEdit(sb);
                }

                // These are the listing types for which WriteListing emits Return
                // View(GetViewModel()), so GetViewModel is written whenever one of them is
                // selected.
                if (_isCheckedView.ListCrud || _isCheckedView.ListSearch || _isCheckedView.ListInline)
                {
                    WriteModel(sb);
                }

                // With the Web API in use, filtering happens behind the API, so the MVC controller
                // gets no GetFilteredData.
                if (!_isUseWebApi && _isCheckedView.ListSearch)
                {
                    WriteFilteredData(sb);
                }

                if (!_isUseStoredProcedure && _generateFrom == DatabaseObjectToGenerateFrom.Tables)
                {
                    WriteWhereValue(sb);
                }

                // In direct mode the MVC controller serves its own grid JSON through GridData
                // actions; in web-api mode it emits only the grouped-by listing actions and the
                // HttpClient helpers.
                if (!_isUseWebApi)
                {
                    if (_isCheckedView.ListCrud || _isCheckedView.ListCrudRedirect || _isCheckedView.ListReadOnly)
                    {
                        // A plain GridData action feeds the CRUD, CRUD-redirect and read-only
                        // lists.
                        WriteGridData(sb, "");
                    }

                    if (_isCheckedView.ListSearch)
                    {
                        WriteGridData(sb, "search");
                    }

                    if (_table.IsContainsMoneyOrDecimalField && _isCheckedView.ListTotals)
                    {
                        // GridDataWithTotals is written only when there is a money or decimal
                        // column to sum and the totals list is selected.
                        WriteGridData(sb, "totals");
                    }

                    if (_table.ForeignKeyCount > 0 && _isCheckedView.ListGroupedBy)
                    {
                        // One GroupedBy{Column} listing and GridData action per qualifying
                        // foreign-key column.
                        WriteGridDataForGroupedBy(sb, "", true);
                    }

                    if (_table.ForeignKeyCount > 0 && _table.IsContainsMoneyOrDecimalField && _isCheckedView.ListTotalsGroupedBy)
                    {
                        WriteGridDataForGroupedBy(sb, "totalsgroupedby", true);
                    }
                }
                else
                {
                    if (_table.ForeignKeyCount > 0 && _isCheckedView.ListGroupedBy)
                    {
                        // Passing false writes only the listing actions; grid data for these views
                        // comes from the API.
                        WriteGridDataForGroupedBy(sb, "", false);
                    }

                    if (_table.ForeignKeyCount > 0 && _table.IsContainsMoneyOrDecimalField && _isCheckedView.ListTotalsGroupedBy)
                    {
                        WriteGridDataForGroupedBy(sb, "totalsgroupedby", false);
                    }

                    if (_generateFrom == DatabaseObjectToGenerateFrom.Tables)
                    {
                        // These helpers fetch a single model and the foreign-key drop-down lists
                        // from the API.
                        WriteGetModelByPrimaryKeyWebApiCall(sb);
                        WriteGetDropDownListWebApiHttpClientCallsForFks(sb);
                    }
                }
            }

            // Express gets only the Index listing and the unbound form with its view-model helper.
            if (_appVersion == ApplicationVersion.Express)
            {
                WriteListing(sb, "Index", MVCGridViewType.None);
                WriteUnboundGet(sb);
                WriteUnboundPost(sb);
                WriteGetUnboundViewModel(sb);
            }
        }

        /// <summary>
        /// Writes the listing based on the listing type
        /// </summary>
        /// <param name="sb"></param>
        private void WriteListing(StringBuilder sb, string action, MVCGridViewType mvcGridViewType)
        {
            sb.AppendLine("");
            sb.AppendLine("        ''' <summary>");
            // Index gets a route comment ending in "/Table/"; any other action gets
            // "/Table/Action", e.g. "/Orders/ListCrud".
            if (action == "Index")
            {
                sb.AppendLine("        ''' GET: /" + _table.Name + "/");
            }
            else
            {
                sb.AppendLine("        ''' GET: /" + _table.Name + "/" + action);
            }
            sb.AppendLine("        ''' </summary>");
            sb.AppendLine("        Public Function " + action + "() As ActionResult");



            // write the viewmodels
            switch (mvcGridViewType)
            {
                // CRUD, search and inline listings render with a view model carrying the
                // foreign-key drop-down data, built by the generated GetViewModel; the other
                // listing types render a bare View().
                case MVCGridViewType.CRUD:
                case MVCGridViewType.Search:
                case MVCGridViewType.Inline:
                    sb.AppendLine("            Return View(GetViewModel())");
                    break;

                default:
                    sb.AppendLine("            Return View()");
                    break;
            }

            
            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// Writes the foreach listing method
        /// </summary>
        /// <param name="sb"></param>
        private void WriteListForeach(StringBuilder sb)
        {
            // Each column adds one row {"Name", "Name With Spaces"}, _ to a generated
            // two-dimensional array of field names and titles used by the foreach view.
            StringBuilder fieldNames = new StringBuilder();

            foreach (Column column in _table.Columns)
            {
                fieldNames.AppendLine("                 {\"" + column.Name + "\", \"" + column.NameWithSpaces + "\"}, _");
            }

            sb.AppendLine("");
            sb.AppendLine("         ''' <summary>");
            sb.AppendLine("         ''' GET: /" + _table.Name + "/" + _viewNames.ListForeach);
            sb.AppendLine("         ''' </summary>");
            // The generated action takes the sort column, the sort order and an optional page
            // number from the query string.
            sb.AppendLine("         Public Function " + _viewNames.ListForeach + "(sidx As String, sord As String, page As Integer?) As ActionResult");
            sb.AppendLine("             Dim rows As Integer = Convert.ToInt32(ConfigurationManager.AppSettings(\"GridNumberOfRows\"))");
            sb.AppendLine("             Dim numberOfPagesToShow As Integer = Convert.ToInt32(ConfigurationManager.AppSettings(\"GridNumberOfPagesToShow\"))");
            // A missing page becomes page 1; startRowIndex is 1-based, so page 3 with 10 rows
            // gives ((3*10)-10)+1 = 21.
            sb.AppendLine("             Dim currentPage As Integer = If(page Is Nothing, 1, Convert.ToInt32(page))");
            sb.AppendLine("             Dim startRowIndex As Integer = ((currentPage * rows) - rows) + 1");

            // In web-api mode the generated code makes two blocking HTTP calls, first
            // GetRecordCount and then SelectSkipAndTake, and throws with the status code, reason
            // and request when either response is unsuccessful.
            if (_isUseWebApi)
            {
                sb.AppendLine("             Dim totalRecords As Integer = 0");
                sb.AppendLine("");
                sb.AppendLine("             Using client = New HttpClient()");
                sb.AppendLine("                 client.BaseAddress = New Uri(ConfigurationManager.AppSettings(\"WebApiBaseAddress\"))");
                sb.AppendLine("                 Dim response As HttpResponseMessage = client.GetAsync(\"api/" + _table.Name + "Api/GetRecordCount/\").Result");
                sb.AppendLine("");
                sb.AppendLine("                 If Not response.IsSuccessStatusCode Then");
                sb.AppendLine("                     Throw New Exception(\"Error Status Code: \" & response.StatusCode.ToString() & \" Error Reason: \" & response.ReasonPhrase & \" Error Message: \" & response.RequestMessage.ToString())");
                sb.AppendLine("                 Else");
                sb.AppendLine("                     Dim responseBody = response.Content.ReadAsStringAsync().Result");
                sb.AppendLine("                     totalRecords = JsonConvert.DeserializeObject(Of Integer)(responseBody)");
                sb.AppendLine("                 End If");
                sb.AppendLine("             End Using");
                sb.AppendLine("");
                // totalPages rounds up: 25 records at 10 rows gives Math.Ceiling(2.5) = 3.
                sb.AppendLine("             Dim totalPages As Integer = CInt(Math.Ceiling(CSng(totalRecords) / CSng(rows)))");
                sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As " + _table.Name + "Collection = Nothing");
                sb.AppendLine("");
                sb.AppendLine("             Using client = New HttpClient()");
                sb.AppendLine("                 client.BaseAddress = New Uri(ConfigurationManager.AppSettings(\"WebApiBaseAddress\"))");
                sb.AppendLine("                 Dim response As HttpResponseMessage = client.GetAsync(\"api/" + _table.Name + "Api/SelectSkipAndTake/?rows=\" & rows & \"&startRowIndex=\" & startRowIndex & \"&sortByExpression=\" & sidx & \" \" & sord).Result");
                sb.AppendLine("");
                sb.AppendLine("                 If Not response.IsSuccessStatusCode Then");
                sb.AppendLine("                     Throw New Exception(\"Error Status Code: \" & response.StatusCode.ToString() & \" Error Reason: \" & response.ReasonPhrase + \" Error Message: \" & response.RequestMessage.ToString())");
                sb.AppendLine("                 Else");
                sb.AppendLine("                     Dim responseBody = response.Content.ReadAsStringAsync().Result");
                sb.AppendLine("                     " + _table.VariableObjCollectionName + " = JsonConvert.DeserializeObject(Of " + _table.Name + "Collection)(responseBody)");
                sb.AppendLine("                 End If");
                sb.AppendLine("             End Using");
            }
            else
            {
                // In direct mode the count and the page of records come from static calls on the
                // business object.
                sb.AppendLine("             Dim totalRecords As Integer = " + _businessObjectName + ".GetRecordCount()");
                sb.AppendLine("             Dim totalPages As Integer = CInt(Math.Ceiling(CSng(totalRecords) / CSng(rows)))");
                sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As " + _table.Name + "Collection = " + _businessObjectName + ".SelectSkipAndTake(rows, startRowIndex, sidx & \" \" & sord)");
            }

            sb.AppendLine("");
            sb.AppendLine("             ' fields and titles");
            sb.AppendLine("             Dim fieldNames As String(,) = New String(,) { _");
            // The generated rows are passed through Functions.RemoveTheVeryLastComma before the
            // array initializer is closed.
            sb.Append(Functions.RemoveTheVeryLastComma(fieldNames.ToString()));
            sb.AppendLine("");
            sb.AppendLine("             }");
            sb.AppendLine("");
            sb.AppendLine("             ' view model");
            sb.AppendLine("             Dim viewModel As " + _table.Name + "ForeachViewModel = New " + _table.Name + "ForeachViewModel()");
            sb.AppendLine("             viewModel." + _table.Name + "Data = " + _table.VariableObjCollectionName);
            sb.AppendLine("             viewModel." + _table.Name + "FieldNames = fieldNames");
            sb.AppendLine("             viewModel.TotalPages = totalPages");
            sb.AppendLine("             viewModel.CurrentPage = currentPage");
            // An empty sidx falls back to the first primary key name and an empty sord to "asc";
            // FieldToSortWithOrder joins them, e.g. "OrderDate desc", trimmed so an empty sord
            // leaves no trailing space.
            sb.AppendLine("             viewModel.FieldToSort = If([String].IsNullOrEmpty(sidx), \"" + _table.FirstPrimaryKeyName + "\", sidx)");
            sb.AppendLine("             viewModel.FieldSortOrder = If([String].IsNullOrEmpty(sord), \"asc\", sord)");
            sb.AppendLine("             viewModel.FieldToSortWithOrder = If([String].IsNullOrEmpty(sidx), \"" + _table.FirstPrimaryKeyName + "\", (sidx & \" \" & sord).Trim())");
            sb.AppendLine("             viewModel.NumberOfPagesToShow = numberOfPagesToShow");
            // The pager window is worked out by Functions.GetPagerStartPage and GetPagerEndPage
            // from the current page, the pages to show and the total pages.
            sb.AppendLine("             viewModel.StartPage = Functions.GetPagerStartPage(currentPage, numberOfPagesToShow, totalPages)");
            sb.AppendLine("             viewModel.EndPage = Functions.GetPagerEndPage(viewModel.StartPage, currentPage, numberOfPagesToShow, totalPages)");
            sb.AppendLine("");
            sb.AppendLine("             Return View(viewModel)");
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// Writes the controller inline add post method
        /// </summary>
        /// <param name="sb"></param>
        private void WriteListInlineAddPost(StringBuilder sb)
        {
            // Inline posts are emitted only for MVC controllers.
            if (_controllerBaseType == ControllerBaseType.ControllerBase)
            {
                sb.AppendLine("");
                sb.AppendLine("         ''' <summary>");
                sb.AppendLine("         ''' POST: /" + _table.Name + "/" + _viewNames.ListInline + "Add");
                sb.AppendLine("         ''' </summary>");
                sb.AppendLine("         <HttpPost> _");
                sb.AppendLine("         Public Function " + _viewNames.ListInline + "Add(model As " + _modelName + ") As ActionResult");
                // AddEdit{Table} takes a view model, so the posted model is wrapped in a new one;
                // the action then returns an empty JSON string to the grid.
                sb.AppendLine("             Dim viewModel As " + _table.Name + "ViewModel = New " + _table.Name + "ViewModel()");
                sb.AppendLine("             viewModel." + _table.Name + MyConstants.WordModel + " = model");
                sb.AppendLine("");
                sb.AppendLine("             AddEdit" + _table.Name + "(viewModel, CrudOperation.Add)");
                sb.AppendLine("             Return Json(\"\", JsonRequestBehavior.AllowGet)");
                sb.AppendLine("         End Function");
            }
        }

        /// <summary>
        /// Writes the controller inline update post method
        /// </summary>
        /// <param name="sb"></param>
        private void WriteListingInlineUpdatePost(StringBuilder sb)
        {
            if (_controllerBaseType == ControllerBaseType.ControllerBase)
            {
                sb.AppendLine("");
                sb.AppendLine("         ''' <summary>");
                sb.AppendLine("         ''' POST: /" + _table.Name + "/" + _viewNames.ListInline + "Update");
                sb.AppendLine("         ''' </summary>");
                sb.AppendLine("         <HttpPost> _");
                sb.AppendLine("         Public Function " + _viewNames.ListInline + "Update(model As " + _modelName + ") As ActionResult");
                // Same wrapping as the inline add, but AddEdit runs with CrudOperation.Update.
                sb.AppendLine("             Dim viewModel As " + _table.Name + "ViewModel = New " + _table.Name + "ViewModel()");
                sb.AppendLine("             viewModel." + _table.Name + MyConstants.WordModel + " = model");
                sb.AppendLine("");
                sb.AppendLine("             AddEdit" + _table.Name + "(viewModel, CrudOperation.Update)");
                sb.AppendLine("             Return Json(\"\", JsonRequestBehavior.AllowGet)");
                sb.AppendLine("         End Function");
            }
        }

        /// <summary>
        /// Writes the controller Listings ListMasterDetail and ListSubGrid methods
        /// </summary>
        /// <param name="sb"></param>
        private void WriteListingMasteDetailOrSub(StringBuilder sb, MVCGridViewType mvcGridViewType)
        {
            foreach (Column column in _table.Columns)
            {
                // Only foreign-key columns that qualify (referenced table selected and having a
                // single primary key) get a master-detail or sub-grid listing.
                if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                {
                    string viewName = string.Empty;
                    if (mvcGridViewType == MVCGridViewType.MasterDetailGrid)
                    {
                        // The action name is the base view name plus the column name, e.g. the
                        // master-detail grid name followed by "CustomerID" for a CustomerID
                        // column.
                        viewName = _viewNames.ListMasterDetailGrid + column.Name;
                    }
                    else if (mvcGridViewType == MVCGridViewType.MasterDetailSubGrid)
                    {
                        viewName = _viewNames.ListMasterDetailSubGrid + column.Name;
                    }

                    // Only MVC controllers get these listing actions.
                    if (_controllerBaseType == ControllerBaseType.ControllerBase)
                    {
                        WriteListing(sb, viewName, mvcGridViewType);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the controller unbound get method
        /// </summary>
        /// <param name="sb"></param>
        private void WriteUnboundGet(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        ''' <summary>");
            sb.AppendLine("        ''' GET: /" + _table.Name + "/" + _viewNames.Unbound);
            sb.AppendLine("        ''' </summary>");
            // The unbound GET just renders the form with a fresh view model from
            // GetUnboundViewModel.
            sb.AppendLine("        Public Function " + _viewNames.Unbound + "() As ActionResult");
            sb.AppendLine("            Return View(GetUnboundViewModel())");
            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// Writes the controller details method
        /// </summary>
        /// <param name="sb"></param>
        private void WriteDetails(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        ''' <summary>");
            // The "/5" is a sample id in the route comment; the method signature and body come
            // from the shared writer below.
            sb.AppendLine("        ''' GET: /" + _table.Name + "/" + _viewNames.RecordDetails + "/5");
            sb.AppendLine("        ''' </summary>");

            WriteUpdatePostAndDetailsBody(sb, false);
        }

        /// <summary>
        /// Writes the controller unbound post method
        /// </summary>
        /// <param name="sb"></param>
        private void WriteUnboundPost(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        ''' <summary>");
            sb.AppendLine("        ''' POST: /" + _table.Name + "/" + _viewNames.Unbound);
            sb.AppendLine("        ''' </summary>");
            sb.AppendLine("        <HttpPost()> _");

            // The anti-forgery attribute is added only for the MVC 5 application type.
            if (_appType == ApplicationType.ASPNETMVC5)
            {
                sb.AppendLine("        <ValidateAntiForgeryToken> _");
            }

            sb.AppendLine("        Public Function " + _viewNames.Unbound + "(viewModel As " + _table.Name + MyConstants.WordViewModel + ", returnUrl As String) As ActionResult");
            sb.AppendLine("            If ModelState.IsValid Then");
            sb.AppendLine("                ' do something here before redirecting");
            sb.AppendLine("");

            // ProfessionalPlus redirects to returnUrl only when Url.IsLocalUrl accepts it and
            // otherwise to the root action; other versions always go to Home/Index.
            if (_appVersion == ApplicationVersion.ProfessionalPlus)
            {
                sb.AppendLine("                If Url.IsLocalUrl(returnUrl) Then");
                sb.AppendLine("                    Return Redirect(returnUrl)");
                sb.AppendLine("                Else");
                sb.AppendLine("                    Return RedirectToAction(\"/\")");
                sb.AppendLine("                End If");
            }
            else
            {
                sb.AppendLine("                Return RedirectToAction(\"Index\", \"Home\")");
            }

            sb.AppendLine("            End If");
            sb.AppendLine("");
            sb.AppendLine("            ' if we got this far, something failed, redisplay form");
            // An invalid model state falls through and redisplays the form with a fresh view
            // model.
            sb.AppendLine("            Return View(GetUnboundViewModel())");
            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// Writes the controller add get method
        /// </summary>
        /// <param name="sb"></param>
        private void WriteAddGet(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        ''' <summary>");
            sb.AppendLine("        ''' GET: /" + _table.Name + "/" + _viewNames.AddRecord);
            sb.AppendLine("        ''' </summary>");
            sb.AppendLine("        Public Function " + _viewNames.AddRecord + "() As ActionResult");
            // The GET just delegates to GetAddViewModel, which also serves the POST's failure
            // path.
            sb.AppendLine("            Return GetAddViewModel()");
            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// Writes the controller add post method
        /// </summary>
        /// <param name="sb"></param>
        private void WriteAddPost(StringBuilder sb)
        {
            // The API variant exposes Insert, taking {Table}Fields from the request body, and
            // returns whatever AddEdit{Table} returns; the early return skips the MVC form action.
            if (_controllerBaseType == ControllerBaseType.ApiControllerBase)
            {
                sb.AppendLine("         ''' <summary>");
                sb.AppendLine("         ''' Inserts/Adds/Creates a new record in the database");
                sb.AppendLine("         ''' </summary>");
                sb.AppendLine("         ''' <param name=\"model\">Pass the " + _table.Name + MyConstants.WordModel + " here.  Arrives as " + _table.Name + "Fields which automatically strips the data annotations from the " + _table.Name + MyConstants.WordModel + ".</param>");
                sb.AppendLine("         ''' <returns>HttpResponseMessage</returns>");
                sb.AppendLine("         <HttpPost> _");
                sb.AppendLine("         Public Function Insert(<FromBody> model As " + _table.Name + "Fields) As HttpResponseMessage");
                sb.AppendLine("             Return AddEdit" + _table.Name + "(model, CrudOperation.Add)");
                sb.AppendLine("         End Function");
                return;
            }

            sb.AppendLine("");
            sb.AppendLine("        ''' <summary>");
            sb.AppendLine("        ''' POST: /" + _table.Name + "/" + _viewNames.AddRecord);
            sb.AppendLine("        ''' </summary>");
            sb.AppendLine("        <HttpPost()> _");

            // The anti-forgery attribute is added only for the MVC 5 application type.
            if (_appType == ApplicationType.ASPNETMVC5)
            {
                sb.AppendLine("        <ValidateAntiForgeryToken> _");
            }

            sb.AppendLine("        Public Function " + _viewNames.AddRecord + "(viewModel As " + _table.Name + MyConstants.WordViewModel + ", returnUrl As String) As ActionResult");
            sb.AppendLine("            If ModelState.IsValid Then");
            // A save that throws does not escape: its message goes into ModelState under an empty
            // key and the form is redisplayed.
            sb.AppendLine("                Try");
            sb.AppendLine("                    ' add new record");
            sb.AppendLine("                    AddEdit" + _table.Name + "(viewModel, CrudOperation.Add)");
            sb.AppendLine("");
            // After a save the user is sent to returnUrl when Url.IsLocalUrl accepts it, otherwise
            // to Index.
            sb.AppendLine("                    If Url.IsLocalUrl(returnUrl) Then");
            sb.AppendLine("                        Return Redirect(returnUrl)");
            sb.AppendLine("                    Else");
            sb.AppendLine("                        Return RedirectToAction(\"Index\")");
            sb.AppendLine("                    End If");
            sb.AppendLine("                Catch ex As Exception");
            sb.AppendLine("                    ModelState.AddModelError(\"\", ex.Message)");
            sb.AppendLine("                End Try");
            sb.AppendLine("            End If");
            sb.AppendLine("");
            sb.AppendLine("            ' if we got this far, something failed, redisplay form");
            // Reached when the model state is invalid or the save threw; it rebuilds the form
            // data, including the drop-down lists.
            sb.AppendLine("            Return GetAddViewModel()");
            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// Writes the GetAddViewModel method
        /// </summary>
        /// <param name="sb"></param>
        private void WriteGetAddViewModel(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        Private Function GetAddViewModel() As ActionResult");
            sb.AppendLine("            Dim viewModel As New " + _table.Name + MyConstants.WordViewModel + "()");
            // An add form starts with no model; Operation, ViewControllerName and ViewActionName
            // tell the shared view which action to post to.
            sb.AppendLine("            viewModel." + _table.Name + MyConstants.WordModel + " = Nothing");
            sb.AppendLine("            viewModel.Operation = CrudOperation.Add");
            sb.AppendLine("            viewModel.ViewControllerName = \"" + _table.Name + "\"");
            sb.AppendLine("            viewModel.ViewActionName = \"" + _viewNames.AddRecord + "\"");

            // write viewmodel assignments
            WriteViewModelAssignments(sb);

            sb.AppendLine("");
            // The return URL is the referring page's path and query when the request has a
            // referrer, otherwise "Index".
            sb.AppendLine("            If Request.UrlReferrer IsNot Nothing Then");
            sb.AppendLine("                viewModel.ViewReturnUrl = Request.UrlReferrer.PathAndQuery");
            sb.AppendLine("            Else");
            sb.AppendLine("                viewModel.ViewReturnUrl = \"Index\"");
            sb.AppendLine("            End If");
            sb.AppendLine("");
            sb.AppendLine("            Return View(viewModel)");
            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// Writes the controller update get method
        /// </summary>
        /// <param name="sb"></param>
        private void WriteUpdateGet(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        ''' <summary>");
            sb.AppendLine("        ''' GET: /" + _table.Name + "/" + _viewNames.UpdateRecord + "/5");
            sb.AppendLine("        ''' </summary>");

            // A composite key produces one typed parameter per key column; a single key becomes
            // one parameter named id typed as the first key's system type.
            if (_table.PrimaryKeyCount > 1)
            {
                sb.AppendLine("        Public Function " + _viewNames.UpdateRecord + "(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, Language.VB) + ") As ActionResult");
            }
            else
            {
                sb.AppendLine("        Public Function " + _viewNames.UpdateRecord + "(id As " + _table.FirstPrimaryKeySystemType + ") As ActionResult");
            }

            if (_table.PrimaryKeyCount > 1)
            {
                // The same helpers that build the GetUpdateViewModel signature build this call, so
                // the argument list matches its parameters.
                sb.AppendLine("            Return GetUpdateViewModel(" + Functions.GetCommaDelimitedPrimaryKeys(_table, Language.VB, true, false, false) + ")");
            }
            else
            {
                sb.AppendLine("            Return GetUpdateViewModel(id)");
            }

            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// Writes the body shared by the details method and the GetUpdateViewModel method
        /// </summary>
        /// <param name="sb"></param>
        private void WriteUpdatePostAndDetailsBody(StringBuilder sb, bool isFromGetUpdateViewModel)
        {
            // Shared by the Details action and GetUpdateViewModel: the same load-and-map body
            // under two method names, with the update-only assignments added by the flag.
            string functionName = _viewNames.RecordDetails;

            if (isFromGetUpdateViewModel)
            {
                functionName = "GetUpdateViewModel";
            }

            // Composite keys become typed parameters; a single key becomes id, the same rule
            // WriteUpdateGet and WriteUpdatePost use.
            if (_table.PrimaryKeyCount > 1)
            {
                sb.AppendLine("        Public Function " + functionName + "(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, Language.VB) + ") As ActionResult");
            }
            else
            {
                sb.AppendLine("        Public Function " + functionName + "(id As " + _table.FirstPrimaryKeySystemType + ") As ActionResult");
            }

            sb.AppendLine("            ' select a record by primary key(s)");

            // The record is loaded with the business object's static SelectByPrimaryKey, passing
            // every key or just id.
            if (_table.PrimaryKeyCount > 1)
            {
                sb.AppendLine("            Dim " + _table.VariableObjName + " As " + _businessObjectName + " = " + _businessObjectName + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeys(_table, Language.VB, true, false, false) + ")");
            }
            else
            {
                sb.AppendLine("            Dim " + _table.VariableObjName + " As " + _businessObjectName + " = " + _businessObjectName + ".SelectByPrimaryKey(id)");
            }

            sb.AppendLine("");
            sb.AppendLine("            ' assign values to the model");
            sb.AppendLine("            Dim model As New " + _modelName + "()");

            // Every column, computed ones included, is copied from the loaded business object onto
            // a new model.
            foreach (Column column in _table.Columns)
            {
                sb.AppendLine("            model." + column.Name + " = " + _table.VariableObjName + "." + column.Name);
            }

            sb.AppendLine("");
            sb.AppendLine("            ' assign values to the view model");
            sb.AppendLine("            Dim viewModel As New " + _table.Name + MyConstants.WordViewModel + "()");
            sb.AppendLine("            viewModel." + _table.Name + MyConstants.WordModel + " = model");

            // Only the update form needs Operation and the controller and action names the form
            // posts to; Details leaves them unset.
            if (isFromGetUpdateViewModel)
            {
                sb.AppendLine("            viewModel.Operation = CrudOperation.Update");
                sb.AppendLine("            viewModel.ViewControllerName = \"" + _table.Name + "\"");
                sb.AppendLine("            viewModel.ViewActionName = \"" + _viewNames.UpdateRecord + "\"");
            }

            // write viewmodel assignments
            WriteViewModelAssignments(sb);

            sb.AppendLine("");
            // Same return-URL rule as the add form: the referrer's path and query, otherwise
            // "Index".
            sb.AppendLine("            If Request.UrlReferrer IsNot Nothing Then");
            sb.AppendLine("                viewModel.ViewReturnUrl = Request.UrlReferrer.PathAndQuery");
            sb.AppendLine("            Else");
            sb.AppendLine("                viewModel.ViewReturnUrl = \"Index\"");
            sb.AppendLine("            End If");
            sb.AppendLine("");
            sb.AppendLine("            Return View(viewModel)");
            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// Writes the controller update post method
        /// </summary>
        /// <param name="sb"></param>
        private void WriteUpdatePost(StringBuilder sb)
        {
            sb.AppendLine("");

            // The API variant exposes Update, taking {Table}Fields from the body, with the key
            // carried inside the model; the early return skips the MVC form action.
            if (_controllerBaseType == ControllerBaseType.ApiControllerBase)
            {
                sb.AppendLine("         ''' <summary>");
                sb.AppendLine("         ''' Updates an existing record in the database by primary key.  Pass the primary key in the " + _table.Name + MyConstants.WordModel);
                sb.AppendLine("         ''' </summary>");
                sb.AppendLine("         ''' <param name=\"model\">Pass the " + _table.Name + MyConstants.WordModel + " here.  Arrives as " + _table.Name + "Fields which automatically strips the data annotations from the " + _table.Name + MyConstants.WordModel + ".</param>");
                sb.AppendLine("         ''' <returns>HttpResponseMessage</returns>");
                sb.AppendLine("         <HttpPost> _");
                sb.AppendLine("         Public Function Update(<FromBody> model As " + _table.Name + "Fields) As HttpResponseMessage");
                sb.AppendLine("             Return AddEdit" + _table.Name + "(model, CrudOperation.Update)");
                sb.AppendLine("         End Function");
                return;
            }

            sb.AppendLine("        ''' <summary>");
            sb.AppendLine("        ''' POST: /" + _table.Name + "/" + _viewNames.UpdateRecord + "/5");
            sb.AppendLine("        ''' </summary>");
            sb.AppendLine("        <HttpPost()> _");

            if (_appType == ApplicationType.ASPNETMVC5)
            {
                sb.AppendLine("        <ValidateAntiForgeryToken> _");
            }

            // The key parameters come before the view model; they are used only on the failure
            // path to reload the form.
            if (_table.PrimaryKeyCount > 1)
            {
                sb.AppendLine("        Public Function " + _viewNames.UpdateRecord + "(" + Functions.GetCommaDelimitedPrimaryKeysAndType(_table, Language.VB) + ", viewModel As " + _table.Name + MyConstants.WordViewModel + ", returnUrl As String) As ActionResult");
            }
            else
            {
                sb.AppendLine("        Public Function " + _viewNames.UpdateRecord + "(id As " + _table.FirstPrimaryKeySystemType + ", viewModel As " + _table.Name + MyConstants.WordViewModel + ", returnUrl As String) As ActionResult");
            }

            sb.AppendLine("            If ModelState.IsValid Then");
            // Save errors are turned into a ModelState error, as in the add post.
            sb.AppendLine("                Try");
            sb.AppendLine("                    ' update record");
            sb.AppendLine("                    AddEdit" + _table.Name + "(viewModel, CrudOperation.Update)");
            sb.AppendLine("");
            sb.AppendLine("                    If Url.IsLocalUrl(returnUrl) Then");
            sb.AppendLine("                        Return Redirect(returnUrl)");
            sb.AppendLine("                    Else");
            sb.AppendLine("                        Return RedirectToAction(\"Index\")");
            sb.AppendLine("                    End If");
            sb.AppendLine("                Catch ex As Exception");
            sb.AppendLine("                    ModelState.AddModelError(\"\", ex.Message)");
            sb.AppendLine("                End Try");
            sb.AppendLine("            End If");
            sb.AppendLine("");
            sb.AppendLine("            ' if we got this far, something failed, redisplay form");

            // On failure the form is rebuilt from the key values in the route rather than from the
            // posted view model.
            if (_table.PrimaryKeyCount > 1)
            {
                sb.AppendLine("            Return GetUpdateViewModel(" + Functions.GetCommaDelimitedPrimaryKeys(_table, Language.VB, true, false, false) + ")");
            }
            else
            {
                sb.AppendLine("            Return GetUpdateViewModel(id)");
            }

            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// Writes the GetUpdateViewModel method
        /// </summary>
        /// <param name="sb"></param>
        private void WriteGetUpdateViewModel(StringBuilder sb)
        {
            sb.AppendLine("");
            // GetUpdateViewModel is the details body with the update-only flag set.
            WriteUpdatePostAndDetailsBody(sb, true);
        }

        /// <summary>
        /// Writes the AddEdit method
        /// </summary>
        /// <param name="sb"></param>
        private void WriteAddEdit(StringBuilder sb)
        {
            sb.AppendLine("");

            // The API worker is a Function that takes {Table}Fields and returns an
            // HttpResponseMessage; the MVC worker is a private Sub that takes the view model and
            // pulls the model out of it.
            if (_controllerBaseType == ControllerBaseType.ApiControllerBase)
            {
                sb.AppendLine("         Private Function AddEdit" + _table.Name + "(model As " + _table.Name + MyConstants.WordFields + ", operation As CrudOperation) As HttpResponseMessage");
            }
            else
            {
                sb.AppendLine("");
                sb.AppendLine("        ''' <summary>");
                sb.AppendLine("        ''' GET: /" + _table.Name + "/AddEdit" + _table.Name);
                sb.AppendLine("        ''' </summary>");
                sb.AppendLine("        Private Sub AddEdit" + _table.Name + "(viewModel As " + _table.Name + MyConstants.WordViewModel + ", operation As CrudOperation)");
                sb.AppendLine("            Dim model As " + _modelName + " = viewModel." + _table.Name + MyConstants.WordModel);
            }

            // In web-api mode the MVC worker serializes the model to JSON and posts it to the
            // API's Insert or Update endpoint, throwing with the status details when the response
            // is unsuccessful.
            if (_isUseWebApi && _controllerBaseType == ControllerBaseType.ControllerBase)
            {
                sb.AppendLine("             Dim serializedModel As String = JsonConvert.SerializeObject(model)");
                sb.AppendLine("");
                sb.AppendLine("             Using client = New HttpClient()");
                sb.AppendLine("                 client.BaseAddress = New Uri(ConfigurationManager.AppSettings(\"WebApiBaseAddress\"))");
                sb.AppendLine("                 Dim response As HttpResponseMessage");
                sb.AppendLine("");
                sb.AppendLine("                 If operation = CrudOperation.Add Then");
                sb.AppendLine("                     response = client.PostAsync(\"api/" + _table.Name + "Api/Insert\", new StringContent(serializedModel, Encoding.UTF8, \"application/json\")).Result");
                sb.AppendLine("                 Else");
                sb.AppendLine("                     response = client.PostAsync(\"api/" + _table.Name + "Api/Update\", new StringContent(serializedModel, Encoding.UTF8, \"application/json\")).Result");
                sb.AppendLine("                 End If");
                sb.AppendLine("");
                sb.AppendLine("                 If Not response.IsSuccessStatusCode Then");
                sb.AppendLine("                     Throw New Exception(\"Error Status Code: \" & response.StatusCode.ToString() & \" Error Reason: \" & response.ReasonPhrase & \" Error Message: \" & response.RequestMessage.ToString())");
                sb.AppendLine("                 End If");
                sb.AppendLine("             End Using");
            }
            else
            {
                // Direct mode: Add starts from a new business object, while Update first loads the
                // existing record so that fields not copied below keep their stored values.
                sb.AppendLine("             Dim " + _table.VariableObjName + " As " + _businessObjectName);
                sb.AppendLine("");
                sb.AppendLine("             If operation = CrudOperation.Add Then");
                sb.AppendLine("                " + _table.VariableObjName + " = New " + _businessObjectName + "()");
                sb.AppendLine("             Else");

                // A composite key is read from the model through
                // Functions.GetCommaDelimitedModelDotPrimaryKeys; a single key from
                // model.{FirstPrimaryKey}.
                if (_table.PrimaryKeyCount > 1)
                {
                    sb.AppendLine("                 " + _table.VariableObjName + " = " + _businessObjectName + ".SelectByPrimaryKey(" + Functions.GetCommaDelimitedModelDotPrimaryKeys(_table, _dotNetType) + ")");
                }
                else
                {
                    sb.AppendLine("                 " + _table.VariableObjName + " = " + _businessObjectName + ".SelectByPrimaryKey(model." + _table.FirstPrimaryKeyName + ")");
                }

                sb.AppendLine("             End If");
                sb.AppendLine("");

                // Computed columns are skipped because the database produces their values.
                foreach (Column column in _table.Columns)
                {
                    if (!column.IsComputed)
                    {
                        sb.AppendLine("             " + _table.VariableObjName + "." + column.Name + " = model." + column.Name);
                    }
                }

                sb.AppendLine("");
                // The same operation flag then picks Insert or Update on the business object.
                sb.AppendLine("             If operation = CrudOperation.Add Then");
                sb.AppendLine("                  " + _table.VariableObjName + ".Insert()");
                sb.AppendLine("             Else");
                sb.AppendLine("                  " + _table.VariableObjName + ".Update()");
                sb.AppendLine("             End If");
            }

            // The API worker ends by returning an OK response; the MVC worker ends its Sub without
            // a value.
            if (_controllerBaseType == ControllerBaseType.ApiControllerBase)
            {
                sb.AppendLine("");
                sb.AppendLine("              Return Request.CreateResponse(HttpStatusCode.OK)");
                sb.AppendLine("          End Function");
                return;
            }

            sb.AppendLine("          End Sub");
        }

        /// <summary>
        /// Writes the controller delete method
        /// </summary>
        /// <param name="sb"></param>
        private void WriteDelete(StringBuilder sb)
        {
            // Defaults for a single key: the call passes id, the signature declares id with the
            // first key's system type, and one param comment documents it.
            string primaryKeys = "id";
            string primaryKeysAndType = "id As " + _table.FirstPrimaryKeySystemType;
            StringBuilder paramComments = new StringBuilder();

            // With a composite key each key column gets its own parameter and a param doc line
            // named in camel style.
            if (_table.PrimaryKeyCount > 1)
            {
                primaryKeys = Functions.GetCommaDelimitedPrimaryKeys(_table, Language.VB, true, false, false);
                primaryKeysAndType = Functions.GetCommaDelimitedPrimaryKeysAndType(_table, Language.VB);

                foreach (Column column in _table.PrimaryKeyColumns)
                {
                    paramComments.AppendLine("         ''' <param name=\"" + column.NameCamelStyle + "\">" + column.Name + "</param>");
                }
            }
            else
            {
                paramComments.AppendLine("         ''' <param name=\"id\">" + _table.FirstPrimaryKeyName + "</param>");
            }

            // The API Delete is an HttpDelete endpoint that calls the business object's static
            // Delete and returns OK; the early return skips the MVC action.
            if (_controllerBaseType == ControllerBaseType.ApiControllerBase)
            {
                sb.AppendLine("");
                sb.AppendLine("         ''' <summary>");
                sb.AppendLine("         ''' Deletes an existing record by primary key");
                sb.AppendLine("         ''' </summary>");
                sb.Append(paramComments.ToString());
                sb.AppendLine("         ''' <returns>HttpResponseMessage</returns>");
                sb.AppendLine("         <HttpDelete> _");
                sb.AppendLine("         Public Function Delete(" + primaryKeysAndType + ") As HttpResponseMessage");
                sb.AppendLine("             " + _businessObjectName + ".Delete(" + primaryKeys + ")");
                sb.AppendLine("             Return Request.CreateResponse(HttpStatusCode.OK)");
                sb.AppendLine("         End Function");
                return;
            }

            sb.AppendLine("");
            sb.AppendLine("        ''' <summary>");
            sb.AppendLine("        ''' POST: /" + _table.Name + "/Delete/5");
            sb.AppendLine("        ''' </summary>");
            sb.AppendLine("        <HttpPost()> _");
            // The MVC Delete is an HttpPost action; it also takes a view model and return URL, but
            // the generated body uses only the keys.
            sb.AppendLine("        Public Function Delete(" + primaryKeysAndType + ", viewModel As " + _table.Name + MyConstants.WordViewModel + ", returnUrl As String) As ActionResult");

            if (_isUseWebApi && _controllerBaseType == ControllerBaseType.ControllerBase)
            {
                string queryStringKeys = "id";
                string queryStringPrefix = string.Empty;

                // A single key is appended to the route after "Delete/"; a composite key is sent
                // as a query string after "?", built by
                // Functions.GetQueryStringDelimitedPrimaryKeys.
                if (_table.PrimaryKeyCount > 1)
                {
                    queryStringKeys = Functions.GetQueryStringDelimitedPrimaryKeys(_table, Language.VB, null);
                    queryStringPrefix = "?";
                }

                sb.AppendLine("             Using client = New HttpClient()");
                sb.AppendLine("                 client.BaseAddress = New Uri(ConfigurationManager.AppSettings(\"WebApiBaseAddress\"))");
                // For a single key on a table named Orders the generated request is
                // client.DeleteAsync("api/OrdersApi/Delete/" & id).Result.
                sb.AppendLine("                 Dim response As HttpResponseMessage = client.DeleteAsync(\"api/" + _table.Name + "Api/Delete/" + queryStringPrefix + "\" & " + queryStringKeys + ").Result");
                sb.AppendLine("");
                sb.AppendLine("                 If Not response.IsSuccessStatusCode Then");
                sb.AppendLine("                     Throw New Exception(\"Error Status Code: \" & response.StatusCode.ToString() & \" Error Reason: \" & response.ReasonPhrase & \" Error Message: \" & response.RequestMessage.ToString())");
                sb.AppendLine("                 End If");
                sb.AppendLine("");
                sb.AppendLine("                 Return Json(True)");
                sb.AppendLine("             End Using");
            }
            else
            {
                // In direct mode the record is deleted through the business object; both modes
                // answer Json(True) to the calling grid.
                sb.AppendLine("            " + _businessObjectName + ".Delete(" + primaryKeys + ")");
                sb.AppendLine("            Return Json(True)");
            }

            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// Writes the controller listing post method
        /// </summary>
        /// <param name="sb"></param>
        private void WriteListingPost(StringBuilder sb, string action)
        {
            sb.AppendLine("");
            sb.AppendLine("        ''' <summary>");
            sb.AppendLine("        ''' POST: /" + _table.Name + "/" + action);
            sb.AppendLine("        ''' </summary>");
            sb.AppendLine("        <HttpPost()> _");
            // inputSubmit carries the caption of the submit button that posted the form.
            sb.AppendLine("        Public Function " + action + "(inputSubmit As String, viewModel As " + _table.Name + MyConstants.WordViewModel + ") As ActionResult");
            sb.AppendLine("            If ModelState.IsValid Then");
            sb.AppendLine("                Dim operation As CrudOperation = CrudOperation.Add");
            sb.AppendLine("");
            // Only the caption "Update" selects an update; any other value, including an empty
            // one, adds a new record.
            sb.AppendLine("                If inputSubmit = \"Update\" Then");
            sb.AppendLine("                    operation = CrudOperation.Update");
            sb.AppendLine("                End If");
            sb.AppendLine("");
            sb.AppendLine("                Try");
            sb.AppendLine("                    AddEdit" + _table.Name + "(viewModel, operation)");
            sb.AppendLine("                Catch ex As Exception");
            sb.AppendLine("                    ModelState.AddModelError(\"\", ex.Message)");
            sb.AppendLine("                End Try");
            sb.AppendLine("            End If");
            sb.AppendLine("");
            // The list page is always redisplayed with a fresh view model, whether the save
            // succeeded, threw or the model was invalid.
            sb.AppendLine("            Return View(GetViewModel())");
            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// Writes the GetUnboundViewModel method
        /// </summary>
        /// <param name="sb"></param>
        private void WriteGetUnboundViewModel(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        Private Function GetUnboundViewModel() As " + _table.Name + "ViewModel");
            sb.AppendLine("            Dim viewModel As " + _table.Name + MyConstants.WordViewModel + " = New " + _table.Name + MyConstants.WordViewModel + "()");

            // Only ProfessionalPlus fills in the controller name and a return URL; the referrer's
            // path and query are used when present, otherwise the site root "/".
            if (_appVersion == ApplicationVersion.ProfessionalPlus)
            {
                sb.AppendLine("            viewModel." + _table.Name + MyConstants.WordModel + " = Nothing");
                sb.AppendLine("            viewModel.ViewControllerName = \"" + _table.Name + "\"");
                sb.AppendLine("");
                sb.AppendLine("            If Request.UrlReferrer IsNot Nothing Then");
                sb.AppendLine("                viewModel.ViewReturnUrl = Request.UrlReferrer.PathAndQuery");
                sb.AppendLine("            Else");
                sb.AppendLine("                viewModel.ViewReturnUrl = \"/\"");
                sb.AppendLine("            End If");
            }

            sb.AppendLine("");
            sb.AppendLine("            Return viewModel");
            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// Writes Model
        /// </summary>
        /// <param name="sb"></param>
        private void WriteModel(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("        Private Function GetViewModel() As " + _table.Name + MyConstants.WordViewModel);
            sb.AppendLine("            Dim viewModel As New " + _table.Name + MyConstants.WordViewModel + "()");
            // The listing view model has no model record; it carries only the foreign-key
            // drop-down data added below.
            sb.AppendLine("            viewModel." + _table.Name + MyConstants.WordModel + " = Nothing");
            
            // write viewmodel assignments
            WriteViewModelAssignments(sb);

            sb.AppendLine("");
            sb.AppendLine("            Return viewModel");
            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// Writes GridData
        /// </summary>
        /// <param name="sb"></param>
        private void WriteGridData(StringBuilder sb, string action = "")
        {
            // The action word chooses the suffix of the generated method name: "" gives GridData,
            // "totals" gives GridDataWithTotals, "search" gives GridDataWithFilters, and the
            // grouped-by actions append the current column name.
            string actionName = "";
            string parameterName = "";
            if (action == "totals")
            {
                actionName = "WithTotals";
            }
            else if (action == "tooltip")
            {
                actionName = "WithTooltip";
            }
            else if (action == "groupedby")
            {                
                // Grouped-by names read _currentColumn, so these actions must be written from
                // WriteGridDataForGroupedBy after it has set the current column.
                actionName = "GroupedBy" + _currentColumn.Name;
            }
            else if (action == "totalsgroupedby")
            {
                actionName = "TotalsGroupedBy" + _currentColumn.Name;
            }
            else if (action == "search")
            {
                actionName = "WithFilters";
                // Only the search grid takes the extra filters parameter.
                parameterName = ", filters As String";
            }

            // API grids are HttpGet endpoints named SelectSkipAndTake plus the suffix and return
            // Object; MVC grids are GridData actions that return ActionResult.
            if (_controllerBaseType == ControllerBaseType.ApiControllerBase)
            {
                if (action == "search")
                {
                    sb.AppendLine("");
                    sb.AppendLine("         ''' <summary>");
                    sb.AppendLine("         ''' Use in a JQGrid plugin.  Selects records as a collection (List) of " + _table.Name + " sorted by the sortByExpression.");
                    sb.AppendLine("         ''' Also returns total pages, current page, and total records based on the search filters.");
                    sb.AppendLine("         ''' </summary>");
                    sb.AppendLine("         ''' <param name=\"_search\">true or false</param>");
                    sb.AppendLine("         ''' <param name=\"nd\">nd</param>");
                    sb.AppendLine("         ''' <param name=\"rows\">Number of rows to retrieve</param>");
                    sb.AppendLine("         ''' <param name=\"page\">Current page</param>");
                    sb.AppendLine("         ''' <param name=\"sidx\">Field to sort.  Can be an empty string.</param>");
                    sb.AppendLine("         ''' <param name=\"sord\">asc or an empty string = ascending.  desc = descending</param>");
                    sb.AppendLine("         ''' <param name=\"filters\">Optional.  Filters used in search</param>");
                    sb.AppendLine("         ''' <returns>Serialized " + _businessObjectName + " collection in json format for use in a JQGrid plugin</returns>");
                    sb.AppendLine("         <HttpGet> _");
                    // The search endpoint also accepts jqGrid's _search and nd request parameters,
                    // and its filters parameter is optional.
                    sb.AppendLine("         Public Function SelectSkipAndTakeWithFilters(_search As String, nd As String, rows As Integer, page As Integer, sidx As String, sord  As String, Optional filters As String = \"\") As Object");
                }
                else
                {
                    sb.AppendLine("");
                    sb.AppendLine("         ''' <summary>");
                    sb.AppendLine("         ''' Use in a JQGrid plugin.  Selects records as a collection (List) of " + _table.Name + " sorted by the sortByExpression.");
                    sb.AppendLine("         ''' Also returns total pages, current page, and total records.");
                    sb.AppendLine("         ''' </summary>");
                    sb.AppendLine("         ''' <param name=\"sidx\">Field to sort.  Can be an empty string.</param>");
                    sb.AppendLine("         ''' <param name=\"sord\">asc or an empty string = ascending.  desc = descending</param>");
                    sb.AppendLine("         ''' <param name=\"page\">Current page</param>");
                    sb.AppendLine("         ''' <param name=\"rows\">Number of rows to retrieve</param>");

                    // Not reached with a filters parameter here, because the search action takes
                    // the branch above.
                    if (!string.IsNullOrEmpty(parameterName))
                    {
                        sb.AppendLine("         ''' <param name=\"filters\">Filters used in search</param>");
                    }

                    sb.AppendLine("         ''' <returns>Serialized " + _businessObjectName + " collection in json format for use in a JQGrid plugin</returns>");
                    sb.AppendLine("         <HttpGet> _");
                    sb.AppendLine("         Public Function SelectSkipAndTake" + actionName + "(sidx As String, sord As String, page As Integer, rows As Integer" + parameterName + ") As Object");
                }
            }
            else
            {
                sb.AppendLine("");
                sb.AppendLine("        ''' <summary>");
                sb.AppendLine("        ''' GET: /" + _table.Name + "/GridData" + actionName);
                sb.AppendLine("        ''' </summary>");
                // The MVC action takes the jqGrid sort column, sort order, page and rows, plus
                // filters for the search grid.
                sb.AppendLine("        Public Function GridData" + actionName + "(sidx As String, sord As String, page As Integer, rows As Integer" + parameterName + ") As ActionResult");
            }

            if (_appType == ApplicationType.ASPNETMVC5)
            {
                // A jqGrid grouping column arrives prefixed to sidx as "{DataTextField} asc, ", so
                // it is cut out; e.g. "CompanyName asc, OrderDate" becomes "OrderDate".
                if (action == "groupedby" || action == "totalsgroupedby")
                {
                    sb.AppendLine("             ' using a groupField in the jqgrid passes that field");
                    sb.AppendLine("             ' along with the field to sort, remove the groupField");
                    sb.AppendLine("             Dim groupBy As String = \"" + _currentFkTable.DataTextField + " asc, \"");
                    sb.AppendLine("             sidx = sidx.Replace(groupBy, \"\")");
                    sb.AppendLine("");
                }

                sb.AppendLine("             Dim totalRecords As Integer = 0");
                // The MVC 5 path pages on the server; startRowIndex is 1-based, so page 2 with 20
                // rows starts at row 21.
                sb.AppendLine("             Dim startRowIndex As Integer = ((page * rows) - rows) + 1");

                if (action == "search")
                {
                    // The search grid gets both its page of records and the filtered total from
                    // GetFilteredData, which sets totalRecords through a ByRef parameter.
                    sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As List(Of " + _table.Name + ") = Me.GetFilteredData(sidx, sord, filters, totalRecords, rows, startRowIndex, sidx + \" \" + sord)");
                }
                else
                {
                    // totalRecords starts at 0 and is filled in by SelectSkipAndTake's ByRef
                    // argument before totalPages is computed.
                    sb.AppendLine("             Dim " + _table.VariableObjCollectionName + " As List(Of " + _table.Name + ") = " + _businessObjectName + ".SelectSkipAndTake(rows, startRowIndex, totalRecords, sidx + \" \" + sord)");
                }

                sb.AppendLine("             Dim totalPages As Integer = CInt(Math.Ceiling(CSng(totalRecords) / CSng(rows)))");
            }
            else
            {
                // Other application types load every matching record with SelectAll, sorted, and
                // then page in memory.
                if (action == "search")
                {
                    sb.AppendLine("            Dim " + _table.VariableObjCollectionName + " As List(Of " + _businessObjectName + ") = GetFilteredData(sidx, sord, filters)");
                }
                else
                {
                    sb.AppendLine("            Dim " + _table.VariableObjCollectionName + " As List(Of " + _businessObjectName + ") = " + _businessObjectName + ".SelectAll(sidx + \" \" + sord)");
                }

                sb.AppendLine("");
                // jqGrid pages are 1-based, so page 1 with 10 rows skips 0 and takes 10, and page
                // 3 skips 20.
                sb.AppendLine("            Dim pageIndex As Integer = Convert.ToInt32(page) - 1");
                sb.AppendLine("            Dim pageSize As Integer = rows");
                sb.AppendLine("            Dim totalRecords As Integer = " + _table.VariableObjCollectionName + ".Count");
                sb.AppendLine("            Dim totalPages As Integer = CInt(Math.Ceiling(CSng(totalRecords) / CSng(pageSize)))");
                sb.AppendLine("            Dim paged" + _table.Name + "Col = " + _table.VariableObjCollectionName + ".Skip(pageIndex * pageSize).Take(pageSize)");
            }

            // A null collection gets a zero-record response early, as a JSON result for MVC and as
            // a plain string for the API.
            if (_controllerBaseType == ControllerBaseType.ControllerBase)
            {
                sb.AppendLine("");
                sb.AppendLine("             If " + _table.VariableObjCollectionName + " Is Nothing Then");
                sb.AppendLine("                 Return Json(\"{ total = 0, page = 0, records = 0, rows = null }\", JsonRequestBehavior.AllowGet)");
                sb.AppendLine("             End If");
            }
            else if (_controllerBaseType == ControllerBaseType.ApiControllerBase)
            {
                sb.AppendLine("");
                sb.AppendLine("             If " + _table.VariableObjCollectionName + " Is Nothing Then");
                sb.AppendLine("                 Return \"{ total = 0, page = 0, records = 0, rows = null }\"");
                sb.AppendLine("             End If");
            }

            if (action != "tooltip")
            {
                sb.AppendLine("");
                // The anonymous object matches jqGrid's JSON reader: total pages, current page,
                // record count and rows.
                sb.AppendLine("            Dim jsonData = New With { _");
                sb.AppendLine("                .total = totalPages, _");
                sb.AppendLine("                .page = page, _");
                sb.AppendLine("                .records = totalRecords, _");

                // do totals
                if (action == "totals")
                {
                    // The totals grid adds a userdata block that jqGrid shows in its footer.
                    WriteColumnTotals(sb);
                }

                // For MVC 5 the collection already holds one page; otherwise the rows come from
                // the in-memory paged sequence.
                if (_appType == ApplicationType.ASPNETMVC5)
                {
                    sb.AppendLine("                 .rows = (");
                    sb.AppendLine("                     From " + _table.VariableObjName + " In " + _table.VariableObjCollectionName);
                    sb.AppendLine("                     Select New With { _");
                }
                else
                {
                    sb.AppendLine("                .rows = (");
                    sb.AppendLine("                    From " + _table.VariableObjName + " In paged" + _table.Name + "Col _ ");
                    sb.AppendLine("                    Select New With { _");
                }

                // With a composite key the row id joins the key values with " + ", e.g.
                // obj.OrderID.ToString() + obj.ProductID.ToString() for two integer keys.
                if (_table.PrimaryKeyCount > 1)
                {
                    int counter = 1;
                    string ids = string.Empty;
                    string stringConversion = string.Empty;

                    foreach (Column column in _table.PrimaryKeyColumns)
                    {
                        if (column.SystemType.ToLower() != "string")
                        {
                            stringConversion = ".ToString()";
                        }

                        ids = ids + _table.VariableObjName + "." + column.Name + stringConversion;

                        if (counter < _table.PrimaryKeyCount)
                        {
                            ids += " + ";
                        }

                        counter++;
                    }

                    // Row ids are written only for table-based generation, as in the single-key
                    // case below.
                    if (_generateFrom == DatabaseObjectToGenerateFrom.Tables)
                    {
                        sb.AppendLine("                        .id = " + ids + ", _");
                    }
                }
                else if (_generateFrom == DatabaseObjectToGenerateFrom.Tables)
                {
                    sb.AppendLine("                        .id = " + _table.VariableObjName + "." + _table.FirstPrimaryKeyName + ", _");
                }

                // Each row's cells are strings in column order; the rules below choose how each
                // column's value is turned into one.
                sb.AppendLine("                        .cell = New String() { _");

                StringBuilder sbCell = new StringBuilder();
                foreach (Column column in _table.Columns)
                {
                    // A nullable string foreign key whose referenced table qualifies gets an
                    // empty-string fallback through IsNullOrEmpty; other nullable string keys are
                    // passed as they are.
                    if (column.IsNullable && column.IsForeignKey && column.IsStringField)
                    {
                        if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                        {
                            sbCell.AppendLine("                             If(Not [String].IsNullOrEmpty(" + _table.VariableObjName + "." + column.Name + "), " + _table.VariableObjName + "." + column.Name + ", \"\"), _");
                        }
                        else
                        {
                            sbCell.AppendLine("                             " + _table.VariableObjName + "." + column.Name + ", _");
                        }
                    }
                    // datetime
                    else if (column.SystemTypeNative.ToLower() == "datetime")
                    {
                        // Dates are shown as short date strings; a nullable date without a value
                        // becomes "".
                        if (column.IsNullable)
                        {
                            sbCell.AppendLine("                             If(" + _table.VariableObjName + "." + column.Name + ".HasValue, " + _table.VariableObjName + "." + column.Name + ".Value.ToShortDateString(), \"\"), _");
                        }
                        else
                        {
                            sbCell.AppendLine("                             " + _table.VariableObjName + "." + column.Name + ".ToShortDateString(), _");
                        }
                    }
                    // number datatypes
                    else if (column.IsNullable && column.SQLDataType != SQLType.bit && column.SystemTypeNative.ToLower() != "string")
                    {
                        // Other nullable non-string, non-bit values: XML is written unformatted
                        // and only when not Nothing; the rest use HasValue and become "" when
                        // empty.
                        if (column.SQLDataType == SQLType.xml)
                        {
                            sbCell.AppendLine("                             If(" + _table.VariableObjName + "." + column.Name + " IsNot Nothing, " + _table.VariableObjName + "." + column.Name + ".ToString(System.Xml.Linq.SaveOptions.DisableFormatting), \"\"), _");
                        }
                        else
                        {
                            sbCell.AppendLine("                             If(" + _table.VariableObjName + "." + column.Name + ".HasValue, " + _table.VariableObjName + "." + column.Name + ".Value.ToString(), \"\"), _");
                        }
                    }
                    else if (column.SystemTypeNative.ToLower() != "string")
                    {
                        // Non-nullable non-string values and nullable bits are converted with
                        // ToString; plain strings pass through.
                        sbCell.AppendLine("                             " + _table.VariableObjName + "." + column.Name + ".ToString(), _");
                    }
                    else
                    {
                        sbCell.AppendLine("                             " + _table.VariableObjName + "." + column.Name + ", _");
                    }
                }

                // Grouped-by grids add one more cell, the referenced record's display field read
                // through the navigation property in _currentFkTableName, so jqGrid has a column
                // to group on.
                if (action == "groupedby" || action == "totalsgroupedby")
                {
                    string stringConversion = string.Empty;

                    if (_currentFkTable.DataTextFieldSystemType.ToLower() != "string")
                    {
                        stringConversion = ".ToString()";
                    }

                    // For a nullable foreign key the extra cell is "" when the key is Nothing, so
                    // the navigation property is not read.
                    if (_currentColumn.IsNullable)
                    {
                        sbCell.AppendLine("                             If(" + _table.VariableObjName + "." + _currentColumn.Name + " Is Nothing, \"\", " + _table.VariableObjName + "." + _currentFkTableName + ".Value." + _currentFkTable.DataTextField + stringConversion + "), _");
                    }
                    else
                    {
                        sbCell.AppendLine("                             " + _table.VariableObjName + "." + _currentFkTableName + ".Value." + _currentFkTable.DataTextField + stringConversion + ", _");
                    }
                }

                // The last cell is followed by ", _" like the others; the text is passed through
                // Functions.RemoveTheVeryLastComma before the array is closed.
                sb.Append(Functions.RemoveTheVeryLastComma(sbCell.ToString()));
                sb.AppendLine("");
                sb.AppendLine("                        }");
                sb.AppendLine("                    } _");
                sb.AppendLine("               ).ToArray() _");
                sb.AppendLine("            }");
            }
            else
            {
                BuildDataForToolTip(sb);
            }

            sb.AppendLine("");

            // The API returns the object for the framework to serialize; MVC wraps it in Json with
            // AllowGet, since jqGrid loads its data with GET.
            if (_controllerBaseType == ControllerBaseType.ApiControllerBase)
            {
                sb.AppendLine("             Return jsonData");
            }
            else
            {
                sb.AppendLine("             Return Json(jsonData, JsonRequestBehavior.AllowGet)");
            }

            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// Writes GridDataForGroupedBy
        /// </summary>
        /// <param name="sb"></param>
        private void WriteGridDataForGroupedBy(StringBuilder sb, string action = "", bool isWriteGridData = true)
        {
            // Walks the foreign-key columns in column order; sbForeignTables collects the
            // referenced table names already seen, as a comma-terminated list.
            StringBuilder sbForeignTables = new StringBuilder();
            int foreignTableCount = 0;

            foreach (Column column in _table.Columns)
            {
                // we draw a grid for each foreign key column selected, if there are no foreign keys the don't draw a grid
                if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                {
                    // The navigation property name starts as the referenced table's name and is
                    // changed below when it would clash.
                    string fkTableNameWithCounter = column.ForeignKeyTable.Name;

                    // we need a counter here because of situations where the table contains more than 1 fk to the same table
                    if (("," + sbForeignTables.ToString()).Contains("," + column.ForeignKeyTable.Name + ","))
                    {
                        // A repeated referenced table gets a numeric suffix; the counter is shared
                        // across all tables, so FKs to Customer, Customer, Employee, Employee give
                        // Customer, Customer1, Employee, Employee2.
                        foreignTableCount++;
                        fkTableNameWithCounter += foreignTableCount.ToString();
                    }

                    // situation where the table and the fk table are the same table, this occurs in self referential situations
                    // like an employee table that has a ReportTo field.  This field is a fk also that refers back to the primary key of the employee
                    if (_table.Name == column.ForeignKeyTable.Name)
                    {
                        // A self-referencing key also appends the column name, e.g. a ReportsTo
                        // column in an Employee table gives EmployeeReportsTo.
                        fkTableNameWithCounter += column.Name;
                    }

                    // These shared fields must be set before the WriteListing and WriteGridData
                    // calls below, which read them for the grouped-by actions.
                    _currentFkTableName = fkTableNameWithCounter;
                    _currentFkTable = column.ForeignKeyTable;
                    _currentColumn = column;
                    // The base table name is recorded, not the suffixed one, so later columns
                    // pointing to the same table are detected.
                    sbForeignTables.Append(column.ForeignKeyTable.Name + ",");


                    // Each qualifying column yields one listing action named after the view plus
                    // the column, written only for MVC controllers, and optionally its grid data
                    // action.
                    if (action == "totalsgroupedby")
                    {
                        if (_controllerBaseType == ControllerBaseType.ControllerBase)
                        {
                            WriteListing(sb, _viewNames.ListTotalsGroupedBy + _currentColumn.Name, MVCGridViewType.GroupedByWithTotals);
                        }

                        // Web-api mode passes false, so only the listing is written and the grid
                        // data comes from the API.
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
        /// Builds json data for a tooltip
        /// </summary>
        /// <param name="sb"></param>
        private void BuildDataForToolTip(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("            // build rows for use by the jqgrid");
            sb.AppendLine("            List<JqGridRow> jqGridRows = new List<JqGridRow>();");
            sb.AppendLine("");
            sb.AppendLine("            foreach (var " + _table.VariableObjName + " in paged" + _table.Name + "Col)");
            sb.AppendLine("            {");
            sb.AppendLine("                List<string> cells = new List<string>();");
            sb.AppendLine("");

            foreach (Column column in _table.Columns)
            {
                string stringConversion = string.Empty;
                if (column.SystemTypeNative.ToLower() != "string")
                {
                    stringConversion = ".ToString()";
                }
                _colModelNames.Append(column.Name + ",");
                if (column.IsForeignKey)
                {
                    if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                    {
                        sb.AppendLine("                cells.Add(" + _table.VariableObjName + "." + column.Name + stringConversion + ");  // hidden");
                        sb.AppendLine("                cells.Add(" + _table.VariableObjName + "." + column.Name + stringConversion + ");  // tooltip");
                    }
                    else
                    {
                        sb.AppendLine("                cells.Add(" + _table.VariableObjName + "." + column.Name + stringConversion + ");");
                    }
                }
                else
                {
                    sb.AppendLine("                cells.Add(" + _table.VariableObjName + "." + column.Name + stringConversion + ");");
                }
            }

            // add foreign key data rows
            StringBuilder sbForeignTables = new StringBuilder();
            int foreignTableCount = 0;

            foreach (Column column in _table.Columns)
            {
                if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                {
                    string fkTableNameWithCounter = column.ForeignKeyTable.Name;
                    string columnPrefix = string.Empty;

                    // we need a counter here because of situations where the table contains more than 1 fk to the same table
                    if (("," + sbForeignTables.ToString()).Contains("," + column.ForeignKeyTable.Name + ","))
                    {
                        foreignTableCount++;
                        fkTableNameWithCounter += foreignTableCount.ToString();
                    }

                    // situation where the table and the fk table are the same table, this occurs in self referential situations
                    // like an employee table that has a ReportTo field.  This field is a fk also that refers back to the primary key of the employee
                    if (_table.Name == column.ForeignKeyTable.Name)
                    {
                        fkTableNameWithCounter += column.Name;
                    }

                    sb.AppendLine("");
                    if (column.IsNullable)
                    {
                        columnPrefix = "    ";
                        sb.AppendLine("                if (" + _table.VariableObjName + "." + column.Name + " != null)");
                        sb.AppendLine("                {");
                    }
                    sb.AppendLine(columnPrefix + "                // values that will show up on the " + column.Name + " tooltip,");
                    sb.AppendLine(columnPrefix + "                // these values are hidden in the jqGrid");

                    
                    foreach (Column fkTableColumn in column.ForeignKeyTable.Columns)
                    {

                        if (!("," + _colModelNames.ToString()).Contains("," + fkTableColumn.Name + ","))
                        {
                            string stringConversion = string.Empty;
                            if (fkTableColumn.SystemTypeNative.ToLower() != "string")
                            {
                                stringConversion = ".ToString()";
                            }

                            sb.AppendLine(columnPrefix + "                cells.Add(" + _table.VariableObjName + "." + fkTableNameWithCounter + ".Value." + fkTableColumn.Name + stringConversion + ");");
                        }
                    }

                    if (column.IsNullable)
                    {
                        sb.AppendLine("                }");
                        sb.AppendLine("                else");
                        sb.AppendLine("                {");
                        sb.AppendLine("                    // add empty cells for each of the foreign table columns");
                        foreach (Column fkTableColumn in column.ForeignKeyTable.Columns)
                        {
                            if (!("," + _colModelNames.ToString()).Contains("," + fkTableColumn.Name + ","))
                            {
                                sb.AppendLine("                    cells.Add(\"\");");
                            }
                        }

                        sb.AppendLine("                }");
                    }
                }
            }

            sb.AppendLine("");
            sb.AppendLine("                JqGridRow row = new JqGridRow();");
            sb.AppendLine("                row.id = " + _table.VariableObjName + "." + _table.FirstPrimaryKeyName + ";");
            sb.AppendLine("                row.cell = cells;");
            sb.AppendLine("");
            sb.AppendLine("                jqGridRows.Add(row);");
            sb.AppendLine("            }");
            sb.AppendLine("");
            sb.AppendLine("            JqGridData jsonData = new JqGridData();");
            sb.AppendLine("            jsonData.total = totalPages;");
            sb.AppendLine("            jsonData.page = page;");
            sb.AppendLine("            jsonData.records = totalRecords;");
            sb.AppendLine("            jsonData.rows = jqGridRows;");
            sb.AppendLine("");
        }

        /// <summary>
        /// Writes column totals for a column that has a totals footer
        /// </summary>
        /// <param name="sb"></param>
        private void WriteColumnTotals(StringBuilder sb)
        {
            // Collects one userdata entry per money or decimal column; with none, nothing is
            // written and the grid gets no footer data.
            StringBuilder userData = new StringBuilder();

            foreach (Column column in _table.Columns)
            {
                // Only decimal, money and smallmoney columns are summed.
                if (column.SQLDataType == SQLType.decimalnumber || column.SQLDataType == SQLType.money || column.SQLDataType == SQLType.smallmoney)
                {
                    // Each entry sums the column over the collection, e.g. .Freight =
                    // objCol.Select(Function(x) x.Freight).Sum().ToString(); on the MVC 5 path
                    // that collection holds only the current page.
                    userData.AppendLine("                    ." + column.Name + " = " + _table.VariableObjCollectionName + ".Select(Function(" + _table.LinqFromVariable + ") " + _table.LinqFromVariable + "." + column.Name + ").Sum().ToString(),");
                }
            }

            // The comma after the last entry is passed through Functions.RemoveLastComma before
            // the block is closed.
            if (userData.Length > 0)
            {
                sb.AppendLine("                .userdata = New With { _");
                sb.AppendLine(Functions.RemoveLastComma(userData.ToString()));
                sb.AppendLine("                },");
            }
        }

        /// <summary>
        /// Writes the foreign key submodel assignments
        /// </summary>
        /// <param name="sb"></param>
        private void WriteViewModelAssignments(StringBuilder sb)
        {
            // Holds the drop-down property names already assigned, comma-terminated, so two keys
            // that reference the same table produce one assignment.
            StringBuilder viewModelAssignments = new StringBuilder();

            foreach (Column column in _table.Columns)
            {
                if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                {
                    string FKDropDownDataName = column.ForeignKeyTableName + MyConstants.WordDropDownListData;

                    // Wrapping both sides in commas matches whole names only: ",Customer..." does
                    // not match inside ",BigCustomer...".
                    if (!("," + viewModelAssignments.ToString()).Contains("," + FKDropDownDataName + ","))
                    {
                        // The drop-down data is loaded by a static Select{Table}DropDownListData
                        // on the referenced table's business object.
                        sb.AppendLine("            viewModel." + FKDropDownDataName + " = " + MyConstants.WordBusinessObject + "." + column.ForeignKeyTableName + ".Select" + column.ForeignKeyTableName + "DropDownListData()");
                        viewModelAssignments.Append(FKDropDownDataName + ",");
                    }                    
                }
            }            
        }

        /// <summary>
        /// Writes GetFilteredData
        /// </summary>
        /// <param name="sb"></param>
        private void WriteFilteredData(StringBuilder sb)
        {
            sb.AppendLine("");
            // GetFilteredData returns one page of records and sets totalRecords through a ByRef
            // Out parameter; sidx and sord are accepted but only sortExpression is used for
            // sorting.
            sb.AppendLine("        Private Function GetFilteredData(sidx As String, sord As String, filters As String, <Out()> ByRef totalRecords As Integer, rows As Integer, startRowIndex As Integer, sortExpression As String) As List(Of " + _table.Name + ")");
            // Filtering applies only when filters is not empty and mentions field, op and data;
            // anything else falls through to the unfiltered count and page at the end.
            sb.AppendLine("            If Not [String].IsNullOrEmpty(filters) Then");
            sb.AppendLine("                If (filters.Contains(\"field\") AndAlso  filters.Contains(\"op\") AndAlso  filters.Contains(\"data\")) Then");

            StringBuilder methodCall = new StringBuilder();
            StringBuilder variables = new StringBuilder();
            StringBuilder foreachData = new StringBuilder();

            // Binary and spatial columns are left out of the parameter list and the parsing code
            // alike, so both stay in the same column order.
            foreach (Column column in _table.Columns)
            {
                if (!column.IsBinaryOrSpatialDataType)
                {
                    // Each remaining column contributes its camel-case name plus ", " to the
                    // argument list of the dynamic-where calls.
                    methodCall.Append(column.NameCamelStyle + ", ");

                    // String filters start as String.Empty and take the raw filter text;
                    // non-string filters are Nullable and stay Nothing unless a rule names that
                    // column.
                    if (column.SystemType.ToLower() == "string")
                    {
                        variables.AppendLine("                    Dim " + column.NameCamelStyle + " As " + column.SystemType + " = String.Empty");
                        foreachData.AppendLine("                        If item = \"" + column.NameLowerCase + "\" Then");
                        foreachData.AppendLine("                            " + column.NameCamelStyle + " = data(ctr)");
                        foreachData.AppendLine("                        End If");
                        foreachData.AppendLine("");
                    }
                    else
                    {
                        variables.AppendLine("                    Dim " + column.NameCamelStyle + " As System.Nullable(Of " + column.SystemType + ") = Nothing");
                        foreachData.AppendLine("                        if item = \"" + column.NameLowerCase + "\" Then");

                        // time values go through TimeSpan.Parse, datetimeoffset through a
                        // DateTimeOffset built from Convert.ToDateTime, and the rest through
                        // Convert.To plus the native type name, e.g. Convert.ToInt32.
                        if (column.SQLDataType == SQLType.time)
                        {
                            foreachData.AppendLine("                            " + column.NameCamelStyle + " = TimeSpan.Parse(data(ctr))");
                        }
                        else if (column.SQLDataType == SQLType.datetimeoffset)
                        {
                            foreachData.AppendLine("                            " + column.NameCamelStyle + " = New DateTimeOffset(Convert.ToDateTime(data(ctr)))");
                        }
                        else
                        {
                            foreachData.AppendLine("                            " + column.NameCamelStyle + " = Convert.To" + column.SystemTypeNative + "(data(ctr))");
                        }

                        foreachData.AppendLine("                        End If");
                        foreachData.AppendLine("");
                    }
                }
            }

            // The jqGrid filter JSON is stripped of its AND-group wrapper, leaving the rules
            // separated by "},{".
            sb.AppendLine("                    filters = filters.Replace(\"{\"\"groupOp\"\":\"\"AND\"\",\"\"rules\"\":[{\", \"\")");
            sb.AppendLine("                    filters = filters.Replace(\"}]}\", \"\")");
            sb.AppendLine("");
            // Each rule is split on commas into field, op and data; for
            // {"field":"Name","op":"eq","data":"abc"} the generated code records field "name" and
            // data "abc", both lowercased with quotes removed.
            sb.AppendLine("                    Dim filterArray As String() = Regex.Split(filters, \"},{\")");
            sb.AppendLine("                    Dim fieldName As New List(Of String)()");
            sb.AppendLine("                    Dim data As New List(Of String)()");
            sb.AppendLine("                    Dim ctr As Integer = 0");
            sb.Append(variables);
            sb.AppendLine("");
            sb.AppendLine("                    For Each filter As String In filterArray");
            // The op part at index 1 is read but not used; every rule is treated as a match on its
            // value.
            sb.AppendLine("                        Dim fieldsArray As String() = Regex.Split(filter, \",\")");
            sb.AppendLine("                        fieldName.Add(fieldsArray(0).Replace(\"\"\"field\"\":\", \"\").Replace(\"\"\"\", \"\").ToLower().Trim())");
            sb.AppendLine("                        data.Add(fieldsArray(2).Replace(\"\"\"data\"\":\", \"\").Replace(\"\"\"\", \"\").ToLower().Trim())");
            sb.AppendLine("                    Next");
            sb.AppendLine("");
            // The parsed field names are walked in order and ctr indexes the matching data entry,
            // so a rule naming a column assigns its value to that column's variable.
            sb.AppendLine("                    For Each item As String In fieldName");
            sb.Append(foreachData);
            sb.AppendLine("                        ctr += 1");
            sb.AppendLine("                    Next");
            sb.AppendLine("");
            // The count call takes the filter values without the trailing comma; the select call
            // keeps the trailing ", " so rows, startRowIndex and sortExpression can follow.
            sb.AppendLine("                    totalRecords = " + _businessObjectName + ".GetRecordCountDynamicWhere(" + Functions.RemoveLastComma(methodCall.ToString()) + ")");
            sb.AppendLine("                    Return " + _businessObjectName + ".SelectSkipAndTakeDynamicWhere(" + methodCall.ToString() + "rows, startRowIndex, sortExpression)");
            sb.AppendLine("                End If");
            sb.AppendLine("            End If");
            sb.AppendLine("");
            // Without usable filters the full record count and an unfiltered page are returned.
            sb.AppendLine("            totalRecords = " + _businessObjectName + ".GetRecordCount()");
            sb.AppendLine("            Return " + _businessObjectName + ".SelectSkipAndTake(rows, startRowIndex, sortExpression)");
            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// Generates the GetWhereValue method
        /// </summary>
        /// <param name="sb"></param>
        private void WriteWhereValue(StringBuilder sb)
        {
            sb.AppendLine("");
            // GetWhereValue maps a column name to a formatted SQL value by column type through the
            // generated project's Functions.GetWhereValue.
            sb.AppendLine("        Private Function GetWhereValue(fieldName As String, data  As String) As Object");
            // Single quotes in the value are doubled before it is formatted, as SQL string
            // literals require.
            sb.AppendLine("            data = data.Replace(\"'\", \"''\")");
            sb.AppendLine("");

            sb.AppendLine("            Select Case fieldName");

            foreach (Column column in _table.Columns)
            {
                // Primary and foreign key columns get no Case of their own and fall to the default
                // formatting.
                if (!column.IsPrimaryKey && !column.IsForeignKey)
                {
                    string fieldType = Functions.GetFieldType(column);

                    // Columns whose field type is Default need no Case, since Case Else already
                    // handles them.
                    if (fieldType != "Default")
                    {
                        sb.AppendLine("                Case \"" + column.Name + "\"");
                        sb.AppendLine("                    Return Functions.GetWhereValue(fieldName, data, FieldType." + fieldType + ")");
                    }                   
                }
            }

            sb.AppendLine("                Case Else");
            sb.AppendLine("                    Return Functions.GetWhereValue(fieldName, data, FieldType.Default)");
            sb.AppendLine("            End Select");
            sb.AppendLine("        End Function");
        }

        /// <summary>
        /// Gets the foreign key drop down list assignments used with web api
        /// </summary>
        /// <returns></returns>
        private string GetWebApiForeignKeyViewAssignments()
        {
            StringBuilder viewModelAssignments = new StringBuilder();
            StringBuilder assignments = new StringBuilder();

            if (_table.ForeignKeyCount > 0)
            {
                foreach (Column column in _table.Columns)
                {
                    if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                    {
                        string FKDropDownDataName = column.ForeignKeyTableName + MyConstants.WordDropDownListData;

                        if (!("," + viewModelAssignments.ToString()).Contains("," + FKDropDownDataName + ","))
                        {
                            assignments.AppendLine("             viewModel." + FKDropDownDataName + " = Get" + column.ForeignKeyTable.Name + "DropDownListData()");
                            viewModelAssignments.Append(FKDropDownDataName + ",");
                        }
                    }
                }
            }

            return assignments.ToString();
        }

        /// <summary>
        /// Writes the GetModelByPrimaryKey method that calls the web api
        /// </summary>
        /// <param name="sb"></param>
        private void WriteGetModelByPrimaryKeyWebApiCall(StringBuilder sb)
        {
            StringBuilder modelAssignments = new StringBuilder();
            // A single key is passed by its camel-case name after "SelectByPrimaryKey/"; a
            // composite key becomes a query string after "?".
            string primaryKeys = Functions.ConvertToCamel(_table.FirstPrimaryKeyName);
            string queryStringPrefix = string.Empty;

            if (_table.PrimaryKeyCount > 1)
            {
                primaryKeys = Functions.GetQueryStringDelimitedPrimaryKeys(_table, Language.VB, null);
                queryStringPrefix = "?";
            }

            // Every column is copied from the deserialized business object onto the model, like
            // the details body does.
            foreach (Column column in _table.Columns)
            {
                modelAssignments.AppendLine("                     model." + column.Name + " = " + _table.VariableObjName + "." + column.Name);
            }

            sb.AppendLine("");
            // The parameters are the primary keys with their system types, built by
            // Functions.GetCommaDelimitedPrimaryKeyParametersWithSystemType.
            sb.AppendLine("         Private Function GetModelByPrimaryKey(" + Functions.GetCommaDelimitedPrimaryKeyParametersWithSystemType(_table, Language.VB) + ") As " + _modelName);
            sb.AppendLine("             Dim model As " + _modelName + " = Nothing");
            sb.AppendLine("");
            sb.AppendLine("             Using client = New HttpClient()");
            sb.AppendLine("                 client.BaseAddress = New Uri(ConfigurationManager.AppSettings(\"WebApiBaseAddress\"))");
            // The generated call blocks on .Result and requests the {Table}Api SelectByPrimaryKey
            // endpoint.
            sb.AppendLine("                 Dim response As HttpResponseMessage = client.GetAsync(\"api/" + _table.Name + "Api/SelectByPrimaryKey/" + queryStringPrefix + "\" & " + primaryKeys + ").Result");
            sb.AppendLine("");
            // An unsuccessful response throws with its status, reason and request; on success the
            // JSON is deserialized into the business object type and mapped onto a new model.
            sb.AppendLine("                 If Not response.IsSuccessStatusCode Then");
            sb.AppendLine("                     throw new Exception(\"Error Status Code: \" & response.StatusCode.ToString() & \" Error Reason: \" & response.ReasonPhrase & \" Error Message: \" & response.RequestMessage.ToString())");
            sb.AppendLine("                 Else");
            sb.AppendLine("                     Dim responseBody = response.Content.ReadAsStringAsync().Result");
            sb.AppendLine("                     Dim " + _table.VariableObjName + " As " + _businessObjectName + " = JsonConvert.DeserializeObject(Of " + _businessObjectName + ")(responseBody)");
            sb.AppendLine("");
            sb.AppendLine("                     ' assign values to the model");
            sb.AppendLine("                     model = New " + _modelName + "()");
            sb.Append(modelAssignments.ToString());
            sb.AppendLine("                 End If");
            sb.AppendLine("             End Using");
            sb.AppendLine("");
            sb.AppendLine("             Return model");
            sb.AppendLine("         End Function");
        }

        /// <summary>
        /// Writes the drop down list data methods for foreign keys that call the web api
        /// </summary>
        /// <param name="sb"></param>
        private void WriteGetDropDownListWebApiHttpClientCallsForFks(StringBuilder sb)
        {
            // Writes one HttpClient method per distinct drop-down list, matching the
            // Get{Table}DropDownListData calls used by the web-api view-model code.
            if (_table.ForeignKeyCount > 0)
            {
                StringBuilder dropDownDataNames = new StringBuilder();

                foreach (Column column in _table.Columns)
                {
                    if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                    {
                        string FKDropDownDataName = column.ForeignKeyTableName + MyConstants.WordDropDownListData;

                        // Names are kept with ", " separators on both sides, so two foreign keys
                        // to the same table produce one method.
                        if (!(", " + dropDownDataNames.ToString()).Contains(", " + FKDropDownDataName + ", "))
                        {
                            dropDownDataNames.Append(FKDropDownDataName + ", ");

                            sb.AppendLine("");
                            // Each method returns a List of the referenced table's type,
                            // deserialized from that table's {Table}Api
                            // Select{Table}DropDownListData endpoint.
                            sb.AppendLine("         Private Function Get" + column.ForeignKeyTable.Name + "DropDownListData() As List(Of " + column.ForeignKeyTable.Name + ")");
                            sb.AppendLine("             Dim " + column.ForeignKeyTable.VariableObjCollectionName + " As List(Of " + column.ForeignKeyTable.Name + ") = Nothing");
                            sb.AppendLine("");
                            sb.AppendLine("             Using client = New HttpClient()");
                            sb.AppendLine("                 client.BaseAddress = New Uri(ConfigurationManager.AppSettings(\"WebApiBaseAddress\"))");
                            // The request blocks on .Result; an unsuccessful response throws with
                            // its status, reason and request.
                            sb.AppendLine("                 Dim response As HttpResponseMessage = client.GetAsync(\"api/" + column.ForeignKeyTable.Name + "Api/Select" + column.ForeignKeyTable.Name + "DropDownListData/\").Result");
                            sb.AppendLine("");
                            sb.AppendLine("                 If Not response.IsSuccessStatusCode Then");
                            sb.AppendLine("                     Throw New Exception(\"Error Status Code: \" & response.StatusCode.ToString() & \" Error Reason: \" & response.ReasonPhrase & \" Error Message: \" & response.RequestMessage.ToString())");
                            sb.AppendLine("                 Else");
                            sb.AppendLine("                     Dim responseBody = response.Content.ReadAsStringAsync().Result");
                            sb.AppendLine("                     " + column.ForeignKeyTable.VariableObjCollectionName + " = JsonConvert.DeserializeObject(Of List(Of " + column.ForeignKeyTable.Name + "))(responseBody)");
                            sb.AppendLine("                 End If");
                            sb.AppendLine("             End using");
                            sb.AppendLine("");
                            sb.AppendLine("             Return " + column.ForeignKeyTable.VariableObjCollectionName);
                            sb.AppendLine("         End Function");
                        }
                    }
                }
            }
        }
        #endregion
    }
}
