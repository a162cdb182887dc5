using System;
using IdeaBlade.EntityModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using DomainModel.Resources;
using DordaDor.SkillCon;
using IdeaBlade.Core;
using Verifiers = IdeaBlade.Validation;
namespace DomainModel
{
    ///<summary>
    ///Relationship between a training and its follow-up training.
    ///</summary>
    [DataSourceKeyName("DataModelSkillConContext")]
    [DefaultEntitySetName("DataModelSkillConContext.RelFollowUps")]
    [DataContract(IsReference = true)]
    public class RelFollowUp : BaseEntity
    {
        
        /// <summary>
        //Use for creating a table/view expression.  Returns the object path.
        /// </summary>
        public static string PathFor(Expression<Func<RelFollowUp, Object>> expr)
        {
            // This builds the property path from a lambda over RelFollowUp, so a property rename
            // is caught at compile time instead of breaking a string path.
            return PropertyPath.For<RelFollowUp>(expr);
        }
        #region Property metadata

        /// <summary>
        /// Implements metadata for each property defined in the entity.  This
        /// includes the property name, protected set flag, resource name for
        /// foreign key property, key property index and nullable.
        /// </summary>
        public class PropertyMetadata
        {
            /// <summary>
            /// InternalId is the key and is not nullable. Create fills it with Guid.NewGuid()
            /// before the entity is added to the manager.
            /// </summary>
            public static readonly DataEntityProperty<RelFollowUp, Guid> InternalId = new DataEntityProperty<RelFollowUp, Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// ParentId and ChildId are nullable, so a link can exist in memory without either end.
            /// Create always sets both through the Parent and Child navigations.
            /// </summary>
            public static readonly DataEntityProperty<RelFollowUp, Nullable<Guid>> ParentId = new DataEntityProperty<RelFollowUp, Nullable<Guid>>("ParentId", true, false, ConcurrencyStrategy.None, false, "Parent", true);
            public static readonly DataEntityProperty<RelFollowUp, Nullable<Guid>> ChildId = new DataEntityProperty<RelFollowUp, Nullable<Guid>>("ChildId", true, false, ConcurrencyStrategy.None, false, "Child", true);
            /// <summary>
            /// Comments is optional and capped at 1000 characters by its StringLengthVerifier. A
            /// null value passes validation.
            /// </summary>
            public static readonly DataEntityProperty<RelFollowUp, string> Comments = new DataEntityProperty<RelFollowUp, string>("Comments", true, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// With AutoIncrement concurrency, RowVersion is incremented on each save. A save whose
            /// stored RowVersion no longer matches the one loaded is treated as a concurrency
            /// conflict, so callers should not set this value by hand.
            /// </summary>
            public static readonly DataEntityProperty<RelFollowUp, int> RowVersion = new DataEntityProperty<RelFollowUp, int>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
            public static readonly DataEntityProperty<RelFollowUp, int> Status = new DataEntityProperty<RelFollowUp, int>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// The audit name fields share a 150 character cap and are optional. CreatedOn and
            /// LastModifiedOn are nullable and carry no verifier on this class.
            /// </summary>
            public static readonly DataEntityProperty<RelFollowUp, string> CreatedBy = new DataEntityProperty<RelFollowUp, string>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<RelFollowUp, Nullable<DateTime>> CreatedOn = new DataEntityProperty<RelFollowUp, Nullable<DateTime>>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<RelFollowUp, string> LastModifiedBy = new DataEntityProperty<RelFollowUp, string>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<RelFollowUp, Nullable<DateTime>> LastModifiedOn = new DataEntityProperty<RelFollowUp, Nullable<DateTime>>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<RelFollowUp, string> CreatedByEmployee = new DataEntityProperty<RelFollowUp, string>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<RelFollowUp, string> LastModifiedByEmployee = new DataEntityProperty<RelFollowUp, string>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// Child and Parent both point at Training, each through its own foreign key. Both
            /// directions target the Training end, which lets one training be the parent in many
            /// links and the child in many others.
            /// </summary>
            public static readonly NavigationScalarEntityProperty<RelFollowUp, Training> Child = new NavigationScalarEntityProperty<RelFollowUp, Training>("Child", true, "FK_RelFollowUp_ToChild", QueryDirection.ToRole2, true);
            /// <summary>
            /// Parent is the training that owns the follow-up. Create resolves it into the target
            /// manager so the link never spans two managers.
            /// </summary>
            public static readonly NavigationScalarEntityProperty<RelFollowUp, Training> Parent = new NavigationScalarEntityProperty<RelFollowUp, Training>("Parent", true, "FK_RelFollowUp_ToParent", QueryDirection.ToRole2, true);
        }
        #endregion
    
    
        #region Strongly typed property names

        /// <summary>
        /// Implements constants containing the names of each property in the entity.
        /// </summary>
        public class EntityPropertyNames : Entity.EntityPropertyNames
        {
            /// <summary>
            /// These constants must match the names passed to the DataEntityProperty definitions in
            /// PropertyMetadata. A rename on one side only would break property lookups by name.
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
        #region Entity Properties
    
