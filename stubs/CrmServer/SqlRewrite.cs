// Stands in for the CRM's SQL Server dialect: turns the add-in's T-SQL into SQLite (only what its queries use).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace CrmServer
{
    public static class SqlRewrite
    {
        // ORDER BY after UNION needs nothing: SQLite matches the ORDER BY expression to the first SELECT's column.
        public static string ToSqlite(string sql)
        {
            // String literals are set aside first (N'..' loses its N), so the rewrites below never touch them.
            var literals = new List<string>();
            var masked = new StringBuilder();
            for (int i = 0; i < sql.Length; i++)
            {
                if (sql[i] == '\'')
                {
                    int end = i + 1;
                    while (end < sql.Length && !(sql[end] == '\'' && (end + 1 >= sql.Length || sql[end + 1] != '\'')))
                    {
                        end += sql[end] == '\'' ? 2 : 1;
                    }
                    if (i > 0 && (sql[i - 1] == 'N' || sql[i - 1] == 'n') && (i < 2 || !char.IsLetterOrDigit(sql[i - 2]) && sql[i - 2] != '_'))
                    {
                        masked.Length--;
                    }
                    masked.Append('\u0001').Append(literals.Count).Append('\u0001');
                    literals.Add(sql.Substring(i, Math.Min(end + 1, sql.Length) - i));
                    i = end;
                }
                else
                {
                    masked.Append(sql[i]);
                }
            }
            var s = masked.ToString();

            s = Regex.Replace(s, @"\[([^\]]*)\]", "\"$1\"");
            // Every + outside a string literal becomes ||, so numbers are joined as text here,
            // where SQL Server adds them when both sides are numeric.
            s = s.Replace("+", "||");
            s = Regex.Replace(s, @"\bGETDATE\s*\(\s*\)", "datetime('now', 'localtime')", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\bISNULL\s*\(", "IFNULL(", RegexOptions.IgnoreCase);
            s = RewriteCalls(s, "DATEPART", a => string.Format("CAST(strftime('{0}', {1}) AS INTEGER)", DatePartFormat(a[0]), a[1]));
            s = RewriteCalls(s, "DATEADD", a => string.Format("datetime({0}, ({1}) || ' {2}')", a[2], DateAddAmount(a[0], a[1]), DateAddUnit(a[0])));
            s = RewriteCalls(s, "CONVERT", Convert);
            // SQL Server compares text without regard to case; a trimmed column keeps that here as the columns do (COLLATE NOCASE).
            s = RewriteCalls(s, "LTRIM", a => "(LTRIM(" + a[0] + ") COLLATE NOCASE)");

            // Only a TOP n at the very start of the statement turns into LIMIT; SQL Server also
            // takes TOP in subqueries, TOP (n) and TOP n PERCENT, which pass through here
            // unchanged.
            var top = Regex.Match(s, @"^\s*SELECT\s+TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);
            if (top.Success)
            {
                s = "SELECT " + s.Substring(top.Length).TrimEnd().TrimEnd(';') + " LIMIT " + top.Groups[1].Value;
            }

            return Regex.Replace(s, "\u0001(\\d+)\u0001", m => literals[int.Parse(m.Groups[1].Value)]);
        }

        private static string DatePartFormat(string part)
        {
            switch (part.Trim().ToLowerInvariant())
            {
                case "year": case "yyyy": case "yy": return "%Y";
                case "month": case "mm": case "m": return "%m";
                case "day": case "dd": case "d": return "%d";
                case "hour": case "hh": return "%H";
                case "minute": case "mi": case "n": return "%M";
                case "second": case "ss": case "s": return "%S";
                case "dayofyear": case "dy": case "y": return "%j";
                // Parts that SQL Server accepts, such as quarter, week, weekday and millisecond,
                // throw here.
                default: throw new Exception("DATEPART " + part + " is not supported");
            }
        }

        private static string DateAddUnit(string part)
        {
            switch (DatePartFormat(part))
            {
                case "%Y": return "years";
                case "%m": return "months";
                case "%H": return "hours";
                case "%M": return "minutes";
                case "%S": return "seconds";
                default: return "days";
            }
        }

        private static string DateAddAmount(string part, string amount)
        {
            var unit = part.Trim().ToLowerInvariant();
            return unit == "week" || unit == "wk" || unit == "ww" ? "(" + amount + ") * 7" : amount;
        }

        private static string Convert(string[] a)
        {
            var type = a[0].Trim().ToLowerInvariant();
            if (type.StartsWith("datetime") || type == "date")
            {
                return type == "date" ? "date(" + a[1] + ")" : "datetime(" + a[1] + ")";
            }
            if (type.Contains("char"))
            {
                var style = a.Length > 2 ? a[2].Trim() : "";
                if (style == "120" || style == "20")
                {
                    return "strftime('%Y-%m-%d %H:%M:%S', " + a[1] + ")";
                }
                if (style == "121" || style == "21")
                {
                    return "strftime('%Y-%m-%d %H:%M:%f', " + a[1] + ")";
                }
                if (style == "23")
                {
                    return "date(" + a[1] + ")";
                }
                // Any other style is dropped and the value is only cast to text, while SQL Server
                // formats by that style (101, for example, gives mm/dd/yyyy).
                return "CAST(" + a[1] + " AS TEXT)";
            }
            if (type.StartsWith("int") || type == "bigint" || type == "bit")
            {
                return "CAST(" + a[1] + " AS INTEGER)";
            }
            return "CAST(" + a[1] + " AS REAL)";
        }

        // Replaces each NAME(arg, ...) call, inner calls first, with what build makes of its arguments.
        private static string RewriteCalls(string s, string name, Func<string[], string> build)
        {
            var pattern = new Regex(@"\b" + name + @"\s*\(", RegexOptions.IgnoreCase);
            var match = pattern.Match(s);
            while (match.Success)
            {
                int depth = 0;
                int start = match.Index + match.Length;
                int end = start;
                var args = new List<string>();
                int argStart = start;
                for (; end < s.Length; end++)
                {
                    if (s[end] == '(')
                    {
                        depth++;
                    }
                    else if (s[end] == ')' && depth-- == 0)
                    {
                        break;
                    }
                    else if (s[end] == ',' && depth == 0)
                    {
                        args.Add(s.Substring(argStart, end - argStart));
                        argStart = end + 1;
                    }
                }
                args.Add(s.Substring(argStart, end - argStart));
                var inner = args.Select(arg => RewriteCalls(arg, name, build).Trim()).ToArray();
                var replacement = build(inner);
                s = s.Substring(0, match.Index) + replacement + s.Substring(Math.Min(end + 1, s.Length));
                match = pattern.Match(s, match.Index + replacement.Length);
            }
            return s;
        }
    }
}
