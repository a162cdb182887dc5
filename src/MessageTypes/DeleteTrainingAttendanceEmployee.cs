/*
 * Message that, given the Guid of a RelAppointmentEmployee link already marked Deleted, deletes
 * every dwTrainingAttendance sharing that link's appointment and employee. The link is loaded by
 * GetEntity, and when it is missing the message retries through SimpleRetryer using its own
 * IRetryable members. Each attendance's key values are kept before deletion; in non-synchronous
 * mode the deletions are committed and then one UnregisterLSTTrainingAttendance runs per
 * attendance. In synchronous mode the deleted entities are collected in AttendancesProcessed
 * instead and nothing is committed here. Synchronous runs rethrow errors, while other strategies
 * record them as ErrorInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IdeaBlade.EntityModel;
using DordaDor.ThirdParty.IdeaBlade;
using DordaDor.Core;
using DordaDor.Core.MessageQueue;
using System.ServiceModel;
using DomainModel.MessageProcessing;
using IdeaBlade.Core;
using DordaDor.SkillCon;
using DordaDor.Core.Retryer;



namespace DomainModel.MessageTypes
{
    [Serializable]
    public class DeleteTrainingAttendanceEmployee : BaseEntityMessageExecutable, IRetryable
    {
        #region Properties

        /// <summary>
        /// Filled only in synchronous mode, with attendances marked deleted but not committed here;
        /// empty in other modes.
        /// </summary>
        public IList<dwTrainingAttendance> AttendancesProcessed
        {

            get { return m_AttendancesProcessed; }
        }

        #endregion

        #region Constructor

        public DeleteTrainingAttendanceEmployee(
            string userName, DateTime timeStamp, Guid entityId, string entityType, string entityDescription,
            MessageExecutionStrategy executionStrategy, Guid appUserId)
            : base(userName, timeStamp, entityId, entityType, entityDescription, executionStrategy, appUserId)
        {

        }

        #endregion

        #region Implements abstract methods

        /// <summary>
        /// Working state for one run; [NonSerialized] keeps it out of the serialized message for
        /// formatters that honor the attribute, and every GetEntity call overwrites m_Entity.
        /// </summary>
        [NonSerialized]
        private RelAppointmentEmployee m_Entity = null;

        [NonSerialized]
        private IList<dwTrainingAttendance> m_AttendancesProcessed = new List<dwTrainingAttendance>();

        public override string GetTypeName()
        {
            return this.GetType().Name;

        }


        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}", base.ToString(), EntityId, EntityType);

        }

        protected override void DoExecute()
        {
            DomainModelEntityManager em = this.DomainEntityManager;
            AppHelperEntityManager emHelper = new AppHelperEntityManager(em);

            IList<UnregisterLSTTrainingAttendance.TrainingAttendanceValues> attList = new List<UnregisterLSTTrainingAttendance.TrainingAttendanceValues>();            

            try
            {

                GetEntity();
                if (BaseEntity.IsNullEntity(m_Entity))
                {
                    // The retryer receives this object as its IRetryable, whose Attempt reloads
                    // m_Entity and whose Recover records the failure; the three numbers are passed
                    // as they stand.
                    SimpleRetryer retryer = new SimpleRetryer(this, 5, 2000, 2000);
                    // m_Entity is checked again after Perform because the link's presence, not
                    // only the retryer's result, decides whether to go on.
                    if (!retryer.Perform() || BaseEntity.IsNullEntity(m_Entity))
                    {
                        if (!string.IsNullOrEmpty(retryer.RetryerErrorMessage))
                        {
                            AppendErrorInfo(retryer.RetryerErrorMessage);
                            if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                            {
                                throw new MessageException(retryer.RetryerErrorMessage);
                            }
                        }

                        // A return inside try still runs the finally block, so in non-synchronous
                        // mode CommitAndCleanup runs and UpdateRegister receives an empty list and
                        // does nothing; when the retryer message is empty even a synchronous run
                        // returns without throwing.
                        return;
                    }
                }


                // A link without AppointmentId or EmployeeId is logged and skipped without
                // throwing, even in synchronous mode.
                if (!m_Entity.AppointmentId.HasValue)
                {
                    string errMsg = string.Format("Message[{0}] ignored. Entity [{1}] has no AppointmentId.", TypeName, EntityId);
                    AppendErrorInfo(errMsg);

                    return;
                }


                if (!m_Entity.EmployeeId.HasValue)
                {
                    string errMsg = string.Format("Message[{0}] ignored. Entity [{1}] has no EmployeeId.", TypeName, EntityId);
                    AppendErrorInfo(errMsg);

                    return;
                }


                Guid employeeId = m_Entity.EmployeeId.Value;
                Guid apptId = m_Entity.AppointmentId.Value;

                AppendFormattedDescription("Deleting all dwTrainingAttendances where [EmployeeId: {0}] [AppointmentId: {1}]", employeeId.ToString(), apptId.ToString());

                // Both keys must match: for appointment A and employee E only attendances with
                // AppointmentId A and EmployeeId E are deleted, and other employees' attendances
                // on A stay.
                List<dwTrainingAttendance> attendances =
                    DomainEntityManager.GetQuery<dwTrainingAttendance>()
                        .Where(attd => attd.AppointmentId.Equals(apptId))
                        .Where(attd => attd.EmployeeId.Equals(employeeId))
                        .ToList<dwTrainingAttendance>();

                foreach (dwTrainingAttendance attd in attendances)
                {
                    // Key values are copied before Delete so UpdateRegister can still use them
                    // after the entities are gone.
                    UnregisterLSTTrainingAttendance.TrainingAttendanceValues attendance =
                        new UnregisterLSTTrainingAttendance.TrainingAttendanceValues(
                            attd.AppointmentId, attd.EmployeeId, attd.TrainingVersionId,
                            attd.AppointmentSuccessful);

                    attList.Add(attendance);

                    // Delete marks the entity for deletion in the manager; nothing is saved until
                    // a commit.
                    attd.EntityAspect.Delete();
                    if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                    {
                        m_AttendancesProcessed.Add(attd);
                    }
                }



                
            }
            catch (EntityManagerSaveException saex)
            {

                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }
                else
                {
                    string info = Utils.ConstructErrorInfo(saex);
                    if (!string.IsNullOrEmpty(info))
                    {
                        this.AppendErrorInfo(info);
                    }
                }

            }
            catch (IdeaBlade.EntityModel.EntityServerException es)
            {

                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }
                else
                {
                    string info = Utils.ConstructErrorInfo(es);
                    if (!string.IsNullOrEmpty(info))
                    {
                        this.AppendErrorInfo(info);
                    }
                }
            } // try - catch
            catch (Exception ex)
            {
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }
                else
                {
                    string info = Utils.ConstructErrorInfo(ex);
                    if (!string.IsNullOrEmpty(info))
                    {
                        this.AppendErrorInfo(info);
                    }
                }
            }
            finally
            {
                // CommitAndCleanup is called before UpdateRegister, so the unregister messages run
                // after the deletions are committed; both also run after a caught error, with
                // whatever attendances were collected before it.
                if (this.ExecutionStrategy != MessageExecutionStrategy.Synchronous)
                {
                    CommitAndCleanup(emHelper);

                    UpdateRegister(attList);
                }


                attList.Clear();
                emHelper = null;

            } // try - catch - finally
        }
    
        #endregion

        #region implements IRetryable

        /// <summary>
        /// Retry attempt: true once a Deleted link with this EntityId is found, which also
        /// refreshes m_Entity.
        /// </summary>
        public bool Attempt()
        {
            return GetEntity();
        }

        /// <summary>
        /// Recovery step for the retryer: it only records that the entity could not be found and
        /// does not throw.
        /// </summary>
        public void Recover()
        {
            RecoverGetEntity();
        }

        #endregion

        #region Private helpers

        private bool GetEntity()
        {
            Guid entId = this.EntityId;

            DomainModelEntityManager em = this.DomainEntityManager;
            // Only links with Status Deleted count; a link with any other status is treated as
            // missing.
            m_Entity = em.GetQuery<RelAppointmentEmployee>().FirstOrDefault(e => entId.Equals(e.InternalId) && e.Status == (int)BaseEntity.EntityStatus.Deleted);

            if (BaseEntity.IsNullEntity(m_Entity))
            {
                return false;
            }

            return true;

        }

        private void RecoverGetEntity()
        {

            string errMsg = string.Format("Message[{0}] ignored. Cannot get Entity by Guid [{1}]. The entity is either deleted or does not exist.", TypeName, EntityId);            
            AppendErrorInfo(errMsg);

        }

        //This needs to be in a separate transaction, because retries might be inserted and
        //the attendance deletion message might not commit.
        private void UpdateRegister(IList<UnregisterLSTTrainingAttendance.TrainingAttendanceValues> attendances)
        {

            // Synchronous runs never create unregister messages; a null or empty list also returns
            // early.
            if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                { return; }

            if (attendances == null) { return; }
            if (attendances.FirstOrDefault() == null) { return; }

            // Every unregister message carries the system user's name and id and one shared
            // timestamp; three attendances give three messages with the same timestamp.
            AppUser systemUser = this.GetAppUser();
            DateTime timestamp = SysConfig.GetCurrentDate(this.DomainEntityManager);
            
            foreach (UnregisterLSTTrainingAttendance.TrainingAttendanceValues attendance in attendances)
            {
                UnregisterLSTTrainingAttendance unregisterAttendance = 
                    new UnregisterLSTTrainingAttendance(
                        systemUser.Name, timestamp, base.EntityId, base.EntityType, base.EntityDescription, this.ExecutionStrategy, systemUser.InternalId, attendance);

                // Each unregister message reuses this message's entity manager and execution
                // strategy and runs immediately, in list order.
                unregisterAttendance.DomainEntityManager = this.DomainEntityManager;
                unregisterAttendance.Execute();
            }

        }



        #endregion



        


    }
}
