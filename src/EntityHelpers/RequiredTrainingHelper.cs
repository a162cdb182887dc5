using System;
using System.Linq;

using DomainModel;

using DordaDor.Core;
using DomainModel.EntityHelpers;
using DomainModel.Fetchers;

namespace DomainModel.EntityHelpers
{
	public class RequiredTrainingHelper
	{
		public RequiredTrainingHelper()
		{
		}

		public EmployeeTrainingsData GetDataFrom(RelEmployeeTraining rel)
		{
			return GetDataFrom(rel, false);
		}
		///
		/// <summary>
		/// Provide at minimum the employee and training only. 
		/// If only these two relations are available, then the return has 
		/// the data necessary to calculate a Tbd or Frequency.
		/// </summary>
		/// <para>Optionally provide the trianing version, useful for context</para>
		/// <para>Optionally provide training organisation, curriculum, and curriculum version,
		/// in the absence of which a manual adjustment next attendance date cannot be applied</para>
		/// <returns>EmployeeTrainingsData or null if we were unable to construct one owing to 
		/// insufficient data (such as a broken TrainingVersion in Training entity)</returns>
		/// 
		public EmployeeTrainingsData GetDataFrom(RelEmployeeTraining rel, Boolean includeNullTrainingVersion)
		{
			#region Minimum requirements for EmployeeTrainingsData object
			// Without both an employee and a training, no due data can be built, so null is
			// returned.
			Employee employee = rel.Employee;
			Training trg = rel.Training;
			if (employee == null || trg == null)
			{
				return null;
			}
			TrainingVersion tv = trg.VersionInUse;
			// Unless asked to keep it, a training without a version in use gives null. Callers
			// must therefore handle a null result.
			if (!includeNullTrainingVersion && BaseEntity.IsNullEntity(tv))
			{
				return null;
			}
			#endregion

			#region Build EmployeeTrainingsData object
			EmployeeTrainingsData data = new EmployeeTrainingsData();

			// Employee & person things
			data.Employee = employee;
			data.Person = employee.AsOrganisationPerson;
			data.Employment = data.Person.GetCurrentEmployeeEmployment();
			data.Organisation = data.Person.Organisation;
			data.Supervisor = data.Person.GetSupervisor();

			// Org stuff
			if (!BaseEntity.IsNullEntity(data.Organisation) && 
				!BaseEntity.IsNullEntity(data.Organisation.HeadPerson))
			{
				data.HeadPerson = data.Organisation.HeadPerson;
			}

			// Training version (for client parameters context)
			data.TrainingVersion = BaseEntity.IsNullEntity(tv) ? null : tv;

			// Next-Due intialiser, not always necessary but sometimes set here in the context of a default allocation
			if (!BaseEntity.IsNullEntity(tv))
			{
				data.NextDue = tv.EffectiveFrom;
			}

			// to catch tbd/manual due dates where the next tv is current yet with Empty version (spoof)
			if (Defines.IsEmptyDate(data.NextDue) &&
				tv.EffectiveFrom.Year == Defines.EmptyDate.Year &&
				tv.EffectiveTo.Year == Defines.MaxDate.Year)
			{
				DateTime currentDate = SysConfig.GetCurrentDate(employee.EntityAspect.EntityManager);
				data.NextDue = currentDate.Date;
			}

			// Data objects within the training version by which one can unravel the whole
			// curriculum/training/v-tv story below - optionally.
			data.Training = rel.Training;
			if (!BaseEntity.IsNullEntity(rel.Curriculum))
			{
				data.Curriculum = rel.Curriculum;
				data.CurriculumName = rel.Curriculum.Name;
				data.CurriculumParentFullPath = rel.Curriculum.FullPath;

				data.NamesOfReferencedCurriculums = rel.ReferencedCurriculumNames;

				CurriculumVersion cv = rel.Curriculum.CurrentVersion;
				if (!BaseEntity.IsNullEntity(cv))
				{
						data.CurriculumVersion = cv;
						data.CurriculumVersionName = cv.Version;
						data.CurriculumVersionEffectiveFrom = cv.EffectiveFrom;
						data.CurriculumVersionEffectiveTo = cv.EffectiveTo;
				}
			}
			#endregion

			// Client-specified dates off the RelEmployeeTraining
			if (rel.ToBeDoneDate != null)
			{
				// Nullable dates holding the empty date are treated as unset, so data keeps its
				// defaults.
				if (!Defines.IsEmptyDate((DateTime)rel.ToBeDoneDate))
				{
					data.ToBeDoneDate = rel.ToBeDoneDate.Value;
				}
			}

			if (rel.ManualNextAttendance != null)
			{
				if (!Defines.IsEmptyDate((DateTime)rel.ManualNextAttendance))
				{
					data.ManualNextAttendance = rel.ManualNextAttendance.Value;

					if (!Defines.IsEmptyDate(rel.ManualNextAttendance.Value))
					{
						// A manual next attendance overrides any NextDue derived from the version.
						data.NextDue = rel.ManualNextAttendance.Value;
					}
				}
			}

			return data;
		}

