// Stand-in for IdeaBlade DevForce (IdeaBlade.EntityModel): the EntityManager with its own entity cache,
// queries over cache and data source, saving, events, and the save results and exceptions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

namespace IdeaBlade.EntityModel
{
    /// <summary>Only passed through the constructors.</summary>
    public class EntityManagerContext { }

    /// <summary>Only ever passed as null.</summary>
    public class SaveOptions { }

    public class DataSourceResolver
    {
        private readonly Type m_ManagerType;
        internal DataSourceResolver(Type managerType) { m_ManagerType = managerType; }

        /// <summary>The data source keys of the model's entity types, the most used first.</summary>
        public IEnumerable<string> DataSourceKeyNames
        {
            get
            {
                var assemblies = m_ManagerType == typeof(EntityManager) ? AppDomain.CurrentDomain.GetAssemblies() : new[] { m_ManagerType.Assembly };
                return assemblies.SelectMany(EntityServer.TypesOf)
                    .Where(t => typeof(Entity).IsAssignableFrom(t))
                    .Select(t => t.GetCustomAttributes(typeof(DataSourceKeyNameAttribute), false).Cast<DataSourceKeyNameAttribute>().FirstOrDefault())
                    .Where(a => a != null)
                    .GroupBy(a => a.DataSourceKeyName).OrderByDescending(g => g.Count()).Select(g => g.Key).ToList();
            }
        }
    }

    public class EntityManagerCreatedEventArgs : EventArgs
    {
        internal EntityManagerCreatedEventArgs(EntityManager em) { EntityManager = em; }
        public EntityManager EntityManager { get; }
    }

    public class EntityQueryingEventArgs : EventArgs
    {
        internal EntityQueryingEventArgs(IEntityQuery query) { Query = query; }
        public IEntityQuery Query { get; }
        public bool Cancel { get; set; }
    }

    public class EntitySavingEventArgs : EventArgs
    {
        internal EntitySavingEventArgs(IList<object> entities) { Entities = entities; }
        public IList<object> Entities { get; }
        public bool Cancel { get; set; }
    }

    public class EntitySavedEventArgs : EventArgs
    {
        internal EntitySavedEventArgs(IList<object> entities, Exception error) { Entities = entities; Error = error; }
        public IList<object> Entities { get; }
        public Exception Error { get; }
    }

    public class SaveResult
    {
        internal SaveResult(SaveStatus status, IList<object> entities, EntityServerException handledException)
        {
            SaveStatus = status; SavedEntities = entities; HandledException = handledException;
        }
        public bool Ok { get { return SaveStatus == SaveStatus.Normal; } }
        public SaveStatus SaveStatus { get; }
        public IList<object> SavedEntities { get; }
        public EntityServerException HandledException { get; }
    }

    /// <summary>A failure reported by the data source / server.</summary>
    public class EntityServerException : Exception
    {
        public EntityServerException(string message) : this(message, null, PersistenceFailure.Other) { }
        public EntityServerException(string message, Exception innerException, PersistenceFailure failureType) : base(message, innerException)
        {
            FailureType = failureType;
        }
        public PersistenceFailure FailureType { get; }
        public string RemoteExceptionDetails { get { return InnerException == null ? Message : InnerException.ToString(); } }
        public string RemoteStackTrace { get { return InnerException == null ? StackTrace : InnerException.StackTrace; } }
    }

    public class EntityManagerSaveException : EntityServerException
    {
        public EntityManagerSaveException(string message, PersistenceFailure failureType, IList<object> entitiesWithErrors)
            : base(message, null, failureType) { EntitiesWithErrors = entitiesWithErrors; }
        public IList<object> EntitiesWithErrors { get; }
    }

