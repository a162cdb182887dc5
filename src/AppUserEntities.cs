/*
 * Picks out, from the active training groups, organisations and curricula loaded through an entity
 * manager, those that a user's AppUserPermission rows point to by EntityId. The static retriever
 * can keep one result per kind in static fields, reused only while UseCache is on and the same
 * user object or entity manager asks again. AppUserEntities keeps its own per-instance lists
 * instead and refuses calls once disposed. Each method runs its query, lists the results, then
 * matches permissions against that list in memory.
 */
using DordaDor.Security;
using DordaDor.SkillCon;
using DordaDor.ThirdParty.IdeaBlade;
using IdeaBlade.EntityModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;

namespace DomainModel {

    /// <summary>
    /// Retrieves the entities a specific user has permissions for
    /// </summary>
    internal static class AppUserEntitiesRetriever
    {
        #region fields
        /// <summary>
        /// The caches are shared by every caller in the process; each answers only the user (for
        /// organisations, the entity manager) it was filled for.
        /// </summary>
        private static bool m_UseCache = false;
        static private IList<TrainingGroup> m_TrainingGroups = new List<TrainingGroup>();
        private static AppUser m_TrainingGroupsUser;
        static private IList<Organisation> m_Organisations = new List<Organisation>();
        private static IdeaBlade.EntityModel.EntityManager m_OrganisationsManager;
        private static IList<Curriculum> m_Curriculums = new List<Curriculum>();
        private static AppUser m_CurriculumsUser;

        #endregion
        #region accessors
        /// <summary>
        /// Each set, whether it turns caching on or off, empties all three cached lists, so the
        /// next call of each getter queries again; the stored user and manager keys are left in
        /// place but cannot match an empty list.
        /// </summary>
        public static bool UseCache
        {
            get { return m_UseCache; }
            set
            {
                m_TrainingGroups.Clear();
                m_Organisations.Clear();
                m_Curriculums.Clear();
                m_UseCache = value;
            }
        }

        #endregion
        #region methods

        /// <summary>
        /// Sysadmins get every active group; any other user gets the groups named by the
        /// permissions of their security principal's user or group, in permission order, so a group
        /// named by two permissions appears twice.
        /// </summary>
        public static IList<TrainingGroup> GetTrainingGroups(AppUser user)
        {
            // Kept because user is reassigned to the principal further down, and the cache must be
            // keyed by the object the caller passed.
            AppUser requestingUser = user;
            if (UseCache)
            {
                // An empty cached list counts as a miss, so a user with no matching groups is
                // queried again on every call.
                if (m_TrainingGroups.FirstOrDefault() != null && ReferenceEquals(m_TrainingGroupsUser, requestingUser))
                {
                    return m_TrainingGroups;
                }
            }

            DomainModelEntityManager dmem = (DomainModelEntityManager)user.EntityAspect.EntityManager;
            IEntityQuery<TrainingGroup> q = dmem.TrainingGroups.Where(grp => grp.Status == (int)BaseEntity.EntityStatus.Active);

            q = q.Include("SubGroupsChildren").Include("SubGroupsParent");
            q.Include("Trainings");

            // Runs the query; the permission match below works on this in-memory list.
            IList<TrainingGroup> tGroups = q.ToList();
            IList<TrainingGroup> trainingGroups = tGroups;
            if (!user.IsSysAdmin)
            {
                user = user.GetSecurityPrincipal().UserOrGroup;
                IList<AppUserPermission> permissions = user.AppUserPermissions;
                // For each permission with an EntityId, this takes the group whose InternalId
                // equals it; permissions without an EntityId contribute nothing.
                trainingGroups =
                    permissions.SelectMany(
                        aup => tGroups.Where(g => aup.EntityId.HasValue && aup.EntityId.Value == g.InternalId)).ToList();
            }

            if (UseCache)
            {
                m_TrainingGroups = trainingGroups;
                m_TrainingGroupsUser = requestingUser;
            }
            return trainingGroups;
        }

