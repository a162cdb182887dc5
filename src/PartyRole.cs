/*
 * Defines the stored PartyRole entity, which links one Party to one BaseRole over a time window
 * and carries audit fields, a status code and two child collections: training offers and trainee
 * assignments. Every scalar and navigation property reads and writes through a static descriptor
 * in PropertyMetadata rather than through a field, so the entity manager sees each change. The
 * EffectiveFrom and EffectiveTo columns are mirrored by a cached TimeRange, which after-set
 * interceptors keep in step. New instances come from Create or CreateInternal, which fill the key,
 * links, dates and status before adding the entity to its manager. After-get interceptors filter
 * both child collections to active rows, so every trainer and trainee method below sees only
 * active entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Linq.Expressions;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using IdeaBlade.EntityModel.Validation;
using DordaDor;
using System.Resources;
using DomainModel.Resources;
using DordaDor.Core;
using DordaDor.SkillCon;
using IdeaBlade.Core.Composition;

namespace DomainModel
{
    /// <summary>
    /// The entity set and data source key names bind this type to its set in the model's context.
    /// IsReference keeps object identity when the graph is serialized, so related entities shared
    /// between objects, and cycles such as PartyRole to Party and back, come through a round trip
    /// intact.
    /// </summary>
    [DefaultEntitySetName("DataModelSkillConContext.PartyRoles"), System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
    [DataSourceKeyName("DataModelSkillConContext")]
    public class PartyRole : BaseEntity {

        /// <summary>
        /// Turns a property lambda into its path string through PropertyPath.For. Queries and
        /// bindings can then name properties without literal strings that would go stale on a
        /// rename.
        /// </summary>
        public static string PathFor(Expression<Func<PartyRole,object>> expr) {
            return PropertyPath.For(expr);
        }
        
        /// <summary>
        /// Holds one static descriptor per mapped column and relation, and the property accessors
        /// below delegate to these. The name strings here must therefore match EntityPropertyNames
        /// and the data model. The new modifier hides the base class's nested type of the same
        /// name.
        /// </summary>
        public new class PropertyMetadata {

            /// <summary>
            /// InternalId is the only descriptor whose third argument is true, which agrees with
            /// the Key attribute on the InternalId property.
            /// </summary>
            public static readonly DataEntityProperty<PartyRole, System.Guid> InternalId =
                        new DataEntityProperty<PartyRole, System.Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
        
                    public static readonly DataEntityProperty<PartyRole, string> PartyRoleType =
                        new DataEntityProperty<PartyRole, string>("PartyRoleType", true, false, ConcurrencyStrategy.None, false, null, true);
        
                    /// <summary>
                    /// PartyId and RoleId are the only descriptors that name a navigation property,
                    /// Party and BaseRole. This ties each nullable foreign key to the reference
                    /// that the create methods set.
                    /// </summary>
                    public static readonly DataEntityProperty<PartyRole, System.Nullable<System.Guid>> PartyId =
                        new DataEntityProperty<PartyRole, System.Nullable<System.Guid>>("PartyId", true, false, ConcurrencyStrategy.None, false, "Party", true);
        
                    public static readonly DataEntityProperty<PartyRole, System.Nullable<System.Guid>> RoleId =
                        new DataEntityProperty<PartyRole, System.Nullable<System.Guid>>("RoleId", true, false, ConcurrencyStrategy.None, false, "BaseRole", true);
        
                    public static readonly DataEntityProperty<PartyRole, System.DateTime> EffectiveFrom =
                        new DataEntityProperty<PartyRole, System.DateTime>("EffectiveFrom", false, false, ConcurrencyStrategy.None, false, null, true);
        
                    public static readonly DataEntityProperty<PartyRole, System.DateTime> EffectiveTo =
                        new DataEntityProperty<PartyRole, System.DateTime>("EffectiveTo", false, false, ConcurrencyStrategy.None, false, null, true);
        
                    /// <summary>
                    /// RowVersion is the only column with ConcurrencyStrategy.AutoIncrement, the
                    /// same strategy the attribute on the RowVersion property declares. The two
                    /// declarations must agree for the optimistic concurrency check to work as
                    /// configured.
                    /// </summary>
                    public static readonly DataEntityProperty<PartyRole, int> RowVersion =
                        new DataEntityProperty<PartyRole, int>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
        
                    public static readonly DataEntityProperty<PartyRole, int> Status =
                        new DataEntityProperty<PartyRole, int>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
        
                    public static readonly DataEntityProperty<PartyRole, string> CreatedBy =
                        new DataEntityProperty<PartyRole, string>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
        
                    public static readonly DataEntityProperty<PartyRole, System.Nullable<System.DateTime>> CreatedOn =
                        new DataEntityProperty<PartyRole, System.Nullable<System.DateTime>>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
        
                    public static readonly DataEntityProperty<PartyRole, string> LastModifiedBy =
                        new DataEntityProperty<PartyRole, string>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
        
                    public static readonly DataEntityProperty<PartyRole, System.Nullable<System.DateTime>> LastModifiedOn =
                        new DataEntityProperty<PartyRole, System.Nullable<System.DateTime>>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
        
                    public static readonly DataEntityProperty<PartyRole, string> CreatedByEmployee =
                        new DataEntityProperty<PartyRole, string>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
        
                    public static readonly DataEntityProperty<PartyRole, string> LastModifiedByEmployee =
                        new DataEntityProperty<PartyRole, string>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
        
        /// <summary>
        /// The list navigations AsTrainees and OffersTrainings follow the named foreign key
        /// relations from this role to its child rows. Their getters are filtered by the AfterGet
        /// interceptors at the end of the class.
        /// </summary>
        public static readonly NavigationListEntityProperty<PartyRole, AsTrainee> AsTrainees = 
                new NavigationListEntityProperty<PartyRole, AsTrainee>("AsTrainees", true, "FK_AsTrainee_PartyRole", QueryDirection.ToRole1, false, true);

        /// <summary>
        /// The scalar navigations BaseRole and Party follow the relations back to the parent rows
        /// that RoleId and PartyId point at.
        /// </summary>
        public static readonly NavigationScalarEntityProperty<PartyRole, BaseRole> BaseRole = 
                new NavigationScalarEntityProperty<PartyRole, BaseRole>("BaseRole", true, "FK_PartyRole_Role", QueryDirection.ToRole2, true);

        public static readonly NavigationListEntityProperty<PartyRole, OffersTrainings> OffersTrainings = 
                new NavigationListEntityProperty<PartyRole, OffersTrainings>("OffersTrainings", true, "FK_OffersTrainings_PartyRole", QueryDirection.ToRole1, false, true);

        public static readonly NavigationScalarEntityProperty<PartyRole, Party> Party = 
                new NavigationScalarEntityProperty<PartyRole, Party>("Party", true, "FK_PartyRole_Party", QueryDirection.ToRole2, true);
        }

        /// <summary>
        /// String constants for every mapped property and navigation, for code that must name a
        /// property as text. They hide the base class's constants of the same names, and each value
        /// must equal its descriptor name in PropertyMetadata.
        /// </summary>
        public new class EntityPropertyNames : BaseEntity.EntityPropertyNames {
            public new const string InternalId = "InternalId";
            public new const string PartyRoleType = "PartyRoleType";
            public new const string PartyId = "PartyId";
            public new const string RoleId = "RoleId";
            public new const string EffectiveFrom = "EffectiveFrom";
            public new const string EffectiveTo = "EffectiveTo";
            public new const string RowVersion = "RowVersion";
            public new const string Status = "Status";
            public new const string CreatedBy = "CreatedBy";
            public new const string CreatedOn = "CreatedOn";
            public new const string LastModifiedBy = "LastModifiedBy";
            public new const string LastModifiedOn = "LastModifiedOn";
            public new const string CreatedByEmployee = "CreatedByEmployee";
            public new const string LastModifiedByEmployee = "LastModifiedByEmployee";
            public new const string AsTrainees = "AsTrainees";
            public new const string BaseRole = "BaseRole";
            public new const string OffersTrainings = "OffersTrainings";
            public new const string Party = "Party";
        }
                /// <summary>
                /// Primary key, required by its verifier. Create and CreateInternal set it to
                /// Guid.NewGuid() before the entity is added to the manager.
                /// </summary>
                [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [RequiredValueVerifier(ErrorMessageResourceName = "PartyRole_InternalId")]
        [System.ComponentModel.DataAnnotations.Editable(true), System.ComponentModel.DataAnnotations.Display(Name = "InternalId", AutoGenerateField = true)]
        [System.ComponentModel.DataAnnotations.Key]
        public System.Guid InternalId {
            get
            {
                return PropertyMetadata.InternalId.GetValue(this);
            }
            set
            {
                 PropertyMetadata.InternalId.SetValue(this, value);
            }
        }
                /// <summary>
                /// Optional type text of at most 50 characters. A longer value fails verification
                /// with the PartyRole_PartyRoleType resource message.
                /// </summary>
                [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [StringLengthVerifier(MaxValue = 50, IsRequired = false, ErrorMessageResourceName = "PartyRole_PartyRoleType")]
        [System.ComponentModel.DataAnnotations.Editable(true), System.ComponentModel.DataAnnotations.Display(Name = "PartyRoleType", AutoGenerateField = true)]
        public string PartyRoleType {
            get
            {
                return PropertyMetadata.PartyRoleType.GetValue(this);
            }
            set
            {
                 PropertyMetadata.PartyRoleType.SetValue(this, value);
            }
        }
        /// <summary>
        /// Foreign key of the Party. It is hidden from binding and from generated UI, so screens
        /// work through the Party navigation instead.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DataAnnotations.Editable(true), System.ComponentModel.DataAnnotations.Display(Name = "PartyId", AutoGenerateField = false)]
        public System.Nullable<System.Guid> PartyId {
            get
            {
                return PropertyMetadata.PartyId.GetValue(this);
            }
            set
            {
                 PropertyMetadata.PartyId.SetValue(this, value);
            }
        }
        /// <summary>
        /// Foreign key of the BaseRole, hidden in the same way as PartyId. The role checks in the
        /// trainer and trainee methods test the BaseRole object, not this value.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DataAnnotations.Editable(true), System.ComponentModel.DataAnnotations.Display(Name = "RoleId", AutoGenerateField = false)]
        public System.Nullable<System.Guid> RoleId {
            get
            {
                return PropertyMetadata.RoleId.GetValue(this);
            }
            set
            {
                 PropertyMetadata.RoleId.SetValue(this, value);
            }
        }
                /// <summary>
                /// Start of the validity window. Setting it runs AfterSetEffectiveFrom, which
                /// copies the value into Effectivity.
                /// </summary>
                [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [RequiredValueVerifier(ErrorMessageResourceName = "PartyRole_EffectiveFrom")]
        [System.ComponentModel.DataAnnotations.Editable(true), System.ComponentModel.DataAnnotations.Display(Name = "EffectiveFrom", AutoGenerateField = true)]
        public System.DateTime EffectiveFrom {
            get
            {
                return PropertyMetadata.EffectiveFrom.GetValue(this);
            }
            set
            {
                 PropertyMetadata.EffectiveFrom.SetValue(this, value);
            }
        }
                /// <summary>
                /// End of the window, copied into Effectivity by AfterSetEffectiveTo.
                /// </summary>
                [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [RequiredValueVerifier(ErrorMessageResourceName = "PartyRole_EffectiveTo")]
        [System.ComponentModel.DataAnnotations.Editable(true), System.ComponentModel.DataAnnotations.Display(Name = "EffectiveTo", AutoGenerateField = true)]
        public System.DateTime EffectiveTo {
            get
            {
                return PropertyMetadata.EffectiveTo.GetValue(this);
            }
            set
            {
                 PropertyMetadata.EffectiveTo.SetValue(this, value);
            }
        }
                [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [RequiredValueVerifier(ErrorMessageResourceName = "PartyRole_RowVersion")]
        [System.ComponentModel.DataAnnotations.Editable(true), System.ComponentModel.DataAnnotations.Display(Name = "RowVersion", AutoGenerateField = true)]
        [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
        public int RowVersion {
            get
            {
                return PropertyMetadata.RowVersion.GetValue(this);
            }
            set
            {
                 PropertyMetadata.RowVersion.SetValue(this, value);
            }
        }
                /// <summary>
                /// Stored as an int that holds an EntityStatus value. The create methods set
                /// Active, Delete sets Deleted, and GetEntityStatus casts the int back.
                /// </summary>
                [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [RequiredValueVerifier(ErrorMessageResourceName = "PartyRole_Status")]
        [System.ComponentModel.DataAnnotations.Editable(true), System.ComponentModel.DataAnnotations.Display(Name = "Status", AutoGenerateField = true)]
        public int Status {
            get
            {
                return PropertyMetadata.Status.GetValue(this);
            }
            set
            {
                 PropertyMetadata.Status.SetValue(this, value);
            }
        }
                /// <summary>
                /// CreatedBy, LastModifiedBy, CreatedByEmployee and LastModifiedByEmployee each
                /// allow at most 150 characters, with IsRequired false. Nothing in this class
                /// writes them or the two audit dates.
                /// </summary>
                [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "PartyRole_CreatedBy")]
        [System.ComponentModel.DataAnnotations.Editable(true), System.ComponentModel.DataAnnotations.Display(Name = "CreatedBy", AutoGenerateField = true)]
        public string CreatedBy {
            get
            {
                return PropertyMetadata.CreatedBy.GetValue(this);
            }
            set
            {
                 PropertyMetadata.CreatedBy.SetValue(this, value);
            }
        }
                [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true), System.ComponentModel.DataAnnotations.Display(Name = "CreatedOn", AutoGenerateField = true)]
        public System.Nullable<System.DateTime> CreatedOn {
            get
            {
                return PropertyMetadata.CreatedOn.GetValue(this);
            }
            set
            {
                 PropertyMetadata.CreatedOn.SetValue(this, value);
            }
        }
                [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "PartyRole_LastModifiedBy")]
        [System.ComponentModel.DataAnnotations.Editable(true), System.ComponentModel.DataAnnotations.Display(Name = "LastModifiedBy", AutoGenerateField = true)]
        public string LastModifiedBy {
            get
            {
                return PropertyMetadata.LastModifiedBy.GetValue(this);
            }
            set
            {
                 PropertyMetadata.LastModifiedBy.SetValue(this, value);
            }
        }
                [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true), System.ComponentModel.DataAnnotations.Display(Name = "LastModifiedOn", AutoGenerateField = true)]
        public System.Nullable<System.DateTime> LastModifiedOn {
            get
            {
                return PropertyMetadata.LastModifiedOn.GetValue(this);
            }
            set
            {
                 PropertyMetadata.LastModifiedOn.SetValue(this, value);
            }
        }
        [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "PartyRole_CreatedByEmployee")]
        [System.ComponentModel.DataAnnotations.Editable(true), System.ComponentModel.DataAnnotations.Display(Name = "CreatedByEmployee", AutoGenerateField = true)]
        public string CreatedByEmployee {
            get
            {
                return PropertyMetadata.CreatedByEmployee.GetValue(this);
            }
            set
            {
                 PropertyMetadata.CreatedByEmployee.SetValue(this, value);
            }
        }
        [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "PartyRole_LastModifiedByEmployee")]
        [System.ComponentModel.DataAnnotations.Editable(true), System.ComponentModel.DataAnnotations.Display(Name = "LastModifiedByEmployee", AutoGenerateField = true)]
        public string LastModifiedByEmployee {
            get
            {
                return PropertyMetadata.LastModifiedByEmployee.GetValue(this);
            }
            set
            {
                 PropertyMetadata.LastModifiedByEmployee.SetValue(this, value);
            }
        }

        #region Relationship Members

                /// <summary>
                /// Child trainee assignments. The property is read-only; new rows come from
                /// AsTrainee.Create in AddEmployeeAsTrainee. Each read passes through
                /// AfterGetAsTrainees, which returns a new list holding only active rows.
                /// </summary>
                [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DataAnnotations.Display(Name = "AsTrainees", AutoGenerateField = false)]
        public RelatedEntityList<AsTrainee> AsTrainees {
            get
            {
                return PropertyMetadata.AsTrainees.GetValue(this);
            }
        }

                /// <summary>
                /// Parent role. Its runtime subtype, RoleTrainer or RoleTrainee, decides which
                /// group of methods below can be called without a ValidationException.
                /// </summary>
                [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DataAnnotations.Display(Name = "BaseRole", AutoGenerateField = false)]
        public BaseRole BaseRole {
            get
            {
                return PropertyMetadata.BaseRole.GetValue(this);
            }
            set
            {
                 PropertyMetadata.BaseRole.SetValue(this, value);
            }
        }

                /// <summary>
                /// Training offers of this role, filtered to active rows by AfterGetOffersTrainings
                /// on each read. Duplicate checks are therefore made only among active offers.
                /// </summary>
                [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DataAnnotations.Display(Name = "OffersTrainings", AutoGenerateField = false)]
        public RelatedEntityList<OffersTrainings> OffersTrainings {
            get
            {
                return PropertyMetadata.OffersTrainings.GetValue(this);
            }
        }

                /// <summary>
                /// Parent party. ToString reads Party.Name, so Party must be set before the entity
                /// is printed.
                /// </summary>
                [System.Runtime.Serialization.DataMember]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DataAnnotations.Display(Name = "Party", AutoGenerateField = false)]
        public Party Party {
            get
            {
                return PropertyMetadata.Party.GetValue(this);
            }
            set
            {
                 PropertyMetadata.Party.SetValue(this, value);
            }
        }

        #endregion
        
		/// <summary>
		/// Cache behind Effectivity. It stays null until the first read or assignment.
		/// </summary>
		private TimeRange m_Effectivity;
		/// <summary>
		/// The range is built lazily from EffectiveFrom and EffectiveTo on first read and then
		/// reused. The setter stores the given object as it is and does not write the two date
		/// columns.
		/// </summary>
		public TimeRange Effectivity
        {
			get
			{
				// Example: an entity loaded with EffectiveFrom A and EffectiveTo B gets a new
				// range (A, B) on first read, and every later read returns that same object.
				if( this.m_Effectivity == null )
				{
					this.m_Effectivity = new TimeRange( this.EffectiveFrom, this.EffectiveTo );
				}
                return this.m_Effectivity;
            }
			// Assigning null makes the next read rebuild the range from the stored columns.
			set
			{
				this.m_Effectivity = value;
			}
		}

        /// <summary>
        /// After-set interceptor for EffectiveFrom. Because it reads Effectivity, a missing range
        /// is first built from both current columns, which already include the new start, and the
        /// assignment then sets Start again.
        /// </summary>
        [AfterSet("EffectiveFrom")]
		public void AfterSetEffectiveFrom(DataEntityPropertySetInterceptorArgs<PartyRole, DateTime> args)
		{
			this.Effectivity.Start = this.EffectiveFrom;
		}

		/// <summary>
		/// Same as above for EffectiveTo, writing the range's End.
		/// </summary>
		[AfterSet("EffectiveTo")]
		public void AfterSetEffectiveTo(DataEntityPropertySetInterceptorArgs<PartyRole, DateTime> args)
		{
			this.Effectivity.End = this.EffectiveTo;
		}

        /// <summary>
        /// Builds, fills and attaches a PartyRole in the given manager. If party, role or
        /// effectivity is null, an ArgumentNullException is thrown before anything is created;
        /// manager is not checked.
        /// </summary>
        public static PartyRole Create(EntityManager manager, Party party, BaseRole role, TimeRange effectivity)
        {
            if ((party == null) || (role == null) || (effectivity == null))
            {
                throw new ArgumentNullException();
            }

            // CreateEntity returns an instance that is not yet in the manager. All properties are
            // filled before AddToManager, so the entity enters the manager complete.
            PartyRole partyRole = manager.CreateEntity<PartyRole>();
            partyRole.InternalId = Guid.NewGuid();
            // Both parents pass through ResolveEntity with this manager first, so each navigation
            // is set to what it returns rather than to the argument itself.
            partyRole.Party = BaseEntity.ResolveEntity<Party>(party, manager);
            partyRole.BaseRole = BaseEntity.ResolveEntity<BaseRole>(role, manager);
            // Effectivity is assigned before the two dates so that the AfterSet interceptors write
            // Start and End into the caller's TimeRange instead of building a new one. The entity
            // keeps that same object, so later date changes on the entity also change the caller's
            // range.
            partyRole.Effectivity = effectivity;
            partyRole.EffectiveFrom = effectivity.Start;
            partyRole.EffectiveTo = effectivity.End;
            // Every new role starts out Active.
            partyRole.Status = (int)EntityStatus.Active;

            // Adds the new entity to its manager; nothing is saved here.
            partyRole.EntityAspect.AddToManager();
            return partyRole;
        }

        /// <summary>
        /// Generic entry point for subtypes of PartyRole. Unlike Create, it does not check its
        /// arguments, and a null effectivity throws a NullReferenceException when its Start is
        /// read.
        /// </summary>
        public static T Create<T>(EntityManager manager, Party party, BaseRole role, TimeRange effectivity) where T : PartyRole
        {
            return CreateInternal<T>(manager, party, role, effectivity);
        }

        /// <summary>
        /// Performs the same steps as the non-generic Create, in the same order, but for the
        /// concrete type T chosen by the caller. A derived role thus gets the common key, links,
        /// dates and Active status.
        /// </summary>
        protected static T CreateInternal<T>(EntityManager manager, Party party, BaseRole role, TimeRange effectivity) where T : PartyRole
        {
            T partyRole = manager.CreateEntity<T>();

            partyRole.InternalId = Guid.NewGuid();
            partyRole.Party = BaseEntity.ResolveEntity<Party>(party, manager);
            partyRole.BaseRole = BaseEntity.ResolveEntity<BaseRole>(role, manager);
            partyRole.Effectivity = effectivity;
            partyRole.EffectiveFrom = effectivity.Start;
            partyRole.EffectiveTo = effectivity.End;
            partyRole.Status = (int)EntityStatus.Active; 

            partyRole.EntityAspect.AddToManager();

            return partyRole;
        }


        /// <summary>
        /// Casts the stored Status int straight to EntityStatus.
        /// </summary>
        public override EntityStatus GetEntityStatus()
        {
            EntityStatus status = (EntityStatus)this.Status;
            return status;
        }

        /// <summary>
        /// Example: with Party.Name "P", BaseRole.Name "R" and a range that prints as "X", the
        /// result is "P, R, X".
        /// </summary>
        public override string ToString()
        {
            string effectivity = Effectivity != null ? Effectivity.ToString() : String.Empty;
            // A null Party or BaseRole throws a NullReferenceException here.
            return string.Format("{0}, {1}, {2}", Party.Name, BaseRole.Name, effectivity);
        }

        #region Methods relating to the Trainer role subtype

        /// <summary>
        /// Records that this trainer role offers the training and returns the new OffersTrainings
        /// row. It throws a ValidationException if BaseRole is not a RoleTrainer, or if an active
        /// offer of an equal training already exists.
        /// </summary>
        public OffersTrainings AddOffersTraining(Training training)
        {
            // The is test is false for a null BaseRole, so a role without a BaseRole also throws
            // here.
            if (!(BaseRole is RoleTrainer))
            {
                throw new DordaDor.SkillCon.ValidationException(ErrorMessages.SE_PersonIsNotOfRoleTrainer);
            }

            // FirstOrDefault checks that the filtered list has at least one active offer; if it
            // has none, the duplicate search is skipped.
            if (OffersTrainings != null && OffersTrainings.FirstOrDefault() != null)
            {
                IEnumerable<OffersTrainings> activeTrainer = OffersTrainings.Where(ot => ot.Training.Equals(training));
                if (activeTrainer.FirstOrDefault() != null)
                {
                    // The message is the resource text followed directly by training.ID, with no
                    // separator.
                    throw new DordaDor.SkillCon.ValidationException(ErrorMessages.SE_TrainerRoleHasAlreadyOfferedTheTraining + training.ID);
                }
            }

            // The new row is created in this entity's own manager, the same one its other links
            // live in.
            OffersTrainings offersTraining = DomainModel.OffersTrainings.Create(EntityAspect.EntityManager, this, training);

            return offersTraining;
        }

        /// <summary>
        /// Returns the first active offer whose Training equals the argument, or null if there is
        /// none. It throws a ValidationException for a role that is not a trainer. Both return
        /// statements yield the same value.
        /// </summary>
        public OffersTrainings GetOfferedTraining(Training training)
        {
            if (!(BaseRole is RoleTrainer))
            {
                throw new DordaDor.SkillCon.ValidationException(ErrorMessages.SE_PersonIsNotOfRoleTrainer);
            }

            OffersTrainings offersTraining = null;

            if (OffersTrainings != null && OffersTrainings.FirstOrDefault() != null)
            {
                // Equality is decided by the Training's own Equals, called on each offer's
                // Training.
                IEnumerable<OffersTrainings> results = OffersTrainings.Where(ot => ot.Training.Equals(training));
                offersTraining = results.FirstOrDefault();

                if (offersTraining != null)
                {
                    return offersTraining;
                }
            }

            return offersTraining;
        }



        /// <summary>
        /// Returns true when an active offer of an equal training exists, using the same search as
        /// GetOfferedTraining.
        /// </summary>
        public bool HasOfferedTraining(Training training)
        {
            if (!(BaseRole is RoleTrainer))
            {
                throw new DordaDor.SkillCon.ValidationException(ErrorMessages.SE_PersonIsNotOfRoleTrainer);
            }

            if (OffersTrainings != null && OffersTrainings.FirstOrDefault() != null)
            {
                IEnumerable<OffersTrainings> results = OffersTrainings.Where(ot => ot.Training.Equals(training));

                if (results.FirstOrDefault() != null)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Lists the trainings of all active offers, in list order. When there are none, it returns
        /// a new empty list rather than null.
        /// </summary>
        public IList<Training> GetOfferedTrainings()
        {
            if (!(BaseRole is RoleTrainer))
            {
                throw new DordaDor.SkillCon.ValidationException(ErrorMessages.SE_PersonIsNotOfRoleTrainer);
            }
            IList<Training> offeredTrainings = new List<Training>();

            // The projection is deferred and is enumerated twice: once by FirstOrDefault and again
            // by ToList.
            IEnumerable<Training> results = OffersTrainings.Select(ot => ot.Training);

            if (results.FirstOrDefault() != null)
            {
                offeredTrainings = results.ToList();
            }

            return offeredTrainings;
        }

        #endregion


        #region Methods relating to the Trainee role subtype

        /// <summary>
        /// Adds the given employee as trainee of this party role.
        /// </summary>
        /// <param name="trainee">The employee to add as trainee.</param>
        /// <returns>AsTrainee</returns>
        public AsTrainee AddEmployeeAsTrainee(Employee trainee)
        {
            if (!(BaseRole is RoleTrainee))
            {
                throw new DordaDor.SkillCon.ValidationException(ErrorMessages.SE_PersonIsNotOfRoleTrainee);
            }
            // The link row is created in this entity's manager by AsTrainee.Create, which receives
            // both this role and the employee. A BaseRole that is null or not a RoleTrainee has
            // already thrown above.
            AsTrainee asTrainee = AsTrainee.Create(EntityAspect.EntityManager, this, trainee);

            return asTrainee;
        }

        /// <summary>
        /// Returns the first active assignment whose Employee equals the argument, or null. It
        /// throws a ValidationException unless BaseRole is a RoleTrainee.
        /// </summary>
        public AsTrainee GetEmployeeAsTrainee(Employee employee)
        {
            if (!(BaseRole is RoleTrainee))
            {
                throw new DordaDor.SkillCon.ValidationException(ErrorMessages.SE_PersonIsNotOfRoleTrainee);
            }
            AsTrainee asTrainee = null;

            if (AsTrainees != null && AsTrainees.FirstOrDefault() != null)
            {
                IEnumerable<AsTrainee> results = AsTrainees.Where(at => at.Employee.Equals(employee));
                asTrainee = results.FirstOrDefault();

                if (asTrainee != null)
                {
                    return asTrainee;
                }
            }

            return asTrainee;
        }

        /// <summary>
        /// Lists the employees of all active assignments, in list order. When there are none, it
        /// returns a new empty list.
        /// </summary>
        public IList<Employee> GetEmployeeAsTrainees()
        {
            if (!(BaseRole is RoleTrainee))
            {
                throw new DordaDor.SkillCon.ValidationException(ErrorMessages.SE_PersonIsNotOfRoleTrainee);
            }
            IList<Employee> asTrainees = new List<Employee>();

            IEnumerable<Employee> results = AsTrainees.Select(at => at.Employee);

            if (results.FirstOrDefault() != null)
            {
                asTrainees = results.ToList();
            }

            return asTrainees;
        }


        #endregion

        #region Overriden methods from base classes

        /// <summary>
        /// Deletes the related trainee assignments and marks this party role as deleted.
        /// </summary>
        protected override void Delete() {
            // AsTrainees is already filtered, so only active assignments are deleted here.
            // Inactive ones stay as they are, and OffersTrainings are not touched.
            if (AsTrainees != null && AsTrainees.FirstOrDefault() != null)
            {
                foreach (var at in AsTrainees)
                {
                    // Marks each assignment as deleted in its manager; the change reaches the
                    // store only when the manager saves.
                    at.EntityAspect.Delete();
                }
            }

            // The role itself is not removed: it stays in the manager, and only its Status changes
            // to Deleted.
            this.Status = (int)EntityStatus.Deleted;
        }
        #endregion

        #region Validation of collections

        /// <summary>
        /// Runs after each read of OffersTrainings and replaces the returned list with a new
        /// RelatedEntityList holding only the items for which BaseEntity.IsActive returns true.
        /// Example: three offers, one of them inactive, yield a list of two.
        /// </summary>
        [AfterGet("OffersTrainings")]
        public void AfterGetOffersTrainings(NavigationEntityPropertyGetInterceptorArgs<PartyRole, RelatedEntityList<OffersTrainings>> args)
        {
            if (args != null)
            {
                // Reusing the original ListReference keeps the filtered list tied to the same
                // relation. A null args or null value is passed through unchanged.
                if (args.Value != null)
                {
                    // Get result.
                    List<OffersTrainings> offersTrainings = args.Value.Where(BaseEntity.IsActive<OffersTrainings>).ToList();

                    // Store ListReference.
                    ListEntityReference<OffersTrainings> reference = args.Value.ListReference;

                    // Create new RelatedEntityList.
                    RelatedEntityList<OffersTrainings> resultEntity = new RelatedEntityList<OffersTrainings>(offersTrainings, reference);

                    // Assign RelatedEntityList.
                    args.Value = resultEntity;
                }
            }
        }

        /// <summary>
        /// Applies the same filtering to AsTrainees. Delete and the trainee methods rely on it, so
        /// they never see inactive assignments.
        /// </summary>
        [AfterGet("AsTrainees")]
        public void AfterGetAsTrainees(NavigationEntityPropertyGetInterceptorArgs<PartyRole, RelatedEntityList<AsTrainee>> args)
        {
            if (args != null)
            {
                // A null value is left as it is; otherwise the reader receives a new list on each
                // access.
                if (args.Value != null)
                {
                    // Get result.
                    List<AsTrainee> asTrainees = args.Value.Where(BaseEntity.IsActive<AsTrainee>).ToList();

                    // Store ListReference.
                    ListEntityReference<AsTrainee> reference = args.Value.ListReference;

                    // Create new RelatedEntityList.
                    RelatedEntityList<AsTrainee> resultEntity = new RelatedEntityList<AsTrainee>(asTrainees, reference);

                    // Assign RelatedEntityList.
                    args.Value = resultEntity;
                }
            }
        }

        #endregion
    }
}
