/*
 * Writes the model base class for one table, with one property per column carrying data
 * annotations for validation and display labels, and overwrites any earlier file on every run. The
 * constructor stores its inputs and calls Generate, which writes the usings, namespace and class
 * shell and leaves the body to WriteProperties. WriteProperties decides per column which
 * annotations apply, from key, nullability, default and SQL type flags, and takes each property
 * type from GetPropertyType. GetPropertyType is static and internal, so it can be called without
 * an instance.
 */
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes the regenerated ModelBase class with data annotations for one table into the API
    /// project's Models\Base folder.
    /// </summary>
    internal class ModelBase
    {
        private Table _table;
        private const string _fileExtension = ".cs";
        private string _directory;
        private string _apiName;
        private DotNetType _dotNetType;

        internal ModelBase(Table table, string apiName, string path, DotNetType dotNetType)
        {
            _table = table;
            // The API directory comes without a trailing separator.
            _directory = path + MyConstants.DirectoryBackSlash + MyConstants.DirectoryModelBase;
            _apiName = apiName;
            _dotNetType = dotNetType;
            Generate();
        }

        private void Generate()
        {
            // Unlike Model there is no File.Exists check, so this file is replaced each time; the
            // path is e.g. Models\Base\OrdersModelBase.cs.
            using (StreamWriter sw = new StreamWriter(_directory + _table.Name + MyConstants.WordModelBase + _fileExtension))
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("using System;");
                sb.AppendLine("using System.ComponentModel.DataAnnotations;");
                sb.AppendLine("");
                // The namespace is the API name plus Models.Base, the same string Model writes in
                // its using line; changing one without the other breaks the subclass.
                sb.AppendLine("namespace " + _apiName + "." + MyConstants.WordModelsDotBase);
                sb.AppendLine("{");
                sb.AppendLine("     /// <summary>");
                sb.AppendLine("     /// Base class for " + _table.Name + MyConstants.WordModel + ".  Do not make changes to this class,");
                sb.AppendLine("     /// instead, put additional code in the " + _table.Name + MyConstants.WordModel + " class");
                sb.AppendLine("     /// </summary>");
                sb.AppendLine("     public class " + _table.Name + MyConstants.WordModelBase);
                sb.AppendLine("     {");

                WriteProperties(sb);

                sb.AppendLine("     }");
                sb.AppendLine("}");

                sw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Gives the property type: the system type plus NullableChar, except for bit columns,
        /// which stay plain because the views and controllers treat them as always set.
        /// BusinessObjectBase and DataLayerBase rely on the same rule.
        /// </summary>
        internal static string GetPropertyType(Column column)
        {
            if (column.SQLDataType == SQLType.bit)
            {
                return column.SystemType;
            }

            return column.SystemType + column.NullableChar;
        }

        private void WriteProperties(StringBuilder sb)
        {
            // Each column gets a summary, its annotations, a Display label and the property;
            // computed columns skip every validation annotation but still get the label and the
            // property.
            foreach (Column column in _table.Columns)
            {
                sb.AppendLine("         /// <summary>");
                sb.AppendLine("         /// Gets or Sets " + column.Name);
                sb.AppendLine("         /// </summary>");

                if (!column.IsComputed)
                {
                    // A primary key whose IsPrimaryKeyUnique flag is false always gets Required; a
                    // primary key whose flag is true gets no Required at all.
                    if (column.IsPrimaryKey && !column.IsPrimaryKeyUnique)
                    {
                        sb.AppendLine("         [Required(ErrorMessage = \"{0} is required!\")]");
                    }
                    else if (!(column.IsPrimaryKey && column.IsPrimaryKeyUnique))
                    {
                        // The inner test needs IsNullable to be false, so this pair passes only
                        // when IsPrimaryKeyUnique is false; a column the database fills itself,
                        // through a GETDATE default, identity or NEWID default, is left without
                        // Required.
                        if (column.IsNullable || !column.IsPrimaryKeyUnique)
                        {
                            if (!column.IsDateWithGetDate && !column.IsIdentity && !column.IsUniqueIdWithNewId &&
                                !column.IsNullable)
                            {
                                sb.AppendLine("         [Required(ErrorMessage = \"{0} is required!\")]");
                            }
                        }
                    }

                    // A native DateTime type gets only the date annotation, and the integer range
                    // and decimal checks below are skipped because they sit in the else branch.
                    if (column.SystemTypeNative == "DateTime")
                    {
                        sb.AppendLine("         [DataType(DataType.Date, ErrorMessage = \"{0} must be a valid date!\")]");
                    }
                    else
                    {
                        // Key columns get no range check, because their values come from the
                        // database or from lookups. The range ends are written in invariant form,
                        // for example "-2147483648" and "2147483647".
                        if (column.SQLDataType == SQLType.integer || column.SQLDataType == SQLType.bigint ||
                            column.SQLDataType == SQLType.smallint)
                        {
                            if (!(column.IsPrimaryKey || column.IsForeignKey))
                            {
                                if (column.SQLDataType == SQLType.integer)
                                {
                                    sb.AppendLine("         [Range(typeof(Int32), \"" + int.MinValue + "\", \"" + int.MaxValue + "\", ErrorMessage = \"{0} must be an integer!\")]");
                                }
                                else if (column.SQLDataType == SQLType.bigint)
                                {
                                    sb.AppendLine("         [Range(typeof(Int64), \"" + long.MinValue + "\", \"" + long.MaxValue + "\", ErrorMessage = \"{0} must be an integer!\")]");
                                }
                                else
                                {
                                    sb.AppendLine("         [Range(typeof(Int16), \"" + short.MinValue + "\", \"" + short.MaxValue + "\", ErrorMessage = \"{0} must be an integer!\")]");
                                }
                            }
                        }
                        else if (column.SQLDataType == SQLType.money || column.SQLDataType == SQLType.smallmoney ||
                                 column.SQLDataType == SQLType.floatnumber || column.SQLDataType == SQLType.real ||
                                 column.SQLDataType == SQLType.decimalnumber)
                        {
                            // At most two digits after the point, e.g. 12.34 or -5.
                            sb.AppendLine("         [RegularExpression(@\"[-+]?[0-9]*\\.?[0-9]?[0-9]\", ErrorMessage = \"{0} must be a valid decimal!\")]");
                        }
                    }

                    // Only the four character types get a length limit, e.g. nvarchar(50) writes
                    // StringLength(50, ...); in the message {0} is filled with the display name
                    // and {1} with that maximum.
                    if (column.SQLDataType == SQLType.character || column.SQLDataType == SQLType.nchar ||
                        column.SQLDataType == SQLType.nvarchar || column.SQLDataType == SQLType.varchar)
                    {
                        sb.AppendLine("         [StringLength(" + column.Length + ", ErrorMessage = \"{0} must be a maximum of {1} characters long!\")]");
                    }
                }

                // The label is written for every column, computed ones included, and is the name
                // the {0} placeholders in the messages above show.
                sb.AppendLine("         [Display(Name = \"" + column.NameWithSpaces + "\")]");
                // The type comes from GetPropertyType, so a bit column is declared without the
                // NullableChar suffix here.
                sb.AppendLine("         public " + GetPropertyType(column) + " " + column.Name + " { get; set; }");
                sb.AppendLine("");

                // The total holds the sum that SelectTotals fills for money and decimal columns.
                if (column.IsMoneyOrDecimalField)
                {
                    // The Total property is typed with SystemType alone, without NullableChar,
                    // whatever the column's nullability; a column Freight also gets FreightTotal.
                    sb.AppendLine("         /// <summary>");
                    sb.AppendLine("         /// Gets or Sets " + column.Name + MyConstants.WordTotal);
                    sb.AppendLine("         /// </summary>");
                    sb.AppendLine("         [Display(Name = \"" + column.NameWithSpaces + " Total\")]");
                    sb.AppendLine("         public " + column.SystemType + " " + column.Name + MyConstants.WordTotal + " { get; set; }");
                    sb.AppendLine("");
                }
            }
        }
    }
}
