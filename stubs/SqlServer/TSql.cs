// Stand-in for Microsoft SQL Server, SQL side: runs the T-SQL that the library sends on PostgreSQL.
// The SQL goes to PostgreSQL unchanged but for the forms the library and its schema use: SELECT TOP n,
// SQL Server's order of NULLs, a number glued to the next keyword, the T-SQL types, and batches
// with variables (DECLARE, SET, SELECT @v = ..., IF ... BEGIN ... END), which are run statement by
// statement here. ISNULL, LEN and + on strings are functions and an operator installed in PostgreSQL.
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStub;

sealed class ResultSet
{
    public string[] Names;
    public ColumnKind[] Kinds;
    public List<object[]> Rows = new();
}

sealed class TSqlSession : IDisposable
{
    const RegexOptions I = RegexOptions.IgnoreCase;

    /// <summary>
    /// ISNULL(a, b) has a's type with b converted to it, as in SQL Server: ISNULL(datetime, '') is
    /// 1900-01-01. LEN ignores trailing spaces; + joins strings.
    /// </summary>
    const string Compatibility = """
        CREATE OR REPLACE FUNCTION isnull(a text, b text) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT coalesce(a, b)';
        CREATE OR REPLACE FUNCTION isnull(a text, b integer) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT coalesce(a, b::text)';
        CREATE OR REPLACE FUNCTION isnull(a integer, b integer) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT coalesce(a, b)';
        CREATE OR REPLACE FUNCTION isnull(a bigint, b bigint) RETURNS bigint LANGUAGE sql IMMUTABLE AS 'SELECT coalesce(a, b)';
        CREATE OR REPLACE FUNCTION isnull(a double precision, b double precision) RETURNS double precision LANGUAGE sql IMMUTABLE AS 'SELECT coalesce(a, b)';
        CREATE OR REPLACE FUNCTION isnull(a timestamp, b text) RETURNS timestamp LANGUAGE sql IMMUTABLE
            AS 'SELECT coalesce(a, CASE WHEN b = '''' THEN timestamp ''1900-01-01'' ELSE b::timestamp END)';
        CREATE OR REPLACE FUNCTION len(a text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT length(rtrim(a))';
        DO $$ BEGIN
            CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);
        EXCEPTION WHEN duplicate_function THEN NULL;
        END $$;
        """;

    readonly NpgsqlConnection connection;

    public long RecordsAffected { get; private set; }

    public TSqlSession(string postgres)
    {
        connection = new NpgsqlConnection(postgres);
        connection.Open();
    }

    public void Dispose() => connection.Dispose();

    public void InstallCompatibility()
    {
        using var command = new NpgsqlCommand(Compatibility, connection);
        command.ExecuteNonQuery();
    }

    public List<ResultSet> Execute(string sql, Dictionary<string, object> parameters)
    {
        RecordsAffected = 0;
        var results = new List<ResultSet>();
        var masked = new MaskedSql(sql);
        var variables = new Dictionary<string, object>(parameters, StringComparer.OrdinalIgnoreCase);
        // Only a batch whose first word is DECLARE is run statement by statement here. A batch
        // that starts with SET or IF goes to PostgreSQL whole, while SQL Server runs either kind.
        if (Regex.IsMatch(masked.Code, @"^\s*DECLARE\b", I)) new Script(this, masked, variables, results).Run();
        else Query(masked, masked.Code, variables, results);
        return results;
    }

