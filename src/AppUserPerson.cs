#region

using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using DomainModelAuditTrail;
using DordaDor;
using DordaDor.Security;
using DordaDor.SkillCon;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using MessageStrings = DomainModel.Resources.ErrorMessages;
using ValidationException = DordaDor.SkillCon.ValidationException;

#endregion

namespace DomainModel
{
    /// <summary>
    ///   Links an <see cref = "AppUser" /> to a <see cref = "Person" />.
    /// </summary>
    /// <remarks>
    ///   The IdeaBlade EntityModel tool-kit is a powerful, flexible persistence framework.
    ///   Read more about it at <see href="http://drc/w/Jump.aspx?content=Entity-Model-Overview" />.
    /// </remarks>
    [IdeaBlade.EntityModel.DataSourceKeyNameAttribute("DataModelSkillConContext")]
    [System.Runtime.Serialization.DataContract(IsReference = true)]
    [global::IdeaBlade.EntityModel.DefaultEntitySetNameAttribute("DataModelSkillConContext.AppUserPersons")]
    public class AppUserPerson : BaseEntity
    {
        /// <summary>
        /// This builds a property path string from a lambda. For example, aup =&gt; aup.Person
        /// gives "Person". The audit code uses these paths so that renaming a property is caught at
        /// compile time instead of leaving a stale string.
        /// </summary>
        public static string PathFor(Expression<Func<AppUserPerson, Object>> expr)
        {
            return PropertyPath.For(expr);
        }
		// EntityPropertyNames class, instance properties
		
		#region Entity Property: InternalId

        /// <summary>
        ///   Holds meta-data about the <see cref = "InternalId" /> property of <see cref = "AppUserPerson" />.
        /// </summary>
        public partial class PropertyMetadata
        {
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<AppUserPerson, System.Guid> 
				InternalId = new DataEntityProperty<AppUserPerson, System.Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
            
        }

		/// <summary>
		///   Holds the names of the entity properties of the <see cref = "AppUserPerson" /> entity type.
		/// </summary>
		/// <remarks>
		///   This class is useful when you want to reference entity property names in 
		///   dynamic queries, property paths or expressions.
		/// </remarks>
		public partial class EntityPropertyNames : Entity.EntityPropertyNames {
			
            public const string InternalId = "InternalId";
		}

