/*
 * Builds SQL text by filling format placeholders with property names taken from expressions on T,
 * and converts implicitly to the accumulated string.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using ClassLibraryHelper;

namespace ChamCong.Database
{
    public class SqlStringBuilder<T>
    {
        StringBuilder stringBuilder = new StringBuilder();
        public SqlStringBuilder<T> Append(string format, params Expression<Func<T, object>>[] propertyName)
        {
            // Placeholders map by position, so {0} gets the first expression's name, and a
            // placeholder past the last expression makes string.Format throw.
            stringBuilder.Append(string.Format(format, propertyName.Select(q => q.GetPropertyName()).ToArray()));
            return this;
        }
        public string GetQuery()
        {
            return stringBuilder.ToString();
        }
        public static implicit operator string(SqlStringBuilder<T> builder)
        {
            return builder.GetQuery();
        }
    }
}
