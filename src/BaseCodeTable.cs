/*
 * Defines a code-table entity for the IdeaBlade entity model whose scalar values live in static
 * descriptors in PropertyMetadata instead of in fields, so every property getter and setter
 * delegates to those descriptors. New rows come from the Create overloads, which all go through
 * CreateInternal and attach a fully set entity to an EntityManager. Deletion is soft: Delete
 * refuses two fixed GUIDs and any row still referenced by active related rows, and otherwise only
 * sets Status to Deleted. The AfterGet interceptors filter four navigation lists down to active
 * items, which is what Delete sees when it decides whether a row is in use, and GetCodes likewise
 * skips rows whose status is Deleted.
 */
namespace DomainModel {
  using System;
  using System.Linq;
  using System.Linq.Expressions;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.ComponentModel.DataAnnotations;
  using System.Runtime.Serialization;
  using IdeaBlade.Core;
  using IdeaBlade.Core.Composition;
  using IdeaBlade.EntityModel;
  using IdeaBlade.EntityModel.Security;
  using IdeaBlade.Validation;
  using DomainModel;
  using DomainModel.Resources;
  
  
  /// <summary>
  /// Maps the class to the BaseCodeTables entity set under the DataModelSkillConContext data
  /// source; IsReference=true makes the data contract serializer keep object identity, so an entity
  /// reached twice through navigation lists is written once and cycles do not recurse.
  /// </summary>
  [DefaultEntitySetName("DataModelSkillConContext.BaseCodeTables")]
  [DataSourceKeyName("DataModelSkillConContext")]
  [DataContract(IsReference=true)]
  public class BaseCodeTable : BaseEntity {
    
    /// <summary>
    /// Turns a lambda such as c =&gt; c.Name into a property path string via PropertyPath.For, so
    /// callers get a path checked by the compiler instead of a hand-typed literal that a rename
    /// would silently break.
    /// </summary>
    public static string PathFor(Expression<Func<BaseCodeTable,object>> expr) {
      return PropertyPath.For(expr);
    }
    
    /// <summary>
    /// Primary key; CreateInternal fills it with a new Guid, and Delete compares it against two
    /// fixed GUIDs that may never be deleted.
    /// </summary>
    [DataMember]
    [Key]
    [Editable(true)]
    [Display(Name="InternalId", AutoGenerateField=true)]
    [RequiredValueVerifier(ErrorMessageResourceName="BaseCodeTable_InternalId")]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Guid InternalId {
      get {
        // There is no backing field: the value is read through the static descriptor, which is
        // also the point where get interception, such as the AfterGet methods below, attaches.
        return PropertyMetadata.InternalId.GetValue(this);
      }
      set {
        PropertyMetadata.InternalId.SetValue(this, value);
      }
    }
    
