using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using DordaDor.Security;
using IdeaBlade.EntityModel;

namespace DordaDor.ThirdParty.IdeaBlade
{
    /// <summary>
    /// The framework's helpers over an EntityManager: who is logged in, saving, stored procedures
    /// and finding an entity in this manager.
    /// </summary>
    public class AppHelperEntityManager
    {
        private const string c_UnknownProcedure = "Could not find stored procedure";

        private readonly EntityManager m_EntityManager;

        public AppHelperEntityManager(EntityManager entityManager)
        {
            m_EntityManager = entityManager;
        }

        #region Login

        /// <summary>
        /// The principal the manager is logged in with; null when it is not logged in or the
        /// principal is no UserPrincipal.
        /// </summary>
        public UserPrincipal GetUserPrincipal()
        {
            if (m_EntityManager == null || m_EntityManager.AuthenticationContext == null)
            {
                return null;
            }
            return m_EntityManager.AuthenticationContext.Principal as UserPrincipal;
        }

        /// <summary>
        /// The identity the manager is logged in with; null when it is not logged in.
        /// </summary>
        public UserIdentity GetUserIdentity()
        {
            if (m_EntityManager == null || m_EntityManager.AuthenticationContext == null
                || m_EntityManager.AuthenticationContext.Principal == null)
            {
                return null;
            }
            return m_EntityManager.AuthenticationContext.Principal.Identity as UserIdentity;
        }

        public bool IsLoggedIn()
        {
            if (m_EntityManager == null || m_EntityManager.AuthenticationContext == null)
            {
                return false;
            }
            var principal = m_EntityManager.AuthenticationContext.Principal;
            return principal != null && principal.Identity != null && principal.Identity.IsAuthenticated;
        }

        #endregion

        #region Saving

        /// <summary>
        /// Saves all the changes of the manager.
        /// </summary>
        public void Commit()
        {
            m_EntityManager.SaveChanges();
        }

        public void Commit(Entity entity)
        {
            m_EntityManager.SaveChanges(new List<Entity> { entity });
        }

        /// <summary>
        /// Saves the changes of the given entities.
        /// </summary>
        public void Commit(IEnumerable<Entity> entities)
        {
            m_EntityManager.SaveChanges(entities.ToList());
        }

        /// <summary>
        /// Saves the changes of the given entities in several saves of at most chunkSize entities.
        /// </summary>
        public void CommitInChunks(IList<Entity> entities, int chunkSize)
        {
            if (chunkSize < 1)
            {
                chunkSize = 1;
            }
            for (int start = 0; start < entities.Count; start += chunkSize)
            {
                m_EntityManager.SaveChanges(entities.Skip(start).Take(chunkSize).ToList());
            }
        }

        /// <summary>
        /// Moves the changed (added, modified and deleted) entities of this manager to the target
        /// manager, to be saved there, and lets go of them here.
        /// </summary>
        public void TransferEntitiesToAndDisown(EntityManager target)
        {
            var changed = m_EntityManager.FindEntities<Entity>(EntityState.AnyAddedModifiedOrDeleted).ToList();
            if (changed.Count == 0)
            {
                return;
            }
            target.ImportEntities(changed, MergeStrategy.OverwriteChanges);
            m_EntityManager.RemoveEntities(changed, false);
        }

        #endregion

        #region Stored procedures

