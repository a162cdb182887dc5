using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Data;

using DomainModel;
using DordaDor.Core;
using DordaDor.Core.Retryer;
using DordaDor.SkillCon;
using DordaDor.ThirdParty.IdeaBlade;

using IdeaBlade.EntityModel;

namespace DomainModel.MessageTypes
{
	/// <summary>
	/// Recalculates the current attendance counts of an employee's count-based required trainings
	/// for the trainings held in an appointment.
	/// </summary>
	[Serializable]
	public class DecrementRequiredCountsEmployee : BaseEntityMessageExecutable, IRetryable
	{
		/// <summary>
		/// Not serialized; it is reloaded by GetEntity after the message is deserialized.
		/// </summary>
		[NonSerialized]
		private RelAppointmentEmployee m_Entity = null;

		public DecrementRequiredCountsEmployee(String userName, DateTime timeStamp, Guid entityId, String entityType,
			String entityDescription, MessageExecutionStrategy executionStrategy, Guid appUserId) : base(userName, timeStamp, entityId, entityType,
			entityDescription, executionStrategy, appUserId)
		{
		}

		/// <summary>
		/// Override required to define type name of an inheriting message type.
		/// </summary>
		/// <returns>The type name of this object.</returns>
		public override String GetTypeName()
		{
			return GetType().Name;
		}

		/// <summary>
		/// Returns a String that represents the current object.
		/// </summary>
		/// <returns>
		/// A String that represents the current object.
		/// </returns>
		public override String ToString()
		{
			return String.Format("{0}, {1}, {2}", base.ToString(), base.EntityId, base.EntityType);
		}

