/*
 * Writes a Visual Basic example class for one database table or view, showing how to call the
 * generated business-object methods. All the work happens inside the full constructor, which
 * stores its arguments in fields and then calls Generate. Generate sets the accessibility strings
 * first, then assembles the whole class in a StringBuilder by calling a chain of Write…Example
 * methods, each appending one or more Sub blocks. Those methods take their literal arguments from
 * GetSampleData, which falls back to GetConstantValueByType. The select examples add lazy-load
 * code for related tables through WriteRelatedTable. The finished text is written to a .vb file in
 * a single call.
 */
using System;
using System.Data;
using System.IO;
using System.Text;

namespace AspxFormsGen5 {
  /// <summary>
  /// Instances are single-use: constructing one with arguments produces the file, and no other
  /// non-private member exists to rerun generation or read the result back.
  /// </summary>
  class CodeExampleVB {
    #region Constructors

    /// <summary>
    /// Stores nothing and writes no file, so every field keeps its default; only the full
    /// constructor produces output.
    /// </summary>
    internal CodeExampleVB() { }

    /// <summary> Generates example code of how to use the properties and methods in the Businss Object Layer (BOL) class of a data table </summary>
    /// <param name="table"> Table object </param>
    /// <param name="selectedTables"> Collection of tables being generated </param>
    /// <param name="referencedTables"> The referenced tables i.e. "Lookup" type tables.  They have the synonyms "Parent" and "Master" table(s) </param>
    /// <param name="nameSpace"> Namespace of currently generated project.  E.g. MainProject </param>
    /// <param name="path"> The server path.  Replaced - Example.FullFilePath </param>
    /// <param name="isTesting"> is this being generated for a unit tests project </param>
    /// <param name="connectionString"> Database connection information </param>
    /// <param name="generateFrom"> Database Object you want to generate code from </param>
    /// <param name="appType"> ApplicationType, E.g. ASP.NET Web Application (.NET Framework), WinForms </param>
    /// <param name="websiteName"> The required website name for testing </param>
    /// <param name="isUseWebApi"> is it for your Web API project </param>
    internal CodeExampleVB(Table table, Tables selectedTables, DataTable referencedTables, string nameSpace, string path, bool isTesting,
      string connectionString, DatabaseObjectToGenerateFrom generateFrom, ApplicationType appType = ApplicationType.ASPNET, string websiteName = "", bool isUseWebApi = false) {
      // Every field must be assigned before Generate runs at the end of the constructor, because
      // the Write methods read these fields instead of taking parameters.
      _table = table;
      _selectedTables = selectedTables;
      _referencedTables = referencedTables;
      _nameSpace = nameSpace;
      // The output folder is the server path and the examples directory constant joined by plain
      // concatenation, with no separator added between them.
      _directory = path + MyConstants.DirectoryExamples;
      _path = path;
      _isTesting = isTesting;
      // The database connection is used only in GetSampleData, to look up the highest existing
      // integer key when building Insert and Delete sample values.
      _dbase = new Dbase(connectionString, _path);
      _generateFrom = generateFrom;
      _appType = appType;
      // Trimmed because it is spliced directly into Imports statements, both for MVC, MVC5 and
      // WinForms targets and for the Web API Models import.
      _websiteName = websiteName.Trim();
      _isUseWebApi = isUseWebApi;

      // Generation runs eagerly, so constructing the object creates the file, and any IO or
      // database exception surfaces from the constructor itself.
      Generate();
    }

    #endregion

    #region Fields

    // table or DataTable instance.  it'll be used as if it were a table either way.
    Table _table;

    // Collection of tables being generated
    Tables _selectedTables;

    // the referenced tables i.e. "Lookup" type tables (synonyms are : "Parent" and "Master" table)
    DataTable _referencedTables;

    /// <summary>
    /// Appended after the table name and the example word to form the output file name, e.g. a
    /// table named Orders gives Orders, then WordExample, then .vb.
    /// </summary>
    const string _fileExtension = ".vb";
    const Language _language = Language.VB;
    string _nameSpace;
    string _directory;
    string _path;  // Server path.  Replaced - Example.FullFilePath
    /// <summary>
    /// When true, Generate widens the accessibility of the emitted Subs so that a test project can
    /// call them.
    /// </summary>
    bool _isTesting;
    DatabaseObjectToGenerateFrom _generateFrom;
    Dbase _dbase;
    ApplicationType _appType;
    string _websiteName;
    /// <summary>
    /// Web API mode only suppresses the SelectAll Sub and adds extra Imports; every other example
    /// is still written.
    /// </summary>
    bool _isUseWebApi;

    // used in unit-tests project
    string _classAccessablity = "Public";
    /// <summary>
    /// This is the default for ordinary generation, so the example Subs are emitted as Private,
    /// which matches the summary text written into the generated class.
    /// </summary>
    string _methodAccessablity = "Private";

    #endregion

    #region Private Methods

