/*
 * Builds EmployeeRequirementDocument records by joining training versions with the version-control
 * history entries that the controlled-document catalogue returns for those versions. Each of the
 * three requirement methods first collects training version ids, either from an employee or from a
 * training group visible to the current user. It then asks the catalogue for documents owned by
 * those ids, groups them by owner id and pairs every document in a group with the first training
 * row carrying that id. SearchDocuments maps full-text hits to documents and then to training
 * versions in the same way. The entity manager is set once in the constructor, and the catalogues
 * are built from it on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DomainModel.Resources;
using DomainModelControlledDocuments;
using IdeaBlade.EntityModel;
using DordaDor;
using DordaDor.SkillCon;
using DordaDor.Core.InformationRetrieval;
using System.Linq.Expressions;
using DomainModel;
using DomainModel.Fetchers;


namespace DomainModel.ControlledDocuments
{
    public class DataCatalogue
    {
        #region Private Methods / Properties

        #region EntityManager, Employee, Catalogues

        /// <summary>
        /// Set only by the constructor; every query and both lazily built catalogues share this
        /// manager.
        /// </summary>
        private DomainModelEntityManager m_EM;
        private DomainModelEntityManager EM
        {
            get { return m_EM; }
            set { m_EM = value; }
        }

        private DomainModelControlledDocuments.cdDataCatalogue m_CatalogControlledDocument;
        /// <summary>
        /// Built on the first read from the manager resolved through EntityManagerEventHandler,
        /// then reused for every later call on this instance.
        /// </summary>
        private DomainModelControlledDocuments.cdDataCatalogue CatalogControlledDocument
        {
            get
            {
                if (m_CatalogControlledDocument == null)
                {
                    m_CatalogControlledDocument = new DomainModelControlledDocuments.cdDataCatalogue((EntityManager)DomainModelControlledDocuments.EntityManagerEventHandler.GetEntityManager(EM));
                }
                return m_CatalogControlledDocument;
            }
        }

        private DomainModel.DataCatalogue m_CatalogSkillCon;
        /// <summary>
        /// Built on the first read from the same entity manager and reused afterwards.
        /// </summary>
        private DomainModel.DataCatalogue CatalogSkillCon
        {
            get
            {
                if (m_CatalogSkillCon == null)
                {
                    m_CatalogSkillCon = new DomainModel.DataCatalogue(EM);
                }
                return m_CatalogSkillCon;
            }
        }

        #endregion


        #endregion

        #region Constructor

        /// <summary>
        /// The argument is passed through GetEntityManager, and the returned manager is the one
        /// stored and used by all queries.
        /// </summary>
        public DataCatalogue(EntityManager manager)
        {
            this.EM = EntityManagerEventHandler.GetEntityManager(manager);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// An empty id is rejected before any query runs; an unknown employee, or one whose Status
        /// is not Active, also throws.
        /// </summary>
        public IList<EmployeeRequirementDocument> GetEmployeeRequirementDocuments(Guid employeeId, bool realTime)
        {
            if (Guid.Empty.Equals(employeeId))
            {
                throw new ArgumentNullException("employeeId");
            }
            // Filtering on Status inside the query makes an inactive employee come back as null,
            // so it fails the same check as a missing one.
            Employee employee = EM.GetQuery<Employee>().Where(e => e.InternalId.Equals(employeeId)).Where(e => e.Status == (int)BaseEntity.EntityStatus.Active).FirstOrDefault();
            if (BaseEntity.IsNullEntity(employee))
            {
                throw new ArgumentNullException("Employee Entity");
            }

            // Both paths return the same result type but read trainings from different sources:
            // the live TrainingsDetail or the dwRequiredTraining rows.
            if (realTime)
            {
                return GetEmployeeRequirementDocumentsRealTime(employee);
            }
            
            return GetEmployeeRequirementDocumentsPreCached(employee);  
        }

        
        /// <summary>
        /// Example: with required trainings on versions A and B, where the catalogue returns two
        /// documents for A and none for B, the result holds two entries, both built from A's
        /// training row.
        /// </summary>
        private IList<EmployeeRequirementDocument> GetEmployeeRequirementDocumentsRealTime(Employee employee)
        {
            List<EmployeeRequirementDocument> results = new List<EmployeeRequirementDocument>();

            IList<EmployeeTrainingsData> employeeRequiredTrainings = employee.TrainingsDetail.GetAllRequiredTrainings();
            // Rows without a training version are removed because the id selection and the group
            // lookup below dereference TrainingVersion.
            employeeRequiredTrainings = employeeRequiredTrainings.Where(er => !BaseEntity.IsNullEntity(er.TrainingVersion)).ToList();

            // With no usable versions the method returns an empty list without querying the
            // document catalogue.
            if (employeeRequiredTrainings.Count < 1)
            {
                return results;
            }
            List<Guid> employeeVersionIds = employeeRequiredTrainings.Select(er => er.TrainingVersion.InternalId).ToList();
            IList<cdViewVersionControlHistory> viewDocuments = this.CatalogControlledDocument.GetLatestApprovedViewVersionControlHistoriesByOwnerIds(employeeVersionIds);
            if (viewDocuments.Count < 1)
            {
                return results;
            }
            // Grouping by owner means the training row is looked up once per version rather than
            // once per document.
            IEnumerable<IGrouping<Guid, cdViewVersionControlHistory>> groupsVD = viewDocuments.GroupBy(vd => vd.OwnerEntityId);
            foreach (IGrouping<Guid, cdViewVersionControlHistory> vds in groupsVD)
            {
                // If two required trainings share a version, only the first one found is paired
                // with that version's documents.
                EmployeeTrainingsData employeeTrainingsData = employeeRequiredTrainings.Where(er => er.TrainingVersion.InternalId.Equals(vds.Key)).FirstOrDefault();
                if (employeeTrainingsData != null)
                {
                    foreach (cdViewVersionControlHistory viewDoc in vds)
                    {
                        results.Add(EmployeeRequirementDocument.Create(employeeTrainingsData, viewDoc));
                    }
                }
            }
            return results;
        }


        private IList<EmployeeRequirementDocument> GetEmployeeRequirementDocumentsPreCached(Employee employee)
        {   
            List<EmployeeRequirementDocument> results = new List<EmployeeRequirementDocument>();

            IList<dwRequiredTraining> requiredTrainings;
            // The rows come back through the out parameter, not a return value.
            dwRequiredTraining.GetLastCompletedByPerson(EM, employee.InternalId, out requiredTrainings);
            
            if (requiredTrainings.Count < 1)
            {
                return results;
            }
            // Rows with a null or empty version id are left out of the query, and they can never
            // match a group key below.
            List<Guid> employeeVersionIds = requiredTrainings.Where(er => er.TrainingVersionId.HasValue).Where(er => !Guid.Empty.Equals(er.TrainingVersionId.Value)).Select(er => er.TrainingVersionId.Value).ToList();
            IList<cdViewVersionControlHistory> viewDocuments = CatalogControlledDocument.GetLatestApprovedViewVersionControlHistoriesByOwnerIds(employeeVersionIds);
            
            if (viewDocuments.Count < 1)
            {
                return results;
            }
            IEnumerable<IGrouping<Guid, cdViewVersionControlHistory>> groupsVD = viewDocuments.GroupBy(vd => vd.OwnerEntityId);
            foreach (IGrouping<Guid, cdViewVersionControlHistory> vds in groupsVD)
            {
                dwRequiredTraining requiredTraining = requiredTrainings.Where(er => er.TrainingVersionId.HasValue).Where(er => er.TrainingVersionId.Value.Equals(vds.Key)).FirstOrDefault();
                if (requiredTraining != null)
                {
                    foreach (cdViewVersionControlHistory viewDoc in vds)
                    {
                        results.Add(EmployeeRequirementDocument.Create(requiredTraining, viewDoc));
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Unlike the employee methods, the training versions here come from a training group
        /// filtered for the calling user, so an authenticated UserIdentity is required.
        /// </summary>
        public IList<EmployeeRequirementDocument> GetEmployeeRequirementDocumentsWithPermission(Guid requirementGroupId)
        {
            List<EmployeeRequirementDocument> results = new List<EmployeeRequirementDocument>();
            // Any missing principal or identity, or an identity of another type, stops the call
            // before any query runs.
            if (EM.AuthenticationContext.Principal == null || EM.AuthenticationContext.Principal.Identity == null || !(EM.AuthenticationContext.Principal.Identity is DordaDor.Security.UserIdentity))
            {
                throw new DordaDor.SkillCon.SecurityException(DomainModel.Resources.ErrorMessages.PE_UserPrincipalAndOrIdentityIsMissing);
            }
            DordaDor.Security.UserPrincipal userPrincipal = EM.AuthenticationContext.Principal as DordaDor.Security.UserPrincipal;
            DordaDor.Security.UserIdentity userIdentity = EM.AuthenticationContext.Principal.Identity as DordaDor.Security.UserIdentity;
            // System administrators are looked up by their own user id, and everyone else by their
            // user group id.
            Guid userId = userIdentity.IsSysAdmin ? userIdentity.UserId : userPrincipal.UserGroupId;
            IList<ViewTrainingVersions> viewTrainingVersions = ViewTrainingVersions.GetTrainingVersionsByTrainingGroup(EM, requirementGroupId, userId);
            // Only versions in instance state Active are kept; Distinct avoids asking twice for a
            // version that appears in several rows.
            List<Guid> currVersionIds = viewTrainingVersions.Where(rv => rv.InstanceState == (int)DordaDor.Core.DomainEntity.InstanceStateTypes.Active).Select(rv => rv.TrainingVersionId).Distinct().ToList();
            // There is no early return here; an empty document list simply yields no groups and an
            // empty result.
            IList<cdViewVersionControlHistory> viewDocuments = this.CatalogControlledDocument.GetLatestApprovedViewVersionControlHistoriesByOwnerIds(currVersionIds);
            IEnumerable<IGrouping<Guid, cdViewVersionControlHistory>> groupsVD = viewDocuments.GroupBy(vd => vd.OwnerEntityId);
            foreach (IGrouping<Guid, cdViewVersionControlHistory> vds in groupsVD)
            {
                // This lookup runs over every row, not only the Active ones, so the first row with
                // the owner id is taken whatever its instance state.
                ViewTrainingVersions employeeTrainingsData = viewTrainingVersions.Where(rv => rv.TrainingVersionId.Equals(vds.Key)).FirstOrDefault();
                if (employeeTrainingsData != null)
                {
                    foreach (cdViewVersionControlHistory viewDoc in vds)
                    {
                        results.Add(EmployeeRequirementDocument.Create(employeeTrainingsData, viewDoc));
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Results follow the order of the search hits; a hit is dropped when it has no matching
        /// document or training version, or when Create returns null.
        /// </summary>
        public IList<EmployeeRequirementDocumentSearchResult> SearchDocuments(String searchString, IList<String> fields, DocumentLanguageTypes language, bool permit)
        {
            List<EmployeeRequirementDocumentSearchResult> typedResults = new List<EmployeeRequirementDocumentSearchResult>();
            IList<SearchResult> fileSystemSearchResults = this.CatalogControlledDocument.SearchDocuments(searchString, fields, language, permit);
            // All hit document ids are resolved in one call, so the loop below only filters lists
            // in memory.
            IList<cdViewDocument> cdDocuments = this.CatalogControlledDocument.GetViewDocumentsByDocumentIds(fileSystemSearchResults.Select(r=>r.DocumentId).ToList());
            // When no hit resolves to a document, the training-version query is skipped.
            if (cdDocuments.Count < 1)
            {
                return typedResults;
            }
            // Documents are linked to training versions through their owner entity id.
            IList<ViewTrainingVersions> requirementVersions = ViewTrainingVersions.GetViewTrainingVersionsByTrainingVersionIds(EM, cdDocuments.Select(vd=>vd.OwnerEntityId).ToList());
            foreach (SearchResult sr in fileSystemSearchResults)
            {
                {
                    IList<cdViewDocument> documents = cdDocuments;
                    // Only the first document with the hit's id is used.
                    cdViewDocument doc = documents.Where(vd => vd.cdDocumentId.Equals(sr.DocumentId)).FirstOrDefault();

                    if (doc != null)
                    {
                        ViewTrainingVersions vtv = requirementVersions.Where(rv => rv.TrainingVersionId.Equals(doc.OwnerEntityId)).FirstOrDefault();
                        if (vtv != null)
                        {
                            EmployeeRequirementDocumentSearchResult typedResult = EmployeeRequirementDocumentSearchResult.Create(sr, vtv, doc);
                            if (typedResult != null)
                            {
                                typedResults.Add(typedResult);
                            }
                        }
                    }
                }
            }
            return typedResults;
        }


        #endregion
    }
}
