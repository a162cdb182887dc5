using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Linq;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using IdeaBlade.Validation;
using System.Runtime.Serialization;
using System.Linq.Expressions;


namespace DomainModel {
  /// <summary>
  /// The entity class representing the 'ViewSearchPersonSet' EntitySet.
  /// </summary>
  [DataContract(IsReference=true)]
  [DataSourceKeyName("DataModelSkillConContext")]
  [DefaultEntitySetName("DataModelSkillConContext.ViewSearchPersonSet")]
  public class ViewSearchPerson : Entity { 

    /// <summary>
    /// Returns the property path for the given expression. 
    /// </summary>
    /// <param name="expr">A lamda expression that selects a property.  Ex. <c>e => e.Description</c></param>
    /// <returns>The property path.</returns>
    /// <exception cref="ArgumentNullException">Thrown if expr is null.</exception>
    /// <exception cref="ArgumentException">Thrown if the property expression is invalid.</exception>
    public static string PathFor(Expression<Func<ViewSearchPerson, Object>> expr) {
      // PathFor turns a selector such as e => e.LastName into the string "LastName". Using it
      // instead of a literal keeps callers in step when a property is renamed.
      return PropertyPath.For<ViewSearchPerson>(expr);
    }

    #region EntityPropertyNames Nested Class

    /// <summary>
    /// The string names of all instance, non-navigation properties of this class. 
    /// </summary>
    public new class EntityPropertyNames : Entity.EntityPropertyNames
    {
      /// <summary>
      /// Each constant must equal its property's name exactly. Callers that identify a property by
      /// string rely on this, and renaming a property without its constant breaks those lookups
      /// silently.
      /// </summary>
      public const string InternalId = "InternalId";
      public const string ID = "ID";
      public const string LastName = "LastName";
      public const string FirstName = "FirstName";
      public const string PersonType = "PersonType";
      public const string IsEmployee = "IsEmployee";
      public const string OrganisationId = "OrganisationId";
      public const string OrganisationName = "OrganisationName";
      public const string EffectiveFrom = "EffectiveFrom";
      public const string EffectiveTo = "EffectiveTo";
      public const string InternalEmployee = "InternalEmployee";
      public const string FieldSalesForce = "FieldSalesForce";
      public const string Company = "Company";
      public const string Position = "Position";
      public const string SupervisorId = "SupervisorId";
      public const string SupervisorFullName = "SupervisorFullName";
      public const string Comments = "Comments";
      public const string InitialEmploymentStart = "InitialEmploymentStart";
      public const string LastSupervisorChangedOn = "LastSupervisorChangedOn";
      public const string DefaultEmail = "DefaultEmail";
    };

    #endregion

	#region PropertyMetadata Nested Class

    /// <summary>
    /// Defines the <see cref="DataEntityProperty" /> instance for each entity property. These properties can be passed to many methods to
    /// identify an entity property, such as to <see cref="BaseEntity.GetValue" /> and <see cref="BaseEntity.SetValue" />.
    /// </summary>
    public class PropertyMetadata
    {
      public static readonly DataEntityProperty<ViewSearchPerson, System.Guid> InternalId;
      public static readonly DataEntityProperty<ViewSearchPerson, System.String> ID;
      public static readonly DataEntityProperty<ViewSearchPerson, System.String> LastName;
      public static readonly DataEntityProperty<ViewSearchPerson, System.String> FirstName;
      public static readonly DataEntityProperty<ViewSearchPerson, System.Int32> PersonType;
      public static readonly DataEntityProperty<ViewSearchPerson, System.Boolean> IsEmployee;
      public static readonly DataEntityProperty<ViewSearchPerson, System.Guid> OrganisationId;
      public static readonly DataEntityProperty<ViewSearchPerson, System.String> OrganisationName;
      public static readonly DataEntityProperty<ViewSearchPerson, System.DateTime> EffectiveFrom;
      public static readonly DataEntityProperty<ViewSearchPerson, System.DateTime> EffectiveTo;
      public static readonly DataEntityProperty<ViewSearchPerson, System.Boolean?> InternalEmployee;
      public static readonly DataEntityProperty<ViewSearchPerson, System.Boolean?> FieldSalesForce;
      public static readonly DataEntityProperty<ViewSearchPerson, System.String> Company;
      public static readonly DataEntityProperty<ViewSearchPerson, System.String> Position;
      public static readonly DataEntityProperty<ViewSearchPerson, System.Guid> SupervisorId;
      public static readonly DataEntityProperty<ViewSearchPerson, System.String> SupervisorFullName;
      public static readonly DataEntityProperty<ViewSearchPerson, System.String> Comments;
      public static readonly DataEntityProperty<ViewSearchPerson, System.DateTime> InitialEmploymentStart;
      public static readonly DataEntityProperty<ViewSearchPerson, System.DateTime> LastSupervisorChangedOn;
      public static readonly DataEntityProperty<ViewSearchPerson, System.String> DefaultEmail;

