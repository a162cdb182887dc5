/*
 * Creates SPQueryId rows for sets of ids, saves them together and removes them again on Dispose,
 * so the rows live only as long as this object. Each constructor first sets up a private
 * EntityManager and then calls one Initialize overload. Apart from the single-id and collection
 * overloads, each overload tags every row of one batch with a single freshly generated master id
 * and keeps the first row created in m_Instance. Commit saves the batch through that manager and
 * rejects the pending changes if the save fails. Dispose calls CleanUp on the kept row and drops
 * the manager, after which TheEntityManager throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DomainModel.Resources;
using IdeaBlade.EntityModel;
using DordaDor.ThirdParty.IdeaBlade;

namespace DomainModel
{
    /// <summary>
    /// Disposable owner of the SPQueryId rows built for one call; intended for a using block so the
    /// rows are cleaned up when it ends.
    /// </summary>
    public class SPQueryDisposable : IDisposable
    {
        /// <summary>
        /// Set by Dispose(bool); once true, a further Dispose call throws ObjectDisposedException
        /// instead of running again.
        /// </summary>
        private bool m_alreadyDisposed = false;
        /// <summary>
        /// Manager used to create, save and reject the rows; set in every constructor and cleared
        /// to null by Dispose.
        /// </summary>
        private EntityManager m_ServerEntityMgr;

        /// <summary>
        /// First row created by the chosen Initialize overload, or the single row; protected so
        /// that subclasses using the bare constructor can set it themselves.
        /// </summary>
        protected SPQueryId m_Instance;

        /// <summary>
        /// Guarded access to the manager; all creation and saving goes through here, so any use
        /// after Dispose fails fast.
        /// </summary>
        protected EntityManager TheEntityManager
        {
            get
            {
                // The field is null only after Dispose, so this is the path that rejects late
                // calls.
                if (m_ServerEntityMgr == null)
                {
                    throw new ArgumentNullException();
                }
                return m_ServerEntityMgr;
            }
        }

        /// <summary>
        /// Read-only view of m_Instance; Dispose checks it to decide whether CleanUp must run.
        /// </summary>
        internal SPQueryId Instance
        {
            get { return m_Instance; }
        }

        /// <summary>
        /// Six-list form; at least one list must have content, and each non-null list adds rows of
        /// its own entity type.
        /// </summary>
        public SPQueryDisposable(EntityManager serverEntityMgr, IList<Guid> organisationIds, IList<Guid> supervisorIds, IList<Guid> employeeIds, IList<Guid> trainingGroupIds, IList<Guid> trainingIds, IList<Guid> headIds)
        {
            // The rows are created and saved in a manager built from the caller's one rather than
            // in the caller's manager itself.
            m_ServerEntityMgr = new EntityManager(serverEntityMgr);
            Initialize(organisationIds, supervisorIds, employeeIds, trainingGroupIds, trainingIds, headIds);
        }

        public SPQueryDisposable(EntityManager serverEntityMgr, IList<Guid> organisationIds, IList<Guid> supervisorIds, IList<Guid> employeeIds)
        {
            m_ServerEntityMgr = new EntityManager(serverEntityMgr);
            Initialize(organisationIds, supervisorIds, employeeIds);
        }

        public SPQueryDisposable(EntityManager serverEntityMgr, IList<Guid> organisationIds, IList<Guid> employeeIds, IList<AppointmentStatusType> appointmentStatusTypes)
        {
            m_ServerEntityMgr = new EntityManager(serverEntityMgr);
            Initialize(organisationIds, employeeIds, appointmentStatusTypes);
        }

        /// <summary>
        /// Single-id form: creates exactly one row for the given id and type.
        /// </summary>
        public SPQueryDisposable(EntityManager serverEntityMgr, Guid entityId, SPQueryId.SPQueryEntityType entityType)
        {
            m_ServerEntityMgr = new EntityManager(serverEntityMgr);
            Initialize(entityId, entityType);
        }

        public SPQueryDisposable(EntityManager serverEntityMgr, IList<Guid> entityIds, SPQueryId.SPQueryEntityType entityType)
        {
            m_ServerEntityMgr = new EntityManager(serverEntityMgr);
            Initialize(entityIds, entityType);
        }

        /// <summary>
        /// Unlike the other constructors, this one takes its manager from
        /// EntityManagerEventHandler.GetEntityManager instead of constructing a new one.
        /// </summary>
        public SPQueryDisposable(EntityManager manager, List<SPQueryEntityCollection> entities)
        {
            m_ServerEntityMgr = EntityManagerEventHandler.GetEntityManager(manager);
            Initialize(entities);
        }

        /// <summary>
        /// Sets up only the manager; a subclass using it must create and commit m_Instance itself,
        /// otherwise Dispose skips CleanUp.
        /// </summary>
        protected SPQueryDisposable(EntityManager serverEntityMgr)
        {
            m_ServerEntityMgr = new EntityManager(serverEntityMgr);
        }

        /// <summary>
        /// Creates one row without a master id and saves just that row as a list of one.
        /// </summary>
        private void Initialize(Guid entityId, SPQueryId.SPQueryEntityType entityType)
        {
            m_Instance = SPQueryId.Create(TheEntityManager, entityId, entityType);
            IList<Entity> ents = new List<Entity>(1);
            ents.Add(m_Instance);
            Commit(ents);
            ents.Clear();
        }

        private void Initialize(IList<Guid> entityIds, SPQueryId.SPQueryEntityType entityType)
        {
            // Null entityIds is rejected with the resource message before any row is created.
            if (entityIds == null || entityIds.FirstOrDefault() == null)
            {
                throw new ArgumentNullException(ErrorMessages.PE_EntityIdsMustNotBeNullOrEmpty);
            }

            IList<SPQueryId> instances = new List<SPQueryId>(entityIds.Count);
            // One master id per batch, so every row created below can be looked up together by it.
            Guid tMasterID = Guid.NewGuid();

            foreach (Guid id in entityIds)
            {

                SPQueryId instance = SPQueryId.Create(TheEntityManager, tMasterID, id, entityType);
                instances.Add(instance);
            }

            // m_Instance is the row for the first id in input order; the remaining rows are
            // reached through the shared master id.
            m_Instance = instances.FirstOrDefault();
            IList<Entity> ents = instances.Cast<Entity>().ToList();
            Commit(ents);
            ents.Clear();
        }

        private void Initialize(IList<Guid> organisationIds, IList<Guid> supervisorIds, IList<Guid> employeeIds)
        {
            // Throws only when all three lists fail the content check; a null list alongside a
            // filled one is simply skipped below.
            if ((organisationIds == null || null == organisationIds.FirstOrDefault())
                && (supervisorIds == null || null == supervisorIds.FirstOrDefault())
                && (null == employeeIds || null == employeeIds.FirstOrDefault()))
            {
                throw new ArgumentNullException(ErrorMessages.PE_AtLeastOneArgumentMustHaveContent);
            }

            IList<SPQueryId> instances = new List<SPQueryId>();
            Guid tMasterID = Guid.NewGuid();

            // Rows are appended in a fixed order, organisations, then supervisors, then employees,
            // so m_Instance is an organisation row whenever organisations were given.
            if (organisationIds != null)
            {
                SPQueryId.SPQueryEntityType entityType = SPQueryId.SPQueryEntityType.Organisation;
                foreach (Guid orgId in organisationIds)
                {
                    SPQueryId instance = SPQueryId.Create(TheEntityManager, tMasterID, orgId, entityType);
                    instances.Add(instance);
                }
            }

            if (supervisorIds != null)
            {
                SPQueryId.SPQueryEntityType entityType = SPQueryId.SPQueryEntityType.Supervisor;
                foreach (Guid supId in supervisorIds)
                {
                    SPQueryId instance = SPQueryId.Create(TheEntityManager, tMasterID, supId, entityType);
                    instances.Add(instance);
                }
            }

            if (employeeIds != null)
            {
                SPQueryId.SPQueryEntityType entityType = SPQueryId.SPQueryEntityType.Employee;
                foreach (Guid empId in employeeIds)
                {

                    SPQueryId instance = SPQueryId.Create(TheEntityManager, tMasterID, empId, entityType);
                    instances.Add(instance);
                }
            }
            m_Instance = instances.FirstOrDefault();
            IList<Entity> ents = instances.Cast<Entity>().ToList();
            Commit(ents);
            ents.Clear();

        }

        /// <summary>
        /// Example: organisations {A}, supervisors null, employees {B, C} gives three rows with one
        /// master id, ordered Organisation A, Employee B, Employee C, and m_Instance is the row for
        /// A.
        /// </summary>
        private void Initialize(IList<Guid> organisationIds
            , IList<Guid> supervisorIds
            , IList<Guid> employeeIds
            , IList<Guid> trainingGroupIds
            , IList<Guid> trainingIds
            , IList<Guid> headIds)
        {
            // The guard checks headIds before the other lists, but creation below runs
            // Organisation, Supervisor, Employee, TrainingGroup, Training, HeadPerson, and
            // m_Instance follows the creation order.
            if ((organisationIds == null || null == organisationIds.FirstOrDefault())
                && (supervisorIds == null || null == supervisorIds.FirstOrDefault())
                && (headIds == null || null == headIds.FirstOrDefault())
                && (employeeIds == null || null == employeeIds.FirstOrDefault())
                && (trainingGroupIds == null || null == trainingGroupIds.FirstOrDefault())
                && (trainingIds == null || null == trainingIds.FirstOrDefault()))
            {
                throw new ArgumentNullException(ErrorMessages.PE_AtLeastOneArgumentMustHaveContent);
            }

            IList<SPQueryId> instances = new List<SPQueryId>();
            Guid tMasterID = Guid.NewGuid();


            if (organisationIds != null)
            {
                SPQueryId.SPQueryEntityType entityType = SPQueryId.SPQueryEntityType.Organisation;
                foreach (Guid orgId in organisationIds)
                {
                    SPQueryId instance = SPQueryId.Create(TheEntityManager, tMasterID, orgId, entityType);
                    instances.Add(instance);
                }
            }

            if (supervisorIds != null)
            {
                SPQueryId.SPQueryEntityType entityType = SPQueryId.SPQueryEntityType.Supervisor;
                foreach (Guid supId in supervisorIds)
                {
                    SPQueryId instance = SPQueryId.Create(TheEntityManager, tMasterID, supId, entityType);
                    instances.Add(instance);
                }
            }

            if (employeeIds != null)
            {
                SPQueryId.SPQueryEntityType entityType = SPQueryId.SPQueryEntityType.Employee;
                foreach (Guid empId in employeeIds)
                {
                    SPQueryId instance = SPQueryId.Create(TheEntityManager, tMasterID, empId, entityType);
                    instances.Add(instance);
                }
            }

            if (trainingGroupIds != null)
            {
                SPQueryId.SPQueryEntityType entityType = SPQueryId.SPQueryEntityType.TrainingGroup;
                foreach (Guid tgroupId in trainingGroupIds)
                {
                    SPQueryId instance = SPQueryId.Create(TheEntityManager, tMasterID, tgroupId, entityType);
                    instances.Add(instance);
                }

            }

            if (trainingIds != null)
            {
                SPQueryId.SPQueryEntityType entityType = SPQueryId.SPQueryEntityType.Training;
                foreach (Guid tId in trainingIds)
                {
                    SPQueryId instance = SPQueryId.Create(TheEntityManager, tMasterID, tId, entityType);
                    instances.Add(instance);
                }

            }


            if (headIds != null)
            {
                SPQueryId.SPQueryEntityType entityType = SPQueryId.SPQueryEntityType.HeadPerson;
                foreach (Guid hId in headIds)
                {
                    SPQueryId instance = SPQueryId.Create(TheEntityManager, tMasterID, hId, entityType);
                    instances.Add(instance);
                }
            }

            // All rows are saved in one Commit call, so a failed save rejects the whole batch.
            m_Instance = instances.FirstOrDefault();
            IList<Entity> ents1 = instances.Cast<Entity>().ToList();
            Commit(ents1);
            ents1.Clear();
        }

        private void Initialize(IList<Guid> organisationIds
            , IList<Guid> employeeIds
            , IList<AppointmentStatusType> appointmentStatusTypes)
        {
            // Throws only when none of the three lists has content.
            if ((organisationIds == null || null == organisationIds.FirstOrDefault())
                && (employeeIds == null || null == employeeIds.FirstOrDefault())
                && (appointmentStatusTypes == null || null == appointmentStatusTypes.FirstOrDefault()))
            {
                throw new ArgumentNullException(ErrorMessages.PE_AtLeastOneArgumentMustHaveContent);
            }

            IList<SPQueryId> instances = new List<SPQueryId>();
            Guid tMasterID = Guid.NewGuid();


            if (organisationIds != null)
            {
                SPQueryId.SPQueryEntityType entityType = SPQueryId.SPQueryEntityType.Organisation;
                foreach (Guid orgId in organisationIds)
                {
                    SPQueryId instance = SPQueryId.Create(TheEntityManager, tMasterID, orgId, entityType);
                    instances.Add(instance);
                }
            }

            if (employeeIds != null)
            {
                SPQueryId.SPQueryEntityType entityType = SPQueryId.SPQueryEntityType.Employee;
                foreach (Guid empId in employeeIds)
                {
                    SPQueryId instance = SPQueryId.Create(TheEntityManager, tMasterID, empId, entityType);
                    instances.Add(instance);
                }
            }

            if (appointmentStatusTypes != null)
            {
                SPQueryId.SPQueryEntityType entityType = SPQueryId.SPQueryEntityType.AppointmentStatusType;
                foreach (AppointmentStatusType ast in appointmentStatusTypes)
                {
                    var id = ast.InternalId;
                    // Appointment status types whose InternalId is Guid.Empty get no row; if every
                    // item is empty and the other lists are null, m_Instance ends up null.
                    bool removed = id.Equals(Guid.Empty);
                    if (false == removed)
                    {
                        SPQueryId instance = SPQueryId.Create(TheEntityManager, tMasterID, ast.InternalId, entityType);
                        instances.Add(instance);
                    }
                }
            }

            m_Instance = instances.FirstOrDefault();
            IList<Entity> ents = instances.Cast<Entity>().ToList();
            Commit(ents);
            ents.Clear();
        }

        /// <summary>
        /// The whole collection is handed to a single SPQueryId.Create call, which yields the one
        /// row kept in m_Instance.
        /// </summary>
        private void Initialize(System.Collections.Generic.List<SPQueryEntityCollection> entities)
        {
            m_Instance = SPQueryId.Create(TheEntityManager, entities);
            // Passes null rather than a list of entities, so unlike the other overloads the save
            // is not given an explicit list of rows.
            Commit(null);
        }

        /// <summary>
        /// Public entry of the dispose pattern; suppresses finalization because the class declares
        /// no finalizer work beyond Dispose(bool).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Cleans up any bound SPQueryId instance upon an intermediate query.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            // http://msdn.microsoft.com/en-us/library/fs2xkftw%28v=VS.100%29.aspx
            if (m_alreadyDisposed)
            {
                // A second Dispose call ends here, so callers must dispose exactly once, for
                // example through a single using block.
                throw new ObjectDisposedException(ErrorMessages.PE_ThisInstanceIsDisposedAndNoLongerValid);
            }

            // If disposing equals true, dispose of the instance and ServerEntityMgr
            if (isDisposing)
            {
                // If disposing equals true, dispose of all managed 
                // and unmanaged resources.
                if (Instance != null)
                {
                    // dispose managed resources
                    m_Instance.CleanUp();
                    // Cleared after CleanUp so that Instance reads null from now on.
                    m_Instance = null;
                }
                // Nulling the manager makes every later TheEntityManager access throw
                // ArgumentNullException.
                m_ServerEntityMgr = null;
            }
            // No other code outside of the Dispose(bool) method 
            // should reference bool disposing.
            m_alreadyDisposed = true;
        }

        /// <summary>
        /// Saves the given entities through the owned manager; it does nothing when the manager
        /// reports no changes.
        /// </summary>
        protected void Commit(IList<Entity> ents)
        {
            if (TheEntityManager.HasChanges())
            {
                try
                {
                    // A save that returns a result which is not Ok is turned into an exception
                    // below rather than returned to the caller.
                    SaveResult sr = TheEntityManager.SaveChanges(ents);
                    if (!sr.Ok)
                    {
                        StringBuilder buff = new StringBuilder();
                        buff.AppendLine("Saving failed at Commit()");
                        // Records the save status by enum name and, when present, the handled
                        // exception's local and remote message and stack trace.
                        buff.AppendLine(String.Format("\tSaveStatus: {0}", Enum.GetName(typeof(SaveStatus), sr.SaveStatus)));
                        if (null != sr.HandledException)
                        {

                            buff.AppendLine(String.Format("\tMessage: {0}", sr.HandledException.Message));
                            buff.AppendLine(String.Format("\tStackTrace: {0}", sr.HandledException.StackTrace));
                            buff.AppendLine(String.Format("\tRemote Message: {0}", sr.HandledException.RemoteExceptionDetails));
                            buff.AppendLine(String.Format("\tRemote StackTrace: {0}", sr.HandledException.RemoteStackTrace));
                        }


                        string response = buff.ToString();
                        IdeaBlade.Core.TraceFns.WriteLine(response);
                        // This throw is caught by the catch below, so a failed result also
                        // triggers RejectChanges before the exception leaves Commit.
                        throw new Exception(response);
                    }
                }
                catch
                {
                    // Undoes the pending changes in the manager so no half-saved rows stay in its
                    // cache, then rethrows the original exception.
                    TheEntityManager.RejectChanges();
                    throw;
                }


            }

        }



    }
}
