/*
 * Builds one EmployeeTrainingsData row for each employee booked on each appointment of each
 * training version, and can reduce those rows to the latest appointment per version. FetchAll
 * first lets the pre-fetcher load the data, then switches the shared EntityManager to cache-only
 * queries so that navigations read the loaded entities. It restores the previous strategy
 * afterwards. Due dates come from AllEmployeesRequiredTrainingsFrequencyFetcher, which uses a
 * dictionary of latest successful trainings. The private date helpers derive to-be-done,
 * last-success and next-due dates from a training history list and the employee's training
 * relations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IdeaBlade.EntityModel;
using DordaDor.Core;
using DomainModel.EntityHelpers;

namespace DomainModel.Fetchers
{
    public class AllTrainingVersionsFetcher
    {
        /// <summary>
        /// Supplies the EntityManager and must fill the cache before the cache-only queries below
        /// run.
        /// </summary>
        private AllTrainingVersionsPreFetcher m_PreFetcher;

        public AllTrainingVersionsFetcher(AllTrainingVersionsPreFetcher preFetcher)
        {
            this.m_PreFetcher = preFetcher;
        }

        /// <summary>
        /// Example: the filtered rows hold two appointments for version A that end on different
        /// days and one for version B. The result has two rows: A's row with the later
        /// AppointmentEnd and B's only row. The output order follows the first appearance of each
        /// version, as GroupBy keeps it.
        /// </summary>
        public IList<EmployeeTrainingsData> FetchLatestAttendances(IList<TrainingVersion> versions)
        {
            IList<EmployeeTrainingsData> lstResultData = new List<EmployeeTrainingsData>();

            FetcherFilter ff = new FetcherFilter();
            IList<EmployeeTrainingsData> data = this.FetchAll();
            IList<EmployeeTrainingsData> filteredData = ff.Filter(data, versions);
            IEnumerable<IGrouping<TrainingVersion, EmployeeTrainingsData>> grpFilteredData = filteredData.GroupBy(l => l.TrainingVersion);

            EmployeeTrainingsData firstGrpedRecord;

            foreach (IGrouping<TrainingVersion,EmployeeTrainingsData> filteredGrpData in grpFilteredData)
            {
                firstGrpedRecord = filteredGrpData.OrderByDescending(g => g.AppointmentEnd).FirstOrDefault();
                lstResultData.Add(firstGrpedRecord);
            }

            return lstResultData;
        }

        public IList<EmployeeTrainingsData> FetchAll()
        {
            IList<EmployeeTrainingsData> allData = new List<EmployeeTrainingsData>();
            // Runs before the strategy switch, because cache-only queries return only what is
            // already loaded.
            this.m_PreFetcher.PreFetch();

            DomainModelEntityManager em = this.m_PreFetcher.EntityManager;

            IdeaBlade.EntityModel.QueryStrategy oldQueryStrategy = em.DefaultQueryStrategy;

            try
            {
                // Cache-only mode applies to every query through em until the finally block
                // restores the saved strategy, also when an exception leaves the loop.
                em.DefaultQueryStrategy = IdeaBlade.EntityModel.QueryStrategy.CacheOnly;

                IList<TrainingVersion> alltrainingVersions = TrainingVersion.GetTrainingVersions(em);

                // Loaded once and shared by the frequency fetcher for all rows.
                IDictionary<string, DateTime> allLatestSuccessfulTrainings = dwRegisterLatestSuccessfulTraining.GetAllLightAsDict(em);
                AllEmployeesRequiredTrainingsFrequencyFetcher allEmpFreqFetcher = new AllEmployeesRequiredTrainingsFrequencyFetcher(em, allLatestSuccessfulTrainings);
                RequiredTrainingHelper rth = new RequiredTrainingHelper();
                foreach (TrainingVersion version in alltrainingVersions)
                {
                    IList<RelAppointmentTrainingVersion> relAppVersions = version.Appointments;
                    foreach (RelAppointmentTrainingVersion relAppVersion in relAppVersions)
                    {
                        Appointment appoint = relAppVersion.Appointment;
                        IList<RelAppointmentEmployee> relAppEmpls = appoint.Employees;
                        foreach (RelAppointmentEmployee relAppEmpl in relAppEmpls)
                        {
                            EmployeeTrainingsData data = new EmployeeTrainingsData();
                            data.AttendanceType = relAppVersion.AttendanceType as AttendanceType;
                            data.Employee = relAppEmpl.Employee;
                            data.Person = data.Employee.Person.FirstOrDefault();
                            // The person's organisation is a fallback; the current employment's
                            // organisation replaces it below.
                            data.Organisation = data.Person.Organisation;

                            // The current date comes from system configuration and is read again
                            // for each row.
                            DateTime now = SysConfig.GetCurrentDate(this.m_PreFetcher.EntityManager);
                            // An employment counts as current when now lies between EffectiveFrom
                            // and EffectiveTo, both ends inclusive; an employee without one
                            // produces no row.
                            Employment emp = data.Person.Employments.Where(emp_ => now >= emp_.EffectiveFrom && now <= emp_.EffectiveTo).FirstOrDefault();

                            if (emp != null)
                            {
                                data.Employment = emp;
                                data.Organisation = emp.Organisation;


                                // Supervisor stays unset when the navigation is null or the null
                                // entity.
                                if ((emp.Supervisor != null) && !emp.Supervisor.EntityAspect.IsNullEntity)
                                {
                                    data.Supervisor = emp.Supervisor;
                                }

                                if (!BaseEntity.IsNullEntity(data.Organisation) && !BaseEntity.IsNullEntity(data.Organisation.HeadPerson))
                                { 
                                    data.HeadPerson = data.Organisation.HeadPerson;

                                }

                                data.Appointment = appoint;
                                data.AppointmentStart = appoint.StartDateTime;
                                data.AppointmentEnd = appoint.EndDateTime;
                                data.AppointmentStatusType = relAppEmpl.AppointmentStatus as AppointmentStatusType;
                                if (data.AppointmentStatusType != null)
                                    data.AppointmentStatusName = data.AppointmentStatusType.Name;

                                data.TrainingVersion = version;

                                // Get Employee Training Information
                                IdeaBlade.EntityModel.RelatedEntityList<RelEmployeeTraining> relEmpTrainings = data.Employee.Trainings;

                                // Only an active relation to the same training, matched by
                                // InternalId, that has a real curriculum supplies the curriculum
                                // names.
                                RelEmployeeTraining retMatch = relEmpTrainings.FirstOrDefault(ret => ret.Status == (int)BaseEntity.EntityStatus.Active &&
                                                                                               ret.Training.InternalId.Equals(version.Training.InternalId) &&
                                                                                               (ret.Curriculum != null && !ret.Curriculum.EntityAspect.IsNullEntity));

                                if (!BaseEntity.IsNullEntity(retMatch))
                                {
                                    data.NamesOfReferencedCurriculums = retMatch.ReferencedCurriculumNames;
                                }
                                                            
                                // Date Determination
                                allEmpFreqFetcher.GetRelatedDatesForDue(ref data, rth);
                                
                                allData.Add(data);
                            }
                        }
                    }
                }
            }
            finally
            {
                em.DefaultQueryStrategy = oldQueryStrategy;
            }
            return allData;
        }

        /// <summary>
        /// A manual next attendance wins: it sets NextDue and returns before any frequency is
        /// looked up. Otherwise a frequency of 0 leaves NextDue unset. When more months than the
        /// frequency have passed since the last success, NextDue is the current date; otherwise it
        /// is the last success plus the frequency. Example: with a frequency of 12, a last success
        /// 14 months ago gives the current date, and one 5 months ago gives the last success plus
        /// 12 months.
        /// </summary>
        private void ComputeDates(ref EmployeeTrainingsData data, IList<ViewEmployeesTrainingHistory> trainingHistory)
        {
            Employee employee = data.Employee;
            TrainingVersion tv = data.TrainingVersion;

            DateTime tbdDate;
            DateTime manualNextAttendance;
            this.GetRequiredDates(employee, tv, out tbdDate, out manualNextAttendance);

            if (!Defines.IsEmptyDate(tbdDate))
            {
                data.ToBeDoneDate = tbdDate;
            }

            DateTime lastSuccessfulAttendance = this.GetLastSuccessfulDateTime(employee, tv, trainingHistory);
            if (!Defines.IsEmptyDate(lastSuccessfulAttendance))
            {
                data.LastSuccessfulAttended = lastSuccessfulAttendance;
            }

            if (!Defines.IsEmptyDate(manualNextAttendance))
            {
                data.ManualNextAttendance = manualNextAttendance;
                data.NextDue = manualNextAttendance;
                return; //Manual attendance always has prio
            }

            int freq = GetTrainingFrequencyInMonths(employee, tv);
            if (freq == 0)
            {
                return; //No dates computable
            }      

            DateTime nextDue = Defines.EmptyDate;
            DateTimeHelper dtHelp = new DateTimeHelper();
            DateTime currentDateTime = SysConfig.GetCurrentDate(employee.EntityAspect.EntityManager);
            int diffMonth = dtHelp.DiffMonths(lastSuccessfulAttendance, currentDateTime);
            if (diffMonth > freq)
            {
                nextDue = currentDateTime;
            }
            else
            {
                nextDue = lastSuccessfulAttendance.AddMonths(freq);
            }

            if (!Defines.IsEmptyDate(manualNextAttendance))
            {
                nextDue = manualNextAttendance;
            }

            data.LastSuccessfulAttended = lastSuccessfulAttendance;
            data.ManualNextAttendance = manualNextAttendance;
            data.NextDue = nextDue;
            data.ToBeDoneDate = tbdDate;
        }

        /// <summary>
        /// Picks the highest age band the employee has reached: bands are sorted by Age ascending,
        /// and each band whose Age is at most the employee's age overwrites the result. Example:
        /// bands 18→24 and 50→12 give 12 at age 55, 24 at age 30 and 0 at age 16. An age of 0, or
        /// no training with frequencies, also gives 0.
        /// </summary>
        private int GetTrainingFrequencyInMonths(Employee employee, TrainingVersion tv)
        {
            int result = 0;
            // Cache-only query, so a training or frequencies not already loaded count as none.
            Training training = tv.Training.ToQuery().With(IdeaBlade.EntityModel.QueryStrategy.CacheOnly).Where(tq => tq.Frequencies.Count > 0).FirstOrDefault();
            if (training == null)
            {
                return result;
            }

            IList<Frequency> frequencies = training.Frequencies.ToQuery().With(IdeaBlade.EntityModel.QueryStrategy.CacheOnly).ToList();
            if (frequencies.Count > 0)
            {
                IList<Frequency> sortedFreqs = frequencies.OrderBy(f => f.Age).ToList();
                foreach (Frequency freq in sortedFreqs)
                {
                    if (employee.Age != 0 && employee.Age >= freq.Age)
                    {
                        result = freq.FrequencyInMonths;
                    }
                }            
            }
            
            return result;
        }

        /// <summary>
        /// Returns the latest AppointmentEnd among history rows for this employee and version whose
        /// SuccessFlag is true, with a null flag counting as false; returns Defines.EmptyDate when
        /// none match.
        /// </summary>
        private DateTime GetLastSuccessfulDateTime(Employee employee, TrainingVersion tv, IList<ViewEmployeesTrainingHistory> trainingHistory)
        {
            DateTime result = Defines.EmptyDate;
            ViewEmployeesTrainingHistory matchedInfo = 

                trainingHistory.Where(h => h.EmployeeId == employee.InternalId)
                .Where(h => h.TrainingVersionId == tv.InternalId)
                .Where(h => (h.SuccessFlag ?? false) == true)
                .OrderByDescending(h => h.AppointmentEnd)
                .FirstOrDefault();

            if (matchedInfo != null)
            {
                result = matchedInfo.AppointmentEnd; 
            }

            return result;
        }

        /// <summary>
        /// Both outputs start as Defines.EmptyDate. They take values from the first relation to the
        /// same Training only where its nullable date has a value.
        /// </summary>
        private void GetRequiredDates(Employee employee, TrainingVersion tv, out DateTime tbdDate, out DateTime manualNextAttendance)
        {
            tbdDate = Defines.EmptyDate;
            manualNextAttendance = Defines.EmptyDate;
            RelEmployeeTraining relMatched = employee.Trainings.Where(r => r.Training == tv.Training).FirstOrDefault();
            if (relMatched != null)
            {
                tbdDate = relMatched.ToBeDoneDate.HasValue ? relMatched.ToBeDoneDate.Value : tbdDate;
                manualNextAttendance = relMatched.ManualNextAttendance.HasValue ? relMatched.ManualNextAttendance.Value : manualNextAttendance;
            }           
        }
    }
}
