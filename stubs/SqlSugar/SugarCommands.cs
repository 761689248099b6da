// Stand-in for SqlSugar's insert, update and delete commands, run through linq2db.
using System.Linq.Expressions;
using System.Reflection;
using LinqToDB;
using LinqToDB.Data;

namespace SqlSugar;

/// <summary>
/// Inserts the entities. A Guid primary key left empty gets a new Guid first (the callers
/// insert User_OverdueToken and User_OnlineUser with an empty Id).
/// </summary>
public class SugarInsertable<T>(DataConnection db, List<T> entities) where T : class
{
    /// <summary>Returns the number of rows inserted.</summary>
    public int ExecuteCommand()
    {
        int count = 0;
        foreach (var entity in entities)
        {
            FillEmptyGuidKey(entity);
            count += db.Insert(entity);
        }
        return count;
    }

    /// <summary>Returns the identity of the last row inserted.</summary>
    public long ExecuteReturnBigIdentity()
    {
        long identity = 0;
        foreach (var entity in entities)
        {
            FillEmptyGuidKey(entity);
            identity = Convert.ToInt64(db.InsertWithIdentity(entity));
        }
        return identity;
    }

    private static void FillEmptyGuidKey(T entity)
    {
        foreach (var property in typeof(T).GetProperties())
        {
            if (property.PropertyType == typeof(Guid)
                && property.GetCustomAttribute<SugarColumn>()?.IsPrimaryKey == true
                && (Guid)property.GetValue(entity) == Guid.Empty)
                property.SetValue(entity, Guid.NewGuid());
        }
    }
}

/// <summary>Updates each entity's row, found by primary key.</summary>
public class SugarUpdateable<T>(DataConnection db, List<T> entities) where T : class
{
    public int ExecuteCommand() => entities.Sum(e => db.Update(e));
}

/// <summary>Deletes the given entities by primary key, or else the rows matching Where.</summary>
public class SugarDeleteable<T>(DataConnection db, List<T> entities) where T : class
{
    private IQueryable<T> _rows = db.GetTable<T>();

    public SugarDeleteable<T> Where(Expression<Func<T, bool>> predicate)
    {
        _rows = _rows.Where(predicate);
        return this;
    }

    public int ExecuteCommand() => entities != null ? entities.Sum(e => db.Delete(e)) : _rows.Delete();
}
