/*
 * Generates the VB base view-model class for one table. For the ProfessionalPlus version, the
 * class also holds the CRUD operation, three navigation strings, and one list property for each
 * distinct foreign-key table. The constructor stores its inputs and calls Generate. Generate
 * writes the file header, namespace and class declaration, then lets WriteProperties fill the
 * class body. Foreign-key members are first collected in two separate builders, so that every
 * field comes before any property in the output. The file is regenerated on each run, and the
 * derived class from ViewModelVB inherits from it.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace AspxFormsGen5
{
    internal class ViewModelBaseVB
    {
        Language _language = Language.CSharp;
        Table _table;
        Tables _selectedTables;
        string _nameSpace;
        string _fileExtension = MyConstants.CodeFileExtensionVB;
        string _directory;
        string _websiteName;
        ApplicationVersion _appVersion;

        /// <summary>
        /// The output goes under path + DirectoryViewModelBase. Generation runs immediately.
        /// </summary>
        internal ViewModelBaseVB(Table table, Tables selectedTables, string nameSpace, string path, string websiteName, ApplicationVersion appVersion)
        {
            _table = table;
            _selectedTables = selectedTables;
            _nameSpace = nameSpace;
            _directory = path + MyConstants.DirectoryViewModelBase;
            _websiteName = websiteName.Trim();
            _appVersion = appVersion;
            Generate();
        }

        private void Generate()
        {
            // Unlike the derived class file, this file is overwritten on every run, which is why
            // the emitted summary tells readers to put their changes in the derived class.
            using (StreamWriter sw = new StreamWriter(_directory + _table.Name + MyConstants.WordViewModelBase + _fileExtension))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("Imports System");
                sb.AppendLine("Imports " + _websiteName + ".Models");
                // The Domain import is left out only for the Standard version.
                if (_appVersion != ApplicationVersion.Standard)
                {
                    sb.AppendLine("Imports " + _websiteName + ".Domain");
                }
                sb.AppendLine("Imports " + _websiteName + ".BusinessObject");
                sb.AppendLine("");
                // ViewModelVB imports website + "." + this namespace, so that its Inherits clause
                // can resolve the base class.
                sb.AppendLine("Namespace " + MyConstants.WordViewModelsDotBase);
                sb.AppendLine("");
                sb.AppendLine("     ''' <summary>");
                sb.AppendLine("     ''' Base class for " + _table.Name + MyConstants.WordViewModel + ".  Do not make changes to this class,");
                sb.AppendLine("     ''' instead, put additional code in the " + _table.Name + MyConstants.WordViewModel + " class ");
                sb.AppendLine("     ''' </summary>");
                sb.AppendLine("     Public Class " + _table.Name + MyConstants.WordViewModelBase + "");

                WriteProperties(sb);

                sb.AppendLine("     End Class ");
                sb.AppendLine("End Namespace");
                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Appends the class body in a fixed order: the model field, the ProfessionalPlus fields,
        /// and the foreign-key fields, followed by the model property, the ProfessionalPlus
        /// properties, and the foreign-key properties. The foreign-key members appear only under
        /// ProfessionalPlus.
        /// </summary>
        private void WriteProperties(StringBuilder sb)
        {
            string objectInstance = _table.Name + MyConstants.WordModel;
            // The backing field is an underscore plus the camel-cased instance name, for example
            // "_" + ConvertToCamel("Customer" + WordModel).
            string objectInstLower = "_" + Functions.ConvertToCamel(objectInstance);

            // The fields and properties are buffered separately so that each group can be inserted
            // at its own place in the output.
            StringBuilder sbFKProperties = new StringBuilder();
            StringBuilder sbFKFields = new StringBuilder();
            // For any version other than ProfessionalPlus, both builders stay empty and no
            // foreign-key members are written.
            if (_appVersion == ApplicationVersion.ProfessionalPlus)
            {
                StringBuilder sbFKTableNames = new StringBuilder();
                foreach (Column col in _table.Columns)
                {
                    if (col.IsForeignKeyAndFKTableIsSelectedAndOnlyOnePK)
                    {
                        // Each property is named after the foreign-key table plus
                        // WordDropDownListData, and its type is List(Of that table).
                        string fkTableInstance = col.ForeignKeyTableName + MyConstants.WordDropDownListData;
                        string fkTableInstLower = "_" + Functions.ConvertToCamel(fkTableInstance);
                        // Several columns can point at the same FK table. The comma-joined name
                        // list keeps one property and field per table. Example: two columns
                        // referencing Customer give a single CustomerDropDownListData entry. The
                        // check compares whole entries, each bounded by commas on both sides.
                        if (!("," + sbFKTableNames.ToString()).Contains("," + fkTableInstance + ","))
                        {
                            sbFKProperties.AppendLine("");
                            sbFKProperties.AppendLine("         Public Property " + fkTableInstance + "() As List(Of " + col.ForeignKeyTableName + ")");
                            sbFKProperties.AppendLine("             Get");
                            sbFKProperties.AppendLine("                 Return " + fkTableInstLower);
                            sbFKProperties.AppendLine("             End Get");
                            sbFKProperties.AppendLine("             Set(ByVal value As List(Of " + col.ForeignKeyTableName + "))");
                            sbFKProperties.AppendLine("                 " + fkTableInstLower + " = value");
                            sbFKProperties.AppendLine("             End Set");
                            sbFKProperties.AppendLine("         End Property");
                            // The name is stored with a trailing comma, which gives the next
                            // Contains check its closing boundary.
                            sbFKTableNames.Append(fkTableInstance + ",");
                            // The field is added in the same branch as its property, so every
                            // foreign-key property has exactly one backing field.
                            sbFKFields.AppendLine("         Private " + fkTableInstLower + " As List(Of " + col.ForeignKeyTableName + ")");
                        }
                    }
                }
            }

            //Table Instance
            sb.AppendLine("         Private " + objectInstLower + " As " + MyConstants.WordModels + "." + objectInstance);
            if (_appVersion == ApplicationVersion.ProfessionalPlus)
            {
                sb.AppendLine("         Private _operation As CrudOperation");
                sb.AppendLine("         Private _viewControllerName As String");
                sb.AppendLine("         Private _viewActionName As String");
                sb.AppendLine("         Private _viewReturnUrl As String");
            }

            //FK Table Instances
            if (!string.IsNullOrEmpty(sbFKFields.ToString()))
            {
                sb.Append(sbFKFields.ToString());
            }

            sb.AppendLine("");
            // The model property is typed as Models.<Table> + WordModel and backed by the field
            // declared above.
            sb.AppendLine("         Public Property " + objectInstance + "() As " + MyConstants.WordModels + "." + objectInstance + "");
            sb.AppendLine("             Get");
            sb.AppendLine("                 Return " + objectInstLower);
            sb.AppendLine("             End Get");
            sb.AppendLine("             Set(ByVal value As " + MyConstants.WordModels + "." + objectInstance + ")");
            sb.AppendLine("                 " + objectInstLower + " = value");
            sb.AppendLine("             End Set");
            sb.AppendLine("         End Property");
            if (_appVersion == ApplicationVersion.ProfessionalPlus)
            {
                sb.AppendLine("");
                sb.AppendLine("         Public Property Operation() As CrudOperation");
                sb.AppendLine("             Get");
                sb.AppendLine("                 Return _operation");
                sb.AppendLine("             End Get");
                sb.AppendLine("             Set(ByVal value As CrudOperation)");
                sb.AppendLine("                 _operation = value");
                sb.AppendLine("             End Set");
                sb.AppendLine("         End Property");
                sb.AppendLine("");
                sb.AppendLine("         Public Property ViewControllerName() As String");
                sb.AppendLine("             Get");
                sb.AppendLine("                 Return _viewControllerName");
                sb.AppendLine("             End Get");
                sb.AppendLine("             Set(ByVal value As String)");
                sb.AppendLine("                 _viewControllerName = value");
                sb.AppendLine("             End Set");
                sb.AppendLine("         End Property");
                sb.AppendLine("");
                sb.AppendLine("         Public Property ViewActionName() As String");
                sb.AppendLine("             Get");
                sb.AppendLine("                 Return _viewActionName");
                sb.AppendLine("             End Get");
                sb.AppendLine("             Set(ByVal value As String)");
                sb.AppendLine("                 _viewActionName = value");
                sb.AppendLine("             End Set");
                sb.AppendLine("         End Property");
                sb.AppendLine("");
                sb.AppendLine("         Public Property ViewReturnUrl() As String");
                sb.AppendLine("             Get");
                sb.AppendLine("                 Return _viewReturnUrl");
                sb.AppendLine("             End Get");
                sb.AppendLine("             Set(ByVal value As String)");
                sb.AppendLine("                 _viewReturnUrl = value");
                sb.AppendLine("             End Set");
                sb.AppendLine("         End Property");

                // sbFKProperties can be non-empty only under ProfessionalPlus, so these properties
                // are appended last, inside this block.
                if (!string.IsNullOrEmpty(sbFKProperties.ToString()))
                {
                    sb.Append(sbFKProperties.ToString());
                }
            }
        }
    }
}
