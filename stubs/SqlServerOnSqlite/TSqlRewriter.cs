// Stand-in for SQL Server: turns the T-SQL that the program writes by hand into SQL that SQLite
// runs with the same meaning. Only the T-SQL forms that the program's SQL uses are handled:
// table hints WITH(NOLOCK), the [dbo] schema prefix, TOP n, ISNULL, the DATEDIFF datepart,
// + joining strings, TRUNCATE TABLE, dates written as text (MM/dd/yyyy ...) against date columns,
// UPDATE ... FROM with inner joins, CROSS APPLY of a one-table subquery, OPTION (...) query hints,
// and in CREATE TABLE: IDENTITY, (max), CLUSTERED and the case-insensitive comparison of text
// columns. Batches with variables and control flow, and stored procedures, are run statement by
// statement by TSqlBatch.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SqlServerOnSqlite
{
    public static class TSqlRewriter
    {
        internal enum Kind { Space, Comment, String, Ident, Bracket, Quoted, Number, Variable, Punct, Deleted }

        internal sealed class Token
        {
            public Kind Kind;
            public string Text;
            public Token(Kind kind, string text) { Kind = kind; Text = text; }
        }

        private static readonly string[] Comparisons = { "=", "<>", "!=", "<", ">", "<=", ">=" };

        /// <summary>True for CREATE statements, which change what the schema holds.</summary>
        public static bool IsDdl(string sql)
        {
            var tokens = Tokenize(sql);
            var first = Next(tokens, -1);
            return first >= 0 && Is(tokens[first], "create");
        }

        /// <param name="dateColumns">Gives the lower-case names of the database's date columns.</param>
        public static string Rewrite(string sql, Func<ISet<string>> dateColumns)
        {
            if (string.IsNullOrEmpty(sql)) return sql;
            var t = Tokenize(sql);
            for (int i = 0; i < t.Count; i++)
            {
                var n = Next(t, i);
                // WITH(NOLOCK): SQLite reads without such hints.
                if (Is(t[i], "with") && n >= 0 && IsPunct(t[n], "("))
                {
                    var h = Next(t, n);
                    var c = h >= 0 ? Next(t, h) : -1;
                    if (h >= 0 && Is(t[h], "nolock") && c >= 0 && IsPunct(t[c], ")"))
                    {
                        Delete(t, i, c);
                        continue;
                    }
                }
                // [dbo].Table: SQLite has no schemas.
                if (t[i].Kind == Kind.Bracket && t[i].Text.Equals("[dbo]", StringComparison.OrdinalIgnoreCase) && n >= 0 && IsPunct(t[n], "."))
                {
                    Delete(t, i, n);
                    continue;
                }
                // ISNULL(a, b) is SQLite's IFNULL(a, b); ISNULL alone is an operator there.
                if (Is(t[i], "isnull") && n >= 0 && IsPunct(t[n], "("))
                {
                    t[i].Text = "ifnull";
                    continue;
                }
                // DATEDIFF(d, ...): the datepart goes to the function as text.
                if (Is(t[i], "datediff") && n >= 0 && IsPunct(t[n], "("))
                {
                    var part = Next(t, n);
                    if (part >= 0 && t[part].Kind == Kind.Ident)
                    {
                        t[part] = new Token(Kind.String, "'" + t[part].Text + "'");
                    }
                    continue;
                }
                if (Is(t[i], "truncate") && n >= 0 && Is(t[n], "table"))
                {
                    // SQL Server's TRUNCATE TABLE also resets the table's IDENTITY counter to its
                    // seed. The DELETE FROM it becomes here leaves SQLite's AUTOINCREMENT counter
                    // where it was, so rows inserted afterwards keep counting up from the old
                    // highest key.
                    t[i].Text = "DELETE";
                    t[n].Text = "FROM";
                }
                // OPTION (RECOMPILE): a query hint; SQLite plans every statement as it runs.
                if (Is(t[i], "option") && n >= 0 && IsPunct(t[n], "("))
                {
                    Delete(t, i, Close(t, n));
                }
            }
            CrossApply(t);
            Top(t);
            Concatenation(t);
            Ddl(t);
            Dates(t, dateColumns);
            UpdateFrom(t);
            return Join(t);
        }

        /// <summary>SELECT [DISTINCT] TOP n ...: LIMIT n at the end of that SELECT.</summary>
        private static void Top(List<Token> t)
        {
            for (int i = t.Count - 1; i >= 0; i--)
            {
                if (!Is(t[i], "top")) continue;
                var p = Prev(t, i);
                var n = Next(t, i);
                if (p < 0 || n < 0 || !(Is(t[p], "select") || Is(t[p], "distinct"))) continue;
                // Only a count written as a plain number is moved to LIMIT. TOP (n) and TOP @n,
                // which SQL Server accepts, are left as written, and SQLite has no TOP.
                if (t[n].Kind != Kind.Number) continue;
                var count = t[n].Text;
                Delete(t, i, n);

                int depth = 0, end = n + 1;
                for (; end < t.Count; end++)
                {
                    if (t[end].Kind != Kind.Punct) continue;
                    if (t[end].Text == "(") depth++;
                    else if (t[end].Text == ")") { if (depth == 0) break; depth--; }
                    else if (t[end].Text == ";" && depth == 0) break;
                }
                t.Insert(end, new Token(Kind.Space, " LIMIT " + count + " "));
            }
        }

        /// <summary>
        /// FROM p CROSS APPLY (SELECT [DISTINCT] x.a, x.b FROM T x WHERE c) x: SQLite has no lateral
        /// join, but the same rows come from FROM p INNER JOIN T x ON c when the subquery selects
        /// plain columns of its one table under the alias the apply gives it. A DISTINCT in the
        /// subquery is only dropped where a SELECT DISTINCT around it removes the same repeats.
        /// </summary>
        private static void CrossApply(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                var apply = Next(t, i);
                if (!Is(t[i], "cross") || apply < 0 || !Is(t[apply], "apply")) continue;
                var open = Next(t, apply);
                if (open < 0 || !IsPunct(t[open], "(")) continue;
                var close = Close(t, open);
                var alias = Next(t, close);
                var select = Next(t, open);
                if (alias < 0 || Name(t[alias]) == null || select < 0 || !Is(t[select], "select")) continue;
                var k = Next(t, select);
                var distinct = k >= 0 && Is(t[k], "distinct");
                if (distinct) k = Next(t, k);
                var from = TopLevel(t, k, "from");
                if (from < 0) continue;
                var name = Name(t[alias]);
                // The items: alias.column, ...
                bool plain = true;
                for (int c = k; c >= 0 && c < from; c = Next(t, c))
                {
                    var dot = Next(t, c);
                    var col = dot >= 0 ? Next(t, dot) : -1;
                    var after = col >= 0 ? Next(t, col) : -1;
                    if (Name(t[c]) != name || !IsPunct(t[dot], ".") || col < 0 || Name(t[col]) == null || (after != from && !IsPunct(t[after], ",")))
                    {
                        plain = false;
                        break;
                    }
                    c = after == from ? from - 1 : after;
                }
                var table = Next(t, from);
                var inner = table >= 0 ? Next(t, table) : -1;
                var where = inner >= 0 ? Next(t, inner) : -1;
                if (!plain || inner < 0 || Name(t[inner]) != name || where < 0 || !Is(t[where], "where")) continue;
                if (distinct && !OuterSelectIsDistinct(t, i)) continue;

                t[i].Text = "INNER";
                t[apply].Text = "JOIN";
                Delete(t, open, from);
                t[where].Text = "ON";
                t[close].Kind = Kind.Deleted;
                t[alias].Kind = Kind.Deleted;
            }
        }

        private static bool OuterSelectIsDistinct(List<Token> t, int i)
        {
            for (int k = Prev(t, i), depth = 0; k >= 0; k = Prev(t, k))
            {
                if (IsPunct(t[k], ")")) depth++;
                else if (IsPunct(t[k], "(") && --depth < 0) return false;
                else if (depth == 0 && Is(t[k], "select"))
                {
                    var n = Next(t, k);
                    return n >= 0 && Is(t[n], "distinct");
                }
            }
            return false;
        }

        /// <summary>a + 'text' + b joins strings in T-SQL; SQLite writes ||.</summary>
        private static void Concatenation(List<Token> t)
        {
            var joined = new List<int>();
            for (int i = 0; i < t.Count; i++)
            {
                if (!IsPunct(t[i], "+")) continue;
                var p = Prev(t, i);
                var n = Next(t, i);
                // A + becomes || only in a chain that holds a string literal. col1 + col2 between
                // two text columns stays +, which SQL Server joins as strings but SQLite adds as
                // numbers.
                if ((p >= 0 && t[p].Kind == Kind.String) || (n >= 0 && t[n].Kind == Kind.String))
                {
                    t[i].Text = "||";
                    joined.Add(i);
                }
            }
            // The other + of the same chain join strings too.
            foreach (var start in joined)
            {
                var i = start;
                while (true)
                {
                    var after = Next(t, OperandEnd(t, Next(t, i)));
                    if (after < 0 || !IsPunct(t[after], "+")) break;
                    t[after].Text = "||";
                    i = after;
                }
                i = start;
                while (true)
                {
                    var before = Prev(t, OperandStart(t, Prev(t, i)));
                    if (before < 0 || !IsPunct(t[before], "+")) break;
                    t[before].Text = "||";
                    i = before;
                }
            }
        }

        private static int OperandEnd(List<Token> t, int i)
        {
            if (i < 0) return t.Count - 1;
            if (IsPunct(t[i], "(")) return Close(t, i);
            var n = Next(t, i);
            if (n >= 0 && IsPunct(t[n], "(") && t[i].Kind == Kind.Ident) return Close(t, n);
            while (n >= 0 && IsPunct(t[n], ".") && Next(t, n) >= 0)
            {
                i = Next(t, n);
                n = Next(t, i);
            }
            return i;
        }

        private static int OperandStart(List<Token> t, int i)
        {
            if (i < 0) return 0;
            if (IsPunct(t[i], ")"))
            {
                i = Open(t, i);
                var p = Prev(t, i);
                return p >= 0 && t[p].Kind == Kind.Ident ? p : i;
            }
            var q = Prev(t, i);
            while (q >= 0 && IsPunct(t[q], ".") && Prev(t, q) >= 0)
            {
                i = Prev(t, q);
                q = Prev(t, i);
            }
            return i;
        }

        private static readonly string[] JoinWords = { "inner", "join", "left", "right", "full", "cross", "outer", "where", "on", "set" };

        /// <summary>
        /// UPDATE T SET ... FROM T t INNER JOIN X x ON ... WHERE ...: SQLite's UPDATE T AS t SET ...
        /// FROM X x WHERE, the join conditions joining the WHERE (SQLite's FROM cannot name the
        /// table being updated, nor may its ON clauses refer to it).
        /// </summary>
        private static void UpdateFrom(List<Token> t)
        {
            var first = Next(t, -1);
            var target = first >= 0 && Is(t[first], "update") ? Next(t, first) : -1;
            var set = target >= 0 ? Next(t, target) : -1;
            if (set < 0 || !Is(t[set], "set")) return;
            var from = TopLevel(t, set + 1, "from", "where");
            if (from < 0 || !Is(t[from], "from")) return;
            var table = Next(t, from);
            if (table < 0 || Name(t[table]) == null) return;
            var k = Next(t, table);
            string alias = null;
            if (k >= 0 && t[k].Kind == Kind.Ident && !JoinWords.Any(w => Is(t[k], w)))
            {
                alias = t[k].Text;
                k = Next(t, k);
            }
            var targetName = Name(t[target]);
            if (targetName != Name(t[table]) && (alias == null || targetName != alias.ToLowerInvariant())) return;

            var tables = new List<string>();
            var conditions = new List<string>();
            while (k >= 0 && (Is(t[k], "inner") || Is(t[k], "join")))
            {
                if (Is(t[k], "inner")) k = Next(t, k);
                if (k < 0 || !Is(t[k], "join")) return;
                var on = TopLevel(t, k + 1, "on");
                if (on < 0) return;
                var next = TopLevel(t, on + 1, "inner", "join", "left", "right", "full", "cross", "where");
                var end = next < 0 ? StatementEnd(t, on) : next;
                tables.Add(Join(t.GetRange(k + 1, on - k - 1)).Trim());
                conditions.Add("(" + Join(t.GetRange(on + 1, end - on - 1)).Trim() + ")");
                k = next;
            }
            if (k >= 0 && !Is(t[k], "where")) return;
            var stop = StatementEnd(t, from);
            if (k >= 0) conditions.Add("(" + Join(t.GetRange(k + 1, stop - k - 1)).Trim() + ")");

            t[target].Text = t[table].Text + (alias != null ? " AS " + alias : "");
            Delete(t, from, stop - 1);
            t.Insert(stop, new Token(Kind.Space,
                (tables.Count > 0 ? " FROM " + string.Join(", ", tables) : "") +
                (conditions.Count > 0 ? " WHERE " + string.Join(" AND ", conditions) : "") + " "));
        }

        /// <summary>The first of the words at the parenthesis depth of start, or -1.</summary>
        internal static int TopLevel(List<Token> t, int start, params string[] words)
        {
            int depth = 0;
            for (int k = start; k < t.Count; k++)
            {
                if (IsPunct(t[k], "(")) depth++;
                else if (IsPunct(t[k], ")")) { if (--depth < 0) return -1; }
                else if (IsPunct(t[k], ";") && depth == 0) return -1;
                else if (depth == 0 && words.Any(w => Is(t[k], w))) return k;
            }
            return -1;
        }

        private static int StatementEnd(List<Token> t, int start)
        {
            int depth = 0;
            for (int k = start; k < t.Count; k++)
            {
                if (IsPunct(t[k], "(")) depth++;
                else if (IsPunct(t[k], ")")) depth--;
                else if (IsPunct(t[k], ";") && depth == 0) return k;
            }
            return t.Count;
        }

        /// <summary>CREATE TABLE written for SQL Server.</summary>
        private static void Ddl(List<Token> t)
        {
            var first = Next(t, -1);
            var second = first >= 0 ? Next(t, first) : -1;
            if (second < 0 || !Is(t[first], "create") || !Is(t[second], "table")) return;

            // nvarchar(max), varbinary(max): SQLite's types have no length.
            for (int i = second; i < t.Count; i++)
            {
                var n = Next(t, i);
                var c = n >= 0 ? Next(t, n) : -1;
                if (IsPunct(t[i], "(") && n >= 0 && Is(t[n], "max") && c >= 0 && IsPunct(t[c], ")")) Delete(t, i, c);
            }
            for (int i = second; i < t.Count; i++)
            {
                var n = Next(t, i);
                // bigint IDENTITY(1,1) ... PRIMARY KEY: SQLite's INTEGER PRIMARY KEY AUTOINCREMENT.
                if (Is(t[i], "identity"))
                {
                    var type = Prev(t, i);
                    // Only bigint becomes INTEGER. An int IDENTITY column, valid in SQL Server,
                    // keeps int and still gains AUTOINCREMENT, which SQLite allows only on INTEGER
                    // PRIMARY KEY. The seed and step of IDENTITY(seed, step) are deleted, so keys
                    // start at 1 and go up by 1, whatever they say.
                    if (type >= 0 && Is(t[type], "bigint")) t[type].Text = "INTEGER";
                    Delete(t, i, Close(t, n));
                    for (int k = i + 1, depth = 0; k < t.Count; k++)
                    {
                        if (IsPunct(t[k], "(")) depth++;
                        else if (IsPunct(t[k], ")")) { if (depth == 0) break; depth--; }
                        else if (IsPunct(t[k], ",") && depth == 0) break;
                        else if (Is(t[k], "key")) { t[k].Text += " AUTOINCREMENT"; break; }
                    }
                    continue;
                }
                if (Is(t[i], "clustered"))
                {
                    t[i].Kind = Kind.Deleted;
                    continue;
                }
                // Text compares without regard to case, as under SQL Server's default collation.
                var p = Prev(t, i);
                // Only nvarchar columns get COLLATE NOCASE, while SQL Server's default collation
                // also covers varchar, nchar and char. NOCASE folds only ASCII letters, so 'É' and
                // 'é' still differ here but match under SQL Server's case-insensitive collation.
                if (Is(t[i], "nvarchar") && p >= 0 && (t[p].Kind == Kind.Ident || t[p].Kind == Kind.Bracket || t[p].Kind == Kind.Quoted))
                {
                    var last = n >= 0 && IsPunct(t[n], "(") ? Close(t, n) : i;
                    t[last].Text += " COLLATE NOCASE";
                    i = last;
                }
            }
        }

        /// <summary>
        /// Dates written as text ('03/01/2020 23:59:59', '3/1/2020 10:00:00 AM') where a date
        /// column takes or meets them: rewritten in the form the dates are stored in, so that they
        /// compare as dates.
        /// </summary>
        private static void Dates(List<Token> t, Func<ISet<string>> dateColumns)
        {
            if (!t.Any(x => x.Kind == Kind.String && DateLiteral(x.Text) != null)) return;
            var dates = dateColumns();
            if (dates.Count == 0) return;

            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].Kind != Kind.String) continue;
                var p = Prev(t, i);
                var n = Next(t, i);
                string column = null;
                // A text is read as a date only when it sits right beside a comparison operator
                // with a date column, or by position in INSERT ... VALUES. In BETWEEN, in IN, or
                // next to an expression, it stays as written, though SQL Server converts it
                // against a datetime column there too.
                if (p >= 0 && t[p].Kind == Kind.Punct && Comparisons.Contains(t[p].Text)) column = ColumnBefore(t, Prev(t, p));
                if (column == null && n >= 0 && t[n].Kind == Kind.Punct && Comparisons.Contains(t[n].Text)) column = ColumnAfter(t, Next(t, n));
                if (column != null && dates.Contains(column))
                {
                    t[i].Text = DateLiteral(t[i].Text) ?? t[i].Text;
                }
            }

            // INSERT INTO T (a, b, ...) VALUES (x, y, ...): by position.
            for (int i = 0; i < t.Count; i++)
            {
                if (!Is(t[i], "insert")) continue;
                var open = i;
                while (open >= 0 && open < t.Count && !IsPunct(t[open], "(") && !Is(t[open], "values") && !Is(t[open], "select")) open = Next(t, open);
                if (open < 0 || open >= t.Count || !IsPunct(t[open], "(")) continue;
                var close = Close(t, open);
                var columns = Items(t, open, close).Select(r => Name(t[r.Item1])).ToList();
                var values = Next(t, close);
                if (values < 0 || !Is(t[values], "values")) continue;
                var vopen = Next(t, values);
                if (vopen < 0 || !IsPunct(t[vopen], "(")) continue;
                var items = Items(t, vopen, Close(t, vopen));
                for (int k = 0; k < items.Count && k < columns.Count; k++)
                {
                    var v = items[k];
                    if (v.Item1 == v.Item2 && t[v.Item1].Kind == Kind.String && columns[k] != null && dates.Contains(columns[k]))
                    {
                        t[v.Item1].Text = DateLiteral(t[v.Item1].Text) ?? t[v.Item1].Text;
                    }
                }
            }
        }

        /// <summary>The first and last significant token of each comma-separated item in ( ).</summary>
        private static List<Tuple<int, int>> Items(List<Token> t, int open, int close)
        {
            var items = new List<Tuple<int, int>>();
            int start = -1, last = -1, depth = 0;
            for (int k = open + 1; k < close; k++)
            {
                if (t[k].Kind == Kind.Space || t[k].Kind == Kind.Comment || t[k].Kind == Kind.Deleted) continue;
                if (IsPunct(t[k], "(")) depth++;
                if (IsPunct(t[k], ")")) depth--;
                if (IsPunct(t[k], ",") && depth == 0)
                {
                    items.Add(Tuple.Create(start, last));
                    start = -1;
                    continue;
                }
                if (start < 0) start = k;
                last = k;
            }
            if (start >= 0) items.Add(Tuple.Create(start, last));
            return items;
        }

        private static string ColumnBefore(List<Token> t, int i)
        {
            return i >= 0 ? Name(t[i]) : null;
        }

        private static string ColumnAfter(List<Token> t, int i)
        {
            if (i < 0) return null;
            var n = Next(t, i);
            while (n >= 0 && IsPunct(t[n], ".") && Next(t, n) >= 0)
            {
                i = Next(t, n);
                n = Next(t, i);
            }
            return Name(t[i]);
        }

        internal static string Name(Token token)
        {
            if (token.Kind == Kind.Ident) return token.Text.ToLowerInvariant();
            if (token.Kind == Kind.Bracket || token.Kind == Kind.Quoted) return token.Text.Substring(1, token.Text.Length - 2).ToLowerInvariant();
            return null;
        }

        private static readonly string[] DateFormats =
        {
            "M/d/yyyy H:mm:ss", "M/d/yyyy h:mm:ss tt", "M/d/yyyy h:mm tt", "M/d/yyyy H:mm", "M/d/yyyy",
            "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd"
        };

        /// <summary>A date written as text, in the stored form; null when the text is no date.</summary>
        private static string DateLiteral(string literal)
        {
            if (literal.Length < 2 || literal[0] != '\'') return null;
            var text = literal.Substring(1, literal.Length - 2).Trim();
            // SQL Server reads an empty string as the date 1900-01-01.
            if (text.Length == 0) return "'" + TSqlFunctions.Format(new DateTime(1900, 1, 1)) + "'";
            DateTime value;
            // SQL Server reads such text by the session's date format and language. Here the en-US
            // forms are tried first, and only other text falls back to the process's current
            // culture. So '01/03/2020' is always 3 January here, even where SET DATEFORMAT dmy
            // makes SQL Server read 1 March.
            if (!DateTime.TryParseExact(text, DateFormats, CultureInfo.GetCultureInfo("en-US"), DateTimeStyles.None, out value)
                && !DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out value))
            {
                return null;
            }
            return "'" + TSqlFunctions.Format(value) + "'";
        }

        internal static List<Token> Tokenize(string s)
        {
            var tokens = new List<Token>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                int start = i;
                Kind kind;
                if (char.IsWhiteSpace(c))
                {
                    while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
                    kind = Kind.Space;
                }
                else if (c == '-' && i + 1 < s.Length && s[i + 1] == '-')
                {
                    while (i < s.Length && s[i] != '\n') i++;
                    kind = Kind.Comment;
                }
                else if (c == '/' && i + 1 < s.Length && s[i + 1] == '*')
                {
                    var end = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? s.Length : end + 2;
                    kind = Kind.Comment;
                }
                else if (c == '\'' || c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : c;
                    i++;
                    while (i < s.Length)
                    {
                        if (s[i] == close)
                        {
                            if (i + 1 < s.Length && s[i + 1] == close) { i += 2; continue; }
                            i++;
                            break;
                        }
                        i++;
                    }
                    kind = c == '\'' ? Kind.String : c == '[' ? Kind.Bracket : Kind.Quoted;
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
                {
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '.')) i++;
                    kind = Kind.Number;
                }
                else if (char.IsLetter(c) || c == '_' || c == '@' || c == '#' || c == '$')
                {
                    i++;
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '#' || s[i] == '$')) i++;
                    kind = c == '@' ? Kind.Variable : Kind.Ident;
                }
                else
                {
                    var two = i + 1 < s.Length ? s.Substring(i, 2) : null;
                    i += two == ">=" || two == "<=" || two == "<>" || two == "!=" || two == "||" ? 2 : 1;
                    kind = Kind.Punct;
                }
                tokens.Add(new Token(kind, s.Substring(start, i - start)));
            }
            return tokens;
        }

        internal static string Join(IEnumerable<Token> tokens)
        {
            var sb = new StringBuilder();
            foreach (var token in tokens)
            {
                if (token.Kind != Kind.Deleted) sb.Append(token.Text);
            }
            return sb.ToString();
        }

        private static bool Significant(Token token)
        {
            return token.Kind != Kind.Space && token.Kind != Kind.Comment && token.Kind != Kind.Deleted;
        }

        internal static int Next(List<Token> t, int i)
        {
            for (int k = i + 1; k < t.Count; k++) if (Significant(t[k])) return k;
            return -1;
        }

        internal static int Prev(List<Token> t, int i)
        {
            for (int k = i - 1; k >= 0; k--) if (Significant(t[k])) return k;
            return -1;
        }

        /// <summary>The ) that closes the ( at open (the last token if none does).</summary>
        internal static int Close(List<Token> t, int open)
        {
            int depth = 0;
            for (int k = open; k < t.Count; k++)
            {
                if (IsPunct(t[k], "(")) depth++;
                else if (IsPunct(t[k], ")") && --depth == 0) return k;
            }
            return t.Count - 1;
        }

        private static int Open(List<Token> t, int close)
        {
            int depth = 0;
            for (int k = close; k >= 0; k--)
            {
                if (IsPunct(t[k], ")")) depth++;
                else if (IsPunct(t[k], "(") && --depth == 0) return k;
            }
            return 0;
        }

        private static void Delete(List<Token> t, int from, int to)
        {
            for (int k = from; k <= to; k++) t[k].Kind = Kind.Deleted;
        }

        internal static bool Is(Token token, string word)
        {
            return token.Kind == Kind.Ident && token.Text.Equals(word, StringComparison.OrdinalIgnoreCase);
        }

        internal static bool IsPunct(Token token, string text)
        {
            return token.Kind == Kind.Punct && token.Text == text;
        }
    }
}