        /// <summary>
        /// Unique Row Identifier
        /// </summary>
        [Verifiers.RequiredValueVerifier(ErrorMessageResourceName = "RelFollowUp_InternalId")]
        [Editable(true)]
        [Key]
        [Display(Name="InternalId", AutoGenerateField=true)]
        [DataMember]
        [Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        public Guid InternalId
        {
            // Every property reads and writes through its PropertyMetadata entry, so value storage
            // and change notification stay with the entity framework and never use a local field.
            get { return PropertyMetadata.InternalId.GetValue(this);}
            set { PropertyMetadata.InternalId.SetValue(this, value);}
        }
        
        /// <summary>
        /// FK_RelFollowUp_ToParent
        /// </summary>
        [Editable(true)]
        [Display(Name="ParentId", AutoGenerateField=false)]
        [DataMember]
        [Bindable(false)]
        public Nullable<Guid> ParentId
        {
            get { return PropertyMetadata.ParentId.GetValue(this);}
            set { PropertyMetadata.ParentId.SetValue(this, value);}
        }
        
        /// <summary>
        /// FK_RelFollowUp_ToChild
        /// </summary>
        [Editable(true)]
        [Display(Name="ChildId", AutoGenerateField=false)]
        [DataMember]
        [Bindable(false)]
        public Nullable<Guid> ChildId
        {
            get { return PropertyMetadata.ChildId.GetValue(this);}
            set { PropertyMetadata.ChildId.SetValue(this, value);}
        }
        
        /// <summary>
        /// Comments about relationship
        /// </summary>
        [Verifiers.StringLengthVerifier(MaxValue=1000, IsRequired=false, ErrorMessageResourceName = "RelFollowUp_Comments")]
        [Editable(true)]
        [Display(Name="Comments", AutoGenerateField=true)]
        [DataMember]
        [Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        public string Comments
        {
            get { return PropertyMetadata.Comments.GetValue(this);}
            set { PropertyMetadata.Comments.SetValue(this, value);}
        }
        
        /// <summary>
        /// RowVersion/ConcurrencyStrategy
        /// </summary>
        [Verifiers.RequiredValueVerifier(ErrorMessageResourceName = "RelFollowUp_RowVersion")]
        [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
        [Editable(true)]
        [Display(Name="RowVersion", AutoGenerateField=true)]
        [DataMember]
        [Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        public int RowVersion
        {
            get { return PropertyMetadata.RowVersion.GetValue(this);}
            set { PropertyMetadata.RowVersion.SetValue(this, value);}
        }
        
        /// <summary>
        /// Status of Follow Up - Not Active / Deleted
        /// </summary>
        [Verifiers.RequiredValueVerifier(ErrorMessageResourceName = "RelFollowUp_Status")]
        [Editable(true)]
        [Display(Name="Status", AutoGenerateField=true)]
        [DataMember]
        [Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        public int Status
        {
            get { return PropertyMetadata.Status.GetValue(this);}
            set { PropertyMetadata.Status.SetValue(this, value);}
        }
        
        /// <summary>
        /// UserName of Creator
        /// </summary>
        [Verifiers.StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName = "RelFollowUp_CreatedBy")]
        [Editable(true)]
        [Display(Name="CreatedBy", AutoGenerateField=true)]
        [DataMember]
        [Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        public string CreatedBy
        {
            get { return PropertyMetadata.CreatedBy.GetValue(this);}
            set { PropertyMetadata.CreatedBy.SetValue(this, value);}
        }
        
        /// <summary>
        /// Date of Creation
        /// </summary>
        [Editable(true)]
        [Display(Name="CreatedOn", AutoGenerateField=true)]
        [DataMember]
        [Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        public Nullable<DateTime> CreatedOn
        {
            get { return PropertyMetadata.CreatedOn.GetValue(this);}
            set { PropertyMetadata.CreatedOn.SetValue(this, value);}
        }
        
        /// <summary>
        /// UserName of last change
        /// </summary>
        [Verifiers.StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName = "RelFollowUp_LastModifiedBy")]
        [Editable(true)]
        [Display(Name="LastModifiedBy", AutoGenerateField=true)]
        [DataMember]
        [Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        public string LastModifiedBy
        {
            get { return PropertyMetadata.LastModifiedBy.GetValue(this);}
            set { PropertyMetadata.LastModifiedBy.SetValue(this, value);}
        }
        
        /// <summary>
        /// Date of last change
        /// </summary>
        [Editable(true)]
        [Display(Name="LastModifiedOn", AutoGenerateField=true)]
        [DataMember]
        [Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        public Nullable<DateTime> LastModifiedOn
        {
            get { return PropertyMetadata.LastModifiedOn.GetValue(this);}
            set { PropertyMetadata.LastModifiedOn.SetValue(this, value);}
        }

        /// <summary>
        /// Reference to Creator full name real, incase login is changed
        /// </summary>
        [Verifiers.StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName = "RelFollowUp_CreatedByEmployee")]
        [Editable(true)]
        [Display(Name="CreatedByEmployee", AutoGenerateField=true)]
        [DataMember]
        [Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        public string CreatedByEmployee
        {
            get { return PropertyMetadata.CreatedByEmployee.GetValue(this);}
            set { PropertyMetadata.CreatedByEmployee.SetValue(this, value);}
        }

        /// <summary>
        /// Reference to last change of employee full name real, incase login is changed
        /// </summary>
        [Verifiers.StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName = "RelFollowUp_LastModifiedByEmployee")]
        [Editable(true)]
        [Display(Name="LastModifiedByEmployee", AutoGenerateField=true)]
        [DataMember]
        [Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        public string LastModifiedByEmployee
        {
            get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this);}
            set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value);}
        }
        
        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// Foreign key navigator property for FK_RelFollowUp_ToChild.
        /// </summary>
        [Display(Name="Child", AutoGenerateField=false)]
        [DataMember]
        [Bindable(false)]
        public Training Child
        {
            get { return PropertyMetadata.Child.GetValue(this);}
            set { PropertyMetadata.Child.SetValue(this, value);}
        }
    
        /// <summary>
        /// Foreign key navigator property for FK_RelFollowUp_ToParent.
        /// </summary>
        [Display(Name="Parent", AutoGenerateField=false)]
        [DataMember]
        [Bindable(false)]
        public Training Parent
        {
            get { return PropertyMetadata.Parent.GetValue(this);}
            set { PropertyMetadata.Parent.SetValue(this, value);}
        }
        #endregion
        /// <summary>
        /// Provides construction of RelFollowUp.
        /// </summary>
        public static RelFollowUp Create(EntityManager manager, string comments, Training parent, Training child) {
            
            // The entity is created detached and only joins the manager through AddToManager at
            // the end of this method. If either check below throws, nothing has been added to the
            // manager.
            RelFollowUp followup = manager.CreateEntity<RelFollowUp>();
            
            //this should NOT occur, we should not allow this to happen in the application.
            if (object.ReferenceEquals(parent, child) || parent.InternalId == child.InternalId)
                throw new DordaDor.SkillCon.ValidationException(ErrorMessages.SE_TrainingCannoFollowUpSelf);

            // The duplicate check looks only at the parent's existing follow-up links. A null or
            // empty collection skips it. Links are matched on the Training instance passed in as
            // child or on its InternalId, and Status is not filtered, so a link already marked
            // deleted (Status Deleted) still counts as a duplicate.
            if (parent.RelFollowUpChildren != null)
                if (parent.RelFollowUpChildren.FirstOrDefault() != null)
                    if (parent.RelFollowUpChildren.Where(r => r.Child == child || (r.Child != null && r.Child.InternalId == child.InternalId)).FirstOrDefault() != null)
                        throw new DordaDor.SkillCon.ValidationException(string.Format(ErrorMessages.SE_Training0AlreadyAddedAsFollowUp, child.ID));
 
            
            //Generate a new identifier for the item
            followup.InternalId = Guid.NewGuid();
            //Set the reference to the parent, where if the parent if from another manager take the same
            //object from this manager.
            followup.Parent = BaseEntity.ResolveEntity<Training>(parent, manager);
            //Set the reference to the child, where if the child if from another manager take the same
            //object from this manager.
            followup.Child = BaseEntity.ResolveEntity<Training>(child, manager);
            //Add the top-level editable property
            followup.Comments = comments; 
            //Default: New followup
            followup.Status = (int)EntityStatus.Active;
            //Finish editing and add it to the manager.
            followup.EntityAspect.AddToManager();

            // The returned link is attached to the given manager but not yet saved. It is
            // persisted only when that manager saves.
            return followup;
        }
        /// <summary>
        /// Override of GetEntityStatus.  Returns the status of the entity from the database
        /// </summary>
        /// <returns>EntityStatus</returns>
        public override EntityStatus GetEntityStatus()
        {
            // Status holds the EntityStatus value as an int. Create writes Active for a new link
            // and Delete writes Deleted.
            EntityStatus retVal = (EntityStatus)this.Status;
            return retVal;
        }
        /// <summary>
        /// Provides a string representation of an entity.
        /// </summary>
        /// <returns>A string containing the values of it's properties</returns>
        public override string ToString()
        {
            // For example, this produces "RelFollowUp: 3f2504e0-4f89-11d3-9a0c-0305e82c3301",
            // built from the runtime type name and the key.
            string retVal = string.Format("{0}: {1}", this.GetType().Name, InternalId.ToString());
            return retVal;
        }
        /// <summary>
        /// Performs soft delete by updating Status
        /// </summary>
        protected override void Delete()
        {
            // This is a soft delete. The row stays in the store with Status Deleted and is saved as
            // an update, which also bumps RowVersion. It is not removed, and because the duplicate
            // check in Create does not filter on Status, the same child still counts as already
            // added.
            Status = (int)EntityStatus.Deleted;
        }
    }
}
