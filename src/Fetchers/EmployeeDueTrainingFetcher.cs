using DordaDor.Core;
using DordaDor.CoreInterface.GeneralCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DomainModel.Fetchers
{
    /// <summary>
    /// Works out the trainings one employee still has to do, using that employee's entity manager.
    /// </summary>
    public class EmployeeDueTrainingFetcher
    {
        private Employee m_Employee;
        private DomainModelEntityManager m_EntityManager;

        private IList<EmployeeTrainingsData> m_Requireds = new List<EmployeeTrainingsData>();

        /// <summary>
        /// IList of ALL actual required training based on AtDate date.<p/>
        /// NOTE: The trainings are SORTED: 'User Required', 'HighRisk Related'
        /// and 'Validatio Required', and only the active and training set up
        /// in the requirement are included.
        /// <p/>
        /// This property will return a valid collection only after the method
        /// <b>Fetch</b> has been successfully executed.
        /// </summary>
        /// <value>The requireds.</value>
        public IList<EmployeeTrainingsData> Requireds
        {
            get { return m_Requireds; }
            set { m_Requireds = value; }
        }

        /// <summary>
        /// Successful trainings of the employee.
        /// </summary>
        /// <value>The successfuls.</value>
        public IList<EmployeeTrainingsData> Successfuls
        {
            get { return m_Successfuls; }
            set { m_Successfuls = value; }
        }

        private IList<EmployeeTrainingsData> m_Successfuls = new List<EmployeeTrainingsData>();

        /// <summary>
        /// Returns each of the Employee's assigned TrainingsConfigurationPerTrainingCourses
        /// that has a nextDue value. This nextDue value is calculated in the order of
        /// frequency, hours, and then months.
        /// </summary>
        /// <value>The requireds by frequency.</value>
        public IList<EmployeeTrainingsData> RequiredsByFrequency
        {
            get { return m_RequiredsByFrequency; }
            set { m_RequiredsByFrequency = value; }
        }

        private IList<EmployeeTrainingsData> m_RequiredsByFrequency = new List<EmployeeTrainingsData>();


        /// <summary>
        /// Construct.
        /// </summary>
        /// <param name="emp">The emp.</param>
        [Obsolete("WI 2263 - DW does not know UseTBD. Option to UseTBD should be handled by caller, e.g. UI or Report")]
        public EmployeeDueTrainingFetcher(Employee emp, bool useTBD)
            : this(emp)
        {
        }

        /// <summary>
        /// Construct.
        /// </summary>
        /// <param name="emp">The emp.</param>
        public EmployeeDueTrainingFetcher(Employee emp)
        {
            m_Employee = emp;
            // The fetcher works only through the employee's own entity manager, which must be a
            // DomainModelEntityManager.
            m_EntityManager = m_Employee.EntityAspect.EntityManager as DomainModelEntityManager;

            if (null == m_EntityManager)
            {
                throw new InvalidOperationException(DomainModel.Resources.ErrorMessages.PE_ExpectedDomainModelEntityManager);
            }
        }

        /// <summary>
        /// Gets the required trainings of the employee that have a due date and are
        /// not yet matched by a latest successful training, followed by the trainings
        /// that are due by frequency.
        /// </summary>
        /// <returns>IList of EmployeeTrainingsData</returns>
        public IList<EmployeeTrainingsData> Fetch()
        {
            return DoFetchRecalc();
        }

        /// <summary>
        /// Fetch method so that database code could be 'dumb'
        /// </summary>
        private IList<EmployeeTrainingsData> DoFetchRecalc()
        {
            IList<EmployeeTrainingsData> result = new List<EmployeeTrainingsData>();

            IList<dwRegisterLatestSuccessfulTraining> successfulTrainingFrequency = dwRegisterLatestSuccessfulTraining.GetByEmployeeId(m_EntityManager, m_Employee.InternalId);
            // Requireds is loaded only when it is empty, so a list set by the caller before Fetch
            // is used as given and a second Fetch does not reload it.
            Requireds = (Requireds.FirstOrDefault() == null ? m_Employee.TrainingsDetail.GetActualRequiredTrainings() : Requireds);
            // The frequency-due list is built from Requireds, so Requireds has to be settled
            // first.
            RequiredsByFrequency = m_Employee.TrainingsDetail.GetFrequencyDueTrainings(Requireds);

            // Requireds without a due date (NextDue on EmptyDate) are dropped, so they never show
            // as due.
            IList<EmployeeTrainingsData> requiredsTemp
                = Requireds.Where(data => !data.NextDue.Date.Equals(Defines.EmptyDate.Date))
                    .ToList();

            IList<EmployeeTrainingsData> frequencyRequireds = RequiredsByFrequency;

            // The projection has to match the one for successfuls in property names, types and
            // order, or Except would treat them as different anonymous types.
            var requireds = requiredsTemp.Select(dl => new { dl.EmployeeId, dl.TrainingVersionId, dl.RequiredTrainingCount, dl.SuccessfulTrainingCountToDate }).ToList();
            // Both counts are fixed at 0 so the shape matches the requireds projection; a required
            // row is then removed only when its own counts are also 0 and employee and version
            // match.
            var successfuls = successfulTrainingFrequency.Select(sl => new { EmployeeId = sl.EmployeeId.Value, TrainingVersionId = sl.TrainingVersionId.Value, RequiredTrainingCount = 0, SuccessfulTrainingCountToDate = 0 }).ToList();

            // Except compares anonymous objects by value and also drops duplicate rows.
            var requiredToDo
                = requireds.Except(successfuls)
                    .ToList();

            // The join turns the remaining keys back into full EmployeeTrainingsData rows; a key
            // listed twice in requiredsTemp gives each of its rows once per matching key.
            var queryRequireds = from dl in requiredsTemp
                                 join ul in requiredToDo
                                 on new { dl.EmployeeId, dl.TrainingVersionId } equals new { ul.EmployeeId, ul.TrainingVersionId }
                                 select dl;
            requiredsTemp = queryRequireds.ToList();
  
            if (frequencyRequireds.FirstOrDefault() != null)
            {
                // Frequency-due trainings go after the date-due ones and are not checked against
                // successful trainings, so one training can appear in both parts.
                requiredsTemp = requiredsTemp.Concat(frequencyRequireds).ToList();
            }

            result = requiredsTemp.ToList();
            return result;
        }
    }
}
