using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace DordaDor.Core
{
    public static class QueryableExtensions
    {
        /// <summary>
        /// The condition "the selected property has one of the values" (SQL: IN (...)), for a
        /// Where of a query.
        /// </summary>
        public static Expression<Func<TElement, bool>> GetWhereInExpression<TElement, TValue>(Expression<Func<TElement, TValue>> propertySelector, IEnumerable<TValue> values)
        {
            List<TValue> valueList = values == null ? new List<TValue>() : values.ToList();
            Expression contains = Expression.Call(typeof(Enumerable), "Contains", new[] { typeof(TValue) },
                Expression.Constant(valueList, typeof(IEnumerable<TValue>)), propertySelector.Body);
            return Expression.Lambda<Func<TElement, bool>>(contains, propertySelector.Parameters);
        }
    }
}
