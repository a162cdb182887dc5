/*
 * Defines a DevForce entity whose rows describe trainings per training group, together with static
 * helpers that load lists of them through a DomainModelEntityManager. Each helper checks the
 * manager, chooses or forwards the query arguments, calls the matching manager method and turns
 * the result into a list. Every property reads and writes through a static descriptor in
 * PropertyMetadata, so the values live in the IdeaBlade entity's managed storage rather than in
 * fields of this class. InstanceStateName is the one computed member: it turns the stored integer
 * InstanceState into display text.
 */
namespace DomainModel
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel.DataAnnotations;
  using System.Linq;
  using System.Linq.Expressions;
  using System.Runtime.Serialization;
  using IdeaBlade.Core;
  using IdeaBlade.EntityModel;
  using IdeaBlade.Validation;
  using IdeaBlade.Validation.Rules;
  using IdeaBlade.EntityModel.Security;
  using DomainModel;
  using System.ComponentModel;
  using DordaDor.Core;
  using DordaDor.Core.DomainEntity;

  /// <summary>
  /// The entity set name and data source key tie this type to the DataModelSkillConContext model.
  /// DataContract with IsReference=true makes the DataContractSerializer keep object identity, so
  /// an entity reached twice in one graph is written once and then referenced.
  /// </summary>
  [global::IdeaBlade.EntityModel.DefaultEntitySetNameAttribute(@"DataModelSkillConContext.ViewTrainingsByGroupSet")]
  [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
  [global::IdeaBlade.EntityModel.DataSourceKeyNameAttribute(@"DataModelSkillConContext")]
  public class ViewTrainingsByGroup : global::IdeaBlade.EntityModel.Entity {

    /// <summary>
    /// Returns a path for the specified lambda expression. Using this 
    /// function instead of raw strings enables the compiler
    /// to validate that the string is correct.
    /// </summary> 
    /// <param name="expr">The lambda expression.</param>
    /// <returns>The property path.</returns>
    public static String PathFor(Expression<Func<ViewTrainingsByGroup, object>> expr) {
      // The parameter is fixed to ViewTrainingsByGroup, so a lambda that names a member of another
      // type will not compile here.
      return PropertyPath.For(expr);
    }

    #region Property metadata

    /// <summary>
    /// Holds one static descriptor per stored property, shared by all instances; the getters and
    /// setters below pass this to them. The name string given to each descriptor must match its
    /// property and the constant of the same name in EntityPropertyNames.
    /// </summary>
    public class PropertyMetadata {

      /// <summary>
      /// The two boolean flags line up with the property declarations below: false,true on every
      /// non-nullable property that carries [Key], and true,false only on TrainingExpiryDate, which
      /// is nullable and has no [Key].
      /// </summary>
      public static readonly DataEntityProperty<ViewTrainingsByGroup, System.Guid> TrainingGroupId = 
          new DataEntityProperty<ViewTrainingsByGroup, System.Guid>("TrainingGroupId", false, true, ConcurrencyStrategy.None);

      public static readonly DataEntityProperty<ViewTrainingsByGroup, System.String> TrainingGroupName = 
          new DataEntityProperty<ViewTrainingsByGroup, System.String>("TrainingGroupName", false, true, ConcurrencyStrategy.None);

      public static readonly DataEntityProperty<ViewTrainingsByGroup, System.Guid> TrainingInternalId = 
          new DataEntityProperty<ViewTrainingsByGroup, System.Guid>("TrainingInternalId", false, true, ConcurrencyStrategy.None);

      public static readonly DataEntityProperty<ViewTrainingsByGroup, System.String> TrainingID = 
          new DataEntityProperty<ViewTrainingsByGroup, System.String>("TrainingID", false, true, ConcurrencyStrategy.None);

      /// <summary>
      /// This is the only descriptor flagged nullable and not part of the key, matching its
      /// Nullable&lt;DateTime&gt; type.
      /// </summary>
      public static readonly DataEntityProperty<ViewTrainingsByGroup, System.Nullable<System.DateTime>> TrainingExpiryDate = 
          new DataEntityProperty<ViewTrainingsByGroup, System.Nullable<System.DateTime>>("TrainingExpiryDate", true, false, ConcurrencyStrategy.None);

      public static readonly DataEntityProperty<ViewTrainingsByGroup, System.Boolean> IsIntegrated = 
          new DataEntityProperty<ViewTrainingsByGroup, System.Boolean>("IsIntegrated", false, true, ConcurrencyStrategy.None);

      public static readonly DataEntityProperty<ViewTrainingsByGroup, System.String> FrequencySummary = 
          new DataEntityProperty<ViewTrainingsByGroup, System.String>("FrequencySummary", false, true, ConcurrencyStrategy.None);

      public static readonly DataEntityProperty<ViewTrainingsByGroup, System.String> Title = 
          new DataEntityProperty<ViewTrainingsByGroup, System.String>("Title", false, true, ConcurrencyStrategy.None);

      public static readonly DataEntityProperty<ViewTrainingsByGroup, System.String> Version = 
          new DataEntityProperty<ViewTrainingsByGroup, System.String>("Version", false, true, ConcurrencyStrategy.None);

      public static readonly DataEntityProperty<ViewTrainingsByGroup, System.DateTime> EffectiveFrom = 
          new DataEntityProperty<ViewTrainingsByGroup, System.DateTime>("EffectiveFrom", false, true, ConcurrencyStrategy.None);

      public static readonly DataEntityProperty<ViewTrainingsByGroup, System.DateTime> EffectiveTo = 
          new DataEntityProperty<ViewTrainingsByGroup, System.DateTime>("EffectiveTo", false, true, ConcurrencyStrategy.None);

      public static readonly DataEntityProperty<ViewTrainingsByGroup, System.Guid> TrainingVersionId = 
          new DataEntityProperty<ViewTrainingsByGroup, System.Guid>("TrainingVersionId", false, true, ConcurrencyStrategy.None);

      public static readonly DataEntityProperty<ViewTrainingsByGroup, System.String> TrainingTypeName = 
          new DataEntityProperty<ViewTrainingsByGroup, System.String>("TrainingTypeName", false, true, ConcurrencyStrategy.None);

      public static readonly DataEntityProperty<ViewTrainingsByGroup, System.String> TrainingRegulation = 
          new DataEntityProperty<ViewTrainingsByGroup, System.String>("TrainingRegulation", false, true, ConcurrencyStrategy.None);

      public static readonly DataEntityProperty<ViewTrainingsByGroup, System.Boolean> UseIntegratedFrequency = 
          new DataEntityProperty<ViewTrainingsByGroup, System.Boolean>("UseIntegratedFrequency", false, true, ConcurrencyStrategy.None);

      public static readonly DataEntityProperty<ViewTrainingsByGroup, System.String> AcquiredQualification = 
          new DataEntityProperty<ViewTrainingsByGroup, System.String>("AcquiredQualification", false, true, ConcurrencyStrategy.None);

      public static readonly DataEntityProperty<ViewTrainingsByGroup, System.Boolean> CanBeAchievedBySupervisor = 
          new DataEntityProperty<ViewTrainingsByGroup, System.Boolean>("CanBeAchievedBySupervisor", false, true, ConcurrencyStrategy.None);

      public static readonly DataEntityProperty<ViewTrainingsByGroup, System.Boolean> IsMandatoryTraining =
          new DataEntityProperty<ViewTrainingsByGroup, System.Boolean>("IsMandatoryTraining", false, true, ConcurrencyStrategy.None);

      /// <summary>
      /// Stored as a plain Int32; InstanceStateName maps it to the InstanceStateTypes enum when it
      /// is read.
      /// </summary>
      public static readonly DataEntityProperty<ViewTrainingsByGroup, System.Int32> InstanceState = 
          new DataEntityProperty<ViewTrainingsByGroup, System.Int32>("InstanceState", false, true, ConcurrencyStrategy.None);

    }

    #endregion

    #region EntityPropertyNames

    /// <summary>
    /// The new modifier hides the base Entity.EntityPropertyNames while still inheriting from it,
    /// so base constants remain reachable through this nested class alongside the ones added here.
    /// </summary>
    public new class EntityPropertyNames : Entity.EntityPropertyNames {
      /// <summary>
      /// Each constant equals the name string passed to the matching PropertyMetadata field, so a
      /// lookup by either gives the same property; a rename has to change both places.
      /// </summary>
      public const String TrainingGroupId = "TrainingGroupId";
      public const String TrainingGroupName = "TrainingGroupName";
      public const String TrainingInternalId = "TrainingInternalId";
      public const String TrainingID = "TrainingID";
      public const String TrainingExpiryDate = "TrainingExpiryDate";
      public const String IsIntegrated = "IsIntegrated";
      public const String FrequencySummary = "FrequencySummary";
      public const String Title = "Title";
      public const String Version = "Version";
      public const String EffectiveFrom = "EffectiveFrom";
      public const String EffectiveTo = "EffectiveTo";
      public const String TrainingVersionId = "TrainingVersionId";
      public const String TrainingTypeName = "TrainingTypeName";
      public const String TrainingRegulation = "TrainingRegulation";
      public const String UseIntegratedFrequency = "UseIntegratedFrequency";
      public const String AcquiredQualification = "AcquiredQualification";
      public const String CanBeAchievedBySupervisor = "CanBeAchievedBySupervisor";
      public const String IsMandatoryTraining = "IsMandatoryTraining";
      public const String InstanceState = "InstanceState";
    }

    #endregion


    #region Class members

    #endregion

    #region Navigation property accessors

    #endregion

    #region POCO support

    /// <summary>
    /// Default ctor.
    /// </summary> 
    public ViewTrainingsByGroup() {
    }

    /// <summary>
    /// Gets or sets the TrainingGroupId value of this ViewTrainingsByGroup.
    /// </summary>
    /// <value>The TrainingGroupId.</value>
    [RequiredValueVerifier(ErrorMessageResourceName = "ViewTrainingsByGroup_TrainingGroupId")]
    [Editable(true)]
    [Display(Name = "TrainingGroupId", AutoGenerateField = true)]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Guid TrainingGroupId {
      // Reads through the shared descriptor instead of a backing field; every property getter in
      // this class follows the same pattern.
      get { 
        return PropertyMetadata.TrainingGroupId.GetValue(this);
      }
      // Writes through the descriptor, so the entity's managed storage holds the value and this
      // class keeps no field of its own.
      set { 
        PropertyMetadata.TrainingGroupId.SetValue(this, value);
      }
    }
        
    /// <summary>
    /// Gets or sets the TrainingGroupName value of this ViewTrainingsByGroup.
    /// </summary>
    /// <value>The TrainingGroupName.</value>
    [StringLengthVerifier(MaxValue = 80, IsRequired = true, ErrorMessageResourceName = "ViewTrainingsByGroup_TrainingGroupName")]
    [Editable(true)]
    [Display(Name = "TrainingGroupName", AutoGenerateField = true)]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.String TrainingGroupName {
      // TrainingGroupName is part of the composite key, so two rows with the same TrainingGroupId
      // but different names count as distinct entities.
      get { 
        return PropertyMetadata.TrainingGroupName.GetValue(this);
      }
      set { 
        PropertyMetadata.TrainingGroupName.SetValue(this, value);
      }
    }
        
    /// <summary>
    /// Gets or sets the TrainingInternalId value of this ViewTrainingsByGroup.
    /// </summary>
    /// <value>The TrainingInternalId.</value>
    [RequiredValueVerifier(ErrorMessageResourceName = "ViewTrainingsByGroup_TrainingInternalId")]
    [Editable(true)]
    [Display(Name = "TrainingInternalId", AutoGenerateField = true)]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Guid TrainingInternalId {
      // TrainingInternalId and the string TrainingID below are separate key members, so both are
      // needed to identify a row.
      get { 
        return PropertyMetadata.TrainingInternalId.GetValue(this);
      }
      set { 
        PropertyMetadata.TrainingInternalId.SetValue(this, value);
      }
    }
        
    /// <summary>
    /// Gets or sets the TrainingID value of this ViewTrainingsByGroup.
    /// </summary>
    /// <value>The TrainingID.</value>
    [StringLengthVerifier(MaxValue = 150, IsRequired = true, ErrorMessageResourceName = "ViewTrainingsByGroup_TrainingID")]
    [Editable(true)]
    [Display(Name = "TrainingID", AutoGenerateField = true)]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.String TrainingID {
      // Limited to 150 characters by its verifier; being a key member, this value takes part in
      // the entity's identity, not just its display.
      get { 
        return PropertyMetadata.TrainingID.GetValue(this);
      }
      set { 
        PropertyMetadata.TrainingID.SetValue(this, value);
      }
    }
        
    /// <summary>
    /// Gets or sets the TrainingExpiryDate value of this ViewTrainingsByGroup.
    /// </summary>
    /// <value>The TrainingExpiryDate.</value>
    [Editable(true)]
    [Display(Name = "TrainingExpiryDate", AutoGenerateField = true)]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Nullable<System.DateTime> TrainingExpiryDate {
      // The one property outside the key: it may be null, and changing it leaves the entity's
      // identity unchanged.
      get { 
        return PropertyMetadata.TrainingExpiryDate.GetValue(this);
      }
      set { 
        PropertyMetadata.TrainingExpiryDate.SetValue(this, value);
      }
    }
        
    /// <summary>
    /// Gets or sets the IsIntegrated value of this ViewTrainingsByGroup.
    /// </summary>
    /// <value>The IsIntegrated.</value>
    [RequiredValueVerifier(ErrorMessageResourceName = "ViewTrainingsByGroup_IsIntegrated")]
    [Editable(true)]
    [Display(Name = "IsIntegrated", AutoGenerateField = true)]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Boolean IsIntegrated {
      // Even a boolean like this is part of the key, so the same training with IsIntegrated true
      // and false gives two separate entities.
      get { 
        return PropertyMetadata.IsIntegrated.GetValue(this);
      }
      set { 
        PropertyMetadata.IsIntegrated.SetValue(this, value);
      }
    }
        
    /// <summary>
    /// Gets or sets the FrequencySummary value of this ViewTrainingsByGroup.
    /// </summary>
    /// <value>The FrequencySummary.</value>
    [StringLengthVerifier(MaxValue = 1000, IsRequired = true, ErrorMessageResourceName = "ViewTrainingsByGroup_FrequencySummary")]
    [Editable(true)]
    [Display(Name = "FrequencySummary", AutoGenerateField = true)]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.String FrequencySummary {
      // FrequencySummary allows up to 1000 characters, the longest string limit in this class, and
      // it is still a key member.
      get { 
        return PropertyMetadata.FrequencySummary.GetValue(this);
      }
      set { 
        PropertyMetadata.FrequencySummary.SetValue(this, value);
      }
    }
        
    /// <summary>
    /// Gets or sets the Title value of this ViewTrainingsByGroup.
    /// </summary>
    /// <value>The Title.</value>
    [StringLengthVerifier(MaxValue = 250, IsRequired = true, ErrorMessageResourceName = "ViewTrainingsByGroup_Title")]
    [Editable(true)]
    [Display(Name = "Title", AutoGenerateField = true)]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.String Title {
      // Title and Version (next property) are both key strings, with limits of 250 and 150
      // characters.
      get { 
        return PropertyMetadata.Title.GetValue(this);
      }
      set { 
        PropertyMetadata.Title.SetValue(this, value);
      }
    }
        
    /// <summary>
    /// Gets or sets the Version value of this ViewTrainingsByGroup.
    /// </summary>
    /// <value>The Version.</value>
    [StringLengthVerifier(MaxValue = 150, IsRequired = true, ErrorMessageResourceName = "ViewTrainingsByGroup_Version")]
    [Editable(true)]
    [Display(Name = "Version", AutoGenerateField = true)]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.String Version {
      get { 
        return PropertyMetadata.Version.GetValue(this);
      }
      set { 
        PropertyMetadata.Version.SetValue(this, value);
      }
    }
        
    /// <summary>
    /// Gets or sets the EffectiveFrom value of this ViewTrainingsByGroup.
    /// </summary>
    /// <value>The EffectiveFrom.</value>
    [RequiredValueVerifier(ErrorMessageResourceName = "ViewTrainingsByGroup_EffectiveFrom")]
    [Editable(true)]
    [Display(Name = "EffectiveFrom", AutoGenerateField = true)]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.DateTime EffectiveFrom {
      // EffectiveFrom and EffectiveTo are non-nullable key members, so the same training version
      // with a different effective window becomes a separate entity.
      get { 
        return PropertyMetadata.EffectiveFrom.GetValue(this);
      }
      set { 
        PropertyMetadata.EffectiveFrom.SetValue(this, value);
      }
    }
        
    /// <summary>
    /// Gets or sets the EffectiveTo value of this ViewTrainingsByGroup.
    /// </summary>
    /// <value>The EffectiveTo.</value>
    [RequiredValueVerifier(ErrorMessageResourceName = "ViewTrainingsByGroup_EffectiveTo")]
    [Editable(true)]
    [Display(Name = "EffectiveTo", AutoGenerateField = true)]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.DateTime EffectiveTo {
      // A non-nullable DateTime, so an unset value reads as DateTime's default and not as null.
      get { 
        return PropertyMetadata.EffectiveTo.GetValue(this);
      }
      set { 
        PropertyMetadata.EffectiveTo.SetValue(this, value);
      }
    }
        
    /// <summary>
    /// Gets or sets the TrainingVersionId value of this ViewTrainingsByGroup.
    /// </summary>
    /// <value>The TrainingVersionId.</value>
    [RequiredValueVerifier(ErrorMessageResourceName = "ViewTrainingsByGroup_TrainingVersionId")]
    [Editable(true)]
    [Display(Name = "TrainingVersionId", AutoGenerateField = true)]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Guid TrainingVersionId {
      // TrainingVersionId is another key Guid, so rows that differ only in version id are kept
      // apart.
      get { 
        return PropertyMetadata.TrainingVersionId.GetValue(this);
      }
      set { 
        PropertyMetadata.TrainingVersionId.SetValue(this, value);
      }
    }
        
    /// <summary>
    /// Gets or sets the TrainingTypeName value of this ViewTrainingsByGroup.
    /// </summary>
    /// <value>The TrainingTypeName.</value>
    [StringLengthVerifier(MaxValue = 50, IsRequired = true, ErrorMessageResourceName = "ViewTrainingsByGroup_TrainingTypeName")]
    [Editable(true)]
    [Display(Name = "TrainingTypeName", AutoGenerateField = true)]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.String TrainingTypeName {
      // Capped at 50 characters, the shortest limit among the string properties here.
      get { 
        return PropertyMetadata.TrainingTypeName.GetValue(this);
      }
      set { 
        PropertyMetadata.TrainingTypeName.SetValue(this, value);
      }
    }
        
    /// <summary>
    /// Gets or sets the TrainingRegulation value of this ViewTrainingsByGroup.
    /// </summary>
    /// <value>The TrainingRegulation.</value>
    [StringLengthVerifier(MaxValue = 250, IsRequired = true, ErrorMessageResourceName = "ViewTrainingsByGroup_TrainingRegulation")]
    [Editable(true)]
    [Display(Name = "TrainingRegulation", AutoGenerateField = true)]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.String TrainingRegulation {
      get { 
        return PropertyMetadata.TrainingRegulation.GetValue(this);
      }
      set { 
        PropertyMetadata.TrainingRegulation.SetValue(this, value);
      }
    }
        
    /// <summary>
    /// Gets or sets the UseIntegratedFrequency value of this ViewTrainingsByGroup.
    /// </summary>
    /// <value>The UseIntegratedFrequency.</value>
    [RequiredValueVerifier(ErrorMessageResourceName = "ViewTrainingsByGroup_UseIntegratedFrequency")]
    [Editable(true)]
    [Display(Name = "UseIntegratedFrequency", AutoGenerateField = true)]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Boolean UseIntegratedFrequency {
      // UseIntegratedFrequency is stored separately from IsIntegrated; both are key booleans.
      get { 
        return PropertyMetadata.UseIntegratedFrequency.GetValue(this);
      }
      set { 
        PropertyMetadata.UseIntegratedFrequency.SetValue(this, value);
      }
    }
        
    /// <summary>
    /// Gets or sets the AcquiredQualification value of this ViewTrainingsByGroup.
    /// </summary>
    /// <value>The AcquiredQualification.</value>
    [StringLengthVerifier(MaxValue = 250, IsRequired = true, ErrorMessageResourceName = "ViewTrainingsByGroup_AcquiredQualification")]
    [Editable(true)]
    [Display(Name = "AcquiredQualification", AutoGenerateField = true)]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.String AcquiredQualification {
      // Capped at 250 characters and required by its verifier.
      get { 
        return PropertyMetadata.AcquiredQualification.GetValue(this);
      }
      set { 
        PropertyMetadata.AcquiredQualification.SetValue(this, value);
      }
    }
        
    /// <summary>
    /// Gets or sets the CanBeAchievedBySupervisor value of this ViewTrainingsByGroup.
    /// </summary>
    /// <value>The CanBeAchievedBySupervisor.</value>
    [RequiredValueVerifier(ErrorMessageResourceName = "ViewTrainingsByGroup_CanBeAchievedBySupervisor")]
    [Editable(true)]
    [Display(Name = "CanBeAchievedBySupervisor", AutoGenerateField = true)]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Boolean CanBeAchievedBySupervisor {
      // Like the other booleans, this is part of the composite key, so its value takes part in
      // identity.
      get { 
        return PropertyMetadata.CanBeAchievedBySupervisor.GetValue(this);
      }
      set { 
        PropertyMetadata.CanBeAchievedBySupervisor.SetValue(this, value);
      }
    }

    /// <summary>
    /// Gets or sets the IsMandatoryTraining value of this ViewTrainingsByGroup.
    /// </summary>
    /// <value>The IsMandatoryTraining</value>
    [RequiredValueVerifier(ErrorMessageResourceName = "ViewTrainingsByGroup_IsMandatoryTraining")]
    [Editable(true)]
    [Display(Name = "IsMandatoryTraining", AutoGenerateField = true)]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Boolean IsMandatoryTraining
    {
        // Uses the same descriptor-based access as the other properties, only laid out
        // differently.
        get
        {
            return PropertyMetadata.IsMandatoryTraining.GetValue(this);
        }
        set
        {
            PropertyMetadata.IsMandatoryTraining.SetValue(this, value);
        }
    }
        
    /// <summary>
    /// Gets or sets the InstanceState value of this ViewTrainingsByGroup.
    /// </summary>
    /// <value>The InstanceState.</value>
    [RequiredValueVerifier(ErrorMessageResourceName = "ViewTrainingsByGroup_InstanceState")]
    [Editable(true)]
    [Display(Name = "InstanceState", AutoGenerateField = true)]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Int32 InstanceState {
      // Returns the raw integer; use InstanceStateName for the text form.
      get { 
        return PropertyMetadata.InstanceState.GetValue(this);
      }
      set { 
        PropertyMetadata.InstanceState.SetValue(this, value);
      }
    }

    /// <summary>
    /// A computed, read-only member: it has no PropertyMetadata descriptor, no [DataMember] and no
    /// [Key], so it is not serialized with the entity and has no part in its identity. It is worked
    /// out again on each read.
    /// </summary>
    public String InstanceStateName
    {
        get
        {
            // The empty string is what callers get whenever the enum lookup below fails.
            String strInstanceState = String.Empty;
            try
            {
                // Casting an int to an enum never throws in C#, even for a value the enum does not
                // define; for example, 99 becomes (InstanceStateTypes)99 and goes on to
                // GetDisplayName as is.
                InstanceStateTypes instanceState = (InstanceStateTypes)this.InstanceState;
                // Any exception thrown here is swallowed by the empty catch below, so the getter
                // gives back String.Empty instead of letting the exception escape.
                strInstanceState = instanceState.GetDisplayName();
            }
            catch
            {
            }
            // Holds the display name when the lookup succeeded, and String.Empty otherwise.
            return strInstanceState;
        }
    }
    #endregion

    #region static oreder

    /// <summary>
    /// The simplest overload: the temporal type is fixed to Current, and the time window runs from
    /// local midnight today up to the moment of the call. The separate timePoint argument is
    /// forwarded unchanged.
    /// </summary>
    public static IList<ViewTrainingsByGroup> GetTrainingsByGroup(DomainModelEntityManager em, Guid trainingGroupId, DateTime timePoint, Guid appUserId)
    {
        // Fails with ArgumentNullException, which carries no parameter name, before any query
        // arguments are built.
        if (null == em) throw new ArgumentNullException();

        // The manager method takes the temporal type as an int, so the enum is converted here.
        int Type = (int)TrainingVersionTemporalType.Current;
        // DateTime.Today is local midnight and DateTime.Now is the local time of the call. Called
        // at 14:30, the window runs from 00:00 to 14:30 on that day; called at 00:00:05, it is
        // only five seconds long.
        DateTime start = DateTime.Today;
        DateTime end = DateTime.Now;
        // ToList copies the manager's result into a list here, so the caller gets a materialized
        // list rather than a sequence.
        IList<ViewTrainingsByGroup> result = em.GetTrainingsByGroup(trainingGroupId, timePoint, Type, start, end, appUserId).ToList();
        return result;
    }

    /// <summary>
    /// The general overload: the caller chooses the temporal type and supplies the window as a
    /// TimeRange, whose Start and End are passed through as separate arguments.
    /// </summary>
    public static IList<ViewTrainingsByGroup> GetTrainingsByGroup(DomainModelEntityManager em, Guid trainingGroupId, DateTime timePoint, TrainingVersionTemporalType type, TimeRange range, Guid appUserId, Boolean refetchFromDatabase)
    {
        // Fails with ArgumentNullException before any query is issued, as in the other helpers.
        if (null == em) throw new ArgumentNullException();

        // The enum is converted to int to suit the manager method's parameter, just as in the
        // first overload.
        int Type = (int)type;
        IList<ViewTrainingsByGroup> result = new List<ViewTrainingsByGroup>();

        // The result is copied into a list, with the range bounds passed exactly as the caller
        // gave them.
        result = em.GetTrainingsByGroup(trainingGroupId, timePoint, Type, range.Start, range.End, appUserId).ToList();

        return result;
    }

    /// <summary>
    /// A convenience overload that forwards every argument to the general overload and adds false
    /// as the final flag.
    /// </summary>
    public static IList<ViewTrainingsByGroup> GetTrainingsByGroup(DomainModelEntityManager em, Guid trainingGroupId, DateTime timePoint, TrainingVersionTemporalType type, TimeRange range, Guid appUserId)
    {
        return GetTrainingsByGroup(em, trainingGroupId, timePoint, type, range, appUserId, false);
    }

    /// <summary>
    /// Loads rows by training provider id and time point alone; unlike the group queries, it takes
    /// no temporal type, time range or user id.
    /// </summary>
    public static IList<ViewTrainingsByGroup> GetTrainingsOffered(DomainModelEntityManager em, Guid trainingProviderId, DateTime timePoint)
    {
        // Fails with ArgumentNullException when no entity manager is passed.
        if (null == em) throw new ArgumentNullException();

        IList<ViewTrainingsByGroup> result = new List<ViewTrainingsByGroup>();

        // The manager's result is copied into a list, so the caller receives a materialized IList.
        result = em.GetTrainingsOffered(trainingProviderId, timePoint).ToList();
      
        return result;
    }
    #endregion
  }
}