      /// <summary>
      /// The static constructor runs before the first access to any PropertyMetadata field. So
      /// every property accessor below reads an initialised descriptor.
      /// </summary>
      static PropertyMetadata() {
        // The second constructor argument follows the property's nullability, and the third
        // follows whether the property carries [Key]. Every property here passes false, true,
        // except InternalEmployee and FieldSalesForce, which pass true, false. Keep these in step
        // with the property attributes when a column changes.
        InternalId = new DataEntityProperty<ViewSearchPerson, System.Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
        ID = new DataEntityProperty<ViewSearchPerson, System.String>("ID", false, true, ConcurrencyStrategy.None, false, null, true);
        LastName = new DataEntityProperty<ViewSearchPerson, System.String>("LastName", false, true, ConcurrencyStrategy.None, false, null, true);
        FirstName = new DataEntityProperty<ViewSearchPerson, System.String>("FirstName", false, true, ConcurrencyStrategy.None, false, null, true);
        PersonType = new DataEntityProperty<ViewSearchPerson, System.Int32>("PersonType", false, true, ConcurrencyStrategy.None, false, null, true);
        IsEmployee = new DataEntityProperty<ViewSearchPerson, System.Boolean>("IsEmployee", false, true, ConcurrencyStrategy.None, false, null, true);
        OrganisationId = new DataEntityProperty<ViewSearchPerson, System.Guid>("OrganisationId", false, true, ConcurrencyStrategy.None, false, null, true);
        OrganisationName = new DataEntityProperty<ViewSearchPerson, System.String>("OrganisationName", false, true, ConcurrencyStrategy.None, false, null, true);
        EffectiveFrom = new DataEntityProperty<ViewSearchPerson, System.DateTime>("EffectiveFrom", false, true, ConcurrencyStrategy.None, false, null, true);
        EffectiveTo = new DataEntityProperty<ViewSearchPerson, System.DateTime>("EffectiveTo", false, true, ConcurrencyStrategy.None, false, null, true);
        // InternalEmployee is the only bool? with nullable set to true and key set to false. It
        // has no [Key] or RequiredValueVerifier, so null is a valid value.
        InternalEmployee = new DataEntityProperty<ViewSearchPerson, System.Boolean?>("InternalEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
        // FieldSalesForce follows the same rule as InternalEmployee. It is nullable, not part of
        // the key, and may be null.
        FieldSalesForce = new DataEntityProperty<ViewSearchPerson, System.Boolean?>("FieldSalesForce", true, false, ConcurrencyStrategy.None, false, null, true);
        Company = new DataEntityProperty<ViewSearchPerson, System.String>("Company", false, true, ConcurrencyStrategy.None, false, null, true);
        Position = new DataEntityProperty<ViewSearchPerson, System.String>("Position", false, true, ConcurrencyStrategy.None, false, null, true);
        SupervisorId = new DataEntityProperty<ViewSearchPerson, System.Guid>("SupervisorId", false, true, ConcurrencyStrategy.None, false, null, true);
        SupervisorFullName = new DataEntityProperty<ViewSearchPerson, System.String>("SupervisorFullName", false, true, ConcurrencyStrategy.None, false, null, true);
        Comments = new DataEntityProperty<ViewSearchPerson, System.String>("Comments", false, true, ConcurrencyStrategy.None, false, null, true);
        InitialEmploymentStart = new DataEntityProperty<ViewSearchPerson, System.DateTime>("InitialEmploymentStart", false, true, ConcurrencyStrategy.None, false, null, true);
        LastSupervisorChangedOn = new DataEntityProperty<ViewSearchPerson, System.DateTime>("LastSupervisorChangedOn", false, true, ConcurrencyStrategy.None, false, null, true);
        DefaultEmail = new DataEntityProperty<ViewSearchPerson, System.String>("DefaultEmail", false, true, ConcurrencyStrategy.None, false, null, true);
      }
    };