    /// <summary>Runs masked T-SQL on PostgreSQL with the variables as parameters.</summary>
    public void Query(MaskedSql masked, string code, Dictionary<string, object> variables, List<ResultSet> results)
    {
        using var command = new NpgsqlCommand(masked.Restore(Translate(code)), connection);
        foreach (var (name, value) in variables)
        {
            var parameter = new NpgsqlParameter(name, value ?? DBNull.Value);
            // Strings and NULLs take their type from where they stand, as SQL Server converts them.
            if (value is null or string) parameter.NpgsqlDbType = NpgsqlDbType.Unknown;
            command.Parameters.Add(parameter);
        }
        using var reader = command.ExecuteReader();
        do
        {
            if (reader.FieldCount == 0) continue;
            var result = new ResultSet { Names = new string[reader.FieldCount], Kinds = new ColumnKind[reader.FieldCount] };
            for (int i = 0; i < reader.FieldCount; i++)
            {
                result.Names[i] = reader.GetName(i) == "?column?" ? "" : reader.GetName(i);
                result.Kinds[i] = KindOf(reader.GetFieldType(i));
            }
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                for (int i = 0; i < row.Length; i++)
                    row[i] = reader.IsDBNull(i) ? null : reader.GetValue(i) is DateTimeOffset offset ? offset.DateTime : reader.GetValue(i);
                result.Rows.Add(row);
            }
            results.Add(result);
        } while (reader.NextResult());
        RecordsAffected += Math.Max(0, reader.RecordsAffected);
    }

    /// <summary>
    /// decimal columns come back as Float8, so the client reads a double. SQL Server would send a
    /// decimal for a DECIMAL column.
    /// </summary>
    static ColumnKind KindOf(Type type) =>
        type == typeof(int) ? ColumnKind.Int4 :
        type == typeof(long) ? ColumnKind.Int8 :
        type == typeof(short) ? ColumnKind.Int2 :
        type == typeof(bool) ? ColumnKind.Bit :
        type == typeof(double) || type == typeof(float) || type == typeof(decimal) ? ColumnKind.Float8 :
        type == typeof(DateTime) || type == typeof(DateTimeOffset) ? ColumnKind.DateTime :
        ColumnKind.String;

    /// <summary>Rewrites the T-SQL forms PostgreSQL reads otherwise; string literals are masked.</summary>
    public static string Translate(string code)
    {
        // "e.id = 3ORDER BY" reads as "3 ORDER BY" in SQL Server.
        code = Regex.Replace(code, @"(?<![\w.@#$\u0001])(\d+(?:\.\d+)?)(?=[A-Za-z_])", "$1 ");
        code = Regex.Replace(code, @"\bdatetime\b", "timestamp", I);
        code = Regex.Replace(code, @"\bfloat\b", "double precision", I);
        code = NullsFirst(code);
        return TopToLimit(code);
    }

    /// <summary>SQL Server sorts NULLs first when ascending, last when descending.</summary>
    static string NullsFirst(string code)
    {
        var matches = Regex.Matches(code, @"\bORDER\s+BY\b", I);
        for (int m = matches.Count - 1; m >= 0; m--)
        {
            int start = matches[m].Index + matches[m].Length;
            int end = ScopeEnd(code, start);
            var items = SplitTopLevel(code.Substring(start, end - start), ',').Select(item =>
            {
                string trimmed = item.TrimEnd();
                if (Regex.IsMatch(trimmed, @"\bNULLS\s+(FIRST|LAST)$", I)) return item;
                return trimmed + (Regex.IsMatch(trimmed, @"\bDESC$", I) ? " NULLS LAST" : " NULLS FIRST") + item.Substring(trimmed.Length);
            });
            code = code.Substring(0, start) + string.Join(",", items) + code.Substring(end);
        }
        return code;
    }

    /// <summary>SELECT TOP n ... becomes SELECT ... LIMIT n at the end of that SELECT.</summary>
    static string TopToLimit(string code)
    {
        // Only a literal count is rewritten. TOP (@n), TOP n PERCENT and WITH TIES reach
        // PostgreSQL unchanged, while SQL Server accepts them.
        var matches = Regex.Matches(code, @"\bSELECT\s+(?:DISTINCT\s+)?(TOP\s*\(?\s*(\d+)\s*\)?\s+)", I);
        for (int m = matches.Count - 1; m >= 0; m--)
        {
            var top = matches[m].Groups[1];
            int end = ScopeEnd(code, top.Index + top.Length);
            code = code.Substring(0, top.Index) + code.Substring(top.Index + top.Length, end - top.Index - top.Length)
                + " LIMIT " + matches[m].Groups[2].Value + code.Substring(end);
        }
        return code;
    }

    /// <summary>Where the clause or SELECT starting at start ends: its closing parenthesis, a ';' or the end.</summary>
    static int ScopeEnd(string code, int start)
    {
        int depth = 0;
        for (int i = start; i < code.Length; i++)
        {
            if (code[i] == '(') depth++;
            else if (code[i] == ')' && depth-- == 0) return i;
            else if (code[i] == ';' && depth == 0) return i;
        }
        return code.Length;
    }

    public static List<string> SplitTopLevel(string code, char separator)
    {
        var parts = new List<string>();
        int depth = 0, start = 0;
        for (int i = 0; i < code.Length; i++)
        {
            if (code[i] == '(') depth++;
            else if (code[i] == ')') depth--;
            else if (code[i] == separator && depth == 0)
            {
                parts.Add(code.Substring(start, i - start));
                start = i + 1;
            }
        }
        parts.Add(code.Substring(start));
        return parts;
    }
}

