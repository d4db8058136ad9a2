/*
 * Splits T-SQL text into tokens and parses expressions into a small tree of Expr nodes, covering
 * only part of what SQL Server accepts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SqlServerStandIn
{
    // T-SQL text read as tokens, a small recursive-descent parser over them, and the expression
    // tree that select lists, WHERE clauses, defaults and computed columns are parsed into.

    internal enum TokenKind { Word, Quoted, String, Number, Variable, Symbol, End }

    internal class Token
    {
        public TokenKind Kind;
        // Identifiers without brackets or quotes; strings without quotes ('' made ').
        public string Text;
        public int Start;
        public int End;
    }

    // An error as SQL Server reports it; it goes out as an ERROR token and so becomes a SqlException.
    internal class SqlError : Exception
    {
        public int Number;
        public byte State;
        public byte Class;

        public SqlError(int number, int state, int errorClass, string message) : base(message)
        {
            Number = number;
            State = (byte)state;
            Class = (byte)errorClass;
        }
    }

    internal class Expr
    {
        // "lit", "var", "col", "call", "op", "neg", "not", "isnull", "like", "cast" (Value: the Column type)
        public string Kind;
        public string Name;
        public object Value;
        public bool Negated;
        public List<Expr> Args = new List<Expr>();

        public Expr(string kind, string name, object value, params Expr[] args)
        {
            Kind = kind;
            Name = name;
            Value = value;
            Args.AddRange(args);
        }
    }

    internal class Parser
    {
        // Words that end a select list, an argument list or an expression instead of being names.
        private static readonly HashSet<string> _reserved = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "FROM", "WHERE", "ORDER", "GROUP", "BY", "HAVING", "EXEC", "EXECUTE", "AND", "OR", "NOT", "AS",
            "CREATE", "DROP", "ALTER", "INSERT", "UPDATE", "DELETE", "SET", "USE", "DECLARE", "IF", "ELSE", "BEGIN",
            "END", "RETURN", "GO", "UNION", "INTO", "VALUES", "NULL", "IS", "LIKE", "IN", "TOP", "DISTINCT", "ON",
            "WITH", "JOIN", "INNER", "CROSS", "FULL", "PRINT", "TRUNCATE", "DEFAULT", "OUTPUT", "OUT", "MERGE", "WHILE"
        };

        public string Source;
        public List<Token> Tokens = new List<Token>();
        public int Pos;

        public Parser(string source)
        {
            Source = source;
            int i = 0;
            while (true)
            {
                i = SkipSpace(source, i);
                Token t = new Token { Start = i, Kind = TokenKind.Symbol };
                Tokens.Add(t);
                if (i >= source.Length)
                {
                    t.Kind = TokenKind.End;
                    t.Text = "";
                    return;
                }
                char c = source[i];
                if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < source.Length && source[i + 1] == '\''))
                {
                    t.Kind = TokenKind.String;
                    t.Text = Quoted(source, ref i, c == '\'' ? i : i + 1, '\'');
                }
                else if (c == '[' || c == '"')
                {
                    t.Kind = TokenKind.Quoted;
                    t.Text = Quoted(source, ref i, i, c == '[' ? ']' : '"');
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < source.Length && char.IsDigit(source[i + 1])))
                {
                    t.Kind = TokenKind.Number;
                    bool hex = c == '0' && i + 1 < source.Length && (source[i + 1] == 'x' || source[i + 1] == 'X');
                    for (i += hex ? 2 : 0; i < source.Length && (hex ? Uri.IsHexDigit(source[i]) : char.IsDigit(source[i]) || source[i] == '.'); i++) { }
                    if (!hex && i + 1 < source.Length && (source[i] == 'e' || source[i] == 'E'))
                    {
                        for (i += source[i + 1] == '+' || source[i + 1] == '-' ? 2 : 1; i < source.Length && char.IsDigit(source[i]); i++) { }
                    }
                }
                else if (c == '@' || c == '_' || c == '#' || char.IsLetter(c))
                {
                    t.Kind = c == '@' ? TokenKind.Variable : TokenKind.Word;
                    for (i++; i < source.Length && (char.IsLetterOrDigit(source[i]) || "_@#$".IndexOf(source[i]) >= 0); i++) { }
                }
                else
                {
                    string two = i + 1 < source.Length ? source.Substring(i, 2) : "";
                    i += two == "<=" || two == ">=" || two == "<>" || two == "!=" ? 2 : 1;
                }
                t.End = i;
                if (t.Text == null) t.Text = source.Substring(t.Start, i - t.Start);
            }
        }

        // Skips white space, -- comments and (nested) /* */ comments.
        private static int SkipSpace(string s, int i)
        {
            while (i < s.Length)
            {
                if (char.IsWhiteSpace(s[i])) i++;
                else if (s[i] == '-' && i + 1 < s.Length && s[i + 1] == '-') while (i < s.Length && s[i] != '\n') i++;
                else if (s[i] == '/' && i + 1 < s.Length && s[i + 1] == '*')
                {
                    int depth = 0;
                    do
                    {
                        if (i + 1 >= s.Length) throw new SqlError(113, 1, 15, "Missing end comment mark '*/'.");
                        int step = s[i] == '/' && s[i + 1] == '*' ? 1 : s[i] == '*' && s[i + 1] == '/' ? -1 : 0;
                        depth += step;
                        i += step == 0 ? 1 : 2;
                    } while (depth > 0);
                }
                else break;
            }
            return i;
        }

        // Reads a quoted string or identifier; a doubled closing mark stands for one.
        private static string Quoted(string s, ref int i, int open, char close)
        {
            StringBuilder text = new StringBuilder();
            for (int j = open + 1; j < s.Length; j++)
            {
                if (s[j] != close) text.Append(s[j]);
                else if (j + 1 < s.Length && s[j + 1] == close) text.Append(s[j++]);
                else
                {
                    i = j + 1;
                    return text.ToString();
                }
            }
            if (close == '\'') throw new SqlError(105, 1, 15, "Unclosed quotation mark after the character string '" + text + "'.");
            throw new SqlError(102, 1, 15, "Incorrect syntax near '" + text + "'.");
        }

        public static bool IsReserved(string word)
        {
            return _reserved.Contains(word);
        }

        public Token Peek(int ahead = 0)
        {
            return Tokens[Math.Min(Pos + ahead, Tokens.Count - 1)];
        }

        public Token Next()
        {
            Token t = Peek();
            if (Pos < Tokens.Count - 1) Pos++;
            return t;
        }

        public bool AtEnd
        {
            get { return Peek().Kind == TokenKind.End; }
        }

        public bool IsWord(string word, int ahead = 0)
        {
            return Peek(ahead).Kind == TokenKind.Word && string.Equals(Peek(ahead).Text, word, StringComparison.OrdinalIgnoreCase);
        }

        public bool IsSymbol(string symbol, int ahead = 0)
        {
            return Peek(ahead).Kind == TokenKind.Symbol && Peek(ahead).Text == symbol;
        }

        public bool AcceptWord(string word)
        {
            if (!IsWord(word)) return false;
            Pos++;
            return true;
        }

        public bool AcceptSymbol(string symbol)
        {
            if (!IsSymbol(symbol)) return false;
            Pos++;
            return true;
        }

        // Accepts a run of words such as NOT NULL only when all of them are there.
        public bool AcceptWords(params string[] words)
        {
            for (int i = 0; i < words.Length; i++)
            {
                if (!IsWord(words[i], i)) return false;
            }
            Pos += words.Length;
            return true;
        }

        public void ExpectWord(string word)
        {
            if (!AcceptWord(word)) throw SyntaxError();
        }

        public void ExpectSymbol(string symbol)
        {
            if (!AcceptSymbol(symbol)) throw SyntaxError();
        }

        public SqlError SyntaxError()
        {
            Token t = AtEnd && Pos > 0 ? Tokens[Pos - 1] : Peek();
            return new SqlError(102, 1, 15, "Incorrect syntax near '" + t.Text + "'.");
        }

        public bool IsIdentifier(int ahead = 0)
        {
            Token t = Peek(ahead);
            return t.Kind == TokenKind.Quoted || (t.Kind == TokenKind.Word && !IsReserved(t.Text));
        }

        public string Identifier()
        {
            if (!IsIdentifier()) throw SyntaxError();
            return Next().Text;
        }

        // [server.][database.][owner.]name; "db..name" leaves the owner empty.
        public List<string> MultiPartName()
        {
            List<string> parts = new List<string> { Identifier() };
            while (parts.Count < 4 && AcceptSymbol(".")) parts.Add(IsSymbol(".") ? "" : Identifier());
            return parts;
        }

        // Skips a parenthesised part such as CHECK (...) or WITH (...).
        public void SkipParens()
        {
            ExpectSymbol("(");
            for (int depth = 1; depth > 0; Pos++)
            {
                if (AtEnd) throw SyntaxError();
                if (IsSymbol("(")) depth++;
                if (IsSymbol(")")) depth--;
            }
        }

        // The source text from token 'first' to the token before the current one.
        public string TextFrom(int first)
        {
            return Source.Substring(Tokens[first].Start, Tokens[Math.Max(first, Pos - 1)].End - Tokens[first].Start);
        }

        public List<string> ColumnList()
        {
            List<string> columns = new List<string>();
            ExpectSymbol("(");
            do
            {
                columns.Add(Identifier());
                if (!AcceptWord("ASC")) AcceptWord("DESC");
            } while (AcceptSymbol(","));
            ExpectSymbol(")");
            return columns;
        }

        public Expr ParseExpr()
        {
            Expr left = ParseAnd();
            while (AcceptWord("OR")) left = new Expr("op", "OR", null, left, ParseAnd());
            return left;
        }

        private Expr ParseAnd()
        {
            Expr left = ParseNot();
            while (AcceptWord("AND")) left = new Expr("op", "AND", null, left, ParseNot());
            return left;
        }

        private Expr ParseNot()
        {
            if (AcceptWord("NOT")) return new Expr("not", null, null, ParseNot());
            Expr left = ParseAdditive();
            string op = Peek().Kind == TokenKind.Symbol ? Peek().Text : "";
            if (op == "=" || op == "<>" || op == "!=" || op == "<" || op == ">" || op == "<=" || op == ">=")
            {
                Pos++;
                return new Expr("op", op == "!=" ? "<>" : op, null, left, ParseAdditive());
            }
            if (AcceptWord("IS"))
            {
                Expr isNull = new Expr("isnull", null, null, left) { Negated = AcceptWord("NOT") };
                ExpectWord("NULL");
                return isNull;
            }
            bool negated = IsWord("NOT") && IsWord("LIKE", 1);
            if (negated) Pos++;
            if (AcceptWord("LIKE")) return new Expr("like", null, null, left, ParseAdditive()) { Negated = negated };
            return left;
        }

        private Expr ParseAdditive()
        {
            Expr left = ParseMultiplicative();
            while (IsSymbol("+") || IsSymbol("-")) left = new Expr("op", Next().Text, null, left, ParseMultiplicative());
            return left;
        }

        private Expr ParseMultiplicative()
        {
            Expr left = ParseUnary();
            while (IsSymbol("*") || IsSymbol("/") || IsSymbol("%")) left = new Expr("op", Next().Text, null, left, ParseUnary());
            return left;
        }

        private Expr ParseUnary()
        {
            if (AcceptSymbol("-")) return new Expr("neg", null, null, ParseUnary());
            AcceptSymbol("+");
            Token t = Peek();
            if (AcceptSymbol("("))
            {
                // A subquery in parentheses is turned away through Database.Unsupported here,
                // while SQL Server accepts subqueries inside expressions.
                if (IsWord("SELECT")) throw Database.Unsupported("subqueries");
                Expr inner = ParseExpr();
                ExpectSymbol(")");
                return inner;
            }
            if (t.Kind == TokenKind.String || t.Kind == TokenKind.Number)
            {
                Pos++;
                return new Expr("lit", null, t.Kind == TokenKind.String ? t.Text : NumberValue(t.Text));
            }
            if (t.Kind == TokenKind.Variable)
            {
                Pos++;
                return t.Text.StartsWith("@@") ? new Expr("call", t.Text.ToUpperInvariant(), null) : new Expr("var", t.Text, null);
            }
            if (AcceptWord("NULL")) return new Expr("lit", null, null);
            if (IsWord("CAST") && IsSymbol("(", 1))
            {
                Pos += 2;
                Expr cast = new Expr("cast", null, null, ParseExpr());
                ExpectWord("AS");
                cast.Value = Database.ParseType(this, "");
                ExpectSymbol(")");
                return cast;
            }
            if (t.Kind == TokenKind.Word && IsSymbol("(", 1) && !IsReserved(t.Text))
            {
                Pos += 2;
                Expr call = new Expr("call", t.Text.ToUpperInvariant(), null);
                // A star argument, as in COUNT(*), is turned away here, while SQL Server accepts
                // it in aggregate calls.
                if (IsSymbol("*")) throw Database.Unsupported("aggregate functions");
                if (!IsSymbol(")"))
                {
                    do
                    {
                        call.Args.Add(ParseExpr());
                    } while (AcceptSymbol(","));
                }
                ExpectSymbol(")");
                return call;
            }
            // Only the last part of a multi-part column name is kept, so a table or alias
            // qualifier is dropped from the tree; SQL Server resolves that qualifier instead.
            List<string> parts = MultiPartName();
            return new Expr("col", parts[parts.Count - 1], null);
        }

        public static object NumberValue(string text)
        {
            long value;
            // A 0x literal stays as its text string in this stub, while SQL Server reads it as a
            // binary value.
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) return text;
            if (text.IndexOfAny(new char[] { 'e', 'E' }) >= 0) return double.Parse(text, CultureInfo.InvariantCulture);
            if (long.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out value)) return value;
            return decimal.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
