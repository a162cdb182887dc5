/*
 * Defines a persisted IdeaBlade DevForce entity that stores a piece of free text attached to a
 * training version. Each public property reads and writes through a static descriptor in
 * PropertyMetadata, so values live in the entity's DevForce backing store rather than in C#
 * fields. EntityPropertyNames repeats the same names as string constants. Create builds a new
 * instance, gives it a fresh Guid key, links the training version, marks it active and attaches it
 * to the manager. Delete only changes Status, GetEntityStatus reads that same integer back as an
 * enum, and edits are audited with the training version and its training as context.
 */
using System;
using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Design;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using cm = System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using IdeaBlade.Core;
using IdeaBlade.Validation;
using DomainModel;


namespace DomainModel {
  /// <summary>
  /// IsReference=true makes the data contract serializer keep object identity, so an entity reached
  /// twice in a graph, or through a cycle, is written once and then referenced.
  /// </summary>
  [DataSourceKeyNameAttribute("DataModelSkillConContext")]
  [DefaultEntitySetNameAttribute("DataModelSkillConContext.TrainingVersionFreeTexts")]
  [DataContractAttribute(IsReference=true)]
  public class TrainingVersionFreeText : BaseEntity {

    /// <summary>
    /// Turns a property lambda into its dotted path string, for example x =&gt;
    /// x.TrainingVersion.Training gives "TrainingVersion.Training", for APIs that take property
    /// paths as text.
    /// </summary>
    public static String PathFor (Expression<Func<TrainingVersionFreeText, Object>> expr) {
      return IdeaBlade.Core.PropertyPath.For<TrainingVersionFreeText>(expr);
    }

    /// <summary>
    /// Holds one static descriptor per property, shared by all instances. The second constructor
    /// argument is true exactly for the nullable or reference-typed properties, and the third is
    /// true only for InternalId, which matches the [Key] attribute below.
    /// </summary>
    public class PropertyMetadata {
            
      public static readonly DataEntityProperty<TrainingVersionFreeText, Guid> InternalId = new DataEntityProperty<TrainingVersionFreeText, Guid>(
        "InternalId", false, true, ConcurrencyStrategy.None, false, (string) null, true);
      
      /// <summary>
      /// Naming "TrainingVersion" here ties this foreign-key column to the TrainingVersion
      /// navigation property declared at the end of this class.
      /// </summary>
      public static readonly DataEntityProperty<TrainingVersionFreeText, Guid?> TrainingVersionId = new DataEntityProperty<TrainingVersionFreeText, Guid?>(
        "TrainingVersionId", true, false, ConcurrencyStrategy.None, false, "TrainingVersion", true);
      
      public static readonly DataEntityProperty<TrainingVersionFreeText, string> TextInfo = new DataEntityProperty<TrainingVersionFreeText, string>(
        "TextInfo", true, false, ConcurrencyStrategy.None, false, (string) null, true);
      
