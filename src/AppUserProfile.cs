/*
 * Defines a persisted profile record tied to one AppUser, holding a generated file location plus
 * audit and status columns, for an IdeaBlade DevForce EntityManager. Each property reads and
 * writes through a static descriptor in PropertyMetadata rather than through a field of the class,
 * and EntityPropertyNames repeats those names as constants. Create builds a new instance, gives it
 * a fresh Guid key, links the AppUser, marks it Active and only then adds it to the manager.
 * Removal is soft: Delete writes Deleted into Status, and GetEntityStatus reads that number back
 * as an EntityStatus.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;

namespace DomainModel {
  /// <summary>
  /// The attributes bind the class to the AppUserProfiles entity set and the
  /// DataModelSkillConContext data source key. IsReference keeps object identity when a graph with
  /// shared or cyclic references, such as this profile and its AppUser, is serialized.
  /// </summary>
  [DataContract(IsReference = true)]
  [DefaultEntitySetName("DataModelSkillConContext.AppUserProfiles")]
  [DataSourceKeyName("DataModelSkillConContext")]
  public class AppUserProfile : BaseEntity {

    /// <summary>
    /// Turns a lambda such as p =&gt; p.GeneratedFileLocation into the property path text that
    /// PropertyPath.For builds. Callers can then name properties in a form the compiler checks
    /// instead of with literal strings.
    /// </summary>
    public static string PathFor(Expression<Func<AppUserProfile, Object>> expr) {
      return PropertyPath.For(expr);
    }


    #region Entity Property Definitions

    /// <summary>
    /// Primary key. Create fills it with Guid.NewGuid before the entity joins the manager, so the
    /// key exists on the client without waiting for the store to generate one.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Display(Name = "InternalId", AutoGenerateField = true)]
    [Editable(true)]
    [Key]
    [DataMember]
    [RequiredValueVerifier(ErrorMessageResourceName = @"AppUserProfile_InternalId")]
    public Guid InternalId {
      get { 
        // The value lives behind the InternalId descriptor in PropertyMetadata, not in a field of
        // this class; each accessor in the class follows the same pattern with its own descriptor.
        return PropertyMetadata.InternalId.GetValue(this);
      }
      set { 
        PropertyMetadata.InternalId.SetValue(this, value);
      }
    }

    /// <summary>
    /// Foreign key to AppUser, hidden from binding and from generated fields. Its descriptor names
    /// AppUser, the navigation property below, and Create sets that navigation rather than this
    /// Guid.
    /// </summary>
    [Bindable(false)]
    [Display(Name = "AppUserId", AutoGenerateField = false)]
    [Editable(true)]
    [DataMember]
    [RequiredValueVerifier(ErrorMessageResourceName = @"AppUserProfile_AppUserId")]
    public Guid AppUserId {
      get { 
        return PropertyMetadata.AppUserId.GetValue(this);
      }
      set { 
        PropertyMetadata.AppUserId.SetValue(this, value);
      }
    }

    /// <summary>
    /// Optional text capped at 1000 characters. Null passes because IsRequired is false, while a
    /// 1001-character value fails verification with the message under
    /// AppUserProfile_GeneratedFileLocation.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Display(Name = "GeneratedFileLocation", AutoGenerateField = true)]
    [Editable(true)]
    [DataMember]
    [StringLengthVerifier(IsRequired = false, MaxValue = 1000, ErrorMessageResourceName = @"AppUserProfile_GeneratedFileLocation")]
    public String GeneratedFileLocation {
      get { 
        return PropertyMetadata.GeneratedFileLocation.GetValue(this);
      }
      set { 
        PropertyMetadata.GeneratedFileLocation.SetValue(this, value);
      }
    }

    /// <summary>
    /// The attribute and the descriptor both declare AutoIncrement as the concurrency strategy, so
    /// this number is what catches conflicting saves of the same row. If either declaration
    /// changes, the other must change with it.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Display(Name = "RowVersion", AutoGenerateField = true)]
    [Editable(true)]
    [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
    [DataMember]
    [RequiredValueVerifier(ErrorMessageResourceName = @"AppUserProfile_RowVersion")]
    public Int32 RowVersion {
      get { 
        return PropertyMetadata.RowVersion.GetValue(this);
      }
      set { 
        PropertyMetadata.RowVersion.SetValue(this, value);
      }
    }

    /// <summary>
    /// Soft delete flag read by GetEntityStatus through a cast to EntityStatus; Create writes Active
    /// and Delete writes Deleted. Any other number must be a defined EntityStatus member or the
    /// cast yields an unnamed value.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Display(Name = "Status", AutoGenerateField = true)]
    [Editable(true)]
    [DataMember]
    [RequiredValueVerifier(ErrorMessageResourceName = @"AppUserProfile_Status")]
    public Int32 Status {
      get { 
        return PropertyMetadata.Status.GetValue(this);
      }
      set { 
        PropertyMetadata.Status.SetValue(this, value);
      }
    }

    /// <summary>
    /// The four audit strings share a 150 character limit and may be null. Create assigns none of
    /// them and neither of the two dates, so they start unset unless other code fills them.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Display(Name = "CreatedBy", AutoGenerateField = true)]
    [Editable(true)]
    [DataMember]
    [StringLengthVerifier(IsRequired = false, MaxValue = 150, ErrorMessageResourceName = @"AppUserProfile_CreatedBy")]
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
    [StringLengthVerifier(IsRequired = false, MaxValue = 150, ErrorMessageResourceName = @"AppUserProfile_LastModifiedBy")]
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
    [StringLengthVerifier(IsRequired = false, MaxValue = 150, ErrorMessageResourceName = @"AppUserProfile_CreatedByEmployee")]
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
    [StringLengthVerifier(IsRequired = false, MaxValue = 150, ErrorMessageResourceName = @"AppUserProfile_LastModifiedByEmployee")]
    public String LastModifiedByEmployee {
      get { 
        return PropertyMetadata.LastModifiedByEmployee.GetValue(this);
      }
      set { 
        PropertyMetadata.LastModifiedByEmployee.SetValue(this, value);
      }
    }

    /// <summary>
    /// Navigation to the owning AppUser; Create passes its argument through ResolveEntity before
    /// assigning it here.
    /// </summary>
    [Bindable(false)]
    [Display(Name = "AppUser", AutoGenerateField = false)]
    [DataMember]
    public AppUser AppUser {
      get { 
        return PropertyMetadata.AppUser.GetValue(this);
      }
      set { 
        PropertyMetadata.AppUser.SetValue(this, value);
      }
    }

    /// <summary>
    /// Holds one static descriptor per property, shared by all instances. The name string passed to
    /// each must match its property and the constant in EntityPropertyNames, for example "Status"
    /// in all three places.
    /// </summary>
    public class PropertyMetadata {
      public static readonly DataEntityProperty<AppUserProfile, Guid> InternalId =
        new DataEntityProperty<AppUserProfile, Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<AppUserProfile, Guid> AppUserId =
        new DataEntityProperty<AppUserProfile, Guid>("AppUserId", false, false, ConcurrencyStrategy.None, false, "AppUser", true);
      public static readonly DataEntityProperty<AppUserProfile, String> GeneratedFileLocation =
        new DataEntityProperty<AppUserProfile, String>("GeneratedFileLocation", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<AppUserProfile, Int32> RowVersion =
        new DataEntityProperty<AppUserProfile, Int32>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
      public static readonly DataEntityProperty<AppUserProfile, Int32> Status =
        new DataEntityProperty<AppUserProfile, Int32>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<AppUserProfile, String> CreatedBy =
        new DataEntityProperty<AppUserProfile, String>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<AppUserProfile, DateTime?> CreatedOn =
        new DataEntityProperty<AppUserProfile, DateTime?>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<AppUserProfile, String> LastModifiedBy =
        new DataEntityProperty<AppUserProfile, String>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<AppUserProfile, DateTime?> LastModifiedOn =
        new DataEntityProperty<AppUserProfile, DateTime?>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<AppUserProfile, String> CreatedByEmployee =
        new DataEntityProperty<AppUserProfile, String>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<AppUserProfile, String> LastModifiedByEmployee =
        new DataEntityProperty<AppUserProfile, String>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
      /// <summary>
      /// Descriptor for the AppUser navigation over the FK_AppUserProfile_AppUser association, the
      /// same name that the AppUserId descriptor refers to.
      /// </summary>
      public static readonly NavigationScalarEntityProperty<AppUserProfile, AppUser> AppUser =
        new NavigationScalarEntityProperty<AppUserProfile, AppUser>("AppUser", true, "FK_AppUserProfile_AppUser", QueryDirection.ToRole2, true);
    }
    /// <summary>
    /// The constants extend Entity.EntityPropertyNames, so the inherited names stay reachable
    /// through this class alongside these.
    /// </summary>
    public class EntityPropertyNames : Entity.EntityPropertyNames {
      public const string InternalId = "InternalId";
      public const string AppUserId = "AppUserId";
      public const string GeneratedFileLocation = "GeneratedFileLocation";
      public const string RowVersion = "RowVersion";
      public const string Status = "Status";
      public const string CreatedBy = "CreatedBy";
      public const string CreatedOn = "CreatedOn";
      public const string LastModifiedBy = "LastModifiedBy";
      public const string LastModifiedOn = "LastModifiedOn";
      public const string CreatedByEmployee = "CreatedByEmployee";
      public const string LastModifiedByEmployee = "LastModifiedByEmployee";
      public const string AppUser = "AppUser";
    }
    #endregion

    #region Domain Object model method calls
    /// <summary>
    /// Call order matters. CreateEntity makes a detached instance, the key and fields are set on
    /// it, and AddToManager runs last, so the entity enters the manager with its key already
    /// assigned. The caller still has to save for the row to reach the store.
    /// </summary>
    public static AppUserProfile Create(EntityManager manager, String generatedFileLocation, AppUser appUser) {
      var entity = manager.CreateEntity<AppUserProfile>();
      entity.InternalId = Guid.NewGuid();
      entity.GeneratedFileLocation = generatedFileLocation;
      entity.AppUser = ResolveEntity<AppUser>(appUser, manager);
      // Active is the state that Delete does not write; new rows start with that value.
      entity.Status = (int)EntityStatus.Active;
      entity.EntityAspect.AddToManager();
      return entity;
    }

    /// <summary>
    /// Casts the stored number with no range check. A row written by Create reads back as
    /// EntityStatus.Active, and one written by Delete reads back as EntityStatus.Deleted.
    /// </summary>
    public override BaseEntity.EntityStatus GetEntityStatus() {
      EntityStatus status = (EntityStatus)this.Status;
      return status;
    }
    /// <summary>
    /// Soft delete: the row is kept and only Status becomes Deleted, so the change still needs a
    /// save and the record can still be loaded.
    /// </summary>
    protected override void Delete()
    {
      // Only Status changes. The AppUser link, RowVersion and the audit columns are left as they
      // were.
      this.Status = (int)EntityStatus.Deleted;
    }
    #endregion
  }
}
