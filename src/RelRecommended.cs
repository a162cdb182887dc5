namespace DomainModel {
  using System;
  using System.ComponentModel;
  using System.ComponentModel.DataAnnotations;
  using System.Data;
  using System.Linq;
  using System.Linq.Expressions;
  using System.Runtime.Serialization;
  using System.Xml.Serialization;
  
  using DordaDor.SkillCon;

  using IdeaBlade.Core;
  using IdeaBlade.Core.Composition;
  using IdeaBlade.EntityModel;
  using IdeaBlade.Validation;

  /// <summary>
  /// RelRecommended entity. Represents a row in the database table RelRecommended.
  /// </summary>
  [DataContract(IsReference = true)]
  [DataSourceKeyName("DataModelSkillConContext")]
  [DefaultEntitySetName("DataModelSkillConContext.RelRecommendeds")]
  public class RelRecommended : BaseEntity {

    #region Public Metadata class 

    /// <summary>
    /// Metadata for RelRecommended
    /// </summary>
    public class PropertyMetadata {
      /// <summary>
      /// InternalId metadata.
      /// </summary>
      public static readonly DataEntityProperty<RelRecommended, System.Guid> InternalId = new DataEntityProperty<RelRecommended, System.Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
      /// <summary>
      /// ParentId metadata.
      /// </summary>
      public static readonly DataEntityProperty<RelRecommended, System.Nullable<System.Guid>> ParentId = new DataEntityProperty<RelRecommended, System.Nullable<System.Guid>>("ParentId", true, false, ConcurrencyStrategy.None, false, "Parent", true);
      /// <summary>
      /// ChildId metadata.
      /// </summary>
      public static readonly DataEntityProperty<RelRecommended, System.Nullable<System.Guid>> ChildId = new DataEntityProperty<RelRecommended, System.Nullable<System.Guid>>("ChildId", true, false, ConcurrencyStrategy.None, false, "Child", true);
      /// <summary>
      /// Comments metadata.
      /// </summary>
      public static readonly DataEntityProperty<RelRecommended, string> Comments = new DataEntityProperty<RelRecommended, string>("Comments", true, false, ConcurrencyStrategy.None, false, null, true);
      /// <summary>
      /// RowVersion metadata.
      /// </summary>
      public static readonly DataEntityProperty<RelRecommended, int> RowVersion = new DataEntityProperty<RelRecommended, int>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
      /// <summary>
      /// Status metadata.
      /// </summary>
      public static readonly DataEntityProperty<RelRecommended, int> Status = new DataEntityProperty<RelRecommended, int>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
      /// <summary>
      /// CreatedBy metadata.
      /// </summary>
      public static readonly DataEntityProperty<RelRecommended, string> CreatedBy = new DataEntityProperty<RelRecommended, string>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
      /// <summary>
      /// CreatedOn metadata.
      /// </summary>
      public static readonly DataEntityProperty<RelRecommended, System.Nullable<System.DateTime>> CreatedOn = new DataEntityProperty<RelRecommended, System.Nullable<System.DateTime>>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
      /// <summary>
      /// LastModifiedBy metadata.
      /// </summary>
      public static readonly DataEntityProperty<RelRecommended, string> LastModifiedBy = new DataEntityProperty<RelRecommended, string>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
      /// <summary>
      /// LastModifiedOn metadata.
      /// </summary>
      public static readonly DataEntityProperty<RelRecommended, System.Nullable<System.DateTime>> LastModifiedOn = new DataEntityProperty<RelRecommended, System.Nullable<System.DateTime>>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
      /// <summary>
      /// CreatedByEmployee metadata.
      /// </summary>
      public static readonly DataEntityProperty<RelRecommended, string> CreatedByEmployee = new DataEntityProperty<RelRecommended, string>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
      /// <summary>
      /// LastModifiedByEmployee metadata.
      /// </summary>
      public static readonly DataEntityProperty<RelRecommended, string> LastModifiedByEmployee = new DataEntityProperty<RelRecommended, string>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
      /// <summary>
      /// Child metadata.
      /// </summary>
      public static readonly NavigationScalarEntityProperty<RelRecommended, DomainModel.Training> Child = new NavigationScalarEntityProperty<RelRecommended, DomainModel.Training>("Child", true, "FK_RelRecommended_ToChild", QueryDirection.ToRole2, true);
      /// <summary>
      /// Parent metadata.
      /// </summary>
      public static readonly NavigationScalarEntityProperty<RelRecommended, DomainModel.Training> Parent = new NavigationScalarEntityProperty<RelRecommended, DomainModel.Training>("Parent", true, "FK_RelRecommended_ToParent", QueryDirection.ToRole2, true);
    }

    #endregion

    #region EntityPropertyNames class

    /// <summary>
    /// Access strongly-typed entity property names via RelRecommended.EntityPropertyName.
    /// </summary>
    public class EntityPropertyNames : IdeaBlade.EntityModel.Entity.EntityPropertyNames {
      /// <summary>
      /// Access strongly-typed InternalId entity property name via RelRecommended.EntityPropertyName.InternalId.
      /// </summary>
      public const String InternalId = "InternalId";
      /// <summary>
      /// Access strongly-typed ParentId entity property name via RelRecommended.EntityPropertyName.ParentId.
      /// </summary>
      public const String ParentId = "ParentId";
      /// <summary>
      /// Access strongly-typed ChildId entity property name via RelRecommended.EntityPropertyName.ChildId.
      /// </summary>
      public const String ChildId = "ChildId";
      /// <summary>
      /// Access strongly-typed Comments entity property name via RelRecommended.EntityPropertyName.Comments.
      /// </summary>
      public const String Comments = "Comments";
      /// <summary>
      /// Access strongly-typed RowVersion entity property name via RelRecommended.EntityPropertyName.RowVersion.
      /// </summary>
      public const String RowVersion = "RowVersion";
      /// <summary>
      /// Access strongly-typed Status entity property name via RelRecommended.EntityPropertyName.Status.
      /// </summary>
      public const String Status = "Status";
      /// <summary>
      /// Access strongly-typed CreatedBy entity property name via RelRecommended.EntityPropertyName.CreatedBy.
      /// </summary>
      public const String CreatedBy = "CreatedBy";
      /// <summary>
      /// Access strongly-typed CreatedOn entity property name via RelRecommended.EntityPropertyName.CreatedOn.
      /// </summary>
      public const String CreatedOn = "CreatedOn";
      /// <summary>
      /// Access strongly-typed LastModifiedBy entity property name via RelRecommended.EntityPropertyName.LastModifiedBy.
      /// </summary>
      public const String LastModifiedBy = "LastModifiedBy";
      /// <summary>
      /// Access strongly-typed LastModifiedOn entity property name via RelRecommended.EntityPropertyName.LastModifiedOn.
      /// </summary>
      public const String LastModifiedOn = "LastModifiedOn";
      /// <summary>
      /// Access strongly-typed CreatedByEmployee entity property name via RelRecommended.EntityPropertyName.CreatedByEmployee.
      /// </summary>
      public const String CreatedByEmployee = "CreatedByEmployee";
      /// <summary>
      /// Access strongly-typed LastModifiedByEmployee entity property name via RelRecommended.EntityPropertyName.LastModifiedByEmployee.
      /// </summary>
      public const String LastModifiedByEmployee = "LastModifiedByEmployee";
      /// <summary>
      /// Access strongly-typed Child entity property name via RelRecommended.EntityPropertyName.Child.
      /// </summary>
      public const String Child = "Child";
      /// <summary>
      /// Access strongly-typed Parent entity property name via RelRecommended.EntityPropertyName.Parent.
      /// </summary>
      public const String Parent = "Parent";
    }

    #endregion

    #region Public Indexer Properties

    /// <summary>
    /// Returns the property path described by the given expression.
    /// </summary>
    public static string PathFor(Expression<Func<RelRecommended, object>> expr) {
        // Builds a dotted property path from a lambda over RelRecommended, so callers avoid
        // hard-coded strings. For example, r => r.Parent gives "Parent".
        return IdeaBlade.Core.PropertyPath.For(expr);
    }

    #endregion
    #region Public Properties

    /// <summary>
    /// Gets or sets the InternalId value.
    /// </summary>
    [DataMember]
    [Key()]
    [IdeaBlade.Validation.RequiredValueVerifier(ErrorMessageResourceName = "RelRecommended_InternalId")]
    [DisplayAttribute(AutoGenerateField = true, Name = "InternalId")]
    [EditableAttribute(true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Guid InternalId {
      // All property access goes through the DevForce metadata in PropertyMetadata, so change
      // tracking, validation and notification apply to every get and set.
      get { return PropertyMetadata.InternalId.GetValue(this); }
      set { PropertyMetadata.InternalId.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the ParentId value.
    /// </summary>
    [DataMember]
    [DisplayAttribute(AutoGenerateField = false, Name = "ParentId")]
    [EditableAttribute(true)]
    [Bindable(false)]
    public System.Nullable<System.Guid> ParentId {
      // ParentId and ChildId are nullable and hidden from generated UI and binding. They are
      // maintained by the framework through the Parent and Child navigations declared in
      // PropertyMetadata.
      get { return PropertyMetadata.ParentId.GetValue(this); }
      set { PropertyMetadata.ParentId.SetValue(this, value); }
    }


    /// <summary>
    /// Gets or sets the ChildId value.
    /// </summary>
    [DataMember]
    [DisplayAttribute(AutoGenerateField = false, Name = "ChildId")]
    [EditableAttribute(true)]
    [Bindable(false)]
    public System.Nullable<System.Guid> ChildId {
      get { return PropertyMetadata.ChildId.GetValue(this); }
      set { PropertyMetadata.ChildId.SetValue(this, value); }
    }


    /// <summary>
    /// Gets or sets the Comments value.
    /// </summary>
    [DataMember]
    [IdeaBlade.Validation.StringLengthVerifier(MaxValue = 1000, IsRequired = false, ErrorMessageResourceName = "RelRecommended_Comments")]
    [DisplayAttribute(AutoGenerateField = true, Name = "Comments")]
    [EditableAttribute(true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public string Comments {
      // Comments is optional but limited to 1000 characters by its verifier.
      get { return PropertyMetadata.Comments.GetValue(this); }
      set { PropertyMetadata.Comments.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the RowVersion value.
    /// </summary>
    [DataMember]
    [IdeaBlade.Validation.RequiredValueVerifier(ErrorMessageResourceName = "RelRecommended_RowVersion")]
    [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
    [DisplayAttribute(AutoGenerateField = true, Name = "RowVersion")]
    [EditableAttribute(true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public int RowVersion {
      // RowVersion uses the AutoIncrement concurrency strategy, so DevForce bumps it on each save.
      // A save whose RowVersion no longer matches the stored one is treated as a concurrency
      // conflict.
      get { return PropertyMetadata.RowVersion.GetValue(this); }
      set { PropertyMetadata.RowVersion.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the Status value.
    /// </summary>
    [DataMember]
    [IdeaBlade.Validation.RequiredValueVerifier(ErrorMessageResourceName = "RelRecommended_Status")]
    [DisplayAttribute(AutoGenerateField = true, Name = "Status")]
    [EditableAttribute(true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public int Status {
      // Status is required. Its values are read back through GetEntityStatus as
      // BaseEntity.EntityStatus.
      get { return PropertyMetadata.Status.GetValue(this); }
      set { PropertyMetadata.Status.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the CreatedBy value.
    /// </summary>
    [DataMember]
    [IdeaBlade.Validation.StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "RelRecommended_CreatedBy")]
    [DisplayAttribute(AutoGenerateField = true, Name = "CreatedBy")]
    [EditableAttribute(true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public string CreatedBy {
      // The four audit name fields are optional, each limited to 150 characters. None of them is
      // filled by Create.
      get { return PropertyMetadata.CreatedBy.GetValue(this); }
      set { PropertyMetadata.CreatedBy.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the CreatedOn value.
    /// </summary>
    [DataMember]
    [DisplayAttribute(AutoGenerateField = true, Name = "CreatedOn")]
    [EditableAttribute(true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Nullable<System.DateTime> CreatedOn {
      // CreatedOn and LastModifiedOn are nullable, and Create leaves them unset.
      get { return PropertyMetadata.CreatedOn.GetValue(this); }
      set { PropertyMetadata.CreatedOn.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the LastModifiedBy value.
    /// </summary>
    [DataMember]
    [IdeaBlade.Validation.StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "RelRecommended_LastModifiedBy")]
    [DisplayAttribute(AutoGenerateField = true, Name = "LastModifiedBy")]
    [EditableAttribute(true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public string LastModifiedBy {
      get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
      set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the LastModifiedOn value.
    /// </summary>
    [DataMember]
    [DisplayAttribute(AutoGenerateField = true, Name = "LastModifiedOn")]
    [EditableAttribute(true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Nullable<System.DateTime> LastModifiedOn {
      get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
      set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the CreatedByEmployee value.
    /// </summary>
    [DataMember]
    [IdeaBlade.Validation.StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "RelRecommended_CreatedByEmployee")]
    [DisplayAttribute(AutoGenerateField = true, Name = "CreatedByEmployee")]
    [EditableAttribute(true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public string CreatedByEmployee {
      get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
      set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the LastModifiedByEmployee value.
    /// </summary>
    [DataMember]
    [IdeaBlade.Validation.StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "RelRecommended_LastModifiedByEmployee")]
    [DisplayAttribute(AutoGenerateField = true, Name = "LastModifiedByEmployee")]
    [EditableAttribute(true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public string LastModifiedByEmployee {
      get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
      set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the Child value.
    /// </summary>
    [DataMember]
    [DisplayAttribute(AutoGenerateField = false, Name = "Child")]
    [Bindable(false)]
    public DomainModel.Training Child {
      // Child is the recommended training and follows the FK_RelRecommended_ToChild relation.
      get { return PropertyMetadata.Child.GetValue(this);        }
      set { PropertyMetadata.Child.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the Parent value.
    /// </summary>
    [DataMember]
    [DisplayAttribute(AutoGenerateField = false, Name = "Parent")]
    [Bindable(false)]
    public DomainModel.Training Parent {
      // Parent is the training that makes the recommendation and follows the
      // FK_RelRecommended_ToParent relation. The duplicate check in Create looks at the parent's
      // RelRecommendedChildren collection.
      get { return PropertyMetadata.Parent.GetValue(this);        }
      set { PropertyMetadata.Parent.SetValue(this, value); }
    }
    #endregion

    #region Static public methods
    /// <summary>
    /// Creates a new RelRecommended in the specified EntityManager.
    /// </summary>
    /// <param name="manager">The EntityManager into which the new RelRecommended is created.</param>
    /// <param name="comments">The initial value of Comments (defaults to null).</param>
    /// <param name="parent">The initial value of Parent (defaults to null).</param>
    /// <param name="child">The initial value of Child (defaults to null).</param>
    /// <returns>The new RelRecommended entity.</returns>
    public static RelRecommended Create(IdeaBlade.EntityModel.EntityManager manager, string comments, DomainModel.Training parent, DomainModel.Training child) {
        // The new entity is created detached and only joins the manager at AddToManager below, so
        // a validation exception thrown before that point leaves nothing behind in the manager.
        RelRecommended entityToReturn = manager.CreateEntity<RelRecommended>();

        //Validations
        if (ReferenceEquals(parent, child) || parent.InternalId == child.InternalId) {
            throw new DordaDor.SkillCon.ValidationException(DomainModel.Resources.ErrorMessages.SE_TrainingCannotRecommendSelf);
        }

        // The duplicate check only runs when the parent's RelRecommendedChildren collection is
        // present and has at least one row. An empty or null collection lets any child through.
        if (parent.RelRecommendedChildren != null) {
            if (parent.RelRecommendedChildren.FirstOrDefault() != null) {
                // Existing rows are matched on the Child navigation by reference or by InternalId.
                // Rows whose Status marks them deleted are still in this collection, so they also
                // count as duplicates.
                if (parent.RelRecommendedChildren.Where(r => r.Child == child || (r.Child != null && r.Child.InternalId == child.InternalId)).FirstOrDefault() != null) {
                    // The message is filled with the child's ID value, not its InternalId.
                    throw new DordaDor.SkillCon.ValidationException(String.Format(DomainModel.Resources.ErrorMessages.SE_Training0AlreadyAddedAsRecommended, child.ID));
                }
            }
        }

        // The key is generated on the client, so the record has a usable InternalId before it is
        // ever saved.
        entityToReturn.InternalId = Guid.NewGuid();
        // Parent and Child are assigned through ResolveEntity with the target manager rather than
        // directly from the arguments. The validation above ran against the arguments as passed.
        entityToReturn.Parent = ResolveEntity(parent, manager);
        entityToReturn.Child = ResolveEntity(child, manager);
        entityToReturn.Comments = comments;
        // New records start in the Default status. Delete moves them to Deleted instead of
        // removing the row.
        entityToReturn.Status = (int)EntityStatus.Active;

        // This comes last so the entity enters the manager with its key, both navigations,
        // comments and status already set.
        entityToReturn.EntityAspect.AddToManager();

        return entityToReturn;
    }
    #endregion

    #region Overriden Public Methods

    /// <summary>
    /// For developer use only this gets the current EntityStatus.
    /// </summary>
    /// <returns></returns>
    public override BaseEntity.EntityStatus GetEntityStatus() {

      // Status is stored as a plain int and cast back here. Any stored number casts without error,
      // even one that matches no named EntityStatus value.
      var entityStatus = (BaseEntity.EntityStatus)this.Status;

      return entityStatus;
    }

    #endregion

    #region ToString Helper

    /// <summary>
    /// Returns a string that represents the current object.
    /// </summary>
    /// <returns>A string that represents the current object.</returns>
    public override string ToString() {

        // Uses the runtime type name and InternalId. For example, "RelRecommended: " is followed
        // by the Guid in its default format.
        string toStringValue = string.Format("{0}: {1}",this.GetType().Name, this.InternalId.ToString());

        return toStringValue;
      }

    #endregion

    #region Operations

    /// <summary>
    /// This is a soft delete: only Status changes. The row, its key and both training links stay in
    /// place, and the change is saved like any other property edit. It still takes part in
    /// RowVersion concurrency.
    /// </summary>
    protected override void Delete() {
        Status = (int)EntityStatus.Deleted;
    }


    #endregion
  }

}
