/*
 * Adds WhereIn filters to IdeaBlade entity queries: each overload hands the property selector and
 * values to QueryableExtensions.GetWhereInExpression and applies the returned predicate through
 * Where, so the result stays an IEntityQuery.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using IdeaBlade.EntityModel;
using DordaDor.Core;

namespace DomainModel
{
    public static class EntityQueryableExtensions
    {
        public static IEntityQuery<TElement> WhereIn<TElement, TValue>(this IEntityQuery<TElement> source, Expression<Func<TElement, TValue>> propertySelector, params TValue[] values)
        {
            return source.Where(QueryableExtensions.GetWhereInExpression<TElement, TValue>(propertySelector, values));
        }

        /// <summary>
        /// Same as the params overload but takes any sequence, so a caller holding a list need not
        /// build an array.
        /// </summary>
        public static IEntityQuery<TElement> WhereIn<TElement, TValue>(this IEntityQuery<TElement> source, Expression<Func<TElement, TValue>> propertySelector, IEnumerable<TValue> values)
        {
            return source.Where(QueryableExtensions.GetWhereInExpression<TElement, TValue>(propertySelector, values));
        }
    }
}
