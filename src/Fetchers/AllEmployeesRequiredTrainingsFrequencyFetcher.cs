using System;
using System.Collections.Generic;
using System.Linq;

using DomainModel.EntityHelpers;
using DomainModel.Logger;
using DordaDor.Core;
using DomainModel.Resources;

namespace DomainModel.Fetchers
{
	/// <summary>
	/// Fetcher to handle frequencies for the required trainings that are applicable to all employees
	/// </summary>
	/// <para>Calling Fetch() will create the dues list that has the due date worked out based on:</para>
	/// <para>1/ other entities in PreFetcher based on PreFetch()</para>
	/// <para>2/ the curriculum-released trainings for every curriculum in the branch, including all branches.</para>
	/// <para>3/ the special emp/client-directed trainings for every branch, including all branches</para>
	/// <para>4/ any manual next appointment markers/rules the client might have set</para>
	public class AllEmployeesRequiredTrainingsFrequencyFetcher
	{
		private BasePreFetcher m_PreFetcher;
		private DomainModelEntityManager m_DEM;

		/// <summary>
		/// Keyed lookup of last successful attendance dates, handed to
		/// dwRegisterLatestSuccessfulTraining. When null, that date is looked up through the entity
		/// manager instead.
		/// </summary>
		IDictionary<String, DateTime> m_SuccessDict = null;

		public AllEmployeesRequiredTrainingsFrequencyFetcher(BasePreFetcher preFetcher, IDictionary<String, DateTime> successDict, ProgressSender sender)
			: this(preFetcher, sender)
		{
			m_SuccessDict = successDict;
		}

		ProgressSender m_ProgressSender = new ProgressSender();
		/// <summary>
		/// Both public progress constructors take the entity manager from the prefetcher, so the
		/// prefetcher must not be null.
		/// </summary>
		public AllEmployeesRequiredTrainingsFrequencyFetcher(BasePreFetcher preFetcher, IProgressReceiver receiver)
		{
			m_PreFetcher = preFetcher;
			m_DEM = m_PreFetcher.EntityManager;

			m_ProgressSender = new ProgressSender(receiver);
		}

		public AllEmployeesRequiredTrainingsFrequencyFetcher(BasePreFetcher preFetcher, ProgressSender sender)
		{
			m_PreFetcher = preFetcher;
			m_DEM = m_PreFetcher.EntityManager;

			m_ProgressSender = sender;
		}

		/// <summary>
		/// These internal constructors set no prefetcher, so Fetch cannot be called on the
		/// instances they build; only GetRelatedDatesForDue can be used.
		/// </summary>
		internal AllEmployeesRequiredTrainingsFrequencyFetcher(DomainModelEntityManager dem)
		{
			m_DEM = dem;
		}

		internal AllEmployeesRequiredTrainingsFrequencyFetcher(DomainModelEntityManager dem, IDictionary<String, DateTime> successDict)
			: this(dem)
		{
			m_SuccessDict = successDict;
		}

		/// <summary>
		/// Only items with a computed due date are copied into requiredByFrequency. duesList items
		/// are changed in place because GetRelatedDatesForDue writes dates into them.
		/// </summary>
		public void Fetch(ref IList<EmployeeTrainingsData> duesList, out IList<EmployeeTrainingsData> requiredByFrequency)
		{
			requiredByFrequency = new List<EmployeeTrainingsData>();

			// PreFetch runs before the type check, so a prefetcher of the wrong type still does
			// all its loading before the exception is thrown.
			m_PreFetcher.PreFetch();

			AllEmployeesRequiredTrainingsPreFetcher arp = m_PreFetcher as AllEmployeesRequiredTrainingsPreFetcher;
			if (arp == null)
			{
				throw new InvalidOperationException(ErrorMessages.PE_WrongFetcherUsed);
			}

            String detailedMsg = Progress.ProcessingTrainingsFrequenciesFor0Of1EmployeesRequiredTrainings;
            String message = String.Empty;

            Int32 coTotal = duesList.Count;
            // Counting starts at one, so progress reads "1 of N" for the first item.
            Int32 coCounter = 1;

            RequiredTrainingHelper rth = new RequiredTrainingHelper();

            foreach (EmployeeTrainingsData origItem in duesList)
			{
                message = String.Format(detailedMsg, coCounter.ToString(), coTotal.ToString());
                m_ProgressSender.Send(message);

                coCounter++;

                EmployeeTrainingsData item = origItem;
                DateTime newDueFromFreq = GetRelatedDatesForDue(ref item, rth);
				if (newDueFromFreq != Defines.EmptyDate)
				{
					EmployeeTrainingsData tempData = new EmployeeTrainingsData();
					tempData.CurriculumVersion = item.CurriculumVersion;
					tempData.NamesOfReferencedCurriculums = item.NamesOfReferencedCurriculums;
					tempData.Employee = item.Employee;
					tempData.LastSuccessfulAttended = item.LastSuccessfulAttended;
					tempData.ToBeDoneDate = item.ToBeDoneDate;
					tempData.ManualNextAttendance = item.ManualNextAttendance;
					// A manual next attendance, when set, replaces the frequency-based due date in
					// the copy, while item.NextDue keeps the calculated value.
					tempData.NextDue = Defines.IsEmptyDate(item.ManualNextAttendance) ? item.NextDue : item.ManualNextAttendance;
					tempData.Employment = item.Employment;
					tempData.Organisation = item.Organisation;
					tempData.Person = item.Person;
					tempData.Supervisor = item.Supervisor;
					tempData.HeadPerson = item.HeadPerson;
					tempData.ToBeDoneDate = item.ToBeDoneDate;
                    tempData.TrainingSuccessCount = item.TrainingSuccessCount;
                    tempData.TrainingSuccessPercent = item.TrainingSuccessPercent;
                    tempData.TrainingTotalCount = item.TrainingTotalCount;
					tempData.TrainingVersion = item.TrainingVersion;

					requiredByFrequency.Add(tempData);
				}
			}
		}