    /// <summary>
    /// Holds one cache of entities; queries read the cache and/or the process-wide data source
    /// (EntityServer), SaveChanges writes the changes there.
    /// </summary>
    public class EntityManager
    {
        private readonly List<Entity> m_Entities = new List<Entity>();
        private readonly Dictionary<EntityKey, Entity> m_Index = new Dictionary<EntityKey, Entity>();
        private readonly Dictionary<Type, EntityGroup> m_Groups = new Dictionary<Type, EntityGroup>();
        private readonly Dictionary<Type, Entity> m_NullEntities = new Dictionary<Type, Entity>();

        public static event EventHandler<EntityManagerCreatedEventArgs> EntityManagerCreated;

        public event EventHandler<EntityQueryingEventArgs> Querying;
        public event EventHandler<EntitySavingEventArgs> Saving;
        public event EventHandler<EntitySavedEventArgs> Saved;

        /// <summary>
        /// shouldConnect, entityServiceOption and compositionContextName are ignored here. Nothing
        /// is connected: queries and saves go straight to the in-process EntityServer. DevForce, by
        /// contrast, connects to its EntityServer on construction when shouldConnect is true and
        /// leaves the manager disconnected when it is false.
        /// </summary>
        public EntityManager(bool shouldConnect = true, string dataSourceExtension = null, EntityServiceOption entityServiceOption = EntityServiceOption.UseDefaultService, string compositionContextName = null)
        {
            DataSourceExtension = dataSourceExtension;
            IsClient = !EntityServer.InServer;
            Created();
        }

        /// <summary>
        /// The context is discarded and the manager is built with the default settings. DevForce
        /// takes settings such as whether to connect and the data source extension from the
        /// EntityManagerContext it is given.
        /// </summary>
        public EntityManager(EntityManagerContext entityManagerContext) : this(true) { }

        public EntityManager(EntityManager entityManager, bool shouldConnect, string dataSourceExtension = null, EntityServiceOption entityServiceOption = EntityServiceOption.UseDefaultService, string compositionContextName = null)
        {
            CopyFrom(entityManager);
            if (dataSourceExtension != null) DataSourceExtension = dataSourceExtension;
            Created();
        }

        public EntityManager(EntityManager entityManager, EntityManagerContext entityManagerContext = null)
        {
            CopyFrom(entityManager);
            Created();
        }

        private void CopyFrom(EntityManager em)
        {
            IsClient = !EntityServer.InServer;
            if (em == null) return;
            AuthenticationContext = em.AuthenticationContext;
            DefaultQueryStrategy = em.DefaultQueryStrategy;
            DataSourceExtension = em.DataSourceExtension;
            IsClient = em.IsClient && IsClient;
        }

        private void Created() { EntityManagerCreated?.Invoke(this, new EntityManagerCreatedEventArgs(this)); }

        public object Tag { get; set; }
        public AuthenticationContext AuthenticationContext { get; set; }
        public QueryStrategy DefaultQueryStrategy { get; set; } = QueryStrategy.Normal;
        public bool IsClient { get; private set; }
        public string DataSourceExtension { get; private set; }
        public DataSourceResolver DataSourceResolver { get { return new DataSourceResolver(GetType()); } }

        #region entities in the cache

        public T CreateEntity<T>()
        {
            var e = EntityServer.NewInstance(typeof(T));
            e.EntityAspect.EntityManager = this;
            return (T)(object)e;
        }

        public void AddEntity(object entity)
        {
            var aspect = ((Entity)entity).EntityAspect;
            if (aspect.IsAttached && aspect.EntityManager != this) throw new InvalidOperationException("The entity belongs to another EntityManager.");
            aspect.EntityManager = this;
            Attach((Entity)entity, EntityState.Added);
        }

        public T GetNullEntity<T>() { return (T)GetNullEntity(typeof(T)); }

        internal object GetNullEntity(Type type)
        {
            if (!typeof(Entity).IsAssignableFrom(type) || type.IsAbstract) return null;
            lock (m_NullEntities)
            {
                Entity e;
                if (!m_NullEntities.TryGetValue(type, out e))
                {
                    e = EntityServer.NewInstance(type);
                    e.EntityAspect.Current.Clear();
                    e.EntityAspect.IsNullEntity = true;
                    e.EntityAspect.EntityManager = this;
                    e.EntityAspect.EntityState = EntityState.Unchanged;
                    m_NullEntities[type] = e;
                }
                return e;
            }
        }

