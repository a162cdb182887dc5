/*
 * Loads, in one pre-fetch pass, the data an employee's required-training view needs: the active
 * employee with its person, employments, trainings, groups and curricula, its training records
 * with their trainings and versions, the organisations of its employments, all roles, the training
 * history and a lead-time configuration value. Most queries run only for their effect of filling
 * the entity manager's cache, and their results are dropped. DoPreFetch is the override the base
 * class calls; TrainingHistory is the one result kept.
 */
using IdeaBlade.EntityModel;
using System;
using System.Collections.Generic;
using System.Linq;
using DordaDor.ThirdParty.IdeaBlade;
using DordaDor.Core;
using IdeaBlade.Core;
using DomainModelControlledDocuments;
using DordaDor.Core.Serialization;

namespace DomainModel.Fetchers
{
    public class EmployeeRequiredTrainingPreFetcher : BasePreFetcher
    {
        #region Public Properties
        public IList<ViewEmployeesTrainingHistory> TrainingHistory
        {
            get { return m_TrainingHistory; }
        }
        #endregion Public Properties
        #region Public Methods

        /// <summary>
        /// The employee must be attached to a DomainModelEntityManager, otherwise
        /// InvalidOperationException is thrown; the manager passed as argument goes to the base
        /// class separately.
        /// </summary>
        public EmployeeRequiredTrainingPreFetcher(DomainModelEntityManager entityManager, Employee emp)
            : base(entityManager)
        {
            m_Employee = emp;
            m_EntityManager = m_Employee.EntityAspect.EntityManager as DomainModelEntityManager;
            if (m_EntityManager == null)
            {
                throw new InvalidOperationException(Resources.ErrorMessages.PE_ExpectedDomainModelEntityManager);
            }
        }

        protected override void DoPreFetch()
        {
            // Only an employee with Status Active is loaded, with the graph of person, employments,
            // trainings, groups, versions and curricula in one query.
            IEntityQuery<Employee> employeeQuery = m_Employee.ToQuery().Where(emp => emp.Status == (int)BaseEntity.EntityStatus.Active).
                Include("Person").
                Include("Person.Employments").
                Include("Person.Employments.RoleInOrganisation").
                Include("Trainings").
                Include("Trainings.Training").
                Include("Trainings.Training.TrainingGroup").
                Include("Trainings.Training.TrainingGroup.SubGroupsParent").
                Include("Trainings.Training.TrainingGroup.SubGroupsChildren").
                Include("Trainings.Training.TrainingVersions").
                Include("Trainings.Training.Frequencies").
                Include("Curriculums").
                Include("RelNotRequiredTrainings");

            IEntityQuery<Employee> selectQuery = (from all in employeeQuery select all);

            // ToList executes the query; the list itself is discarded and only the loaded entities
            // matter.
            selectQuery.ToList();

            //Fetch Training Records
            //For Entity Type RelEmployeeTraining
            IEntityQuery<RelEmployeeTraining> empTrainingQuery = EntityManager.GetQuery<RelEmployeeTraining>().Where(ret => ret.Status == (int)BaseEntity.EntityStatus.Active).
                        Where(ret => ret.Employee.InternalId.Equals(m_Employee.InternalId));
            // Training records of this employee with Status Active are refetched with
            // OverwriteChanges, so unsaved local edits to them are replaced by stored values.
            EntityManager.RefetchEntities(empTrainingQuery, MergeStrategy.OverwriteChanges);
            // Each Count executes a query; trainings are refetched only when active records exist,
            // and versions only when those trainings exist.
            if (empTrainingQuery.Count() > 0)
            {
                // For Entity Type Training
                IEntityQuery<Training> trainingQuery = empTrainingQuery.Select(ret => ret.Training);
                EntityManager.RefetchEntities(trainingQuery, MergeStrategy.OverwriteChanges);
                if (trainingQuery.Count() > 0)
                {
                    IEntityQuery<TrainingVersion> versionQuery = trainingQuery.SelectMany(t => t.TrainingVersions);
                    EntityManager.RefetchEntities(versionQuery, MergeStrategy.OverwriteChanges);
                }
            }
            

            // Curricula are loaded again without the Active status filter, so they are cached even
            // when the first query skipped an inactive employee.
            IEntityQuery<Employee> empQuery =
                m_Employee.ToQuery().Include(Employee.PathFor(e => e.Curriculums));
            empQuery.ToList();
            // Only the first person of the employee is used; reading Organisation for each
            // employment loads those organisations.
            Person per = m_Employee.Person.FirstOrDefault();
            if (per != null)
            {
                per.Employments.ToList().Select(e => e.Organisation).ToList();
            }


            // Every role is loaded, not only those of this employee.
            IEntityQuery<BaseRole> rolesQuery = from all in EntityManager.BaseRoles select all;
            rolesQuery.ToList();
            m_TrainingHistory =  ViewEmployeesTrainingHistory.GetHistory(m_Employee);
            SysConfig.GetParamVersionLeadTimeInDays(EntityManager);
        }

        #endregion Public Methods

        #region Private Fields

        /// <summary>
        /// An empty list rather than null until DoPreFetch replaces it.
        /// </summary>
        private IList<ViewEmployeesTrainingHistory> m_TrainingHistory = new List<ViewEmployeesTrainingHistory>();

        private Employee m_Employee;
        private DomainModelEntityManager m_EntityManager;

        #endregion Private Fields
    }
}
