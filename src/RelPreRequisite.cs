/*
 * Defines a stored link that makes one Training a prerequisite of another, running from a Parent
 * training to a Child training. Every persisted property reads and writes through a static
 * descriptor in the nested PropertyMetadata class. The attributes on each property supply
 * validation limits, binding and display hints. New links go through Create, which rejects a
 * training linked to itself or a child already linked under the same parent, then sets a fresh key
 * and Active status before adding the link to the manager. Removal is soft: Delete only changes
 * Status, which GetEntityStatus reads back as an EntityStatus value.
 */
using DordaDor.SkillCon;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using DomainModel.Resources;
using ValidationException = DordaDor.SkillCon.ValidationException;

namespace DomainModel {
    /// <summary>
    /// Both the entity set name and the data source key refer to DataModelSkillConContext.
    /// IsReference on the data contract makes serialization keep object identity, so a Training
    /// reached through both Parent and Child, or through a back reference, is written once instead
    /// of being copied or looping.
    /// </summary>
    [DefaultEntitySetName("DataModelSkillConContext.RelPreRequisites")]
    [DataContract(IsReference = true)]
    [DataSourceKeyName("DataModelSkillConContext")]
    public class RelPreRequisite : BaseEntity {

        /// <summary>
        /// Turns a typed lambda over this entity, such as r =&gt; r.Parent, into the property path
        /// string the framework expects. A renamed property then fails to compile instead of
        /// silently producing a wrong string.
        /// </summary>
        public static string PathFor(Expression<Func<RelPreRequisite, Object>> expr) {
            return IdeaBlade.Core.PropertyPath.For<RelPreRequisite>(expr);
        }