    /// <summary>
    /// Builds the entire VB source in memory and writes it with one Write call inside the using
    /// block. If a step throws before that call, the file has already been opened and truncated, so
    /// it is left empty and is still closed by the using block.
    /// </summary>
    private void Generate() {
      // In test mode the generated subs become "Public Shared", so a test project can call them.
      // Otherwise they stay Private.
      if (_isTesting) {
        _classAccessablity = "Public";
        _methodAccessablity = "Public Shared";
      }

      // The StreamWriter opens the path without append, so an existing example file for the same
      // table is overwritten as soon as this runs.
      using (StreamWriter sw = new StreamWriter(_directory + _table.Name + MyConstants.WordExample + _fileExtension)) {
        StringBuilder sbClassCode = new StringBuilder();

        sbClassCode.AppendLine("Imports System");

        // MVC, MVC5 and WinForms projects import the business objects under the website name;
        // every other application type uses the project namespace.
        if ((_appType == ApplicationType.ASPNETMVC) || (_appType == ApplicationType.ASPNETMVC5) || (_appType == ApplicationType.WINFORMS)) {
          sbClassCode.AppendLine("Imports " + _websiteName + ".BusinessObject");
        }
        else {
          sbClassCode.AppendLine("Imports " + _nameSpace + ".BusinessObject");
        }

        // as WinForms and Web Application have different Using libraries, it's easier to just use this.
        if (_appType == ApplicationType.WINFORMS) {
          sbClassCode.AppendLine("Imports System.Windows.Forms");
        }
        else {
          // Non-WinForms output imports the web controls used by the GridView and DropDownList
          // examples, and leaves a commented-out WinForms import for the user to switch to.
          sbClassCode.AppendLine("Imports System.Web.UI.WebControls");
          sbClassCode.AppendLine("' Imports System.Windows.Forms    ' Note: remove comment when using with windows forms");
        }

        // The Web API Imports also reference the website name's Models namespace, so they depend
        // on _websiteName being set even for app types that otherwise use the namespace.
        if (_isUseWebApi) {
          sbClassCode.AppendLine("");
          sbClassCode.AppendLine("' for use with web api");
          sbClassCode.AppendLine("Imports System.Net.Http");
          sbClassCode.AppendLine("Imports System.Configuration");
          sbClassCode.AppendLine("Imports " + _websiteName + ".Models");
          sbClassCode.AppendLine("Imports Newtonsoft.Json");
          sbClassCode.AppendLine("Imports System.Text");
        }

        sbClassCode.AppendLine("");
        sbClassCode.AppendLine("''' <summary>");
        sbClassCode.AppendLine("''' These are data-centric code examples for the " + _table.Name + " _table.");
        sbClassCode.AppendLine("''' You can cut and paste the respective codes into your application");
        sbClassCode.AppendLine("''' by changing the sample values assigned from these examples.");
        sbClassCode.AppendLine("''' NOTE: This class contains private methods because they're");
        sbClassCode.AppendLine("''' not meant to be called by an outside client.  Each method contains");
        sbClassCode.AppendLine("''' code for the respective example being shown");
        sbClassCode.AppendLine("''' </summary>");
        // A NotInheritable class with a Private Sub New cannot be instantiated or derived from; in
        // test mode the Subs are Shared, so they can still be called on the class.
        sbClassCode.AppendLine(_classAccessablity + " NotInheritable Class " + _table.Name + MyConstants.WordExample);
        sbClassCode.AppendLine("");
        sbClassCode.AppendLine("    Private Sub New()");
        sbClassCode.AppendLine("    End Sub");

        // The order of these calls fixes the order of the Subs in the output file. Select-by-key
        // and Update are skipped for tables made up only of primary and foreign key columns.
        if (_generateFrom == DatabaseObjectToGenerateFrom.Tables) {
          // FYI.  Identity(s) are not passed into the insert 
          WriteSelectAllExample(sbClassCode);

          if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly) {
            WriteSelectByPrimaryKeyExample(sbClassCode);
          }

          WriteCollectionByExample(sbClassCode);

          // The drop-down example binds a single value field, so it is written only when the table
          // has exactly one primary key and is not made up only of key columns.
          if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly && (_table.PrimaryKeyCount == 1)) {
            WriteSelectDropDownListData(sbClassCode);
          }

          WriteInsertExample(sbClassCode);

          if (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly) {
            WriteUpdateExample(sbClassCode);
          }

          WriteDeleteExample(sbClassCode);

          // Count, paging, totals and dynamic-where examples are emitted only for ASP.NET 4.5,
          // MVC5 and WinForms targets; for other app types the class ends after the Delete Sub.
          if ((_appType == ApplicationType.ASPNET45) || (_appType == ApplicationType.ASPNETMVC5) || (_appType == ApplicationType.WINFORMS)) {
            WriteGetRecordCountExample(sbClassCode);
            WriteGetRecordByCountExample(sbClassCode);
            WriteSelectSkipAndTakeExample(sbClassCode);
            WriteSelectSkipAndTakeByExample(sbClassCode);
            // Totals is limited to tables with a money or decimal column, and
            // WriteSelectTotalsExample then filters again column by column.
            if (_table.IsContainsMoneyOrDecimalField) { WriteSelectTotalsExample(sbClassCode); }
            WriteSelectSkipAndTakeDynamicWhereExample(sbClassCode);
          }
        }
        else {
          // Any source other than tables ends up here, and gets just the paged-select Sub, still
          // sorted by FirstPrimaryKeyName.
          WriteSelectSkipAndTakeExample(sbClassCode);
          // Only SelectSkipAndTake is allowed for views because they're read-only.
        }

        sbClassCode.AppendLine("End Class"); // end class

