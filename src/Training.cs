/*
 * Models a training record as an IdeaBlade entity whose columns and relations are all read and
 * written through the static descriptors in PropertyMetadata, with AfterGet interceptors trimming
 * most child lists to active rows as they are read. The factories attach a new training with
 * status Active and expiry MaxDate, then create its first TrainingVersion. Version lookups by date
 * or range, including the cached Current, all work over that active-only TrainingVersions list.
 * Deletion is soft: Delete checks for active dependents, removes the lone version and the active
 * frequencies, and ends with status Deleted, which OnLogAction and BeforeSave read to choose audit
 * entries and messages. BeforeSave validates and, when ExpiryDate changed, sends an expiry message
 * per active or expired version followed by a synchronous status update; TRACE is defined so its
 * Trace.WriteLine call is compiled in.
 */
#define TRACE

using System;
using System.Collections.Generic;
using System.Linq;
using IdeaBlade.EntityModel;

namespace DomainModel
{
    /// <summary>
    /// The data source key and entity set name bind the class to its store, and IsReference = true
    /// makes DataContract serialization keep object identity, so a graph where a training and its
    /// versions point at each other serializes without duplicating or looping. The class also
    /// implements IExpirable through GetExpiry and IPermissable through the permission methods
    /// further down.
    /// </summary>
    [IdeaBlade.EntityModel.DataSourceKeyName("DataModelSkillConContext")]
    [IdeaBlade.EntityModel.DefaultEntitySetName("DataModelSkillConContext.Trainings")]
    [System.Runtime.Serialization.DataContract(IsReference = true)]
    public class Training : BaseEntity, IExpirable, IPermissable
    {
        /// <summary>
        /// Version returned by Current. It is filled lazily by the Current getter, eagerly by the
        /// CurrentDateTime setter, or directly by the Current setter. Only the CurrentDateTime
        /// setter clears it, so adding or removing versions afterwards does not change what Current
        /// returns.
        /// </summary>
        private TrainingVersion m_CurrentCache;
        /// <summary>
        /// Starts at EmptyDate, which the CurrentDateTime getter treats as "not loaded yet" and
        /// replaces with the system date from SysConfig on first read.
        /// </summary>
        private DateTime m_CurrentDateTime = DordaDor.Core.Defines.EmptyDate;

        /// <summary>
        /// Parameterless construction is what manager.CreateEntity uses in the factories; callers
        /// should create trainings through those factories so the key, status, expiry and first
        /// version are set.
        /// </summary>
        public Training()
        {
        }

        /// <summary>
        /// Turns a lambda such as t =&gt; t.TrainingType into the property path string that the
        /// audit detail calls below record, so renaming a property changes the paths written to the
        /// audit trail.
        /// </summary>
        public static string PathFor(System.Linq.Expressions.Expression<Func<Training, object>> expr)
        {
            return IdeaBlade.Core.PropertyPath.For<Training>(expr);
        }

        /// <summary>
        /// Primary key. CreateInternal fills it with Guid.NewGuid, while the Create overload taking
        /// a Guid uses the caller's value. GetCommandPermissionsFor and the queued messages
        /// identify the training by this value.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [IdeaBlade.Validation.RequiredValueVerifier(ErrorMessageResourceName = "Training_InternalId")]
        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.ComponentModel.DataAnnotations.Display(Name = "InternalId", AutoGenerateField = true)]
        public Guid InternalId
        {
            get { return PropertyMetadata.InternalId.GetValue(this); }
            set { PropertyMetadata.InternalId.SetValue(this, value); }
        }

        /// <summary>
        /// Foreign key column behind the TrainingGroup navigation; its descriptor names
        /// "TrainingGroup" as the related property. It is hidden from binding and gets its value
        /// through the group the factories assign.
        /// </summary>
        [System.ComponentModel.Bindable(false)]
        [IdeaBlade.Validation.RequiredValueVerifier(ErrorMessageResourceName = "Training_GroupId")]
        [System.ComponentModel.DataAnnotations.Display(Name = "GroupId", AutoGenerateField = false)]
        [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        public Guid GroupId
        {
            get { return PropertyMetadata.GroupId.GetValue(this); }
            set { PropertyMetadata.GroupId.SetValue(this, value); }
        }

        /// <summary>
        /// Required, at most 150 characters. Only CreateNoVersioning assigns it; the other
        /// factories leave it unset, so callers of those must set it before the required-length
        /// verifier will pass. ToString and the audit details use it as the visible identifier.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [IdeaBlade.Validation.StringLengthVerifier(MaxValue = 150, IsRequired = true, ErrorMessageResourceName = "Training_ID")]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.ComponentModel.DataAnnotations.Display(Name = "ID", AutoGenerateField = true)]
        public string ID
        {
            get { return PropertyMetadata.ID.GetValue(this); }
            set { PropertyMetadata.ID.SetValue(this, value); }
        }

        /// <summary>
        /// Nullable key backing the TrainingType navigation. OnLogDataEdited reads its original and
        /// current raw values to decide whether a type change belongs in the audit trail.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "TrainingTypeId", AutoGenerateField = false)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.ComponentModel.Bindable(false)]
        [System.Runtime.Serialization.DataMember]
        public Guid? TrainingTypeId
        {
            get { return PropertyMetadata.TrainingTypeId.GetValue(this); }
            set { PropertyMetadata.TrainingTypeId.SetValue(this, value); }
        }

        [System.Runtime.Serialization.DataMember]
        [IdeaBlade.Validation.RequiredValueVerifier(ErrorMessageResourceName = "Training_IsIntegrated")]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Display(Name = "IsIntegrated", AutoGenerateField = true)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        public bool IsIntegrated
        {
            get { return PropertyMetadata.IsIntegrated.GetValue(this); }
            set { PropertyMetadata.IsIntegrated.SetValue(this, value); }
        }

        /// <summary>
        /// Selects which frequencies the Frequencies navigation exposes: AfterGetFrequencies keeps
        /// only rows whose IsIntegrated equals this flag. GetFrequencies(bool) ignores it and takes
        /// the kind as a parameter.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.ComponentModel.DataAnnotations.Display(Name = "UseIntegratedFrequency", AutoGenerateField = true)]
        [IdeaBlade.Validation.RequiredValueVerifier(ErrorMessageResourceName = "Training_UseIntegratedFrequency")]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.Runtime.Serialization.DataMember]
        public bool UseIntegratedFrequency
        {
            get { return PropertyMetadata.UseIntegratedFrequency.GetValue(this); }
            set { PropertyMetadata.UseIntegratedFrequency.SetValue(this, value); }
        }

        /// <summary>
        /// Nullable key behind the LiLTVersion navigation, which points at one TrainingVersion
        /// independent of VersionInUse.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "LiLTVersionId", AutoGenerateField = false)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(false)]
        public Guid? LiLTVersionId
        {
            get { return PropertyMetadata.LiLTVersionId.GetValue(this); }
            set { PropertyMetadata.LiLTVersionId.SetValue(this, value); }
        }

