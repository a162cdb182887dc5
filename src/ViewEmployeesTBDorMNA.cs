/*
 * Defines an IdeaBlade entity for one employee/training row that carries the TBD and MNA dates,
 * and loads a list of such rows through a stored procedure query over a time range. Each data
 * property reads and writes its value through a static DataEntityProperty in the nested
 * PropertyMetadata class, so the framework-managed entity storage holds the value rather than a
 * field of this class. EntityPropertyNames repeats those property names as constants, and PathFor
 * turns a lambda into a property path string. Four extra properties put an editable current and
 * new value over TBD and MNA. They fall back to the stored date until they are assigned, or, for
 * the new values, until they are first read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using System.Linq;

namespace DomainModel {
    /// <summary>
    /// Every data property below is marked [Key], so the entity's identity is the combination of
    /// all thirteen columns. Assigning any of them through its setter changes a part of that
    /// composite key.
    /// </summary>
    [DefaultEntitySetName("DataModelSkillConContext.ViewEmployeesTBDorMNA")]
    [DataContract(IsReference = true)]
    [DataSourceKeyName("DataModelSkillConContext")]
    public class ViewEmployeesTBDorMNA : Entity {
        #region Data Properties
        /// <summary>
        /// Each verifier names its message resource as ViewEmployeesTBDorMNA_ followed by the
        /// property name. Keep that resource key in step if a property is renamed.
        /// </summary>
        [Key]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "InternalId", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "ViewEmployeesTBDorMNA_InternalId")]
        public System.Guid InternalId {
            // The getter goes through the static PropertyMetadata.InternalId descriptor instead of
            // a backing field, so the value is read from the entity's framework-managed storage.
            // Every data property below follows the same pattern.
            get { return PropertyMetadata.InternalId.GetValue(this); }
            // Writes go through the same descriptor, so the framework sees the assignment. A
            // private field would bypass it.
            set { PropertyMetadata.InternalId.SetValue(this, value); }
        }

        /// <summary>
        /// This is a second Guid column inside the composite key. Like InternalId, it is a
        /// non-nullable value type, so an unset instance holds Guid.Empty here rather than null.
        /// </summary>
        [Key]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "RelEmployeeTrainingInternalId", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "ViewEmployeesTBDorMNA_RelEmployeeTrainingInternalId")]
        public System.Guid RelEmployeeTrainingInternalId {
            get { return PropertyMetadata.RelEmployeeTrainingInternalId.GetValue(this); }
            set { PropertyMetadata.RelEmployeeTrainingInternalId.SetValue(this, value); }
        }

        /// <summary>
        /// StringLengthVerifier caps EmployeeID at 150 characters, and IsRequired makes a value
        /// mandatory as well. The other string columns use different caps, listed on each one.
        /// </summary>
        [Key]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "EmployeeID", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = true, ErrorMessageResourceName = "ViewEmployeesTBDorMNA_EmployeeID")]
        public string EmployeeID {
            get { return PropertyMetadata.EmployeeID.GetValue(this); }
            set { PropertyMetadata.EmployeeID.SetValue(this, value); }
        }

        /// <summary>
        /// The last name is capped at 250 characters, which is five times the 50 allowed for
        /// EmployeeFirstName below.
        /// </summary>
        [Key]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "EmployeeLastName", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 250, IsRequired = true, ErrorMessageResourceName = "ViewEmployeesTBDorMNA_EmployeeLastName")]
        public string EmployeeLastName {
            get { return PropertyMetadata.EmployeeLastName.GetValue(this); }
            set { PropertyMetadata.EmployeeLastName.SetValue(this, value); }
        }

        /// <summary>
        /// At 50 characters this is the tightest string limit on the entity.
        /// </summary>
        [Key]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "EmployeeFirstName", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 50, IsRequired = true, ErrorMessageResourceName = "ViewEmployeesTBDorMNA_EmployeeFirstName")]
        public string EmployeeFirstName {
            get { return PropertyMetadata.EmployeeFirstName.GetValue(this); }
            set { PropertyMetadata.EmployeeFirstName.SetValue(this, value); }
        }

        /// <summary>
        /// The organisation path allows up to 1000 characters, the largest cap here along with
        /// TrainingGroupFullName.
        /// </summary>
        [Key]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "OrganisationFullPath", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 1000, IsRequired = true, ErrorMessageResourceName = "ViewEmployeesTBDorMNA_OrganisationFullPath")]
        public string OrganisationFullPath {
            get { return PropertyMetadata.OrganisationFullPath.GetValue(this); }
            set { PropertyMetadata.OrganisationFullPath.SetValue(this, value); }
        }

        /// <summary>
        /// The 150-character cap matches EmployeeID and TrainingVersion.
        /// </summary>
        [Key]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingID", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = true, ErrorMessageResourceName = "ViewEmployeesTBDorMNA_TrainingID")]
        public string TrainingID {
            get { return PropertyMetadata.TrainingID.GetValue(this); }
            set { PropertyMetadata.TrainingID.SetValue(this, value); }
        }

        /// <summary>
        /// The 250-character cap matches EmployeeLastName.
        /// </summary>
        [Key]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingTitle", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 250, IsRequired = true, ErrorMessageResourceName = "ViewEmployeesTBDorMNA_TrainingTitle")]
        public string TrainingTitle {
            get { return PropertyMetadata.TrainingTitle.GetValue(this); }
            set { PropertyMetadata.TrainingTitle.SetValue(this, value); }
        }

        /// <summary>
        /// TrainingVersion is held as a string of up to 150 characters, not as a number, so any
        /// comparison on it is textual.
        /// </summary>
        [Key]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingVersion", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = true, ErrorMessageResourceName = "ViewEmployeesTBDorMNA_TrainingVersion")]
        public string TrainingVersion {
            get { return PropertyMetadata.TrainingVersion.GetValue(this); }
            set { PropertyMetadata.TrainingVersion.SetValue(this, value); }
        }

        /// <summary>
        /// This is a non-nullable DateTime key part, checked by RequiredValueVerifier rather than a
        /// string length rule.
        /// </summary>
        [Key]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingEffectiveFrom", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "ViewEmployeesTBDorMNA_TrainingEffectiveFrom")]
        public System.DateTime TrainingEffectiveFrom {
            get { return PropertyMetadata.TrainingEffectiveFrom.GetValue(this); }
            set { PropertyMetadata.TrainingEffectiveFrom.SetValue(this, value); }
        }

        /// <summary>
        /// The group name shares the 1000-character cap with OrganisationFullPath.
        /// </summary>
        [Key]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingGroupFullName", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 1000, IsRequired = true, ErrorMessageResourceName = "ViewEmployeesTBDorMNA_TrainingGroupFullName")]
        public string TrainingGroupFullName {
            get { return PropertyMetadata.TrainingGroupFullName.GetValue(this); }
            set { PropertyMetadata.TrainingGroupFullName.SetValue(this, value); }
        }

        /// <summary>
        /// TBD is a non-nullable DateTime, so every row carries some date here. TBDCurrent and
        /// TBDNew below read from this property while their own fields are unset.
        /// </summary>
        [Key]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TBD", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "ViewEmployeesTBDorMNA_TBD")]
        public System.DateTime TBD {
            get { return PropertyMetadata.TBD.GetValue(this); }
            set { PropertyMetadata.TBD.SetValue(this, value); }
        }

        /// <summary>
        /// MNA mirrors TBD. MNACurrent and MNANew below read from it while their own fields are
        /// unset.
        /// </summary>
        [Key]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "MNA", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "ViewEmployeesTBDorMNA_MNA")]
        public System.DateTime MNA {
            get { return PropertyMetadata.MNA.GetValue(this); }
            set { PropertyMetadata.MNA.SetValue(this, value); }
        }
        #endregion

        #region Property Meta Data
        /// <summary>
        /// Metadata type containing DataEntityProperty for each property on a ViewEmployeesTBDorMNA,
        /// and other property-level entity metadata.
        /// </summary>
        public class PropertyMetadata {
            /// <summary>
            /// The property metadata for the <see cref="ViewEmployeesTBDorMNA.InternalId"/> property.
            /// </summary>
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<ViewEmployeesTBDorMNA, System.Guid> InternalId =
new IdeaBlade.EntityModel.DataEntityProperty<ViewEmployeesTBDorMNA, System.Guid>(
"InternalId",
false,
true,
IdeaBlade.EntityModel.ConcurrencyStrategy.None,
false,
null,
true);
            /// <summary>
            /// The property metadata for the <see cref="ViewEmployeesTBDorMNA.RelEmployeeTrainingInternalId"/> property.
            /// </summary>
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<ViewEmployeesTBDorMNA, System.Guid> RelEmployeeTrainingInternalId =
new IdeaBlade.EntityModel.DataEntityProperty<ViewEmployeesTBDorMNA, System.Guid>(
"RelEmployeeTrainingInternalId",
false,
true,
IdeaBlade.EntityModel.ConcurrencyStrategy.None,
false,
null,
true);
            /// <summary>
            /// The property metadata for the <see cref="ViewEmployeesTBDorMNA.EmployeeID"/> property.
            /// </summary>
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<ViewEmployeesTBDorMNA, string> EmployeeID =
new IdeaBlade.EntityModel.DataEntityProperty<ViewEmployeesTBDorMNA, string>(
"EmployeeID",
false,
true,
IdeaBlade.EntityModel.ConcurrencyStrategy.None,
false,
null,
true);
            /// <summary>
            /// The property metadata for the <see cref="ViewEmployeesTBDorMNA.EmployeeLastName"/> property.
            /// </summary>
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<ViewEmployeesTBDorMNA, string> EmployeeLastName =
new IdeaBlade.EntityModel.DataEntityProperty<ViewEmployeesTBDorMNA, string>(
"EmployeeLastName",
false,
true,
IdeaBlade.EntityModel.ConcurrencyStrategy.None,
false,
null,
true);
            /// <summary>
            /// The property metadata for the <see cref="ViewEmployeesTBDorMNA.EmployeeFirstName"/> property.
            /// </summary>
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<ViewEmployeesTBDorMNA, string> EmployeeFirstName =
new IdeaBlade.EntityModel.DataEntityProperty<ViewEmployeesTBDorMNA, string>(
"EmployeeFirstName",
false,
true,
IdeaBlade.EntityModel.ConcurrencyStrategy.None,
false,
null,
true);
            /// <summary>
            /// The property metadata for the <see cref="ViewEmployeesTBDorMNA.OrganisationFullPath"/> property.
            /// </summary>
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<ViewEmployeesTBDorMNA, string> OrganisationFullPath =
new IdeaBlade.EntityModel.DataEntityProperty<ViewEmployeesTBDorMNA, string>(
"OrganisationFullPath",
false,
true,
IdeaBlade.EntityModel.ConcurrencyStrategy.None,
false,
null,
true);
            /// <summary>
            /// The property metadata for the <see cref="ViewEmployeesTBDorMNA.TrainingID"/> property.
            /// </summary>
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<ViewEmployeesTBDorMNA, string> TrainingID =
new IdeaBlade.EntityModel.DataEntityProperty<ViewEmployeesTBDorMNA, string>(
"TrainingID",
false,
true,
IdeaBlade.EntityModel.ConcurrencyStrategy.None,
false,
null,
true);
            /// <summary>
            /// The property metadata for the <see cref="ViewEmployeesTBDorMNA.TrainingTitle"/> property.
            /// </summary>
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<ViewEmployeesTBDorMNA, string> TrainingTitle =
new IdeaBlade.EntityModel.DataEntityProperty<ViewEmployeesTBDorMNA, string>(
"TrainingTitle",
false,
true,
IdeaBlade.EntityModel.ConcurrencyStrategy.None,
false,
null,
true);
            /// <summary>
            /// The property metadata for the <see cref="ViewEmployeesTBDorMNA.TrainingVersion"/> property.
            /// </summary>
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<ViewEmployeesTBDorMNA, string> TrainingVersion =
new IdeaBlade.EntityModel.DataEntityProperty<ViewEmployeesTBDorMNA, string>(
"TrainingVersion",
false,
true,
IdeaBlade.EntityModel.ConcurrencyStrategy.None,
false,
null,
true);
            /// <summary>
            /// The property metadata for the <see cref="ViewEmployeesTBDorMNA.TrainingEffectiveFrom"/> property.
            /// </summary>
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<ViewEmployeesTBDorMNA, DateTime> TrainingEffectiveFrom =
new IdeaBlade.EntityModel.DataEntityProperty<ViewEmployeesTBDorMNA, DateTime>(
"TrainingEffectiveFrom",
false,
true,
IdeaBlade.EntityModel.ConcurrencyStrategy.None,
false,
null,
true);
            /// <summary>
            /// The property metadata for the <see cref="ViewEmployeesTBDorMNA.TrainingGroupFullName"/> property.
            /// </summary>
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<ViewEmployeesTBDorMNA, string> TrainingGroupFullName =
new IdeaBlade.EntityModel.DataEntityProperty<ViewEmployeesTBDorMNA, string>(
"TrainingGroupFullName",
false,
true,
IdeaBlade.EntityModel.ConcurrencyStrategy.None,
false,
null,
true);
            /// <summary>
            /// The property metadata for the <see cref="ViewEmployeesTBDorMNA.TBD"/> property.
            /// </summary>
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<ViewEmployeesTBDorMNA, DateTime> TBD =
new IdeaBlade.EntityModel.DataEntityProperty<ViewEmployeesTBDorMNA, DateTime>(
"TBD",
false,
true,
IdeaBlade.EntityModel.ConcurrencyStrategy.None,
false,
null,
true);
            /// <summary>
            /// The property metadata for the <see cref="ViewEmployeesTBDorMNA.MNA"/> property.
            /// </summary>
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<ViewEmployeesTBDorMNA, DateTime> MNA =
new IdeaBlade.EntityModel.DataEntityProperty<ViewEmployeesTBDorMNA, DateTime>(
"MNA",
false,
true,
IdeaBlade.EntityModel.ConcurrencyStrategy.None,
false,
null,
true);

        }
        #endregion

        #region EntityPropertyNames
        /// <summary>
        /// These constants repeat the name strings passed to each DataEntityProperty in
        /// PropertyMetadata. A constant that drifted from those strings would no longer name a real
        /// property. The class derives from Entity.EntityPropertyNames, so the base entity's names
        /// stay reachable through it.
        /// </summary>
        public class EntityPropertyNames : Entity.EntityPropertyNames {
            public const string InternalId = "InternalId";
            public const string RelEmployeeTrainingInternalId = "RelEmployeeTrainingInternalId";
            public const string EmployeeID = "EmployeeID";
            public const string EmployeeLastName = "EmployeeLastName";
            public const string EmployeeFirstName = "EmployeeFirstName";
            public const string OrganisationFullPath = "OrganisationFullPath";
            public const string TrainingID = "TrainingID";
            public const string TrainingTitle = "TrainingTitle";
            public const string TrainingVersion = "TrainingVersion";
            public const string TrainingEffectiveFrom = "TrainingEffectiveFrom";
            public const string TrainingGroupFullName = "TrainingGroupFullName";
            public const string TBD = "TBD";
            public const string MNA = "MNA";
        }
        #endregion

        #region PathFor
        /// <summary>
        /// Gets, as a string, the path for a specified expression.
        /// </summary>
        /// <remarks>
        /// This APÍ is useful for mapping source data object properties to entity properties.
        /// </remarks>
        /// <param name="expr">An expression, such as 'c => c.Order.Customer.CustomerID'.</param>
        /// <returns>The string value of the path, such as 'Order.Customer.CustomerID'.</returns>
        public static string PathFor(System.Linq.Expressions.Expression<Func<ViewEmployeesTBDorMNA, object>> expr) {
            // This delegates to IdeaBlade.Core.PropertyPath.For, which walks the member chain in
            // the lambda. For example, x => x.TrainingTitle yields "TrainingTitle".
            return IdeaBlade.Core.PropertyPath.For<ViewEmployeesTBDorMNA>(expr);
        }
        #endregion

        #region Statics
        /// <summary>
        /// get the List of ViewEmployeesTBDorMNA within a time range
        /// </summary>
        static public IList<ViewEmployeesTBDorMNA> GetEmployeesTBDorMNAInTimerange(
            DomainModelEntityManager dem, DateTime start, DateTime end, bool bIsTBDorMNA) {
            // The entity manager builds the stored procedure query from the three arguments, which
            // are passed through unchanged.
            IdeaBlade.EntityModel.StoredProcQuery query = dem.GetEmployeesTBDorMNAInTimeRangeQuery(start, end, bIsTBDorMNA);
            // ExecuteQuery runs the stored procedure now. Cast<ViewEmployeesTBDorMNA> throws
            // InvalidCastException at the first returned object of another type. ToList fills the
            // list right away, so the caller gets a complete list, which is empty when no rows
            // match.
            List<ViewEmployeesTBDorMNA> rsltList = dem.ExecuteQuery(query).Cast<ViewEmployeesTBDorMNA>().ToList();
            // The concrete List is handed back as IList, so callers may add or remove items. This
            // only alters the returned in-memory list.
            return rsltList;
        }
        #endregion

        #region New Property
        /// <summary>
        /// Null means no override has been assigned, and the getters then fall back to TBD or MNA.
        /// The setters take a non-nullable DateTime, so once a field becomes non-null no member
        /// here sets it back to null. None of these fields or their properties carries DataMember,
        /// so DataContract serialization of the entity leaves them out.
        /// </summary>
        private System.Nullable<DateTime> m_TBDCurrent = null;
        /// <summary>
        /// This holds the snapshot or assigned value behind TBDNew. It is filled on the first get
        /// of TBDNew if nothing was assigned before.
        /// </summary>
        private System.Nullable<DateTime> m_TBDNew = null;
        /// <summary>
        /// This is the MNA counterpart of m_TBDCurrent. It stays null until MNACurrent is assigned.
        /// </summary>
        private System.Nullable<DateTime> m_MNACurrent = null;
        /// <summary>
        /// This is the MNA counterpart of m_TBDNew. It is filled on the first read of MNANew or on
        /// assignment.
        /// </summary>
        private System.Nullable<DateTime> m_MNANew = null;
        /// <summary>
        /// TBDCurrent re-reads TBD on every get while unset, so it follows later changes to TBD.
        /// For example, if TBD is date A, TBDCurrent reads A. If TBD later becomes B, it reads B.
        /// After TBDCurrent is assigned C, it returns C whatever TBD becomes.
        /// </summary>
        public System.DateTime TBDCurrent
        {
            // Reading never stores anything here, unlike TBDNew. Repeated gets stay live against
            // TBD until a value is assigned.
            get
            {
                // This compares the Nullable<DateTime> against null, which is true only while no
                // value has been assigned.
                if (m_TBDCurrent == null)
                    return this.TBD;
                else
                    return (System.DateTime)m_TBDCurrent;
            }
            // There is no verifier attribute on this property, so any DateTime, including
            // DateTime.MinValue, is accepted.
            set
            {
                // The DateTime is wrapped into the nullable field, so from now on the getter
                // ignores TBD.
                m_TBDCurrent = value;
            }
        }

        /// <summary>
        /// Unlike TBDCurrent, the first get copies TBD into m_TBDNew, so the value is a snapshot.
        /// If TBD is date A when TBDNew is first read and later becomes B, TBDNew keeps returning A
        /// until it is assigned.
        /// </summary>
        public System.DateTime TBDNew
        {
            get
            {
                // This lazy capture means that reading TBDNew changes state. Whether TBDNew was
                // first read before or after a change to TBD decides which date it holds.
                if (m_TBDNew == null)
                    m_TBDNew = this.TBD;

                // The cast cannot throw at this point, because the field was filled just above if
                // it had been null.
                return (System.DateTime)m_TBDNew;
            }
            set
            {
                // Assigning replaces the snapshot. Later changes to TBD no longer affect TBDNew.
                m_TBDNew = value;
            }
        }

        /// <summary>
        /// MNACurrent behaves like TBDCurrent but reads MNA. It stays live against MNA until it is
        /// assigned.
        /// </summary>
        public System.DateTime MNACurrent
        {
            get
            {
                // While the field is null, each get returns the stored MNA, so changes to MNA show
                // through.
                if (m_MNACurrent == null)
                    return this.MNA;
                else
                    return (System.DateTime)m_MNACurrent;
            }
            set
            {
                // Once set, the field holds the value and the getter stops consulting MNA.
                m_MNACurrent = value;
            }
        }

        /// <summary>
        /// MNANew behaves like TBDNew. The first get snapshots MNA, and MNA changes made after that
        /// first read do not show through.
        /// </summary>
        public System.DateTime MNANew
        {
            get
            {
                // This stores MNA on the first read, so the snapshot is taken at that moment, not
                // when the entity was loaded.
                if (m_MNANew == null)
                    m_MNANew = this.MNA;

                // The field is non-null here, having been set above if needed, so the cast
                // succeeds.
                return (System.DateTime)m_MNANew;
            }
            set
            {
                // This overwrites any snapshot taken by an earlier get.
                m_MNANew = value;
            }
        }
        #endregion
    }
}
