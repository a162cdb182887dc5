/*
 * Defines a persisted link between an Appointment and a Person acting as trainer, built on
 * IdeaBlade's DevForce entity model. Every data and navigation property stores nothing itself:
 * reads and writes go through the shared static descriptors in PropertyMetadata. Create builds the
 * link, connects it to the given manager, marks it Active and asks the appointment to refresh its
 * trainers. Delete is a soft delete: it sets Status to Deleted and triggers the same refresh
 * instead of removing the row. A message-processor trigger is produced only when configuration
 * supplies an endpoint.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

using System.Linq.Expressions;
using System.Runtime.Serialization;

using IdeaBlade.Core;
using IdeaBlade.Core.Validation;
using IdeaBlade.Core.Composition;
using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Validation;
using IdeaBlade.Validation;
using DomainModel.MessageProcessing;
using DordaDor.Core.MessageTrigger;

namespace DomainModel
{ 
  /// <summary><para>RelAppointmentTrainer Entity.</para><para>File: RelAppointmentTrainer.cs</para></summary>
  /// <definition><para>Table: RelAppointmentTrainer</para><para>Primary Key(s):InternalId</para><para>EntityManager: DataModelSkillConContext, EntitySet: RelAppointmentTrainers.</para></definition>
  [DefaultEntitySetName("DataModelSkillConContext.RelAppointmentTrainers")]
  [DataContract(IsReference = true)]
  [DataSourceKeyName("DataModelSkillConContext")]
  public class RelAppointmentTrainer : BaseEntity
  {
    /// <summary>Returns the name of the specified property</summary>
    /// <example>var name = RelAppointmentTrainer.PathFor(e=>e.PropertyName);</example>
    /// <param name="expr">A lambda expression indicating the property to return the name of</param>
    /// <returns>A string containing the name of the specified property</returns>
    public static String PathFor(Expression<Func<RelAppointmentTrainer, object>> expr) {
      // Resolves the lambda to a property name string, so e => e.TrainerId yields "TrainerId", and
      // a rename fails at compile time instead of leaving a stale literal.
      return PropertyPath.For(expr);		
    }

    #region Data Properties

    /// <summary>Gets or sets the InternalId.</summary>
    [Display(Name = "InternalId", AutoGenerateField = true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [DataMember]
    [Key]
    [RequiredValueVerifier(ErrorMessageResourceName = "RelAppointmentTrainer_InternalId")]
    [Editable(true)]
    public System.Guid InternalId {
      // Reads and writes go through the static descriptor rather than a field on this instance.
      // Any verifiers or change notification therefore run through the entity framework, not
      // through code in this class.
      get { return PropertyMetadata.InternalId.GetValue(this); }
      set { PropertyMetadata.InternalId.SetValue(this, value); }
    }

    /// <summary>Gets or sets the AppointmentId.</summary>
    [RequiredValueVerifier(ErrorMessageResourceName = "RelAppointmentTrainer_AppointmentId")]
    [DataMember]
    [Display(Name = "AppointmentId", AutoGenerateField = false)]
    [Editable(true)]
    [Bindable(false)]
    public System.Guid AppointmentId {
      // Foreign key to the appointment; its descriptor names "Appointment" as the related
      // navigation property, so this value and the Appointment property describe the same link.
      get { return PropertyMetadata.AppointmentId.GetValue(this); }
      set { PropertyMetadata.AppointmentId.SetValue(this, value); }
    }

    /// <summary>Gets or sets the TrainerId.</summary>
    [RequiredValueVerifier(ErrorMessageResourceName = "RelAppointmentTrainer_TrainerId")]
    [Bindable(false)]
    [Display(Name = "TrainerId", AutoGenerateField = false)]
    [DataMember]
    [Editable(true)]
    public System.Guid TrainerId {
      // Foreign key to the trainer, tied through its descriptor to the Trainer navigation property
      // in the same way AppointmentId is tied to Appointment.
      get { return PropertyMetadata.TrainerId.GetValue(this); }
      set { PropertyMetadata.TrainerId.SetValue(this, value); }
    }

    /// <summary>Gets or sets the RowVersion.</summary>
    [DataMember]
    [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "RowVersion", AutoGenerateField = true)]
    [RequiredValueVerifier(ErrorMessageResourceName = "RelAppointmentTrainer_RowVersion")]
    public System.Int32 RowVersion {
      // Marked with the AutoIncrement concurrency strategy both here and in its descriptor. The
      // entity framework uses this value to detect conflicting saves, so application code should
      // not set it by hand.
      get { return PropertyMetadata.RowVersion.GetValue(this); }
      set { PropertyMetadata.RowVersion.SetValue(this, value); }
    }

    /// <summary>Gets or sets the Status.</summary>
    [Editable(true)]
    [RequiredValueVerifier(ErrorMessageResourceName = "RelAppointmentTrainer_Status")]
    [Bindable(true, BindingDirection.TwoWay)]
    [Display(Name = "Status", AutoGenerateField = true)]
    [DataMember]
    public System.Int32 Status {
      // Stored as a plain int and read back as BaseEntity.EntityStatus by GetEntityStatus. Create
      // writes Active and Delete writes Deleted.
      get { return PropertyMetadata.Status.GetValue(this); }
      set { PropertyMetadata.Status.SetValue(this, value); }
    }

    /// <summary>Gets or sets the CreatedBy.</summary>
    [Display(Name = "CreatedBy", AutoGenerateField = true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "RelAppointmentTrainer_CreatedBy")]
    [Editable(true)]
    [DataMember]
    public System.String CreatedBy {
      // Optional text limited to 150 characters by its verifier. Its descriptor is created with
      // true as its second argument, the same argument every other optional column passes, while
      // all four required columns pass false.
      get { return PropertyMetadata.CreatedBy.GetValue(this); }
      set { PropertyMetadata.CreatedBy.SetValue(this, value); }
    }

    /// <summary>Gets or sets the CreatedOn.</summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Display(Name = "CreatedOn", AutoGenerateField = true)]
    [DataMember]
    [Editable(true)]
    public System.Nullable<System.DateTime> CreatedOn {
      // Nullable, and nothing in this class assigns it, so it stays null unless other code fills
      // it.
      get { return PropertyMetadata.CreatedOn.GetValue(this); }
      set { PropertyMetadata.CreatedOn.SetValue(this, value); }
    }

    /// <summary>Gets or sets the LastModifiedBy.</summary>
    [Editable(true)]
    [Display(Name = "LastModifiedBy", AutoGenerateField = true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "RelAppointmentTrainer_LastModifiedBy")]
    [DataMember]
    public System.String LastModifiedBy {
      get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
      set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
    }

    /// <summary>Gets or sets the LastModifiedOn.</summary>
    [Display(Name = "LastModifiedOn", AutoGenerateField = true)]
    [Editable(true)]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Nullable<System.DateTime> LastModifiedOn {
      get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
      set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
    }

    /// <summary>Gets or sets the CreatedByEmployee.</summary>
    [Editable(true)]
    [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "RelAppointmentTrainer_CreatedByEmployee")]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Display(Name = "CreatedByEmployee", AutoGenerateField = true)]
    public System.String CreatedByEmployee {
      get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
      set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
    }

    /// <summary>Gets or sets the LastModifiedByEmployee.</summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [DataMember]
    [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "RelAppointmentTrainer_LastModifiedByEmployee")]
    [Display(Name = "LastModifiedByEmployee", AutoGenerateField = true)]
    public System.String LastModifiedByEmployee {
      get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
      set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
    }

    #endregion

    #region Navigation Properties

    /// <summary>Gets or sets the Appointment.</summary>
    [Display(Name = "Appointment", AutoGenerateField = false)]
    [DataMember]
    [Bindable(false)]
    public Appointment Appointment {
      // Create fills this from the appointment passed in. Delete dereferences it without a check,
      // so deleting a link whose Appointment is null throws a NullReferenceException.
      get { return PropertyMetadata.Appointment.GetValue(this); }
      set { PropertyMetadata.Appointment.SetValue(this, value); }
    }

    /// <summary>Gets or sets the Trainer.</summary>
    [Bindable(false)]
    [Display(Name = "Trainer", AutoGenerateField = false)]
    [DataMember]
    public Person Trainer {
      // Typed as Person; the trainer is any Person linked through this row.
      get { return PropertyMetadata.Trainer.GetValue(this); }
      set { PropertyMetadata.Trainer.SetValue(this, value); }
    }

    #endregion
    
    /// <summary>Metadata for the entity's properties.</summary>
    public class PropertyMetadata
    {
      /// <summary>Metadata for the InternalId property.</summary>
      public static readonly DataEntityProperty<RelAppointmentTrainer, System.Guid> InternalId = new DataEntityProperty<RelAppointmentTrainer, System.Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
      
      /// <summary>Metadata for the AppointmentId property.</summary>
      public static readonly DataEntityProperty<RelAppointmentTrainer, System.Guid> AppointmentId = new DataEntityProperty<RelAppointmentTrainer, System.Guid>("AppointmentId", false, false, ConcurrencyStrategy.None, false, "Appointment", true);
      
      /// <summary>Metadata for the TrainerId property.</summary>
      public static readonly DataEntityProperty<RelAppointmentTrainer, System.Guid> TrainerId = new DataEntityProperty<RelAppointmentTrainer, System.Guid>("TrainerId", false, false, ConcurrencyStrategy.None, false, "Trainer", true);
      
      /// <summary>Metadata for the RowVersion property.</summary>
      public static readonly DataEntityProperty<RelAppointmentTrainer, System.Int32> RowVersion = new DataEntityProperty<RelAppointmentTrainer, System.Int32>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
      
      /// <summary>Metadata for the Status property.</summary>
      public static readonly DataEntityProperty<RelAppointmentTrainer, System.Int32> Status = new DataEntityProperty<RelAppointmentTrainer, System.Int32>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
      
      /// <summary>Metadata for the CreatedBy property.</summary>
      public static readonly DataEntityProperty<RelAppointmentTrainer, System.String> CreatedBy = new DataEntityProperty<RelAppointmentTrainer, System.String>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
      
      /// <summary>Metadata for the CreatedOn property.</summary>
      public static readonly DataEntityProperty<RelAppointmentTrainer, System.Nullable<System.DateTime>> CreatedOn = new DataEntityProperty<RelAppointmentTrainer, System.Nullable<System.DateTime>>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
      
      /// <summary>Metadata for the LastModifiedBy property.</summary>
      public static readonly DataEntityProperty<RelAppointmentTrainer, System.String> LastModifiedBy = new DataEntityProperty<RelAppointmentTrainer, System.String>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
      
      /// <summary>Metadata for the LastModifiedOn property.</summary>
      public static readonly DataEntityProperty<RelAppointmentTrainer, System.Nullable<System.DateTime>> LastModifiedOn = new DataEntityProperty<RelAppointmentTrainer, System.Nullable<System.DateTime>>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
      
      /// <summary>Metadata for the CreatedByEmployee property.</summary>
      public static readonly DataEntityProperty<RelAppointmentTrainer, System.String> CreatedByEmployee = new DataEntityProperty<RelAppointmentTrainer, System.String>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
      
      /// <summary>Metadata for the LastModifiedByEmployee property.</summary>
      public static readonly DataEntityProperty<RelAppointmentTrainer, System.String> LastModifiedByEmployee = new DataEntityProperty<RelAppointmentTrainer, System.String>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>Metadata for the Appointment property.</summary>
      public static readonly NavigationScalarEntityProperty<RelAppointmentTrainer, Appointment> Appointment =
        new NavigationScalarEntityProperty<RelAppointmentTrainer, Appointment>("Appointment", true, "FK_RelAppointmentTrainers_Appointments", QueryDirection.ToRole2, true);

      /// <summary>Metadata for the Trainer property.</summary>
      public static readonly NavigationScalarEntityProperty<RelAppointmentTrainer, Person> Trainer =
        new NavigationScalarEntityProperty<RelAppointmentTrainer, Person>("Trainer", true, "FK_RelAppointmentTrainers_Person", QueryDirection.ToRole2, true);
    }

    /// <summary>Metadata for the entity's property names as strings. Can be useful when specifying property names as parameters e.g. when calling the .OrderBy method during a query.</summary>
    public class EntityPropertyNames : Entity.EntityPropertyNames
    {
      /// <summary>
      /// These are compile-time string constants, usable where an expression cannot be used, for
      /// example in attributes or in OrderBy string arguments. They are not derived from the
      /// properties, so renaming a property means updating its matching constant too.
      /// </summary>
      public const string InternalId = "InternalId";
      public const string AppointmentId = "AppointmentId";
      public const string TrainerId = "TrainerId";
      public const string RowVersion = "RowVersion";
      public const string Status = "Status";
      public const string CreatedBy = "CreatedBy";
      public const string CreatedOn = "CreatedOn";
      public const string LastModifiedBy = "LastModifiedBy";
      public const string LastModifiedOn = "LastModifiedOn";
      public const string CreatedByEmployee = "CreatedByEmployee";
      public const string LastModifiedByEmployee = "LastModifiedByEmployee";
      public const string Appointment = "Appointment";
      public const string Trainer = "Trainer";
    }

    #region Factory Method
    /// <summary>Adds a new entity to the underlying data source and returns the new instance.</summary>
    /// <example><para>The following code fragment illustrates a call to this method:</para>
    /// <code>var newT = RelAppointmentTrainer.Create(...);</code></example>
    /// <param name="manager">The entity manager to use.</param>
    /// <returns>The newly created RelAppointmentTrainer instance.</returns>
    public static RelAppointmentTrainer Create(EntityManager manager, Appointment appt, Person trainer) {
      // The entity is only added to the manager near the end of this method, after its key, links
      // and status are set.
      RelAppointmentTrainer rat = manager.CreateEntity<RelAppointmentTrainer>();
      // The key is generated on the client here. InternalId is the required key, so it must hold a
      // unique value before AddToManager runs.
      rat.InternalId = Guid.NewGuid();
      // Each related entity passes through the inherited ResolveEntity together with the target
      // manager before it is assigned. The foreign-key properties are not set directly; their
      // descriptors tie them to these navigation properties.
      rat.Appointment = ResolveEntity(appt, manager);
      rat.Trainer = ResolveEntity(trainer, manager);

      // New links start Active, so GetEntityStatus reports them as live until Delete changes the
      // status.
      rat.Status = (int)EntityStatus.Active;
    
      // AddToManager runs only after all required values above are present.
      rat.EntityAspect.AddToManager();
      // Runs after the link is in the manager, so the refresh can see the new trainer. It is
      // called on the appt argument, so a null appointment throws a NullReferenceException here.
      appt.RefreshTrainers();

      return rat;
    }
    #endregion

    /// <summary>
    /// The int is cast to the enum without a range check. A stored number that matches no
    /// EntityStatus member still comes back, as an undefined enum value, rather than failing.
    /// </summary>
    public override BaseEntity.EntityStatus GetEntityStatus() 
    {
      EntityStatus s = (EntityStatus)Status;
      return s;
    }

    public override string ToString () {
      // Uses the ToString of each related entity; a null navigation property formats as empty
      // text. The result looks like "RelAppointmentTrainer: " followed by the appointment text, a
      // comma, then the trainer text.
      var description = String.Format("{0}: {1}, {2}", GetType().Name, Appointment, Trainer);

      return description;
    }

    /// <summary>
    /// Soft delete: the row stays and only its Status changes. Callers that want to hide deleted
    /// links must check GetEntityStatus.
    /// </summary>
    protected override void Delete() {
      Status = (int)EntityStatus.Deleted;
      // Refreshes the appointment's trainers so the status change is reflected there. Appointment
      // must not be null at this point.
      Appointment.RefreshTrainers();
    }

    /// <summary>
    /// The override is deliberately empty, so no audit trail entries are written for this entity
    /// type, whatever the user or time stamp passed in.
    /// </summary>
    protected override void OnLogAction(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp) {
      // no logging of this class
    }

    /// <summary>
    /// Returns null when the settings object is missing, or when the endpoint is null or empty, so
    /// callers must accept having no trigger. Otherwise it builds a new MessageProcessorTrigger for
    /// the configured endpoint on every call.
    /// </summary>
    protected override BaseMessageTrigger OnGetTrigger() {
      if (SkillConConfig.Settings == null || string.IsNullOrEmpty(SkillConConfig.Settings.MessageProcessorEndpoint)) {
        return null;
      }

      MessageProcessorTrigger mpTrigger = new MessageProcessorTrigger(SkillConConfig.Settings.MessageProcessorEndpoint);

      return mpTrigger;
    }
  }
}
