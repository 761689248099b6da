// Stand-in for SqlSugar's mapping attributes and query helpers (SqlSugar is not served by NuGet here).
namespace SqlSugar;

/// <summary>Maps an entity to a table of another name.</summary>
[AttributeUsage(AttributeTargets.Class)]
public class SugarTable(string tableName) : Attribute
{
    public string TableName { get; } = tableName;
}

/// <summary>Marks a property as primary key, identity, or not a column.</summary>
[AttributeUsage(AttributeTargets.Property)]
public class SugarColumn : Attribute
{
    public bool IsPrimaryKey { get; set; }
    public bool IsIdentity { get; set; }
    public bool IsIgnore { get; set; }
}

public enum OrderByType
{
    Asc,
    Desc
}
