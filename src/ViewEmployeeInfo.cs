/*
 * Maps one row of combined employee data onto a DevForce entity: person, contact, organisation,
 * employment, supervisor, curriculum and tracking columns. Each public property reads and writes
 * through a static DataEntityProperty descriptor in the nested PropertyMetadata class. Each
 * descriptor is built from the matching string constant in EntityPropertyNames, so a column's
 * constant, descriptor and property must stay in step. The attributes on each property carry the
 * rules the framework applies to it: which columns form the composite [Key], how long each string
 * may be, and which values are required. Only two methods call the manager: the Guid overload of
 * GetEmployeeInfoBySPQuery passes the caller's id, and GetAllEmployeeInfoBySPQuery passes
 * Guid.Empty. The other overloads only check for null and unwrap their argument, and every query
 * result comes back as a list.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Transactions;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using IdeaBlade.Core;
using IdeaBlade.Core.Composition;
using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Security;
using IdeaBlade.Core.ComponentModel;
using IdeaBlade.Core.Serialization;
using IdeaBlade.Validation;

namespace DomainModel {
    // Property metadata
    public partial class ViewEmployeeInfo {
      /// <summary>
      /// Holds one static descriptor per entity property, created once when the nested class is
      /// first touched and shared by every ViewEmployeeInfo instance; the property getters and
      /// setters further down do nothing but call GetValue and SetValue on these fields.
      /// </summary>
      public class PropertyMetadata {
        /// <summary>
        /// The arguments after the name follow one pattern throughout: the two flags are false,
        /// true for every property marked [Key] below and true, false for every other property,
        /// which includes each Guid?, DateTime? and Boolean? type; all pass
        /// ConcurrencyStrategy.None, so none of these columns takes part in an
        /// optimistic-concurrency check.
        /// </summary>
        public static readonly DataEntityProperty<ViewEmployeeInfo, Guid> PersonId = new DataEntityProperty<ViewEmployeeInfo, Guid>(EntityPropertyNames.PersonId, false, true, ConcurrencyStrategy.None, false, null, true);
        /// <summary>
        /// ID is a String key part next to the Guid PersonId; two instances count as the same
        /// entity only when ID, PersonId and every other key column are all equal.
        /// </summary>
        public static readonly DataEntityProperty<ViewEmployeeInfo, String> ID = new DataEntityProperty<ViewEmployeeInfo, String>(EntityPropertyNames.ID, false, true, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, String> FirstName = new DataEntityProperty<ViewEmployeeInfo, String>(EntityPropertyNames.FirstName, false, true, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, String> LastName = new DataEntityProperty<ViewEmployeeInfo, String>(EntityPropertyNames.LastName, false, true, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, Boolean> IsMale = new DataEntityProperty<ViewEmployeeInfo, Boolean>(EntityPropertyNames.IsMale, false, true, ConcurrencyStrategy.None, false, null, true);
        /// <summary>
        /// Alias is the first optional column, with the true, false flag pair and no [Key] on its
        /// property, so its value plays no part in the entity's identity.
        /// </summary>
        public static readonly DataEntityProperty<ViewEmployeeInfo, String> Alias = new DataEntityProperty<ViewEmployeeInfo, String>(EntityPropertyNames.Alias, true, false, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, String> Salutation = new DataEntityProperty<ViewEmployeeInfo, String>(EntityPropertyNames.Salutation, false, true, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, String> Title = new DataEntityProperty<ViewEmployeeInfo, String>(EntityPropertyNames.Title, false, true, ConcurrencyStrategy.None, false, null, true);
        /// <summary>
        /// DOB uses DateTime?, so the type itself can hold null; compare EmploymentEffectiveFrom
        /// further down, a plain DateTime that is part of the key.
        /// </summary>
        public static readonly DataEntityProperty<ViewEmployeeInfo, DateTime?> DOB = new DataEntityProperty<ViewEmployeeInfo, DateTime?>(EntityPropertyNames.DOB, true, false, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, int> PersonType = new DataEntityProperty<ViewEmployeeInfo, int>(EntityPropertyNames.PersonType, false, true, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, Boolean> IsEmployee = new DataEntityProperty<ViewEmployeeInfo, Boolean>(EntityPropertyNames.IsEmployee, false, true, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, String> Notes = new DataEntityProperty<ViewEmployeeInfo, String>(EntityPropertyNames.Notes, true, false, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, Guid?> DefaultAddressId = new DataEntityProperty<ViewEmployeeInfo, Guid?>(EntityPropertyNames.DefaultAddressId, true, false, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, Guid?> DefaultEmailId = new DataEntityProperty<ViewEmployeeInfo, Guid?>(EntityPropertyNames.DefaultEmailId, true, false, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, Guid?> DefaultTelephoneId = new DataEntityProperty<ViewEmployeeInfo, Guid?>(EntityPropertyNames.DefaultTelephoneId, true, false, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, DateTime?> ExpiryDate = new DataEntityProperty<ViewEmployeeInfo, DateTime?>(EntityPropertyNames.ExpiryDate, true, false, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, String> Street = new DataEntityProperty<ViewEmployeeInfo, String>(EntityPropertyNames.Street, true, false, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, String> AreaCode = new DataEntityProperty<ViewEmployeeInfo, String>(EntityPropertyNames.AreaCode, true, false, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, String> City = new DataEntityProperty<ViewEmployeeInfo, String>(EntityPropertyNames.City, true, false, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, String> Email = new DataEntityProperty<ViewEmployeeInfo, String>(EntityPropertyNames.Email, true, false, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, String> TelephoneAreaCode = new DataEntityProperty<ViewEmployeeInfo, String>(EntityPropertyNames.TelephoneAreaCode, true, false, ConcurrencyStrategy.None, false, null, true);
        /// <summary>
        /// OrganisationId starts a run of six key columns covering organisation and employment, so
        /// a person returned with two different OrganisationId or EmploymentId values becomes two
        /// distinct entities.
        /// </summary>
        public static readonly DataEntityProperty<ViewEmployeeInfo, Guid> OrganisationId = new DataEntityProperty<ViewEmployeeInfo, Guid>(EntityPropertyNames.OrganisationId, false, true, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, String> OrganisationName = new DataEntityProperty<ViewEmployeeInfo, String>(EntityPropertyNames.OrganisationName, false, true, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, String> OrganisationFullPath = new DataEntityProperty<ViewEmployeeInfo, String>(EntityPropertyNames.OrganisationFullPath, false, true, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, Guid> EmploymentId = new DataEntityProperty<ViewEmployeeInfo, Guid>(EntityPropertyNames.EmploymentId, false, true, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, DateTime> EmploymentEffectiveFrom = new DataEntityProperty<ViewEmployeeInfo, DateTime>(EntityPropertyNames.EmploymentEffectiveFrom, false, true, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, DateTime> EmploymentEffectiveTo = new DataEntityProperty<ViewEmployeeInfo, DateTime>(EntityPropertyNames.EmploymentEffectiveTo, false, true, ConcurrencyStrategy.None, false, null, true);
        /// <summary>
        /// InternalEmployee and FieldSalesForce are Boolean?, so each has three states: true, false
        /// and null.
        /// </summary>
        public static readonly DataEntityProperty<ViewEmployeeInfo, Boolean?> InternalEmployee = new DataEntityProperty<ViewEmployeeInfo, Boolean?>(EntityPropertyNames.InternalEmployee, true, false, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, Boolean?> FieldSalesForce = new DataEntityProperty<ViewEmployeeInfo, Boolean?>(EntityPropertyNames.FieldSalesForce, true, false, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, String> Position = new DataEntityProperty<ViewEmployeeInfo, String>(EntityPropertyNames.Position, true, false, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, String> Company = new DataEntityProperty<ViewEmployeeInfo, String>(EntityPropertyNames.Company, true, false, ConcurrencyStrategy.None, false, null, true);
        /// <summary>
        /// SupervisorId and RoleInOrganisationId are optional Guid? columns outside the key, while
        /// their name columns below use the key flag pair false, true.
        /// </summary>
        public static readonly DataEntityProperty<ViewEmployeeInfo, Guid?> SupervisorId = new DataEntityProperty<ViewEmployeeInfo, Guid?>(EntityPropertyNames.SupervisorId, true, false, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, Guid?> RoleInOrganisationId = new DataEntityProperty<ViewEmployeeInfo, Guid?>(EntityPropertyNames.RoleInOrganisationId, true, false, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, String> AlternateOrganisationName = new DataEntityProperty<ViewEmployeeInfo, String>(EntityPropertyNames.AlternateOrganisationName, false, true, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, String> RoleInOrganisationName = new DataEntityProperty<ViewEmployeeInfo, String>(EntityPropertyNames.RoleInOrganisationName, false, true, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, String> SupervisorFirstName = new DataEntityProperty<ViewEmployeeInfo, String>(EntityPropertyNames.SupervisorFirstName, false, true, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, String> SupervisorLastName = new DataEntityProperty<ViewEmployeeInfo, String>(EntityPropertyNames.SupervisorLastName, false, true, ConcurrencyStrategy.None, false, null, true);
        /// <summary>
        /// From CurriculumId to TrackingIssueTitle every descriptor is a key part except
        /// CurriculumInfo and CurriculumVersionName, so each curriculum version and tracking issue
        /// attached to a person yields its own entity.
        /// </summary>
        public static readonly DataEntityProperty<ViewEmployeeInfo, Guid> CurriculumId = new DataEntityProperty<ViewEmployeeInfo, Guid>(EntityPropertyNames.CurriculumId, false, true, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, Boolean> IsBinding = new DataEntityProperty<ViewEmployeeInfo, Boolean>(EntityPropertyNames.IsBinding, false, true, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, String> CurriculumName = new DataEntityProperty<ViewEmployeeInfo, String>(EntityPropertyNames.CurriculumName, false, true, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, String> CurriculumFullPath = new DataEntityProperty<ViewEmployeeInfo, String>(EntityPropertyNames.CurriculumFullPath, false, true, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, String> CurriculumInfo = new DataEntityProperty<ViewEmployeeInfo, String>(EntityPropertyNames.CurriculumInfo, true, false, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, Guid> CurriculumVersionId = new DataEntityProperty<ViewEmployeeInfo, Guid>(EntityPropertyNames.CurriculumVersionId, false, true, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, String> CurriculumVersionName = new DataEntityProperty<ViewEmployeeInfo, String>(EntityPropertyNames.CurriculumVersionName, true, false, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, DateTime> CurriculumVersionEffectiveFrom = new DataEntityProperty<ViewEmployeeInfo, DateTime>(EntityPropertyNames.CurriculumVersionEffectiveFrom, false, true, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, DateTime> CurriculumVersionEffectiveTo = new DataEntityProperty<ViewEmployeeInfo, DateTime>(EntityPropertyNames.CurriculumVersionEffectiveTo, false, true, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, Guid> TrackingIssueId = new DataEntityProperty<ViewEmployeeInfo, Guid>(EntityPropertyNames.TrackingIssueId, false, true, ConcurrencyStrategy.None, false, null, true);
        public static readonly DataEntityProperty<ViewEmployeeInfo, String> TrackingIssueTitle = new DataEntityProperty<ViewEmployeeInfo, String>(EntityPropertyNames.TrackingIssueTitle, false, true, ConcurrencyStrategy.None, false, null, true);
        /// <summary>
        /// TrackingDetailDate is optional and outside the key; a column added in the same way needs
        /// a descriptor here, a constant in EntityPropertyNames and a wrapping property with
        /// matching attributes.
        /// </summary>
        public static readonly DataEntityProperty<ViewEmployeeInfo, DateTime?> TrackingDetailDate = new DataEntityProperty<ViewEmployeeInfo, DateTime?>(EntityPropertyNames.TrackingDetailDate, true, false, ConcurrencyStrategy.None, false, null, true);
      }
  
      /// <summary>
      /// Turns a lambda such as e =&gt; e.LastName into its property path string through
      /// IdeaBlade's PropertyPath.For, giving the same text as EntityPropertyNames.LastName;
      /// because the compiler checks the lambda, renaming a property breaks the build instead of
      /// leaving a stale string.
      /// </summary>
      public static string PathFor(Expression<Func<ViewEmployeeInfo, Object>> expr) {
        return PropertyPath.For<ViewEmployeeInfo>(expr);
      }
    }

    [DefaultEntitySetName("DataModelSkillConContext.ViewEmployeeInfoSet")]
    [DataContract(IsReference = true)]  // Xml serialization
    [DataSourceKeyName("DataModelSkillConContext")]
    public partial class ViewEmployeeInfo : Entity {
    
      #region Raw Properties
  
      // PersonId property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Key()]
      [RequiredValueVerifier(ErrorMessageResourceName="ViewEmployeeInfo_PersonId")]
      [Display(Name = "PersonId", AutoGenerateField = true)]
      [Editable(true)]
      public Guid PersonId  {
        // The value is stored and fetched by the shared PersonId descriptor, not by a field in
        // this class, so the Entity base owns the data; every property below repeats this get and
        // set pattern with its own descriptor.
        get { return PropertyMetadata.PersonId.GetValue(this); }
        // Writes go through SetValue so that any set-time handling the framework attaches to the
        // descriptor, such as the verifiers named in the attributes, runs in one place for every
        // property alike.
        set { PropertyMetadata.PersonId.SetValue(this, value); }
      }
      
      // ID property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Key()]
      [StringLengthVerifier(MaxValue=150, IsRequired=true, ErrorMessageResourceName="ViewEmployeeInfo_ID")]
      [Display(Name = "ID", AutoGenerateField = true)]
      [Editable(true)]
      public String ID  {
        // ID is a required key string of at most 150 characters; with IsRequired=true, a null
        // value fails verification, and so does a 151-character one.
        get { return PropertyMetadata.ID.GetValue(this); }
        set { PropertyMetadata.ID.SetValue(this, value); }
      }
      
      // FirstName property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Key()]
      [StringLengthVerifier(MaxValue=50, IsRequired=true, ErrorMessageResourceName="ViewEmployeeInfo_FirstName")]
      [Display(Name = "FirstName", AutoGenerateField = true)]
      [Editable(true)]
      public String FirstName  {
        // FirstName is limited to 50 characters and LastName to 250, so a 60-character first name
        // fails its check even though the same text would pass the LastName limit.
        get { return PropertyMetadata.FirstName.GetValue(this); }
        set { PropertyMetadata.FirstName.SetValue(this, value); }
      }
      
      // LastName property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Key()]
      [StringLengthVerifier(MaxValue=250, IsRequired=true, ErrorMessageResourceName="ViewEmployeeInfo_LastName")]
      [Display(Name = "LastName", AutoGenerateField = true)]
      [Editable(true)]
      public String LastName  {
        get { return PropertyMetadata.LastName.GetValue(this); }
        set { PropertyMetadata.LastName.SetValue(this, value); }
      }
      
      // IsMale property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Key()]
      [RequiredValueVerifier(ErrorMessageResourceName="ViewEmployeeInfo_IsMale")]
      [Display(Name = "IsMale", AutoGenerateField = true)]
      [Editable(true)]
      public Boolean IsMale  {
        // IsMale is a non-nullable Boolean key part; its only rule is RequiredValueVerifier, and
        // since a Boolean cannot be null it always holds true or false.
        get { return PropertyMetadata.IsMale.GetValue(this); }
        set { PropertyMetadata.IsMale.SetValue(this, value); }
      }
  
      // Alias property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [StringLengthVerifier(MaxValue=15, IsRequired=false, ErrorMessageResourceName="ViewEmployeeInfo_Alias")]
      [Display(Name = "Alias", AutoGenerateField = true)]
      [Editable(true)]
      public String Alias  {
        // Alias may be null because IsRequired=false, but any value that is set may not exceed 15
        // characters: "Al" passes, while a 16-character string fails.
        get { return PropertyMetadata.Alias.GetValue(this); }
        set { PropertyMetadata.Alias.SetValue(this, value); }
      }
      
      // Salutation property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Key()]
      [StringLengthVerifier(MaxValue=50, IsRequired=true, ErrorMessageResourceName="ViewEmployeeInfo_Salutation")]
      [Display(Name = "Salutation", AutoGenerateField = true)]
      [Editable(true)]
      public String Salutation  {
        // Salutation and Title share the same rules: required key strings capped at 50 characters.
        get { return PropertyMetadata.Salutation.GetValue(this); }
        set { PropertyMetadata.Salutation.SetValue(this, value); }
      }
      
      // Title property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Key()]
      [StringLengthVerifier(MaxValue=50, IsRequired=true, ErrorMessageResourceName="ViewEmployeeInfo_Title")]
      [Display(Name = "Title", AutoGenerateField = true)]
      [Editable(true)]
      public String Title  {
        get { return PropertyMetadata.Title.GetValue(this); }
        set { PropertyMetadata.Title.SetValue(this, value); }
      }
      
      // DOB property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Display(Name = "DOB", AutoGenerateField = true)]
      [Editable(true)]
      public DateTime? DOB  {
        // DOB carries no verifier attribute at all, so any date, or null, is accepted here.
        get { return PropertyMetadata.DOB.GetValue(this); }
        set { PropertyMetadata.DOB.SetValue(this, value); }
      }
      
      // PersonType property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Key()]
      [RequiredValueVerifier(ErrorMessageResourceName="ViewEmployeeInfo_PersonType")]
      [Display(Name = "PersonType", AutoGenerateField = true)]
      [Editable(true)]
      public int PersonType  {
        // PersonType is a plain int key part, and no attribute here limits which int values it may
        // take.
        get { return PropertyMetadata.PersonType.GetValue(this); }
        set { PropertyMetadata.PersonType.SetValue(this, value); }
      }
      
      // IsEmployee property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Key()]
      [RequiredValueVerifier(ErrorMessageResourceName="ViewEmployeeInfo_IsEmployee")]
      [Display(Name = "IsEmployee", AutoGenerateField = true)]
      [Editable(true)]
      public Boolean IsEmployee  {
        // IsEmployee follows the same rules as IsMale: a required non-nullable Boolean that is
        // part of the key.
        get { return PropertyMetadata.IsEmployee.GetValue(this); }
        set { PropertyMetadata.IsEmployee.SetValue(this, value); }
      }
  
      // Notes property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [StringLengthVerifier(MaxValue=1000, IsRequired=false, ErrorMessageResourceName="ViewEmployeeInfo_Notes")]
      [Display(Name = "Notes", AutoGenerateField = true)]
      [Editable(true)]
      public String Notes  {
        // Notes is optional and allows up to 1000 characters, the longest limit on an optional
        // string apart from CurriculumInfo, which has the same cap.
        get { return PropertyMetadata.Notes.GetValue(this); }
        set { PropertyMetadata.Notes.SetValue(this, value); }
      }
      
      // DefaultAddressId property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Display(Name = "DefaultAddressId", AutoGenerateField = true)]
      [Editable(true)]
      public Guid? DefaultAddressId  {
        // DefaultAddressId, DefaultEmailId and DefaultTelephoneId are bare Guid? values with no
        // verifier, and this class has no navigation property that follows them, so they are only
        // plain values.
        get { return PropertyMetadata.DefaultAddressId.GetValue(this); }
        set { PropertyMetadata.DefaultAddressId.SetValue(this, value); }
      }
      
      // DefaultEmailId property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Display(Name = "DefaultEmailId", AutoGenerateField = true)]
      [Editable(true)]
      public Guid? DefaultEmailId  {
        get { return PropertyMetadata.DefaultEmailId.GetValue(this); }
        set { PropertyMetadata.DefaultEmailId.SetValue(this, value); }
      }
      
      // DefaultTelephoneId property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Display(Name = "DefaultTelephoneId", AutoGenerateField = true)]
      [Editable(true)]
      public Guid? DefaultTelephoneId  {
        get { return PropertyMetadata.DefaultTelephoneId.GetValue(this); }
        set { PropertyMetadata.DefaultTelephoneId.SetValue(this, value); }
      }
      
      // ExpiryDate property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Display(Name = "ExpiryDate", AutoGenerateField = true)]
      [Editable(true)]
      public DateTime? ExpiryDate  {
        // ExpiryDate, like DOB, is an optional DateTime? with no verifier.
        get { return PropertyMetadata.ExpiryDate.GetValue(this); }
        set { PropertyMetadata.ExpiryDate.SetValue(this, value); }
      }
  
      // Street property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [StringLengthVerifier(MaxValue=80, IsRequired=false, ErrorMessageResourceName="ViewEmployeeInfo_Street")]
      [Display(Name = "Street", AutoGenerateField = true)]
      [Editable(true)]
      public String Street  {
        // Street and City each allow 80 characters and may be null.
        get { return PropertyMetadata.Street.GetValue(this); }
        set { PropertyMetadata.Street.SetValue(this, value); }
      }
      
      // AreaCode property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [StringLengthVerifier(MaxValue=10, IsRequired=false, ErrorMessageResourceName="ViewEmployeeInfo_AreaCode")]
      [Display(Name = "AreaCode", AutoGenerateField = true)]
      [Editable(true)]
      public String AreaCode  {
        // AreaCode has the shortest limit of any string here at 10 characters, so an 11-character
        // value fails even though Street or City would take it.
        get { return PropertyMetadata.AreaCode.GetValue(this); }
        set { PropertyMetadata.AreaCode.SetValue(this, value); }
      }
      
      // City property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [StringLengthVerifier(MaxValue=80, IsRequired=false, ErrorMessageResourceName="ViewEmployeeInfo_City")]
      [Display(Name = "City", AutoGenerateField = true)]
      [Editable(true)]
      public String City  {
        get { return PropertyMetadata.City.GetValue(this); }
        set { PropertyMetadata.City.SetValue(this, value); }
      }
      
      // Email property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="ViewEmployeeInfo_Email")]
      [Display(Name = "Email", AutoGenerateField = true)]
      [Editable(true)]
      public String Email  {
        // Email is optional and capped at 150 characters, the same limit as the required ID.
        get { return PropertyMetadata.Email.GetValue(this); }
        set { PropertyMetadata.Email.SetValue(this, value); }
      }
      
      // TelephoneAreaCode property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [StringLengthVerifier(MaxValue=50, IsRequired=false, ErrorMessageResourceName="ViewEmployeeInfo_TelephoneAreaCode")]
      [Display(Name = "TelephoneAreaCode", AutoGenerateField = true)]
      [Editable(true)]
      public String TelephoneAreaCode  {
        // TelephoneAreaCode allows 50 characters, five times the 10 allowed for AreaCode, and may
        // be null.
        get { return PropertyMetadata.TelephoneAreaCode.GetValue(this); }
        set { PropertyMetadata.TelephoneAreaCode.SetValue(this, value); }
      }
      
      // OrganisationId property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Key()]
      [RequiredValueVerifier(ErrorMessageResourceName="ViewEmployeeInfo_OrganisationId")]
      [Display(Name = "OrganisationId", AutoGenerateField = true)]
      [Editable(true)]
      public Guid OrganisationId  {
        // OrganisationId is a required Guid key part; since Guid is a value type it always holds
        // some value, even if it was never assigned.
        get { return PropertyMetadata.OrganisationId.GetValue(this); }
        set { PropertyMetadata.OrganisationId.SetValue(this, value); }
      }
      
      // OrganisationName property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Key()]
      [StringLengthVerifier(MaxValue=250, IsRequired=true, ErrorMessageResourceName="ViewEmployeeInfo_OrganisationName")]
      [Display(Name = "OrganisationName", AutoGenerateField = true)]
      [Editable(true)]
      public String OrganisationName  {
        // OrganisationName is a required key string up to 250 characters, and a null value fails
        // verification.
        get { return PropertyMetadata.OrganisationName.GetValue(this); }
        set { PropertyMetadata.OrganisationName.SetValue(this, value); }
      }
      
      // OrganisationFullPath property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Key()]
      [StringLengthVerifier(MaxValue=1000, IsRequired=true, ErrorMessageResourceName="ViewEmployeeInfo_OrganisationFullPath")]
      [Display(Name = "OrganisationFullPath", AutoGenerateField = true)]
      [Editable(true)]
      public String OrganisationFullPath  {
        // OrganisationFullPath allows up to 1000 characters, four times the limit on
        // OrganisationName, and is also required and part of the key.
        get { return PropertyMetadata.OrganisationFullPath.GetValue(this); }
        set { PropertyMetadata.OrganisationFullPath.SetValue(this, value); }
      }
      
      // EmploymentId property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Key()]
      [RequiredValueVerifier(ErrorMessageResourceName="ViewEmployeeInfo_EmploymentId")]
      [Display(Name = "EmploymentId", AutoGenerateField = true)]
      [Editable(true)]
      public Guid EmploymentId  {
        // EmploymentId is a required Guid key part, so each employment record tied to the same
        // person yields a separate entity.
        get { return PropertyMetadata.EmploymentId.GetValue(this); }
        set { PropertyMetadata.EmploymentId.SetValue(this, value); }
      }
      
      // EmploymentEffectiveFrom property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Key()]
      [RequiredValueVerifier(ErrorMessageResourceName="ViewEmployeeInfo_EmploymentEffectiveFrom")]
      [Display(Name = "EmploymentEffectiveFrom", AutoGenerateField = true)]
      [Editable(true)]
      public DateTime EmploymentEffectiveFrom  {
        // EmploymentEffectiveFrom and EmploymentEffectiveTo are non-nullable DateTime key parts,
        // so every row carries both ends of the period; the attributes only require a value and
        // set no ordering between the two.
        get { return PropertyMetadata.EmploymentEffectiveFrom.GetValue(this); }
        set { PropertyMetadata.EmploymentEffectiveFrom.SetValue(this, value); }
      }
      
      // EmploymentEffectiveTo property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Key()]
      [RequiredValueVerifier(ErrorMessageResourceName="ViewEmployeeInfo_EmploymentEffectiveTo")]
      [Display(Name = "EmploymentEffectiveTo", AutoGenerateField = true)]
      [Editable(true)]
      public DateTime EmploymentEffectiveTo  {
        get { return PropertyMetadata.EmploymentEffectiveTo.GetValue(this); }
        set { PropertyMetadata.EmploymentEffectiveTo.SetValue(this, value); }
      }
      
      // InternalEmployee property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Display(Name = "InternalEmployee", AutoGenerateField = true)]
      [Editable(true)]
      public Boolean? InternalEmployee  {
        get { return PropertyMetadata.InternalEmployee.GetValue(this); }
        set { PropertyMetadata.InternalEmployee.SetValue(this, value); }
      }
      
      // FieldSalesForce property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Display(Name = "FieldSalesForce", AutoGenerateField = true)]
      [Editable(true)]
      public Boolean? FieldSalesForce  {
        // FieldSalesForce has no verifier, so null, true and false are all accepted.
        get { return PropertyMetadata.FieldSalesForce.GetValue(this); }
        set { PropertyMetadata.FieldSalesForce.SetValue(this, value); }
      }
      
      // Position property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [StringLengthVerifier(MaxValue=100, IsRequired=false, ErrorMessageResourceName="ViewEmployeeInfo_Position")]
      [Display(Name = "Position", AutoGenerateField = true)]
      [Editable(true)]
      public String Position  {
        // Position and Company are optional strings, each capped at 100 characters.
        get { return PropertyMetadata.Position.GetValue(this); }
        set { PropertyMetadata.Position.SetValue(this, value); }
      }
      
      // Company property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [StringLengthVerifier(MaxValue=100, IsRequired=false, ErrorMessageResourceName="ViewEmployeeInfo_Company")]
      [Display(Name = "Company", AutoGenerateField = true)]
      [Editable(true)]
      public String Company  {
        get { return PropertyMetadata.Company.GetValue(this); }
        set { PropertyMetadata.Company.SetValue(this, value); }
      }
      
      // SupervisorId property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Display(Name = "SupervisorId", AutoGenerateField = true)]
      [Editable(true)]
      public Guid? SupervisorId  {
        // SupervisorId may be null and is outside the key, so two rows that differ only in
        // SupervisorId would share one entity key.
        get { return PropertyMetadata.SupervisorId.GetValue(this); }
        set { PropertyMetadata.SupervisorId.SetValue(this, value); }
      }
      
      // RoleInOrganisationId property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Display(Name = "RoleInOrganisationId", AutoGenerateField = true)]
      [Editable(true)]
      public Guid? RoleInOrganisationId  {
        // RoleInOrganisationId is optional and unverified; RoleInOrganisationName below is a
        // required key string.
        get { return PropertyMetadata.RoleInOrganisationId.GetValue(this); }
        set { PropertyMetadata.RoleInOrganisationId.SetValue(this, value); }
      }
      
      // AlternateOrganisationName property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Key()]
      [StringLengthVerifier(MaxValue=1000, IsRequired=true, ErrorMessageResourceName="ViewEmployeeInfo_AlternateOrganisationName")]
      [Display(Name = "AlternateOrganisationName", AutoGenerateField = true)]
      [Editable(true)]
      public String AlternateOrganisationName  {
        // AlternateOrganisationName is a required key string up to 1000 characters, the same limit
        // as OrganisationFullPath, while OrganisationName stops at 250.
        get { return PropertyMetadata.AlternateOrganisationName.GetValue(this); }
        set { PropertyMetadata.AlternateOrganisationName.SetValue(this, value); }
      }
      
      // RoleInOrganisationName property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Key()]
      [StringLengthVerifier(MaxValue=50, IsRequired=true, ErrorMessageResourceName="ViewEmployeeInfo_RoleInOrganisationName")]
      [Display(Name = "RoleInOrganisationName", AutoGenerateField = true)]
      [Editable(true)]
      public String RoleInOrganisationName  {
        // RoleInOrganisationName is required and part of the key, with a limit of 50 characters.
        get { return PropertyMetadata.RoleInOrganisationName.GetValue(this); }
        set { PropertyMetadata.RoleInOrganisationName.SetValue(this, value); }
      }
      
      // SupervisorFirstName property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Key()]
      [StringLengthVerifier(MaxValue=50, IsRequired=true, ErrorMessageResourceName="ViewEmployeeInfo_SupervisorFirstName")]
      [Display(Name = "SupervisorFirstName", AutoGenerateField = true)]
      [Editable(true)]
      public String SupervisorFirstName  {
        // SupervisorFirstName and SupervisorLastName repeat the limits of FirstName and LastName,
        // 50 and 250, and are required key parts.
        get { return PropertyMetadata.SupervisorFirstName.GetValue(this); }
        set { PropertyMetadata.SupervisorFirstName.SetValue(this, value); }
      }
      
      // SupervisorLastName property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Key()]
      [StringLengthVerifier(MaxValue=250, IsRequired=true, ErrorMessageResourceName="ViewEmployeeInfo_SupervisorLastName")]
      [Display(Name = "SupervisorLastName", AutoGenerateField = true)]
      [Editable(true)]
      public String SupervisorLastName  {
        get { return PropertyMetadata.SupervisorLastName.GetValue(this); }
        set { PropertyMetadata.SupervisorLastName.SetValue(this, value); }
      }
      
      // CurriculumId property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Key()]
      [RequiredValueVerifier(ErrorMessageResourceName="ViewEmployeeInfo_CurriculumId")]
      [Display(Name = "CurriculumId", AutoGenerateField = true)]
      [Editable(true)]
      public Guid CurriculumId  {
        // CurriculumId is a required Guid key part, as are CurriculumVersionId and TrackingIssueId
        // further down.
        get { return PropertyMetadata.CurriculumId.GetValue(this); }
        set { PropertyMetadata.CurriculumId.SetValue(this, value); }
      }
      
      // IsBinding property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Key()]
      [RequiredValueVerifier(ErrorMessageResourceName="ViewEmployeeInfo_IsBinding")]
      [Display(Name = "IsBinding", AutoGenerateField = true)]
      [Editable(true)]
      public Boolean IsBinding  {
        // IsBinding is a non-nullable Boolean key part, so two rows that differ only in this flag
        // make two entities.
        get { return PropertyMetadata.IsBinding.GetValue(this); }
        set { PropertyMetadata.IsBinding.SetValue(this, value); }
      }
      
      // CurriculumName property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Key()]
      [StringLengthVerifier(MaxValue=80, IsRequired=true, ErrorMessageResourceName="ViewEmployeeInfo_CurriculumName")]
      [Display(Name = "CurriculumName", AutoGenerateField = true)]
      [Editable(true)]
      public String CurriculumName  {
        // CurriculumName is required, part of the key and capped at 80 characters;
        // CurriculumFullPath below allows 1000.
        get { return PropertyMetadata.CurriculumName.GetValue(this); }
        set { PropertyMetadata.CurriculumName.SetValue(this, value); }
      }
      
      // CurriculumFullPath property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Key()]
      [StringLengthVerifier(MaxValue=1000, IsRequired=true, ErrorMessageResourceName="ViewEmployeeInfo_CurriculumFullPath")]
      [Display(Name = "CurriculumFullPath", AutoGenerateField = true)]
      [Editable(true)]
      public String CurriculumFullPath  {
        get { return PropertyMetadata.CurriculumFullPath.GetValue(this); }
        set { PropertyMetadata.CurriculumFullPath.SetValue(this, value); }
      }
      
      // CurriculumInfo property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [StringLengthVerifier(MaxValue=1000, IsRequired=false, ErrorMessageResourceName="ViewEmployeeInfo_CurriculumInfo")]
      [Display(Name = "CurriculumInfo", AutoGenerateField = true)]
      [Editable(true)]
      public String CurriculumInfo  {
        // CurriculumInfo is optional, outside the key and allows up to 1000 characters.
        get { return PropertyMetadata.CurriculumInfo.GetValue(this); }
        set { PropertyMetadata.CurriculumInfo.SetValue(this, value); }
      }
      
      // CurriculumVersionId property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Key()]
      [RequiredValueVerifier(ErrorMessageResourceName="ViewEmployeeInfo_CurriculumVersionId")]
      [Display(Name = "CurriculumVersionId", AutoGenerateField = true)]
      [Editable(true)]
      public Guid CurriculumVersionId  {
        get { return PropertyMetadata.CurriculumVersionId.GetValue(this); }
        set { PropertyMetadata.CurriculumVersionId.SetValue(this, value); }
      }
      
      // CurriculumVersionName property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [StringLengthVerifier(MaxValue=25, IsRequired=false, ErrorMessageResourceName="ViewEmployeeInfo_CurriculumVersionName")]
      [Display(Name = "CurriculumVersionName", AutoGenerateField = true)]
      [Editable(true)]
      public String CurriculumVersionName  {
        // CurriculumVersionName is optional and at most 25 characters, the third-shortest string
        // limit here after AreaCode (10) and Alias (15).
        get { return PropertyMetadata.CurriculumVersionName.GetValue(this); }
        set { PropertyMetadata.CurriculumVersionName.SetValue(this, value); }
      }
      
      // CurriculumVersionEffectiveFrom property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Key()]
      [RequiredValueVerifier(ErrorMessageResourceName="ViewEmployeeInfo_CurriculumVersionEffectiveFrom")]
      [Display(Name = "CurriculumVersionEffectiveFrom", AutoGenerateField = true)]
      [Editable(true)]
      public DateTime CurriculumVersionEffectiveFrom  {
        // CurriculumVersionEffectiveFrom and CurriculumVersionEffectiveTo, like the employment
        // dates, are required DateTime key parts with no ordering rule between them.
        get { return PropertyMetadata.CurriculumVersionEffectiveFrom.GetValue(this); }
        set { PropertyMetadata.CurriculumVersionEffectiveFrom.SetValue(this, value); }
      }
      
      // CurriculumVersionEffectiveTo property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Key()]
      [RequiredValueVerifier(ErrorMessageResourceName="ViewEmployeeInfo_CurriculumVersionEffectiveTo")]
      [Display(Name = "CurriculumVersionEffectiveTo", AutoGenerateField = true)]
      [Editable(true)]
      public DateTime CurriculumVersionEffectiveTo  {
        get { return PropertyMetadata.CurriculumVersionEffectiveTo.GetValue(this); }
        set { PropertyMetadata.CurriculumVersionEffectiveTo.SetValue(this, value); }
      }
      
      // TrackingIssueId property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Key()]
      [RequiredValueVerifier(ErrorMessageResourceName="ViewEmployeeInfo_TrackingIssueId")]
      [Display(Name = "TrackingIssueId", AutoGenerateField = true)]
      [Editable(true)]
      public Guid TrackingIssueId  {
        get { return PropertyMetadata.TrackingIssueId.GetValue(this); }
        set { PropertyMetadata.TrackingIssueId.SetValue(this, value); }
      }
      
      // TrackingIssueTitle property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Key()]
      [StringLengthVerifier(MaxValue=50, IsRequired=true, ErrorMessageResourceName="ViewEmployeeInfo_TrackingIssueTitle")]
      [Display(Name = "TrackingIssueTitle", AutoGenerateField = true)]
      [Editable(true)]
      public String TrackingIssueTitle  {
        // TrackingIssueTitle is a required key string of at most 50 characters.
        get { return PropertyMetadata.TrackingIssueTitle.GetValue(this); }
        set { PropertyMetadata.TrackingIssueTitle.SetValue(this, value); }
      }
      
      // TrackingDetailDate property 
      [DataMember]
      [Bindable(true, BindingDirection.TwoWay)]
      [Display(Name = "TrackingDetailDate", AutoGenerateField = true)]
      [Editable(true)]
      public DateTime? TrackingDetailDate  {
        // TrackingDetailDate may be null and sits outside the key, so rows that agree on every key
        // part and differ only here would map to one entity key.
        get { return PropertyMetadata.TrackingDetailDate.GetValue(this); }
        set { PropertyMetadata.TrackingDetailDate.SetValue(this, value); }
      }
  
    #endregion Raw Properties
    
    /// <summary>
    /// Available to be called by Queries defined on the server side returning a list of ViewEmployeeInfo.
    /// </summary>
    /// <param name="em">The EntityManager to be used.</param>
    public static IList<ViewEmployeeInfo> GetAllEmployeeInfoBySPQuery(DomainModelEntityManager em) {
      // The manager is checked first, so a null em throws ArgumentNullException before any query
      // is attempted.
      if (em == null) {
        throw new ArgumentNullException();
      }
      // Passes Guid.Empty where the Guid overload passes a caller's id; what GetEmployeeInfo
      // selects for that value is decided inside the manager. ToList enumerates the result before
      // the method returns, so the caller gets a filled list.
      IList<ViewEmployeeInfo> retList = em.GetEmployeeInfo(Guid.Empty).ToList();
      return retList;
    }
  
    /// <summary>
    /// Available to be called by Queries defined on the server side returning a list of ViewEmployeeInfo.
    /// </summary>
    /// <param name="em">The EntityManager to be used.</param>
    /// <param name="spQuery">SPQueryDisposable object to pass parameters to the query. If called remotely, these parameters can also be defined in calling code.</param>
    public static IList<ViewEmployeeInfo> GetEmployeeInfoBySPQuery(DomainModelEntityManager em, SPQueryDisposable spQuery) {
      // If either argument is null, the method throws the same ArgumentNullException; checking
      // spQuery here also keeps the next line from dereferencing a null wrapper.
      if (em == null || spQuery == null) {
        throw new ArgumentNullException();
      }
      // Reads the wrapped value through Instance and passes it to whichever
      // GetEmployeeInfoBySPQuery overload matches its type, so this public entry point adds only
      // the null check and the unwrapping.
      IList<ViewEmployeeInfo> retList = GetEmployeeInfoBySPQuery(em, spQuery.Instance);
      return retList;
    }
  
    /// <summary>
    /// Available to be called by Queries defined on the server side returning a list of ViewEmployeeInfo.
    /// </summary>
    /// <param name="em">The EntityManager to be used.</param>
    /// <param name="spQuery">SPQueryId object to pass parameters to the query. If called remotely, these parameters can also be set in calling code.</param>
    internal static IList<ViewEmployeeInfo> GetEmployeeInfoBySPQuery(DomainModelEntityManager em, SPQueryId spQuery) {
      // This overload is internal, so only code in this assembly can pass an SPQueryId directly;
      // it repeats the null check because it can be called without going through the wrapper
      // overload.
      if (em == null || spQuery == null) {
        throw new ArgumentNullException();
      }
      // spQuery.QueryId is passed on by overload resolution, in the same way as Instance in the
      // overload above.
      IList<ViewEmployeeInfo> retList = GetEmployeeInfoBySPQuery(em, spQuery.QueryId);
      return retList;
    }
  
    /// <summary>
    /// Available to be called by Queries defined on the server side returning a list of ViewEmployeeInfo.
    /// </summary>
    /// <param name="em">The EntityManager to be used.</param>
    /// <param name="spQueryId">Guid containing the Query Id to pass parameters to the query. If called remotely, these parameters can also be set in calling code.</param>
    internal static IList<ViewEmployeeInfo> GetEmployeeInfoBySPQuery(DomainModelEntityManager em, Guid spQueryId) {
      // Only em is checked, because a Guid is a value type and cannot be null, so any id reaches
      // the manager unchanged.
      if (em == null) {
        throw new ArgumentNullException();
      }
      // This is the only call in these overloads that passes a caller-supplied id to
      // em.GetEmployeeInfo; ToList runs the enumeration here and returns a new list on each call.
      IList<ViewEmployeeInfo> retList = em.GetEmployeeInfo(spQueryId).ToList();
      return retList;
    }
    
    #region Entity Class Property Name
  
    /// <summary>
    /// Removes the overhead of using 'magic' strings and improves code readability within the Entity Class.
    /// </summary>
    public new class EntityPropertyNames : Entity.EntityPropertyNames {
      /// <summary>
      /// The class derives from Entity.EntityPropertyNames, so the base names stay reachable
      /// through it, and new hides any base member with the same name. Each value equals its
      /// property name and feeds the matching descriptor in PropertyMetadata. These are const, so
      /// their text is compiled into every caller, and changing one means rebuilding those callers.
      /// </summary>
      public new const string PersonId = "PersonId";
      public new const string ID = "ID";
      public new const string FirstName = "FirstName";
      public new const string LastName = "LastName";
      public new const string IsMale = "IsMale";
      public new const string Alias = "Alias";
      public new const string Salutation = "Salutation";
      public new const string Title = "Title";
      public new const string DOB = "DOB";
      public new const string PersonType = "PersonType";
      public new const string IsEmployee = "IsEmployee";
      public new const string Notes = "Notes";
      public new const string DefaultAddressId = "DefaultAddressId";
      public new const string DefaultEmailId = "DefaultEmailId";
      public new const string DefaultTelephoneId = "DefaultTelephoneId";
      public new const string ExpiryDate = "ExpiryDate";
      public new const string Street = "Street";
      public new const string AreaCode = "AreaCode";
      public new const string City = "City";
      public new const string Email = "Email";
      public new const string TelephoneAreaCode = "TelephoneAreaCode";
      /// <summary>
      /// Because these are compile-time constants, the static initializers in PropertyMetadata read
      /// them without depending on this class being initialized first.
      /// </summary>
      public new const string OrganisationId = "OrganisationId";
      public new const string OrganisationName = "OrganisationName";
      public new const string OrganisationFullPath = "OrganisationFullPath";
      public new const string EmploymentId = "EmploymentId";
      public new const string EmploymentEffectiveFrom = "EmploymentEffectiveFrom";
      public new const string EmploymentEffectiveTo = "EmploymentEffectiveTo";
      public new const string InternalEmployee = "InternalEmployee";
      public new const string FieldSalesForce = "FieldSalesForce";
      public new const string Position = "Position";
      public new const string Company = "Company";
      public new const string SupervisorId = "SupervisorId";
      public new const string RoleInOrganisationId = "RoleInOrganisationId";
      public new const string AlternateOrganisationName = "AlternateOrganisationName";
      public new const string RoleInOrganisationName = "RoleInOrganisationName";
      public new const string SupervisorFirstName = "SupervisorFirstName";
      public new const string SupervisorLastName = "SupervisorLastName";
      public new const string CurriculumId = "CurriculumId";
      public new const string IsBinding = "IsBinding";
      public new const string CurriculumName = "CurriculumName";
      public new const string CurriculumFullPath = "CurriculumFullPath";
      public new const string CurriculumInfo = "CurriculumInfo";
      public new const string CurriculumVersionId = "CurriculumVersionId";
      public new const string CurriculumVersionName = "CurriculumVersionName";
      public new const string CurriculumVersionEffectiveFrom = "CurriculumVersionEffectiveFrom";
      public new const string CurriculumVersionEffectiveTo = "CurriculumVersionEffectiveTo";
      public new const string TrackingIssueId = "TrackingIssueId";
      public new const string TrackingIssueTitle = "TrackingIssueTitle";
      public new const string TrackingDetailDate = "TrackingDetailDate";
    }
    
    #endregion Entity Class Property Name
  }
}
