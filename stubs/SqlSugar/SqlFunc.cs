// Stand-in for SqlSugar's SqlFunc: string functions usable inside queries and in plain code.
using LinqToDB;

namespace SqlSugar;

public static class SqlFunc
{
    /// <summary>Counts from 0 like string.Substring; SQLite's substr counts from 1.</summary>
    [Sql.Expression("substr({0}, {1} + 1, {2})", ServerSideOnly = false)]
    public static string Substring(string value, int start, int length) => value.Substring(start, length);

    [Sql.Expression("upper({0})", ServerSideOnly = false)]
    public static string ToUpper(string value) => value.ToUpper();
}
