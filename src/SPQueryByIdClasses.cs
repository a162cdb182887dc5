/*
 * Each class here records a batch of ids for a query as SPQueryId entities and commits them
 * through the SPQueryDisposable base. Each Initialize method checks its input and draws one new
 * Guid as the batch id shared by every row. It then creates one row per supplied id, tagged with
 * that id's entity type, keeps the first row in m_Instance and passes all rows to Commit. The
 * two-list classes add the first list's rows before the TrainingVersion rows. The last three
 * classes hand their list and entity type straight to a base constructor instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IdeaBlade.EntityModel;

namespace DomainModel
{
    // Supervisor | TrainingVersion
    public class SPQueryBySupervisorIdTrainingVersionId : SPQueryDisposable
    {
        /// <summary>
        /// All work happens in the constructor, so an instance exists only after its rows were
        /// created and passed to Commit; bad arguments throw from here.
        /// </summary>
        public SPQueryBySupervisorIdTrainingVersionId(EntityManager serverEntityMgr, IList<Guid> supervisorIds, IList<Guid> trainingVersionIds)
            : base(serverEntityMgr)
        {
            Initialize(supervisorIds, trainingVersionIds);
        }

        private void Initialize(IList<Guid> supervisorIds, IList<Guid> trainingVersionIds)
        {
            // Throws only when both lists are null or empty, so one list with ids is enough and
            // the other may be null. ArgumentNullException is thrown even for two non-null empty
            // lists.
            if ((supervisorIds == null || supervisorIds.Count == 0) && (trainingVersionIds == null || trainingVersionIds.Count == 0)) throw new ArgumentNullException(Resources.ErrorMessages.PE_AtLeastOneArgumentMustHaveContent);

            IList<SPQueryId> spQueryIds = new List<SPQueryId>();
            // One Guid per instance ties all rows of this batch together; each row's own id and
            // entity type come from the loops below.
            Guid queryId = Guid.NewGuid();

            // Supervisor rows go first, so supervisorIds [s1] and trainingVersionIds [t1, t2] give
            // rows s1, t1, t2 and m_Instance is the s1 row. Duplicate ids are not removed; each
            // yields its own row.
            if (supervisorIds != null)
            {
                SPQueryId.SPQueryEntityType spQueryEntityType = SPQueryId.SPQueryEntityType.Supervisor;
                foreach (Guid id in supervisorIds)
                {
                    SPQueryId spQueryId = SPQueryId.Create(TheEntityManager, queryId, id, spQueryEntityType);
                    spQueryIds.Add(spQueryId);
                }
            }

            // When supervisorIds is null or empty, the first TrainingVersion row becomes
            // m_Instance.
            if (trainingVersionIds != null)
            {
                SPQueryId.SPQueryEntityType spQueryEntityType = SPQueryId.SPQueryEntityType.TrainingVersion;
                foreach (Guid id in trainingVersionIds)
                {
                    SPQueryId spQueryId = SPQueryId.Create(TheEntityManager, queryId, id, spQueryEntityType);
                    spQueryIds.Add(spQueryId);
                }
            }

            // The first row stands for the batch. At least one list has content here, so this is
            // not null.
            m_Instance = spQueryIds.FirstOrDefault();    // arbitrarily select first one of the collection

            // Commit is given Entity rows, so the SPQueryId list is cast into a new list; clearing
            // that list afterwards leaves spQueryIds and m_Instance untouched.
            IList<Entity> entities = spQueryIds.Cast<Entity>().ToList();
            Commit(entities);
            entities.Clear();
        }
    }

    // Organisation | TrainingVersion
    public class SPQueryByOrganisationIdTrainingVersionId : SPQueryDisposable
    {
        /// <summary>
        /// Same steps as the supervisor variant, with Organisation rows in place of Supervisor
        /// rows.
        /// </summary>
        public SPQueryByOrganisationIdTrainingVersionId(EntityManager serverEntityMgr, IList<Guid> organisationIds, IList<Guid> trainingVersionIds)
            : base(serverEntityMgr)
        {
            Initialize(organisationIds, trainingVersionIds);
        }

        private void Initialize(IList<Guid> organisationIds, IList<Guid> trainingVersionIds)
        {
            if ((organisationIds == null || organisationIds.Count == 0) && (trainingVersionIds == null || trainingVersionIds.Count == 0)) throw new ArgumentNullException(Resources.ErrorMessages.PE_AtLeastOneArgumentMustHaveContent);

            IList<SPQueryId> spQueryIds = new List<SPQueryId>();
            Guid queryId = Guid.NewGuid();

            // Organisation rows come first, so m_Instance is the first organisation row whenever
            // organisationIds has any.
            if (organisationIds != null)
            {
                SPQueryId.SPQueryEntityType spQueryEntityType = SPQueryId.SPQueryEntityType.Organisation;
                foreach (Guid id in organisationIds)
                {
                    SPQueryId spQueryId = SPQueryId.Create(TheEntityManager, queryId, id, spQueryEntityType);
                    spQueryIds.Add(spQueryId);
                }
            }

            if (trainingVersionIds != null)
            {
                SPQueryId.SPQueryEntityType spQueryEntityType = SPQueryId.SPQueryEntityType.TrainingVersion;
                foreach (Guid id in trainingVersionIds)
                {
                    SPQueryId spQueryId = SPQueryId.Create(TheEntityManager, queryId, id, spQueryEntityType);
                    spQueryIds.Add(spQueryId);
                }
            }

            m_Instance = spQueryIds.FirstOrDefault();    // arbitrarily select first one of the collection

            IList<Entity> entities = spQueryIds.Cast<Entity>().ToList();
            Commit(entities);
            entities.Clear();
        }
    }

    // HeadPerson | TrainingVersion
    public class SPQueryByHeadPersonIdTrainingVersionId : SPQueryDisposable
    {
        /// <summary>
        /// Same steps again, with HeadPerson rows ahead of TrainingVersion rows.
        /// </summary>
        public SPQueryByHeadPersonIdTrainingVersionId(EntityManager serverEntityMgr, IList<Guid> headPersonIds, IList<Guid> trainingVersionIds)
            : base(serverEntityMgr)
        {
            Initialize(headPersonIds, trainingVersionIds);
        }

        private void Initialize(IList<Guid> headPersonIds, IList<Guid> trainingVersionIds)
        {
            if ((headPersonIds == null || headPersonIds.Count == 0) && (trainingVersionIds == null || trainingVersionIds.Count == 0)) throw new ArgumentNullException(Resources.ErrorMessages.PE_AtLeastOneArgumentMustHaveContent);

            IList<SPQueryId> spQueryIds = new List<SPQueryId>();
            Guid queryId = Guid.NewGuid();

            // With headPersonIds [h1, h2] and trainingVersionIds null, two HeadPerson rows are
            // committed and m_Instance is the h1 row.
            if (headPersonIds != null)
            {
                SPQueryId.SPQueryEntityType spQueryEntityType = SPQueryId.SPQueryEntityType.HeadPerson;
                foreach (Guid id in headPersonIds)
                {
                    SPQueryId spQueryId = SPQueryId.Create(TheEntityManager, queryId, id, spQueryEntityType);
                    spQueryIds.Add(spQueryId);
                }
            }

            if (trainingVersionIds != null)
            {
                SPQueryId.SPQueryEntityType spQueryEntityType = SPQueryId.SPQueryEntityType.TrainingVersion;
                foreach (Guid id in trainingVersionIds)
                {
                    SPQueryId spQueryId = SPQueryId.Create(TheEntityManager, queryId, id, spQueryEntityType);
                    spQueryIds.Add(spQueryId);
                }
            }

            m_Instance = spQueryIds.FirstOrDefault();    // arbitrarily select first one of the collection

            IList<Entity> entities = spQueryIds.Cast<Entity>().ToList();
            Commit(entities);
            entities.Clear();
        }
    }

    // Supervisor
    public class SPQueryBySupervisorId : SPQueryDisposable
    {
        /// <summary>
        /// Single-list variant in which every row is tagged Supervisor.
        /// </summary>
        public SPQueryBySupervisorId(EntityManager serverEntityMgr, IList<Guid> supervisorIds)
            : base(serverEntityMgr)
        {
            Initialize(supervisorIds);
        }

        private void Initialize(IList<Guid> supervisorIds)
        {
            // A null or empty list throws here, so the loop below creates at least one row and
            // m_Instance gets a row.
            if (supervisorIds == null || supervisorIds.Count == 0) throw new ArgumentNullException(Resources.ErrorMessages.PE_AtLeastOneArgumentMustHaveContent);
            IList<SPQueryId> spQueryIds = new List<SPQueryId>();
            Guid queryId = Guid.NewGuid();

            if (supervisorIds != null)
            {
                SPQueryId.SPQueryEntityType spQueryEntityType = SPQueryId.SPQueryEntityType.Supervisor;
                foreach (Guid id in supervisorIds)
                {
                    SPQueryId spQueryId = SPQueryId.Create(TheEntityManager, queryId, id, spQueryEntityType);
                    spQueryIds.Add(spQueryId);
                }
            }

            m_Instance = spQueryIds.FirstOrDefault();    // arbitrarily select first one of the collection

            IList<Entity> entities = spQueryIds.Cast<Entity>().ToList();
            Commit(entities);
            entities.Clear();
        }
    }

    // HeadPerson
    public class SPQueryByHeadPersonId : SPQueryDisposable
    {
        /// <summary>
        /// Single-list variant with every row tagged HeadPerson; a null or empty list throws as for
        /// supervisors.
        /// </summary>
        public SPQueryByHeadPersonId(EntityManager serverEntityMgr, IList<Guid> headPersonIds)
            : base(serverEntityMgr)
        {
            Initialize(headPersonIds);
        }

        private void Initialize(IList<Guid> headPersonIds)
        {
            if (headPersonIds == null || headPersonIds.Count == 0) throw new ArgumentNullException(Resources.ErrorMessages.PE_AtLeastOneArgumentMustHaveContent);
            IList<SPQueryId> spQueryIds = new List<SPQueryId>();
            Guid queryId = Guid.NewGuid();

            if (headPersonIds != null)
            {
                SPQueryId.SPQueryEntityType spQueryEntityType = SPQueryId.SPQueryEntityType.HeadPerson;
                foreach (Guid id in headPersonIds)
                {
                    SPQueryId spQueryId = SPQueryId.Create(TheEntityManager, queryId, id, spQueryEntityType);
                    spQueryIds.Add(spQueryId);
                }
            }

            m_Instance = spQueryIds.FirstOrDefault();    // arbitrarily select first one of the collection

            IList<Entity> entities = spQueryIds.Cast<Entity>().ToList();
            Commit(entities);
            entities.Clear();
        }
    }

    // Curriculum
    public class SPQueryByCurriculumId : SPQueryDisposable
    {
        public SPQueryByCurriculumId(EntityManager serverEntityMgr, IList<Guid> curriculumIds)
            : base(serverEntityMgr)
        {
            Initialize(curriculumIds);
        }

        private void Initialize(IList<Guid> curriculumIds)
        {
            // Only the first id is checked. The call throws when the list is null or its first
            // element equals Guid.Empty. An empty list also throws, because FirstOrDefault then
            // returns default(Guid). Later elements are not checked, so every id after the first
            // gets a row whatever its value.
            if (curriculumIds == null || curriculumIds.FirstOrDefault() == null || curriculumIds.FirstOrDefault() == Guid.Empty) throw new ArgumentNullException(Resources.ErrorMessages.PE_AtLeastOneArgumentMustHaveContent);
            IList<SPQueryId> spQueryIds = new List<SPQueryId>();
            Guid queryId = Guid.NewGuid();

            if (curriculumIds != null)
            {
                SPQueryId.SPQueryEntityType spQueryEntityType = SPQueryId.SPQueryEntityType.Curriculum;
                foreach (Guid id in curriculumIds)
                {
                    SPQueryId spQueryId = SPQueryId.Create(TheEntityManager, queryId, id, spQueryEntityType);
                    spQueryIds.Add(spQueryId);
                }
            }

            m_Instance = spQueryIds.FirstOrDefault();    // arbitrarily select first one of the collection

            IList<Entity> entities = spQueryIds.Cast<Entity>().ToList();
            Commit(entities);
            entities.Clear();
        }
    }


    // Employee
    public class SPQueryByEmployeeId : SPQueryDisposable
    {
        /// <summary>
        /// Passes the list and the Employee type to a base constructor, unlike the classes above,
        /// which build and commit their rows themselves.
        /// </summary>
        public SPQueryByEmployeeId(EntityManager serverEntityMgr, IList<Guid> employeeIds)
            : base(serverEntityMgr, employeeIds, SPQueryId.SPQueryEntityType.Employee)
        {
        }
    }

    // Training
    public class SPQueryByTrainingId : SPQueryDisposable
    {
        /// <summary>
        /// Same pattern as the employee variant; the ids passed as employeeIds are tagged Training.
        /// </summary>
        public SPQueryByTrainingId(EntityManager serverEntityMgr, IList<Guid> employeeIds)
            : base(serverEntityMgr, employeeIds, SPQueryId.SPQueryEntityType.Training)
        {
        }
    }

    // TrainingType
    public class SPQueryByTrainingTypeId : SPQueryDisposable
    {
        /// <summary>
        /// Same pattern, with every id tagged TrainingType.
        /// </summary>
        public SPQueryByTrainingTypeId(EntityManager serverEntityMgr, IList<Guid> ids)
            : base(serverEntityMgr, ids, SPQueryId.SPQueryEntityType.TrainingType)
        {
        }
    }
}
