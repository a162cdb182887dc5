/*
 * Two queue messages that do domain work. ResetEmployeeTrainingTDB loads a training attendance by
 * its entity id, retrying through SimpleRetryer via Attempt and Recover. When the appointment
 * succeeded, it clears ToBeDoneDate on the active employee-training links for that employee and
 * the version's training. UpdateAllTrainingsVersionInUse runs a DomainModelEntityManager operation
 * and records the result code it returns. Both handle errors the same way: synchronous execution
 * rethrows, while other strategies append error text and commit through CommitAndCleanup in
 * finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Metadata;

using DordaDor.Core;
using DordaDor.Core.Logger;
using DordaDor.Core.MessageQueue;
using DordaDor.Core.Retryer;
using DordaDor.SkillCon;

using DordaDor;
using DordaDor.ThirdParty.IdeaBlade;

namespace DomainModel.MessageTypes
{
    /// <summary>
    /// m_Entity is not serialized, so after deserialization the entity is reloaded by GetEntity in
    /// DoExecute.
    /// </summary>
    [Serializable]
    public class ResetEmployeeTrainingTDB : BaseEntityMessageExecutable, IRetryable
    {
        public ResetEmployeeTrainingTDB(string userName, DateTime timeStamp,
                                     Guid entityId, string entityType, string entityDescription,
                                     MessageExecutionStrategy executionStrategy, Guid appUserId)
            : base(userName, timeStamp, entityId, entityType,
            entityDescription, executionStrategy, appUserId)
        {

        }

        public override string GetTypeName()
        {
            return this.GetType().Name;
        }

        /// <summary>
        /// Extends the base description with the entity id and entity type.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}", base.ToString(),
                base.EntityId, base.EntityType);
        }
        protected override void DoExecute()
        {
            string strErrorMessage = string.Empty;

            DomainModelEntityManager entityManager = base.DomainEntityManager;
            AppHelperEntityManager logicEm = new AppHelperEntityManager(entityManager);

            try
            {
                DomainModelEntityManager dem = entityManager;

                Guid id = base.EntityId;
                // A single direct attempt comes first; the retryer is used only when it finds no
                // entity.
                GetEntity();
                if (this.m_Entity == null || this.m_Entity == base.DomainEntityManager.GetNullEntity<dwTrainingAttendance>())
                {
                    // The message passes itself as the IRetryable, so Attempt and Recover are the
                    // members the retryer works through.
                    SimpleRetryer retryer = new SimpleRetryer(this, 5, 2000, 2000);
                    // The entity is checked again after Perform. A failure with a retryer error
                    // message is recorded, and it is thrown only in synchronous mode; otherwise
                    // the method returns quietly and finally still commits in asynchronous mode.
                    if (!retryer.Perform() || this.m_Entity == null || this.m_Entity == base.DomainEntityManager.GetNullEntity<dwTrainingAttendance>())
                    {
                        if (!string.IsNullOrEmpty(retryer.RetryerErrorMessage))
                        {
                            this.AppendErrorInfo(retryer.RetryerErrorMessage);

                            if (this.ExecutionStrategy == BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous)
                            {
                                throw new MessageException(retryer.RetryerErrorMessage);
                            }
                        }
                        return; // cannot get the entity
                    }
                }

                Guid appointmentId = this.m_Entity.AppointmentId;
                Guid employeeId = this.m_Entity.EmployeeId;
                Guid trainingVersionId = this.m_Entity.TrainingVersionId;

                bool appointmentSuccessful = this.m_Entity.AppointmentSuccessful;

                // For an unsuccessful appointment nothing is changed.
                if (appointmentSuccessful)
                {
                    // Only a version with Status Active is considered; any other status is handled
                    // as missing.
                    TrainingVersion trgVersion = dem.GetQuery<TrainingVersion>()
                        .Where(e => e.Status == (int)BaseEntity.EntityStatus.Active)
                        .Where(e => e.InternalId.Equals(trainingVersionId))
                        .FirstOrDefault();

                    // Without an active version the message stops after recording why, so no links
                    // are touched.
                    if (BaseEntity.IsNullEntity(trgVersion))
                    {
                        string detailError = string.Format(
                            "Message[{0}] ignored. Cannot get TrainingVersion entity [{1}].",
                            this.TypeName, trainingVersionId);
                        this.AppendErrorInfo(detailError);
                        return;
                    }

                    // The links are keyed by the training, not the version, so the reset applies
                    // across all versions of that training.
                    Guid trainingId = trgVersion.Training.InternalId;

                    IList<RelEmployeeTraining> relEmpTrgs = dem.GetQuery<RelEmployeeTraining>()
                        .Where(e => e.Status == (int)BaseEntity.EntityStatus.Active)
                        .Where(e => e.Employee.InternalId.Equals(employeeId))
                        .Where(e => e.Training.InternalId.Equals(trainingId))
                        .ToList();
                    // No active link for this employee and training is recorded as an error, and
                    // the message stops.
                    if (relEmpTrgs.FirstOrDefault() == null || relEmpTrgs.Count == 0)
                    {
                        string detailError = string.Format(
                            "Message[{0}] ignored. No RelEmployeeTraining entity by [EmployeeId {1}, TrainingId{2}].",
                            this.TypeName, employeeId, trainingId);
                        this.AppendErrorInfo(detailError);
                        return;
                    }

                    // Already-null dates are skipped. The changes are saved only by
                    // CommitAndCleanup in the finally block, which runs only for non-synchronous
                    // strategies.
                    foreach (RelEmployeeTraining relEmpTrg in relEmpTrgs)
                    {
                        if (relEmpTrg.ToBeDoneDate == null)
                        {
                            continue;
                        }
                        relEmpTrg.ToBeDoneDate = null;
                    }
                }
            }
            catch (EntityManagerSaveException esv)
            {
                // In synchronous mode the exception goes to the caller; otherwise its text is
                // appended and DoExecute ends normally. The same pattern repeats for the two
                // handlers below.
                if (this.ExecutionStrategy == BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }

                string strMessage = Utils.ConstructErrorInfo(esv);
                if (!string.IsNullOrEmpty(strMessage))
                {
                    this.AppendErrorInfo(strMessage);
                }
            }
            catch (EntityServerException esr)
            {
                if (this.ExecutionStrategy == BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }

                string strMessage = Utils.ConstructErrorInfo(esr);
                if (!string.IsNullOrEmpty(strMessage))
                {
                    this.AppendErrorInfo(strMessage);
                }
            }
            catch (Exception ex)
            {
                if (this.ExecutionStrategy == BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }

                string strMessage = Utils.ConstructErrorInfo(ex);
                if (!string.IsNullOrEmpty(strMessage))
                {
                    this.AppendErrorInfo(strMessage);
                }
            }
            finally
            {
                // Runs after the early returns too, so any error info appended there is committed
                // for non-synchronous strategies.
                if (this.ExecutionStrategy != BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous)
                {
                    CommitAndCleanup(logicEm);
                }
                logicEm = null;
            }
        }

        /// <summary>
        /// Called by the retryer; each attempt runs the query again and reports success as true.
        /// </summary>
        public bool Attempt()
        {
            return GetEntity();
        }

        public void Recover()
        {
            RecoverGetEntity();
        }

        /// <summary>
        /// Stores the result in m_Entity for DoExecute and, on success, appends employee and
        /// version ids to the description.
        /// </summary>
        private bool GetEntity()
        {
            Guid entId = base.EntityId;

            DomainModelEntityManager dem = this.DomainEntityManager;

            this.m_Entity = dem.GetQuery<dwTrainingAttendance>()
                .FirstOrDefault(e => entId.Equals(e.InternalId));

            // Both a missing result and the manager's null entity count as not found.
            if (this.m_Entity == null || this.m_Entity == dem.GetNullEntity<dwTrainingAttendance>())
            {
                return false;
            }

            base.AppendFormattedDescription("Message[{0}] [Employee Guid:{1}] [TrainingVersion Guid:{2}]",
                                            base.TypeName,
                                            this.m_Entity.EmployeeId.ToString(),
                                            this.m_Entity.TrainingVersionId.ToString());

            return true;
        }

        /// <summary>
        /// Records that the entity is deleted or missing; nothing is thrown.
        /// </summary>
        private void RecoverGetEntity()
        {
            string detailError = string.Format(
                "Message[{0}] ignored. Cannot get Entity by Guid [{1}]. The entity is either deleted or does not exist.",
                this.TypeName, base.EntityId);

            this.AppendErrorInfo(detailError);
        }

        /// <summary>
        /// Excluded from serialization, so it is only valid after GetEntity has run in the current
        /// process.
        /// </summary>
        [NonSerialized]
        private dwTrainingAttendance m_Entity;
    }

    /// <summary>
    /// Runs a bulk update of versions in use through the entity manager, with the same error
    /// handling and commit rule as ResetEmployeeTrainingTDB.
    /// </summary>
    [Serializable]
    public class UpdateAllTrainingsVersionInUse : BaseEntityMessageExecutable
    {
        /// <summary>
        /// Unlike ResetEmployeeTrainingTDB, this constructor hands a logger and an entity manager
        /// to the base class.
        /// </summary>
        public UpdateAllTrainingsVersionInUse(string userName, DateTime timeStamp,
                                                     Guid entityId, string entityType, string entityDescription, BaseLogger logger,
                                                     DomainModelEntityManager dem, BaseEntityMessageExecutable.MessageExecutionStrategy executionStrategy,
            Guid appUserId)
            : base(userName, timeStamp, entityId, entityType,
        entityDescription, logger, dem, executionStrategy, appUserId)
        {
        }

        public override string GetTypeName()
        {
            return this.GetType().Name;
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}", base.ToString(),
        base.EntityId, base.EntityType);
        }

        protected override void DoExecute()
        {
            string strErrorMessage = string.Empty;

            DomainModelEntityManager entityManager = base.DomainEntityManager;
            AppHelperEntityManager logicEm = new AppHelperEntityManager(entityManager);

            try
            {
                DomainModelEntityManager dem = entityManager;

                Guid id = base.EntityId;

                // Passes the message's user name and timestamp and takes only the first result
                // row; with no row the recorded code stays 0.
                ViewResultInt result = dem.UpdateAllTrainingsVersionInUse(base.Username, base.Timestamp).FirstOrDefault();
                int int_Result = 0;
                if (result != null)
                {
                    int_Result = result.Result;
                }
                // The code is only recorded in the description; no value is treated as a failure
                // here.
                AppendFormattedDescription("UpdateAllTrainingsVersionInUse executed with result code {0}", int_Result.ToString());
            }
            catch (EntityManagerSaveException esv)
            {
                if (this.ExecutionStrategy == BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }

                string strMessage = Utils.ConstructErrorInfo(esv);
                if (!string.IsNullOrEmpty(strMessage))
                {
                    this.AppendErrorInfo(strMessage);
                }
            }
            catch (EntityServerException esr)
            {
                if (this.ExecutionStrategy == BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }

                string strMessage = Utils.ConstructErrorInfo(esr);
                if (!string.IsNullOrEmpty(strMessage))
                {
                    this.AppendErrorInfo(strMessage);
                }
            }
            catch (Exception ex)
            {
                if (this.ExecutionStrategy == BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }

                string strMessage = Utils.ConstructErrorInfo(ex);
                if (!string.IsNullOrEmpty(strMessage))
                {
                    this.AppendErrorInfo(strMessage);
                }
            }
            finally
            {
                // Commit happens only for non-synchronous strategies, even after a caught
                // exception.
                if (this.ExecutionStrategy != BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous)
                {
                    CommitAndCleanup(logicEm);
                }
                logicEm = null;
            }
        }
    }
}