    #endregion

	#region Data Property Accessors/Mutators

      /// <summary>
      /// Gets or sets the value of the <c>InternalId</c> property. If the new value is not an
      /// instance of the property type, the framework will attempt to convert it. An exception
      /// is thrown if the value cannot be converted.
      /// </summary>
      /// <value>The value will be an instance of <see cref="System.Guid" />.</value>
      [Bindable(true, BindingDirection.TwoWay)]
      [RequiredValueVerifier(ErrorMessageResourceName = "ViewSearchPerson_InternalId")]
      [DataMember]
      [Display(Name="InternalId", AutoGenerateField=true)]
      [Editable(true)]
      [Key]
      public Guid InternalId {
        // Like every property here, InternalId is read and written through its PropertyMetadata
        // descriptor, not a backing field. So framework conversion and verification apply on each
        // set.
        get { return PropertyMetadata.InternalId.GetValue(this);  }
        set { PropertyMetadata.InternalId.SetValue(this, value);  }
      }

      /// <summary>
      /// Gets or sets the value of the <c>ID</c> property. If the new value is not an
      /// instance of the property type, the framework will attempt to convert it. An exception
      /// is thrown if the value cannot be converted.
      /// </summary>
      /// <value>The value will be an instance of <see cref="System.String" />.</value>
      [Bindable(true, BindingDirection.TwoWay)]
      [DataMember]
      [Display(Name="ID", AutoGenerateField=true)]
      [Editable(true)]
      [StringLengthVerifier(ErrorMessageResourceName = "ViewSearchPerson_ID", MaxValue = 150, IsRequired = true)]
      [Key]
      public string ID {
        // ID is part of the composite key. Any change to it changes the entity's identity in the
        // cache, and the verifier caps it at 150 characters and requires a value.
        get { return PropertyMetadata.ID.GetValue(this);  }
        set { PropertyMetadata.ID.SetValue(this, value);  }
      }

      /// <summary>
      /// Gets or sets the value of the <c>LastName</c> property. If the new value is not an
      /// instance of the property type, the framework will attempt to convert it. An exception
      /// is thrown if the value cannot be converted.
      /// </summary>
      /// <value>The value will be an instance of <see cref="System.String" />.</value>
      [Bindable(true, BindingDirection.TwoWay)]
      [DataMember]
      [Display(Name="LastName", AutoGenerateField=true)]
      [Editable(true)]
      [StringLengthVerifier(ErrorMessageResourceName = "ViewSearchPerson_LastName", MaxValue = 250, IsRequired = true)]
      [Key]
      public string LastName {
        // LastName is required, capped at 250 characters, and is part of the key. FullName reads
        // it.
        get { return PropertyMetadata.LastName.GetValue(this);  }
        set { PropertyMetadata.LastName.SetValue(this, value);  }
      }

