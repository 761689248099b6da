// Stand-in for SqlSugar: turns the Sugar attributes into linq2db mapping.
using System.Reflection;
using LinqToDB.Mapping;
using LinqToDB.Metadata;

namespace SqlSugar;

/// <summary>
/// Answers linq2db's mapping questions from SugarTable and SugarColumn. A class without
/// SugarTable keeps linq2db's defaults: class name = table name, public property = column.
/// </summary>
internal class SugarMetadataReader : IMetadataReader
{
    public static readonly MappingSchema Schema = CreateSchema();

    private static MappingSchema CreateSchema()
    {
        var schema = new MappingSchema();
        schema.AddMetadataReader(new SugarMetadataReader());
        return schema;
    }

    public MappingAttribute[] GetAttributes(Type type)
    {
        var table = type.GetCustomAttribute<SugarTable>();
        return table == null ? [] : [new TableAttribute(table.TableName) { IsColumnAttributeRequired = false }];
    }

    public MappingAttribute[] GetAttributes(Type type, MemberInfo memberInfo)
    {
        var column = memberInfo.GetCustomAttribute<SugarColumn>();
        if (column == null)
            return [];
        if (column.IsIgnore)
            return [new NotColumnAttribute()];
        var attributes = new List<MappingAttribute>();
        if (column.IsPrimaryKey)
            attributes.Add(new PrimaryKeyAttribute());
        if (column.IsIdentity)
            attributes.Add(new IdentityAttribute());
        return [.. attributes];
    }

    public MemberInfo[] GetDynamicColumns(Type type) => [];

    public string GetObjectID() => "." + nameof(SugarMetadataReader) + ".";
}
