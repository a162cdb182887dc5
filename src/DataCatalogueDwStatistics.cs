/*
 * Turns requests for training and employee statistics into calls on the static GetStatisticsOf
 * methods of dwStatisticsTraining and dwStatisticsEmployee. Each call gets the entity manager
 * given to the constructor and an s_DueCountSP_ constant that picks the grouping (Heads,
 * HeadsAndOrgs, Orgs, Supervisors, SupervisorsAndOrgs) and the NextDue or TBD variant. Unfiltered
 * methods hand back the static call's two out results unchanged. Filtered overloads map a
 * TrainingType list to InternalId Guids and wrap them in a disposable SPQueryByTrainingTypeId.
 * They then forward its Instance.QueryId with a fixed function constant from
 * dwStatisticDefinitions. The entity manager is the only shared state, and no call order between
 * methods is required.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IdeaBlade.EntityModel;

namespace DomainModel
{
    /// <summary>
    /// Holds no state apart from the entity manager. It has 36 public methods: 20 return
    /// dwStatisticsTraining rows and 16 return dwStatisticsEmployee rows, because the employee side
    /// has no Orgs-only grouping. Results and completion data come back through the static call's
    /// out parameters. Outside the guard path of the filtered overloads, the list a method returns
    /// is whatever that call assigned.
    /// </summary>
    public class DataCatalogueDwStatistics
    {
        /// <summary>
        /// Set once by the constructor and never reassigned in this class. Every static statistics
        /// call gets it as its first argument, and every SPQueryByTrainingTypeId is built on it
        /// too, so a filter and the query that uses it share one manager.
        /// </summary>
        private DomainModelEntityManager m_EntityManager;

        /// <summary>
        /// Stores the manager without a null check; a null value is not caught here and is simply
        /// handed on to every later call.
        /// </summary>
        public DataCatalogueDwStatistics(DomainModelEntityManager em)
        {
            m_EntityManager = em;
        }


        #region GetStatistics of Employee's Heads

        /// <summary>
        /// Unfiltered heads query, NextDue variant. statsList is declared without a value because
        /// GetStatisticsOfHeads must assign its out parameter. That list and processCompleted reach
        /// the caller exactly as the static method set them.
        /// </summary>
        public IList<dwStatisticsTraining> GetTrainingStatisticsOfHeadsByNextDue(out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsTraining> statsList;
            dwStatisticsTraining.GetStatisticsOfHeads(this.m_EntityManager, dwStatisticsTraining.s_DueCountSP_GetStatisticsOfHeadsByNextDue,
                                out statsList, out processCompleted);
            return statsList;
        }

        /// <summary>
        /// Follows the same path as the NextDue method above; only the constant passed differs,
        /// selecting the TBD variant of the heads query.
        /// </summary>
        public IList<dwStatisticsTraining> GetTrainingStatisticsOfHeadsByTBD(out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsTraining> statsList;
            dwStatisticsTraining.GetStatisticsOfHeads(this.m_EntityManager, dwStatisticsTraining.s_DueCountSP_GetStatisticsOfHeadsByTBD,
                                out statsList, out processCompleted);
            return statsList;
        }

        /// <summary>
        /// Filtered heads query, NextDue variant. When there is nothing to filter on it returns an
        /// empty list and a null processCompleted. Otherwise the result comes from the overload of
        /// GetStatisticsOfHeads that also takes a filter function name and a query id.
        /// </summary>
        public IList<dwStatisticsTraining> GetTrainingStatisticsOfHeadsByNextDue(IList<TrainingType> filterTrainingTypeList, out dwProcessCompleted processCompleted)
        {
            // The empty list with capacity 0 survives only on the guard path. On the main path the
            // out argument below replaces it, since the callee must assign every out parameter.
            IList<dwStatisticsTraining> statsList = new List<dwStatisticsTraining>(0);
            // Must be assigned before the early return because it is an out parameter. Callers
            // therefore get null rather than a completion object when no usable filter was given.
            processCompleted = null;

            // Only the first element is tested. A null list, an empty list (where FirstOrDefault
            // yields null) and a list whose first entry is null all leave here, and none of them
            // falls back to the unfiltered query.
            if (filterTrainingTypeList == null || filterTrainingTypeList.FirstOrDefault() == null) return statsList;

            // Projects each training type to its InternalId in list order and keeps duplicates.
            // For example, three selected types give a three-Guid list.
            IList<Guid> inputTrainingTypeGuidList = filterTrainingTypeList.Select(e => e.InternalId).ToList();
            // Builds the query object on the same entity manager from the Guid list. The using
            // block disposes it once the statistics call returns or throws.
            using (var spQueryTrainingType = new SPQueryByTrainingTypeId(this.m_EntityManager, inputTrainingTypeGuidList))
            {
                // The call must stay inside the using block, because it reads Instance.QueryId
                // from an object that is disposed as soon as the block ends. The function constant
                // is passed alongside that id.
                dwStatisticsTraining.GetStatisticsOfHeads(this.m_EntityManager,
                    dwStatisticsTraining.s_DueCountSP_GetStatisticsOfHeadsByNextDue,
                    dwStatisticDefinitions.s_SqlFunction_dwRequiredTrainingFilterBySPQueryTrainingType, spQueryTrainingType.Instance.QueryId,
                    out statsList, out processCompleted);
            }

            // Holds the list assigned by GetStatisticsOfHeads, not the empty placeholder created
            // at the top.
            return statsList;
        }

        /// <summary>
        /// TBD counterpart of the filtered heads query. It has the same guard, Guid projection and
        /// disposable query scope, with the heads TBD constant in place of the NextDue one.
        /// </summary>
        public IList<dwStatisticsTraining> GetTrainingStatisticsOfHeadsByTBD(IList<TrainingType> filterTrainingTypeList, out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsTraining> statsList = new List<dwStatisticsTraining>(0);
            processCompleted = null;

            // A null or empty filter list yields an empty result and a null processCompleted
            // instead of the unfiltered TBD statistics.
            if (filterTrainingTypeList == null || filterTrainingTypeList.FirstOrDefault() == null) return statsList;

            IList<Guid> inputTrainingTypeGuidList = filterTrainingTypeList.Select(e => e.InternalId).ToList();
            // Disposed at the end of the block, after GetStatisticsOfHeads has used its QueryId.
            using (var spQueryTrainingType = new SPQueryByTrainingTypeId(this.m_EntityManager, inputTrainingTypeGuidList))
            {
                dwStatisticsTraining.GetStatisticsOfHeads(this.m_EntityManager,
                    dwStatisticsTraining.s_DueCountSP_GetStatisticsOfHeadsByTBD,
                    dwStatisticDefinitions.s_SqlFunction_dwRequiredTrainingFilterBySPQueryTrainingType, spQueryTrainingType.Instance.QueryId,
                    out statsList, out processCompleted);
            }

            // On the main path this is the list GetStatisticsOfHeads assigned through its out
            // parameter.
            return statsList;
        }
        #endregion


        #region GetStatistics of Employee's Heads and Orgs

        /// <summary>
        /// Heads-and-orgs grouping, NextDue, unfiltered. It forwards to GetStatisticsOfHeadsAndOrgs
        /// and returns the list that call assigns.
        /// </summary>
        public IList<dwStatisticsTraining> GetTrainingStatisticsOfHeadsAndOrgsByNextDue(out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsTraining> statsList;
            dwStatisticsTraining.GetStatisticsOfHeadsAndOrgs(this.m_EntityManager, dwStatisticsTraining.s_DueCountSP_GetStatisticsOfHeadsAndOrgsByNextDue,
                                out statsList, out processCompleted);
            return statsList;
        }

        /// <summary>
        /// TBD variant of the unfiltered heads-and-orgs query; only the constant differs from the
        /// method above.
        /// </summary>
        public IList<dwStatisticsTraining> GetTrainingStatisticsOfHeadsAndOrgsByTBD(out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsTraining> statsList;
            dwStatisticsTraining.GetStatisticsOfHeadsAndOrgs(this.m_EntityManager, dwStatisticsTraining.s_DueCountSP_GetStatisticsOfHeadsAndOrgsByTBD,
                                out statsList, out processCompleted);
            return statsList;
        }

        /// <summary>
        /// Filtered heads-and-orgs query by NextDue. It uses the same guard and scoped query object
        /// as the filtered heads methods.
        /// </summary>
        public IList<dwStatisticsTraining> GetTrainingStatisticsOfHeadsAndOrgsByNextDue(IList<TrainingType> filterTrainingTypeList, out dwProcessCompleted processCompleted)
        {
            // Placeholder returned only when the guard below fires.
            IList<dwStatisticsTraining> statsList = new List<dwStatisticsTraining>(0);
            processCompleted = null;

            // Returns before any query object is created, so an empty filter never builds an
            // SPQueryByTrainingTypeId.
            if (filterTrainingTypeList == null || filterTrainingTypeList.FirstOrDefault() == null) return statsList;

            // Guids are passed in the order of the input list; nothing here removes duplicates or
            // checks InternalId values.
            IList<Guid> inputTrainingTypeGuidList = filterTrainingTypeList.Select(e => e.InternalId).ToList();
            using (var spQueryTrainingType = new SPQueryByTrainingTypeId(this.m_EntityManager, inputTrainingTypeGuidList))
            {
                // Passes the heads-and-orgs NextDue constant with the shared filter function
                // constant. Every filtered method in the class passes that same function constant,
                // whatever the grouping or entity type.
                dwStatisticsTraining.GetStatisticsOfHeadsAndOrgs(this.m_EntityManager,
                    dwStatisticsTraining.s_DueCountSP_GetStatisticsOfHeadsAndOrgsByNextDue,
                    dwStatisticDefinitions.s_SqlFunction_dwRequiredTrainingFilterBySPQueryTrainingType, spQueryTrainingType.Instance.QueryId,
                    out statsList, out processCompleted);
            }

            return statsList;
        }

        /// <summary>
        /// TBD form of the filtered heads-and-orgs query. Its guard and query scope match the
        /// NextDue form.
        /// </summary>
        public IList<dwStatisticsTraining> GetTrainingStatisticsOfHeadsAndOrgsByTBD(IList<TrainingType> filterTrainingTypeList, out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsTraining> statsList = new List<dwStatisticsTraining>(0);
            // Needed because the early return below would otherwise leave this out parameter
            // unassigned.
            processCompleted = null;

            if (filterTrainingTypeList == null || filterTrainingTypeList.FirstOrDefault() == null) return statsList;

            IList<Guid> inputTrainingTypeGuidList = filterTrainingTypeList.Select(e => e.InternalId).ToList();
            // A new query object is created for each call; none is cached in a field, so separate
            // calls each get their own QueryId source.
            using (var spQueryTrainingType = new SPQueryByTrainingTypeId(this.m_EntityManager, inputTrainingTypeGuidList))
            {
                // QueryId is read while the query object is still undisposed, inside the using
                // scope.
                dwStatisticsTraining.GetStatisticsOfHeadsAndOrgs(this.m_EntityManager,
                    dwStatisticsTraining.s_DueCountSP_GetStatisticsOfHeadsAndOrgsByTBD,
                    dwStatisticDefinitions.s_SqlFunction_dwRequiredTrainingFilterBySPQueryTrainingType, spQueryTrainingType.Instance.QueryId,
                    out statsList, out processCompleted);
            }

            return statsList;
        }
        #endregion

        #region GetStatistics of Employee's Orgs

        /// <summary>
        /// Orgs grouping, NextDue, unfiltered. This grouping exists only for training statistics in
        /// this class.
        /// </summary>
        public IList<dwStatisticsTraining> GetTrainingStatisticsOfOrgsByNextDue(out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsTraining> statsList;
            dwStatisticsTraining.GetStatisticsOfOrgs(this.m_EntityManager, dwStatisticsTraining.s_DueCountSP_GetStatisticsOfOrgsByNextDue,
                                out statsList, out processCompleted);
            return statsList;
        }

        /// <summary>
        /// Orgs grouping, TBD, unfiltered; it is identical to the previous method apart from the
        /// constant.
        /// </summary>
        public IList<dwStatisticsTraining> GetTrainingStatisticsOfOrgsByTBD(out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsTraining> statsList;
            dwStatisticsTraining.GetStatisticsOfOrgs(this.m_EntityManager, dwStatisticsTraining.s_DueCountSP_GetStatisticsOfOrgsByTBD,
                                out statsList, out processCompleted);
            return statsList;
        }

        /// <summary>
        /// Filtered orgs query by NextDue. No rows are filtered in this method itself; it only
        /// builds the query id and returns the list GetStatisticsOfOrgs assigns.
        /// </summary>
        public IList<dwStatisticsTraining> GetTrainingStatisticsOfOrgsByNextDue(IList<TrainingType> filterTrainingTypeList, out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsTraining> statsList = new List<dwStatisticsTraining>(0);
            processCompleted = null;

            // For example, an empty TrainingType list gives FirstOrDefault() == null, so the
            // method returns an empty list without calling GetStatisticsOfOrgs.
            if (filterTrainingTypeList == null || filterTrainingTypeList.FirstOrDefault() == null) return statsList;

            IList<Guid> inputTrainingTypeGuidList = filterTrainingTypeList.Select(e => e.InternalId).ToList();
            using (var spQueryTrainingType = new SPQueryByTrainingTypeId(this.m_EntityManager, inputTrainingTypeGuidList))
            {
                // The orgs NextDue constant, the shared function constant and the live QueryId
                // together select the filtered orgs statistics.
                dwStatisticsTraining.GetStatisticsOfOrgs(this.m_EntityManager,
                    dwStatisticsTraining.s_DueCountSP_GetStatisticsOfOrgsByNextDue,
                    dwStatisticDefinitions.s_SqlFunction_dwRequiredTrainingFilterBySPQueryTrainingType, spQueryTrainingType.Instance.QueryId,
                    out statsList, out processCompleted);
            }

            return statsList;
        }

        /// <summary>
        /// TBD counterpart of the filtered orgs query.
        /// </summary>
        public IList<dwStatisticsTraining> GetTrainingStatisticsOfOrgsByTBD(IList<TrainingType> filterTrainingTypeList, out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsTraining> statsList = new List<dwStatisticsTraining>(0);
            processCompleted = null;

            // Same guard as every filtered overload: a null list or a null first entry ends the
            // call with an empty result.
            if (filterTrainingTypeList == null || filterTrainingTypeList.FirstOrDefault() == null) return statsList;

            IList<Guid> inputTrainingTypeGuidList = filterTrainingTypeList.Select(e => e.InternalId).ToList();
            using (var spQueryTrainingType = new SPQueryByTrainingTypeId(this.m_EntityManager, inputTrainingTypeGuidList))
            {
                // Passes the orgs TBD constant. The id and function constant are the same pair
                // every filtered method builds.
                dwStatisticsTraining.GetStatisticsOfOrgs(this.m_EntityManager,
                    dwStatisticsTraining.s_DueCountSP_GetStatisticsOfOrgsByTBD,
                    dwStatisticDefinitions.s_SqlFunction_dwRequiredTrainingFilterBySPQueryTrainingType, spQueryTrainingType.Instance.QueryId,
                    out statsList, out processCompleted);
            }

            return statsList;
        }
        #endregion

        #region GetStatistics of Employee's Supervisors

        /// <summary>
        /// Supervisors grouping, NextDue, unfiltered. The entity manager and the constant are its
        /// only inputs.
        /// </summary>
        public IList<dwStatisticsTraining> GetTrainingStatisticsOfSupervisorsByNextDue(out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsTraining> statsList;
            dwStatisticsTraining.GetStatisticsOfSupervisors(this.m_EntityManager, dwStatisticsTraining.s_DueCountSP_GetStatisticsOfSupervisorsByNextDue,
                                out statsList, out processCompleted);
            return statsList;
        }

        /// <summary>
        /// Supervisors grouping, TBD, unfiltered; the results come straight from
        /// GetStatisticsOfSupervisors.
        /// </summary>
        public IList<dwStatisticsTraining> GetTrainingStatisticsOfSupervisorsByTBD(out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsTraining> statsList;
            dwStatisticsTraining.GetStatisticsOfSupervisors(this.m_EntityManager, dwStatisticsTraining.s_DueCountSP_GetStatisticsOfSupervisorsByTBD,
                                out statsList, out processCompleted);
            return statsList;
        }

        /// <summary>
        /// Filtered supervisors query by NextDue. processCompleted stays null only on the guard
        /// path; otherwise GetStatisticsOfSupervisors assigns it through its out parameter.
        /// </summary>
        public IList<dwStatisticsTraining> GetTrainingStatisticsOfSupervisorsByNextDue(IList<TrainingType> filterTrainingTypeList, out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsTraining> statsList = new List<dwStatisticsTraining>(0);
            processCompleted = null;

            if (filterTrainingTypeList == null || filterTrainingTypeList.FirstOrDefault() == null) return statsList;

            // Example: two training types give two Guids, and both go into one
            // SPQueryByTrainingTypeId.
            IList<Guid> inputTrainingTypeGuidList = filterTrainingTypeList.Select(e => e.InternalId).ToList();
            using (var spQueryTrainingType = new SPQueryByTrainingTypeId(this.m_EntityManager, inputTrainingTypeGuidList))
            {
                // Runs inside the using scope so the query object is not yet disposed when its
                // QueryId is read.
                dwStatisticsTraining.GetStatisticsOfSupervisors(this.m_EntityManager,
                    dwStatisticsTraining.s_DueCountSP_GetStatisticsOfSupervisorsByNextDue,
                    dwStatisticDefinitions.s_SqlFunction_dwRequiredTrainingFilterBySPQueryTrainingType, spQueryTrainingType.Instance.QueryId,
                    out statsList, out processCompleted);
            }

            return statsList;
        }

        /// <summary>
        /// TBD counterpart of the filtered supervisors query.
        /// </summary>
        public IList<dwStatisticsTraining> GetTrainingStatisticsOfSupervisorsByTBD(IList<TrainingType> filterTrainingTypeList, out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsTraining> statsList = new List<dwStatisticsTraining>(0);
            processCompleted = null;

            if (filterTrainingTypeList == null || filterTrainingTypeList.FirstOrDefault() == null) return statsList;

            IList<Guid> inputTrainingTypeGuidList = filterTrainingTypeList.Select(e => e.InternalId).ToList();
            using (var spQueryTrainingType = new SPQueryByTrainingTypeId(this.m_EntityManager, inputTrainingTypeGuidList))
            {
                // Passes the supervisors TBD constant with the same function constant and QueryId
                // pair.
                dwStatisticsTraining.GetStatisticsOfSupervisors(this.m_EntityManager,
                    dwStatisticsTraining.s_DueCountSP_GetStatisticsOfSupervisorsByTBD,
                    dwStatisticDefinitions.s_SqlFunction_dwRequiredTrainingFilterBySPQueryTrainingType, spQueryTrainingType.Instance.QueryId,
                    out statsList, out processCompleted);
            }

            return statsList;
        }
        #endregion

        #region GetStatistics of Employee's Supervisors and Orgs

        /// <summary>
        /// Supervisors-and-orgs grouping, NextDue, unfiltered. It forwards to
        /// GetStatisticsOfSupervisorsAndOrgs.
        /// </summary>
        public IList<dwStatisticsTraining> GetTrainingStatisticsOfSupervisorsAndOrgsByNextDue(out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsTraining> statsList;
            dwStatisticsTraining.GetStatisticsOfSupervisorsAndOrgs(this.m_EntityManager, dwStatisticsTraining.s_DueCountSP_GetStatisticsOfSupervisorsAndOrgsByNextDue,
                                out statsList, out processCompleted);
            return statsList;
        }

        /// <summary>
        /// Supervisors-and-orgs grouping, TBD, unfiltered; only the constant separates it from the
        /// method above.
        /// </summary>
        public IList<dwStatisticsTraining> GetTrainingStatisticsOfSupervisorsAndOrgsByTBD(out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsTraining> statsList;
            dwStatisticsTraining.GetStatisticsOfSupervisorsAndOrgs(this.m_EntityManager, dwStatisticsTraining.s_DueCountSP_GetStatisticsOfSupervisorsAndOrgsByTBD,
                                out statsList, out processCompleted);
            return statsList;
        }

        /// <summary>
        /// Filtered supervisors-and-orgs query by NextDue, with the same guard, Guid projection and
        /// disposable query as the other filtered overloads.
        /// </summary>
        public IList<dwStatisticsTraining> GetTrainingStatisticsOfSupervisorsAndOrgsByNextDue(IList<TrainingType> filterTrainingTypeList, out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsTraining> statsList = new List<dwStatisticsTraining>(0);
            processCompleted = null;

            // An empty or null filter list returns the empty placeholder and a null
            // processCompleted.
            if (filterTrainingTypeList == null || filterTrainingTypeList.FirstOrDefault() == null) return statsList;

            IList<Guid> inputTrainingTypeGuidList = filterTrainingTypeList.Select(e => e.InternalId).ToList();
            using (var spQueryTrainingType = new SPQueryByTrainingTypeId(this.m_EntityManager, inputTrainingTypeGuidList))
            {
                // The query object's id is consumed here, before the using block disposes it.
                dwStatisticsTraining.GetStatisticsOfSupervisorsAndOrgs(this.m_EntityManager,
                    dwStatisticsTraining.s_DueCountSP_GetStatisticsOfSupervisorsAndOrgsByNextDue,
                    dwStatisticDefinitions.s_SqlFunction_dwRequiredTrainingFilterBySPQueryTrainingType, spQueryTrainingType.Instance.QueryId,
                    out statsList, out processCompleted);
            }

            return statsList;
        }

        /// <summary>
        /// TBD counterpart of the filtered supervisors-and-orgs query, the last training-statistics
        /// method.
        /// </summary>
        public IList<dwStatisticsTraining> GetTrainingStatisticsOfSupervisorsAndOrgsByTBD(IList<TrainingType> filterTrainingTypeList, out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsTraining> statsList = new List<dwStatisticsTraining>(0);
            processCompleted = null;

            if (filterTrainingTypeList == null || filterTrainingTypeList.FirstOrDefault() == null) return statsList;

            IList<Guid> inputTrainingTypeGuidList = filterTrainingTypeList.Select(e => e.InternalId).ToList();
            using (var spQueryTrainingType = new SPQueryByTrainingTypeId(this.m_EntityManager, inputTrainingTypeGuidList))
            {
                // Passes the supervisors-and-orgs TBD constant with the shared filter pair.
                dwStatisticsTraining.GetStatisticsOfSupervisorsAndOrgs(this.m_EntityManager,
                    dwStatisticsTraining.s_DueCountSP_GetStatisticsOfSupervisorsAndOrgsByTBD,
                    dwStatisticDefinitions.s_SqlFunction_dwRequiredTrainingFilterBySPQueryTrainingType, spQueryTrainingType.Instance.QueryId,
                    out statsList, out processCompleted);
            }

            return statsList;
        }
        #endregion

        #region GetStatistics of Employee's Heads

        /// <summary>
        /// Employee-row counterpart of the training heads query for NextDue. It goes through
        /// dwStatisticsEmployee and that class's own constant and returns dwStatisticsEmployee
        /// items.
        /// </summary>
        public IList<dwStatisticsEmployee> GetEmployeeStatisticsOfHeadsByNextDue(out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsEmployee> statsList;
            dwStatisticsEmployee.GetStatisticsOfHeads(this.m_EntityManager, dwStatisticsEmployee.s_DueCountSP_GetStatisticsOfHeadsByNextDue,
                                out statsList, out processCompleted);
            return statsList;
        }

        /// <summary>
        /// Employee heads query, TBD, unfiltered; the out list and processCompleted are passed back
        /// unchanged.
        /// </summary>
        public IList<dwStatisticsEmployee> GetEmployeeStatisticsOfHeadsByTBD(out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsEmployee> statsList;
            dwStatisticsEmployee.GetStatisticsOfHeads(this.m_EntityManager, dwStatisticsEmployee.s_DueCountSP_GetStatisticsOfHeadsByTBD,
                                out statsList, out processCompleted);
            return statsList;
        }

        /// <summary>
        /// Filtered employee heads query by NextDue. It gets the same training-type function
        /// constant and query id as the training methods, so both entity types are filtered by
        /// TrainingType.
        /// </summary>
        public IList<dwStatisticsEmployee> GetEmployeeStatisticsOfHeadsByNextDue(IList<TrainingType> filterTrainingTypeList, out dwProcessCompleted processCompleted)
        {
            // Typed as dwStatisticsEmployee; returned only if the guard below fires.
            IList<dwStatisticsEmployee> statsList = new List<dwStatisticsEmployee>(0);
            processCompleted = null;

            // The guard is identical to the training overloads: a null list or a null first entry
            // returns an empty list at once.
            if (filterTrainingTypeList == null || filterTrainingTypeList.FirstOrDefault() == null) return statsList;

            IList<Guid> inputTrainingTypeGuidList = filterTrainingTypeList.Select(e => e.InternalId).ToList();
            using (var spQueryTrainingType = new SPQueryByTrainingTypeId(this.m_EntityManager, inputTrainingTypeGuidList))
            {
                // Passes the employee heads NextDue constant from dwStatisticsEmployee and the
                // function constant from dwStatisticDefinitions.
                dwStatisticsEmployee.GetStatisticsOfHeads(this.m_EntityManager,
                    dwStatisticsEmployee.s_DueCountSP_GetStatisticsOfHeadsByNextDue,
                    dwStatisticDefinitions.s_SqlFunction_dwRequiredTrainingFilterBySPQueryTrainingType, spQueryTrainingType.Instance.QueryId,
                    out statsList, out processCompleted);
            }

            return statsList;
        }

        /// <summary>
        /// TBD counterpart of the filtered employee heads query.
        /// </summary>
        public IList<dwStatisticsEmployee> GetEmployeeStatisticsOfHeadsByTBD(IList<TrainingType> filterTrainingTypeList, out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsEmployee> statsList = new List<dwStatisticsEmployee>(0);
            processCompleted = null;

            if (filterTrainingTypeList == null || filterTrainingTypeList.FirstOrDefault() == null) return statsList;

            IList<Guid> inputTrainingTypeGuidList = filterTrainingTypeList.Select(e => e.InternalId).ToList();
            // Disposed once GetStatisticsOfHeads returns or throws.
            using (var spQueryTrainingType = new SPQueryByTrainingTypeId(this.m_EntityManager, inputTrainingTypeGuidList))
            {
                dwStatisticsEmployee.GetStatisticsOfHeads(this.m_EntityManager,
                    dwStatisticsEmployee.s_DueCountSP_GetStatisticsOfHeadsByTBD,
                    dwStatisticDefinitions.s_SqlFunction_dwRequiredTrainingFilterBySPQueryTrainingType, spQueryTrainingType.Instance.QueryId,
                    out statsList, out processCompleted);
            }

            return statsList;
        }
        #endregion


        #region GetStatistics of Employee's Heads and Orgs

        /// <summary>
        /// Employee heads-and-orgs grouping, NextDue, unfiltered.
        /// </summary>
        public IList<dwStatisticsEmployee> GetEmployeeStatisticsOfHeadsAndOrgsByNextDue(out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsEmployee> statsList;
            dwStatisticsEmployee.GetStatisticsOfHeadsAndOrgs(this.m_EntityManager, dwStatisticsEmployee.s_DueCountSP_GetStatisticsOfHeadsAndOrgsByNextDue,
                                out statsList, out processCompleted);
            return statsList;
        }

        /// <summary>
        /// Employee heads-and-orgs grouping, TBD, unfiltered.
        /// </summary>
        public IList<dwStatisticsEmployee> GetEmployeeStatisticsOfHeadsAndOrgsByTBD(out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsEmployee> statsList;
            dwStatisticsEmployee.GetStatisticsOfHeadsAndOrgs(this.m_EntityManager, dwStatisticsEmployee.s_DueCountSP_GetStatisticsOfHeadsAndOrgsByTBD,
                                out statsList, out processCompleted);
            return statsList;
        }

        /// <summary>
        /// Filtered employee heads-and-orgs query by NextDue, using the same guard and query scope
        /// as the other filtered methods.
        /// </summary>
        public IList<dwStatisticsEmployee> GetEmployeeStatisticsOfHeadsAndOrgsByNextDue(IList<TrainingType> filterTrainingTypeList, out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsEmployee> statsList = new List<dwStatisticsEmployee>(0);
            processCompleted = null;

            if (filterTrainingTypeList == null || filterTrainingTypeList.FirstOrDefault() == null) return statsList;

            // Guids keep the input order, and duplicates are passed along as they are.
            IList<Guid> inputTrainingTypeGuidList = filterTrainingTypeList.Select(e => e.InternalId).ToList();
            using (var spQueryTrainingType = new SPQueryByTrainingTypeId(this.m_EntityManager, inputTrainingTypeGuidList))
            {
                // The call must stay inside the using block, where the query object's QueryId is
                // still available.
                dwStatisticsEmployee.GetStatisticsOfHeadsAndOrgs(this.m_EntityManager,
                    dwStatisticsEmployee.s_DueCountSP_GetStatisticsOfHeadsAndOrgsByNextDue,
                    dwStatisticDefinitions.s_SqlFunction_dwRequiredTrainingFilterBySPQueryTrainingType, spQueryTrainingType.Instance.QueryId,
                    out statsList, out processCompleted);
            }

            return statsList;
        }

        /// <summary>
        /// TBD counterpart of the filtered employee heads-and-orgs query.
        /// </summary>
        public IList<dwStatisticsEmployee> GetEmployeeStatisticsOfHeadsAndOrgsByTBD(IList<TrainingType> filterTrainingTypeList, out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsEmployee> statsList = new List<dwStatisticsEmployee>(0);
            processCompleted = null;

            if (filterTrainingTypeList == null || filterTrainingTypeList.FirstOrDefault() == null) return statsList;

            IList<Guid> inputTrainingTypeGuidList = filterTrainingTypeList.Select(e => e.InternalId).ToList();
            using (var spQueryTrainingType = new SPQueryByTrainingTypeId(this.m_EntityManager, inputTrainingTypeGuidList))
            {
                // Passes the employee heads-and-orgs TBD constant with the shared filter pair.
                dwStatisticsEmployee.GetStatisticsOfHeadsAndOrgs(this.m_EntityManager,
                    dwStatisticsEmployee.s_DueCountSP_GetStatisticsOfHeadsAndOrgsByTBD,
                    dwStatisticDefinitions.s_SqlFunction_dwRequiredTrainingFilterBySPQueryTrainingType, spQueryTrainingType.Instance.QueryId,
                    out statsList, out processCompleted);
            }

            return statsList;
        }
        #endregion

        #region GetStatistics of Employee's Supervisors

        /// <summary>
        /// Employee supervisors grouping, NextDue, unfiltered. Like all employee methods it has no
        /// Orgs-only sibling.
        /// </summary>
        public IList<dwStatisticsEmployee> GetEmployeeStatisticsOfSupervisorsByNextDue(out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsEmployee> statsList;
            dwStatisticsEmployee.GetStatisticsOfSupervisors(this.m_EntityManager, dwStatisticsEmployee.s_DueCountSP_GetStatisticsOfSupervisorsByNextDue,
                                out statsList, out processCompleted);
            return statsList;
        }

        /// <summary>
        /// Employee supervisors grouping, TBD, unfiltered.
        /// </summary>
        public IList<dwStatisticsEmployee> GetEmployeeStatisticsOfSupervisorsByTBD(out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsEmployee> statsList;
            dwStatisticsEmployee.GetStatisticsOfSupervisors(this.m_EntityManager, dwStatisticsEmployee.s_DueCountSP_GetStatisticsOfSupervisorsByTBD,
                                out statsList, out processCompleted);
            return statsList;
        }

        /// <summary>
        /// Filtered employee supervisors query by NextDue. processCompleted is null only when the
        /// guard fires.
        /// </summary>
        public IList<dwStatisticsEmployee> GetEmployeeStatisticsOfSupervisorsByNextDue(IList<TrainingType> filterTrainingTypeList, out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsEmployee> statsList = new List<dwStatisticsEmployee>(0);
            processCompleted = null;

            if (filterTrainingTypeList == null || filterTrainingTypeList.FirstOrDefault() == null) return statsList;

            IList<Guid> inputTrainingTypeGuidList = filterTrainingTypeList.Select(e => e.InternalId).ToList();
            // A fresh query object per call; nothing is kept between calls.
            using (var spQueryTrainingType = new SPQueryByTrainingTypeId(this.m_EntityManager, inputTrainingTypeGuidList))
            {
                dwStatisticsEmployee.GetStatisticsOfSupervisors(this.m_EntityManager,
                    dwStatisticsEmployee.s_DueCountSP_GetStatisticsOfSupervisorsByNextDue,
                    dwStatisticDefinitions.s_SqlFunction_dwRequiredTrainingFilterBySPQueryTrainingType, spQueryTrainingType.Instance.QueryId,
                    out statsList, out processCompleted);
            }

            return statsList;
        }

        /// <summary>
        /// TBD counterpart of the filtered employee supervisors query.
        /// </summary>
        public IList<dwStatisticsEmployee> GetEmployeeStatisticsOfSupervisorsByTBD(IList<TrainingType> filterTrainingTypeList, out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsEmployee> statsList = new List<dwStatisticsEmployee>(0);
            processCompleted = null;

            if (filterTrainingTypeList == null || filterTrainingTypeList.FirstOrDefault() == null) return statsList;

            IList<Guid> inputTrainingTypeGuidList = filterTrainingTypeList.Select(e => e.InternalId).ToList();
            using (var spQueryTrainingType = new SPQueryByTrainingTypeId(this.m_EntityManager, inputTrainingTypeGuidList))
            {
                // Passes the employee supervisors TBD constant; the id is read before disposal.
                dwStatisticsEmployee.GetStatisticsOfSupervisors(this.m_EntityManager,
                    dwStatisticsEmployee.s_DueCountSP_GetStatisticsOfSupervisorsByTBD,
                    dwStatisticDefinitions.s_SqlFunction_dwRequiredTrainingFilterBySPQueryTrainingType, spQueryTrainingType.Instance.QueryId,
                    out statsList, out processCompleted);
            }

            return statsList;
        }
        #endregion

        #region GetStatistics of Employee's Supervisors and Orgs

        /// <summary>
        /// Employee supervisors-and-orgs grouping, NextDue, unfiltered.
        /// </summary>
        public IList<dwStatisticsEmployee> GetEmployeeStatisticsOfSupervisorsAndOrgsByNextDue(out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsEmployee> statsList;
            dwStatisticsEmployee.GetStatisticsOfSupervisorsAndOrgs(this.m_EntityManager, dwStatisticsEmployee.s_DueCountSP_GetStatisticsOfSupervisorsAndOrgsByNextDue,
                                out statsList, out processCompleted);
            return statsList;
        }

        /// <summary>
        /// Employee supervisors-and-orgs grouping, TBD, unfiltered.
        /// </summary>
        public IList<dwStatisticsEmployee> GetEmployeeStatisticsOfSupervisorsAndOrgsByTBD(out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsEmployee> statsList;
            dwStatisticsEmployee.GetStatisticsOfSupervisorsAndOrgs(this.m_EntityManager, dwStatisticsEmployee.s_DueCountSP_GetStatisticsOfSupervisorsAndOrgsByTBD,
                                out statsList, out processCompleted);
            return statsList;
        }

        /// <summary>
        /// Filtered employee supervisors-and-orgs query by NextDue. It has the same guard and query
        /// scope as every other filtered overload.
        /// </summary>
        public IList<dwStatisticsEmployee> GetEmployeeStatisticsOfSupervisorsAndOrgsByNextDue(IList<TrainingType> filterTrainingTypeList, out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsEmployee> statsList = new List<dwStatisticsEmployee>(0);
            processCompleted = null;

            // Returns the empty placeholder without creating a query object when the filter list
            // is null, empty or starts with null.
            if (filterTrainingTypeList == null || filterTrainingTypeList.FirstOrDefault() == null) return statsList;

            IList<Guid> inputTrainingTypeGuidList = filterTrainingTypeList.Select(e => e.InternalId).ToList();
            using (var spQueryTrainingType = new SPQueryByTrainingTypeId(this.m_EntityManager, inputTrainingTypeGuidList))
            {
                dwStatisticsEmployee.GetStatisticsOfSupervisorsAndOrgs(this.m_EntityManager,
                    dwStatisticsEmployee.s_DueCountSP_GetStatisticsOfSupervisorsAndOrgsByNextDue,
                    dwStatisticDefinitions.s_SqlFunction_dwRequiredTrainingFilterBySPQueryTrainingType, spQueryTrainingType.Instance.QueryId,
                    out statsList, out processCompleted);
            }

            return statsList;
        }

        /// <summary>
        /// TBD counterpart of the filtered employee supervisors-and-orgs query, and the last of the
        /// 36 forwarders.
        /// </summary>
        public IList<dwStatisticsEmployee> GetEmployeeStatisticsOfSupervisorsAndOrgsByTBD(IList<TrainingType> filterTrainingTypeList, out dwProcessCompleted processCompleted)
        {
            IList<dwStatisticsEmployee> statsList = new List<dwStatisticsEmployee>(0);
            processCompleted = null;

            if (filterTrainingTypeList == null || filterTrainingTypeList.FirstOrDefault() == null) return statsList;

            IList<Guid> inputTrainingTypeGuidList = filterTrainingTypeList.Select(e => e.InternalId).ToList();
            // The using block disposes this query object after the call below, even if that call
            // throws.
            using (var spQueryTrainingType = new SPQueryByTrainingTypeId(this.m_EntityManager, inputTrainingTypeGuidList))
            {
                // Passes the employee supervisors-and-orgs TBD constant with the shared function
                // constant and the live QueryId.
                dwStatisticsEmployee.GetStatisticsOfSupervisorsAndOrgs(this.m_EntityManager,
                    dwStatisticsEmployee.s_DueCountSP_GetStatisticsOfSupervisorsAndOrgsByTBD,
                    dwStatisticDefinitions.s_SqlFunction_dwRequiredTrainingFilterBySPQueryTrainingType, spQueryTrainingType.Instance.QueryId,
                    out statsList, out processCompleted);
            }

            // Holds the list GetStatisticsOfSupervisorsAndOrgs assigned, not the placeholder
            // created at the top.
            return statsList;
        }
        #endregion
    }
}