      /// <summary>
      /// Gets or sets the value of the <c>FirstName</c> property. If the new value is not an
      /// instance of the property type, the framework will attempt to convert it. An exception
      /// is thrown if the value cannot be converted.
      /// </summary>
      /// <value>The value will be an instance of <see cref="System.String" />.</value>
      [Bindable(true, BindingDirection.TwoWay)]
      [DataMember]
      [Display(Name="FirstName", AutoGenerateField=true)]
      [Editable(true)]
      [StringLengthVerifier(ErrorMessageResourceName = "ViewSearchPerson_FirstName", MaxValue = 50, IsRequired = true)]
      [Key]
      public string FirstName {
        // FirstName is required, capped at 50 characters, and is part of the key. FullName reads
        // it.
        get { return PropertyMetadata.FirstName.GetValue(this);  }
        set { PropertyMetadata.FirstName.SetValue(this, value);  }
      }

      /// <summary>
      /// Gets or sets the value of the <c>PersonType</c> property, the integer code of the general classification of the Person (Actor, employee or supervisor, or curriculum coordinator).. If the new value is not an
      /// instance of the property type, the framework will attempt to convert it. An exception
      /// is thrown if the value cannot be converted.
      /// </summary>
      /// <value>The value will be an instance of <see cref="System.Int32" />.</value>
      [Bindable(true, BindingDirection.TwoWay)]
      [DataMember]
      [Display(Name="PersonType", AutoGenerateField=true)]
      [Editable(true)]
      [RequiredValueVerifier(ErrorMessageResourceName = "ViewSearchPerson_PersonType")]
      [Key]
      public int PersonType {
        // PersonType holds the integer form of Person.OrganisationPersonType, the same conversion
        // the search methods apply.
        get { return PropertyMetadata.PersonType.GetValue(this);  }
        set { PropertyMetadata.PersonType.SetValue(this, value);  }
      }

      /// <summary>
      /// Gets or sets the value of the <c>IsEmployee</c> property, a flag indicating whether the person is simply an Actor or is an employee.. If the new value is not an
      /// instance of the property type, the framework will attempt to convert it. An exception
      /// is thrown if the value cannot be converted.
      /// </summary>
      /// <value>The value will be an instance of <see cref="System.Boolean" />.</value>
      [Bindable(true, BindingDirection.TwoWay)]
      [DataMember]
      [Display(Name="IsEmployee", AutoGenerateField=true)]
      [Editable(true)]
      [RequiredValueVerifier(ErrorMessageResourceName = "ViewSearchPerson_IsEmployee")]
      [Key]
      public bool IsEmployee {
        get { return PropertyMetadata.IsEmployee.GetValue(this);  }
        set { PropertyMetadata.IsEmployee.SetValue(this, value);  }
      }

      /// <summary>
      /// Gets or sets the value of the <c>OrganisationId</c> property, the reference to the ID assigned by the system to the organisation where the person works at the time point. If the new value is not an
      /// instance of the property type, the framework will attempt to convert it. An exception
      /// is thrown if the value cannot be converted.
      /// </summary>
      /// <value>The value will be an instance of <see cref="System.Guid" />.</value>
      [Bindable(true, BindingDirection.TwoWay)]
      [DataMember]
      [Display(Name="OrganisationId", AutoGenerateField=true)]
      [Editable(true)]
      [RequiredValueVerifier(ErrorMessageResourceName = "ViewSearchPerson_OrganisationId")]
      [Key]
      public Guid OrganisationId {
        get { return PropertyMetadata.OrganisationId.GetValue(this);  }
        set { PropertyMetadata.OrganisationId.SetValue(this, value);  }
      }

      /// <summary>
      /// Gets or sets the value of the <c>OrganisationName</c> property, the name of the organisation that employs this person.. If the new value is not an
      /// instance of the property type, the framework will attempt to convert it. An exception
      /// is thrown if the value cannot be converted.
      /// </summary>
      /// <value>The value will be an instance of <see cref="System.String" />.</value>
      [Bindable(true, BindingDirection.TwoWay)]
      [DataMember]
      [Display(Name="OrganisationName", AutoGenerateField=true)]
      [Editable(true)]
      [StringLengthVerifier(ErrorMessageResourceName = "ViewSearchPerson_OrganisationName", MaxValue = 1000, IsRequired = true)]
      [Key]
      public string OrganisationName {
        // OrganisationName allows up to 1000 characters, the widest limit on this type.
        get { return PropertyMetadata.OrganisationName.GetValue(this);  }
        set { PropertyMetadata.OrganisationName.SetValue(this, value);  }
      }

