// Stand-in for SQL Server: what SQLite cannot take as one statement. A T-SQL batch with variables
// and control flow (DECLARE @t TABLE, DECLARE @v type [= value], SET @v = ..., WHILE, IF/ELSE,
// BEGIN ... END, @@ROWCOUNT, SET NOCOUNT) is run statement by statement on the command's
// connection, each statement rewritten by TSqlRewriter, the variables bound as parameters and the
// table variables kept as temporary tables for the batch. CREATE PROCEDURE keeps the procedure's
// text in the database file (table __procedures); a call `[Name] @p = value, ...` or
// `EXEC [Name] @p = value, ...` runs its body with the parameters bound. The result sets of the
// batch are read into memory and handed back as SQL Server's client would read them.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using System.Threading;
using static SqlServerOnSqlite.TSqlRewriter;

namespace SqlServerOnSqlite
{
    internal static class TSqlBatch
    {
        private const string ProcedureTable = "__procedures";
        private static long _tableNumber;

        // Words that begin a statement of their own; a statement without ; ends before one.
        private static readonly string[] Starts =
        {
            "select", "insert", "update", "delete", "declare", "set", "if", "else", "while", "begin", "end", "exec"
        };

        /// <summary>True for the SQL that this runner answers rather than SQLite.</summary>
        public static bool Handles(string sql)
        {
            if (string.IsNullOrEmpty(sql)) return false;
            var t = Tokenize(sql);
            var first = Next(t, -1);
            if (first < 0) return false;
            if (IsCreateProcedure(t, first) || IsCall(t, first)) return true;
            return t.Any(x => Is(x, "while") || Is(x, "if") || Is(x, "declare"));
        }

        public static int ExecuteNonQuery(SqliteCommand command)
        {
            var run = Run(command);
            // SET NOCOUNT is parsed and ignored, so this adds up every row change even under SET
            // NOCOUNT ON, where SQL Server's ExecuteNonQuery returns -1.
            return run.Affected;
        }

        public static object ExecuteScalar(SqliteCommand command)
        {
            var run = Run(command);
            var first = run.Results.FirstOrDefault();
            return first == null || first.Rows.Count == 0 || first.Columns.Count == 0 ? null : first.Rows[0][0];
        }

        public static DbDataReader ExecuteReader(SqliteCommand command)
        {
            var run = Run(command);
            return new DataTableReader(run.Results.Count > 0 ? run.Results.ToArray() : new[] { new DataTable() });
        }

        private static Runner Run(SqliteCommand command)
        {
            var runner = new Runner(command);
            var scope = new Scope();
            foreach (SQLiteParameter parameter in command.Inner.Parameters)
            {
                var name = parameter.ParameterName.StartsWith("@") ? parameter.ParameterName : "@" + parameter.ParameterName;
                scope.Variables[name] = new Variable { Value = parameter.Value ?? DBNull.Value };
            }
            var t = Tokenize(command.CommandText);
            var first = Next(t, -1);
            if (IsCreateProcedure(t, first))
            {
                runner.CreateProcedure(t, first);
                return runner;
            }
            var parser = new Parser(t);
            var statements = IsCall(t, first) && !Is(t[first], "exec")
                ? new List<Node> { parser.Call(first) }
                : parser.Statements();
            runner.RunScope(statements, scope);
            return runner;
        }

        private static bool IsCreateProcedure(List<Token> t, int first)
        {
            var n = first >= 0 ? Next(t, first) : -1;
            return n >= 0 && Is(t[first], "create") && Is(t[n], "procedure");
        }

        /// <summary>EXEC [Name] ..., or a batch that begins with a procedure's [Name] and its @parameters.</summary>
        private static bool IsCall(List<Token> t, int first)
        {
            if (first < 0) return false;
            if (Is(t[first], "exec")) return true;
            var n = Next(t, first);
            return t[first].Kind == Kind.Bracket && n >= 0 && t[n].Kind == Kind.Variable;
        }

