/*
 * Defines a link entity that ties a PartyRole to a Training in an IdeaBlade entity model, with
 * soft deletion and audit logging. Every public property reads and writes through a static
 * descriptor in PropertyMetadata rather than a backing field, so the entity manager tracks each
 * change. Create builds an active instance, attaches its related role and training, and adds it to
 * the manager, which puts it in the Added state. Delete only sets Status to Deleted, so a later
 * modification of the entity is what OnLogAction turns into a deletion record, while Added
 * entities are logged as created.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using IdeaBlade.EntityModel;
using System.Linq.Expressions;
using IdeaBlade.Core;
using IdeaBlade.Validation;
using System.ComponentModel.DataAnnotations;
using DomainModelAuditTrail;

namespace DomainModel {
  /// <summary>
  /// The strongly typed entity for the OffersTrainings type.
  ///</summary>
  [DataContract(IsReference=true)]
  [DefaultEntitySetName("DataModelSkillConContext.OffersTrainings")]
  [DataSourceKeyName("DataModelSkillConContext")]
  public partial class OffersTrainings : BaseEntity {
    
    /// <summary>
    /// Turns a lambda such as x =&gt; x.Training into its property path through PropertyPath.For,
    /// so callers can name properties without string literals and renames are caught by the
    /// compiler.
    /// </summary>
    public static string PathFor(Expression<Func<OffersTrainings, Object>> expr) {
      return PropertyPath.For<OffersTrainings>(expr);
    }

    /// <summary>
    /// String constants for each data and navigation property name, extending the base entity's own
    /// set; the values match the names passed to the PropertyMetadata descriptors below.
    /// </summary>
    public class EntityPropertyNames : IdeaBlade.EntityModel.Entity.EntityPropertyNames {
      public const string InternalId = "InternalId"                   ;
      public const string PartyRoleId = "PartyRoleId"                 ;
      public const string TrainingId = "TrainingId"                   ;
      public const string RowVersion = "RowVersion"                   ;
      public const string Status = "Status"                           ;
      public const string CreatedBy = "CreatedBy"                     ;
      public const string CreatedOn = "CreatedOn"                     ;
      public const string LastModifiedBy = "LastModifiedBy"           ;
      public const string LastModifiedOn = "LastModifiedOn"           ;
      public const string CreatedByEmployee = "CreatedByEmployee"     ;
      public const string LastModifiedByEmployee = "LastModifiedByEmployee";
      public const string PartyRole = "PartyRole"                     ;
      public const string Training = "Training"                       ;
    }

    /// <summary>
    /// One static descriptor per property, shared by all instances; the getters and setters below
    /// pass the instance in, so the per-entity values live with the framework and not in fields of
    /// this class.
    /// </summary>
    public class PropertyMetadata {
      public static readonly DataEntityProperty<OffersTrainings, System.Guid> InternalId = 
        new DataEntityProperty<OffersTrainings, System.Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
      
      public static readonly DataEntityProperty<OffersTrainings, System.Guid> PartyRoleId = 
        new DataEntityProperty<OffersTrainings, System.Guid>("PartyRoleId", false, false, ConcurrencyStrategy.None, false, "PartyRole", true);
      
      public static readonly DataEntityProperty<OffersTrainings, System.Guid> TrainingId = 
        new DataEntityProperty<OffersTrainings, System.Guid>("TrainingId", false, false, ConcurrencyStrategy.None, false, "Training", true);
      
      /// <summary>
      /// The AutoIncrement strategy makes RowVersion the concurrency column, which the framework
      /// bumps on each save and compares to detect conflicting updates.
      /// </summary>
      public static readonly DataEntityProperty<OffersTrainings, int> RowVersion = 
        new DataEntityProperty<OffersTrainings, int>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
      
      public static readonly DataEntityProperty<OffersTrainings, int> Status = 
        new DataEntityProperty<OffersTrainings, int>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
      
      public static readonly DataEntityProperty<OffersTrainings, System.String> CreatedBy = 
        new DataEntityProperty<OffersTrainings, System.String>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
      
      public static readonly DataEntityProperty<OffersTrainings, System.Nullable<System.DateTime>> CreatedOn = 
        new DataEntityProperty<OffersTrainings, System.Nullable<System.DateTime>>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
      
      public static readonly DataEntityProperty<OffersTrainings, System.String> LastModifiedBy = 
        new DataEntityProperty<OffersTrainings, System.String>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
      
      public static readonly DataEntityProperty<OffersTrainings, System.Nullable<System.DateTime>> LastModifiedOn = 
        new DataEntityProperty<OffersTrainings, System.Nullable<System.DateTime>>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
      
      public static readonly DataEntityProperty<OffersTrainings, System.String> CreatedByEmployee = 
        new DataEntityProperty<OffersTrainings, System.String>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
      
      public static readonly DataEntityProperty<OffersTrainings, System.String> LastModifiedByEmployee = 
        new DataEntityProperty<OffersTrainings, System.String>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
      
      /// <summary>
      /// A navigation to a single parent PartyRole over the FK_OffersTrainings_PartyRole
      /// association, queried from this child entity toward its parent.
      /// </summary>
      public static readonly NavigationScalarEntityProperty<OffersTrainings, DomainModel.PartyRole> PartyRole = 
        new NavigationScalarEntityProperty<OffersTrainings, DomainModel.PartyRole>("PartyRole", true, "FK_OffersTrainings_PartyRole", QueryDirection.ChildToParent, true);
      
      /// <summary>
      /// Same shape as PartyRole, but reaching the parent Training over
      /// FK_OffersTrainings_Trainings.
      /// </summary>
      public static readonly NavigationScalarEntityProperty<OffersTrainings, DomainModel.Training> Training = 
        new NavigationScalarEntityProperty<OffersTrainings, DomainModel.Training>("Training", true, "FK_OffersTrainings_Trainings", QueryDirection.ChildToParent, true);
      
    }
    
    /// <summary>
    /// General purpose create method. 
    /// </summary>
    public static OffersTrainings Create (EntityManager manager, PartyRole role, Training training) {
      // The instance is created by the manager but not yet attached; it is attached by
      // AddToManager only after its key and fields are set.
      var newInstance = manager.CreateEntity<OffersTrainings>();
      
      // The key is assigned here, before attaching, so the new entity enters the manager under its
      // own identity.
      newInstance.InternalId = Guid.NewGuid();
      // Both related entities go through ResolveEntity with the same manager before being assigned
      // to the navigation properties.
      newInstance.PartyRole = ResolveEntity<DomainModel.PartyRole>(role, manager);
      newInstance.Training = ResolveEntity<DomainModel.Training>(training, manager);
      // Status is stored as an int; new links always start as Active.
      newInstance.Status = (int)EntityStatus.Active;
      
      // Attaching puts the entity in the Added state, which is the case OnLogAction logs as a
      // creation.
      newInstance.EntityAspect.AddToManager();
      return newInstance;
    }
    
    [Editable(true, AllowInitialValue = true)]
    [RequiredValueVerifier(ErrorMessageResourceName = "OffersTrainings_InternalId")]
    [DataMember()]
    [Key()]
    [Display(Name = "InternalId", AutoGenerateField = true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Guid InternalId {
      // Like every property here, the value comes from the PropertyMetadata descriptor, which also
      // fires change tracking and the attribute verifiers on set.
      get { return PropertyMetadata.InternalId.GetValue(this); }
      set { PropertyMetadata.InternalId.SetValue(this, value); }
    }

    

    [Editable(true, AllowInitialValue = true)]
    [RequiredValueVerifier(ErrorMessageResourceName = "OffersTrainings_PartyRoleId")]
    [DataMember()]
    [Display(Name = "PartyRoleId", AutoGenerateField = false)]
    [Bindable(false)]
    public System.Guid PartyRoleId {
      // Hidden from generated UI and binding; the link is meant to be edited through the PartyRole
      // navigation instead.
      get { return PropertyMetadata.PartyRoleId.GetValue(this); }
      set { PropertyMetadata.PartyRoleId.SetValue(this, value); }
    }

    

    [Editable(true, AllowInitialValue = true)]
    [RequiredValueVerifier(ErrorMessageResourceName = "OffersTrainings_TrainingId")]
    [DataMember()]
    [Display(Name = "TrainingId", AutoGenerateField = false)]
    [Bindable(false)]
    public System.Guid TrainingId {
      get { return PropertyMetadata.TrainingId.GetValue(this); }
      set { PropertyMetadata.TrainingId.SetValue(this, value); }
    }

    

    [Editable(true, AllowInitialValue = true)]
    [RequiredValueVerifier(ErrorMessageResourceName = "OffersTrainings_RowVersion")]
    [DataMember()]
    [Display(Name = "RowVersion", AutoGenerateField = true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
    public System.Int32 RowVersion {
      // Marked with the same AutoIncrement strategy as its descriptor, so it should normally be
      // left to the framework rather than set by callers.
      get { return PropertyMetadata.RowVersion.GetValue(this); }
      set { PropertyMetadata.RowVersion.SetValue(this, value); }
    }

    

    [Editable(true, AllowInitialValue = true)]
    [RequiredValueVerifier(ErrorMessageResourceName = "OffersTrainings_Status")]
    [DataMember()]
    [Display(Name = "Status", AutoGenerateField = true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Int32 Status {
      // Holds an EntityStatus value cast to int; GetEntityStatus casts it back and Delete writes
      // Deleted into it.
      get { return PropertyMetadata.Status.GetValue(this); }
      set { PropertyMetadata.Status.SetValue(this, value); }
    }

    

    [Editable(true, AllowInitialValue = true)]
    [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "OffersTrainings_CreatedBy")]
    [DataMember()]
    [Display(Name = "CreatedBy", AutoGenerateField = true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.String CreatedBy {
      // Optional text of at most 150 characters; the verifier reports errors under the
      // OffersTrainings_CreatedBy resource.
      get { return PropertyMetadata.CreatedBy.GetValue(this); }
      set { PropertyMetadata.CreatedBy.SetValue(this, value); }
    }

    

    [Editable(true, AllowInitialValue = true)]
    [DataMember()]
    [Display(Name = "CreatedOn", AutoGenerateField = true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Nullable<System.DateTime> CreatedOn {
      // Nullable, and carries no verifier, so an unset creation time is allowed.
      get { return PropertyMetadata.CreatedOn.GetValue(this); }
      set { PropertyMetadata.CreatedOn.SetValue(this, value); }
    }

    

    [Editable(true, AllowInitialValue = true)]
    [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "OffersTrainings_LastModifiedBy")]
    [DataMember()]
    [Display(Name = "LastModifiedBy", AutoGenerateField = true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.String LastModifiedBy {
      get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
      set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
    }

    

    [Editable(true, AllowInitialValue = true)]
    [DataMember()]
    [Display(Name = "LastModifiedOn", AutoGenerateField = true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Nullable<System.DateTime> LastModifiedOn {
      get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
      set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
    }

    

    [Editable(true, AllowInitialValue = true)]
    [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "OffersTrainings_CreatedByEmployee")]
    [DataMember()]
    [Display(Name = "CreatedByEmployee", AutoGenerateField = true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.String CreatedByEmployee {
      // Same 150-character optional limit as the other audit text fields.
      get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
      set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
    }

    

    [Editable(true, AllowInitialValue = true)]
    [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "OffersTrainings_LastModifiedByEmployee")]
    [DataMember()]
    [Display(Name = "LastModifiedByEmployee", AutoGenerateField = true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.String LastModifiedByEmployee {
      get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
      set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
    }

    

    [DataMember()]
    [Display(Name = "PartyRole", AutoGenerateField = false)]
    [Bindable(false)]
    public DomainModel.PartyRole PartyRole {
      // Not shown in generated UI or bound; ToString and OnLogAction both read PartyRole.Party
      // through it.
      get { return PropertyMetadata.PartyRole.GetValue(this); }
      set { PropertyMetadata.PartyRole.SetValue(this, value); }
    }

    

    [DataMember()]
    [Display(Name = "Training", AutoGenerateField = false)]
    [Bindable(false)]
    public DomainModel.Training Training {
      get { return PropertyMetadata.Training.GetValue(this); }
      set { PropertyMetadata.Training.SetValue(this, value); }
    }

    #region AuditInfo

    public override BaseEntity.EntityStatus GetEntityStatus()
    {
      // A plain cast, so any stored int converts without error, even one that matches no defined
      // EntityStatus member.
      return (EntityStatus)Status;
    }

    #endregion

    #region ToString

    public override string ToString()
    {
      // Requires PartyRole, its Party and BaseRole, and Training all to be set, since each is
      // dereferenced; fills the three placeholders of the resource format with the party name, the
      // role name and the training ID.
      return string.Format(DomainModel.Resources.ErrorMessages.STR_0PlayingRoleOf1OffersTraining2, PartyRole.Party.Name, PartyRole.BaseRole.Name, Training.ID);
    }

    #endregion

    #region Delete

    protected override void Delete()
    {
      // A soft delete: the row stays in place with Status set to Deleted, and the property change
      // marks an unchanged entity as Modified, which is how OnLogAction comes to log the deletion.
      Status = (int)EntityStatus.Deleted;
    }

    #endregion

    #region OnLogAction

    protected override void OnLogAction(DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp)
    {
      // Only the Added, Modified and Deleted states are handled; any other state falls through
      // without logging.
      switch (EntityAspect.EntityState)
      {
        case EntityState.Added:
          AuditTrailLogger logger = new AuditTrailLogger(em);
          // Records a creation under the Training category, linking this entity, its party and its
          // training with the user's name and the supplied timestamp.
          logger.LogAction(AuditActionCategoryID.Training, AuditActionID.Created, this, this.PartyRole.Party, this.Training, user.Name, dateTimeStamp);
          break;
        case EntityState.Modified:
          // A modified entity is logged only when its status is Deleted, so ordinary edits leave
          // no audit entry here.
          if (GetEntityStatus() == EntityStatus.Deleted)
          {
            AuditTrailLogger logger2 = new AuditTrailLogger(em);
            logger2.LogAction(AuditActionCategoryID.Training, AuditActionID.Deleted, this, this.PartyRole.Party, this.Training, user.Name, dateTimeStamp);
          }
          break;
        case EntityState.Deleted:
          // A hard delete has no audit path and fails; removals are expected to go through Delete,
          // which leaves the entity Modified instead.
          throw new NotSupportedException();
      }
    }

    #endregion
  }
}
