/*
 * Builds one AccountabilityMasterDetail per person supplied by a pre-fetcher, combining
 * organisation, supervisor, current employment, curricula, employments and tracking details.
 * FetchAll first runs the pre-fetcher to load everything into the shared entity manager, then
 * switches that manager to cache-only queries while records are built, so navigation reads only
 * what the pre-fetch loaded. The previous query strategy is restored in a finally block, even if
 * building a record throws.
 */
using IdeaBlade.EntityModel;
using System.Collections.Generic;
using System.Linq;
using DordaDor.ThirdParty.IdeaBlade;
using DordaDor.Core;
using IdeaBlade.Core;
using DomainModelControlledDocuments;
using DordaDor.Core.Serialization;

namespace DomainModel.Fetchers
{
    public class AllEmployeesInfoFetcher
    {
        #region Public Methods


        /// <summary>
        /// The entity manager comes from the pre-fetcher, so the cache-only switch applies to the
        /// same cache the pre-fetch filled.
        /// </summary>
        public AllEmployeesInfoFetcher(AllEmployeesInfoPreFetcher preFetcher)
        {
            m_PreFetcher = preFetcher;
            m_EntityManager = m_PreFetcher.EntityManager;
        }


        public IList<AccountabilityMasterDetail> FetchAll()
        {
            IList<AccountabilityMasterDetail> lstDetails = new List<AccountabilityMasterDetail>();
            // Must run before the strategy switch; once CacheOnly is set, queries no longer reach
            // the data source.
            m_PreFetcher.PreFetch();

            DomainModelEntityManager partialMgr = m_EntityManager;
            QueryStrategy origStrategy = partialMgr.DefaultQueryStrategy;
            try
            {
                partialMgr.DefaultQueryStrategy = QueryStrategy.CacheOnly;

                IList<Person> lstPersons = m_PreFetcher.Persons;

                foreach (Person person in lstPersons)
                {
                    AccountabilityMasterDetail accPerson = CreateData(person);
                    lstDetails.Add(accPerson);
                }
            }
            finally
            {
                partialMgr.DefaultQueryStrategy = origStrategy;
            }
            return lstDetails;
        }

        #endregion Public Methods

        #region Private Method

        /// <summary>
        /// Details are added in a fixed order: curricula first, then every employment, then
        /// tracking details. Curricula are reached through the employee's curriculum relations,
        /// while Employment holds only the current version.
        /// </summary>
        private AccountabilityMasterDetail CreateData(Person person)
        {
            AccountabilityMasterDetail master = new AccountabilityMasterDetail();

            master.Person = person;
            master.Organisation = person.Organisation;
            master.Supervisor = person.GetSupervisor();
            master.Employment = person.VersionableEmployment.Current;

            IList<Curriculum> lstCur = person.Employee.Curriculums.Select<RelEmployeeCurriculum, Curriculum>(rel => rel.Curriculum).ToList();
            foreach (Curriculum cur in lstCur)
            {
                master.AddDetail(cur);
            }

            IList<Employment> lstEmp = person.Employments;
            foreach (Employment emp in lstEmp)
            {
                master.AddDetail(emp);
            }

            IList<TrackingDetail> lstTD = person.TrackingDetails;
            foreach (TrackingDetail td in lstTD)
            {
                master.AddDetail(td);
            }
            return master;
        }

        #endregion Private Method

        #region Private Fields

        private DomainModelEntityManager m_EntityManager;
        private AllEmployeesInfoPreFetcher m_PreFetcher;

        #endregion Private Fields
    }
}
