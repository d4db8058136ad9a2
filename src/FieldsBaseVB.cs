/*
 * Generates, for one table, a Visual Basic base class with one private field and one public
 * property per column, plus an extra field and property for each money or decimal column. The
 * constructor derives the output folder from the path and immediately calls Generate. Generate
 * writes the class header, then passes the same StringBuilder first to WriteVariables and then to
 * WriteProperties, so all fields come before the properties in the output. The file is named after
 * the table and is overwritten on every run.
 */
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    class FieldsBaseVB
    {
        private const Language _language = Language.CSharp;
        private Table _table;
        private const string _fileExtension = ".vb";
        private string _directory;
        private string _websiteName;

        internal FieldsBaseVB(Table table, string path, string websiteName)
        {
            _table = table;
            _websiteName = websiteName;
            // Plain concatenation adds no separator, so the path and the folder constant together
            // must form a valid directory prefix for the file name appended later.
            _directory = path + MyConstants.DirectoryFieldsBase;
            Generate();
        }

        private void Generate()
        {
            // The file name is the table name, the fields-base word and .vb joined together.
            // StreamWriter creates or truncates the file, and the folder must already exist or the
            // constructor throws.
            using (StreamWriter sw = new StreamWriter(_directory + _table.Name + MyConstants.WordFieldsBase + _fileExtension))
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("Imports System");
                sb.AppendLine("");
                // The namespace is a fixed constant; the generated class does not use any
                // namespace supplied by the caller.
                sb.AppendLine("Namespace " + MyConstants.WordFieldsDotBase);
                sb.AppendLine("     ''' <summary>");
                sb.AppendLine("     ''' Base class for " + _table.Name + MyConstants.WordFields + ".  Do not make changes to this class,");
                sb.AppendLine("     ''' instead, put additional code in the " + _table.Name + MyConstants.WordFields + " class. ");
                sb.AppendLine("     ''' Note: This class is identical to the " + _table.Name + MyConstants.WordModelBase + " without/minus the data annotations.");
                sb.AppendLine("     ''' </summary>");
                sb.AppendLine("     Public Class " + _table.Name + MyConstants.WordFieldsBase);
                WriteVariables(sb);
                sb.AppendLine("");
                WriteProperties(sb);
                sb.AppendLine("     End Class");
                sb.AppendLine("End Namespace");

                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Emits one backing field per column, named as an underscore plus the camel-case name.
        /// WriteProperties builds the same name with the same expression to reference it.
        /// </summary>
        private void WriteVariables(StringBuilder sb)
        {
            foreach (Column column in _table.Columns)
            {
                // The nullable marker is added to the type except when the system type is exactly
                // "bool". For example, "int" with a marker of "?" becomes "int?", while "bool"
                // stays "bool" whatever its marker.
                string systemType = column.SystemType + column.NullableChar;
                if (column.SystemType == "bool")
                {
                    systemType = column.SystemType;
                }
                sb.AppendLine("         Private _" + column.NameCamelStyle + " As " + systemType);

                // A money or decimal column gets a second field with the total word added to its
                // name. That field uses the plain system type, without the nullable marker.
                if (column.IsMoneyOrDecimalField)
                {
                    sb.AppendLine("         Private _" + column.NameCamelStyle + MyConstants.WordTotal + " As " + column.SystemType);
                }
            }
        }

        /// <summary>
        /// Walks the columns in the same order as WriteVariables and applies the same type rule, so
        /// each property's type matches its backing field.
        /// </summary>
        private void WriteProperties(StringBuilder sb)
        {
            foreach (Column column in _table.Columns)
            {
                string systemType = column.SystemType + column.NullableChar;
                if (column.SystemType == "bool")
                {
                    systemType = column.SystemType;
                }
                sb.AppendLine("         ''' <summary> ");
                sb.AppendLine("         ''' Gets or Sets " + column.Name + " ");
                sb.AppendLine("         ''' </summary> ");
                sb.AppendLine("         Public Property " + column.Name + "() As " + systemType);
                sb.AppendLine("             Get");
                sb.AppendLine("                 Return _" + column.NameCamelStyle);
                sb.AppendLine("             End Get");
                sb.AppendLine("             Set(ByVal value As " + systemType + ")");
                sb.AppendLine("                 _" + column.NameCamelStyle + " = value");
                sb.AppendLine("             End Set");
                sb.AppendLine("         End Property");
                sb.AppendLine("");

                // This property pairs with the extra field from WriteVariables; both are guarded
                // by IsMoneyOrDecimalField, so they are always emitted together.
                if (column.IsMoneyOrDecimalField)
                {
                    sb.AppendLine("         ''' <summary> ");
                    sb.AppendLine("         ''' Gets or Sets " + column.Name + MyConstants.WordTotal);
                    sb.AppendLine("         ''' </summary> ");
                    sb.AppendLine("         Public Property " + column.Name + MyConstants.WordTotal + "() As " + column.SystemType);
                    sb.AppendLine("             Get");
                    sb.AppendLine("                 Return _" + column.NameCamelStyle + MyConstants.WordTotal);
                    sb.AppendLine("             End Get");
                    sb.AppendLine("             Set(ByVal value As " + column.SystemType + ")");
                    sb.AppendLine("                 _" + column.NameCamelStyle + MyConstants.WordTotal + " = value");
                    sb.AppendLine("             End Set");
                    sb.AppendLine("         End Property");
                    sb.AppendLine("");
                }
            }
        }
    } // ends class
}
