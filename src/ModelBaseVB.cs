/*
 * Generates, for one table, a Visual Basic model base class whose properties carry data-annotation
 * attributes for validation and display, with output that varies by application type. The
 * constructor picks the output folder and calls Generate. Generate writes the imports and
 * namespace, then calls WritePrivateVariables and WriteProperties on the same StringBuilder, so
 * every backing field comes before the properties. ASPNET45 output imports
 * DataAnnotationsExtensions, puts the supplied namespace in front, and goes to the models-base
 * folder; ASPNETMVC5 output uses the DataType and Range attributes. Only ASPNET45 and ASPNETMVC5
 * get the extra total field and property for money or decimal columns.
 */
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    class ModelBaseVB
    {
        private const Language _language = Language.CSharp;
        private Table _table;
        private const string _fileExtension = ".vb";
        private string _directory;
        private string _websiteName;
        private string _nameSpace;

        private ApplicationType _appType;

        /// <summary>
        /// The application type defaults to ASPNETMVC5. websiteName is trimmed, so it must not be
        /// null.
        /// </summary>
        internal ModelBaseVB(Table table, string path, string websiteName, string nameSpace, ApplicationType appType = ApplicationType.ASPNETMVC5)
        {
            _table = table;
            _directory = path + MyConstants.DirectoryModelBase;
            _nameSpace = nameSpace;
            _appType = appType;
            _websiteName = websiteName.Trim();
            // ASPNET45 writes to the models-base folder; every other application type writes to
            // the model-base folder.
            if (_appType == ApplicationType.ASPNET45)
            {
                _directory = path + MyConstants.DirectoryModelsBase;
            }
            else
            {
                _directory = path + MyConstants.DirectoryModelBase;
            }
            Generate();
        }

        private void Generate()
        {
            // The file name is the table name, the model-base word and .vb joined together; the
            // file is created or overwritten on each run.
            using (StreamWriter sw = new StreamWriter(_directory + _table.Name + MyConstants.WordModelBase + _fileExtension))
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("Imports System");
                sb.AppendLine("Imports System.ComponentModel.DataAnnotations");
                // Only ASPNET45 imports DataAnnotationsExtensions. That library provides the
                // bracketed Date and Integer attributes, which WriteProperties emits whenever the
                // type is not ASPNETMVC5.
                if (_appType == ApplicationType.ASPNET45)
                {
                    sb.AppendLine("Imports DataAnnotationsExtensions");
                }

                sb.AppendLine("Imports System.ComponentModel");
                sb.AppendLine("");
                // ASPNET45 places the model-base namespace under the supplied namespace; other
                // types use the bare constant.
                if (_appType == ApplicationType.ASPNET45)
                {
                    sb.AppendLine("Namespace " + _nameSpace + "." + MyConstants.WordModelsDotBase);
                }
                else
                {
                    sb.AppendLine("Namespace " + MyConstants.WordModelsDotBase);
                }
                sb.AppendLine("     ''' <summary>");
                sb.AppendLine("     ''' Base class for " + _table.Name + MyConstants.WordModel + ".  Do not make changes to this class,");
                sb.AppendLine("     ''' instead, put additional code in the " + _table.Name + MyConstants.WordModel + " class ");
                sb.AppendLine("     ''' </summary>");
                sb.AppendLine("     Public Class " + _table.Name + MyConstants.WordModelBase);

                WritePrivateVariables(sb);
                WriteProperties(sb);
                sb.AppendLine("     End Class ");

                sb.AppendLine("End Namespace");

                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Field types here follow their own rule, separate from the property types computed in
        /// WriteProperties. A change to either rule has to be checked against the other.
        /// </summary>
        private void WritePrivateVariables(StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine("         ' private members");
            foreach (Column column in _table.Columns)
            {
                string varName = column.NameCamelStyle;
                string systemType = column.SystemType;

                // A column's type is wrapped in System.Nullable(Of ...) only when all of these
                // hold: the column is nullable; its type is not string, Binary, object or
                // XElement, which can already hold Nothing; it is not a primary key; and it is not
                // a bit column. The string test ignores case, while the other tests compare
                // exactly. For example, a nullable non-key column of type T becomes
                // System.Nullable(Of T), while a nullable bit column keeps its plain type.
                if (column.IsNullable && column.SystemType.ToLower() != "string" && column.SystemType != "System.Data.Linq.Binary" &&
                    column.SystemType != "object" && column.SystemType != "System.Xml.Linq.XElement" && !column.IsPrimaryKey && column.SQLDataType != SQLType.bit)
                {
                    systemType = "System.Nullable(Of " + column.SystemType + ")";
                }

                sb.AppendLine("         Private _" + varName + " As " + systemType);

                // The total field exists only for ASPNET45 and ASPNETMVC5 and uses the plain
                // system type. The same application-type test guards the matching property in
                // WriteProperties.
                if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.ASPNETMVC5)
                {
                    if (column.IsMoneyOrDecimalField)
                    {
                        sb.AppendLine("         Private _" + varName + MyConstants.WordTotal + " As " + column.SystemType);
                    }
                }
            }
            sb.AppendLine("");
        }

        /// <summary>
        /// For each column, writes a summary, validation attributes unless the column is computed,
        /// a Display attribute and the property itself, followed by an optional total property.
        /// </summary>
        private void WriteProperties(StringBuilder sb)
        {
            foreach (Column column in _table.Columns)
            {
                // The nullable marker is added unless the system type is exactly "Boolean". This
                // comparison is case-sensitive.
                string systemType = column.SystemType + column.NullableChar;
                if (column.SystemType == "Boolean")
                {
                    systemType = column.SystemType;
                }
                sb.AppendLine("         ''' <summary> ");
                sb.AppendLine("         ''' Gets or Sets " + column.Name + " ");
                sb.AppendLine("         ''' </summary> ");

                // Computed columns get no validation attributes, only Display and the property.
                if (!column.IsComputed)
                {

                    // A primary key that is not unique is always marked Required, and a unique
                    // primary key never is. Any other column is Required only when all of these
                    // hold: it is not nullable; IsPrimaryKeyUnique is false; and it is not a
                    // GetDate date, an identity or a NewId unique id, which the database fills in
                    // itself.
                    if (column.IsPrimaryKey && !column.IsPrimaryKeyUnique)
                    {
                        sb.AppendLine("         <Required(ErrorMessage:=\"{0} is required!\")> _");
                    }
                    else if (!(column.IsPrimaryKey && column.IsPrimaryKeyUnique))
                    {
                        if (column.IsNullable || !column.IsPrimaryKeyUnique)
                        {
                            if (!column.IsDateWithGetDate && !column.IsIdentity && !column.IsUniqueIdWithNewId &&
                                !column.IsNullable)
                            {
                                sb.AppendLine("         <Required(ErrorMessage:=\"{0} is required!\")> _");
                            }
                        }
                    }

                    // The date test uses the native system type. ASPNETMVC5 gets
                    // DataType(DataType.Date); other types get Date in brackets, because Date is a
                    // VB keyword.
                    if (column.SystemTypeNative == "DateTime")
                    {
                        if (_appType == ApplicationType.ASPNETMVC5)
                        {
                            sb.AppendLine("         <DataType(DataType.Date, ErrorMessage:=\"{0} must be a valid date!\")> _");
                        }
                        else
                        {
                            sb.AppendLine("         <[Date](ErrorMessage:=\"{0} must be a valid date!\")> _");
                        }
                    }
                    else
                    {
                        if (column.SQLDataType == SQLType.integer || column.SQLDataType == SQLType.bigint ||
                            column.SQLDataType == SQLType.smallint)
                        {
                            // Primary-key and foreign-key columns get no integer attribute of
                            // either kind.
                            if (!(column.IsPrimaryKey || column.IsForeignKey))
                            {
                                if (_appType == ApplicationType.ASPNETMVC5)
                                {
                                    if (column.SQLDataType == SQLType.integer)
                                    {
                                        // ASPNETMVC5 gets a Range covering the whole span of the
                                        // matching CLR type, written as string bounds; for
                                        // example, an int column gets -2147483648 to 2147483647.
                                        sb.AppendLine("         <Range(GetType(Int32), \"" + int.MinValue + "\", \"" + int.MaxValue + "\", ErrorMessage:=\"{0} must be an integer!\")> _");
                                    }
                                    else if (column.SQLDataType == SQLType.bigint)
                                    {
                                        sb.AppendLine("         <Range(GetType(Int64), \"" + long.MinValue + "\", \"" + long.MaxValue + "\", ErrorMessage:=\"{0} must be an integer!\")> _");
                                    }
                                    else
                                    {
                                        sb.AppendLine("         <Range(GetType(Int16), \"" + short.MinValue + "\", \"" + short.MaxValue + "\", ErrorMessage:=\"{0} must be an integer!\")> _");
                                    }
                                }
                                else
                                {
                                    // Other application types use one bracketed Integer attribute
                                    // for all three SQL integer sizes; the brackets escape the VB
                                    // keyword.
                                    sb.AppendLine("         <[Integer](ErrorMessage:=\"{0} must be an integer!\")> _");
                                }
                            }
                        }
                        else if (column.SQLDataType == SQLType.money || column.SQLDataType == SQLType.smallmoney)
                        {
                            // The pattern allows an optional sign, digits, an optional point and
                            // then one or two final digits. RegularExpression matches the whole
                            // value, so -12.5 and 3.75 pass, while 1.234 fails.
                            sb.AppendLine("         <RegularExpression(\"[-+]?[0-9]*\\.?[0-9]?[0-9]\", ErrorMessage:=\"{0} must be a valid decimal!\")> _");
                        }
                        else if (column.SQLDataType == SQLType.floatnumber ||
                                 column.SQLDataType == SQLType.real || column.SQLDataType == SQLType.decimalnumber)
                        {
                            // Float, real and decimal columns reuse the same two-decimal pattern
                            // as money columns.
                            sb.AppendLine("         <RegularExpression(\"[-+]?[0-9]*\\.?[0-9]?[0-9]\", ErrorMessage:=\"{0} must be a valid decimal!\")> _");
                        }
                    }

                    // Only fixed and variable character types get StringLength, set to the
                    // column's length; for example, Length 50 yields StringLength(50, ...). The
                    // attribute fills the {0} and {1} placeholders itself.
                    if (column.SQLDataType == SQLType.character || column.SQLDataType == SQLType.nchar ||
                        column.SQLDataType == SQLType.nvarchar || column.SQLDataType == SQLType.varchar)
                    {
                        sb.AppendLine("         <StringLength(" + column.Length + ", ErrorMessage:=\"{0} must be a maximum of {1} characters long!\")> _");
                    }

                }

                // Every column gets a Display attribute, computed or not, with its name written
                // with spaces.
                sb.AppendLine("         <Display(Name:=\"" + column.NameWithSpaces + "\")> _");
                sb.AppendLine("         Public Property " + column.Name + "() As " + systemType);
                sb.AppendLine("             Get");
                sb.AppendLine("                 Return _" + column.NameCamelStyle);
                sb.AppendLine("             End Get");
                sb.AppendLine("             Set(ByVal value As " + systemType + ")");
                sb.AppendLine("                 _" + column.NameCamelStyle + " = value");
                sb.AppendLine("             End Set");
                sb.AppendLine("         End Property");
                sb.AppendLine("");

                // The total property is written only for ASPNET45 and ASPNETMVC5, matching the
                // field added in WritePrivateVariables under the same test. Its display name ends
                // in " Total".
                if (_appType == ApplicationType.ASPNET45 || _appType == ApplicationType.ASPNETMVC5)
                {
                    if (column.IsMoneyOrDecimalField)
                    {
                        sb.AppendLine("         ''' <summary> ");
                        sb.AppendLine("         ''' Gets or Sets " + column.Name + MyConstants.WordTotal);
                        sb.AppendLine("         ''' </summary> ");
                        sb.AppendLine("         <Display(Name:=\"" + column.NameWithSpaces + " Total\")> _");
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
        }
    } // ends class
}
