/*
 * Serializable, retryable message that writes dwTrainingAttendance rows for one employee on one
 * appointment, taken from the RelAppointmentEmployee whose InternalId is the message's EntityId.
 * DoExecute loads that entity, retrying through Attempt and Recover when it is not yet found, then
 * checks its appointment, employee and status IDs and loads the appointment and its training
 * versions. For each training version it gets or creates an attendance row and copies the
 * appointment's dates, status and success flag into it. Outside synchronous mode, errors go into
 * the error info, changes are committed, and two follow-up messages run per attendance row. In
 * synchronous mode, errors are rethrown, nothing is committed here, and the rows are handed back
 * through AttendancesProcessed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using IdeaBlade.EntityModel;

using DordaDor.SkillCon;
using DordaDor.ThirdParty.IdeaBlade;
using DordaDor.Core.Retryer;

namespace DomainModel.MessageTypes
{
	/// <summary>
	/// This message will update dwTrainingAttendance with 
	/// data from RelAppointmentEmployee.
	/// </summary>	
	[Serializable]
	public class UpdateTrainingAttendanceEmployee : BaseEntityMessageExecutable, IRetryable
	{
		/// <summary>
		/// Not carried across serialization; GetEntity fills it again from the entity manager.
		/// </summary>
		[NonSerialized]
		private RelAppointmentEmployee m_Entity;

		/// <summary>
		/// Also not serialized; only a synchronous DoExecute assigns it, in its finally block.
		/// </summary>
		[NonSerialized]
		private IList<dwTrainingAttendance> m_AttendancesProcessed = new List<dwTrainingAttendance>();

		#region Defined Constructor.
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
		public UpdateTrainingAttendanceEmployee(string userName, DateTime timeStamp, Guid entityId, String entityType, String entityDescription, MessageExecutionStrategy executionStrategy, Guid appUserId)
			: base(userName, timeStamp, entityId, entityType, entityDescription, executionStrategy, appUserId)
		{
		}
		#endregion

		#region Overrides
		/// <summary>
		/// <inheritdoc/>.
		/// </summary>
		/// <returns></returns>
		public override string GetTypeName()
		{
			return this.GetType().Name;
		}

		/// <summary>
		/// <inheritdoc/>.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return String.Format("{0}, {1}, {2}", base.ToString(), base.EntityId, base.EntityType);
		}

		/// <summary>
		/// <inheritdoc/>.
		/// </summary>
		protected override void DoExecute()
		{
			DomainModelEntityManager em = this.DomainEntityManager;

			// The helper is what CommitAndCleanup later saves through, so it wraps the same
			// manager the queries use.
			AppHelperEntityManager appHelperEM = new AppHelperEntityManager(em);
			// Collects every attendance row touched, for UpdateRegister or for
			// AttendancesProcessed depending on the execution strategy.
			IList<dwTrainingAttendance> attendances = new List<dwTrainingAttendance>();

			try
			{
				GetEntity();
				if (BaseEntity.IsNullEntity(m_Entity))
				{
					// The retryer calls back into this object as an IRetryable, so Attempt re-runs
					// GetEntity and Recover records the not-found message.
					SimpleRetryer retryer = new SimpleRetryer(this, 5, 2000, 2000);
					// The entity is checked again because a retry run can report success while
					// m_Entity is still a null entity.
					if (retryer.Perform() == false || BaseEntity.IsNullEntity(m_Entity))
					{
						if (string.IsNullOrEmpty(retryer.RetryerErrorMessage) == false)
						{
							base.AppendErrorInfo(retryer.RetryerErrorMessage);
							// Only a synchronous caller gets an exception; other strategies return
							// with the message recorded in the error info.
							if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
								throw new MessageException(retryer.RetryerErrorMessage);
						}

						return;
					}
				}

				// Each of the three required IDs is checked in turn, and the first missing one
				// ends the run with its own error message.
				if (m_Entity.AppointmentId == null)
				{
					string strErrMsg = String.Format("Message[{0}] ignored. Entity [{1}] has no AppointmentId.", this.TypeName, base.EntityId);
					base.AppendErrorInfo(strErrMsg);

					return;
				}

				if (m_Entity.EmployeeId == null)
				{
					string strErrMsg = String.Format("Message[{0}] ignored. Entity [{1}] has no EmployeeId.", this.TypeName, base.EntityId);
					base.AppendErrorInfo(strErrMsg);

					return;
				}

				if (m_Entity.AppointmentStatusId == null)
				{
					string strErrMsg = String.Format("Message[{0}] ignored. Entity [{1}] has no AppointmentStatus.", this.TypeName, base.EntityId);
					base.AppendErrorInfo(strErrMsg);

					return;
				}

				Guid apptId = m_Entity.AppointmentId.Value;
				Guid employeeId = m_Entity.EmployeeId.Value;
				Guid apptStatusId = m_Entity.AppointmentStatusId.Value;

				IList<RelAppointmentTrainingVersion> apptTrainingVersions = new List<RelAppointmentTrainingVersion>();
				// Only an appointment whose Status is Unchanged is accepted, so one that is added,
				// modified or deleted in the manager counts as not found.
				Appointment appt = this.DomainEntityManager.GetQuery<Appointment>()
									.Where(a => a.Status == IdeaBlade.Core.ObjectStatus.Unchanged)
									.Where(a => a.InternalId.Equals(apptId))
									.FirstOrDefault();

				if (BaseEntity.IsNullEntity(appt))
				{
					string strErrMsg = string.Format("Message[{0}] ignored. Entity [{1}] cannot get Appointment entity.", this.TypeName, base.EntityId);
					base.AppendErrorInfo(strErrMsg);

					return;
				}

				base.AppendFormattedDescription("Updating dwTrainingAttendance for TrainingVersions in Appointment dated {0}...{1}", appt.StartDateTime.ToString(s_StandardDateTimeFormat), appt.EndDateTime.ToString(s_StandardDateTimeFormat));
				apptTrainingVersions = this.DomainEntityManager.GetQuery<RelAppointmentTrainingVersion>()
														.Where(rel => rel.Status == IdeaBlade.Core.ObjectStatus.Unchanged)
														.Where(rel => rel.Appointment.InternalId.Equals(apptId)).ToList();

				// Tests for an empty list; the run stops when the appointment links to no training
				// version at all.
				if (apptTrainingVersions.FirstOrDefault() == null)
				{
					string strErrMsg = String.Format("Message[{0}] ignored. Entity [{1}] Appointment has no TrainingVersion.", this.TypeName, base.EntityId);
					base.AppendErrorInfo(strErrMsg);
					return;
				}

				foreach (RelAppointmentTrainingVersion rel in apptTrainingVersions)
				{
					// Links without a TrainingVersionId are skipped and produce no attendance row.
					if (rel.TrainingVersionId != null)
					{
						// Reuses an existing row for this appointment, employee and training
						// version or creates one, so running the message again updates the rows
						// instead of duplicating them.
						dwTrainingAttendance attendance = dwTrainingAttendance.GetOrCreateByAppointmentEmployeeTrainingVersion(
								this.DomainEntityManager,
								appt.InternalId,
								employeeId,
								rel.TrainingVersionId.Value);

						attendance.AppointmentStart = appt.StartDateTime;
						attendance.AppointmentEnd = appt.EndDateTime;
						attendance.AppointmentStatusTypeId = apptStatusId;

						// The success flag is copied only when the status type resolves; otherwise
						// the row keeps its previous value.
						AppointmentStatusType apptStatus = AppointmentStatusType.GetById(this.DomainEntityManager, apptStatusId);
						if (BaseEntity.IsNullEntity(apptStatus) == false)
						{
							attendance.AppointmentSuccessful = apptStatus.IsSuccessful;
						}

						attendances.Add(attendance);
					}
				}

				// The count reported is the number of linked rows, including any skipped for a
				// missing TrainingVersionId.
				base.AppendFormattedDescription("Updated dwTrainingAttendance for {0} TrainingVersions in Appointment dated {1}...{2}", apptTrainingVersions.Count.ToString(), appt.StartDateTime.ToString(s_StandardDateTimeFormat), appt.EndDateTime.ToString(s_StandardDateTimeFormat));
			}
			catch (EntityManagerSaveException entSaveEx)
			{
				// The three handlers behave the same way: rethrow in synchronous mode, otherwise
				// record the formatted error and fall through to the finally block.
				if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
					throw;

				string strMsg = DordaDor.Core.Utils.ConstructErrorInfo(entSaveEx);
				if (string.IsNullOrEmpty(strMsg) == false)
					base.AppendErrorInfo(strMsg);
			}
			catch (EntityServerException entServerEx)
			{
				if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
					throw;

				string strMsg = DordaDor.Core.Utils.ConstructErrorInfo(entServerEx);
				if (string.IsNullOrEmpty(strMsg) == false)
					base.AppendErrorInfo(strMsg);
			}
			catch (Exception ex)
			{
				if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
					throw;

				string strMsg = DordaDor.Core.Utils.ConstructErrorInfo(ex);
				if (string.IsNullOrEmpty(strMsg) == false)
					base.AppendErrorInfo(strMsg);
			}
			finally
			{
				// Outside synchronous mode, the commit and the follow-up messages run even after a
				// recorded error or an early return.
				if( this.ExecutionStrategy != MessageExecutionStrategy.Synchronous )
				{
					CommitAndCleanup(appHelperEM);
					UpdateRegister(attendances);
				}
				else
				{
					// A copy is stored, so the caller receives the rows collected before any
					// failure or early return.
					m_AttendancesProcessed = new List<dwTrainingAttendance>(attendances);
				}

				appHelperEM = null;
			}
		}

		/// <summary>
		/// a message must obtain the Entity and do other actions during the first Attempt.
		/// </summary>
		/// <returns></returns>
		public bool Attempt()
		{
			// Succeeds only when the entity is found with Status Unchanged.
			return GetEntity();
		}

		/// <summary>
		/// recover if Attempt fails on its first attempt
		/// </summary>
		public void Recover()
		{
			// Records why the message was ignored once the entity cannot be obtained.
			RecoverGetEntity();
		}

		/// <summary>
		/// If a synchronous calling process uses this method,
		/// the property AttendancesProcessed can be used to retrieve
		/// a list of dwTrainingAttendance records that were created.
		/// </summary>
		public IList<dwTrainingAttendance> AttendancesProcessed
		{
			get
			{
				return m_AttendancesProcessed;
			}
		}
		#endregion

		/// <summary>
		/// Get entity from EntityManager.
		/// </summary>
		/// <returns></returns>
		private bool GetEntity()
		{
			Guid guidEnt = this.EntityId;
			DomainModelEntityManager em = this.DomainEntityManager;
			// Keeps only an entity whose Status is Unchanged, so one still pending in the manager
			// is treated as missing.
			m_Entity = em.GetQuery<RelAppointmentEmployee>()
				.Where(e => guidEnt.Equals(e.InternalId))
				.Where(e => e.Status == IdeaBlade.Core.ObjectStatus.Unchanged)
				.FirstOrDefault();

			if (BaseEntity.IsNullEntity(m_Entity))
				return false;

			return true;
		}

		private void RecoverGetEntity()
		{
			string strErrMsg = string.Format("Message[{0}] ignored. Cannot get Entity by Guid [{1}]. The entity is either deleted or does not exist.", this.TypeName, base.EntityId);
			base.AppendErrorInfo(strErrMsg);
		}

		private void UpdateRegister(IList<dwTrainingAttendance> attendances)
		{
			// Synchronous runs, a null list and an empty list all return without sending any
			// follow-up message.
			if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous ||
				attendances == null ||
				(attendances.FirstOrDefault() == null))
			{
				return;
			}

			AppUser appUser = base.GetAppUser();
			DateTime currentDate = SysConfig.GetCurrentDate(this.DomainEntityManager);

			// Used as the description of each follow-up message; it is empty when the entity was
			// never loaded.
			String errSrc = m_Entity != null ? m_Entity.ToString() : "";
			BaseEntityMessageExecutable msgExecutable;

			// For each attendance row, the register message runs before the reset message, and
			// both share this manager, user, date and strategy.
			foreach (dwTrainingAttendance attendance in attendances)
			{
				msgExecutable = new RegisterLSTTrainingAttendance(appUser.Name, currentDate, attendance.InternalId, attendance.GetType().Name, errSrc, this.ExecutionStrategy, appUser.InternalId);
				msgExecutable.DomainEntityManager = this.DomainEntityManager;
				msgExecutable.Execute();

				msgExecutable = new ResetEmployeeTrainingTDB(appUser.Name, currentDate, attendance.InternalId, attendance.GetType().Name, errSrc, this.ExecutionStrategy, appUser.InternalId);
				msgExecutable.DomainEntityManager = this.DomainEntityManager;
				msgExecutable.Execute();
			}
		}
	}
}
