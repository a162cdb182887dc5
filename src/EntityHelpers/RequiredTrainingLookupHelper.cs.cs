using System;
using System.Collections.Generic;
using System.Linq;
using DomainModel.Fetchers;

namespace DomainModel.EntityHelpers
{
    /// <summary>
    /// Keeps at most one entry per employee, training and training version; an entry with a
    /// curriculum version is never replaced by a later Add.
    /// </summary>
    public class RequiredTrainingLookupHelper
    {
        private IDictionary<string, EmployeeTrainingsData> m_RequiredTrainingsLookupTable = new Dictionary<string, EmployeeTrainingsData>();
        public IDictionary<string, EmployeeTrainingsData> RequiredTrainingsLookupTable
        {
            get
            {
                return m_RequiredTrainingsLookupTable;
            }
        }

        /// <summary>
        /// Constructs the TrainingPrivilege Key for use by the client to query the trainings data dictionary
        /// </summary>
        /// <param name="employee"></param>
        /// <param name="training"></param>
        /// <param name="tv"></param>
        /// <returns>a string value that is a combination of the 3 input ids which is used to create a key used to match output from the data fetched</returns>
        public string ConstructKey(Employee employee, Training training, TrainingVersion tv)
        {
            // Check for null Employee or Training
            if (employee == null || training == null)
            {
                throw new ArgumentNullException();
            }
            // A null training version maps to Guid.Empty, so all versionless entries for one
            // employee and training share one key.
            return ConstructKey(employee.InternalId, training.InternalId, tv == null ? Guid.Empty : tv.InternalId);
        }
        public string ConstructKey(Guid employeeId, Guid trainingId, Guid tvId)
        {
            // Check for null Employee or Training
            if (employeeId == Guid.Empty || trainingId == Guid.Empty)
            {
                throw new ArgumentNullException();
            }
            // Each Guid is formatted in its default "D" form, so a key is three 36-character ids
            // joined by underscores, 110 characters in all.
            return String.Format("{0}_{1}_{2}", employeeId.ToString(), trainingId.ToString(), tvId.ToString());
        }

        /// <summary>
        /// Throws ArgumentNullException when the data's Employee or Training is null, because the
        /// key cannot be built.
        /// </summary>
        public bool Add(EmployeeTrainingsData newData)
        {
            return Add(newData.Employee, newData.Training, newData.TrainingVersion, newData);
        }

        /// <summary>
        /// Employee Training Constructed Key comprised of employee, training and trainingversion
        /// </summary>
        /// <param name="employee"></param>
        /// <param name="training"></param>
        /// <param name="tv"></param>
        /// <param name="newData"></param>
        /// <returns></returns>
        public bool Add(Employee employee, Training training, TrainingVersion tv, EmployeeTrainingsData newData)
        {
            // build unique key from 3 values
            string key = ConstructKey(employee, training, tv);
            // On a duplicate key, the entry that has a curriculum version is kept; when neither
            // has one, the entry already stored is kept.
            if (RequiredTrainingsLookupTable.ContainsKey(key))
            {
                EmployeeTrainingsData existingData = RequiredTrainingsLookupTable[key];
                if (existingData.HasCurriculumVersion)
                {
                    // If the existing LUT training has a curriculum version then the data then do not add the new data
                    return false;
                }
                else
                {
                    if (newData.HasCurriculumVersion)
                    {
                        // If the new data has has a Curriculum Version then replace all instances of the training without the Curriculum Version with this record
                        RequiredTrainingsLookupTable.Remove(key);
                        // Remove then Add, because Dictionary.Add throws on a key that is still
                        // present.
                        RequiredTrainingsLookupTable.Add(key, newData);
                        return true;
                    }
                    // If the new data has no Curriculum Version then discard since we already have one for this training
                    return false;
                }
            }
            // If the LUT doesn't already have an Employee TrainingVersion then just add it
            RequiredTrainingsLookupTable.Add(key, newData);
            // True means the table now holds newData; false means it was discarded and the table
            // is unchanged.
            return true;
        }

        public IList<EmployeeTrainingsData> GetAllEmployeeTrainingsData()
        {
            // Returns a snapshot list, so later Add or Clear calls do not change a list already
            // returned.
            return RequiredTrainingsLookupTable.Values.ToList();
        }

        public void Clear()
        {
            RequiredTrainingsLookupTable.Clear();
        }
    }
}