        // ---- the statements ----

        private abstract class Node { }

        private sealed class Block : Node { public List<Node> Body = new List<Node>(); }

        private sealed class Loop : Node { public List<Token> Condition; public Node Body; }

        private sealed class Branch : Node { public List<Token> Condition; public Node Then; public Node Else; }

        private sealed class Declare : Node { public string Name; public string Type; public List<Token> Value; public List<Token> Table; }

        private sealed class Assign : Node { public string Name; public List<Token> Value; }

        private sealed class Nothing : Node { }

        private sealed class Call : Node { public string Name; public List<KeyValuePair<string, List<Token>>> Arguments = new List<KeyValuePair<string, List<Token>>>(); }

        private sealed class Statement : Node { public List<Token> Tokens; public bool Reads; }

        /// <summary>Splits T-SQL into statements; T-SQL needs no ; between them.</summary>
        private sealed class Parser
        {
            private readonly List<Token> _t;
            private int _p;

            public Parser(List<Token> t) { _t = t; _p = Next(t, -1); }

            public List<Node> Statements()
            {
                var list = new List<Node>();
                while (_p >= 0) list.Add(Parse());
                return list;
            }

            private Token Current { get { return _t[_p]; } }

            private void Advance() { _p = Next(_t, _p); }

            private Node Parse()
            {
                if (IsPunct(Current, ";")) { Advance(); return new Nothing(); }
                if (Is(Current, "begin"))
                {
                    Advance();
                    var block = new Block();
                    while (_p >= 0 && !Is(Current, "end")) block.Body.Add(Parse());
                    if (_p < 0) throw new InvalidOperationException("BEGIN without END");
                    Advance();
                    return block;
                }
                if (Is(Current, "while"))
                {
                    Advance();
                    var condition = Expression(false);
                    return new Loop { Condition = condition, Body = Parse() };
                }
                if (Is(Current, "if"))
                {
                    Advance();
                    var branch = new Branch { Condition = Expression(false) };
                    branch.Then = Parse();
                    if (_p >= 0 && Is(Current, "else"))
                    {
                        Advance();
                        branch.Else = Parse();
                    }
                    return branch;
                }
                if (Is(Current, "declare")) return Declaration();
                if (Is(Current, "set"))
                {
                    var n = Next(_t, _p);
                    var eq = n >= 0 ? Next(_t, n) : -1;
                    Advance();
                    if (n >= 0 && _t[n].Kind == Kind.Variable && eq >= 0 && IsPunct(_t[eq], "="))
                    {
                        var name = _t[n].Text;
                        _p = Next(_t, eq);
                        return new Assign { Name = name, Value = Expression(false) };
                    }
                    Expression(false); // SET NOCOUNT ON and the like: nothing to do here.
                    return new Nothing();
                }
                if (Is(Current, "exec"))
                {
                    Advance();
                    return Call(_p);
                }
                // BREAK, CONTINUE, RETURN and PRINT have no case here and are handed to Sql as
                // ordinary statements for SQLite, whereas SQL Server runs them as loop exits,
                // procedure returns and messages.
                return Sql();
            }

            /// <summary>[Name] @p = value, ... from the token at start to the statement's end.</summary>
            public Node Call(int start)
            {
                _p = start;
                var call = new Call { Name = Name(Current) };
                Advance();
                while (_p >= 0 && !IsStart(_p) && !IsPunct(Current, ";"))
                {
                    var name = Current.Text;
                    _p = Next(_t, Next(_t, _p));
                    call.Arguments.Add(new KeyValuePair<string, List<Token>>(name, Expression(true)));
                    if (_p >= 0 && IsPunct(Current, ",")) Advance();
                }
                if (_p >= 0 && IsPunct(Current, ";")) Advance();
                return call;
            }

