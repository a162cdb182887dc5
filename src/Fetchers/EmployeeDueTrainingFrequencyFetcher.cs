/*
 * Builds the list of upcoming training due items for one employee from a list of required training
 * versions. For each version it first writes the employee's stored to-be-done date, manual next
 * attendance date and last successful attendance date back onto the input item. It then picks a
 * frequency in months from the training's age bands and sets the due date to the last success plus
 * that many months. A new result item, filled with the employee, organisation, supervisor and
 * curriculum details, is added only when a frequency matched, a last success exists, and the due
 * date survives the expiry and effectivity checks. The entity manager comes from the employee's
 * entity aspect when the object is constructed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IdeaBlade.EntityModel;
using System.ComponentModel.DataAnnotations;
using IdeaBlade.Validation;
using DomainModel.EntityHelpers;
using DordaDor.Core;

namespace DomainModel.Fetchers
{
	public class EmployeeDueTrainingFrequencyFetcher
	{
        private Employee m_Employee;
		private DomainModelEntityManager m_DEM;

		private IList<EmployeeTrainingsData> m_RequiredTrainingVersions = new List<EmployeeTrainingsData>();

		public EmployeeDueTrainingFrequencyFetcher(Employee emp, IList<EmployeeTrainingsData> requiredTrainingVersions)
		{
			this.m_Employee = emp;
			this.m_RequiredTrainingVersions = requiredTrainingVersions;
			// The `as` cast yields null when the employee's manager is not a
			// DomainModelEntityManager, and every lookup below passes m_DEM on.
			this.m_DEM = this.m_Employee.EntityAspect.EntityManager as DomainModelEntityManager;
		}

		public IList<EmployeeTrainingsData> Fetch()
		{
			// Input items are updated in place, but only newly created EmployeeTrainingsData
			// objects are returned, so the result can be shorter than the input.
			IList<EmployeeTrainingsData> requiredTrainingVersions = new List<EmployeeTrainingsData>();

			DateTimeHelper dtHelper = new DateTimeHelper();
			RequiredTrainingHelper trHelper = new RequiredTrainingHelper();

			// 1. Get employee's training version data
			// 2. Find their last successfully attended date
			// 3. Determine their age in min
			// 4. Determine training vesion's frequency for their age in min
			// 5. Compute the training's next due date by adding persons last success date with the required training version frequency

			foreach (EmployeeTrainingsData data in this.m_RequiredTrainingVersions)
			{
				int requiredTrainingFreq = 0;

				TrainingVersion tv = data.TrainingVersion;
				Training trg = tv.Training;

				DateTime dueDate;
				DateTime manualNextAttendance;
				GetRequiredDates(m_Employee, tv, out dueDate, out manualNextAttendance);

				data.ToBeDoneDate = dueDate;
				data.ManualNextAttendance = manualNextAttendance;

				// Update last successful attended date
				DateTime lastSuccess = dwRegisterLatestSuccessfulTraining.GetLastSuccessfulDateTime(m_DEM, m_Employee, tv);
				data.LastSuccessfulAttended = lastSuccess;

				// When the training has no frequencies, the item is skipped, though its dates have
				// already been written back above.
				IList<Frequency> trgFreqs = Frequency.GetFrequencies(m_DEM, trg);
				if (trgFreqs.FirstOrDefault() != null)
				{
					// Ascending age order lets the loop below end on the highest band not above
					// the employee's age. With bands 0→12 months and 40→24 months, age 45 gives 24
					// and age 30 gives 12. If the age is below every band, or negative, the
					// frequency stays 0 and the item is dropped.
					IOrderedEnumerable<Frequency> orderedTrgFreq = trgFreqs.OrderBy(f => f.Age);

					// Look for age match in frequency
					if (m_Employee.Age == 0)
					{
						// Find the first (lowest age) if employee age is empty (0)
						Frequency frq = orderedTrgFreq.FirstOrDefault<Frequency>();
						if (frq != null)
						{
							requiredTrainingFreq = frq.FrequencyInMonths;
						}
					}
					else if (m_Employee.Age > 0)
					{
						foreach (Frequency frq in orderedTrgFreq)
						{
							if (m_Employee.Age >= frq.Age)
							{
								requiredTrainingFreq = frq.FrequencyInMonths;
							}
						}
					}

					// If required training freq = 0 then it means that there is no 'age' match
					// If last success date is empty, then indicates no successful attendance
					if (requiredTrainingFreq != 0 && !lastSuccess.Equals(Defines.EmptyDate))
					{
						// Compute the next due date by adding the last attended date with the freq required
						DateTime nextDue = SysConfig.GetCurrentDate(m_DEM);
						int diff = dtHelper.DiffMonths(
							lastSuccess, SysConfig.GetCurrentDate(m_DEM));
						// AddMonths keeps the day of the month where it can and clamps it
						// otherwise. For example, 31 January plus 1 month gives the last day of
						// February.
						nextDue = lastSuccess.AddMonths(requiredTrainingFreq);

						EmployeeTrainingsData eTrgData = new EmployeeTrainingsData();
						eTrgData.LastSuccessfulAttended = lastSuccess;
						eTrgData.NextDue = nextDue;

						// The helper may change NextDue through the ref argument. If it comes back
						// empty, the item is dropped, while the checks below compare the local
						// nextDue.
						trHelper.ResetDueOnTrainingExpiry(trg, ref eTrgData);

						if (!Defines.IsEmptyDate(eTrgData.NextDue))
						{
							// Let's ignore expired trainings
							if (trg.ExpiryDate != null)
							{
								// Only the date parts are compared. A due date falling on the
								// expiry day itself is also excluded.
								if (nextDue.Date >= trg.ExpiryDate.Value.Date)
								{
									continue;
								}
							}

							// Make sure that any future trainings are only displayed when that training is presently active
							// To do this we check effectivity
							if (!(nextDue.Date > tv.EffectiveTo.Date))
							{
								eTrgData.Employee = m_Employee;
								eTrgData.Person = m_Employee.AsOrganisationPerson;
								RoleTrainee tern = RoleTrainee.GetTraineeRole(m_DEM);
								// The employment used is the first current one whose role is the
								// trainee role, or null if there is none.
								eTrgData.Employment = eTrgData.Person.VersionableEmployment.Currents.Where(e => e.RoleInOrganisation == tern).FirstOrDefault();
								eTrgData.Organisation = eTrgData.Person.Organisation;
								eTrgData.Supervisor = eTrgData.Person.GetSupervisor();

								// HeadPerson is only assigned when both the organisation and its
								// head are real entities, otherwise it keeps its default.
								if (!BaseEntity.IsNullEntity(eTrgData.Organisation) &&
									!BaseEntity.IsNullEntity(eTrgData.Organisation.HeadPerson))
								{
									eTrgData.HeadPerson = eTrgData.Organisation.HeadPerson;
								}

								eTrgData.TrainingVersion = tv;
								eTrgData.CurriculumVersion = data.CurriculumVersion;
								eTrgData.NamesOfReferencedCurriculums = data.NamesOfReferencedCurriculums;
								eTrgData.LastSuccessfulAttended = lastSuccess;
								eTrgData.ManualNextAttendance = manualNextAttendance;
								// data.ManualNextAttendance was filled from GetRequiredDates
								// above. When it is set, it replaces the computed date as the
								// shown due date.
								eTrgData.NextDue = Defines.IsEmptyDate(data.ManualNextAttendance) ? nextDue : data.ManualNextAttendance;
								eTrgData.ToBeDoneDate = dueDate;

								requiredTrainingVersions.Add(eTrgData);
							}
						}
					}
				}
			}

			return requiredTrainingVersions;
		}

		/// <summary>
		/// Collects the appointments from the employee's appointment links whose status has
		/// SystemUseOnly set, skipping links without an appointment.
		/// </summary>
		private IList<Appointment> GetSuccessfulAppointments()
		{
			IList<Appointment> successfulAppts = new List<Appointment>();

			IEnumerable<RelAppointmentEmployee> successfulAppointments =
			   m_Employee.Appointments.Where(ea => ea.AppointmentStatus.SystemUseOnly == true);

			foreach (RelAppointmentEmployee appmtEmp in successfulAppointments)
			{
				if (appmtEmp.Appointment != null)
				{
					successfulAppts.Add(appmtEmp.Appointment);
				}
			}

			return successfulAppts;
		}

		[Obsolete("Please use dwRegisterLatestSuccessfulTraining.GetLastSuccessfulDateTime(...)")]
		private DateTime GetLastSuccessfulDateTime(TrainingVersion tv, IList<Appointment> successAppts)
		{
			if (successAppts.Count == 0)
			{
				return Defines.EmptyDate;
			}

			IOrderedEnumerable<Appointment> reverseSuccessAppts =
				successAppts.OrderByDescending(sa => sa.EndDateTime);

			foreach (Appointment sa in reverseSuccessAppts)
			{
				foreach (RelAppointmentTrainingVersion rel in sa.TrainingVersions)
				{
					if (rel.TrainingVersion != null && tv == rel.TrainingVersion)
					{
						return sa.EndDateTime;
					}
				}
			}

			return Defines.EmptyDate;
		}

		/// <summary>
		/// Only the first employee-training link for the version's Training is read. Each output
		/// stays EmptyDate when there is no link or its value is null or empty.
		/// </summary>
		private void GetRequiredDates(Employee employee, TrainingVersion tv, out DateTime tbdDate, out DateTime  manualNextAttendance)
		{
			tbdDate = Defines.EmptyDate;
			manualNextAttendance = Defines.EmptyDate;
			
			RelEmployeeTraining rel = employee.Trainings.Where(r => r.Training == tv.Training).FirstOrDefault();
			if (rel != null)
			{
				if (rel.ToBeDoneDate != null && !Defines.IsEmptyDate(rel.ToBeDoneDate.Value))
				{
					tbdDate = rel.ToBeDoneDate.Value;
				}
				if (rel.ManualNextAttendance != null && !Defines.IsEmptyDate(rel.ManualNextAttendance.Value))
				{
					manualNextAttendance = rel.ManualNextAttendance.Value;
				}
			}
		}

		/// <summary>
		/// Pulls a due date forward to the version's EffectiveFrom. A 1 March due date with
		/// EffectiveFrom 1 May returns 1 May.
		/// </summary>
		private DateTime GetSensibleDueDate(TrainingVersion ver, DateTime originalDueDate)
		{
			if (originalDueDate < ver.EffectiveFrom)
			{
				return ver.EffectiveFrom;
			}

			return originalDueDate;
		}

		private TrainingVersion GetFutureVersionAt(Training trg, DateTime dateFuture)
		{
			TrainingVersion tv = null;

			// The search window runs from dateFuture to dateFuture plus the configured lead time
			// in days. The result may be null.
			DateTime dateFutureLeadTime = dateFuture.AddDays(
				SysConfig.GetParamVersionLeadTimeInDays(trg.EntityAspect.EntityManager));
			TimeRange range = new TimeRange(dateFuture, dateFutureLeadTime);
			// Gather latest version
			tv = trg.GetLatestVersionAt(range);
			// else null

			return tv;
		}

		private bool DueItemIsOverridden(EmployeeTrainingsData item, ref DateTime newDue)
		{
			// An empty newDue means no override, so false is returned and the item is untouched.
			// newDue itself is never changed.
			if (!Defines.IsEmptyDate(newDue))
			{
				// Only a later date triggers the swap to a future version; an earlier date just
				// replaces NextDue.
				if (newDue > item.NextDue)
				{
					// Find a 'corresponding' future version
					// And assign, use it as the main
					TrainingVersion futureVersion = GetFutureVersionAt(item.Training, newDue);
					if (futureVersion != null)
					{
						item.TrainingVersion = futureVersion;
					}
				}

				item.NextDue = newDue;
				return true;
			}

			return false;
		}
	}
}
