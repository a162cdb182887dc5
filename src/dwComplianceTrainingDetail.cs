/*
 * Maps rows of the dwComplianceTrainingDetails entity set in the SkillConDataWarehouseContext data
 * source to an IdeaBlade entity, and adds two static helpers built on the latest completed
 * due-trainings run. Both helpers ask dwProcessCompleted.GetLastCompleted for that run and return
 * its CompletedOn as their date. One then passes the run's InternalId to the entity manager's
 * dwComputeComplianceByTrainingsDetail, and the other fetches dwViewComplianceTraining rows for a
 * stored query. Every data property reads and writes through a static DataEntityProperty in the
 * nested PropertyMetadata class, whose static constructor builds them all before any is first
 * used. EntityPropertyNames repeats each property name as a string constant.
 */
using System.Linq;

namespace DomainModel {

  /// <summary>
  /// These attributes bind the class to the data source key and entity set named in their strings.
  /// DataContract with IsReference=true makes the serializer keep object identity, so an entity
  /// reached twice in one graph is written once and read back as one shared instance.
  /// </summary>
  [global::IdeaBlade.EntityModel.DataSourceKeyNameAttribute("SkillConDataWarehouseContext")]
  [global::IdeaBlade.EntityModel.DefaultEntitySetNameAttribute("SkillConDataWarehouseContext.dwComplianceTrainingDetails")]
  [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
  public class dwComplianceTrainingDetail : global::IdeaBlade.EntityModel.Entity {

    /// <summary>
    /// Returns the CompletedOn of the latest completed due-trainings run, or
    /// DordaDor.Core.Defines.EmptyDate when no run is found or the run has no completion time. The
    /// detail call to the entity manager happens only when a non-empty date was found, so a run
    /// without a CompletedOn triggers no work. The date returned is the run's own completion time,
    /// not the time this method ran.
    /// </summary>
    public static global::System.DateTime ComputeComplianceAllTrainings(DomainModelEntityManager em, global::System.DateTime asAt)
    {
        // Starting from the empty date gives every path that finds no usable run the same return
        // value, which callers can test with IsEmptyDate.
        var result = DordaDor.Core.Defines.EmptyDate;

        // determine last execution of calculator
        var last = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid);

        // A null result means no completed run of this process type was found, so nothing is
        // computed and the empty date is returned.
        if (last != null)
        {
            // The null-coalescing operator keeps the empty date when CompletedOn is null, so
            // result is never null here.
            result = last.CompletedOn ?? result;
            // Example: a run with CompletedOn null leaves result at EmptyDate, IsEmptyDate returns
            // true, and dwComputeComplianceByTrainingsDetail is not called. A run with a real
            // CompletedOn has its InternalId passed to the call.
            if (!DordaDor.Core.Defines.IsEmptyDate(result))
            {
                // re-compute details
                em.dwComputeComplianceByTrainingsDetail(last.InternalId);
            }
        }

        // The caller gets the completion date of the run that the computation was keyed on, or the
        // empty date if no computation was attempted.
        return result;
    }

    /// <summary>
    /// Returns the latest due-trainings run's CompletedOn, or the empty date, and fills retList
    /// with rows from dwGetComplianceByTrainingsSPQuery. Unlike ComputeComplianceAllTrainings, it
    /// does not test the date with IsEmptyDate before querying. Rows are fetched whenever a run
    /// exists, even if that run's CompletedOn is null and the empty date is returned.
    /// </summary>
    internal static System.DateTime GetComplianceOfTrainingBySPQuery(DomainModelEntityManager em, out System.Collections.Generic.IList<dwViewComplianceTraining> retList, SPQueryByTrainingId spQuery, System.DateTime asAt)
    {
        // Same starting value as in ComputeComplianceAllTrainings, so both methods report "no run"
        // with the same date.
        var result = DordaDor.Core.Defines.EmptyDate;
        // The out parameter is given an empty list up front. Every return path therefore hands
        // back a list, never null, and the C# rule that an out parameter must be assigned before
        // return holds on the path with no run.
        retList = new System.Collections.Generic.List<dwViewComplianceTraining>();

        // determine last execution of calculator
        var last = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid);

        // Without a completed run, retList stays the empty list and the empty date is returned.
        if (last != null)
        {
            // Same fallback as above: a null CompletedOn keeps the empty date.
            result = last.CompletedOn ?? result;
            // The query is keyed on the stored query's QueryId and the asAt date, not on the run
            // found above. The run only decides whether the query runs and which date is returned.
            // ToList enumerates the results into a new list before returning, replacing the empty
            // one.
            retList = em.dwGetComplianceByTrainingsSPQuery(spQuery.Instance.QueryId, asAt).ToList();
        }

        // The returned date and retList come from the same check of the latest run, but nothing
        // ties the rows to that run's id.
        return result;
    }

