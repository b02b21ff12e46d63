using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Newtonsoft.Json;

namespace ClassLibraryHelper
{
    public static class Extentions
    {
        /// <summary>
        /// Copies the values of the same-named simple properties (value types and strings) from
        /// source to dest, converting where the types differ, and returns dest.
        /// </summary>
        public static TDest CopyDeepOnlyValue<TSource, TDest>(this TDest dest, TSource source)
        {
            foreach (var to in dest.GetType().GetProperties().Where(q => q.CanWrite && IsValue(q.PropertyType)))
            {
                var from = source.GetType().GetProperty(to.Name);
                if (from == null || !from.CanRead || !IsValue(from.PropertyType))
                {
                    continue;
                }
                var value = from.GetValue(source);
                if (value != null && !to.PropertyType.IsInstanceOfType(value))
                {
                    value = Convert.ChangeType(value, Nullable.GetUnderlyingType(to.PropertyType) ?? to.PropertyType);
                }
                to.SetValue(dest, value);
            }
            return dest;
        }

        static bool IsValue(Type type) => type.IsValueType || type == typeof(string);

        /// <summary>
        /// The member name of x => x.Name; value-type members come boxed.
        /// </summary>
        public static string GetPropertyName<T>(this Expression<Func<T, object>> expression)
        {
            var body = expression.Body is UnaryExpression unary ? unary.Operand : expression.Body;
            return ((MemberExpression)body).Member.Name;
        }

        public static string JoinWrap(this IEnumerable<string> values, string separator)
        {
            return string.Join(separator, values);
        }

        public static string ToJson(this object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        /// <summary>
        /// The time of day of the DateTime.
        /// </summary>
        public static TimeSpan OnlyTime(this DateTime dateTime)
        {
            return dateTime.TimeOfDay;
        }
    }
}
