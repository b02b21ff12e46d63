// Stand-in for the Dapper.SimpleCRUD package (NuGet does not serve it): the attributes, the name
// resolvers and UpdateAsync that ChamCong.Database calls, written from those callers over Dapper.
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Dapper
{
    public static class SimpleCRUD
    {
        public interface ITableNameResolver
        {
            string ResolveTableName(Type type);
        }

        public interface IColumnNameResolver
        {
            string ResolveColumnName(PropertyInfo propertyInfo);
        }

        /// <summary>
        /// The Table attribute's name, else the class name, in brackets.
        /// </summary>
        public class TableNameResolver : ITableNameResolver
        {
            public virtual string ResolveTableName(Type type)
            {
                var table = type.GetCustomAttribute<TableAttribute>(true);
                return "[" + (table?.Name ?? type.Name) + "]";
            }
        }

        /// <summary>
        /// The property name, in brackets.
        /// </summary>
        public class ColumnNameResolver : IColumnNameResolver
        {
            /// <summary>
            /// Only the property name; Dapper.SimpleCRUD's resolver uses a Column attribute's name
            /// when the property has one.
            /// </summary>
            public virtual string ResolveColumnName(PropertyInfo propertyInfo)
            {
                return "[" + propertyInfo.Name + "]";
            }
        }

        /// <summary>
        /// Updates the row with the entity's [Key] from its simple properties; the key, ReadOnly,
        /// IgnoreUpdate, NotMapped and Editable(false) properties, navigation objects and lists are
        /// left out. Returns the rows affected.
        /// </summary>
        public static Task<int> UpdateAsync<TEntity>(this IDbConnection connection, TEntity entityToUpdate, IDbTransaction transaction = null, int? commandTimeout = null, CancellationToken? token = null)
        {
            var type = typeof(TEntity);
            var tableNameResolver = new TableNameResolver();
            var columnNameResolver = new ColumnNameResolver();
            var properties = type.GetProperties().Where(q => q.CanRead).ToList();
            // Only [Key] properties are keys in this stub; Dapper.SimpleCRUD also takes a property
            // named Id when none is marked, so an entity without [Key] gets a WHERE with no
            // condition here.
            var keys = properties.Where(q => q.IsDefined(typeof(KeyAttribute), true)).ToList();
            var columns = properties.Except(keys).Where(q => q.CanWrite
                && (q.PropertyType.IsValueType || q.PropertyType == typeof(string))
                && !q.IsDefined(typeof(ReadOnlyAttribute), true)
                && !q.IsDefined(typeof(IgnoreUpdateAttribute), true)
                && !q.IsDefined(typeof(NotMappedAttribute), true)
                && q.GetCustomAttribute<EditableAttribute>(true)?.AllowEdit != false);
            var sql = "UPDATE " + tableNameResolver.ResolveTableName(type)
                + " SET " + string.Join(", ", columns.Select(q => columnNameResolver.ResolveColumnName(q) + " = @" + q.Name))
                + " WHERE " + string.Join(" AND ", keys.Select(q => columnNameResolver.ResolveColumnName(q) + " = @" + q.Name));
            return connection.ExecuteAsync(new CommandDefinition(sql, entityToUpdate, transaction, commandTimeout, cancellationToken: token ?? default(CancellationToken)));
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TableAttribute : Attribute
    {
        public TableAttribute(string tableName)
        {
            Name = tableName;
        }

        public string Name { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class KeyAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class RequiredAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class EditableAttribute : Attribute
    {
        public EditableAttribute(bool allowEdit)
        {
            AllowEdit = allowEdit;
        }

        public bool AllowEdit { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ReadOnlyAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class IgnoreSelectAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class IgnoreInsertAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class IgnoreUpdateAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class NotMappedAttribute : Attribute
    {
    }
}
