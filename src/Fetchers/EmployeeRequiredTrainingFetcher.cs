/*
 * Builds the list of trainings an employee still has to complete. Fetch first refetches the
 * employee's active training links, their trainings and those trainings' versions from the store.
 * It then walks the employee's training links in memory, skipping trainings that are expired,
 * appraisable or keyed in the not-required dictionary. Trainings whose required attendance count
 * is already met go to the excludedByRequiredCount output. The others become
 * EmployeeTrainingsData, are filled with curriculum details, counts and due-date adjustments, and
 * are gathered by a RequiredTrainingLookupHelper whose contents form the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DomainModel.EntityHelpers;
using IdeaBlade.EntityModel;

namespace DomainModel.Fetchers
{
    public class EmployeeRequiredTrainingFetcher
    {
        private Employee m_Employee;
        /// <summary>
        /// Trainings keyed by InternalId. A training whose id is a key here is skipped entirely and
        /// appears in neither the result nor the excluded list.
        /// </summary>
        private IDictionary<Guid, Training> m_NotRequiredTrainings;
        /// <summary>
        /// Required-attendance records keyed by training InternalId. Only trainings found here are
        /// checked with MetRequiredAttendanceCount.
        /// </summary>
        private IDictionary<Guid, RelEmployeeTrainingRequiredCount> m_ReqCountEmpTrainings;
        /// <summary>
        /// Passed to GetDataFrom for the returned list only; the excluded list uses the overload
        /// without this flag.
        /// </summary>
        private bool m_includeNullTrainingVersion;

        public EmployeeRequiredTrainingFetcher(Employee emp, 
            IDictionary<Guid, Training> notRequiredTrainings, 
            IDictionary<Guid, RelEmployeeTrainingRequiredCount> reqCountEmpTrainings, 
            bool includeNullTrainingVersion)
        {
            m_Employee = emp;
            m_NotRequiredTrainings = notRequiredTrainings;
            m_ReqCountEmpTrainings = reqCountEmpTrainings;
            m_includeNullTrainingVersion = includeNullTrainingVersion;
        }

        /// <summary>
        /// Defaults includeNullTrainingVersion to false.
        /// </summary>
        public EmployeeRequiredTrainingFetcher(Employee emp,
            IDictionary<Guid, Training> notRequiredTrainings,
            IDictionary<Guid, RelEmployeeTrainingRequiredCount> reqCountEmpTrainings)
            : this(emp, notRequiredTrainings, reqCountEmpTrainings, false)
        {
        }

        /// <summary>
        /// The out list is created before any work, so callers get an empty list rather than null
        /// when nothing is excluded.
        /// </summary>
        public IList<EmployeeTrainingsData> Fetch(out IList<EmployeeTrainingsData> excludedByRequiredCount)
        {
            excludedByRequiredCount = new List<EmployeeTrainingsData>();

            var entMgr = m_Employee.EntityAspect.EntityManager;
            // Reloads the employee's active training links, their trainings and those trainings'
            // versions, with OverwriteChanges. Unsaved local edits to these entities are discarded
            // so the evaluation uses stored values.
            var qRelEmpTrains = entMgr.GetQuery<RelEmployeeTraining>()
                .Where(ret => ret.Status == (int)BaseEntity.EntityStatus.Active)
                .Where(ret => ret.Employee.InternalId.Equals(m_Employee.InternalId));
            entMgr.RefetchEntities(qRelEmpTrains, MergeStrategy.OverwriteChanges);
            // Each deeper refetch runs only when the level above returned rows, because its query
            // is derived from that level's query.
            if (qRelEmpTrains.Count() > 0)
            {
                var qTrains = qRelEmpTrains.Select(ret => ret.Training);
                entMgr.RefetchEntities(qTrains, MergeStrategy.OverwriteChanges);
                if (qTrains.Count() > 0)
                {
                    var qTrVersions = qTrains.SelectMany(t => t.TrainingVersions);
                    entMgr.RefetchEntities(qTrVersions, MergeStrategy.OverwriteChanges);
                }
            }

            RequiredTrainingHelper reqTrainHelper = new RequiredTrainingHelper();
            RequiredTrainingLookupHelper rtLkpSrv = new RequiredTrainingLookupHelper();
            IList<EmployeeTrainingsData> empTrainsData = new List<EmployeeTrainingsData>();
            // The loop reads the Trainings navigation list rather than the active-status query, so
            // the Status filter above limits only what is refetched.
            IList<RelEmployeeTraining> relEmpTrains = m_Employee.Trainings;
            // Expiry is compared with the date from SysConfig.GetCurrentDate, not with
            // DateTime.Now.
            DateTime currentDate = SysConfig.GetCurrentDate(entMgr);
            foreach (RelEmployeeTraining relEmpTrain in relEmpTrains)
            {
                Training train = relEmpTrain.Training;
                // The test is strictly less-than, so a training whose ExpiryDate equals
                // currentDate is kept and one a day earlier is skipped.
                if (train.ExpiryDate != null)
                    if (train.ExpiryDate.Value < currentDate)
                        continue;
                // Trainings flagged Appraisable are left out of both outputs.
                if (train.Appraisable != null)
                    if (train.Appraisable.Value == true)
                        continue;
                if (train != null)
                {
                    Guid trainId = m_NotRequiredTrainings.Keys.FirstOrDefault();
                    if (!m_NotRequiredTrainings.ContainsKey(train.InternalId))
                    {
                        int groupLabel;
                        int currentSum;
                        Guid versionId2 = m_ReqCountEmpTrainings.Keys.FirstOrDefault();

                            // Both counts restart at 0 for each training, so a training without a
                            // required-count record reports 0 required and 0 successful.
                            groupLabel = 0;
                            currentSum = 0;
                            if (m_ReqCountEmpTrainings.ContainsKey(train.InternalId))
                            {
                                RelEmployeeTrainingRequiredCount relEmpTrainReq = m_ReqCountEmpTrainings[train.InternalId];
                                // A met count sends the training to the excluded list instead of
                                // the result; a null from GetDataFrom drops it from both.
                                if (reqTrainHelper
                                    .MetRequiredAttendanceCount(relEmpTrainReq, out groupLabel, out currentSum))
                                {
                                    EmployeeTrainingsData sk2 = reqTrainHelper.GetDataFrom(relEmpTrain);
                                    if (sk2 == null)
                                        continue;
                                    excludedByRequiredCount.Add(sk2);
                                    continue;
                                }
                            }
                            EmployeeTrainingsData eTrain = reqTrainHelper.GetDataFrom(relEmpTrain, m_includeNullTrainingVersion);
                            if (eTrain != null)
                            {
                                var curriculum = relEmpTrain.Curriculum;
                                // Curriculum fields are set only when the linked curriculum is not
                                // a null entity, and version fields only when its Current version
                                // is also not a null entity.
                                if (!BaseEntity.IsNullEntity(curriculum))
                                {
                                    eTrain.Curriculum = curriculum;
                                    eTrain.CurriculumName = curriculum.Name;
                                    eTrain.CurriculumParentFullPath = curriculum.FullPath;
                                    eTrain.NamesOfReferencedCurriculums = relEmpTrain.ReferencedCurriculumNames;
                                    var curriculumVersion = curriculum.Current;
                                    if (!BaseEntity.IsNullEntity(curriculumVersion))
                                    {
                                        eTrain.CurriculumVersion = curriculumVersion;
                                        eTrain.CurriculumVersionName = curriculumVersion.Version;
                                        eTrain.CurriculumVersionEffectiveFrom = curriculumVersion.EffectiveFrom;
                                        eTrain.CurriculumVersionEffectiveTo = curriculumVersion.EffectiveTo;
                                    }
                                }                                

                                // These carry the values from MetRequiredAttendanceCount when a
                                // record existed but its count was not met.
                                eTrain.RequiredTrainingCount = groupLabel;
                                eTrain.SuccessfulTrainingCountToDate = currentSum;
                                // Passed by ref, so ResetDueOnTrainingExpiry may replace eTrain
                                // itself before it is added.
                                reqTrainHelper.ResetDueOnTrainingExpiry(train, ref eTrain);
                                rtLkpSrv.Add(eTrain);
                            }
                    }
                }
            }
            // The result is read out of the lookup helper, which is then cleared.
            empTrainsData = rtLkpSrv.GetAllEmployeeTrainingsData();
            rtLkpSrv.Clear();
            return empTrainsData;
        }
    }
}
