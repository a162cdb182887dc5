#pragma warning disable 1591

namespace DomainModel {

  using System;
  using System.Linq;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.ComponentModel.DataAnnotations;
  using System.Diagnostics;
  using System.Linq.Expressions;
  using System.Runtime.Serialization;
  using IdeaBlade.Core;
  using IdeaBlade.EntityModel;
  using IdeaBlade.EntityModel.Filtering;
  using IdeaBlade.Validation;
  using DordaDor;
  using DordaDor.SkillCon;
  using DordaDor.SkillCon.ResourceCode;
  using DordaDor.Core.Encryption;
  using DomainModel.Security;
  using DordaDor.Security;
  using DordaDor.ThirdParty.IdeaBlade;
  using DomainModelAuditTrail;
  using DordaDor.Core.Permission;
  using ValidationException = DordaDor.SkillCon.ValidationException;
  using LicenseException = DordaDor.SkillCon.LicenseException;

  /// <summary>
  /// The domain object representing an AppUser entity.
  /// </summary>
  [DefaultEntitySetNameAttribute("DataModelSkillConContext.AppUsers")]
  [DataContract(IsReference=true)]
  [DataSourceKeyNameAttribute("DataModelSkillConContext")]
  public class AppUser : BaseEntity {

    /// <summary>
    /// This field is not a DataMember, so the principal is not serialized with the entity. It lives
    /// only on this instance.
    /// </summary>
    private AppSecurityPrincipal m_SecurityPrincipal;

    /// <summary>
    /// Defines metadata for all of the properties of the AppUser entity type.
    /// </summary>
    public class PropertyMetadata {

      ///<summary>metadata for the InternalId property</summary>
      public static readonly DataEntityProperty<AppUser, System.Guid> InternalId = new DataEntityProperty<AppUser, System.Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
      
      ///<summary>metadata for the Name property</summary>
      public static readonly DataEntityProperty<AppUser, string> Name = new DataEntityProperty<AppUser, string>("Name", true, false, ConcurrencyStrategy.None, false, null, true);
      
      ///<summary>metadata for the Domain property</summary>
      public static readonly DataEntityProperty<AppUser, string> Domain = new DataEntityProperty<AppUser, string>("Domain", true, false, ConcurrencyStrategy.None, false, null, true);
      
      ///<summary>metadata for the Password property</summary>
      public static readonly DataEntityProperty<AppUser, string> Password = new DataEntityProperty<AppUser, string>("Password", true, false, ConcurrencyStrategy.None, false, null, true);
      
      ///<summary>metadata for the EncryptedPwd property</summary>
      public static readonly DataEntityProperty<AppUser, byte[]> EncryptedPwd = new DataEntityProperty<AppUser, byte[]>("EncryptedPwd", true, false, ConcurrencyStrategy.None, false, null, true);
      
      ///<summary>metadata for the UserType property</summary>
      public static readonly DataEntityProperty<AppUser, int> UserType = new DataEntityProperty<AppUser, int>("UserType", false, false, ConcurrencyStrategy.None, false, null, true);
      
      ///<summary>metadata for the IsSysAdmin property</summary>
      public static readonly DataEntityProperty<AppUser, bool> IsSysAdmin = new DataEntityProperty<AppUser, bool>("IsSysAdmin", false, false, ConcurrencyStrategy.None, false, null, true);
      
      ///<summary>metadata for the RowVersion property</summary>
      public static readonly DataEntityProperty<AppUser, int> RowVersion = new DataEntityProperty<AppUser, int>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
      
      ///<summary>metadata for the Status property</summary>
      public static readonly DataEntityProperty<AppUser, int> Status = new DataEntityProperty<AppUser, int>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
      
      ///<summary>metadata for the LastLoggedIn property</summary>
      public static readonly DataEntityProperty<AppUser, System.Nullable<DateTime>> LastLoggedIn = new DataEntityProperty<AppUser, System.Nullable<DateTime>>("LastLoggedIn", true, false, ConcurrencyStrategy.None, false, null, true);
      
      ///<summary>metadata for the CreatedBy property</summary>
      public static readonly DataEntityProperty<AppUser, string> CreatedBy = new DataEntityProperty<AppUser, string>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
      
      ///<summary>metadata for the CreatedOn property</summary>
      public static readonly DataEntityProperty<AppUser, System.Nullable<DateTime>> CreatedOn = new DataEntityProperty<AppUser, System.Nullable<DateTime>>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
      
      ///<summary>metadata for the LastModifiedBy property</summary>
      public static readonly DataEntityProperty<AppUser, string> LastModifiedBy = new DataEntityProperty<AppUser, string>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
      
      ///<summary>metadata for the LastModifiedOn property</summary>
      public static readonly DataEntityProperty<AppUser, System.Nullable<DateTime>> LastModifiedOn = new DataEntityProperty<AppUser, System.Nullable<DateTime>>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
      
      ///<summary>metadata for the CreatedByEmployee property</summary>
      public static readonly DataEntityProperty<AppUser, string> CreatedByEmployee = new DataEntityProperty<AppUser, string>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
      
      ///<summary>metadata for the LastModifiedByEmployee property</summary>
      public static readonly DataEntityProperty<AppUser, string> LastModifiedByEmployee = new DataEntityProperty<AppUser, string>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
      
      ///<summary>metadata for the AppUserGroupMemberOf property</summary>
      public static readonly NavigationListEntityProperty<AppUser, AppUserGroupMember> AppUserGroupMemberOf = new NavigationListEntityProperty<AppUser, AppUserGroupMember>("AppUserGroupMemberOf", true, "FK_AppUserGroupMember_AppUser", QueryDirection.ToRole2, false, true);
      
      ///<summary>metadata for the AppUserPermissions property</summary>
      public static readonly NavigationListEntityProperty<AppUser, AppUserPermission> AppUserPermissions = new NavigationListEntityProperty<AppUser, AppUserPermission>("AppUserPermissions", true, "FK_AppUserPermission_AppUser", QueryDirection.ToRole2, false, true);
      
      ///<summary>metadata for the AppUserPersons property</summary>
      public static readonly NavigationListEntityProperty<AppUser, AppUserPerson> AppUserPersons = new NavigationListEntityProperty<AppUser, AppUserPerson>("AppUserPersons", true, "FK_AppUserPerson_AppUser", QueryDirection.ToRole2, false, true);
      
      ///<summary>metadata for the AppUserProfile property</summary>
      public static readonly NavigationListEntityProperty<AppUser, AppUserProfile> AppUserProfile = new NavigationListEntityProperty<AppUser, AppUserProfile>("AppUserProfile", true, "FK_AppUserProfile_AppUser", QueryDirection.ToRole2, false, true);
    }
  
    /// <summary>
    /// Contains the names of the properties of the AppUser entity type.
    /// </summary>
    public class EntityPropertyNames : Entity.EntityPropertyNames {
      /// <summary>name of the InternalId property</summary>
      public const string InternalId = "InternalId";
      /// <summary>name of the Name property</summary>
      public const string Name = "Name";
      /// <summary>name of the Domain property</summary>
      public const string Domain = "Domain";
      /// <summary>name of the Password property</summary>
      public const string Password = "Password";
      /// <summary>name of the EncryptedPwd property</summary>
      public const string EncryptedPwd = "EncryptedPwd";
      /// <summary>name of the UserType property</summary>
      public const string UserType = "UserType";
      /// <summary>name of the IsSysAdmin property</summary>
      public const string IsSysAdmin = "IsSysAdmin";
      /// <summary>name of the RowVersion property</summary>
      public const string RowVersion = "RowVersion";
      /// <summary>name of the Status property</summary>
      public const string Status = "Status";
      /// <summary>name of the LastLoggedIn property</summary>
      public const string LastLoggedIn = "LastLoggedIn";
      /// <summary>name of the CreatedBy property</summary>
      public const string CreatedBy = "CreatedBy";
      /// <summary>name of the CreatedOn property</summary>
      public const string CreatedOn = "CreatedOn";
      /// <summary>name of the LastModifiedBy property</summary>
      public const string LastModifiedBy = "LastModifiedBy";
      /// <summary>name of the LastModifiedOn property</summary>
      public const string LastModifiedOn = "LastModifiedOn";
      /// <summary>name of the CreatedByEmployee property</summary>
      public const string CreatedByEmployee = "CreatedByEmployee";
      /// <summary>name of the LastModifiedByEmployee property</summary>
      public const string LastModifiedByEmployee = "LastModifiedByEmployee";
      /// <summary>name of the AppUserGroupMemberOf property</summary>
      public const string AppUserGroupMemberOf = "AppUserGroupMemberOf";
      /// <summary>name of the AppUserPermissions property</summary>
      public const string AppUserPermissions = "AppUserPermissions";
      /// <summary>name of the AppUserPersons property</summary>
      public const string AppUserPersons = "AppUserPersons";
      /// <summary>name of the AppUserProfile property</summary>
      public const string AppUserProfile = "AppUserProfile";
    }
    
