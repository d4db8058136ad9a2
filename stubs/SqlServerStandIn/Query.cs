/*
 * Parses and runs a single-table SELECT over the in-memory tables, evaluates expressions with SQL
 * NULL logic, and handles EXEC of sp_executesql and four catalog procedures, plus the
 * INFORMATION_SCHEMA COLUMNS and TABLES views. ParseSelect builds a Select. RunSelect then gets
 * rows through Source and RowsOf, filters them with Evaluate, sorts them with KeyComparer, applies
 * TOP and converts each value to the column that ResultColumns and TypeOf worked out. Exec parses
 * the arguments, and CallProcedure dispatches them with Bind. FactsOf describes column types for
 * both sp_columns and INFORMATION_SCHEMA.COLUMNS.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    // SELECT [TOP n] items [FROM one table or view] [WHERE ...] [ORDER BY ...]
    internal class Select
    {
        public Expr Top;
        // A null item stands for *.
        public List<Expr> Items = new List<Expr>();
        public List<string> Aliases = new List<string>();
        public List<string> From;
        public Expr Where;
        public List<Expr> OrderBy = new List<Expr>();
        public List<bool> Descending = new List<bool>();
    }

    // Queries, expressions, EXEC, the catalog procedures and the INFORMATION_SCHEMA views.
    internal partial class Database
    {
        public const string ProductVersion = "15.0.2000.5";

        // Types by SQL Server's data type precedence, highest first (the type of a * b).
        private static readonly string[] _precedence =
        {
            "sql_variant", "xml", "datetimeoffset", "datetime2", "datetime", "smalldatetime", "date", "time", "float", "real",
            "decimal", "numeric", "money", "smallmoney", "bigint", "int", "smallint", "tinyint", "bit", "ntext", "text", "image",
            "timestamp", "uniqueidentifier", "nvarchar", "nchar", "varchar", "char", "varbinary", "binary"
        };

        private static readonly object _default = new object();

        private Select ParseSelect(Parser p)
        {
            Select s = new Select();
            p.ExpectWord("SELECT");
            p.AcceptWord("ALL");
            if (p.IsWord("DISTINCT")) throw Unsupported("SELECT DISTINCT");
            if (p.AcceptWord("TOP"))
            {
                bool parens = p.AcceptSymbol("(");
                s.Top = p.ParseExpr();
                if (parens) p.ExpectSymbol(")");
                if (p.IsWord("PERCENT") || p.IsWord("WITH")) throw Unsupported("TOP PERCENT and TOP WITH TIES");
            }
            do
            {
                if (p.IsIdentifier() && p.IsSymbol(".", 1) && p.IsSymbol("*", 2)) p.Pos += 2;
                if (p.AcceptSymbol("*"))
                {
                    s.Items.Add(null);
                    s.Aliases.Add(null);
                    continue;
                }
                s.Items.Add(p.ParseExpr());
                bool alias = p.AcceptWord("AS") || p.IsIdentifier() || p.Peek().Kind == TokenKind.String;
                s.Aliases.Add(!alias ? null : p.Peek().Kind == TokenKind.String ? p.Next().Text : p.Identifier());
            } while (p.AcceptSymbol(","));
            if (p.AcceptWord("FROM"))
            {
                s.From = p.MultiPartName();
                if (p.AcceptWord("AS") || (p.IsIdentifier() && !p.IsWord("LEFT") && !p.IsWord("RIGHT"))) p.Identifier();
                // Table hints in WITH (...) are skipped unread, so a hint such as NOLOCK changes
                // nothing here, whereas SQL Server applies them.
                if (p.IsWord("WITH") && p.IsSymbol("(", 1))
                {
                    p.Pos++;
                    p.SkipParens();
                }
                if (p.IsSymbol(",") || p.IsWord("JOIN") || p.IsWord("INNER") || p.IsWord("LEFT") || p.IsWord("RIGHT") || p.IsWord("CROSS") || p.IsWord("FULL"))
                    throw Unsupported("joins (a query reads one table or view)");
            }
            if (p.AcceptWord("WHERE")) s.Where = p.ParseExpr();
            if (p.IsWord("GROUP") || p.IsWord("HAVING") || p.IsWord("UNION")) throw Unsupported("GROUP BY, HAVING and UNION");
            if (p.AcceptWord("ORDER"))
            {
                p.ExpectWord("BY");
                do
                {
                    s.OrderBy.Add(p.ParseExpr());
                    s.Descending.Add(p.AcceptWord("DESC"));
                    p.AcceptWord("ASC");
                } while (p.AcceptSymbol(","));
            }
            return s;
        }

        private Table Source(Select s)
        {
            if (s.From == null) return null;
            Table t = FindTable(s.From);
            if (t == null) throw new SqlError(208, 1, 16, "Invalid object name '" + string.Join(".", s.From) + "'.");
            return t;
        }

        // The columns a query gives; a column keeps the name it is given in the select list.
        private List<Column> ResultColumns(Select s, Table source, Dictionary<string, object> vars)
        {
            List<Column> sourceColumns = source != null ? source.Columns : new List<Column>();
            List<Column> columns = new List<Column>();
            for (int i = 0; i < s.Items.Count; i++)
            {
                if (s.Items[i] != null) columns.Add(TypeOf(s.Items[i], sourceColumns, s.Aliases[i], vars));
                else if (source == null) throw new SqlError(263, 1, 16, "Must specify table to select from.");
                else columns.AddRange(sourceColumns.Select(c => TypeOf(new Expr("col", c.Name, null), sourceColumns, c.Name, null)));
            }
            return columns;
        }

        private Result RunSelect(Select s, Dictionary<string, object> vars)
        {
            Table source = Source(s);
            List<Column> columns = source != null ? source.Columns : new List<Column>();
            Result result = new Result { Columns = ResultColumns(s, source, vars) };
            IEnumerable<object[]> rows = source != null ? RowsOf(source) : new List<object[]> { new object[0] };
            if (s.Where != null) rows = rows.Where(r => Evaluate(s.Where, columns, r, vars) is true);
            if (s.OrderBy.Count > 0)
            {
                // ORDER BY may also name a select-list alias or give a position (ORDER BY 1).
                List<Expr> keys = s.OrderBy.Select(key =>
                {
                    int item = key.Kind == "col" && FindColumn(columns, key.Name) < 0 ? s.Aliases.FindIndex(a => Same(a, key.Name)) : -1;
                    // A position outside the select list falls back to sorting by the constant
                    // itself, which leaves the stable order unchanged. SQL Server rejects such a
                    // position with an out-of-range error.
                    if (key.Kind == "lit" && key.Value is long) item = (int)(long)key.Value - 1;
                    return item >= 0 && item < s.Items.Count && s.Items[item] != null ? s.Items[item] : key;
                }).ToList();
                rows = rows.OrderBy(r => keys.Select(k => Evaluate(k, columns, r, vars)).ToArray(), new KeyComparer(s.Descending));
            }
            long top = s.Top != null ? Convert.ToInt64(Evaluate(s.Top, null, null, vars)) : long.MaxValue;
            foreach (object[] row in rows.Take((int)Math.Min(top, int.MaxValue)))
            {
                List<object> values = new List<object>();
                for (int i = 0; i < s.Items.Count; i++)
                {
                    if (s.Items[i] == null) values.AddRange(row);
                    else values.Add(Evaluate(s.Items[i], columns, row, vars));
                }
                result.Rows.Add(values.Select((v, k) => ToColumn(v, result.Columns[k])).ToArray());
            }
            return result;
        }

        private class KeyComparer : IComparer<object[]>
        {
            private readonly List<bool> _descending;

            public KeyComparer(List<bool> descending)
            {
                _descending = descending;
            }

            public int Compare(object[] x, object[] y)
            {
                for (int i = 0; i < x.Length; i++)
                {
                    // NULL sorts lowest, as in SQL Server.
                    int c = x[i] == null ? (y[i] == null ? 0 : -1) : (y[i] == null ? 1 : Database.Compare(x[i], y[i]));
                    if (c != 0) return _descending[i] ? -c : c;
                }
                return 0;
            }
        }

        // The rows of a table (computed columns worked out), of a view, or of a system view.
        private List<object[]> RowsOf(Table t)
        {
            if (t.Owner == "INFORMATION_SCHEMA") return SystemRows(t);
            if (t.IsView) return RunSelect(t.Query, null).Rows;
            List<object[]> rows = new List<object[]>();
            foreach (object[] stored in t.Rows)
            {
                object[] row = (object[])stored.Clone();
                for (int i = 0; i < row.Length; i++)
                {
                    if (t.Columns[i].Computed == null) continue;
                    try
                    {
                        row[i] = ToColumn(Evaluate(t.Columns[i].Computed, t.Columns, row, null), t.Columns[i]);
                    }
                    catch (SqlError)
                    {
                        // A computed value that fails to evaluate becomes NULL here. SQL Server
                        // with its default settings raises the error and the query fails.
                        row[i] = null;
                    }
                }
                rows.Add(row);
            }
            return rows;
        }

        private static int FindColumn(List<Column> columns, string name)
        {
            return columns == null ? -1 : columns.FindIndex(c => Same(c.Name, name));
        }

        // The column an expression gives: a column keeps its type, otherwise as SQL Server types it.
        private Column TypeOf(Expr e, List<Column> columns, string name, Dictionary<string, object> vars)
        {
            string n = name ?? (e.Kind == "col" ? e.Name : "");
            List<string> none = new List<string>();
            object v = e.Kind == "lit" ? e.Value : null;
            if (e.Kind == "var" && vars != null) vars.TryGetValue(e.Name, out v);
            if (e.Kind == "col")
            {
                int i = FindColumn(columns, e.Name);
                if (i < 0) throw new SqlError(207, 1, 16, "Invalid column name '" + e.Name + "'.");
                Column c = columns[i].Copy(n);
                c.Default = null;
                c.DefaultExpr = null;
                c.Computed = null;
                return c;
            }
            // A literal or a parameter value is typed by its value.
            if (v is long) return MakeColumn(n, (long)v == (int)(long)v ? "int" : "bigint", none);
            // Precision is always 38 here, with the value's own scale. SQL Server types a literal
            // such as 1.50 by its digits, as numeric(3,2).
            if (v is decimal) return MakeColumn(n, "numeric", new List<string> { "38", ((decimal.GetBits((decimal)v)[3] >> 16) & 0xFF).ToString() });
            if (v is double) return MakeColumn(n, "float", none);
            if (v is bool) return MakeColumn(n, "bit", none);
            if (v is DateTime) return MakeColumn(n, "datetime", none);
            if (v is Guid) return MakeColumn(n, "uniqueidentifier", none);
            if (v is string && ((string)v).Length > 4000) return MakeColumn(n, "nvarchar", new List<string> { "max" });
            if (e.Kind == "neg") return TypeOf(e.Args[0], columns, n, vars);
            if (e.Kind == "cast") return ((Column)e.Value).Copy(n);
            if (e.Kind == "op" && "+-*/%".Contains(e.Name))
            {
                Column left = TypeOf(e.Args[0], columns, n, vars);
                Column right = TypeOf(e.Args[1], columns, n, vars);
                // Concatenation is always nvarchar(4000) here, whatever the operand lengths. SQL
                // Server adds the operand lengths, so varchar(10) + varchar(20) gives varchar(30).
                if (e.Name == "+" && (IsText(left) || IsText(right))) return MakeColumn(n, "nvarchar", new List<string> { "4000" });
                // The higher-precedence side is returned as it is, keeping its length, precision
                // and scale. SQL Server derives a new precision and scale for decimal results, for
                // example decimal(5,2) * decimal(5,2) gives decimal(11,4).
                Column wider = Array.IndexOf(_precedence, left.Type) <= Array.IndexOf(_precedence, right.Type) ? left : right;
                wider.Identity = false;
                return wider;
            }
            if (e.Kind == "call" && (e.Name == "OBJECT_ID" || e.Name == "COLUMNPROPERTY")) return MakeColumn(n, "int", none);
            if (e.Kind == "call" && e.Name == "GETDATE") return MakeColumn(n, "datetime", none);
            if (e.Kind == "call" && e.Name == "NEWID") return MakeColumn(n, "uniqueidentifier", none);
            // String literals and anything not matched above are nvarchar(4000) here. SQL Server
            // types a literal such as 'abc' as varchar(3).
            return MakeColumn(n, "nvarchar", new List<string> { "4000" });
        }

        private static bool IsText(Column c)
        {
            return c.Type.EndsWith("char") || c.Type.EndsWith("text");
        }

        public object Evaluate(Expr e, List<Column> columns, object[] row, Dictionary<string, object> vars)
        {
            object a, b;
            switch (e.Kind)
            {
                case "lit":
                    return e.Value;
                case "var":
                    if (vars != null && vars.TryGetValue(e.Name, out a)) return a;
                    throw new SqlError(137, 2, 15, "Must declare the scalar variable \"" + e.Name + "\".");
                case "col":
                    int i = FindColumn(columns, e.Name);
                    if (i < 0 || row == null) throw new SqlError(207, 1, 16, "Invalid column name '" + e.Name + "'.");
                    return row[i];
                case "call":
                    return Call(e.Name, e.Args.Select(x => Evaluate(x, columns, row, vars)).ToList());
                case "cast":
                    return ToColumn(Evaluate(e.Args[0], columns, row, vars), (Column)e.Value);
                case "isnull":
                    return (Evaluate(e.Args[0], columns, row, vars) == null) != e.Negated;
                case "neg":
                    a = Evaluate(e.Args[0], columns, row, vars);
                    return a == null ? null : a is long ? -(long)a : a is double ? -(double)a : (object)-ToDecimal(a);
                case "not":
                    a = Evaluate(e.Args[0], columns, row, vars);
                    return a == null ? null : (object)!(bool)a;
            }
            a = Evaluate(e.Args[0], columns, row, vars);
            if (e.Name == "AND" && a is false) return false;
            if (e.Name == "OR" && a is true) return true;
            b = Evaluate(e.Args[1], columns, row, vars);
            if (e.Name == "AND") return b is false ? false : (a == null || b == null ? null : (object)true);
            if (e.Name == "OR") return b is true ? true : (a == null || b == null ? null : (object)false);
            if (a == null || b == null) return null;
            if (e.Kind == "like") return Like(Text(a), Text(b)) != e.Negated;
            switch (e.Name)
            {
                case "=": return Compare(a, b) == 0;
                case "<>": return Compare(a, b) != 0;
                case "<": return Compare(a, b) < 0;
                case ">": return Compare(a, b) > 0;
                case "<=": return Compare(a, b) <= 0;
                case ">=": return Compare(a, b) >= 0;
            }
            if (e.Name == "+" && (a is string || b is string)) return Text(a) + Text(b);
            try
            {
                if (a is long && b is long) return Arithmetic(e.Name, (long)a, (long)b);
                if (a is double || b is double) return Arithmetic(e.Name, Convert.ToDouble(a, CultureInfo.InvariantCulture), Convert.ToDouble(b, CultureInfo.InvariantCulture));
                return Arithmetic(e.Name, ToDecimal(a), ToDecimal(b));
            }
            catch (DivideByZeroException)
            {
                throw new SqlError(8134, 1, 16, "Divide by zero error encountered.");
            }
            catch (FormatException)
            {
                throw new SqlError(245, 1, 16, "Conversion failed when converting the value '" + Text(a) + "' to a number.");
            }
        }

        private static object Arithmetic(string op, long x, long y)
        {
            return op == "+" ? x + y : op == "-" ? x - y : op == "*" ? x * y : op == "/" ? x / y : x % y;
        }

        private static object Arithmetic(string op, double x, double y)
        {
            return op == "+" ? x + y : op == "-" ? x - y : op == "*" ? x * y : op == "/" ? x / y : x % y;
        }

        private static object Arithmetic(string op, decimal x, decimal y)
        {
            return op == "+" ? x + y : op == "-" ? x - y : op == "*" ? x * y : op == "/" ? x / y : x % y;
        }

        private object Call(string function, List<object> a)
        {
            switch (function)
            {
                case "@@VERSION":
                    return "SqlServerStandIn " + ProductVersion + " - a stand-in for Microsoft SQL Server 2019 for testing; not SQL Server";
                case "SERVERPROPERTY":
                    // Only three properties are known, and any other name or NULL gives NULL here.
                    // SQL Server answers many more, such as ServerName.
                    string property = (Text(a[0]) ?? "").ToLowerInvariant();
                    return property == "productversion" ? ProductVersion : property == "productlevel" ? "RTM" : property == "edition" ? "Developer Edition (64-bit)" : null;
                case "DB_NAME":
                    return Name;
                case "GETDATE":
                    return DateTime.Now;
                case "NEWID":
                    return Guid.NewGuid();
                case "QUOTENAME":
                    // Any second argument is ignored and brackets are always used. SQL Server also
                    // accepts another quote character, and gives NULL for input longer than 128
                    // characters.
                    return a[0] == null ? null : "[" + Text(a[0]).Replace("]", "]]") + "]";
                case "OBJECT_ID":
                    try
                    {
                        // A second argument naming the object type is ignored, and a procedure is
                        // found as well as a table or view. SQL Server's OBJECT_ID can restrict
                        // the lookup by that type.
                        List<string> parts = new Parser(Text(a[0]) ?? "").MultiPartName();
                        Table t = FindTable(parts);
                        Procedure procedure = FindProcedure(parts);
                        return t != null ? t.Id : procedure != null ? procedure.Id : (object)null;
                    }
                    catch (SqlError)
                    {
                        return null;
                    }
                case "COLUMNPROPERTY":
                    // IsComputed, IsIdentity, AllowsNull and ColumnId of a column of a table or view.
                    Table table = a[0] == null ? null : Tables.FirstOrDefault(t => t.Id == Convert.ToInt64(a[0]));
                    Column c = table == null || a[1] == null ? null : table.Column(Text(a[1]));
                    string name = c == null ? "" : (Text(a[2]) ?? "").ToLowerInvariant();
                    if (name == "iscomputed") return c.Computed != null ? 1L : 0L;
                    if (name == "isidentity") return c.Identity ? 1L : 0L;
                    if (name == "allowsnull") return c.Nullable ? 1L : 0L;
                    if (name == "columnid") return table.Columns.IndexOf(c) + 1L;
                    return null;
                default:
                    throw new SqlError(195, 10, 15, "'" + function.ToLowerInvariant() + "' is not a recognized built-in function name.");
            }
        }

        private static bool IsNumber(object v)
        {
            return v is long || v is int || v is decimal || v is double || v is bool;
        }

        // Compares as SQL Server's default collation does: numbers as numbers, text without case
        // and without trailing spaces.
        public static int Compare(object a, object b)
        {
            decimal d;
            DateTime x, y;
            if (IsNumber(a) && IsNumber(b) && (a is double || b is double)) return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
            if (IsNumber(a) && IsNumber(b)) return ToDecimal(a).CompareTo(ToDecimal(b));
            // A number against text that parses as a number compares numerically. Text that does
            // not parse falls through to a text comparison, where SQL Server would raise a
            // conversion error.
            if (IsNumber(a) && decimal.TryParse(Text(b), NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return ToDecimal(a).CompareTo(d);
            if (IsNumber(b) && decimal.TryParse(Text(a), NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d.CompareTo(ToDecimal(b));
            if ((a is DateTime || b is DateTime) && DateTime.TryParse(Text(a), CultureInfo.InvariantCulture, DateTimeStyles.None, out x) &&
                DateTime.TryParse(Text(b), CultureInfo.InvariantCulture, DateTimeStyles.None, out y))
                return x.CompareTo(y);
            // This orders by character code after case folding, not by the linguistic order of
            // SQL_Latin1_General_CP1_CI_AS, so punctuation and letters can sort differently from
            // SQL Server.
            return string.Compare(Text(a).TrimEnd(), Text(b).TrimEnd(), StringComparison.OrdinalIgnoreCase);
        }

        // LIKE with % and _, without case.
        public static bool Like(string value, string pattern)
        {
            string regex = Regex.Escape(pattern).Replace("%", ".*").Replace("_", ".");
            // Regex.Escape escapes '[', so [abc] and [^abc] match literally here, while SQL Server
            // treats them as character classes.
            return Regex.IsMatch(value.TrimEnd(), "^" + regex + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        // EXEC[UTE] [@status =] name [[@param =] value [OUTPUT], ...]
        private void Exec(Parser p, Dictionary<string, object> vars, List<Result> results)
        {
            if (p.Peek().Kind == TokenKind.Variable && p.IsSymbol("=", 1)) p.Pos += 2;
            List<string> name = p.MultiPartName();
            List<KeyValuePair<string, object>> args = new List<KeyValuePair<string, object>>();
            Token t = p.Peek();
            bool more = t.Kind == TokenKind.String || t.Kind == TokenKind.Number || t.Kind == TokenKind.Variable || p.IsIdentifier() ||
                p.IsWord("NULL") || p.IsWord("DEFAULT") || p.IsSymbol("-");
            while (more)
            {
                string key = null;
                if (p.Peek().Kind == TokenKind.Variable && p.IsSymbol("=", 1))
                {
                    key = p.Next().Text;
                    p.Pos++;
                }
                // A bare word or a "quoted" name passed as a value is a string, as in SQL Server.
                object value = p.AcceptWord("DEFAULT") ? _default : p.IsIdentifier() ? p.Next().Text : Evaluate(p.ParseExpr(), null, null, vars);
                // OUTPUT is accepted and dropped, and no value is written back to the variable.
                // SQL Server assigns the parameter's final value to it.
                if (!p.AcceptWord("OUTPUT")) p.AcceptWord("OUT");
                args.Add(new KeyValuePair<string, object>(key, value));
                more = p.AcceptSymbol(",");
            }
            CallProcedure(name, args, results);
        }

        private void CallProcedure(List<string> name, List<KeyValuePair<string, object>> args, List<Result> results)
        {
            string procedure = name[name.Count - 1];
            switch (procedure.ToLowerInvariant())
            {
                case "sp_executesql":
                    ExecuteSql(args, results);
                    return;
                case "sp_tables":
                    results.Add(SpTables(Bind(procedure, args, "@table_name", "@table_owner", "@table_qualifier", "@table_type", "@fUsePattern")));
                    return;
                case "sp_pkeys":
                    results.Add(SpPkeys(Bind(procedure, args, "@table_name", "@table_owner", "@table_qualifier")));
                    return;
                case "sp_fkeys":
                    results.Add(SpFkeys(Bind(procedure, args, "@pktable_name", "@pktable_owner", "@pktable_qualifier", "@fktable_name", "@fktable_owner", "@fktable_qualifier")));
                    return;
                case "sp_columns":
                    results.Add(SpColumns(Bind(procedure, args, "@table_name", "@table_owner", "@table_qualifier", "@column_name", "@ODBCVer")));
                    return;
            }
            Procedure kept = FindProcedure(name);
            if (kept != null) throw new SqlError(50000, 1, 16, "SqlServerStandIn keeps the procedure '" + kept.Owner + "." + kept.Name + "' but does not run stored procedures.");
            throw new SqlError(2812, 62, 16, "Could not find stored procedure '" + string.Join(".", name) + "'.");
        }

        // Matches arguments to parameters by name, or by position when unnamed.
        private static Dictionary<string, object> Bind(string procedure, List<KeyValuePair<string, object>> args, params string[] parameters)
        {
            Dictionary<string, object> bound = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < args.Count; i++)
            {
                string key = args[i].Key;
                if (string.IsNullOrEmpty(key) && i >= parameters.Length) throw new SqlError(8144, 2, 16, "Procedure or function " + procedure + " has too many arguments specified.");
                if (string.IsNullOrEmpty(key)) key = parameters[i];
                if (!key.StartsWith("@")) key = "@" + key;
                if (!parameters.Contains(key, StringComparer.OrdinalIgnoreCase)) throw new SqlError(8145, 2, 16, key + " is not a parameter for procedure " + procedure + ".");
                if (args[i].Value != _default) bound[key] = args[i].Value;
            }
            return bound;
        }

        private static string Arg(Dictionary<string, object> args, string name)
        {
            object value;
            return args.TryGetValue(name, out value) ? Text(value) : null;
        }

        private string Required(Dictionary<string, object> args, string name, string procedure, string qualifier)
        {
            string value = Arg(args, qualifier);
            if (value != null && !Same(value, Name))
                throw new SqlError(15250, 1, 16, "The database name component of the object qualifier must be the name of the current database.");
            if (name != null && !args.ContainsKey(name))
                throw new SqlError(201, 4, 16, "Procedure or function '" + procedure + "' expects parameter '" + name + "', which was not supplied.");
            return name == null ? null : Arg(args, name);
        }

        // sp_executesql @stmt, @params, values: the values become the variables of the statement.
        private void ExecuteSql(List<KeyValuePair<string, object>> args, List<Result> results)
        {
            if (args.Count == 0 || args[0].Value == null)
                throw new SqlError(201, 4, 16, "Procedure or function 'sp_executesql' expects parameter '@statement', which was not supplied.");
            string statement = Text(args[0].Value);
            string declaration = args.Count > 1 ? Text(args[1].Value) : null;
            List<string> declared = declaration == null ? new List<string>() :
                new Parser(declaration).Tokens.Where(t => t.Kind == TokenKind.Variable).Select(t => t.Text).ToList();
            Dictionary<string, object> vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            for (int i = 2; i < args.Count; i++)
            {
                string key = string.IsNullOrEmpty(args[i].Key) && i - 2 < declared.Count ? declared[i - 2] : args[i].Key;
                if (string.IsNullOrEmpty(key)) throw new SqlError(8144, 2, 16, "Procedure or function sp_executesql has too many arguments specified.");
                vars[key.StartsWith("@") ? key : "@" + key] = args[i].Value;
            }
            string missing = declared.FirstOrDefault(x => !vars.ContainsKey(x));
            if (missing != null)
                throw new SqlError(8178, 1, 16, "The parameterized query '(" + declaration + ")" + statement + "' expects the parameter '" + missing + "', which was not supplied.");
            List<Result> inner = Execute(statement, vars);
            results.AddRange(inner.Where(r => r.Error == null));
            if (inner.Count > 0 && inner.Last().Error != null) throw inner.Last().Error;
        }

        // A result set from "NAME type, NAME type(length), ..."; sysname is nvarchar(128).
        private static Result NewResult(string columns)
        {
            Result r = new Result { Columns = new List<Column>() };
            foreach (Match m in Regex.Matches(columns, @"(\w+) (\w+)(?:\((\d+)\))?"))
                r.Columns.Add(MakeColumn(m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Success ? new List<string> { m.Groups[3].Value } : new List<string>()));
            return r;
        }

        private static IEnumerable<Table> Sorted(IEnumerable<Table> tables)
        {
            return tables.OrderBy(t => t.Owner, StringComparer.OrdinalIgnoreCase).ThenBy(t => t.Name, StringComparer.OrdinalIgnoreCase);
        }

        // sp_tables: ordered by TABLE_TYPE, TABLE_OWNER, TABLE_NAME; @table_type is a list such
        // as 'TABLE','VIEW' (sent as '''TABLE'',''VIEW''' or "'TABLE','VIEW'").
        private Result SpTables(Dictionary<string, object> args)
        {
            Required(args, null, "sp_tables", "@table_qualifier");
            string name = Arg(args, "@table_name") ?? "%";
            string owner = Arg(args, "@table_owner") ?? "%";
            string types = Arg(args, "@table_type");
            bool pattern = Arg(args, "@fUsePattern") != "0";
            Result r = NewResult("TABLE_QUALIFIER sysname, TABLE_OWNER sysname, TABLE_NAME sysname, TABLE_TYPE varchar(32), REMARKS varchar(254)");
            // Only TABLE and VIEW rows are produced. SQL Server's sp_tables also lists system
            // objects under the SYSTEM TABLE type.
            foreach (string type in new string[] { "TABLE", "VIEW" })
            {
                if (types != null && !types.Split(',').Any(x => Same(x.Trim().Trim('\'').Trim(), type))) continue;
                foreach (Table t in Sorted(Tables.Where(x => x.IsView == (type == "VIEW"))))
                {
                    if (pattern ? Like(t.Owner, owner) && Like(t.Name, name) : Same(t.Owner, owner) && Same(t.Name, name))
                        r.Rows.Add(new object[] { Name, t.Owner, t.Name, type, null });
                }
            }
            return r;
        }

        private Result SpPkeys(Dictionary<string, object> args)
        {
            string name = Required(args, "@table_name", "sp_pkeys", "@table_qualifier");
            string owner = Arg(args, "@table_owner") ?? "dbo";
            Result r = NewResult("TABLE_QUALIFIER sysname, TABLE_OWNER sysname, TABLE_NAME sysname, COLUMN_NAME sysname, KEY_SEQ smallint, PK_NAME sysname");
            foreach (Table t in Tables.Where(x => Same(x.Owner, owner) && Same(x.Name, name)))
            {
                for (int i = 0; i < t.PkColumns.Count; i++) r.Rows.Add(new object[] { Name, t.Owner, t.Name, t.PkColumns[i], i + 1L, t.PkName });
            }
            return r;
        }

        // sp_fkeys: the foreign keys from @fktable, to @pktable, or both; ordered by the other
        // table, then by key name and KEY_SEQ.
        private Result SpFkeys(Dictionary<string, object> args)
        {
            Required(args, null, "sp_fkeys", "@pktable_qualifier");
            Required(args, null, "sp_fkeys", "@fktable_qualifier");
            string pkName = Arg(args, "@pktable_name");
            string pkOwner = Arg(args, "@pktable_owner") ?? "dbo";
            string fkName = Arg(args, "@fktable_name");
            string fkOwner = Arg(args, "@fktable_owner") ?? "dbo";
            if (pkName == null && fkName == null) throw new SqlError(15252, 1, 16, "The primary key or foreign key table name must be given.");
            Func<ForeignKey, Table> other = f => pkName != null ? f.FkTable : f.PkTable;
            IEnumerable<ForeignKey> keys = ForeignKeys
                .Where(f => pkName == null || (Same(f.PkTable.Owner, pkOwner) && Same(f.PkTable.Name, pkName)))
                .Where(f => fkName == null || (Same(f.FkTable.Owner, fkOwner) && Same(f.FkTable.Name, fkName)))
                .OrderBy(f => other(f).Owner, StringComparer.OrdinalIgnoreCase).ThenBy(f => other(f).Name, StringComparer.OrdinalIgnoreCase)
                .ThenBy(f => f.Name, StringComparer.OrdinalIgnoreCase);
            Result r = NewResult("PKTABLE_QUALIFIER sysname, PKTABLE_OWNER sysname, PKTABLE_NAME sysname, PKCOLUMN_NAME sysname, " +
                "FKTABLE_QUALIFIER sysname, FKTABLE_OWNER sysname, FKTABLE_NAME sysname, FKCOLUMN_NAME sysname, KEY_SEQ smallint, " +
                "UPDATE_RULE smallint, DELETE_RULE smallint, FK_NAME sysname, PK_NAME sysname, DEFERRABILITY smallint");
            foreach (ForeignKey f in keys)
            {
                for (int i = 0; i < f.FkColumns.Count; i++)
                {
                    r.Rows.Add(new object[] { Name, f.PkTable.Owner, f.PkTable.Name, f.PkColumns[i], Name, f.FkTable.Owner, f.FkTable.Name, f.FkColumns[i],
                        i + 1L, (long)f.UpdateRule, (long)f.DeleteRule, f.Name, f.PkTable.PkName, 7L });
                }
            }
            return r;
        }

        // sp_columns (ODBC 2 types): @table_name, @table_owner and @column_name are LIKE patterns.
        private Result SpColumns(Dictionary<string, object> args)
        {
            string name = Required(args, "@table_name", "sp_columns", "@table_qualifier");
            string owner = Arg(args, "@table_owner") ?? "%";
            string column = Arg(args, "@column_name") ?? "%";
            Result r = NewResult("TABLE_QUALIFIER sysname, TABLE_OWNER sysname, TABLE_NAME sysname, COLUMN_NAME sysname, DATA_TYPE smallint, " +
                "TYPE_NAME sysname, PRECISION int, LENGTH int, SCALE smallint, RADIX smallint, NULLABLE smallint, REMARKS varchar(254), " +
                "COLUMN_DEF nvarchar(4000), SQL_DATA_TYPE smallint, SQL_DATETIME_SUB smallint, CHAR_OCTET_LENGTH int, " +
                "ORDINAL_POSITION int, IS_NULLABLE varchar(254), SS_DATA_TYPE tinyint");
            foreach (Table t in Sorted(Tables.Where(x => Like(x.Owner, owner) && Like(x.Name, name))))
            {
                for (int i = 0; i < t.Columns.Count; i++)
                {
                    Column c = t.Columns[i];
                    Facts f = FactsOf(c);
                    if (!Like(c.Name, column)) continue;
                    r.Rows.Add(new object[] { Name, t.Owner, t.Name, c.Name, (long)f.Odbc, c.Type + (c.Identity ? " identity" : ""), f.Precision, f.Length,
                        f.Scale, f.Radix, c.Nullable ? 1L : 0L, null, c.Default, f.Odbc == 11 ? 9L : f.Odbc, f.Odbc == 11 ? 3L : (long?)null,
                        f.OctetLength, i + 1L, c.Nullable ? "YES" : "NO", (long)(c.Nullable ? f.SsNull : f.Ss) });
                }
            }
            return r;
        }

        // What the catalog tells of a column type, for sp_columns (ODBC 2) and INFORMATION_SCHEMA.COLUMNS.
        private class Facts
        {
            public long Odbc;
            public long? Precision;
            public long? Length;
            public long? Scale;
            public long? Radix;
            public int Ss;
            public int SsNull;
            public long? OctetLength;
            public long? CharMax;
            public long? CharOctets;
            public long? NumericPrecision;
            public long? NumericRadix;
            public long? NumericScale;
            public long? DatetimePrecision;

            public Facts(long odbc, long precision, long length, long? scale, long? radix, int ss, int ssNull)
            {
                Odbc = odbc;
                Precision = precision;
                Length = length;
                Scale = scale;
                Radix = radix;
                Ss = ss;
                SsNull = ssNull;
            }

            public Facts Numeric(long precision, long radix, long? scale)
            {
                NumericPrecision = precision;
                NumericRadix = radix;
                NumericScale = scale;
                return this;
            }

            // Character and binary types: CHAR_OCTET_LENGTH is LENGTH; -1 in INFORMATION_SCHEMA for (max).
            public Facts Chars(long characters, long octets)
            {
                OctetLength = Length;
                CharMax = characters;
                CharOctets = characters == -1 ? -1 : octets;
                return this;
            }

            public Facts Time(long precision)
            {
                DatetimePrecision = precision;
                return this;
            }
        }

        // sp_columns gives PRECISION and LENGTH 0 for (max) types, as SQL Server's catalog does for ODBC.
        private static Facts FactsOf(Column c)
        {
            long n = c.Length;
            long m = n == -1 ? 0 : n;
            long s = c.Scale;
            switch (c.Type)
            {
                case "bit": return new Facts(-7, 1, 1, null, null, 50, 50);
                case "tinyint": return new Facts(-6, 3, 1, 0, 10, 48, 38).Numeric(3, 10, 0);
                case "smallint": return new Facts(5, 5, 2, 0, 10, 52, 38).Numeric(5, 10, 0);
                case "int": return new Facts(4, 10, 4, 0, 10, 56, 38).Numeric(10, 10, 0);
                case "bigint": return new Facts(-5, 19, 8, 0, 10, 63, 38).Numeric(19, 10, 0);
                case "decimal": return new Facts(3, c.Precision, c.Precision + 2, s, 10, 106, 106).Numeric(c.Precision, 10, s);
                case "numeric": return new Facts(2, c.Precision, c.Precision + 2, s, 10, 108, 108).Numeric(c.Precision, 10, s);
                case "money": return new Facts(3, 19, 21, 4, 10, 60, 110).Numeric(19, 10, 4);
                case "smallmoney": return new Facts(3, 10, 12, 4, 10, 122, 110).Numeric(10, 10, 4);
                case "float": return new Facts(6, 15, 8, null, 10, 62, 109).Numeric(53, 2, null);
                case "real": return new Facts(7, 7, 4, null, 10, 59, 109).Numeric(24, 2, null);
                case "datetime": return new Facts(11, 23, 16, 3, null, 61, 111).Time(3);
                case "smalldatetime": return new Facts(11, 16, 16, 0, null, 58, 111).Time(0);
                case "date": return new Facts(-9, 10, 20, null, null, 0, 0).Time(0);
                case "time": return new Facts(-9, s == 0 ? 8 : 9 + s, s == 0 ? 16 : 18 + 2 * s, s, null, 0, 0).Time(s);
                case "datetime2": return new Facts(-9, s == 0 ? 19 : 20 + s, s == 0 ? 38 : 40 + 2 * s, s, null, 0, 0).Time(s);
                case "datetimeoffset": return new Facts(-9, s == 0 ? 26 : 27 + s, s == 0 ? 52 : 54 + 2 * s, s, null, 0, 0).Time(s);
                case "char": return new Facts(1, n, n, null, null, 47, 39).Chars(n, n);
                case "varchar": return new Facts(12, m, m, null, null, 39, 39).Chars(n, n);
                case "nchar": return new Facts(-8, n, 2 * n, null, null, 47, 39).Chars(n, 2 * n);
                case "nvarchar": return new Facts(-9, m, 2 * m, null, null, 39, 39).Chars(n, 2 * n);
                case "binary": return new Facts(-2, n, n, null, null, 45, 37).Chars(n, n);
                case "varbinary": return new Facts(-3, m, m, null, null, 37, 37).Chars(n, n);
                case "text": return new Facts(-1, 2147483647, 2147483647, null, null, 35, 35).Chars(2147483647, 2147483647);
                case "ntext": return new Facts(-10, 1073741823, 2147483646, null, null, 35, 35).Chars(1073741823, 2147483646);
                case "image": return new Facts(-4, 2147483647, 2147483647, null, null, 34, 34).Chars(2147483647, 2147483647);
                case "uniqueidentifier": return new Facts(-11, 36, 16, null, null, 37, 37);
                case "timestamp": return new Facts(-2, 8, 8, null, null, 45, 45).Chars(8, 8);
                case "sql_variant": return new Facts(-150, 8000, 8000, null, null, 39, 39);
                default: return new Facts(-10, 0, 0, null, null, 35, 35).Chars(-1, -1);
            }
        }

        private void AddSystemViews()
        {
            Tables.Add(new Table { Id = -25, Owner = "INFORMATION_SCHEMA", Name = "COLUMNS", IsView = true, Columns = NewResult(
                "TABLE_CATALOG nvarchar(128), TABLE_SCHEMA nvarchar(128), TABLE_NAME sysname, COLUMN_NAME sysname, " +
                "ORDINAL_POSITION int, COLUMN_DEFAULT nvarchar(4000), IS_NULLABLE varchar(3), DATA_TYPE nvarchar(128), " +
                "CHARACTER_MAXIMUM_LENGTH int, CHARACTER_OCTET_LENGTH int, NUMERIC_PRECISION tinyint, NUMERIC_PRECISION_RADIX smallint, " +
                "NUMERIC_SCALE int, DATETIME_PRECISION smallint, CHARACTER_SET_CATALOG sysname, CHARACTER_SET_SCHEMA sysname, " +
                "CHARACTER_SET_NAME sysname, COLLATION_CATALOG sysname, COLLATION_SCHEMA sysname, COLLATION_NAME sysname, " +
                "DOMAIN_CATALOG nvarchar(128), DOMAIN_SCHEMA nvarchar(128), DOMAIN_NAME sysname").Columns });
            Tables.Add(new Table { Id = -27, Owner = "INFORMATION_SCHEMA", Name = "TABLES", IsView = true, Columns = NewResult(
                "TABLE_CATALOG nvarchar(128), TABLE_SCHEMA nvarchar(128), TABLE_NAME sysname, TABLE_TYPE varchar(10)").Columns });
        }

        private List<object[]> SystemRows(Table view)
        {
            List<object[]> rows = new List<object[]>();
            foreach (Table t in Tables.Where(x => x.Owner != "INFORMATION_SCHEMA"))
            {
                if (view.Name == "TABLES") rows.Add(new object[] { Name, t.Owner, t.Name, t.IsView ? "VIEW" : "BASE TABLE" });
                for (int i = 0; view.Name == "COLUMNS" && i < t.Columns.Count; i++)
                {
                    Column c = t.Columns[i];
                    Facts f = FactsOf(c);
                    // Text columns always report SQL_Latin1_General_CP1_CI_AS as their collation,
                    // while SQL Server reports each column's own collation.
                    string charset = !IsText(c) ? null : c.Type.StartsWith("n") ? "UNICODE" : "iso_1";
                    rows.Add(new object[] { Name, t.Owner, t.Name, c.Name, i + 1L, c.Default, c.Nullable ? "YES" : "NO", c.Type,
                        f.CharMax, f.CharOctets, f.NumericPrecision, f.NumericRadix, f.NumericScale, f.DatetimePrecision, null, null,
                        charset, null, null, charset == null ? null : "SQL_Latin1_General_CP1_CI_AS", null, null, null });
                }
            }
            return rows;
        }
    }
}
