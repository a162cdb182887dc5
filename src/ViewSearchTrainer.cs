/*
 * Defines an entity whose eighteen data properties keep no backing fields: each getter and setter
 * passes through a static descriptor held in the nested PropertyMetadata class, and the
 * framework's Entity base stores and raises changes for the values. FullName builds a display name
 * from the two name properties. SearchTrainers is the query entry point. It picks a user or group
 * id from the caller's principal, optionally stages a list of training GUIDs through
 * SPQueryDisposable, and then runs SearchTrainersSPQuery. EntityPropertyNames repeats each
 * property name as a constant string, so that name-based code does not need literals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using DordaDor.Security;
using DordaDor.ThirdParty.IdeaBlade;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;

namespace DomainModel
{
  #region ViewSearchTrainer

  /// <summary>
  /// The data source key and default entity set name tie this type to the DataModelSkillConContext
  /// model. DataContract with IsReference=true makes serialization keep object identity, so an
  /// instance reached twice in one graph is written once and then referenced.
  /// </summary>
  [DataSourceKeyName("DataModelSkillConContext")]
  [DefaultEntitySetName("DataModelSkillConContext.ViewSearchTrainer")]
  [DataContract(IsReference=true)]
  public class ViewSearchTrainer : Entity
  {

    #region Static Methods

    /// <summary>
    /// Turns a lambda such as x =&gt; x.City into the property path string the framework uses for
    /// that member. A rename then fails at compile time instead of leaving a stale string behind.
    /// </summary>
    public static string PathFor(Expression<Func<ViewSearchTrainer, object>> expr) {
      return PropertyPath.For<ViewSearchTrainer>(expr);
    }

    #endregion
    #region Public Properties

    /// <summary>
    /// Every property marked [Key] here joins one composite key. That is all of them except
    /// InternalEmployee and FieldSalesForce, so two rows count as the same entity only when all
    /// sixteen key values match.
    /// </summary>
    [RequiredValueVerifier(ErrorMessageResourceName="ViewSearchTrainer_InternalId")]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="InternalId", AutoGenerateField=true)]
    public Guid InternalId {
      // There is no field behind this property. The value is read and written through the shared
      // static descriptor, which must stay in step with the name passed to it in the
      // PropertyMetadata constructor.
      get {return PropertyMetadata.InternalId.GetValue(this);}
      set {PropertyMetadata.InternalId.SetValue(this, value);}
    }

    /// <summary>
    /// StringLengthVerifier caps the value at 150 characters and, with IsRequired, also rejects a
    /// missing value. The other string properties follow the same pattern with their own limits
    /// (50, 80, 150, 250, 1000).
    /// </summary>
    [StringLengthVerifier(MaxValue = 150, IsRequired = true, ErrorMessageResourceName="ViewSearchTrainer_ID")]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="ID", AutoGenerateField=true)]
    public String ID {
      get {return PropertyMetadata.ID.GetValue(this);}
      set {PropertyMetadata.ID.SetValue(this, value);}
    }

    [StringLengthVerifier(MaxValue = 250, IsRequired = true, ErrorMessageResourceName="ViewSearchTrainer_LastName")]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="LastName", AutoGenerateField=true)]
    public String LastName {
      get {return PropertyMetadata.LastName.GetValue(this);}
      set {PropertyMetadata.LastName.SetValue(this, value);}
    }

    [StringLengthVerifier(MaxValue = 50, IsRequired = true, ErrorMessageResourceName="ViewSearchTrainer_FirstName")]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="FirstName", AutoGenerateField=true)]
    public String FirstName {
      get {return PropertyMetadata.FirstName.GetValue(this);}
      set {PropertyMetadata.FirstName.SetValue(this, value);}
    }

    /// <summary>
    /// PersonType is a plain Int32, and its meaning is not defined in this class.
    /// </summary>
    [RequiredValueVerifier(ErrorMessageResourceName="ViewSearchTrainer_PersonType")]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="PersonType", AutoGenerateField=true)]
    public Int32 PersonType {
      get {return PropertyMetadata.PersonType.GetValue(this);}
      set {PropertyMetadata.PersonType.SetValue(this, value);}
    }

    [RequiredValueVerifier(ErrorMessageResourceName="ViewSearchTrainer_IsEmployee")]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="IsEmployee", AutoGenerateField=true)]
    public Boolean IsEmployee {
      get {return PropertyMetadata.IsEmployee.GetValue(this);}
      set {PropertyMetadata.IsEmployee.SetValue(this, value);}
    }

    [RequiredValueVerifier(ErrorMessageResourceName="ViewSearchTrainer_OrganisationId")]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="OrganisationId", AutoGenerateField=true)]
    public Guid OrganisationId {
      get {return PropertyMetadata.OrganisationId.GetValue(this);}
      set {PropertyMetadata.OrganisationId.SetValue(this, value);}
    }

    [StringLengthVerifier(MaxValue = 1000, IsRequired = true, ErrorMessageResourceName="ViewSearchTrainer_OrganisationName")]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="OrganisationName", AutoGenerateField=true)]
    public String OrganisationName {
      get {return PropertyMetadata.OrganisationName.GetValue(this);}
      set {PropertyMetadata.OrganisationName.SetValue(this, value);}
    }

    [RequiredValueVerifier(ErrorMessageResourceName="ViewSearchTrainer_EffectiveFrom")]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="EffectiveFrom", AutoGenerateField=true)]
    public DateTime EffectiveFrom {
      get {return PropertyMetadata.EffectiveFrom.GetValue(this);}
      set {PropertyMetadata.EffectiveFrom.SetValue(this, value);}
    }

    [RequiredValueVerifier(ErrorMessageResourceName="ViewSearchTrainer_EffectiveTo")]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="EffectiveTo", AutoGenerateField=true)]
    public DateTime EffectiveTo {
      get {return PropertyMetadata.EffectiveTo.GetValue(this);}
      set {PropertyMetadata.EffectiveTo.SetValue(this, value);}
    }

    /// <summary>
    /// InternalEmployee is the first of the two properties that are nullable, not part of the key
    /// and carry no verifier. Null is a valid stored state for them, separate from false.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="InternalEmployee", AutoGenerateField=true)]
    public Nullable<Boolean> InternalEmployee {
      get {return PropertyMetadata.InternalEmployee.GetValue(this);}
      set {PropertyMetadata.InternalEmployee.SetValue(this, value);}
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="FieldSalesForce", AutoGenerateField=true)]
    public Nullable<Boolean> FieldSalesForce {
      get {return PropertyMetadata.FieldSalesForce.GetValue(this);}
      set {PropertyMetadata.FieldSalesForce.SetValue(this, value);}
    }

    [RequiredValueVerifier(ErrorMessageResourceName="ViewSearchTrainer_EmailId")]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="EmailId", AutoGenerateField=true)]
    public Guid EmailId {
      get {return PropertyMetadata.EmailId.GetValue(this);}
      set {PropertyMetadata.EmailId.SetValue(this, value);}
    }

    [StringLengthVerifier(MaxValue = 150, IsRequired = true, ErrorMessageResourceName="ViewSearchTrainer_Email")]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="Email", AutoGenerateField=true)]
    public String Email {
      get {return PropertyMetadata.Email.GetValue(this);}
      set {PropertyMetadata.Email.SetValue(this, value);}
    }

    [RequiredValueVerifier(ErrorMessageResourceName="ViewSearchTrainer_AddressId")]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="AddressId", AutoGenerateField=true)]
    public Guid AddressId {
      get {return PropertyMetadata.AddressId.GetValue(this);}
      set {PropertyMetadata.AddressId.SetValue(this, value);}
    }

    [StringLengthVerifier(MaxValue = 80, IsRequired = true, ErrorMessageResourceName="ViewSearchTrainer_City")]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="City", AutoGenerateField=true)]
    public String City {
      get {return PropertyMetadata.City.GetValue(this);}
      set {PropertyMetadata.City.SetValue(this, value);}
    }

    [RequiredValueVerifier(ErrorMessageResourceName="ViewSearchTrainer_TelephoneId")]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="TelephoneId", AutoGenerateField=true)]
    public Guid TelephoneId {
      get {return PropertyMetadata.TelephoneId.GetValue(this);}
      set {PropertyMetadata.TelephoneId.SetValue(this, value);}
    }

    [StringLengthVerifier(MaxValue = 50, IsRequired = true, ErrorMessageResourceName="ViewSearchTrainer_Telephone")]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="Telephone", AutoGenerateField=true)]
    public String Telephone {
      get {return PropertyMetadata.Telephone.GetValue(this);}
      set {PropertyMetadata.Telephone.SetValue(this, value);}
    }
    #endregion

    #region Properties

    /// <summary>
    /// Puts a comma and space between the names only when both are non-empty. With LastName "Doe"
    /// and FirstName "Jane" the result is "Doe, Jane". With FirstName empty it is just "Doe". With
    /// LastName null it is "Jane", because string.Format renders null as an empty string.
    /// </summary>
    public string FullName
    {
      get
      {
        bool hasName = !string.IsNullOrEmpty(FirstName) &&
                       !string.IsNullOrEmpty(LastName);

        return string.Format("{0}{1}{2}", LastName, hasName ? ", " : string.Empty, FirstName);
      }

    }
    #endregion
    /// <summary>
    /// Returns trainer rows with training details, which is a different type from this entity,
    /// produced by SearchTrainersSPQuery. Only a null entity manager is rejected up front, with an
    /// ArgumentNullException that names no parameter. searchString is passed through untouched.
    /// </summary>
    public static IList<ViewSearchTrainerWithTrainingDetails> SearchTrainers(DomainModelEntityManager em,
      string searchString, bool filter, IList<Guid> providedTrainingGuids)
    {
      if (em == null)
      {
        throw new ArgumentNullException();
      }

      // The helper wraps the given entity manager to read the current principal and identity. The
      // third query argument is therefore decided by the signed-in context, not by the caller.
      var appHelperEm = new DordaDor.ThirdParty.IdeaBlade.AppHelperEntityManager(em);
      var userPrincipal = appHelperEm.GetUserPrincipal();

      // Guid.Empty is only a starting value, because both branches below overwrite it.
      var userGroupId = Guid.Empty;
      // A principal that ignores permission checks is identified by its own user id from the
      // identity. Every other principal supplies its UserGroupId. Either value travels in the same
      // query argument.
      if (userPrincipal.IgnorePermissionChecks())
      {
        var userIdentity = appHelperEm.GetUserIdentity();
        userGroupId = userIdentity.UserId;
      }
      else
      {
        userGroupId = userPrincipal.UserGroupId;
      }

      // This empty list is always replaced by one of the two query branches.
      IList<ViewSearchTrainerWithTrainingDetails> searchTrainers = new List<ViewSearchTrainerWithTrainingDetails>();
      // The unfiltered path runs when filtering is off, the GUID list is null or the list is
      // empty. It passes Guid.Empty as the query id. For example, filter=true with an empty list
      // returns the unfiltered search, not an empty result.
      if (!filter || providedTrainingGuids == null || providedTrainingGuids.Count == 0)
      {
        searchTrainers = em.SearchTrainersSPQuery(searchString, Guid.Empty, userGroupId).ToList();
      }
      else
      {
        // The training GUIDs go into SPQueryDisposable as its sixth argument, and its
        // Instance.QueryId links them to the search. ToList runs inside the using block, so the
        // results are fully read before the object is disposed. Moving enumeration outside the
        // block could run the query after disposal.
        using (var sp = new SPQueryDisposable(em, null, null, null, null, providedTrainingGuids, null))
        {
          searchTrainers = em.SearchTrainersSPQuery(searchString, sp.Instance.QueryId, userGroupId).ToList();
        }
      }
      // The caller gets a materialized list, so enumerating it again does not hit the data source.
      return searchTrainers;

    }
    #region PropertyMetadata

    /// <summary>
    /// Holds one descriptor per property, shared by every instance. Adding a property requires a
    /// field here, a constructor line and a property accessor that uses it.
    /// </summary>
    public class PropertyMetadata
    {
      #region Static Fields

      public static readonly DataEntityProperty<ViewSearchTrainer, Guid> InternalId;
      public static readonly DataEntityProperty<ViewSearchTrainer, String> ID;
      public static readonly DataEntityProperty<ViewSearchTrainer, String> LastName;
      public static readonly DataEntityProperty<ViewSearchTrainer, String> FirstName;
      public static readonly DataEntityProperty<ViewSearchTrainer, Int32> PersonType;
      public static readonly DataEntityProperty<ViewSearchTrainer, Boolean> IsEmployee;
      public static readonly DataEntityProperty<ViewSearchTrainer, Guid> OrganisationId;
      public static readonly DataEntityProperty<ViewSearchTrainer, String> OrganisationName;
      public static readonly DataEntityProperty<ViewSearchTrainer, DateTime> EffectiveFrom;
      public static readonly DataEntityProperty<ViewSearchTrainer, DateTime> EffectiveTo;
      public static readonly DataEntityProperty<ViewSearchTrainer, Nullable<Boolean>> InternalEmployee;
      public static readonly DataEntityProperty<ViewSearchTrainer, Nullable<Boolean>> FieldSalesForce;
      public static readonly DataEntityProperty<ViewSearchTrainer, Guid> EmailId;
      public static readonly DataEntityProperty<ViewSearchTrainer, String> Email;
      public static readonly DataEntityProperty<ViewSearchTrainer, Guid> AddressId;
      public static readonly DataEntityProperty<ViewSearchTrainer, String> City;
      public static readonly DataEntityProperty<ViewSearchTrainer, Guid> TelephoneId;
      public static readonly DataEntityProperty<ViewSearchTrainer, String> Telephone;
      #endregion
      #region Constructors

      /// <summary>
      /// The static constructor runs once, before the first access to any descriptor field, so
      /// every property accessor can rely on its descriptor already existing.
      /// </summary>
      static PropertyMetadata()
      {
        // The second and third arguments agree with the attributes above. They are false,true for
        // each [Key] property and true,false only for the two nullable flags. Changing key
        // membership means updating both the attribute and this call.
        InternalId = new DataEntityProperty<ViewSearchTrainer, Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
        ID = new DataEntityProperty<ViewSearchTrainer, String>("ID", false, true, ConcurrencyStrategy.None, false, null, true);
        LastName = new DataEntityProperty<ViewSearchTrainer, String>("LastName", false, true, ConcurrencyStrategy.None, false, null, true);
        FirstName = new DataEntityProperty<ViewSearchTrainer, String>("FirstName", false, true, ConcurrencyStrategy.None, false, null, true);
        PersonType = new DataEntityProperty<ViewSearchTrainer, Int32>("PersonType", false, true, ConcurrencyStrategy.None, false, null, true);
        IsEmployee = new DataEntityProperty<ViewSearchTrainer, Boolean>("IsEmployee", false, true, ConcurrencyStrategy.None, false, null, true);
        OrganisationId = new DataEntityProperty<ViewSearchTrainer, Guid>("OrganisationId", false, true, ConcurrencyStrategy.None, false, null, true);
        OrganisationName = new DataEntityProperty<ViewSearchTrainer, String>("OrganisationName", false, true, ConcurrencyStrategy.None, false, null, true);
        EffectiveFrom = new DataEntityProperty<ViewSearchTrainer, DateTime>("EffectiveFrom", false, true, ConcurrencyStrategy.None, false, null, true);
        EffectiveTo = new DataEntityProperty<ViewSearchTrainer, DateTime>("EffectiveTo", false, true, ConcurrencyStrategy.None, false, null, true);
        // Like FieldSalesForce below, this is marked nullable and outside the key, matching its
        // Nullable<Boolean> type.
        InternalEmployee = new DataEntityProperty<ViewSearchTrainer, Nullable<Boolean>>("InternalEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
        FieldSalesForce = new DataEntityProperty<ViewSearchTrainer, Nullable<Boolean>>("FieldSalesForce", true, false, ConcurrencyStrategy.None, false, null, true);
        EmailId = new DataEntityProperty<ViewSearchTrainer, Guid>("EmailId", false, true, ConcurrencyStrategy.None, false, null, true);
        Email = new DataEntityProperty<ViewSearchTrainer, String>("Email", false, true, ConcurrencyStrategy.None, false, null, true);
        AddressId = new DataEntityProperty<ViewSearchTrainer, Guid>("AddressId", false, true, ConcurrencyStrategy.None, false, null, true);
        City = new DataEntityProperty<ViewSearchTrainer, String>("City", false, true, ConcurrencyStrategy.None, false, null, true);
        TelephoneId = new DataEntityProperty<ViewSearchTrainer, Guid>("TelephoneId", false, true, ConcurrencyStrategy.None, false, null, true);
        // The name string passed to each descriptor must equal the property name and the matching
        // EntityPropertyNames constant.
        Telephone = new DataEntityProperty<ViewSearchTrainer, String>("Telephone", false, true, ConcurrencyStrategy.None, false, null, true);
      }
      #endregion
    }
    #endregion
    #region EntityPropertyNames

    /// <summary>
    /// The new modifier hides the base class's EntityPropertyNames while inheriting its constants,
    /// so both base and entity names are reachable through this one type.
    /// </summary>
    public new class EntityPropertyNames : Entity.EntityPropertyNames
    {

      #region Property Name Fields

      /// <summary>
      /// These constants give name-based code, such as change notifications or dynamic queries, a
      /// compile-checked reference. Each value must keep matching the property and descriptor names
      /// above.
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
      public const string EmailId = "EmailId";
      public const string Email = "Email";
      public const string AddressId = "AddressId";
      public const string City = "City";
      public const string TelephoneId = "TelephoneId";
      /// <summary>
      /// Telephone is the last name in the set, and the constants cover all eighteen descriptors in
      /// PropertyMetadata.
      /// </summary>
      public const string Telephone = "Telephone";
      #endregion
    }
    #endregion
  }
  #endregion
}