    /// <summary>
    /// Nullable display order; the name-only Create overload stores 0 here, the other overloads
    /// store the caller's value.
    /// </summary>
    [DataMember]
    [Editable(true)]
    [Display(Name="Sequence", AutoGenerateField=true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Nullable<int> Sequence {
      get {
        return PropertyMetadata.Sequence.GetValue(this);
      }
      set {
        PropertyMetadata.Sequence.SetValue(this, value);
      }
    }
    
    /// <summary>
    /// Required and at most 50 characters; CreateInternal assigns the name without checking it, so
    /// an over-long or null name is only reported when this verifier runs, not at creation.
    /// </summary>
    [DataMember]
    [Editable(true)]
    [Display(Name="Name", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue = 50, IsRequired = true, ErrorMessageResourceName = "BaseCodeTable_Name")]
    [Bindable(true, BindingDirection.TwoWay)]
    public string Name {
      get {
        return PropertyMetadata.Name.GetValue(this);
      }
      set {
        PropertyMetadata.Name.SetValue(this, value);
      }
    }
    
    /// <summary>
    /// Nullable flag that CreateInternal sets to false unless the caller passes true; nothing in
    /// this class reads it back.
    /// </summary>
    [DataMember]
    [Editable(true)]
    [Display(Name="SystemUseOnly", AutoGenerateField=true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Nullable<bool> SystemUseOnly {
      get {
        return PropertyMetadata.SystemUseOnly.GetValue(this);
      }
      set {
        PropertyMetadata.SystemUseOnly.SetValue(this, value);
      }
    }
    
    /// <summary>
    /// Optional free text up to 150 characters; the factory never sets it, so a new row starts with
    /// the descriptor's default.
    /// </summary>
    [DataMember]
    [Editable(true)]
    [Display(Name="Generic1", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "BaseCodeTable_Generic1")]
    [Bindable(true, BindingDirection.TwoWay)]
    public string Generic1 {
      get {
        return PropertyMetadata.Generic1.GetValue(this);
      }
      set {
        PropertyMetadata.Generic1.SetValue(this, value);
      }
    }
    
    [DataMember]
    [Editable(true)]
    [Display(Name="Generic2", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "BaseCodeTable_Generic2")]
    [Bindable(true, BindingDirection.TwoWay)]
    public string Generic2 {
      get {
        return PropertyMetadata.Generic2.GetValue(this);
      }
      set {
        PropertyMetadata.Generic2.SetValue(this, value);
      }
    }
    
    /// <summary>
    /// Version number for optimistic concurrency with the AutoIncrement strategy; the descriptor in
    /// PropertyMetadata declares the same strategy, and the two must be kept in step.
    /// </summary>
    [DataMember]
    [Editable(true)]
    [RequiredValueVerifier(ErrorMessageResourceName="BaseCodeTable_RowVersion")]
    [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
    [Display(Name="RowVersion", AutoGenerateField=true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public int RowVersion {
      get {
        return PropertyMetadata.RowVersion.GetValue(this);
      }
      set {
        PropertyMetadata.RowVersion.SetValue(this, value);
      }
    }
    
    /// <summary>
    /// Stores an EntityStatus value as an int; CreateInternal writes Active, Delete writes Deleted,
    /// and GetEntityStatus casts it back for callers.
    /// </summary>
    [DataMember]
    [Editable(true)]
    [Display(Name="Status", AutoGenerateField=true)]
    [RequiredValueVerifier(ErrorMessageResourceName="BaseCodeTable_Status")]
    [Bindable(true, BindingDirection.TwoWay)]
    public int Status {
      get {
        return PropertyMetadata.Status.GetValue(this);
      }
      set {
        PropertyMetadata.Status.SetValue(this, value);
      }
    }
    
    /// <summary>
    /// Audit text up to 150 characters; this class never sets it or the other audit properties, so
    /// something outside this class must fill them.
    /// </summary>
    [DataMember]
    [Editable(true)]
    [Display(Name="CreatedBy", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "BaseCodeTable_CreatedBy")]
    [Bindable(true, BindingDirection.TwoWay)]
    public string CreatedBy {
      get {
        return PropertyMetadata.CreatedBy.GetValue(this);
      }
      set {
        PropertyMetadata.CreatedBy.SetValue(this, value);
      }
    }
    
    [DataMember]
    [Editable(true)]
    [Display(Name="CreatedOn", AutoGenerateField=true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Nullable<System.DateTime> CreatedOn {
      get {
        return PropertyMetadata.CreatedOn.GetValue(this);
      }
      set {
        PropertyMetadata.CreatedOn.SetValue(this, value);
      }
    }
    
    [DataMember]
    [Editable(true)]
    [Display(Name="LastModifiedBy", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "BaseCodeTable_LastModifiedBy")]
    [Bindable(true, BindingDirection.TwoWay)]
    public string LastModifiedBy {
      get {
        return PropertyMetadata.LastModifiedBy.GetValue(this);
      }
      set {
        PropertyMetadata.LastModifiedBy.SetValue(this, value);
      }
    }
    
    [DataMember]
    [Editable(true)]
    [Display(Name="LastModifiedOn", AutoGenerateField=true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Nullable<System.DateTime> LastModifiedOn {
      get {
        return PropertyMetadata.LastModifiedOn.GetValue(this);
      }
      set {
        PropertyMetadata.LastModifiedOn.SetValue(this, value);
      }
    }
    
    [DataMember]
    [Editable(true)]
    [Display(Name="CreatedByEmployee", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "BaseCodeTable_CreatedByEmployee")]
    [Bindable(true, BindingDirection.TwoWay)]
    public string CreatedByEmployee {
      get {
        return PropertyMetadata.CreatedByEmployee.GetValue(this);
      }
      set {
        PropertyMetadata.CreatedByEmployee.SetValue(this, value);
      }
    }
    
    [DataMember]
    [Editable(true)]
    [Display(Name="LastModifiedByEmployee", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "BaseCodeTable_LastModifiedByEmployee")]
    [Bindable(true, BindingDirection.TwoWay)]
    public string LastModifiedByEmployee {
      get {
        return PropertyMetadata.LastModifiedByEmployee.GetValue(this);
      }
      set {
        PropertyMetadata.LastModifiedByEmployee.SetValue(this, value);
      }
    }
    
    /// <summary>
    /// Read-only list of rows that reference this code; unlike the other four lists it has no
    /// AfterGet interceptor here, so it is returned unfiltered and Delete does not consult it.
    /// </summary>
    [DataMember]
    [Display(Name="NotificationSet", AutoGenerateField=false)]
    [Bindable(false)]
    public RelatedEntityList<DomainModel.NotificationSet> NotificationSet {
      get {
        return PropertyMetadata.NotificationSet.GetValue(this);
      }
    }
    
    [DataMember]
    [Display(Name="RelAppointmentTrainingVersion", AutoGenerateField=false)]
    [Bindable(false)]
    public RelatedEntityList<DomainModel.RelAppointmentTrainingVersion> RelAppointmentTrainingVersion {
      get {
        return PropertyMetadata.RelAppointmentTrainingVersion.GetValue(this);
      }
    }
    
    [DataMember]
    [Display(Name="RelTrainingVersionAttendanceType", AutoGenerateField=false)]
    [Bindable(false)]
    public RelatedEntityList<DomainModel.RelTrainingVersionAttendanceType> RelTrainingVersionAttendanceType {
      get {
        return PropertyMetadata.RelTrainingVersionAttendanceType.GetValue(this);
      }
    }
    
    /// <summary>
    /// Every read of this list passes through AfterGetTrainings, so callers and Delete see only
    /// items that satisfy BaseEntity.IsActive.
    /// </summary>
    [DataMember]
    [Display(Name="Training", AutoGenerateField=false)]
    [Bindable(false)]
    public RelatedEntityList<DomainModel.Training> Training {
      get {
        return PropertyMetadata.Training.GetValue(this);
      }
    }
    
    [DataMember]
    [Display(Name="RelAppointmentEmployee", AutoGenerateField=false)]
    [Bindable(false)]
    public RelatedEntityList<DomainModel.RelAppointmentEmployee> RelAppointmentEmployee {
      get {
        return PropertyMetadata.RelAppointmentEmployee.GetValue(this);
      }
    }
    
    /// <summary>
    /// Shortest overload: uses sequence 0 and SystemUseOnly false.
    /// </summary>
    public static T Create<T>(EntityManager manager, string name) where T : DomainModel.BaseCodeTable {
      return CreateInternal<T>(manager, 0, name, false);
    }
    
    /// <summary>
    /// Same as the name-only overload but with a caller-chosen sequence; SystemUseOnly is still
    /// false.
    /// </summary>
    public static T Create<T>(EntityManager manager, int seq, string name) where T : DomainModel.BaseCodeTable {
      return CreateInternal<T>(manager, seq, name, false);
    }
    
    /// <summary>
    /// Full overload; flag becomes SystemUseOnly on the new row.
    /// </summary>
    public static T Create<T>(EntityManager manager, int seq, string name, bool flag) where T : DomainModel.BaseCodeTable {
      return CreateInternal<T>(manager, seq, name, flag);
    }
    
    /// <summary>
    /// Sets the key, order, name and flags before AddToManager, so the entity joins the manager
    /// complete. Status Active is the starting state; Delete later sets Deleted. A fresh Guid is
    /// used each call, so two codes with the same name are still distinct rows.
    /// </summary>
    protected static T CreateInternal<T>(EntityManager manager, int seq, string name, bool systemUseOnly) where T : DomainModel.BaseCodeTable {
      T entity = manager.CreateEntity<T>();
      entity.InternalId = System.Guid.NewGuid();
      entity.Sequence = seq;
      entity.Name = name;
      entity.SystemUseOnly = systemUseOnly;
      // Status is an int column, so the enum is cast on the way in.
      entity.Status = (int)EntityStatus.Active;
      entity.EntityAspect.AddToManager();
      return entity;
    }
    
    /// <summary>
    /// Parameterless constructor; no fields are set here, so a row made this way has no key or
    /// status until the factory or a query fills them.
    /// </summary>
    public BaseCodeTable() : 
        base() {
    }
    
    /// <summary>
    /// Plain cast of the stored int, with no range check: a Status value matching no EntityStatus
    /// member still casts without error and yields an unnamed enum value.
    /// </summary>
    public override BaseEntity.EntityStatus GetEntityStatus() {
      DomainModel.BaseEntity.EntityStatus status = ((DomainModel.BaseEntity.EntityStatus)(this.Status));
      return status;
    }
    
    /// <summary>
    /// Uses the runtime type name, so a derived type Foo with Name "Bar" prints "Foo: Bar"; a null
    /// Name prints "Foo: " because string.Format writes null as empty.
    /// </summary>
    public override string ToString() {
      string toString = string.Format("{0}: {1}", this.GetType().Name, this.Name);
      return toString;
    }
    
    /// <summary>
    /// Soft delete, reached through the base class: each guard throws a ValidationException before
    /// Status changes, so a refused delete leaves the entity untouched, and a successful one keeps
    /// the row with Status Deleted.
    /// </summary>
    protected override void Delete() {
      // The two GUIDs from GUIDsSetupForDefaultValues are fixed rows that may never be deleted,
      // whatever their usage.
      if ((this.InternalId == GUIDsSetupForDefaultValues.AppointmentStatusSuccessfulGUID) 
                  || (this.InternalId == GUIDsSetupForDefaultValues.AppointmentStatusScheduledGUID)) {
        throw new DordaDor.SkillCon.ValidationException(ErrorMessages.SE_DefaultAppointmentStatusTypesCannotDelete);
      }
      // Reading Training goes through the AfterGet filter, so only active trainings block
      // deletion; a code used only by trainings that fail BaseEntity.IsActive can still be
      // deleted. FirstOrDefault() != null simply asks whether the list has any item.
      if (((this.Training != null) 
                  && (this.Training.FirstOrDefault() != null))) {
        throw new DordaDor.SkillCon.ValidationException(ErrorMessages.SE_TrainingTypeIsInUseCannotDelete);
      }
      // Same in-use test against active appointment-employee rows, each with its own error
      // message.
      if (((this.RelAppointmentEmployee != null) 
                  && (this.RelAppointmentEmployee.FirstOrDefault() != null))) {
        throw new DordaDor.SkillCon.ValidationException(ErrorMessages.SE_AppointmentStatusIsInUseCannotDelete);
      }
      // The next two checks both report SE_AttendanceTypeIsInUseCannotDelete, so a caller cannot
      // tell from the message which of the two lists blocked the delete.
      if (((this.RelAppointmentTrainingVersion != null) 
                  && (this.RelAppointmentTrainingVersion.FirstOrDefault() != null))) {
        throw new DordaDor.SkillCon.ValidationException(ErrorMessages.SE_AttendanceTypeIsInUseCannotDelete);
      }
      if (((this.RelTrainingVersionAttendanceType != null) 
                  && (this.RelTrainingVersionAttendanceType.FirstOrDefault() != null))) {
        throw new DordaDor.SkillCon.ValidationException(ErrorMessages.SE_AttendanceTypeIsInUseCannotDelete);
      }
      // The only state change; saving the manager persists it like any other property edit.
      this.Status = (int)EntityStatus.Deleted;
    }
    
    /// <summary>
    /// Get all subclasses of BaseCodeTable from the database.
    /// </summary>
    /// <param name="em">
    /// An entity manager.
    /// </param>
    /// <returns>
    /// All istances of T.
    /// </returns>
    public static IList<T> GetCodes<T>(EntityManager em) where T : BaseCodeTable {
      // Loads every BaseCodeTable row through the manager's query into a list, then filters in
      // memory by runtime type and status. For example, with three rows of type A (one Deleted)
      // and two of type B, GetCodes<A> returns the two live A rows; any type derived from T also
      // passes the is T test. The cost grows with the whole table, not with the number of matches.
      IList<T> codes = new List<T>();
      IList<DomainModel.BaseCodeTable> all = em.GetQuery<DomainModel.BaseCodeTable>().ToList();
      foreach (DomainModel.BaseCodeTable code in all) {
        if (((code is T) 
                    && (code.GetEntityStatus() != EntityStatus.Deleted))) {
          T tEntity = (code as T);
          if ((tEntity != null)) {
            codes.Add(tEntity);
          }
        }
      }
      return codes;
    }
    
    /// <summary>
    /// Runs after each read of Training and replaces the returned list with a snapshot holding only
    /// items that pass BaseEntity.IsActive. The original list's ListReference is handed to the new
    /// RelatedEntityList, and ToList fixes the contents at the time of the read, so later changes
    /// show up only on the next read. A null args or null list is left as it is.
    /// </summary>
    [AfterGet("Training")]
    public void AfterGetTrainings(NavigationEntityPropertyGetInterceptorArgs<DomainModel.BaseCodeTable, RelatedEntityList<Training>> args) {
      if (((args != null) 
                  && (args.Value != null))) {
        IEnumerable<DomainModel.Training> trainings = args.Value.Where(BaseEntity.IsActive).ToList();
        ListEntityReference<DomainModel.Training> innerListReference = args.Value.ListReference;
        RelatedEntityList<DomainModel.Training> trainingsList = new RelatedEntityList<DomainModel.Training>(trainings, innerListReference);
        args.Value = trainingsList;
      }
    }
    
    /// <summary>
    /// Same filtering for RelAppointmentEmployee, which Delete checks to decide whether the code is
    /// still in use.
    /// </summary>
    [AfterGet("RelAppointmentEmployee")]
    public void AfterGetRelAppointmentEmployees(NavigationEntityPropertyGetInterceptorArgs<DomainModel.BaseCodeTable, RelatedEntityList<RelAppointmentEmployee>> args) {
      if (((args != null) 
                  && (args.Value != null))) {
        IEnumerable<DomainModel.RelAppointmentEmployee> relAppointmentEmployees = args.Value.Where(BaseEntity.IsActive).ToList();
        ListEntityReference<DomainModel.RelAppointmentEmployee> innerListReference = args.Value.ListReference;
        RelatedEntityList<DomainModel.RelAppointmentEmployee> relAppointmentEmployeeList = new RelatedEntityList<DomainModel.RelAppointmentEmployee>(relAppointmentEmployees, innerListReference);
        args.Value = relAppointmentEmployeeList;
      }
    }
    
    /// <summary>
    /// Same filtering for RelAppointmentTrainingVersion.
    /// </summary>
    [AfterGet("RelAppointmentTrainingVersion")]
    public void AfterGetRelAppointmentTrainingVersions(NavigationEntityPropertyGetInterceptorArgs<DomainModel.BaseCodeTable, RelatedEntityList<RelAppointmentTrainingVersion>> args) {
      if (((args != null) 
                  && (args.Value != null))) {
        IEnumerable<DomainModel.RelAppointmentTrainingVersion> relAppointmentTrainingVersions = args.Value.Where(BaseEntity.IsActive).ToList();
        ListEntityReference<DomainModel.RelAppointmentTrainingVersion> innerListReference = args.Value.ListReference;
        RelatedEntityList<DomainModel.RelAppointmentTrainingVersion> relAppointmentTrainingVersionList = new RelatedEntityList<DomainModel.RelAppointmentTrainingVersion>(relAppointmentTrainingVersions, innerListReference);
        args.Value = relAppointmentTrainingVersionList;
      }
    }
    
    /// <summary>
    /// Shares its method name with the interceptor above; the two are overloads told apart by
    /// parameter type, and the AfterGet attribute string binds this one to
    /// RelTrainingVersionAttendanceType.
    /// </summary>
    [AfterGet("RelTrainingVersionAttendanceType")]
    public void AfterGetRelAppointmentTrainingVersions(NavigationEntityPropertyGetInterceptorArgs<DomainModel.BaseCodeTable, RelatedEntityList<RelTrainingVersionAttendanceType>> args) {
      if (((args != null) 
                  && (args.Value != null))) {
        IEnumerable<DomainModel.RelTrainingVersionAttendanceType> relTrainingVersionAttendanceTypes = args.Value.Where(BaseEntity.IsActive).ToList();
        ListEntityReference<DomainModel.RelTrainingVersionAttendanceType> innerListReference = args.Value.ListReference;
        RelatedEntityList<DomainModel.RelTrainingVersionAttendanceType> relTrainingVersionAttendanceTypeList = new RelatedEntityList<DomainModel.RelTrainingVersionAttendanceType>(relTrainingVersionAttendanceTypes, innerListReference);
        args.Value = relTrainingVersionAttendanceTypeList;
      }
    }
    
    /// <summary>
    /// One static descriptor for each property of the entity; the static constructor creates them
    /// all before the first property access.
    /// </summary>
    public class PropertyMetadata {
      
      public static readonly DataEntityProperty<DomainModel.BaseCodeTable,System.Guid> InternalId;
      
      public static readonly DataEntityProperty<DomainModel.BaseCodeTable,System.Nullable<int>> Sequence;
      
      public static readonly DataEntityProperty<DomainModel.BaseCodeTable,string> Name;
      
      public static readonly DataEntityProperty<DomainModel.BaseCodeTable,System.Nullable<bool>> SystemUseOnly;
      
      public static readonly DataEntityProperty<DomainModel.BaseCodeTable,string> Generic1;
      
      public static readonly DataEntityProperty<DomainModel.BaseCodeTable,string> Generic2;
      
      public static readonly DataEntityProperty<DomainModel.BaseCodeTable,int> RowVersion;
      
      public static readonly DataEntityProperty<DomainModel.BaseCodeTable,int> Status;
      
      public static readonly DataEntityProperty<DomainModel.BaseCodeTable,string> CreatedBy;
      
      public static readonly DataEntityProperty<DomainModel.BaseCodeTable,System.Nullable<System.DateTime>> CreatedOn;
      
      public static readonly DataEntityProperty<DomainModel.BaseCodeTable,string> LastModifiedBy;
      
      public static readonly DataEntityProperty<DomainModel.BaseCodeTable,System.Nullable<System.DateTime>> LastModifiedOn;
      
      public static readonly DataEntityProperty<DomainModel.BaseCodeTable,string> CreatedByEmployee;
      
      public static readonly DataEntityProperty<DomainModel.BaseCodeTable,string> LastModifiedByEmployee;
      
      public static readonly NavigationListEntityProperty<DomainModel.BaseCodeTable, DomainModel.NotificationSet> NotificationSet;
      
      public static readonly NavigationListEntityProperty<DomainModel.BaseCodeTable, DomainModel.RelAppointmentTrainingVersion> RelAppointmentTrainingVersion;
      
      public static readonly NavigationListEntityProperty<DomainModel.BaseCodeTable, DomainModel.RelTrainingVersionAttendanceType> RelTrainingVersionAttendanceType;
      
      public static readonly NavigationListEntityProperty<DomainModel.BaseCodeTable, DomainModel.Training> Training;
      
      public static readonly NavigationListEntityProperty<DomainModel.BaseCodeTable, DomainModel.RelAppointmentEmployee> RelAppointmentEmployee;
      
      static PropertyMetadata() {
        // Of the first two flags, the first is false only for InternalId, Name, RowVersion and
        // Status, the four properties the attributes mark required, and the second is true only
        // for the key. A new property needs matching flags and attributes.
        InternalId = new DataEntityProperty<DomainModel.BaseCodeTable,System.Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
        Sequence = new DataEntityProperty<DomainModel.BaseCodeTable,System.Nullable<int>>("Sequence", true, false, ConcurrencyStrategy.None, false, null, true);
        Name = new DataEntityProperty<DomainModel.BaseCodeTable,string>("Name", false, false, ConcurrencyStrategy.None, false, null, true);
        SystemUseOnly = new DataEntityProperty<DomainModel.BaseCodeTable,System.Nullable<bool>>("SystemUseOnly", true, false, ConcurrencyStrategy.None, false, null, true);
        Generic1 = new DataEntityProperty<DomainModel.BaseCodeTable,string>("Generic1", true, false, ConcurrencyStrategy.None, false, null, true);
        Generic2 = new DataEntityProperty<DomainModel.BaseCodeTable,string>("Generic2", true, false, ConcurrencyStrategy.None, false, null, true);
        // The only descriptor with a concurrency strategy; it matches the ConcurrencyStrategy
        // attribute on the RowVersion property.
        RowVersion = new DataEntityProperty<DomainModel.BaseCodeTable,int>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
        Status = new DataEntityProperty<DomainModel.BaseCodeTable,int>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
        CreatedBy = new DataEntityProperty<DomainModel.BaseCodeTable,string>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
        CreatedOn = new DataEntityProperty<DomainModel.BaseCodeTable,System.Nullable<System.DateTime>>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
        LastModifiedBy = new DataEntityProperty<DomainModel.BaseCodeTable,string>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
        LastModifiedOn = new DataEntityProperty<DomainModel.BaseCodeTable,System.Nullable<System.DateTime>>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
        CreatedByEmployee = new DataEntityProperty<DomainModel.BaseCodeTable,string>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
        LastModifiedByEmployee = new DataEntityProperty<DomainModel.BaseCodeTable,string>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
        // Each list descriptor names the database foreign key it follows; QueryDirection.Reverse
        // fits this entity being the referenced side, so the lists hold rows that point back to
        // this code.
        NotificationSet = new NavigationListEntityProperty<DomainModel.BaseCodeTable, DomainModel.NotificationSet>("NotificationSet", true, "FK_NotificationSet_AttendanceType", QueryDirection.Reverse, false, true);
        RelAppointmentTrainingVersion = new NavigationListEntityProperty<DomainModel.BaseCodeTable, DomainModel.RelAppointmentTrainingVersion>("RelAppointmentTrainingVersion", true, "FK_RelAppointmentTrainingVersion_AttendanceType", QueryDirection.Reverse, false, true);
        RelTrainingVersionAttendanceType = new NavigationListEntityProperty<DomainModel.BaseCodeTable, DomainModel.RelTrainingVersionAttendanceType>("RelTrainingVersionAttendanceType", true, "FK_RelTrainingVersionAttendanceType_AttendanceTypes", QueryDirection.Reverse, false, true);
        Training = new NavigationListEntityProperty<DomainModel.BaseCodeTable, DomainModel.Training>("Training", true, "FK_Trainings_BaseCodeTable", QueryDirection.Reverse, false, true);
        RelAppointmentEmployee = new NavigationListEntityProperty<DomainModel.BaseCodeTable, DomainModel.RelAppointmentEmployee>("RelAppointmentEmployee", true, "FK_RelAppointmentEmployee_AppointmentStatus", QueryDirection.Reverse, false, true);
      }
    }
    
    /// <summary>
    /// String constants for this entity's property names, added to the inherited
    /// Entity.EntityPropertyNames set; they must match the names given to the descriptors and the
    /// AfterGet attribute strings above.
    /// </summary>
    public class EntityPropertyNames : Entity.EntityPropertyNames {
      
      public const string InternalId = "InternalId";
      
      public const string Sequence = "Sequence";
      
      public const string Name = "Name";
      
      public const string SystemUseOnly = "SystemUseOnly";
      
      public const string Generic1 = "Generic1";
      
      public const string Generic2 = "Generic2";
      
      public const string RowVersion = "RowVersion";
      
      public const string Status = "Status";
      
      public const string CreatedBy = "CreatedBy";
      
      public const string CreatedOn = "CreatedOn";
      
      public const string LastModifiedBy = "LastModifiedBy";
      
      public const string LastModifiedOn = "LastModifiedOn";
      
      public const string CreatedByEmployee = "CreatedByEmployee";
      
      public const string LastModifiedByEmployee = "LastModifiedByEmployee";
      
      public const string NotificationSet = "NotificationSet";
      
      public const string RelAppointmentTrainingVersion = "RelAppointmentTrainingVersion";
      
      public const string RelTrainingVersionAttendanceType = "RelTrainingVersionAttendanceType";
      
      public const string Training = "Training";
      
      public const string RelAppointmentEmployee = "RelAppointmentEmployee";
    }
  }
}
