/*
 * Records that one employee must complete one training, optionally through a curriculum, together
 * with two optional dates and audit fields. Create builds the row, marks it Active and adds it to
 * the entity manager; GetRelEmployeeTrainingByEmployeeIds loads Active rows for many employees in
 * id chunks. Delete does not remove the row: it removes the employee's matching
 * RelNotRequiredTraining and required-count rows and sets Status to Deleted, so the save arrives
 * in OnLogAction as a Modified entity and is logged as a removal. OnLogAction writes audit actions
 * through the private date loggers and AddLogDetail, and enqueues a message on each add or change.
 * Every property reads and writes through the static PropertyMetadata objects, and the permission
 * methods use the employee's organisation as the root container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using IdeaBlade.EntityModel;
using IdeaBlade.Core;
using IdeaBlade.Validation;
using System.Collections;
using DomainModelAuditTrail;
using DomainModel.Security;
using DordaDor.Core;

namespace DomainModel {
  /// <summary>
  /// Maps the class to the DataModelSkillConContext data source and its RelEmployeeTrainings entity
  /// set. IsReference on the DataContract makes the DataContractSerializer keep object references,
  /// so an entity reached through several navigation paths is serialized once. The IPermissable
  /// members further down decide access and save rights.
  /// </summary>
  [DataSourceKeyName("DataModelSkillConContext")]
  [DefaultEntitySetName("DataModelSkillConContext.RelEmployeeTrainings")]
  [DataContract(IsReference = true)]
  public class RelEmployeeTraining : BaseEntity, IPermissable {

    /// <summary>
    /// Hides the base PathFor with a version typed to this entity. It turns a lambda such as r
    /// =&gt; r.ToBeDoneDate into a property path string, and the audit code passes that string as
    /// the detail name.
    /// </summary>
    public new static string PathFor(Expression<Func<RelEmployeeTraining, object>> expr) {
      return PropertyPath.For<RelEmployeeTraining>(expr);
    }

    /// <summary>
    /// One static property descriptor per mapped column or navigation. Every property getter and
    /// setter on the entity calls GetValue or SetValue on these objects, so the entity declares no
    /// backing fields of its own. The string passed first to each constructor must match the
    /// property name.
    /// </summary>
    public class PropertyMetadata {
      public static readonly DataEntityProperty<RelEmployeeTraining, Guid> InternalId = 
          new DataEntityProperty<RelEmployeeTraining, Guid>("InternalId",false,true,ConcurrencyStrategy.None,false,null,true);
      /// <summary>
      /// The three nullable Guid foreign keys carry the name of their navigation property
      /// ("Employee", "Training", "Curriculum"). AddLogDetail and OnLogAction read TrainingId and
      /// CurriculumId through these descriptors when the navigation property returns nothing.
      /// </summary>
      public static readonly DataEntityProperty<RelEmployeeTraining, Guid?> EmployeeId = 
          new DataEntityProperty<RelEmployeeTraining, Guid?>("EmployeeId",true,false,ConcurrencyStrategy.None,false,"Employee",true);
      public static readonly DataEntityProperty<RelEmployeeTraining, Guid?> TrainingId = 
          new DataEntityProperty<RelEmployeeTraining, Guid?>("TrainingId",true,false,ConcurrencyStrategy.None,false,"Training",true);
      public static readonly DataEntityProperty<RelEmployeeTraining, Guid?> CurriculumId = 
          new DataEntityProperty<RelEmployeeTraining, Guid?>("CurriculumId",true,false,ConcurrencyStrategy.None,false,"Curriculum",true);
      public static readonly DataEntityProperty<RelEmployeeTraining, DateTime?> ManualNextAttendance = 
          new DataEntityProperty<RelEmployeeTraining, DateTime?>("ManualNextAttendance",true,false,ConcurrencyStrategy.None,false,null,true);
      public static readonly DataEntityProperty<RelEmployeeTraining, DateTime?> ToBeDoneDate = 
          new DataEntityProperty<RelEmployeeTraining, DateTime?>("ToBeDoneDate",true,false,ConcurrencyStrategy.None,false,null,true);
      public static readonly DataEntityProperty<RelEmployeeTraining, string> ReferencedCurriculumIds = 
          new DataEntityProperty<RelEmployeeTraining, string>("ReferencedCurriculumIds",true,false,ConcurrencyStrategy.None,false,null,true);
      public static readonly DataEntityProperty<RelEmployeeTraining, string> ReferencedCurriculumNames = 
          new DataEntityProperty<RelEmployeeTraining, string>("ReferencedCurriculumNames",true,false,ConcurrencyStrategy.None,false,null,true);
      public static readonly DataEntityProperty<RelEmployeeTraining, Guid?> dwMessageId = 
          new DataEntityProperty<RelEmployeeTraining, Guid?>("dwMessageId",true,false,ConcurrencyStrategy.None,false,null,true);
      /// <summary>
      /// RowVersion is the only descriptor declared with ConcurrencyStrategy.AutoIncrement,
      /// matching the attribute on the RowVersion property below.
      /// </summary>
      public static readonly DataEntityProperty<RelEmployeeTraining, int> RowVersion = 
          new DataEntityProperty<RelEmployeeTraining, int>("RowVersion",false,false,ConcurrencyStrategy.AutoIncrement,false,null,true);
      public static readonly DataEntityProperty<RelEmployeeTraining, int> Status = 
          new DataEntityProperty<RelEmployeeTraining, int>("Status",false,false,ConcurrencyStrategy.None,false,null,true);
      public static readonly DataEntityProperty<RelEmployeeTraining, string> CreatedBy = 
          new DataEntityProperty<RelEmployeeTraining, string>("CreatedBy",true,false,ConcurrencyStrategy.None,false,null,true);
      public static readonly DataEntityProperty<RelEmployeeTraining, DateTime?> CreatedOn = 
          new DataEntityProperty<RelEmployeeTraining, DateTime?>("CreatedOn",true,false,ConcurrencyStrategy.None,false,null,true);
      public static readonly DataEntityProperty<RelEmployeeTraining, string> LastModifiedBy = 
          new DataEntityProperty<RelEmployeeTraining, string>("LastModifiedBy",true,false,ConcurrencyStrategy.None,false,null,true);
      public static readonly DataEntityProperty<RelEmployeeTraining, DateTime?> LastModifiedOn = 
          new DataEntityProperty<RelEmployeeTraining, DateTime?>("LastModifiedOn",true,false,ConcurrencyStrategy.None,false,null,true);
      public static readonly DataEntityProperty<RelEmployeeTraining, string> CreatedByEmployee = 
          new DataEntityProperty<RelEmployeeTraining, string>("CreatedByEmployee",true,false,ConcurrencyStrategy.None,false,null,true);
      public static readonly DataEntityProperty<RelEmployeeTraining, string> LastModifiedByEmployee = 
          new DataEntityProperty<RelEmployeeTraining, string>("LastModifiedByEmployee",true,false,ConcurrencyStrategy.None,false,null,true);
      /// <summary>
      /// Each navigation descriptor names the foreign-key association it follows, for example
      /// FK_RelEmployeeTraining_Curriculum, and queries in the ToRole2 direction.
      /// </summary>
      public static readonly NavigationScalarEntityProperty<RelEmployeeTraining, Curriculum> Curriculum = 
          new NavigationScalarEntityProperty<RelEmployeeTraining, Curriculum>("Curriculum",true,"FK_RelEmployeeTraining_Curriculum",QueryDirection.ToRole2,true);
      public static readonly NavigationScalarEntityProperty<RelEmployeeTraining, Employee> Employee = 
          new NavigationScalarEntityProperty<RelEmployeeTraining, Employee>("Employee",true,"FK_RelEmployeeTraining_Employee",QueryDirection.ToRole2,true);
      public static readonly NavigationScalarEntityProperty<RelEmployeeTraining, Training> Training = 
          new NavigationScalarEntityProperty<RelEmployeeTraining, Training>("Training",true,"FK_RelEmployeeTraining_Training",QueryDirection.ToRole2,true);
    }

    /// <summary>
    /// Compile-time string constants equal to the descriptor names, for code that needs a property
    /// name as a string rather than a lambda.
    /// </summary>
    public class EntityPropertyNames : Entity.EntityPropertyNames {
      public const string InternalId = "InternalId";
      public const string EmployeeId = "EmployeeId";
      public const string TrainingId = "TrainingId";
      public const string CurriculumId = "CurriculumId";
      public const string ManualNextAttendance = "ManualNextAttendance";
      public const string ToBeDoneDate = "ToBeDoneDate";
      public const string ReferencedCurriculumIds = "ReferencedCurriculumIds";
      public const string ReferencedCurriculumNames = "ReferencedCurriculumNames";
      public const string dwMessageId = "dwMessageId";
      public const string RowVersion = "RowVersion";
      public const string Status = "Status";
      public const string CreatedBy = "CreatedBy";
      public const string CreatedOn = "CreatedOn";
      public const string LastModifiedBy = "LastModifiedBy";
      public const string LastModifiedOn = "LastModifiedOn";
      public const string CreatedByEmployee = "CreatedByEmployee";
      public const string LastModifiedByEmployee = "LastModifiedByEmployee";
      public const string Curriculum = "Curriculum";
      public const string Employee = "Employee";
      public const string Training = "Training";
    }

    /// <summary>
    /// Primary key, required by the verifier. Create fills it with Guid.NewGuid() before the entity
    /// is added to the manager.
    /// </summary>
    [RequiredValueVerifier(ErrorMessageResourceName="RelEmployeeTraining_InternalId")]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Key]
    [DataMember]
    [Display(Name="InternalId" , AutoGenerateField=true)]
    public System.Guid InternalId {
      get {
          return PropertyMetadata.InternalId.GetValue(this);
      }
      set {
          PropertyMetadata.InternalId.SetValue(this, value);
      }
    }

    /// <summary>
    /// The foreign-key Guids are hidden from automatic UI generation (Bindable false,
    /// AutoGenerateField false). The Employee, Training and Curriculum navigation properties stand
    /// for them.
    /// </summary>
    [DataMember]
    [Bindable(false)]
    [Editable(true)]
    [Display(Name="EmployeeId" , AutoGenerateField=false)]
    public System.Nullable<System.Guid> EmployeeId {
      get {
          return PropertyMetadata.EmployeeId.GetValue(this);
      }
      set {
          PropertyMetadata.EmployeeId.SetValue(this, value);
      }
    }

    [Bindable(false)]
    [Editable(true)]
    [Display(Name="TrainingId" , AutoGenerateField=false)]
    [DataMember]
    public System.Nullable<System.Guid> TrainingId {
      get {
          return PropertyMetadata.TrainingId.GetValue(this);
      }
      set {
          PropertyMetadata.TrainingId.SetValue(this, value);
      }
    }

    [Editable(true)]
    [Bindable(false)]
    [Display(Name="CurriculumId" , AutoGenerateField=false)]
    [DataMember]
    public System.Nullable<System.Guid> CurriculumId {
      get {
          return PropertyMetadata.CurriculumId.GetValue(this);
      }
      set {
          PropertyMetadata.CurriculumId.SetValue(this, value);
      }
    }

    /// <summary>
    /// ManualNextAttendance and ToBeDoneDate are the two fields whose changes get their own audit
    /// actions, through LogDataManualNextAttendance and LogDataTBDDate.
    /// </summary>
    [Editable(true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [DataMember]
    [Display(Name="ManualNextAttendance" , AutoGenerateField=true)]
    public System.Nullable<System.DateTime> ManualNextAttendance {
      get {
          return PropertyMetadata.ManualNextAttendance.GetValue(this);
      }
      set {
          PropertyMetadata.ManualNextAttendance.SetValue(this, value);
      }
    }

    [Bindable(true, BindingDirection.TwoWay)]
    [DataMember]
    [Editable(true)]
    [Display(Name="ToBeDoneDate" , AutoGenerateField=true)]
    public System.Nullable<System.DateTime> ToBeDoneDate {
      get {
          return PropertyMetadata.ToBeDoneDate.GetValue(this);
      }
      set {
          PropertyMetadata.ToBeDoneDate.SetValue(this, value);
      }
    }

    [Display(Name="ReferencedCurriculumIds" , AutoGenerateField=true)]
    [DataMember]
    [Editable(true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.String ReferencedCurriculumIds {
      get {
          return PropertyMetadata.ReferencedCurriculumIds.GetValue(this);
      }
      set {
          PropertyMetadata.ReferencedCurriculumIds.SetValue(this, value);
      }
    }

    [Display(Name="ReferencedCurriculumNames" , AutoGenerateField=true)]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    public System.String ReferencedCurriculumNames {
      get {
          return PropertyMetadata.ReferencedCurriculumNames.GetValue(this);
      }
      set {
          PropertyMetadata.ReferencedCurriculumNames.SetValue(this, value);
      }
    }

    [Editable(true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [DataMember]
    [Display(Name="dwMessageId" , AutoGenerateField=true)]
    public System.Nullable<System.Guid> dwMessageId {
      get {
          return PropertyMetadata.dwMessageId.GetValue(this);
      }
      set {
          PropertyMetadata.dwMessageId.SetValue(this, value);
      }
    }

    /// <summary>
    /// Concurrency column with AutoIncrement strategy, and required by the verifier.
    /// </summary>
    [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
    [Display(Name="RowVersion" , AutoGenerateField=true)]
    [DataMember]
    [Editable(true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [RequiredValueVerifier(ErrorMessageResourceName="RelEmployeeTraining_RowVersion")]
    public int RowVersion {
      get {
          return PropertyMetadata.RowVersion.GetValue(this);
      }
      set {
          PropertyMetadata.RowVersion.SetValue(this, value);
      }
    }

    /// <summary>
    /// Holds an EntityStatus value cast to int. Create sets Active, Delete sets Deleted, and
    /// GetEntityStatus casts it back to the enum.
    /// </summary>
    [Editable(true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [DataMember]
    [Display(Name="Status" , AutoGenerateField=true)]
    [RequiredValueVerifier(ErrorMessageResourceName="RelEmployeeTraining_Status")]
    public int Status {
      get {
          return PropertyMetadata.Status.GetValue(this);
      }
      set {
          PropertyMetadata.Status.SetValue(this, value);
      }
    }

    /// <summary>
    /// The four audit name strings (CreatedBy, LastModifiedBy, CreatedByEmployee,
    /// LastModifiedByEmployee) are optional but limited to 150 characters by their
    /// StringLengthVerifier.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="CreatedBy" , AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="RelEmployeeTraining_CreatedBy")]
    [DataMember]
    public System.String CreatedBy {
      get {
          return PropertyMetadata.CreatedBy.GetValue(this);
      }
      set {
          PropertyMetadata.CreatedBy.SetValue(this, value);
      }
    }

    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="CreatedOn" , AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.DateTime> CreatedOn {
      get {
          return PropertyMetadata.CreatedOn.GetValue(this);
      }
      set {
          PropertyMetadata.CreatedOn.SetValue(this, value);
      }
    }

    [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="RelEmployeeTraining_LastModifiedBy")]
    [Editable(true)]
    [Display(Name="LastModifiedBy" , AutoGenerateField=true)]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.String LastModifiedBy {
      get {
          return PropertyMetadata.LastModifiedBy.GetValue(this);
      }
      set {
          PropertyMetadata.LastModifiedBy.SetValue(this, value);
      }
    }

    [DataMember]
    [Display(Name="LastModifiedOn" , AutoGenerateField=true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    public System.Nullable<System.DateTime> LastModifiedOn {
      get {
          return PropertyMetadata.LastModifiedOn.GetValue(this);
      }
      set {
          PropertyMetadata.LastModifiedOn.SetValue(this, value);
      }
    }

    [Bindable(true, BindingDirection.TwoWay)]
    [Display(Name="CreatedByEmployee" , AutoGenerateField=true)]
    [Editable(true)]
    [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="RelEmployeeTraining_CreatedByEmployee")]
    [DataMember]
    public System.String CreatedByEmployee {
      get {
          return PropertyMetadata.CreatedByEmployee.GetValue(this);
      }
      set {
          PropertyMetadata.CreatedByEmployee.SetValue(this, value);
      }
    }

    [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="RelEmployeeTraining_LastModifiedByEmployee")]
    [Bindable(true, BindingDirection.TwoWay)]
    [Display(Name="LastModifiedByEmployee" , AutoGenerateField=true)]
    [DataMember]
    [Editable(true)]
    public System.String LastModifiedByEmployee {
      get {
          return PropertyMetadata.LastModifiedByEmployee.GetValue(this);
      }
      set {
          PropertyMetadata.LastModifiedByEmployee.SetValue(this, value);
      }
    }

    /// <summary>
    /// Curriculum is optional. A non-null curriculum changes how the row is logged in OnLogAction
    /// and lets CanSaveChanges succeed without any permission check.
    /// </summary>
    [Bindable(false)]
    [Display(Name="Curriculum" , AutoGenerateField=false)]
    [DataMember]
    public DomainModel.Curriculum Curriculum {
      get {
          return PropertyMetadata.Curriculum.GetValue(this);
      }
      set {
          PropertyMetadata.Curriculum.SetValue(this, value);
      }
    }

    [Display(Name="Employee" , AutoGenerateField=false)]
    [Bindable(false)]
    [DataMember]
    public DomainModel.Employee Employee {
      get {
          return PropertyMetadata.Employee.GetValue(this);
      }
      set {
          PropertyMetadata.Employee.SetValue(this, value);
      }
    }

    [Display(Name="Training" , AutoGenerateField=false)]
    [DataMember]
    [Bindable(false)]
    public DomainModel.Training Training {
      get {
          return PropertyMetadata.Training.GetValue(this);
      }
      set {
          PropertyMetadata.Training.SetValue(this, value);
      }
    }

    #region Factory methods

    /// <summary>
    /// Shortest overload: no curriculum and Defines.EmptyDate for both dates. It goes through the
    /// five-argument overload to the full Create.
    /// </summary>
    public static RelEmployeeTraining Create(EntityManager manager, Employee employee, Training training) { 
      return Create(manager, employee, training, Defines.EmptyDate, Defines.EmptyDate);
    }

    /// <summary>
    /// Passes a null curriculum, so the full Create leaves Curriculum unset.
    /// </summary>
    public static RelEmployeeTraining Create(EntityManager manager, Employee employee, Training training, System.DateTime manualNextAttendance, System.DateTime tbdDate) {
      return Create(manager, employee, training, null, manualNextAttendance, tbdDate);
    }

    /// <summary>
    /// Full factory that the other two overloads end in. The entity is created detached, filled in,
    /// and only then added to the manager.
    /// </summary>
    public static RelEmployeeTraining Create(EntityManager manager, Employee employee, Training training, Curriculum curriculum, System.DateTime manualNextAttendance, System.DateTime tbdDate) { 
      var obj = manager.CreateEntity<RelEmployeeTraining>();
      obj.InternalId = Guid.NewGuid();
      // Employee and training pass through ResolveEntity with the target manager before they are
      // assigned. Curriculum does the same only when IsNullEntity is false, so a null curriculum
      // leaves the relation empty.
      obj.Employee = ResolveEntity(employee, manager);
      obj.Training =  ResolveEntity(training, manager);
      if (!IsNullEntity(curriculum)) {
        obj.Curriculum = ResolveEntity(curriculum, manager);
      }

      // Both dates are non-nullable parameters, so after Create the nullable properties always
      // hold a value, possibly Defines.EmptyDate. The forced logging in LogDataTBDDate and
      // LogDataManualNextAttendance skips that empty marker.
      obj.ManualNextAttendance = manualNextAttendance;
      obj.ToBeDoneDate = tbdDate;

      // New rows start Active, which is the only status GetRelEmployeeTrainingByEmployeeIds
      // returns.
      obj.Status = (int) EntityStatus.Active;
      // AddToManager comes last, so the manager receives a fully initialised entity. On save its
      // Added state sends it into the Added branch of OnLogAction.
      obj.EntityAspect.AddToManager(); 
      return obj; 
    }

    #endregion

    #region Entity queries

    /// <summary>
    /// Returns the Active rows for the given employee ids and always queries the data source rather
    /// than the cache. Id lists longer than chunkSize are split so that no single WhereIn clause
    /// holds more than chunkSize ids. A null manager or a null id list throws
    /// ArgumentNullException.
    /// </summary>
    public static IList<RelEmployeeTraining> GetRelEmployeeTrainingByEmployeeIds(DomainModelEntityManager em, IList<Guid> employeeIds,int chunkSize) {
      if (em == null || employeeIds==null) {
        throw new ArgumentNullException();
      }
      IList<RelEmployeeTraining> res=new List<RelEmployeeTraining>();
      // An empty id list makes FirstOrDefault return default(Guid), so every query is skipped and
      // the empty result list is returned.
      if (employeeIds.FirstOrDefault()!=default(Guid)) {
        var currIdx=0;
        var lTotalCount=employeeIds.Count;
        // A count equal to chunkSize still takes the single-query branch. Only a strictly larger
        // count is chunked.
        if (lTotalCount>chunkSize) {
          // Working on a copy keeps the caller's list unchanged while ids are removed from the
          // end.
          var employeeIdsCopy= new List<Guid>(employeeIds);
          var lRel = new List<RelEmployeeTraining>();
          var lEmployeeIds=new List<Guid>();
          // Walks the ids from last to first and sends a query each time chunkSize ids have been
          // collected. Example with 5 ids and chunkSize 2: ids 5 and 4 form the first query, ids 3
          // and 2 the second, and id 1 is left for the trailing query after the loop. With a
          // chunkSize of zero or less, currIdx never equals it, so all ids reach the trailing
          // query.
          for (int i = lTotalCount; i > 0; i--) {
            var lId = employeeIdsCopy.ElementAt(i-1);
            lEmployeeIds.Add(lId);
            employeeIdsCopy.RemoveAt(i-1);
            currIdx++;
            if (currIdx==chunkSize) {
              // Only rows with Status Active are loaded, and DataSourceOnly makes every chunk go to
              // the database rather than the local cache.
              lRel=em.GetQuery<RelEmployeeTraining>().Where(ret=>ret.Status==(int) EntityStatus.Active).WhereIn(ret => ret.Employee.InternalId, lEmployeeIds).With(QueryStrategy.DataSourceOnly).ToList();
              // Concat followed by ToList builds a new list, so clearing lRel and lEmployeeIds
              // afterwards does not touch rows already in res.
              res=res.Concat(lRel).ToList();
              lEmployeeIds.Clear();
              lRel.Clear();
              currIdx=0;
            }
          }
          // Runs the last, partial chunk. When the count is an exact multiple of chunkSize, for
          // example 4 ids with chunkSize 2, nothing is left in lEmployeeIds and this query is
          // skipped.
          if (lEmployeeIds.FirstOrDefault()!=default(Guid)) {
            lRel=em.GetQuery<RelEmployeeTraining>().Where(ret=>ret.Status==(int) EntityStatus.Active).WhereIn(ret => ret.Employee.InternalId, lEmployeeIds).With(QueryStrategy.DataSourceOnly).ToList();
            res=res.Concat(lRel).ToList();
          }
          lEmployeeIds.Clear();
          lRel.Clear();
        } else {
          // At or below chunkSize all ids go in one query, with the same Status Active and
          // data-source-only rules as the chunked path.
          res=em.GetQuery<RelEmployeeTraining>().Where(ret=>ret.Status==(int) EntityStatus.Active).WhereIn(ret => ret.Employee.InternalId, employeeIds).With(QueryStrategy.DataSourceOnly).ToList();
        }
      }
      return res;
    }

    #endregion

    /// <summary>
    /// Access needs the current principal to hold the SecurityEdit command permission for
    /// ManageEmployeeRequiredTraining on the root container, the employee's organisation. The
    /// command is checked against the container's Guid, not against this row.
    /// </summary>
    public bool CanAccess() {
      var lCont = GetRootContainer();
      Guid contId;
      // When no internal id can be read from the root container, access is denied without asking
      // the principal.
      if (!TryGetEntityInternalId(lCont, out contId)) 
        return false;
      AppUserPrincipal lPrincipal = AppUserPrincipal.GetCurrentPrincipal(EntityAspect.EntityManager, null);
      if (lPrincipal.HasCommandPermission(contId, Commands.ManageEmployeeRequiredTraining.CommandID, DordaDor.Core.Permission.CommandPermission.SecurityEdit)) {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Rows with a curriculum pass at once. Any other row needs at least one of the Add, Edit or
    /// Delete containment permissions on the employee's organisation, and also the Edit command
    /// permission for ManageEmployeeRequiredTraining.
    /// </summary>
    public bool CanSaveChanges() {
      if (!IsNullEntity(Curriculum)) {
        return true; // can always remove required training made by a curriculum
      }
      var lAppUser=AppUser.GetCurrentUser(EntityAspect.EntityManager);
      var lCont = GetRootContainer();
      AppSecurityPrincipal principal = lAppUser.GetSecurityPrincipal();
      if (principal.HasContainmentPermission(lCont, DordaDor.Core.Permission.ContainmentPermission.Add) || principal.HasContainmentPermission(lCont, DordaDor.Core.Permission.ContainmentPermission.Edit) || principal.HasContainmentPermission(lCont, DordaDor.Core.Permission.ContainmentPermission.Delete)) { // needed to save relations...
        // This command check runs only when one of the containment checks has passed; either check
        // failing returns false.
        if (principal.HasCommandPermission(lCont, DomainModel.Commands.ManageEmployeeRequiredTraining.CommandID, DordaDor.Core.Permission.CommandPermission.Edit)) {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Containment viewing is never restricted for this entity.
    /// </summary>
    public bool CanViewContainment() {
      return true;
    }

    /// <summary>
    /// This entity supplies no entity-level permission object of its own.
    /// </summary>
    public AppUserPermission GetPermissionFor(AppUser user) {
      return null;
    }

    /// <summary>
    /// Looks up command permissions keyed by this row's InternalId in its own entity manager.
    /// </summary>
    public IList<AppUserPermission> GetCommandPermissionsFor(AppUser user) {
      return AppUserPermission.GetCommandPermissionsFor(this.EntityAspect.EntityManager, user, this.InternalId);
    }

    public void OnAddEntityPermission(AppUser user, AppUserPermission aup) {
    }

    public void OnCreateEntity() {
    }

    /// <summary>
    /// The employee's organisation serves as the security container for CanAccess and
    /// CanSaveChanges. It is reached through Employee and AsOrganisationPerson.
    /// </summary>
    public BaseEntity GetRootContainer() {
      return Employee.AsOrganisationPerson.Organisation;
    }

    /// <summary>
    /// A plain cast, so a Status value outside EntityStatus comes back as an unnamed enum value and
    /// is not rejected.
    /// </summary>
    public override BaseEntity.EntityStatus GetEntityStatus() {
      EntityStatus ret = (EntityStatus)Status;
      return ret;
    }

    /// <summary>
    /// Builds text such as "RelEmployeeTraining: &lt;employee id&gt;,&lt;full name&gt;,
    /// &lt;training&gt;" for audit messages. The name comes from the Person whose InternalId equals
    /// the employee's InternalId.
    /// </summary>
    public override string ToString() {
      string name = string.Empty;
      try {
        var personId = this.Employee.InternalId;
        // Any exception while reading the employee or the person, including a missing Person that
        // leaves p null, is caught, and the fixed error text is used in place of the id and name.
        var p = EntityAspect.EntityManager.GetQuery<Person>().FirstOrDefault(p1 => p1.InternalId.Equals(personId));
        name = personId.ToString() + "," + p.FullName;
      } catch {
        name = "Error getting name";
      }
      var ret = string.Format("{0}: {1}, {2}", GetType().Name, name, Training);
      return ret;
    }

    /// <summary>
    /// Soft delete. Rows for the same employee and training in RelNotRequiredTrainings and
    /// RelEmployeeTrainingRequiredCounts are removed through DeleteRelatedEntities. This row only
    /// gets Status Deleted, so it is saved as a modification and OnLogAction logs it as a removal.
    /// </summary>
    protected override void Delete() {

      // The null and FirstOrDefault checks skip the work when the employee or the collection is
      // missing or empty. The match is by Training.InternalId, so rows for other trainings of the
      // same employee stay.
      if (Employee!=null && Employee.RelNotRequiredTrainings!=null && Employee.RelNotRequiredTrainings.FirstOrDefault()!=null) {
        var toDelete = Employee.RelNotRequiredTrainings.Where(e => e.Training.InternalId.Equals(Training.InternalId)).ToList();
        DeleteRelatedEntities(toDelete);
      }
      if (Employee!=null && Employee.RelEmployeeTrainingRequiredCounts!=null && Employee.RelEmployeeTrainingRequiredCounts.FirstOrDefault()!=null) {
        var toDelete = Employee.RelEmployeeTrainingRequiredCounts.Where(e => e.Training.InternalId.Equals(Training.InternalId)).ToList();
        DeleteRelatedEntities(toDelete);
      }

      // Status is set after the related rows are handled. Leaving it out would save this row as
      // still Active.
      Status = (int) EntityStatus.Deleted;
    }

    /// <summary>
    /// Turns the save state into audit actions and queue messages. Added rows log an assignment,
    /// Modified rows with Status Deleted log a removal, and other Modified rows log date changes.
    /// Every add or change enqueues a message whose type string names an assignment or a removal.
    /// </summary>
    protected override void OnLogAction(DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp) {
      var state = EntityAspect.EntityState;
      switch (state) {
        case EntityState.Added: {
            var logger = new AuditTrailLogger(em);
            auAction lAuAct = null;
            // A separate RequiredTrainingAssigned action is written only for assignments made
            // without a curriculum. For curriculum rows lAuAct stays null, so the date loggers
            // below create their own actions when a date is set.
            if (IsNullEntity(Curriculum)) {
              lAuAct = logger.LogAction(AuditActionCategoryID.Employee, AuditActionID.RequiredTrainingAssigned, this, Training, Employee, user.Name, dateTimeStamp);
              AddLogDetail(em, lAuAct);
            }
            // forceToLog true records each date that is set and not the empty marker as a new
            // value, with null as the old value.
            LogDataTBDDate(em, user.Name, dateTimeStamp, AuditActionCategoryID.Employee, lAuAct, true);
            LogDataManualNextAttendance(em, user.Name, dateTimeStamp, AuditActionCategoryID.Employee, lAuAct, true);
            // The queue message is sent whether or not a curriculum was involved, and ToString
            // supplies its text.
            this.EnqueueMessageNRtDW(new DordaDor.Core.MessageQueue.BaseProxyMessage(user.Name, dateTimeStamp, this.InternalId, this.GetType().Name, this.ToString(), user.UserId, "SkillConNRtDWMessageTypes.RequiredTrainingAssigned"));
            break;
          }
        case EntityState.Modified: {
            // Status Deleted on a Modified row means Delete ran before the save.
            if (GetEntityStatus() == EntityStatus.Deleted) {
              var logger = new AuditTrailLogger(em);

              // fix for removing trainings from already deleted employee
              var lCur = Curriculum;
              if (IsNullEntity(lCur)) {
                var lCurId = GetRawPropertyValue(PropertyMetadata.CurriculumId, EntityVersion.Original);
                if (lCurId != null && lCurId is Guid) {
                  lCur = ResolveEntityByGuid<Curriculum>((Guid)lCurId, EntityAspect.EntityManager);
                }
              }
              // As on add, the removal action and its date details are written only when no
              // curriculum is found. The removal message below is enqueued in both cases.
              if (IsNullEntity(lCur)) {
                var auAct = logger.LogAction(AuditActionCategoryID.Employee, AuditActionID.RequiredTrainingRemoved, this, Training, Employee, user.Name, dateTimeStamp);
                AddLogDetail(em, auAct);
                LogDataTBDDate(em, user.Name, dateTimeStamp, AuditActionCategoryID.Employee, auAct, true);
                LogDataManualNextAttendance(em, user.Name, dateTimeStamp, AuditActionCategoryID.Employee, auAct, true);
              }
              this.EnqueueMessageNRtDW(new DordaDor.Core.MessageQueue.BaseProxyMessage(user.Name, dateTimeStamp, this.InternalId, this.GetType().Name, this.ToString(), user.UserId, "SkillConNRtDWMessageTypes.RequiredTrainingRemoved"));
            } else {
              // Any other modification logs only changes to the two dates and re-sends the
              // assignment message type.
              OnLogDataEdited(em, user, dateTimeStamp, AuditActionCategoryID.Employee, null);
              this.EnqueueMessageNRtDW(new DordaDor.Core.MessageQueue.BaseProxyMessage(user.Name, dateTimeStamp, this.InternalId, this.GetType().Name, this.ToString(), user.UserId, "SkillConNRtDWMessageTypes.RequiredTrainingAssigned"));
            }
            break;
          }
        // The existing comment gives the reason: the Deleted state is reserved, and removals go
        // through the Status-based soft delete handled above.
        case EntityState.Deleted: {
            throw new NotSupportedException(); // attach relies on deleted
          }
        default:
          break;
      }
    }

    /// <summary>
    /// Passes null as the action and false as forceToLog, so each changed date gets its own action
    /// with old and new values. The auAct argument is not used, and the method returns null.
    /// </summary>
    protected override auAction OnLogDataEdited(DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp, string actionCategory, auAction auAct) {
      LogDataTBDDate(em, user.Name, dateTimeStamp, actionCategory, null, false);
      LogDataManualNextAttendance(em, user.Name, dateTimeStamp, actionCategory, null, false);
      return null;
    }

    // property logged separately
    private void LogDataTBDDate(DomainModelAuditTrailEntityManager em, string userName, DateTime dateTimeStamp, string actionCategory, auAction auAct, bool forceToLog) {
      // The shared action id and descriptor are used in both branches. A supplied auAct collects
      // the detail; with none, an action is created on first need, together with the training
      // details from AddLogDetail.
      var actionId = AuditActionID.RequiredTrainingTBDDateModified;
      var lProp = PropertyMetadata.ToBeDoneDate;
      // Forced mode, used on add and removal, logs only a date that is present and not
      // Defines.EmptyDate, recording it as null to the current value.
      if (forceToLog) {
        if (ToBeDoneDate != null && !Defines.IsEmptyDate(ToBeDoneDate.Value)) {
          if (auAct == null) {
            var logger = new AuditTrailLogger(em);
            auAct = logger.LogAction(actionCategory, actionId, this, Training, Employee, userName, dateTimeStamp);
            AddLogDetail(em, auAct);
          }
          auAct.AddDetail(em, PathFor(r => r.ToBeDoneDate), null, ToBeDoneDate);
        }
      } else {
        // Change mode reads the raw original and current values. Both present and different logs
        // orig to cur. Exactly one present logs the set or the clear, with null on the missing
        // side. Both null logs nothing. Example: original X and current Y log X to Y, while
        // original X and current X log nothing.
        object orig = GetRawPropertyValue(lProp, EntityVersion.Original);
        object cur = GetRawPropertyValue(lProp, EntityVersion.Current);
        if (orig != null && cur != null) {
          if (cur != null && !cur.Equals(orig)) {
            if (auAct == null) {
              var logger = new AuditTrailLogger(em);
              auAct = logger.LogAction(actionCategory, actionId, this, Training, Employee, userName, dateTimeStamp);
              AddLogDetail(em, auAct);
            }
            auAct.AddDetail(em, PathFor(r => r.ToBeDoneDate), orig, cur);
          }
        } else if (orig == null && cur != null) {
          if (auAct == null) {
            var logger = new AuditTrailLogger(em);
            auAct = logger.LogAction(actionCategory, actionId, this, Training, Employee, userName, dateTimeStamp);
            AddLogDetail(em, auAct);
          }
          auAct.AddDetail(em, PathFor(r => r.ToBeDoneDate), orig, cur);
        } else if (orig != null && cur == null) {
          if (auAct == null) {
            var logger = new AuditTrailLogger(em);
            auAct = logger.LogAction(actionCategory, actionId, this, Training, Employee, userName, dateTimeStamp);
            AddLogDetail(em, auAct);
          }
          auAct.AddDetail(em, PathFor(r => r.ToBeDoneDate), orig, cur);
        }
      }
    }
    /// <summary>
    /// Same logic as LogDataTBDDate, applied to ManualNextAttendance under its own action id.
    /// </summary>
    private void LogDataManualNextAttendance(DomainModelAuditTrailEntityManager em, string userName, DateTime dateTimeStamp, string actionCategory, auAction auAct, bool forceToLog) {
      var actionId = AuditActionID.RequiredTrainingManualNextAttendanceDateModified;
      var lProp = PropertyMetadata.ManualNextAttendance;
      // Forced mode skips a missing date and the empty marker that Create stores by default.
      if (forceToLog) {
        if (ManualNextAttendance != null && !Defines.IsEmptyDate(ManualNextAttendance.Value)) {
          if (auAct == null) {
            var logger = new AuditTrailLogger(em);
            auAct = logger.LogAction(actionCategory, actionId, this, Training, Employee, userName, dateTimeStamp);
            AddLogDetail(em, auAct);
          }
          auAct.AddDetail(em, PathFor(r => r.ManualNextAttendance), null, ManualNextAttendance);
        }
      } else {
        // Compares raw original and current values with the same rules: a difference, a newly set
        // value or a cleared value is logged, and two nulls or two equal values are not.
        object orig = GetRawPropertyValue(lProp, EntityVersion.Original);
        object cur = GetRawPropertyValue(lProp, EntityVersion.Current);
        if (orig != null && cur != null) {
          if (cur != null && !cur.Equals(orig)) {
            if (auAct == null) {
              var logger = new AuditTrailLogger(em);
              auAct = logger.LogAction(actionCategory, actionId, this, Training, Employee, userName, dateTimeStamp);
              AddLogDetail(em, auAct);
            }
            auAct.AddDetail(em, PathFor(r => r.ManualNextAttendance), orig, cur);
          }
        } else if (orig == null && cur != null) {
          if (auAct == null) {
            var logger = new AuditTrailLogger(em);
            auAct = logger.LogAction(actionCategory, actionId, this, Training, Employee, userName, dateTimeStamp);
            AddLogDetail(em, auAct);
          }
          auAct.AddDetail(em, PathFor(r => r.ManualNextAttendance), orig, cur);
        } else if (orig != null && cur == null) {
          if (auAct == null) {
            var logger = new AuditTrailLogger(em);
            auAct = logger.LogAction(actionCategory, actionId, this, Training, Employee, userName, dateTimeStamp);
            AddLogDetail(em, auAct);
          }
          auAct.AddDetail(em, PathFor(r => r.ManualNextAttendance), orig, cur);
        }
      }
    }
    
    #region helper

    /// <summary>
    /// Adds the training's ID and, when a version is in use, its formatted title and version as
    /// details of the given action. The auAct argument must not be null.
    /// </summary>
    private void AddLogDetail(DomainModelAuditTrailEntityManager em, auAction auAct) {
      var lTr = Training;
      // When the Training navigation returns nothing, as can happen on a removed row, the original
      // TrainingId is resolved by Guid. If that id is missing, lTr keeps the null entity from the
      // property.
      if (IsNullEntity(Training)) {
        var lTrId = GetRawPropertyValue(PropertyMetadata.TrainingId, EntityVersion.Original);
        if (lTrId != null && lTrId is Guid) {
          lTr = ResolveEntityByGuid<Training>((Guid)lTrId, EntityAspect.EntityManager);
        }
      }

      // Both details are written with null as the old value, since they describe the training
      // rather than a change to it.
      auAct.AddDetail(em, PathFor(ret => ret.Training.ID), null, lTr.ID);
      // The version detail is added only when VersionInUse is not a null entity. Its text comes
      // from the LiLTVersion01 resource with Title and Version as arguments.
      var lApp = lTr.VersionInUse;
      if (!IsNullEntity(lApp)) {
        auAct.AddDetail(em, TrainingVersion.PathFor(v => v.Version), null, string.Format(DomainModel.Resources.Common.LiLTVersion01, lApp.Title, lApp.Version));
      }
    }

    #endregion
  }
}