    /// <summary>
    /// Turns a lambda such as d =&gt; d.NextDue into a property path string with PropertyPath.For.
    /// Because the lambda is compiled against this class, renaming a property breaks the call at
    /// compile time instead of leaving a stale string as the EntityPropertyNames constants would.
    /// </summary>
    public static string PathFor(global::System.Linq.Expressions.Expression<global::System.Func<dwComplianceTrainingDetail, object>> expr) {
      return global::IdeaBlade.Core.PropertyPath.For(expr);
    }

    /// <summary>
    /// Deriving from Entity.EntityPropertyNames makes the base class's constants reachable through
    /// this nested type as well. Each constant here is the same text as the name passed to the
    /// matching DataEntityProperty in PropertyMetadata and to the property's Display attribute, so
    /// a rename has to change all three.
    /// </summary>
    public class EntityPropertyNames : global::IdeaBlade.EntityModel.Entity.EntityPropertyNames {
      public const string InternalId = "InternalId";
      public const string ProcessCompletedId = "ProcessCompletedId";
      public const string CalculatedOn = "CalculatedOn";
      public const string EmployeeId = "EmployeeId";
      /// <summary>
      /// Casing is part of the name: this constant is "PersonID" with capital ID, while EmployeeId
      /// uses "Id". A string match written as "PersonId" will not equal it.
      /// </summary>
      public const string PersonID = "PersonID";
      public const string PersonFullName = "PersonFullName";
      public const string Age = "Age";
      public const string OrganisationFullPath = "OrganisationFullPath";
      public const string SupervisorFullName = "SupervisorFullName";
      public const string Position = "Position";
      public const string CurriculumId = "CurriculumId";
      public const string CurriculumParentFullPath = "CurriculumParentFullPath";
      public const string CurriculumVersionId = "CurriculumVersionId";
      public const string CurriculumVersionName = "CurriculumVersionName";
      public const string CurriculumVersionEffectiveFrom = "CurriculumVersionEffectiveFrom";
      public const string CurriculumVersionEffectiveTo = "CurriculumVersionEffectiveTo";
      public const string TrainingId = "TrainingId";
      /// <summary>
      /// Like PersonID, this name spells ID in capitals, unlike TrainingId just above.
      /// </summary>
      public const string TrainingIDName = "TrainingIDName";
      public const string TrainingVersionId = "TrainingVersionId";
      public const string TrainingVersionTitle = "TrainingVersionTitle";
      public const string TrainingVersionName = "TrainingVersionName";
      public const string TrainingVersionEffectiveFrom = "TrainingVersionEffectiveFrom";
      public const string TrainingVersionEffectiveTo = "TrainingVersionEffectiveTo";
      public const string NextDue = "NextDue";
    }