            private Node Declaration()
            {
                Advance();
                var declare = new Declare { Name = Current.Text };
                Advance();
                if (Is(Current, "table"))
                {
                    Advance();
                    var close = Close(_t, _p);
                    declare.Table = _t.GetRange(_p, close - _p + 1);
                    _p = Next(_t, close);
                }
                else
                {
                    declare.Type = Current.Text;
                    Advance();
                    if (_p >= 0 && IsPunct(Current, "="))
                    {
                        Advance();
                        declare.Value = Expression(false);
                    }
                }
                if (_p >= 0 && IsPunct(Current, ";")) Advance();
                return declare;
            }

            /// <summary>A condition or value: up to the next statement (or , when asked).</summary>
            private List<Token> Expression(bool stopAtComma)
            {
                var start = _p;
                int depth = 0, cases = 0, last = -1;
                while (_p >= 0)
                {
                    if (IsPunct(Current, "(")) depth++;
                    else if (IsPunct(Current, ")")) depth--;
                    else if (Is(Current, "case")) cases++;
                    else if (Is(Current, "end") && cases > 0) cases--;
                    else if (depth == 0 && cases == 0 && (IsStart(_p) || IsPunct(Current, ";") || (stopAtComma && IsPunct(Current, ",")))) break;
                    last = _p;
                    Advance();
                }
                return last < 0 ? new List<Token>() : _t.GetRange(start, last - start + 1);
            }

            /// <summary>One SELECT/INSERT/UPDATE/DELETE/... statement.</summary>
            private Node Sql()
            {
                var start = _p;
                var kind = Current.Text.ToLowerInvariant();
                bool selected = false, set = false;
                int depth = 0, cases = 0, last = _p;
                Advance();
                while (_p >= 0)
                {
                    if (IsPunct(Current, "(")) depth++;
                    else if (IsPunct(Current, ")")) depth--;
                    else if (Is(Current, "case")) cases++;
                    else if (Is(Current, "end") && cases > 0) cases--;
                    else if (depth == 0 && cases == 0)
                    {
                        if (IsPunct(Current, ";")) { Advance(); break; }
                        if (IsStart(_p))
                        {
                            var p = Prev(_t, _p);
                            if (Is(Current, "select") && (Is(_t[p], "union") || Is(_t[p], "all") || Is(_t[p], "except") || Is(_t[p], "intersect")
                                || (kind == "insert" && !selected)))
                            {
                                selected = true;
                            }
                            else if (Is(Current, "set") && kind == "update" && !set)
                            {
                                set = true;
                            }
                            else break;
                        }
                        else if (Is(Current, "values") && kind == "insert") selected = true;
                    }
                    last = _p;
                    Advance();
                }
                return new Statement { Tokens = _t.GetRange(start, last - start + 1), Reads = kind == "select" };
            }

            private bool IsStart(int i)
            {
                return _t[i].Kind == Kind.Ident && Starts.Contains(_t[i].Text.ToLowerInvariant());
            }
        }

        // ---- running them ----

        private sealed class Variable
        {
            public string Type;
            public object Value = DBNull.Value;
            public string Table;
        }

        private sealed class Scope
        {
            public readonly Dictionary<string, Variable> Variables = new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase);
        }

        private sealed class Runner
        {
            private readonly SqliteCommand _command;
            public readonly List<DataTable> Results = new List<DataTable>();
            public int Affected = -1;
            private long _rowCount;

            public Runner(SqliteCommand command) { _command = command; }

            private SQLiteConnection Connection { get { return _command.Inner.Connection; } }

            /// <summary>A command of the stand-in's own SQL, straight to SQLite.</summary>
            private SQLiteCommand Own(string sql, params SQLiteParameter[] parameters)
            {
                var command = new SQLiteCommand(sql, Connection, _command.Inner.Transaction);
                command.Parameters.AddRange(parameters);
                return command;
            }