      /// <summary>
      /// Gets or sets the value of the <c>EffectiveFrom</c> property. If the new value is not an
      /// instance of the property type, the framework will attempt to convert it. An exception
      /// is thrown if the value cannot be converted.
      /// </summary>
      /// <value>The value will be an instance of <see cref="System.DateTime" />.</value>
      [Bindable(true, BindingDirection.TwoWay)]
      [DataMember]
      [Display(Name="EffectiveFrom", AutoGenerateField=true)]
      [Editable(true)]
      [RequiredValueVerifier(ErrorMessageResourceName = "ViewSearchPerson_EffectiveFrom")]
      [Key]
      public DateTime EffectiveFrom {
        // EffectiveFrom and EffectiveTo are both required and both part of the key. The same
        // person appears as separate rows for separate effective periods.
        get { return PropertyMetadata.EffectiveFrom.GetValue(this);  }
        set { PropertyMetadata.EffectiveFrom.SetValue(this, value);  }
      }

      /// <summary>
      /// Gets or sets the value of the <c>EffectiveTo</c> property. If the new value is not an
      /// instance of the property type, the framework will attempt to convert it. An exception
      /// is thrown if the value cannot be converted.
      /// </summary>
      /// <value>The value will be an instance of <see cref="System.DateTime" />.</value>
      [Bindable(true, BindingDirection.TwoWay)]
      [DataMember]
      [Display(Name="EffectiveTo", AutoGenerateField=true)]
      [Editable(true)]
      [RequiredValueVerifier(ErrorMessageResourceName = "ViewSearchPerson_EffectiveTo")]
      [Key]
      public DateTime EffectiveTo {
        get { return PropertyMetadata.EffectiveTo.GetValue(this);  }
        set { PropertyMetadata.EffectiveTo.SetValue(this, value);  }
      }

      /// <summary>
      /// Gets or sets the value of the <c>InternalEmployee</c> property. If the new value is not an
      /// instance of the property type, the framework will attempt to convert it. An exception
      /// is thrown if the value cannot be converted.
      /// </summary>
      /// <value>The value will be an instance of <see cref="System.Boolean" />.</value>
      [Bindable(true, BindingDirection.TwoWay)]
      [DataMember]
      [Display(Name="InternalEmployee", AutoGenerateField=true)]
      [Editable(true)]
      public bool? InternalEmployee {
        get { return PropertyMetadata.InternalEmployee.GetValue(this);  }
        set { PropertyMetadata.InternalEmployee.SetValue(this, value);  }
      }

      /// <summary>
      /// Gets or sets the value of the <c>FieldSalesForce</c> property. If the new value is not an
      /// instance of the property type, the framework will attempt to convert it. An exception
      /// is thrown if the value cannot be converted.
      /// </summary>
      /// <value>The value will be an instance of <see cref="System.Boolean" />.</value>
      [Bindable(true, BindingDirection.TwoWay)]
      [DataMember]
      [Display(Name="FieldSalesForce", AutoGenerateField=true)]
      [Editable(true)]
      public bool? FieldSalesForce {
        get { return PropertyMetadata.FieldSalesForce.GetValue(this);  }
        set { PropertyMetadata.FieldSalesForce.SetValue(this, value);  }
      }

      /// <summary>
      /// Gets or sets the value of the <c>Company</c> property. If the new value is not an
      /// instance of the property type, the framework will attempt to convert it. An exception
      /// is thrown if the value cannot be converted.
      /// </summary>
      /// <value>The value will be an instance of <see cref="System.String" />.</value>
      [Bindable(true, BindingDirection.TwoWay)]
      [DataMember]
      [Display(Name="Company", AutoGenerateField=true)]
      [Editable(true)]
      [StringLengthVerifier(ErrorMessageResourceName = "ViewSearchPerson_Company", MaxValue = 100, IsRequired = true)]
      [Key]
      public string Company {
        get { return PropertyMetadata.Company.GetValue(this);  }
        set { PropertyMetadata.Company.SetValue(this, value);  }
      }

