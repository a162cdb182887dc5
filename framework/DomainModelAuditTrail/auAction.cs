/*
 * Defines the audit-trail action entity and its metadata. PropertyMetadata holds one DevForce
 * property object per column and per navigation, and every public property reads and writes
 * through those objects rather than through fields. EntityPropertyNames repeats the same names as
 * string constants, and PathFor builds property paths from lambdas. Create fills in a new action,
 * gives it a fresh key and adds it to a manager. AddDetail then adds auActionDetail rows that
 * point back at the action through its InternalId, so the action's key must be set before
 * AddDetail is called.
 */
namespace DomainModelAuditTrail
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using IdeaBlade.Core;
    using IdeaBlade.EntityModel;

    /// <summary>
    /// One audit-trail entry: what was done (ActionCategory, Action) to which entity, with up to two
    /// entities it refers to, by whom and when. The changed values are its ActionDetail rows.
    /// </summary>
    [DataContract(IsReference = true), DefaultEntitySetName("DomainModelAuditTrailContext.auActions")]
    [DataSourceKeyName("DomainModelAuditTrailContext")]
    public class auAction : Entity
    {
        /// <summary>
        /// Each DataEntityProperty takes the column name, whether it is nullable, whether it is
        /// part of the key, and the concurrency strategy. The flags follow the column types: only
        /// the four Referenced and Related columns are nullable, and only InternalId is the key.
        /// </summary>
        public class PropertyMetadata
        {
            public static readonly DataEntityProperty<auAction, Guid> InternalId = new DataEntityProperty<auAction, Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<auAction, string> ActionCategory = new DataEntityProperty<auAction, string>("ActionCategory", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<auAction, string> Action = new DataEntityProperty<auAction, string>("Action", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<auAction, string> EntityType = new DataEntityProperty<auAction, string>("EntityType", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<auAction, Guid> EntityId = new DataEntityProperty<auAction, Guid>("EntityId", false, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// The nullable flag is true here and for the three columns after it, matching the
            /// Guid? ids.
            /// </summary>
            public static readonly DataEntityProperty<auAction, string> ReferencedEntityType = new DataEntityProperty<auAction, string>("ReferencedEntityType", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<auAction, Guid?> ReferencedEntityId = new DataEntityProperty<auAction, Guid?>("ReferencedEntityId", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<auAction, string> RelatedEntityType = new DataEntityProperty<auAction, string>("RelatedEntityType", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<auAction, Guid?> RelatedEntityId = new DataEntityProperty<auAction, Guid?>("RelatedEntityId", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<auAction, string> UserName = new DataEntityProperty<auAction, string>("UserName", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<auAction, DateTime> DateTimeStamp = new DataEntityProperty<auAction, DateTime>("DateTimeStamp", false, false, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            /// Navigation over FK_auActionDetail_auAction toward role 1, which EntityRelations
            /// declares as auActionDetail with multiplicity Many. It yields every detail whose
            /// ActionId equals this action's InternalId.
            /// </summary>
            public static readonly NavigationListEntityProperty<auAction, auActionDetail> ActionDetail = new NavigationListEntityProperty<auAction, auActionDetail>("ActionDetail", true, "FK_auActionDetail_auAction", QueryDirection.ToRole1, false, true);
        }

        /// <summary>
        /// Hides Entity.EntityPropertyNames with new while inheriting its constants. Each string
        /// here must match the name passed to the PropertyMetadata field of the same name, or code
        /// using the constant names a property that does not exist.
        /// </summary>
        public new class EntityPropertyNames : Entity.EntityPropertyNames
        {
            public const string InternalId = "InternalId";
            public const string ActionCategory = "ActionCategory";
            public const string Action = "Action";
            public const string EntityType = "EntityType";
            public const string EntityId = "EntityId";
            public const string ReferencedEntityType = "ReferencedEntityType";
            public const string ReferencedEntityId = "ReferencedEntityId";
            public const string RelatedEntityType = "RelatedEntityType";
            public const string RelatedEntityId = "RelatedEntityId";
            public const string UserName = "UserName";
            public const string DateTimeStamp = "DateTimeStamp";

            public const string ActionDetail = "ActionDetail";
        }

        /// <summary>
        /// Takes a typed lambda, for example a =&gt; a.UserName, and leaves the path text to
        /// PropertyPath.For, so renaming a property fails at compile time instead of leaving a
        /// stale string.
        /// </summary>
        public static string PathFor(Expression<Func<auAction, object>> expr)
        {
            return PropertyPath.For<auAction>(expr);
        }

        #region -- Data Column Properties

        /// <summary>
        /// The entity's key, marked both by [Key] and by the key flag of its metadata; Create fills
        /// it with Guid.NewGuid.
        /// </summary>
        [DataMember()]
        [Key()]
        [Display(Name = "InternalId", AutoGenerateField = true)]
        public Guid InternalId
        {
            // Every accessor goes through its PropertyMetadata object instead of a field, so the
            // value lives in the entity's own store and each set is seen by the manager's change
            // tracking.
            get { return PropertyMetadata.InternalId.GetValue(this); }
            set { PropertyMetadata.InternalId.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "ActionCategory", AutoGenerateField = true)]
        public string ActionCategory
        {
            get { return PropertyMetadata.ActionCategory.GetValue(this); }
            set { PropertyMetadata.ActionCategory.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "Action", AutoGenerateField = true)]
        public string Action
        {
            get { return PropertyMetadata.Action.GetValue(this); }
            set { PropertyMetadata.Action.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "EntityType", AutoGenerateField = true)]
        public string EntityType
        {
            get { return PropertyMetadata.EntityType.GetValue(this); }
            set { PropertyMetadata.EntityType.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "EntityId", AutoGenerateField = true)]
        public Guid EntityId
        {
            get { return PropertyMetadata.EntityId.GetValue(this); }
            set { PropertyMetadata.EntityId.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "ReferencedEntityType", AutoGenerateField = true)]
        public string ReferencedEntityType
        {
            get { return PropertyMetadata.ReferencedEntityType.GetValue(this); }
            set { PropertyMetadata.ReferencedEntityType.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "ReferencedEntityId", AutoGenerateField = true)]
        public Guid? ReferencedEntityId
        {
            get { return PropertyMetadata.ReferencedEntityId.GetValue(this); }
            set { PropertyMetadata.ReferencedEntityId.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "RelatedEntityType", AutoGenerateField = true)]
        public string RelatedEntityType
        {
            get { return PropertyMetadata.RelatedEntityType.GetValue(this); }
            set { PropertyMetadata.RelatedEntityType.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "RelatedEntityId", AutoGenerateField = true)]
        public Guid? RelatedEntityId
        {
            get { return PropertyMetadata.RelatedEntityId.GetValue(this); }
            set { PropertyMetadata.RelatedEntityId.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "UserName", AutoGenerateField = true)]
        public string UserName
        {
            get { return PropertyMetadata.UserName.GetValue(this); }
            set { PropertyMetadata.UserName.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "DateTimeStamp", AutoGenerateField = true)]
        public DateTime DateTimeStamp
        {
            get { return PropertyMetadata.DateTimeStamp.GetValue(this); }
            set { PropertyMetadata.DateTimeStamp.SetValue(this, value); }
        }

        #endregion

        #region -- Navigation List Properties

        [DataMember()]
        [Bindable(false)]
        [Display(Name = "ActionDetail", AutoGenerateField = false)]
        public RelatedEntityList<auActionDetail> ActionDetail
        {
            // Read-only. The list follows the relation, and a detail joins it by having its
            // ActionId set to this action's key, as AddDetail does.
            get { return PropertyMetadata.ActionDetail.GetValue(this); }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Adds a new action to em. An empty referenced or related id is stored as no id (null).
        /// </summary>
        public static auAction Create(EntityManager em, string actionCategory, string action, string entityType, Guid entityId,
            string referencedEntityType, Guid referencedEntityId, string relatedEntityType, Guid relatedEntityId,
            string userName, DateTime dateTimeStamp)
        {
            // CreateEntity builds the entity without adding it to the manager. Every column is set
            // first, and AddToManager at the end enters the entity as added under its new key.
            auAction act = em.CreateEntity<auAction>();
            // A fresh key is needed before AddToManager, since the manager identifies entities by
            // key and two actions left at Guid.Empty would clash.
            act.InternalId = Guid.NewGuid();
            act.ActionCategory = actionCategory;
            act.Action = action;
            act.EntityType = entityType;
            act.EntityId = entityId;
            act.ReferencedEntityType = referencedEntityType;
            // Example: Guid.Empty stores null, and any other Guid is stored as it is.
            // ReferencedEntityType is stored unchanged either way, so a type can appear with a
            // null id.
            act.ReferencedEntityId = Guid.Empty.Equals(referencedEntityId) ? null : referencedEntityId;
            act.RelatedEntityType = relatedEntityType;
            act.RelatedEntityId = Guid.Empty.Equals(relatedEntityId) ? null : relatedEntityId;
            act.UserName = userName;
            act.DateTimeStamp = dateTimeStamp;
            act.EntityAspect.AddToManager();
            return act;
        }

        /// <summary>
        /// Adds one changed value to this action; the values are kept as text (null stays null).
        /// </summary>
        public void AddDetail(EntityManager em, string propertyPath, object oldValue, object newValue)
        {
            auActionDetail detail = em.CreateEntity<auActionDetail>();
            detail.InternalId = Guid.NewGuid();
            // The detail is linked only through ActionId, which copies this action's key, so
            // InternalId must already be set; the Action navigation is not assigned here.
            detail.ActionId = this.InternalId;
            detail.PropertyName = propertyPath;
            // Convert.ToString formats with the current culture, so 3.5 becomes "3.5" or "3,5"
            // depending on it, and a DateTime likewise. The null check keeps null as null, because
            // Convert.ToString would turn a null object into an empty string.
            detail.OldValue = oldValue == null ? null : Convert.ToString(oldValue);
            detail.NewValue = newValue == null ? null : Convert.ToString(newValue);
            detail.EntityAspect.AddToManager();
        }

        #endregion
    }
}