        // Nothing reaches the file before this point; the StringBuilder's full content is written
        // at once.
        sw.Write(sbClassCode.ToString());
      }
    }

    /// <summary>
    /// Emits a SelectByPrimaryKey Sub whose call passes one sample value per primary key column, in
    /// PrimaryKeyColumns order. It then reads every column into a local and appends the
    /// related-table lookups.
    /// </summary>
    private void WriteSelectByPrimaryKeyExample(StringBuilder sb) {
      // With CrudOperation.Select, Guid keys parse their stored sample, and integer keys use the
      // stored sample without any database lookup.
      string primaryKeys = GetCommaDelimitedSampleValues(CrudOperation.Select);

      sb.AppendLine("");
      sb.AppendLine("    " + _methodAccessablity + " Sub SelectByPrimaryKey()");
      sb.AppendLine("        ' select a record by primary key(s)");

      // Only the first key's type is checked. The printed Guid is generated fresh on each run and
      // only shows the literal format.
      if (_table.FirstPrimaryKeySystemType == "Guid") {
        sb.AppendLine("        ' e.g. Guid.Parse(\"" + System.Guid.NewGuid().ToString() + "\")");
      }

      sb.AppendLine("        Dim " + _table.VariableObjName + " As " + _table.Name + " = " + _table.Name + ".SelectByPrimaryKey(" + primaryKeys + ")");
      sb.AppendLine("");
      sb.AppendLine("        If " + _table.VariableObjName + " IsNot Nothing Then");
      sb.AppendLine("            ' if record is found, a record is returned");

      foreach (Column col in _table.Columns) {
        // The local name comes from the camel-case column name passed through
        // Functions.GetNoneKeywordVariableName for VB, while the property read uses the column's
        // own Name.
        string name = Functions.GetNoneKeywordVariableName(col.NameCamelStyle, Language.VB);

        sb.AppendLine("            Dim " + name + " As " + col.SystemType + " = " + _table.VariableObjName + "." + col.Name);
      }

      // The related-table code is placed inside the If block, so in the generated Sub it runs only
      // when a record was returned.
      WriteRelatedTable(sb);

      sb.AppendLine("        End If");
      sb.AppendLine("    End Sub");
    }

    /// <summary>
    /// In Web API mode only a blank line is appended and no SelectAll Sub is written.
    /// </summary>
    private void WriteSelectAllExample(StringBuilder sb) {
      sb.AppendLine("");

      if (_isUseWebApi == false) {
        // SelectAll
        sb.AppendLine("    " + _methodAccessablity + " Sub SelectAll()");
        sb.AppendLine("        ' select all records");

        // The collection variable declared here is the one WriteSelectAllSharedExample sorts,
        // binds and loops over, so the two calls must stay paired.
        sb.AppendLine("        Dim " + _table.VariableObjCollectionName + " As " + _table.Name + "Collection = " + _table.Name + ".SelectAll()");

        WriteSelectAllSharedExample(sb);
      }
    }

    /// <summary>
    /// Writes one Select&lt;Table&gt;CollectionBy&lt;Column&gt; Sub per foreign key column, in
    /// column order; a table with no foreign keys gets none. Each call passes that column's Select
    /// sample value, e.g. an integer key with no stored sample passes 12.
    /// </summary>
    private void WriteCollectionByExample(StringBuilder sb) {
      foreach (Column col in _table.Columns) {
        if (col.IsForeignKey) {
          string sampleData = GetSampleData(col, CrudOperation.Select);
          sb.AppendLine("");
          sb.AppendLine("    ''' <summary>");
          sb.AppendLine("    ''' Select all records by " + col.ForeignKeyTableName + ", related to column " + col.Name);
          sb.AppendLine("    ''' </summary> ");

          sb.AppendLine("    " + _methodAccessablity + " Sub Select" + _table.Name + "CollectionBy" + col.Name + "()");

          sb.AppendLine("        Dim " + _table.VariableObjCollectionName + " As " + _table.Name + "Collection = " + _table.Name + ".Select" + _table.Name + "CollectionBy" + col.Name + "(" + sampleData + ")");

          WriteSelectAllSharedExample(sb);
        }
      }
    }

    /// <summary>
    /// This is the shared tail for every collection Sub: it writes the sort, bind and loop examples
    /// and then closes the Sub with End Sub, so callers must not close it themselves.
    /// </summary>
    private void WriteSelectAllSharedExample(StringBuilder sb) {
      string field = string.Empty;
      // Picks as the sort field the first column that is neither a primary key nor xml; the break
      // keeps the earliest match.
      foreach (Column col in _table.Columns) {
        if (!col.IsPrimaryKey && col.SQLDataType != SQLType.xml) {
          field = col.Name;
          break;
        }
      }

      // If every column is a key or xml, the two sorting examples are left out and the numbering
      // starts at Example 3.
      if (!string.IsNullOrEmpty(field)) {
        // sortBy stays empty, so the emitted call is just Sort(<Table>.By<Field>).
        string sortBy = string.Empty;
        sb.AppendLine("");
        sb.AppendLine("        ' Example 1:  you can optionally sort the collection in ascending order by your chosen field  ");
        sb.AppendLine("        " + _table.VariableObjCollectionName + ".Sort(" + sortBy + _table.Name + ".By" + field + ")");

        sb.AppendLine("");
        sb.AppendLine("        ' Example 2:  to sort in descending order, add this line to the Sort code in Example 1");
        sb.AppendLine("        " + _table.VariableObjCollectionName + ".Reverse()");
      }

      sb.AppendLine("");
      // WinForms gets a DataGridView, which needs no DataBind call; web targets get a GridView,
      // which does.
      if (_appType == ApplicationType.WINFORMS) {
        sb.AppendLine("        ' Example 3:  assign to a DataGridView");
        sb.AppendLine("        Dim grid As DataGridView = New DataGridView()");
        sb.AppendLine("        grid.DataSource = " + _table.VariableObjCollectionName);
      }
      else {
        sb.AppendLine("        ' Example 3:  directly bind to a GridView");
        sb.AppendLine("        Dim grid As GridView = New GridView()");
        sb.AppendLine("        grid.DataSource = " + _table.VariableObjCollectionName);
        sb.AppendLine("        grid.DataBind()");
      }

      sb.AppendLine("");
      sb.AppendLine("        ' Example 4:  loop through all the " + _table.Name);
      sb.AppendLine("        For Each " + _table.VariableObjName + " As " + _table.Name + " In " + _table.VariableObjCollectionName);

      // write each field
      foreach (Column col in _table.Columns) {
        string name = Functions.GetNoneKeywordVariableName(col.NameCamelStyle, Language.VB);
        sb.AppendLine("            Dim " + name + " As " + col.SystemType + " = " + _table.VariableObjName + "." + col.Name);
      }

      // The related-table lookups go inside the For Each, so they read from the loop variable.
      WriteRelatedTable(sb);

      sb.AppendLine("        Next");
      sb.AppendLine("    End Sub");
    }

    /// <summary>
    /// Builds the drop-down Sub using the first primary key as the value and DataTextField as the
    /// display text; Generate calls it only for single-key tables.
    /// </summary>
    private void WriteSelectDropDownListData(StringBuilder sb) {
      string pkToStringAppend = ".ToString()";
      string textToStringAppend = ".ToString()";
      // can't call .ToString() on a string type because: 'String' does not contain a definition for 'ToString'
      // numerics or strings don't matter when using .Parse'
      if (_table.FirstPrimaryKeySystemType.ToLower() == "string") {
        // Type names are compared in lower case, so both String and string drop the .ToString()
        // suffix.
        pkToStringAppend = string.Empty;
      }

      if (_table.DataTextFieldSystemType.ToLower() == "string") {
        textToStringAppend = string.Empty;
      }

      sb.AppendLine("");
      sb.AppendLine("    ''' <summary>");
      sb.AppendLine("    ''' Selects " + _table.FirstPrimaryKeyName + " and " + _table.DataTextField + " columns for use with a with a Drop Down List, Combo Box, Checked Box List, List View, List Box, etc");
      sb.AppendLine("    ''' </summary>");
      sb.AppendLine("    " + _methodAccessablity + " Sub Select" + _table.Name + MyConstants.WordDropDownListData + "()");

      sb.AppendLine("        Dim " + _table.VariableObjCollectionName + " As List(Of " + _table.Name + ") = " + _table.Name + ".Select" + _table.Name + MyConstants.WordDropDownListData + "()");

      sb.AppendLine("");
      // WinForms uses ValueMember and DisplayMember on a ComboBox; web targets use DataValueField,
      // DataTextField and DataBind on a DropDownList.
      if (_appType == ApplicationType.WINFORMS) {
        sb.AppendLine("        ' Example 1:  directly bind to a combo box");
        sb.AppendLine("        Dim cbx1 As ComboBox = New ComboBox()");
        sb.AppendLine("        cbx1.ValueMember = \"" + _table.FirstPrimaryKeyName + "\"");
        sb.AppendLine("        cbx1.DisplayMember = \"" + _table.DataTextField + "\"");
        sb.AppendLine("        cbx1.DataSource = " + _table.VariableObjCollectionName);
      }
      else {
        sb.AppendLine("        ' Example 1:  directly bind to a drop down list");
        sb.AppendLine("        Dim ddl1 As DropDownList = New DropDownList()");
        sb.AppendLine("        ddl1.DataValueField = \"" + _table.FirstPrimaryKeyName + "\"");
        sb.AppendLine("        ddl1.DataTextField = \"" + _table.DataTextField + "\"");
        sb.AppendLine("        ddl1.DataSource = " + _table.VariableObjCollectionName);
        sb.AppendLine("        ddl1.DataBind()");
      }

      sb.AppendLine("");
      if (_appType == ApplicationType.WINFORMS) {
        // For WinForms the loop example is emitted fully commented out, because ListItem comes
        // from the web controls namespace, which is not imported for WinForms.
        sb.AppendLine("        ' Example 2:  add each item through a loop.  Web app example");
        sb.AppendLine("        ' Dim cbx2 As DropDownList = New DropDownList()");
        sb.AppendLine("");
        sb.AppendLine("        ' For Each " + _table.VariableObjName + " As " + _table.Name + " In " + _table.VariableObjCollectionName);
        // ListItem takes the text first and the value second, so DataTextField comes before the
        // primary key here.
        sb.AppendLine("        '     cbx2.Items.Add(New ListItem(" + _table.VariableObjName + "." + _table.DataTextField + textToStringAppend + ", " + _table.VariableObjName + "." + _table.FirstPrimaryKeyName + pkToStringAppend + "))");
        sb.AppendLine("        ' Next");
      }
      else {
        sb.AppendLine("        ' Example 2:  add each item through a loop");
        sb.AppendLine("        Dim ddl2 As DropDownList = New DropDownList()");
        sb.AppendLine("");
        sb.AppendLine("        For Each " + _table.VariableObjName + " As " + _table.Name + " In " + _table.VariableObjCollectionName);
        sb.AppendLine("            ddl2.Items.Add(new ListItem(" + _table.VariableObjName + "." + _table.DataTextField + textToStringAppend + ", " + _table.VariableObjName + "." + _table.FirstPrimaryKeyName + pkToStringAppend + "))");
        sb.AppendLine("        Next");

        sb.AppendLine("");
        // The web branch adds a commented-out ComboBox variant for users moving the code to
        // Windows Forms.
        sb.AppendLine("        ' Example 3:  bind to a combo box.  Note: remove comment when using with windows forms");
        sb.AppendLine("        ' Dim cbx1 As ComboBox = New ComboBox()");
        sb.AppendLine("");
        sb.AppendLine("        ' For Each " + _table.VariableObjName + " As " + _table.Name + " In " + _table.VariableObjCollectionName);
        sb.AppendLine("        '     cbx1.Items.Add(new ListItem(" + _table.VariableObjName + "." + _table.DataTextField + textToStringAppend + ", " + _table.VariableObjName + "." + _table.FirstPrimaryKeyName + pkToStringAppend + "))");
        sb.AppendLine("        ' Next");
      }

      sb.AppendLine("    End Sub");
    }

    /// <summary>
    /// Emits an Insert Sub that assigns sample values to the columns, then calls Insert on the new
    /// object.
    /// </summary>
    private void WriteInsertExample(StringBuilder sb) {
      sb.AppendLine("");
      sb.AppendLine("    " + _methodAccessablity + " Sub Insert()");
      sb.AppendLine("        ' first instantiate a new " + _table.Name);
      sb.AppendLine("        Dim " + _table.VariableObjName + " As New " + _table.Name + "()");
      sb.AppendLine("");
      sb.AppendLine("        ' assign values you want inserted");

      foreach (Column col in _table.Columns) {
        // A column is skipped only when it is both a primary key and IsPrimaryKeyUnique, so
        // non-key columns and non-unique key parts are assigned. Integer keys that reach here use
        // CrudOperation.Insert, which can query the database for the next value.
        if (!col.IsPrimaryKey || !col.IsPrimaryKeyUnique) {
          string sampleData = GetSampleData(col, CrudOperation.Insert);
          sb.AppendLine("        " + _table.VariableObjName + "." + col.Name + " = " + sampleData);
        }
      }

      // With one primary key, the emitted call captures the returned key, typed as that key's
      // system type; with a composite key, Insert is called without capturing a result.
      if (_table.PrimaryKeyCount == 1) {
        sb.AppendLine("");
        sb.AppendLine("        ' finally, insert a new record");
        sb.AppendLine("        ' the insert method returns the newly created primary key");
        sb.AppendLine("        Dim newlyCreatedPrimaryKey As " + _table.FirstPrimaryKeySystemType + " = " + _table.VariableObjName + ".Insert()");
      }
      else {
        sb.AppendLine("");
        sb.AppendLine("        ' finally, insert a new record");
        sb.AppendLine("        " + _table.VariableObjName + ".Insert()");
      }
      sb.AppendLine("    End Sub");
    }


    /// <summary>
    /// Emits an Update Sub that first assigns the primary key values identifying the row, then
    /// every non-key column, and finally calls Update.
    /// </summary>
    private void WriteUpdateExample(StringBuilder sb) {
      string sampleData = string.Empty;
      sb.AppendLine("");
      sb.AppendLine("    " + _methodAccessablity + " Sub Update()");
      sb.AppendLine("        ' first instantiate a new " + _table.Name);
      sb.AppendLine("        Dim " + _table.VariableObjName + " As New " + _table.Name + "()");
      sb.AppendLine("");
      sb.AppendLine("        ' assign the existing primary key(s)");
      sb.AppendLine("        ' of the record you want updated");

      foreach (Column col in _table.PrimaryKeyColumns) {
        // Every Guid key gets its own hint line with a random Guid, unlike Select and Delete,
        // which check only the first key.
        if (col.SystemType == "Guid") {
          sb.AppendLine("        ' e.g. Guid.Parse(\"" + System.Guid.NewGuid().ToString() + "\")");
        }

        // Under CrudOperation.Update, integer keys keep their stored sample value; only Insert and
        // Delete trigger the database lookup.
        sampleData = GetSampleData(col, CrudOperation.Update);
        sb.AppendLine("        " + _table.VariableObjName + "." + col.Name + " = " + sampleData);
      }

      sb.AppendLine("");
      sb.AppendLine("        ' assign values you want updated");

      foreach (Column col in _table.Columns) {
        if (!col.IsPrimaryKey) {
          // CrudOperation.None makes non-key Guid columns produce Guid.NewGuid(); the other types
          // ignore the operation.
          sampleData = GetSampleData(col, CrudOperation.None);
          sb.AppendLine("        " + _table.VariableObjName + "." + col.Name + " = " + sampleData);
        }
      }

      sb.AppendLine("");
      sb.AppendLine("        ' finally, update an existing record");
      sb.AppendLine("        " + _table.VariableObjName + ".Update()");
      sb.AppendLine("    End Sub");
    }

    /// <summary>
    /// With CrudOperation.Delete, integer keys on tables not made up only of key columns take their
    /// value from the database lookup, i.e. the current highest key plus one.
    /// </summary>
    private void WriteDeleteExample(StringBuilder sb) {
      string primaryKeys = GetCommaDelimitedSampleValues(CrudOperation.Delete);

      sb.AppendLine("");
      sb.AppendLine("    " + _methodAccessablity + " Sub Delete()");
      sb.AppendLine("        ' delete a record by primary key");

      if (_table.FirstPrimaryKeySystemType == "Guid") {
        sb.AppendLine("        ' e.g. Guid.Parse(\"" + System.Guid.NewGuid().ToString() + "\")");
      }

      sb.AppendLine("        " + _table.Name + ".Delete(" + primaryKeys + ")");
      sb.AppendLine("    End Sub");
    }

    /// <summary>
    /// A parameterless count example, emitted once per table.
    /// </summary>
    private void WriteGetRecordCountExample(StringBuilder sb) {
      sb.AppendLine("");
      sb.AppendLine("    ''' <summary>");
      sb.AppendLine("    ''' Shows how to get the total number of records");
      sb.AppendLine("    ''' </summary>");
      sb.AppendLine("    " + _methodAccessablity + " Sub GetRecordCount()");

      sb.AppendLine("        ' get the total number of records in the " + _table.Name + " table");
      sb.AppendLine("        Dim totalRecordCount As Integer = " + _table.Name + ".GetRecordCount()");
      sb.AppendLine("    End Sub");
    }

    /// <summary>
    /// Emits GetRecordCountBy&lt;Column&gt; for each foreign key, using the column's Select sample
    /// value both in the hint comment and as the argument.
    /// </summary>
    private void WriteGetRecordByCountExample(StringBuilder sb) {
      // currently it's at the foreign key column level, so as many forgein keys as the table has, so many methods would be generated
      foreach (Column col in _table.Columns) {
        if (col.IsForeignKey) {
          string sampleData = GetSampleData(col, CrudOperation.Select);

          sb.AppendLine("");
          sb.AppendLine("    ''' <summary>");
          sb.AppendLine("    ''' Shows how to get the total number of records by " + col.Name);
          sb.AppendLine("    ''' </summary>");
          sb.AppendLine("    " + _methodAccessablity + " Sub GetRecordCountBy" + col.Name + "()");
          sb.AppendLine("        ' get the total number of records in the " + _table.Name + " table by " + col.Name);
          sb.AppendLine("        ' " + sampleData + " here is just a sample " + col.Name + " change the value as you see fit");
          sb.AppendLine("        Dim totalRecordCount As Integer = " + _table.Name + ".GetRecordCountBy" + col.Name + "(" + sampleData + ")");
          sb.AppendLine("    End Sub");
        }
      }
    }

    /// <summary>
    /// The paged-select example is used for tables and views alike. It shows two calls, one that
    /// also passes totalRecordCount and one without it, with a start index of 0 and a page size of
    /// 10.
    /// </summary>
    private void WriteSelectSkipAndTakeExample(StringBuilder sb) {
      sb.AppendLine("");
      sb.AppendLine("    ''' <summary>");
      sb.AppendLine("    ''' Shows how to get a specific number of sorted records, starting from an index.  The total number of records are also retrieved when using the SelectSkipAndTake() method.");
      sb.AppendLine("    ''' For example, if ther are 200 records (totalRecordCount), take only 10 records (numberOfRecordsToRetrieve), starting from the first index (startRetrievalFromRecordIndex = 0)");
      sb.AppendLine("    ''' The example below uses some variables, here are their definitions:");
      sb.AppendLine("    ''' totalRecordCount - total number of records if you were to retrieve everything");
      sb.AppendLine("    ''' startRetrievalFromRecordIndex - the index to start taking records from. Zero (0) E.g. If you want to skip the first 20 records, then assign 19 here.");
      sb.AppendLine("    ''' numberOfRecordsToRetrieve - take n records starting from the startRetrievalFromRecordIndex");
      sb.AppendLine("    ''' sortBy - to sort in Ascending order by Field Name, just assign just the Field Name, do not pass 'asc'");
      sb.AppendLine("    ''' sortBy - to sort in Descending order by Field Name, use the Field Name, a space and the word 'desc'");
      sb.AppendLine("    ''' </summary>");
      sb.AppendLine("    " + _methodAccessablity + " Sub SelectSkipAndTake()");

      sb.AppendLine("        Dim totalRecordCount As Integer");
      sb.AppendLine("        Dim startRetrievalFromRecordIndex As Integer = 0");
      sb.AppendLine("        Dim numberOfRecordsToRetrieve As Integer = 10");
      sb.AppendLine("        Dim sortBy As String = \"" + _table.FirstPrimaryKeyName + "\"");
      sb.AppendLine("        ' Dim sortBy As String = \"" + _table.FirstPrimaryKeyName + " desc\"");
      sb.AppendLine("");
      sb.AppendLine("        ' 1. select a specific number of sorted records starting from the index you specify with totalRecordCount");
      sb.AppendLine("        Dim " + _table.VariableObjCollectionName + " As " + _table.Name + "Collection = " + _table.Name + ".SelectSkipAndTake(numberOfRecordsToRetrieve, startRetrievalFromRecordIndex, totalRecordCount, sortBy)");

      sb.AppendLine("");
      sb.AppendLine("        ' 2. or you can also select a specific number of sorted records starting from the index you specify Without the totalRecordCount");
      // The second collection gets a 2 suffix so that both declarations can coexist in one Sub.
      sb.AppendLine("        Dim " + _table.VariableObjCollectionName + "2 As " + _table.Name + "Collection = " + _table.Name + ".SelectSkipAndTake(numberOfRecordsToRetrieve, startRetrievalFromRecordIndex, sortBy)");

      sb.AppendLine("");
      sb.AppendLine("        ' to use " + _table.VariableObjCollectionName + " please see the SelectAll() method examples");
      sb.AppendLine("        ' No need for Examples 1 and 2 because the Collection here is already sorted");
      sb.AppendLine("        ' Example 3:  directly bind to a GridView");
      sb.AppendLine("        ' Example 4:  loop through all the " + _table.Name + "(s).  The example above will only loop for 10 items.");
      sb.AppendLine("    End Sub");
    }

    /// <summary>
    /// Repeats the SelectSkipAndTake text once per foreign key, and passes that key's sample value
    /// as the last argument after sortBy.
    /// </summary>
    private void WriteSelectSkipAndTakeByExample(StringBuilder sb) {
      // currently it's at the foreign key column level, so as many forgein keys as the table has, so many methods would be generated
      foreach (Column col in _table.Columns) {
        if (col.IsForeignKey) {
          string sampleData = GetSampleData(col, CrudOperation.Select);

          sb.AppendLine("");
          sb.AppendLine("    ''' <summary>");
          sb.AppendLine("    ''' Shows how to get a specific number of sorted records, starting from an index by the related Field Name.  The total number of records are also retrieved when using the SelectSkipAndTake() method.");
          sb.AppendLine("    ''' For example, if ther are 200 records (totalRecordCount), take only 10 records (numberOfRecordsToRetrieve), starting from the first index (startRetrievalFromRecordIndex = 0)");
          sb.AppendLine("    ''' The example below uses some variables, here are their definitions:");
          sb.AppendLine("    ''' totalRecordCount - total number of records if you were to retrieve everything");
          sb.AppendLine("    ''' startRetrievalFromRecordIndex - the index to start taking records from. Zero (0) E.g. If you want to skip the first 20 records, then assign 19 here.");
          sb.AppendLine("    ''' numberOfRecordsToRetrieve - take n records starting from the startRetrievalFromRecordIndex");
          sb.AppendLine("    ''' sortBy - to sort in Ascending order by Field Name, just assign just the Field Name, do not pass 'asc'");
          sb.AppendLine("    ''' sortBy - to sort in Descending order by Field Name, use the Field Name, a space and the word 'desc'");
          sb.AppendLine("    ''' </summary>");
          sb.AppendLine("    " + _methodAccessablity + " Sub SelectSkipAndTakeBy" + col.Name + "()");

          sb.AppendLine("        Dim totalRecordCount As Integer");
          sb.AppendLine("        Dim startRetrievalFromRecordIndex As Integer = 0");
          sb.AppendLine("        Dim numberOfRecordsToRetrieve As Integer = 10");
          sb.AppendLine("        Dim sortBy As String = \"" + _table.FirstPrimaryKeyName + "\"");
          sb.AppendLine("        ' Dim sortBy As String = \"" + _table.FirstPrimaryKeyName + " desc\"");
          sb.AppendLine("");
          sb.AppendLine("        ' 1. select a specific number of sorted records with a " + col.Name + " = " + sampleData);
          sb.AppendLine("        ' starting from the index you specify with totalRecordCount");
          sb.AppendLine("        Dim " + _table.VariableObjCollectionName + " As " + _table.Name + "Collection = " + _table.Name + ".SelectSkipAndTakeBy" + col.Name + "(numberOfRecordsToRetrieve, startRetrievalFromRecordIndex, totalRecordCount, sortBy, " + sampleData + ")");

          sb.AppendLine("");
          sb.AppendLine("        ' to use " + _table.VariableObjCollectionName + " please see the SelectAll() method examples");
          sb.AppendLine("        ' No need for Examples 1 and 2 because the Collection here is already sorted");
          sb.AppendLine("        ' Example 3:  directly bind to a GridView");
          sb.AppendLine("        ' Example 4:  loop through all the " + _table.Name + "(s).  The example above will only loop for 10 items.");
          sb.AppendLine("    End Sub");
        }
      }
    }

    /// <summary>
    /// Only decimal, money and smallmoney columns get a Total local, typed Decimal and named from
    /// the camel-case name plus Total, e.g. camel name unitPrice gives unitPriceTotal read from the
    /// UnitPriceTotal property.
    /// </summary>
    private void WriteSelectTotalsExample(StringBuilder sb) {
      sb.AppendLine("");
      sb.AppendLine("    ''' <summary>");
      sb.AppendLine("    ''' Shows how to get fields with Totals");
      sb.AppendLine("    ''' </summary>");
      sb.AppendLine("    " + _methodAccessablity + " Sub SelectTotals()");
      sb.AppendLine("        ' get all fields with totals for the " + _table.Name + " table");
      sb.AppendLine("        Dim " + _table.VariableObjName + " As " + _table.Name + " = " + _table.Name + ".SelectTotals()");
      sb.AppendLine("");
      sb.AppendLine("        ' assign each field with a total");

      foreach (Column col in _table.Columns) {
        if (col.SQLDataType == SQLType.decimalnumber || col.SQLDataType == SQLType.money || col.SQLDataType == SQLType.smallmoney) {
          sb.AppendLine("        Dim " + col.NameCamelStyle + "Total As Decimal = " + _table.VariableObjName + "." + col.Name + "Total");
        }
      }
      sb.AppendLine("    End Sub");
    }



    /// <summary>
    /// Builds two pieces first, the search-field declarations and the argument list, and then
    /// splices them into the Sub text.
    /// </summary>
    private void WriteSelectSkipAndTakeDynamicWhereExample(StringBuilder sb) {
      StringBuilder sbFieldInit = new StringBuilder();
      StringBuilder sbParams = new StringBuilder();

      // Key columns are declared first and non-key columns after them, so the declarations come in
      // key-then-column order while the arguments follow plain column order.
      foreach (Column col in _table.PrimaryKeyColumns) {
        if (!col.IsBinaryOrSpatialDataType) {
          sbFieldInit.AppendLine("        " + col.VariableFieldAssignmentClearValues);
        }
      }

      foreach (Column col in _table.Columns) {
        if (!col.IsPrimaryKey && !col.IsBinaryOrSpatialDataType) {
          sbFieldInit.AppendLine("        " + col.VariableFieldAssignmentClearValues);
        }
      }

      // Binary and spatial columns are left out of both the declarations and the arguments, so the
      // example offers no search on them.
      foreach (Column col in _table.Columns) {
        if (!col.IsBinaryOrSpatialDataType) {
          // A column whose name equals the table name, ignoring case, gets a 1 suffix in the
          // argument list, e.g. column Category in table Category passes its camel name followed
          // by 1.
          if (col.Name.ToLower() == _table.Name.ToLower()) {
            sbParams.Append("" + col.NameCamelStyle + "1, ");
          }
          else {
            // Each argument ends with a comma and a space, so the list joins directly onto
            // numberOfRecordsToRetrieve in the emitted call.
            sbParams.Append(col.NameCamelStyle + ", ");
          }
        }
      }

      sb.AppendLine("");
      sb.AppendLine("    ''' <summary>");
      sb.AppendLine("    ''' Shows how to get a specific number of sorted records, starting from an index, based on Search Parameters.  The number of records are also retrieved.");
      sb.AppendLine("    ''' </summary>");
      sb.AppendLine("    " + _methodAccessablity + " Sub SelectSkipAndTakeDynamicWhere()");

      sb.AppendLine("        Dim totalRecordCount As Integer");
      sb.AppendLine("        Dim startRetrievalFromRecordIndex As Integer = 0");
      sb.AppendLine("        Dim numberOfRecordsToRetrieve As Integer = 10");
      sb.AppendLine("        Dim sortBy As String = \"" + _table.FirstPrimaryKeyName + "\"");
      sb.AppendLine("        ' Dim sortBy As String = \"" + _table.FirstPrimaryKeyName + " desc\"");
      sb.AppendLine("");
      sb.AppendLine("        ' search parameters, everything is nullable, only items being searched for should be filled");
      sb.AppendLine("        ' note: fields with String type uses a LIKE search, everything else uses an exact match");
      sb.AppendLine("        ' also, every field you're searching for uses the AND operator");
      sb.AppendLine("        ' e.g. Dim productID As Integer? = 1, Dim productName As String = \"ch\"");
      sb.AppendLine("        ' will translate to: SELECT....WHERE productID = 1 AND productName LIKE '%ch%'");
      // sbFieldInit already ends with a line break, so AppendLine here leaves a blank line before
      // the call.
      sb.AppendLine("" + sbFieldInit.ToString());
      sb.AppendLine("        ' 1. select a specific number of sorted records starting from the index you specify with totalRecordCount based on Search Parameters");
      sb.AppendLine("        Dim " + _table.VariableObjCollectionName + " As " + _table.Name + "Collection = " + _table.Name + ".SelectSkipAndTakeDynamicWhere(" + sbParams + "numberOfRecordsToRetrieve, startRetrievalFromRecordIndex, totalRecordCount, sortBy)");

      sb.AppendLine("");
      sb.AppendLine("        ' to use " + _table.VariableObjCollectionName + " please see the SelectAll() method examples");
      sb.AppendLine("        ' No need for Examples 1 and 2 because the Collection here is already sorted");
      sb.AppendLine("        ' Example 3:  directly bind to a GridView");
      sb.AppendLine("        ' Example 4:  loop through all the " + _table.Name + "(s).  The example above will only loop for 10 items.");
      sb.AppendLine("    End Sub");
    }

    /// <summary> Returns a comma delimited string of already formatted, sample data </summary>
    /// <param name="operation"> The operation the sample data is used for </param>
    /// <returns> E.g. "User ID, class ID" </returns>
    private string GetCommaDelimitedSampleValues(CrudOperation operation) {
      // Joins the sample values of the primary key columns in PrimaryKeyColumns order. AppendLine
      // adds a line break after each comma and space, so with one key of sample 12 the text is 12,
      // a comma, a space and a break; removing the last comma and trimming leaves 12. With samples
      // 12 and 5 the result is 12 and a comma, then a break, then 5.
      StringBuilder sb = new StringBuilder();

      foreach (Column col in _table.PrimaryKeyColumns) {
        string sampleData = GetSampleData(col, operation);

        sb.AppendLine(sampleData + ", ");
      }

      // remove trailing comma and space
      sb.Replace(",", "", sb.ToString().LastIndexOf(","), 1);

      // Trim removes the space left behind by the deleted comma, together with the final line
      // break.
      return sb.ToString().Trim();
    }

    /// <summary>  Returns the sample data for the Column based on the System Type.  E.g. Input Box uses string as its sample data </summary>
    /// <param name="column"> The respective column on the page </param>
    /// <returns> Sample data for the Column type </returns>
    private string GetSampleData(Column column, CrudOperation operation) {
      // if no sample data is set, then return the constant values.  magic numbers are used for float, byte and long data types.
      if (string.IsNullOrEmpty(column.SampleData)) { return GetConstantValueByType(column, operation); }

      // Xml-backed string columns ignore their stored sample and get a fixed XML literal. This
      // case is tested before the plain string case so they never reach it.
      if ((column.SystemType.ToLower() == "string") && (column.SQLDataType == SQLType.xml)) {
        return "\"<root><name>Your Name</name></root>\"";
      }
      else if (column.SystemType.ToLower() == "string") {
        // Builds a VB string literal: the sample is trimmed, line breaks become spaces, and each
        // double quote is doubled, e.g. He said "hi" becomes "He said ""hi""".
        return "\"" + column.SampleData.Trim().Replace(System.Environment.NewLine, " ").Replace("\"", "\"\"") + "\"";
      }
      else if (column.SystemType == "Date") {
        // Date columns get DateTime.Now instead of their stored sample.
        return "DateTime.Now";
      }
      else if (column.SystemType == "TimeSpan") {
        return "DateTime.Parse(\"23:59:59\").TimeOfDay";
      }
      else if (column.SystemType == "DateTimeOffset") {
        return "DateTimeOffset.Parse(\"1666-09-02 1:00:00+0\")";
      }
      else if ((column.SystemType == "Integer") || (column.SystemType == "Long") || (column.SystemType == "Short") || (column.SystemType == "Byte")) {
        // Integer-family primary keys on tables not made up only of key columns get a computed
        // value for Insert and Delete; every other integer case returns the stored sample
        // unchanged.
        if (column.IsPrimaryKey && (!_table.IsContainsPrimaryAndForeignKeyColumnsOnly)) {
          if ((operation == CrudOperation.Insert) || (operation == CrudOperation.Delete)) {
            // Each identifier is bracket-quoted with any closing bracket doubled, so a name
            // containing one still forms a single SQL Server identifier; null names become empty.
            string columnName = (column.NameOriginal ?? string.Empty).Replace("]", "]]");
            string tableOwner = (column.TableOwnerOriginal ?? string.Empty).Replace("]", "]]");
            string tableName = (column.TableNameOriginal ?? string.Empty).Replace("]", "]]");
            // Ordering descending and taking the top row reads the single highest existing key
            // value.
            string sb = "Select Top 1 [" + columnName + "] From [" + tableOwner + "].[" + tableName + "] Order By [" + columnName + "] Desc ";

            DataSet ds = _dbase.GetDataSet(sb.ToString(), true);
            if (ds != null) {
              // An empty table falls back to the stored sample value.
              if (ds.Tables[0].Rows.Count > 0) {
                // The next key is the highest existing value plus one, read by the original column
                // name as in the query, e.g. a top value of 41 returns the text 42.
                return Convert.ToString((Convert.ToInt64(ds.Tables[0].Rows[0][column.NameOriginal]) + 1));
              }
              else {
                return column.SampleData;
              }
            }
            else {
              // A null DataSet also falls back to the stored sample.
              return column.SampleData;
            }
          }
          else {
            return column.SampleData;
          }
        }
        else {
          return column.SampleData;
        }
      }
      else if (column.SystemType == "Double") {
        return column.SampleData;
      }
      else if (column.SystemType == "Single") {
        return column.SampleData;
      }
      else if (column.SystemType == "Boolean") {
        // Only the exact text 1 maps to true; anything else, including the word true, gives false.
        if (column.SampleData == "1") {
          return "true";
        }
        else {
          return "false";
        }
      }
      else if (column.SystemType == "Decimal") {
        // The decimal sample is wrapped in Convert.ToDecimal, so the emitted expression converts
        // the value at run time.
        return "Convert.ToDecimal(" + column.SampleData + ")";
      }
      else if (column.SystemType == "System.Xml.Linq.XElement") {
        return "System.Xml.Linq.XElement.Parse(\"<root><name>Your Name</name></root>\")";
      }
      else if (column.SystemType == "Guid") {
        // Guid columns under Select, Update and Delete parse their stored sample; Insert and any
        // other operation get a newly generated Guid.
        switch (operation) {
          case CrudOperation.Select:
          case CrudOperation.Update:
          case CrudOperation.Delete:
            return "Guid.Parse(\"" + column.SampleData + "\")";
          default:
            return "Guid.NewGuid()";
        }
      }
      else { return "Nothing"; }
    }

    /// <summary> This function is used when sample data isn't assigned to the respective column.  Magic numbers are then retrieved which is determined by the System Type </summary>
    /// <param name="column"> Column whose System Type will be examined </param>
    /// <param name="operation"> The operation the sample data is used for.  Used by the Guid type </param>
    /// <returns> The sample data a column based on the System Type.  Ex. (string) returns "abc", (int) returns "12" </returns>
    private string GetConstantValueByType(Column column, CrudOperation operation) {
      // Supplies fallback literals when a column has no stored sample. It checks the types in the
      // same order as GetSampleData but makes no database lookup, so integer keys get 12 even for
      // Insert and Delete.
      if ((column.SystemType.ToLower() == "string") && (column.SQLDataType == SQLType.xml)) {
        return "\"<root><name>Your Name</name></root>\"";
      }
      else if (column.SystemType.ToLower() == "string") {
        return "\"abc\"";
      }
      else if (column.SystemType == "Date") {
        return "DateTime.Now";
      }
      else if (column.SystemType == "TimeSpan") {
        return "DateTime.Parse(\"23:59:59\").TimeOfDay";
      }
      else if (column.SystemType == "DateTimeOffset") {
        return "DateTimeOffset.Parse(\"1666-09-02 1:00:00+0\")";
      }
      else if ((column.SystemType == "Integer") || (column.SystemType == "Long") || (column.SystemType == "Short") || (column.SystemType == "Byte")) {
        // All four integer types share the literal 12, which fits within the Byte and Short
        // ranges.
        return "12";
      }
      else if (column.SystemType == "Double") {
        return "9.4";
      }
      else if (column.SystemType == "Single") {
        // Single gets the integer literal 2, which VB widens to Single on assignment.
        return "2";
      }
      else if (column.SystemType == "Boolean") {
        // This emits a capitalised True, while GetSampleData emits lowercase; VB keywords are
        // case-insensitive, so both compile.
        return "True";
      }
      else if (column.SystemType == "Decimal") {
        // Unlike GetSampleData, the decimal fallback is emitted as a bare literal, without
        // Convert.ToDecimal.
        return "52.4";
      }
      else if (column.SystemType == "System.Xml.Linq.XElement") {
        return "System.Xml.Linq.XElement.Parse(\"<root><name>Your Name</name></root>\")";
      }
      else if (column.SystemType == "Guid") {
        switch (operation) {
          case CrudOperation.Select:
          case CrudOperation.Update:
          case CrudOperation.Delete:
            return "Guid.Parse(\"\")";
          default:
            return "Guid.NewGuid()";
        }
      }
      else { return "Nothing"; }
    }

    /// <summary> If a Related Table and its column checked off, a code block is generated for it </summary>
    private void WriteRelatedTable(StringBuilder sb) {
      // related table
      foreach (Column col in _table.Columns) {
        // if this fork is checked off
        if (col.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK) {
          // The local name joins the foreign table's variable name, RelatedTo and the key column,
          // so two keys pointing at the same table get distinct locals. recTabProp is the property
          // read on the current object, named after the foreign table.
          string relatedTableFieldName = col.ForeignKeyTable.VariableObjName + "RelatedTo" + col.Name;
          string recTabProp = col.ForeignKeyTable.Name;

          // this prevents a variable declaration, due to the same field name being generated, on the same method.
          // Employee.RelatedToReportsTo = Employee.ReportsTo;
          if (_table.Name == col.ForeignKeyTable.Name) {
            // For a self-referencing key the property name also takes the column name, e.g. table
            // Employee with column ReportsTo reads EmployeeReportsTo.
            relatedTableFieldName = _table.VariableObjName + "RelatedTo" + col.Name;
            recTabProp = col.ForeignKeyTable.Name + col.Name;
          }

          // Output is indented twelve spaces because both callers place it inside an If or For
          // Each body.
          sb.AppendLine("");
          sb.AppendLine("            ' optionally get the " + col.ForeignKeyTableName + " related to " + col.Name + ".");
          sb.AppendLine("            ' Note this is lazily loaded which means there's no value until you ask for it");

          // Nullable keys wrap the lookup in a presence check, using IsNullOrEmpty for strings and
          // IsNot Nothing for other types; non-nullable keys get the lookup directly.
          if (col.IsNullable) {
            if (col.SystemType.ToLower() == "string") {
              sb.AppendLine("            If Not String.IsNullOrEmpty(" + _table.VariableObjName + "." + col.Name + ") Then");
            }
            else {
              sb.AppendLine("            If " + _table.VariableObjName + "." + col.Name + " IsNot Nothing Then");
            }

            sb.AppendLine("                Dim " + relatedTableFieldName + " As " + col.ForeignKeyTableName);
            sb.AppendLine("");
            // The related object is copied only when IsValueCreated is true, so the emitted code
            // reads the value only if it has already been loaded.
            sb.AppendLine("                If " + _table.VariableObjName + "." + recTabProp + ".IsValueCreated Then");
            sb.AppendLine("                    " + relatedTableFieldName + " = " + _table.VariableObjName + "." + recTabProp + ".Value");
            sb.AppendLine("                End If");
            sb.AppendLine("            End If");
          }
          else {
            sb.AppendLine("            Dim " + relatedTableFieldName + " As " + col.ForeignKeyTableName);
            sb.AppendLine("");
            sb.AppendLine("            If " + _table.VariableObjName + "." + recTabProp + ".IsValueCreated Then");
            sb.AppendLine("                " + relatedTableFieldName + " = " + _table.VariableObjName + "." + recTabProp + ".Value");
            sb.AppendLine("            End If");
          }
        }
      }
    }

    #endregion
  }
}