        /// <summary>
        /// Runs a stored procedure for its effect, with the parameters by their names. The
        /// procedure is looked for in the data sources of the manager's model, the main one first.
        /// </summary>
        /// <param name="commandTimeout">seconds</param>
        public void ExecuteSP(string storedProcedure, IList<SqlParameter> parameters, int commandTimeout)
        {
            QueryParameter[] queryParameters = (parameters ?? new List<SqlParameter>())
                .Select(p => new QueryParameter(p.ParameterName, p.Value == null ? typeof(object) : p.Value.GetType(), p.Value))
                .ToArray();

            EntityServerException unknown = null;
            foreach (string dataSourceKeyName in m_EntityManager.DataSourceResolver.DataSourceKeyNames)
            {
                StoredProcQuery query = new StoredProcQuery(m_EntityManager, typeof(object), storedProcedure, queryParameters);
                query.DataSourceKeyName = dataSourceKeyName;
                query.CommandTimeout = commandTimeout;
                try
                {
                    query.Execute();
                    return;
                }
                catch (EntityServerException ex)
                {
                    if (ex.Message == null || !ex.Message.StartsWith(c_UnknownProcedure))
                    {
                        throw;
                    }
                    unknown = ex;
                }
            }
            throw unknown ?? new EntityServerException(string.Format("{0} '{1}'.", c_UnknownProcedure, storedProcedure));
        }

        #endregion

        #region Finding entities

        /// <summary>
        /// The entity of type T with the key id in this manager: the cached one, else the one in
        /// the data source (refetch: always read again from the data source). subtypeMap names,
        /// for a type, the type its rows are looked up by (e.g. Person by Party). The null entity
        /// of T when there is none.
        /// </summary>
        public T ResolveEntityByGuid<T>(Guid id, bool refetch, IDictionary<Type, Type> subtypeMap) where T : Entity
        {
            Type lookupType;
            if (subtypeMap == null || !subtypeMap.TryGetValue(typeof(T), out lookupType))
            {
                lookupType = typeof(T);
            }

            Entity found = m_EntityManager
                .FindEntities<Entity>(EntityState.Added | EntityState.Modified | EntityState.Unchanged)
                .FirstOrDefault(e => lookupType.IsInstanceOfType(e) && HasKey(e, id));

            if (found == null || refetch)
            {
                MethodInfo fetch = typeof(AppHelperEntityManager).GetMethod("FetchByKey", BindingFlags.NonPublic | BindingFlags.Instance)
                    .MakeGenericMethod(lookupType);
                Entity fetched = (Entity)fetch.Invoke(this, new object[] { id, refetch });
                if (fetched != null)
                {
                    found = fetched;
                }
            }

            T result = found as T;
            return result ?? m_EntityManager.GetNullEntity<T>();
        }

        /// <summary>
        /// The same entity (by key) in this manager: the entity itself when it belongs here (also when
        /// created by this manager and not yet added), else as ResolveEntityByGuid finds it.
        /// </summary>
        public T ResolveEntity<T>(T entity, IDictionary<Type, Type> subtypeMap) where T : Entity
        {
            if (entity == null)
            {
                return null;
            }
            if (entity.EntityAspect.IsNullEntity)
            {
                return m_EntityManager.GetNullEntity<T>();
            }
            if (entity.EntityAspect.EntityManager == m_EntityManager)
            {
                return entity;
            }
            object key = entity.EntityAspect.EntityKey.Values.FirstOrDefault();
            if (!(key is Guid))
            {
                return m_EntityManager.GetNullEntity<T>();
            }
            return ResolveEntityByGuid<T>((Guid)key, false, subtypeMap);
        }

        private TEntity FetchByKey<TEntity>(Guid id, bool overwriteChanges) where TEntity : Entity
        {
            QueryStrategy strategy = new QueryStrategy(FetchStrategy.DataSourceOnly,
                overwriteChanges ? MergeStrategy.OverwriteChanges : MergeStrategy.PreserveChanges,
                QueryInversionMode.IncludesClientFilter, TransactionSettings.Default, CacheQueryOptions.Default);
            Expression<Func<TEntity, bool>> hasKey = e => HasKey(e, id);
            return m_EntityManager.GetQuery<TEntity>().Where(hasKey).With(strategy).FirstOrDefault();
        }

        private static bool HasKey(Entity entity, Guid id)
        {
            object key = entity.EntityAspect.EntityKey.Values.FirstOrDefault();
            return key is Guid && (Guid)key == id;
        }

        #endregion
    }
}
