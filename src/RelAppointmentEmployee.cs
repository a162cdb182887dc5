using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using DomainModelAuditTrail;
using IdeaBlade.EntityModel;
using IdeaBlade.Core;
using DomainModel.MessageTypes;
using DordaDor.Core;
using DordaDor.Core.MessageQueue;

namespace DomainModel
{
	#region Entity Class

	/// <summary>
	/// RelAppointmentEmployee entity class.
	/// </summary>
	/// <remarks>
	/// Put custom code in this class.
	/// </remarks>
	public partial class RelAppointmentEmployee
	{
		/// <summary>
		/// Updates the training attendances of the employee for this appointment.
		/// </summary>
		public void UpdateTrainingAttendance()
		{
			UpdateTrainingAttendance(this);
		}
		
        
		/// <summary>
		/// Called before the entity have been saved.
		/// </summary>
		protected override void BeforeSave()
		{
			// Order matters: dates are moved onto the appointment first, then counts are
			// recomputed, then attendance is updated.
			System.Diagnostics.Trace.WriteLine(string.Format("{0} {1}", this.GetType().ToString(), "BeforeSave"));

			TransferMnaTbd(this);
			RecountTrainingRequiredCounts(this);
			UpdateTrainingAttendance(this);
		}

		/// <summary>
		/// Moves the manual next attendance and to-be-done dates of the employee's trainings to the
		/// matching training versions of the appointment.
		/// </summary>
		/// <param name="relAE"></param>
		private void TransferMnaTbd(RelAppointmentEmployee relAE)
		{
			// Dates are moved only for a resolved status whose SystemUseOnly is true or unset; a
			// status explicitly marked false leaves them in place.
			if (IsNullEntity(relAE.AppointmentStatus))
				return;

			var appointmentStatusType = relAE.AppointmentStatus as AppointmentStatusType;
			if (appointmentStatusType == null)
				return;

			if (appointmentStatusType.SystemUseOnly.HasValue && !(appointmentStatusType.SystemUseOnly.Value))
				return;

			// The filter keeps trainings where at least one of ManualNextAttendance or
			// ToBeDoneDate holds a non-empty date.
			IList<RelEmployeeTraining> relEmpTrgList = relAE.Employee.GetRelEmployeeTrainings();
			IEnumerable<RelEmployeeTraining> manualOrToBeDoneList =
				relEmpTrgList.Where(t =>
					((t.ManualNextAttendance.HasValue && !(t.ManualNextAttendance.Value.Date.Equals(Defines.EmptyDate.Date))) ||
					 (t.ToBeDoneDate.HasValue && !(t.ToBeDoneDate.Value.Date.Equals(Defines.EmptyDate.Date))))
					);

			if ((manualOrToBeDoneList.FirstOrDefault() == null))
				return;

			// The list is materialised once, so the loop below filters a fixed snapshot instead of
			// re-running the query each time.
			List<RelEmployeeTraining> manualOrToBeDoneListSaved = manualOrToBeDoneList.ToList();
			var removed = new List<RelEmployeeTraining>();
			if (relAE.Appointment.TrainingVersions != null &&
			   (relAE.Appointment.TrainingVersions.FirstOrDefault() != null))
			{
				foreach (RelAppointmentTrainingVersion rtv in relAE.Appointment.TrainingVersions)
				{
					Training apptTrg = rtv.TrainingVersion.Training;
					// Trainings are matched by reference equality on Training, so both sides must
					// come from the same manager.
					List<RelEmployeeTraining> tobedone = manualOrToBeDoneListSaved.Where(t =>
						t.Training == apptTrg
					).ToList();

					foreach (RelEmployeeTraining t in tobedone)
					{
						if ((t.ManualNextAttendance.HasValue && !(DordaDor.Core.Defines.IsEmptyDate(t.ManualNextAttendance.Value)))
						&& !(DordaDor.Core.Defines.IsEmptyDate(t.ManualNextAttendance.Value)))
						{
							rtv.ManualNextAttendance = t.ManualNextAttendance.Value;
						}
						if ((t.ToBeDoneDate.HasValue && !(DordaDor.Core.Defines.IsEmptyDate(t.ToBeDoneDate.Value)))
						&& !(DordaDor.Core.Defines.IsEmptyDate(t.ToBeDoneDate.Value)))
						{
							rtv.ToBeDoneDate = t.ToBeDoneDate.Value;
						}

						// A training that matches several appointment versions is added to removed
						// once per match; clearing it twice is harmless.
						removed.Add(t);
					}
				}
			}

			// Dates are cleared on the employee only after the transfer, so each value is moved
			// once and is no longer pending.
			foreach (RelEmployeeTraining rET in removed)
			{
				rET.ManualNextAttendance = Defines.EmptyDate;
				rET.ToBeDoneDate = Defines.EmptyDate;
			}
			removed.Clear();
		}

