/*
 * Defines the user group entity, a kind of AppUser kept in the same AppUsers entity set and told
 * apart by UserType Group. Groups form a tree through SubAppUserGroup link rows, and users join a
 * group through AppUserGroupMember link rows. Each navigation list is passed through an AfterGet
 * interceptor that keeps only links accepted by BaseEntity.IsActive, so Parent, Children, the
 * member lookups and the duplicate checks all see active links only. Removing a group is a soft
 * delete that sets Status to Deleted, and OnLogAction then sees the Modified state and records it
 * as a deletion. SetName keeps group names unique, ignoring letter case, among active groups.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using DomainModelAuditTrail;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using DordaDor.Security;
using DomainModel.Resources;
using DordaDor.SkillCon;
using DordaDor.ThirdParty.IdeaBlade;
using ValidationException = DordaDor.SkillCon.ValidationException;

namespace DomainModel
{
    /**************************************************************/
    /// <summary>
    /// Name:User Group         
    /// </summary>
    /// Remarks:
    /// AppUserGroup contains the definition of a user group.
    /// AppUserGroup Parent-Child adalah tree 1:Many ke dirinya.
    /// AppUserGroup looks like:
    /// </remarks>    
    /// AppUserGroup
	/// +----------------------+
	/// | Name                 |
	/// |----------------------|
	/// | ...                  |
	/// | ...                  |
	/// | ...                  |
	/// +----------------------+
	/// <remarks>
    ////*************************************************************/
    [DefaultEntitySetName("DataModelSkillConContext.AppUsers")]
    [DataContract(IsReference = true)]
    [DataSourceKeyName("DataModelSkillConContext")]
    public class AppUserGroup : AppUser
    {
        #region Validation

        /// <summary>
        /// Returns whatever PropertyPath.For builds from the lambda, so callers can name
        /// AppUserGroup properties, including the ones it inherits, without writing string
        /// literals.
        /// </summary>
        public static string PathFor(System.Linq.Expressions.Expression<Func<DomainModel.AppUserGroup, object>> expr)
        {
            return PropertyPath.For(expr);            
        }

        [Editable(true),
        Display(Name = "Remarks", AutoGenerateField = true),
        StringLengthVerifier(MaxValue = 1000, IsRequired = false, ErrorMessageResourceName = "AppUserGroup_Remarks"),
        Bindable(true, BindingDirection.TwoWay)]
        [DataMember]        
        public string Remarks
        {
            get
            {
               // The value is held through the PropertyMetadata.Remarks descriptor, not a backing
               // field; the StringLengthVerifier above caps it at 1000 characters and allows it to
               // be empty.
               return PropertyMetadata.Remarks.GetValue(this);
            }
            set
            {
                PropertyMetadata.Remarks.SetValue(this, value);
            }
        }

        #endregion

        #region Navigation Properties

        ///<summary>
        /// Holds the optional AppUserGroupMember entities, refered to by the AppUserGroup.
        ///</summary>
        [Display(Name = "AppUserGroupMembers", AutoGenerateField = false), 
        DataMember, 
        Bindable(false)]        
        public RelatedEntityList<AppUserGroupMember> AppUserGroupMembers
        {
           get
           {
               // The list returned here has already passed through the AfterGet interceptor for
               // AppUserGroupMembers, so it holds only membership links that BaseEntity.IsActive
               // accepts.
               return PropertyMetadata.AppUserGroupMembers.GetValue(this);
           }
        }

        ///<summary>
        /// Holds the optional SubAppUserGroup entities, refered to by the AppUserGroup.
        ///</summary>
        [Display(Name = "SubAppUserGroupParent", AutoGenerateField = false),
        DataMember,
        Bindable(false)]        
        public RelatedEntityList<SubAppUserGroup> SubAppUserGroupParent
        {
           get
           {
               // These are the link rows in which this group is the child, joined on
               // FK_SubAppUserGroup_ToChild; GetParent and Move both use only the first entry.
               return PropertyMetadata.SubAppUserGroupParent.GetValue(this);
           }
        }

        ///<summary>
        /// Holds the optional SubAppUserGroup entities, referred to by the AppUserGroup.
        ///</summary>
        [Display(Name = "SubAppUserGroupChildren", AutoGenerateField = false),
        DataMember,
        Bindable(false)]        
        public RelatedEntityList<SubAppUserGroup> SubAppUserGroupChildren
        {
           get
           {
               // These are the link rows in which this group is the parent, joined on
               // FK_SubAppUserGroup_ToParent; GetChildren maps each active link to its Child.
               return PropertyMetadata.SubAppUserGroupChildren.GetValue(this);
           }
        }
         


        #endregion
  
        #region Properties

        /// <summary>
        /// Both values are recomputed from the filtered link lists on every read, so nothing is
        /// cached and each read reflects the links as they stand at that moment.
        /// </summary>
        public AppUserGroup Parent { get { return GetParent(); } }
        public IList<AppUserGroup> Children { get { return GetChildren(); } }
        
        #endregion
    
        #region Creating an Instance

        /// <summary>
        /// This builds a new active group (Status Active, UserType Group) with a fresh InternalId.
        /// When a parent is given, the parent is resolved into the same manager before it is
        /// linked. The group is attached to the manager last, after the link exists.
        /// </summary>
        public static AppUserGroup Create(EntityManager manager, string name, AppUserGroup parent)
        {
            AppUserGroup group = manager.CreateEntity<AppUserGroup>();
         
            group.InternalId = System.Guid.NewGuid();
            group.Status = (int)BaseEntity.EntityStatus.Active;
            group.Name = name;
            group.UserType = (int)UserTypeEnum.Group;
            
            // With a null parent no SubAppUserGroup link is created, so the new group is a root of
            // the tree.
            if (parent != null)
            {
                //Define the child-parent relationship
                SubAppUserGroup.Create(manager, ResolveEntity(parent, manager), group);  
            }

            group.EntityAspect.AddToManager();

            return group;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Get all active user groups
        /// </summary>
        /// <param name="mgr"></param>
        /// <returns></returns>
        public static IList<AppUserGroup> GetAppUserGroups(DomainModelEntityManager mgr)
        {
            // The filters apply in order: Active status, then Group type, then the runtime type
            // test. The first ToList loads the AppUser rows, so Cast runs in memory. The result is
            // a new list the caller may change; SetName removes an entry from it. It is empty when
            // nothing matches.
            return mgr.AppUsers
                      .Where(e => e.Status == (int)BaseEntity.EntityStatus.Active)
                      .Where(e => e.UserType == (int)UserTypeEnum.Group)
                      .Where(e => e is AppUserGroup)
                      .ToList().Cast<AppUserGroup>().ToList();
        }

        /// <summary>
        /// Get the current (Security Manager's) user group that is attached to the user principal
        /// </summary>
        /// <param name="manager"></param>
        /// <returns></returns>
        public static AppUserGroup GetCurrentUserGroup(EntityManager manager)
        {
            // A null manager, a missing principal or an empty UserGroupId each yield null instead
            // of an exception. FirstOrDefault also yields null when no group has that InternalId.
            // The query does not filter on Status.
            if (manager == null)
                return default(AppUserGroup);

            AppHelperEntityManager em = new AppHelperEntityManager(manager);
            UserPrincipal principal = em.GetUserPrincipal();

            if (principal == null || (principal.UserGroupId == Guid.Empty))
                return default(AppUserGroup);

            return manager.GetQuery<AppUserGroup>()
                      .Where(g => g.InternalId.Equals(principal.UserGroupId)).FirstOrDefault();
        }

        /// <summary>
        /// Move a user group from one parent user group to another one
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="childLevel"></param>
        public static void Move(EntityManager manager, AppUserGroup source, AppUserGroup target, Int32 childLevel)
        {
            //Delete the current relationship
            if (source.SubAppUserGroupParent.FirstOrDefault() != null)
            {
                // Only the first active parent link is removed, which is the one GetParent
                // reports. This is the framework's EntityAspect.Delete on the link row, not this
                // class's soft Delete. If target is null, the source is left with that link
                // removed and no new one added.
                SubAppUserGroup subOrganisation = source.SubAppUserGroupParent.First();
                subOrganisation.EntityAspect.Delete();
            }

            //It means the node is being drag to root. Nothing to do. 
            if (target == null) { return; }
  
            //Create a new relationship
            SubAppUserGroup.Create(manager, target, source);
        }

        /// <summary>
        /// Add user to the group
        /// </summary>
        /// <param name="user"></param>
        public AppUserGroupMember AddUser(AppUser user)
        {
            // Members are matched by reference among the active links. An existing membership
            // throws here, before ValidateAddUser runs, so a user already in this group gets the
            // "already member of" message and not the "member of group X" one.
            AppUserGroupMember member = AppUserGroupMembers.Where(m => m.AppUser == user).FirstOrDefault();

            if (member != null)
            {
                throw new ValidationException(string.Format(ErrorMessages.SE_UserIsAlreadyMemberOf, user.Name));
            }

            // ValidateAddUser refuses any user whose MemberOf already names a group, so this
            // method will not place a user who already has a group into a second one.
            ValidateAddUser(user);

            member = AppUserGroupMember.Create(EntityAspect.EntityManager, this, user);
            return member;
        }

        /// <summary>
        /// Add user to the group
        /// </summary>
        /// <param name="user"></param>
        public AppUserGroupMember AddUser(AppUser user, DateTime expiryDate)
        {
            // The checks and their order are the same as in the overload above; the expiry date is
            // only passed on to AppUserGroupMember.Create.
            AppUserGroupMember member = AppUserGroupMembers.Where(m => m.AppUser == user).FirstOrDefault();

            if (member != null)
            {
                throw new ValidationException(string.Format(ErrorMessages.SE_UserIsAlreadyMemberOf, user.Name));
            }

            ValidateAddUser(user);

            member = AppUserGroupMember.Create(EntityAspect.EntityManager, this, user, expiryDate);
            return member;
        }

        /// <summary>
        /// Remove user from the group
        /// </summary>
        /// <param name="user"></param>
        public void RemoveUser(AppUser user)
        {
            // The membership is found by reference among the active links, and a miss throws. The
            // link row is then marked for deletion through EntityAspect.Delete, not given a status
            // change.
            AppUserGroupMember member = AppUserGroupMembers.Where(m => m.AppUser == user).FirstOrDefault();
            if (member == null)
            {
                throw new ValidationException(string.Format(ErrorMessages.SE_UserIsNotAMemberOf, user.Name));
            }

            member.EntityAspect.Delete();            
        }

        /// <summary>
        /// Get all user members
        /// </summary>
        /// <returns></returns>
        public IList<AppUser> GetUsers()
        {
            // Builds a new list from the active membership links; a group with no members gives an
            // empty list.
            IList<AppUser> users = AppUserGroupMembers.Select(m => m.AppUser).ToList();
            return users;
        }

        /// <summary>
        /// Set a unique name
        /// </summary>
        /// <param name="name"></param>
        public override void SetName(string name, EntityManager em = null)
        {
            if (em == null)
            {
                // When no manager is passed, the group's own manager is used, and that manager is
                // also the one searched for clashing names.
                em = this.EntityAspect.EntityManager;
            }

            IList<AppUserGroup> groups = GetAppUserGroups((em as DomainModel.DomainModelEntityManager));
            // This group is taken out of the candidates, so renaming it to its current name, in
            // any letter case, passes the check.
            groups.Remove(this);
            // The comparison lower-cases both sides, so renaming to "Admins" fails when another
            // active group is already named "admins".
            AppUserGroup group = groups.Where(g => g.Name.ToLower().Equals(name.ToLower())).FirstOrDefault();
            
            if (group != null)
            {
                // The given name is appended directly to the resource text rather than formatted
                // into it.
                throw new ValidationException(ErrorMessages.SE_UserGroupNameAlreadyExist + name);
            }

            Name = name;
        }

        /// <summary>
        /// Add the children to the group
        /// </summary>
        /// <param name="group"></param>
        public SubAppUserGroup AddChildren(AppUserGroup group)
        {
            // Existing children are matched by InternalId, not by reference, so the same group
            // loaded as a different instance still counts as already added.
            SubAppUserGroup subgroup = SubAppUserGroupChildren.Where(sub => sub.Child.InternalId.Equals(group.InternalId)).FirstOrDefault();
            if (subgroup != null)
            {
                throw new ValidationException(string.Format(ErrorMessages.SE_UserGroupIsAlreadyAMemberOf, group.Name));
            }

            // The link is created in this group's manager, with this group as parent and the
            // argument as child.
            SubAppUserGroup child = SubAppUserGroup.Create(EntityAspect.EntityManager as DomainModelEntityManager, this, group);
            return child;
        }

        /// <summary>
        /// Remove the children from the group
        /// </summary>
        /// <param name="group"></param>
        public void RemoveChildren(AppUserGroup group)
        {
            // Every matching active link is collected and each one deleted, so duplicate links to
            // the same child are all removed; no match throws.
            List<SubAppUserGroup> subgroups = SubAppUserGroupChildren.Where(sub => sub.Child.InternalId.Equals(group.InternalId)).ToList();

            if (subgroups.Count < 1)
            {
                throw new ValidationException(string.Format(ErrorMessages.SE_UserGroupIsNotAMemberOf, group.Name));
            }

            foreach (SubAppUserGroup subgroup in subgroups)
            {
                subgroup.EntityAspect.Delete();
            } 
        }

        /// <summary>
        /// The raw Status value is cast to EntityStatus. This class sets only Active and Deleted.
        /// </summary>
        public override BaseEntity.EntityStatus GetEntityStatus()
        {
            // The cast does not check the value, so a Status that matches no EntityStatus member
            // passes through unchanged as an undefined enum value.
            EntityStatus st = (EntityStatus) this.Status;
            return st;
        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Implement a custom ToString method
        /// </summary>
        /// <returns></returns>
		public override string ToString()
		{
            // Produces text such as "AppUserGroup: Sales", using the runtime type name.
            string toString = string.Format("{0}: {1}", GetType().Name, Name);
			return toString;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// This is a soft delete. Memberships are removed first and the row is kept with Status
        /// Deleted. OnLogAction relies on that status to record the change as a deletion.
        /// </summary>
        protected override void Delete()
        {
            // Only membership links are passed to DeleteRelatedEntities; SubAppUserGroup links to
            // parent and child groups are left in place.
            DeleteRelatedEntities(AppUserGroupMembers);
            Status = (int)BaseEntity.EntityStatus.Deleted;
        }

        protected override void OnLogAction(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp)
        {
            // Added entities log as added. Modified entities log as deleted when Status is Deleted
            // and as edited otherwise. A hard-deleted entity makes this step throw. Unchanged and
            // Detached states match no case and log nothing.
            EntityState entityState = EntityAspect.EntityState;
            switch (entityState)
            {
                case EntityState.Added:
                    OnLogDataAdded(em, user, dateTimeStamp, AuditActionCategoryID.UserSecurity);
                    break;

                case EntityState.Modified:
                    if (GetEntityStatus() == BaseEntity.EntityStatus.Deleted)
                    {
                        OnLogDataDeleted(em, user, dateTimeStamp, AuditActionCategoryID.UserSecurity);
                    }
                    else
                    {
                        OnLogDataEdited(em, user, dateTimeStamp, AuditActionCategoryID.UserSecurity, null);
                    }
                    break;

                case EntityState.Deleted:
                    throw new NotSupportedException();
            }
        }

        #endregion

        #region Intercepting Methods

        [AfterGet(AppUserGroup.EntityPropertyNames.SubAppUserGroupChildren)]
        public void AfterGetSubAppUserGroupChildren(NavigationEntityPropertyGetInterceptorArgs<AppUserGroup, RelatedEntityList<SubAppUserGroup>> args)
        {
            // The loaded links are filtered through BaseEntity.IsActive and the survivors are
            // wrapped in a new RelatedEntityList that reuses the original ListReference. Example:
            // three child links with one inactive come back as a list of two.
            if (args == null || args.Value == null) { return; };
            List<SubAppUserGroup> members = args.Value.Where(BaseEntity.IsActive).ToList();

            ListEntityReference<SubAppUserGroup> reference = args.Value.ListReference;
            RelatedEntityList<SubAppUserGroup> members1 = new RelatedEntityList<SubAppUserGroup>(members, reference);
            args.Value = members1;
        }

        [AfterGet(AppUserGroup.EntityPropertyNames.SubAppUserGroupParent)]
        public void AfterGetSubOrganisationParent(NavigationEntityPropertyGetInterceptorArgs<AppUserGroup, RelatedEntityList<SubAppUserGroup>> args)
        {
            // Applies the same filter to the parent links, so GetParent and Move never report or
            // remove an inactive link as the current parent.
            if (args == null || args.Value == null) { return; };
            List<SubAppUserGroup> members = args.Value.Where(BaseEntity.IsActive).ToList();

            ListEntityReference<SubAppUserGroup> reference = args.Value.ListReference;
            RelatedEntityList<SubAppUserGroup> members1 = new RelatedEntityList<SubAppUserGroup>(members, reference);
            args.Value = members1;
        }

        [AfterGet(AppUserGroup.EntityPropertyNames.AppUserGroupMembers)]
        public void AfterGetSubOrganisationParent(NavigationEntityPropertyGetInterceptorArgs<AppUserGroup, RelatedEntityList<AppUserGroupMember>> args)
        {
            // Applies the same filter to membership links, which AddUser, RemoveUser, GetUsers and
            // the duplicate checks all read.
            if (args == null || args.Value == null) { return; };
            List<AppUserGroupMember> members = args.Value.Where(BaseEntity.IsActive).ToList();

            ListEntityReference<AppUserGroupMember> reference = args.Value.ListReference;
            RelatedEntityList<AppUserGroupMember> members1 = new RelatedEntityList<AppUserGroupMember>(members, reference);
            args.Value = members1;
        }

        #endregion

        #region Private Methods

        private AppUserGroup GetParent()
        {
            IList<SubAppUserGroup> groups = SubAppUserGroupParent;
            // Returns null when there is no active parent link; otherwise it returns the Parent of
            // the first link.
            if (groups == null || groups.FirstOrDefault() == null) { return null; }
            return groups.FirstOrDefault().Parent;         
        }

        private IList<AppUserGroup> GetChildren()
        {
            // A new list is returned every time, empty when there are no active child links;
            // changing it does not change any link.
            IList<AppUserGroup> children = new List<AppUserGroup>();
            IList<SubAppUserGroup> groups = SubAppUserGroupChildren;
            if (groups == null || groups.Count == 0) { return children; }

            foreach (SubAppUserGroup group in groups)
            {
                children.Add(group.Child);
            }

            return children;
        }

        private void ValidateAddUser(AppUser user)
        {
            //Cek apakah user yang ada dalam user group. 
            AppUserGroup memberOf = user.MemberOf;

            // Any group reported by MemberOf blocks the add, as judged by BaseEntity.IsNullEntity
            // rather than a plain null check.
            if (!BaseEntity.IsNullEntity(memberOf))
            {
                throw new ValidationException(string.Format(ErrorMessages.SE_User0IsAlreadyAMemberOfGroup1, user.Name, memberOf.Name));
            }
        }

        #endregion 

        #region Metadata

        /// <summary>
        /// The static descriptors store and fetch this class's property values; each navigation
        /// descriptor names the foreign key that joins it to its link entity. The new keyword hides
        /// the inherited nested class while extending it.
        /// </summary>
        public new class PropertyMetadata : AppUser.PropertyMetadata
        {
            public static readonly DataEntityProperty<AppUserGroup, string> Remarks =
                new DataEntityProperty<AppUserGroup, string>("Remarks", true, false, ConcurrencyStrategy.None, false, null, true);

            public static readonly NavigationListEntityProperty<AppUserGroup, AppUserGroupMember> AppUserGroupMembers =
                new NavigationListEntityProperty<AppUserGroup, AppUserGroupMember>("AppUserGroupMembers", true, "FK_AppUserGroupMember_AppUserGroup", QueryDirection.ToRole2, false, true);

            public static readonly NavigationListEntityProperty<AppUserGroup, SubAppUserGroup> SubAppUserGroupParent =
                new NavigationListEntityProperty<AppUserGroup, SubAppUserGroup>("SubAppUserGroupParent", true, "FK_SubAppUserGroup_ToChild", QueryDirection.ToRole2, false, true);

            public static readonly NavigationListEntityProperty<AppUserGroup, SubAppUserGroup> SubAppUserGroupChildren =
                new NavigationListEntityProperty<AppUserGroup, SubAppUserGroup>("SubAppUserGroupChildren", true, "FK_SubAppUserGroup_ToParent", QueryDirection.ToRole2, false, true);
        }

        /// <summary>
        /// These strings must match the property names exactly, because the AfterGet attributes
        /// above use them to bind each interceptor to its navigation property.
        /// </summary>
        public new class EntityPropertyNames : AppUser.EntityPropertyNames
        {
            public const string Remarks = "Remarks";
            public const string AppUserGroupMembers = "AppUserGroupMembers";
            public const string SubAppUserGroupParent = "SubAppUserGroupParent";
            public const string SubAppUserGroupChildren = "SubAppUserGroupChildren";
        }

        #endregion
    }
}
