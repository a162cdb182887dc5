/*
 * Pre-loads the organisation, person, employment, employee, curriculum, role and definition data
 * with their related entities through the shared entity manager. Active organisations, with their
 * sub-organisation children and employments with persons, are kept in Organisations. The other
 * query results are held only in locals, so their effect is to bring those entities into the
 * entity manager, where later navigation can reach them without further queries.
 */
using System.Collections.Generic;
using IdeaBlade.EntityModel;
using IdeaBlade.Core;
using IdeaBlade.Validation;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using DordaDor.Core;

namespace DomainModel.Fetchers
{
	public class EmployeeForOrganisationPreFetcher : BasePreFetcher
	{

		/// <summary>
		/// Empty until DoPreFetch runs; each run replaces the list with a new query result.
		/// </summary>
		private System.Collections.Generic.List<Organisation> m_Organisations = new System.Collections.Generic.List<Organisation>();

        public EmployeeForOrganisationPreFetcher(DomainModelEntityManager entityManager)
			: base(entityManager)
		{			
		}

		public IList<Organisation> Organisations
		{
			get { return m_Organisations; }
		}

		protected override void DoPreFetch()
		{
            // Only organisations with the Active status value are loaded; the include paths fetch
            // children and employments with their persons in the same query.
            IEntityQuery<Organisation> orgQuery = EntityManager.GetQuery<Organisation>()
                .Where(org => org.Status == (int)BaseEntity.EntityStatus.Active)
                .Include("SubOrganisationChildren")
                .Include("SubOrganisationChildren.Child")
                .Include("Employments")
                .Include("Employments.Person");

            m_Organisations = orgQuery.ToList();

            var queryPerson = EntityManager.GetQuery<Person>()
                    .Include("Employee")
                    .Include("Employments")
                    .Include("EmailAddresses")
                    .Include("Supervisions");
            // ToList runs the query at once. This person query has no filter, so every person is
            // loaded.
            var resultPerson = queryPerson.Select(all => all).ToList();

            var queryEmploment = EntityManager.Employments
                    .Include("Organisation")
                    .Include("Person")
                    .Include("RoleInOrganisation");  
            var resultEmployment = queryEmploment.Select(all => all).ToList();

            var queryEmployee = EntityManager.Employees
                    .Include("Person")
                    .Include("Curriculums");              
            var resultEmployee = queryEmployee.Select(all => all).ToList();

            var queryCurriculum = EntityManager.Curriculums
                    .Include("CurriculumVersions");                   
            var resultCurriculum = queryCurriculum.Select(all => all).ToList();

            var queryCurriculumVersion = EntityManager.CurriculumVersion
                    .Include("Curriculum");
            var resultCurriculumVersion = queryCurriculumVersion.Select(all => all).ToList();

            {
                // The braces scope the repeated local names query and result.
                var query = EntityManager.BaseRoles;
                var result = query.Select(all => all).ToList();
            }

            {
                var query = EntityManager.BaseDefinitions;
                var result = query.Select(all => all).ToList();
            }
		}
	}
}
