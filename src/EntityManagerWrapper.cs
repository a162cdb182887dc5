using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using IdeaBlade.EntityModel;
using IdeaBlade.Core;

namespace DomainModel
{
    /// <summary>
    /// The facade class for handling EntityManager.
    /// </summary>
    public class EntityManagerWrapper
    {
        

        /// <summary>
        /// Static, so every wrapper instance shares one EntityManager and the newest constructor
        /// call replaces it for all of them.
        /// </summary>
        static EntityManager m_EM;
        


        #region Constructor

        /// <summary>
        /// Sets the shared EntityManager for every instance, including ones created earlier.
        /// </summary>
        public EntityManagerWrapper(EntityManager em)
        {
            EntityManagerWrapper.m_EM = em;
        }
        #endregion



        #region Public Properties

        /// <summary>
        /// The EntityManager instance
        /// </summary>
        public EntityManager EntityManager
        {
            get
            {
                return m_EM;
            }
        }
        #endregion



        #region Public Functions

        /// <summary>
        /// Determines whether the entity manager and its extensions have any entities that will be included in a SaveChanges operation, 
        /// including entities fetched from a backing store and entities created on the client. An entity with a state of either 
        /// Unchanged or Detached would not cause HasChanges() to return true.
        /// </summary>
        /// <returns><c>true</c> if the entity manager and its extensions have any entities that will be included in a SaveChanges 
        /// operation, otherwise <c>false</c> ..</returns>
        public bool HasChanges()
        {
            // Throws with an empty parameter name when no EntityManager has been set.
            if (m_EM == null)
            {
                throw new ArgumentNullException("");
            }
            return EntityManager.HasChanges();
        }


        /// <summary>
        /// Saves any pending changes to the entity graph in cache to the backing store.
        /// <remarks>Wrapper of default EntityManager.SaveChanges(), to avoid boxing everywhere</remarks>
        /// </summary>
        /// <returns>If no changes are pending, this method returns <c>null</c> ..</returns> 
        public SaveResult SaveChanges()
        {
            if (m_EM == null)
            {
                throw new ArgumentNullException("");
            }

            // Returns null rather than an empty SaveResult when nothing is pending, so callers
            // must check for null.
            if (EntityManager.HasChanges())
            {
                // The pending entities are captured before saving, because their states no longer
                // read as Added, Modified or Deleted once a save succeeds.
                IEnumerable<object> changedEnts = EntityManager.FindEntities<object>(EntityState.Added | EntityState.Modified | EntityState.Deleted);
                // Cast assumes every pending entity derives from Entity, and the list is built now
                // so the later check is not run against a query that could change.
                IList<Entity> entityList = Enumerable.ToList<Entity>(Enumerable.Cast<Entity>(changedEnts));
                // BeforeSaveChanges runs after the list is captured, so entities it adds or
                // changes are saved but not passed to AfterSaveChanges.
                BaseEntity.BeforeSaveChanges(EntityManager);

                // Important to carry on with saving anyway, because we double/triple try to save changes to see if they fail.
                var sr = EntityManager.SaveChanges();


                // A failed save does not throw here; it is traced and the SaveResult is still
                // returned, so callers must check Ok themselves.
                if (!sr.Ok)
                {
                    var b = new StringBuilder();
                    b.AppendLine("Saving failed at Commit()");
                    b.AppendLine(string.Format("\tSaveStatus: {0}", Enum.GetName(typeof(SaveStatus), sr.SaveStatus)));
                    // HandledException is cast straight to EntityServerException, so any other
                    // exception type causes an InvalidCastException while the log text is being
                    // built.
                    if (sr.HandledException != null)
                    {
                        b.AppendLine(string.Format("\tMessage: {0}", sr.HandledException.Message));
                        b.AppendLine(string.Format("\tStackTrace: {0}", sr.HandledException.StackTrace));
                        b.AppendLine(string.Format("\tRemote Message: {0}", ((EntityServerException)sr.HandledException).RemoteExceptionDetails));
                        b.AppendLine(string.Format("\tRemote StackTrace: {0}", ((EntityServerException)sr.HandledException).RemoteStackTrace));
                    }
                    TraceFns.WriteLine(b.ToString());
                }
                else  // Only save changes succeded
                {
                    // AfterSaveChanges is called only when at least one entity was captured before
                    // the save.
                    var l = Enumerable.FirstOrDefault<Entity>(entityList);
                    if (l != null)
                    {
                        BaseEntity.AfterSaveChanges(entityList);
                    }
                }

                return sr;
            }
            return null;
        }
        
        /// <summary>
        /// Rejects all pending changes in the EntityManager's EntityGraph, including the GraphHasChangesCache. 
        /// Also calls RejectChanges() on all entity manager extensions.
        /// </summary>
        public void RejectChanges()
        {
            // Same empty-name ArgumentNullException as the other instance methods when no
            // EntityManager has been set.
            if(m_EM == null)
            {
                throw new ArgumentNullException("");
            }
            // Returns early when nothing is pending, so RejectChanges is only called on a manager
            // that has changes.
            if (!EntityManager.HasChanges())
            {
                return;
            }
            EntityManager.RejectChanges();
        }
        #endregion



        #region Static Functions


