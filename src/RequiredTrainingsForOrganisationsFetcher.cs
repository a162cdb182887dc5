/*
 * Collects each employee who has training links and a person across a set of organisations,
 * together with that employee's trainings. PreFetch loads organisations, employments, persons,
 * employees and trainings, with their related entities, into the entity manager's cache. Fetch
 * runs PreFetch when it has not run yet or when asked to. It then walks each organisation, and
 * optionally its sub-organisation tree, using cache-only queries. Process appends one
 * RequiredTrainingsForEmployee per qualifying employee to a shared list, which Fetch clears and
 * returns, so every call hands back the same list object.
 */
using System.Collections.Generic;
using System.Linq;
using IdeaBlade.EntityModel;

namespace DomainModel
{
    public class RequiredTrainingsForOrganisationsFetcher
    {
        private DomainModelEntityManager m_EntityManager;
        private IList<Organisation> m_Organisations;
        /// <summary>
        /// Set by PreFetch so later Fetch calls can skip reloading.
        /// </summary>
        private bool m_PreFetched;

        public IList<Organisation> Organisations
        {
            get { return m_Organisations; }
            set { m_Organisations = value; }
        }

        /// <summary>
        /// Shared result list that each Fetch clears; a list returned by an earlier call changes
        /// when Fetch runs again.
        /// </summary>
        private IList<RequiredTrainingsForEmployee> m_ReqTrainings = new List<RequiredTrainingsForEmployee>();

        public RequiredTrainingsForOrganisationsFetcher(DomainModelEntityManager entMgr, IList<Organisation> orgs)
        {
            m_EntityManager = entMgr;
            m_Organisations = orgs;
        }

        public void PreFetch()
        {
            // Each query is materialised with ToList only to load the entities and their included
            // relations into the cache; the returned lists are discarded.
            m_EntityManager.GetQuery<Organisation>().Include("SubOrganisationChildren").Include("Employments").ToList();

            m_EntityManager.Employments.Include("Person").Include("Person.Employee")
                .Select(all => all).ToList();
            m_EntityManager.Employees.Include("Trainings").Include("Trainings.Training")
                .Select(all => all).ToList();
            m_EntityManager.Trainings.Include("Employees").Include("Employees.Employee")
                .Select(all => all).ToList();

            m_PreFetched = true;
        }

        public IList<RequiredTrainingsForEmployee> Fetch(bool preFetchAgain, bool includeSubOrganisations)
        {
            if (!m_PreFetched || preFetchAgain)
            {
                PreFetch();
            }
            m_ReqTrainings.Clear();
            // Returns the cleared, empty list for a null or empty organisation list; the prefetch
            // above has still run.
            if (m_Organisations == null || m_Organisations.Count < 1)
                return m_ReqTrainings;
            // Organisations are resolved through a cache-only query, so this loop never goes to
            // the store.
            IList<Organisation> orgCollection = m_Organisations.ToQuery().
                With(QueryStrategy.CacheOnly).ToList();
            foreach (Organisation org in orgCollection)
            {
                RecursiveProcess(org, includeSubOrganisations);
            }

            return m_ReqTrainings;
        }

        public IList<RequiredTrainingsForEmployee> Fetch(bool preFetchAgain)
        {
            return Fetch(preFetchAgain, true);
        }

        /// <summary>
        /// The organisation itself is processed before its children, so records come out in
        /// pre-order: parent first, then each child subtree in collection order.
        /// </summary>
        private void RecursiveProcess(Organisation parent, bool includeSubOrganisations)
        {
            Process(parent);
            if (!includeSubOrganisations)
                return;
            // Reads SubOrganisationChildren through cache-only queries, relying on PreFetch having
            // included that relation.
            IList<SubOrganisation> children = parent.ToQuery()
                .With(QueryStrategy.CacheOnly)
                .Where(o => o.SubOrganisationChildren != null)
                .With(QueryStrategy.CacheOnly)
                .Select(o => o)
                .With(QueryStrategy.CacheOnly)
                .FirstOrNullEntity()
                .SubOrganisationChildren;
            foreach (SubOrganisation so in children)
            {
                // This overload passes true, so every deeper level also descends into its
                // sub-organisations.
                RecursiveProcess(so.Child);
            }
        }

        private void RecursiveProcess(Organisation parent)
        {
            RecursiveProcess(parent, true);
        }

        private void Process(Organisation org)
        {
            if (!HasEmployees(org))
                return;
            IList<Employee> employees = FetchEmployees(org);
            foreach (Employee employee in employees)
            {
                // Employees without training links are skipped, and so are employees whose Person
                // collection is empty, through the cache-only check below.
                if (employee.Trainings == null || employee.Trainings.Count == 0)
                    continue;
                var qEmployee = employee.ToQuery().With(QueryStrategy.CacheOnly);
                Employee emp = qEmployee.Where(e => e.Person != null).Where(e => e.Person.Count != 0).FirstOrDefault();
                if (emp == null)
                    continue;
                RequiredTrainingsForEmployee reqTrain = new RequiredTrainingsForEmployee();
                reqTrain.m_Organisation = org;
                reqTrain.m_Employee = employee;
                // Person is a collection here; its first element becomes m_Person.
                var q = qEmployee.With(QueryStrategy.CacheOnly).Select(e => e.Person);
                var i = q
                    .ToList().FirstOrDefault();
                if (i.Count != 0)
                {
                    reqTrain.m_Person = i.FirstOrDefault();
                }
                reqTrain.m_Trainings = FetchEmployeeTrainings(employee);
                m_ReqTrainings.Add(reqTrain);
            }
        }

        /// <summary>
        /// True only when the cached organisation has a non-null, non-empty Employments collection.
        /// </summary>
        private bool HasEmployees(Organisation org)
        {
            var x = EntityQueryExtensions.ToQuery(org);
            x.QueryStrategy = QueryStrategy.CacheOnly;
            var q1 = from o in x
                     where o.Employments != null
                     select o;
            q1.QueryStrategy = QueryStrategy.CacheOnly;
            var q2 = from o in q1
                     where o.Employments.Count != 0
                     select o;
            Organisation o2 = q2.FirstOrDefault();
            if (o2 == null)
                return false;
            return true;
        }

        private IList<Employee> FetchEmployees(Organisation org)
        {
            IList<Employee> employees = new List<Employee>();
            if (!HasEmployees(org))
                return employees;
            employees = org.Employments.ToQuery()
                .With(QueryStrategy.CacheOnly)
                .Where(emp => emp.Person.Employee != null)
                .Select(emp => emp)
                .With(QueryStrategy.CacheOnly)
                .Select(e => e.Person.Employee)
                .With(QueryStrategy.CacheOnly)
                .Where(e => e.Trainings != null)
                .ToList();
            return employees;
        }

        /// <summary>
        /// Returns an empty list, not null, when the employee has no training links.
        /// </summary>
        private IList<Training> FetchEmployeeTrainings(Employee employee)
        {
            IList<Training> trainings = new List<Training>();
            if (employee.Trainings != null && employee.Trainings.Count != 0)
                trainings = employee.Trainings.ToQuery()
                    .With(QueryStrategy.CacheOnly)
                    .Select(et => et.Training)
                    .With(QueryStrategy.CacheOnly)
                    .ToList();
            return trainings;
        }

        /// <summary>
        /// A struct, so it is copied into the result list; Process sets its public fields directly.
        /// </summary>
        public struct RequiredTrainingsForEmployee
        {
            public Organisation m_Organisation;
            public Employee m_Employee;
            public Person m_Person;
            public IList<Training> m_Trainings;
        }
    }
}
