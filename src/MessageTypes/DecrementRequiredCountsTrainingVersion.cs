/*
 * A serializable queued message that takes the appointment–training-version relation named by
 * EntityId and resets each active appointment employee's required-count record for that training
 * to the number of successful appointment trainings of it. DoExecute loads the relation through
 * GetEntity, which stores it in m_Entity. If the relation is missing, DoExecute retries through
 * the IRetryable members and reads m_Entity again afterwards. Under the Synchronous strategy,
 * failures are thrown. Under any other strategy, failures are recorded with AppendErrorInfo, and
 * CommitAndCleanup runs in the finally block even after an early return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IdeaBlade.EntityModel;
using DordaDor.Core.MessageQueue;
using DomainModel.Resources;
using DordaDor.Core.Retryer;
using DordaDor.ThirdParty.IdeaBlade;
using System.Threading;
using DordaDor.Core;
using DordaDor.SkillCon;

namespace DomainModel.MessageTypes
{
    [Serializable]
    public class DecrementRequiredCountsTrainingVersion : BaseEntityMessageExecutable, IRetryable
    {
        #region Fields

        /// <summary>
        /// Not serialized with the message, so each execution must reload it through GetEntity
        /// before use.
        /// </summary>
        [NonSerialized]
        private RelAppointmentTrainingVersion m_Entity;

        #endregion

        #region Constructors

        /// <remarks>
        /// Used for creation
        /// </remarks>
        public DecrementRequiredCountsTrainingVersion(string userName, DateTime timeStamp, Guid entityId, string entityType, string entityDescription, BaseEntityMessageExecutable.MessageExecutionStrategy executionStrategy, Guid appUserId)
            : base(userName, timeStamp, entityId, entityType, entityDescription, executionStrategy, appUserId)
        {
        }

        #endregion
        #region Implementation of ITypedName

        /// <summary>
        /// Returns type name suitable for use by appropriate type converter.
        /// </summary>
        public override string GetTypeName()
        {
            // Uses the runtime type, so a derived class reports its own name.
            return this.GetType().Name;
        }

        public override string ToString()
        {
            // Adds the target entity's id and type to the base text, so log lines identify which
            // relation the message acted on.
            return string.Format("{0}, {1}, {2}", base.ToString(), this.EntityId, this.EntityType);
        }

        #endregion Implementation of ITypedName

        #region Protected methods

        /// <summary>
        /// Method to perform the work
        /// </summary>
        protected override void DoExecute()
        {
            string errorInfo = string.Empty;

            DomainModelEntityManager em = this.DomainEntityManager;
            AppHelperEntityManager mgr = new AppHelperEntityManager(em);

            try
            {

                this.GetEntity();

                if (BaseEntity.IsNullEntity(this.m_Entity))
                {
                    // Retry
                    SimpleRetryer retry = new SimpleRetryer(this, 5, 2000, 2000);
                    // The retryer drives Attempt, which re-runs GetEntity, and Recover. m_Entity
                    // is checked again because the work needs the relation to be loaded, not just
                    // a successful return from Perform.
                    if (!retry.Perform() || BaseEntity.IsNullEntity(this.m_Entity))
                    {
                        // The retryer's error is only thrown under the Synchronous strategy.
                        // Otherwise the message just ends, and the finally block still commits.
                        if (!string.IsNullOrEmpty(retry.RetryerErrorMessage))
                        {
                            this.AppendErrorInfo(retry.RetryerErrorMessage);
                            if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                            {
                                throw new MessageException(retry.RetryerErrorMessage);
                            }
                        }

                        return;
                    }
                }

                // Without a training version or training there is nothing to count, so the message
                // ends quietly and the finally block still runs.
                if (m_Entity.TrainingVersion == null || m_Entity.TrainingVersion.Training == null) return;

                //Must decrement employees counts for this training of one of its appointments
                Training thisTrg = m_Entity.TrainingVersion.Training;
                this.AppendFormattedDescription("Decrementing Employees Attendance Counts for Training {0}",
                    (!string.IsNullOrEmpty(thisTrg.ID) ? thisTrg.ID : thisTrg.InternalId.ToString()));

                // Copied into a local so the query below filters on a plain Guid.
                Guid apptId = m_Entity.Appointment.InternalId;

                // Only active appointment-employee links count. ToList runs the query once, before
                // the loop changes any records.
                IList<Employee> employeesInApp = em.GetQuery<RelAppointmentEmployee>()
                                                .Where(e => e.Status == (int)RelAppointmentEmployee.EntityStatus.Active)
                                                .Where(e => e.Appointment.InternalId.Equals(apptId))
                                                 .Select(e => e.Employee)
                                                .ToList();

                foreach (Employee employeeInAppt in employeesInApp)
                {
                    // Only the employee's required-count records that have a training are
                    // considered. If there are none, the employee is skipped.
                    IList<RelEmployeeTrainingRequiredCount> employeeCount = employeeInAppt.RelEmployeeTrainingRequiredCounts.Where(rel => !BaseEntity.IsNullEntity(rel.Training)).ToList();
                    if (employeeCount.FirstOrDefault() != null)
                    {
                        // From those records, the one for this employee and this training is
                        // picked; records for other trainings are left as they are.
                        RelEmployeeTrainingRequiredCount rc = employeeCount.FirstOrDefault(r => r.Employee.InternalId.Equals(employeeInAppt.InternalId) && r.Training.InternalId.Equals(thisTrg.InternalId));
                        if (!BaseEntity.IsNullEntity(rc))
                        {
                            IList<TrainingVersion> trainings = employeeInAppt.GetAppointmentTrainingsSuccessful();
                            // The count is recomputed from scratch rather than lowered by one. For
                            // example, an employee with two successful versions of this training
                            // gets 2, whatever value the record held before.
                            IList<TrainingVersion> trngCompleted = trainings.Where(tv => tv.Training == thisTrg).ToList();

                            rc.CurrentAttendanceCount = trngCompleted.Count;
                        }
                    }
                }

                // The reported number is every active employee in the appointment, including those
                // who had no matching record to update.
                this.AppendFormattedDescription("Decremented {0} Employees Attendance Counts for Training {1}",
                    employeesInApp.Count.ToString(),
                    (!string.IsNullOrEmpty(thisTrg.ID) ? thisTrg.ID : thisTrg.InternalId.ToString()));

            }
            catch (EntityManagerSaveException eX)
            {
                // All three catch blocks behave the same way: rethrow under Synchronous, otherwise
                // record the built error text. Only non-empty error text is appended.
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }

                errorInfo = Utils.ConstructErrorInfo(eX);
                if (!string.IsNullOrEmpty(errorInfo))
                {
                    this.AppendErrorInfo(errorInfo);
                }
            }
            catch (EntityServerException eX)
            {
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }

                errorInfo = Utils.ConstructErrorInfo(eX);
                if (!string.IsNullOrEmpty(errorInfo))
                {
                    this.AppendErrorInfo(errorInfo);
                }
            }
            catch (Exception eX)
            {
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }

                errorInfo = Utils.ConstructErrorInfo(eX);
                if (!string.IsNullOrEmpty(errorInfo))
                {
                    this.AppendErrorInfo(errorInfo);
                }
            }
            finally
            {
                // If we are executing in a Thread pool or some other Async scenario,
                // commit the changed entities and cleanup the save pipe line

                // Synchronous execution strategy is only used in unit testing
                if (this.ExecutionStrategy != MessageExecutionStrategy.Synchronous)
                {
                    // Runs after normal completion, after an early return and after a caught
                    // exception, so any changed counts are still saved.
                    this.CommitAndCleanup(mgr);
                }

                mgr = null;
            }
        }


        #endregion

        #region IRetryable Members

        /// <summary>
        /// Reports to the retryer whether the relation was found. It also refreshes m_Entity, which
        /// DoExecute reads after the retry.
        /// </summary>
        public bool Attempt()
        {
            return this.GetEntity();
        }

        /// <summary>
        /// Called by the retryer when it gives up; it records that the message was ignored.
        /// </summary>
        public void Recover()
        {
            this.RecoverGetEntity();
        }

        #endregion IRetryable Members

        #region Private methods

        /// <summary>
        /// Gets the appointment training version relation.
        /// </summary>
        private bool GetEntity()
        {
            Guid entId = this.EntityId;

            DomainModelEntityManager em = this.DomainEntityManager;
            m_Entity = (from e in em.GetQuery<RelAppointmentTrainingVersion>()
                        where entId.Equals(e.InternalId)
                        select e).FirstOrDefault();

            // Returns false when no relation has this id, for example because it was deleted after
            // the message was queued.
            if (BaseEntity.IsNullEntity(m_Entity))
            {
                return false;
            }
            return true;
        }

        private void RecoverGetEntity()
        {
            string errorInfo = string.Format("Message[{0}] ignored. Cannot get Entity by Guid [{1}]. The entity is either deleted or does not exist.", this.TypeName, this.EntityId);
            this.AppendErrorInfo(errorInfo);
        }

        #endregion Private methods    

    }
}