        /// <summary>
        /// Save changes to the DordaDorCore StoreManager, w/o role checks
        /// </summary>
        public static SaveResult SaveChanges(EntityManager em)
        {
            // Unlike the instance methods, this overload takes its EntityManager as a parameter
            // and does not touch the shared field.
            if (em == null)
            {
                throw new ArgumentNullException();
            }

            // Returns null, not an empty SaveResult, when nothing is pending.
            if (!em.HasChanges())
            {
                return null;
            }
            // Captured before saving so that AfterSaveChanges still receives the entities whose
            // state becomes Unchanged after a successful save.
            IEnumerable<object> changedEnts = em.FindEntities<object>(EntityState.Added | EntityState.Modified | EntityState.Deleted);
            IList<Entity> entityList = Enumerable.ToList<Entity>(Enumerable.Cast<Entity>(changedEnts));
            // Runs after the list is captured, so entities it adds are saved but not handed to
            // AfterSaveChanges.
            BaseEntity.BeforeSaveChanges(em);

            // Important to carry on with saving anyway, because we double/triple try to save changes to see if they fail.
            var sr = em.SaveChanges();


            // A failure is only traced; the caller has to inspect Ok on the returned SaveResult.
            if (!sr.Ok)
            {
                var b = new StringBuilder();
                b.AppendLine("Saving failed at Commit()");
                b.AppendLine(string.Format("\tSaveStatus: {0}", Enum.GetName(typeof(SaveStatus), sr.SaveStatus)));
                if (sr.HandledException != null)
                {
                    b.AppendLine(string.Format("\tMessage: {0}", sr.HandledException.Message));
                    b.AppendLine(string.Format("\tStackTrace: {0}", sr.HandledException.StackTrace));
                    // Assumes HandledException is an EntityServerException, and any other type
                    // throws an InvalidCastException here.
                    b.AppendLine(string.Format("\tRemote Message: {0}", ((EntityServerException)sr.HandledException).RemoteExceptionDetails));
                    b.AppendLine(string.Format("\tRemote StackTrace: {0}", ((EntityServerException)sr.HandledException).RemoteStackTrace));
                }
                TraceFns.WriteLine(b.ToString());
            }
            else  // Only save changes succeded
            {
                var l = Enumerable.FirstOrDefault<Entity>(entityList);
                if (l != null)
                {
                    BaseEntity.AfterSaveChanges(entityList);
                }
            }


            return sr;
        }

        /// <summary>
        /// Save changes of the given entities (or of all pending ones if none are given) to the DordaDorCore StoreManager, w/o roles checks.
        /// </summary>
        public static SaveResult SaveChanges(EntityManager em, IList<Entity> ents)
        {
            if (em == null)
            {
                throw new ArgumentNullException();
            }

            // BeforeSaveChanges is passed the given list in both branches, before it is known
            // whether that list is empty.
            BaseEntity.BeforeSaveChanges(em, ents);

            // An empty list means save everything pending. A null list reaches FirstOrDefault and
            // throws ArgumentNullException.
            if (Enumerable.FirstOrDefault<Entity>(ents) == null)
            {
                // When nothing is pending, returns null even though BeforeSaveChanges has already
                // run.
                if (!em.HasChanges())
                {
                    return null;
                }
                // The pending set is captured before the save, for the same reason as in the
                // single-argument overload.
                IEnumerable<object> changedEnts = em.FindEntities<object>(EntityState.Added | EntityState.Modified | EntityState.Deleted);
                IList<Entity> entityList = Enumerable.ToList<Entity>(Enumerable.Cast<Entity>(changedEnts));


                var sr = em.SaveChanges();


                if (!sr.Ok)
                {
                    var b = new StringBuilder();
                    b.AppendLine("Saving failed at Commit()");
                    b.AppendLine(string.Format("\tSaveStatus: {0}", Enum.GetName(typeof(SaveStatus), sr.SaveStatus)));
                    if (sr.HandledException != null)
                    {
                        b.AppendLine(string.Format("\tMessage: {0}", sr.HandledException.Message));
                        b.AppendLine(string.Format("\tStackTrace: {0}", sr.HandledException.StackTrace));
                        b.AppendLine(string.Format("\tRemote Message: {0}", ((EntityServerException)sr.HandledException).RemoteExceptionDetails));
                        b.AppendLine(string.Format("\tRemote StackTrace: {0}", ((EntityServerException)sr.HandledException).RemoteStackTrace));
                    }
                    TraceFns.WriteLine(b.ToString());
                }
                else  // Only save changes succeded
                {
                    var l = Enumerable.FirstOrDefault<Entity>(entityList);
                    if (l != null)
                    {
                        BaseEntity.AfterSaveChanges(entityList);
                    }
                }

                return sr;
            }
            else
            {
                // Imortant to carry on with saving changes.
                var sr = em.SaveChanges(ents, null);


                if (!sr.Ok)
                {
                    var b = new StringBuilder();
                    b.AppendLine("Saving failed at Commit()");
                    b.AppendLine(string.Format("\tSaveStatus: {0}", Enum.GetName(typeof(SaveStatus), sr.SaveStatus)));
                    if (sr.HandledException != null)
                    {
                        b.AppendLine(string.Format("\tMessage: {0}", sr.HandledException.Message));
                        b.AppendLine(string.Format("\tStackTrace: {0}", sr.HandledException.StackTrace));
                        b.AppendLine(string.Format("\tRemote Message: {0}", ((EntityServerException)sr.HandledException).RemoteExceptionDetails));
                        b.AppendLine(string.Format("\tRemote StackTrace: {0}", ((EntityServerException)sr.HandledException).RemoteStackTrace));
                    }
                    TraceFns.WriteLine(b.ToString());
                }
                else  // Only save changes succeded
                {
                    // AfterSaveChanges receives the caller's list, not a list of what was actually
                    // pending.
                    BaseEntity.AfterSaveChanges(ents);
                }


                return sr;
            }
        }


        #endregion
    }
}
