// Stand-in for SqlSugar's queries: a builder over a linq2db IQueryable.
using System.Dynamic;
using System.Linq.Expressions;
using LinqToDB;
using LinqToDB.Data;

namespace SqlSugar;

/// <summary>
/// Where, OrderBy, Skip, Take and Distinct change this query and return it. When run, the
/// query applies the filters, then Distinct, then the order, then the paging, whatever the
/// call order. Select starts a new query over that result.
/// </summary>
public class SugarQueryable<T>
{
    private readonly DataConnection _db;
    private IQueryable<T> _filtered;
    private readonly List<(LambdaExpression Key, OrderByType Type)> _orders = [];
    private bool _distinct;
    private int? _skip;
    private int? _take;

    public SugarQueryable(DataConnection db, IQueryable<T> source)
    {
        _db = db;
        _filtered = source;
    }

    public SugarQueryable<T> Where(Expression<Func<T, bool>> predicate)
    {
        _filtered = _filtered.Where(predicate);
        return this;
    }

    public SugarQueryable<T> OrderBy<TKey>(Expression<Func<T, TKey>> key, OrderByType type = OrderByType.Asc)
    {
        _orders.Add((key, type));
        return this;
    }

    public SugarQueryable<T> Skip(int count)
    {
        _skip = count;
        return this;
    }

    public SugarQueryable<T> Take(int count)
    {
        _take = count;
        return this;
    }

    public SugarQueryable<T> Distinct()
    {
        _distinct = true;
        return this;
    }

    public SugarQueryable<TResult> Select<TResult>(Expression<Func<T, TResult>> selector) =>
        new(_db, Build().Select(selector));

    public List<T> ToList() => Build().ToList();

    /// <summary>pageIndex counts from 1.</summary>
    public List<T> ToPageList(int pageIndex, int pageSize) =>
        Build().Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();

    /// <summary>The first match, or null when there is none.</summary>
    public T First(Expression<Func<T, bool>> predicate) => Build(predicate).FirstOrDefault();

    public bool Any(Expression<Func<T, bool>> predicate) => Build(predicate).Any();

    public int Count() => Build().Count();

    private IQueryable<T> Build(Expression<Func<T, bool>> extraFilter = null)
    {
        var query = extraFilter == null ? _filtered : _filtered.Where(extraFilter);
        if (_distinct)
            query = query.Distinct();
        for (int i = 0; i < _orders.Count; i++)
        {
            var (key, type) = _orders[i];
            string method = (i == 0 ? "OrderBy" : "ThenBy") + (type == OrderByType.Desc ? "Descending" : "");
            var call = Expression.Call(typeof(Queryable), method, [typeof(T), key.ReturnType], query.Expression, Expression.Quote(key));
            query = query.Provider.CreateQuery<T>(call);
        }
        if (_skip != null)
            query = query.Skip(_skip.Value);
        if (_take != null)
            query = query.Take(_take.Value);
        return query;
    }
}

/// <summary>
/// Queryable&lt;dynamic&gt;(alias).AS(table).Where(sql).Select(columns).ToList() runs
/// "SELECT columns FROM table alias WHERE sql" as given; each row is an ExpandoObject.
/// </summary>
public class SugarSqlQueryable(DataConnection db, string alias)
{
    private string _table;
    private string _where;
    private string _columns = "*";

    public SugarSqlQueryable AS(string tableName)
    {
        _table = tableName;
        return this;
    }

    public SugarSqlQueryable Where(string sql)
    {
        _where = sql;
        return this;
    }

    public SugarSqlQueryable Select(string columns)
    {
        _columns = columns;
        return this;
    }

    public List<dynamic> ToList()
    {
        string sql = $"SELECT {_columns} FROM {_table} {alias}" + (_where == null ? "" : $" WHERE {_where}");
        return db.Query(reader =>
        {
            IDictionary<string, object> row = new ExpandoObject();
            for (int i = 0; i < reader.FieldCount; i++)
                row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
            return (dynamic)row;
        }, sql).ToList();
    }
}
