/*
 * Defines the entity for one changed value of an audit-trail action, laid out like auAction: a
 * PropertyMetadata object per column and navigation, matching name constants, and properties that
 * read and write through the metadata. ActionId holds the owning action's InternalId, and Action
 * navigates to that action over FK_auActionDetail_auAction. auAction.AddDetail creates these rows
 * by setting ActionId.
 */
namespace DomainModelAuditTrail
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using IdeaBlade.EntityModel;

    /// <summary>
    /// One changed value of an audit-trail action: the property path with its old and new value as text.
    /// </summary>
    [DataContract(IsReference = true), DefaultEntitySetName("DomainModelAuditTrailContext.auActionDetails")]
    [DataSourceKeyName("DomainModelAuditTrailContext")]
    public class auActionDetail : Entity
    {
        /// <summary>
        /// OldValue and NewValue are the only nullable columns, so a value that was added or
        /// cleared can be recorded on one side only; InternalId is the key.
        /// </summary>
        public class PropertyMetadata
        {
            public static readonly DataEntityProperty<auActionDetail, Guid> InternalId = new DataEntityProperty<auActionDetail, Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// The sixth argument names Action as the navigation this foreign-key column belongs
            /// to. Unlike the value columns it is not nullable, so a detail cannot be stored
            /// without an action key.
            /// </summary>
            public static readonly DataEntityProperty<auActionDetail, Guid> ActionId = new DataEntityProperty<auActionDetail, Guid>("ActionId", false, false, ConcurrencyStrategy.None, false, "Action", true);
            public static readonly DataEntityProperty<auActionDetail, string> PropertyName = new DataEntityProperty<auActionDetail, string>("PropertyName", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<auActionDetail, string> OldValue = new DataEntityProperty<auActionDetail, string>("OldValue", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<auActionDetail, string> NewValue = new DataEntityProperty<auActionDetail, string>("NewValue", true, false, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            /// Navigates toward role 2 of the relation, which EntityRelations declares as auAction
            /// with multiplicity One. It gives the single action whose InternalId equals ActionId.
            /// </summary>
            public static readonly NavigationScalarEntityProperty<auActionDetail, auAction> Action = new NavigationScalarEntityProperty<auActionDetail, auAction>("Action", true, "FK_auActionDetail_auAction", QueryDirection.ToRole2, true);
        }

        public new class EntityPropertyNames : Entity.EntityPropertyNames
        {
            public const string InternalId = "InternalId";
            public const string ActionId = "ActionId";
            public const string PropertyName = "PropertyName";
            public const string OldValue = "OldValue";
            public const string NewValue = "NewValue";

            public const string Action = "Action";
        }

        #region -- Data Column Properties

        [DataMember()]
        [Key()]
        [Display(Name = "InternalId", AutoGenerateField = true)]
        public Guid InternalId
        {
            get { return PropertyMetadata.InternalId.GetValue(this); }
            set { PropertyMetadata.InternalId.SetValue(this, value); }
        }

        /// <summary>
        /// Hidden from binding and from generated fields, like the Action navigation, so generated
        /// fields cover only the key, the property name and the two values.
        /// </summary>
        [DataMember()]
        [Bindable(false)]
        [Display(Name = "ActionId", AutoGenerateField = false)]
        public Guid ActionId
        {
            get { return PropertyMetadata.ActionId.GetValue(this); }
            set { PropertyMetadata.ActionId.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "PropertyName", AutoGenerateField = true)]
        public string PropertyName
        {
            get { return PropertyMetadata.PropertyName.GetValue(this); }
            set { PropertyMetadata.PropertyName.SetValue(this, value); }
        }

        /// <summary>
        /// Text as produced by AddDetail with Convert.ToString; null means no value and is kept
        /// apart from an empty string.
        /// </summary>
        [DataMember()]
        [Display(Name = "OldValue", AutoGenerateField = true)]
        public string OldValue
        {
            get { return PropertyMetadata.OldValue.GetValue(this); }
            set { PropertyMetadata.OldValue.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "NewValue", AutoGenerateField = true)]
        public string NewValue
        {
            get { return PropertyMetadata.NewValue.GetValue(this); }
            set { PropertyMetadata.NewValue.SetValue(this, value); }
        }

        #endregion

        #region -- Navigation Scalar Properties

        [DataMember()]
        [Bindable(false)]
        [Display(Name = "Action", AutoGenerateField = false)]
        public auAction Action
        {
            get { return PropertyMetadata.Action.GetValue(this); }
            set { PropertyMetadata.Action.SetValue(this, value); }
        }

        #endregion
    }
}
