/*
 * Defines a training-group entity arranged as a tree, where SubGroup link entities join a parent
 * group to a child group, and each group also holds a list of trainings. Scalar values and
 * navigation lists are read and written through static descriptors in PropertyMetadata. Create
 * adds a group to a manager, links it under a parent and grants the current user group rights on
 * it. Before a save, a group that is new or renamed has its stored slash-joined path rewritten,
 * and so do all its descendants. Deletion is soft: Status becomes Deleted and audit entries and
 * permission-cleanup messages follow. Navigation getters are intercepted to hide inactive links
 * and parents the user may not see.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using DordaDor.Security;
using DordaDor.Core.Permission;
using DordaDor.SkillCon;
using DordaDor.Core.MessageQueue;
using DomainModel.MessageTypes;
using DomainModel.MessageProcessing;
using DomainModel.Security;
using DomainModelControlledDocuments;
using DomainModelAuditTrail;
using DordaDor.ThirdParty.IdeaBlade;

namespace DomainModel {
  [DataContract(IsReference = true)]
  [DataSourceKeyName("DataModelSkillConContext"), DefaultEntitySetName("DataModelSkillConContext.TrainingGroups")]
  public class TrainingGroup : BaseEntity, IPermissable {

    #region Static methods

    /// <summary>
    /// Turns a lambda such as t =&gt; t.SubGroupsChildren into the property path string that the
    /// Include calls in GetTrainingGroups expect.
    /// </summary>
    public static String PathFor(Expression<Func<TrainingGroup, Object>> expr) {
      return PropertyPath.For(expr);
    }
    #endregion


    #region Scalar Properties

    /// <summary>
    /// Key of the entity; Create assigns a fresh Guid, and GetTrainingGroup rejects Guid.Empty as a
    /// lookup value.
    /// </summary>
    [Key]
    [Editable(true), Bindable(true, BindingDirection.TwoWay)]
    [Display(AutoGenerateField = true, Name = "InternalId")]
    [DataMember]
    [RequiredValueVerifier(ErrorMessageResourceName = "TrainingGroup_InternalId")]
    public System.Guid InternalId {
      // Values live in the static PropertyMetadata descriptor instead of a backing field, so the
      // entity model sees every read and write; every scalar property below uses the same pattern.
      get { return PropertyMetadata.InternalId.GetValue(this); }
      set { PropertyMetadata.InternalId.SetValue(this, value); }
    }

    /// <summary>
    /// Required and at most 80 characters; each name is one segment of the path built by
    /// GetFullPath, and a change to it makes BeforeSave rebuild the stored paths.
    /// </summary>
    [Editable(true), Bindable(true, BindingDirection.TwoWay)]
    [Display(AutoGenerateField = true, Name = "Name")]
    [DataMember]
    [StringLengthVerifier(MaxValue = 80,
    ErrorMessageResourceName = "TrainingGroup_Name", IsRequired = true)]
    public System.String Name {
      get { return PropertyMetadata.Name.GetValue(this); }
      set { PropertyMetadata.Name.SetValue(this, value); }
    }

    [Editable(true), Bindable(true, BindingDirection.TwoWay)]
    [Display(AutoGenerateField = true, Name = "IsIntegrated")]
    [DataMember]
    [RequiredValueVerifier(ErrorMessageResourceName = "TrainingGroup_IsIntegrated")]
    public System.Boolean IsIntegrated {
      get { return PropertyMetadata.IsIntegrated.GetValue(this); }
      set { PropertyMetadata.IsIntegrated.SetValue(this, value); }
    }

    /// <summary>
    /// Stores the slash-joined path of names from the tree root down to this group, up to 1000
    /// characters; ResetFullPath writes it and FullPath reads it.
    /// </summary>
    [Editable(true), Bindable(true, BindingDirection.TwoWay)]
    [Display(AutoGenerateField = true, Name = "FullName")]
    [DataMember]
    [StringLengthVerifier(MaxValue = 1000,
    ErrorMessageResourceName = "TrainingGroup_FullName", IsRequired = false)]
    public System.String FullName {
      get { return PropertyMetadata.FullName.GetValue(this); }
      set { PropertyMetadata.FullName.SetValue(this, value); }
    }

    /// <summary>
    /// Optimistic concurrency column using the AutoIncrement strategy, which the RowVersion
    /// descriptor in PropertyMetadata also declares.
    /// </summary>
    [Editable(true), Bindable(true, BindingDirection.TwoWay)]
    [Display(AutoGenerateField = true, Name = "RowVersion")]
    [DataMember]
    [ConcurrencyStrategy(IdeaBlade.EntityModel.ConcurrencyStrategy.AutoIncrement)]
    public System.Nullable<System.Int32> RowVersion {
      get { return PropertyMetadata.RowVersion.GetValue(this); }
      set { PropertyMetadata.RowVersion.SetValue(this, value); }
    }

    /// <summary>
    /// Holds a BaseEntity.EntityStatus value as an int; Create sets Active, Delete sets Deleted,
    /// and GetEntityStatus casts it back.
    /// </summary>
    [Editable(true), Bindable(true, BindingDirection.TwoWay)]
    [Display(AutoGenerateField = true, Name = "Status")]
    [DataMember]
    [RequiredValueVerifier(ErrorMessageResourceName = "TrainingGroup_Status")]
    public System.Int32 Status {
      get { return PropertyMetadata.Status.GetValue(this); }
      set { PropertyMetadata.Status.SetValue(this, value); }
    }

    [Editable(true), Bindable(true, BindingDirection.TwoWay)]
    [Display(AutoGenerateField = true, Name = "CreatedBy")]
    [DataMember]
    [StringLengthVerifier(MaxValue = 150,
    ErrorMessageResourceName = "TrainingGroup_CreatedBy", IsRequired = false)]
    public System.String CreatedBy {
      get { return PropertyMetadata.CreatedBy.GetValue(this); }
      set { PropertyMetadata.CreatedBy.SetValue(this, value); }
    }

    [Editable(true), Bindable(true, BindingDirection.TwoWay)]
    [Display(AutoGenerateField = true, Name = "CreatedOn")]
    [DataMember]
    public System.Nullable<System.DateTime> CreatedOn {
      get { return PropertyMetadata.CreatedOn.GetValue(this); }
      set { PropertyMetadata.CreatedOn.SetValue(this, value); }
    }

    [Editable(true), Bindable(true, BindingDirection.TwoWay)]
    [Display(AutoGenerateField = true, Name = "LastModifiedBy")]
    [DataMember]
    [StringLengthVerifier(MaxValue = 150,
    ErrorMessageResourceName = "TrainingGroup_LastModifiedBy", IsRequired = false)]
    public System.String LastModifiedBy {
      get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
      set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
    }

    [Editable(true), Bindable(true, BindingDirection.TwoWay)]
    [Display(AutoGenerateField = true, Name = "LastModifiedOn")]
    [DataMember]
    public System.Nullable<System.DateTime> LastModifiedOn {
      get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
      set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
    }

    [Editable(true), Bindable(true, BindingDirection.TwoWay)]
    [Display(AutoGenerateField = true, Name = "CreatedByEmployee")]
    [DataMember]
    [StringLengthVerifier(MaxValue = 150,
    ErrorMessageResourceName = "TrainingGroup_CreatedByEmployee", IsRequired = false)]
    public System.String CreatedByEmployee {
      get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
      set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
    }

    [Editable(true), Bindable(true, BindingDirection.TwoWay)]
    [Display(AutoGenerateField = true, Name = "LastModifiedByEmployee")]
    [DataMember]
    [StringLengthVerifier(MaxValue = 150,
    ErrorMessageResourceName = "TrainingGroup_LastModifiedByEmployee", IsRequired = false)]
    public System.String LastModifiedByEmployee {
      get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
      set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
    }

    #endregion

    #region Relations

    /// <summary>
    /// Links in which this group is the child (joined through FK_TrainingSubGroups_ToChild); the
    /// code here only reads the first one, so a group is treated as having at most one parent.
    /// Reads pass through AfterGetSubGroupsParent.
    /// </summary>
    [Bindable( false), Display(AutoGenerateField = false, Name = "SubGroupsParent")]
    [DataMember]
    public RelatedEntityList<SubGroup> SubGroupsParent {
      get { return PropertyMetadata.SubGroupsParent.GetValue(this); }
    }

    /// <summary>
    /// Links in which this group is the parent (joined through FK_TrainingSubGroups_ToParent);
    /// reads pass through AfterGetSubGroupsChildren, which keeps only links that pass IsActive.
    /// </summary>
    [Bindable(false), Display(AutoGenerateField = false, Name = "SubGroupsChildren")]
    [DataMember]
    public RelatedEntityList<SubGroup> SubGroupsChildren {
      get { return PropertyMetadata.SubGroupsChildren.GetValue(this); }
    }

    /// <summary>
    /// Reads pass through AfterGetTrainings, so the list is empty for a user who fails
    /// CanViewContainment.
    /// </summary>
    [Bindable(false), Display(AutoGenerateField = false, Name = "Trainings")]
    [DataMember]
    public RelatedEntityList<Training> Trainings {
      get { return PropertyMetadata.Trainings.GetValue(this); }
    }

    #endregion

    /// <summary>
    /// Placed between consecutive group names when a path is built.
    /// </summary>
    public static string PathSeparator {
      get { return "/"; }
    }

    /// <summary>
    /// Prefers the stored FullName and computes the path only when FullName is null or empty, e.g.
    /// for a new group B under A that has not yet been through BeforeSave this gives "A/B".
    /// </summary>
    public string FullPath {
      get {
        if (String.IsNullOrEmpty(FullName)) {
          return this.GetFullPath();
        } else {
          return this.FullName;
        }
      } 
    }

    /// <summary>
    /// Order matters: the group is added to the manager before the SubGroup link is made, and
    /// OnCreateEntity runs last because it reads EntityAspect.EntityManager. With a null parent no
    /// link is created and the group has no parent. childLevel goes to SubGroup.Create unchanged.
    /// </summary>
    public static TrainingGroup Create(EntityManager manager, TrainingGroup parent, int childLevel) {
      TrainingGroup item = manager.CreateEntity<TrainingGroup>();
      item.InternalId = Guid.NewGuid();
      item.Status = (int)DomainModel.BaseEntity.EntityStatus.Active;
      item.EntityAspect.AddToManager();
      if (parent != null) {
        SubGroup.Create(manager, ResolveEntity(parent, manager), item, childLevel);
      }
      item.OnCreateEntity();
      return item;
    }

    /// <summary>
    /// Only a group that already has a parent link is moved; its first parent link is deleted and a
    /// new link is created with target as parent and source as child. A group with no parent link
    /// is left as it is.
    /// </summary>
    public static void Move(EntityManager manager, TrainingGroup source, TrainingGroup target, int childLevel) {

      if (source.SubGroupsParent.FirstOrDefault()!=null) {

        var sourceSubGroupParent = source.SubGroupsParent.First();

        // delete existing subgroup
        sourceSubGroupParent.EntityAspect.Delete();

        // create subgroup
        SubGroup.Create(manager, target, source, childLevel);

      }
    }

    /// <summary>
    /// Throws on a null manager. A privileged user gets every Active group with both link lists,
    /// and the trainings when prefetchTrainings is true, loaded in the same query; any other user
    /// gets the list from AppUserEntitiesRetriever, and prefetchTrainings is not used on that path.
    /// </summary>
    public static IList<TrainingGroup> GetTrainingGroups(
      DomainModelEntityManager em, bool prefetchTrainings) {

      if (em == null) {
        throw new ArgumentNullException("em");
      }

      AppHelperEntityManager helper = new AppHelperEntityManager(em);
      UserPrincipal user = helper.GetUserPrincipal();
      // A privileged user can view all entities
      if (user.IgnorePermissionChecks()) {

        var query = em.TrainingGroups
                .Where(grp => grp.Status == (int)DomainModel.BaseEntity.EntityStatus.Active)
                .Include(TrainingGroup.PathFor(t => t.SubGroupsChildren))
                .Include(TrainingGroup.PathFor(t => t.SubGroupsParent));

        if (prefetchTrainings) {
          query = query.Include(TrainingGroup.PathFor(t => t.Trainings));
        }

        var groups = query.ToList();

        return groups;

      } else {
        AppUser appUser = AppUser.GetCurrentUser(em);
        IList<TrainingGroup> groups = AppUserEntitiesRetriever.GetTrainingGroups(appUser);
        return groups;
      }

    }

    /// <summary>
    /// Throws ArgumentNullException, without a parameter name, for a null manager and also for
    /// Guid.Empty; otherwise it returns whatever ResolveEntityByGuid resolves for the id.
    /// </summary>
    public static TrainingGroup GetTrainingGroup(DomainModelEntityManager entMgr, Guid internalId) {

      if (entMgr == null || internalId.Equals(Guid.Empty)) {
        throw new ArgumentNullException();
      }

      TrainingGroup entity = BaseEntity.ResolveEntityByGuid<TrainingGroup>(internalId, (EntityManager)entMgr);
      return entity;
    }

    /* this method allows us to get groups ignoring the user-ship, entity rights ,etc*/
    public static IList<TrainingGroup> GetTrainingGroupsByUser(AppUser user) {
      return AppUserEntitiesRetriever.GetTrainingGroups(user);
    }

    /// <summary>
    /// Returns the child groups ordered by Name, skipping null links and null children and keeping
    /// one entry per InternalId; e.g. links to B, A and B again give [A, B]. With no links it
    /// returns an empty list.
    /// </summary>
    public IList<TrainingGroup> GetChildrenTrainingGroups() {
      IList<TrainingGroup> retList = new List<TrainingGroup>();
      RelatedEntityList<SubGroup> links = SubGroupsChildren;
      if (links.FirstOrDefault() == null) {
        return retList;
      }

      links.ForEach(s => {
        if (!IsNullEntity(s) && !IsNullEntity(s.Child)
          && retList.Where(t => t != null && t.InternalId == s.Child.InternalId).FirstOrDefault() == null) {
          retList.Add(s.Child);
        }
      });

      return retList.OrderBy(t => t.Name).ToList();
    }


    /// <summary>
    /// Static descriptors that hold the storage and metadata of each property. In the scalar
    /// descriptors the boolean after the name is false for InternalId, Name, IsIntegrated and
    /// Status and true for the rest, and the next boolean is true only for the key InternalId.
    /// </summary>
    public class PropertyMetadata {
      public static readonly DataEntityProperty<TrainingGroup, System.Guid> InternalId =
        new DataEntityProperty<TrainingGroup, System.Guid>("InternalId", false, true,
        IdeaBlade.EntityModel.ConcurrencyStrategy.None, false,
        null, true);

      public static readonly DataEntityProperty<TrainingGroup, System.String> Name =
        new DataEntityProperty<TrainingGroup, System.String>("Name", false, false,
        IdeaBlade.EntityModel.ConcurrencyStrategy.None, false,
        null, true);

      public static readonly DataEntityProperty<TrainingGroup, System.Boolean> IsIntegrated =
        new DataEntityProperty<TrainingGroup, System.Boolean>("IsIntegrated", false, false,
        IdeaBlade.EntityModel.ConcurrencyStrategy.None, false,
        null, true);

      public static readonly DataEntityProperty<TrainingGroup, System.String> FullName =
        new DataEntityProperty<TrainingGroup, System.String>("FullName", true, false,
        IdeaBlade.EntityModel.ConcurrencyStrategy.None, false,
        null, true);

      public static readonly DataEntityProperty<TrainingGroup, System.Nullable<System.Int32>> RowVersion =
        new DataEntityProperty<TrainingGroup, System.Nullable<System.Int32>>("RowVersion", true, false,
        IdeaBlade.EntityModel.ConcurrencyStrategy.AutoIncrement, false,
        null, true);

      public static readonly DataEntityProperty<TrainingGroup, System.Int32> Status =
        new DataEntityProperty<TrainingGroup, System.Int32>("Status", false, false,
        IdeaBlade.EntityModel.ConcurrencyStrategy.None, false,
        null, true);

      public static readonly DataEntityProperty<TrainingGroup, System.String> CreatedBy =
        new DataEntityProperty<TrainingGroup, System.String>("CreatedBy", true, false,
        IdeaBlade.EntityModel.ConcurrencyStrategy.None, false,
        null, true);

      public static readonly DataEntityProperty<TrainingGroup, System.Nullable<System.DateTime>> CreatedOn =
        new DataEntityProperty<TrainingGroup, System.Nullable<System.DateTime>>("CreatedOn", true, false,
        IdeaBlade.EntityModel.ConcurrencyStrategy.None, false,
        null, true);

      public static readonly DataEntityProperty<TrainingGroup, System.String> LastModifiedBy =
        new DataEntityProperty<TrainingGroup, System.String>("LastModifiedBy", true, false,
        IdeaBlade.EntityModel.ConcurrencyStrategy.None, false,
        null, true);

      public static readonly DataEntityProperty<TrainingGroup, System.Nullable<System.DateTime>> LastModifiedOn =
        new DataEntityProperty<TrainingGroup, System.Nullable<System.DateTime>>("LastModifiedOn", true, false,
        IdeaBlade.EntityModel.ConcurrencyStrategy.None, false,
        null, true);

      public static readonly DataEntityProperty<TrainingGroup, System.String> CreatedByEmployee =
        new DataEntityProperty<TrainingGroup, System.String>("CreatedByEmployee", true, false,
        IdeaBlade.EntityModel.ConcurrencyStrategy.None, false,
        null, true);

      public static readonly DataEntityProperty<TrainingGroup, System.String> LastModifiedByEmployee =
        new DataEntityProperty<TrainingGroup, System.String>("LastModifiedByEmployee", true, false,
        IdeaBlade.EntityModel.ConcurrencyStrategy.None, false,
        null, true);

      /// <summary>
      /// Both link lists map to SubGroup entities; they differ only in the foreign key used, which
      /// decides whether this group sits on the child side or the parent side of the link.
      /// </summary>
      public static readonly NavigationListEntityProperty<TrainingGroup, SubGroup> SubGroupsParent =
        new NavigationListEntityProperty<TrainingGroup, SubGroup>("SubGroupsParent", true, "FK_TrainingSubGroups_ToChild",
          QueryDirection.ToRole2, false, true);

      public static readonly NavigationListEntityProperty<TrainingGroup, SubGroup> SubGroupsChildren =
        new NavigationListEntityProperty<TrainingGroup, SubGroup>("SubGroupsChildren", true, "FK_TrainingSubGroups_ToParent",
          QueryDirection.ToRole2, false, true);

      public static readonly NavigationListEntityProperty<TrainingGroup, Training> Trainings =
        new NavigationListEntityProperty<TrainingGroup, Training>("Trainings", true, "FK_Trainings_Group", 
          QueryDirection.ToRole2, false, true);

    }

    /// <summary>
    /// String names of the properties; new hides any same-named constants inherited from
    /// Entity.EntityPropertyNames.
    /// </summary>
    public class EntityPropertyNames : Entity.EntityPropertyNames {
      public new const string InternalId = "InternalId";
      public new const string Name = "Name";
      public new const string IsIntegrated = "IsIntegrated";
      public new const string FullName = "FullName";
      public new const string RowVersion = "RowVersion";
      public new const string Status = "Status";
      public new const string CreatedBy = "CreatedBy";
      public new const string CreatedOn = "CreatedOn";
      public new const string LastModifiedBy = "LastModifiedBy";
      public new const string LastModifiedOn = "LastModifiedOn";
      public new const string CreatedByEmployee = "CreatedByEmployee";
      public new const string LastModifiedByEmployee = "LastModifiedByEmployee";
      public new const string SubGroupsParent = "SubGroupsParent";
      public new const string SubGroupsChildren = "SubGroupsChildren";
      public new const string Trainings = "Trainings";
    }

    /// <summary>
    /// Plain cast with no range check, so a stored int that matches no EntityStatus member comes
    /// back as an unnamed enum value.
    /// </summary>
    public override BaseEntity.EntityStatus GetEntityStatus() {
      return (BaseEntity.EntityStatus)this.Status;
    }

    /// <summary>
    /// For example "TrainingGroup: Sales"; the same text is the description passed into the
    /// messages built in OnLogAction and BeforeSave.
    /// </summary>
    public override string ToString() {
      return string.Format("{0}: {1}", this.GetType().Name, this.Name);
    }

    /// <summary>
    /// Pushes this group's name, then BacktrackParents pushes a separator and a parent name for
    /// each level up. A Stack enumerates last-in first, so the root comes out first: C under B
    /// under A pushes C, "/", B, "/", A and yields "A/B/C". A group with no visible parent yields
    /// just its Name.
    /// </summary>
    public string GetFullPath() {
      string path = String.Empty;
      Stack traceStack = new Stack();
      traceStack.Push(this.Name);
      BacktrackParents(this, ref traceStack);
      foreach (string token in traceStack) {
        path += token;
      }
      return path;
    }

    /// <summary>
    /// Rewrites FullName for tg, then recurses depth first into every child reached through its
    /// child links, so a rename or add reaches all descendants. It acts on the argument, not on
    /// this. The child links are first taken as a List with ToList and then iterated.
    /// </summary>
    internal void ResetFullPath(TrainingGroup tg) {
      tg.FullName = tg.GetFullPath();

      // children carry the parent's path, so reset them too
      List<SubGroup> children = tg.SubGroupsChildren.ToList();

      foreach (var child in children){

        if (!IsNullEntity(child.Child)) {
          this.ResetFullPath(child.Child);
        }

      }


    }

    /// <summary>
    /// Privileged users are always allowed; for others, access means the group is in the list that
    /// GetTrainingGroupsByUser returns for the current user.
    /// </summary>
    public bool CanAccess() {
      EntityManager em = EntityAspect.EntityManager;
      AppHelperEntityManager helper = new AppHelperEntityManager(em);
      UserPrincipal user = helper.GetUserPrincipal();
      // A privileged user has all permissions
      if (user.IgnorePermissionChecks()) {
        return true;
      }

      AppUser appUser = AppUser.GetCurrentUser(em);

      IList<TrainingGroup> trainingGroups
        = TrainingGroup.GetTrainingGroupsByUser(appUser);

      if (trainingGroups.Contains(this)) {
        return true;
      }

      return false;

    }


    /// <summary>
    /// Unlike CanAccess and CanViewContainment, this has no privileged-user bypass: it needs any
    /// one of the Create, Update or Delete entity permissions on this group.
    /// </summary>
    public bool CanSaveChanges() {
      AppUser user = AppUser.GetCurrentUser(this.EntityAspect.EntityManager);
      AppSecurityPrincipal principal = user.GetSecurityPrincipal();

      // just checking for any entity permission. ex. update, create, and delete 
      // because save changes is overloaded to handle all.
      if (principal.HasEntityPermission(this, EntityPermission.Create)
        || principal.HasEntityPermission(this, EntityPermission.Update)
        || principal.HasEntityPermission(this, EntityPermission.Delete)) {
        return true;
      }

      return false;
    }


    /// <summary>
    /// Privileged users pass; others need the ViewConMembers containment permission.
    /// AfterGetTrainings uses the result to decide whether trainings are visible.
    /// </summary>
    public bool CanViewContainment() {
      EntityManager em = EntityAspect.EntityManager;
      AppHelperEntityManager helper = new AppHelperEntityManager(em);
      UserPrincipal user = helper.GetUserPrincipal();
      // A privileged user has all permissions
      if (user.IgnorePermissionChecks()) {
        return true;
      }
      AppUser appUser = AppUser.GetCurrentUser(em);
      AppSecurityPrincipal principal = appUser.GetSecurityPrincipal();
      if (principal.HasContainmentPermission(this, ContainmentPermission.ViewConMembers)) {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Returns the first permission of the user that belongs to that user and whose EntityId equals
    /// this group's InternalId, or null when there is none.
    /// </summary>
    public AppUserPermission GetPermissionFor(AppUser user) {

      AppUserPermission aup = user.AppUserPermissions.Where(p =>
          p.AppUser == user && p.EntityId != null
          && p.EntityId.Value.Equals(InternalId)).FirstOrDefault();

      return aup;
    }

    /// <summary>
    /// Hands the lookup to AppUserPermission with this group's manager and InternalId.
    /// </summary>
    public IList<AppUserPermission> GetCommandPermissionsFor(AppUser user) {
      EntityManager em = EntityAspect.EntityManager;
      return AppUserPermission.GetCommandPermissionsFor(em, user, InternalId);
    }

    public void OnAddEntityPermission(AppUser user, AppUserPermission aup) {
    }

    /// <summary>
    /// Returns without granting anything for privileged users or when the current user group
    /// resolves to a null entity; otherwise the current user group gets all the listed entity and
    /// containment flags on this new group.
    /// </summary>
    public void OnCreateEntity() {
      EntityManager em = EntityAspect.EntityManager;
      AppHelperEntityManager helper = new AppHelperEntityManager(em);
      UserPrincipal up = helper.GetUserPrincipal();
      if (up.IgnorePermissionChecks()) { return; }

      AppUserGroup aug = AppUserGroup.GetCurrentUserGroup(em);
      if (IsNullEntity(aug)) { return; }

      aug.AddEntityPermission(this,
        EntityPermission.Create | EntityPermission.Update
        | EntityPermission.Delete | EntityPermission.Move
        | EntityPermission.All,
        ContainmentPermission.ViewConMembers | ContainmentPermission.AddConMembers
        | ContainmentPermission.RemoveConMembers
        | ContainmentPermission.MoveConMembers
        | ContainmentPermission.AllCon);
    }

    /// <summary>
    /// The group is its own container; this is not the tree root that GetRoot returns.
    /// </summary>
    public BaseEntity GetRootContainer() {
      return this;
    }
    #region Delete methods

    /// <summary>
    /// Soft delete. It first refuses when a child link leads to an Active child group, or when
    /// Trainings, as filtered by AfterGetTrainings, holds any entry; the error messages carry this
    /// group's Name. Then it deletes the first parent link, deletes the active permissions that
    /// point at this group and sets Status to Deleted, so the row stays and the save is logged as a
    /// modification.
    /// </summary>
    protected override void Delete() {

      if (this.SubGroupsChildren != null) {
        if (this.SubGroupsChildren.FirstOrDefault() != null) {
          foreach (var link in this.SubGroupsChildren) {
            if (link != null) {
              TrainingGroup parent = link.Parent;
              TrainingGroup child = link.Child;

              // The child links have already been filtered by IsActive, and the child group's own
              // status is checked as well.
              if (child.GetEntityStatus() == BaseEntity.EntityStatus.Active) {
                throw new DordaDor.SkillCon.ValidationException(string.Format(
                  DomainModel.Resources.ErrorMessages.SE_TrainingGroup0HasChildrenCannotDelete, this.Name));
              }
            }
          }
        }

        if (this.Trainings.FirstOrDefault() != null) {
          throw new DordaDor.SkillCon.ValidationException(string.Format(
            DomainModel.Resources.ErrorMessages.SE_TrainingGroup0HasActiveTrainingsCannotDelete, this.Name));
        }

      }

      // Deleting the first parent link takes the group out of the tree, so FullPath and
      // GetChildrenTrainingGroups of the former parent no longer reach it.
      if (this.SubGroupsParent.FirstOrDefault() != null) {

        var sg = this.SubGroupsParent.First();
        if (sg != null) {
          var parent = sg.Parent; var child = sg.Child;
          sg.EntityAspect.Delete();
        }
      }


      // Selects the Active permission records whose EntityId matches this group's InternalId;
      // permissions with no EntityId are excluded before the Value is compared.
      var relatedDataItems = this.EntityAspect.EntityManager.GetQuery<AppUserPermission>()
      .Where(e => e.Status == (int)BaseEntity.EntityStatus.Active)
      .Where(e => e.EntityId.HasValue)
      .Where(e => e.EntityId.Value.Equals(this.InternalId))
      .ToList();

      this.DeleteRelatedEntities<AppUserPermission>(relatedDataItems);

      // Other Actions
      this.Status = (int)BaseEntity.EntityStatus.Deleted;

    }
    #endregion

    /// <summary>
    /// Audit entries are grouped under the TrainingGroup category. Added gives an added entry.
    /// Modified gives a deleted entry plus a queued permission-cleanup message when Status is
    /// Deleted, and otherwise an edited entry plus a queued name-update message. The Deleted state
    /// throws because Delete only changes Status.
    /// </summary>
    protected override void OnLogAction(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp) {

      string actionCategoryID = AuditActionCategoryID.TrainingGroup;

      switch (this.EntityAspect.EntityState) {
        case IdeaBlade.EntityModel.EntityState.Added:
          base.OnLogDataAdded(em, user, dateTimeStamp, actionCategoryID);
          break;
        case IdeaBlade.EntityModel.EntityState.Modified:


          // we arent making use of an onlogediteaction override, so we can call 'base' heres fine.
          if (this.GetEntityStatus() == EntityStatus.Deleted) {
            base.OnLogDataDeleted(em, user, dateTimeStamp, actionCategoryID);

            // ====================================================
            //  Delete Related
            // ====================================================
            var relatedDeleteMessage = new DeletePermissionByOwnerEntity(
                user.Name
                , dateTimeStamp
                , this.InternalId
                , this.GetType().Name
                , this.ToString()
                , MessageTypes.BaseEntityMessageExecutable.MessageExecutionStrategy.Queued
                , user.UserId
                );

            // This message uses the Queued strategy and the user's UserId, while the pseudo-save
            // path in BeforeSave runs the same message type synchronously with the current
            // AppUser's InternalId.
            this.EnqueueMessageType(relatedDeleteMessage);
            // ====================================================

          } else {

            // Originally compared before and after of 'FullName', but since this is recursive
            // unable to compare each seperate movement, just log it as an edit.
            // Additionally we dont need to always log a full path , since we are
            // not performing any logic server side.
            base.OnLogDataEdited(em, user, dateTimeStamp, actionCategoryID, null);


            // Sent for every modification that is not a soft delete, including ones where Name did
            // not change, since the edited entry does not compare values.
            this.EnqueueMessageNRtDW(new BaseProxyMessage(
              user.Name
              , dateTimeStamp
              , InternalId
              , this.GetType().Name
              , ToString()
              , user.UserId
              , "SkillConNRtDWMessageTypes.TrainingGroupNameUpdated"));
          }



          break;
        case IdeaBlade.EntityModel.EntityState.Deleted:
          throw new NotSupportedException(); // never reached, because were overriding relations
        default:
          break;
      }
    }

    /// <summary>
    /// Decides whether paths must be rebuilt: an Added group always; a Modified group only when the
    /// original and current raw Name differ, with null and empty treated alike. For example null to
    /// "" gives no rebuild, while "Sales" to "Sales EU" rebuilds this group's FullName and that of
    /// every descendant.
    /// </summary>
    protected override void BeforeSave() {

      Trace.WriteLine(string.Format("{0} {1}", this.GetType().ToString(), "BeforeSave"));

      // need to check for any name changes or relational changes to subgroupparent.parent
      // and if it has been modified then reset path.
      // not using EntityState.Modified here because a just add (no selecting=query) of a child does not show added.

      Boolean resetPath = false;
      if (this.EntityAspect.EntityState == EntityState.Added) {
        resetPath = true;
      } else if (this.EntityAspect.EntityState == EntityState.Modified) {

        // there has been publicity that  EntityAspect.OriginalValuesMap is 
        //slow and not recommended to be used,

        string oldName = this.GetRawPropertyValue(PropertyMetadata.Name, EntityVersion.Original) as string;
        string name = this.GetRawPropertyValue(PropertyMetadata.Name, EntityVersion.Current) as string;

        if (String.IsNullOrEmpty(name)) {
          name = String.Empty;
        }

        if (String.IsNullOrEmpty(oldName)) {
          oldName = String.Empty;
        }

        if (!name.Equals(oldName)) {
          resetPath = true;
        }
      }

      if (resetPath) {
        this.ResetFullPath(this);
      }



      // if its a pseudo-save lets delete permissions right now, because the
      // process will attempt to logevent it later, which will cause a lazy load
      // excpetion, and then you'll end up trying to lazy load against an unsaved
      // dependency.
      if (MessageProcessorFactory.Instance().IsCreatingPseudos()
        && GetEntityStatus() == BaseEntity.EntityStatus.Deleted) {
        AppUser au = AppUser.GetCurrentUser(this.EntityAspect.EntityManager);


        // ====================================================
        //  Delete Related
        // ====================================================
        var relatedDeleteMessage = new DeletePermissionByOwnerEntity(
            au.Name
            , SysConfig.GetCurrentDate(this.EntityAspect.EntityManager)
            , this.InternalId
            , this.GetType().Name
            , this.ToString()
            , BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous
            , au.InternalId
            ) { DomainEntityManager = this.EntityAspect.EntityManager as DomainModelEntityManager };

        relatedDeleteMessage.Execute();
        // ====================================================
      }
    }

    /// <summary>
    /// Walks up through the first visible parent link at each level, pushing the separator and then
    /// the parent's name, and stops at a group with no parent link or a null parent. The ref
    /// parameter holds the same Stack throughout the recursion.
    /// </summary>
    private void BacktrackParents(TrainingGroup node, ref Stack tracePath) {
      SubGroup link = node.SubGroupsParent.FirstOrDefault();
      if (link == null) {
        return;
      }

      TrainingGroup parent = link.Parent;
      if (parent == null) {
        return;
      }

      tracePath.Push(PathSeparator);
      tracePath.Push(parent.Name);
      BacktrackParents(parent, ref tracePath);
    }

    /// <summary>
    /// Appends from the nearest parent up to the root, so for C under B under A the builder
    /// receives "/B" and then "/A", which is the reverse of the order that the Stack overload
    /// produces.
    /// </summary>
    private void BacktrackParents(TrainingGroup node, ref StringBuilder tracePath) {
      SubGroup link = node.SubGroupsParent.FirstOrDefault();
      if (link == null) {
        return;
      }

      TrainingGroup parent = link.Parent;
      if (parent == null) {
        return;
      }

      tracePath.Append(PathSeparator);
      tracePath.Append(parent.Name);
      BacktrackParents(parent, ref tracePath);
    }

    /// <summary>
    /// Replaces the loaded list with a new RelatedEntityList that keeps the original ListReference
    /// but contains only the trainings passing IsActive, or no trainings when CanViewContainment
    /// fails. Every read of Trainings, including the check in Delete, sees this result.
    /// </summary>
    [IdeaBlade.Core.AfterGet("Trainings")]
    public void AfterGetTrainings(NavigationEntityPropertyGetInterceptorArgs<TrainingGroup, RelatedEntityList<Training>> args) {
      if (args != null && args.Value != null) {

        List<Training> items;
        IPermissable permissable = this;

        if (permissable != null && permissable.CanViewContainment()) {
          items = args.Value.Where(IsActive).ToList();
        } else {
          items = new List<Training>();
        }

        ListEntityReference<Training> t = args.Value.ListReference;

        RelatedEntityList<Training> entities =
        new RelatedEntityList<Training>(items, t);

        args.Value = entities;
      }
    }

    /// <summary>
    /// Keeps only the links passing IsActive, wrapped with the original ListReference; Delete,
    /// ResetFullPath and GetChildrenTrainingGroups all read this filtered list.
    /// </summary>
    [IdeaBlade.Core.AfterGet("SubGroupsChildren")]
    public void AfterGetSubGroupsChildren(NavigationEntityPropertyGetInterceptorArgs<TrainingGroup, RelatedEntityList<SubGroup>> args) {
      if (args != null && args.Value != null) {
        List<SubGroup> items = args.Value.Where(IsActive).ToList();
        ListEntityReference<SubGroup> t = args.Value.ListReference;

        RelatedEntityList<SubGroup> entities =
        new RelatedEntityList<SubGroup>(items, t);

        args.Value = entities;
      }
    }

    /// <summary>
    /// Filters the parent links by IsActive. For a user who is not privileged, if none of the
    /// remaining parents is among the groups GetTrainingGroupsByUser returns, the list is emptied,
    /// so the group looks like a root: GetFullPath then gives only its Name, and Move and Delete
    /// find no parent link. With no links left, no check is made.
    /// </summary>
    [IdeaBlade.Core.AfterGet("SubGroupsParent")]
    public void AfterGetSubGroupsParent(NavigationEntityPropertyGetInterceptorArgs<TrainingGroup, RelatedEntityList<SubGroup>> args) {
      if (args != null && args.Value != null) {


        List<SubGroup> items = args.Value.Where(IsActive).ToList();

        ListEntityReference<SubGroup> t = args.Value.ListReference;


        var grps = items.Select(r => r.Parent).ToList();

        if (grps.FirstOrDefault() != null) {
          // principleallly looking for any grp that the user doesn't have access to.
          EntityManager em = EntityAspect.EntityManager;
          AppHelperEntityManager helper = new AppHelperEntityManager(em);
          UserPrincipal user = helper.GetUserPrincipal();
          // A privileged user sees all parents

          if (!user.IgnorePermissionChecks()) {

            // get all groups this user has access to
            AppUser appUser = AppUser.GetCurrentUser(em);
            var trnGrps = TrainingGroup.GetTrainingGroupsByUser(appUser);

            // are any found in the intersect
            if (trnGrps.Intersect(grps).FirstOrDefault() == null) {
              // if not, just clear the subgroups, for the purpose of hiding from the user.
              items = new List<SubGroup>();
            }
          }

        }


        RelatedEntityList<SubGroup> entities =
        new RelatedEntityList<SubGroup>(items, t);

        args.Value = entities;
      }
    }

    /// <summary>
    /// Looks the root up by its fixed GUID and not by Status, and throws SkillConException when it
    /// is not found, so callers never receive null.
    /// </summary>
    public static TrainingGroup GetRoot(DomainModelEntityManager em) {

      TrainingGroupEx groupLookup = new TrainingGroupEx(em);

      // we dont want to go by status because
      // we can't simply set it to Deleted,
      // this is the non-delete root that should be used by anyone creating
      // a new group.
      TrainingGroup root = groupLookup.GetEntity(GUIDsSetupForDefaultValues.RootTrainingGroupGUID);

      if (root == null) {
        throw new SkillConException(DomainModel.Resources.ErrorMessages.SE_RootTrainingGroupNotSetUp);
      }
      return root;
    }
  }
}
