/*
 * Builds the list of trainings an employee still has to do because of the binding curricula
 * assigned to them. Fetch walks each binding curriculum's current version and keeps a training
 * only when it is not in the not-required map, its attendance count is not yet met, and it has a
 * version in use unless null versions are allowed. CreateEmployeeTrainingsData then fills one
 * result row from the employee, their organisation and any existing training relation. A training
 * reached through two curricula yields one row per curriculum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DordaDor.Core;

namespace DomainModel.Fetchers
{
	public class EmployeeRequiredTrainingOfCurriculumFetcher
	{
		private readonly Employee m_Employee;
		/// <summary>
		/// Keyed by training InternalId; any training found here is never reported.
		/// </summary>
		private readonly IDictionary<Guid, Training> m_NotRequiredTrainings;
		/// <summary>
		/// Keyed by training InternalId; an entry only matters when its attendance count is met.
		/// </summary>
		private readonly IDictionary<Guid, RelEmployeeTrainingRequiredCount> m_ReqCountEmpTrainings;
		private readonly bool m_IncludeNullTrainingVersion;

		public EmployeeRequiredTrainingOfCurriculumFetcher(Employee emp,
		                                                   IDictionary<Guid, Training> notRequiredTrainings,
		                                                   IDictionary<Guid, RelEmployeeTrainingRequiredCount> reqCountEmpTrainings,
		                                                   bool includeNullTrainingVersion)
		{
			m_Employee = emp;
			m_NotRequiredTrainings = notRequiredTrainings;
			m_ReqCountEmpTrainings = reqCountEmpTrainings;
			m_IncludeNullTrainingVersion = includeNullTrainingVersion;
		}

		/// <summary>
		/// Defaults to excluding trainings without a version in use, so every returned row then has
		/// a non-null TrainingVersion.
		/// </summary>
		public EmployeeRequiredTrainingOfCurriculumFetcher(Employee emp,
		                                                   IDictionary<Guid, Training> notRequiredTrainings,
		                                                   IDictionary<Guid, RelEmployeeTrainingRequiredCount> reqCountEmpTrainings) : this(
			emp, notRequiredTrainings, reqCountEmpTrainings, false)
		{
		}

		public IList<EmployeeTrainingsData> Fetch()
		{
			IList<EmployeeTrainingsData> allReqTrainings = new List<EmployeeTrainingsData>();

			var curricula = m_Employee.Curriculums
			                          .Where(relEmpCurr => relEmpCurr.IsBinding
			                                               && relEmpCurr.Curriculum != null
			                                               && null != relEmpCurr.Curriculum.Current)
			                          .Select(relEmpCurr => relEmpCurr.Curriculum.Current);
			foreach (CurriculumVersion curr in curricula)
			{
				// Versions with a real end date read trainings through the relation rows and test
				// the version before the requirement checks; open-ended versions use GetTrainings
				// and test the version last. Both branches keep a training only when all three
				// filters pass.
				if (!Defines.IsMaxDate(curr.EffectiveTo))
				{
					foreach (RelCurriculumVersionTraining relCvt in curr.RelCurriculumVersionTraining)
					{
						Training t = relCvt.Training;
						TrainingVersion tv = t.VersionInUse;

						if (m_IncludeNullTrainingVersion || (tv != null))
						{
							//Notwendigkeit testen
							if (!m_NotRequiredTrainings.ContainsKey(t.InternalId))
							{
								if (m_ReqCountEmpTrainings.ContainsKey(t.InternalId))
								{
									RelEmployeeTrainingRequiredCount relETRC = m_ReqCountEmpTrainings[t.InternalId];
									// A met count drops only this training and moves on to the
									// next one in the same curriculum.
									if (MetRequiredAttendanceCount(relETRC)) // Die nötige Besuchsanzahl wurde erfüllt
									{
										continue; // keine Anforderungen
									}
								}

								allReqTrainings.Add(CreateEmployeeTrainingsData(curr, t, tv));
							}
						}
					}
				}
				else
				{
					IList<Training> trainings = curr.GetTrainings();
					foreach (Training t in trainings)
					{
						//Notwendigkeit testen
						if (!m_NotRequiredTrainings.ContainsKey(t.InternalId))
						{
							if (m_ReqCountEmpTrainings.ContainsKey(t.InternalId))
							{
								RelEmployeeTrainingRequiredCount relETRC = m_ReqCountEmpTrainings[t.InternalId];
								if (MetRequiredAttendanceCount(relETRC)) // Die nötige Besuchsanzahl wurde erfüllt
								{
									continue; // keine Anforderungen
								}
							}

							TrainingVersion tv = t.VersionInUse;

							if (m_IncludeNullTrainingVersion || (tv != null))
							{
								allReqTrainings.Add(CreateEmployeeTrainingsData(curr, t, tv));
							}
						}
					}

				}
			}

			return allReqTrainings;
		}

		private EmployeeTrainingsData CreateEmployeeTrainingsData(CurriculumVersion cv, Training t, TrainingVersion tv)
		{
			var empTraining = new EmployeeTrainingsData();

			empTraining.Employee = m_Employee;
			empTraining.Person = m_Employee.AsOrganisationPerson;
			// Employment, organisation and supervisor all come from the person view of the
			// employee, so they reflect that person's current state, not the curriculum's.
			empTraining.Employment = empTraining.Person.GetCurrentEmployeeEmployment();
			empTraining.Organisation = empTraining.Person.Organisation;
			empTraining.Supervisor = empTraining.Person.GetSupervisor();
			// HeadPerson is left at its default unless both the organisation and its head are real
			// entities.
			if (!BaseEntity.IsNullEntity(empTraining.Organisation) && !BaseEntity.IsNullEntity(empTraining.Organisation.HeadPerson))
			{
				empTraining.HeadPerson = empTraining.Organisation.HeadPerson;
			}
			empTraining.TrainingVersion = tv;
			empTraining.Training = t;

			empTraining.CurriculumVersion = cv;

			// Looks for the first active relation to the same training, matched by InternalId,
			// that is tied to a real curriculum, and copies its curriculum names.
			RelEmployeeTraining existingEmpTraining2 = empTraining.Employee.Trainings.FirstOrDefault(ret => (ret.Status == (int)RelEmployeeTraining.EntityStatus.Active
				&& ret.Training.InternalId.Equals(t.InternalId) && ret.Curriculum != null && !ret.Curriculum.EntityAspect.IsNullEntity));
			if (!BaseEntity.IsNullEntity(existingEmpTraining2))
			{
				empTraining.NamesOfReferencedCurriculums = existingEmpTraining2.ReferencedCurriculumNames;
			}


			// This second lookup matches by reference and ignores status, so it may pick a
			// different relation than the one above.
			RelEmployeeTraining relempt = m_Employee.Trainings.Where(r => r.Training == t).FirstOrDefault();

			if (relempt != null)
			{
				// Each date is copied only when it has a value that is not the empty-date marker.
				if (relempt.ToBeDoneDate != null)
				{ if (!Defines.IsEmptyDate(relempt.ToBeDoneDate.Value)) empTraining.ToBeDoneDate = relempt.ToBeDoneDate.Value; }
				if (relempt.ManualNextAttendance != null)
				{ if (!Defines.IsEmptyDate(relempt.ManualNextAttendance.Value)) empTraining.ManualNextAttendance = relempt.ManualNextAttendance.Value; }
			}

			return empTraining;
		}

		/// <summary>
		/// Requires at least one attendance: required 2 with current 2 returns true, required 3
		/// with current 2 returns false, and required 0 with current 0 returns false, so the
		/// training stays listed.
		/// </summary>
		private bool MetRequiredAttendanceCount(RelEmployeeTrainingRequiredCount relETRC)
		{
			if (relETRC.CurrentAttendanceCount > 0 &&
			    relETRC.CurrentAttendanceCount >= relETRC.RequiredAttendanceCount)
			{
				return true;
			}

			return false;
		}
	}
}