    public static string PathFor(Expression<Func<AppUser, object>> expr) {
      return PropertyPath.For(expr);
    }

    /// <summary>
    ///  <para>This property corresponds to the "InternalId" property on the EntityFramework entity and to the InternalId field in the "AppUser" table.</para>
    /// </summary>
    [DataMember]
    [Key]
    [RequiredValueVerifier(ErrorMessageResourceName="AppUser_InternalId")]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="InternalId", AutoGenerateField=true)]
    public System.Guid InternalId {
      get { return PropertyMetadata.InternalId.GetValue(this); }
      set { PropertyMetadata.InternalId.SetValue(this, value); }
    }

    /// <summary>
    ///  <para>This property corresponds to the "Name" property on the EntityFramework entity and to the Name field in the "AppUser" table.</para>
    /// </summary>
    [DataMember]
    [StringLengthVerifier(IsRequired=false, MaxValue=255, ErrorMessageResourceName="AppUser_Name")]
    [Display(Name="Name", AutoGenerateField=true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    public string Name {
      get { return PropertyMetadata.Name.GetValue(this); }
      set { PropertyMetadata.Name.SetValue(this, value); }
    }

    /// <summary>
    ///  <para>This property corresponds to the "Domain" property on the EntityFramework entity and to the Domain field in the "AppUser" table.</para>
    /// </summary>
    [DataMember]
    [StringLengthVerifier(IsRequired=false, MaxValue=255, ErrorMessageResourceName="AppUser_Domain")]
    [Display(Name="Domain", AutoGenerateField=true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    public string Domain {
      get { return PropertyMetadata.Domain.GetValue(this); }
      set { PropertyMetadata.Domain.SetValue(this, value); }
    }

    /// <summary>
    ///  <para>This property corresponds to the "Password" property on the EntityFramework entity and to the Password field in the "AppUser" table.</para>
    /// </summary>
    [DataMember]
    [StringLengthVerifier(IsRequired=false, MaxValue=30, ErrorMessageResourceName="AppUser_Password")]
    [Display(Name="Password", AutoGenerateField=true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    public string Password {
      get { return PropertyMetadata.Password.GetValue(this); }
      set { PropertyMetadata.Password.SetValue(this, value); }
    }

    /// <summary>
    ///  <para>This property corresponds to the "EncryptedPwd" property on the EntityFramework entity and to the EncryptedPwd field in the "AppUser" table.</para>
    /// </summary>
    [DataMember]
    [Display(Name="EncryptedPwd", AutoGenerateField=true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    public byte[] EncryptedPwd {
      get { return PropertyMetadata.EncryptedPwd.GetValue(this); }
      set { PropertyMetadata.EncryptedPwd.SetValue(this, value); }
    }

    /// <summary>
    ///  <para>This property corresponds to the "UserType" property on the EntityFramework entity and to the UserType field in the "AppUser" table.</para>
    /// </summary>
    [DataMember]
    [RequiredValueVerifier(ErrorMessageResourceName="AppUser_UserType")]
    [Display(Name="UserType", AutoGenerateField=true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    public int UserType {
      // This holds UserTypeEnum values. Groups live in the same table, distinguished only by this
      // value.
      get { return PropertyMetadata.UserType.GetValue(this); }
      set { PropertyMetadata.UserType.SetValue(this, value); }
    }

    /// <summary>
    ///  <para>This property corresponds to the "IsSysAdmin" property on the EntityFramework entity and to the IsSysAdmin field in the "AppUser" table.</para>
    /// </summary>
    [DataMember]
    [RequiredValueVerifier(ErrorMessageResourceName="AppUser_IsSysAdmin")]
    [Display(Name="IsSysAdmin", AutoGenerateField=true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    public bool IsSysAdmin {
      get { return PropertyMetadata.IsSysAdmin.GetValue(this); }
      set { PropertyMetadata.IsSysAdmin.SetValue(this, value); }
    }

    /// <summary>
    ///  <para>This property corresponds to the "RowVersion" property on the EntityFramework entity and to the RowVersion field in the "AppUser" table.</para>
    /// </summary>
    [DataMember]
    [RequiredValueVerifier(ErrorMessageResourceName="AppUser_RowVersion")]
    [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
    [Display(Name="RowVersion", AutoGenerateField=true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    public int RowVersion {
      // AutoIncrement marks this as the optimistic concurrency column, incremented by the
      // framework on save.
      get { return PropertyMetadata.RowVersion.GetValue(this); }
      set { PropertyMetadata.RowVersion.SetValue(this, value); }
    }

    /// <summary>
    ///  <para>This property corresponds to the "Status" property on the EntityFramework entity and to the Status field in the "AppUser" table.</para>
    /// </summary>
    [DataMember]
    [RequiredValueVerifier(ErrorMessageResourceName="AppUser_Status")]
    [Display(Name="Status", AutoGenerateField=true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    public int Status {
      get { return PropertyMetadata.Status.GetValue(this); }
      set { PropertyMetadata.Status.SetValue(this, value); }
    }

    /// <summary>
    ///  <para>This property corresponds to the "LastLoggedIn" property on the EntityFramework entity and to the LastLoggedIn field in the "AppUser" table.</para>
    /// </summary>
    [DataMember]
    [Display(Name="LastLoggedIn", AutoGenerateField=true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    public DateTime? LastLoggedIn {
      get { return PropertyMetadata.LastLoggedIn.GetValue(this); }
      set { PropertyMetadata.LastLoggedIn.SetValue(this, value); }
    }

    /// <summary>
    ///  <para>This property corresponds to the "CreatedBy" property on the EntityFramework entity and to the CreatedBy field in the "AppUser" table.</para>
    /// </summary>
    [DataMember]
    [StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName="AppUser_CreatedBy")]
    [Display(Name="CreatedBy", AutoGenerateField=true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    public string CreatedBy {
      get { return PropertyMetadata.CreatedBy.GetValue(this); }
      set { PropertyMetadata.CreatedBy.SetValue(this, value); }
    }

    /// <summary>
    ///  <para>This property corresponds to the "CreatedOn" property on the EntityFramework entity and to the CreatedOn field in the "AppUser" table.</para>
    /// </summary>
    [DataMember]
    [Display(Name="CreatedOn", AutoGenerateField=true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    public DateTime? CreatedOn {
      get { return PropertyMetadata.CreatedOn.GetValue(this); }
      set { PropertyMetadata.CreatedOn.SetValue(this, value); }
    }

    /// <summary>
    ///  <para>This property corresponds to the "LastModifiedBy" property on the EntityFramework entity and to the LastModifiedBy field in the "AppUser" table.</para>
    /// </summary>
    [DataMember]
    [StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName="AppUser_LastModifiedBy")]
    [Display(Name="LastModifiedBy", AutoGenerateField=true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    public string LastModifiedBy {
      get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
      set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
    }

    /// <summary>
    ///  <para>This property corresponds to the "LastModifiedOn" property on the EntityFramework entity and to the LastModifiedOn field in the "AppUser" table.</para>
    /// </summary>
    [DataMember]
    [Display(Name="LastModifiedOn", AutoGenerateField=true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    public DateTime? LastModifiedOn {
      get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
      set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
    }

    /// <summary>
    ///  <para>This property corresponds to the "CreatedByEmployee" property on the EntityFramework entity and to the CreatedByEmployee field in the "AppUser" table.</para>
    /// </summary>
    [DataMember]
    [StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName="AppUser_CreatedByEmployee")]
    [Display(Name="CreatedByEmployee", AutoGenerateField=true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    public string CreatedByEmployee {
      get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
      set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
    }

    /// <summary>
    ///  <para>This property corresponds to the "LastModifiedByEmployee" property on the EntityFramework entity and to the LastModifiedByEmployee field in the "AppUser" table.</para>
    /// </summary>
    [DataMember]
    [StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName="AppUser_LastModifiedByEmployee")]
    [Display(Name="LastModifiedByEmployee", AutoGenerateField=true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    public string LastModifiedByEmployee {
      get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
      set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
    }

    /// <summary>
    ///  <para>This property corresponds to the "AppUserGroupMemberOf" relation to the "AppUserGroupMember" entity type.</para>
    /// </summary>
    [DataMember]
    [Display(Name="AppUserGroupMemberOf", AutoGenerateField=false)]
    [Bindable(false)]
    public RelatedEntityList<AppUserGroupMember> AppUserGroupMemberOf {
      get { return PropertyMetadata.AppUserGroupMemberOf.GetValue(this); }
    }

    /// <summary>
    ///  <para>This property corresponds to the "AppUserPermissions" relation to the "AppUserPermission" entity type.</para>
    /// </summary>
    [DataMember]
    [Display(Name="AppUserPermissions", AutoGenerateField=false)]
    [Bindable(false)]
    public RelatedEntityList<AppUserPermission> AppUserPermissions {
      get { return PropertyMetadata.AppUserPermissions.GetValue(this); }
    }

    /// <summary>
    ///  <para>This property corresponds to the "AppUserPersons" relation to the "AppUserPerson" entity type.</para>
    /// </summary>
    [DataMember]
    [Display(Name="AppUserPersons", AutoGenerateField=false)]
    [Bindable(false)]
    public RelatedEntityList<AppUserPerson> AppUserPersons {
      get { return PropertyMetadata.AppUserPersons.GetValue(this); }
    }

    /// <summary>
    ///  <para>This property corresponds to the "AppUserProfile" relation to the "AppUserProfile" entity type.</para>
    /// </summary>
    [DataMember]
    [Display(Name="AppUserProfile", AutoGenerateField=false)]
    [Bindable(false)]
    public RelatedEntityList<AppUserProfile> AppUserProfile {
      get { return PropertyMetadata.AppUserProfile.GetValue(this); }
    }

    /// <summary>
    /// Returns the group, of which this user is a member
    /// if current AppUser has no valid member of group record - nothing is returned
    /// regardless if the AppUser is also a member of other group
    /// </summary>
    public AppUserGroup MemberOf {
      get {
        // Only the first active membership record is considered. A user with an expired first
        // membership gets null even when other memberships are valid.
        AppUserGroupMember membrecord = AppUserGroupMemberOf.FirstOrDefault();
        if (membrecord == null || membrecord.AppUserGroup == null) {
          // AppUser is not a member of a group -- return null
          return null;
        }
        else if (membrecord.ExpiryDate == null) {
          return membrecord.AppUserGroup;
        }
        else if (membrecord.ExpiryDate != null && membrecord.ExpiryDate.Value >= SysConfig.GetCurrentDate(this.EntityAspect.EntityManager)) {
          return membrecord.AppUserGroup;
        }
        else {
          return null;
        }
      }
    }

    public static AppUser Create(EntityManager manager, Person person) {
      // The licence check comes first so that nothing is created or linked when the limit is
      // reached.
      CheckMaxUser(manager);

      AppUser appUser = manager.CreateEntity<AppUser>();
      appUser.InternalId = Guid.NewGuid();
      appUser.UserType = (int)UserTypeEnum.AppUser;

      // The person is resolved into this manager before linking, so a Person loaded in another
      // manager can be passed in.
      AppUserPerson.Create(manager, appUser, BaseEntity.ResolveEntity<Person>(person, manager));

      appUser.Status = (int)EntityStatus.Active;

      // The entity is added to the manager only after key, type and status are set. It never sits
      // in the cache half-initialised.
      appUser.EntityAspect.AddToManager();
      return appUser;
    }

    public static AppUser Create(EntityManager manager) {
      // SetPassword further down casts to DomainModelEntityManager. This check guarantees that
      // cast is not null.
      if (!(manager is DomainModelEntityManager)) {
        throw new ArgumentException(Resources.ErrorMessages.PE_ExpectedDomainModelEntityManager);
      }
      CheckMaxUser(manager);

      AppUser appUser = manager.CreateEntity<AppUser>();
      appUser.InternalId = Guid.NewGuid();
      appUser.UserType = (int)UserTypeEnum.AppUser;
      appUser.Status = (int)EntityStatus.Active;

      appUser.EntityAspect.AddToManager();
      return appUser;
    }

    public static AppUser Create(EntityManager manager, string name, string password) {
      if (!(manager is DomainModelEntityManager)) {
        throw new ArgumentException(Resources.ErrorMessages.PE_ExpectedDomainModelEntityManager);
      }
      CheckMaxUser(manager);
      AppUser appUser = manager.CreateEntity<AppUser>();
      appUser.InternalId = Guid.NewGuid();
      // SetName runs before AddToManager, so this user is not yet among the queried users. The
      // Remove(this) inside SetName matters only for later renames.
      appUser.SetName(name, manager);
      appUser.SetPassword(password, manager as DomainModelEntityManager);
      appUser.UserType = (int)UserTypeEnum.AppUser;
      appUser.Status = (int)EntityStatus.Active;

      appUser.EntityAspect.AddToManager();
      return appUser;
    }

    public static AppUser CreateADUser(DomainModelEntityManager dem, Person psn,
      ADUserNameVariety adUserVariety, string domain) {
      if (dem == null || String.IsNullOrEmpty(domain) ||
        String.IsNullOrEmpty(adUserVariety.Name) || String.IsNullOrEmpty(adUserVariety.SAMaccountName)) {
        throw new ArgumentNullException();
      }

      string userName = adUserVariety.SAMaccountName;
      // Only active users of the AppUser and AppUserNoLogin types are candidates. Groups and
      // deleted users never match.
      IList<AppUser> appUsers = GetAllAppUsers(dem);
      // Domain and name are compared case-insensitively. Users without a domain are skipped.
      AppUser usr = appUsers.Where(u => !String.IsNullOrEmpty(u.Domain)
        && String.Compare(domain, u.Domain, true) == 0 && String.Compare(u.Name, userName, true) == 0).FirstOrDefault();
      // With no match, a new user is created, linked to the person when one is given. The create
      // path runs the licence check.
      if (BaseEntity.IsNullEntity(usr)) {
        AppUser newUsr = null;
        if (BaseEntity.IsNullEntity(psn)) {
          newUsr = Create(dem);
        } else {
          newUsr = Create(dem, psn);
        }
        newUsr.AssignADUser(adUserVariety, domain);
        return newUsr;
      } else {
        // An existing match is reused only when it is a no-login user. It is promoted to a login
        // user in memory and not saved here. Any other existing match is a duplicate and throws.
        if (usr.TryUpgrade()) {
          return usr;
        } else {
          throw new ValidationException(String.Format(Resources.ErrorMessages.SE_UserName0AndDomain1AlreadyExist, userName, domain));
        }
      }
    }

    public static IList<AppUser> GetAllAppUsers(EntityManager mgr) {
      // The query is materialised with ToList, so callers can filter or Remove in memory without
      // touching the manager.
      IList<AppUser> returnValue = mgr.GetQuery<AppUser>().Where(u => u.Status == (int)EntityStatus.Active && (u.UserType == (int)UserTypeEnum.AppUser || u.UserType == (int)UserTypeEnum.AppUserNoLogin)).ToList();
      return returnValue;
    }

    public static IList<AppUser> GetAllAppUsersForDisplay(DomainModelEntityManager mgr) {
      // HR system, simulated and no-login users are dropped. This list is also the seat count used
      // by CheckMaxUser.
      List<AppUser> users = GetAllAppUsers(mgr).Where(u => u != null && !u.IsNotForDisplay).ToList();
      return users;
    }

    public static IList<AppUser> SearchAppUsers(EntityManager em, string searchString,
      AppUserSearchType searchType = AppUserSearchType.BothAppUserAndGroupForDisplay) {

      List<AppUser> appUsers = new List<AppUser>();
      bool searchAppUser = (searchType & AppUserSearchType.AppUser) == AppUserSearchType.AppUser;
      bool searchGroup = (searchType & AppUserSearchType.AppUserGroup) == AppUserSearchType.AppUserGroup;
      bool searchValidPersonOnly = (searchType & AppUserSearchType.WithValidPersonOnly) == AppUserSearchType.WithValidPersonOnly;
      bool searchForDisplay = (searchType & AppUserSearchType.ForDisplay) == AppUserSearchType.ForDisplay;

      // Status and name filters always apply. With neither type flag set, no user-type filter is
      // added, so every active user type can match.
      IEntityQuery<AppUser> query = em.GetQuery<AppUser>().Where(usr => usr.Status == (int)EntityStatus.Active).Where(usr => usr.Name.Contains(searchString));
      // searchGroup != false is the same as searchGroup. Both flags together allow login users,
      // no-login users and groups.
      if (searchAppUser && searchGroup != false) {
        query = query.Where(usr => usr.UserType == (int)UserTypeEnum.AppUser || usr.UserType == (int)UserTypeEnum.AppUserNoLogin || usr.UserType == (int)UserTypeEnum.Group);
      } else if (searchAppUser) {
        query = query.Where(usr => usr.UserType == (int)UserTypeEnum.AppUser || usr.UserType == (int)UserTypeEnum.AppUserNoLogin);
      } else if (searchGroup) {
        query = query.Where(usr => usr.UserType == (int)UserTypeEnum.Group);
      } // if none of them is selected, no user type filter involved
      // Persons are eager-loaded so that the in-memory filter below does not load each link
      // separately.
      if (searchValidPersonOnly) {
        query = query.Include(PathFor(u => u.AppUserPersons))
          .Include(String.Format("{0}.{1}", PathFor(u => u.AppUserPersons), AppUserPerson.PathFor(aup => aup.Person)));
        appUsers = query.ToList();
        // Only the first person link of each user is checked. The user is kept when that link
        // exists and has a non-empty PersonId.
        appUsers = appUsers.Where(usr => usr.AppUserPersons.FirstOrDefault() != null
          && Guid.Empty != usr.AppUserPersons.FirstOrDefault().PersonId).ToList();
      } else {
        appUsers = query.ToList();
      }
      // The display filter runs last, in memory, after the query has been executed.
      if (searchForDisplay) {
        appUsers = appUsers.Where(usr => !usr.IsNotForDisplay).ToList();
      }

      return appUsers;
    }

    bool IsNotForDisplay {
      get {
        // Users are hidden by their fixed key or by being no-login users. This property has
        // default private accessibility.
        return this.InternalId == GUIDsSetupForDefaultValues.HRSystemGUID || this.InternalId == GUIDsSetupForDefaultValues.SimulatedUserGUID || this.UserType == (int)UserTypeEnum.AppUserNoLogin;
      }
    }

    /// <summary>
    /// The AppSecurityPrincipal is set when login is successful
    /// </summary>
    /// <param name="principal"></param>
    public void SetSecurityPrincipal(AppSecurityPrincipal principal) {
      if (principal == null) {
        throw new ArgumentNullException();
      }
      // A null principal is rejected, so once this is set, GetSecurityPrincipal never returns
      // null.
      m_SecurityPrincipal = principal;
    }

    /// <summary>
    /// Gets the AppSecurityPrincipal of the current user
    /// </summary>
    /// <returns></returns>
    public AppSecurityPrincipal GetSecurityPrincipal() {
      if (m_SecurityPrincipal == null) {
        throw new InvalidOperationException(Resources.ErrorMessages.PE_SecurityHasNotBeenSetup);
      }
      return m_SecurityPrincipal;
    }

    /// <summary>
    /// Current Appuser calls this method to add a write permission to a controlled document
    /// or a matter
    /// by definition write permission only concerns a document or a matter
    /// Entity Permission also cannot be set on any of this
    /// entity type.
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="permission"></param>
    /// <returns></returns>
    public AppUserPermission AddEntityPermission(BaseEntity entity, EntityPermission permission)
    {
      var entityPermission = AddEntityPermission(entity, (int)permission);
      return entityPermission;;
    }

    /// <summary>
    /// Current Appuser calls this method to add a Entity Permission to entity (Documnet or Material Only)
    /// named containment Permission , but generic for both doc and material
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="permission"></param>
    /// <returns></returns>
    public AppUserPermission AddEntityPermission(BaseEntity entity, EntityPermission permission, ContainmentPermission containmentPermission)
    {
      var entityPermission = AddEntityPermission(entity, (int)permission, (int)containmentPermission);
      return entityPermission;;
    }

    public void UpdateEntityPermission(Guid entityId, EntityPermission permission) {
      // An empty entity type is passed, so a record created here carries no type name.
      UpdateEntityPermission(entityId, String.Empty, (int)permission);
    }

    /// <summary>
    /// An empty entity type is passed, so a record created here carries no type name.
    /// </summary>
    public void UpdateContainmentPermission(Guid entityId, ContainmentPermission permission) {
      UpdateContainmentPermission(entityId, String.Empty, (int)permission);
    }

    /// <summary>
    /// Removes any entity permissions associated with this user for the specified entity.
    /// </summary>
    /// <param name="entity"></param>
    /// <returns></returns>
    public void RemoveEntityPermissions(BaseEntity entity)
    {
      // All permissions of this user on the entity go, command permissions included.
      RemoveEntityPermissions(entity.KeyId);
    }

    public AppUserPermission AddCommandPermission(BaseEntity entity, Guid commandId, CommandPermission permission) {
      var commandPermission = AddCommandPermission(entity, commandId, (int)permission);
      return commandPermission;
    }

    public void UpdateCommandPermission(BaseEntity entity, Guid commandId, CommandPermission permission)
    {
      UpdateCommandPermission(entity.KeyId, entity.GetType().Name, commandId, (int)permission);
    }

    public void RemoveCommandPermission(Guid entityId, Guid commandId)
    {
      // Only the first matching active record is deleted. A missing record is ignored.
      var permission = AppUserPermissions.Where(p => p.EntityId == entityId && p.CommandId.Equals(commandId)).FirstOrDefault();
      if (permission != null)  {
        permission.EntityAspect.Delete();
      }
    }

    /// <summary>
    /// Permissions is a look up table to that consists of key/value pair
    /// <guidEntityId,entityPermission/containmentPermission> for all entities except command
    /// <CommandId(guid),0> for all commands , note: this zero does not mean anything
    ///  </summary>
    /// <param name="user">User to get Permission from</param>
    /// <returns></returns>
    public static IDictionary<Guid, int> GetPermissions(AppUser user)
    {
      IDictionary<Guid, int> permissions = new Dictionary<Guid, int>();

      // AppUserPermissions passes through the AfterGet filter, so only active records are
      // included.
      foreach (var record in user.AppUserPermissions)
      {
        if (record.CommandId != null)
        {
          // Command records are keyed by CommandId with a value of 0.
          permissions.Add(record.CommandId.Value, 0);
        }
        if (record.EntityId != null && record.EntityAccessControl != null)
        {
          // Entity records are keyed by EntityId and need an access-control value. A record
          // carrying both a CommandId and an EntityId adds two entries. Dictionary.Add throws
          // ArgumentException on a repeated key, so each id may qualify only once across this
          // user's records.
          permissions.Add(record.EntityId.Value, record.EntityAccessControl.Value);
        }
      }
      return permissions; 
    }

    #region protected
    /// <summary>
    /// for Entity only
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="entityAccessControl">AccessControlValue</param>
    /// <returns></returns>
    internal AppUserPermission AddEntityPermission(BaseEntity entity, int entityAccessControl) {
      // The duplicate test matches on EntityId alone. An existing command permission on the same
      // entity also blocks adding an entity permission.
      var entityPermission = AppUserPermissions.Where(p => p.EntityId.Equals(entity.KeyId)).FirstOrDefault();
      if (entityPermission != null) {
        throw new ValidationException(String.Format(Resources.ErrorMessages.SE_EntityPermissionAlreadyExists, entity));
      }
      entityPermission = AppUserPermission.Create(this.EntityAspect.EntityManager, this, entity.KeyId, entity.GetType().Name, entityAccessControl);

      // Entities implementing IPermissable are told about the new record only after it has been
      // created.
      IPermissable pEntity = entity as IPermissable;
      if (pEntity != null) {
        pEntity.OnAddEntityPermission(this, entityPermission);
      }
      return entityPermission;
    }


    /// <summary>
    /// containment
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="entityAccessControl">AccessControlValue</param>
    /// <param name="containmentAccessControl">AccessControlValue</param>
    /// <returns></returns>
    internal AppUserPermission AddEntityPermission(BaseEntity entity, int entityAccessControl, int containmentAccessControl) {
      var entityPermission = AppUserPermissions.Where(p => p.EntityId.Equals(entity.KeyId)).FirstOrDefault();
      if (entityPermission != null) {
        throw new ValidationException(String.Format(Resources.ErrorMessages.SE_EntityPermissionAlreadyExists, entity));
      }
      entityPermission = AppUserPermission.Create(this.EntityAspect.EntityManager, this, entity.KeyId, entity.GetType().Name, entityAccessControl, containmentAccessControl);

      IPermissable pEntity = entity as IPermissable;
      if (pEntity != null) {
        pEntity.OnAddEntityPermission(this, entityPermission);
      }
      return entityPermission;
    }

    /// <summary>
    /// for Entity only
    /// </summary>
    /// <param name="entityId"></param>
    /// <param name="entityType"></param>
    /// <param name="entityAccessControl">AccessControlValue</param>
    internal void UpdateEntityPermission(Guid entityId, string entityType, int entityAccessControl) {
      // This updates the entity record if one exists and creates it otherwise. Command records on
      // the same entity are skipped.
      var entityPermission = AppUserPermissions.Where(p => p.CommandId == null).Where(p => p.EntityId.Equals(entityId)).FirstOrDefault();
      if (entityPermission == null) {
        AppUserPermission.Create(this.EntityAspect.EntityManager, this, entityId, entityType, entityAccessControl);
      } else {
        entityPermission.EntityAccessControl = entityAccessControl;
      }
    }

    /// <summary>
    /// containment
    /// </summary>
    /// <param name="entityId"></param>
    /// <param name="entityType"></param>
    /// <param name="containmentAccessControl">AccessControlValue</param>
    internal void UpdateContainmentPermission(Guid entityId, string entityType, int containmentAccessControl)
    {
      var entityPermission = AppUserPermissions.Where(p => p.CommandId == null).Where(p => p.EntityId.Equals(entityId)).FirstOrDefault();
      if (entityPermission == null)
      {
        // A record created only for containment gets NotRequired as its entity access value.
        int entityPermissionIgnore = AccessControlEntity.NotRequired;
        AppUserPermission.Create(this.EntityAspect.EntityManager, this, entityId, entityType, entityPermissionIgnore, containmentAccessControl);
      }
      else
      {
        entityPermission.ContainmentAccessControl = containmentAccessControl;
      }
    }

    /// <summary>
    /// Removes any entity permissions associated with this user for the specified entity.
    /// </summary>
    /// <param name="entityId"></param>
    /// <returns></returns>
    internal void RemoveEntityPermissions(Guid entityId) {
      // Every active record for the entity is deleted, including command permissions attached to
      // it.
      var permissions = AppUserPermissions.Where(p => p.EntityId.Equals(entityId)).ToList();
      foreach (var permission in permissions) {
        permission.EntityAspect.Delete();
      }
    }

    internal AppUserPermission AddCommandPermission(BaseEntity entity, Guid commandId, int commandPermission) {
      // A command permission is unique per entity and command pair.
      var cmdPermission = AppUserPermissions.Where(p => p.EntityId == entity.KeyId && p.CommandId.Equals(commandId)).FirstOrDefault();
      if (cmdPermission != null)  {
        throw new ValidationException(Resources.ErrorMessages.SE_CommandPermissionForEntityAlreadyExists);
      }
      cmdPermission = AppUserPermission.Create(this.EntityAspect.EntityManager, this, entity.KeyId, entity.GetType().Name, commandId, commandPermission);

      IPermissable pEntity = entity as IPermissable;
      if (pEntity != null) {
        pEntity.OnAddEntityPermission(this, cmdPermission);
      }
      return cmdPermission;
    }

    internal void UpdateCommandPermission(Guid entityId, string entityType, Guid commandId, int commandPermission) {
      // This updates the record for the entity and command pair if one exists and creates it
      // otherwise.
      var cmdPermission = AppUserPermissions.Where(p => p.EntityId.Equals(entityId)).Where(p => p.CommandId.Equals(commandId)).FirstOrDefault();
      if (cmdPermission == null) {
        AppUserPermission.Create(this.EntityAspect.EntityManager, this, entityId, entityType, commandId, commandPermission);
      } else {
        cmdPermission.CommandAccessControl = commandPermission;
      }
    }
    #endregion
    /// <summary>
    /// Basically changes the name for the app user
    /// </summary>
    /// <param name="name"></param>
    /// <param name="domain"></param>
    /// <param name="em"></param>
    public virtual void SetName(string name, string domain, EntityManager em = null) {
      if (em == null) {
        em = this.EntityAspect.EntityManager;
      } 
      IList<AppUser> users = AppUser.GetAllAppUsers(em);
      // Removing this user lets a rename keep its own name without tripping the duplicate check.
      // This works because GetAllAppUsers returns a fresh list.
      users.Remove(this);

      // Names and domains compare case-insensitively. Users with an empty domain are ignored, so
      // an AD name may match a local user's name. Name and domain must not be null.
      AppUser sameNameUser = (from u in users where !string.IsNullOrEmpty(u.Domain) && domain.ToLower().Equals(u.Domain.ToLower()) && u.Name.ToLower().Equals(name.ToLower()) select u).FirstOrDefault();
      if (sameNameUser != null) {
        String errMsg = String.Format(Resources.ErrorMessages.SE_UserName0AndDomain1AlreadyExist, name, domain);
        throw new ValidationException(errMsg);
      }
      this.Name = name;
      this.Domain = domain;
    }

    /// <summary>
    /// Basically changes the name for the local, non AD user
    /// </summary>
    /// <param name="name"></param>
    /// <param name="em"></param>
    public virtual void SetName(string name, EntityManager em = null) {
      if (em == null) {
        em = this.EntityAspect.EntityManager;
      } 
      IList<AppUser> users = AppUser.GetAllAppUsers(em);
      users.Remove(this);

      // Local names are checked against every active user, whatever its domain. A local name
      // therefore cannot repeat an AD user's name.
      AppUser sameNameUser = (from u in users where u.Name.ToLower().Equals(name.ToLower()) select u).FirstOrDefault();
      if (sameNameUser != null) {
        throw new ValidationException(Resources.ErrorMessages.SE_UserNameAlreadyExist + name);
      }
      this.Name = name;
    }

    /// <summary>
    /// Applies for local, not ad user
    /// </summary>
    /// <param name="password"></param>
    /// <param name="manager"></param>
    public void SetPassword(string password, DomainModelEntityManager manager) {
      if (String.IsNullOrEmpty(password)) {
        throw new ValidationException(Resources.ErrorMessages.SE_PasswordCannotBeEmpty);
      }

      // Key and IV come from the manager. Decryption in GetPassword only works with the same key
      // and IV that were used here.
      byte[] key = Security.EncryptionKeysHolder.GetKey(manager);
      byte[] iV = Security.EncryptionKeysHolder.GetIV(manager);

      DefaultEncryptor encryptor = new DefaultEncryptor(password, key, iV);
      // Encrypt returns Base64 text. Its decoded bytes are what EncryptedPwd stores, and
      // GetPassword re-encodes them before decrypting.
      this.EncryptedPwd = Convert.FromBase64String(encryptor.Encrypt());
      // GetPassword prefers Password over EncryptedPwd. Clearing it makes the value just encrypted
      // the one read back. Clearing it also registers as a password change in the audit log.
      if (!string.IsNullOrEmpty(this.Password)) {
        this.Password = null;
      }
    }

    /// <summary>
    /// Applies for local, not ad user
    /// </summary>
    /// <param name="manager"></param>
    /// <returns></returns>
    public string GetPassword(DomainModelEntityManager manager) {
      // With no value in either column, an empty string is returned and no decryption is
      // attempted.
      if (string.IsNullOrEmpty(this.Password)) {
        if (this.EncryptedPwd == null || this.EncryptedPwd.Length == 0) {
          return string.Empty;
        }
      }

      DefaultDecryptor decrypter = null;
      // Password, when present, is treated as the same Base64 ciphertext that EncryptedPwd holds
      // in binary form.
      if (!string.IsNullOrEmpty(this.Password)) {
        decrypter = new DefaultDecryptor(this.Password, Security.EncryptionKeysHolder.GetKey(manager), Security.EncryptionKeysHolder.GetIV(manager));
      } else {
        decrypter = new DefaultDecryptor(Convert.ToBase64String(this.EncryptedPwd), Security.EncryptionKeysHolder.GetKey(manager), Security.EncryptionKeysHolder.GetIV(manager));
      }
      return decrypter.Decrypt();
    }

    /// <summary>
    /// Applies for local, not ad user
    /// </summary>
    /// <param name="manager"></param>
    /// <param name="oldPassword"></param>
    /// <param name="newPassword"></param>
    public void ChangePassword(DomainModelEntityManager manager, string oldPassword, string newPassword) {
      string pwd = GetPassword(manager);
      // The comparison is ordinal and case-sensitive, on the decrypted stored password.
      if (!pwd.Equals(oldPassword)) {
        throw new SecurityException(Resources.ErrorMessages.SE_InvalidOldPassword);
      }
      SetPassword(newPassword, manager);
    }

    /// <summary>
    /// basically assign a new person
    /// </summary>
    /// <param name="newPerson"></param>
    public void AssignPerson(Person newPerson) {
      if (BaseEntity.IsNullEntity(newPerson)) {
        throw new ArgumentNullException();
      }
      // The first existing link is re-pointed rather than a second one being added, keeping one
      // person per user.
      AppUserPerson appUserPerson = AppUserPersons.FirstOrDefault();
      if (!BaseEntity.IsNullEntity(appUserPerson)) {
        appUserPerson.Person = newPerson;
      } else {
        AppUserPerson.Create(this.EntityAspect.EntityManager, this, newPerson);
      }
    }

    /// <summary>
    /// assign user name and domain from AD
    /// </summary>
    /// <param name="adUserVariety"></param>
    /// <param name="domain"></param>
    /// <param name="em"></param>
    public void AssignADUser(ADUserNameVariety adUserVariety, string domain, EntityManager em = null) {
      if (String.IsNullOrEmpty(domain) || String.IsNullOrEmpty(adUserVariety.Name) ||
        String.IsNullOrEmpty(adUserVariety.SAMaccountName)) {
        throw new ArgumentNullException();
      }
      if (em == null) {
        em = this.EntityAspect.EntityManager;
      }
      // The SAM account name, not the display Name, becomes the user's Name. Uniqueness is checked
      // per domain.
      this.SetName(adUserVariety.SAMaccountName, domain, em);
    }

    /// <summary>
    /// return the EntityStatus enum of the entity
    /// </summary>
    /// <returns></returns>
    public override BaseEntity.EntityStatus GetEntityStatus() {
      return (EntityStatus)this.Status;
    }

    public override string ToString() {
      string val = string.Format("{0}: {1}", this.GetType().Name, this.Name);
      return val;
    }

    public static AppUser GetSimulatedUser(EntityManager entMgr) {
      // Lookup goes through GetAllAppUsers, so the simulated user must be active and of a user
      // type, or this throws.
      IEnumerable<AppUser> retval = GetAllAppUsers(entMgr).Where(ents => ents.InternalId.Equals(GUIDsSetupForDefaultValues.SimulatedUserGUID));
      AppUser returnValue = retval.FirstOrDefault();
      if (returnValue == null) {
        throw new SkillConException(Resources.ErrorMessages.SE_UserHasNotBeenSetUp + "SimulatedUser");
      }
      return returnValue;
    }

    public static AppUser GetSysUser(EntityManager entMgr) {
      IEnumerable<AppUser> retval = GetAllAppUsers(entMgr).Where(ents => ents.InternalId.Equals(GUIDsSetupForDefaultValues.SysUserGUID));
      AppUser returnValue = retval.FirstOrDefault();
      if (returnValue == null) {
        throw new SkillConException(Resources.ErrorMessages.SE_UserHasNotBeenSetUp + DordaDor.Core.Defines.DefaultSysUserName);
      }
      return returnValue;
    }

    public static AppUser GetHRSystem(EntityManager entMgr) {
      IEnumerable<AppUser> retval = GetAllAppUsers(entMgr).Where(ents => ents.InternalId.Equals(GUIDsSetupForDefaultValues.HRSystemGUID));
      AppUser returnValue = retval.FirstOrDefault();
      if (returnValue == null) {
        throw new SkillConException(Resources.ErrorMessages.SE_UserHasNotBeenSetUp + "HRSystem");
      }
      return returnValue;
    }

    protected override void Delete() {
      // A user may not delete their own account. The check compares keys, not instances.
      AppUser loginUser = GetCurrentUser(this.EntityAspect.EntityManager);
      if (!BaseEntity.IsNullEntity(loginUser)) {
        if (loginUser.InternalId.Equals(this.InternalId)) {
          throw new ValidationException(Resources.ErrorMessages.SE_SelfDeletionIsNotAllowed);
        }
      }

      // These three relations go through the AfterGet interceptors, so only active profiles,
      // permissions and memberships are deleted.
      DeleteRelatedEntities(this.AppUserProfile);
      DeleteRelatedEntities(AppUserPermissions);
      DeleteRelatedEntities(AppUserGroupMemberOf);
      // User-person links are queried from the manager rather than read through navigation. Only
      // active links are picked up. With no manager, the list stays empty and no links are
      // touched.
      IList<AppUserPerson> userPersons = new List<AppUserPerson>();
      if (this.EntityAspect.EntityManager != null) {
        userPersons = this.EntityAspect.EntityManager.GetQuery<AppUserPerson>().Where(aup => aup.AppUserId.Equals(this.InternalId)).Where(aup => aup.Status == (int)EntityStatus.Active).ToList();
      }
      DeleteRelatedEntities(userPersons);
      // Deletion is a soft delete. The row stays, and only Status changes, after its related
      // records have been removed. GetAllAppUsers and GetCurrentUser then stop returning this
      // user.
      this.Status = (int)EntityStatus.Deleted;
    }

    #region protected

    protected override void OnLogAction(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp)
    {
      EntityState eState = EntityAspect.EntityState;
      switch (eState)
      {
        case EntityState.Added:
          OnLogDataAdded(em, user, dateTimeStamp, AuditActionCategoryID.UserSecurity);
          break;
        // A soft delete is logged as a deletion, and a user-deleted message is queued. Any other
        // modification is logged as an edit.
        case EntityState.Modified:
          if (GetEntityStatus() == BaseEntity.EntityStatus.Deleted)
          {
            OnLogDataDeleted(em, user, dateTimeStamp, AuditActionCategoryID.UserSecurity);
            this.cdEnqueueMessageType(new DordaDor.Core.MessageQueue.BaseProxyMessage(user.Name, dateTimeStamp,
              this.InternalId, this.GetType().Name, this.ToString(), user.UserId, "DomainModelControlledDocuments.MessageTypes.UserDeleted"));
          }
          else
          {
            OnLogDataEdited(em, user, dateTimeStamp, AuditActionCategoryID.UserSecurity, null);
          }
          break;
        // Users are never hard-deleted through the entity state. Deletion shows up as Modified
        // with Status Deleted, which the case above handles. Unchanged or detached users log
        // nothing.
        case EntityState.Deleted:
          throw new NotSupportedException();
      }
      return;
    }

    protected override void OnLogDataAdded(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp,
      string actionCategory)
    {
      Type entityType = this.GetType();
      // An empty category falls back to the type name, for example "AppUser".
      actionCategory = string.IsNullOrEmpty(actionCategory) ? entityType.Name : actionCategory;
      string actionType = AuditActionID.Created;

      AuditTrailLogger AuTLogger = new AuditTrailLogger(em);
      auAction auAct = AuTLogger.LogAction(actionCategory, actionType, this, this, null, user.Name, dateTimeStamp);
      AddLogDetail(em, auAct);
    }

    protected override auAction OnLogDataEdited(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp,
      string actionCategory, auAction auAct)
    {
      object origValue = null;
      object curValue = null;
      string origValueString = string.Empty;
      string curValueString = string.Empty;

      EntityManager dmEntMgr = this.EntityAspect.EntityManager;
      // A detached user cannot be audited, so this throws rather than logging without a manager.
      if(dmEntMgr == null)
      {
        throw new SkillConException(Resources.ErrorMessages.PE_ExpectedEntityManager);
      }

      // Only the Password column is inspected for a separate PasswordModified action. A change to
      // EncryptedPwd alone does not produce one.
      DataEntityProperty password = AppUser.PropertyMetadata.Password;
      origValue = GetRawPropertyValue(password, EntityVersion.Original);
      curValue = GetRawPropertyValue(password, EntityVersion.Current);
      string action = AuditActionID.PasswordModified;

      // A password action is logged when the value changes between two non-empty strings, from
      // null to a value, or from a value to null. A change from or to an empty string does not
      // qualify. A password action is logged at most once per call, and only when no action was
      // passed in.
      if (origValue != null && curValue != null)
      {
        origValueString = origValue as string;
        curValueString = curValue as string;
        if ((origValueString != null && curValueString != null) &&
          (!string.IsNullOrEmpty(origValueString) && !string.IsNullOrEmpty(curValueString)) &&
          (!curValueString.Equals(origValueString)) && (auAct == null))
        {
          AuditTrailLogger AuTLogger = new AuditTrailLogger(em);
          auAct = AuTLogger.LogAction(actionCategory, action, this, this, null, user.Name, dateTimeStamp);
        }
      }
      else if ((origValue == null) && (curValue != null))
      {
        curValueString = curValue as string;
        if (curValueString != null && auAct == null)
        {
          AuditTrailLogger AuTLogger = new AuditTrailLogger(em);
          auAct = AuTLogger.LogAction(actionCategory, action, this, this, null, user.Name, dateTimeStamp);
        }
      }
      else if (origValue != null && curValue == null)
      {
        origValueString = origValue as string;
        if (origValueString != null && auAct == null)
        {
          AuditTrailLogger AuTLogger = new AuditTrailLogger(em);
          auAct = AuTLogger.LogAction(actionCategory, action, this, this, null, user.Name, dateTimeStamp);
        }
      }

      // The base edit logging always receives null. It therefore records its own action,
      // independent of any password action created above.
      return base.OnLogDataEdited(em, user, dateTimeStamp, actionCategory, null);
    }

    protected override void OnLogDataDeleted(DomainModelAuditTrailEntityManager em, UserIdentity user, 
      DateTime dateTimeStamp, string actionCategory)
    {
      Type entityType = this.GetType();
      actionCategory = string.IsNullOrEmpty(actionCategory) ? entityType.Name : actionCategory;
      string actionType = AuditActionID.Deleted;

      AuditTrailLogger AuTLogger = new AuditTrailLogger(em);
      auAction auAct = AuTLogger.LogAction(actionCategory, actionType, this, this, null, user.Name, dateTimeStamp);
      AddLogDetail(em, auAct);
    }

     private void AddLogDetail(DomainModelAuditTrailEntityManager em, auAction auAct)
    {
      auAct.AddDetail(em, AppUser.PathFor(au => au.Name), null, this.Name);
      // The IsSysAdmin detail is written only when the runtime type is exactly AppUser. Derived
      // types get the Name detail only.
      if (this.GetType().Equals(typeof(AppUser)))
      {
        auAct.AddDetail(em, AppUser.PathFor(au => au.IsSysAdmin), null, this.IsSysAdmin);
      }
    }

    #endregion

    #region intercept
    /// <summary>
    /// leave this method here so that appUser can be intercepted, proxy class cannot be AppUser class
    /// </summary>
    /// <param name="args"></param>
    [BeforeSet("IsSysAdmin")]
    public void BeforeSetIsSysAdmin(PropertyInterceptorArgs<AppUser, bool> args) {
      // Any change to IsSysAdmin is rejected unless the logged-in user is a sys admin. This
      // applies even when setting the flag to false. The logged-in user must resolve to an active
      // AppUser, because IsCurrentSysAdmin dereferences the result of GetCurrentUser.
      if (!IsCurrentSysAdmin(this.EntityAspect.EntityManager)) {
        throw new SecurityException(this);
      }
    }

    [AfterGet("AppUserProfile")]
    public void AfterGetAppUserProfile(NavigationEntityPropertyGetInterceptorArgs<AppUser, RelatedEntityList<AppUserProfile>> args) {
      // The filtered copy keeps the original ListReference, so the relation stays tied to this
      // user.
      if (args != null && args.Value != null) {
        // Every read of AppUserProfile returns only active records. Delete, and anything else
        // iterating the list, never sees inactive rows.
        List<AppUserProfile> filtered = args.Value.Where(BaseEntity.IsActive<AppUserProfile>).ToList();
        ListEntityReference<AppUserProfile> listRef = args.Value.ListReference;
        RelatedEntityList<AppUserProfile> newList = new RelatedEntityList<AppUserProfile>(filtered, listRef);
        args.Value = newList;
      }
    }

    [AfterGet("AppUserPermissions")]
    public void AfterGetAppUserPermission(NavigationEntityPropertyGetInterceptorArgs<AppUser, RelatedEntityList<AppUserPermission>> args) {
      if (args != null && args.Value != null) {
        List<AppUserPermission> filtered = args.Value.Where(BaseEntity.IsActive<AppUserPermission>).ToList();
        ListEntityReference<AppUserPermission> listRef = args.Value.ListReference;
        RelatedEntityList<AppUserPermission> newList = new RelatedEntityList<AppUserPermission>(filtered, listRef);
        args.Value = newList;
      }
    }

    [AfterGet("AppUserGroupMemberOf")]
    public void AfterAppUserGroupMemberOf(NavigationEntityPropertyGetInterceptorArgs<AppUser, RelatedEntityList<AppUserGroupMember>> args) {
      if (args != null && args.Value != null) {
        List<AppUserGroupMember> filtered = args.Value.Where(BaseEntity.IsActive<AppUserGroupMember>).ToList();
        ListEntityReference<AppUserGroupMember> listRef = args.Value.ListReference;
        RelatedEntityList<AppUserGroupMember> newList = new RelatedEntityList<AppUserGroupMember>(filtered, listRef);
        args.Value = newList;
      }
    }
    #endregion

    protected override void BeforeSave() {
      Trace.WriteLine(String.Format("{0} {1}", this.GetType().ToString(), "BeforeSave"));

      // A user whose status is Deleted returns here, so none of the later checks in this method
      // apply to it.
      if (Status == (int)BaseEntity.EntityStatus.Deleted) {
        return;
      }

      // A user flagged as sys admin can only be saved by a sys admin. This blocks a non-admin from
      // editing any admin user, not just from granting the flag.
      if (!IsCurrentSysAdmin(this.EntityAspect.EntityManager) && this.IsSysAdmin) {
        throw new SecurityException(this);
      }

      DomainModelControlledDocuments.MessageTypes.BaseEntityMessageExecutable message = null;
      DateTime now = SysConfig.GetCurrentDate(this.EntityAspect.EntityManager);
      if (EntityAspect.EntityState == IdeaBlade.EntityModel.EntityState.Modified && this.Status == (int)BaseEntity.EntityStatus.Deleted) {
        message = new DomainModelControlledDocuments.MessageTypes.UserDeleted(InternalId, Name, now, InternalId, this.GetType().Name, ToString(), InternalId);
        EntityManager entMgr = EntityAspect.EntityManager;
        message.EntityManager = (EntityManager)DomainModelControlledDocuments.EntityManagerEventHandler.GetEntityManager(entMgr);
        message.Execute();

        if (message.UnsavedEntities.FirstOrDefault() != null) {
          //despatch eventing takes place after save, therefore any new created entity by event should be dealt with at that time.
          //hence it is saved to db beforehand as part of the saving operation.
          //unsaved entities are individually added.
          entMgr.ImportEntities(message.UnsavedEntities, MergeStrategy.OverwriteChanges);
          message.ClearUnsavedEntities();
        }
      }
    }

    #region private
    private static void CheckMaxUser(EntityManager manager) {
      // The licence limit comes from a server method, so creating any user costs a server round
      // trip. The call is made before the zero test, so it always happens.
      int maxUserNo = (int)(manager.InvokeServerMethod("DomainModelLicenseManagement.LicenseManager,DomainModelLicenseManagement", "GetMaxUserNo"));
      // GetAllAppUsersForDisplay needs a DomainModelEntityManager, so a plain manager is wrapped
      // first. This lets the overloads that take any EntityManager still be counted.
      DomainModelEntityManager dm = manager as DomainModelEntityManager;
      if (dm == null) {
        dm = new DomainModelEntityManager((EntityManager)manager, null);
      }
      // A limit of 0 means no limit, and the user count is skipped entirely.
      if (maxUserNo == 0)
        return;
      // Only users from GetAllAppUsersForDisplay count towards the limit. Groups, no-login users,
      // the HR system user and the simulated user are never counted. With a limit of 10 and 10
      // counted users, the next Create throws. The check runs before CreateEntity, so a failed
      // check leaves no half-built entity in the manager.
      if (GetAllAppUsersForDisplay(dm).Count >= maxUserNo) {
        throw new LicenseException(3007, 
          ExceptionCodes.GetLocalizedMessage(3007));
      }
    }

    /// <summary>
    /// for creating ad user
    /// </summary>
    /// <returns></returns>
    private bool TryUpgrade() {
      // Only no-login users are promoted, and only UserType changes.
      if (this.UserType == (int)UserTypeEnum.AppUserNoLogin) {
        UserType = (int)UserTypeEnum.AppUser;
        return true;
      }
      return false;
    }

    public static AppSecurityPrincipal GetCurrentUserPrincipal() {
      // This returns null when the thread principal is not an AppSecurityPrincipal, for example
      // after a WindowsPrincipal has been set.
      AppSecurityPrincipal temp = System.Threading.Thread.CurrentPrincipal as AppSecurityPrincipal;
      return temp;
    }

    public static AppUser GetCurrentUser(EntityManager em) {
      var helper = new AppHelperEntityManager(em);
      // The current user's key comes from the manager's user identity, not from the thread
      // principal.
      Guid loginId = helper.GetUserIdentity().UserId;
      // This returns null when the login id has no active user. Callers that dereference the
      // result need that user to exist.
      AppUser returnValue = em.GetQuery<AppUser>().Where(e => e.Status == (int)BaseEntity.EntityStatus.Active).
        Where(e => e.InternalId.Equals(loginId)).FirstOrDefault();
      return returnValue;
    }

    public static void SetCurrentUser(AppSecurityPrincipal principal) {
      SetIdentityFromApp(principal);
    }

    public static AppUser GetCurrentUserOrGroup(EntityManager em) {
      // The principal must have been set on the instance that GetCurrentUser returns. Otherwise
      // GetSecurityPrincipal throws. This also needs an active current user.
      AppSecurityPrincipal principal = AppUser.GetCurrentUser(em).GetSecurityPrincipal();
      AppUser returnVal = principal.UserOrGroup;
      return returnVal;
    }

    public static string GetCurrentUserName(EntityManager em) {
      AppUser user = GetCurrentUser(em);
        return user.Name;
    }

    private static bool IsCurrentSysAdmin(EntityManager em) {
      AppUser loginUser = AppUser.GetCurrentUser(em);
      if (loginUser.IsSysAdmin) {
        return true;
      }
      return false;
    }

    private static string SetIdentityFromWindows() {
      string returnVal = string.Empty;
      System.Security.Principal.WindowsIdentity win = System.Security.Principal.WindowsIdentity.GetCurrent();
      returnVal = win.Name;
      // The Windows name is returned even when empty, but the principal is replaced only when the
      // name is non-empty.
      if (!string.IsNullOrEmpty(win.Name)) {
        System.Security.Principal.WindowsPrincipal prin = new System.Security.Principal.WindowsPrincipal(win);
        System.Threading.Thread.CurrentPrincipal = prin;
      }
      return returnVal;
    }

    private static void SetIdentityFromApp(AppSecurityPrincipal principal) {
      System.Security.Principal.IIdentity identity = principal.Identity;
      string name = identity.Name;
      // A principal whose identity name is empty is ignored, and the thread keeps its previous
      // principal.
      if (!string.IsNullOrEmpty(name)) {
        System.Threading.Thread.CurrentPrincipal = principal;
      }
    }

    #endregion

    /// <summary>
    /// Denotes visibility or the current user to query the appuser or/and appusergroup
    /// </summary>
    public enum AppUserSearchType {
      /// <summary>
      /// Each value is a single bit, so values combine with |. SearchAppUsers tests each bit on its
      /// own. For example, AppUserForDisplay is 0x1 | 0x8 = 0x9.
      /// </summary>
      AppUser = 0x1,
      AppUserGroup = 0x2,
      WithValidPersonOnly = 0x4, //this one is added on top of AppUserForDisplay to not show smaller number of users in list
      ForDisplay = 0x8,
      AppUserForDisplay = AppUser | ForDisplay,
      AppUserWithValidPersonForDisplay = AppUser | ForDisplay | WithValidPersonOnly,
      AppUserGroupForDisplay = AppUserGroup | ForDisplay,
      BothAppUserAndGroupForDisplay = AppUser | AppUserGroup | ForDisplay
    }

  }
}