        /// <summary>
        /// Primary key, and a required value. Create fills it with Guid.NewGuid, so links made
        /// there never share a key.
        /// </summary>
        [Key]
        [RequiredValueVerifier(ErrorMessageResourceName = "RelPreRequisite_InternalId")]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "InternalId", AutoGenerateField = true)]
        [DataMember]
        [Editable(true)]
        public System.Guid InternalId {
            get { return PropertyMetadata.InternalId.GetValue(this); }
            set { PropertyMetadata.InternalId.SetValue(this, value); }
        }

        /// <summary>
        /// Nullable foreign key behind the Parent reference. It is hidden from binding and
        /// generated UI, so screens work with Parent rather than the raw id.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [Display(Name = "ParentId", AutoGenerateField = false)]
        [Bindable(false)]
        public System.Guid? ParentId {
            get { return PropertyMetadata.ParentId.GetValue(this); }
            set { PropertyMetadata.ParentId.SetValue(this, value); }
        }

        /// <summary>
        /// Nullable foreign key behind the Child reference, hidden from binding and generated UI
        /// just like ParentId.
        /// </summary>
        [Bindable(false)]
        [Display(Name = "ChildId", AutoGenerateField = false)]
        [Editable(true)]
        [DataMember]
        public System.Guid? ChildId {
            get { return PropertyMetadata.ChildId.GetValue(this); }
            set { PropertyMetadata.ChildId.SetValue(this, value); }
        }

        /// <summary>
        /// Optional free text. The verifier allows null and caps the length at 1000 characters,
        /// reporting through the RelPreRequisite_Comments resource.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [StringLengthVerifier(MaxValue = 1000, IsRequired = false, ErrorMessageResourceName = "RelPreRequisite_Comments")]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "Comments", AutoGenerateField = true)]
        public string Comments {
            get { return PropertyMetadata.Comments.GetValue(this); }
            set { PropertyMetadata.Comments.SetValue(this, value); }
        }

        /// <summary>
        /// With the AutoIncrement concurrency strategy, the framework bumps this number on each
        /// save and compares it to detect that another user changed the row meanwhile. Code should
        /// not set it by hand.
        /// </summary>
        [Display(Name = "RowVersion", AutoGenerateField = true)]
        [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
        [Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [RequiredValueVerifier(ErrorMessageResourceName = "RelPreRequisite_RowVersion")]
        [DataMember]
        public int RowVersion {
            get { return PropertyMetadata.RowVersion.GetValue(this); }
            set { PropertyMetadata.RowVersion.SetValue(this, value); }
        }

        /// <summary>
        /// Holds a BaseEntity.EntityStatus value as an int. Create writes Active, and Delete writes
        /// Deleted.
        /// </summary>
        [RequiredValueVerifier(ErrorMessageResourceName = "RelPreRequisite_Status")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "Status", AutoGenerateField = true)]
        [Editable(true)]
        public int Status {
            get { return PropertyMetadata.Status.GetValue(this); }
            set { PropertyMetadata.Status.SetValue(this, value); }
        }

        /// <summary>
        /// Audit field, optional and capped at 150 characters like the other By fields. Nothing in
        /// this class fills it.
        /// </summary>
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "RelPreRequisite_CreatedBy")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "CreatedBy", AutoGenerateField = true)]
        public string CreatedBy {
            get { return PropertyMetadata.CreatedBy.GetValue(this); }
            set { PropertyMetadata.CreatedBy.SetValue(this, value); }
        }

        /// <summary>
        /// Optional audit timestamp with no verifier, so any DateTime or null passes validation.
        /// </summary>
        [DataMember]
        [Display(Name = "CreatedOn", AutoGenerateField = true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        public System.DateTime? CreatedOn {
            get { return PropertyMetadata.CreatedOn.GetValue(this); }
            set { PropertyMetadata.CreatedOn.SetValue(this, value); }
        }

        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "RelPreRequisite_LastModifiedBy")]
        [DataMember]
        [Display(Name = "LastModifiedBy", AutoGenerateField = true)]
        public string LastModifiedBy {
            get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
            set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
        }

        [Display(Name = "LastModifiedOn", AutoGenerateField = true)]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        public System.DateTime? LastModifiedOn {
            get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
            set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
        }

        [Editable(true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "RelPreRequisite_CreatedByEmployee")]
        [DataMember]
        [Display(Name = "CreatedByEmployee", AutoGenerateField = true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public string CreatedByEmployee {
            get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
            set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
        }

        [DataMember]
        [Display(Name = "LastModifiedByEmployee", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "RelPreRequisite_LastModifiedByEmployee")]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        public string LastModifiedByEmployee {
            get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
            set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
        }

        /// <summary>
        /// The Training on the Child side of the link, the one whose ID the duplicate error in
        /// Create reports.
        /// </summary>
        [Display(Name = "Child", AutoGenerateField = false)]
        [DataMember]
        [Bindable(false)]
        public Training Child {
            get { return PropertyMetadata.Child.GetValue(this); }
            set { PropertyMetadata.Child.SetValue(this, value); }
        }

        /// <summary>
        /// The Training on the Parent side. Create checks this training's RelPreRequisiteChildren
        /// for an existing link to the same child.
        /// </summary>
        [Bindable(false)]
        [DataMember]
        [Display(Name = "Parent", AutoGenerateField = false)]
        public Training Parent {
            get { return PropertyMetadata.Parent.GetValue(this); }
            set { PropertyMetadata.Parent.SetValue(this, value); }
        }

        /// <summary>
        /// Validates the pair and then builds and attaches a new active link. Any failed check
        /// throws ValidationException before the link is added to the manager.
        /// </summary>
        public static RelPreRequisite Create(EntityManager manager, String comments, Training parent, Training child) {
            // The entity is created first but attached only at the end, after all checks have
            // passed.
            RelPreRequisite rpr = manager.CreateEntity<RelPreRequisite>();
            // Both parent and child are dereferenced here, so both must be non-null. Two separate
            // instances carrying the same InternalId count as the same training, so a self link is
            // rejected either way.
            if (Object.ReferenceEquals(parent, child) || parent.InternalId == child.InternalId) {
                throw new ValidationException(ErrorMessages.SE_TrainingCannotPreRequisiteSelf);
            } else if (parent.RelPreRequisiteChildren != null && parent.RelPreRequisiteChildren.FirstOrDefault() != null) {
                // Duplicates are matched by object reference or by InternalId against the child, so
                // a link to the same course held as a different instance, for example one from
                // another manager, is caught as well.
                if (parent.RelPreRequisiteChildren.Where(r => Object.ReferenceEquals(r.Child, child) || (r.Child != null && r.Child.InternalId == child.InternalId)).FirstOrDefault() != null) {
                    // The message is formatted with the child's ID. Only this parent's existing
                    // links are searched.
                    throw new ValidationException(String.Format(ErrorMessages.SE_Training0AlreadyAddedAsPreRequisite, child.ID));
                }
            }
            // A new Guid on every call, so even a retried Create yields a different key.
            rpr.InternalId = System.Guid.NewGuid();
            // The references assigned are whatever BaseEntity.ResolveEntity returns for this
            // manager, not necessarily the instances the caller passed in.
            rpr.Parent = BaseEntity.ResolveEntity(parent, manager);
            rpr.Child = BaseEntity.ResolveEntity(child, manager);
            rpr.Comments = comments;
            // New links start Active, which is what GetEntityStatus will report until Delete runs.
            rpr.Status = (int)BaseEntity.EntityStatus.Active;
            // Attaching is the last step, so the manager never holds a half-built link.
            rpr.EntityAspect.AddToManager();
            return rpr;
        }

        /// <summary>
        /// The cast does not check the value. A stored Status outside the enum comes back as an
        /// undefined EntityStatus instead of throwing.
        /// </summary>
        public override BaseEntity.EntityStatus GetEntityStatus() {
            BaseEntity.EntityStatus value = (BaseEntity.EntityStatus)this.Status;
            return value;
        }

        /// <summary>
        /// Produces the runtime type name and the key in Guid default hyphenated form, for example
        /// "RelPreRequisite: " followed by the 36-character Guid.
        /// </summary>
        public override string ToString() {
            string toString = String.Format("{0}: {1}", this.GetType().Name, this.InternalId.ToString());
            return toString;
        }

        /// <summary>
        /// Soft delete: the row stays and only Status changes to Deleted, so anything filtering on
        /// GetEntityStatus must treat Deleted links as gone.
        /// </summary>
        protected override void Delete() {
            this.Status = (int)BaseEntity.EntityStatus.Deleted;
        }

        #region PropertyMetadata Helper Class
        ///<summary>
        ///RelPreRequisite PropertyMetadata contains a reference to an IdeaBlade.EntityModel.DataEntityProperty
        ///for every property in the RelPreRequisite class.
        ///</summary>
        ///<seealso cref="IdeaBlade.EntityModel.DataEntityProperty"/>
        public class PropertyMetadata {
            /// <summary>
            /// Descriptor through which the InternalId property reads and writes. Its flag
            /// arguments differ from the other columns, in line with this property carrying the Key
            /// attribute.
            /// </summary>
            public static readonly DataEntityProperty<RelPreRequisite,System.Guid> InternalId
              = new DataEntityProperty<RelPreRequisite,System.Guid>(
                "InternalId",false,true,ConcurrencyStrategy.None,false,null,true
              );
            /// <summary>
            /// Names the Parent navigation property, pairing this key column with the Training
            /// reference that uses it. ChildId below does the same for Child.
            /// </summary>
            public static readonly DataEntityProperty<RelPreRequisite,System.Guid?> ParentId
              = new DataEntityProperty<RelPreRequisite,System.Guid?>(
                "ParentId",true,false,ConcurrencyStrategy.None,false,"Parent",true
              );
            public static readonly DataEntityProperty<RelPreRequisite,System.Guid?> ChildId
              = new DataEntityProperty<RelPreRequisite,System.Guid?>(
                "ChildId",true,false,ConcurrencyStrategy.None,false,"Child",true
              );
            public static readonly DataEntityProperty<RelPreRequisite,string> Comments
              = new DataEntityProperty<RelPreRequisite,string>(
                "Comments",true,false,ConcurrencyStrategy.None,false,null,true
              );
            /// <summary>
            /// Repeats the AutoIncrement strategy from the RowVersion attribute. The two should be
            /// kept in agreement.
            /// </summary>
            public static readonly DataEntityProperty<RelPreRequisite,int> RowVersion
              = new DataEntityProperty<RelPreRequisite,int>(
                "RowVersion",false,false,ConcurrencyStrategy.AutoIncrement,false,null,true
              );
            public static readonly DataEntityProperty<RelPreRequisite,int> Status
              = new DataEntityProperty<RelPreRequisite,int>(
                "Status",false,false,ConcurrencyStrategy.None,false,null,true
              );
            public static readonly DataEntityProperty<RelPreRequisite,string> CreatedBy
              = new DataEntityProperty<RelPreRequisite,string>(
                "CreatedBy",true,false,ConcurrencyStrategy.None,false,null,true
              );
            public static readonly DataEntityProperty<RelPreRequisite,System.DateTime?> CreatedOn
              = new DataEntityProperty<RelPreRequisite,System.DateTime?>(
                "CreatedOn",true,false,ConcurrencyStrategy.None,false,null,true
              );
            public static readonly DataEntityProperty<RelPreRequisite,string> LastModifiedBy
              = new DataEntityProperty<RelPreRequisite,string>(
                "LastModifiedBy",true,false,ConcurrencyStrategy.None,false,null,true
              );
            public static readonly DataEntityProperty<RelPreRequisite,System.DateTime?> LastModifiedOn
              = new DataEntityProperty<RelPreRequisite,System.DateTime?>(
                "LastModifiedOn",true,false,ConcurrencyStrategy.None,false,null,true
              );
            public static readonly DataEntityProperty<RelPreRequisite,string> CreatedByEmployee
              = new DataEntityProperty<RelPreRequisite,string>(
                "CreatedByEmployee",true,false,ConcurrencyStrategy.None,false,null,true
              );
            public static readonly DataEntityProperty<RelPreRequisite,string> LastModifiedByEmployee
              = new DataEntityProperty<RelPreRequisite,string>(
                "LastModifiedByEmployee",true,false,ConcurrencyStrategy.None,false,null,true
              );
            /// <summary>
            /// Child and Parent both lead to Training, each through its own relation,
            /// FK_RelPreRequisite_ToChild and FK_RelPreRequisite_ToParent. This keeps the two ends
            /// apart even though they share a target type.
            /// </summary>
            public static readonly NavigationScalarEntityProperty<RelPreRequisite,Training> Child
              = new NavigationScalarEntityProperty<RelPreRequisite,Training>(
                "Child",true,"FK_RelPreRequisite_ToChild",QueryDirection.ToRole2,true
              );
            public static readonly NavigationScalarEntityProperty<RelPreRequisite,Training> Parent
              = new NavigationScalarEntityProperty<RelPreRequisite,Training>(
                "Parent",true,"FK_RelPreRequisite_ToParent",QueryDirection.ToRole2,true
              );
        }
        #endregion

        #region EntityPropertyNames Helper Class
        ///<summary>
        ///RelPreRequisite EntityPropertyNames contains the name of each property in the 
        ///RelPreRequisite class. 
        ///</summary>
        ///<remarks>
        ///This class is particularly useful when creating IdeaBlade.Validation metadata.
        ///</remarks>
        public class EntityPropertyNames : Entity.EntityPropertyNames {
            /// <summary>
            /// Each value must stay equal to its property name and to the name passed to
            /// PropertyMetadata. These are plain strings, so the compiler does not check them
            /// against the members.
            /// </summary>
            public const string InternalId = "InternalId";
            public const string ParentId = "ParentId";
            public const string ChildId = "ChildId";
            public const string Comments = "Comments";
            public const string RowVersion = "RowVersion";
            public const string Status = "Status";
            public const string CreatedBy = "CreatedBy";
            public const string CreatedOn = "CreatedOn";
            public const string LastModifiedBy = "LastModifiedBy";
            public const string LastModifiedOn = "LastModifiedOn";
            public const string CreatedByEmployee = "CreatedByEmployee";
            public const string LastModifiedByEmployee = "LastModifiedByEmployee";
            public const string Child = "Child";
            public const string Parent = "Parent";
        }
        #endregion
    }
}