/// <summary>T-SQL with its string literals replaced by \u0001n\u0002, so rewriting never touches them.</summary>
sealed class MaskedSql
{
    readonly List<string> literals = new();

    public string Code { get; }

    public MaskedSql(string sql)
    {
        var code = new StringBuilder();
        for (int i = 0; i < sql.Length; i++)
        {
            if (sql[i] != '\'')
            {
                code.Append(sql[i]);
                continue;
            }
            int end = i + 1;
            while (end < sql.Length && !(sql[end] == '\'' && (end + 1 == sql.Length || sql[end + 1] != '\''))) end += sql[end] == '\'' ? 2 : 1;
            // N'...' is a Unicode literal; PostgreSQL's strings are Unicode already.
            if (code.Length > 0 && char.ToUpperInvariant(code[^1]) == 'N' && (code.Length == 1 || !char.IsLetterOrDigit(code[^2]) && code[^2] != '_')) code.Length--;
            code.Append('\u0001').Append(literals.Count).Append('\u0002');
            literals.Add(sql.Substring(i, Math.Min(end, sql.Length - 1) - i + 1));
            i = end;
        }
        Code = code.ToString();
    }

    public string Restore(string code) => Regex.Replace(code, "\u0001(\\d+)\u0002", match => literals[int.Parse(match.Groups[1].Value)]);
}

/// <summary>
/// Runs a batch with variables one statement at a time: DECLARE, SET @v = expr,
/// SELECT @v = expr [FROM ...] (over every row, so SELECT @v = @v + x FROM t joins them), IF cond BEGIN ... END,
/// and SELECT statements, whose rows go to the client.
/// </summary>
sealed class Script(TSqlSession session, MaskedSql masked, Dictionary<string, object> variables, List<ResultSet> results)
{
    static readonly HashSet<string> StatementKeywords = new(StringComparer.OrdinalIgnoreCase) { "DECLARE", "SET", "SELECT", "IF", "BEGIN", "END", "ELSE" };

    readonly string code = masked.Code;
    int position;

    public void Run() => RunBlock(true, false);

    void RunBlock(bool execute, bool untilEnd)
    {
        while (true)
        {
            while (position < code.Length && (char.IsWhiteSpace(code[position]) || code[position] == ';')) position++;
            if (position >= code.Length)
            {
                if (untilEnd) throw new FormatException("BEGIN without END");
                return;
            }
            string keyword = ReadWord().ToUpperInvariant();
            switch (keyword)
            {
                case "END" when untilEnd:
                    return;
                case "DECLARE":
                    foreach (string declaration in TSqlSession.SplitTopLevel(ReadStatement(), ','))
                        if (execute) variables[Regex.Match(declaration, @"@(\w+)").Groups[1].Value] = null;
                    break;
                case "SET":
                    Assign(ReadStatement(), execute, false);
                    break;
                case "SELECT":
                    string statement = ReadStatement();
                    // SELECT @a = 1, @b = 2 is read as one assignment to @a of everything after
                    // its '='. SQL Server sets both variables.
                    if (Regex.IsMatch(statement, @"^\s*@\w+\s*=")) Assign(statement, execute, true);
                    else if (execute) session.Query(masked, "SELECT " + statement, variables, results);
                    break;
                case "IF":
                    string condition = ReadStatement();
                    if (!ReadWord().Equals("BEGIN", StringComparison.OrdinalIgnoreCase)) throw new NotSupportedException("IF without BEGIN is not supported by the stand-in");
                    RunBlock(execute && Convert.ToInt32(Values("CASE WHEN " + condition + " THEN 1 ELSE 0 END").Single()) == 1, true);
                    break;
                // No case matches ELSE, so an ELSE after an IF block throws here. SQL Server runs
                // the ELSE when the condition is false.
                default:
                    throw new NotSupportedException("T-SQL statement " + keyword + " is not supported by the stand-in");
            }
        }
    }

