/*
 * Models one record that attaches a link string of a given type to a training version, as an
 * IdeaBlade entity read from the data source keyed DataModelSkillConContext. None of the mapped
 * properties keeps a field of its own. Each getter and setter hands the value to a static
 * descriptor in the nested PropertyMetadata class, and EntityPropertyNames repeats each
 * descriptor's name as a string constant. Create builds a new Active link inside a given
 * EntityManager, Delete only marks a link Deleted, and GetResourceLinks reads a training version's
 * links back and keeps only the Active ones. Status is the state these three share, so a change to
 * its values touches all of them.
 */
namespace DomainModel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using IdeaBlade.EntityModel;
    using IdeaBlade.Validation;
    
    /// <summary>
    /// IsReference=true makes the data-contract serializer keep object identity, so an entity
    /// reached twice, for example a link and the same link found again through TrainingVersion, is
    /// written once and referenced after that instead of being copied or looping.
    /// </summary>
    [DataContract(IsReference=true)]
    [DataSourceKeyName("DataModelSkillConContext")]
    [DefaultEntitySetNameAttribute("DataModelSkillConContext.RelTrainingVersionResourceLinks")]
    public class RelTrainingVersionResourceLink : BaseEntity
    {
        /// <summary>
        /// Gets the PropertyPath of the specified Expression that represents <see cref="RelTrainingVersionResourceLink" /> structure or property.
        /// </summary>
        /// <param name="expr">Expression that represents <see cref="RelTrainingVersionResourceLink" /> structure or property</param>
        /// <returns>PropertyPath that represents <see cref="RelTrainingVersionResourceLink" /> structure or property</returns>
        public static string PathFor(Expression<Func<RelTrainingVersionResourceLink, Object>> expr)
        {
            // The expression is typed against this class, so a property that is renamed or removed
            // breaks the build at every PathFor call instead of leaving a stale string behind.
            return IdeaBlade.Core.PropertyPath.For<RelTrainingVersionResourceLink>(expr);
        }

        #region Property InternalId

        /// <summary>
        /// InternalId is the only key property, as its descriptor also marks with isPartOfKey.
        /// Create fills it with Guid.NewGuid, so code that builds a link another way must assign a
        /// key itself before the entity is added.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name="InternalId", AutoGenerateField=true)]
        [Editable(true)]
        [Key]
        [RequiredValueVerifier(ErrorMessageResourceName="RelTrainingVersionResourceLink_InternalId")]
        public System.Guid InternalId
        {
            get
            {
                // Reads go to the static descriptor instead of a field, and every mapped property
                // below follows the same pattern. Adding a property therefore needs an accessor
                // pair here, a descriptor in PropertyMetadata and a name in EntityPropertyNames,
                // all spelled the same.
                return RelTrainingVersionResourceLink.PropertyMetadata.InternalId.GetValue(this);
            }
            set
            {
                RelTrainingVersionResourceLink.PropertyMetadata.InternalId.SetValue(this, value);
            }
        }

        #endregion Property InternalId

        #region Property TrainingVersionId

        /// <summary>
        /// This is the foreign-key value behind the TrainingVersion navigation property, as the
        /// descriptor's relationName shows. It is hidden from binding and generated UI, and Create
        /// sets the navigation property, not this Guid.
        /// </summary>
        [DataMember]
        [Bindable(false)]
        [Display(Name="TrainingVersionId", AutoGenerateField=false)]
        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName="RelTrainingVersionResourceLink_TrainingVersionId")]
        public System.Guid TrainingVersionId
        {
            get
            {
                return RelTrainingVersionResourceLink.PropertyMetadata.TrainingVersionId.GetValue(this);
            }
            set
            {
                RelTrainingVersionResourceLink.PropertyMetadata.TrainingVersionId.SetValue(this, value);
            }
        }

        #endregion Property TrainingVersionId

        #region Property LinkTypeId

        /// <summary>
        /// This is the foreign-key value behind the BaseType navigation property, named by the
        /// descriptor's relationName "BaseType". Create fills it indirectly by assigning the
        /// ResourceLinkType it is given to BaseType.
        /// </summary>
        [DataMember]
        [Bindable(false)]
        [Display(Name="LinkTypeId", AutoGenerateField=false)]
        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName="RelTrainingVersionResourceLink_LinkTypeId")]
        public System.Guid LinkTypeId
        {
            get
            {
                return RelTrainingVersionResourceLink.PropertyMetadata.LinkTypeId.GetValue(this);
            }
            set
            {
                RelTrainingVersionResourceLink.PropertyMetadata.LinkTypeId.SetValue(this, value);
            }
        }

        #endregion Property LinkTypeId

        #region Property Link

        /// <summary>
        /// Link is required and holds at most 500 characters. For example, a 501-character string
        /// can be assigned without error, and only the StringLengthVerifier reports it when the
        /// entity is validated.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name="Link", AutoGenerateField=true)]
        [Editable(true)]
        [StringLengthVerifier(IsRequired=true, MaxValue=500, ErrorMessageResourceName="RelTrainingVersionResourceLink_Link")]
        public System.String Link
        {
            get
            {
                return RelTrainingVersionResourceLink.PropertyMetadata.Link.GetValue(this);
            }
            set
            {
                RelTrainingVersionResourceLink.PropertyMetadata.Link.SetValue(this, value);
            }
        }

        #endregion Property Link

        #region Property RowVersion

        /// <summary>
        /// RowVersion is the optimistic-concurrency column. Both this attribute and the descriptor
        /// name ConcurrencyStrategy.AutoIncrement, and the two should stay in agreement if either
        /// one changes.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay)]
        [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
        [DataMember]
        [Display(Name="RowVersion", AutoGenerateField=true)]
        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName="RelTrainingVersionResourceLink_RowVersion")]
        public int RowVersion
        {
            get
            {
                return RelTrainingVersionResourceLink.PropertyMetadata.RowVersion.GetValue(this);
            }
            set
            {
                RelTrainingVersionResourceLink.PropertyMetadata.RowVersion.SetValue(this, value);
            }
        }

        #endregion Property RowVersion

        #region Property Status

        /// <summary>
        /// Status is Active or, once soft-deleted, Deleted, as written by Create and Delete. Other
        /// values pass through GetEntityStatus unchecked.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay)]
        [DataMember]
        [Display(Name="Status", AutoGenerateField=true)]
        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName="RelTrainingVersionResourceLink_Status")]
        public int Status
        {
            // Create and Delete write this value through the same descriptor, and GetResourceLinks
            // compares against it directly.
            get
            {
                return RelTrainingVersionResourceLink.PropertyMetadata.Status.GetValue(this);
            }
            set
            {
                RelTrainingVersionResourceLink.PropertyMetadata.Status.SetValue(this, value);
            }
        }

        #endregion Property Status

        #region Property CreatedBy

        /// <summary>
        /// CreatedBy and the other audit strings below are optional, and each holds at most 150
        /// characters. A null value passes, and a 151-character value fails validation.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay)]
        [DataMember]
        [Display(Name="CreatedBy", AutoGenerateField=true)]
        [Editable(true)]
        [StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName="RelTrainingVersionResourceLink_CreatedBy")]
        public System.String CreatedBy
        {
            get
            {
                return RelTrainingVersionResourceLink.PropertyMetadata.CreatedBy.GetValue(this);
            }
            set
            {
                RelTrainingVersionResourceLink.PropertyMetadata.CreatedBy.SetValue(this, value);
            }
        }

        #endregion Property CreatedBy

        #region Property CreatedOn

        /// <summary>
        /// CreatedOn and LastModifiedOn are nullable and carry no verifier, so a link can be saved
        /// without either date.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay)]
        [DataMember]
        [Display(Name="CreatedOn", AutoGenerateField=true)]
        [Editable(true)]
        public System.Nullable<System.DateTime> CreatedOn
        {
            get
            {
                return RelTrainingVersionResourceLink.PropertyMetadata.CreatedOn.GetValue(this);
            }
            set
            {
                RelTrainingVersionResourceLink.PropertyMetadata.CreatedOn.SetValue(this, value);
            }
        }

        #endregion Property CreatedOn

        #region Property LastModifiedBy

        [Bindable(true, BindingDirection.TwoWay)]
        [DataMember]
        [Display(Name="LastModifiedBy", AutoGenerateField=true)]
        [Editable(true)]
        [StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName="RelTrainingVersionResourceLink_LastModifiedBy")]
        public System.String LastModifiedBy
        {
            get
            {
                return RelTrainingVersionResourceLink.PropertyMetadata.LastModifiedBy.GetValue(this);
            }
            set
            {
                RelTrainingVersionResourceLink.PropertyMetadata.LastModifiedBy.SetValue(this, value);
            }
        }

        #endregion Property LastModifiedBy

        #region Property LastModifiedOn

        [Bindable(true, BindingDirection.TwoWay)]
        [DataMember]
        [Display(Name="LastModifiedOn", AutoGenerateField=true)]
        [Editable(true)]
        public System.Nullable<System.DateTime> LastModifiedOn
        {
            get
            {
                return RelTrainingVersionResourceLink.PropertyMetadata.LastModifiedOn.GetValue(this);
            }
            set
            {
                RelTrainingVersionResourceLink.PropertyMetadata.LastModifiedOn.SetValue(this, value);
            }
        }

        #endregion Property LastModifiedOn

        #region Property CreatedByEmployee

        /// <summary>
        /// CreatedByEmployee is kept apart from CreatedBy. Both share the same optional
        /// 150-character limit, and nothing in this class copies one into the other.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay)]
        [DataMember]
        [Display(Name="CreatedByEmployee", AutoGenerateField=true)]
        [Editable(true)]
        [StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName="RelTrainingVersionResourceLink_CreatedByEmployee")]
        public System.String CreatedByEmployee
        {
            get
            {
                return RelTrainingVersionResourceLink.PropertyMetadata.CreatedByEmployee.GetValue(this);
            }
            set
            {
                RelTrainingVersionResourceLink.PropertyMetadata.CreatedByEmployee.SetValue(this, value);
            }
        }

        #endregion Property CreatedByEmployee

        #region Property LastModifiedByEmployee

        [Bindable(true, BindingDirection.TwoWay)]
        [DataMember]
        [Display(Name="LastModifiedByEmployee", AutoGenerateField=true)]
        [Editable(true)]
        [StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName="RelTrainingVersionResourceLink_LastModifiedByEmployee")]
        public System.String LastModifiedByEmployee
        {
            get
            {
                return RelTrainingVersionResourceLink.PropertyMetadata.LastModifiedByEmployee.GetValue(this);
            }
            set
            {
                RelTrainingVersionResourceLink.PropertyMetadata.LastModifiedByEmployee.SetValue(this, value);
            }
        }

        #endregion Property LastModifiedByEmployee

        #region Property BaseType

        /// <summary>
        /// BaseType is the link-type navigation behind LinkTypeId. Create assigns a
        /// ResourceLinkType here, so ResourceLinkType has to be assignable to DomainModel.BaseType.
        /// Title reads its Name.
        /// </summary>
        [Bindable(false)]
        [DataMember]
        [Display(Name="BaseType", AutoGenerateField=false)]
        public DomainModel.BaseType BaseType
        {
            get
            {
                return RelTrainingVersionResourceLink.PropertyMetadata.BaseType.GetValue(this);
            }
            set
            {
                RelTrainingVersionResourceLink.PropertyMetadata.BaseType.SetValue(this, value);
            }
        }

        #endregion Property BaseType

        #region Property TrainingVersion

        /// <summary>
        /// TrainingVersion is the navigation behind TrainingVersionId. GetResourceLinks walks the
        /// opposite side of this relation through TrainingVersion.RelTrainingVersionResourceLinks.
        /// </summary>
        [Bindable(false)]
        [DataMember]
        [Display(Name="TrainingVersion", AutoGenerateField=false)]
        public TrainingVersion TrainingVersion
        {
            get
            {
                return RelTrainingVersionResourceLink.PropertyMetadata.TrainingVersion.GetValue(this);
            }
            set
            {
                RelTrainingVersionResourceLink.PropertyMetadata.TrainingVersion.SetValue(this, value);
            }
        }

        #endregion

        public override BaseEntity.EntityStatus GetEntityStatus()
        {
            // Status is cast straight to BaseEntity.EntityStatus, so the stored integers must stay
            // in step with that enum's values. Create writes Active and Delete writes Deleted.
            BaseEntity.EntityStatus entityStatus = (BaseEntity.EntityStatus)Status;
            return entityStatus;
        }

        protected override void Delete()
        {
            // Delete does not remove the row. It soft-deletes by setting Status to Deleted, and the
            // entity stays in the manager and is saved as an update. GetResourceLinks skips it
            // afterwards because it keeps only Status Active.
            Status = (int)BaseEntity.EntityStatus.Deleted;
        }

        /// <summary>
        /// Title has no DataMember, no descriptor and no setter. It is not serialized or stored and
        /// is worked out from BaseType each time it is read.
        /// </summary>
        public string Title
        {
            get
            {
                // When BaseEntity.IsNullEntity reports the link type as missing, Title returns an
                // empty string instead of throwing. For example, a link whose type has Name
                // "Video" has Title "Video", and a link with no type has Title "".
                if (!BaseEntity.IsNullEntity(this.BaseType))
                {
                    return this.BaseType.Name;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Creates an active link, with Status Active, and a fresh Guid key inside the given
        /// EntityManager. Link is required and may be at most 500 characters, but that is checked
        /// by the verifier at validation time, not here. The audit fields CreatedBy, CreatedOn and
        /// the others are not set by this method.
        /// </summary>
        public static RelTrainingVersionResourceLink Create(EntityManager em, TrainingVersion trainingVersion, ResourceLinkType resLinkType, string link)
        {
            // CreateEntity makes the instance, but the entity only joins the manager's cache at
            // AddToManager at the end. Every field is therefore filled before the manager tracks
            // it.
            RelTrainingVersionResourceLink resourceLink = em.CreateEntity<RelTrainingVersionResourceLink>();
            // A new Guid per call means two calls with identical arguments give two distinct
            // links. Nothing here checks for an existing link with the same version, type and
            // string.
            resourceLink.InternalId = Guid.NewGuid();
            // Both related entities pass through BaseEntity.ResolveEntity with the same manager
            // before they are assigned. The navigation properties are then set from what that call
            // returns for em, not straight from the caller's objects.
            resourceLink.TrainingVersion = BaseEntity.ResolveEntity<TrainingVersion>(trainingVersion, em);
            // The ResourceLinkType goes into the BaseType navigation property, and this assignment
            // is what ties the new link to its type.
            resourceLink.BaseType = BaseEntity.ResolveEntity<ResourceLinkType>(resLinkType, em);
            // The string is stored unchanged. An empty, null or over-long value is accepted here
            // and only caught by the Link verifier when the entity is validated.
            resourceLink.Link = link;
            // Active is the only value that GetResourceLinks returns.
            resourceLink.Status = (int)BaseEntity.EntityStatus.Active;
            // Adding to the manager comes last. After this call the entity is in em, and it is
            // stored only when that manager saves.
            resourceLink.EntityAspect.AddToManager();
            return resourceLink;
        }

        /// <summary>
        /// GetResourceLinks returns the Active links of one training version as a new list. It
        /// never returns null: it gives an empty list when the version is missing or has no links.
        /// It reads only the version's navigation collection, so links not reachable through that
        /// collection are not seen.
        /// </summary>
        public static IList<RelTrainingVersionResourceLink> GetResourceLinks(TrainingVersion trainingVersion)
        {
            // The early exit covers a version that BaseEntity.IsNullEntity rejects and a version
            // whose collection has no first element. Both give a fresh empty list. For example, a
            // version with three links, one of them soft-deleted, gets past this check and returns
            // two links.
            if (BaseEntity.IsNullEntity(trainingVersion) || trainingVersion.RelTrainingVersionResourceLinks.FirstOrDefault() == null)
            {
                return new List<RelTrainingVersionResourceLink>();
            }
            // Only rows with Status Active count. A row whose Status is Deleted after Delete, or
            // holds any other value, is left out. The result is a new list, so adding to it or
            // removing from it does not change the navigation collection.
            return trainingVersion.RelTrainingVersionResourceLinks.Where(r => r.Status == (int)BaseEntity.EntityStatus.Active).ToList();
        }

        #region Class PropertyMetadata

        /// <summary>
        /// PropertyMetadata holds one static descriptor per mapped property, and these descriptors
        /// are where the entity's values are read and written. Each propertyName string must match
        /// the C# property name and the matching EntityPropertyNames constant.
        /// </summary>
        public class PropertyMetadata
        {
            #region Property InternalId

            /// <summary>
            /// Being the key, InternalId is marked non-nullable with isPartOfKey true. It is the
            /// only descriptor in this class that sets isPartOfKey.
            /// </summary>
            public static readonly DataEntityProperty<RelTrainingVersionResourceLink, System.Guid> InternalId =
                new DataEntityProperty<RelTrainingVersionResourceLink, System.Guid>(
                    "InternalId", // propertyName
                    false, // isNullable
                    true, // isPartOfKey
                    ConcurrencyStrategy.None, // concurrencyStrategy
                    false, // isNavigationProperty
                    null, // relationName
                    true // isScalar
                    );

            #endregion Property InternalId

            #region Property TrainingVersionId

            /// <summary>
            /// The relationName "TrainingVersion" ties this scalar Guid to the navigation property
            /// of that name. LinkTypeId does the same with "BaseType", so these names must change
            /// together with the navigation properties.
            /// </summary>
            public static readonly DataEntityProperty<RelTrainingVersionResourceLink, System.Guid> TrainingVersionId =
                new DataEntityProperty<RelTrainingVersionResourceLink, System.Guid>(
                    "TrainingVersionId", // propertyName
                    false, // isNullable
                    false, // isPartOfKey
                    ConcurrencyStrategy.None, // concurrencyStrategy
                    false, // isNavigationProperty
                    "TrainingVersion", // relationName
                    true // isScalar
                    );

            #endregion Property TrainingVersionId

            #region Property LinkTypeId

            public static readonly DataEntityProperty<RelTrainingVersionResourceLink, System.Guid> LinkTypeId =
                new DataEntityProperty<RelTrainingVersionResourceLink, System.Guid>(
                    "LinkTypeId", // propertyName
                    false, // isNullable
                    false, // isPartOfKey
                    ConcurrencyStrategy.None, // concurrencyStrategy
                    false, // isNavigationProperty
                    "BaseType", // relationName
                    true // isScalar
                    );

            #endregion Property LinkTypeId

            #region Property Link

            public static readonly DataEntityProperty<RelTrainingVersionResourceLink, System.String> Link =
                new DataEntityProperty<RelTrainingVersionResourceLink, System.String>(
                    "Link", // propertyName
                    false, // isNullable
                    false, // isPartOfKey
                    ConcurrencyStrategy.None, // concurrencyStrategy
                    false, // isNavigationProperty
                    null, // relationName
                    true // isScalar
                    );

            #endregion Property Link

            #region Property RowVersion

            /// <summary>
            /// RowVersion is the only descriptor here with a concurrency strategy other than None,
            /// which matches the attribute on the RowVersion property.
            /// </summary>
            public static readonly DataEntityProperty<RelTrainingVersionResourceLink, System.Int32> RowVersion =
                new DataEntityProperty<RelTrainingVersionResourceLink, System.Int32>(
                    "RowVersion", // propertyName
                    false, // isNullable
                    false, // isPartOfKey
                    ConcurrencyStrategy.AutoIncrement, // concurrencyStrategy
                    false, // isNavigationProperty
                    null, // relationName
                    true // isScalar
                    );

            #endregion Property RowVersion

            #region Property Status

            public static readonly DataEntityProperty<RelTrainingVersionResourceLink, System.Int32> Status =
                new DataEntityProperty<RelTrainingVersionResourceLink, System.Int32>(
                    "Status", // propertyName
                    false, // isNullable
                    false, // isPartOfKey
                    ConcurrencyStrategy.None, // concurrencyStrategy
                    false, // isNavigationProperty
                    null, // relationName
                    true // isScalar
                    );

            #endregion Property Status

            #region Property CreatedBy

            /// <summary>
            /// The audit descriptors are the only ones marked nullable, which matches their
            /// optional verifiers and nullable types. The Guid keys, Link, RowVersion and Status
            /// are all non-nullable.
            /// </summary>
            public static readonly DataEntityProperty<RelTrainingVersionResourceLink, System.String> CreatedBy =
                new DataEntityProperty<RelTrainingVersionResourceLink, System.String>(
                    "CreatedBy", // propertyName
                    true, // isNullable
                    false, // isPartOfKey
                    ConcurrencyStrategy.None, // concurrencyStrategy
                    false, // isNavigationProperty
                    null, // relationName
                    true // isScalar
                    );

            #endregion Property CreatedBy

            #region Property CreatedOn

            public static readonly DataEntityProperty<RelTrainingVersionResourceLink, System.Nullable<System.DateTime>> CreatedOn =
                new DataEntityProperty<RelTrainingVersionResourceLink, System.Nullable<System.DateTime>>(
                    "CreatedOn", // propertyName
                    true, // isNullable
                    false, // isPartOfKey
                    ConcurrencyStrategy.None, // concurrencyStrategy
                    false, // isNavigationProperty
                    null, // relationName
                    true // isScalar
                    );

            #endregion Property CreatedOn

            #region Property LastModifiedBy

            public static readonly DataEntityProperty<RelTrainingVersionResourceLink, System.String> LastModifiedBy =
                new DataEntityProperty<RelTrainingVersionResourceLink, System.String>(
                    "LastModifiedBy", // propertyName
                    true, // isNullable
                    false, // isPartOfKey
                    ConcurrencyStrategy.None, // concurrencyStrategy
                    false, // isNavigationProperty
                    null, // relationName
                    true // isScalar
                    );

            #endregion Property LastModifiedBy

            #region Property LastModifiedOn

            public static readonly DataEntityProperty<RelTrainingVersionResourceLink, System.Nullable<System.DateTime>> LastModifiedOn =
                new DataEntityProperty<RelTrainingVersionResourceLink, System.Nullable<System.DateTime>>(
                    "LastModifiedOn", // propertyName
                    true, // isNullable
                    false, // isPartOfKey
                    ConcurrencyStrategy.None, // concurrencyStrategy
                    false, // isNavigationProperty
                    null, // relationName
                    true // isScalar
                    );

            #endregion Property LastModifiedOn

            #region Property CreatedByEmployee

            public static readonly DataEntityProperty<RelTrainingVersionResourceLink, System.String> CreatedByEmployee =
                new DataEntityProperty<RelTrainingVersionResourceLink, System.String>(
                    "CreatedByEmployee", // propertyName
                    true, // isNullable
                    false, // isPartOfKey
                    ConcurrencyStrategy.None, // concurrencyStrategy
                    false, // isNavigationProperty
                    null, // relationName
                    true // isScalar
                    );

            #endregion Property CreatedByEmployee

            #region Property LastModifiedByEmployee

            public static readonly DataEntityProperty<RelTrainingVersionResourceLink, System.String> LastModifiedByEmployee =
                new DataEntityProperty<RelTrainingVersionResourceLink, System.String>(
                    "LastModifiedByEmployee", // propertyName
                    true, // isNullable
                    false, // isPartOfKey
                    ConcurrencyStrategy.None, // concurrencyStrategy
                    false, // isNavigationProperty
                    null, // relationName
                    true // isScalar
                    );

            #endregion Property LastModifiedByEmployee

            #region Property BaseType

            /// <summary>
            /// Both navigation descriptors name a foreign-key relation,
            /// FK_RelTrainingVersionResourceLink_BaseType here and the TrainingVersion one below,
            /// and both use QueryDirection.ToRole2.
            /// </summary>
            public static readonly NavigationScalarEntityProperty<RelTrainingVersionResourceLink, DomainModel.BaseType> BaseType =
                new NavigationScalarEntityProperty<RelTrainingVersionResourceLink, DomainModel.BaseType>(
                    "BaseType", // propertyName
                    true,
                    "FK_RelTrainingVersionResourceLink_BaseType", // relationName
                    QueryDirection.ToRole2, // queryDirection
                    true // isScalar
                    );

            #endregion Property BaseType

            #region Property TrainingVersion

            public static readonly NavigationScalarEntityProperty<RelTrainingVersionResourceLink, TrainingVersion> TrainingVersion =
                new NavigationScalarEntityProperty<RelTrainingVersionResourceLink, TrainingVersion>(
                    "TrainingVersion", // propertyName
                    true,
                    "FK_RelTrainingVersionResourceLink_TrainingVersion", // relationName
                    QueryDirection.ToRole2, // queryDirection
                    true // isScalar
                    );

            #endregion Property TrainingVersion
        }

        #endregion
        #region Class EntityPropertyNames

        /// <summary>
        /// EntityPropertyNames holds fourteen constants, one for each descriptor in
        /// PropertyMetadata, so code can name a property without a bare string. Title has no entry
        /// because it is not a mapped property. The class derives from the IdeaBlade base
        /// EntityPropertyNames, so the names that base declares stay reachable through it too.
        /// </summary>
        public class EntityPropertyNames : IdeaBlade.EntityModel.Entity.EntityPropertyNames
        {
            public const string BaseType = "BaseType";
            public const string CreatedBy = "CreatedBy";
            public const string CreatedByEmployee = "CreatedByEmployee";
            public const string CreatedOn = "CreatedOn";
            public const string InternalId = "InternalId";
            public const string LastModifiedBy = "LastModifiedBy";
            public const string LastModifiedByEmployee = "LastModifiedByEmployee";
            public const string LastModifiedOn = "LastModifiedOn";
            public const string LinkTypeId = "LinkTypeId";
            public const string Link = "Link";
            public const string RowVersion = "RowVersion";
            public const string Status = "Status";
            public const string TrainingVersion = "TrainingVersion";
            public const string TrainingVersionId = "TrainingVersionId";
        }

        #endregion
    }
}