      /// <summary>
      /// AutoIncrement concurrency means the manager bumps this number on each save and compares it
      /// to detect that another save changed the row first.
      /// </summary>
      public static readonly DataEntityProperty<TrainingVersionFreeText, int> RowVersion = new DataEntityProperty<TrainingVersionFreeText, int>(
        "RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, (string) null, true);
      
      /// <summary>
      /// Holds a BaseEntity.EntityStatus value as an int: Create stores Active, Delete stores
      /// Deleted, and GetEntityStatus casts it back.
      /// </summary>
      public static readonly DataEntityProperty<TrainingVersionFreeText, int> Status = new DataEntityProperty<TrainingVersionFreeText, int>(
        "Status", false, false, ConcurrencyStrategy.None, false, (string) null, true);
      
      public static readonly DataEntityProperty<TrainingVersionFreeText, string> CreatedBy = new DataEntityProperty<TrainingVersionFreeText, string>(
        "CreatedBy", true, false, ConcurrencyStrategy.None, false, (string) null, true);
      
      public static readonly DataEntityProperty<TrainingVersionFreeText, DateTime?> CreatedOn = new DataEntityProperty<TrainingVersionFreeText, DateTime?>(
        "CreatedOn", true, false, ConcurrencyStrategy.None, false, (string) null, true);
      
      public static readonly DataEntityProperty<TrainingVersionFreeText, string> LastModifiedBy = new DataEntityProperty<TrainingVersionFreeText, string>(
        "LastModifiedBy", true, false, ConcurrencyStrategy.None, false, (string) null, true);
      
      public static readonly DataEntityProperty<TrainingVersionFreeText, DateTime?> LastModifiedOn = new DataEntityProperty<TrainingVersionFreeText, DateTime?>(
        "LastModifiedOn", true, false, ConcurrencyStrategy.None, false, (string) null, true);
      
      public static readonly DataEntityProperty<TrainingVersionFreeText, string> CreatedByEmployee = new DataEntityProperty<TrainingVersionFreeText, string>(
        "CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, (string) null, true);
      
      public static readonly DataEntityProperty<TrainingVersionFreeText, string> LastModifiedByEmployee = new DataEntityProperty<TrainingVersionFreeText, string>(
        "LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, (string) null, true);
      
      /// <summary>
      /// Navigates the FK_TrainingVersionFreeText_TrainingVersions relation to the single parent
      /// TrainingVersion.
      /// </summary>
      public static readonly NavigationScalarEntityProperty<TrainingVersionFreeText, TrainingVersion> TrainingVersion = new NavigationScalarEntityProperty<TrainingVersionFreeText, TrainingVersion>(
        "TrainingVersion", true, "FK_TrainingVersionFreeText_TrainingVersions", QueryDirection.ToRole2, true);
    }

    /// <summary>
    /// These constants must stay equal to the names passed to the PropertyMetadata descriptors,
    /// since code matching on property names compares against them.
    /// </summary>
    public class EntityPropertyNames : Entity.EntityPropertyNames {

      public const string InternalId = "InternalId";
      
      public const string TrainingVersionId = "TrainingVersionId";
      
      public const string TextInfo = "TextInfo";
      
      public const string RowVersion = "RowVersion";
      
      public const string Status = "Status";
      
      public const string CreatedBy = "CreatedBy";
      
      public const string CreatedOn = "CreatedOn";
      
      public const string LastModifiedBy = "LastModifiedBy";
      
      public const string LastModifiedOn = "LastModifiedOn";
      
      public const string CreatedByEmployee = "CreatedByEmployee";
      
      public const string LastModifiedByEmployee = "LastModifiedByEmployee";
      
      public const string TrainingVersion = "TrainingVersion";
    }

    /// <summary>
    /// Primary key. Create assigns it a new Guid before the entity is attached, so the entity
    /// enters the manager with its final identity.
    /// </summary>
    [DataMemberAttribute()]
    [Key()]
    [Editable(true)]
    [Display(Name="InternalId", AutoGenerateField=true)]
    [RequiredValueVerifier(ErrorMessageResourceName = "TrainingVersionFreeText_InternalId")]
    [cm::Bindable(true, cm::BindingDirection.TwoWay)]
    public System.Guid InternalId {
      get {
        return TrainingVersionFreeText.PropertyMetadata.InternalId.GetValue(this);
      }
      set {
        // Setting through the descriptor, not a field, routes the value through DevForce's
        // verification and change tracking for this entity.
        TrainingVersionFreeText.PropertyMetadata.InternalId.SetValue(this, value);
      }
    }

    /// <summary>
    /// Hidden from generated UI and binding, so the relation is normally set through the
    /// TrainingVersion navigation property.
    /// </summary>
    [DataMemberAttribute()]
    [Editable(true)]
    [Display(Name="TrainingVersionId", AutoGenerateField=false)]
    [cm::Bindable(false)]
    public System.Nullable<System.Guid> TrainingVersionId {
      get {
        return TrainingVersionFreeText.PropertyMetadata.TrainingVersionId.GetValue(this);
      }
      set {
        TrainingVersionFreeText.PropertyMetadata.TrainingVersionId.SetValue(this, value);
      }
    }

    [DataMemberAttribute()]
    [Editable(true)]
    [Display(Name="TextInfo", AutoGenerateField=true)]
    [cm::Bindable(true, cm::BindingDirection.TwoWay)]
    public string TextInfo {
      get {
        return TrainingVersionFreeText.PropertyMetadata.TextInfo.GetValue(this);
      }
      set {
        TrainingVersionFreeText.PropertyMetadata.TextInfo.SetValue(this, value);
      }
    }

    /// <summary>
    /// Although marked editable, this value is meant to be driven by the AutoIncrement concurrency
    /// strategy on save.
    /// </summary>
    [DataMemberAttribute()]
    [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
    [Editable(true)]
    [Display(Name="RowVersion", AutoGenerateField=true)]
    [RequiredValueVerifier(ErrorMessageResourceName = "TrainingVersionFreeText_RowVersion")]
    [cm::Bindable(true, cm::BindingDirection.TwoWay)]
    public int RowVersion {
      get {
        return TrainingVersionFreeText.PropertyMetadata.RowVersion.GetValue(this);
      }
      set {
        TrainingVersionFreeText.PropertyMetadata.RowVersion.SetValue(this, value);
      }
    }

    [DataMemberAttribute()]
    [Editable(true)]
    [Display(Name="Status", AutoGenerateField=true)]
    [RequiredValueVerifier(ErrorMessageResourceName = "TrainingVersionFreeText_Status")]
    [cm::Bindable(true, cm::BindingDirection.TwoWay)]
    public int Status {
      get {
        return TrainingVersionFreeText.PropertyMetadata.Status.GetValue(this);
      }
      set {
        TrainingVersionFreeText.PropertyMetadata.Status.SetValue(this, value);
      }
    }

    /// <summary>
    /// Limits the text to 150 characters. IsRequired=false lets null pass, and the same rule
    /// applies to the other three user-name strings.
    /// </summary>
    [DataMemberAttribute()]
    [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName = "TrainingVersionFreeText_CreatedBy")]
    [Editable(true)]
    [Display(Name="CreatedBy", AutoGenerateField=true)]
    [cm::Bindable(true, cm::BindingDirection.TwoWay)]
    public string CreatedBy {
      get {
        return TrainingVersionFreeText.PropertyMetadata.CreatedBy.GetValue(this);
      }
      set {
        TrainingVersionFreeText.PropertyMetadata.CreatedBy.SetValue(this, value);
      }
    }

    /// <summary>
    /// Neither Create nor any other member of this class fills the created and modified stamps.
    /// </summary>
    [DataMemberAttribute()]
    [Editable(true)]
    [Display(Name="CreatedOn", AutoGenerateField=true)]
    [cm::Bindable(true, cm::BindingDirection.TwoWay)]
    public System.Nullable<System.DateTime> CreatedOn {
      get {
        return TrainingVersionFreeText.PropertyMetadata.CreatedOn.GetValue(this);
      }
      set {
        TrainingVersionFreeText.PropertyMetadata.CreatedOn.SetValue(this, value);
      }
    }

    [DataMemberAttribute()]
    [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName = "TrainingVersionFreeText_LastModifiedBy")]
    [Editable(true)]
    [Display(Name="LastModifiedBy", AutoGenerateField=true)]
    [cm::Bindable(true, cm::BindingDirection.TwoWay)]
    public string LastModifiedBy {
      get {
        return TrainingVersionFreeText.PropertyMetadata.LastModifiedBy.GetValue(this);
      }
      set {
        TrainingVersionFreeText.PropertyMetadata.LastModifiedBy.SetValue(this, value);
      }
    }

    [DataMemberAttribute()]
    [Editable(true)]
    [Display(Name="LastModifiedOn", AutoGenerateField=true)]
    [cm::Bindable(true, cm::BindingDirection.TwoWay)]
    public System.Nullable<System.DateTime> LastModifiedOn {
      get {
        return TrainingVersionFreeText.PropertyMetadata.LastModifiedOn.GetValue(this);
      }
      set {
        TrainingVersionFreeText.PropertyMetadata.LastModifiedOn.SetValue(this, value);
      }
    }

    [DataMemberAttribute()]
    [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName = "TrainingVersionFreeText_CreatedByEmployee")]
    [Editable(true)]
    [Display(Name="CreatedByEmployee", AutoGenerateField=true)]
    [cm::Bindable(true, cm::BindingDirection.TwoWay)]
    public string CreatedByEmployee {
      get {
        return TrainingVersionFreeText.PropertyMetadata.CreatedByEmployee.GetValue(this);
      }
      set {
        TrainingVersionFreeText.PropertyMetadata.CreatedByEmployee.SetValue(this, value);
      }
    }