		protected override void DoExecute()
		{

			String traceMessage = String.Empty;
			DomainModelEntityManager dem = this.DomainEntityManager;
			AppHelperEntityManager emHelper = new AppHelperEntityManager(dem);

			try
			{
				{
					#region Fetch Entities

					// Get the Entity
					GetEntity();

					// Attempt a retry if no Entity was found
					if (BaseEntity.IsNullEntity(m_Entity))
					{
						// Retries the entity lookup through Attempt/Recover, because the
						// appointment row may not be visible yet when the message runs.
						SimpleRetryer retryer = new SimpleRetryer(this, 5, 2000, 2000); //First retry according to parameters, default to 2 seconds and 5 tries.
						// A retry that reports success but still leaves no entity also ends the
						// message. Only synchronous execution turns a retryer error message into
						// an exception.
						if (!retryer.Perform() || BaseEntity.IsNullEntity(m_Entity))
						{
							if (!String.IsNullOrEmpty(retryer.RetryerErrorMessage))
							{
								AppendErrorInfo(retryer.RetryerErrorMessage);

								if (ExecutionStrategy == MessageExecutionStrategy.Synchronous)
								{
									throw new MessageException(retryer.RetryerErrorMessage);
								}
							}
							return;
						}
					}
					#endregion

					#region Finding Employee Trainings in the Appt
					// Concern the thinking here: if appt has 10 trainings, but the employee
					// only has a required count for one out of that 10, should execute.  
					// Other employees might have count for all 10.
					IList<RelEmployeeTrainingRequiredCount> relETRCList = 
                        m_Entity.Employee.RelEmployeeTrainingRequiredCounts.Where(rel => !BaseEntity.IsNullEntity(rel.Training)).ToList();
					AppendFormattedDescription("Decrementing Employees Attendance Counts for {0} Required Attendance Counts", relETRCList.Count.ToString());

					if (relETRCList.FirstOrDefault() != null)
					{
						Employee employeeInAppt = m_Entity.Employee;
						Guid apptId = m_Entity.Appointment.InternalId;

						// Only appointment training versions with Status Active are counted as held in
						// the appointment.
						IList<Training> attendedInAppt = DomainEntityManager.GetQuery<RelAppointmentTrainingVersion>()
							.Where(e => e.Status == (int)BaseEntity.EntityStatus.Active)
							.Where(e => e.Appointment.InternalId.Equals(apptId))
							.Select(e => e.TrainingVersion.Training).ToList();

						foreach (Training thisTrg in attendedInAppt)
						{
							// Only update if this employee has a required count for this training.
							//
							// Later on another process would then determine if required count
							// has been met (Success) or should revert to ToBeDone (failed
							// to meet due count).
							{
								// relETRCList already belongs to this employee, so the employee
								// test does not narrow it any further.
								RelEmployeeTrainingRequiredCount relETRC = relETRCList.Where(rc => 
                                    rc.Employee.InternalId.Equals(employeeInAppt.InternalId) && 
                                    rc.Training.InternalId.Equals(thisTrg.InternalId)).FirstOrDefault();

								if (!BaseEntity.IsNullEntity(relETRC))
								{
									IList<TrainingVersion> trainingsSuccessful = employeeInAppt.GetAppointmentTrainingsSuccessful();
                                    IList<TrainingVersion> tvsSuccessful = trainingsSuccessful.Where(tv => tv.Training == thisTrg).ToList();
									// The count is recomputed from all successful appointment
									// trainings for this training, not decremented by one, so
									// running the message again gives the same result.
									relETRC.CurrentAttendanceCount = tvsSuccessful.Count;
								}
							}
						}
						AppendFormattedDescription("Decremented Employees Attendance Counts for {0} Training(s) in [AppointmentId:{1}].",
							attendedInAppt.Count.ToString(), apptId.ToString());
					}
					AppendFormattedDescription("Decremented Employees Attendance Counts for {0} Required Attendance Counts", relETRCList.Count.ToString());
					#endregion
				}
			}
			catch (EntityManagerSaveException emse)
			{
				// Synchronous callers get the exception. Asynchronous runs only record it, because
				// no caller is waiting.
				if (ExecutionStrategy == MessageExecutionStrategy.Synchronous)
				{
					throw;
				}
				else
				{
					String errorInfo = Utils.ConstructErrorInfo(emse);
					if (!String.IsNullOrEmpty(errorInfo))
					{
						AppendErrorInfo(errorInfo);
					}
				}
			}
			catch (EntityServerException se)
			{
				if (ExecutionStrategy == MessageExecutionStrategy.Synchronous)
				{
					throw;
				}
				else
				{
					String errorInfo = Utils.ConstructErrorInfo(se);
					if (!String.IsNullOrEmpty(errorInfo))
					{
						AppendErrorInfo(errorInfo);
					}
				}
			}
			catch (Exception ex)
			{
				if (ExecutionStrategy == MessageExecutionStrategy.Synchronous)
				{
					throw;
				}
				else
				{
					String errorInfo = Utils.ConstructErrorInfo(ex);
					if (!String.IsNullOrEmpty(errorInfo))
					{
						AppendErrorInfo(errorInfo);
					}
				}
			}
			finally
			{
				// A synchronous caller owns the entity manager and commits it itself.
				if (ExecutionStrategy != MessageExecutionStrategy.Synchronous)
				{
					// As this is being done in a worker thread we must commit and dispose of the DomainEntityManager here.
					// We then set to null so we can be sure that no attemtps will be made to access the DomainEntityManager after
					// it is disposed which could cause unexpected behaviour
					this.CommitAndCleanup(emHelper);
				}
				emHelper = null;
			}
		}

		#region Contract Methods
		/// <summary>
		/// Interface that promises the Entity will be immediately available or will be recovered
		/// over a period of time.
		/// </summary>
		/// <returns>
		/// False to trigger a retry, true to continue
		/// </returns>
		public Boolean Attempt()
		{
			return GetEntity();
		}

		/// <summary>
		/// Recover from final attempt
		/// </summary>
		public void Recover()
		{
			RecoverGetEntity();
		}
		#endregion

		#region Business Methods
		/// <summary>
		/// Get the entity from the database.
		/// </summary>
		/// <returns>True if one is found</returns>
		private Boolean GetEntity()
		{
			Guid entId = base.EntityId;

			// Get the Entity
			DomainModelEntityManager dem = this.DomainEntityManager;
			m_Entity = dem.GetQuery<RelAppointmentEmployee>().FirstOrDefault(e => entId.Equals(e.InternalId));

			if (BaseEntity.IsNullEntity(m_Entity))
			{
				return false;
			}

			return true;
		}

		private void RecoverGetEntity()
		{
			String errorMessage = String.Format("Message[{0}] ignored. Cannot get Entity by Guid [{1}]. The entity is either deleted or does not exist.",
				TypeName, EntityId);
			AppendErrorInfo(errorMessage);
		}
		#endregion
	}

}