        /// <summary>
        /// The cache key is the entity manager, not a user: the user is the principal read through
        /// an AppHelperEntityManager built on em.
        /// </summary>
        public static IList<Organisation> GetOrganisations(IdeaBlade.EntityModel.EntityManager em, bool withIncludes)
        {
            if (UseCache)
            {
                if (m_Organisations.FirstOrDefault() != null && ReferenceEquals(m_OrganisationsManager, em))
                {
                    return m_Organisations;
                }
            }
            AppHelperEntityManager usrManager = new AppHelperEntityManager(em);
            UserPrincipal usr = usrManager.GetUserPrincipal();  

            string userName = usr.Identity.Name;

            IEntityQuery<Organisation> q = em.GetQuery<Organisation>();
            q = q.Where(o => o.Status == (int)BaseEntity.EntityStatus.Active);
            // Without includes, every active organisation is loaded; with them, only those with no
            // BaseOrgType or the department type are loaded, with their parent and child links
            // fetched as well.
            if (withIncludes)
            {
                q = q.Include("SubOrganisationParent").Include("SubOrganisationChildren").Include("SubOrganisationChildren.Child").Include("BaseOrgType")
                .Where(o=>(o.BaseOrgType==null || o.BaseOrgType.InternalId==GUIDsSetupForDefaultValues.OrgTypeDepartmentGUID));
                q.ToList(); // This line is just to put the Suborgs into PropertyValues 
            }
            List<Organisation> orgs = q.ToList();
            List<Organisation> organisations;
            if (usr.IgnorePermissionChecks())
            {
                organisations = orgs;
            }
            else
            {
                // Add user permission checks
                Guid userOrGroupId = usr.GetPrincipalId();
                // The principal's id is looked up as an AppUser in the same manager; its
                // permissions decide the result, and Distinct keeps each organisation once even
                // when several permissions name it.
                AppUser appUser = em.GetQuery<AppUser>().Where(u => u.InternalId.Equals(userOrGroupId)).FirstOrDefault();
                IList<AppUserPermission> permissions = appUser.AppUserPermissions;
                
                IEnumerable<Organisation> searchResult =
                        permissions.SelectMany(
                            aup => orgs.Where(o2 => aup.EntityId.HasValue && aup.EntityId.Value == o2.InternalId));
                organisations = searchResult.Distinct().ToList();
            }
            if (UseCache)
            {
                m_Organisations = organisations;
                m_OrganisationsManager = em;
            }
            return organisations;
        }

        /// <summary>
        /// Unlike the other getters, there is no sysadmin shortcut here: the result is always
        /// filtered by the permissions of the principal's user or group, with one entry per
        /// curriculum thanks to Distinct, and it is cached per user object.
        /// </summary>
        public static IList<Curriculum> GetCurriculums(AppUser user)
        {
            if (UseCache)
            {
                if (m_Curriculums.FirstOrDefault() != null && ReferenceEquals(m_CurriculumsUser, user))
                {
                    return m_Curriculums;
                }
            }

            // Permissions are read before the query runs; the cache check above compares the
            // argument user, not this principal.
            IList<AppUserPermission> permissions = user.GetSecurityPrincipal().UserOrGroup.AppUserPermissions;

            DomainModelEntityManager dmem = (DomainModelEntityManager)user.EntityAspect.EntityManager;
            IEntityQuery<Curriculum> q = dmem.Curriculums;

            q = q.Include("RelCurriculumParent").Include("RelCurriculumChildren").Include(
                "RelCurriculumChildren.Child").Where(o => o.Status == (int)BaseEntity.EntityStatus.Active);

            IList<Curriculum> curs = q.ToList();
            IList<Curriculum> curricula =
                permissions.SelectMany(
                    aup => curs.Where(o => aup.EntityId.HasValue && aup.EntityId.Value == o.InternalId)).Distinct().
                    ToList();

            if (UseCache)
            {
                m_Curriculums = curricula;
                m_CurriculumsUser = user;
            }
            return curricula;
        }
        #endregion
    }



    /// <summary>
    /// Instance variant of the retriever: its cache lives in the object, so separate instances
    /// never share results. The cache is not tied to a user, so once filled, any later call returns
    /// it whatever user is passed.
    /// </summary>
    internal class AppUserEntities : IDisposable
    {
        #region fields

        private bool m_alreadyDisposedAppUserEntities;
        private bool m_UseCache;
        private IList<TrainingGroup> m_TrainingGroups = new List<TrainingGroup>();
        private IList<Organisation> m_Organisations = new List<Organisation>();

        #endregion

        #region accessors

        /// <summary>
        /// Setting it clears both lists; only subclasses can toggle caching after construction.
        /// </summary>
        protected bool UseCache
        {
            get { return m_UseCache; }
            set
            {
                m_TrainingGroups.Clear();
                m_Organisations.Clear();
                m_UseCache = value;
            }
        }