    [DataMemberAttribute()]
    [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName = "TrainingVersionFreeText_LastModifiedByEmployee")]
    [Editable(true)]
    [Display(Name="LastModifiedByEmployee", AutoGenerateField=true)]
    [cm::Bindable(true, cm::BindingDirection.TwoWay)]
    public string LastModifiedByEmployee {
      get {
        return TrainingVersionFreeText.PropertyMetadata.LastModifiedByEmployee.GetValue(this);
      }
      set {
        TrainingVersionFreeText.PropertyMetadata.LastModifiedByEmployee.SetValue(this, value);
      }
    }

    /// <summary>
    /// OnLogDataEdited reads this property and its Training, so both must be loaded when an edit is
    /// logged.
    /// </summary>
    [DataMemberAttribute()]
    [Display(Name="TrainingVersion", AutoGenerateField=false)]
    [cm::Bindable(false)]
    public TrainingVersion TrainingVersion {
      get {
        return TrainingVersionFreeText.PropertyMetadata.TrainingVersion.GetValue(this);
      }
      set {
        TrainingVersionFreeText.PropertyMetadata.TrainingVersion.SetValue(this, value);
      }
    }

    /// <summary>
    /// The entity is created detached and all values are set before AddToManager, so it joins the
    /// manager already keyed, linked and active. The given training version passes through
    /// BaseEntity.ResolveEntity with the same manager before it is assigned.
    /// </summary>
    public static TrainingVersionFreeText Create(IdeaBlade.EntityModel.EntityManager manager, TrainingVersion tv, string freeText) {
      var trainingVersionFreeText = manager.CreateEntity<TrainingVersionFreeText>();
      trainingVersionFreeText.InternalId = Guid.NewGuid();   
      trainingVersionFreeText.TrainingVersion = BaseEntity.ResolveEntity<TrainingVersion>(tv, manager);
      trainingVersionFreeText.TextInfo = freeText;
      // New rows start as Active, so GetEntityStatus reports Active until Delete runs.
      trainingVersionFreeText.Status = (int)BaseEntity.EntityStatus.Active;
      trainingVersionFreeText.EntityAspect.AddToManager();
      return trainingVersionFreeText;
    }