        public EntityGroup GetEntityGroup(Type entityType)
        {
            lock (m_Groups)
            {
                EntityGroup g;
                if (!m_Groups.TryGetValue(entityType, out g)) m_Groups[entityType] = g = new EntityGroup(entityType);
                return g;
            }
        }

        public bool HasChanges() { return m_Entities.Any(e => e.EntityAspect.HasChanges()); }

        public IEnumerable<T> FindEntities<T>(EntityState entityState)
        {
            return m_Entities.Where(e => (e.EntityAspect.EntityState & entityState) != 0).OfType<T>().ToList();
        }

        public void RejectChanges() { foreach (var e in m_Entities.Where(x => x.EntityAspect.HasChanges()).ToList()) e.EntityAspect.RejectChanges(); }

        public void RemoveEntities(IEnumerable entities, bool clearNavigationProperties)
        {
            foreach (var e in entities.OfType<Entity>().ToList()) if (e.EntityAspect.EntityManager == this) Detach(e);
        }

        public void Clear(bool clearAll)
        {
            foreach (var e in m_Entities.ToList()) Detach(e);
            lock (m_NullEntities) m_NullEntities.Clear();
        }

        /// <summary>Copies the entities (values, original values and state) into this manager.</summary>
        public void ImportEntities(IEnumerable entities, MergeStrategy mergeStrategy)
        {
            foreach (var src in entities.OfType<Entity>().ToList())
            {
                var sa = src.EntityAspect;
                if (sa.IsNullEntity || sa.EntityManager == this && sa.IsAttached) continue;
                var state = sa.EntityState == EntityState.Detached ? EntityState.Added : sa.EntityState;
                var existing = Find(sa.EntityKey);
                if (existing != null)
                {
                    if (mergeStrategy != MergeStrategy.OverwriteChanges && existing.EntityAspect.HasChanges()) continue;
                    Detach(existing);
                }
                var copy = EntityServer.NewInstance(src.GetType());
                copy.EntityAspect.Current = new Dictionary<string, object>(sa.Current);
                copy.EntityAspect.EntityManager = this;
                Attach(copy, state);
                copy.EntityAspect.Original = sa.Original == null ? null : new Dictionary<string, object>(sa.Original);
            }
        }

        internal void Attach(Entity e, EntityState state)
        {
            var aspect = e.EntityAspect;
            if (aspect.IsAttached)
            {
                if (aspect.EntityManager == this && m_Entities.Contains(e)) return;
                if (aspect.EntityManager != this) throw new InvalidOperationException("The entity belongs to another EntityManager.");
            }
            aspect.EntityManager = this;
            aspect.EntityState = state;
            aspect.Original = state == EntityState.Added ? null : new Dictionary<string, object>(aspect.Current);
            m_Entities.Add(e);
            m_Index[aspect.EntityKey] = e;
        }

        internal void Detach(Entity e)
        {
            var aspect = e.EntityAspect;
            m_Entities.Remove(e);
            Entity indexed;
            var key = aspect.EntityKey;
            if (m_Index.TryGetValue(key, out indexed) && indexed == e) m_Index.Remove(key);
            aspect.EntityState = EntityState.Detached;
            aspect.EntityManager = null;
            aspect.Original = null;
            aspect.LoadedLists.Clear();
        }

        internal void Reindex(Entity e, EntityKey oldKey)
        {
            Entity indexed;
            if (m_Index.TryGetValue(oldKey, out indexed) && indexed == e) m_Index.Remove(oldKey);
            m_Index[e.EntityAspect.EntityKey] = e;
        }