            public void CreateProcedure(List<Token> t, int first)
            {
                var name = Next(t, Next(t, first));
                var text = Join(t.GetRange(first, t.Count - first)).Trim();
                using (var create = Own("CREATE TABLE IF NOT EXISTS " + ProcedureTable + " (Name TEXT PRIMARY KEY COLLATE NOCASE, Definition TEXT NOT NULL)"))
                {
                    create.ExecuteNonQuery();
                }
                var sql = "INSERT INTO " + ProcedureTable + " (Name, Definition) VALUES (@name, @definition)";
                using (var store = Own(sql, new SQLiteParameter("@name", Name(t[name])), new SQLiteParameter("@definition", text)))
                {
                    store.ExecuteNonQuery();
                }
            }

            public void RunScope(List<Node> statements, Scope scope)
            {
                try
                {
                    foreach (var statement in statements) Execute(statement, scope);
                }
                finally
                {
                    foreach (var table in scope.Variables.Values.Where(v => v.Table != null))
                    {
                        try
                        {
                            using (var drop = Own("DROP TABLE IF EXISTS temp.\"" + table.Table + "\"")) drop.ExecuteNonQuery();
                        }
                        catch (SQLiteException)
                        {
                            // A failed transaction has taken the table with it.
                        }
                    }
                }
            }

            private void Execute(Node node, Scope scope)
            {
                var block = node as Block;
                if (block != null)
                {
                    foreach (var child in block.Body) Execute(child, scope);
                    return;
                }
                var loop = node as Loop;
                if (loop != null)
                {
                    while (IsTrue(loop.Condition, scope)) Execute(loop.Body, scope);
                    return;
                }
                var branch = node as Branch;
                if (branch != null)
                {
                    if (IsTrue(branch.Condition, scope)) Execute(branch.Then, scope);
                    else if (branch.Else != null) Execute(branch.Else, scope);
                    return;
                }
                var declare = node as Declare;
                if (declare != null)
                {
                    // A DECLARE inside a WHILE body runs again on every pass and so throws here on
                    // the second pass; SQL Server accepts it and declares the variable once for
                    // the batch.
                    if (scope.Variables.ContainsKey(declare.Name)) throw new InvalidOperationException("The variable name '" + declare.Name + "' has already been declared.");
                    var variable = new Variable { Type = declare.Type };
                    scope.Variables[declare.Name] = variable;
                    if (declare.Table != null)
                    {
                        variable.Table = declare.Name + "#" + Interlocked.Increment(ref _tableNumber);
                        Run("CREATE TABLE temp.\"" + variable.Table + "\" " + Join(declare.Table), scope, false);
                    }
                    else if (declare.Value != null)
                    {
                        variable.Value = Coerce(Evaluate(declare.Value, scope), variable.Type);
                    }
                    return;
                }
                var assign = node as Assign;
                if (assign != null)
                {
                    var variable = Find(scope, assign.Name);
                    variable.Value = Coerce(Evaluate(assign.Value, scope), variable.Type);
                    _rowCount = 1;
                    return;
                }
                var call = node as Call;
                if (call != null)
                {
                    Invoke(call, scope);
                    return;
                }
                var statement = node as Statement;
                if (statement != null)
                {
                    // SELECT @v = column FROM ... runs as a query with @v bound as a parameter, so
                    // it returns a result set and leaves @v unchanged, whereas SQL Server assigns
                    // the variable and returns no rows.
                    Run(Text(statement.Tokens, scope), scope, statement.Reads);
                }
            }

            private static Variable Find(Scope scope, string name)
            {
                Variable variable;
                if (!scope.Variables.TryGetValue(name, out variable)) throw new InvalidOperationException("Must declare the scalar variable \"" + name + "\".");
                return variable;
            }

