/*
 * For one Table, builds a set of generator objects chosen from the form's current control values
 * and fields. Each generator is created with new and its instance is thrown away, so all of its
 * work happens in its constructor. GenerateFiles first takes a snapshot of the checked view flags
 * and the trimmed view names through GetIsCheckedWebFormAssignMents and GetViewNames. It then runs
 * a C#-only block of data, model, view model and controller generators, followed by a
 * language-dependent block of view generators with separate C# and VB classes. Which generators
 * run depends on _language, _generateFrom, MySettings.AppVersion, _dotNetType and table properties
 * such as IsContainsPrimaryAndForeignKeyColumnsOnly and ForeignKeyCount. GetForeignTable finds a
 * column's referenced table by its owner-qualified name, and Dispose releases the form's component
 * container.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace AspxFormsGen5
{
    public partial class Default : Form
    {
        /// <summary>
        /// Runs the generators for a single table. It returns nothing and keeps no instance, so
        /// callers rely only on what the constructors do. The C# sequence is: data layer, business
        /// objects, optional code examples, data-layer base, models, view models, controllers, then
        /// views. When _language is anything other than CSharp, the whole first block is skipped
        /// and only the VB view branch runs.
        /// </summary>
        private void GenerateFiles(Table table)
        {
            #region Local fields

            // Read once per call, so every branch below sees the same flags. In views mode only
            // ListReadOnly is copied from the form fields, so the table-only checks below see
            // whatever a new IsCheckedView starts with.
            var isCheckedView = GetIsCheckedWebFormAssignMents();
            // Holds the trimmed names from the text boxes and is passed whole to the controller
            // and grid generators. Each of those generators also gets the name of its own view as
            // a separate argument.
            var viewNames = GetViewNames();

            #endregion

            #region ASP.NET MVC and Web API

            #region C#

            // This C#-only block runs the data layer, business object, model, view model and
            // controller generators. It has no VB counterpart; the else further down belongs to
            // the second language check.
            if (_language == Language.CSharp)
            {
                /* ===========================================================
                 * EF related files
                 * ===========================================================
                 */

                #region TableName.cs and TableNameValidator.cs

                new DataLayer(table, TxtAPIName.Text.Trim(), TxtAPINameDirectory.Text.Trim());

                #endregion TableName.cs and TableNameValidator.cs

                #region TableNameBase.cs

                // BusinessObjectBaseType.BusinessObjectBase picks which base variant this shared
                // class produces. This call, DataLayer before it and BusinessObject after it run
                // for every C# table, whatever its IsContainsPrimaryAndForeignKeyColumnsOnly
                // value.
                new BusinessObjectBase(table, _selectedTables, _referencedTables,
                     TxtAPIName.Text.Trim(), TxtAPINameDirectory.Text.Trim(), _generateFrom,
                     _isUseStoredProc, MySettings.AppVersion, _dotNetType, BusinessObjectBaseType.BusinessObjectBase);

                #endregion TableNameBase.cs

                #region TableName.cs

                new BusinessObject(table, TxtAPIName.Text.Trim(), TxtAPINameDirectory.Text.Trim());

                #endregion TableName.cs

                #region TableNameStub.cs

                // Code examples depend only on this checkbox, not on the app version. They receive
                // the web app root directory rather than the API directory.
                if (CbxGenerateCodeExamples.Checked)
                {
                    // The false argument, _connectionString and CbxUseWebApi.Checked are passed as
                    // given. Apart from StoredProcedure, this is the only generator in the first
                    // block that receives the connection string.
                    new CodeExample(table, _selectedTables, _referencedTables,
                        TxtWebAppName.Text.Trim(), TxtAPIName.Text.Trim(), _webAppRootDirectory,
                        false, _connectionString, _generateFrom, _dotNetType, MySettings.AppVersion, CbxUseWebApi.Checked);
                }

                #endregion TableNameStub.cs

                /* ===========================================================
                 * ADO.NET related files that leverage the EF files
                 * ===========================================================
                 */

                #region TableNameDataLayerBase.cs

                if (MySettings.AppVersion == ApplicationVersion.ProfessionalPlus)
                {
                    // The data-layer base is chosen as follows. ProfessionalPlus with Core gets
                    // DataLayerBase plus EfBusinessObject. ProfessionalPlus with any other .NET
                    // type gets DataLayerBaseClassic plus either stored procedures or dynamic SQL.
                    // Every other app version gets DataLayerBase alone, with the same arguments as
                    // the Core case. For example, Express with a non-Core .NET type still runs
                    // DataLayerBase, not the classic variant.
                    if (_dotNetType == DotNetType.Core)
                    {
                        new DataLayerBase(table, _selectedTables, _referencedTables,
                            TxtAPIName.Text.Trim(), TxtAPINameDirectory.Text.Trim(), _isUseStoredProc, _spPrefixSuffixIndex,
                            _spPrefix, _spSuffix, _generateFrom, MySettings.AppVersion,
                            TxtDatabase.Text.Trim(), _dotNetType);

                        // EfBusinessObject gets the stored-procedure prefix and suffix settings.
                        // It does not get the app version, database name or .NET type that
                        // DataLayerBase receives.
                        new EfBusinessObject(table, _selectedTables, _referencedTables,
                            TxtAPIName.Text.Trim(), TxtAPINameDirectory.Text.Trim(), _isUseStoredProc, _spPrefixSuffixIndex,
                            _spPrefix, _spSuffix, _generateFrom);
                    }
                    else
                    {
                        new DataLayerBaseClassic(table, _selectedTables, _referencedTables,
                            TxtAPIName.Text.Trim(), TxtAPINameDirectory.Text.Trim(), _isUseStoredProc, _spPrefixSuffixIndex,
                            _spPrefix, _spSuffix, _generateFrom, MySettings.AppVersion);

                        // The choice comes from RbtnUseStoredProc.Checked as it is now. It does
                        // not come from the _isUseStoredProc field that the classic base above
                        // receives.
                        if (RbtnUseStoredProc.Checked)
                        {
                            // The error file path is the API directory plus a fixed file name,
                            // joined with a backslash: a directory of Out gives
                            // Out\sprocErrors.txt. The true argument and the SQL 2012-or-higher
                            // flag are passed straight through.
                            new StoredProcedure(table, TxtAPINameDirectory.Text.Trim(), _connectionString, true,
                                    _spPrefixSuffixIndex, _spPrefix, _spSuffix, _generateFrom,
                                    TxtAPINameDirectory.Text.Trim() + "\\sprocErrors.txt", _isSqlVersion2012OrHigher);
                        }
                        else
                        {
                            // Unlike the stored procedure generator, this one takes
                            // _selectedTables and the API name. It gets no connection string and
                            // no prefix or suffix settings.
                            new DynamicSql(table, _selectedTables, TxtAPIName.Text.Trim(), TxtAPINameDirectory.Text.Trim(),
                                                _generateFrom, _isSqlVersion2012OrHigher);
                        }
                    }
                }
                else
                {
                    // Versions other than ProfessionalPlus never reach the classic data layer,
                    // stored procedure or dynamic SQL generators, whatever the .NET type.
                    new DataLayerBase(table, _selectedTables, _referencedTables,
                            TxtAPIName.Text.Trim(), TxtAPINameDirectory.Text.Trim(), _isUseStoredProc, _spPrefixSuffixIndex,
                            _spPrefix, _spSuffix, _generateFrom, MySettings.AppVersion,
                             TxtDatabase.Text.Trim(), _dotNetType);
                }

                #endregion TableNameDataLayerBase.cs

                /* ===========================================================
                * Model (POCO) files
                * ===========================================================
                */

                #region TableModelBase.cs

                new ModelBase(table, TxtAPIName.Text.Trim(), TxtAPINameDirectory.Text.Trim(), _dotNetType);

                #endregion TableModelBase.cs

                #region TableModel.cs

                // ModelBase just above and Model here run for every C# table, before the
                // IsContainsPrimaryAndForeignKeyColumnsOnly check below.
                new Model(table, TxtAPIName.Text.Trim(), TxtAPINameDirectory.Text.Trim());

                #endregion TableModel.cs

                /* ===========================================================
                * View Model files
                * ===========================================================
                */

                if (!table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                {
                    #region TableNameViewModelBase.cs

                    // Everything from here to the end of the C# block is skipped when
                    // table.IsContainsPrimaryAndForeignKeyColumnsOnly is true. Such a table gets
                    // data and model generators but no view model, controller or Web API
                    // generator. ViewModelBase also receives the app version, which ViewModel
                    // below does not.
                    new ViewModelBase(table, _selectedTables, TxtAPIName.Text.Trim(), TxtAPINameDirectory.Text.Trim(), MySettings.AppVersion);

                    #endregion TableNameViewModelBase.cs

                    #region TableNameViewModel.cs

                    new ViewModel(table, TxtAPIName.Text.Trim(), TxtAPINameDirectory.Text.Trim());

                    #endregion TableNameViewModel.cs

                    /* ===========================================================
                    * Controller and ApiController CS files
                    * ===========================================================
                    */

                    #region TableNameControllerBase.cs

                    new ControllerlBase(table, _selectedTables,
                        TxtWebAppName.Text.Trim(), TxtAPIName.Text.Trim(), TxtWebAPIName.Text.Trim(),
                        _webAppRootDirectory, TxtAPINameDirectory.Text.Trim(),
                        TxtWebAPINameDirectory.Text.Trim(),
                        _isUseStoredProc, _isSqlVersion2012OrHigher, isCheckedView,
                        viewNames, _generateFrom, MySettings.AppVersion, _dotNetType,
                        ControllerBaseType.ControllerBase,
                        CbxUseWebApi.Checked, null);

                    #endregion TableNameControllerBase.cs

                    #region TableNameController.cs

                    // The controller base call just above passes ControllerBaseType.ControllerBase
                    // and a null last argument. This derived controller needs only the web app
                    // name, the API name and the web app root.
                    new Controller(table, TxtWebAppName.Text.Trim(),
                        TxtAPIName.Text.Trim(), _webAppRootDirectory);

                    #endregion TableNameController.cs

                    #region Foreach view classes

                    // Reads the form field _isCheckedViewListForeach directly instead of
                    // isCheckedView.ListForeach. These two generators therefore run whenever the
                    // field is set, including in views mode, where GetIsCheckedWebFormAssignMents
                    // does not copy it.
                    if (_isCheckedViewListForeach)
                    {
                        #region TableNameForeachViewModelBase.cs

                        new ForeachViewModelBase(table, _selectedTables,
                            TxtAPIName.Text.Trim(), TxtAPINameDirectory.Text.Trim());

                        #endregion TableNameForeachViewModelBase.cs

                        #region TableNameForeachViewModel.cs

                        new ForeachViewModel(table, TxtAPIName.Text.Trim(), TxtAPINameDirectory.Text.Trim());

                        #endregion TableNameForeachViewModel.cs
                    }

                    #endregion Foreach view classes

                    #region Web API class

                    // With Web API turned on, the controller base generator runs a second time. It
                    // uses ControllerBaseType.ApiControllerBase and otherwise the same arguments
                    // as the first call.
                    if (CbxUseWebApi.Checked)
                    {
                        new ControllerlBase(table, _selectedTables,
                            TxtWebAppName.Text.Trim(), TxtAPIName.Text.Trim(), TxtWebAPIName.Text.Trim(),
                            _webAppRootDirectory, TxtAPINameDirectory.Text.Trim(),
                            TxtWebAPINameDirectory.Text.Trim(),
                            _isUseStoredProc, _isSqlVersion2012OrHigher, isCheckedView,
                            viewNames, _generateFrom, MySettings.AppVersion, _dotNetType,
                            ControllerBaseType.ApiControllerBase,
                            CbxUseWebApi.Checked, null);

                        // ApiController works from the Web API name and the Web API directory, not
                        // from the web app name or directory.
                        new ApiController(table, TxtWebAPIName.Text.Trim(), TxtWebAPINameDirectory.Text.Trim());
                    }

                    #endregion Web API class
                }
            }

            #endregion C#

            #endregion ASP.NET MVC and Web API

            #region ASP.NET MVC

            #region C#

            // Second language check: C# here, VB in the else below. Inside each, three separate
            // blocks can run: table views (not for Express), a single read-only grid for views
            // mode, and an unbound add-edit partial view for Express. A table with
            // IsContainsPrimaryAndForeignKeyColumnsOnly set skips all three.
            if (_language == Language.CSharp)
            {
                #region Generate files that are only needed when generating from tables

                // All three conditions must hold: generating from tables, the table not flagged
                // IsContainsPrimaryAndForeignKeyColumnsOnly, and any version except Express. Each
                // view inside is then controlled by its own isCheckedView flag, and some also by
                // table properties.
                if (_generateFrom == DatabaseObjectToGenerateFrom.Tables && !table.IsContainsPrimaryAndForeignKeyColumnsOnly && MySettings.AppVersion != ApplicationVersion.Express)
                {
                    #region RecordDetails.cshtml

                    if (isCheckedView.RecordDetails)
                    {
                        // Gets the details name from TxtDetails and no viewNames object, unlike
                        // the grid generators.
                        new DetailsView(table, _selectedTables, TxtWebAppName.Text.Trim(), TxtAPIName.Text.Trim(),
                            _webAppRootDirectory, TxtDetails.Text.Trim(), MySettings.AppVersion);
                    }

                    #endregion RecordDetails.cshtml

                    #region AddEdit.cshtml

                    // One shared add-edit partial view serves both the add and update pages, so it
                    // is produced if either one is checked. The empty string goes in the name
                    // slot, which only the Unbound call below fills.
                    if (isCheckedView.AddRecord || isCheckedView.UpdateRecord)
                    {
                        new AddEditPartialView(table, _selectedTables, TxtWebAppName.Text.Trim(), TxtAPIName.Text.Trim(),
                                    _webAppRootDirectory,
                                    AppendAddEditRecordContentType.AddEditPartialView, "", MySettings.AppVersion);
                    }

                    #endregion AddEdit.cshtml

                    #region Unbound.cshtml

                    // Same generator, but with AppendAddEditRecordContentType.Unbound and the name
                    // from TxtUnbound. If Unbound and AddRecord are both checked,
                    // AddEditPartialView runs twice with different content types.
                    if (isCheckedView.Unbound)
                    {
                        new AddEditPartialView(table, _selectedTables, TxtWebAppName.Text.Trim(), TxtAPIName.Text.Trim(),
                                _webAppRootDirectory, AppendAddEditRecordContentType.Unbound, TxtUnbound.Text.Trim(), MySettings.AppVersion);
                    }

                    #endregion Unbound.cshtml

                    #region AddRecord.cshtml

                    // AddOrUpdateView builds both the add and update pages; only the name differs,
                    // TxtAdd here and TxtUpdate below. Checking both runs it twice.
                    if (isCheckedView.AddRecord)
                    {
                        new AddOrUpdateView(table, TxtAdd.Text.Trim(), _webAppRootDirectory);
                    }

                    #endregion AddRecord.cshtml

                    #region UpdateRecord.cshtml

                    if (isCheckedView.UpdateRecord)
                    {
                        new AddOrUpdateView(table, TxtUpdate.Text.Trim(), _webAppRootDirectory);
                    }

                    #endregion UpdateRecord.cshtml

                    #region ListReadOnly.cshtml

                    // Each grid below uses the same MVCGridView constructor and differs only in
                    // the MVCGridViewType value, the check flag and the name text box. All of them
                    // receive _webAppRootDirectory, the jQuery UI theme, CbxUseWebApi.Checked and
                    // _webApiBaseAddress.
                    if (isCheckedView.ListReadOnly)
                    {
                        new MVCGridView(MVCGridViewType.ReadOnly, table, _selectedTables, _webAppRootDirectory,
                            TxtWebAppName.Text.Trim(), TxtAPIName.Text.Trim(),
                            viewNames, TxtListReadOnly.Text.Trim(), _selectedJQueryUITheme, _dotNetType,
                            MySettings.AppVersion, CbxUseWebApi.Checked, _webApiBaseAddress);
                    }

                    #endregion ListReadOnly.cshtml

                    #region ListCrudRedirect.cshtml

                    if (isCheckedView.ListCrudRedirect)
                    {
                        new MVCGridView(MVCGridViewType.Redirect, table, _selectedTables, _webAppRootDirectory,
                                TxtWebAppName.Text.Trim(), TxtAPIName.Text.Trim(), 
                                viewNames, TxtListCrudRedirect.Text.Trim(), _selectedJQueryUITheme, _dotNetType,
                                MySettings.AppVersion, CbxUseWebApi.Checked, _webApiBaseAddress);
                    }

                    #endregion ListCrudRedirect.cshtml

                    #region ListCrud.cshtml

                    if (isCheckedView.ListCrud)
                    {
                        new MVCGridView(MVCGridViewType.CRUD, table, _selectedTables, _webAppRootDirectory,
                                TxtWebAppName.Text.Trim(), TxtAPIName.Text.Trim(), 
                                viewNames, TxtListCrud.Text.Trim(), _selectedJQueryUITheme, _dotNetType, MySettings.AppVersion,
                                CbxUseWebApi.Checked, _webApiBaseAddress);
                    }

                    #endregion ListCrud.cshtml

                    #region ListSearch.cshtml

                    if (isCheckedView.ListSearch)
                    {
                        new MVCGridView(MVCGridViewType.Search, table, _selectedTables, _webAppRootDirectory,
                            TxtWebAppName.Text.Trim(), TxtAPIName.Text.Trim(), 
                            viewNames, TxtListSearch.Text.Trim(), _selectedJQueryUITheme, _dotNetType, MySettings.AppVersion, CbxUseWebApi.Checked, _webApiBaseAddress);
                    }

                    #endregion

                    #region ListScrollLoad.cshtml

                    if (isCheckedView.ListScrollLoad)
                    {
                        new MVCGridView(MVCGridViewType.ScrollLoad, table, _selectedTables, _webAppRootDirectory,
                        TxtWebAppName.Text.Trim(), TxtAPIName.Text.Trim(), 
                        viewNames, TxtListScrollLoad.Text.Trim(), _selectedJQueryUITheme, _dotNetType, MySettings.AppVersion, CbxUseWebApi.Checked, _webApiBaseAddress);
                    }

                    #endregion

                    #region ScrollLoadListInline.cshtml

                    if (isCheckedView.ListInline)
                    {
                        new MVCGridView(MVCGridViewType.Inline, table, _selectedTables, _webAppRootDirectory,
                            TxtWebAppName.Text.Trim(), TxtAPIName.Text.Trim(), 
                            viewNames, TxtListInline.Text.Trim(), _selectedJQueryUITheme, _dotNetType, MySettings.AppVersion, CbxUseWebApi.Checked, _webApiBaseAddress);
                    }

                    #endregion

                    #region ListForeach.cshtml

                    if (isCheckedView.ListForeach)
                    {
                        new MVCGridView(MVCGridViewType.Foreach, table, _selectedTables, _webAppRootDirectory,
                            TxtWebAppName.Text.Trim(), TxtAPIName.Text.Trim(), 
                            viewNames, TxtListForeach.Text.Trim(), _selectedJQueryUITheme, _dotNetType, MySettings.AppVersion, CbxUseWebApi.Checked, _webApiBaseAddress);
                    }

                    #endregion ListForeach.cshtml

                    #region ListMasterDetail.cshtml

                    if (isCheckedView.ListMasterDetailGrid)
                    {
                        new MVCGridView(MVCGridViewType.MasterDetailGrid, table, _selectedTables, _webAppRootDirectory,
                            TxtWebAppName.Text.Trim(), TxtAPIName.Text.Trim(), 
                            viewNames, TxtListMasterDetailGrid.Text.Trim(), _selectedJQueryUITheme, _dotNetType, MySettings.AppVersion, CbxUseWebApi.Checked, _webApiBaseAddress);
                    }

                    #endregion ListMasterDetail.cshtml

                    #region ListMasterDetailSubGrid.cshtml

                    if (isCheckedView.ListMasterDetailSubGrid)
                    {
                        new MVCGridView(MVCGridViewType.MasterDetailSubGrid, table, _selectedTables, _webAppRootDirectory,
                            TxtWebAppName.Text.Trim(), TxtAPIName.Text.Trim(), 
                            viewNames, TxtListMasterDetailSubGrid.Text.Trim(), _selectedJQueryUITheme, _dotNetType, MySettings.AppVersion, CbxUseWebApi.Checked, _webApiBaseAddress);
                    }

                    #endregion ListMasterDetailSubGrid.cshtml

                    #region ListTotals.cshtml

                    // Needs a money or decimal field as well as the flag. A table whose
                    // IsContainsMoneyOrDecimalField is false gets no totals grid even when
                    // ListTotals is checked.
                    if (table.IsContainsMoneyOrDecimalField && isCheckedView.ListTotals)
                    {
                        new MVCGridView(MVCGridViewType.Totals, table, _selectedTables, _webAppRootDirectory,
                            TxtWebAppName.Text.Trim(), TxtAPIName.Text.Trim(),
                            viewNames, TxtListTotals.Text.Trim(), _selectedJQueryUITheme, _dotNetType, MySettings.AppVersion, CbxUseWebApi.Checked, _webApiBaseAddress);
                    }

                    #endregion ListTotals.cshtml

                    #region ListReadOnly_GroupedBy.cshtml

                    // ForeignKeyCount must be above zero. A table with 0 foreign keys skips the
                    // grouped grid even when ListGroupedBy is checked; a table with 1 or more gets
                    // it.
                    if (table.ForeignKeyCount > 0 && isCheckedView.ListGroupedBy)
                    {
                        new MVCGridView(MVCGridViewType.GroupedBy, table, _selectedTables, _webAppRootDirectory,
                            TxtWebAppName.Text.Trim(), TxtAPIName.Text.Trim(),
                            viewNames, TxtListGroupedBy.Text.Trim(), _selectedJQueryUITheme, _dotNetType, MySettings.AppVersion, CbxUseWebApi.Checked, _webApiBaseAddress);
                    }

                    #endregion ListReadOnly_GroupedBy.cshtml

                    #region ListReadOnly_GroupedBy_Totals.cshtml

                    // Combines both earlier conditions. For example, a table with 2 foreign keys
                    // but no money or decimal field skips this view.
                    if (table.ForeignKeyCount > 0 && table.IsContainsMoneyOrDecimalField && isCheckedView.ListTotalsGroupedBy)
                    {
                        new MVCGridView(MVCGridViewType.GroupedByWithTotals, table, _selectedTables, _webAppRootDirectory,
                            TxtWebAppName.Text.Trim(), TxtAPIName.Text.Trim(),
                            viewNames, TxtListTotalsGroupedBy.Text.Trim(), _selectedJQueryUITheme, _dotNetType, MySettings.AppVersion, CbxUseWebApi.Checked, _webApiBaseAddress);
                    }

                    #endregion ListReadOnly_GroupedBy_Totals.cshtml

                    #region Mask partial view

                    // Not tied to any checkbox; it follows the table's IsGenerateMaskPartialView
                    // property. Like the rest of this block, it is skipped for Express and in
                    // views mode.
                    if (table.IsGenerateMaskPartialView)
                    {
                        new MaskPartialView(table, _webAppRootDirectory);
                    }

                    #endregion Mask partial view
                }

                #endregion Generate files that are only needed when generating from tables

                #region Generate files that are only needed when generating from views

                // In views mode the read-only grid is built without checking
                // isCheckedView.ListReadOnly, and no other view generator in this branch runs.
                // This block does not check the app version, so Express gets it too.
                if (_generateFrom == DatabaseObjectToGenerateFrom.Views && !table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                {
                    new MVCGridView(MVCGridViewType.ReadOnly, table, _selectedTables, _webAppRootDirectory,
                        TxtWebAppName.Text.Trim(), TxtAPIName.Text.Trim(), 
                        viewNames, TxtListReadOnly.Text.Trim(), _selectedJQueryUITheme, _dotNetType,
                        MySettings.AppVersion, CbxUseWebApi.Checked, _webApiBaseAddress);
                }

                #endregion Generate files that are only needed when generating from views

                #region Basic version

                // Express skips the table block above and gets only the unbound add-edit partial
                // view, without checking isCheckedView.Unbound. It is produced in both tables mode
                // and views mode.
                if (MySettings.AppVersion == ApplicationVersion.Express && !table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                {
                    new AddEditPartialView(table, _selectedTables, TxtWebAppName.Text.Trim(), TxtAPIName.Text.Trim(),
                            _webAppRootDirectory, AppendAddEditRecordContentType.Unbound, TxtUnbound.Text.Trim(), MySettings.AppVersion);
                }

                #endregion Basic version
            }

            #endregion C#

            #region VB

            else
            {
                #region Generate files that are only needed when generating from tables

                // Same conditions as the C# table branch. The VB page views are written under
                // _webAppRootDirectory, the list views under _rootDirectory, and take
                // MySettings.AppType. The ListTotals view and the mask partial view are produced
                // only on the C# path.
                if (_generateFrom == DatabaseObjectToGenerateFrom.Tables && !table.IsContainsPrimaryAndForeignKeyColumnsOnly && MySettings.AppVersion != ApplicationVersion.Express)
                {
                    #region RecordDetails.cshtml

                    // DetailsViewVB takes the root directory before the web app name and takes no
                    // API name, unlike the C# DetailsView.
                    if (isCheckedView.RecordDetails)
                    {
                        new DetailsViewVB(table, _selectedTables, _webAppRootDirectory,
                            TxtWebAppName.Text.Trim(), TxtDetails.Text.Trim(), MySettings.AppVersion);
                    }

                    #endregion RecordDetails.cshtml

                    #region AddEdit.cshtml

                    // Same either-or rule as in the C# branch. The VB generator also takes
                    // MySettings.AppType as its last argument.
                    if (isCheckedView.AddRecord || isCheckedView.UpdateRecord)
                    {
                        new AddEditPartialViewVB(table, _selectedTables, _webAppRootDirectory,
                                    TxtWebAppName.Text.Trim(),
                                    AppendAddEditRecordContentType.AddEditPartialView, "", MySettings.AppVersion, MySettings.AppType);
                    }

                    #endregion AddEdit.cshtml

                    #region Unbound.cshtml

                    if (isCheckedView.Unbound)
                    {
                        new AddEditPartialViewVB(table, _selectedTables, _webAppRootDirectory, TxtWebAppName.Text.Trim(),
                                    AppendAddEditRecordContentType.Unbound, TxtUnbound.Text.Trim(), MySettings.AppVersion, MySettings.AppType);
                    }

                    #endregion Unbound.cshtml

                    #region AddRecord.cshtml

                    // AddOrUpdateViewVB takes the directory before the view name, the reverse of
                    // the C# AddOrUpdateView argument order. Match each call to its own
                    // constructor when editing.
                    if (isCheckedView.AddRecord)
                    {
                        new AddOrUpdateViewVB(table, _webAppRootDirectory, TxtAdd.Text.Trim());
                    }

                    #endregion AddRecord.cshtml

                    #region UpdateRecord.cshtml

                    if (isCheckedView.UpdateRecord)
                    {
                        new AddOrUpdateViewVB(table, _webAppRootDirectory, TxtUpdate.Text.Trim());
                    }

                    #endregion UpdateRecord.cshtml

                    #region ListReadOnly.cshtml

                    // VB grid generators take no API name and no .NET type, plus an extra
                    // MySettings.AppType. Apart from that, each one mirrors the C# call for the
                    // same view.
                    if (isCheckedView.ListReadOnly)
                    {
                        new MVCGridViewVB(MVCGridViewType.ReadOnly, table, _selectedTables, _rootDirectory,
                                TxtWebAppName.Text.Trim(),
                                viewNames, TxtListReadOnly.Text.Trim(), _selectedJQueryUITheme, MySettings.AppVersion, MySettings.AppType,
                                CbxUseWebApi.Checked, _webApiBaseAddress);
                    }

                    #endregion ListReadOnly.cshtml

                    #region ListCrudRedirect.cshtml

                    if (isCheckedView.ListCrudRedirect)
                    {
                        new MVCGridViewVB(MVCGridViewType.Redirect, table, _selectedTables, _rootDirectory,
                                TxtWebAppName.Text.Trim(),
                                viewNames, TxtListCrudRedirect.Text.Trim(), _selectedJQueryUITheme, MySettings.AppVersion, MySettings.AppType,
                                CbxUseWebApi.Checked, _webApiBaseAddress);
                    }

                    #endregion ListCrudRedirect.cshtml

                    #region ListCrud.cshtml

                    if (isCheckedView.ListCrud)
                    {
                        new MVCGridViewVB(MVCGridViewType.CRUD, table, _selectedTables, _rootDirectory,
                                TxtWebAppName.Text.Trim(),
                                viewNames, TxtListCrud.Text.Trim(), _selectedJQueryUITheme, MySettings.AppVersion, MySettings.AppType,
                                CbxUseWebApi.Checked, _webApiBaseAddress);
                    }

                    #endregion ListCrud.cshtml

                    #region ListSearch.cshtml

                    if (isCheckedView.ListSearch)
                    {
                        new MVCGridViewVB(MVCGridViewType.Search, table, _selectedTables, _rootDirectory,
                            TxtWebAppName.Text.Trim(),
                            viewNames, TxtListSearch.Text.Trim(), _selectedJQueryUITheme, MySettings.AppVersion, MySettings.AppType,
                            CbxUseWebApi.Checked, _webApiBaseAddress);
                    }

                    #endregion ListSearch.cshtml

                    #region ListScrollLoad.cshtml

                    if (isCheckedView.ListScrollLoad)
                    {
                        new MVCGridViewVB(MVCGridViewType.ScrollLoad, table, _selectedTables, _rootDirectory,
                        TxtWebAppName.Text.Trim(),
                        viewNames, TxtListScrollLoad.Text.Trim(), _selectedJQueryUITheme, MySettings.AppVersion, MySettings.AppType,
                        CbxUseWebApi.Checked, _webApiBaseAddress);
                    }

                    #endregion ListScrollLoad.cshtml

                    #region ScrollLoadListInline.cshtml

                    if (isCheckedView.ListInline)
                    {
                        new MVCGridViewVB(MVCGridViewType.Inline, table, _selectedTables, _rootDirectory,
                            TxtWebAppName.Text.Trim(),
                            viewNames, TxtListInline.Text.Trim(), _selectedJQueryUITheme, MySettings.AppVersion, MySettings.AppType,
                            CbxUseWebApi.Checked, _webApiBaseAddress);
                    }

                    #endregion ScrollLoadListInline.cshtml

                    #region ListForeach.cshtml

                    if (isCheckedView.ListForeach)
                    {
                        new MVCGridViewVB(MVCGridViewType.Foreach, table, _selectedTables, _rootDirectory,
                            TxtWebAppName.Text.Trim(),
                            viewNames, TxtListForeach.Text.Trim(), _selectedJQueryUITheme, MySettings.AppVersion, MySettings.AppType,
                            CbxUseWebApi.Checked, _webApiBaseAddress);
                    }

                    #endregion ListForeach.cshtml

                    #region ListMasterDetail.cshtml

                    if (isCheckedView.ListMasterDetailGrid)
                    {
                        new MVCGridViewVB(MVCGridViewType.MasterDetailGrid, table, _selectedTables, _rootDirectory,
                                TxtWebAppName.Text.Trim(),
                                viewNames, TxtListMasterDetailGrid.Text.Trim(), _selectedJQueryUITheme, MySettings.AppVersion, MySettings.AppType,
                                CbxUseWebApi.Checked, _webApiBaseAddress);
                    }

                    #endregion ListMasterDetail.cshtml

                    #region ListMasterDetailSubGrid.cshtml

                    if (isCheckedView.ListMasterDetailSubGrid)
                    {
                        new MVCGridViewVB(MVCGridViewType.MasterDetailSubGrid, table, _selectedTables, _rootDirectory,
                                TxtWebAppName.Text.Trim(),
                                viewNames, TxtListMasterDetailSubGrid.Text.Trim(), _selectedJQueryUITheme, MySettings.AppVersion, MySettings.AppType,
                                CbxUseWebApi.Checked, _webApiBaseAddress);
                    }

                    #endregion ListMasterDetailSubGrid.cshtml

                    #region ListReadOnly_GroupedBy.cshtml

                    // Same foreign-key condition as in C#: a table with a ForeignKeyCount of 0
                    // gets neither grouped grid.
                    if (table.ForeignKeyCount > 0 && isCheckedView.ListGroupedBy)
                    {
                        new MVCGridViewVB(MVCGridViewType.GroupedBy, table, _selectedTables, _rootDirectory,
                                TxtWebAppName.Text.Trim(),
                                viewNames, TxtListGroupedBy.Text.Trim(), _selectedJQueryUITheme, MySettings.AppVersion, MySettings.AppType,
                                CbxUseWebApi.Checked, _webApiBaseAddress);
                    }

                    #endregion ListReadOnly_GroupedBy.cshtml

                    #region ListReadOnly_GroupedBy_Totals.cshtml

                    if (table.ForeignKeyCount > 0 && table.IsContainsMoneyOrDecimalField && isCheckedView.ListTotalsGroupedBy)
                    {
                        new MVCGridViewVB(MVCGridViewType.GroupedByWithTotals, table, _selectedTables, _rootDirectory,
                                TxtWebAppName.Text.Trim(),
                                viewNames, TxtListTotalsGroupedBy.Text.Trim(), _selectedJQueryUITheme, MySettings.AppVersion, MySettings.AppType,
                                CbxUseWebApi.Checked, _webApiBaseAddress);
                    }

                    #endregion ListReadOnly_GroupedBy_Totals.cshtml
                }

                #endregion Generate files that are only needed when generating from tables

                #region Generate files that are only needed when generating from views

                // Views mode always produces one read-only VB grid, whatever the ListReadOnly flag
                // says.
                if (_generateFrom == DatabaseObjectToGenerateFrom.Views && !table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                {
                    new MVCGridViewVB(MVCGridViewType.ReadOnly, table, _selectedTables, _rootDirectory,
                            TxtWebAppName.Text.Trim(),
                            viewNames, TxtListReadOnly.Text.Trim(), _selectedJQueryUITheme, MySettings.AppVersion, MySettings.AppType,
                            CbxUseWebApi.Checked, _webApiBaseAddress);
                }

                #endregion Generate files that are only needed when generating from views

                #region Basic version

                // Passes ApplicationType.ASPNETMVC5 instead of MySettings.AppType, so the Express
                // VB unbound view uses that type whatever the setting is.
                if (MySettings.AppVersion == ApplicationVersion.Express && !table.IsContainsPrimaryAndForeignKeyColumnsOnly)
                {
                    new AddEditPartialViewVB(table, _selectedTables, _webAppRootDirectory, TxtWebAppName.Text.Trim(),
                            AppendAddEditRecordContentType.Unbound, TxtUnbound.Text.Trim(), MySettings.AppVersion, ApplicationType.ASPNETMVC5);
                }

                #endregion Basic version
            }

            #endregion VB

            #endregion ASP.NET MVC
        }

        /// <summary>
        /// Builds the view flags from the form's _isCheckedView fields. The mode comes from the two
        /// views radio buttons, not from _generateFrom, which GenerateFiles uses for its own
        /// branching. In views mode only ListReadOnly is set; in tables mode sixteen flags are
        /// copied one to one.
        /// </summary>
        private IsCheckedView GetIsCheckedWebFormAssignMents()
        {
            // Starts from a new instance, so any flag not assigned below keeps whatever
            // IsCheckedView gives it at creation.
            var isCheckedView = new IsCheckedView();

            //All Views or Selected Views
            if (RbtnGenerateFromAllViews.Checked || RbtnGenerateFromSelectedViews.Checked)
            {
                // The views-mode block in GenerateFiles builds the read-only grid without reading
                // this flag.
                isCheckedView.ListReadOnly = _isCheckedViewListReadOnly;
            }
            //Tables
            else
            {
                // In tables mode each flag is a straight copy of its field. GenerateFiles then
                // adds table-based conditions such as ForeignKeyCount and
                // IsContainsMoneyOrDecimalField on top.
                isCheckedView.ListCrudRedirect = _isCheckedViewListCrudRedirect;
                isCheckedView.AddRecord = _isCheckedViewAddRecord;
                isCheckedView.UpdateRecord = _isCheckedViewUpdateRecord;
                isCheckedView.RecordDetails = _isCheckedViewRecordDetails;
                isCheckedView.ListReadOnly = _isCheckedViewListReadOnly;
                isCheckedView.ListCrud = _isCheckedViewListCrud;
                isCheckedView.ListGroupedBy = _isCheckedViewListGroupedBy;
                isCheckedView.ListTotals = _isCheckedViewListTotals;
                isCheckedView.ListTotalsGroupedBy = _isCheckedViewListTotalsGroupedBy;
                isCheckedView.ListSearch = _isCheckedViewListSearch;
                isCheckedView.ListScrollLoad = _isCheckedViewListScrollLoad;
                isCheckedView.ListInline = _isCheckedViewListInline;
                isCheckedView.ListForeach = _isCheckedViewListForeach;
                isCheckedView.ListMasterDetailGrid = _isCheckedViewListMasterDetailGrid;
                isCheckedView.ListMasterDetailSubGrid = _isCheckedViewListMasterDetailSubGrid;
                isCheckedView.Unbound = _isCheckedViewUnbound;
            }
            return isCheckedView;
        }

        /// <summary>
        /// Collects the trimmed text of sixteen view-name boxes in every mode, including names for
        /// views that are not checked. Trim drops leading and trailing white space, so a name typed
        /// as " Orders " becomes "Orders".
        /// </summary>
        private ViewNames GetViewNames()
        {
            var viewNames = new ViewNames
            {
                ListCrudRedirect = TxtListCrudRedirect.Text.Trim(),
                AddRecord = TxtAdd.Text.Trim(),
                UpdateRecord = TxtUpdate.Text.Trim(),
                RecordDetails = TxtDetails.Text.Trim(),
                ListReadOnly = TxtListReadOnly.Text.Trim(),
                ListCrud = TxtListCrud.Text.Trim(),
                ListGroupedBy = TxtListGroupedBy.Text.Trim(),
                ListTotals = TxtListTotals.Text.Trim(),
                ListTotalsGroupedBy = TxtListTotalsGroupedBy.Text.Trim(),
                ListSearch = TxtListSearch.Text.Trim(),
                ListScrollLoad = TxtListScrollLoad.Text.Trim(),
                ListInline = TxtListInline.Text.Trim(),
                ListForeach = TxtListForeach.Text.Trim(),
                ListMasterDetailGrid = TxtListMasterDetailGrid.Text.Trim(),
                ListMasterDetailSubGrid = TxtListMasterDetailSubGrid.Text.Trim(),
                Unbound = TxtUnbound.Text.Trim()
            };
            return viewNames;
        }

        /// <summary>
        /// Finds the referenced table of a foreign-key column among selectedTables by comparing
        /// owner-qualified names built from the original owner and name. For example, a table with
        /// OwnerOriginal dbo and NameOriginal Item matches a column whose
        /// ForeignKeyTableOwnerOriginal is dbo and ForeignKeyTableNameOriginal is Item, because
        /// both sides form dbo.Item. The string == comparison is ordinal, so names that differ only
        /// in case do not match.
        /// </summary>
        private Table GetForeignTable(Table table, Column column, Tables selectedTables)
        {
            return 
            selectedTables.Find(t => t.OwnerOriginal + "." + t.NameOriginal == column.ForeignKeyTableOwnerOriginal + "." + column.ForeignKeyTableNameOriginal);
        }

        /// <summary>
        /// Standard Windows Forms dispose pattern. The components container is disposed only when
        /// disposing is true and components is not null. base.Dispose runs in every case, so the
        /// Form's own cleanup always happens.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