        internal Entity Find(EntityKey key)
        {
            Entity e;
            if (m_Index.TryGetValue(key, out e) && e.EntityAspect.EntityManager == this && key.Equals(e.EntityAspect.EntityKey)) return e;
            return null;
        }

        /// <summary>Cached (not deleted) entities of the type and its subtypes.</summary>
        internal IEnumerable<Entity> CachedEntities(Type type)
        {
            return m_Entities.Where(e => type.IsInstanceOfType(e) && e.EntityAspect.EntityState != EntityState.Deleted).ToList();
        }

        /// <summary>Puts a data-source row into the cache: a new Unchanged entity, or the cached one updated unless it has changes to preserve.</summary>
        internal Entity Merge(EntityServer.Row row, MergeStrategy mergeStrategy)
        {
            var info = EntityTypeInfo.Get(row.Type);
            var existing = Find(info.KeyOf(row.Values));
            if (existing != null)
            {
                var a = existing.EntityAspect;
                if (mergeStrategy == MergeStrategy.OverwriteChanges || a.EntityState == EntityState.Unchanged)
                {
                    a.Current = new Dictionary<string, object>(row.Values);
                    a.Original = new Dictionary<string, object>(row.Values);
                    a.EntityState = EntityState.Unchanged;
                }
                return existing;
            }
            var e = EntityServer.NewInstance(row.Type);
            e.EntityAspect.Current = new Dictionary<string, object>(row.Values);
            e.EntityAspect.EntityManager = this;
            Attach(e, EntityState.Unchanged);
            return e;
        }

        /// <summary>The cached entity with the key, else (unless the manager is cache-only) the stored one.</summary>
        internal Entity FindOrFetch(Type keyRoot, object[] keyValues)
        {
            var key = new EntityKey(keyRoot, keyValues);
            var e = Find(key);
            if (e == null && DefaultQueryStrategy.FetchStrategy != FetchStrategy.CacheOnly)
            {
                var row = EntityServer.FetchByKey(key);
                if (row != null) e = Merge(row, MergeStrategy.PreserveChanges);
            }
            return e == null || e.EntityAspect.EntityState == EntityState.Deleted ? null : e;
        }

        internal void FetchWhere(Type type, string propertyName, object value, MergeStrategy mergeStrategy)
        {
            foreach (var row in EntityServer.FetchRows(type, r => { object v; return r.Values.TryGetValue(propertyName, out v) && object.Equals(v, value); }))
                Merge(row, mergeStrategy);
        }

        #endregion

        #region queries

        public EntityQuery<T> GetQuery<T>() { return new EntityQuery<T>(null, this); }

        public IEnumerable ExecuteQuery(IEntityQuery query) { return ((IExecutableQuery)query).Execute(this, null); }

        public IEnumerable<T> ExecuteQuery<T>(IEntityQuery<T> query) { return ExecuteQuery((IEntityQuery)query).Cast<T>(); }

        public void RefetchEntities(IEntityQuery query, MergeStrategy mergeStrategy)
        {
            ((IExecutableQuery)query).Execute(this, new QueryStrategy(FetchStrategy.DataSourceOnly, mergeStrategy)).Cast<object>().ToList();
        }

        public void RefetchEntity(object entity, MergeStrategy mergeStrategy)
        {
            var row = EntityServer.FetchByKey(((Entity)entity).EntityAspect.EntityKey);
            if (row != null) Merge(row, mergeStrategy);
        }

        internal void OnQuerying(EntityQueryingEventArgs e) { Querying?.Invoke(this, e); }

        /// <summary>The entities a query starts from, read from cache and/or data source as the strategy says.</summary>
        internal List<Entity> QueryRoots(Type rootType, QueryStrategy strategy)
        {
            if (strategy.FetchStrategy == FetchStrategy.CacheOnly) return CachedEntities(rootType).ToList();
            var merged = EntityServer.FetchRows(rootType, null).Select(r => Merge(r, strategy.MergeStrategy)).ToList();
            if (strategy.FetchStrategy == FetchStrategy.DataSourceOnly)
                return merged.Where(e => rootType.IsInstanceOfType(e) && e.EntityAspect.EntityManager == this && e.EntityAspect.EntityState != EntityState.Deleted).Distinct().ToList();
            return CachedEntities(rootType).ToList();
        }