    /// <summary>
    /// Holds one static readonly DataEntityProperty per data property. Each is typed by this entity
    /// and by the exact CLR type of its property, for example Nullable&lt;int&gt; for Age. The
    /// property getters and setters hand their values to these objects instead of keeping fields,
    /// so changing a property's type means changing its entry here too.
    /// </summary>
    public class PropertyMetadata {
      /// <summary>
      /// InternalId is the only entry whose value type is a non-nullable Guid; every other Guid
      /// entry is Nullable&lt;Guid&gt;.
      /// </summary>
      public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, global::System.Guid> InternalId;
      public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, System.Nullable<global::System.Guid>> ProcessCompletedId;
      public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, System.Nullable<global::System.DateTime>> CalculatedOn;
      public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, System.Nullable<global::System.Guid>> EmployeeId;
      public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, string> PersonID;
      public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, string> PersonFullName;
      public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, System.Nullable<int>> Age;
      public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, string> OrganisationFullPath;
      public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, string> SupervisorFullName;
      public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, string> Position;
      public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, System.Nullable<global::System.Guid>> CurriculumId;
      public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, string> CurriculumParentFullPath;
      public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, System.Nullable<global::System.Guid>> CurriculumVersionId;
      public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, string> CurriculumVersionName;
      public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, System.Nullable<global::System.DateTime>> CurriculumVersionEffectiveFrom;
      public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, System.Nullable<global::System.DateTime>> CurriculumVersionEffectiveTo;
      public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, System.Nullable<global::System.Guid>> TrainingId;
      public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, string> TrainingIDName;
      public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, System.Nullable<global::System.Guid>> TrainingVersionId;
      public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, string> TrainingVersionTitle;
      public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, string> TrainingVersionName;
      public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, System.Nullable<global::System.DateTime>> TrainingVersionEffectiveFrom;
      public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, System.Nullable<global::System.DateTime>> TrainingVersionEffectiveTo;
      public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, System.Nullable<global::System.DateTime>> NextDue;

