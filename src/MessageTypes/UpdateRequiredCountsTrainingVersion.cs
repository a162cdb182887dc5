/*
 * Recalculates attendance counts on employees' required-training rows for the training linked to
 * an appointment. DoExecute loads the active RelAppointmentTrainingVersion through GetEntity,
 * retrying through a SimpleRetryer that is given this object as IRetryable. From the link it takes
 * the Training and walks every employee of the appointment. For each employee it finds the
 * required-count row for that training and sets its CurrentAttendanceCount from the employee's
 * successful appointment trainings. In Synchronous mode errors are rethrown; otherwise they become
 * error info, and the helper is committed in finally.
 */
using System;
using System.Collections.Generic;
using IdeaBlade.EntityModel;
using DordaDor.Core;
using DordaDor.Core.Retryer;
using DordaDor.ThirdParty.IdeaBlade;
using System.Linq;

namespace DomainModel.MessageTypes
{
    /// <summary>
    /// Observes TrainingVersion Create &amp; Delete Messages
	/// </summary>
    [Serializable()]
    public class UpdateRequiredCountsTrainingVersion: BaseEntityMessageExecutable, IRetryable
    {
        #region Fields

        /// <summary>
        /// NonSerialized, so it is null after deserialization until GetEntity reloads it.
        /// </summary>
        [NonSerialized()]
        private RelAppointmentTrainingVersion m_Entity;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs a message with given parameters.
        /// </summary>
        /// <param name="UserName">User Name</param>
        /// <param name="TimeStamp">Time Stamp</param>
        /// <param name="Subject">Subject</param>
        /// <param name="EntityType"></param>
        /// <param name="EntityDescription"></param>
        /// <param name="ExecutionStrategy"></param>
        public UpdateRequiredCountsTrainingVersion(string userName, DateTime timeStamp, Guid entityId, string entityType, string entityDescription, BaseEntityMessageExecutable.MessageExecutionStrategy executionStrategy, Guid appUserId) :
            base(userName, timeStamp, entityId, entityType, entityDescription, executionStrategy, appUserId)
        {
        }

        #endregion

        #region Overrides

        public override string GetTypeName()
        {
            return this.GetType().Name;
        }

        public override string ToString()
        {
            return String.Format("{0}, {1}, {2}", base.ToString(), this.EntityId, this.EntityType);
        }