    /// <summary>
    /// A plain cast with no range check: an integer not defined in EntityStatus comes back as an
    /// undefined enum value rather than an error.
    /// </summary>
    public override BaseEntity.EntityStatus GetEntityStatus() {
      var entityStatus =  (BaseEntity.EntityStatus)this.Status;
      return entityStatus;
    }

    public override string ToString() {
      // Uses the runtime type name, so a subclass shows its own name. For this class the result is
      // "TrainingVersionFreeText: " followed by the key Guid in its default hyphenated form.
      var toStr =  string.Format("{0}: {1}", this.GetType().Name, this.InternalId.ToString());
      return toStr;
      
    }

    /// <summary>
    /// Soft delete: only Status changes to Deleted. The entity stays in the manager, and a later
    /// save writes it as a modified row.
    /// </summary>
    protected override void Delete() {
      this.Status = (int)BaseEntity.EntityStatus.Deleted;
    }

    protected override void OnLogAction(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp) {
      
    }

    /// <summary>
    /// Records a DataEdited audit action for this entity, with its training version and that
    /// version's training as context, then hands the resulting action to the base implementation.
    /// TrainingVersion must not be null here, or reading its Training throws.
    /// </summary>
    protected override DomainModelAuditTrail.auAction OnLogDataEdited(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp, string actionCategory, DomainModelAuditTrail.auAction auAct) {
      string desc = AuditActionID.DataEdited;
      var auditTrailLogger = new AuditTrailLogger(em);
      // The auAct passed in is replaced by the action the logger returns, so the base call
      // receives only the new one.
      auAct = auditTrailLogger.LogAction(actionCategory, desc, this, TrainingVersion, TrainingVersion.Training, user.Name, dateTimeStamp);
      return base.OnLogDataEdited(em, user, dateTimeStamp, actionCategory, auAct);
    }


  }
}
