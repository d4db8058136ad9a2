using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace AspxFormsGen5
{
    public partial class Default : Form
    {
        /// <summary>
        /// Filters one schema row into _tables. It returns true only when a table lacks a primary
        /// key in Tables mode, or when a table or view has an empty Name. Every other outcome
        /// returns false, including system objects and tables that are not loaded.
        /// </summary>
        private bool Do1stPass(DataRow dr)
        {

            var tableName = dr["TABLE_NAME"].ToString().Trim().ToLower();
            var tableOwner = dr["TABLE_OWNER"].ToString().Trim().ToLower();

            // Names and owners are compared after trimming and lowercasing, so SysDiagrams or SYS
            // are excluded too.
            if (tableName != "sysdiagrams" && tableName != "dtproperties" && (tableOwner != "sys" && tableOwner != "information_schema")
                )
            {


                var tableFirstPass = new Table(dr, _connectionString, _language, TxtDirectory.Text.Trim(), 
                    true, TxtAPIName.Text.Trim());

              //Table must have a PK if "tables only" is selected,
              //and must have at least 1 column
              //with a view the above condition is relaxed,
              //cause there maybe no preset PK or identity column 
                if (_generateFrom == DatabaseObjectToGenerateFrom.Tables)
                {
                    if (tableFirstPass.PrimaryKeyCount == 0 || String.IsNullOrEmpty(tableFirstPass.Name))
                    {
                        return true;
                    }
                }
                if (_generateFrom == DatabaseObjectToGenerateFrom.Views)
                {
                    if (String.IsNullOrEmpty(tableFirstPass.Name))
                    {
                        return true;
                    }
                }



                // A table is loaded only when it has two or more columns and
                // IsContainsPrimaryAndForeignKeyColumnsOnly is false. Otherwise it returns false
                // without being added.
                if (tableFirstPass.Columns.Count > 1 && (!tableFirstPass.IsContainsPrimaryAndForeignKeyColumnsOnly))

                {
                    ReportProgress("Loading " + tableFirstPass.OwnerOriginal + "." + tableFirstPass.NameOriginal);
                    _tables.Add(tableFirstPass);
                }

            }
            return false;
        }

        /// <summary>
        /// Runs after every table is loaded, since a foreign key qualifies only when its referenced
        /// table is in _tables. It fills control ids, search ids and primary key names per column,
        /// then flags repeated references.
        /// </summary>
        private void Do2ndPass()
        {



            if (_tables.Count > 0)
            {
                foreach (var table in _tables)
                {
                    bool isNameEqualToTableName = false;
                    var foreignKeyTables = new List<string>();

                    foreach (var column in table.Columns) //2nd pass cols
                    {
                      //if column is a foreign key, and the fk table is in the selected table list and the
                      //fk table has 1 and only 1 pk, cause we will use that pk in our combo box, to setup
                      //our combo box,
                      //also some persistence in getting the fk table or table that the col references, cause we
                      //will use it as an if comparison for certain fk requirements like the one in the
                      //Master Page Gen, where if the fk ref table is a lookup table we need to add an Edit and View link
                      //for that table
                        if (column.IsForeignKey)
                        {
                            var fKTable = GetForeignTable(table, column, _tables);
                            if (fKTable != null && fKTable.PrimaryKeyCount == 1)
                            {
                                column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK = true;
                                column.ForeignKeyTable = fKTable;
                                // The referenced table's name is recorded once per qualifying
                                // column, so repeats in this list mark columns that point at the
                                // same table.
                                foreignKeyTables.Add(column.ForeignKeyTableName);
                                // Set on the first qualifying foreign key and never cleared here.
                                table.IsContainsForeignKeysWithTableSelected = true;
                            }
                            else
                            {
                                column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK = false;
                                column.ForeignKeyTable = null;

                                //if a foreign key does not reference a table or view that is selected, or that table or view is selrcted but
                                //the referenced table has 0 or more than 1 pk, then set it's control and textbox assignment
                                column.WebControlFieldAssignment = Functions.GetWebControlFieldAssignment(table, column, _language);
                            }

                            //if foreign key, assign control id
                            if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                            {
                                // Example: column CategoryId becomes CbxCategoryId with the value
                                // CbxCategoryId.SelectedValue.
                                column.WinControlType = WinControlType.ComboBox;
                                column.WinControlTypeString = "ComboBox";
                                column.WebControlID = "Cbx" + column.Name;
                                column.WebControllValue = column.WebControlID + ".SelectedValue";

                            }
                            else
                            {
                                var name = column.NameCamelStyle;
                                if (_language == Language.VB)
                                {
                                    // VB identifiers are case-insensitive, so a camel-case
                                    // variable for a column that shares the table's name, such as
                                    // person in table Person, would clash with that name. The
                                    // suffix makes it person1. This comparison ignores case,
                                    // unlike the exact match used for isNameEqualToTableName
                                    // below.
                                    if (column.Name.ToLower() == table.Name.ToLower())
                                    {
                                        name = column.NameCamelStyle + "1";
                                    }
                                }

                                column.WinControlType = WinControlType.TextBox;
                                column.WinControlTypeString = "TextBox";
                                column.WebControlID = "Txt" + column.Name;
                                column.WebControllValue = column.WebControlID + ".Text";
                                // Example for table Person and column Age: TxtAge.Text =
                                // objPerson.Age.ToString() followed by _semicolon. With
                                // SystemTypeNative Int32, the next line gives age =
                                // Convert.ToInt32(TxtAge.Text.ToString()) followed by _semicolon.
                                column.WebControlFieldAssignmentReverse = column.WebControllValue + " = " + "obj" + table.Name + "." + column.Name + ".ToString()" + _semicolon; 
                                column.VariableFieldAssignment = name + " = Convert.To" + column.SystemTypeNative
                                    + "(" + column.WebControllValue + ".ToString())" + _semicolon;

                            }

                        }


                      //for any data type, assign control id with something to indicate that the control is used for a
                      //sear h screen
                        if (column.SQLDataType == SQLType.bit || column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                        {
                            // Bit columns and selectable foreign keys are searched with a
                            // drop-down list, for example DdlIsActive, while other columns reuse
                            // WebControlID. Columns that are not foreign keys get no WebControlID
                            // in this loop, so they keep the value they already hold.
                            column.SearchControlID = "Ddl" + column.Name;  //ddl is drop down list
                        }
                        else
                        {
                            column.SearchControlID = column.WebControlID;
                        }

                      //for some self generated constraintnames or indexes where the name for the table is just added a
                      //serial number, so that the name would mimic the table name changing the table from Person to
                      //Person1, and other conditions like where the table name is equal to the fully qualified business
                      //object name, 1 sample being PersonTable would be converted to PersonTable1, and the fq bus obj name
                      //to PersonTable1.PersonTable1, change it accordingly
                        if (column.Name == table.Name && table.Name == table.NameFullyQualifiedBusinessObject)
                        {
                            isNameEqualToTableName = true;
                        }

                      //also setup the primary key name for our data layer
                        if (column.IsPrimaryKey && String.IsNullOrEmpty(table.PrimaryKeyName))
                        {
                            // Only the first primary key column's PrimaryKeyName is taken. Later
                            // key columns leave it unchanged, and a name that is already set is
                            // not replaced here.
                            table.PrimaryKeyName = column.PrimaryKeyName;
                        }
                    }

                    // This loop must run after the first loop has finished, because the counts
                    // need every qualifying foreign key of the table in foreignKeyTables. Example:
                    // CreatedBy and ModifiedBy with the same ForeignKeyTableName, say Users, put
                    // it in the list twice. The count is then 2 and both columns are flagged. A
                    // single reference gives 1 and leaves the flag unchanged.
                    foreach (var column in table.Columns)
                    {
                        if (column.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                        {
                            if (foreignKeyTables != null)
                            {
                                var count = foreignKeyTables.Where(c => c == column.ForeignKeyTableName).Count();
                                if (count > 1)
                                {

                                    column.IsForeignKeyWithTheSameReferencingTable = true;

                                }
                            }

                        }
                    }




                    //if table name is equal to business object name,like for e.g. table name is person and also
                    //the business object name is person, set the fully qualified business object name to
                    //person1.person1 
                    if (isNameEqualToTableName)
                    {




                        // C# output puts the API name in front and VB output does not. Example:
                        // API name MyApi and table Person give MyApi.BusinessObject.Person in C#
                        // and BusinessObject.Person in VB.
                        if (_language == Language.CSharp)
                        {
                            table.NameFullyQualifiedBusinessObject = TxtAPIName.Text.Trim() + ".BusinessObject" + "." + table.Name;
                        }
                        else
                        {
                            table.NameFullyQualifiedBusinessObject = "BusinessObject" + "." + table.Name;
                        }
                    }
                }

            }

        }


        private void Generate(BackgroundWorker worker, DoWorkEventArgs e)
        {
            


            // This copies the reference, not the list. _selectedTables and _tables are therefore
            // the same list, and every table kept by the first and second passes is generated.
            _selectedTables = _tables;
            _isUseStoredProc = RbtnUseStoredProc.Checked;
            _spPrefix = TxtSpPrefix.Text.Trim();
            _spSuffix = TxtSpSuffix.Text.Trim();

            // _dotNetType must be set before CreateDirectories, which makes the EF folder only for
            // Core. It must also be set before the project file branches below.
            if (RbtnUseLinqToEntities.Checked)
            {
                _dotNetType = DotNetType.Core;
            }
            else
            {
                _dotNetType = DotNetType.Classic;
            }


            //Get all tables with sample data/metadata 
            var dbase = new Dbase(_connectionString);
            // The referenced tables are read once for the database named in TxtDatabase. Here they
            // are used only by the Entity Framework context generator.
            _referencedTables = dbase.GetReferencedTables(TxtDatabase.Text.Trim());

            if (_selectedTables.Count > 0)
            {
                // Folders must exist before GenerateFiles and the copies below write into them.
                // CreateDirectories rethrows on failure, so nothing after this point runs when a
                // folder cannot be made.
                CreateDirectories();

                _webApiBaseAddress = "http://localhost:" + TxtDevServerPort.Text + "/";

                foreach (var table in _selectedTables)
                {
                    // Checked before each table, so a cancel takes effect once the table in
                    // progress is finished, and the remaining tables are not generated.
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        _isCancelled = true;
                        break;
                    }

                    ReportProgress("Generating code for " + table.OwnerOriginal + "." + table.NameOriginal);

                    GenerateFiles(table);
                }

                // Checked again because the break only leaves the loop, and a cancel that arrives
                // during the last table is seen only here. Returning keeps the project, solution
                // and support files from being written for a partial run.
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    _isCancelled = true;
                    return;
                }

                if (_selectedTables.Count > 0)
                {
                    ReportProgress("Starting AspCoreGen code generator");

                    //copy all support files to directory root of project
                    ReportProgress("Copying src Web App files");
                    // TxtAppFilesDirectory is joined with no separator added, so its text must end
                    // with a backslash for srcWebApp and the other template folders to resolve
                    // inside it.
                    Functions.CopyFolder(TxtAppFilesDirectory.Text.Trim() + "srcWebApp\\", _rootDirectory + "\\"
                       + TxtWebAppName.Text.Trim());

                    ReportProgress("Copying Web App wwwroot files");
                    Functions.CopyFolder(TxtAppFilesDirectory.Text.Trim() + "wwwrootWebApp\\", _rootDirectory + "\\"
                        + TxtWebAppName.Text.Trim() + "\\wwwroot");


                  //testing
                    ReportProgress("Testing code 1");
                    ReportProgress("Testing code 2");
                    ReportProgress("Testing code 3");
                  //end testing
               

                    //generate project file, guids are needed for solution file, so declare guids here and initialize them
                    var webAppProjectGuid = Guid.NewGuid().ToString().ToUpper();
                    var businessProjectGuid = Guid.NewGuid().ToString().ToUpper();
                    var webApiProjectGuid = Guid.NewGuid().ToString().ToUpper();

                    // _fileExtension is followed by "proj" or "html", so with ".cs" the names end
                    // in ".csproj" and ".cshtml".
                    var webAppProjectFile = _webAppRootDirectory + TxtWebAppName.Text.Trim() + _fileExtension + "proj";
                    var businessProjectFile = TxtAPINameDirectory.Text + "\\" + TxtAPIName.Text.Trim() + _fileExtension + "proj"; 
                    var businessProjectFile2 = TxtAPINameDirectory.Text + "\\" + TxtAPIName.Text.Trim() + _fileExtension + "proj";  
                    var webApiProjectFile = TxtWebAPINameDirectory.Text + "\\" + TxtWebAPIName.Text.Trim() + _fileExtension + "proj";
                    var solutionFile = _rootDirectory + "\\" + TxtWebAppName.Text.Trim() + MyConstants.WordDotSln;

                    string appsettingsJson = _webAppRootDirectory + "\\appsettings.json";
                    string appsettingsJsonDev = _webAppRootDirectory + "\\appsettings.Development.json";
                    string launchsettingsJson = _webAppRootDirectory + "\\Properties\\launchSettings.json";
                    string siteCss = _webAppRootDirectory + "\\wwwroot\\css\\site.css";
                    string layoutView = _webAppRootDirectory + "\\Views\\Shared\\_Layout" + _fileExtension + "html";
                    string valScriptsPartialView = _webAppRootDirectory + "\\Views\\Shared\\_ValidationScriptsPartial" + _fileExtension + "html";
                    string viewStartView = _webAppRootDirectory + "\\Views\\_ViewStart" + _fileExtension + "html";
                    string viewImportsView = _webAppRootDirectory + "\\Views\\_ViewImports" + _fileExtension + "html";
                    string functionsFile = _webAppRootDirectory + MyConstants.DirectoryHelper + MyConstants.WordFunctions + _fileExtension;
                    string bundleConfigJson = _webAppRootDirectory + "\\" + MyConstants.WordBundleConfigDotJson;
                    string programClassWebApp = _webAppRootDirectory + "\\Program" + _fileExtension;
                    string startUpClasswebApp = _webAppRootDirectory + "\\StartUp" + _fileExtension;
                    string bowerrcWebApp = _webAppRootDirectory + "\\.bowerrc";
                    string packagesconfig = TxtAPINameDirectory.Text.Trim() + "\\packages.config";
                    string assemblyInfoApi = TxtAPINameDirectory.Text.Trim() + "\\Properties\\" + MyConstants.WordAssemblyInfo + _fileExtension;
                    string crudOperation = TxtAPINameDirectory.Text.Trim() + "\\Domain\\" + MyConstants.WordCrudOperation + _fileExtension;
                    string fieldType = TxtAPINameDirectory.Text.Trim() + "\\Domain\\FieldType" + _fileExtension;
                    string appsettingsJsonWebApi = TxtWebAPINameDirectory.Text.Trim() + "\\appsettings.json";
                    string appsettingsJsonWebApiDev = TxtWebAPINameDirectory.Text.Trim() + "\\appsettings.Development.json";
                    string launchsettingsJsonWebApi = TxtWebAPINameDirectory.Text.Trim() + "\\Properties\\launchSettings.json";
                    string programClasswebApi = TxtWebAPINameDirectory.Text.Trim() + "\\Program" + _fileExtension;
                    string startUpClasswebApi = TxtWebAPINameDirectory.Text.Trim() + "\\StartUp" + _fileExtension;
                    string appSettingsClassApi = TxtAPINameDirectory.Text.Trim() + "\\AppSettings" + _fileExtension;
                    string appConfigWebApp = _webAppRootDirectory + "\\app.config";
                    string appConfigWebApi = TxtWebAPINameDirectory.Text.Trim() + "\\app.config";

                    ReportProgress("Generating " + TxtWebAppName.Text.Trim() + _fileExtension + "proj Web App Project File");



                    new ProjectFile(webAppProjectFile, 
                                    webAppProjectGuid, ProjectFileType.WebApp, TxtWebAppName.Text.Trim(),
                                    TxtAPIName.Text.Trim(), TxtWebAPIName.Text.Trim(), 
                                    _dotNetType,  _fileExtension, CbxUseWebApi.Checked);

                    // Only the Classic generator receives the selected tables and the stored
                    // procedure and foreach options. The Core business project file is built from
                    // names alone.
                    if (_dotNetType == DotNetType.Core)
                    {
                        ReportProgress("Generating " + TxtAPINameDirectory.Text.Trim() + _fileExtension
                        + "proj Business/Data Layer API Project File");


                        new ProjectFile(businessProjectFile, 
                                    businessProjectGuid, ProjectFileType.BusinessAndDataAPI, 
                                    TxtWebAppName.Text.Trim(), TxtAPIName.Text.Trim(), TxtWebAPIName.Text.Trim(), 
                                    _dotNetType, _fileExtension, CbxUseWebApi.Checked);
                    }
                    else
                    {
                        ReportProgress("Generating " + TxtAPINameDirectory.Text.Trim() + _fileExtension
                        + " Business/Data Layer API Project File");

                        new ProjectFileClassicNet(_selectedTables, businessProjectFile2,
                                  _language,
                                  TxtAPIName.Text.Trim(), businessProjectGuid, _generateFrom, MySettings.AppVersion,
                                  _isUseStoredProc, _fileExtension, 
                                  _isCheckedViewListForeach, _dotNetType, CbxUseWebApi.Checked);

                    }

                    if (CbxUseWebApi.Checked)
                    {
                        ReportProgress("Generating " + TxtWebAPINameDirectory.Text.Trim() + ".xproj Web API Project File");
                        new ProjectFile(webApiProjectFile, webApiProjectGuid, ProjectFileType.WebAPI,
                            TxtWebAPIName.Text.Trim(), TxtAPIName.Text.Trim(), TxtWebAPIName.Text.Trim(),
                            _dotNetType, _fileExtension, CbxUseWebApi.Checked);
                    }
                    else
                    {
                        ReportProgress("Skipping Web API Project File");
                    }


                    ReportProgress("Generating Solution File");
                    new SolutionFile(solutionFile, TxtWebAppName.Text.Trim(), webAppProjectGuid,
                                     TxtAPIName.Text.Trim(), businessProjectGuid, CbxUseWebApi.Checked,
                                     TxtWebAPIName.Text.Trim(), webApiProjectGuid, _language);



                    ReportProgress("Generating launchSettings.json file");
                    // Both copies overwrite existing files regardless of any overwrite setting. An
                    // exception ends the block, so if the first copy fails the second is not
                    // tried, and generation goes on without reporting it.
                    try
                    {
                        File.Copy((TxtAppFilesDirectory.Text.Trim() + "srcWebAppFiles\\" + "appsettings.json"), appsettingsJson, true);
                        File.Copy((TxtAppFilesDirectory.Text.Trim() + "srcWebAppFiles\\" + "appsettings.Development.json"), appsettingsJsonDev, true);
                    }
                    catch
                    {


                    }

                    // The condition reduces to "file missing or overwrite allowed": an existing
                    // file is kept unless its _isOverwrite flag is set. The same rule guards each
                    // optional file below.
                    if (!File.Exists(launchsettingsJson) || (File.Exists(launchsettingsJson) && _isOverwriteLaunchSettingsJson))
                    {
                        ReportProgress("Generating launchSettings.json file");
                        try
                        {
                            // The template is copied to the target path first, then
                            // ReplaceLaunchPortAndCreateFile is called on that same path with the
                            // port and project names. A failure in either call is swallowed.
                            File.Copy((TxtAppFilesDirectory.Text.Trim() + "srcWebAppFiles\\Properties\\" + "launchSettings.json"), launchsettingsJson, true);
                            Functions.ReplaceLaunchPortAndCreateFile(launchsettingsJson, TxtDevServerPort.Text.Trim(), 
                                TxtWebAppName.Text.Trim(), TxtWebAPIName.Text.Trim());
                        }
                        catch
                        {

                        }
                    }
                    else
                    {
                        ReportProgress("Skipping launchSettings.json file");
                    }

                    //generate site.css file
                    if (!File.Exists(siteCss) || (File.Exists(siteCss) && _isOverwriteSiteCss))
                    {
                        ReportProgress("Generating site.css file");

                        try
                        {
                            File.Copy((TxtAppFilesDirectory.Text.Trim() + "srcWebAppFiles\\" + "site.css"), siteCss, true);
                        }
                        catch
                        {

                        }
                    }
                    else
                    {
                        ReportProgress("Skipping site.css file");
                    }

                    //generate views
                    if (!File.Exists(layoutView) || (File.Exists(layoutView) && _isOverwriteLayoutView))
                    {
                        ReportProgress("Generating Layout View");
                        new LayoutFile(layoutView, TxtWebAppName.Text.Trim(), _selectedJQueryUITheme);
                    }
                    else
                    {
                        ReportProgress("Skipping _Layout View");
                    }

                    if (!File.Exists(valScriptsPartialView) || (File.Exists(valScriptsPartialView) && _isOverwriteValidationScriptsPartialView))
                    {
                        ReportProgress("Generating _ValidationScriptsPartial View");
                        new ValidationScriptsPartialView(valScriptsPartialView);
                    }
                    else
                    {
                        ReportProgress("Skipping _ValidationScriptsPartial View");
                    }


                    if (!File.Exists(viewStartView) || (File.Exists(viewStartView) && _isOverwriteViewStartPage))
                    {
                        ReportProgress("Generating _ViewStart View");
                        new ViewStartFile(viewStartView, _language);
                    }
                    else
                    {
                        ReportProgress("Skipping _ViewStart View");
                    }

                    if (!File.Exists(viewImportsView) || (File.Exists(viewImportsView) && _isOverwriteViewImportsView))
                    {
                        ReportProgress("Generating _ViewImports View");
                        new ViewImportsFile(viewImportsView, TxtWebAppName.Text.Trim(), TxtWebAPIName.Text.Trim(), true, _language);
                    }
                    else
                    {
                        ReportProgress("Skipping _ViewImports View");
                    }




                    // Functions is written only when the file may be written and the edition is
                    // not BusinessObjectAndDataLayerOnly. Both refusals give the same skip
                    // message.
                    if (!File.Exists(functionsFile) || (File.Exists(functionsFile) && _isOverwriteFunctionsFile))
                    {
                        if (MySettings.AppVersion != ApplicationVersion.BusinessObjectAndDataLayerOnly)
                        {
                            ReportProgress("Generating Functions" + _fileExtension + " file");
                            new FunctionsFile(functionsFile, TxtWebAppName.Text.Trim(), 
                                              TxtAPIName.Text.Trim(), _language, _webApiBaseAddress);
                        }
                        else
                        {
                            ReportProgress("Skipping Functions" + _fileExtension + " file");
                        }
                    }
                    else
                    {
                        ReportProgress("Skipping Functions" + _fileExtension + " file");
                    }

                    if (!File.Exists(bundleConfigJson) || (File.Exists(bundleConfigJson) && _isOverwriteBundleConfigJson))
                    {
                        ReportProgress("Generating " + MyConstants.WordBundleConfigDotJson + " file");
                        new BundleConfig(bundleConfigJson);
                    }
                    else
                    {
                        ReportProgress("Skipping BundleConfig" + _fileExtension + " file");
                    }

                    if (!File.Exists(programClassWebApp) || (File.Exists(programClassWebApp) && _isOverwriteProgramClass) )
                    {
                        ReportProgress("Generating Program" + _fileExtension);
                        new ProgramFile(_webAppRootDirectory, TxtWebAppName.Text.Trim());
                    }
                    else
                    {
                        ReportProgress("Skipping Program" + _fileExtension);
                    }


                    if (!File.Exists(startUpClasswebApp) || (File.Exists(startUpClasswebApp) && _isOverwriteStartUpClassFile))
                    {
                        ReportProgress("Generating Web App StartUp" + _fileExtension);
                        new StartUp(startUpClasswebApp, TxtWebAppName.Text.Trim(), TxtWebAPIName.Text,
                            StartUpType.WebApp, _selectedTables);
                    }
                    else
                    {
                        ReportProgress("Skipping Web App StartUp" + _fileExtension);
                    }
                   

                    //.bowerrc in the webapp root
                    ReportProgress("Generating .bowerrc file");
                    try
                    {
                        File.Copy((TxtAppFilesDirectory.Text.Trim() + "srcWebAppFiles\\" + ".bowerrc"), bowerrcWebApp, true);
                    }
                    catch
                    {

                    }

                    if (_dotNetType == DotNetType.Classic)
                    {
                        //packages.config in the api project
                        ReportProgress("Generating packages.config file");
                        try
                        {
                            File.Copy((TxtAppFilesDirectory.Text.Trim() + "srcApiFiles\\Classic\\" + "packages.config"), packagesconfig, true);
                        }
                        catch
                        {

                        }

                        //assembly info
                        if (!File.Exists(assemblyInfoApi) || (File.Exists(assemblyInfoApi) && _isOverwriteAssemblyInfo))
                        {
                            if (MySettings.AppVersion != ApplicationVersion.BusinessObjectAndDataLayerOnly)
                            {
                                ReportProgress("Generating " + "AssemblyInfo" + _fileExtension + " for the business object/data layer " +
                                               "API project");
                                new AssemblyInfoFile(TxtAPIName.Text.Trim(), assemblyInfoApi, _language);
                            }
                            else
                            {
                                ReportProgress("Skipping AssemblyInfo" + _fileExtension);
                            }
                        }
                        else
                        {
                            ReportProgress("Skipping AssemblyInfo" + _fileExtension);
                        }
                    }

                    if (_dotNetType == DotNetType.Core)
                    {
                        // Core reports two skip steps to match the two steps the Classic branch
                        // reports. This keeps the number of ReportProgress calls the same for
                        // either .NET type. The skip messages in the Web API, Entity Framework and
                        // AppSettings branches keep the same balance, so each run advances
                        // _progressCtr by the same amount whichever options are set.
                        ReportProgress("Skipping packages.config file");
                        ReportProgress("Skipping AssemblyInfo" + _fileExtension);
                    }


                    // CrudOperation and FieldType go to the Domain folder of the API project and
                    // are skipped in the BusinessObjectAndDataLayerOnly edition.
                    if (MySettings.AppVersion != ApplicationVersion.BusinessObjectAndDataLayerOnly)
                    {
                        ReportProgress("Generating CrudOperation" + _fileExtension);
                        new CrudOperationFile(crudOperation, _language, TxtAPIName.Text.Trim());
                    }
                    else
                    {
                        ReportProgress("Skipping CrudOperation" + _fileExtension);
                    }


                    if (MySettings.AppVersion != ApplicationVersion.BusinessObjectAndDataLayerOnly)
                    {
                        ReportProgress("Generating FieldType" + _fileExtension);
                        new FieldTypeFile(fieldType, _language, TxtAPIName.Text.Trim());
                    }
                    else
                    {
                        ReportProgress("Skipping FieldType" + _fileExtension);
                    }

                    //generate Web API files
                    if (CbxUseWebApi.Checked)
                    {
                        //Always Create This File
                        ReportProgress("Generating appsettings.json file for Web API");
                        try
                        {
                            File.Copy((TxtAppFilesDirectory.Text.Trim() + "srcWebApiFiles\\" + "appsettings.json"),
                                appsettingsJsonWebApi, true);
                            File.Copy((TxtAppFilesDirectory.Text.Trim() + "srcWebApiFiles\\" + "appsettings.Development.json"),
                           appsettingsJsonWebApiDev, true);
                        }
                        catch
                        {

                        }


                        if (!File.Exists(launchsettingsJsonWebApi) || (File.Exists(launchsettingsJsonWebApi) && _isOverwriteLaunchSettingsJsonWebApi))
                        {
                            ReportProgress("Generating Web API launchSettings.json file");
                            try
                            {
                                File.Copy((TxtAppFilesDirectory.Text.Trim() + "srcWebApiFiles\\Properties\\" + "launchSettings.json"),
                                          launchsettingsJsonWebApi, true);
                                Functions.ReplaceLaunchPortAndCreateFile(launchsettingsJsonWebApi, TxtDevServerPort.Text.Trim(), 
                                    TxtWebAppName.Text.Trim(), TxtWebAPIName.Text.Trim());
                            }
                            catch
                            {

                            }
                        }
                        else
                        {
                            ReportProgress("Skipping Web API launchSettings.json file");
                        }
                        

                        if (!File.Exists(programClasswebApi) || (File.Exists(programClasswebApi) && _isOverwriteProgramClassWebApi))
                        {
                            ReportProgress("Generating Web API Program" + _fileExtension);
                            new ProgramFile(TxtWebAPINameDirectory.Text.Trim(), TxtWebAPIName.Text.Trim());
                        }
                        else
                        {
                            ReportProgress("Skipping Web API Program" + _fileExtension);
                        }
                      
                      
                    }
                    else
                    {
                        ReportProgress("Skipping Web API launchSettings.json file");
                        ReportProgress("Skipping Web API appsettings.json");
                        ReportProgress("Skipping Web API Program" + _fileExtension);
                    }


                    if (CbxUseWebApi.Checked)
                    {
                        if (!File.Exists(startUpClasswebApi) || (File.Exists(startUpClasswebApi) && _isOverwriteStartUpClassFileWebApi))
                        {
                            ReportProgress("Generating Web API StartUp" + _fileExtension);
                            new StartUp(startUpClasswebApi, TxtWebAppName.Text.Trim(), TxtWebAPIName.Text.Trim(),
                            StartUpType.WebAPI, _selectedTables);
                        }
                        else
                        {
                            ReportProgress("Skipping Web API StartUp" + _fileExtension);
                        }
                    }
                    else
                    {
                        ReportProgress("Skipping Web API StartUp" + _fileExtension);
                    }




                    ReportProgress("Generating Home Controller");
                    new HomeController(_webAppRootDirectory + "\\Controllers\\", _language, TxtWebAppName.Text.Trim());



                    ReportProgress("Generating Home Index View");
                    new HomeIndexView(_selectedTables,
                      _webAppRootDirectory, _language, TxtWebAppName.Text.Trim(),
                      _generateFrom, MySettings.AppVersion,
                      _isUseStoredProc, GetIsCheckedWebFormAssignMents(), GetViewNames(), CbxUseWebApi.Checked,
                      _dotNetType, _spPrefixSuffixIndex, _spPrefix,_spSuffix, TxtDatabase.Text.Trim());





                    //if api is selected generate entity framework classes
                    if (_dotNetType == DotNetType.Core && MySettings.AppVersion == ApplicationVersion.ProfessionalPlus)
                    {
                        ReportProgress("Generating Entity Framework context file");

                        // The context is generated only for Core in the ProfessionalPlus edition.
                        // It receives the server, database and login text from the form.
                        new EfDbContext(_selectedTables, _referencedTables, TxtAPIName.Text.Trim(),
                          TxtAPINameDirectory.Text.Trim(),
                          _isUseStoredProc, _spPrefixSuffixIndex, _spPrefix, _spSuffix, _generateFrom,
                          TxtServer.Text.Trim(), TxtDatabase.Text.Trim(), TxtUserName.Text, TxtPassword.Text.Trim());
                    }
                    else
                    {
                        ReportProgress("Skipping Entity Framework context file");
                    }

                    //if api is selected generate AppSettings file
                    //only used when generating classic strongly typed datasets
                    if (_dotNetType == DotNetType.Classic)
                    {


                        //AppSetting class file
                        ReportProgress("Generating AppSetting" + _fileExtension + " file");
                        // Classic output gets an AppSettings class built from the same connection
                        // fields instead of an Entity Framework context.
                        new AppSettingsClass(appSettingsClassApi, TxtAPIName.Text.Trim(),
                                             TxtServer.Text.Trim(), 
                                             TxtDatabase.Text.Trim(),
                                             TxtUserName.Text, TxtPassword.Text.Trim());

                        //web config
                        ReportProgress("Generating app.config file");
                      


                        try
                        {
                            // The same Classic app.config template goes to the web app and, when
                            // the Web API is on, to the Web API. A failure on the first copy skips
                            // the second.
                            File.Copy((TxtAppFilesDirectory.Text.Trim() + "srcWebAppFiles\\Classic\\" + "app.config"),
                                       appConfigWebApp, true);

                            if (CbxUseWebApi.Checked)
                            {
                                File.Copy((TxtAppFilesDirectory.Text.Trim() + "srcWebAppFiles\\Classic\\" + "app.config"),
                                        appConfigWebApi, true);
                            }

                        }
                        catch
                        {

                        }

                        //copy packages files
                        ReportProgress("Generating packages folder files");
                        // The packages are copied to the solution root, beside the project
                        // folders, not into a project.
                        Functions.CopyFolder(TxtAppFilesDirectory.Text.Trim() + "srcWebAppFiles\\Classic\\packages",
                                     _rootDirectory + "\\");

                    }
                    else
                    {
                        ReportProgress("Skipping AppSetting" + _fileExtension + " file");
                        ReportProgress("Skipping app.config file");
                        ReportProgress("Skipping packages folder files");
                    }
                }
            }
            else
            {
                // With no tables loaded, no folder or file is created and only the error path
                // runs.
                ShowNoTableOrViewFoundError(e);
            }

        }

        /// <summary>
        /// BackgroundWorker1 must have WorkerReportsProgress enabled, or
        /// BackgroundWorker.ReportProgress throws InvalidOperationException. The value passed is
        /// the running step count, not a percentage, so after 40 calls it is 40. _progressText is
        /// one shared field and is assigned after the report is posted. ProgressChanged runs later
        /// on the UI thread, so a handler reads whatever text was set last, not necessarily the
        /// text that goes with this count.
        /// </summary>
        private void ReportProgress(string progressText)
        {
            _progressCtr++;
            BackgroundWorker1.ReportProgress(_progressCtr);
            _progressText = progressText;
        }

        /// <summary>
        /// Directory.CreateDirectory makes any missing parent folders and does nothing for folders
        /// that already exist, so running again over earlier output reuses them.
        /// </summary>
        private void CreateDirectories()
        {
            try
            {
                Directory.CreateDirectory(_rootDirectory + "\\" + TxtWebAppName.Text.Trim());
                Directory.CreateDirectory(_rootDirectory + "\\" + TxtWebAppName.Text.Trim() + "\\Controllers");
                Directory.CreateDirectory(_rootDirectory + "\\" + TxtWebAppName.Text.Trim() + "\\Controllers\\Base");
                Directory.CreateDirectory(_rootDirectory + "\\" + TxtWebAppName.Text.Trim() + "\\Helper");
                Directory.CreateDirectory(_rootDirectory + "\\" + TxtWebAppName.Text.Trim() + "\\Properties");
                Directory.CreateDirectory(_rootDirectory + "\\" + TxtWebAppName.Text.Trim() + "\\Views");
                Directory.CreateDirectory(_rootDirectory + "\\" + TxtWebAppName.Text.Trim() + "\\Views\\Home");
                Directory.CreateDirectory(_rootDirectory + "\\" + TxtWebAppName.Text.Trim() + "\\Views\\Shared");
                Directory.CreateDirectory(_rootDirectory + "\\" + TxtWebAppName.Text.Trim() + "\\wwwroot");
                Directory.CreateDirectory(_rootDirectory + "\\" + TxtWebAppName.Text.Trim() + "\\wwwroot\\css");
                Directory.CreateDirectory(_rootDirectory + "\\" + TxtWebAppName.Text.Trim() + "\\wwwroot\\images");
                Directory.CreateDirectory(_rootDirectory + "\\" + TxtWebAppName.Text.Trim() + "\\wwwroot\\js");
                Directory.CreateDirectory(_rootDirectory + "\\" + TxtWebAppName.Text.Trim() + "\\wwwroot\\lib");

                if (CbxGenerateCodeExamples.Checked)
                {
                    Directory.CreateDirectory(_rootDirectory + "\\" + TxtWebAppName.Text.Trim() 
                        + "\\" + MyConstants.DirectoryExamples);
                }



                // One view folder is made per selected table, named by table.Name. Two tables with
                // the same name under different owners share one folder.
                foreach (var table in _selectedTables)
                {
                    Directory.CreateDirectory(_rootDirectory + "\\" + TxtWebAppName.Text.Trim()
                        + "\\Views\\" + table.Name);
                }

                Directory.CreateDirectory(TxtAPINameDirectory.Text.Trim());
                Directory.CreateDirectory(TxtAPINameDirectory.Text.Trim() + "\\Properties");
                Directory.CreateDirectory(TxtAPINameDirectory.Text.Trim() + "\\" + MyConstants.DirectoryBusinessObject);
                Directory.CreateDirectory(TxtAPINameDirectory.Text.Trim()
                    + "\\" + MyConstants.DirectoryBusinessObject + "\\Base");
                Directory.CreateDirectory(TxtAPINameDirectory.Text.Trim() + "\\" + MyConstants.DirectoryDataLayer);
                Directory.CreateDirectory(TxtAPINameDirectory.Text.Trim()
                    + "\\" + MyConstants.DirectoryDataLayer + "\\Base");
                Directory.CreateDirectory(TxtAPINameDirectory.Text.Trim() + "\\Models");
                Directory.CreateDirectory(TxtAPINameDirectory.Text.Trim() + "\\Models\\Base");
                Directory.CreateDirectory(TxtAPINameDirectory.Text.Trim() + "\\ViewModels");
                Directory.CreateDirectory(TxtAPINameDirectory.Text.Trim() + "\\ViewModels\\Base");
                Directory.CreateDirectory(TxtAPINameDirectory.Text.Trim() + "\\Domain");

                // The EF folder is made only for Core and the SQL folder only when ad hoc SQL is
                // chosen, so those options must be final before this runs.
                if (_dotNetType == DotNetType.Core)
                {
                    Directory.CreateDirectory(TxtAPINameDirectory.Text.Trim() + "\\EF");
                }

                if (RbtnUseAdHocSql.Checked)
                {
                    Directory.CreateDirectory(TxtAPINameDirectory.Text.Trim() + "\\SQL");
                }



                if (_isCheckedViewListForeach)
                {
                    Directory.CreateDirectory(TxtAPINameDirectory.Text.Trim() + "\\ViewModels\\Foreach");
                    Directory.CreateDirectory(TxtAPINameDirectory.Text.Trim() + "\\ViewModels\\Foreach\\Base");
                }

                if (CbxUseWebApi.Checked)
                {
                    Directory.CreateDirectory(TxtWebAPINameDirectory.Text.Trim());
                    Directory.CreateDirectory(TxtWebAPINameDirectory.Text.Trim() + "\\Controllers");
                    Directory.CreateDirectory(TxtWebAPINameDirectory.Text.Trim()  + "\\Controllers\\Base");
                    Directory.CreateDirectory(TxtWebAPINameDirectory.Text.Trim() + "\\Properties");
                }
            }
            catch (Exception)
            {

                // The flag records that the failure came from folder creation. A throw with no
                // operand keeps the original stack trace.
                _isCreateDirectoryError = true;
                throw;
            }


           
        }


    }
}