        protected override void DoExecute()
        {
            // Create an entity manager
            DomainModelEntityManager entMgr = this.DomainEntityManager;
            // The helper wraps this entity manager and is committed in finally, which is what
            // persists the count changes made below.
            AppHelperEntityManager ehm = new AppHelperEntityManager(entMgr);
            try
            {
                if (!this.GetEntity())
                {
                    // Entity has not been saved to the DB yet so retry to get it again and then re-run
                    SimpleRetryer sr = new SimpleRetryer(this, 5, 2000, 2000);
                    // A failed retry or a still-null link ends the run; when the retryer gives no
                    // message, this return is silent even in Synchronous mode.
                    if (!sr.Perform() || BaseEntity.IsNullEntity(m_Entity))
                    {
                        if (!string.IsNullOrEmpty(sr.RetryerErrorMessage))
                        {
                            this.AppendErrorInfo(sr.RetryerErrorMessage);
                            if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                            {
                                throw new DordaDor.SkillCon.MessageException(sr.RetryerErrorMessage);
                            }
                        }
                        return;
                    }
                }

                // A link without a version or training ends the run with no description text and
                // no counts changed.
                if(m_Entity.TrainingVersion == null || m_Entity.TrainingVersion.Training == null)
                {
                    // can not update counts without a TrainingVersion
                    return;
                }

                Training thisTrg = m_Entity.TrainingVersion.Training;

                // The training is labelled by ID, or by InternalId when ID is empty.
                AppendFormattedDescription("Updating Employees Attendance Counts for Training {0}", string.IsNullOrEmpty(thisTrg.ID) ? thisTrg.InternalId.ToString() : thisTrg.ID);
                // Materialises the employees from the appointment's relation rows, so the count
                // reported at the end matches the list iterated.
                IList<Employee> employeesInAppt = m_Entity.Appointment.Employees.Select(r => r.Employee).ToList();
                foreach (Employee employeeInAppt in employeesInAppt)
                {
                    // Rows with a null Training are dropped here so the lookup below can read
                    // rc.Training.InternalId.
                    var requiredCounts = employeeInAppt.RelEmployeeTrainingRequiredCounts.Where(rel => !BaseEntity.IsNullEntity(rel.Training)).ToList();
                    // Employees with no usable required-count rows are skipped.
                    if (requiredCounts.FirstOrDefault() != null)
                    {
                        // Matches on both employee and training ids; only the first matching row
                        // is updated, so a second row for the same training keeps its old count.
                        var rtc = requiredCounts.FirstOrDefault(rc => rc.Employee.InternalId.Equals(employeeInAppt.InternalId) && rc.Training.InternalId.Equals(thisTrg.InternalId));
                        if (!BaseEntity.IsNullEntity(rtc))
                        {
                            IList<TrainingVersion> SuccessfulTv = employeeInAppt.GetAppointmentTrainingsSuccessful();
                            // Keeps versions whose Training is the same object as thisTrg;
                            // successful versions V1 and V2 of this training plus V3 of another
                            // give a count of 2.
                            var employeeSuccessfulVersionsForTheTraining = SuccessfulTv.Where(tv => tv.Training == thisTrg).ToList();
                            // Overwrites the count, so an employee with no successful version of
                            // this training gets 0.
                            rtc.CurrentAttendanceCount = employeeSuccessfulVersionsForTheTraining.Count;
                        }
                    }
                }
                // Reports the size of the appointment's whole employee list, including employees
                // whose rows were skipped above.
                AppendFormattedDescription("Updated {0} Employees Attendance Counts for Training {1}", employeesInAppt.Count.ToString(), string.IsNullOrEmpty(thisTrg.ID) ? thisTrg.InternalId.ToString() : thisTrg.ID);

            }
            catch (EntityManagerSaveException eExc)
            {
                // Synchronous rethrows with the original stack; other strategies record error info
                // and continue to the commit in finally, and the next two catches do the same.
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }
                else
                {
                    string errorInfo = Utils.ConstructErrorInfo(eExc);
                    if (!string.IsNullOrEmpty(errorInfo))
                    {
                        this.AppendErrorInfo(errorInfo);
                    }
                }
            }
            catch (EntityServerException ese)
            {
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }
                else
                {
                    string errorInfo = Utils.ConstructErrorInfo(ese);
                    if (!string.IsNullOrEmpty(errorInfo))
                    {
                        this.AppendErrorInfo(errorInfo);
                    }
                }
            }
            catch (Exception e)
            {
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }
                else
                {
                    string errorInfo = Utils.ConstructErrorInfo(e);
                    if (!string.IsNullOrEmpty(errorInfo))
                    {
                        this.AppendErrorInfo(errorInfo);
                    }
                }
            }
            finally
            {
                // Only non-Synchronous runs commit here, and they commit even after an error was
                // recorded.
                if (this.ExecutionStrategy != MessageExecutionStrategy.Synchronous)
                {
                    base.CommitAndCleanup(ehm);
                }

                ehm = null;
            }
        }

        #region IRetryable Members

        /// <summary>
        /// Retryer callback: returns true once the link is found, which leaves it in m_Entity.
        /// </summary>
        public bool Attempt()
        {
            return this.GetEntity();
        }

        /// <summary>
        /// Appends the "ignored" error text naming the type and entity id.
        /// </summary>
        public void Recover()
        {
            this.RecoverGetEntity();
        }

        #endregion
        #endregion

        #region Support Functions

        /// <summary>
        /// Loads the link into m_Entity and also serves as the retryer's Attempt. Only rows with
        /// Status Active are found, so a deleted link counts as not found.
        /// </summary>
        private bool GetEntity()
        {
            Guid entId = this.EntityId;
            DomainModelEntityManager entMgr = this.DomainEntityManager;

            // The first active row with a matching InternalId wins.
            m_Entity = entMgr.GetQuery<RelAppointmentTrainingVersion>().FirstOrDefault(e => entId.Equals(e.InternalId) && e.Status == (int)BaseEntity.EntityStatus.Active);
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
        #endregion
    }
}