		///
		/// <summary>
		/// Utility method to calculate the due date for the supplied required training
		/// </summary>
		/// <para>This is precalculated through the fetchers pre-configured in this case</para>
		/// <para>Data is keyed on every Employee Required Training and contains all the related entities and collection</para>
		/// <para>A resultant DateTime is returned for each to say when it is expected to next due</para>
		/// <para>An empty date indicates that no due date applies</para>
		/// 
		public DateTime GetRelatedDatesForDue(ref EmployeeTrainingsData due, RequiredTrainingHelper helper)
		{
			Employee employee = due.Employee;
			TrainingVersion tv = due.TrainingVersion;

			DateTime tbdDate;
			DateTime manNextAttendance;

			// Required Dates check ////////////
			GetRequiredDates(employee, tv, out tbdDate, out manNextAttendance);
			// ToBeDone and manual dates are written onto the item even when the method later
			// returns an empty date.
			due.ToBeDoneDate = tbdDate;
			due.ManualNextAttendance = manNextAttendance;
			//////////////

			DateTime lastSuccessfulDateTime = (m_SuccessDict == null) ? dwRegisterLatestSuccessfulTraining.GetLastSuccessfulDateTime(m_DEM, employee, tv) : dwRegisterLatestSuccessfulTraining.GetLastSuccessfulDateTime(employee, tv, m_SuccessDict);

			due.LastSuccessfulAttended = lastSuccessfulDateTime;

			// Without a past successful attendance, no frequency-based due date can exist.
			if (Defines.IsEmptyDate(lastSuccessfulDateTime))
			{
				return Defines.EmptyDate;
			}

			Int32 frequencyInMonths = GetTrainingFrequencyInMonths(employee, tv);
			// A zero frequency means either no Frequency rows or no band matching the employee's
			// age, and is treated as not recurring.
			if (frequencyInMonths == 0)
			{
				return Defines.EmptyDate;
			}

			DateTimeHelper dtHelper = new DateTimeHelper();
			dtHelper.DiffMonths(lastSuccessfulDateTime, SysConfig.GetCurrentDate(employee.EntityAspect.EntityManager));

			DateTime newDue = Defines.EmptyDate;
			// For example, a last success on 15 Jan 2008 with a 12-month frequency gives a due
			// date of 15 Jan 2009. AddMonths clamps to month end, so 31 Jan plus one month is 29
			// Feb in a leap year.
			newDue = lastSuccessfulDateTime.AddMonths(frequencyInMonths);

			// Tie down the appt date
			due.LastSuccessfulAttended = lastSuccessfulDateTime;
			due.NextDue = newDue;
			// This may clear NextDue when the training has already expired or the due date reaches
			// its expiry. The check below catches that case.
			helper.ResetDueOnTrainingExpiry(tv.Training, ref due);

			if (Defines.IsEmptyDate(due.NextDue))
			{
				return Defines.EmptyDate;
			}

			// Consider the expiry date
			if ((tv.Training.ExpiryDate != null && newDue.Date >= tv.Training.ExpiryDate.Value.Date) ||
				(newDue.Date > tv.EffectiveTo.Date))
			{
				return Defines.EmptyDate;
			}

			return newDue;
		}

