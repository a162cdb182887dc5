using System.Collections.Generic;
using System.Linq;
using IdeaBlade.EntityModel;
using DomainModel.Resources;

namespace DomainModel.Fetchers
{
#pragma warning disable 659
    /// <summary>
    /// Comparer of AccountabilityData objects
    /// </summary>
    /// <typeparam name="T">should be derived from AccountabilityData</typeparam>
    public class AccountabilityDataComparer<T> : IEqualityComparer<T> where T : AccountabilityData 
    {
        public AccountabilityDataComparer()
        {
        }

        #region IEqualityComparer<T> Members
        /// <summary>
        /// Two items with a null Person are never equal, even to themselves, so such items are
        /// never merged as duplicates.
        /// </summary>
        public bool Equals(T x, T y)
        {
            if (x.Person != null && y.Person != null && x.Person == y.Person)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The hash uses Employee while equality uses Person, and this throws if obj.Employee is
        /// null; equal items hash alike only while each Person maps to one Employee.
        /// </summary>
        public int GetHashCode(T obj)
        {
            return obj.Employee.GetHashCode();
        }
        #endregion /*IEqualityComparer<T> Members*/
    }
#pragma warning restore 659

    /// <summary>
    /// Structure for holding Data of person and employment with Accountability Training
    /// </summary>
    public class AccountabilityWithTrainingData : AccountabilityData
    {
        private CurriculumVersion m_CurriculumVersion;
        private bool m_IsBinding;
        private TrainingVersion m_TrainingVersion;
        private Curriculum m_Curriculum;

        #region public
        public CurriculumVersion CurriculumVersion 
        {
            get { return m_CurriculumVersion; }
            set { m_CurriculumVersion = value; }
        }

        public bool IsBinding
        {
            get { return m_IsBinding; }
            set { m_IsBinding = value; }
        }

        public TrainingVersion TrainingVersion
        {
            get { return m_TrainingVersion; }
            set { m_TrainingVersion = value; }
        }

        /// <summary>
        /// Derived from TrainingVersion only and has no setter; it is null whenever no training
        /// version is set.
        /// </summary>
        public Training Training 
        {
            get
            {
                if (m_TrainingVersion != null)
                {
                    return m_TrainingVersion.Training;
                }
                else
                {
                    return null; 
                }
            }
        }

        public Curriculum Curriculum
        {
            get
            {
                return m_Curriculum;
            }
            set { m_Curriculum = value; }
        }
        #endregion /*public*/
    }

    /// <summary>
    /// Serves for filtering and refining results of training fetchers.
    /// </summary>
    public class FetcherFilter
    {
        #region Filtering methods
        /// <summary>
        /// Returns list of EmployeeTrainingsData objects that match entities in filtered objects
        /// </summary>
        /// <typeparam name="T">Can be organisation, person, curriculum etc...</typeparam>
        /// <param name="fetchedList">List to filter</param>
        /// <param name="filteredObjects">Objects to filter by</param>
        /// <returns></returns>
        public IList<EmployeeTrainingsData> Filter<T>(IList<EmployeeTrainingsData> fetchedList, IList<T> filteredObjects) where T : Entity
        {
            // Results are grouped in the order of filteredObjects; an item matching several filter
            // objects is added once per match, and an empty filter list returns an empty list.
            IList<EmployeeTrainingsData> returnData = new List<EmployeeTrainingsData>();

            //separating linq for better debugging
            IEnumerable<EmployeeTrainingsData> result;
            foreach (var filteredObject in filteredObjects)
            {
                // Match is by reference against whatever entity GetFilteringData<T> reports for
                // type T.
                result = fetchedList.Where(f => f.GetFilteringData<T>() == filteredObject);
                foreach (EmployeeTrainingsData etd in result)
                {
                    returnData.Add(etd);
                } 
            }
            return returnData;
        }

        /// <summary>
        /// Returns list of EmployeeTrainingsData objects that match supervisors in filtereSupervisors list.
        /// </summary>
        /// <param name="fetchedList">List to filter</param>
        /// <param name="filteredSupervisors">Supervisors to filter by</param>
        /// <returns></returns>
        public IList<EmployeeTrainingsData> FilterSupervisors(IList<EmployeeTrainingsData> fetchedList, IList<Person> filteredSupervisors)
        {
            // Duplicates in filteredSupervisors add the same item again; items without a
            // supervisor never match.
            IList<EmployeeTrainingsData> returnData = new List<EmployeeTrainingsData>();
            IEnumerable<EmployeeTrainingsData> result;
            foreach (var filteredSupervisor in filteredSupervisors)
            {
                result = fetchedList.Where(f => f.Supervisor != null && f.Supervisor == filteredSupervisor);
                foreach (EmployeeTrainingsData etd in result)
                {
                    returnData.Add(etd);
                }
            }

            return returnData;
        }

        /// <summary>
        /// Returns list of EmployeeTrainingsData objects that match persons in filteredHeads list.
        /// </summary>
        /// <param name="fetchedList">Result of the fetch</param>
        /// <param name="filteredHeads">Persons to look at for this employees are Sub ordinates</param>
        /// <returns></returns>
        public IList<EmployeeTrainingsData> FilterHeads(IList<EmployeeTrainingsData> fetchedList, IList<Person> filteredHeads)
        {
            // Same shape as FilterSupervisors, keyed on HeadPerson; items with no head never
            // match.
            IList<EmployeeTrainingsData> returnData = new List<EmployeeTrainingsData>();
            IEnumerable<EmployeeTrainingsData> result;
            foreach (var filteredHead in filteredHeads)
            {
                result = fetchedList.Where(f => f.HeadPerson != null && f.HeadPerson == filteredHead);
                foreach (EmployeeTrainingsData etd in result)
                {
                    returnData.Add(etd);
                }
            }

            return returnData;
        }
        #endregion /*Filtering methods*/
    }
}