      /// <summary>
      /// The static constructor runs once, before any of these static fields is first read, so
      /// every property accessor can assume its DataEntityProperty exists. Each assignment is
      /// independent of the others, so their order does not matter.
      /// </summary>
      static PropertyMetadata() {
        // InternalId's second and third constructor flags are false and true, the reverse of the
        // other entries. This matches it being the one non-nullable property and the one carrying
        // KeyAttribute.
        InternalId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, global::System.Guid>("InternalId", false, true, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        // This entry and each one after it pass the same arguments apart from name and type: true,
        // false, ConcurrencyStrategy.None, false, null, true. Only InternalId differs.
        ProcessCompletedId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, System.Nullable<global::System.Guid>>("ProcessCompletedId", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        CalculatedOn = new global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, System.Nullable<global::System.DateTime>>("CalculatedOn", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        EmployeeId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, System.Nullable<global::System.Guid>>("EmployeeId", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        PersonID = new global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, string>("PersonID", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        PersonFullName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, string>("PersonFullName", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        Age = new global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, System.Nullable<int>>("Age", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        OrganisationFullPath = new global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, string>("OrganisationFullPath", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        SupervisorFullName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, string>("SupervisorFullName", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        Position = new global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, string>("Position", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        CurriculumId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, System.Nullable<global::System.Guid>>("CurriculumId", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        CurriculumParentFullPath = new global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, string>("CurriculumParentFullPath", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        CurriculumVersionId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, System.Nullable<global::System.Guid>>("CurriculumVersionId", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        CurriculumVersionName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, string>("CurriculumVersionName", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        CurriculumVersionEffectiveFrom = new global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, System.Nullable<global::System.DateTime>>("CurriculumVersionEffectiveFrom", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        CurriculumVersionEffectiveTo = new global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, System.Nullable<global::System.DateTime>>("CurriculumVersionEffectiveTo", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        TrainingId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, System.Nullable<global::System.Guid>>("TrainingId", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        TrainingIDName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, string>("TrainingIDName", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        TrainingVersionId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, System.Nullable<global::System.Guid>>("TrainingVersionId", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        TrainingVersionTitle = new global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, string>("TrainingVersionTitle", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        TrainingVersionName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, string>("TrainingVersionName", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        TrainingVersionEffectiveFrom = new global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, System.Nullable<global::System.DateTime>>("TrainingVersionEffectiveFrom", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        TrainingVersionEffectiveTo = new global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, System.Nullable<global::System.DateTime>>("TrainingVersionEffectiveTo", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        // NextDue is built with the same arguments as the other nullable entries; its name string
        // must stay equal to EntityPropertyNames.NextDue.
        NextDue = new global::IdeaBlade.EntityModel.DataEntityProperty<dwComplianceTrainingDetail, System.Nullable<global::System.DateTime>>("NextDue", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
      }

    }

    /// <summary>
    /// The entity key, marked by KeyAttribute. RequiredValueVerifier has IdeaBlade validation
    /// report a missing value, with its message looked up by the resource name
    /// dwComplianceTrainingDetail_InternalId. As with the other properties, Editable(true) and a
    /// TwoWay Bindable attribute let bound controls both show and write the value.
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.DataAnnotations.KeyAttribute]
    [global::System.ComponentModel.DataAnnotations.DisplayAttribute(AutoGenerateField=true, Name="InternalId")]
    [global::System.ComponentModel.DataAnnotations.EditableAttribute(true)]
    [global::System.ComponentModel.BindableAttribute(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    [global::IdeaBlade.Validation.RequiredValueVerifier(ErrorMessageResourceName="dwComplianceTrainingDetail_InternalId")]
    public global::System.Guid InternalId {
      get {
        // No field backs this property. The value is read from the entity's storage through
        // PropertyMetadata.InternalId, so the static constructor must already have run, which C#
        // guarantees on first access.
        return global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.InternalId.GetValue(this);
      }
      set {
        // The write goes through the same DataEntityProperty, letting IdeaBlade apply its own
        // handling of property changes instead of this class setting a field.
        global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.InternalId.SetValue(this, value);
      }
    }

    /// <summary>
    /// Nullable Guid with no verifier, so null passes validation.
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.DataAnnotations.DisplayAttribute(AutoGenerateField=true, Name="ProcessCompletedId")]
    [global::System.ComponentModel.DataAnnotations.EditableAttribute(true)]
    [global::System.ComponentModel.BindableAttribute(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    public global::System.Nullable<global::System.Guid> ProcessCompletedId {
      get {
        return global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.ProcessCompletedId.GetValue(this);
      }
      set {
        global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.ProcessCompletedId.SetValue(this, value);
      }
    }

    /// <summary>
    /// Nullable timestamp with no verifier; nothing in these attributes relates it to the
    /// CompletedOn date the static helpers return.
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.DataAnnotations.DisplayAttribute(AutoGenerateField=true, Name="CalculatedOn")]
    [global::System.ComponentModel.DataAnnotations.EditableAttribute(true)]
    [global::System.ComponentModel.BindableAttribute(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    public global::System.Nullable<global::System.DateTime> CalculatedOn {
      get {
        return global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.CalculatedOn.GetValue(this);
      }
      set {
        global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.CalculatedOn.SetValue(this, value);
      }
    }

    /// <summary>
    /// Nullable Guid with no verifier. It is a separate value from the string PersonID that
    /// follows.
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.DataAnnotations.DisplayAttribute(AutoGenerateField=true, Name="EmployeeId")]
    [global::System.ComponentModel.DataAnnotations.EditableAttribute(true)]
    [global::System.ComponentModel.BindableAttribute(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    public global::System.Nullable<global::System.Guid> EmployeeId {
      get {
        return global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.EmployeeId.GetValue(this);
      }
      set {
        global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.EmployeeId.SetValue(this, value);
      }
    }

    /// <summary>
    /// StringLengthVerifier caps the text at 150 characters, and IsRequired=false lets null or
    /// empty pass. A 150-character value passes and a 151-character value fails, with the message
    /// taken from the resource dwComplianceTrainingDetail_PersonID.
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.DataAnnotations.DisplayAttribute(AutoGenerateField=true, Name="PersonID")]
    [global::System.ComponentModel.DataAnnotations.EditableAttribute(true)]
    [global::System.ComponentModel.BindableAttribute(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    [global::IdeaBlade.Validation.StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName="dwComplianceTrainingDetail_PersonID")]
    public string PersonID {
      get {
        return global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.PersonID.GetValue(this);
      }
      set {
        global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.PersonID.SetValue(this, value);
      }
    }

    /// <summary>
    /// Same 150-character limit as PersonID, and likewise not required.
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.DataAnnotations.DisplayAttribute(AutoGenerateField=true, Name="PersonFullName")]
    [global::System.ComponentModel.DataAnnotations.EditableAttribute(true)]
    [global::System.ComponentModel.BindableAttribute(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    [global::IdeaBlade.Validation.StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName="dwComplianceTrainingDetail_PersonFullName")]
    public string PersonFullName {
      get {
        return global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.PersonFullName.GetValue(this);
      }
      set {
        global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.PersonFullName.SetValue(this, value);
      }
    }

    /// <summary>
    /// Nullable int with no range verifier, so these attributes accept any int value, including
    /// zero or a negative number, as well as null.
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.DataAnnotations.DisplayAttribute(AutoGenerateField=true, Name="Age")]
    [global::System.ComponentModel.DataAnnotations.EditableAttribute(true)]
    [global::System.ComponentModel.BindableAttribute(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    public global::System.Nullable<int> Age {
      get {
        return global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.Age.GetValue(this);
      }
      set {
        global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.Age.SetValue(this, value);
      }
    }

    /// <summary>
    /// One of the two longest limits in this class: up to 1000 characters, not required, so a
    /// 1001-character path fails validation.
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.DataAnnotations.DisplayAttribute(AutoGenerateField=true, Name="OrganisationFullPath")]
    [global::System.ComponentModel.DataAnnotations.EditableAttribute(true)]
    [global::System.ComponentModel.BindableAttribute(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    [global::IdeaBlade.Validation.StringLengthVerifier(IsRequired=false, MaxValue=1000, ErrorMessageResourceName="dwComplianceTrainingDetail_OrganisationFullPath")]
    public string OrganisationFullPath {
      get {
        return global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.OrganisationFullPath.GetValue(this);
      }
      set {
        global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.OrganisationFullPath.SetValue(this, value);
      }
    }

    /// <summary>
    /// Limited to 150 characters and not required, the same rule as the person name fields.
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.DataAnnotations.DisplayAttribute(AutoGenerateField=true, Name="SupervisorFullName")]
    [global::System.ComponentModel.DataAnnotations.EditableAttribute(true)]
    [global::System.ComponentModel.BindableAttribute(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    [global::IdeaBlade.Validation.StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName="dwComplianceTrainingDetail_SupervisorFullName")]
    public string SupervisorFullName {
      get {
        return global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.SupervisorFullName.GetValue(this);
      }
      set {
        global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.SupervisorFullName.SetValue(this, value);
      }
    }
    /// <summary>
    /// These attributes use the short forms DataMember, Display, Editable and Bindable. C# resolves
    /// them to the same ...Attribute classes used on the other properties, so behaviour is
    /// identical. The limit here is 100 characters, lower than the 150 used for names: a
    /// 101-character position fails validation.
    /// </summary>
    [global::System.Runtime.Serialization.DataMember()]
    [global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField = true, Name = "Position")]
    [global::System.ComponentModel.DataAnnotations.Editable(true)]
    [global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    [global::IdeaBlade.Validation.StringLengthVerifier(IsRequired = false, MaxValue = 100, ErrorMessageResourceName = "dwComplianceTrainingDetail_Position")]
    public string Position
    {
      // Reads through PropertyMetadata.Position like every other accessor in this class.
      get
      {
        return global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.Position.GetValue(this);
      }
      set
      {
        global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.Position.SetValue(this, value);
      }
    }

    /// <summary>
    /// Nullable Guid with no verifier, so null passes validation.
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.DataAnnotations.DisplayAttribute(AutoGenerateField=true, Name="CurriculumId")]
    [global::System.ComponentModel.DataAnnotations.EditableAttribute(true)]
    [global::System.ComponentModel.BindableAttribute(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    public global::System.Nullable<global::System.Guid> CurriculumId {
      get {
        return global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.CurriculumId.GetValue(this);
      }
      set {
        global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.CurriculumId.SetValue(this, value);
      }
    }

    /// <summary>
    /// Up to 1000 characters and not required, the same limit as OrganisationFullPath.
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.DataAnnotations.DisplayAttribute(AutoGenerateField=true, Name="CurriculumParentFullPath")]
    [global::System.ComponentModel.DataAnnotations.EditableAttribute(true)]
    [global::System.ComponentModel.BindableAttribute(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    [global::IdeaBlade.Validation.StringLengthVerifier(IsRequired=false, MaxValue=1000, ErrorMessageResourceName="dwComplianceTrainingDetail_CurriculumParentFullPath")]
    public string CurriculumParentFullPath {
      get {
        return global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.CurriculumParentFullPath.GetValue(this);
      }
      set {
        global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.CurriculumParentFullPath.SetValue(this, value);
      }
    }

    /// <summary>
    /// Nullable Guid with no verifier, so null passes validation.
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.DataAnnotations.DisplayAttribute(AutoGenerateField=true, Name="CurriculumVersionId")]
    [global::System.ComponentModel.DataAnnotations.EditableAttribute(true)]
    [global::System.ComponentModel.BindableAttribute(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    public global::System.Nullable<global::System.Guid> CurriculumVersionId {
      get {
        return global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.CurriculumVersionId.GetValue(this);
      }
      set {
        global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.CurriculumVersionId.SetValue(this, value);
      }
    }

    /// <summary>
    /// The tightest limit in this class: 25 characters. A 26-character version name fails, even
    /// though TrainingVersionName below allows 150.
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.DataAnnotations.DisplayAttribute(AutoGenerateField=true, Name="CurriculumVersionName")]
    [global::System.ComponentModel.DataAnnotations.EditableAttribute(true)]
    [global::System.ComponentModel.BindableAttribute(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    [global::IdeaBlade.Validation.StringLengthVerifier(IsRequired=false, MaxValue=25, ErrorMessageResourceName="dwComplianceTrainingDetail_CurriculumVersionName")]
    public string CurriculumVersionName {
      get {
        return global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.CurriculumVersionName.GetValue(this);
      }
      set {
        global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.CurriculumVersionName.SetValue(this, value);
      }
    }

    /// <summary>
    /// Nullable date with no verifier. Nothing in these attributes requires it to fall on or before
    /// CurriculumVersionEffectiveTo.
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.DataAnnotations.DisplayAttribute(AutoGenerateField=true, Name="CurriculumVersionEffectiveFrom")]
    [global::System.ComponentModel.DataAnnotations.EditableAttribute(true)]
    [global::System.ComponentModel.BindableAttribute(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    public global::System.Nullable<global::System.DateTime> CurriculumVersionEffectiveFrom {
      get {
        return global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.CurriculumVersionEffectiveFrom.GetValue(this);
      }
      set {
        global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.CurriculumVersionEffectiveFrom.SetValue(this, value);
      }
    }

    /// <summary>
    /// Nullable and unverified; a null value passes, and no ordering against
    /// CurriculumVersionEffectiveFrom is enforced here.
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.DataAnnotations.DisplayAttribute(AutoGenerateField=true, Name="CurriculumVersionEffectiveTo")]
    [global::System.ComponentModel.DataAnnotations.EditableAttribute(true)]
    [global::System.ComponentModel.BindableAttribute(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    public global::System.Nullable<global::System.DateTime> CurriculumVersionEffectiveTo {
      get {
        return global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.CurriculumVersionEffectiveTo.GetValue(this);
      }
      set {
        global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.CurriculumVersionEffectiveTo.SetValue(this, value);
      }
    }

    /// <summary>
    /// Nullable Guid with no verifier, so null passes validation.
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.DataAnnotations.DisplayAttribute(AutoGenerateField=true, Name="TrainingId")]
    [global::System.ComponentModel.DataAnnotations.EditableAttribute(true)]
    [global::System.ComponentModel.BindableAttribute(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    public global::System.Nullable<global::System.Guid> TrainingId {
      get {
        return global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.TrainingId.GetValue(this);
      }
      set {
        global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.TrainingId.SetValue(this, value);
      }
    }

    /// <summary>
    /// Limited to 150 characters and not required; its resource name follows the same
    /// class_property pattern as the others.
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.DataAnnotations.DisplayAttribute(AutoGenerateField=true, Name="TrainingIDName")]
    [global::System.ComponentModel.DataAnnotations.EditableAttribute(true)]
    [global::System.ComponentModel.BindableAttribute(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    [global::IdeaBlade.Validation.StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName="dwComplianceTrainingDetail_TrainingIDName")]
    public string TrainingIDName {
      get {
        return global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.TrainingIDName.GetValue(this);
      }
      set {
        global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.TrainingIDName.SetValue(this, value);
      }
    }

    /// <summary>
    /// Nullable Guid with no verifier, so null passes validation.
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.DataAnnotations.DisplayAttribute(AutoGenerateField=true, Name="TrainingVersionId")]
    [global::System.ComponentModel.DataAnnotations.EditableAttribute(true)]
    [global::System.ComponentModel.BindableAttribute(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    public global::System.Nullable<global::System.Guid> TrainingVersionId {
      get {
        return global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.TrainingVersionId.GetValue(this);
      }
      set {
        global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.TrainingVersionId.SetValue(this, value);
      }
    }

    /// <summary>
    /// Limited to 250 characters and not required, so a 251-character title fails validation.
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.DataAnnotations.DisplayAttribute(AutoGenerateField=true, Name="TrainingVersionTitle")]
    [global::System.ComponentModel.DataAnnotations.EditableAttribute(true)]
    [global::System.ComponentModel.BindableAttribute(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    [global::IdeaBlade.Validation.StringLengthVerifier(IsRequired=false, MaxValue=250, ErrorMessageResourceName="dwComplianceTrainingDetail_TrainingVersionTitle")]
    public string TrainingVersionTitle {
      get {
        return global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.TrainingVersionTitle.GetValue(this);
      }
      set {
        global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.TrainingVersionTitle.SetValue(this, value);
      }
    }

    /// <summary>
    /// Allows 150 characters, six times the 25 allowed for CurriculumVersionName, so values that
    /// fit here can fail there.
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.DataAnnotations.DisplayAttribute(AutoGenerateField=true, Name="TrainingVersionName")]
    [global::System.ComponentModel.DataAnnotations.EditableAttribute(true)]
    [global::System.ComponentModel.BindableAttribute(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    [global::IdeaBlade.Validation.StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName="dwComplianceTrainingDetail_TrainingVersionName")]
    public string TrainingVersionName {
      get {
        return global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.TrainingVersionName.GetValue(this);
      }
      set {
        global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.TrainingVersionName.SetValue(this, value);
      }
    }

    /// <summary>
    /// Nullable date with no verifier; no ordering against TrainingVersionEffectiveTo is checked by
    /// these attributes.
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.DataAnnotations.DisplayAttribute(AutoGenerateField=true, Name="TrainingVersionEffectiveFrom")]
    [global::System.ComponentModel.DataAnnotations.EditableAttribute(true)]
    [global::System.ComponentModel.BindableAttribute(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    public global::System.Nullable<global::System.DateTime> TrainingVersionEffectiveFrom {
      get {
        return global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.TrainingVersionEffectiveFrom.GetValue(this);
      }
      set {
        global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.TrainingVersionEffectiveFrom.SetValue(this, value);
      }
    }

    /// <summary>
    /// Nullable date with no verifier; a null value passes.
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.DataAnnotations.DisplayAttribute(AutoGenerateField=true, Name="TrainingVersionEffectiveTo")]
    [global::System.ComponentModel.DataAnnotations.EditableAttribute(true)]
    [global::System.ComponentModel.BindableAttribute(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    public global::System.Nullable<global::System.DateTime> TrainingVersionEffectiveTo {
      get {
        return global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.TrainingVersionEffectiveTo.GetValue(this);
      }
      set {
        global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.TrainingVersionEffectiveTo.SetValue(this, value);
      }
    }

    /// <summary>
    /// Nullable date with no verifier, so a row with no due date passes validation.
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.DataAnnotations.DisplayAttribute(AutoGenerateField=true, Name="NextDue")]
    [global::System.ComponentModel.DataAnnotations.EditableAttribute(true)]
    [global::System.ComponentModel.BindableAttribute(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    public global::System.Nullable<global::System.DateTime> NextDue {
      get {
        // Like every getter here, it returns whatever PropertyMetadata.NextDue holds for this
        // entity, including null.
        return global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.NextDue.GetValue(this);
      }
      set {
        // Writes go through PropertyMetadata.NextDue; the value is not stored in any field of this
        // class.
        global::DomainModel.dwComplianceTrainingDetail.PropertyMetadata.NextDue.SetValue(this, value);
      }
    }
  }
}