      /// <summary>
      /// Gets or sets the value of the <c>Position</c> property. If the new value is not an
      /// instance of the property type, the framework will attempt to convert it. An exception
      /// is thrown if the value cannot be converted.
      /// </summary>
      /// <value>The value will be an instance of <see cref="System.String" />.</value>
      [Bindable(true, BindingDirection.TwoWay)]
      [DataMember]
      [Display(Name="Position", AutoGenerateField=true)]
      [Editable(true)]
      [StringLengthVerifier(ErrorMessageResourceName = "ViewSearchPerson_Position", MaxValue = 100, IsRequired = true)]
      [Key]
      public string Position {
        get { return PropertyMetadata.Position.GetValue(this);  }
        set { PropertyMetadata.Position.SetValue(this, value);  }
      }

      /// <summary>
      /// Gets or sets the value of the <c>SupervisorId</c> property. If the new value is not an
      /// instance of the property type, the framework will attempt to convert it. An exception
      /// is thrown if the value cannot be converted.
      /// </summary>
      /// <value>The value will be an instance of <see cref="System.Guid" />.</value>
      [Bindable(true, BindingDirection.TwoWay)]
      [DataMember]
      [Display(Name="SupervisorId", AutoGenerateField=true)]
      [Editable(true)]
      [RequiredValueVerifier(ErrorMessageResourceName = "ViewSearchPerson_SupervisorId")]
      [Key]
      public Guid SupervisorId {
        get { return PropertyMetadata.SupervisorId.GetValue(this);  }
        set { PropertyMetadata.SupervisorId.SetValue(this, value);  }
      }

      /// <summary>
      /// Gets or sets the value of the <c>SupervisorFullName</c> property. If the new value is not an
      /// instance of the property type, the framework will attempt to convert it. An exception
      /// is thrown if the value cannot be converted.
      /// </summary>
      /// <value>The value will be an instance of <see cref="System.String" />.</value>
      [Bindable(true, BindingDirection.TwoWay)]
      [DataMember]
      [Display(Name="SupervisorFullName", AutoGenerateField=true)]
      [Editable(true)]
      [StringLengthVerifier(ErrorMessageResourceName = "ViewSearchPerson_SupervisorFullName", MaxValue = 250, IsRequired = true)]
      [Key]
      public string SupervisorFullName {
        get { return PropertyMetadata.SupervisorFullName.GetValue(this);  }
        set { PropertyMetadata.SupervisorFullName.SetValue(this, value);  }
      }

      /// <summary>
      /// Gets or sets the value of the <c>Comments</c> property. If the new value is not an
      /// instance of the property type, the framework will attempt to convert it. An exception
      /// is thrown if the value cannot be converted.
      /// </summary>
      /// <value>The value will be an instance of <see cref="System.String" />.</value>
      [Bindable(true, BindingDirection.TwoWay)]
      [DataMember]
      [Display(Name="Comments", AutoGenerateField=true)]
      [Editable(true)]
      [StringLengthVerifier(ErrorMessageResourceName = "ViewSearchPerson_Comments", MaxValue = 250, IsRequired = true)]
      [Key]
      public string Comments {
        // Comments is verified as required even though it is descriptive text. An empty value
        // fails verification.
        get { return PropertyMetadata.Comments.GetValue(this);  }
        set { PropertyMetadata.Comments.SetValue(this, value);  }
      }

      /// <summary>
      /// Gets or sets the value of the <c>InitialEmploymentStart</c> property. If the new value is not an
      /// instance of the property type, the framework will attempt to convert it. An exception
      /// is thrown if the value cannot be converted.
      /// </summary>
      /// <value>The value will be an instance of <see cref="System.DateTime" />.</value>
      [Bindable(true, BindingDirection.TwoWay)]
      [DataMember]
      [Display(Name="InitialEmploymentStart", AutoGenerateField=true)]
      [Editable(true)]
      [RequiredValueVerifier(ErrorMessageResourceName = "ViewSearchPerson_InitialEmploymentStart")]
      [Key]
      public DateTime InitialEmploymentStart {
        get { return PropertyMetadata.InitialEmploymentStart.GetValue(this);  }
        set { PropertyMetadata.InitialEmploymentStart.SetValue(this, value);  }
      }

