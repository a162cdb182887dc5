namespace DomainModel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Runtime.Serialization;
    using DomainModelControlledDocuments;
    using DordaDor.SkillCon;
    using IdeaBlade.Core;
    using IdeaBlade.EntityModel;
    using IdeaBlade.Validation;
    using DomainModel.Resources;


    /// <summary>
    /// Entity type for RoleForEntity
    /// </summary>
    [IdeaBlade.EntityModel.DataSourceKeyNameAttribute("DataModelSkillConContext")]
    [DataContract(IsReference = true)]
    [DefaultEntitySetName("DataModelSkillConContext.wfRoleForEntities")]
    public class wfRoleForEntity : BaseEntity
    {
        /// <summary>
        /// Construct the property path for the specified property, given the end of the property path.
        /// </summary>
        public static string PathFor(System.Linq.Expressions.Expression<Func<wfRoleForEntity, object>> expr)
        {
            // Builds a property path string from a lambda, for example e => e.RoleId gives
            // "RoleId". This keeps query paths checked by the compiler.
            return PropertyPath.For<wfRoleForEntity>(expr);
        }

        /// <summary>
        /// Gets or sets the InternalId property value.
        /// </summary>
        [Key]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "InternalId", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "wfRoleForEntity_InternalId")]
        public System.Guid InternalId
        {
            get { return PropertyMetadata.InternalId.GetValue(this);  }
            set { PropertyMetadata.InternalId.SetValue(this, value); }
        }
        
        /// <summary>
        /// Gets or sets the AppUserId property value.
        /// </summary>
        [DataMember]
        [RequiredValueVerifier(ErrorMessageResourceName = "wfRoleForEntity_AppUserId")]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "AppUserId", AutoGenerateField = true)]
        public System.Guid AppUserId
        {
            get { return PropertyMetadata.AppUserId.GetValue(this);  }
            set { PropertyMetadata.AppUserId.SetValue(this, value); }
        }
        
        /// <summary>
        /// Gets or sets the PersonId property value.
        /// </summary>
        [DataMember]
        [RequiredValueVerifier(ErrorMessageResourceName = "wfRoleForEntity_PersonId")]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "PersonId", AutoGenerateField = true)]
        public System.Guid PersonId
        {
            get { return PropertyMetadata.PersonId.GetValue(this);  }
            set { PropertyMetadata.PersonId.SetValue(this, value); }
        }
        
        /// <summary>
        /// Gets or sets the RoleId property value.
        /// </summary>
        [DataMember]
        [RequiredValueVerifier(ErrorMessageResourceName = "wfRoleForEntity_RoleId")]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "RoleId", AutoGenerateField = true)]
        public System.Guid RoleId
        {
            get { return PropertyMetadata.RoleId.GetValue(this);  }
            set { PropertyMetadata.RoleId.SetValue(this, value); }
        }
        
        /// <summary>
        /// Gets or sets the EntityId property value.
        /// </summary>
        [DataMember]
        [RequiredValueVerifier(ErrorMessageResourceName = "wfRoleForEntity_EntityId")]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "EntityId", AutoGenerateField = true)]
        public System.Guid EntityId
        {
            get { return PropertyMetadata.EntityId.GetValue(this);  }
            set { PropertyMetadata.EntityId.SetValue(this, value); }
        }
        
        /// <summary>
        /// Gets or sets the EntityType property value.
        /// </summary>
        [DataMember]
        [StringLengthVerifier(MaxValue = 150, IsRequired = true, ErrorMessageResourceName = "wfRoleForEntity_EntityType")]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "EntityType", AutoGenerateField = true)]
        public string EntityType
        {
            get { return PropertyMetadata.EntityType.GetValue(this);  }
            set { PropertyMetadata.EntityType.SetValue(this, value); }
        }
        
        /// <summary>
        /// Gets or sets the IsDefault property value.
        /// </summary>
        [DataMember]
        [RequiredValueVerifier(ErrorMessageResourceName = "wfRoleForEntity_IsDefault")]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "IsDefault", AutoGenerateField = true)]
        public bool IsDefault
        {
            get { return PropertyMetadata.IsDefault.GetValue(this);  }
            set { PropertyMetadata.IsDefault.SetValue(this, value); }
        }
        
        /// <summary>
        /// Gets or sets the RowVersion property value.
        /// </summary>
        [DataMember]
        [RequiredValueVerifier(ErrorMessageResourceName = "wfRoleForEntity_RowVersion")]
        [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "RowVersion", AutoGenerateField = true)]
        public int RowVersion
        {
            get { return PropertyMetadata.RowVersion.GetValue(this);  }
            set { PropertyMetadata.RowVersion.SetValue(this, value); }
        }
        
        /// <summary>
        /// Gets or sets the RowStatus property value.
        /// </summary>
        [DataMember]
        [RequiredValueVerifier(ErrorMessageResourceName = "wfRoleForEntity_RowStatus")]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "RowStatus", AutoGenerateField = true)]
        public int RowStatus
        {
            get { return PropertyMetadata.RowStatus.GetValue(this);  }
            set { PropertyMetadata.RowStatus.SetValue(this, value); }
        }
        
        /// <summary>
        ///  Gets or sets the CreatedBy property value.
        /// </summary>
        [DataMember]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "wfRoleForEntity_CreatedBy")]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "CreatedBy", AutoGenerateField = true)]
        public string CreatedBy
        {
            get { return PropertyMetadata.CreatedBy.GetValue(this);  }
            set { PropertyMetadata.CreatedBy.SetValue(this, value); }
        }
        
        /// <summary>
        /// Gets or sets the CreatedOn property value.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "CreatedOn", AutoGenerateField = true)]
        public System.Nullable<System.DateTime> CreatedOn
        {
            get { return PropertyMetadata.CreatedOn.GetValue(this);  }
            set { PropertyMetadata.CreatedOn.SetValue(this, value); }
        }
        
        /// <summary>
        /// Gets or sets the LastModifiedBy property value.
        /// </summary>
        [DataMember]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "wfRoleForEntity_LastModifiedBy")]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "LastModifiedBy", AutoGenerateField = true)]
        public string LastModifiedBy
        {
            get { return PropertyMetadata.LastModifiedBy.GetValue(this);  }
            set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
        }
        
        /// <summary>
        /// Gets or sets the LastModifiedOn property value.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "LastModifiedOn", AutoGenerateField = true)]
        public System.Nullable<System.DateTime> LastModifiedOn
        {
            get { return PropertyMetadata.LastModifiedOn.GetValue(this);  }
            set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
        }
        
        /// <summary>
        /// Gets or sets the CreatedByEmployee property value.
        /// </summary>
        [DataMember]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "wfRoleForEntity_CreatedByEmployee")]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "CreatedByEmployee", AutoGenerateField = true)]
        public string CreatedByEmployee
        {
            get { return PropertyMetadata.CreatedByEmployee.GetValue(this);  }
            set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
        }
        
        /// <summary>
        /// Gets or sets the LastModifiedByEmployee property value.
        /// </summary>
        [DataMember]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "wfRoleForEntity_LastModifiedByEmployee")]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "LastModifiedByEmployee", AutoGenerateField = true)]
        public string LastModifiedByEmployee
        {
            get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this);  }
            set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
        }
        
      /// <summary>
      /// Create a new RoleForEntity entity.
      /// </summary>
      internal static wfRoleForEntity Create(EntityManager em, Guid userId, Guid personId, Guid roleId, Guid entityId, String entityType, Boolean isDefault)
      {
        // All four ids must be non-empty and entityType must be non-null and non-empty, or the
        // method throws ArgumentNullException with no parameter name. Duplicates and a second
        // default are not checked here; those rules are checked only in BeforeSave when the
        // manager saves.
        if (userId == Guid.Empty || personId == Guid.Empty || roleId == Guid.Empty || entityId == Guid.Empty || string.IsNullOrEmpty(entityType))
        {
          throw new ArgumentNullException();
        }
        
        // The entity is created by the manager and then filled in field by field, so InternalId
        // and the other required values are set before it is attached below.
        wfRoleForEntity item = em.CreateEntity<wfRoleForEntity>();
        
        // A new key is generated on every call, so two calls with the same arguments yield two
        // distinct records. The second one is rejected only at save time.
        item.InternalId = Guid.NewGuid();
        item.AppUserId = userId;
        item.PersonId = personId;
        item.RoleId = roleId;
        item.EntityId = entityId;
        item.EntityType = entityType;
        item.IsDefault = isDefault;
        // Active makes the record visible to the RowStatus Active filters in the queries and in
        // BeforeSave.
        item.RowStatus = (int)EntityStatus.Active;
        // Attaching the record to the manager makes it pending in that manager, so it is saved
        // with the manager's next save. Without this step, the record is not added to the manager
        // by this method.
        item.EntityAspect.AddToManager();       
        return item;
      }

      /// <summary>
      /// Override of ToString
      /// </summary>
      /// <returns></returns>
      public override string ToString()
      {
        // Produces the type name and key, for example "wfRoleForEntity: " followed by the
        // InternalId Guid. An entity that has not been initialised shows an empty Guid.
        var result = string.Format("{0}: {1}", this.GetType().Name, this.InternalId);
        return result;
      }

      /// <summary>
      /// Returns the correct EntityStatus
      /// </summary>
      /// <returns></returns>
      public override EntityStatus GetEntityStatus()
      {
          // RowStatus is stored as an int and cast directly, so each stored value must have a
          // matching EntityStatus member. Delete writes Deleted and Create writes Active.
          var result = (EntityStatus)this.RowStatus;
          return result;
      }

      /// <summary>
      /// Soft delete. The row stays in storage with RowStatus Deleted, and every query in this
      /// class filters on RowStatus Active, so the row drops out of duplicate checks, role lookups
      /// and default lookups.
      /// </summary>
      protected override void Delete()
      {
          this.RowStatus = (int)EntityStatus.Deleted;
      }

      /// <summary>
      /// Runs before each save of this record and rejects it when it would break either uniqueness
      /// rule below. Only rows with RowStatus Active count, so a soft-deleted assignment never
      /// blocks a new one with the same key.
      /// </summary>
      protected override void BeforeSave()
      {
          var em = this.EntityAspect.EntityManager;

          int lMatches = 0;

          // Duplicate Validation: 
          // Only one role per User || Person || Role || Entity is allowed
          lMatches = em.GetQuery<wfRoleForEntity>()
                      .Count(e => e.RowStatus == (int)EntityStatus.Active
                                  && e.AppUserId.Equals(this.AppUserId)
                                  && e.PersonId.Equals(this.PersonId)
                                  && e.RoleId.Equals(this.RoleId)
                                  && e.EntityId.Equals(this.EntityId));
          // The threshold is one rather than zero so that a match on this record itself does not
          // fail the save. A count of two or more means at least one other active row shares all
          // four ids. For example, two active rows with the same AppUserId, PersonId, RoleId and
          // EntityId give a count of 2 and throw. EntityType is not part of the key.
          if (lMatches > 1)
          {
              throw new DordaDor.SkillCon.ValidationException("Duplicate role per User, Person, Role and Entity is not allowed");
          }


          // Only one default per Role || Entity is allowed
          lMatches = em.GetQuery<wfRoleForEntity>()
                      .Count(e => e.RowStatus == (int)EntityStatus.Active
                                  && e.IsDefault
                                  && e.RoleId.Equals(this.RoleId)
                                  && e.EntityId.Equals(this.EntityId));
          // As above, a count of 1 can be this record alone. When this record is not a default,
          // the count covers only other default rows, so the save fails only if two or more of
          // them already exist.
          if (lMatches > 1)
          {
              throw new DordaDor.SkillCon.ValidationException("Only one default per Role and Entity is allowed");
          }
      }


       public static wfRoleForEntity AssignRoleForEntity(EntityManager em, Guid userId, Guid personId, Guid roleId, Guid entityId, String entityType)
      {
          // Shorthand for a non-default assignment. It behaves the same as passing false to the
          // overload below.
          return Create(em, userId, personId, roleId, entityId, entityType, false);
      }

      public static wfRoleForEntity AssignRoleForEntity(EntityManager em, Guid userId, Guid personId, Guid roleId, Guid entityId, String entityType, Boolean isDefault)
      {
          return Create(em, userId, personId, roleId, entityId, entityType, isDefault);
      }

      /// <summary>
      /// Query to retrieve a collection of all RoleForEntity entities by Role.
      /// </summary>
      public static IList<wfRoleForEntity> GetRoleAssignmentsByRoleId(EntityManager em, Guid roleId)
      {
          // Returns only active rows (RowStatus Active), across all entities and entity types that
          // use this role. An unknown roleId yields an empty list, not null.
          var entities = em.GetQuery<wfRoleForEntity>().Where(e => e.RowStatus == (int)EntityStatus.Active).Where(e => e.RoleId.Equals(roleId));
          var result = entities.ToList();
          return result;
      }

      /// <summary>
      /// Returns the default assignment of the given role for the given entity.
      /// </summary>
      /// <param name="em"></param>
      /// <param name="roleId"></param>
      /// <param name="entId"></param>
      /// <returns></returns>
      public static wfRoleForEntity GetDefaultRole(EntityManager em, Guid roleId, Guid entId)
      {
          // This loads every active assignment of the role and then filters by entity in memory,
          // so the cost grows with the number of entities that use the role. It returns null when
          // no active default exists. If several defaults exist, the first one in query order is
          // returned.
          var result = GetRoleAssignmentsByRoleId(em, roleId)
             .FirstOrDefault(r => r.EntityId == entId &&  r.IsDefault);
          return result;
      }

        /// <summary>
        /// Get Overvie  of Requirements and Versions for a given user
        /// </summary>
        /// <param name="em"></param>
        /// <param name="userId"></param>
        /// <returns>owned list of Requirements and Version.</returns>
        public static IList<ViewTrainingsByGroup> GetRequirementVersionsOverview(EntityManager em, Guid userId)
        {
            // An empty user id throws ArgumentNullException before any query runs.
            if (Guid.Empty == userId)
                throw new ArgumentNullException();
            // Only a DomainModelEntityManager provides this query. Any other manager, or a null
            // em, fails the cast and raises ArgumentException.
            var rem = em as DomainModelEntityManager;
            if (rem == null)
                throw new ArgumentException(ErrorMessages.PE_ExpectedDomainModelEntityManager);
            // The result is copied into a list here, so the caller receives the complete set at
            // once.
            return rem.GetRequirementVersionsOwnedByUser(userId).ToList();
        }

        /// <summary>
        /// Get Overview of Requirement Profiles and Versions for a given user
        /// </summary>
        /// <param name="em"></param>
        /// <param name="userId"></param>
        /// <returns>owned list of Requirement Profiles and Version.</returns>
        public static IList<ViewCurriculumVersionsTrainingVersions> GetCurriculumVersionsOverview(EntityManager em, Guid userId)
        {
            // An empty user id is rejected the same way as in GetRequirementVersionsOverview.
            if (Guid.Empty == userId)
                throw new ArgumentNullException();
            // Only a DomainModelEntityManager provides this query. A null em or another manager
            // type raises ArgumentException.
            var rem = em as DomainModelEntityManager;
            if (rem == null)
                throw new ArgumentException(ErrorMessages.PE_ExpectedDomainModelEntityManager);
            return rem.GetRequirementProfileVersionsOwnedByUser(userId).ToList();
        }


        /// <summary>
        /// Get Overview of the Documents of wich the given user is owner
        /// </summary>
        /// <param name="em"></param>
        /// <param name="userId"></param>
        /// <returns>owned list of documents.</returns>
        public static IList<cdViewDocument> GetDocumentsOverview(EntityManager em, Guid userId)
        {
          // An empty user id throws ArgumentNullException before the manager type is checked.
          if (Guid.Empty == userId)
            throw new ArgumentNullException();
          // This overview needs a DEMControlledDocuments manager instead. Passing a
          // DomainModelEntityManager that is not one raises ArgumentException with a different
          // message.
          var dem = em as DEMControlledDocuments;
          if (dem == null)
            throw new ArgumentException(ErrorMessages.PE_ExpectedEntityManager);
          return dem.GetDocumentsOwnedByUser(userId).ToList();
        }

        /// <summary>
        /// PropertyMetadata is a strongly-typed container for Entity Metadata, for use when writing queries.
        /// </summary>
        public class PropertyMetadata
        {
          public static readonly DataEntityProperty<wfRoleForEntity, System.Guid> InternalId = new DataEntityProperty<wfRoleForEntity, System.Guid>("InternalId", false, true,    ConcurrencyStrategy.None, false, null, true);
          public static readonly DataEntityProperty<wfRoleForEntity, System.Guid> AppUserId = new DataEntityProperty<wfRoleForEntity, System.Guid>("AppUserId", false, false,    ConcurrencyStrategy.None, false, null, true);
          public static readonly DataEntityProperty<wfRoleForEntity, System.Guid> PersonId = new DataEntityProperty<wfRoleForEntity, System.Guid>("PersonId", false, false,    ConcurrencyStrategy.None, false, null, true);
          public static readonly DataEntityProperty<wfRoleForEntity, System.Guid> RoleId = new DataEntityProperty<wfRoleForEntity, System.Guid>("RoleId", false, false,    ConcurrencyStrategy.None, false, null, true);
          public static readonly DataEntityProperty<wfRoleForEntity, System.Guid> EntityId = new DataEntityProperty<wfRoleForEntity, System.Guid>("EntityId", false, false,    ConcurrencyStrategy.None, false, null, true);
          public static readonly DataEntityProperty<wfRoleForEntity, System.String> EntityType = new DataEntityProperty<wfRoleForEntity, System.String>("EntityType", false, false,    ConcurrencyStrategy.None, false, null, true);
          public static readonly DataEntityProperty<wfRoleForEntity, System.Boolean> IsDefault = new DataEntityProperty<wfRoleForEntity, System.Boolean>("IsDefault", false, false,    ConcurrencyStrategy.None, false, null, true);
          /// <summary>
          /// Carries the AutoIncrement strategy, which must stay in line with the attribute on the
          /// RowVersion property.
          /// </summary>
          public static readonly DataEntityProperty<wfRoleForEntity, System.Int32> RowVersion = new DataEntityProperty<wfRoleForEntity, System.Int32>("RowVersion", false, false,    ConcurrencyStrategy.AutoIncrement, false, null, true);
          public static readonly DataEntityProperty<wfRoleForEntity, System.Int32> RowStatus = new DataEntityProperty<wfRoleForEntity, System.Int32>("RowStatus", false, false,    ConcurrencyStrategy.None, false, null, true);
          public static readonly DataEntityProperty<wfRoleForEntity, System.String> CreatedBy = new DataEntityProperty<wfRoleForEntity, System.String>("CreatedBy", true, false,    ConcurrencyStrategy.None, false, null, true);
          public static readonly DataEntityProperty<wfRoleForEntity, System.DateTime?> CreatedOn = new DataEntityProperty<wfRoleForEntity, System.DateTime?>("CreatedOn", true, false,    ConcurrencyStrategy.None, false, null, true);
          public static readonly DataEntityProperty<wfRoleForEntity, System.String> LastModifiedBy = new DataEntityProperty<wfRoleForEntity, System.String>("LastModifiedBy", true, false,    ConcurrencyStrategy.None, false, null, true);
          public static readonly DataEntityProperty<wfRoleForEntity, System.DateTime?> LastModifiedOn = new DataEntityProperty<wfRoleForEntity, System.DateTime?>("LastModifiedOn", true, false,    ConcurrencyStrategy.None, false, null, true);
          public static readonly DataEntityProperty<wfRoleForEntity, System.String> CreatedByEmployee = new DataEntityProperty<wfRoleForEntity, System.String>("CreatedByEmployee", true, false,    ConcurrencyStrategy.None, false, null, true);
          public static readonly DataEntityProperty<wfRoleForEntity, System.String> LastModifiedByEmployee = new DataEntityProperty<wfRoleForEntity, System.String>("LastModifiedByEmployee", true, false,    ConcurrencyStrategy.None, false, null, true);
        }

        /// <summary>
        /// EntityPropertyNames provides typed string references to all entity and complex property names, for use when writing queries.
        /// </summary>
        public new class EntityPropertyNames : Entity.EntityPropertyNames
        {
            /// <summary>
            /// These names must match the property names passed to PropertyMetadata exactly,
            /// because string-based queries rely on them.
            /// </summary>
            public const string InternalId = "InternalId";
            public const string AppUserId = "AppUserId";
            public const string PersonId = "PersonId";
            public const string RoleId = "RoleId";
            public const string EntityId = "EntityId";
            public const string EntityType = "EntityType";
            public const string IsDefault = "IsDefault";
            public const string RowVersion = "RowVersion";
            public const string RowStatus = "RowStatus";
            public const string CreatedBy = "CreatedBy";
            public const string CreatedOn = "CreatedOn";
            public const string LastModifiedBy = "LastModifiedBy";
            public const string LastModifiedOn = "LastModifiedOn";
            public const string CreatedByEmployee = "CreatedByEmployee";
            public const string LastModifiedByEmployee = "LastModifiedByEmployee";
        }
    }
}
