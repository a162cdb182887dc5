/*
 * Attaches domain behaviour to IdeaBlade entity managers and stores the handler in each manager's
 * Tag. A static constructor subscribes to EntityManagerCreated, which hooks a one-shot Querying
 * handler; on a manager's first query that handler calls Subscribe. Initialisation hooks
 * OnEntityChanging on every entity group of BaseEntity subtypes, turning deletes into DeleteMe
 * calls. It then adds Saving and Saved forwarding to the entities and a query timeout extension.
 * The Initialized flag of the handler in Tag guards every path against subscribing twice, and
 * BaseEntity subtypes are found by reflection once and cached.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

using IdeaBlade.EntityModel;
using DordaDor.ThirdParty.IdeaBlade;

namespace DomainModel
{
    /// <summary>
    /// Instances are only made through the private constructors, reached by the static factory and
    /// Subscribe methods; each instance belongs to one manager through its Tag.
    /// </summary>
    public sealed class EntityManagerEventHandler
    {
        #region components

        private DomainModelEntityManager m_EntityManager;
        public DomainModelEntityManager EntityManager { get { return m_EntityManager; } }

        private bool m_Initialized = false;
        public bool Initialized { get { return m_Initialized; } }

        /// <summary>
        /// The cached list of BaseEntity subtypes. It is filled by the static constructor, and once
        /// non-empty it is returned by GetSubTypes for any arguments.
        /// </summary>
        private static List<Type> m_Types = new List<Type>();
        #endregion components

        #region construct
        /// <summary>
        /// Creates a new manager in CreateEntityMananger, and then initialises it only if that step
        /// left one in m_EntityManager.
        /// </summary>
        private EntityManagerEventHandler(EntityManager em)
        {
            this.CreateEntityMananger(em);
            this.InitEntityManager();
        }

        /// <summary>
        /// A null manager leaves the handler uninitialised, with EntityManager null.
        /// </summary>
        private EntityManagerEventHandler(DomainModelEntityManager dem)
        {
            if (dem == null) return;

            this.m_EntityManager = dem;
            this.InitEntityManager();
        }

        /// <summary>
        /// Runs once before the class is first used. It subscribes the creation handler and caches
        /// the subtypes under a lock on the type list.
        /// </summary>
        static EntityManagerEventHandler()
        {
            lock (m_Types)
            {
                Trace.WriteLine("*** Subscribing EntityManagerCreated ***"); 
                IdeaBlade.EntityModel.EntityManager.EntityManagerCreated += new EventHandler<EntityManagerCreatedEventArgs>(EntityManagerCreated);
                CacheTypes();                
            }
        }
        #endregion construct

        
        #region public static methods

        /// <summary>
        /// Passing null makes the constructor build a brand-new DomainModelEntityManager, using a
        /// datasource extension when one is configured.
        /// </summary>
        public static DomainModelEntityManager GetEntityManager()
        {
            EntityManagerEventHandler handler = new EntityManagerEventHandler(null as EntityManager);
            return handler.EntityManager; 
        }

        public static DomainModelEntityManager GetEntityManager(EntityManager em)
        {
            if (em == null) return GetEntityManager();

            // The given manager is wrapped in a new DomainModelEntityManager, and that wrapper,
            // not em, is initialised and returned.
            return new EntityManagerEventHandler(new DomainModelEntityManager(em)).EntityManager;
        }

        public static DomainModelEntityManager CreateEmptyEntityManager(EntityManager em)
        {
            DomainModelEntityManager keeper = GetEntityManager(em);

            // The new manager's cache is cleared with Clear(true) before it is returned.
            keeper.Clear(true);

            return keeper;
        }

        /// <summary>
        /// the Outer subscribe the event handler
        /// </summary>
        /// <param name="em"></param>
        public static void Subscribe(EntityManager em)
        {
            // Only DomainModelEntityManager instances are handled, and a manager whose Tag already
            // holds an initialised handler is left alone. A handler that failed to initialise is
            // replaced on the next call.
            if (em == null || !(em is DomainModelEntityManager)) return;

            if (em.Tag != null
                && em.Tag is EntityManagerEventHandler
               && (em.Tag as EntityManagerEventHandler).Initialized) return;

            em.Tag = new EntityManagerEventHandler(em as DomainModelEntityManager);
        }

        /// <summary>
        /// the Outer subscribe the event handler
        /// </summary>
        /// <param name="em"></param>
        public static void UnSubscribe(EntityManager em)
        {
            // Reverses Subscribe. It clears the Tag, detaches the manager-level handlers and
            // detaches the deletion handler from each entity group.
            if (em == null || !(em is DomainModelEntityManager)) return;

            if (em.Tag != null
                && em.Tag is EntityManagerEventHandler)
            {
                em.Tag = null;
            }

            // Removing a handler that was never attached does nothing in C#, so all four removals
            // are done without checks.
            em.Querying -= EntityManager_Querying;
            em.Saving -= EntityManager_Saving;
            em.Saved -= EntityManager_Saved;
            em.Querying -= EntityManager_Querying_Reset_Timeout;

            List<Type> types = GetSubTypes(null, typeof(BaseEntity));
            if (types == null || types.FirstOrDefault() == null) return;

            Trace.WriteLine(string.Format("*** UnSubscribing Groups ***"));
            EntityGroup group;
            foreach (Type t in types)
            {
                // A failing group is logged and skipped, so one missing group does not stop the
                // others from being detached.
                try
                {
                    group = em.GetEntityGroup(t) as EntityGroup;
                    if (group == null) throw new ArgumentNullException("Entity Group");

                    Trace.WriteLine(string.Format("  UnRegistering Group - {0}", group.Name));
                    group.EntityChanging -= new EventHandler<EntityChangingEventArgs>(OnEntityChanging);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(string.Format("Exception raised during unRegister Group, message - {0}", ex.Message));
                    continue;
                }
            }
        }
        #endregion public static methods

        #region private static methods

        private static void CacheTypes()
        {
            m_Types = GetSubTypes(null, typeof(BaseEntity));
        }

        private static List<Type> GetSubTypes(Assembly ass, Type rootType)
        {
            // When the cache is non-empty it is returned regardless of ass and rootType, so the
            // recursive walk below only runs while the cache is still empty.
            if (m_Types.FirstOrDefault() != null) return m_Types;

            List<Type> types = new List<Type>();

            if (ass == null) ass = Assembly.GetAssembly(rootType);
            if (ass == null) return types;

            // Only types whose direct base is rootType match; their own subtypes are collected by
            // recursion. For A and C deriving from BaseEntity and B from A, the result is [A, C,
            // B].
            List<Type> ts = ass.GetTypes().Where(t => t != null && t.BaseType != null && t.BaseType == rootType).ToList();

            if (ts != null && ts.FirstOrDefault() != null)
            {
                types.AddRange(ts);

                foreach (Type t in ts)
                {
                    types.AddRange(GetSubTypes(ass, t));
                }
            }

            return types;
        }
        #endregion private static methods

        #region private methods

        /// <summary>
        /// The Initialized check is repeated inside a lock on the manager, so two threads cannot
        /// both attach the handlers to the same manager.
        /// </summary>
        private void InitEntityManager()
        {
            if (this.m_EntityManager == null) return;

            if (this.m_EntityManager.Tag != null
                && this.m_EntityManager.Tag is EntityManagerEventHandler
                && (this.m_EntityManager.Tag as EntityManagerEventHandler).Initialized) return;

            lock (this.m_EntityManager)
            {
                this.m_Initialized = this.m_EntityManager.Tag != null
                    && this.m_EntityManager.Tag is EntityManagerEventHandler
                    && (this.m_EntityManager.Tag as EntityManagerEventHandler).Initialized;

                if (this.m_Initialized) return;

                // Saving, Saved and the timeout handler are attached only if every entity group
                // got the deletion handler.
                this.m_Initialized = ConfigureDeleteHandler(this.m_EntityManager);

                if (this.m_Initialized)
                {
                    this.m_EntityManager.Saving += new EventHandler<EntitySavingEventArgs>(EntityManager_Saving);
                    this.m_EntityManager.Saved += new EventHandler<EntitySavedEventArgs>(EntityManager_Saved);
                    this.m_EntityManager.Querying += new EventHandler<EntityQueryingEventArgs>(EntityManager_Querying_Reset_Timeout);
                }

                // The Tag is set even when initialisation failed; Initialized then stays false, so
                // a later Subscribe builds a new handler.
                this.m_EntityManager.Tag = this;
            }
        }

        /// <summary>
        /// Hooks only a one-shot Querying handler, so a new manager is fully subscribed only when
        /// it runs its first query.
        /// </summary>
        private static void EntityManagerCreated(object sender, EntityManagerCreatedEventArgs e)
        {
            if (e == null || e.EntityManager == null || !(e.EntityManager is DomainModelEntityManager)) return;

            Trace.WriteLine(string.Format("new Entity Manager({0}) created,  - in session {1}",
                e.EntityManager.GetType().ToString(), 
                e.EntityManager.AuthenticationContext == null ? Guid.Empty.ToString() : e.EntityManager.AuthenticationContext.SessionKey.ToString()
                )); 

            e.EntityManager.Querying += new EventHandler<EntityQueryingEventArgs>(EntityManager_Querying);
        }

        /// <summary>
        /// Builds the manager for the first constructor. When fromEM already carries an initialised
        /// handler it returns at once, leaving m_EntityManager null.
        /// </summary>
        private void CreateEntityMananger(EntityManager fromEM)
        {
            if (fromEM != null
                && fromEM.Tag != null
                && fromEM.Tag is EntityManagerEventHandler
               && (fromEM.Tag as EntityManagerEventHandler).Initialized) return;

            //unsubscribe this static method, as the EntityManagerCreated event is created again when the domainEntityManager is created
            IdeaBlade.EntityModel.EntityManager.EntityManagerCreated -= new EventHandler<EntityManagerCreatedEventArgs>(EntityManagerCreated);

            //support for live changing datasource internal
            //try to parse out live changing datasource info from system settings or from the file
            if (fromEM == null)
            {
                AppHelperConnections helper = new AppHelperConnections();
                string datasourceExtension = helper.GetDatasourceExtension();

                if (string.IsNullOrEmpty(datasourceExtension))
                {
                    m_EntityManager = new DomainModelEntityManager(true);
                }
                else
                {
                    m_EntityManager = new DomainModelEntityManager(true, dataSourceExtension: datasourceExtension);
                }
            }
            else
            {
                m_EntityManager = new DomainModelEntityManager(fromEM);
            }

            // The Tag points at this uninitialised handler before InitEntityManager runs, and
            // InitEntityManager proceeds because Initialized is still false.
            m_EntityManager.Tag = this;

            // The creation handler is re-attached only after the manager is built, so this manager
            // does not get the one-shot Querying hook.
            IdeaBlade.EntityModel.EntityManager.EntityManagerCreated += new EventHandler<EntityManagerCreatedEventArgs>(EntityManagerCreated);
        }

        /// <summary>
        /// Forwards the save to each entity that is changed, so unchanged, null and non-Entity
        /// items are skipped, and a cancelled save forwards nothing.
        /// </summary>
        private static void EntityManager_Saving(object sender, EntitySavingEventArgs e)
        {
            if (e == null || e.Cancel) return;

            IList<object> entities = e.Entities;
            if (entities == null || entities.FirstOrDefault() == null) return;

            BaseEntity be;

            foreach (Object o in entities)
            {
                if (o == null || !(o is Entity)) continue;

                be = o as BaseEntity;

                if (BaseEntity.IsNullEntity(be) || be.EntityAspect.EntityState == EntityState.Unchanged) continue;

                be.OnBaseEntityManagerSaving(sender, e);
            }
        }

        /// <summary>
        /// Nothing is forwarded after a failed save. When reading Entities throws one of the two
        /// caught exceptions, the list stays null and the method returns.
        /// </summary>
        private static void EntityManager_Saved(object sender, EntitySavedEventArgs e)
        {
            if (e == null || e.Error != null) return;

            IList<object> entities = null;
            try
            {
                entities = e.Entities;
            }
            catch (ArgumentNullException)
            {
                //http://www.ideablade.com/LearningCenter/forum.aspx?id=2823&p=1
                //Known bug of IdeaBlade. When EntityManagerSaveException occurs during saving, and IBCrossDBTranManager in effect, e.Entities would raise System.ArgumentNullException
            } 
            catch (NullReferenceException)
            {
                //http://www.ideablade.com/LearningCenter/forum.aspx?id=2823&p=1
                //Known bug of IdeaBlade. When EntityManagerSaveException occurs during saving, and IBCrossDBTranManager in effect, e.Entities would raise System.NullReferenceException, its message is system.guid doesn't have a valid string representation
            } 

            if (entities == null || entities.FirstOrDefault() == null) return;

            BaseEntity be;

            foreach (Object o in entities)
            {
                if (o == null || !(o is Entity)) continue;

                be = o as BaseEntity;

                // Deleted entities are skipped after the save, and every other entity gets
                // OnBaseEntityManagerSaved.
                if (BaseEntity.IsNullEntity(be) || be.EntityAspect.EntityState == EntityState.Deleted) continue;

                be.OnBaseEntityManagerSaved(sender, e);
            }
        }

        /// <summary>
        /// Attaches OnEntityChanging to the entity group of each cached BaseEntity subtype. It
        /// returns false when there are no types or when a group is missing, in which case the
        /// groups already handled keep their handler.
        /// </summary>
        private static bool ConfigureDeleteHandler(DomainModelEntityManager em)
        {
            if (em == null) return false;

            if (em.Tag != null
                && em.Tag is EntityManagerEventHandler
               && (em.Tag as EntityManagerEventHandler).Initialized) return true;

            List<Type> types = GetSubTypes(null, typeof(BaseEntity));
            if (types == null || types.FirstOrDefault() == null) return false;

            try
            {
                Trace.WriteLine(string.Format("*** Subscribing Groups ***"));
                EntityGroup group;
                EventHandler<EntityChangingEventArgs> handler;
                foreach (Type t in types)
                {
                    group = em.GetEntityGroup(t) as EntityGroup;
                    if (group == null) throw new ArgumentNullException("Entity Group"); 

                    Trace.WriteLine(string.Format("  Registering Group - {0}", group.Name));
                    handler = new EventHandler<EntityChangingEventArgs>(OnEntityChanging);
                    group.EntityChanging += handler;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("Exception raised during Register Group, message - {0}", ex.Message));
                return false;
            }

            return true; 
        }

        /// <summary>
        /// Only deletions are intercepted, and only for BaseEntity instances; all other actions
        /// pass through unchanged.
        /// </summary>
        private static void OnEntityChanging(object sender, EntityChangingEventArgs e)
        {
            if (e.Action == EntityAction.Delete)
            {
                BaseEntity entity = e.Entity as BaseEntity;

                if (entity != null)
                {
                    // The result of DeleteMe decides the delete. True cancels the physical delete,
                    // which the trace reports as a soft delete; false lets the entity be removed.
                    e.Cancel = entity.DeleteMe();

                    Trace.WriteLine(string.Format(
                        "Deletion Intercepted - Entity({0}, is {1})",
                        entity.GetType().ToString(),
                        e.Cancel ? "Soft deleted" : "REAL deleted"));
                }
            }
        }

        /// <summary>
        /// Subscribes the manager on its first query and then detaches itself, so later queries
        /// skip this check.
        /// </summary>
        private static void EntityManager_Querying(object sender, EntityQueryingEventArgs e)
        {
            if (sender == null || !(sender is DomainModelEntityManager)) return;

            Subscribe(sender as DomainModelEntityManager);

            (sender as EntityManager).Querying -= EntityManager_Querying;
        }

        private static void EntityManager_Querying_Reset_Timeout(object sender, EntityQueryingEventArgs e)
        {
            if (sender == null || !(sender is DomainModelEntityManager) || e.Query == null) return;

            e.Query.CommandTimeout = 3600; //1 hour timeout

            QueryStrategy qs = e.Query.QueryStrategy ?? (sender as EntityManager).DefaultQueryStrategy;
            // Strategies that can reach the data source get a copy of the strategy with a
            // 60-minute transaction timeout and the same isolation level. A CacheOnly strategy is
            // left unchanged.
            if (qs.FetchStrategy == FetchStrategy.DataSourceOnly
                || qs.FetchStrategy == FetchStrategy.DataSourceThenCache
                || qs.FetchStrategy == FetchStrategy.CacheThenDataSource)
            {
                //extend the db level sql execution tiemout value here, more infos, refer to http://www.ideablade.com/help/EntityManager.html?page=query.html#Query_Execution_Timeout
                TransactionSettings ts = new TransactionSettings(qs.TransactionSettings.IsolationLevel, TimeSpan.FromMinutes(60), true);
                QueryStrategy qsNew = new QueryStrategy(qs, ts);
                e.Query.QueryStrategy = qsNew;
            }
        }

        #endregion private static methods
    }
}