		/// <summary>
		///   Gets or sets the <see cref = "Guid" /> value of the "InternalId" property of an instance of <see cref = "AppUserPerson" />.
		/// </summary>
		/// <value>
		///   The <see cref = "Guid" />.
		/// </value>
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName="AppUserPerson_InternalId")]
        [DataMember]
        [Display(Name = "InternalId", AutoGenerateField=true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Key]
		public System.Guid InternalId {
		   get { return PropertyMetadata.InternalId.GetValue(this); }
		   set { PropertyMetadata.InternalId.SetValue(this, value); }
		}
		
		#endregion
		
		#region Entity Property: AppUserId

        /// <summary>
        ///   Holds meta-data about the <see cref = "AppUserId" /> property of <see cref = "AppUserPerson" />.
        /// </summary>
        public partial class PropertyMetadata
        {
            /// <summary>
            /// AppUserId is the foreign key behind the AppUser navigation. Changing either one
            /// keeps the other in step through the framework's relation metadata.
            /// </summary>
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<AppUserPerson, System.Guid> 
                AppUserId = new DataEntityProperty<AppUserPerson, System.Guid>("AppUserId", false, false, ConcurrencyStrategy.None, false, "AppUser", true);
            
        }

		/// <summary>
		///   Holds the names of the entity properties of the <see cref = "AppUserPerson" /> entity type.
		/// </summary>
		/// <remarks>
		///   This class is useful when you want to reference entity property names in 
		///   dynamic queries, property paths or expressions.
		/// </remarks>
		public partial class EntityPropertyNames : Entity.EntityPropertyNames {
			
            public const string AppUserId = "AppUserId";
		}

		/// <summary>
		///   Gets or sets the <see cref = "Guid" /> value of the "AppUserId" property of an instance of <see cref = "AppUserPerson" />.
		/// </summary>
		/// <value>
		///   The <see cref = "Guid" />.
		/// </value>
        [Bindable(false)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName="AppUserPerson_AppUserId")]
        [DataMember]
        [Display(Name = "AppUserId", AutoGenerateField=false)]
		public System.Guid AppUserId {
		   get { return PropertyMetadata.AppUserId.GetValue(this); }
		   set { PropertyMetadata.AppUserId.SetValue(this, value); }
		}
		
		#endregion
		
		#region Entity Property: PersonId

        /// <summary>
        ///   Holds meta-data about the <see cref = "PersonId" /> property of <see cref = "AppUserPerson" />.
        /// </summary>
        public partial class PropertyMetadata
        {
            /// <summary>
            /// PersonId is the foreign key behind the Person navigation. Setting the Guid directly
            /// does not run the BeforeSetPerson interceptor, which guards only the navigation
            /// property.
            /// </summary>
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<AppUserPerson, System.Guid> 
                PersonId = new DataEntityProperty<AppUserPerson, System.Guid>("PersonId", false, false, ConcurrencyStrategy.None, false, "Person", true);
            
        }

		/// <summary>
		///   Holds the names of the entity properties of the <see cref = "AppUserPerson" /> entity type.
		/// </summary>
		/// <remarks>
		///   This class is useful when you want to reference entity property names in 
		///   dynamic queries, property paths or expressions.
		/// </remarks>
		public partial class EntityPropertyNames : Entity.EntityPropertyNames {
			
            public const string PersonId = "PersonId";
		}

		/// <summary>
		///   Gets or sets the <see cref = "Guid" /> value of the "PersonId" property of an instance of <see cref = "AppUserPerson" />.
		/// </summary>
		/// <value>
		///   The <see cref = "Guid" />.
		/// </value>
        [Bindable(false)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName="AppUserPerson_PersonId")]
        [DataMember]
        [Display(Name = "PersonId", AutoGenerateField=false)]
		public System.Guid PersonId {
		   get { return PropertyMetadata.PersonId.GetValue(this); }
		   set { PropertyMetadata.PersonId.SetValue(this, value); }
		}
		
		#endregion
		
		#region Entity Property: Status

        /// <summary>
        ///   Holds meta-data about the <see cref = "Status" /> property of <see cref = "AppUserPerson" />.
        /// </summary>
        public partial class PropertyMetadata
        {
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<AppUserPerson, System.Int32> 
			    Status = new DataEntityProperty<AppUserPerson, System.Int32>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
            
        }

		/// <summary>
		///   Holds the names of the entity properties of the <see cref = "AppUserPerson" /> entity type.
		/// </summary>
		/// <remarks>
		///   This class is useful when you want to reference entity property names in 
		///   dynamic queries, property paths or expressions.
		/// </remarks>
		public partial class EntityPropertyNames : Entity.EntityPropertyNames {
			
            public const string Status = "Status";
		}

		/// <summary>
		///   Gets or sets the <see cref = "Int32" /> value of the "Status" property of an instance of <see cref = "AppUserPerson" />.
		/// </summary>
		/// <value>
		///   The <see cref = "Int32" />.
		/// </value>
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName="AppUserPerson_Status")]
        [DataMember]
        [Display(Name = "Status", AutoGenerateField=true)]
        [Bindable(true, BindingDirection.TwoWay)]
		public System.Int32 Status {
		   // Status stores the integer form of EntityStatus, with Normal for an active link and
		   // Deleted for a removed one. The queries and the audit code compare against these
		   // values.
		   get { return PropertyMetadata.Status.GetValue(this); }
		   set { PropertyMetadata.Status.SetValue(this, value); }
		}
		
		#endregion
		
		#region Entity Property: RowVersion

        /// <summary>
        ///   Holds meta-data about the <see cref = "RowVersion" /> property of <see cref = "AppUserPerson" />.
        /// </summary>
        public partial class PropertyMetadata
        {
            /// <summary>
            /// The framework increments RowVersion on each save and compares it with the stored
            /// value. A save made from an out-of-date copy of the link is therefore rejected, not
            /// silently overwritten.
            /// </summary>
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<AppUserPerson, System.Int32> 
                RowVersion = new DataEntityProperty<AppUserPerson, System.Int32>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
            
        }

		/// <summary>
		///   Holds the names of the entity properties of the <see cref = "AppUserPerson" /> entity type.
		/// </summary>
		/// <remarks>
		///   This class is useful when you want to reference entity property names in 
		///   dynamic queries, property paths or expressions.
		/// </remarks>
		public partial class EntityPropertyNames : Entity.EntityPropertyNames {
			
            public const string RowVersion = "RowVersion";
		}

		/// <summary>
		///   Gets or sets the <see cref = "Int32" /> value of the "RowVersion" property of an instance of <see cref = "AppUserPerson" />.
		/// </summary>
		/// <value>
		///   The <see cref = "Int32" />.
		/// </value>
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
        [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
        [RequiredValueVerifier(ErrorMessageResourceName="AppUserPerson_RowVersion")]
        [DataMember]
        [Display(Name = "RowVersion", AutoGenerateField=true)]
        [Bindable(true, BindingDirection.TwoWay)]
		public System.Int32 RowVersion {
		   get { return PropertyMetadata.RowVersion.GetValue(this); }
		   // RowVersion is normally left to the framework. Setting it by hand changes the value
		   // used for the concurrency comparison on the next save.
		   set { PropertyMetadata.RowVersion.SetValue(this, value); }
		}
		
		#endregion
		
		#region Entity Property: CreatedBy

        /// <summary>
        ///   Holds meta-data about the <see cref = "CreatedBy" /> property of <see cref = "AppUserPerson" />.
        /// </summary>
        public partial class PropertyMetadata
        {
            /// <summary>
            /// The audit fields are optional and limited to 150 characters by their verifiers. A
            /// longer value fails validation when the entity is saved.
            /// </summary>
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<AppUserPerson, System.String> 
                CreatedBy = new DataEntityProperty<AppUserPerson, System.String>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
            
        }

		/// <summary>
		///   Holds the names of the entity properties of the <see cref = "AppUserPerson" /> entity type.
		/// </summary>
		/// <remarks>
		///   This class is useful when you want to reference entity property names in 
		///   dynamic queries, property paths or expressions.
		/// </remarks>
		public partial class EntityPropertyNames : Entity.EntityPropertyNames {
			
            public const string CreatedBy = "CreatedBy";
		}

		/// <summary>
		///   Gets or sets the <see cref = "String" /> value of the "CreatedBy" property of an instance of <see cref = "AppUserPerson" />.
		/// </summary>
		/// <value>
		///   The <see cref = "String" />.
		/// </value>
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
        [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="AppUserPerson_CreatedBy")]
        [DataMember]
        [Display(Name = "CreatedBy", AutoGenerateField=true)]
        [Bindable(true, BindingDirection.TwoWay)]
		public System.String CreatedBy {
		   get { return PropertyMetadata.CreatedBy.GetValue(this); }
		   set { PropertyMetadata.CreatedBy.SetValue(this, value); }
		}
		
		#endregion
		
		#region Entity Property: CreatedOn

        /// <summary>
        ///   Holds meta-data about the <see cref = "CreatedOn" /> property of <see cref = "AppUserPerson" />.
        /// </summary>
        public partial class PropertyMetadata
        {
            /// <summary>
            /// These timestamps may be null, as for a link that has not been saved yet.
            /// </summary>
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<AppUserPerson, System.Nullable<System.DateTime>> 
                CreatedOn = new DataEntityProperty<AppUserPerson, System.Nullable<System.DateTime>>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
            
        }

		/// <summary>
		///   Holds the names of the entity properties of the <see cref = "AppUserPerson" /> entity type.
		/// </summary>
		/// <remarks>
		///   This class is useful when you want to reference entity property names in 
		///   dynamic queries, property paths or expressions.
		/// </remarks>
		public partial class EntityPropertyNames : Entity.EntityPropertyNames {
			
            public const string CreatedOn = "CreatedOn";
		}

		/// <summary>
		///   Gets or sets the <see cref = "Nullable{DateTime}" /> value of the "CreatedOn" property of an instance of <see cref = "AppUserPerson" />.
		/// </summary>
		/// <value>
		///   The <see cref = "Nullable{DateTime}" />.
		/// </value>
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
        [DataMember]
        [Display(Name = "CreatedOn", AutoGenerateField=true)]
        [Bindable(true, BindingDirection.TwoWay)]
		public System.Nullable<System.DateTime> CreatedOn {
		   get { return PropertyMetadata.CreatedOn.GetValue(this); }
		   set { PropertyMetadata.CreatedOn.SetValue(this, value); }
		}
		
		#endregion
		
		#region Entity Property: LastModifiedBy

        /// <summary>
        ///   Holds meta-data about the <see cref = "LastModifiedBy" /> property of <see cref = "AppUserPerson" />.
        /// </summary>
        public partial class PropertyMetadata
        {
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<AppUserPerson, System.String> 
                LastModifiedBy = new DataEntityProperty<AppUserPerson, System.String>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
            
        }

		/// <summary>
		///   Holds the names of the entity properties of the <see cref = "AppUserPerson" /> entity type.
		/// </summary>
		/// <remarks>
		///   This class is useful when you want to reference entity property names in 
		///   dynamic queries, property paths or expressions.
		/// </remarks>
		public partial class EntityPropertyNames : Entity.EntityPropertyNames {
			
            public const string LastModifiedBy = "LastModifiedBy";
		}

		/// <summary>
		///   Gets or sets the <see cref = "String" /> value of the "LastModifiedBy" property of an instance of <see cref = "AppUserPerson" />.
		/// </summary>
		/// <value>
		///   The <see cref = "String" />.
		/// </value>
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
        [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="AppUserPerson_LastModifiedBy")]
        [DataMember]
        [Display(Name = "LastModifiedBy", AutoGenerateField=true)]
        [Bindable(true, BindingDirection.TwoWay)]
		public System.String LastModifiedBy {
		   get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
		   set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
		}
		
		#endregion
		
		#region Entity Property: LastModifiedOn

        /// <summary>
        ///   Holds meta-data about the <see cref = "LastModifiedOn" /> property of <see cref = "AppUserPerson" />.
        /// </summary>
        public partial class PropertyMetadata
        {
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<AppUserPerson, System.Nullable<System.DateTime>> 
                LastModifiedOn = new DataEntityProperty<AppUserPerson, System.Nullable<System.DateTime>>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
            
        }

		/// <summary>
		///   Holds the names of the entity properties of the <see cref = "AppUserPerson" /> entity type.
		/// </summary>
		/// <remarks>
		///   This class is useful when you want to reference entity property names in 
		///   dynamic queries, property paths or expressions.
		/// </remarks>
		public partial class EntityPropertyNames : Entity.EntityPropertyNames {
			
            public const string LastModifiedOn = "LastModifiedOn";
		}

		/// <summary>
		///   Gets or sets the <see cref = "Nullable{DateTime}" /> value of the "LastModifiedOn" property of an instance of <see cref = "AppUserPerson" />.
		/// </summary>
		/// <value>
		///   The <see cref = "Nullable{DateTime}" />.
		/// </value>
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
        [DataMember]
        [Display(Name = "LastModifiedOn", AutoGenerateField=true)]
        [Bindable(true, BindingDirection.TwoWay)]
		public System.Nullable<System.DateTime> LastModifiedOn {
		   get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
		   set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
		}
		
		#endregion
		
		#region Entity Property: CreatedByEmployee

        /// <summary>
        ///   Holds meta-data about the <see cref = "CreatedByEmployee" /> property of <see cref = "AppUserPerson" />.
        /// </summary>
        public partial class PropertyMetadata
        {
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<AppUserPerson, System.String> 
                CreatedByEmployee = new DataEntityProperty<AppUserPerson, System.String>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
            
        }

		/// <summary>
		///   Holds the names of the entity properties of the <see cref = "AppUserPerson" /> entity type.
		/// </summary>
		/// <remarks>
		///   This class is useful when you want to reference entity property names in 
		///   dynamic queries, property paths or expressions.
		/// </remarks>
		public partial class EntityPropertyNames : Entity.EntityPropertyNames {
			
            public const string CreatedByEmployee = "CreatedByEmployee";
		}

		/// <summary>
		///   Gets or sets the <see cref = "String" /> value of the "CreatedByEmployee" property of an instance of <see cref = "AppUserPerson" />.
		/// </summary>
		/// <value>
		///   The <see cref = "String" />.
		/// </value>
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
        [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="AppUserPerson_CreatedByEmployee")]
        [DataMember]
        [Display(Name = "CreatedByEmployee", AutoGenerateField=true)]
        [Bindable(true, BindingDirection.TwoWay)]
		public System.String CreatedByEmployee {
		   get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
		   set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
		}
		
		#endregion
		
		#region Entity Property: LastModifiedByEmployee

        /// <summary>
        ///   Holds meta-data about the <see cref = "LastModifiedByEmployee" /> property of <see cref = "AppUserPerson" />.
        /// </summary>
        public partial class PropertyMetadata
        {
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<AppUserPerson, System.String> 
                LastModifiedByEmployee = new DataEntityProperty<AppUserPerson, System.String>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
            
        }

		/// <summary>
		///   Holds the names of the entity properties of the <see cref = "AppUserPerson" /> entity type.
		/// </summary>
		/// <remarks>
		///   This class is useful when you want to reference entity property names in 
		///   dynamic queries, property paths or expressions.
		/// </remarks>
		public partial class EntityPropertyNames : Entity.EntityPropertyNames {
			
            public const string LastModifiedByEmployee = "LastModifiedByEmployee";
		}

		/// <summary>
		///   Gets or sets the <see cref = "String" /> value of the "LastModifiedByEmployee" property of an instance of <see cref = "AppUserPerson" />.
		/// </summary>
		/// <value>
		///   The <see cref = "String" />.
		/// </value>
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
        [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="AppUserPerson_LastModifiedByEmployee")]
        [DataMember]
        [Display(Name = "LastModifiedByEmployee", AutoGenerateField=true)]
        [Bindable(true, BindingDirection.TwoWay)]
		public System.String LastModifiedByEmployee {
		   get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
		   set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
		}
		
		#endregion
		
		#region Navigation Property: AppUser

        /// <summary>
        ///   Holds meta-data about the <see cref = "AppUser" /> navigation property of <see cref = "AppUserPerson" />.
        /// </summary>
        public partial class PropertyMetadata
        {
            /// <summary>
            /// The new modifier hides a member with the same name inherited from the base metadata
            /// class. Code that reaches PropertyMetadata through the base type will not see this
            /// property.
            /// </summary>
            public new static readonly IdeaBlade.EntityModel.NavigationScalarEntityProperty<AppUserPerson, AppUser> 
                AppUser = new NavigationScalarEntityProperty<AppUserPerson, AppUser>("AppUser", true, "FK_AppUserPerson_AppUser", QueryDirection.ToRole2, true);
            
        }

		/// <summary>
		///   Holds the names of the properties of the <see cref = "AppUserPerson" /> entity type.
		/// </summary>
		/// <remarks>
		///   This class is useful when you want to reference entity property names in 
		///   dynamic queries, property paths or expressions.
		/// </remarks>
		public partial class EntityPropertyNames : Entity.EntityPropertyNames {
			
            /// <summary>
            /// These constants must match the property names exactly. Dynamic queries and
            /// interceptor attributes such as BeforeSet("Person") look properties up by this text.
            /// </summary>
            public new const string AppUser = "AppUser";
		}

		/// <summary>
		///   Gets or sets the <see cref = "AppUser" /> value of the "AppUser" navigation property of an instance of <see cref = "AppUserPerson" />.
		/// </summary>
		/// <value>
		///   The <see cref = "AppUser" />.
		/// </value>
        [Bindable(false)]
        [DataMember]
        [Display(Name = "AppUser", AutoGenerateField=false)]
		public AppUser AppUser {
			 get {
			    return PropertyMetadata.AppUser.GetValue(this);
			 }
			 set {
			    // Unlike Person, the user side has no interceptor here, so the same user can be
			    // given several links.
			    PropertyMetadata.AppUser.SetValue(this, value);
			 }
		}
		
		#endregion
		
		#region Navigation Property: Person

        /// <summary>
        ///   Holds meta-data about the <see cref = "Person" /> navigation property of <see cref = "AppUserPerson" />.
        /// </summary>
        public partial class PropertyMetadata
        {
            public new static readonly IdeaBlade.EntityModel.NavigationScalarEntityProperty<AppUserPerson, Person> 
                Person = new NavigationScalarEntityProperty<AppUserPerson, Person>("Person", true, "FK_AppUserPerson_Person", QueryDirection.ToRole2, true);
            
        }

		/// <summary>
		///   Holds the names of the properties of the <see cref = "AppUserPerson" /> entity type.
		/// </summary>
		/// <remarks>
		///   This class is useful when you want to reference entity property names in 
		///   dynamic queries, property paths or expressions.
		/// </remarks>
		public partial class EntityPropertyNames : Entity.EntityPropertyNames {
			
            public new const string Person = "Person";
		}

		/// <summary>
		///   Gets or sets the <see cref = "Person" /> value of the "Person" navigation property of an instance of <see cref = "AppUserPerson" />.
		/// </summary>
		/// <value>
		///   The <see cref = "Person" />.
		/// </value>
        [Bindable(false)]
        [DataMember]
        [Display(Name = "Person", AutoGenerateField=false)]
		public Person Person {
			 get {
			    return PropertyMetadata.Person.GetValue(this);
			 }
			 set {
			    // Assigning through this setter triggers BeforeSetPerson, which may cancel the
			    // assignment and throw when the person is already linked to another user.
			    PropertyMetadata.Person.SetValue(this, value);
			 }
		}
		
		#endregion

        #region Factory method

        /// <summary>
        ///   Creates an entity of type <see cref="AppUserPerson" />.
        /// </summary>
        /// <returns>
        ///   A <see cref="AppUserPerson" />.
        /// </returns>
        public static AppUserPerson Create(EntityManager manager, AppUser appUser, Person person)
        {
            // Validation runs first so that null arguments, a manager of the wrong type, or an
            // already linked person throw before CreateEntity is called.
            ValidateCreate(manager, appUser, person);

            var toReturn = manager.CreateEntity<AppUserPerson>();
            // The key is generated on the client, so the link can be referenced before it is
            // saved.
            toReturn.InternalId = Guid.NewGuid();
            // The related entities are resolved into this manager before they are assigned.
            // Entities from another manager could not be attached to the new link. Assigning
            // Person here also runs the BeforeSetPerson interceptor.
            toReturn.AppUser = ResolveEntity(appUser, manager);
            toReturn.Person = ResolveEntity(person, manager);
            // New links always start in the Normal status. GetLinkedAppUser only finds users whose
            // first link has that status.
            toReturn.Status = (int) EntityStatus.Active;

            // The entity is added to the manager only after its key, both navigations and its
            // status are set, so it never sits in the cache half-filled.
            toReturn.EntityAspect.AddToManager();
            return toReturn;
        }

        /// <summary>
        /// Returns the active employee or API-admin user whose first link points to the given
        /// person. Returns null for a null or null-entity person, and also when no such user
        /// exists.
        /// </summary>
        public static AppUser GetLinkedAppUser(EntityManager manager, Person person)
        {
            // A null-entity person is treated like null, so no query is sent for it.
            if (IsNullEntity(person))
            {
                return null;
            }

            // Only the first link of each user is examined. A user with several links is matched
            // by the first one alone, and that link must have the Normal status as well as point
            // to the person.
            AppUser toReturn =
                manager.GetQuery<AppUser>()
                    .Where(u => u != null && u.Status == (int) EntityStatus.Active)
                    .Where(u => u.UserType == AppUserType.Employee || u.UserType == AppUserType.ApiAdmin)
                    .Where(
                        u => u.AppUserPersons.FirstOrDefault() != null
                             && u.AppUserPersons.FirstOrDefault().Status == (int) EntityStatus.Active)
                    .Where(u => u.AppUserPersons.FirstOrDefault().Person.InternalId == person.InternalId)
                    .FirstOrDefault();

            return toReturn;
        }

        #endregion

        #region BaseEntity Overrides

        /// <summary>
        /// Soft delete is switched off here in favour of the Delete override below, which marks the
        /// link by setting Status to Deleted.
        /// </summary>
        protected override bool SoftDeleteApplicable
        {
            get
            {
                return false;
            }
        }
        #region Overrides of BaseEntity

        /// <summary>
        /// Returns the status of this entity as a BaseEntity.EntityStatus enumerated type.
        /// </summary>
        /// <returns>BaseEntity.EntityStatus enumerated value</returns>
        public override BaseEntity.EntityStatus GetEntityStatus()
        {
            // Status holds the integer value of BaseEntity.EntityStatus. A value with no matching
            // member is still cast without error and yields an unnamed enum value.
            BaseEntity.EntityStatus status = (BaseEntity.EntityStatus)Status;
            return status;
        }

        public override string ToString()
        {
            // The text takes the form "AppUserPerson: <user name>, <person full name>". It reads
            // both navigation properties, so the related entities are loaded or fetched when this
            // is called.
            string text = string.Format("{0}: {1}, {2}", GetType().Name, AppUser.Name, Person.FullName);
            return text;
        }

        #endregion

        /// <summary>
        /// Deleting a link only changes its Status to Deleted; the row is kept. The save then
        /// treats it as a modification, which OnLogAction deliberately leaves out of the audit
        /// trail.
        /// </summary>
        protected override void Delete()
        {
            Status = (int)EntityStatus.Deleted;
        }

        #endregion

        /// <summary>
        /// Provides log-related processing of this entity.
        /// </summary>
        /// <remarks>
        ///   This is the model-side in a client-server audit trail. When the new entity is saved, this OnLogAction method will be invoked to create a new Action
        ///   that will in-turn be associated with an AuditTrail unit-of-work.
        /// </remarks>
        /// <param name="em">EntityManager</param>
        /// <param name="user">UserIdentity</param>
        /// <param name="dateTimeStamp">The exact date/time that should be reflected on the audit trail for all actions.</param>
        protected override void OnLogAction(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp)
        {
            // The state is read before logging. OnLogAction runs at save time, while the entity
            // still carries its pending change.
            EntityState entityState = EntityAspect.EntityState;
            switch (entityState)
            {
                // A new link is logged as created, with the link, the user and the person attached
                // so the entry can be found from any of the three.
                case EntityState.Added:
                    {
                        // Every action is stamped with the same dateTimeStamp passed in, so all
                        // actions from one save line up in time.
                        auAction auAct = new AuditTrailLogger(em).LogAction(
                            AuditActionCategoryID.UserSecurity,
                            AuditActionID.AppUserPersonLinkCreated, 
                            this, 
                            AppUser, 
                            Person,
                            user.Name,
                            dateTimeStamp);
                        AddLogDetail(em, auAct);
                    }
                    break;
                case EntityState.Modified:

                    // A link marked as deleted is not logged as a modification.
                    var entityStatus = GetEntityStatus();
                    // A Deleted status means the link was removed through Delete. That is a status
                    // change rather than an edit of the person, so no modification entry is
                    // written for it.
                    if (entityStatus == EntityStatus.Deleted)
                        return;

                    // Every edit that reaches this point is logged under the link-modified action,
                    // whichever fields changed.
                    string actionID = AuditActionID.AppUserPersonLinkModified;
                    // This starts as null, and LogEdited may set it through the ref parameter to
                    // the action it created or reused.
                    auAction onExistingAct = null;

                    // The foreign-key logger compares the old and new PersonId, and it records the
                    // person's FullName as readable text rather than the raw Guid.
                    AuditForeignKeyLogger logger = new AuditForeignKeyLogger(this, AppUser, Person);
                    logger.LogEdited<Person>(
                        em,
                        user.Name,
                        dateTimeStamp,
                        AuditActionCategoryID.UserSecurity,
                        actionID,
                        PropertyMetadata.PersonId,
                        PathFor(aup => aup.Person),
                        "FullName",
                        ref onExistingAct
                    );
                    break;
                // This branch covers entities that are physically removed from the store. Links
                // removed through Delete reach the Modified branch instead, because Delete only
                // sets Status.
                case EntityState.Deleted:
                    {
                        auAction auAct = new AuditTrailLogger(em).LogAction(
                            AuditActionCategoryID.UserSecurity,
                            AuditActionID.AppUserPersonLinkRemoved, 
                            this, 
                            AppUser, 
                            Person,
                            user.Name,
                            dateTimeStamp);
                        AddLogDetail(em, auAct);
                    }
                    break;
            }
        }

        /// <summary>
        /// Each audit action gets two detail rows: the person's full name and the user's name.
        /// Neither has an old value, because both describe the link as it stands.
        /// </summary>
        private void AddLogDetail(DomainModelAuditTrailEntityManager em, auAction auAct)
        {
            // The details are read from the navigation properties, since the PersonId foreign key
            // may not be set yet when Person was assigned via navigation.
            auAct.AddDetail(em, PathFor(e => e.Person), null, Person.FullName);
            // The user detail is written second, after the person. Consumers that read the details
            // in order will see them in that sequence.
            auAct.AddDetail(em, PathFor(e => e.AppUser), null, AppUser.Name);
        }

        #region Interceptors

        /// <summary>
        /// The attribute argument must stay equal to the Person property name. If that property is
        /// renamed, the interceptor silently stops running.
        /// </summary>
        [BeforeSet("Person")]
        public void BeforeSetPerson(NavigationEntityPropertySetInterceptorArgs<AppUserPerson, Person> args)
        {
            Person toReturn = args.Value;
            // A person with no link collection, or whose first link is a null entity, is not yet
            // linked, so the assignment goes ahead unchanged.
            if (toReturn.AppUserPerson == null || IsNullEntity(toReturn.AppUserPerson.FirstOrDefault()))
            {
                return;
            }

            // Re-assigning the person this link already holds is allowed, because the existing
            // link's InternalId matches this one. Any other existing link means the person belongs
            // to another user.
            if (!toReturn.AppUserPerson.FirstOrDefault().InternalId.Equals(InternalId))
            {
                // The assignment is cancelled before throwing, so the navigation property keeps
                // its previous value even if a caller catches the exception.
                args.Cancel = true;

                throw new ValidationException(MessageStrings.SE_PersonIsAlreadyLinkedToExistingUser);
            }
        }

        #endregion

        #region Validation helper methods

        private static void ValidateCreate(EntityManager manager, AppUser appUser, Person person)
        {
            // Both ends of the link are required. A null user or person fails here before the
            // manager is examined.
            if (appUser == null || person == null)
            {
                throw new ArgumentNullException();
            }

            // Only a DomainModelEntityManager is accepted. Any other EntityManager subclass is
            // rejected, even though CreateEntity would work on it.
            var dmManager = manager as DomainModelEntityManager;
            if (dmManager == null)
            {
                throw new ArgumentException(MessageStrings.PE_ExpectedDomainModelEntityManager);
            }

            // This is the same one-person-one-user rule the Person setter interceptor enforces.
            // Checking it here rejects the request before any entity is created in the manager, so
            // a failed Create leaves nothing behind to discard.
            if (person.AppUserPerson != null && !IsNullEntity(person.AppUserPerson.FirstOrDefault()))
            {
                throw new ValidationException(MessageStrings.SE_PersonIsAlreadyLinkedToExistingUser);
            }
        }

        #endregion
    }
}
