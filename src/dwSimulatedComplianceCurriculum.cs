/*
 * Maps one warehouse row that pairs an employee's details (id, name, age, organisation path,
 * supervisor, position) with a curriculum version and that pair's expected count, actual count and
 * overall compliance. Two static methods run stored procedures through the supplied
 * DomainModelEntityManager: one recomputes the simulated compliance data and returns nothing, the
 * other loads rows chosen by an employee query object. Nothing in this class chains them, so a
 * caller wanting current figures runs the compute before the read. Each public property stores
 * nothing in a field; it forwards to a shared static DataEntityProperty in PropertyMetadata,
 * passing the instance, so values live in the Entity base's store.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;

using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;

namespace DomainModel {
  /// <summary>
  /// The domain class corresponding to the 'SkillConDataWarehouse' EntityManager's 'dwSimulatedComplianceCurriculum' entity type.
  /// </summary>
  [DataContract(IsReference = true), DataSourceKeyName("SkillConDataWarehouseContext"), DefaultEntitySetName("SkillConDataWarehouseContext.dwSimulatedComplianceCurriculums")]
  public class dwSimulatedComplianceCurriculum : Entity {
    #region Static methods 
    /// <summary>
    /// Runs the all-employees, all-curriculums compute stored procedure once, synchronously, and
    /// returns no result. Its only effect is whatever the procedure writes in the database. Any
    /// failure, including the timeout below, is not caught here and reaches the caller.
    /// </summary>
    static public void ComputeSimulatedComplianceAllEmployeesAllCurriculums(DomainModelEntityManager em)
    {
        // Only builds the query object; nothing reaches the database until Execute. The first
        // argument is a fixed constant rather than caller input, so every call runs the same
        // procedure with the same parameters.
        StoredProcQuery computeSimulatedComplianceAllEmployeesAllCurriculumsQuery = em.dwSimulatedComputeComplianceEmployeesCurriculumsAllQuery(Guid.Empty);
        // Must be set before Execute to take effect. The value 3600 is far above the 30-second
        // ADO.NET default, so a long run over every employee and curriculum is not cut off early.
        computeSimulatedComplianceAllEmployeesAllCurriculumsQuery.CommandTimeout = 3600;
        // The return value of Execute is discarded; callers learn only whether it threw.
        computeSimulatedComplianceAllEmployeesAllCurriculumsQuery.Execute();
    }

    /// <summary>
    /// Loads the simulated compliance rows selected by a prepared employee query. Only
    /// spQuery.Instance.QueryId is read from the query object, so a null spQuery or a null Instance
    /// throws before any database call.
    /// </summary>
    static public IList<dwSimulatedComplianceCurriculum> GetSimulatedComplianceEmployeeReqProfileBySPQuery(DomainModelEntityManager em, SPQueryByEmployeeId spQuery)
    {
        // ToList executes the stored procedure at once instead of deferring it, so the caller gets
        // a materialised list that will not run the query again when enumerated. If the procedure
        // returns no rows the list is empty, never null.
        IList<dwSimulatedComplianceCurriculum> simulatedComplianceEmployeeReqProfile = em.dwSimulatedGetComplianceEmployeeReqProfileSPQuery(Guid.Empty, spQuery.Instance.QueryId)
                                .ToList();
        // The list is returned as IList, so callers can index into it or change it without
        // affecting the database.
        return simulatedComplianceEmployeeReqProfile;
    }

    /// <summary>
    /// Returns the property path for the given expression.
    /// </summary>
    public static string PathFor(Expression<Func<dwSimulatedComplianceCurriculum, object>> expr) {
      // Turns a lambda such as x => x.PersonFullName into a property path string, so callers name
      // properties in a compile-checked way instead of a raw string. For value-type properties
      // such as Age or InternalId the compiler wraps the member access in a conversion to object
      // inside the expression tree, because the lambda's result type is object.
      return PropertyPath.For<dwSimulatedComplianceCurriculum>(expr);
    }
    #endregion
    #region Property metadata
    /// <summary>
    /// Defines metadata for the 'dwSimulatedComplianceCurriculum' entity type's properties.
    /// </summary>
    public class PropertyMetadata {
      #region Property definition: InternalId

      /// <summary>
      /// Of all the definitions in PropertyMetadata, only this one passes false then true as its
      /// second and third arguments; every other one passes true then false. That matches
      /// InternalId being the only [Key] property, its non-nullable Guid type and its
      /// RequiredValueVerifier. The name string must stay equal to the property name and to
      /// EntityPropertyNames.InternalId.
      /// </summary>
      public static readonly DataEntityProperty<dwSimulatedComplianceCurriculum, Guid> InternalId =
          new DataEntityProperty<dwSimulatedComplianceCurriculum, Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);

      #endregion

      #region Property definition: CalculatedOn

      /// <summary>
      /// Nullable DateTime, so a row may have no calculation time. Like every definition here it is
      /// static and readonly: one instance serves all entities, and the entity to read or write is
      /// passed to GetValue or SetValue.
      /// </summary>
      public static readonly DataEntityProperty<dwSimulatedComplianceCurriculum, DateTime?> CalculatedOn =
          new DataEntityProperty<dwSimulatedComplianceCurriculum, DateTime?>("CalculatedOn", true, false, ConcurrencyStrategy.None, false, null, true);

      #endregion

      #region Property definition: ProcessCompletedId

      /// <summary>
      /// Nullable Guid with no verifier on its property, so null and any Guid value are accepted
      /// without checks.
      /// </summary>
      public static readonly DataEntityProperty<dwSimulatedComplianceCurriculum, Guid?> ProcessCompletedId =
          new DataEntityProperty<dwSimulatedComplianceCurriculum, Guid?>("ProcessCompletedId", true, false, ConcurrencyStrategy.None, false, null, true);

      #endregion

      #region Property definition: EmployeeId

      /// <summary>
      /// Nullable even though the row is about an employee; code reading it must handle null rather
      /// than take .Value directly.
      /// </summary>
      public static readonly DataEntityProperty<dwSimulatedComplianceCurriculum, Guid?> EmployeeId =
          new DataEntityProperty<dwSimulatedComplianceCurriculum, Guid?>("EmployeeId", true, false, ConcurrencyStrategy.None, false, null, true);

      #endregion

      #region Property definition: PersonID

      /// <summary>
      /// String whose property carries a length verifier with maximum 150 and IsRequired = false,
      /// so null passes and only overlong text fails validation.
      /// </summary>
      public static readonly DataEntityProperty<dwSimulatedComplianceCurriculum, string> PersonID =
          new DataEntityProperty<dwSimulatedComplianceCurriculum, string>("PersonID", true, false, ConcurrencyStrategy.None, false, null, true);

      #endregion

      #region Property definition: PersonFullName

      /// <summary>
      /// Same 150-character, not-required limit as PersonID and SupervisorFullName.
      /// </summary>
      public static readonly DataEntityProperty<dwSimulatedComplianceCurriculum, string> PersonFullName =
          new DataEntityProperty<dwSimulatedComplianceCurriculum, string>("PersonFullName", true, false, ConcurrencyStrategy.None, false, null, true);

      #endregion

      #region Property definition: Age

      /// <summary>
      /// Nullable int with no range verifier, so negative or zero values are not rejected by this
      /// class.
      /// </summary>
      public static readonly DataEntityProperty<dwSimulatedComplianceCurriculum, int?> Age =
          new DataEntityProperty<dwSimulatedComplianceCurriculum, int?>("Age", true, false, ConcurrencyStrategy.None, false, null, true);

      #endregion

      #region Property definition: OrganisationFullPath

      /// <summary>
      /// One of the two 1000-character limits in this class, shared with CurriculumParentFullPath;
      /// the others allow 150 or less.
      /// </summary>
      public static readonly DataEntityProperty<dwSimulatedComplianceCurriculum, string> OrganisationFullPath =
          new DataEntityProperty<dwSimulatedComplianceCurriculum, string>("OrganisationFullPath", true, false, ConcurrencyStrategy.None, false, null, true);

      #endregion

      #region Property definition: SupervisorFullName

      /// <summary>
      /// 150-character limit, not required.
      /// </summary>
      public static readonly DataEntityProperty<dwSimulatedComplianceCurriculum, string> SupervisorFullName =
          new DataEntityProperty<dwSimulatedComplianceCurriculum, string>("SupervisorFullName", true, false, ConcurrencyStrategy.None, false, null, true);

      #endregion

      #region Property definition: Position

      /// <summary>
      /// Limit is 100 characters, lower than the name fields.
      /// </summary>
      public static readonly DataEntityProperty<dwSimulatedComplianceCurriculum, string> Position =
          new DataEntityProperty<dwSimulatedComplianceCurriculum, string>("Position", true, false, ConcurrencyStrategy.None, false, null, true);

      #endregion

      #region Property definition: CurriculumId

      /// <summary>
      /// Nullable Guid identifying the curriculum; it is separate from CurriculumVersionId, so a
      /// row can carry one without the other.
      /// </summary>
      public static readonly DataEntityProperty<dwSimulatedComplianceCurriculum, Guid?> CurriculumId =
          new DataEntityProperty<dwSimulatedComplianceCurriculum, Guid?>("CurriculumId", true, false, ConcurrencyStrategy.None, false, null, true);

      #endregion

      #region Property definition: CurriculumParentFullPath

      /// <summary>
      /// 1000-character limit, not required, matching OrganisationFullPath.
      /// </summary>
      public static readonly DataEntityProperty<dwSimulatedComplianceCurriculum, string> CurriculumParentFullPath =
          new DataEntityProperty<dwSimulatedComplianceCurriculum, string>("CurriculumParentFullPath", true, false, ConcurrencyStrategy.None, false, null, true);

      #endregion

      #region Property definition: CurriculumVersionId

      /// <summary>
      /// Nullable Guid with no verifier; null is accepted.
      /// </summary>
      public static readonly DataEntityProperty<dwSimulatedComplianceCurriculum, Guid?> CurriculumVersionId =
          new DataEntityProperty<dwSimulatedComplianceCurriculum, Guid?>("CurriculumVersionId", true, false, ConcurrencyStrategy.None, false, null, true);

      #endregion

      #region Property definition: CurriculumVersionName

      /// <summary>
      /// Tightest string limit in this class: 25 characters, not required. A value of 26 characters
      /// fails validation.
      /// </summary>
      public static readonly DataEntityProperty<dwSimulatedComplianceCurriculum, string> CurriculumVersionName =
          new DataEntityProperty<dwSimulatedComplianceCurriculum, string>("CurriculumVersionName", true, false, ConcurrencyStrategy.None, false, null, true);

      #endregion

      #region Property definition: CurriculumVersionEffectiveFrom

      /// <summary>
      /// Start of the version's validity range; nullable, so an open start is possible.
      /// </summary>
      public static readonly DataEntityProperty<dwSimulatedComplianceCurriculum, DateTime?> CurriculumVersionEffectiveFrom =
          new DataEntityProperty<dwSimulatedComplianceCurriculum, DateTime?>("CurriculumVersionEffectiveFrom", true, false, ConcurrencyStrategy.None, false, null, true);

      #endregion

      #region Property definition: CurriculumVersionEffectiveTo

      /// <summary>
      /// End of the same range. No code here checks that it falls after
      /// CurriculumVersionEffectiveFrom.
      /// </summary>
      public static readonly DataEntityProperty<dwSimulatedComplianceCurriculum, DateTime?> CurriculumVersionEffectiveTo =
          new DataEntityProperty<dwSimulatedComplianceCurriculum, DateTime?>("CurriculumVersionEffectiveTo", true, false, ConcurrencyStrategy.None, false, null, true);

      #endregion

      #region Property definition: ExpectedCount

      /// <summary>
      /// Nullable int, paired with ActualCount; nothing in this class compares the two or bounds
      /// either one.
      /// </summary>
      public static readonly DataEntityProperty<dwSimulatedComplianceCurriculum, int?> ExpectedCount =
          new DataEntityProperty<dwSimulatedComplianceCurriculum, int?>("ExpectedCount", true, false, ConcurrencyStrategy.None, false, null, true);

      #endregion

      #region Property definition: ActualCount

      /// <summary>
      /// Nullable int; no verifier, so null or any int is accepted.
      /// </summary>
      public static readonly DataEntityProperty<dwSimulatedComplianceCurriculum, int?> ActualCount =
          new DataEntityProperty<dwSimulatedComplianceCurriculum, int?>("ActualCount", true, false, ConcurrencyStrategy.None, false, null, true);

      #endregion

      #region Property definition: OverallCompliance

      /// <summary>
      /// Nullable decimal. Nothing in this class derives it from ExpectedCount and ActualCount; it
      /// holds whatever value was loaded or set, with no range check.
      /// </summary>
      public static readonly DataEntityProperty<dwSimulatedComplianceCurriculum, decimal?> OverallCompliance =
          new DataEntityProperty<dwSimulatedComplianceCurriculum, decimal?>("OverallCompliance", true, false, ConcurrencyStrategy.None, false, null, true);
      #endregion
    }
    #endregion
    #region Property attributes
    #region Attributes for InternalId

    /// <summary>
    /// Gets or sets the 'InternalId' property value.
    /// </summary>
    [Key, Bindable(true, BindingDirection.TwoWay), Editable(true)]
    [Display(AutoGenerateField = true, Name = "InternalId")]
    [RequiredValueVerifier(ErrorMessageResourceName = "dwSimulatedComplianceCurriculum_InternalId")]
    [DataMember]
    public System.Guid InternalId { get { return PropertyMetadata.InternalId.GetValue(this); } set { PropertyMetadata.InternalId.SetValue(this, value); } }
    #endregion
    #region Attributes for CalculatedOn

    /// <summary>
    /// Gets or sets the 'CalculatedOn' property value.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay), Display(AutoGenerateField = true, Name = "CalculatedOn"), Editable(true), DataMember]
    public System.DateTime? CalculatedOn { get { return PropertyMetadata.CalculatedOn.GetValue(this); } set { PropertyMetadata.CalculatedOn.SetValue(this, value); } }
    #endregion
    #region Attributes for ProcessCompletedId

    /// <summary>
    /// Gets or sets the 'ProcessCompletedId' property value.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay), Display(AutoGenerateField = true, Name = "ProcessCompletedId"), Editable(true), DataMember]
    public System.Guid? ProcessCompletedId { get { return PropertyMetadata.ProcessCompletedId.GetValue(this); } set { PropertyMetadata.ProcessCompletedId.SetValue(this, value); } }
    #endregion
    #region Attributes for EmployeeId

    /// <summary>
    /// Gets or sets the 'EmployeeId' property value.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay), Display(AutoGenerateField = true, Name = "EmployeeId"), Editable(true), DataMember]
    public System.Guid? EmployeeId { get { return PropertyMetadata.EmployeeId.GetValue(this); } set { PropertyMetadata.EmployeeId.SetValue(this, value); } }
    #endregion
    #region Attributes for PersonID

    /// <summary>
    /// Gets or sets the 'PersonID' property value.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay), Display(AutoGenerateField = true, Name = "PersonID"), Editable(true), DataMember]
    [StringLengthVerifier(IsRequired = false, MaxValue = 150, ErrorMessageResourceName = "dwSimulatedComplianceCurriculum_PersonID")]
    public System.String PersonID { get { return PropertyMetadata.PersonID.GetValue(this); } set { PropertyMetadata.PersonID.SetValue(this, value); } }
    #endregion
    #region Attributes for PersonFullName

    /// <summary>
    /// Gets or sets the 'PersonFullName' property value.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay), Display(AutoGenerateField = true, Name = "PersonFullName"), Editable(true), DataMember]
    [StringLengthVerifier(IsRequired = false, MaxValue = 150, ErrorMessageResourceName = "dwSimulatedComplianceCurriculum_PersonFullName")]
    public System.String PersonFullName { get { return PropertyMetadata.PersonFullName.GetValue(this); } set { PropertyMetadata.PersonFullName.SetValue(this, value); } }
    #endregion
    #region Attributes for Age

    /// <summary>
    /// Gets or sets the 'Age' property value.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay), Display(AutoGenerateField = true, Name = "Age"), Editable(true), DataMember]
    public System.Int32? Age { get { return PropertyMetadata.Age.GetValue(this); } set { PropertyMetadata.Age.SetValue(this, value); } }
    #endregion
    #region Attributes for OrganisationFullPath

    /// <summary>
    /// Gets or sets the 'OrganisationFullPath' property value.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay), Display(AutoGenerateField = true, Name = "OrganisationFullPath"), Editable(true), DataMember]
    [StringLengthVerifier(IsRequired = false, MaxValue = 1000, ErrorMessageResourceName = "dwSimulatedComplianceCurriculum_OrganisationFullPath")]
    public System.String OrganisationFullPath { get { return PropertyMetadata.OrganisationFullPath.GetValue(this); } set { PropertyMetadata.OrganisationFullPath.SetValue(this, value); } }
    #endregion
    #region Attributes for SupervisorFullName

    /// <summary>
    /// Gets or sets the 'SupervisorFullName' property value.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay), Display(AutoGenerateField = true, Name = "SupervisorFullName"), Editable(true), DataMember]
    [StringLengthVerifier(IsRequired = false, MaxValue = 150, ErrorMessageResourceName = "dwSimulatedComplianceCurriculum_SupervisorFullName")]
    public System.String SupervisorFullName { get { return PropertyMetadata.SupervisorFullName.GetValue(this); } set { PropertyMetadata.SupervisorFullName.SetValue(this, value); } }
    #endregion
    #region Attributes for Position

    /// <summary>
    /// Gets or sets the 'Position' property value.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay), Display(AutoGenerateField = true, Name = "Position"), Editable(true), DataMember]
    [StringLengthVerifier(IsRequired = false, MaxValue = 100, ErrorMessageResourceName = "dwSimulatedComplianceCurriculum_Position")]
    public System.String Position { get { return PropertyMetadata.Position.GetValue(this); } set { PropertyMetadata.Position.SetValue(this, value); } }
    #endregion
    #region Attributes for CurriculumId

    /// <summary>
    /// Gets or sets the 'CurriculumId' property value.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay), Display(AutoGenerateField = true, Name = "CurriculumId"), Editable(true), DataMember]
    public System.Guid? CurriculumId { get { return PropertyMetadata.CurriculumId.GetValue(this); } set { PropertyMetadata.CurriculumId.SetValue(this, value); } }
    #endregion
    #region Attributes for CurriculumParentFullPath

    /// <summary>
    /// Gets or sets the 'CurriculumParentFullPath' property value.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay), Display(AutoGenerateField = true, Name = "CurriculumParentFullPath"), Editable(true), DataMember]
    [StringLengthVerifier(IsRequired = false, MaxValue = 1000, ErrorMessageResourceName = "dwSimulatedComplianceCurriculum_CurriculumParentFullPath")]
    public System.String CurriculumParentFullPath { get { return PropertyMetadata.CurriculumParentFullPath.GetValue(this); } set { PropertyMetadata.CurriculumParentFullPath.SetValue(this, value); } }
    #endregion
    #region Attributes for CurriculumVersionId

    /// <summary>
    /// Gets or sets the 'CurriculumVersionId' property value.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay), Display(AutoGenerateField = true, Name = "CurriculumVersionId"), Editable(true), DataMember]
    public System.Guid? CurriculumVersionId { get { return PropertyMetadata.CurriculumVersionId.GetValue(this); } set { PropertyMetadata.CurriculumVersionId.SetValue(this, value); } }
    #endregion
    #region Attributes for CurriculumVersionName

    /// <summary>
    /// Gets or sets the 'CurriculumVersionName' property value.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay), Display(AutoGenerateField = true, Name = "CurriculumVersionName"), Editable(true), DataMember]
    [StringLengthVerifier(IsRequired = false, MaxValue = 25, ErrorMessageResourceName = "dwSimulatedComplianceCurriculum_CurriculumVersionName")]
    public System.String CurriculumVersionName { get { return PropertyMetadata.CurriculumVersionName.GetValue(this); } set { PropertyMetadata.CurriculumVersionName.SetValue(this, value); } }
    #endregion
    #region Attributes for CurriculumVersionEffectiveFrom

    /// <summary>
    /// Gets or sets the 'CurriculumVersionEffectiveFrom' property value.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay), Display(AutoGenerateField = true, Name = "CurriculumVersionEffectiveFrom"), Editable(true), DataMember]
    public System.DateTime? CurriculumVersionEffectiveFrom { get { return PropertyMetadata.CurriculumVersionEffectiveFrom.GetValue(this); } set { PropertyMetadata.CurriculumVersionEffectiveFrom.SetValue(this, value); } }
    #endregion
    #region Attributes for CurriculumVersionEffectiveTo

    /// <summary>
    /// Gets or sets the 'CurriculumVersionEffectiveTo' property value.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay), Display(AutoGenerateField = true, Name = "CurriculumVersionEffectiveTo"), Editable(true), DataMember]
    public System.DateTime? CurriculumVersionEffectiveTo { get { return PropertyMetadata.CurriculumVersionEffectiveTo.GetValue(this); } set { PropertyMetadata.CurriculumVersionEffectiveTo.SetValue(this, value); } }
    #endregion
    #region Attributes for ExpectedCount

    /// <summary>
    /// Gets or sets the 'ExpectedCount' property value.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay), Display(AutoGenerateField = true, Name = "ExpectedCount"), Editable(true), DataMember]
    public System.Int32? ExpectedCount { get { return PropertyMetadata.ExpectedCount.GetValue(this); } set { PropertyMetadata.ExpectedCount.SetValue(this, value); } }
    #endregion
    #region Attributes for ActualCount

    /// <summary>
    /// Gets or sets the 'ActualCount' property value.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay), Display(AutoGenerateField = true, Name = "ActualCount"), Editable(true), DataMember]
    public System.Int32? ActualCount { get { return PropertyMetadata.ActualCount.GetValue(this); } set { PropertyMetadata.ActualCount.SetValue(this, value); } }
    #endregion
    #region Attributes for OverallCompliance

    /// <summary>
    /// Gets or sets the 'OverallCompliance' property value.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay), Display(AutoGenerateField = true, Name = "OverallCompliance"), Editable(true), DataMember]
    public System.Decimal? OverallCompliance { get { return PropertyMetadata.OverallCompliance.GetValue(this); } set { PropertyMetadata.OverallCompliance.SetValue(this, value); } }
    #endregion

    #endregion

    #region Static entity property names
    /// <summary> 
    /// Defines the entity properties for this entity type.
    /// </summary>
    public class EntityPropertyNames : Entity.EntityPropertyNames {
      /// <summary>
      /// These are compile-time constants, so their values are copied into calling assemblies;
      /// changing one means recompiling every caller. Each value must equal the name string given
      /// to the matching PropertyMetadata field.
      /// </summary>
      public const string InternalId = "InternalId";
      public const string CalculatedOn = "CalculatedOn";
      public const string ProcessCompletedId = "ProcessCompletedId";
      /// <summary>
      /// Same text as the EmployeeId property, so it can stand in for a literal wherever a property
      /// is named by string.
      /// </summary>
      public const string EmployeeId = "EmployeeId";
      public const string PersonID = "PersonID";
      public const string PersonFullName = "PersonFullName";
      public const string Age = "Age";
      public const string OrganisationFullPath = "OrganisationFullPath";
      public const string SupervisorFullName = "SupervisorFullName";
      public const string Position = "Position";
      /// <summary>
      /// Refers to the curriculum Guid, not the version Guid, which has its own constant below.
      /// </summary>
      public const string CurriculumId = "CurriculumId";
      public const string CurriculumParentFullPath = "CurriculumParentFullPath";
      public const string CurriculumVersionId = "CurriculumVersionId";
      public const string CurriculumVersionName = "CurriculumVersionName";
      public const string CurriculumVersionEffectiveFrom = "CurriculumVersionEffectiveFrom";
      public const string CurriculumVersionEffectiveTo = "CurriculumVersionEffectiveTo";
      public const string ExpectedCount = "ExpectedCount";
      public const string ActualCount = "ActualCount";
      /// <summary>
      /// Last of the nineteen names, one for each property defined in PropertyMetadata.
      /// </summary>
      public const string OverallCompliance = "OverallCompliance";
    }
    #endregion
  }
}
