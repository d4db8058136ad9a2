using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    internal class Column
    {
        public string Name;
        // Lower-case SQL Server type name, such as "int", "nvarchar" or "decimal".
        public string Type;
        // Characters (char types) or bytes (binary types); -1 for (max).
        public int Length;
        public int Precision;
        public int Scale;
        public bool Nullable = true;
        public bool Identity;
        // The default as SQL Server keeps its text, such as (getdate()) or ((0)).
        public string Default;
        public Expr DefaultExpr;
        public Expr Computed;

        public Column Copy(string name)
        {
            Column c = (Column)MemberwiseClone();
            c.Name = name;
            return c;
        }
    }

    internal class Table
    {
        public int Id;
        public string Owner;
        public string Name;
        public bool IsView;
        public Select Query;
        public List<Column> Columns = new List<Column>();
        public List<object[]> Rows = new List<object[]>();
        public string PkName;
        public List<string> PkColumns = new List<string>();
        public long NextIdentity = 1;
        public long IdentityStep = 1;

        public Column Column(string name)
        {
            return Columns.FirstOrDefault(c => Database.Same(c.Name, name));
        }
    }

    internal class ForeignKey
    {
        public string Name;
        public Table FkTable;
        public List<string> FkColumns;
        public Table PkTable;
        public List<string> PkColumns;
        public List<string> Reference;
        // As sp_fkeys reports them: 0 CASCADE, 1 NO ACTION, 2 SET NULL, 3 SET DEFAULT.
        public int UpdateRule = 1;
        public int DeleteRule = 1;
    }

    internal class Procedure
    {
        public int Id;
        public string Owner;
        public string Name;
        public string Text;
    }

    // One answer to a statement: a result set (Columns set), a row count, nothing, or an error.
    internal class Result
    {
        public List<Column> Columns;
        public List<object[]> Rows = new List<object[]>();
        public long Count = -1;
        public SqlError Error;
    }

    // The database held in memory: tables, views, keys and rows from the script, and the stored
    // procedures created while the program runs. Connections run statements under a lock on it.
    internal partial class Database
    {
        public string Name;
        public List<Table> Tables = new List<Table>();
        public List<ForeignKey> ForeignKeys = new List<ForeignKey>();
        public List<Procedure> Procedures = new List<Procedure>();
        private int _nextId = 245575913;

        public Database(string name)
        {
            Name = name;
            AddSystemViews();
        }

        public static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        public static SqlError Unsupported(string what)
        {
            return new SqlError(50000, 1, 16, "SqlServerStandIn (a stand-in for SQL Server) does not support " + what + ".");
        }

        // Runs the script batch by batch (GO lines end batches); as sqlcmd does, an error is
        // reported and the next batch is run.
        public void LoadScript(string script)
        {
            string[] batches = Regex.Split(script, @"^[ \t]*GO[ \t]*(?:--[^\n]*)?\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            for (int i = 0; i < batches.Length; i++)
            {
                foreach (Result r in Execute(batches[i], null))
                {
                    if (r.Error != null) Console.Error.WriteLine("script batch " + (i + 1) + ": error " + r.Error.Number + ": " + r.Error.Message);
                }
            }
            Console.Error.WriteLine("database " + Name + ": " + Tables.Count(t => !t.IsView) + " tables, " + (Tables.Count(t => t.IsView) - 2) +
                " views, " + ForeignKeys.Count + " foreign keys, " + Tables.Sum(t => t.Rows.Count) + " rows");
        }

        // Runs one batch; the answers come back in order, an error last.
        public List<Result> Execute(string text, Dictionary<string, object> vars)
        {
            List<Result> results = new List<Result>();
            try
            {
                Parser p = new Parser(text);
                while (!p.AtEnd)
                {
                    if (!p.AcceptSymbol(";")) Statement(p, vars, results);
                }
            }
            catch (Exception e)
            {
                results.Add(new Result { Error = AsSqlError(e) });
            }
            return results;
        }

        // A failure of the stand-in itself becomes an error of the statement.
        private static SqlError AsSqlError(Exception e)
        {
            return e as SqlError ?? new SqlError(50000, 1, 16, "SqlServerStandIn could not run this statement: " + e.Message);
        }

        // Runs a procedure called by name over RPC.
        public List<Result> Call(string procedure, List<KeyValuePair<string, object>> args)
        {
            List<Result> results = new List<Result>();
            try
            {
                CallProcedure(new Parser(procedure).MultiPartName(), args, results);
            }
            catch (Exception e)
            {
                results.Add(new Result { Error = AsSqlError(e) });
            }
            return results;
        }

        private void Statement(Parser p, Dictionary<string, object> vars, List<Result> results)
        {
            int start = p.Pos;
            if (p.IsWord("SELECT"))
            {
                results.Add(RunSelect(ParseSelect(p), vars));
                return;
            }
            if (p.AcceptWord("EXEC") || p.AcceptWord("EXECUTE"))
            {
                Exec(p, vars, results);
                return;
            }
            if (p.AcceptWord("INSERT"))
            {
                results.Add(Insert(p, vars));
                return;
            }
            if (p.AcceptWord("CREATE"))
            {
                bool orAlter = p.AcceptWord("OR");
                if (orAlter) p.ExpectWord("ALTER");
                if (p.AcceptWord("PROC") || p.AcceptWord("PROCEDURE")) CreateProcedure(p, start, orAlter);
                else if (!orAlter && p.AcceptWord("TABLE")) CreateTable(p);
                else if (!orAlter && p.AcceptWord("VIEW")) CreateView(p);
                else throw p.SyntaxError();
            }
            else if (p.AcceptWord("DROP"))
            {
                bool isTable = p.AcceptWord("TABLE");
                if (!isTable && !p.AcceptWord("PROC")) p.ExpectWord("PROCEDURE");
                bool ifExists = p.AcceptWords("IF", "EXISTS");
                do
                {
                    List<string> parts = p.MultiPartName();
                    Table table = isTable ? FindTable(parts) : null;
                    Procedure procedure = isTable ? null : FindProcedure(parts);
                    if (table != null) Tables.Remove(table);
                    else if (procedure != null) Procedures.Remove(procedure);
                    else if (!ifExists) throw new SqlError(3701, 5, 11, "Cannot drop the " + (isTable ? "table" : "procedure") + " '" + string.Join(".", parts) + "', because it does not exist or you do not have permission.");
                } while (p.AcceptSymbol(","));
            }
            else if (p.AcceptWord("ALTER"))
            {
                p.ExpectWord("TABLE");
                AlterTable(p);
            }
            else if (p.AcceptWord("SET"))
            {
                // Session options (SET NOCOUNT ON, SET ANSI_NULLS ON, SET IDENTITY_INSERT t ON) change nothing here.
                if (p.AcceptWord("IDENTITY_INSERT")) p.MultiPartName();
                else p.Identifier();
                if (!p.AcceptWord("ON")) p.ExpectWord("OFF");
            }
            else if (p.AcceptWord("USE"))
            {
                string name = p.Identifier();
                if (!Same(name, Name)) throw new SqlError(911, 1, 16, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
            }
            else if (p.Peek().Kind == TokenKind.Word && Parser.IsReserved(p.Peek().Text))
            {
                throw Unsupported(p.Peek().Text.ToUpperInvariant() + " statements");
            }
            else
            {
                throw p.SyntaxError();
            }
            results.Add(new Result());
        }

        // Splits [db.][owner.]name into owner (dbo when left out) and name; false for another database.
        private bool SplitName(List<string> parts, out string owner, out string name)
        {
            name = parts[parts.Count - 1];
            owner = parts.Count > 1 && parts[parts.Count - 2].Length > 0 ? parts[parts.Count - 2] : "dbo";
            return parts.Count < 3 || Same(parts[parts.Count - 3], Name);
        }

        public Table FindTable(List<string> parts)
        {
            string owner, name;
            if (!SplitName(parts, out owner, out name)) return null;
            return Tables.FirstOrDefault(t => Same(t.Owner, owner) && Same(t.Name, name));
        }

        private Procedure FindProcedure(List<string> parts)
        {
            string owner, name;
            if (!SplitName(parts, out owner, out name)) return null;
            return Procedures.FirstOrDefault(x => Same(x.Owner, owner) && Same(x.Name, name));
        }

        private void CheckNewName(List<string> parts)
        {
            if (FindTable(parts) != null || FindProcedure(parts) != null)
                throw new SqlError(2714, 6, 16, "There is already an object named '" + parts[parts.Count - 1] + "' in the database.");
        }

        // The rest of the batch is the procedure: it is kept, not run.
        private void CreateProcedure(Parser p, int start, bool orAlter)
        {
            List<string> parts = p.MultiPartName();
            Procedure procedure = FindProcedure(parts);
            if (procedure == null || !orAlter) CheckNewName(parts);
            if (procedure == null)
            {
                procedure = new Procedure { Id = _nextId++ };
                SplitName(parts, out procedure.Owner, out procedure.Name);
                Procedures.Add(procedure);
            }
            procedure.Text = p.Source.Substring(p.Tokens[start].Start).TrimEnd();
            // The procedure text is stored without being parsed, so a syntax error in it is not
            // reported here; SQL Server checks the syntax when it creates the procedure.
            p.Pos = p.Tokens.Count - 1;
        }

        private void CreateTable(Parser p)
        {
            List<string> parts = p.MultiPartName();
            CheckNewName(parts);
            Table t = new Table { Id = _nextId++ };
            SplitName(parts, out t.Owner, out t.Name);
            List<ForeignKey> foreignKeys = new List<ForeignKey>();
            p.ExpectSymbol("(");
            do
            {
                if (IsConstraintStart(p) || p.IsWord("INDEX")) Constraint(p, t, null, foreignKeys);
                else ColumnDefinition(p, t, foreignKeys);
            } while (p.AcceptSymbol(","));
            p.ExpectSymbol(")");
            StorageOptions(p);
            TypeComputedColumns(t);
            AddForeignKeys(t, foreignKeys);
            Tables.Add(t);
        }

        // ALTER TABLE t [WITH CHECK|NOCHECK] ADD columns or constraints (as scripted by SQL Server
        // tools), or CHECK|NOCHECK CONSTRAINT x (ignored).
        private void AlterTable(Parser p)
        {
            List<string> parts = p.MultiPartName();
            Table t = FindTable(parts);
            if (t == null || t.IsView) throw new SqlError(4902, 1, 16, "Cannot find the object \"" + string.Join(".", parts) + "\" because it does not exist or you do not have permissions.");
            if (p.AcceptWord("WITH") && !p.AcceptWord("CHECK")) p.ExpectWord("NOCHECK");
            if (p.AcceptWord("CHECK") || p.AcceptWord("NOCHECK"))
            {
                p.ExpectWord("CONSTRAINT");
                if (!p.AcceptWord("ALL")) p.Identifier();
                return;
            }
            p.ExpectWord("ADD");
            List<ForeignKey> foreignKeys = new List<ForeignKey>();
            do
            {
                if (IsConstraintStart(p) || p.IsWord("DEFAULT")) Constraint(p, t, null, foreignKeys);
                else ColumnDefinition(p, t, foreignKeys);
            } while (p.AcceptSymbol(","));
            TypeComputedColumns(t);
            AddForeignKeys(t, foreignKeys);
            t.Rows = t.Rows.Select(r => r.Concat(new object[t.Columns.Count - r.Length]).ToArray()).ToList();
        }

        private static bool IsConstraintStart(Parser p)
        {
            return p.IsWord("CONSTRAINT") || p.IsWord("PRIMARY") || p.IsWord("FOREIGN") || p.IsWord("UNIQUE") || p.IsWord("CHECK");
        }

        private void ColumnDefinition(Parser p, Table t, List<ForeignKey> foreignKeys)
        {
            string name = p.Identifier();
            if (t.Column(name) != null)
                throw new SqlError(2705, 4, 16, "Column names in each table must be unique. Column name '" + name + "' in table '" + t.Name + "' is specified more than once.");
            // A computed column gets its type when the table is complete (it may use later columns).
            Column c = p.AcceptWord("AS") ? new Column { Name = name, Computed = p.ParseExpr() } : ParseType(p, name);
            t.Columns.Add(c);
            while (true)
            {
                if (p.AcceptWord("NULL")) c.Nullable = true;
                else if (p.AcceptWords("NOT", "NULL")) c.Nullable = false;
                else if (p.AcceptWord("COLLATE")) p.Identifier();
                else if (p.AcceptWord("ROWGUIDCOL") || p.AcceptWord("SPARSE") || p.AcceptWord("PERSISTED") || p.AcceptWords("NOT", "FOR", "REPLICATION")) { }
                else if (IsConstraintStart(p) || p.IsWord("DEFAULT") || p.IsWord("REFERENCES") || p.IsWord("INDEX")) Constraint(p, t, c, foreignKeys);
                else if (p.AcceptWord("IDENTITY"))
                {
                    c.Identity = true;
                    c.Nullable = false;
                    if (!p.AcceptSymbol("(")) continue;
                    t.NextIdentity = Convert.ToInt64(Evaluate(p.ParseExpr(), null, null, null));
                    p.ExpectSymbol(",");
                    t.IdentityStep = Convert.ToInt64(Evaluate(p.ParseExpr(), null, null, null));
                    p.ExpectSymbol(")");
                }
                else return;
            }
        }

        // A constraint of a column (column set) or of the table (column null).
        private void Constraint(Parser p, Table t, Column column, List<ForeignKey> foreignKeys)
        {
            string name = p.AcceptWord("CONSTRAINT") ? p.Identifier() : null;
            if (p.AcceptWord("PRIMARY") || p.AcceptWord("UNIQUE") || p.AcceptWord("INDEX"))
            {
                string kind = p.Tokens[p.Pos - 1].Text.ToUpperInvariant();
                if (kind == "PRIMARY") p.ExpectWord("KEY");
                if (kind == "INDEX") p.Identifier();
                if (!p.AcceptWord("CLUSTERED")) p.AcceptWord("NONCLUSTERED");
                List<string> columns = column != null && !p.IsSymbol("(") ? new List<string> { column.Name } : p.ColumnList();
                StorageOptions(p);
                // UNIQUE constraints and indexes are only parsed in this stub, and duplicate
                // values are accepted; SQL Server enforces them.
                if (kind != "PRIMARY") return;
                if (t.PkColumns.Count > 0) throw new SqlError(8110, 1, 16, "Cannot add multiple PRIMARY KEY constraints to table '" + t.Name + "'.");
                foreach (string columnName in columns)
                {
                    Column key = ExistingColumn(t, columnName);
                    key.Nullable = false;
                    t.PkColumns.Add(key.Name);
                }
                t.PkName = name ?? GeneratedName("PK", t.Name, null, t.Owner + "." + t.Name);
            }
            else if (p.AcceptWord("CHECK"))
            {
                p.AcceptWords("NOT", "FOR", "REPLICATION");
                // CHECK constraints are skipped in this stub, so rows that break them are stored;
                // SQL Server rejects such rows.
                p.SkipParens();
            }
            else if (p.AcceptWord("DEFAULT"))
            {
                int first = p.Pos;
                Expr value = p.ParseExpr();
                string text = p.TextFrom(first);
                Column target = column;
                if (target == null)
                {
                    p.ExpectWord("FOR");
                    target = ExistingColumn(t, p.Identifier());
                }
                target.DefaultExpr = value;
                target.Default = DefaultText(text);
                if (p.AcceptWord("WITH")) p.ExpectWord("VALUES");
            }
            else if (p.IsWord("FOREIGN") || p.IsWord("REFERENCES"))
            {
                ForeignKey fk = new ForeignKey { Name = name, FkTable = t };
                if (p.AcceptWord("FOREIGN")) p.ExpectWord("KEY");
                if (column == null && p.IsWord("REFERENCES")) throw p.SyntaxError();
                fk.FkColumns = column != null && !p.IsSymbol("(") ? new List<string> { column.Name } : p.ColumnList();
                p.ExpectWord("REFERENCES");
                fk.Reference = p.MultiPartName();
                if (p.IsSymbol("(")) fk.PkColumns = p.ColumnList();
                while (p.IsWord("ON") && (p.IsWord("DELETE", 1) || p.IsWord("UPDATE", 1)))
                {
                    bool delete = p.IsWord("DELETE", 1);
                    p.Pos += 2;
                    int rule = p.AcceptWord("CASCADE") ? 0 : p.AcceptWord("NO") ? 1 : p.AcceptWord("SET") && p.AcceptWord("NULL") ? 2 : 3;
                    if (rule == 1) p.ExpectWord("ACTION");
                    if (rule == 3) p.ExpectWord("DEFAULT");
                    if (delete) fk.DeleteRule = rule;
                    else fk.UpdateRule = rule;
                }
                p.AcceptWords("NOT", "FOR", "REPLICATION");
                foreignKeys.Add(fk);
            }
            else throw p.SyntaxError();
        }

        private static Column ExistingColumn(Table t, string name)
        {
            Column c = t.Column(name);
            if (c == null) throw new SqlError(1911, 1, 16, "Column name '" + name + "' does not exist in the target table or view.");
            return c;
        }

        // Skips index and storage options: WITH (...), ON [PRIMARY], TEXTIMAGE_ON [PRIMARY].
        private static void StorageOptions(Parser p)
        {
            while (true)
            {
                if (p.IsWord("ON") && !p.IsWord("DELETE", 1) && !p.IsWord("UPDATE", 1) || p.IsWord("TEXTIMAGE_ON"))
                {
                    p.Pos++;
                    p.Identifier();
                    if (p.IsSymbol("(")) p.SkipParens();
                }
                else if (p.IsWord("WITH") && p.IsSymbol("(", 1))
                {
                    p.Pos++;
                    p.SkipParens();
                }
                else return;
            }
        }

        // Checks the foreign keys of table t and adds them; with no columns named, the referenced
        // ones are the primary key. Column names are kept in the case the tables have them.
        private void AddForeignKeys(Table t, List<ForeignKey> foreignKeys)
        {
            foreach (ForeignKey fk in foreignKeys)
            {
                string owner, name;
                SplitName(fk.Reference, out owner, out name);
                fk.PkTable = Same(owner, t.Owner) && Same(name, t.Name) ? t : FindTable(fk.Reference);
                fk.Name = fk.Name ?? GeneratedName("FK", t.Name, fk.FkColumns[0], t.Owner + "." + t.Name + "." + string.Join(",", fk.FkColumns) + "." + name);
                if (fk.PkTable == null || fk.PkTable.IsView)
                    throw new SqlError(1767, 0, 16, "Foreign key '" + fk.Name + "' references invalid table '" + string.Join(".", fk.Reference) + "'.");
                if (fk.PkColumns == null && fk.PkTable.PkColumns.Count == 0)
                    throw new SqlError(1773, 0, 16, "Foreign key '" + fk.Name + "' has implicit reference to object '" + name + "' which does not have a primary key defined on it.");
                if (fk.PkColumns == null) fk.PkColumns = fk.PkTable.PkColumns.ToList();
                if (fk.PkColumns.Count != fk.FkColumns.Count)
                    throw new SqlError(8139, 0, 16, "Number of referencing columns in foreign key differs from number of referenced columns, table '" + t.Name + "'.");
                for (int i = 0; i < fk.FkColumns.Count; i++)
                {
                    fk.FkColumns[i] = ExistingColumn(t, fk.FkColumns[i]).Name;
                    fk.PkColumns[i] = ExistingColumn(fk.PkTable, fk.PkColumns[i]).Name;
                }
            }
            ForeignKeys.AddRange(foreignKeys);
        }

        // Names as SQL Server makes them for unnamed keys, such as PK__Customer__1A2B3C4D5E6F7A8B.
        private static string GeneratedName(string prefix, string table, string column, string seed)
        {
            uint hash = 2166136261;
            foreach (char ch in seed.ToLowerInvariant()) hash = (hash ^ ch) * 16777619;
            string name = prefix + "__" + (table.Length > 8 ? table.Substring(0, 8) : table) + "__";
            if (column == null) return name + hash.ToString("X8") + (hash * 2654435761u).ToString("X8");
            return name + (column.Length > 8 ? column.Substring(0, 8) : column) + "__" + hash.ToString("X8");
        }

        // SQL Server keeps a default in parentheses, numbers in two: getdate() -> (getdate()), 0 -> ((0)).
        private static string DefaultText(string text)
        {
            text = text.Trim();
            while (text.StartsWith("(") && text.EndsWith(")") && Balanced(text.Substring(1, text.Length - 2))) text = text.Substring(1, text.Length - 2).Trim();
            if (Regex.IsMatch(text, @"^-?[0-9.]+$")) return "((" + text + "))";
            Match call = Regex.Match(text, @"^([A-Za-z_]+)\s*\(\s*\)$");
            return "(" + (call.Success ? call.Groups[1].Value.ToLowerInvariant() + "()" : text) + ")";
        }

        private static bool Balanced(string text)
        {
            int depth = 0;
            foreach (char ch in text)
            {
                depth += ch == '(' ? 1 : ch == ')' ? -1 : 0;
                if (depth < 0) return false;
            }
            return depth == 0;
        }

        public static Column ParseType(Parser p, string name)
        {
            List<string> type = p.MultiPartName();
            List<string> args = new List<string>();
            if (p.AcceptSymbol("("))
            {
                do
                {
                    args.Add(p.Next().Text);
                } while (p.AcceptSymbol(","));
                p.ExpectSymbol(")");
            }
            return MakeColumn(name, type[type.Count - 1].ToLowerInvariant(), args);
        }

        // The type of a computed column is the type of its expression.
        private void TypeComputedColumns(Table t)
        {
            foreach (Column c in t.Columns.Where(x => x.Computed != null && x.Type == null))
            {
                Column typed = TypeOf(c.Computed, t.Columns.Where(x => x.Type != null).ToList(), c.Name, null);
                c.Type = typed.Type;
                c.Length = typed.Length;
                c.Precision = typed.Precision;
                c.Scale = typed.Scale;
            }
        }

        public static Column MakeColumn(string name, string type, List<string> args)
        {
            Column c = new Column { Name = name, Type = type };
            int first = args.Count > 0 && !Same(args[0], "max") ? int.Parse(args[0], CultureInfo.InvariantCulture) : -1;
            switch (type)
            {
                case "integer": c.Type = "int"; break;
                case "dec": case "decimal": case "numeric":
                    c.Type = type == "dec" ? "decimal" : type;
                    c.Precision = args.Count > 0 ? first : 18;
                    c.Scale = args.Count > 1 ? int.Parse(args[1], CultureInfo.InvariantCulture) : 0;
                    break;
                case "char": case "varchar": case "nchar": case "nvarchar": case "binary": case "varbinary":
                    c.Length = args.Count > 0 ? first : 1;
                    break;
                case "sysname": c.Type = "nvarchar"; c.Length = 128; break;
                case "float": if (args.Count > 0 && first <= 24) c.Type = "real"; break;
                case "time": case "datetime2": case "datetimeoffset": c.Scale = args.Count > 0 ? first : 7; break;
                case "rowversion": c.Type = "timestamp"; break;
                case "tinyint": case "smallint": case "int": case "bigint": case "bit": case "money": case "smallmoney":
                case "real": case "datetime": case "smalldatetime": case "date": case "text": case "ntext": case "image":
                case "uniqueidentifier": case "xml": case "sql_variant": case "timestamp": case "hierarchyid":
                case "geography": case "geometry":
                    break;
                default:
                    throw new SqlError(2715, 6, 16, "Column, parameter, or variable #1: Cannot find data type " + type + ".");
            }
            return c;
        }

        // CREATE VIEW name [(columns)] [WITH ...] AS SELECT ... FROM one table or view.
        private void CreateView(Parser p)
        {
            List<string> parts = p.MultiPartName();
            CheckNewName(parts);
            List<string> names = p.IsSymbol("(") ? p.ColumnList() : null;
            if (p.AcceptWord("WITH"))
            {
                do
                {
                    p.Identifier();
                } while (p.AcceptSymbol(","));
            }
            p.ExpectWord("AS");
            Table view = new Table { Id = _nextId++, IsView = true, Query = ParseSelect(p) };
            p.AcceptSymbol(";");
            if (!p.AtEnd) throw new SqlError(111, 1, 15, "'CREATE VIEW' must be the first statement in a query batch.");
            SplitName(parts, out view.Owner, out view.Name);
            view.Columns = ResultColumns(view.Query, Source(view.Query), null);
            if (names != null && names.Count != view.Columns.Count)
                throw new SqlError(8159, 1, 16, "'" + view.Name + "' has fewer columns than were specified in the column list.");
            for (int i = 0; i < view.Columns.Count; i++)
            {
                if (names != null) view.Columns[i].Name = names[i];
                if (view.Columns[i].Name.Length == 0)
                    throw new SqlError(4511, 1, 16, "Create View or Function failed because no column name was specified for column " + (i + 1) + ".");
            }
            Tables.Add(view);
        }

        // INSERT [INTO] t [(columns)] VALUES (...), (...)
        private Result Insert(Parser p, Dictionary<string, object> vars)
        {
            p.AcceptWord("INTO");
            List<string> parts = p.MultiPartName();
            Table t = FindTable(parts);
            if (t == null) throw new SqlError(208, 1, 16, "Invalid object name '" + string.Join(".", parts) + "'.");
            if (t.IsView) throw Unsupported("INSERT into a view");
            List<Column> targets = t.Columns.Where(c => c.Computed == null && !c.Identity).ToList();
            // An identity column may be named and given a value here, and SET IDENTITY_INSERT is
            // ignored; SQL Server refuses that with error 544 while IDENTITY_INSERT is OFF.
            if (p.IsSymbol("(")) targets = p.ColumnList().Select(x => t.Column(x) ?? throw new SqlError(207, 1, 16, "Invalid column name '" + x + "'.")).ToList();
            Column computed = targets.FirstOrDefault(c => c.Computed != null);
            if (computed != null)
                throw new SqlError(271, 1, 16, "The column \"" + computed.Name + "\" cannot be modified because it is either a computed column or is the result of a UNION operator.");
            p.ExpectWord("VALUES");
            long count = 0;
            do
            {
                List<Expr> values = new List<Expr>();
                p.ExpectSymbol("(");
                do
                {
                    values.Add(p.AcceptWord("DEFAULT") ? null : p.ParseExpr());
                } while (p.AcceptSymbol(","));
                p.ExpectSymbol(")");
                if (values.Count != targets.Count)
                    throw new SqlError(values.Count > targets.Count ? 110 : 109, 1, 15, "There are " + (values.Count > targets.Count ? "fewer" : "more") +
                        " columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.");
                object[] row = new object[t.Columns.Count];
                bool[] given = new bool[row.Length];
                for (int i = 0; i < targets.Count; i++)
                {
                    int index = t.Columns.IndexOf(targets[i]);
                    if (values[i] == null) continue;
                    given[index] = true;
                    row[index] = ToColumn(Evaluate(values[i], null, null, vars), targets[i]);
                    if (targets[i].Identity && row[index] != null) t.NextIdentity = Math.Max(t.NextIdentity, (long)row[index] + t.IdentityStep);
                }
                for (int i = 0; i < row.Length; i++)
                {
                    Column c = t.Columns[i];
                    if (!given[i] && c.Identity)
                    {
                        row[i] = t.NextIdentity;
                        t.NextIdentity += t.IdentityStep;
                    }
                    else if (!given[i] && c.DefaultExpr != null) row[i] = ToColumn(Evaluate(c.DefaultExpr, null, null, null), c);
                    if (row[i] == null && !c.Nullable && c.Computed == null)
                        throw new SqlError(515, 2, 16, "Cannot insert the value NULL into column '" + c.Name + "', table '" + Name + "." + t.Owner + "." + t.Name + "'; column does not allow nulls. INSERT fails.");
                }
                // Rows are added without checking primary key or foreign key values in this stub;
                // SQL Server refuses duplicate keys and foreign key values with no matching row.
                t.Rows.Add(row);
                count++;
            } while (p.AcceptSymbol(","));
            return new Result { Count = count };
        }

        // Converts a value to what a column of its type holds: long for integers, bool, decimal,
        // double, DateTime, Guid, or text.
        public static object ToColumn(object v, Column c)
        {
            if (v == null) return null;
            try
            {
                switch (c.Type)
                {
                    // Integer values are not checked against the range of their type here; SQL
                    // Server raises an arithmetic overflow error, e.g. for 300 into a tinyint.
                    case "tinyint": case "smallint": case "int": case "bigint":
                        return v is string ? long.Parse(((string)v).Trim(), CultureInfo.InvariantCulture) : (long)Math.Truncate(ToDecimal(v));
                    case "bit":
                        if (v is string && (Same(((string)v).Trim(), "true") || Same(((string)v).Trim(), "false"))) return Same(((string)v).Trim(), "true");
                        return ToDecimal(v) != 0;
                    case "decimal": case "numeric":
                        return Math.Round(ToDecimal(v), c.Scale, MidpointRounding.AwayFromZero);
                    case "money": case "smallmoney":
                        return Math.Round(ToDecimal(v), 4, MidpointRounding.AwayFromZero);
                    case "float": case "real":
                        return v is string ? double.Parse((string)v, CultureInfo.InvariantCulture) : Convert.ToDouble(v, CultureInfo.InvariantCulture);
                    case "datetime": case "smalldatetime": case "date": case "datetime2": case "datetimeoffset":
                        DateTime d = v is DateTime ? (DateTime)v : DateTime.Parse(Text(v), CultureInfo.InvariantCulture);
                        return c.Type == "date" ? d.Date : d;
                    case "uniqueidentifier":
                        return v is Guid ? v : new Guid(Text(v).Trim());
                    case "char": case "nchar":
                        return c.Length > 0 ? Text(v).PadRight(c.Length) : Text(v);
                    // Text is not checked against the column length in this stub, and char is
                    // padded but never cut; SQL Server refuses an insert of text longer than its
                    // column.
                    default:
                        return Text(v);
                }
            }
            catch (Exception e) when (!(e is SqlError))
            {
                throw new SqlError(245, 1, 16, "Conversion failed when converting the value '" + Text(v) + "' to data type " + c.Type + ".");
            }
        }

        public static decimal ToDecimal(object v)
        {
            if (v is string) return decimal.Parse(((string)v).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
            if (v is bool) return (bool)v ? 1 : 0;
            return Convert.ToDecimal(v, CultureInfo.InvariantCulture);
        }

        public static string Text(object v)
        {
            if (v == null) return null;
            if (v is bool) return (bool)v ? "1" : "0";
            if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            if (v is Guid) return v.ToString().ToUpperInvariant();
            if (v is double) return ((double)v).ToString("R", CultureInfo.InvariantCulture);
            if (v is byte[]) return "0x" + BitConverter.ToString((byte[])v).Replace("-", "");
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        // The text of a value sent as nvarchar, as SQL Server converts its type to text.
        public static string Format(object v, Column c)
        {
            if (v is DateTime && c.Type == "date") return ((DateTime)v).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            if (v is DateTime && (c.Type == "datetime2" || c.Type == "datetimeoffset"))
                return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss" + (c.Scale > 0 ? "." + new string('f', c.Scale) : ""), CultureInfo.InvariantCulture);
            return Text(v);
        }
    }
}
