// Stand-in for IdeaBlade DevForce (IdeaBlade.EntityModel): entity queries (an IQueryable evaluated by
// LINQ-to-objects over the rows the query strategy selects), query strategies and stored-procedure queries.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace IdeaBlade.EntityModel
{
    public enum FetchStrategy { CacheOnly, DataSourceOnly, DataSourceThenCache, CacheThenDataSource }
    public enum MergeStrategy { PreserveChanges, OverwriteChanges }
    public enum QueryInversionMode { IncludesClientFilter }

    public class CacheQueryOptions
    {
        public static readonly CacheQueryOptions Default = new CacheQueryOptions();
    }

    public class TransactionSettings
    {
        public static readonly TransactionSettings Default = new TransactionSettings(System.Transactions.IsolationLevel.ReadCommitted, TimeSpan.FromMinutes(1), false);
        public TransactionSettings(System.Transactions.IsolationLevel isolationLevel, TimeSpan timeout, bool useTransactionScope)
        {
            IsolationLevel = isolationLevel; Timeout = timeout; UseTransactionScope = useTransactionScope;
        }
        public System.Transactions.IsolationLevel IsolationLevel { get; }
        public TimeSpan Timeout { get; }
        public bool UseTransactionScope { get; }
    }

    /// <summary>Where a query reads (FetchStrategy) and how data-source rows meet cached changes (MergeStrategy).</summary>
    public class QueryStrategy
    {
        public static readonly QueryStrategy Normal = new QueryStrategy(FetchStrategy.DataSourceThenCache, MergeStrategy.PreserveChanges);
        public static readonly QueryStrategy CacheOnly = new QueryStrategy(FetchStrategy.CacheOnly, MergeStrategy.PreserveChanges);
        public static readonly QueryStrategy DataSourceOnly = new QueryStrategy(FetchStrategy.DataSourceOnly, MergeStrategy.PreserveChanges);
        public static readonly QueryStrategy DataSourceThenCache = new QueryStrategy(FetchStrategy.DataSourceThenCache, MergeStrategy.PreserveChanges);
        /// <summary>
        /// This strategy is built exactly like DataSourceOnly here, because the internal
        /// constructor fixes the inversion mode and the public one discards it; in DevForce it
        /// differs from DataSourceOnly in its query inversion mode.
        /// </summary>
        public static readonly QueryStrategy DataSourceOnlyWithInversion = new QueryStrategy(FetchStrategy.DataSourceOnly, MergeStrategy.PreserveChanges);

        internal QueryStrategy(FetchStrategy fetchStrategy, MergeStrategy mergeStrategy)
            : this(fetchStrategy, mergeStrategy, QueryInversionMode.IncludesClientFilter, TransactionSettings.Default, CacheQueryOptions.Default) { }

        /// <summary>
        /// The inversionMode and cacheQueryOptions arguments are ignored in this stub, so two
        /// strategies can differ only in fetch strategy, merge strategy and transaction settings;
        /// the DevForce QueryStrategy keeps the inversion mode and cache options as part of the
        /// strategy.
        /// </summary>
        public QueryStrategy(FetchStrategy fetchStrategy, MergeStrategy mergeStrategy, QueryInversionMode inversionMode, TransactionSettings transactionSettings, CacheQueryOptions cacheQueryOptions)
        {
            FetchStrategy = fetchStrategy; MergeStrategy = mergeStrategy; TransactionSettings = transactionSettings ?? TransactionSettings.Default;
        }

        public QueryStrategy(QueryStrategy queryStrategy, TransactionSettings transactionSettings)
            : this(queryStrategy.FetchStrategy, queryStrategy.MergeStrategy, QueryInversionMode.IncludesClientFilter, transactionSettings, CacheQueryOptions.Default) { }

        public FetchStrategy FetchStrategy { get; }
        public MergeStrategy MergeStrategy { get; }
        public TransactionSettings TransactionSettings { get; }
    }

    public interface IEntityQuery
    {
        EntityManager EntityManager { get; }
        QueryStrategy QueryStrategy { get; set; }
        int CommandTimeout { get; set; }
    }

    public interface IEntityQuery<T> : IEntityQuery, IOrderedQueryable<T> { }

    internal interface IExecutableQuery
    {
        /// <summary>Runs the query in the manager (or its own), with the strategy given or its own or the manager's default.</summary>
        IEnumerable Execute(EntityManager em, QueryStrategy strategy);

        /// <summary>The Include paths: navigations loaded into the cache along with the results.</summary>
        string[] Includes { get; set; }
    }

    /// <summary>The start of a query chain: the entity type read, optional key filter or fixed entities, and the placeholder in the expression.</summary>
    internal sealed class QueryRoot
    {
        public Type RootType;
        public object Marker;
        public Func<Entity, bool> Filter;
        public IEnumerable<Entity> FixedSource;
        public Func<IEnumerable<Entity>, IQueryable> MakeSource;
    }

    public class EntityQuery<T> : IEntityQuery<T>, IExecutableQuery, IQueryProvider
    {
        private readonly QueryRoot m_Root;
        private readonly Expression m_Expression;
        private string[] m_Includes = new string[0];

        public EntityQuery() : this(null, null) { }

        public EntityQuery(string entitySetName, EntityManager entityManager)
        {
            EntitySetName = entitySetName;
            EntityManager = entityManager;
            m_Root = new QueryRoot { RootType = typeof(T), Marker = this, MakeSource = rows => rows.Cast<T>().AsQueryable() };
            m_Expression = Expression.Constant(this, typeof(IQueryable<T>));
        }

        internal EntityQuery(QueryRoot root, EntityManager em, QueryStrategy strategy, int commandTimeout, Expression expression)
        {
            m_Root = root; EntityManager = em; QueryStrategy = strategy; CommandTimeout = commandTimeout; m_Expression = expression;
        }

        internal static EntityQuery<T> ForEntities(IEnumerable<Entity> entities, EntityManager em)
        {
            var q = new EntityQuery<T>(null, em);
            var keys = new HashSet<EntityKey>(entities.Select(e => e.EntityAspect.EntityKey));
            q.m_Root.Filter = e => keys.Contains(e.EntityAspect.EntityKey);
            if (em == null) q.m_Root.FixedSource = entities.ToList();
            return q;
        }

        public string EntitySetName { get; }
        public EntityManager EntityManager { get; }
        public QueryStrategy QueryStrategy { get; set; }
        /// <summary>
        /// The timeout is copied into every derived query but never read when a query runs in this
        /// stub, so it limits nothing; in DevForce it is the timeout of the command sent to the
        /// data source.
        /// </summary>
        public int CommandTimeout { get; set; }

        internal EntityQuery<T> WithStrategy(QueryStrategy strategy) { return new EntityQuery<T>(m_Root, EntityManager, strategy, CommandTimeout, m_Expression) { m_Includes = m_Includes }; }

        string[] IExecutableQuery.Includes { get { return m_Includes; } set { m_Includes = value; } }

        public Type ElementType { get { return typeof(T); } }
        public Expression Expression { get { return m_Expression; } }
        public IQueryProvider Provider { get { return this; } }

        public IEnumerator<T> GetEnumerator() { return ((IExecutableQuery)this).Execute(null, null).Cast<T>().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        IQueryable<TElement> IQueryProvider.CreateQuery<TElement>(Expression expression)
        {
            IExecutableQuery query = new EntityQuery<TElement>(m_Root, EntityManager, QueryStrategy, CommandTimeout, expression);
            query.Includes = m_Includes;
            return (IQueryable<TElement>)query;
        }

        IQueryable IQueryProvider.CreateQuery(Expression expression)
        {
            var elementType = expression.Type.GetInterfaces().Concat(new[] { expression.Type })
                .First(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IQueryable<>)).GetGenericArguments()[0];
            var query = (IExecutableQuery)Activator.CreateInstance(typeof(EntityQuery<>).MakeGenericType(elementType), BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] { m_Root, EntityManager, QueryStrategy, CommandTimeout, expression }, null);
            query.Includes = m_Includes;
            return (IQueryable)query;
        }

        TResult IQueryProvider.Execute<TResult>(Expression expression)
        {
            var source = Prepare(null, null);
            return source == null ? default(TResult) : source.Provider.Execute<TResult>(Rewrite(expression, source));
        }

        object IQueryProvider.Execute(Expression expression)
        {
            var source = Prepare(null, null);
            return source == null ? null : source.Provider.Execute(Rewrite(expression, source));
        }

        IEnumerable IExecutableQuery.Execute(EntityManager em, QueryStrategy strategy)
        {
            var source = Prepare(em, strategy);
            if (source == null) return new List<T>();
            var result = source.Provider.CreateQuery<T>(Rewrite(m_Expression, source)).ToList();
            var used = strategy ?? QueryStrategy ?? (em ?? EntityManager)?.DefaultQueryStrategy;
            if (used == null || used.FetchStrategy != FetchStrategy.CacheOnly)
                foreach (var path in m_Includes) LoadPath(result.OfType<Entity>(), path.Split('.'));
            return result;
        }

        /// <summary>Include: loads the entities along the navigation path of each result into the cache.</summary>
        private static void LoadPath(IEnumerable<Entity> items, IEnumerable<string> path)
        {
            foreach (var name in path)
                items = items.SelectMany(e =>
                {
                    NavigationEntityProperty nav;
                    return EntityTypeInfo.Get(e.GetType()).NavigationByName.TryGetValue(name, out nav) ? nav.LoadRelated(e) : new Entity[0];
                }).Distinct().ToList();
        }

        /// <summary>Raises Querying and reads the root entities as the (possibly changed) strategy says.</summary>
        private IQueryable Prepare(EntityManager em, QueryStrategy strategy)
        {
            IEnumerable<Entity> rows;
            if (m_Root.FixedSource != null) rows = m_Root.FixedSource;
            else
            {
                em = em ?? EntityManager;
                if (em == null) throw new InvalidOperationException("The query has no EntityManager.");
                var q = new EntityQuery<T>(m_Root, em, strategy ?? QueryStrategy ?? em.DefaultQueryStrategy, CommandTimeout, m_Expression);
                var args = new EntityQueryingEventArgs(q);
                em.OnQuerying(args);
                if (args.Cancel) return null;
                rows = em.QueryRoots(m_Root.RootType, q.QueryStrategy ?? em.DefaultQueryStrategy);
            }
            if (m_Root.Filter != null) rows = rows.Where(m_Root.Filter);
            return m_Root.MakeSource(rows.ToList());
        }

        private Expression Rewrite(Expression expression, IQueryable source)
        {
            var replaced = new RootReplacer(m_Root.Marker, Expression.Constant(source, typeof(IQueryable<>).MakeGenericType(m_Root.RootType))).Visit(expression);
            return new NullSafe().Visit(replaced);
        }

        /// <summary>A database yields null, not an exception, for a member of a null: x.A.B gives default when x.A is null.</summary>
        private sealed class NullSafe : ExpressionVisitor
        {
            private static Expression Guard(Expression receiver, Func<Expression, Expression> access, Type resultType)
            {
                if (receiver == null || receiver is ConstantExpression || receiver.Type.IsValueType || resultType == typeof(void)) return access(receiver);
                var v = Expression.Variable(receiver.Type);
                return Expression.Block(resultType, new[] { v }, Expression.Assign(v, receiver),
                    Expression.Condition(Expression.ReferenceEqual(v, Expression.Constant(null, receiver.Type)), Expression.Default(resultType), access(v)));
            }

            protected override Expression VisitMember(MemberExpression node)
            {
                return Guard(Visit(node.Expression), r => node.Update(r), node.Type);
            }

            protected override Expression VisitMethodCall(MethodCallExpression node)
            {
                var args = Visit(node.Arguments);
                return Guard(Visit(node.Object), r => node.Update(r, args), node.Type);
            }

            /// <summary>A related entity compared with null is null when its key is (the null entity), as the column in a database.</summary>
            protected override Expression VisitBinary(BinaryExpression node)
            {
                if ((node.NodeType != ExpressionType.Equal && node.NodeType != ExpressionType.NotEqual) || node.Method != null) return base.VisitBinary(node);
                var entity = IsNull(node.Right) ? node.Left : IsNull(node.Left) ? node.Right : null;
                if (entity == null || !typeof(Entity).IsAssignableFrom(entity.Type)) return base.VisitBinary(node);
                Expression isNull = Expression.Call(typeof(EntityFns).GetMethod("IsNullEntity"), Expression.Convert(Visit(entity), typeof(Entity)));
                return node.NodeType == ExpressionType.Equal ? isNull : Expression.Not(isNull);
            }

            private static bool IsNull(Expression e) { return e is ConstantExpression c && c.Value == null; }
        }

        private sealed class RootReplacer : ExpressionVisitor
        {
            private readonly object m_Marker;
            private readonly ConstantExpression m_Replacement;
            public RootReplacer(object marker, ConstantExpression replacement) { m_Marker = marker; m_Replacement = replacement; }
            protected override Expression VisitConstant(ConstantExpression node) { return node.Value == m_Marker ? m_Replacement : node; }
        }
    }

    public static class EntityQueryExtensions
    {
        private static IEntityQuery<R> Create<R>(IQueryable source, Delegate queryableMethod, params Expression[] args)
        {
            return (IEntityQuery<R>)source.Provider.CreateQuery<R>(Expression.Call(null, queryableMethod.Method, new[] { source.Expression }.Concat(args)));
        }

        public static IEntityQuery<T> Where<T>(this IEntityQuery<T> source, Expression<Func<T, bool>> predicate)
        { return Create<T>(source, new Func<IQueryable<T>, Expression<Func<T, bool>>, IQueryable<T>>(Queryable.Where), Expression.Quote(predicate)); }

        public static IEntityQuery<R> Select<T, R>(this IEntityQuery<T> source, Expression<Func<T, R>> selector)
        { return Create<R>(source, new Func<IQueryable<T>, Expression<Func<T, R>>, IQueryable<R>>(Queryable.Select), Expression.Quote(selector)); }

        public static IEntityQuery<R> SelectMany<T, R>(this IEntityQuery<T> source, Expression<Func<T, IEnumerable<R>>> selector)
        { return Create<R>(source, new Func<IQueryable<T>, Expression<Func<T, IEnumerable<R>>>, IQueryable<R>>(Queryable.SelectMany), Expression.Quote(selector)); }

        public static IEntityQuery<T> OrderBy<T, K>(this IEntityQuery<T> source, Expression<Func<T, K>> keySelector)
        { return Create<T>(source, new Func<IQueryable<T>, Expression<Func<T, K>>, IOrderedQueryable<T>>(Queryable.OrderBy), Expression.Quote(keySelector)); }

        public static IEntityQuery<T> OrderByDescending<T, K>(this IEntityQuery<T> source, Expression<Func<T, K>> keySelector)
        { return Create<T>(source, new Func<IQueryable<T>, Expression<Func<T, K>>, IOrderedQueryable<T>>(Queryable.OrderByDescending), Expression.Quote(keySelector)); }

        public static IEntityQuery<T> Distinct<T>(this IEntityQuery<T> source)
        { return Create<T>(source, new Func<IQueryable<T>, IQueryable<T>>(Queryable.Distinct)); }

        /// <summary>The query with the path's related entities loaded into the cache along with its results.</summary>
        public static IEntityQuery<T> Include<T>(this IEntityQuery<T> source, string propertyPath)
        {
            var query = source as EntityQuery<T>;
            if (query == null) return source;
            query = query.WithStrategy(query.QueryStrategy);
            ((IExecutableQuery)query).Includes = ((IExecutableQuery)source).Includes.Concat(new[] { propertyPath }).ToArray();
            return query;
        }

        public static IEntityQuery<T> With<T>(this IEntityQuery<T> source, QueryStrategy queryStrategy)
        { return ((EntityQuery<T>)source).WithStrategy(queryStrategy); }

        public static IEntityQuery<T> WithQueryStrategy<T>(this IEntityQuery<T> source, QueryStrategy queryStrategy)
        { return ((EntityQuery<T>)source).WithStrategy(queryStrategy); }

        /// <summary>The first result, or the manager's null entity of T when there is none.</summary>
        public static T FirstOrNullEntity<T>(this IEntityQuery<T> source)
        {
            foreach (var item in source) return item;
            return source.EntityManager == null ? default(T) : (T)source.EntityManager.GetNullEntity(typeof(T));
        }

        /// <summary>A query for these entities (by key) in their manager.</summary>
        public static IEntityQuery<T> ToQuery<T>(this IEnumerable<T> entities) where T : Entity
        {
            var list = entities.Cast<Entity>().ToList();
            var em = list.Select(e => e.EntityAspect.EntityManager).FirstOrDefault(x => x != null);
            if (em == null && entities is RelatedEntityList<T> rel && rel.ListReference != null) em = rel.ListReference.Owner.EntityAspect.EntityManager;
            return EntityQuery<T>.ForEntities(list, em);
        }

        public static IEntityQuery<T> ToQuery<T>(this T entity) where T : Entity
        {
            return EntityQuery<T>.ForEntities(new Entity[] { entity }, entity.EntityAspect.EntityManager);
        }
    }

    public class QueryParameter
    {
        public QueryParameter(string name, Type type, object value) { Name = name; Type = type; Value = value; }
        public QueryParameter(string name, object value) : this(name, value == null ? typeof(object) : value.GetType(), value) { }
        public string Name { get; }
        public Type Type { get; }
        public object Value { get; set; }
    }

    /// <summary>A call of a stored procedure registered with EntityServer.RegisterProcedure.</summary>
    public class StoredProcQuery : IEntityQuery, IExecutableQuery
    {
        public StoredProcQuery(EntityManager entityManager, Type returnType, string procName, params QueryParameter[] parameters)
        {
            EntityManager = entityManager; ReturnType = returnType; ProcName = procName; Parameters = parameters ?? new QueryParameter[0];
        }

        public EntityManager EntityManager { get; }
        public Type ReturnType { get; }
        public string ProcName { get; }
        public QueryParameter[] Parameters { get; }
        public string DataSourceKeyName { get; set; }
        public int CommandTimeout { get; set; }
        public QueryStrategy QueryStrategy { get; set; }

        public IEnumerable Execute() { return ((IExecutableQuery)this).Execute(null, null); }

        string[] IExecutableQuery.Includes { get { return new string[0]; } set { } }

        IEnumerable IExecutableQuery.Execute(EntityManager em, QueryStrategy strategy)
        {
            em = em ?? EntityManager;
            var args = new EntityQueryingEventArgs(this);
            if (QueryStrategy == null) QueryStrategy = strategy ?? em.DefaultQueryStrategy;
            em.OnQuerying(args);
            var result = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(ReturnType));
            if (args.Cancel) return result;
            foreach (var item in EntityServer.RunProcedure(em, this))
            {
                var entity = item as Entity;
                if (entity == null || entity.EntityAspect.IsNullEntity) { result.Add(item); continue; }
                var row = EntityServer.RowOf(entity);
                if (entity.EntityAspect.Info.KeyProperties.Count == 1) { result.Add(em.Merge(row, (QueryStrategy ?? em.DefaultQueryStrategy).MergeStrategy)); continue; }
                // rows of views and result shapes (composite keys) are handed over detached, not merged
                var copy = EntityServer.NewInstance(row.Type);
                copy.EntityAspect.Current = row.Values;
                copy.EntityAspect.EntityManager = em;
                result.Add(copy);
            }
            return result;
        }
    }
}