        public object InvokeServerMethod(string typeAndAssemblyName, string methodName, params object[] userArguments)
        {
            return EntityServer.InvokeServerMethod(this, typeAndAssemblyName, methodName, userArguments);
        }

        #endregion

        #region saving

        public SaveResult SaveChanges() { return SaveChanges(null, null); }

        public SaveResult SaveChanges(IEnumerable entities) { return SaveChanges(entities, null); }

        /// <summary>Saving (may cancel or add entities) → verifiers → concurrency and key checks → store → accept → Saved.</summary>
        public SaveResult SaveChanges(IEnumerable entities, SaveOptions saveOptions)
        {
            // saveOptions is never read in this stub. DevForce applies the SaveOptions passed to
            // SaveChanges, for example its transaction settings.
            var before = new HashSet<Entity>(m_Entities.Where(e => e.EntityAspect.HasChanges()));
            var requested = entities == null ? before.ToList() : entities.OfType<Entity>().ToList();
            var list = new List<object>(requested.Where(e => e.EntityAspect.HasChanges()));
            var args = new EntitySavingEventArgs(list);
            Saving?.Invoke(this, args);
            if (args.Cancel) return new SaveResult(SaveStatus.Cancelled, new List<object>(), null);

            var toSave = new List<Entity>();
            // the server's save interceptor may add entities (e.g. audit rows) before the base save collects them
            Action collect = () =>
            {
                foreach (var e in list.OfType<Entity>().Concat(m_Entities.Where(x => x.EntityAspect.HasChanges() && (entities == null || !before.Contains(x)))))
                    if (e.EntityAspect.EntityManager == this && e.EntityAspect.HasChanges() && !toSave.Contains(e)) toSave.Add(e);
            };
            collect();
            try
            {
                Server.EntityServerSaveInterceptor.Run(this, toSave, () =>
                {
                    collect();
                    Verify(toSave);
                    EntityServer.Save(toSave);
                    // deleted entities still read Deleted while Saved runs, then leave the cache
                    foreach (var e in toSave.Where(x => x.EntityAspect.EntityState != EntityState.Deleted)) e.EntityAspect.AcceptChanges();
                });
            }
            catch (EntityServerException ex)
            {
                Saved?.Invoke(this, new EntitySavedEventArgs(toSave.Cast<object>().ToList(), ex));
                throw;
            }
            var saved = toSave.Cast<object>().ToList();
            Saved?.Invoke(this, new EntitySavedEventArgs(saved, null));
            foreach (var e in toSave.Where(x => x.EntityAspect.EntityState == EntityState.Deleted)) e.EntityAspect.AcceptChanges();
            return new SaveResult(SaveStatus.Normal, saved, null);
        }

        private static void Verify(List<Entity> entities)
        {
            var errors = new List<string>();
            var bad = new List<object>();
            foreach (var e in entities.Where(x => x.EntityAspect.EntityState != EntityState.Deleted))
            {
                var aspect = e.EntityAspect;
                foreach (var v in aspect.Info.Verifiers)
                {
                    object value = aspect.Info.DataByName.ContainsKey(v.Key) ? aspect.GetRaw(v.Key) : e.GetType().GetProperty(v.Key).GetValue(e);
                    string error = v.Value.Verify(v.Key, value);
                    if (error != null) { errors.Add(e.GetType().Name + "." + v.Key + ": " + error); if (!bad.Contains(e)) bad.Add(e); }
                }
            }
            if (errors.Count > 0) throw new EntityManagerSaveException(string.Join(Environment.NewLine, errors), PersistenceFailure.Validation, bad);
        }

        #endregion
    }
}
