/*
 * Corrects an employee's latest-successful-training register after an attendance has been deleted.
 * The message carries a TrainingAttendanceValues snapshot of that attendance. DoExecute first uses
 * SimpleRetryer, which calls Attempt, to wait until no attendance with EntityId exists. Then, for
 * a successful attendance, it points the register for that appointment, employee and version at
 * the attendance returned by GetLatestSuccessfulByEmployeeTrainingVersion, or deletes the register
 * when none is returned. Asynchronous runs commit in the finally block; synchronous runs don't
 * commit here and rethrow errors.
 */
using System;
using System.Linq;
using DordaDor.Core;
using DordaDor.SkillCon;
using DordaDor.Core.Retryer;

namespace DomainModel.MessageTypes
{
    [Serializable()]
    public class UnregisterLSTTrainingAttendance : BaseEntityMessageExecutable, IRetryable
    {
        /// <summary>
        /// Serialized with the message, unlike m_Entity, so the snapshot survives serialization of
        /// the message.
        /// </summary>
        private TrainingAttendanceValues m_TrainingAttendanceValues;
        /// <summary>
        /// Set by each lookup; a non-null value means the attendance still exists.
        /// </summary>
        [NonSerialized()]
        dwTrainingAttendance m_Entity;

        public UnregisterLSTTrainingAttendance(string userName, DateTime timeStamp,
            Guid entityId, string entityType, string entityDescription,
            MessageExecutionStrategy executionStrategy, Guid appUserId,
            TrainingAttendanceValues attendanceValues)
            : base(userName, timeStamp, entityId, entityType, entityDescription,
            executionStrategy, appUserId)
        {
            m_TrainingAttendanceValues = attendanceValues;
        }

        public override string GetTypeName()
        {
            return this.GetType().Name;
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}", base.ToString(), EntityId, EntityType);
        }

        #region Execution Methods

        protected override void DoExecute()
        {
            DomainModelEntityManager rootEntManager = DomainEntityManager;
            DordaDor.ThirdParty.IdeaBlade.AppHelperEntityManager _h = new 
                DordaDor.ThirdParty.IdeaBlade.AppHelperEntityManager(rootEntManager);

            try
            {
                GetEntityMustNotExist();
                // An attendance that still exists makes the retryer repeat the check; the message
                // goes on only once the lookup comes back empty.
                if (!BaseEntity.IsNullEntity(m_Entity))
                {
                    SimpleRetryer _r =
                        new SimpleRetryer(this, 5, 2000, 2000);
                    // The checks are the reverse of the delete message's: a failed retryer or an
                    // attendance still present ends the message. Without a retryer message it ends
                    // silently, even in synchronous mode.
                    if (!(_r.Perform()) || !(BaseEntity.IsNullEntity(m_Entity)))
                    {
                        if (!(string.IsNullOrEmpty(_r.RetryerErrorMessage)))
                        {
                            AppendErrorInfo(_r.RetryerErrorMessage);
                            if (ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                            {
                                throw new MessageException(_r.RetryerErrorMessage);
                            }
                        }

                        return;
                    }
                }

                // Only a successful attendance leads to a register change; for an unsuccessful one
                // the message just reaches the finally block.
                if (m_TrainingAttendanceValues.ApptSuccessful)
                {
                    dwRegisterLatestSuccessfulTraining existingRegister = dwRegisterLatestSuccessfulTraining.GetRegister(
                        DomainEntityManager, m_TrainingAttendanceValues.ApptId, m_TrainingAttendanceValues.EmployeeId,
                        m_TrainingAttendanceValues.TrainingVersionId);
                    // No register for this appointment, employee and version means there is
                    // nothing to correct.
                    if (existingRegister != null)
                    {
                        // Searches by employee and version only, across all appointments, so an
                        // attendance from any other appointment can replace the deleted one.
                        dwTrainingAttendance newestSuccessfulTraining =
                            dwTrainingAttendance.GetLatestSuccessfulByEmployeeTrainingVersion(DomainEntityManager,
                                                                                              m_TrainingAttendanceValues.
                                                                                                  EmployeeId,
                                                                                              m_TrainingAttendanceValues.
                                                                                                  TrainingVersionId);
                        // No successful attendance is left, so the register entry is removed.
                        if (newestSuccessfulTraining == null)
                        {
                            existingRegister.EntityAspect.Delete();
                        }
                        else
                        {
                            // For example, if the register held appointment A2 and the lookup
                            // returns the attendance from A1, the register takes A1's id and A1's
                            // AppointmentEnd as its last successful date.
                            existingRegister.LastSuccessfulAttended = newestSuccessfulTraining.AppointmentEnd;
                            existingRegister.AppointmentId = newestSuccessfulTraining.AppointmentId;
                        }

                    }
                    
                }
            }
            catch (IdeaBlade.EntityModel.EntityManagerSaveException emse)
            {
                // Synchronous callers get the original exception; asynchronous runs record error
                // text and continue to the finally block, as in the two catches below.
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }

                string errInfo = Utils.ConstructErrorInfo(emse);
                if (!string.IsNullOrEmpty(errInfo))
                {
                    AppendErrorInfo(errInfo);
                }
            }
            catch (IdeaBlade.EntityModel.EntityServerException entityex)
            {
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }

                string errInfo = Utils.ConstructErrorInfo(entityex);
                if (!string.IsNullOrEmpty(errInfo))
                {
                    AppendErrorInfo(errInfo);
                }
            }
            catch (Exception ex)
            {
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }

                string errInfo = Utils.ConstructErrorInfo(ex);
                if (!string.IsNullOrEmpty(errInfo))
                {
                    AppendErrorInfo(errInfo);
                }
            }
            finally
            {
                // Commits only in asynchronous runs, also after the early return above, because
                // finally runs on that path as well.
                if (ExecutionStrategy != MessageExecutionStrategy.Synchronous)
                {
                    CommitAndCleanup(_h);
                }
                _h = null;
            }
        }

        #endregion

        #region IRetryable Implementation

        // Method used to check if the work needs to be done. An example is
        // checking to see if values have already been entered in a database.
        // If this function returns true (meaning do more work) then use the
        // Recover function to remove any spurious information first. An 
        // example is removing an SQL row for the work that will be retried.
        public bool Attempt()
        {
            // Sets m_Entity again; returns true when no attendance with EntityId exists.
            return GetEntityMustNotExist();
        }

        // Method used to recover from failed transaction. Need to remove all
        // changes made in progress of attempting the request. For instance
        // if an SQL command failed in the middle of an update of several rows
        // the Recover command would be used to roll the data back to what it
        // was before Attempt was called.

        public void Recover()
        {
            // Each call appends one more "ignored" line to the error info.
            RecoverGetEntity();
        }

        #endregion

        #region Private Methods

        private bool GetEntityMustNotExist()
        {
            Guid entId = this.EntityId;
            DomainModelEntityManager em = DomainEntityManager;
            // Looks up by InternalId only, with no status filter, unlike the link lookup in the
            // delete message.
            m_Entity = em.GetQuery<dwTrainingAttendance>().
            FirstOrDefault(e => entId.Equals(e.InternalId));
            if (BaseEntity.IsNullEntity(m_Entity))
            {
                return true;
            }

            // Logged on each lookup that still finds the attendance, so repeated attempts add
            // repeated lines.
            AppendFormattedDescription("Unregistering Latest Successful Training for [Employee Guid:{0}] [TrainingVersion Guid:{1}]",
                m_Entity.EmployeeId.ToString(), m_Entity.TrainingVersionId.ToString());
            return false;
        }

        private void RecoverGetEntity()
        {
            string errorMessage = string.Format("Message[{0}] ignored. Cannot get Entity by Guid [{1}]. " +
                "The entity is either deleted or does not exist.", this.TypeName, this.EntityId);
            AppendErrorInfo(errorMessage);
        }

        #endregion

        /// <summary>
        /// Serializable snapshot of the four values this message needs; the readonly fields fix
        /// them once constructed.
        /// </summary>
        [Serializable()]
        public class TrainingAttendanceValues
        {
            private readonly Guid m_ApptId = Guid.Empty;
            private readonly Guid m_EmployeeId = Guid.Empty;
            private readonly Guid m_TrainingVersionId = Guid.Empty;
            /// <summary>
            /// The Guid.Empty and false defaults are always replaced, because the only constructor
            /// assigns all four fields.
            /// </summary>
            private readonly bool m_ApptSuccessful = false;

            public Guid ApptId
            {
                get { return m_ApptId; }
            }

            public Guid EmployeeId
            {
                get { return m_EmployeeId; }
            }

            public Guid TrainingVersionId
            {
                get { return m_TrainingVersionId; }
            }

            public bool ApptSuccessful
            {
                get { return m_ApptSuccessful; }
            }

            public TrainingAttendanceValues(Guid apptId, Guid employeeId, Guid trainingVersionId,
                bool apptSuccessful)
            {
                m_ApptId = apptId;
                m_EmployeeId = employeeId;
                m_TrainingVersionId = trainingVersionId;
                m_ApptSuccessful = apptSuccessful;
            }
        }
    }
}
