/*
 * Defines a persisted record that links one Employee to one PartyRole, with audit and status
 * columns, for an IdeaBlade DevForce EntityManager. Properties keep their values through static
 * descriptors in PropertyMetadata, and EntityPropertyNames repeats the names as constants. Create
 * gives a new instance a Guid key, links the role and employee, marks it Active and then adds it
 * to the manager. ToString walks Employee, PartyRole and their related records to build a
 * formatted message, and it throws when no person ID is found. Delete only flips Status to
 * Deleted, which GetEntityStatus reads back.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using DomainModel;
using DomainModel.Resources;

namespace DomainModel {
  /// <summary>
  /// Binds the class to the AsTrainees set and the DataModelSkillConContext key. IsReference keeps
  /// a shared reference, such as one Employee reached from several records, as a single object when
  /// serialized.
  /// </summary>
  [DataContract(IsReference = true)]
  [DefaultEntitySetName("DataModelSkillConContext.AsTrainees")]
  [DataSourceKeyName("DataModelSkillConContext")]
  public class AsTrainee : BaseEntity {

    /// <summary>
    /// Builds the property path text for a lambda such as t =&gt; t.PartyRole, so the compiler
    /// checks property names that would otherwise be literal strings.
    /// </summary>
    public static string PathFor(Expression<Func<AsTrainee, Object>> expr) {
      return PropertyPath.For(expr);
    }

    #region Entity Property Definitions

    /// <summary>
    /// Key set by Create with Guid.NewGuid before AddToManager, so a record made through Create
    /// enters the manager already carrying its key.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Display(Name = "InternalId", AutoGenerateField = true)]
    [Editable(true)]
    [Key]
    [DataMember]
    [RequiredValueVerifier(ErrorMessageResourceName = @"AsTrainee_InternalId")]
    public Guid InternalId {
      get { 
        return PropertyMetadata.InternalId.GetValue(this);
      }
      set { 
        PropertyMetadata.InternalId.SetValue(this, value);
      }
    }

    /// <summary>
    /// The two Guid foreign keys are hidden from binding. Their descriptors name the PartyRole and
    /// Employee navigations, and Create assigns those navigations rather than these Guids.
    /// </summary>
    [Bindable(false)]
    [Display(Name = "PartyRoleId", AutoGenerateField = false)]
    [Editable(true)]
    [DataMember]
    [RequiredValueVerifier(ErrorMessageResourceName = @"AsTrainee_PartyRoleId")]
    public Guid PartyRoleId {
      get { 
        return PropertyMetadata.PartyRoleId.GetValue(this);
      }
      set { 
        PropertyMetadata.PartyRoleId.SetValue(this, value);
      }
    }

    [Bindable(false)]
    [Display(Name = "EmployeeId", AutoGenerateField = false)]
    [Editable(true)]
    [DataMember]
    [RequiredValueVerifier(ErrorMessageResourceName = @"AsTrainee_EmployeeId")]
    public Guid EmployeeId {
      get { 
        return PropertyMetadata.EmployeeId.GetValue(this);
      }
      set { 
        PropertyMetadata.EmployeeId.SetValue(this, value);
      }
    }

    /// <summary>
    /// AutoIncrement appears in both the attribute and the descriptor. This number is the row
    /// version used to catch conflicting saves, so the two declarations must be changed together.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Display(Name = "RowVersion", AutoGenerateField = true)]
    [Editable(true)]
    [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
    [DataMember]
    [RequiredValueVerifier(ErrorMessageResourceName = @"AsTrainee_RowVersion")]
    public Int32 RowVersion {
      get { 
        return PropertyMetadata.RowVersion.GetValue(this);
      }
      set { 
        PropertyMetadata.RowVersion.SetValue(this, value);
      }
    }

    /// <summary>
    /// Soft delete flag: Active on create, Deleted after Delete, and cast to EntityStatus by
    /// GetEntityStatus.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Display(Name = "Status", AutoGenerateField = true)]
    [Editable(true)]
    [DataMember]
    [RequiredValueVerifier(ErrorMessageResourceName = @"AsTrainee_Status")]
    public Int32 Status {
      get { 
        return PropertyMetadata.Status.GetValue(this);
      }
      set { 
        PropertyMetadata.Status.SetValue(this, value);
      }
    }

    /// <summary>
    /// The audit strings are optional and capped at 150 characters, so a 151-character value fails
    /// its verifier. Create sets none of the audit fields or dates.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Display(Name = "CreatedBy", AutoGenerateField = true)]
    [Editable(true)]
    [DataMember]
    [StringLengthVerifier(IsRequired = false, MaxValue = 150, ErrorMessageResourceName = @"AsTrainee_CreatedBy")]
    public String CreatedBy {
      get { 
        return PropertyMetadata.CreatedBy.GetValue(this);
      }
      set { 
        PropertyMetadata.CreatedBy.SetValue(this, value);
      }
    }

    [Bindable(true, BindingDirection.TwoWay)]
    [Display(Name = "CreatedOn", AutoGenerateField = true)]
    [Editable(true)]
    [DataMember]
    public DateTime? CreatedOn {
      get { 
        return PropertyMetadata.CreatedOn.GetValue(this);
      }
      set { 
        PropertyMetadata.CreatedOn.SetValue(this, value);
      }
    }

    [Bindable(true, BindingDirection.TwoWay)]
    [Display(Name = "LastModifiedBy", AutoGenerateField = true)]
    [Editable(true)]
    [DataMember]
    [StringLengthVerifier(IsRequired = false, MaxValue = 150, ErrorMessageResourceName = @"AsTrainee_LastModifiedBy")]
    public String LastModifiedBy {
      get { 
        return PropertyMetadata.LastModifiedBy.GetValue(this);
      }
      set { 
        PropertyMetadata.LastModifiedBy.SetValue(this, value);
      }
    }

    [Bindable(true, BindingDirection.TwoWay)]
    [Display(Name = "LastModifiedOn", AutoGenerateField = true)]
    [Editable(true)]
    [DataMember]
    public DateTime? LastModifiedOn {
      get { 
        return PropertyMetadata.LastModifiedOn.GetValue(this);
      }
      set { 
        PropertyMetadata.LastModifiedOn.SetValue(this, value);
      }
    }

    [Bindable(true, BindingDirection.TwoWay)]
    [Display(Name = "CreatedByEmployee", AutoGenerateField = true)]
    [Editable(true)]
    [DataMember]
    [StringLengthVerifier(IsRequired = false, MaxValue = 150, ErrorMessageResourceName = @"AsTrainee_CreatedByEmployee")]
    public String CreatedByEmployee {
      get { 
        return PropertyMetadata.CreatedByEmployee.GetValue(this);
      }
      set { 
        PropertyMetadata.CreatedByEmployee.SetValue(this, value);
      }
    }

    [Bindable(true, BindingDirection.TwoWay)]
    [Display(Name = "LastModifiedByEmployee", AutoGenerateField = true)]
    [Editable(true)]
    [DataMember]
    [StringLengthVerifier(IsRequired = false, MaxValue = 150, ErrorMessageResourceName = @"AsTrainee_LastModifiedByEmployee")]
    public String LastModifiedByEmployee {
      get { 
        return PropertyMetadata.LastModifiedByEmployee.GetValue(this);
      }
      set { 
        PropertyMetadata.LastModifiedByEmployee.SetValue(this, value);
      }
    }

    /// <summary>
    /// ToString reaches Employee.Person through this navigation, so it must be set when ToString
    /// runs or the call fails before any message is built.
    /// </summary>
    [Bindable(false)]
    [Display(Name = "Employee", AutoGenerateField = false)]
    [DataMember]
    public Employee Employee {
      get { 
        return PropertyMetadata.Employee.GetValue(this);
      }
      set { 
        PropertyMetadata.Employee.SetValue(this, value);
      }
    }

    /// <summary>
    /// ToString reads PartyRole.Party.Name and PartyRole.BaseRole.Name, so this navigation and both
    /// of those related records need to be present when formatting.
    /// </summary>
    [Bindable(false)]
    [Display(Name = "PartyRole", AutoGenerateField = false)]
    [DataMember]
    public PartyRole PartyRole {
      get { 
        return PropertyMetadata.PartyRole.GetValue(this);
      }
      set { 
        PropertyMetadata.PartyRole.SetValue(this, value);
      }
    }

    /// <summary>
    /// Holds descriptors shared by all instances. Each accessor above reads and writes through its
    /// entry here, and each name string must match both the property and its EntityPropertyNames
    /// constant.
    /// </summary>
    public class PropertyMetadata {
      public static readonly DataEntityProperty<AsTrainee, Guid> InternalId =
        new DataEntityProperty<AsTrainee, Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<AsTrainee, Guid> PartyRoleId =
        new DataEntityProperty<AsTrainee, Guid>("PartyRoleId", false, false, ConcurrencyStrategy.None, false, "PartyRole", true);
      public static readonly DataEntityProperty<AsTrainee, Guid> EmployeeId =
        new DataEntityProperty<AsTrainee, Guid>("EmployeeId", false, false, ConcurrencyStrategy.None, false, "Employee", true);
      public static readonly DataEntityProperty<AsTrainee, Int32> RowVersion =
        new DataEntityProperty<AsTrainee, Int32>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
      public static readonly DataEntityProperty<AsTrainee, Int32> Status =
        new DataEntityProperty<AsTrainee, Int32>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<AsTrainee, String> CreatedBy =
        new DataEntityProperty<AsTrainee, String>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<AsTrainee, DateTime?> CreatedOn =
        new DataEntityProperty<AsTrainee, DateTime?>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<AsTrainee, String> LastModifiedBy =
        new DataEntityProperty<AsTrainee, String>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<AsTrainee, DateTime?> LastModifiedOn =
        new DataEntityProperty<AsTrainee, DateTime?>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<AsTrainee, String> CreatedByEmployee =
        new DataEntityProperty<AsTrainee, String>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<AsTrainee, String> LastModifiedByEmployee =
        new DataEntityProperty<AsTrainee, String>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
      /// <summary>
      /// The two navigations run over the FK_AsTrainee_Employee and FK_AsTrainee_PartyRole
      /// associations, matching the names the PartyRoleId and EmployeeId descriptors point to.
      /// </summary>
      public static readonly NavigationScalarEntityProperty<AsTrainee, Employee> Employee =
        new NavigationScalarEntityProperty<AsTrainee, Employee>("Employee", true, "FK_AsTrainee_Employee", QueryDirection.ToRole2, true);
      public static readonly NavigationScalarEntityProperty<AsTrainee, PartyRole> PartyRole =
        new NavigationScalarEntityProperty<AsTrainee, PartyRole>("PartyRole", true, "FK_AsTrainee_PartyRole", QueryDirection.ToRole2, true);
    }
    /// <summary>
    /// The constants extend Entity.EntityPropertyNames, so the inherited names stay reachable
    /// alongside these.
    /// </summary>
    public class EntityPropertyNames : Entity.EntityPropertyNames {
      public const string InternalId = "InternalId";
      public const string PartyRoleId = "PartyRoleId";
      public const string EmployeeId = "EmployeeId";
      public const string RowVersion = "RowVersion";
      public const string Status = "Status";
      public const string CreatedBy = "CreatedBy";
      public const string CreatedOn = "CreatedOn";
      public const string LastModifiedBy = "LastModifiedBy";
      public const string LastModifiedOn = "LastModifiedOn";
      public const string CreatedByEmployee = "CreatedByEmployee";
      public const string LastModifiedByEmployee = "LastModifiedByEmployee";
      public const string Employee = "Employee";
      public const string PartyRole = "PartyRole";
    }
    #endregion

    #region Domain Object model method calls 
    
    /// <summary>
    /// Order matters: the instance from CreateEntity is filled first and AddToManager runs last, so
    /// it joins the manager with its key, both links and Active status in place. Both arguments
    /// pass through ResolveEntity before assignment, and a save is still needed to write the row.
    /// </summary>
    public static AsTrainee Create(EntityManager manager, PartyRole role, Employee employee) {
      var entity = manager.CreateEntity<AsTrainee>();
      entity.InternalId = Guid.NewGuid();
      entity.PartyRole = ResolveEntity<PartyRole>(role, manager);
      entity.Employee = ResolveEntity<Employee>(employee, manager);
      // New rows start at Active, the state that Delete does not write.
      entity.Status = (int)EntityStatus.Active;
      entity.EntityAspect.AddToManager();
      return entity;
    }

    /// <summary>
    /// Casts the stored number without a range check. The value written by Create reads back as
    /// Active, and the value written by Delete reads back as Deleted.
    /// </summary>
    public override BaseEntity.EntityStatus GetEntityStatus() {
      EntityStatus status = (EntityStatus)this.Status;
      return status;
    }

    public override string ToString() {
      // Person is a collection. The ID of its first entry is taken, or string.Empty when the
      // collection has no entries. Employee must be set, because this line dereferences it.
      string personId = this.Employee.Person.FirstOrDefault() != null ? this.Employee.Person.FirstOrDefault().ID : string.Empty;
      // Two cases end here: an employee with no person, and a person whose ID is null or empty. In
      // both, ToString throws ArgumentNullException with no parameter name instead of returning
      // text.
      if (string.IsNullOrEmpty(personId)) {
        throw new ArgumentNullException();
      }
      // The resource format receives three values in this order: the party name, the base role
      // name and the person ID. For example, names P and R with ID 7 fill the first, second and
      // third slots respectively.
      return string.Format(ErrorMessages.STR_0PlayingRoleOf1WithEmployeeID2,
       this.PartyRole.Party.Name, this.PartyRole.BaseRole.Name, personId);
    }

    /// <summary>
    /// Soft delete: only Status changes to Deleted, and the row stays in the store until a save
    /// writes that value.
    /// </summary>
    protected override void Delete()
    {
      // Nothing else changes. The Employee and PartyRole links stay in place, so the record still
      // describes the same employee and role after deletion.
      this.Status = (int)EntityStatus.Deleted;
    }
    #endregion
  }
}
