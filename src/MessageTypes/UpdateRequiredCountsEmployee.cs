/*
 * Runs a queued message that recomputes an employee's current attendance counts for the trainings
 * of one appointment. DoExecute loads the active appointment-employee link named by EntityId
 * through GetEntity; if that fails, it hands the message to a SimpleRetryer, whose Attempt and
 * Recover callbacks here reuse GetEntity or record a not-found error. With the link loaded, each
 * training in the appointment that has a matching required-count record for the employee gets its
 * CurrentAttendanceCount set from the employee's successful appointment trainings. Synchronous
 * runs let errors escape to the caller; other runs record them as error text and commit in the
 * finally block.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Config;

using DordaDor.Core;
using DordaDor.Core.Logger;
using DordaDor.Core.MessageQueue;
using DordaDor.Core.Retryer;
using DordaDor.SkillCon;
using DordaDor.Core.BusinessRules;

using DordaDor.ThirdParty.IdeaBlade;

using DomainModel;
using DomainModel.EntityHelpers;

namespace DomainModel.MessageTypes
{
    /// <summary>
    /// UpdateRequiredCountsEmployee derives from BaseEntityMessageExecutable.
    /// Implements the IRetryable interface to support retry option.
    /// </summary>
    [Serializable]
    public class UpdateRequiredCountsEmployee : BaseEntityMessageExecutable, IRetryable
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="timeStamp"></param>
        /// <param name="entityId"></param>
        /// <param name="entityType"></param>
        /// <param name="entityDescription"></param>
        /// <param name="executionStrategy"></param>
        /// <param name="appUserId"></param>
        public UpdateRequiredCountsEmployee(string userName, DateTime timeStamp, Guid entityId, string entityType,
                string entityDescription, MessageExecutionStrategy executionStrategy, Guid appUserId)
            : base(userName, timeStamp, entityId, entityType, entityDescription, executionStrategy, appUserId)
        {

        }

        #region -- Public Methods --

        /// <summary>
        /// Override for the inherited ToString() method.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}", base.ToString(), base.EntityId, base.EntityType);
        }

        /// <summary>
        /// Returns the type of this object.
        /// </summary>
        /// <returns></returns>
        public override string GetTypeName()
        {
            // Uses the runtime type, so a subclass reports its own name rather than this class's.
            return this.GetType().Name;
        }

        #endregion


        #region -- Protected Methods --

        /// <summary>
        /// Implements the MessageExecutible (thru BaseEntityMessage and AbstractMessageExecutible - protected void Execute() method.
        /// </summary>
        protected override void DoExecute()
        {
            // create a local app helper domain entity manager: to allow transactions be isolated and committed.
            DomainModelEntityManager localEntityManager = DomainEntityManager;
            // Wraps the same DomainEntityManager that GetEntity queries, so CommitAndCleanup in
            // the finally block works on the entities loaded and changed below.
            AppHelperEntityManager myAppHelpMgr = new AppHelperEntityManager(localEntityManager);
            try
            {
                // Verify entity by retrieving it.
                this.GetEntity();//verified entity by getting local copy of entity.

                // sometimes on the server, entity is unable to be retrieved.  This provides a second opportunity to retrieve the entity
                // before recording that the entity is unable to be retrieved.
                if (true == BaseEntity.IsNullEntity(m_Entity))
                {
                    // The retryer receives this message as its IRetryable, so its attempts call
                    // Attempt, which reruns GetEntity, and Recover is the recovery step offered to
                    // it.
                    SimpleRetryer myRetryer = new SimpleRetryer(this);
                    // The message gives up when Perform reports failure or when m_Entity is still
                    // the null entity afterwards.
                    if (true == !myRetryer.Perform() || true == BaseEntity.IsNullEntity(this.m_Entity))
                    {
                        if (false == string.IsNullOrEmpty(myRetryer.RetryerErrorMessage))
                        {
                            this.AppendErrorInfo(myRetryer.RetryerErrorMessage);
                            // Only a synchronous caller gets an exception; an asynchronous run
                            // keeps the error in its error info and returns normally, and that
                            // return still passes through the finally block, so CommitAndCleanup
                            // runs.
                            if (base.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                            {
                                throw new MessageException(myRetryer.RetryerErrorMessage);
                            }
                        }
                        return;
                    }
                }

                // Required-count links whose Training is the null entity are dropped first, so the
                // lookup inside the loop can read rc.Training.InternalId.
                IList<RelEmployeeTrainingRequiredCount> listRequiredCounts = m_Entity.Employee.RelEmployeeTrainingRequiredCounts.Where(rel => false == BaseEntity.IsNullEntity(rel.Training)).ToList();
                AppendFormattedDescription("Updating Employees Attendance Counts for {0} Required Attendance Counts", new object[] { listRequiredCounts.Count.ToString() });

                // With no required-count links nothing is updated, and the final description
                // reports a count of 0.
                if (listRequiredCounts.FirstOrDefault() != null)
                {
                    Employee employeeInAppt = m_Entity.Employee;
                    // One entry per training version in the appointment, so a training scheduled
                    // with two versions appears twice and is simply recomputed to the same count.
                    IList<Training> listTrainingsInAppt = m_Entity.Appointment.TrainingVersions.Select(r => r.TrainingVersion.Training).ToList();

                    #region -- get new count by training and appt participant --

                    Appointment myAppt = m_Entity.Appointment;
                    if (null != myAppt)
                    {
                        AppendFormattedDescription("Updating Employees Attendance Counts from Appointment dated {0}...{1}",
                            new object[] { myAppt.StartDateTime.ToString(DordaDor.Core.MessageQueue.BaseEntityMessage.s_StandardDateTimeFormat),
                            myAppt.EndDateTime.ToString(DordaDor.Core.MessageQueue.BaseEntityMessage.s_StandardDateTimeFormat) });
                    }
                    foreach (Training thisTrg in listTrainingsInAppt)
                    {
                        // Matches on both the employee and the training by InternalId; trainings
                        // in the appointment for which the employee has no required-count link are
                        // skipped.
                        RelEmployeeTrainingRequiredCount myRel = listRequiredCounts.FirstOrDefault(rc => rc.Employee.InternalId.Equals(employeeInAppt.InternalId) && rc.Training.InternalId.Equals(thisTrg.InternalId));
                        if (false == BaseEntity.IsNullEntity(myRel))
                        {
                            IList<TrainingVersion> listVersionsAttended = employeeInAppt.GetAppointmentTrainingsSuccessful();
                            IList<TrainingVersion> listVersionsForThisTrg = listVersionsAttended.Where(tv => tv.Training == thisTrg).ToList();
                            // The count is recomputed from scratch rather than incremented, so
                            // rerunning the message gives the same result. For example, with three
                            // successful appointment training versions for the employee, two of
                            // them for this training, the count becomes 2.
                            myRel.CurrentAttendanceCount = listVersionsForThisTrg.Count;
                        }
                    }
                    AppendFormattedDescription("Updated Employees Attendance Counts for {0} Training(s) in Appointment dated {1}...{2}.",
                        new object[] { listTrainingsInAppt.Count.ToString(),
                            myAppt.StartDateTime.ToString(DordaDor.Core.MessageQueue.BaseEntityMessage.s_StandardDateTimeFormat),
                            myAppt.EndDateTime.ToString(DordaDor.Core.MessageQueue.BaseEntityMessage.s_StandardDateTimeFormat) });

                    #endregion
                }

                this.AppendFormattedDescription("Updated Employees Attendance Counts for {0} Required Attendance Counts",
                    new object[] { listRequiredCounts.Count.ToString() });
            }
            catch (IdeaBlade.EntityModel.EntityManagerSaveException emsEx)
            {
                // Each catch behaves the same: synchronous runs rethrow with the original stack
                // trace, and other runs turn the exception into error text and carry on to the
                // finally block.
                if (this.ExecutionStrategy == BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }
                string errorInfo = Utils.ConstructErrorInfo(emsEx);
                if (false == string.IsNullOrEmpty(errorInfo))
                {
                    this.AppendErrorInfo(errorInfo);
                }
            }
            catch (IdeaBlade.EntityModel.EntityServerException esEx)
            {
                if (this.ExecutionStrategy == BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }
                string errorInfo = Utils.ConstructErrorInfo(esEx);
                if (false == string.IsNullOrEmpty(errorInfo))
                {
                    this.AppendErrorInfo(errorInfo);
                }
            }
            catch (Exception ex)
            {
                if (this.ExecutionStrategy == BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }
                string errorInfo = Utils.ConstructErrorInfo(ex);
                if (false == string.IsNullOrEmpty(errorInfo))
                {
                    this.AppendErrorInfo(errorInfo);
                }
            }
            finally
            {
                // to manually cleanup the local database entity manager: it is not transactional, manually cleanup to release resources.
                if (ExecutionStrategy != MessageExecutionStrategy.Synchronous)
                {
                    // Only non-synchronous runs are committed here; on the synchronous path this
                    // method does not commit the changed counts itself.
                    CommitAndCleanup(myAppHelpMgr);
                }
                myAppHelpMgr = null;
            }
        }

        #endregion

        #region -- IRetryable implementation --

        /// <summary>
        /// IRetryable.Attempt() - subject to retry if returns false.
        /// </summary>
        /// <returns></returns>
        public bool Attempt()
        {
            // Returns GetEntity's result, so the retryer sees false while the active link still
            // cannot be found.
            return this.GetEntity();
        }

        /// <summary>
        /// IRetryable.Recover().
        /// </summary>
        public void Recover()
        {
            RecoverGetEntity();
        }

        #endregion

        #region -- Private Methods --

        /// <summary>
        /// Determines the action entity:  for those entities that we know we can have errors that requires immediate attention.
        /// </summary>
        private bool GetEntity()
        {
            Guid entId = EntityId;
            // Only an active link counts: a link with any other status is treated the same as one
            // that does not exist, and the result is stored in m_Entity for DoExecute.
            m_Entity = DomainEntityManager.GetQuery<RelAppointmentEmployee>().FirstOrDefault(e => entId.Equals(e.InternalId) && e.Status == (int)BaseEntity.EntityStatus.Active);
            if (true == BaseEntity.IsNullEntity(m_Entity))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Recover() helper.
        /// </summary>
        private void RecoverGetEntity()
        {
            // Names the message type and entity id; the text is added to the error info and
            // nothing is thrown.
            string errMsg = string.Format("Message[{0}] ignored. Cannot get Entity by Guid [{1}]. The entity is either deleted or does not exist.", this.TypeName, this.EntityId);
            AppendErrorInfo(errMsg);
        }

        #endregion

        #region -- Private Members --
        /// <summary>
        /// Not serialized, so a deserialized message starts with no entity and needs GetEntity to
        /// run again; DoExecute calls it before any use.
        /// </summary>
        [NonSerialized]
        private RelAppointmentEmployee m_Entity;
        #endregion
    }
}