            /// <summary>The statement's text: table variables by their tables, @@ROWCOUNT by its value.</summary>
            private string Text(List<Token> tokens, Scope scope)
            {
                return Join(tokens.Select(token =>
                {
                    if (token.Kind != Kind.Variable) return token;
                    if (token.Text.Equals("@@rowcount", StringComparison.OrdinalIgnoreCase)) return new Token(Kind.Number, _rowCount.ToString(CultureInfo.InvariantCulture));
                    Variable variable;
                    if (scope.Variables.TryGetValue(token.Text, out variable) && variable.Table != null) return new Token(Kind.Quoted, "\"" + variable.Table + "\"");
                    return token;
                }));
            }

            /// <summary>Runs one statement through the program's path (rewritten from T-SQL).</summary>
            private void Run(string sql, Scope scope, bool reads)
            {
                using (var command = new SqliteCommand(new SQLiteCommand(sql, Connection, _command.Inner.Transaction), (SqliteConnection)_command.Connection))
                {
                    command.CommandTimeout = _command.CommandTimeout;
                    foreach (var token in Tokenize(sql).Where(x => x.Kind == Kind.Variable).Select(x => x.Text).Distinct())
                    {
                        command.Inner.Parameters.Add(new SQLiteParameter(token, Find(scope, token).Value));
                    }
                    if (reads)
                    {
                        using (var reader = command.ExecuteReader())
                        {
                            var table = Read(reader);
                            Results.Add(table);
                            _rowCount = table.Rows.Count;
                        }
                    }
                    else
                    {
                        var count = command.ExecuteNonQuery();
                        _rowCount = Math.Max(count, 0);
                        if (count >= 0 && !IsDdl(sql)) Affected = Math.Max(Affected, 0) + count;
                    }
                }
            }

            private object Evaluate(List<Token> expression, Scope scope)
            {
                if (expression.Count == 1 && expression[0].Kind == Kind.Variable && !expression[0].Text.StartsWith("@@")) return Find(scope, expression[0].Text).Value;
                var before = Results.Count;
                var rowCount = _rowCount;
                // Wrapped as SELECT expr, a scalar subquery that matches several rows gives its
                // first row's value here, where SQL Server stops with an error that the subquery
                // returned more than one value.
                Run("SELECT " + Text(expression, scope), scope, true);
                var table = Results[before];
                Results.RemoveAt(before);
                _rowCount = rowCount;
                return table.Rows.Count == 0 ? DBNull.Value : table.Rows[0][0];
            }

            private bool IsTrue(List<Token> condition, Scope scope)
            {
                var value = Evaluate(new[] { new Token(Kind.Space, "CASE WHEN ") }.Concat(condition).Concat(new[] { new Token(Kind.Space, " THEN 1 ELSE 0 END") }).ToList(), scope);
                return Convert.ToInt64(value, CultureInfo.InvariantCulture) == 1;
            }

            /// <summary>Runs a stored procedure's body with its parameters bound.</summary>
            private void Invoke(Call call, Scope caller)
            {
                string definition = null;
                using (var exists = Own("SELECT count(*) FROM sqlite_master WHERE type = 'table' AND name = @table", new SQLiteParameter("@table", ProcedureTable)))
                {
                    if (Convert.ToInt64(exists.ExecuteScalar()) > 0)
                    {
                        using (var find = Own("SELECT Definition FROM " + ProcedureTable + " WHERE Name = @name", new SQLiteParameter("@name", call.Name)))
                        {
                            definition = find.ExecuteScalar() as string;
                        }
                    }
                }
                if (definition == null) throw new InvalidOperationException("Could not find stored procedure '" + call.Name + "'.");

                var t = Tokenize(definition);
                // CREATE PROCEDURE [Name] @name type, ... AS
                var p = Next(t, Next(t, Next(t, Next(t, -1))));
                var scope = new Scope();
                while (p >= 0 && t[p].Kind == Kind.Variable)
                {
                    var name = t[p].Text;
                    p = Next(t, p);
                    // A parameter with a default (= value) or marked OUTPUT ends this loop on a
                    // token that is not AS, so the call throws; SQL Server accepts both.
                    scope.Variables[name] = new Variable { Type = t[p].Text };
                    p = Next(t, p);
                    if (IsPunct(t[p], "(")) p = Next(t, Close(t, p));
                    if (IsPunct(t[p], ",")) p = Next(t, p);
                }
                if (p < 0 || !Is(t[p], "as")) throw new InvalidOperationException("Procedure " + call.Name + " has no AS");

                // Parameters the call does not name stay NULL, whereas SQL Server stops with an
                // error for a parameter that has no default and was not supplied.
                foreach (var argument in call.Arguments)
                {
                    Variable variable;
                    if (!scope.Variables.TryGetValue(argument.Key, out variable))
                        throw new InvalidOperationException("Procedure or function " + call.Name + " has no parameter " + argument.Key + ".");
                    variable.Value = Coerce(Evaluate(argument.Value, caller), variable.Type);
                }

                var body = new Parser(t.GetRange(0, t.Count).Select((x, i) => i <= p ? new Token(Kind.Deleted, x.Text) : x).ToList()).Statements();
                RunScope(body, scope);
            }
        }