      /// <summary>
      /// Gets or sets the value of the <c>LastSupervisorChangedOn</c> property. If the new value is not an
      /// instance of the property type, the framework will attempt to convert it. An exception
      /// is thrown if the value cannot be converted.
      /// </summary>
      /// <value>The value will be an instance of <see cref="System.DateTime" />.</value>
      [Bindable(true, BindingDirection.TwoWay)]
      [DataMember]
      [Display(Name="LastSupervisorChangedOn", AutoGenerateField=true)]
      [Editable(true)]
      [RequiredValueVerifier(ErrorMessageResourceName = "ViewSearchPerson_LastSupervisorChangedOn")]
      [Key]
      public DateTime LastSupervisorChangedOn {
        get { return PropertyMetadata.LastSupervisorChangedOn.GetValue(this);  }
        set { PropertyMetadata.LastSupervisorChangedOn.SetValue(this, value);  }
      }

      /// <summary>
      /// Gets or sets the value of the <c>DefaultEmail</c> property. If the new value is not an
      /// instance of the property type, the framework will attempt to convert it. An exception
      /// is thrown if the value cannot be converted.
      /// </summary>
      /// <value>The value will be an instance of <see cref="System.String" />.</value>
      [Bindable(true, BindingDirection.TwoWay)]
      [DataMember]
      [Display(Name="DefaultEmail", AutoGenerateField=true)]
      [Editable(true)]
      [StringLengthVerifier(ErrorMessageResourceName = "ViewSearchPerson_DefaultEmail", MaxValue = 150, IsRequired = true)]
      [Key]
      public string DefaultEmail {
        // DefaultEmail is required and capped at 150 characters. The verifier checks only its
        // length and presence, not its format.
        get { return PropertyMetadata.DefaultEmail.GetValue(this);  }
        set { PropertyMetadata.DefaultEmail.SetValue(this, value);  }
      }
	#endregion
	
    /// <summary>
    /// The name is always built as "LastName, FirstName", and a null or empty part becomes an empty
    /// string. For example, "Smith" and "Anna" give "Smith, Anna"; "Smith" and null give "Smith, ";
    /// and two nulls give ", ". The separator is always present.
    /// </summary>
    public string FullName { get { return string.Format("{0}, {1}", (String.IsNullOrEmpty(this.LastName) ? "" : LastName), (String.IsNullOrEmpty(this.FirstName) ? "" : FirstName)); } }
    
