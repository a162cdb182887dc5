/*
 * Keeps a per-employee, per-training-version register of the latest successful training attendance
 * in step with the one attendance record named by EntityId. DoExecute first loads that attendance
 * through GetEntity. If the first lookup finds nothing, it hands this object to a SimpleRetryer as
 * its IRetryable, and Attempt re-runs GetEntity. For a successful attendance it then advances or
 * recomputes the register; for any other attendance it recomputes or deletes the register.
 * m_Entity is the state shared between the load step and the update step, and errors are rethrown
 * in synchronous mode but only appended to the message's error info otherwise.
 */
using System;
using System.Linq;
using DordaDor.Core;
using DordaDor.Core.Retryer;
using DordaDor.SkillCon;
using DordaDor.ThirdParty.IdeaBlade;
using IdeaBlade.EntityModel;

namespace DomainModel.MessageTypes
{
    [Serializable]
    public class RegisterLSTTrainingAttendance : BaseEntityMessageExecutable, IRetryable 
    {
        /// <summary>
        /// Attendance loaded by GetEntity and read by DoExecute; it is marked NonSerialized, so a
        /// deserialized message holds null here until GetEntity runs again.
        /// </summary>
        [NonSerialized] private dwTrainingAttendance m_Entity;

        public RegisterLSTTrainingAttendance(String userName, DateTime timeStamp, Guid entityId, string entityType, string entityDescription, MessageExecutionStrategy executionStrategy, Guid appUserId)
                : base(userName, timeStamp, entityId, entityType, entityDescription, executionStrategy, appUserId)
        {}

        #region IMessage Members

        public override string GetTypeName()
        {
            return this.GetType().Name;
        }

        #endregion