    void Assign(string statement, bool execute, bool overRows)
    {
        var match = Regex.Match(statement, @"^\s*@(\w+)\s*=\s*(.*)$", RegexOptions.Singleline);
        string name = match.Groups[1].Value, expression = match.Groups[2].Value, from = "";
        if (!execute) return;
        var fromClause = Regex.Matches(expression, @"\bFROM\b", RegexOptions.IgnoreCase).FirstOrDefault(f => Depth(expression, f.Index) == 0);
        if (overRows && fromClause != null)
        {
            from = " " + expression.Substring(fromClause.Index);
            expression = expression.Substring(0, fromClause.Index);
        }
        var accumulate = Regex.Match(expression, @"^\s*@" + name + @"\s*\+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        if (accumulate.Success)
        {
            foreach (object value in Values(accumulate.Groups[1].Value + from)) variables[name] = Add(variables[name], value);
            return;
        }
        var values = Values(expression + from);
        if (values.Count > 0) variables[name] = values[^1];
    }

    static object Add(object left, object right)
    {
        if (left == null || right == null) return null;
        if (left is string || right is string) return Convert.ToString(left) + Convert.ToString(right);
        // Numbers are summed as decimal, so SELECT @n = @n + x turns an int variable into a
        // decimal. SQL Server keeps the int type.
        return Convert.ToDecimal(left) + Convert.ToDecimal(right);
    }

    List<object> Values(string selectList)
    {
        var rows = new List<ResultSet>();
        session.Query(masked, "SELECT " + selectList, variables, rows);
        return rows[0].Rows.Select(row => row[0]).ToList();
    }

    string ReadWord()
    {
        while (position < code.Length && char.IsWhiteSpace(code[position])) position++;
        int start = position;
        while (position < code.Length && (char.IsLetterOrDigit(code[position]) || code[position] == '_')) position++;
        return code.Substring(start, position - start);
    }

    /// <summary>Reads up to the next statement keyword or ';' outside parentheses and CASE ... END.</summary>
    string ReadStatement()
    {
        int start = position, depth = 0, caseDepth = 0;
        while (position < code.Length)
        {
            char c = code[position];
            if (c == '(') depth++;
            else if (c == ')') depth--;
            else if (c == ';' && depth == 0) break;
            else if (char.IsLetter(c) && (position == 0 || !char.IsLetterOrDigit(code[position - 1]) && code[position - 1] != '_' && code[position - 1] != '@'))
            {
                int end = position;
                while (end < code.Length && (char.IsLetterOrDigit(code[end]) || code[end] == '_')) end++;
                string word = code.Substring(position, end - position);
                if (depth == 0)
                {
                    if (word.Equals("CASE", StringComparison.OrdinalIgnoreCase)) caseDepth++;
                    else if (word.Equals("END", StringComparison.OrdinalIgnoreCase) && caseDepth > 0) caseDepth--;
                    else if (caseDepth == 0 && StatementKeywords.Contains(word)) break;
                }
                position = end;
                continue;
            }
            position++;
        }
        return code.Substring(start, position - start);
    }

    static int Depth(string text, int index) => text.Take(index).Sum(c => c == '(' ? 1 : c == ')' ? -1 : 0);
}