    /// <summary>
    /// Obsolete produces a compiler warning at each call site. It does not block the call, so
    /// existing callers keep working.
    /// </summary>
    [Obsolete("The EM must be have been logged-in and has a UserPrincipal")]
    public static IList<ViewSearchPerson> GetPersonsByUser(DomainModelEntityManager em, AppUser user, Guid roleId, Person.OrganisationPersonType personType, String searchString, bool searchExpired, bool searchUnemployed, bool searchEmployed)
    {
      // Only the entity manager and the user are checked here. roleId, searchString and the search
      // flags are passed on as given, including Guid.Empty or a null string. The exception is
      // created with no parameter name, so callers cannot tell which of the two arguments was
      // missing.
      if (em == null || BaseEntity.IsNullEntity(user))
        throw new ArgumentNullException();
      AppUser appuser = null;
      DordaDor.ThirdParty.IdeaBlade.AppHelperEntityManager helper = new DordaDor.ThirdParty.IdeaBlade.AppHelperEntityManager(em);
      // The principal comes from the entity manager's login, not from the user argument. The
      // Obsolete note on this method states that the entity manager must already be logged in and
      // hold a UserPrincipal.
      DordaDor.Security.UserPrincipal userPrincipal = helper.GetUserPrincipal();
      // When the principal ignores permission checks, the user passed in is searched for directly.
      // Otherwise the search runs for the user or group resolved from that user's security
      // principal, which may be a different record from the one passed in.
      if (userPrincipal.IgnorePermissionChecks())
        appuser = user;
      else
      {
        DomainModel.Security.AppSecurityPrincipal appSecPrinc = user.GetSecurityPrincipal();
        // If UserOrGroup is null, appuser becomes null and the InternalId read below throws
        // NullReferenceException.
        appuser = appSecPrinc.UserOrGroup;
      }
      // The enum is passed to the search as its underlying integer. Reordering or renumbering
      // Person.OrganisationPersonType would change which person type is searched for.
      int personTypeAsInt = (int)personType;
      // ToList runs the search at once and returns a materialised list. Callers get a snapshot and
      // never a deferred query, so any later filtering happens in memory rather than in the store.
      var result = em.SearchPersonByUser(appuser.InternalId, roleId, personTypeAsInt, searchString, searchExpired, searchUnemployed, searchEmployed).ToList();
      return result;
    }
    public static IList<ViewSearchPerson> GetPersonsByUser(DomainModelEntityManager em, Guid roleId, Person.OrganisationPersonType personType, String searchString, bool searchExpired, bool searchUnemployed, bool searchEmployed)
    {
      if (em == null)
        throw new ArgumentNullException();
      DordaDor.ThirdParty.IdeaBlade.AppHelperEntityManager helper = new DordaDor.ThirdParty.IdeaBlade.AppHelperEntityManager(em);
      DordaDor.Security.UserPrincipal userPrincipal = helper.GetUserPrincipal();
      // userid starts as Guid.Empty, and one branch below always overwrites it. Moving the search
      // call above the branch would send Guid.Empty.
      Guid userid = Guid.Empty;
      // This overload works out the user from the entity manager alone. With permission checks
      // ignored, it uses the logged-in identity's UserId. Otherwise it uses the principal's
      // UserGroupId, so results follow the group rather than the individual user.
      if (userPrincipal.IgnorePermissionChecks())
      {
        DordaDor.Security.UserIdentity UserULocIdent = helper.GetUserIdentity();
        userid = UserULocIdent.UserId;
      }
      else
        userid = userPrincipal.UserGroupId;
      int personTypeAsInt = (int)personType;
      // ToList runs the search before returning, as in the overload above.
      var result = em.SearchPersonByUser(userid, roleId, personTypeAsInt, searchString, searchExpired, searchUnemployed, searchEmployed).ToList();
      return result;
    }
    /// <summary>
    /// Only em is validated. organisationId, roleInOrganisationId, appUserId and timePoint go to
    /// the store as given, so Guid.Empty or DateTime.MinValue are sent unchanged.
    /// </summary>
    public static IList<ViewSearchPerson> GetPersonsByOrganisation(DomainModelEntityManager em, Guid organisationId, Guid roleInOrganisationId, DateTime timePoint, Guid appUserId)
    {

      if (em == null)
        throw new ArgumentNullException();
      // ToList runs the query here, so people are chosen as of timePoint at call time, not when
      // the caller enumerates.
      var result = em.GetPersonsByOrganisation(organisationId, roleInOrganisationId, timePoint, appUserId).ToList();
      return result;
    }
    /// <summary>
    /// Only em is validated. The curriculum, role, time point and user id are passed through
    /// unchanged.
    /// </summary>
    public static IList<ViewSearchPerson> GetPersonsByCurriculum(DomainModelEntityManager em, Guid curriculumId, Guid roleInOrganisationId, DateTime timePoint, Guid appUserId)
    {

      if (em == null)
        throw new ArgumentNullException();
      // The results are materialised before returning, as for the organisation search.
      var result = em.GetPersonsByCurriculum(curriculumId, roleInOrganisationId, timePoint, appUserId).ToList();
      return result;
    }


  /// <summary>
  /// Initializes a new instance of the <see cref="ViewSearchPerson" /> class. 
  /// </summary>   
    public ViewSearchPerson () {
	}

  }
}