		private Int32 GetTrainingFrequencyInMonths(Employee employee, TrainingVersion tv)
		{
			Int32 result = 0;

			// CacheOnly reads only entities already in the cache, so the frequencies must be
			// loaded first, for example by the prefetcher, or none are found.
			IList<Frequency> frequencies = Frequency.GetFrequencies(m_DEM, tv, IdeaBlade.EntityModel.QueryStrategy.CacheOnly);

			if (frequencies.FirstOrDefault() == null)
			{
				return 0;
			}

			// Bands are sorted by ascending Age, so the last band whose Age is at most the
			// employee's age wins. For example, with bands at 0 → 24 and 40 → 12, age 45 gives 12.
			IList<Frequency> freqList = frequencies.OrderBy(f => f.Age).ToList();

			// An age of zero takes the lowest band even if that band's Age is above zero. A
			// negative age matches nothing and gives 0.
			if (employee.Age == 0)
			{
				Frequency baselineFreq = freqList.FirstOrDefault();
				if (baselineFreq != null)
				{
					result = baselineFreq.FrequencyInMonths;
				}
			}
			else if (employee.Age > 0)
			{
				foreach (Frequency freq in freqList)
				{
					if (employee.Age >= freq.Age)
					{
						result = freq.FrequencyInMonths;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// DEPRECATED FOR NEW VERSION AS OF May 2009
		/// </summary>
		[Obsolete("Please use dwRegisterLatestSuccessfulTraining.GetLastSuccessfulDateTime(...)")]
		private DateTime GetLastSuccessfulDateTime(Employee employee, TrainingVersion tv, IList<ViewEmployeesTrainingHistory> trainingHistory)
		{
			DateTime result = Defines.EmptyDate;

			ViewEmployeesTrainingHistory history =
				trainingHistory.Where(h => h.EmployeeId == employee.InternalId)
					.Where(h => h.TrainingVersionId == tv.InternalId)
					.Where(h => h.SuccessFlag != null && h.SuccessFlag == true)
					.OrderByDescending(h => h.AppointmentEnd)
					.FirstOrDefault();

			if (history != null)
			{
				result = history.AppointmentEnd;
			}

			return result;
		}

		///
		/// <summary>
		/// Calculate the Dates of ToBeDone and any Manually entered Next Attendance
		/// </summary>
		/// 
		private void GetRequiredDates(Employee employee, TrainingVersion tv, out DateTime tbdDate, out DateTime manualNextAttendance)
		{
			tbdDate = Defines.EmptyDate;
			manualNextAttendance = Defines.EmptyDate;

			// Only the first RelEmployeeTraining for this training is used. When none exists, both
			// dates stay empty.
			RelEmployeeTraining relET = employee.Trainings.Where(r => r.Training == tv.Training).FirstOrDefault();

			if (relET != null)
			{
				tbdDate = (relET.ToBeDoneDate != null) ? relET.ToBeDoneDate.Value : tbdDate;
				manualNextAttendance = (relET.ManualNextAttendance != null) ? relET.ManualNextAttendance.Value : manualNextAttendance;
			}
		}

		/// <summary>
		/// Not guaranteed that the given due date will be in the legit bounds of the version having just gotten,
		/// perhaps, a future version.
		/// Note: we need something to cater for an original due date calculated at say:
		///		
		///		original due date = 17 Aug 2007
		///		but version now effective from 20 Aug 2007 as training year has elapsed and a new version is applicable
		///		
		///	This then resets it to 20 Aug 2007
		/// </summary>
		private DateTime GetSensibleDueDate(TrainingVersion ver, DateTime originalDueDate)
		{
			// For example, a due date of 17 Aug with a version effective from 20 Aug gives 20 Aug.
			if (originalDueDate < ver.EffectiveFrom)
			{
				return ver.EffectiveFrom;
			}

			return originalDueDate;
		}

		
		/// <summary>
		/// Gets a future version of this trg at given date (if there is one, otherwise a null entiry version is returned)
		/// </summary>
		private TrainingVersion GetFutureVersionAt(Training trg, DateTime dateFuture)
		{
			// Pretty safe to use backward processes as they will latch onto the most
			// recent version anyway.

			TrainingVersion tv = null;
			// The search window runs from dateFuture forward by the configured version lead time
			// in days.
			DateTime tilDate = dateFuture.AddDays(SysConfig.GetParamVersionLeadTimeInDays(trg.EntityAspect.EntityManager));

			DordaDor.Core.TimeRange range = new DordaDor.Core.TimeRange(dateFuture, tilDate);
			tv = trg.GetLatestVersionAt(range);

			return tv;
		}

		///
		/// <summary>
		/// If a next due date is changed via a manual overrider
		/// Checks to see whether it alters the current version context to another
		/// that is applicable to the new due date
		/// </summary>
		/// <param name="item">Pass by reference as we want to alter this object's version to the future
		/// one if the new due date is beyond the threshold of the current one</param>
		/// <param name="newDue">Pass by reference as we might trim this too if its provided date
		/// is beyond the bounds of the most version</param>
		/// 
		private Boolean DueItemIsOverridden(EmployeeTrainingsData item, ref DateTime newDue)
		{
			Boolean isSaved = false;

			if (!Defines.IsEmptyDate(newDue))
			{

				// New calculate date is past the one previously deemed! We need
				// to update version to the future!
				if (newDue > item.NextDue)
				{
					// Find out the training frequency, grab its freq and THEN find
					// a future version (not null) to update the Date
					Training trg = item.Training;
					TrainingVersion tvFuture = GetFutureVersionAt(trg, newDue);

					if (tvFuture != null)
					{
						item.TrainingVersion = tvFuture;
					}
				}

				item.NextDue = newDue;

				isSaved = true;
			}

			return isSaved;
		}
	}
}