        /// <summary>
        /// Optimistic concurrency column; with the AutoIncrement strategy the framework raises it
        /// on each save and a save against a row whose stored value has moved on is rejected.
        /// </summary>
        [IdeaBlade.EntityModel.ConcurrencyStrategy(IdeaBlade.EntityModel.ConcurrencyStrategy.AutoIncrement)]
        [IdeaBlade.Validation.RequiredValueVerifier(ErrorMessageResourceName = "Training_RowVersion")]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.ComponentModel.DataAnnotations.Display(Name = "RowVersion", AutoGenerateField = true)]
        [System.Runtime.Serialization.DataMember]
        public int RowVersion
        {
            get { return PropertyMetadata.RowVersion.GetValue(this); }
            set { PropertyMetadata.RowVersion.SetValue(this, value); }
        }

        /// <summary>
        /// Holds a BaseEntity.EntityStatus cast to int. The factories set Active, Delete moves it
        /// through Deleting to Deleted, GetTrainings excludes Deleted, and OnLogAction and
        /// BeforeSave branch on Deleted.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Status", AutoGenerateField = true)]
        [IdeaBlade.Validation.RequiredValueVerifier(ErrorMessageResourceName = "Training_Status")]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.Runtime.Serialization.DataMember]
        public int Status
        {
            get { return PropertyMetadata.Status.GetValue(this); }
            set { PropertyMetadata.Status.SetValue(this, value); }
        }

        /// <summary>
        /// Nullable, but the factories set MaxDate and GetExpiry maps null to MaxDate. Any change
        /// to it makes BeforeSave run the expiry validator and send expiry and status messages.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.ComponentModel.DataAnnotations.Display(Name = "ExpiryDate", AutoGenerateField = true)]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        public DateTime? ExpiryDate
        {
            get { return PropertyMetadata.ExpiryDate.GetValue(this); }
            set { PropertyMetadata.ExpiryDate.SetValue(this, value); }
        }

        /// <summary>
        /// Nullable key behind the VersionInUse navigation; VersionInUseOrFirst and
        /// VersionInUseOrLast prefer that version when it is set.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "VersionInUseId", AutoGenerateField = false)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(false)]
        public Guid? VersionInUseId
        {
            get { return PropertyMetadata.VersionInUseId.GetValue(this); }
            set { PropertyMetadata.VersionInUseId.SetValue(this, value); }
        }

        [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Display(Name = "Appraisable", AutoGenerateField = true)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        public bool? Appraisable
        {
            get { return PropertyMetadata.Appraisable.GetValue(this); }
            set { PropertyMetadata.Appraisable.SetValue(this, value); }
        }

        /// <summary>
        /// Written by UpdateFrequencySummary as "age - months" pairs joined by "; ". That method
        /// does not shorten the text, so this 1000-character limit is what bounds a long list of
        /// frequencies.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.DataAnnotations.Display(Name = "FrequencySummary", AutoGenerateField = true)]
        [IdeaBlade.Validation.StringLengthVerifier(MaxValue = 1000, IsRequired = false, ErrorMessageResourceName = "Training_FrequencySummary")]
        public string FrequencySummary
        {
            get { return PropertyMetadata.FrequencySummary.GetValue(this); }
            set { PropertyMetadata.FrequencySummary.SetValue(this, value); }
        }

        /// <summary>
        /// CreatedBy, LastModifiedBy and the two employee-name columns are optional strings limited
        /// to 150 characters; nothing in this class assigns them or the CreatedOn and
        /// LastModifiedOn dates.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.ComponentModel.DataAnnotations.Display(Name = "CreatedBy", AutoGenerateField = true)]
        [IdeaBlade.Validation.StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "Training_CreatedBy")]
        public string CreatedBy
        {
            get { return PropertyMetadata.CreatedBy.GetValue(this); }
            set { PropertyMetadata.CreatedBy.SetValue(this, value); }
        }

        [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.ComponentModel.DataAnnotations.Display(Name = "CreatedOn", AutoGenerateField = true)]
        public DateTime? CreatedOn
        {
            get { return PropertyMetadata.CreatedOn.GetValue(this); }
            set { PropertyMetadata.CreatedOn.SetValue(this, value); }
        }

        [IdeaBlade.Validation.StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "Training_LastModifiedBy")]
        [System.ComponentModel.DataAnnotations.Display(Name = "LastModifiedBy", AutoGenerateField = true)]
        [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        public string LastModifiedBy
        {
            get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
            set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
        }

        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.ComponentModel.DataAnnotations.Display(Name = "LastModifiedOn", AutoGenerateField = true)]
        [System.Runtime.Serialization.DataMember]
        public DateTime? LastModifiedOn
        {
            get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
            set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
        }

        [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.ComponentModel.DataAnnotations.Display(Name = "CreatedByEmployee", AutoGenerateField = true)]
        [IdeaBlade.Validation.StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "Training_CreatedByEmployee")]
        public string CreatedByEmployee
        {
            get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
            set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
        }

        [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.DataAnnotations.Display(Name = "LastModifiedByEmployee", AutoGenerateField = true)]
        [IdeaBlade.Validation.StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "Training_LastModifiedByEmployee")]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        public string LastModifiedByEmployee
        {
            get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
            set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
        }

        /// <summary>
        /// Typed as the BaseCodeTable base. AddLogDetail guards it with IsNullEntity rather than a
        /// null check, because an unset navigation yields the framework's null entity object;
        /// OnLogDataEdited instead resolves the type names from TrainingType codes by id.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DataAnnotations.Display(Name = "TrainingType", AutoGenerateField = false)]
        public BaseCodeTable TrainingType
        {
            get { return PropertyMetadata.TrainingType.GetValue(this); }
            set { PropertyMetadata.TrainingType.SetValue(this, value); }
        }

        /// <summary>
        /// Read-only; each read passes through AfterGetFrequencies, so it lists only active
        /// frequencies of the kind chosen by UseIntegratedFrequency. Delete goes through
        /// GetFrequencies instead so both kinds are removed.
        /// </summary>
        [System.ComponentModel.Bindable(false)]
        [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.DataAnnotations.Display(Name = "Frequencies", AutoGenerateField = false)]
        public RelatedEntityList<Frequency> Frequencies
        {
            get { return PropertyMetadata.Frequencies.GetValue(this); }
        }

        /// <summary>
        /// Filtered to active rows by AfterGetOffersTrainings; GetTrainers follows each row to its
        /// party to collect trainers.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DataAnnotations.Display(Name = "OffersTrainings", AutoGenerateField = false)]
        public RelatedEntityList<OffersTrainings> OffersTrainings
        {
            get { return PropertyMetadata.OffersTrainings.GetValue(this); }
        }

        /// <summary>
        /// No AfterGet interceptor is registered for this list, so it returns inactive rows as
        /// well.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DataAnnotations.Display(Name = "RelAppointmentTrainingVersion", AutoGenerateField = false)]
        public RelatedEntityList<RelAppointmentTrainingVersion> RelAppointmentTrainingVersion
        {
            get { return PropertyMetadata.RelAppointmentTrainingVersion.GetValue(this); }
        }

        /// <summary>
        /// Unlike RelCoverageChildren this list has no interceptor and includes inactive relations;
        /// Delete does not check it.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "RelCoverageParents", AutoGenerateField = false)]
        [System.ComponentModel.Bindable(false)]
        [System.Runtime.Serialization.DataMember]
        public RelatedEntityList<RelCoverage> RelCoverageParents
        {
            get { return PropertyMetadata.RelCoverageParents.GetValue(this); }
        }

        /// <summary>
        /// Filtered to active relations by AfterGetRelCoverageChildren. Delete passes it to
        /// DeleteValidateDependencies, which blocks deletion while any relation's Child training is
        /// still active.
        /// </summary>
        [System.ComponentModel.Bindable(false)]
        [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.DataAnnotations.Display(Name = "RelCoverageChildren", AutoGenerateField = false)]
        public RelatedEntityList<RelCoverage> RelCoverageChildren
        {
            get { return PropertyMetadata.RelCoverageChildren.GetValue(this); }
        }

        /// <summary>
        /// Filtered to active relations; Delete refuses to remove a training while any remain and
        /// lists each curriculum version in the error.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "RelCurriculumVersionTraining", AutoGenerateField = false)]
        [System.ComponentModel.Bindable(false)]
        [System.Runtime.Serialization.DataMember]
        public RelatedEntityList<RelCurriculumVersionTraining> RelCurriculumVersionTraining
        {
            get { return PropertyMetadata.RelCurriculumVersionTraining.GetValue(this); }
        }

        /// <summary>
        /// Active employee assignments only. Delete reloads this list from the data source before
        /// checking it, so an assignment marked inactive only in memory is replaced by the stored
        /// row.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Employees", AutoGenerateField = false)]
        [System.ComponentModel.Bindable(false)]
        [System.Runtime.Serialization.DataMember]
        public RelatedEntityList<RelEmployeeTraining> Employees
        {
            get { return PropertyMetadata.Employees.GetValue(this); }
        }

        /// <summary>
        /// Filtered to active rows by AfterRelEmployeeTrainingRequiredCounts, whose name lacks the
        /// "Get" the other interceptors have; the AfterGet attribute, not the method name, ties it
        /// to this property.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "RelEmployeeTrainingRequiredCounts", AutoGenerateField = false)]
        [System.ComponentModel.Bindable(false)]
        [System.Runtime.Serialization.DataMember]
        public RelatedEntityList<RelEmployeeTrainingRequiredCount> RelEmployeeTrainingRequiredCounts
        {
            get { return PropertyMetadata.RelEmployeeTrainingRequiredCounts.GetValue(this); }
        }

        /// <summary>
        /// No interceptor, so inactive follow-up relations appear here; Delete only checks
        /// RelFollowUpChildren.
        /// </summary>
        [System.ComponentModel.Bindable(false)]
        [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.DataAnnotations.Display(Name = "RelFollowUpParents", AutoGenerateField = false)]
        public RelatedEntityList<RelFollowUp> RelFollowUpParents
        {
            get { return PropertyMetadata.RelFollowUpParents.GetValue(this); }
        }

        /// <summary>
        /// Active follow-up relations only; Delete blocks while a relation's Child training is
        /// active.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "RelFollowUpChildren", AutoGenerateField = false)]
        [System.ComponentModel.Bindable(false)]
        [System.Runtime.Serialization.DataMember]
        public RelatedEntityList<RelFollowUp> RelFollowUpChildren
        {
            get { return PropertyMetadata.RelFollowUpChildren.GetValue(this); }
        }

        /// <summary>
        /// Filtered to active rows by AfterGetRelNotRequiredTrainings; nothing else in this class
        /// reads it.
        /// </summary>
        [System.ComponentModel.Bindable(false)]
        [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.DataAnnotations.Display(Name = "RelNotRequiredTrainings", AutoGenerateField = false)]
        public RelatedEntityList<RelNotRequiredTraining> RelNotRequiredTrainings
        {
            get { return PropertyMetadata.RelNotRequiredTrainings.GetValue(this); }
        }

        /// <summary>
        /// Unfiltered, inactive prerequisite relations included; the children list below is the one
        /// Delete checks.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "RelPreRequisiteParents", AutoGenerateField = false)]
        [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(false)]
        public RelatedEntityList<RelPreRequisite> RelPreRequisiteParents
        {
            get { return PropertyMetadata.RelPreRequisiteParents.GetValue(this); }
        }

        /// <summary>
        /// Active prerequisite relations; an active Child training makes Delete throw with the
        /// prerequisite wording.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.DataAnnotations.Display(Name = "RelPreRequisiteChildren", AutoGenerateField = false)]
        [System.ComponentModel.Bindable(false)]
        public RelatedEntityList<RelPreRequisite> RelPreRequisiteChildren
        {
            get { return PropertyMetadata.RelPreRequisiteChildren.GetValue(this); }
        }

        /// <summary>
        /// Unfiltered recommended relations; Delete ignores this side.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DataAnnotations.Display(Name = "RelRecommendedParents", AutoGenerateField = false)]
        public RelatedEntityList<RelRecommended> RelRecommendedParents
        {
            get { return PropertyMetadata.RelRecommendedParents.GetValue(this); }
        }

        /// <summary>
        /// Active recommended relations; Delete throws if a relation's Child training is active.
        /// </summary>
        [System.ComponentModel.Bindable(false)]
        [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.DataAnnotations.Display(Name = "RelRecommendedChildren", AutoGenerateField = false)]
        public RelatedEntityList<RelRecommended> RelRecommendedChildren
        {
            get { return PropertyMetadata.RelRecommendedChildren.GetValue(this); }
        }

        /// <summary>
        /// Separate version reference stored in LiLTVersionId; it is not consulted by Current,
        /// VersionInUseOrFirst or VersionInUseOrLast.
        /// </summary>
        [System.ComponentModel.Bindable(false)]
        [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.DataAnnotations.Display(Name = "LiLTVersion", AutoGenerateField = false)]
        public TrainingVersion LiLTVersion
        {
            get { return PropertyMetadata.LiLTVersion.GetValue(this); }
            set { PropertyMetadata.LiLTVersion.SetValue(this, value); }
        }

        /// <summary>
        /// When set, VersionInUseOrFirst and VersionInUseOrLast return it ahead of any date-based
        /// choice.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DataAnnotations.Display(Name = "VersionInUse", AutoGenerateField = false)]
        public TrainingVersion VersionInUse
        {
            get { return PropertyMetadata.VersionInUse.GetValue(this); }
            set { PropertyMetadata.VersionInUse.SetValue(this, value); }
        }

        /// <summary>
        /// Owning group. GetRootContainer returns it for permission checks, and every audit action
        /// written here records it as the owner.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "TrainingGroup", AutoGenerateField = false)]
        [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(false)]
        public TrainingGroup TrainingGroup
        {
            get { return PropertyMetadata.TrainingGroup.GetValue(this); }
            set { PropertyMetadata.TrainingGroup.SetValue(this, value); }
        }

        /// <summary>
        /// Every read goes through AfterGetTrainingVersions, so only active versions appear.
        /// Current, the GetVersion* methods and Delete's version count all see that filtered set,
        /// while BeforeSave queries the manager to include expired versions as well.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DataAnnotations.Display(Name = "TrainingVersions", AutoGenerateField = false)]
        public RelatedEntityList<TrainingVersion> TrainingVersions
        {
            get { return PropertyMetadata.TrainingVersions.GetValue(this); }
        }

        /// <summary>
        /// True when ExpiryDate differs from the value last loaded or saved. A new entity with an
        /// expiry counts as changed outright. Otherwise a null on one side only counts as a change,
        /// and two values compare by date, e.g. original MaxDate and current MaxDate give false,
        /// while original null and current MaxDate give true.
        /// </summary>
        public bool ExpiryHasChanges
        {
            get
            {
                if (EntityAspect.EntityState == EntityState.Added && ExpiryDate.HasValue)
                {
                    return true;
                }

                // The original raw value comes back boxed as a DateTime or null, so it is compared
                // through object equality below rather than as a DateTime?.
                object originalExpiry = GetRawPropertyValue(PropertyMetadata.ExpiryDate, EntityVersion.Original);
                if ((ExpiryDate.HasValue && originalExpiry == null) || (originalExpiry != null && !ExpiryDate.HasValue))
                {
                    return true;
                }
                // Reached when both sides are null or both hold dates. Nullable Equals returns
                // true for two nulls and for a boxed DateTime of the same value, so the negation
                // is false in exactly those cases.
                return !ExpiryDate.Equals(originalExpiry);
            }
        }

        /// <summary>
        /// Empty version and title send creation to the TrainingVersion.Create overload that takes
        /// only the effectivity, and ID stays unset.
        /// </summary>
        public static Training Create(EntityManager manager, DordaDor.Core.TimeRange versionEffectivity, TrainingGroup group)
        {
            return CreateInternal(manager, string.Empty, versionEffectivity, string.Empty, string.Empty, group);
        }

        /// <summary>
        /// Uses an effectivity from EmptyDate to the date part of MaxDate, so the single version
        /// covers every date up to MaxDate's day. Passing "--" as the version makes the version
        /// string non-empty, so the overload taking version and title is chosen with an empty
        /// title; ID is set here.
        /// </summary>
        public static Training CreateNoVersioning(EntityManager manager, string id, TrainingGroup group)
        {
            DordaDor.Core.TimeRange effectivity = new DordaDor.Core.TimeRange(DordaDor.Core.Defines.EmptyDate, DordaDor.Core.Defines.MaxDate.Date);
            return CreateInternal(manager, "--", effectivity, id, string.Empty, group);
        }

        /// <summary>
        /// Either a non-empty version or a non-empty title selects the TrainingVersion.Create
        /// overload that receives both; ID stays unset.
        /// </summary>
        public static Training Create(EntityManager manager, string version, DordaDor.Core.TimeRange versionEffectivity, string versionTitle, TrainingGroup group)
        {
            return CreateInternal(manager, version, versionEffectivity, string.Empty, versionTitle, group);
        }

        /// <summary>
        /// Same sequence as CreateInternal, except the key comes from the caller and ID is never
        /// assigned. Passing a Guid already used by another training in the manager gives two
        /// entities with the same key.
        /// </summary>
        public static Training Create(EntityManager manager, Guid guid, string version, DordaDor.Core.TimeRange versionEffectivity, string versionTitle, TrainingGroup group)
        {
            Training training = manager.CreateEntity<Training>();
            training.InternalId = guid;
            // The group goes through ResolveEntity with the target manager before assignment
            // rather than being assigned as passed in.
            training.TrainingGroup = BaseEntity.ResolveEntity<TrainingGroup>(group, manager);
            // New trainings start with MaxDate as expiry and status Active.
            training.ExpiryDate = DordaDor.Core.Defines.MaxDate;
            training.Status = (int)BaseEntity.EntityStatus.Active;
            // The training is attached to the manager before its first version is created, so
            // TrainingVersion.Create receives a training already in the manager's cache.
            training.EntityAspect.AddToManager();
            // A non-empty version or title picks the richer overload; e.g. version "" with title
            // "Basics" still goes to the first branch.
            if (!string.IsNullOrEmpty(version) || !string.IsNullOrEmpty(versionTitle))
            {
                TrainingVersion.Create(manager, training, version, versionEffectivity, versionTitle);
            }
            else
            {
                TrainingVersion.Create(manager, training, versionEffectivity);
            }
            return training;
        }

        /// <summary>
        /// Shared body of Create(range, group), CreateNoVersioning and Create(version, range,
        /// title, group). It always generates a fresh key and always creates exactly one
        /// TrainingVersion call, choosing the overload as in the Guid-taking Create.
        /// </summary>
        private static Training CreateInternal(EntityManager manager, string version, DordaDor.Core.TimeRange versionEffectivity, string trainingID, string versionTitle, TrainingGroup group)
        {
            Training training = manager.CreateEntity<Training>();
            training.InternalId = Guid.NewGuid();
            // Only a non-empty ID is written, so the callers that pass string.Empty leave ID unset
            // rather than storing an empty string.
            if (!string.IsNullOrEmpty(trainingID))
            {
                training.ID = trainingID;
            }
            training.TrainingGroup = BaseEntity.ResolveEntity<TrainingGroup>(group, manager);
            training.ExpiryDate = DordaDor.Core.Defines.MaxDate;
            training.Status = (int)BaseEntity.EntityStatus.Active;
            training.EntityAspect.AddToManager();
            if (!string.IsNullOrEmpty(version) || !string.IsNullOrEmpty(versionTitle))
            {
                TrainingVersion.Create(manager, training, version, versionEffectivity, versionTitle);
            }
            else
            {
                TrainingVersion.Create(manager, training, versionEffectivity);
            }
            return training;
        }

        public static IList<Training> GetTrainings(DomainModelEntityManager entMgr)
        {
            // This excludes trainings with status Deleted, which is the value Delete sets last.
            return entMgr.Trainings.Where(ent => ent.Status != (int)BaseEntity.EntityStatus.Deleted).ToList();
        }

        /// <summary>
        /// Passing true returns integrated frequencies and false the others; Delete calls it once
        /// with each value so that frequencies of both kinds are removed, whichever kind the
        /// Frequencies navigation shows.
        /// </summary>
        public IList<Frequency> GetFrequencies(bool bForIntegratedTraining)
        {
            // This queries the manager rather than the filtered navigation list, so frequencies of
            // the kind not selected by UseIntegratedFrequency can be fetched too. Only status
            // Active rows are returned.
            return EntityAspect.EntityManager.GetQuery<Frequency>()
                .Where(f => f.Status == (int)BaseEntity.EntityStatus.Active)
                .Where(f => f.Training.InternalId.Equals(InternalId))
                .Where(f => f.IsIntegrated == bForIntegratedTraining)
                .ToList();
        }

        /// <summary>
        /// Straight cast of Status; an int with no matching enum member becomes an unnamed
        /// EntityStatus value instead of throwing.
        /// </summary>
        public override BaseEntity.EntityStatus GetEntityStatus()
        {
            return (BaseEntity.EntityStatus)Status;
        }

        /// <summary>
        /// Reference date for Current. The getter loads it once from SysConfig; the setter
        /// overrides it, which also lets callers evaluate versions against a date other than today.
        /// </summary>
        public DateTime CurrentDateTime
        {
            get
            {
                // If SysConfig itself returns EmptyDate the field stays empty and every read
                // queries SysConfig again.
                if (DordaDor.Core.Defines.IsEmptyDate(m_CurrentDateTime))
                {
                    m_CurrentDateTime = SysConfig.GetCurrentDate(EntityAspect.EntityManager);
                }
                return m_CurrentDateTime;
            }
            // Clears the cache before scanning, so if no version's effectivity includes the new
            // date Current stays null until a read rescans with this same date.
            set
            {
                m_CurrentCache = null;
                m_CurrentDateTime = value;
                foreach (TrainingVersion version in TrainingVersions)
                {
                    // The first matching version in list order wins; with overlapping
                    // effectivities an earlier entry hides a later one.
                    if (version.Effectivity.Includes(m_CurrentDateTime))
                    {
                        m_CurrentCache = version;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Cached version effective at CurrentDateTime. The setter stores any version, even one
        /// whose effectivity excludes CurrentDateTime. For example, with versions covering
        /// January–June and July–December and a current date in August, the getter caches and
        /// returns the second one.
        /// </summary>
        public TrainingVersion Current
        {
            get
            {
                GetSimulatedDate();
                if (m_CurrentCache == null)
                {
                    // The scan only runs while the cache is null, and reading CurrentDateTime
                    // inside it may trigger the SysConfig lookup on first use.
                    foreach (TrainingVersion version in TrainingVersions)
                    {
                        if (version.Effectivity.Includes(CurrentDateTime))
                        {
                            m_CurrentCache = version;
                            break;
                        }
                    }
                }
                return m_CurrentCache;
            }
            set
            {
                m_CurrentCache = value;
            }
        }

        /// <summary>
        /// Returns VersionInUse when set, otherwise the first active version in list order, or null
        /// when the training has no active versions.
        /// </summary>
        public TrainingVersion VersionInUseOrFirst
        {
            get
            {
                if (!BaseEntity.IsNullEntity(VersionInUse))
                {
                    return VersionInUse;
                }
                return TrainingVersions.FirstOrDefault();
            }
        }

        /// <summary>
        /// Returns VersionInUse when set, otherwise the active version with the latest
        /// EffectiveFrom; e.g. versions from March and from September give the September one. Null
        /// when there are no active versions.
        /// </summary>
        public TrainingVersion VersionInUseOrLast
        {
            get
            {
                if (!BaseEntity.IsNullEntity(VersionInUse))
                {
                    return VersionInUse;
                }
                return TrainingVersions.OrderByDescending(tv => tv.EffectiveFrom).FirstOrDefault();
            }
        }

        /// <summary>
        /// Reading Current here fills its cache as a side effect.
        /// </summary>
        public bool IsEmptyCurrent()
        {
            return Current == null;
        }

        /// <summary>
        /// Keeps versions whose EffectiveTo is on or after the point, which includes versions
        /// starting later; a version ending exactly at timePoint is kept because of the &gt;=. The
        /// result follows list order, not date order.
        /// </summary>
        public IList<TrainingVersion> GetVersionsEffectiveFrom(DateTime timePoint)
        {
            return TrainingVersions.Where(tv => tv.EffectiveTo >= timePoint).ToList();
        }

        /// <summary>
        /// EmptyDate means "no point given" and skips the point lookup. If there is no point, or no
        /// version includes it, falls back to the overlapping version with the latest start, or
        /// null when none overlaps.
        /// </summary>
        public TrainingVersion GetVersionAtTimePointOrLatestInRange(DateTime timePoint, DordaDor.Core.TimeRange range)
        {
            TrainingVersion version = null;
            if (timePoint != DordaDor.Core.Defines.EmptyDate)
            {
                version = GetVersionAt(timePoint);
            }
            if (version == null)
            {
                version = GetLatestVersionAt(range);
            }
            return version;
        }

        /// <summary>
        /// Never returns null: a single-element list when a version includes timePoint, otherwise
        /// every version overlapping range, newest start first, which may be empty.
        /// </summary>
        public IList<TrainingVersion> GetVersionAtTimePointOrAllInRange(DateTime timePoint, DordaDor.Core.TimeRange range)
        {
            IList<TrainingVersion> versions = new List<TrainingVersion>();
            TrainingVersion version = null;
            if (timePoint != DordaDor.Core.Defines.EmptyDate)
            {
                version = GetVersionAt(timePoint);
            }
            if (version == null)
            {
                versions = GetVersionsAt(range);
            }
            else
            {
                versions.Add(version);
            }
            return versions;
        }

        /// <summary>
        /// Uses the curriculum version's effectivity as the range; a null curriculumVersion throws
        /// a NullReferenceException.
        /// </summary>
        public IList<TrainingVersion> GetVersionAtTimePointOrAllInCurriculumVersionRange(DateTime timePoint, CurriculumVersion curriculumVersion)
        {
            return GetVersionAtTimePointOrAllInRange(timePoint, curriculumVersion.Effectivity);
        }

        /// <summary>
        /// Among active versions overlapping the range, the one with the latest effectivity start,
        /// or null if none overlaps.
        /// </summary>
        public TrainingVersion GetLatestVersionAt(DordaDor.Core.TimeRange range)
        {
            return TrainingVersions
                .Where(tv => tv.Effectivity.Overlaps(range))
                .OrderByDescending(tv => tv.Effectivity.Start)
                .FirstOrDefault();
        }

        /// <summary>
        /// Same filter and order as GetLatestVersionAt but returns all matches.
        /// </summary>
        public IList<TrainingVersion> GetVersionsAt(DordaDor.Core.TimeRange range)
        {
            return TrainingVersions
                .Where(tv => tv.Effectivity.Overlaps(range))
                .OrderByDescending(tv => tv.Effectivity.Start)
                .ToList();
        }

        /// <summary>
        /// First active version whose effectivity includes timePoint, in list order; null when none
        /// does. Current and the CurrentDateTime setter use the same test.
        /// </summary>
        public TrainingVersion GetVersionAt(DateTime timePoint)
        {
            foreach (TrainingVersion version in TrainingVersions)
            {
                if (version.Effectivity.Includes(timePoint))
                {
                    return version;
                }
            }
            return null;
        }

        /// <summary>
        /// Static convenience over the instance method; a null training throws.
        /// </summary>
        public static IList<Person> GetTrainers(Training training)
        {
            return training.GetTrainers();
        }

        /// <summary>
        /// Collects persons from each active OffersTrainings row whose party is an Organisation;
        /// other party kinds are skipped. Lists are concatenated without de-duplication, so a
        /// person returned by two organisations appears twice.
        /// </summary>
        public IList<Person> GetTrainers()
        {
            IEnumerable<Person> persons = new List<Person>();
            // The first ToList materializes the parties before the cast, so Cast only sees objects
            // that passed the Organisation type test.
            List<Organisation> organisations = this.OffersTrainings
                .Select(o => o.PartyRole.Party)
                .Where(party => party is Organisation)
                .ToList()
                .Cast<Organisation>()
                .ToList();
            foreach (Organisation organisation in organisations)
            {
                persons = persons.Concat(organisation.GetAllPersons());
            }
            return persons.ToList();
        }

        /// <summary>
        /// Uses the manager this training is attached to; a detached training has no manager to
        /// pass.
        /// </summary>
        public void UpdateFrequencySummary()
        {
            UpdateFrequencySummary(EntityAspect.EntityManager);
        }

        /// <summary>
        /// Rebuilds FrequencySummary from Frequency.GetFrequencies, sorted by Age. For frequencies
        /// (Age 40, 12 months) and (Age 18, 24 months) the result is "18 - 24; 40 - 12". With none,
        /// an existing summary is set to null, and an already null or empty one is left alone so
        /// the property is not written needlessly.
        /// </summary>
        public void UpdateFrequencySummary(EntityManager em)
        {
            IList<Frequency> frequencies = Frequency.GetFrequencies(em, this);
            if (frequencies.FirstOrDefault() != null)
            {
                int count = frequencies.Count;
                // Sorting happens only for two or more items; a single frequency is used as
                // returned.
                IList<Frequency> ordered = count > 1 ? frequencies.OrderBy(f => f.Age).ToList() : frequencies;
                string summary = string.Format("{0} - {1}", ordered[0].Age, ordered[0].FrequencyInMonths);
                for (int i = 1; i < count; i++)
                {
                    summary += string.Format("; {0} - {1}", ordered[i].Age, ordered[i].FrequencyInMonths);
                }
                if (!string.IsNullOrEmpty(summary))
                {
                    FrequencySummary = summary;
                }
            }
            else if (!string.IsNullOrEmpty(FrequencySummary))
            {
                FrequencySummary = null;
            }
        }

        /// <summary>
        /// Produces "Training: &lt;ID&gt;", e.g. "Training: FS-01"; GetType().Name gives a subclass
        /// its own name. The audit and message code passes this text as the entity description.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}: {1}", GetType().Name, ID);
        }

        /// <summary>
        /// Maps a missing expiry to MaxDate, the same value the factories assign, so callers never
        /// see null.
        /// </summary>
        public DateTime GetExpiry()
        {
            if (!ExpiryDate.HasValue)
            {
                return DordaDor.Core.Defines.MaxDate;
            }
            return ExpiryDate.Value;
        }

        public bool CanAccess()
        {
            return true;
        }

        /// <summary>
        /// Permission is judged on the root container, the TrainingGroup, for the current user; any
        /// one of Create, Edit or Delete containment rights allows saving.
        /// </summary>
        public bool CanSaveChanges()
        {
            AppUser user = AppUser.GetCurrentUser(EntityAspect.EntityManager);
            BaseEntity root = GetRootContainer();
            DomainModel.Security.AppSecurityPrincipal principal = user.GetSecurityPrincipal();
            return principal.HasContainmentPermission(root, DordaDor.Core.Permission.ContainmentPermission.Create)
                || principal.HasContainmentPermission(root, DordaDor.Core.Permission.ContainmentPermission.Edit)
                || principal.HasContainmentPermission(root, DordaDor.Core.Permission.ContainmentPermission.Delete);
        }

        public bool CanViewContainment()
        {
            return true;
        }

        public AppUserPermission GetPermissionFor(AppUser user)
        {
            return null;
        }

        /// <summary>
        /// Looks up command permissions by this training's key in its own manager.
        /// </summary>
        public IList<AppUserPermission> GetCommandPermissionsFor(AppUser user)
        {
            return AppUserPermission.GetCommandPermissionsFor(EntityAspect.EntityManager, user, InternalId);
        }

        public void OnAddEntityPermission(AppUser user, AppUserPermission aup)
        {
        }

        public void OnCreateEntity()
        {
        }

        /// <summary>
        /// Root container for permission checks: CanSaveChanges evaluates containment rights on the
        /// returned group.
        /// </summary>
        public BaseEntity GetRootContainer()
        {
            return this.TrainingGroup;
        }

        /// <summary>
        /// Checks run before any state changes: active dependent trainings, curriculum usage, then
        /// active employee assignments. Any of them throws a ValidationException and leaves the
        /// training untouched. Only after all pass does the status change and removal of the
        /// version and frequencies begin.
        /// </summary>
        protected override void Delete()
        {
            // Each call inspects one relation list and throws on the first relation whose Child
            // training is active, naming the relation kind in the message.
            this.DeleteValidateDependencies<RelCoverage>(RelCoverageChildren);
            this.DeleteValidateDependencies<RelRecommended>(RelRecommendedChildren);
            this.DeleteValidateDependencies<RelPreRequisite>(RelPreRequisiteChildren);
            this.DeleteValidateDependencies<RelFollowUp>(RelFollowUpChildren);

            // Throws when any active curriculum relation exists, adding one hint per curriculum
            // version keyed by its InternalId with "<curriculum name> <version>", e.g. "Safety 2".
            if (this.RelCurriculumVersionTraining.FirstOrDefault() != null)
            {
                List<CurriculumVersion> curriculumVersions = this.RelCurriculumVersionTraining.Select(rel => rel.CurriculumVersion).ToList();
                if (curriculumVersions.Count > 0)
                {
                    DordaDor.SkillCon.ValidationException exception = new DordaDor.SkillCon.ValidationException(DomainModel.Resources.ErrorMessages.SE_TrainingIsUsedByTheCurriculumVersionCannotDelete);
                    foreach (CurriculumVersion curriculumVersion in curriculumVersions)
                    {
                        Curriculum curriculum = curriculumVersion.Curriculum;
                        exception.AddHint(curriculumVersion.InternalId.ToString(), string.Format("{0} {1}", curriculum.Name, curriculumVersion.Version));
                    }
                    throw exception;
                }
            }

            // Reloads the employee assignments with OverwriteChanges, discarding local edits to
            // them, so the check below sees the stored rows; the reloaded list still passes
            // through AfterGetEmployees.
            PropertyMetadata.Employees.GetEntityReference(this).Load(MergeStrategy.OverwriteChanges);
            if (Employees.FirstOrDefault() != null)
            {
                foreach (RelEmployeeTraining rel in Employees)
                {
                    // The first active assignment stops the delete. The message gets the first
                    // name and name appended with a space between; an empty part adds nothing, so
                    // a missing first name leaves a leading space before the name.
                    if (rel.GetEntityStatus() == BaseEntity.EntityStatus.Active)
                    {
                        Employee employee = rel.Employee;
                        string firstName = employee.AsOrganisationPerson.FirstName;
                        string name = employee.AsOrganisationPerson.Name;
                        string message = DomainModel.Resources.ErrorMessages.SE_TrainingIsAssignedToEmployeeCannotDelete;
                        message += string.IsNullOrEmpty(firstName) ? string.Empty : firstName;
                        message += " ";
                        message += string.IsNullOrEmpty(name) ? string.Empty : name;
                        throw new DordaDor.SkillCon.ValidationException(message);
                    }
                }
            }

            // Captured so the catch below can restore it if removing the versions throws.
            BaseEntity.EntityStatus previousStatus = GetEntityStatus();
            // Status is set to Deleting before the versions are touched and rolled back to its
            // previous value if deleting them throws. It only becomes Deleted on the last line, once
            // the frequencies are gone too. A failed delete therefore leaves the status as it was.
            Status = (int)BaseEntity.EntityStatus.Deleting;
            try
            {
                // Only active versions are counted because of the interceptor: exactly one is
                // deleted, none is fine, and more than one throws, which triggers the status
                // rollback.
                if (TrainingVersions != null)
                {
                    int versionCount = TrainingVersions.Count;
                    if (versionCount == 1)
                    {
                        TrainingVersions.First().EntityAspect.Delete();
                    }
                    else if (versionCount > 1)
                    {
                        throw new DordaDor.SkillCon.ValidationException(DomainModel.Resources.ErrorMessages.SE_TrainingHasTrainingVersionsCannotDelete);
                    }
                }
            }
            catch
            {
                Status = (int)previousStatus;
                throw;
            }

            // Frequencies are deleted after the versions and only once those succeed. Each call
            // returns only Active frequencies of one kind, so both calls are needed to clear
            // integrated and non-integrated ones.
            IList<Frequency> frequencies = GetFrequencies(true);
            this.DeleteRelatedEntities<Frequency>(frequencies);
            frequencies = GetFrequencies(false);
            this.DeleteRelatedEntities<Frequency>(frequencies);
            Status = (int)BaseEntity.EntityStatus.Deleted;
        }

        protected void GetSimulatedDate()
        {
        }

        /// <summary>
        /// Chooses the audit entry from the entity state. Added logs a creation. Modified with
        /// status Deleted is treated as the soft delete and logs a deletion plus a TrainingDeleted
        /// message; any other modification logs an edit plus a TrainingUpdated message. A
        /// framework-level Deleted state throws, since trainings are only soft-deleted; other
        /// states log nothing.
        /// </summary>
        protected override void OnLogAction(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp)
        {
            switch (EntityAspect.EntityState)
            {
                case EntityState.Added:
                    OnLogDataAdded(em, user, dateTimeStamp, AuditActionCategoryID.Training);
                    return;
                case EntityState.Modified:
                    if (GetEntityStatus() == BaseEntity.EntityStatus.Deleted)
                    {
                        OnLogDataDeleted(em, user, dateTimeStamp, AuditActionCategoryID.Training);
                        // The queued message carries the user name and id, the timestamp, this
                        // training's key, its type name and ToString text, and a message-type
                        // string.
                        this.EnqueueMessageNRtDW<DordaDor.Core.MessageQueue.BaseProxyMessage>(new DordaDor.Core.MessageQueue.BaseProxyMessage(user.Name, dateTimeStamp, InternalId, GetType().Name, ToString(), user.UserId, "SkillConNRtDWMessageTypes.TrainingDeleted"));
                        return;
                    }
                    OnLogDataEdited(em, user, dateTimeStamp, AuditActionCategoryID.Training, null);
                    this.EnqueueMessageNRtDW<DordaDor.Core.MessageQueue.BaseProxyMessage>(new DordaDor.Core.MessageQueue.BaseProxyMessage(user.Name, dateTimeStamp, InternalId, GetType().Name, ToString(), user.UserId, "SkillConNRtDWMessageTypes.TrainingUpdated"));
                    return;
                case EntityState.Deleted:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Adds a TrainingType detail when the type changed, then lets the base class log the rest.
        /// The manager is required because type names are looked up from its codes. The action row
        /// is created only when a type detail is needed, so base may receive the caller's auAct, a
        /// new one, or null.
        /// </summary>
        protected override DomainModelAuditTrail.auAction OnLogDataEdited(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp, string actionCategory, DomainModelAuditTrail.auAction auAct)
        {
            string actionId = AuditActionID.DataEdited;
            EntityManager manager = EntityAspect.EntityManager;
            if (manager == null)
            {
                throw new DordaDor.SkillCon.SkillConException(DomainModel.Resources.ErrorMessages.PE_ExpectedEntityManager);
            }

            DataEntityProperty property = PropertyMetadata.TrainingTypeId;
            object originalRaw = GetRawPropertyValue(property, EntityVersion.Original);
            object currentRaw = GetRawPropertyValue(property, EntityVersion.Current);
            TrainingType originalType;
            TrainingType currentType;

            // Both ids present: a detail is written only when both codes resolve, both names are
            // non-empty and the names differ, so switching between two codes with the same name
            // logs nothing.
            if (originalRaw != null && currentRaw != null)
            {
                originalType = BaseCodeTable.GetCodes<TrainingType>(manager).FirstOrDefault(def => def.InternalId.Equals(originalRaw));
                currentType = BaseCodeTable.GetCodes<TrainingType>(manager).FirstOrDefault(def => def.InternalId.Equals(currentRaw));
                if (originalType != null && currentType != null && !string.IsNullOrEmpty(currentType.Name) && !string.IsNullOrEmpty(originalType.Name) && !currentType.Name.Equals(originalType.Name))
                {
                    // Lazy creation keeps a type change from producing a second action when the
                    // caller already supplied one.
                    if (auAct == null)
                    {
                        auAct = new AuditTrailLogger(em).LogAction(actionCategory, actionId, this, this.TrainingGroup, null, user.Name, dateTimeStamp);
                    }
                    auAct.AddDetail(em, PathFor(t => t.TrainingType), originalType.Name, currentType.Name);
                }
            }
            else if (originalRaw == null && currentRaw != null)
            {
                // Type newly set: the detail's old value is the null raw value and the new value
                // the resolved code name.
                currentType = BaseCodeTable.GetCodes<TrainingType>(manager).FirstOrDefault(def => def.InternalId.Equals(currentRaw));
                if (currentType != null && !string.IsNullOrEmpty(currentType.Name))
                {
                    if (auAct == null)
                    {
                        auAct = new AuditTrailLogger(em).LogAction(actionCategory, actionId, this, this.TrainingGroup, null, user.Name, dateTimeStamp);
                    }
                    auAct.AddDetail(em, PathFor(t => t.TrainingType), originalRaw, currentType.Name);
                }
            }
            else if (originalRaw != null && currentRaw == null)
            {
                // Type cleared: the old value is the resolved name and the new value is null. When
                // both raw ids are null no type detail is written.
                originalType = BaseCodeTable.GetCodes<TrainingType>(manager).FirstOrDefault(def => def.InternalId.Equals(originalRaw));
                if (originalType != null && !string.IsNullOrEmpty(originalType.Name))
                {
                    if (auAct == null)
                    {
                        auAct = new AuditTrailLogger(em).LogAction(actionCategory, actionId, this, this.TrainingGroup, null, user.Name, dateTimeStamp);
                    }
                    auAct.AddDetail(em, PathFor(t => t.TrainingType), originalType.Name, currentRaw);
                }
            }

            return base.OnLogDataEdited(em, user, dateTimeStamp, AuditActionCategoryID.Training, auAct);
        }

        /// <summary>
        /// An empty category falls back to the class name. Logs a Created action with the group as
        /// owner, then records ID and type as details.
        /// </summary>
        protected override void OnLogDataAdded(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp, string actionCategory)
        {
            actionCategory = string.IsNullOrEmpty(actionCategory) ? GetType().Name : actionCategory;
            AuditTrailLogger logger = new AuditTrailLogger(em);
            DomainModelAuditTrail.auAction action = logger.LogAction(actionCategory, AuditActionID.Created, this, this.TrainingGroup, null, user.Name, dateTimeStamp);
            AddLogDetail(em, action);
        }

        /// <summary>
        /// Same as OnLogDataAdded but logs a Deleted action; the details record the training's
        /// values at that moment.
        /// </summary>
        protected override void OnLogDataDeleted(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp, string actionCategory)
        {
            actionCategory = string.IsNullOrEmpty(actionCategory) ? GetType().Name : actionCategory;
            AuditTrailLogger logger = new AuditTrailLogger(em);
            DomainModelAuditTrail.auAction action = logger.LogAction(actionCategory, AuditActionID.Deleted, this, this.TrainingGroup, null, user.Name, dateTimeStamp);
            AddLogDetail(em, action);
        }

        /// <summary>
        /// Old values are null because these entries record a snapshot, not a change. The type
        /// detail is skipped when TrainingType is the null entity.
        /// </summary>
        private void AddLogDetail(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, DomainModelAuditTrail.auAction auAct)
        {
            auAct.AddDetail(em, PathFor(t => t.ID), null, ID);
            if (!BaseEntity.IsNullEntity(this.TrainingType))
            {
                auAct.AddDetail(em, PathFor(t => t.TrainingType), null, this.TrainingType.Name);
            }
        }

        /// <summary>
        /// Runs before the training is saved. It validates expiry, returns early when
        /// ExpiryHasChanges is false, and otherwise notifies each active or expired version of the
        /// new expiry before running a synchronous status update for the training.
        /// </summary>
        protected override void BeforeSave()
        {
            System.Diagnostics.Trace.WriteLine(string.Format("{0} {1}", GetType().ToString(), "BeforeSave"));
            object originalExpiry = GetRawPropertyValue(PropertyMetadata.ExpiryDate, EntityVersion.Original);

            // Validation covers new trainings and any expiry set to a different date. Clearing the
            // expiry to null skips validation, e.g. original MaxDate and current null, yet
            // ExpiryHasChanges is still true, so messages are sent.
            if (EntityAspect.EntityState == EntityState.Added || (ExpiryDate.HasValue && !ExpiryDate.Equals(originalExpiry)))
            {
                DomainModel.Validation.TrainingExpiryValidator validator = new DomainModel.Validation.TrainingExpiryValidator(this);
                validator.Validate();
            }

            if (!ExpiryHasChanges)
            {
                return;
            }

            EntityManager manager = EntityAspect.EntityManager;
            DordaDor.ThirdParty.IdeaBlade.AppHelperEntityManager helper = new DordaDor.ThirdParty.IdeaBlade.AppHelperEntityManager(manager);
            DordaDor.Security.UserIdentity identity = helper.GetUserIdentity();
            DomainModelEntityManager domainManager = EntityAspect.EntityManager as DomainModelEntityManager;
            DateTime currentDate = SysConfig.GetCurrentDate(domainManager);
            // Queries the manager rather than TrainingVersions, because the navigation's
            // interceptor would hide expired versions that also need the expiry change.
            List<TrainingVersion> versions = manager.GetQuery<TrainingVersion>()
                .Where(v => v.TrainingId.Equals(InternalId))
                .Where(v => v.Status == (int)BaseEntity.EntityStatus.Active || v.Status == (int)BaseEntity.EntityStatus.Expired)
                .ToList();
            // Expiry messages run against a separate controlled-documents manager obtained from
            // this training's manager.
            DomainModelControlledDocuments.DEMControlledDocuments documentsManager = DomainModelControlledDocuments.EntityManagerEventHandler.GetEntityManager(manager);

            foreach (TrainingVersion version in versions)
            {
                DomainModelControlledDocuments.MessageTypes.BaseEntityMessageExecutable message = null;
                switch (EntityAspect.EntityState)
                {
                    // A new training has no earlier expiry, so the message carries ExpiryDate as
                    // both old and new value.
                    case EntityState.Added:
                        message = new DomainModelControlledDocuments.MessageTypes.OwnerEntityExpiryDateChanged(identity.Name, identity.UserId, currentDate, version.InternalId, GetType().Name, ToString(), ExpiryDate, ExpiryDate);
                        break;
                    case EntityState.Modified:
                        // Once Delete has finished, Status is Deleted. At that point no
                        // expiry-change message is built for a training being removed.
                        if (Status != (int)BaseEntity.EntityStatus.Deleted)
                        {
                            message = new DomainModelControlledDocuments.MessageTypes.OwnerEntityExpiryDateChanged(identity.Name, identity.UserId, currentDate, version.InternalId, GetType().Name, ToString(), (DateTime?)originalExpiry, ExpiryDate);
                        }
                        break;
                }

                // Entities the message left unsaved are imported into this training's manager with
                // OverwriteChanges and then cleared from the message, so they are not imported
                // twice.
                if (message != null)
                {
                    message.EntityManager = documentsManager;
                    message.Execute();
                    if (message.UnsavedEntities.FirstOrDefault() != null)
                    {
                        manager.ImportEntities(message.UnsavedEntities, MergeStrategy.OverwriteChanges);
                        message.ClearUnsavedEntities();
                    }
                }
            }

            // Runs once after the loop, synchronously, against the domain manager, to update the
            // training's status from the new expiry.
            DomainModel.MessageTypes.BaseEntityMessageExecutable statusMessage = new DomainModel.MessageTypes.UpdateTrainingStatusByExpiry(identity.Name, currentDate, InternalId, GetType().Name, ToString(), DomainModel.MessageTypes.BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous, identity.UserId);
            statusMessage.DomainEntityManager = domainManager;
            statusMessage.Execute();
        }

        /// <summary>
        /// Throws on the first relation whose Child training is active, formatting the resource
        /// message with the matching relation name. Null or empty lists and null entries are
        /// skipped, and a relation of a type not listed leaves child null and is ignored.
        /// </summary>
        private void DeleteValidateDependencies<T>(IList<T> rels)
        {
            if (rels == null || rels.Count == 0)
            {
                return;
            }

            string messageFormat = DomainModel.Resources.ErrorMessages.SE_TrainingHas0DependenciesCannotDelete;
            string dependencyName = string.Empty;
            foreach (T rel in rels)
            {
                if (rel == null)
                {
                    continue;
                }

                Training child = null;
                if (rel is RelCoverage)
                {
                    child = (rel as RelCoverage).Child;
                    dependencyName = DomainModel.Resources.ErrorMessages.SE_CoveredTraining;
                }
                else if (rel is RelRecommended)
                {
                    child = (rel as RelRecommended).Child;
                    dependencyName = DomainModel.Resources.ErrorMessages.SE_RecommendedTraining;
                }
                else if (rel is RelPreRequisite)
                {
                    child = (rel as RelPreRequisite).Child;
                    dependencyName = DomainModel.Resources.ErrorMessages.SE_PrerequisiteTraining;
                }
                else if (rel is RelFollowUp)
                {
                    child = (rel as RelFollowUp).Child;
                    dependencyName = DomainModel.Resources.ErrorMessages.SE_FollowupTraining;
                }

                if (child != null && child.GetEntityStatus() == BaseEntity.EntityStatus.Active)
                {
                    throw new DordaDor.SkillCon.ValidationException(string.Format(messageFormat, dependencyName));
                }
            }
        }

        /// <summary>
        /// Replaces the loaded list with a copy holding only active versions, keeping the original
        /// ListReference. Since this runs on every read, every user of TrainingVersions in the
        /// class sees active versions only.
        /// </summary>
        [IdeaBlade.Core.AfterGet("TrainingVersions")]
        public void AfterGetTrainingVersions(NavigationEntityPropertyGetInterceptorArgs<Training, RelatedEntityList<TrainingVersion>> args)
        {
            if (args != null && args.Value != null)
            {
                List<TrainingVersion> active = args.Value.Where(BaseEntity.IsActive<TrainingVersion>).ToList();
                args.Value = new RelatedEntityList<TrainingVersion>(active, args.Value.ListReference);
            }
        }

        /// <summary>
        /// Keeps frequencies that are active and whose IsIntegrated equals UseIntegratedFrequency;
        /// changing that flag changes what the next read returns.
        /// </summary>
        [IdeaBlade.Core.AfterGet("Frequencies")]
        public void AfterGetFrequencies(NavigationEntityPropertyGetInterceptorArgs<Training, RelatedEntityList<Frequency>> args)
        {
            if (args != null && args.Value != null)
            {
                List<Frequency> active = args.Value
                    .Where(f => f.IsIntegrated == UseIntegratedFrequency)
                    .Where(BaseEntity.IsActive<Frequency>)
                    .ToList();
                args.Value = new RelatedEntityList<Frequency>(active, args.Value.ListReference);
            }
        }

        /// <summary>
        /// Trims coverage children to active relations before Delete or any other caller sees them.
        /// </summary>
        [IdeaBlade.Core.AfterGet("RelCoverageChildren")]
        public void AfterGetRelCoverageChildren(NavigationEntityPropertyGetInterceptorArgs<Training, RelatedEntityList<RelCoverage>> args)
        {
            if (args != null && args.Value != null)
            {
                List<RelCoverage> active = args.Value.Where(BaseEntity.IsActive<RelCoverage>).ToList();
                args.Value = new RelatedEntityList<RelCoverage>(active, args.Value.ListReference);
            }
        }

        /// <summary>
        /// Trims recommended children to active relations.
        /// </summary>
        [IdeaBlade.Core.AfterGet("RelRecommendedChildren")]
        public void AfterGetRelRecommendedChildren(NavigationEntityPropertyGetInterceptorArgs<Training, RelatedEntityList<RelRecommended>> args)
        {
            if (args != null && args.Value != null)
            {
                List<RelRecommended> active = args.Value.Where(BaseEntity.IsActive<RelRecommended>).ToList();
                args.Value = new RelatedEntityList<RelRecommended>(active, args.Value.ListReference);
            }
        }

        /// <summary>
        /// Trims prerequisite children to active relations.
        /// </summary>
        [IdeaBlade.Core.AfterGet("RelPreRequisiteChildren")]
        public void AfterGetRelPreRequisiteChildren(NavigationEntityPropertyGetInterceptorArgs<Training, RelatedEntityList<RelPreRequisite>> args)
        {
            if (args != null && args.Value != null)
            {
                List<RelPreRequisite> active = args.Value.Where(BaseEntity.IsActive<RelPreRequisite>).ToList();
                args.Value = new RelatedEntityList<RelPreRequisite>(active, args.Value.ListReference);
            }
        }

        /// <summary>
        /// Trims follow-up children to active relations.
        /// </summary>
        [IdeaBlade.Core.AfterGet("RelFollowUpChildren")]
        public void AfterGetRelFollowUpChildren(NavigationEntityPropertyGetInterceptorArgs<Training, RelatedEntityList<RelFollowUp>> args)
        {
            if (args != null && args.Value != null)
            {
                List<RelFollowUp> active = args.Value.Where(BaseEntity.IsActive<RelFollowUp>).ToList();
                args.Value = new RelatedEntityList<RelFollowUp>(active, args.Value.ListReference);
            }
        }

        /// <summary>
        /// Trims employee assignments to active rows; Delete still checks each row's status after
        /// reloading.
        /// </summary>
        [IdeaBlade.Core.AfterGet("Employees")]
        public void AfterGetEmployees(NavigationEntityPropertyGetInterceptorArgs<Training, RelatedEntityList<RelEmployeeTraining>> args)
        {
            if (args != null && args.Value != null)
            {
                List<RelEmployeeTraining> active = args.Value.Where(BaseEntity.IsActive<RelEmployeeTraining>).ToList();
                args.Value = new RelatedEntityList<RelEmployeeTraining>(active, args.Value.ListReference);
            }
        }

        /// <summary>
        /// Trims offered-training rows to active ones, which limits GetTrainers to active offers.
        /// </summary>
        [IdeaBlade.Core.AfterGet("OffersTrainings")]
        public void AfterGetOffersTrainings(NavigationEntityPropertyGetInterceptorArgs<Training, RelatedEntityList<OffersTrainings>> args)
        {
            if (args != null && args.Value != null)
            {
                List<OffersTrainings> active = args.Value.Where(BaseEntity.IsActive<OffersTrainings>).ToList();
                args.Value = new RelatedEntityList<OffersTrainings>(active, args.Value.ListReference);
            }
        }

        /// <summary>
        /// Same active-only filter, written with an early return.
        /// </summary>
        [IdeaBlade.Core.AfterGet("RelNotRequiredTrainings")]
        public void AfterGetRelNotRequiredTrainings(NavigationEntityPropertyGetInterceptorArgs<Training, RelatedEntityList<RelNotRequiredTraining>> args)
        {
            if (args == null || args.Value == null)
            {
                return;
            }
            List<RelNotRequiredTraining> active = args.Value.Where(BaseEntity.IsActive<RelNotRequiredTraining>).ToList();
            args.Value = new RelatedEntityList<RelNotRequiredTraining>(active, args.Value.ListReference);
        }

        /// <summary>
        /// Same active-only filter for required-count rows.
        /// </summary>
        [IdeaBlade.Core.AfterGet("RelEmployeeTrainingRequiredCounts")]
        public void AfterRelEmployeeTrainingRequiredCounts(NavigationEntityPropertyGetInterceptorArgs<Training, RelatedEntityList<RelEmployeeTrainingRequiredCount>> args)
        {
            if (args == null || args.Value == null)
            {
                return;
            }
            List<RelEmployeeTrainingRequiredCount> active = args.Value.Where(BaseEntity.IsActive<RelEmployeeTrainingRequiredCount>).ToList();
            args.Value = new RelatedEntityList<RelEmployeeTrainingRequiredCount>(active, args.Value.ListReference);
        }

        /// <summary>
        /// Active-only filter for curriculum relations, so Delete only blocks on active usage.
        /// </summary>
        [IdeaBlade.Core.AfterGet("RelCurriculumVersionTraining")]
        public void AfterGetRelCurriculumVersionTraining(NavigationEntityPropertyGetInterceptorArgs<Training, RelatedEntityList<RelCurriculumVersionTraining>> args)
        {
            if (args == null || args.Value == null)
            {
                return;
            }
            List<RelCurriculumVersionTraining> active = args.Value.Where(BaseEntity.IsActive<RelCurriculumVersionTraining>).ToList();
            args.Value = new RelatedEntityList<RelCurriculumVersionTraining>(active, args.Value.ListReference);
        }

        /// <summary>
        /// Static descriptors through which every property above reads and writes its value. In
        /// each data descriptor the first flag is true exactly for the nullable types and the
        /// second only for InternalId, the key; a non-null name such as "TrainingGroup" links a key
        /// column to its navigation.
        /// </summary>
        public class PropertyMetadata
        {
            public static readonly DataEntityProperty<Training, Guid> InternalId;
            public static readonly DataEntityProperty<Training, Guid> GroupId;
            public static readonly DataEntityProperty<Training, string> ID;
            public static readonly DataEntityProperty<Training, Guid?> TrainingTypeId;
            public static readonly DataEntityProperty<Training, bool> IsIntegrated;
            public static readonly DataEntityProperty<Training, bool> UseIntegratedFrequency;
            public static readonly DataEntityProperty<Training, Guid?> LiLTVersionId;
            public static readonly DataEntityProperty<Training, int> RowVersion;
            public static readonly DataEntityProperty<Training, int> Status;
            public static readonly DataEntityProperty<Training, DateTime?> ExpiryDate;
            public static readonly DataEntityProperty<Training, Guid?> VersionInUseId;
            public static readonly DataEntityProperty<Training, bool?> Appraisable;
            public static readonly DataEntityProperty<Training, string> FrequencySummary;
            public static readonly DataEntityProperty<Training, string> CreatedBy;
            public static readonly DataEntityProperty<Training, DateTime?> CreatedOn;
            public static readonly DataEntityProperty<Training, string> LastModifiedBy;
            public static readonly DataEntityProperty<Training, DateTime?> LastModifiedOn;
            public static readonly DataEntityProperty<Training, string> CreatedByEmployee;
            public static readonly DataEntityProperty<Training, string> LastModifiedByEmployee;
            public static readonly NavigationScalarEntityProperty<Training, BaseCodeTable> TrainingType;
            public static readonly NavigationListEntityProperty<Training, Frequency> Frequencies;
            public static readonly NavigationListEntityProperty<Training, OffersTrainings> OffersTrainings;
            public static readonly NavigationListEntityProperty<Training, RelAppointmentTrainingVersion> RelAppointmentTrainingVersion;
            public static readonly NavigationListEntityProperty<Training, RelCoverage> RelCoverageParents;
            public static readonly NavigationListEntityProperty<Training, RelCoverage> RelCoverageChildren;
            public static readonly NavigationListEntityProperty<Training, RelCurriculumVersionTraining> RelCurriculumVersionTraining;
            public static readonly NavigationListEntityProperty<Training, RelEmployeeTraining> Employees;
            public static readonly NavigationListEntityProperty<Training, RelEmployeeTrainingRequiredCount> RelEmployeeTrainingRequiredCounts;
            public static readonly NavigationListEntityProperty<Training, RelFollowUp> RelFollowUpParents;
            public static readonly NavigationListEntityProperty<Training, RelFollowUp> RelFollowUpChildren;
            public static readonly NavigationListEntityProperty<Training, RelNotRequiredTraining> RelNotRequiredTrainings;
            public static readonly NavigationListEntityProperty<Training, RelPreRequisite> RelPreRequisiteParents;
            public static readonly NavigationListEntityProperty<Training, RelPreRequisite> RelPreRequisiteChildren;
            public static readonly NavigationListEntityProperty<Training, RelRecommended> RelRecommendedParents;
            public static readonly NavigationListEntityProperty<Training, RelRecommended> RelRecommendedChildren;
            public static readonly NavigationScalarEntityProperty<Training, TrainingVersion> LiLTVersion;
            public static readonly NavigationScalarEntityProperty<Training, TrainingVersion> VersionInUse;
            public static readonly NavigationScalarEntityProperty<Training, TrainingGroup> TrainingGroup;
            public static readonly NavigationListEntityProperty<Training, TrainingVersion> TrainingVersions;

            /// <summary>
            /// Runs once before any descriptor is used. Each navigation names its relationship,
            /// with scalar references querying toward role 2 and lists toward role 1.
            /// </summary>
            static PropertyMetadata()
            {
                InternalId = new DataEntityProperty<Training, Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
                GroupId = new DataEntityProperty<Training, Guid>("GroupId", false, false, ConcurrencyStrategy.None, false, "TrainingGroup", true);
                ID = new DataEntityProperty<Training, string>("ID", false, false, ConcurrencyStrategy.None, false, null, true);
                TrainingTypeId = new DataEntityProperty<Training, Guid?>("TrainingTypeId", true, false, ConcurrencyStrategy.None, false, "TrainingType", true);
                IsIntegrated = new DataEntityProperty<Training, bool>("IsIntegrated", false, false, ConcurrencyStrategy.None, false, null, true);
                UseIntegratedFrequency = new DataEntityProperty<Training, bool>("UseIntegratedFrequency", false, false, ConcurrencyStrategy.None, false, null, true);
                LiLTVersionId = new DataEntityProperty<Training, Guid?>("LiLTVersionId", true, false, ConcurrencyStrategy.None, false, "LiLTVersion", true);
                RowVersion = new DataEntityProperty<Training, int>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
                Status = new DataEntityProperty<Training, int>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
                ExpiryDate = new DataEntityProperty<Training, DateTime?>("ExpiryDate", true, false, ConcurrencyStrategy.None, false, null, true);
                VersionInUseId = new DataEntityProperty<Training, Guid?>("VersionInUseId", true, false, ConcurrencyStrategy.None, false, "VersionInUse", true);
                Appraisable = new DataEntityProperty<Training, bool?>("Appraisable", true, false, ConcurrencyStrategy.None, false, null, true);
                FrequencySummary = new DataEntityProperty<Training, string>("FrequencySummary", true, false, ConcurrencyStrategy.None, false, null, true);
                CreatedBy = new DataEntityProperty<Training, string>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
                CreatedOn = new DataEntityProperty<Training, DateTime?>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
                LastModifiedBy = new DataEntityProperty<Training, string>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
                LastModifiedOn = new DataEntityProperty<Training, DateTime?>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
                CreatedByEmployee = new DataEntityProperty<Training, string>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
                LastModifiedByEmployee = new DataEntityProperty<Training, string>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
                // Scalar navigations resolve through the named foreign key from this training's
                // key column, e.g. TrainingType through TrainingTypeId.
                TrainingType = new NavigationScalarEntityProperty<Training, BaseCodeTable>("TrainingType", true, "FK_Trainings_BaseCodeTable", QueryDirection.ToRole2, true);
                Frequencies = new NavigationListEntityProperty<Training, Frequency>("Frequencies", true, "FK_Frequency_Training", QueryDirection.ToRole1, false, true);
                OffersTrainings = new NavigationListEntityProperty<Training, OffersTrainings>("OffersTrainings", true, "FK_OffersTrainings_Trainings", QueryDirection.ToRole1, false, true);
                RelAppointmentTrainingVersion = new NavigationListEntityProperty<Training, RelAppointmentTrainingVersion>("RelAppointmentTrainingVersion", true, "FK_RelAppointmentTrainingVersion_Trainings", QueryDirection.ToRole1, false, true);
                RelCoverageParents = new NavigationListEntityProperty<Training, RelCoverage>("RelCoverageParents", true, "FK_RelCoverage_ToChild", QueryDirection.ToRole1, false, true);
                RelCoverageChildren = new NavigationListEntityProperty<Training, RelCoverage>("RelCoverageChildren", true, "FK_RelCoverage_ToParent", QueryDirection.ToRole1, false, true);
                RelCurriculumVersionTraining = new NavigationListEntityProperty<Training, RelCurriculumVersionTraining>("RelCurriculumVersionTraining", true, "FK_RelCurriculumVersionTraining_Training", QueryDirection.ToRole1, false, true);
                Employees = new NavigationListEntityProperty<Training, RelEmployeeTraining>("Employees", true, "FK_RelEmployeeTraining_Training", QueryDirection.ToRole1, false, true);
                RelEmployeeTrainingRequiredCounts = new NavigationListEntityProperty<Training, RelEmployeeTrainingRequiredCount>("RelEmployeeTrainingRequiredCounts", true, "FK_RelEmployeeTrainingRequiredCount_Trainings", QueryDirection.ToRole1, false, true);
                RelFollowUpParents = new NavigationListEntityProperty<Training, RelFollowUp>("RelFollowUpParents", true, "FK_RelFollowUp_ToChild", QueryDirection.ToRole1, false, true);
                RelFollowUpChildren = new NavigationListEntityProperty<Training, RelFollowUp>("RelFollowUpChildren", true, "FK_RelFollowUp_ToParent", QueryDirection.ToRole1, false, true);
                RelNotRequiredTrainings = new NavigationListEntityProperty<Training, RelNotRequiredTraining>("RelNotRequiredTrainings", true, "FK_RelNotRequiredTraining_Trainings", QueryDirection.ToRole1, false, true);
                RelPreRequisiteParents = new NavigationListEntityProperty<Training, RelPreRequisite>("RelPreRequisiteParents", true, "FK_RelPreRequisite_ToChild", QueryDirection.ToRole1, false, true);
                RelPreRequisiteChildren = new NavigationListEntityProperty<Training, RelPreRequisite>("RelPreRequisiteChildren", true, "FK_RelPreRequisite_ToParent", QueryDirection.ToRole1, false, true);
                RelRecommendedParents = new NavigationListEntityProperty<Training, RelRecommended>("RelRecommendedParents", true, "FK_RelRecommended_ToChild", QueryDirection.ToRole1, false, true);
                RelRecommendedChildren = new NavigationListEntityProperty<Training, RelRecommended>("RelRecommendedChildren", true, "FK_RelRecommended_ToParent", QueryDirection.ToRole1, false, true);
                LiLTVersion = new NavigationScalarEntityProperty<Training, TrainingVersion>("LiLTVersion", true, "FK_Training_TrainingVersion", QueryDirection.ToRole2, true);
                VersionInUse = new NavigationScalarEntityProperty<Training, TrainingVersion>("VersionInUse", true, "FK_Training_VersionInUse", QueryDirection.ToRole2, true);
                TrainingGroup = new NavigationScalarEntityProperty<Training, TrainingGroup>("TrainingGroup", true, "FK_Trainings_Group", QueryDirection.ToRole2, true);
                TrainingVersions = new NavigationListEntityProperty<Training, TrainingVersion>("TrainingVersions", true, "FK_TrainingVersions_Training", QueryDirection.ToRole1, false, true);
            }

            public PropertyMetadata()
            {
            }
        }

        /// <summary>
        /// Property-name constants that hide the base class's nested type of the same name, each
        /// equal to the property it names so callers can refer to properties as strings.
        /// </summary>
        public new class EntityPropertyNames : IdeaBlade.EntityModel.Entity.EntityPropertyNames
        {
            public const string InternalId = "InternalId";
            public const string GroupId = "GroupId";
            public const string ID = "ID";
            public const string TrainingTypeId = "TrainingTypeId";
            public const string IsIntegrated = "IsIntegrated";
            public const string UseIntegratedFrequency = "UseIntegratedFrequency";
            public const string LiLTVersionId = "LiLTVersionId";
            public const string RowVersion = "RowVersion";
            public const string Status = "Status";
            public const string ExpiryDate = "ExpiryDate";
            public const string VersionInUseId = "VersionInUseId";
            public const string Appraisable = "Appraisable";
            public const string FrequencySummary = "FrequencySummary";
            public const string CreatedBy = "CreatedBy";
            public const string CreatedOn = "CreatedOn";
            public const string LastModifiedBy = "LastModifiedBy";
            public const string LastModifiedOn = "LastModifiedOn";
            public const string CreatedByEmployee = "CreatedByEmployee";
            public const string LastModifiedByEmployee = "LastModifiedByEmployee";
            public const string TrainingType = "TrainingType";
            public const string Frequencies = "Frequencies";
            public const string OffersTrainings = "OffersTrainings";
            public const string RelAppointmentTrainingVersion = "RelAppointmentTrainingVersion";
            public const string RelCoverageParents = "RelCoverageParents";
            public const string RelCoverageChildren = "RelCoverageChildren";
            public const string RelCurriculumVersionTraining = "RelCurriculumVersionTraining";
            public const string Employees = "Employees";
            public const string RelEmployeeTrainingRequiredCounts = "RelEmployeeTrainingRequiredCounts";
            public const string RelFollowUpParents = "RelFollowUpParents";
            public const string RelFollowUpChildren = "RelFollowUpChildren";
            public const string RelNotRequiredTrainings = "RelNotRequiredTrainings";
            public const string RelPreRequisiteParents = "RelPreRequisiteParents";
            public const string RelPreRequisiteChildren = "RelPreRequisiteChildren";
            public const string RelRecommendedParents = "RelRecommendedParents";
            public const string RelRecommendedChildren = "RelRecommendedChildren";
            public const string LiLTVersion = "LiLTVersion";
            public const string VersionInUse = "VersionInUse";
            public const string TrainingGroup = "TrainingGroup";
            public const string TrainingVersions = "TrainingVersions";

            public EntityPropertyNames()
            {
            }
        }
    }
}
