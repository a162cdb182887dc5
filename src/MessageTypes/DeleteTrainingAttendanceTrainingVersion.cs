/*
 * Deletes every training attendance tied to one appointment–training version link. In asynchronous
 * runs it also updates the latest-successful-training register for each deleted attendance.
 * DoExecute finds the link by EntityId, retrying while it is missing, reads its appointment and
 * version ids, snapshots each matching attendance into a TrainingAttendanceValues and deletes it.
 * In asynchronous runs the finally block calls CommitAndCleanup on the helper manager and then
 * starts one UnregisterLSTTrainingAttendance message per snapshot on the same entity manager. In
 * synchronous runs nothing is committed here, errors are rethrown and the deleted attendances are
 * exposed through AttendancesProcessed.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DordaDor.Core;
using DordaDor.SkillCon;
using DordaDor.Core.Retryer;

namespace DomainModel.MessageTypes
{

    [Serializable()]
    public class DeleteTrainingAttendanceTrainingVersion : BaseEntityMessageExecutable, IRetryable
    {
        /// <summary>
        /// Not serialized with the message; GetEntity sets it again on every lookup.
        /// </summary>
        [NonSerialized()]
        RelAppointmentTrainingVersion m_Entity = null;

        /// <summary>
        /// Filled only in synchronous runs, with the attendances DoExecute deleted; not serialized
        /// with the message.
        /// </summary>
        [NonSerialized()]
        IList<dwTrainingAttendance> m_AttendancesProcessed = new List<dwTrainingAttendance>();

        public IList<dwTrainingAttendance> AttendancesProcessed
        {
            get { return m_AttendancesProcessed; }
        }

        public DeleteTrainingAttendanceTrainingVersion(string userName, DateTime timeStamp,
            Guid entityId, string entityType, string entityDescription,
            MessageExecutionStrategy executionStrategy, Guid appUserId)
            : base(userName, timeStamp, entityId, entityType, entityDescription,
            executionStrategy, appUserId)
        {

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
            // Helper manager over the message's entity manager, handed to CommitAndCleanup in the
            // finally block.
            DordaDor.ThirdParty.IdeaBlade.AppHelperEntityManager _h = new
                DordaDor.ThirdParty.IdeaBlade.AppHelperEntityManager(rootEntManager);
            // Snapshots of the deleted attendances, taken before each delete so UpdateRegister
            // still has their ids and success flag.
            IList<UnregisterLSTTrainingAttendance.TrainingAttendanceValues> attendances =
                new List<UnregisterLSTTrainingAttendance.TrainingAttendanceValues>();
            try
            {
                // The link must exist with Status Deleted; a missing one may not be committed yet,
                // so the retryer waits up to 5 times, 2000 ms apart.
                GetEntity();
                if (BaseEntity.IsNullEntity(m_Entity))
                {
                    SimpleRetryer _r =
                        new SimpleRetryer(this, 5, 2000, 2000);
                    // Ends the message when the retryer fails or the link is still missing. If the
                    // retryer left no message, nothing is logged or thrown, even in synchronous
                    // mode.
                    if (!(_r.Perform()) || BaseEntity.IsNullEntity(m_Entity))
                    {
                        if (!(string.IsNullOrEmpty(_r.RetryerErrorMessage)))
                        {
                            AppendErrorInfo(_r.RetryerErrorMessage);
                            if (ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                            {
                                throw new MessageException(_r.RetryerErrorMessage);
                            }
                        }

                        // Returning from inside try still runs the finally block; with attendances
                        // empty, UpdateRegister then does nothing.
                        return;
                    }
                }

                Guid? apptId = m_Entity.AppointmentId;
                // A link without an appointment id or version id can't select attendances, so the
                // message is logged as ignored instead of failing.
                if(!apptId.HasValue)
                {
                    string attError = string.Format("Message[{0}] ignored. Entity [{1}] has no AppointmentId.",
                    this.TypeName, this.EntityId);
                    AppendErrorInfo(attError);
                    return;
                }

                Guid? trainingVersionEntId = m_Entity.TrainingVersionId;
                if (!trainingVersionEntId.HasValue)
                {
                    string aerror = string.Format("Message[{0}] ignored. Entity [{1}] has no TrainingVersionId.",
                    this.TypeName, this.EntityId);
                    AppendErrorInfo(aerror);
                    return;
                }

                Guid trainingVersionId = m_Entity.TrainingVersionId.Value;
                Guid aApptId = m_Entity.AppointmentId.Value;
                AppendFormattedDescription("Deleting all dwTrainingAttendances where [TrainingVersionId: {0} [AppointmentId: {1}",
                    trainingVersionId.ToString(), aApptId.ToString());

                // Both ids must match. For example, link (A1, V2) selects the attendances of
                // appointment A1 for version V2 only, not A1's attendances for other versions.
                List<dwTrainingAttendance> atnd = (from attd in DomainEntityManager.GetQuery<dwTrainingAttendance>()
                                                  where attd.AppointmentId.Equals(aApptId)
                                                  where attd.TrainingVersionId.Equals(trainingVersionId)
                                                  select attd).ToList();
                foreach (dwTrainingAttendance _attd in atnd)
                {
                    UnregisterLSTTrainingAttendance.TrainingAttendanceValues _val = 
                        new UnregisterLSTTrainingAttendance.TrainingAttendanceValues(_attd.AppointmentId,
                        _attd.EmployeeId, _attd.TrainingVersionId, _attd.AppointmentSuccessful);
                    attendances.Add(_val);
                    // Marks the attendance for deletion in the entity manager while the loop
                    // continues over the list already loaded by ToList.
                    _attd.EntityAspect.Delete();
                    if (ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                    {
                        m_AttendancesProcessed.Add(_attd);
                    }
                }
            }
            catch (IdeaBlade.EntityModel.EntityManagerSaveException emse)
            {
                // Synchronous callers get the original exception; asynchronous runs record it as
                // error text and go on to the finally block. The two catches below follow the same
                // rule.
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
                // Only asynchronous runs commit and update registers here; UpdateRegister runs
                // after CommitAndCleanup has returned.
                if (ExecutionStrategy != MessageExecutionStrategy.Synchronous)
                {
                    CommitAndCleanup(_h);
                    UpdateRegister(attendances);
                }
                attendances.Clear();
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
            // Repeats the lookup and refreshes m_Entity, which DoExecute checks again after
            // Perform.
            return GetEntity();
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

        /// <summary>
        /// Returns true only for an existing link with Status Deleted; other statuses count as not
        /// found.
        /// </summary>
        private bool GetEntity()
        {
            Guid entId = this.EntityId;
            DomainModelEntityManager em = DomainEntityManager;
            // The filter matches Status as well as id, so an active link with this id leaves
            // m_Entity null, just like a missing one.
            m_Entity = em.GetQuery<RelAppointmentTrainingVersion>().
                FirstOrDefault(e => entId.Equals(e.InternalId) 
                    && e.Status == (int)BaseEntity.EntityStatus.Deleted);
            if (BaseEntity.IsNullEntity(m_Entity))
            {
                return false;
            }

            return true;
        }

        private void RecoverGetEntity()
        {
            string errorMessage = string.Format("Message[{0}] ignored. Cannot get Entity by Guid [{1}]. " +
                "The entity is either deleted or does not exist.", this.TypeName, this.EntityId);
            AppendErrorInfo(errorMessage);
        }

        private void UpdateRegister(IList<UnregisterLSTTrainingAttendance.TrainingAttendanceValues> attendances)
        {
            // An empty list makes FirstOrDefault return null, so it returns here too; synchronous
            // runs never reach the loop.
            if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous ||
                attendances == null || (attendances.FirstOrDefault() == null))
            {
                return;
            }

            // All register messages share one user, timestamp and description, read once before
            // the loop.
            AppUser appUser = GetAppUser();
            DateTime timeStamp = SysConfig.GetCurrentDate(this.DomainEntityManager);

            string entityDescription = (m_Entity == null ? "" : m_Entity.ToString());
            
            foreach(UnregisterLSTTrainingAttendance.TrainingAttendanceValues att in attendances)
            {
                // Each message gets this message's EntityId and EntityType plus one snapshot. The
                // strategy passed on is never Synchronous here, so each message commits in its own
                // finally block.
                UnregisterLSTTrainingAttendance lstMsg = new UnregisterLSTTrainingAttendance(appUser.Name,
                    timeStamp, this.EntityId, this.EntityType, entityDescription, this.ExecutionStrategy, 
                    appUser.InternalId, att);
                // Shares this message's entity manager, so the register message works in the same
                // manager as the deletions.
                lstMsg.DomainEntityManager = this.DomainEntityManager;
                // Run at once and in list order, one per deleted attendance.
                lstMsg.Execute();
            }
            
        }

        #endregion

    }
}
