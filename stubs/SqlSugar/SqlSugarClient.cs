// Stand-in for SqlSugar's client: one linq2db DataConnection per config, over Microsoft.Data.Sqlite.
using System.Linq.Expressions;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.DataProvider.SQLite;

namespace SqlSugar;

public class ConnectionConfig
{
    public string ConfigId { get; set; }

    /// <summary>A Microsoft.Data.Sqlite connection string.</summary>
    public string ConnectionString { get; set; }
}

public interface ISqlSugarClient : IDisposable
{
    SugarAdo Ado { get; }
    ITenant AsTenant();
    void ChangeDatabase(string configId);
    void BeginTran();
    void CommitTran();
    void RollbackTran();
    SugarQueryable<T> Queryable<T>() where T : class;
    SugarSqlQueryable Queryable<T>(string alias);
    SugarInsertable<T> Insertable<T>(T entity) where T : class;
    SugarInsertable<T> Insertable<T>(List<T> entities) where T : class;
    SugarUpdateable<T> Updateable<T>(T entity) where T : class;
    SugarUpdateable<T> Updateable<T>(List<T> entities) where T : class;
    SugarDeleteable<T> Deleteable<T>() where T : class;
    SugarDeleteable<T> Deleteable<T>(Expression<Func<T, bool>> predicate) where T : class;
    SugarDeleteable<T> Deleteable<T>(List<T> entities) where T : class;
}

public interface ITenant
{
    /// <summary>A client fixed on the named config; the same one for repeated calls.</summary>
    ISqlSugarClient GetConnection(string configId);
}

/// <summary>
/// Starts on the first config. The root client and the clients it hands out through
/// AsTenant().GetConnection share one DataConnection per config id, and so its transaction.
/// Disposing the root disposes those connections.
/// </summary>
public class SqlSugarClient : ISqlSugarClient, ITenant
{
    private readonly List<ConnectionConfig> _configs;
    private readonly Dictionary<string, DataConnection> _connections;
    private readonly Dictionary<string, SqlSugarClient> _tenants;
    private readonly bool _isRoot;
    private string _configId;

    public SqlSugarClient(List<ConnectionConfig> configs)
    {
        _configs = configs;
        _connections = [];
        _tenants = [];
        _isRoot = true;
        _configId = configs[0].ConfigId;
        Ado = new SugarAdo(this);
    }

    private SqlSugarClient(SqlSugarClient root, string configId)
    {
        _configs = root._configs;
        _connections = root._connections;
        _tenants = root._tenants;
        _configId = configId;
        Ado = new SugarAdo(this);
    }

    public SugarAdo Ado { get; }

    /// <summary>The connection of the config this client is on, opened on first use.</summary>
    internal DataConnection Connection
    {
        get
        {
            if (!_connections.TryGetValue(_configId, out var connection))
            {
                var config = _configs.Single(c => c.ConfigId == _configId);
                var options = new DataOptions()
                    .UseSQLite(config.ConnectionString, SQLiteProvider.Microsoft)
                    .UseMappingSchema(SugarMetadataReader.Schema);
                connection = new DataConnection(options);
                _connections[_configId] = connection;
            }
            return connection;
        }
    }

    public ITenant AsTenant() => this;

    public ISqlSugarClient GetConnection(string configId)
    {
        if (!_tenants.TryGetValue(configId, out var client))
        {
            client = new SqlSugarClient(this, configId);
            _tenants[configId] = client;
        }
        return client;
    }

    public void ChangeDatabase(string configId) => _configId = configId;

    public void BeginTran() => Connection.BeginTransaction();

    public void CommitTran() => Connection.CommitTransaction();

    public void RollbackTran() => Connection.RollbackTransaction();

    public SugarQueryable<T> Queryable<T>() where T : class => new(Connection, Connection.GetTable<T>());

    /// <summary>For Queryable&lt;dynamic&gt;("s").AS(table): rows come back as ExpandoObject.</summary>
    public SugarSqlQueryable Queryable<T>(string alias) => new(Connection, alias);

    public SugarInsertable<T> Insertable<T>(T entity) where T : class => new(Connection, [entity]);

    public SugarInsertable<T> Insertable<T>(List<T> entities) where T : class => new(Connection, entities);

    public SugarUpdateable<T> Updateable<T>(T entity) where T : class => new(Connection, [entity]);

    public SugarUpdateable<T> Updateable<T>(List<T> entities) where T : class => new(Connection, entities);

    public SugarDeleteable<T> Deleteable<T>() where T : class => new(Connection, null);

    public SugarDeleteable<T> Deleteable<T>(Expression<Func<T, bool>> predicate) where T : class =>
        new SugarDeleteable<T>(Connection, null).Where(predicate);

    public SugarDeleteable<T> Deleteable<T>(List<T> entities) where T : class => new(Connection, entities);

    public void Dispose()
    {
        if (!_isRoot)
            return;
        foreach (var connection in _connections.Values)
            connection.Dispose();
        _connections.Clear();
    }
}

/// <summary>The transaction calls reached through client.Ado.</summary>
public class SugarAdo(SqlSugarClient client)
{
    public void BeginTran() => client.BeginTran();

    public void CommitTran() => client.CommitTran();

    public void RollbackTran() => client.RollbackTran();
}