        #region IMessageExecutable Members

        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}", base.ToString(), base.EntityId, base.EntityType);
        }

        /// <summary>
        /// All the work sits in one try block, so every early return still passes through finally,
        /// and in non-synchronous mode CommitAndCleanup runs whether the update finished, was
        /// skipped or failed.
        /// </summary>
        protected override void DoExecute()
        {
            String errorMsg = string.Empty;
            DomainModelEntityManager entMgr = this.DomainEntityManager;
            AppHelperEntityManager entMgrHelper = new AppHelperEntityManager(entMgr);
            try
            {
                Guid entId = this.EntityId;
                this.GetEntity();

                // A missing attendance can come back either as null or as the entity manager's
                // null entity, so both count as not found and start the retry path.
                if (m_Entity == null || m_Entity == this.DomainEntityManager.GetNullEntity<dwTrainingAttendance>())
                {
                    SimpleRetryer retryer = new SimpleRetryer(this, 5, 2000, 2000);
                    bool ok = retryer.Perform();
                    // The retryer's result is not relied on alone: m_Entity is checked again
                    // because Attempt refills it through GetEntity, and if it is still missing the
                    // message ends without touching any register.
                    if (!ok || m_Entity == null || m_Entity == this.DomainEntityManager.GetNullEntity<dwTrainingAttendance>())
                    {
                        // An empty retryer message means nothing is recorded and no exception is
                        // thrown, even in synchronous mode; the message simply returns.
                        if (!string.IsNullOrEmpty(retryer.RetryerErrorMessage))
                        {
                            this.AppendErrorInfo(retryer.RetryerErrorMessage);
                            if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                                throw new MessageException(retryer.RetryerErrorMessage);
                        }
                        return;
                    }
                }

                Guid apptId = m_Entity.AppointmentId;
                Guid employeeId = m_Entity.EmployeeId;
                Guid trainingVersionId = m_Entity.TrainingVersionId;

                bool apptSuccessful = m_Entity.AppointmentSuccessful;

                #region Registering Successful attendance as the Latest Successful Attendance

                // For a successful attendance, the register only moves forward to a later
                // appointment end, or is recomputed when it already points to this appointment.
                if(apptSuccessful)
                {
                    // check if register exist
                    dwRegisterLatestSuccessfulTraining register = dwRegisterLatestSuccessfulTraining.GetOrCreateBymployeeTrainingVersion(this.DomainEntityManager, employeeId, trainingVersionId);

                    // get this attendance
                    var appt = this.DomainEntityManager.GetQuery<Appointment>()
                        .Where(a => a.Status == (int)Status.Active) // take on Active appointments to be considered for latest attendance steps.
                        .Where(a => a.InternalId.Equals(apptId))
                        .FirstOrDefault();

                    // Only Active appointments are queried, so an inactive or missing appointment
                    // records an error and leaves the register as
                    // GetOrCreateBymployeeTrainingVersion returned it.
                    if (BaseEntity.IsNullEntity(appt))
                    {
                        errorMsg = string.Format("Message[{0}] ignored. Entity [{1}] cannot get Appointment entity.", this.TypeName, this.EntityId);
                        this.AppendErrorInfo(errorMsg);
                        return;
                    }

                    // Example: the register holds end T1 and this appointment ends at T2. If the
                    // register has no date yet, or T2 is later than T1, the register takes T2 and
                    // this appointment's id. If T2 is not later, the register changes only when it
                    // already points to this appointment.
                    if (!register.LastSuccessfulAttended.HasValue || appt.EndDateTime > register.LastSuccessfulAttended.Value)
                    {
                        register.LastSuccessfulAttended = appt.EndDateTime;
                        register.AppointmentId = apptId;
                        register.SetRegisterDetails(this.DomainEntityManager);
                    }
                    else if (register.LastSuccessfulAttended.HasValue && register.AppointmentId.Equals(apptId))
                    {
                        // The register points to this appointment but its end did not move later,
                        // so the register is rebuilt from the latest successful attendance for the
                        // employee and training version; if no such attendance is left, the
                        // register row is deleted.
                        dwTrainingAttendance latestAttendance = dwTrainingAttendance.GetLatestSuccessfulByEmployeeTrainingVersion(this.DomainEntityManager, employeeId, trainingVersionId);
                        if (latestAttendance == null)
                        {
                            register.EntityAspect.Delete();
                        }
                        else
                        {
                            register.LastSuccessfulAttended = latestAttendance.AppointmentEnd;
                            register.AppointmentId = latestAttendance.AppointmentId;
                            register.SetRegisterDetails(this.DomainEntityManager);
                        }
                    }
                    
                }

                #endregion
                #region Cancelling Successful Attendance as the Lastest Successful Attendance

                else
                {
                    // check if register exist
                    dwRegisterLatestSuccessfulTraining register = dwRegisterLatestSuccessfulTraining.GetRegister(this.DomainEntityManager, apptId, employeeId, trainingVersionId);
                    // if cancelled successful attendance is the latest
                    if (register != null)
                    {
                        // get the previous successful attendance not on this appt
                        dwTrainingAttendance prevAttendance = dwTrainingAttendance.GetLatestSuccessfulByEmployeeTrainingVersion(this.DomainEntityManager, employeeId, trainingVersionId);
                        // For an attendance that is not successful, a register exists only when
                        // GetRegister matches this appointment, employee and training version.
                        // That register is moved to the latest remaining successful attendance, or
                        // deleted when there is none.
                        if (prevAttendance == null)
                        {
                            register.EntityAspect.Delete();
                        }
                        else
                        {
                            // The register gets the same end time, appointment id and detail
                            // refresh as in the successful branch, so both branches leave it in
                            // the same shape.
                            register.LastSuccessfulAttended = prevAttendance.AppointmentEnd;
                            register.AppointmentId = prevAttendance.AppointmentId;
                            register.SetRegisterDetails(this.DomainEntityManager);
                        }
                    }
                }
                #endregion
            }
            catch (EntityManagerSaveException emsex)
            {
                // A synchronous caller gets the original exception and no commit here; other
                // strategies record the error text and let finally commit.
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                    throw;

                errorMsg = Utils.ConstructErrorInfo(emsex);
                if (!string.IsNullOrEmpty(errorMsg))
                    this.AppendErrorInfo(errorMsg);
            }
            catch (EntityServerException eex)
            {
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                    throw;

                errorMsg = Utils.ConstructErrorInfo(eex);
                if (!string.IsNullOrEmpty(errorMsg))
                    this.AppendErrorInfo(errorMsg);
            }
            catch (Exception ex)
            {
                // This general catch takes every exception the two entity-specific catches did
                // not, and applies the same rethrow-or-record rule.
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                    throw;

                errorMsg = Utils.ConstructErrorInfo(ex);
                if (!string.IsNullOrEmpty(errorMsg))
                    this.AppendErrorInfo(errorMsg);
            }
            finally
            {
                // Only non-synchronous runs commit and clean up here; a synchronous run skips this
                // step.
                if (this.ExecutionStrategy != MessageExecutionStrategy.Synchronous)
                    this.CommitAndCleanup(entMgrHelper);
            
                entMgrHelper = null;
            }
        }

        #endregion

        #region IRetryable Members

        /// <summary>
        /// Reports true once the attendance can be loaded, which lets DoExecute continue past the
        /// retry block.
        /// </summary>
        public bool Attempt()
        {
            return GetEntity();
        }

        /// <summary>
        /// Records that the attendance could not be loaded because it is deleted or absent.
        /// </summary>
        public void Recover()
        {
            RecoverGetEntity();
        }

        /// <summary>
        /// Queries the attendance by EntityId into m_Entity and returns whether it exists. Each
        /// successful call also appends one description line naming the employee and the training
        /// version.
        /// </summary>
        private bool GetEntity()
        {
            Guid entId = this.EntityId;
            DomainModelEntityManager entMgr = this.DomainEntityManager;
            m_Entity =
                entMgr.GetQuery<dwTrainingAttendance>()
                    .Where(e => entId.Equals(e.InternalId))
                    .FirstOrDefault();

            if (m_Entity == null || m_Entity == entMgr.GetNullEntity<dwTrainingAttendance>())
            {
                return false;
            }

            AppendFormattedDescription("Registering Latest Successful Training for [Employee Guid:{0}] [TrainingVersion Guid:{1}]",
                m_Entity.EmployeeId.ToString(),
                m_Entity.TrainingVersionId.ToString()
                );
            
            return true;
        }

        private void RecoverGetEntity()
        {
            string errorMsg = string.Format("Message[{0}] ignored. Cannot get Entity by Guid [{1}]. The entity is either deleted or does not exist.", this.TypeName, this.EntityId);
            this.AppendErrorInfo(errorMsg);
        }
        #endregion
    } // public class RegisterLSTTrainingAttendance: BaseEntityMessageExecutable, IRetryable 
}