        #endregion

        #region constructor

        public AppUserEntities()
        {
            m_UseCache = false;
        }

        public AppUserEntities(bool useCache)
        {
            m_UseCache = useCache;
        }

        #endregion

        #region methods

        /// <summary>
        /// Filters by the permissions held directly on the given user, with no sysadmin shortcut
        /// and no principal lookup; duplicates stay when permissions repeat a group.
        /// </summary>
        public IList<TrainingGroup> GetTrainingGroups(AppUser user)
        {
            if (m_alreadyDisposedAppUserEntities)
            {
                throw new ObjectDisposedException(Resources.ErrorMessages.PE_ThisInstanceIsDisposedAndNoLongerValid);
            }

            if (UseCache)
            {
                if (m_TrainingGroups.FirstOrDefault() != null)
                {
                    return m_TrainingGroups;
                }
            }

            IList<AppUserPermission> permissions = user.AppUserPermissions;

            DomainModelEntityManager dmem = (DomainModelEntityManager)user.EntityAspect.EntityManager;
            IEntityQuery<TrainingGroup> q = dmem.TrainingGroups.Where(grp => grp.Status == (int)BaseEntity.EntityStatus.Active);
            q = q.Include("SubGroupsChildren").Include("SubGroupsParent");
            q.Include("Trainings");

            IList<TrainingGroup> groups = q.ToList();

            IEnumerable<TrainingGroup> searchResult = permissions.SelectMany(aup => groups.Where(g => aup.EntityId.HasValue && aup.EntityId.Value == g.InternalId));

            IList<TrainingGroup> trainingGroups = searchResult.ToList();

            if (UseCache)
            {
                m_TrainingGroups = trainingGroups;
            }

            return trainingGroups;
        }

        /// <summary>
        /// Same permission match as GetTrainingGroups, over active organisations with no
        /// BaseOrgType or the department type.
        /// </summary>
        public IList<Organisation> GetOrganisations(AppUser user)
        {
            if (m_alreadyDisposedAppUserEntities)
            {
                throw new ObjectDisposedException(Resources.ErrorMessages.PE_ThisInstanceIsDisposedAndNoLongerValid);
            }

            if (UseCache)
            {
                if (m_Organisations.FirstOrDefault() != null)
                {
                    return m_Organisations;
                }
            }

            IList<AppUserPermission> permissions = user.AppUserPermissions;

            DomainModelEntityManager dmem = (DomainModelEntityManager)user.EntityAspect.EntityManager;
            EntityQuery<Party> q = dmem.Parties;
            // Loads every party, keeps the organisations in memory, then turns that list back into
            // an entity query so the includes and filter below can be applied to it.
            IEntityQuery<Organisation> orgs0 = q.Where(o => o is Organisation).ToList().Cast<Organisation>().ToList().ToQuery<Organisation>();

            IEntityQuery<Organisation> orgs1 = orgs0.Include("SubOrganisationParent").Include("SubOrganisationChildren").Include("SubOrganisationChildren.Child").Include("BaseOrgType")
                .Where(o => o.Status == (int)BaseEntity.EntityStatus.Active &&
                (o.BaseOrgType == null || o.BaseOrgType.InternalId == GUIDsSetupForDefaultValues.OrgTypeDepartmentGUID));

            IList<Organisation> orgs = orgs1.ToList();
            IEnumerable<Organisation> searchResult = permissions.SelectMany(aup => orgs.Where(o => aup.EntityId.HasValue && aup.EntityId.Value == o.InternalId));
            IList<Organisation> organisations = searchResult.ToList();

            if (UseCache)
            {
                m_Organisations = organisations;
            }
            return organisations;
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this); // Because there's no finalizer
        }

        /// <summary>
        /// A second Dispose call throws ObjectDisposedException rather than returning; once the
        /// flag is set, every getter throws the same way.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            if (m_alreadyDisposedAppUserEntities)
            {
                throw new ObjectDisposedException(Resources.ErrorMessages.PE_ThisInstanceIsDisposedAndNoLongerValid);
            }

            if (isDisposing)
            {
                m_TrainingGroups.Clear();
                m_Organisations.Clear();
                // Nulled after clearing, so the lists cannot be used again; the disposed flag
                // stops later getter calls from reaching them.
                m_TrainingGroups = null;
                m_Organisations = null;
                m_UseCache = false;
            }
            m_alreadyDisposedAppUserEntities = true;
        }

        #endregion
    }
}