		/// <summary>
		/// Called when the employee is added or removed from an appointment. Update the required trainings
		/// of an employee -- Includes employee (employee), appointment (appointments), and appointment status code (codetable).
		/// Items are stored in the DW for reporting.
		/// </summary>
		/// <param name="actual"></param>
		private void RecountTrainingRequiredCounts(RelAppointmentEmployee actual)
		{
			// Counts are executed synchronously only when the factory is creating pseudos; in any
			// other case nothing runs here.
			if (MessageProcessing.MessageProcessorFactory.Instance().IsCreatingPseudos() == true)
			{ // Creating messages, but not immediately executing them?  This can be set when we know we're in 
				// server.  MessageProcessor sets this in ctor, IoC factory in web service sets it too.
				// NB This check only needs to be performed client-side.  If we're server side then it will
				// always return true because this has been set by MessageProcessor.
				//
				IdeaBlade.EntityModel.EntityManager em = this.EntityAspect.EntityManager;

				DordaDor.ThirdParty.IdeaBlade.AppHelperEntityManager helper
					= new DordaDor.ThirdParty.IdeaBlade.AppHelperEntityManager(em);

				// Get additional log info
				var user = helper.GetUserIdentity();
				// A missing user stops the save, because every message needs the user's name and
				// ID.
				if (user == null)
					throw new ArgumentNullException(typeof(DordaDor.Security.UserIdentity).ToString());

				DomainModelEntityManager dmMgr = em as DomainModelEntityManager;
				DateTime timestamp = SysConfig.GetCurrentDate(dmMgr);

				// Active increments the counts and Deleted decrements them; any other status
				// changes nothing.
				if (actual.GetEntityStatus() == EntityStatus.Active)
				{
					var msg = new MessageTypes.UpdateRequiredCountsEmployee(user.Name, timestamp,
						actual.InternalId, actual.GetType().Name, actual.ToString(),
						MessageTypes.BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous,
						user.UserId);
					msg.DomainEntityManager = dmMgr;
					msg.Execute();
				}
				else if (actual.GetEntityStatus() == EntityStatus.Deleted)
				{
					var msg = new MessageTypes.DecrementRequiredCountsEmployee(user.Name, timestamp,
						actual.InternalId, actual.GetType().Name, actual.ToString(),
						MessageTypes.BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous,
						user.UserId);
					msg.DomainEntityManager = dmMgr;
					msg.Execute();
				}
			}
		}

		/// <summary>
		/// Called when save is called so that we can update the training attendances.
		/// Called when an employee is added to, changed in or removed from an appointment
		/// </summary>
		/// <param name="actual"></param>
		private IList<dwTrainingAttendance> UpdateTrainingAttendance(RelAppointmentEmployee actual)
		{
			IList<dwTrainingAttendance> attendances = new List<dwTrainingAttendance>();

			if (MessageProcessing.MessageProcessorFactory.Instance().IsCreatingPseudos() == true)
			{ // Creating messages, but not immediately executing them?  This can be set when we know we're in 
				// server.  MessageProcessor sets this in ctor, IoC factory in web service sets it too.
				// NB This check only needs to be performed client-side.  If we're server side then it will
				// always return true because this has been set by MessageProcessor.
				//

				if (actual.EntityAspect.EntityState == EntityState.Added ||
				    actual.EntityAspect.EntityState == EntityState.Modified)
				{
					IdeaBlade.EntityModel.EntityManager em = this.EntityAspect.EntityManager;
					DordaDor.ThirdParty.IdeaBlade.AppHelperEntityManager helper
						= new DordaDor.ThirdParty.IdeaBlade.AppHelperEntityManager(em);

					// Get additional log info
					var user = helper.GetUserIdentity();

					if (actual.GetEntityStatus() == EntityStatus.Active)
					{
						DomainModelEntityManager dmMgr = actual.EntityAspect.EntityManager as DomainModelEntityManager;
						DateTime timestamp = SysConfig.GetCurrentDate(dmMgr);
						var msg = new MessageTypes.UpdateTrainingAttendanceEmployee(user.Name, timestamp,
							actual.InternalId, actual.GetType().Name, actual.ToString(),
							MessageTypes.BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous,
							user.UserId);
						msg.DomainEntityManager = dmMgr;
						msg.Execute();
						var updateEmp = msg;
						if (updateEmp != null)
						{
							attendances = updateEmp.AttendancesProcessed;
						}
					}
					else if (actual.GetEntityStatus() == EntityStatus.Deleted)
					{
						DomainModelEntityManager dmMgr = actual.EntityAspect.EntityManager as DomainModelEntityManager;
						DateTime timestamp = SysConfig.GetCurrentDate(dmMgr);
						var msg = new MessageTypes.DeleteTrainingAttendanceEmployee(user.Name, timestamp,
							actual.InternalId, actual.GetType().Name, actual.ToString(),
							MessageTypes.BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous,
							user.UserId);
						msg.DomainEntityManager = dmMgr;
						msg.Execute();
						var updateEmp = msg;
						if (updateEmp != null)
						{
							attendances = updateEmp.AttendancesProcessed;
						}
					}
				}

				// Each processed attendance then refreshes the employee's latest successful
				// training register.
				if (attendances.FirstOrDefault() != null)
				{
					attendances.ForEach(e =>
					{
						e.UpdateRegisterLatestSucessfulTraining();
					});
				}
			}

			return attendances;
		}
	}
	#endregion
}