		/// <summary>
		/// New for CR376 - Support for CountBasedRequiredTrainings
		/// </summary>
		public EmployeeTrainingsData GetDataFrom(RelEmployeeTrainingRequiredCount relETRC, Boolean includeNullTrainingVersion)
		{
			EmployeeTrainingsData result = null;

			// Returns null when the employee has no RelEmployeeTraining for this training.
			RelEmployeeTraining relET = relETRC.Training.Employees.FirstOrDefault(e => e.Employee.InternalId.Equals(relETRC.Employee.InternalId));
			if (relET != null)
			{
				result = GetDataFrom(relET, includeNullTrainingVersion);
			}

			return result;
		}

		/// <summary>
		/// From the relETRC just passed in, determines if it has met its required
		/// count.  If not, output arguments are set denoting how many it was over
		/// or short by.
		/// </summary>
		public Boolean MetRequiredAttendanceCount(RelEmployeeTrainingRequiredCount relETRC, out Int32 requiredCount, out Int32 successCount)
		{
			requiredCount = 0;
			successCount = 0;

			// Over-attendance counts as met. The out values stay 0 unless the required count is
			// not met.
			if (relETRC.RequiredAttendanceCount > relETRC.CurrentAttendanceCount)
			{
				requiredCount = relETRC.RequiredAttendanceCount;
				successCount = relETRC.CurrentAttendanceCount;
				return false;
			}
			else
			{
				return true;
			}
		}

		public void ResetDueOnTrainingExpiry(Training trg, ref EmployeeTrainingsData data)
		{
			if(trg.ExpiryDate == null)
			{
				return;
			}

            DateTime currentDate = SysConfig.GetCurrentDate(trg.EntityAspect.EntityManager);

			// A training that expires today or earlier clears NextDue straight away.
			if (trg.ExpiryDate < currentDate || 
				trg.ExpiryDate.Value.Date.Equals(currentDate.Date))
			{
				// Clears the next due date so that it is picked up into the ToBeDone list
				data.NextDue = Defines.EmptyDate;
				return;
			}

			// Consider the expiry date where:
			//		expiry = '1-Apr-2008', nextdue = '14-Apr-2008' where effective from for tv = '1-apr-2008' OR
			//		expiry = '1-Apr-2008', nextdue = '1-Apr-2008' where effective from for tv = '14-apr-2008'
			DateTime dt = data.NextDue;
			// For example, with expiry on 1 Apr 2008, a due date of 1 Apr or 14 Apr is cleared,
			// while 31 Mar is kept.
			if ((trg.ExpiryDate != null && dt.Date >= trg.ExpiryDate.Value.Date))
			{
				data.NextDue = Defines.EmptyDate;
			}

		}
	}
}