        /// <summary>A value in the form SQL Server holds a variable of the type in.</summary>
        private static object Coerce(object value, string type)
        {
            if (value == null || value is DBNull || type == null) return value ?? DBNull.Value;
            var name = type.ToLowerInvariant();
            // The type arrives without its length, so text longer than n stays whole in a
            // varchar(n), where SQL Server cuts it to n characters on assignment.
            if (name.Contains("char") || name.Contains("text")) return Convert.ToString(value, CultureInfo.InvariantCulture);
            if (name.Contains("date") || name.Contains("time"))
            {
                return value is DateTime ? value : DateTime.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.GetCultureInfo("en-US"));
            }
            if (name == "bit")
            {
                var text = value as string;
                if (text != null && (text.Equals("true", StringComparison.OrdinalIgnoreCase) || text.Equals("false", StringComparison.OrdinalIgnoreCase)))
                    return text.Equals("true", StringComparison.OrdinalIgnoreCase) ? 1L : 0L;
                return Convert.ToDecimal(value, CultureInfo.InvariantCulture) != 0 ? 1L : 0L;
            }
            // Convert.ToInt64 rounds a fraction to the nearest whole number, ties to even (1.7
            // gives 2, 2.5 gives 2), where SQL Server drops the fraction when it turns a decimal
            // into an int (1.7 gives 1).
            if (name.EndsWith("int")) return Convert.ToInt64(value, CultureInfo.InvariantCulture);
            // decimal, numeric and money become double and lose the exact digits SQL Server keeps:
            // 12345678901234567.89 is held as 12345678901234568.
            if (name == "decimal" || name == "numeric" || name == "money" || name == "float" || name == "real") return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            return value;
        }

        /// <summary>A result set read whole, each value as SQLite's reader gives it.</summary>
        private static DataTable Read(DbDataReader reader)
        {
            var rows = new List<object[]>();
            while (reader.Read())
            {
                var values = new object[reader.FieldCount];
                reader.GetValues(values);
                rows.Add(values);
            }
            var table = new DataTable();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                var types = rows.Select(r => r[i]).Where(v => !(v is DBNull)).Select(v => v.GetType()).Distinct().ToList();
                var name = reader.GetName(i);
                // Repeated names get 1, 2, ... appended (Id, Id gives Id, Id1) because a DataTable
                // needs unique names; SqlDataReader returns both columns as Id.
                for (int k = 1; table.Columns.Contains(name); k++) name = reader.GetName(i) + k;
                // Column types come from the values read: a column that is all NULL, or that mixes
                // types, becomes object, where SQL Server's reader gives each column its declared
                // type.
                table.Columns.Add(name, types.Count == 1 ? types[0] : typeof(object));
            }
            foreach (var row in rows) table.Rows.Add(row);
            return table;
        }

    }
}
