/*
 * Describes a compliance detail row as an IdeaBlade entity whose properties all read and write
 * through a static descriptor in PropertyMetadata instead of a field of their own. Two internal
 * helpers first look up the last completed due-trainings process, and only when one exists do they
 * run a compliance query for the query id held by their SP query argument at the asAt date. Both
 * return that process's CompletedOn, or Defines.EmptyDate when there is no process or no date, and
 * hand rows back through an out list. The employee helper swaps the entity manager's default query
 * strategy for its query and restores it afterward.
 */
namespace DomainModel
{
	using System;
	using System.Security.Principal;
	using System.ServiceModel;
	using System.Collections.Generic;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Data.Common;
	
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;
	
	using IdeaBlade.EntityModel;
	using IdeaBlade.Validation;
	using IdeaBlade.Core;
	using DordaDor.Core;
	
	
	/// <summary>
	/// ComplianceCurriculumDetail is the class that represents the ApplicationObject type within the domain model.
	/// </summary>
	[DataSourceKeyName("SkillConDataWarehouseContext")]
	[DefaultEntitySetName("SkillConDataWarehouseContext.dwComplianceCurriculumDetails")]
	[DataContract(IsReference=true)]
	public partial class dwComplianceCurriculumDetail : IdeaBlade.EntityModel.Entity
	{
		/// <summary>
		/// Returns the string PropertyPath.For builds from a lambda selecting a property, for
		/// example x =&gt; x.NextDue, so callers name a property through a compile-checked
		/// expression rather than a literal.
		/// </summary>
		public static string PathFor(System.Linq.Expressions.Expression<Func<dwComplianceCurriculumDetail, System.Object>> expr) { return PropertyPath.For<dwComplianceCurriculumDetail>(expr); }
		
		/// <summary>
		/// Gets both results from one completed-process check: the rows come back through retList
		/// and the date as the return value. The query runs only when a completed process exists,
		/// so an empty list can mean either no process or no matching rows.
		/// </summary>
		internal static DateTime GetComplianceOfCurriculumBySPQuery(DomainModelEntityManager em, 
      out IList<dwViewComplianceCurriculum> retList,
      SPQueryByCurriculumId spQuery,
      DateTime asAt)
    {
      // Defaults for the no-process case. The caller then gets Defines.EmptyDate and an empty
      // list, never null.
      DateTime fromDate = Defines.EmptyDate;
      // An out parameter must be assigned on every return path, and doing it here covers the
      // branch that skips the query.
      retList = new List<dwViewComplianceCurriculum>();

      // Only the most recent completed run of the due-trainings process type is considered. If
      // there is none, the query below is skipped entirely.
      dwProcessCompleted processCompleted = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid);
      if (processCompleted != null)
      {
        // A completed process with a null CompletedOn leaves fromDate at Defines.EmptyDate while
        // the query still runs. A caller can therefore receive rows together with the empty date.
        fromDate = processCompleted.CompletedOn ?? fromDate;

        // ToList enumerates at once, so the rows are fetched inside this call rather than when the
        // caller iterates. Unlike the employee helper, this one leaves the manager's
        // DefaultQueryStrategy as it is.
        retList = em.dwGetComplianceByCurriculumsSPQuery(
          spQuery.Instance.QueryId,
          asAt
        ).ToList  ();
      }

      // Example: with no completed process, the result is Defines.EmptyDate and retList holds zero
      // rows. With a process completed at some time T, the result is T and retList holds the
      // query's rows.
      return fromDate;
    }

    /// <summary>
    /// Same contract as the curriculum helper, but for per-employee rows and with an
    /// SPQueryDisposable argument. It also changes the shared entity manager's DefaultQueryStrategy
    /// for the length of the call.
    /// </summary>
    internal static DateTime GetComplianceOfEmployeeCurriculumBySPQuery(DomainModelEntityManager em,
      out IList<dwViewComplianceCurriculumEmployee> retList,
      SPQueryDisposable spQuery,
      DateTime asAt)
    {
      DateTime fromDate = Defines.EmptyDate;
      // Assigned before anything that can throw, so the out parameter is set on every normal
      // return and is empty when no process exists.
      retList = new List<dwViewComplianceCurriculumEmployee>();

      // The caller's strategy is saved before any change so the finally block can put it back. The
      // manager outlives this call, and a leftover data-source-only strategy would change how its
      // later queries fetch and merge.
      QueryStrategy qs = em.DefaultQueryStrategy;
      // The try also covers GetLastCompleted. An exception from it still reaches the finally
      // block, though nothing has been changed by then.
      try
      {
        dwProcessCompleted processCompleted = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid);
        if (processCompleted != null)
        {
          // As in the curriculum helper, a null CompletedOn keeps Defines.EmptyDate while the
          // query still runs.
          fromDate = processCompleted.CompletedOn ?? fromDate;

          try
          {
            // FetchStrategy.DataSourceOnly sends the query to the data source instead of answering
            // it from the manager's cache. MergeStrategy.PreserveChanges keeps local unsaved
            // changes on cached entities when the fetched rows are merged.
            QueryStrategy newQS = new QueryStrategy(
              FetchStrategy.DataSourceOnly,
              MergeStrategy.PreserveChanges,
              QueryInversionMode.IncludesClientFilter,
              TransactionSettings.Default,
              CacheQueryOptions.Default
            );
            // The strategy is set as the manager's default because the query call below takes no
            // strategy argument and picks up the default.
            em.DefaultQueryStrategy = newQS;

            // ToList forces execution while the new default strategy is in place. Deferred
            // enumeration after the finally block would run under the restored strategy instead.
            retList = em.dwGetComplianceByEmployeesCurriculumsSPQuery(
              spQuery.Instance.QueryId,
              asAt
            ).ToList();
          }
          catch (Exception ex)
          {
            // The exception is traced and the same query is run once more, under whatever
            // DefaultQueryStrategy is set at that moment. That is the original strategy if the
            // exception came from building newQS, and newQS if it came after the assignment. An
            // exception from this retry is not caught here and leaves the method, and the finally
            // block still restores the strategy.
            TraceFns.WriteLine(String.Format("GetComplianceOfEmployeeCurriculumBySPQuery - Exception caught: {0}", ex.ToString())); 
            retList = em.dwGetComplianceByEmployeesCurriculumsSPQuery(
              spQuery.Instance.QueryId,
              asAt
            ).ToList();
          }
        }
      }
      finally
      {
        // Runs on every exit, whether normal, after the retry, or by an uncaught exception, so the
        // caller's strategy is put back in each case.
        em.DefaultQueryStrategy = qs;
      }

      // The rows in retList and this date come from the same completed-process check, so they
      // belong together.
      return fromDate;
    }
}

/// <summary>
/// ComplianceCurriculumDetail is the class that represents the ApplicationObject type within the domain model.
/// </summary>
public partial class dwComplianceCurriculumDetail
{
	/// <summary>
	/// The entity key and the only property carrying RequiredValueVerifier. Its descriptor is also
	/// the only one built with false, true where the others pass true, false, which matches its
	/// non-nullable Guid type and its Key attribute.
	/// </summary>
	[Bindable(true, BindingDirection.TwoWay)]
	[Editable(true)]
	[RequiredValueVerifier(ErrorMessageResourceName="dwComplianceCurriculumDetail_InternalId")]
	[DataMember]
	[Key]
	[Display(Name="InternalId", AutoGenerateField=true)]
	public System.Guid InternalId {
		// Values live in the entity's storage behind the static descriptor rather than in a field.
		// Each property in this class follows the same GetValue and SetValue pattern.
		get { return PropertyMetadata.InternalId.GetValue(this); }
		set { PropertyMetadata.InternalId.SetValue(this, value); }
	}

	/// <summary>
	/// Nullable and unverified, so a row may carry no process id.
	/// </summary>
	[Display(Name="ProcessCompletedId", AutoGenerateField=true)]
	[Editable(true)]
	[DataMember]
	[Bindable(true, BindingDirection.TwoWay)]
	public System.Nullable<System.Guid> ProcessCompletedId {
		get { return PropertyMetadata.ProcessCompletedId.GetValue(this); }
		set { PropertyMetadata.ProcessCompletedId.SetValue(this, value); }
	}

	[Display(Name="CalculatedOn", AutoGenerateField=true)]
	[DataMember]
	[Editable(true)]
	[Bindable(true, BindingDirection.TwoWay)]
	public System.Nullable<System.DateTime> CalculatedOn {
		get { return PropertyMetadata.CalculatedOn.GetValue(this); }
		set { PropertyMetadata.CalculatedOn.SetValue(this, value); }
	}

	[Display(Name="EmployeeId", AutoGenerateField=true)]
	[DataMember]
	[Editable(true)]
	[Bindable(true, BindingDirection.TwoWay)]
	public System.Nullable<System.Guid> EmployeeId {
		get { return PropertyMetadata.EmployeeId.GetValue(this); }
		set { PropertyMetadata.EmployeeId.SetValue(this, value); }
	}

	/// <summary>
	/// IsRequired=false lets the value be null. A value longer than 150 characters fails the
	/// StringLengthVerifier, while exactly 150 passes.
	/// </summary>
	[Bindable(true, BindingDirection.TwoWay)]
	[DataMember]
	[Editable(true)]
	[Display(Name="PersonID", AutoGenerateField=true)]
	[StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="dwComplianceCurriculumDetail_PersonID")]
	public String PersonID {
		get { return PropertyMetadata.PersonID.GetValue(this); }
		set { PropertyMetadata.PersonID.SetValue(this, value); }
	}

	[StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="dwComplianceCurriculumDetail_PersonFullName")]
	[Bindable(true, BindingDirection.TwoWay)]
	[Editable(true)]
	[Display(Name="PersonFullName", AutoGenerateField=true)]
	[DataMember]
	public String PersonFullName {
		get { return PropertyMetadata.PersonFullName.GetValue(this); }
		set { PropertyMetadata.PersonFullName.SetValue(this, value); }
	}

	/// <summary>
	/// A nullable int with no verifier, so no range is enforced on Age.
	/// </summary>
	[Bindable(true, BindingDirection.TwoWay)]
	[DataMember]
	[Display(Name="Age", AutoGenerateField=true)]
	[Editable(true)]
	public System.Nullable<int> Age {
		get { return PropertyMetadata.Age.GetValue(this); }
		set { PropertyMetadata.Age.SetValue(this, value); }
	}

	/// <summary>
	/// One of two 1000-character limits, the other being CurriculumParentFullPath. The other names
	/// here allow 150 characters or fewer.
	/// </summary>
	[StringLengthVerifier(MaxValue=1000, IsRequired=false, ErrorMessageResourceName="dwComplianceCurriculumDetail_OrganisationFullPath")]
	[DataMember]
	[Bindable(true, BindingDirection.TwoWay)]
	[Editable(true)]
	[Display(Name="OrganisationFullPath", AutoGenerateField=true)]
	public String OrganisationFullPath {
		get { return PropertyMetadata.OrganisationFullPath.GetValue(this); }
		set { PropertyMetadata.OrganisationFullPath.SetValue(this, value); }
	}

	[Editable(true)]
	[Bindable(true, BindingDirection.TwoWay)]
	[StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="dwComplianceCurriculumDetail_SupervisorFullName")]
	[DataMember]
	[Display(Name="SupervisorFullName", AutoGenerateField=true)]
	public String SupervisorFullName {
		get { return PropertyMetadata.SupervisorFullName.GetValue(this); }
		set { PropertyMetadata.SupervisorFullName.SetValue(this, value); }
	}

	[StringLengthVerifier(MaxValue=100, IsRequired=false, ErrorMessageResourceName="dwComplianceCurriculumDetail_Position")]
	[DataMember]
	[Bindable(true, BindingDirection.TwoWay)]
	[Editable(true)]
	[Display(Name="Position", AutoGenerateField=true)]
	public String Position {
		get { return PropertyMetadata.Position.GetValue(this); }
		set { PropertyMetadata.Position.SetValue(this, value); }
	}

	[Bindable(true, BindingDirection.TwoWay)]
	[DataMember]
	[Display(Name="CurriculumId", AutoGenerateField=true)]
	[Editable(true)]
	public System.Nullable<System.Guid> CurriculumId {
		get { return PropertyMetadata.CurriculumId.GetValue(this); }
		set { PropertyMetadata.CurriculumId.SetValue(this, value); }
	}

	[StringLengthVerifier(MaxValue=1000, IsRequired=false, ErrorMessageResourceName="dwComplianceCurriculumDetail_CurriculumParentFullPath")]
	[DataMember]
	[Bindable(true, BindingDirection.TwoWay)]
	[Editable(true)]
	[Display(Name="CurriculumParentFullPath", AutoGenerateField=true)]
	public String CurriculumParentFullPath {
		get { return PropertyMetadata.CurriculumParentFullPath.GetValue(this); }
		set { PropertyMetadata.CurriculumParentFullPath.SetValue(this, value); }
	}

	[Display(Name="CurriculumVersionId", AutoGenerateField=true)]
	[DataMember]
	[Editable(true)]
	[Bindable(true, BindingDirection.TwoWay)]
	public System.Nullable<System.Guid> CurriculumVersionId {
		get { return PropertyMetadata.CurriculumVersionId.GetValue(this); }
		set { PropertyMetadata.CurriculumVersionId.SetValue(this, value); }
	}

	/// <summary>
	/// The tightest limit in the class. For example, a 25-character version name passes and a
	/// 26-character one fails validation.
	/// </summary>
	[StringLengthVerifier(MaxValue=25, IsRequired=false, ErrorMessageResourceName="dwComplianceCurriculumDetail_CurriculumVersionName")]
	[Bindable(true, BindingDirection.TwoWay)]
	[Display(Name="CurriculumVersionName", AutoGenerateField=true)]
	[DataMember]
	[Editable(true)]
	public String CurriculumVersionName {
		get { return PropertyMetadata.CurriculumVersionName.GetValue(this); }
		set { PropertyMetadata.CurriculumVersionName.SetValue(this, value); }
	}

	/// <summary>
	/// A nullable date with no verifier, checked independently of CurriculumVersionEffectiveTo.
	/// Nothing in this class relates the two dates to each other.
	/// </summary>
	[Display(Name="CurriculumVersionEffectiveFrom", AutoGenerateField=true)]
	[Bindable(true, BindingDirection.TwoWay)]
	[DataMember]
	[Editable(true)]
	public System.Nullable<System.DateTime> CurriculumVersionEffectiveFrom {
		get { return PropertyMetadata.CurriculumVersionEffectiveFrom.GetValue(this); }
		set { PropertyMetadata.CurriculumVersionEffectiveFrom.SetValue(this, value); }
	}

	[Editable(true)]
	[Display(Name="CurriculumVersionEffectiveTo", AutoGenerateField=true)]
	[Bindable(true, BindingDirection.TwoWay)]
	[DataMember]
	public System.Nullable<System.DateTime> CurriculumVersionEffectiveTo {
		get { return PropertyMetadata.CurriculumVersionEffectiveTo.GetValue(this); }
		set { PropertyMetadata.CurriculumVersionEffectiveTo.SetValue(this, value); }
	}

	[StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="dwComplianceCurriculumDetail_TrainingIDName")]
	[Bindable(true, BindingDirection.TwoWay)]
	[Editable(true)]
	[Display(Name="TrainingIDName", AutoGenerateField=true)]
	[DataMember]
	public String TrainingIDName {
		get { return PropertyMetadata.TrainingIDName.GetValue(this); }
		set { PropertyMetadata.TrainingIDName.SetValue(this, value); }
	}

	[Bindable(true, BindingDirection.TwoWay)]
	[Display(Name="TrainingVersionId", AutoGenerateField=true)]
	[DataMember]
	[Editable(true)]
	public System.Nullable<System.Guid> TrainingVersionId {
		get { return PropertyMetadata.TrainingVersionId.GetValue(this); }
		set { PropertyMetadata.TrainingVersionId.SetValue(this, value); }
	}

	/// <summary>
	/// The longest limit among the title and name fields, at 250 characters, while
	/// TrainingVersionName allows 150.
	/// </summary>
	[DataMember]
	[Bindable(true, BindingDirection.TwoWay)]
	[Editable(true)]
	[Display(Name="TrainingVersionTitle", AutoGenerateField=true)]
	[StringLengthVerifier(MaxValue=250, IsRequired=false, ErrorMessageResourceName="dwComplianceCurriculumDetail_TrainingVersionTitle")]
	public String TrainingVersionTitle {
		get { return PropertyMetadata.TrainingVersionTitle.GetValue(this); }
		set { PropertyMetadata.TrainingVersionTitle.SetValue(this, value); }
	}

	[Editable(true)]
	[Display(Name="TrainingVersionName", AutoGenerateField=true)]
	[StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="dwComplianceCurriculumDetail_TrainingVersionName")]
	[DataMember]
	[Bindable(true, BindingDirection.TwoWay)]
	public String TrainingVersionName {
		get { return PropertyMetadata.TrainingVersionName.GetValue(this); }
		set { PropertyMetadata.TrainingVersionName.SetValue(this, value); }
	}

	/// <summary>
	/// Nullable, so a row may have no next due date. Like the other dates, it is stored as given.
	/// </summary>
	[Editable(true)]
	[Display(Name="NextDue", AutoGenerateField=true)]
	[DataMember]
	[Bindable(true, BindingDirection.TwoWay)]
	public System.Nullable<System.DateTime> NextDue {
		get { return PropertyMetadata.NextDue.GetValue(this); }
		set { PropertyMetadata.NextDue.SetValue(this, value); }
	}

	/// <summary>
	/// Holds one static read-only descriptor per property. The static constructor fills them before
	/// any static member is first used, so the accessors above never see an unset descriptor.
	/// </summary>
	public class PropertyMetadata {
		public static readonly IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,System.Guid> InternalId;
		public static readonly IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,System.Nullable<System.Guid>> ProcessCompletedId;
		public static readonly IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,System.Nullable<DateTime>> CalculatedOn;
		public static readonly IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,System.Nullable<System.Guid>> EmployeeId;
		public static readonly IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,String> PersonID;
		public static readonly IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,String> PersonFullName;
		public static readonly IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,System.Nullable<int>> Age;
		public static readonly IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,String> OrganisationFullPath;
		public static readonly IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,String> SupervisorFullName;
		public static readonly IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,String> Position;
		public static readonly IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,System.Nullable<System.Guid>> CurriculumId;
		public static readonly IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,String> CurriculumParentFullPath;
		public static readonly IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,System.Nullable<System.Guid>> CurriculumVersionId;
		public static readonly IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,String> CurriculumVersionName;
		public static readonly IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,System.Nullable<System.DateTime>> CurriculumVersionEffectiveFrom;
		public static readonly IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,System.Nullable<System.DateTime>> CurriculumVersionEffectiveTo;
		public static readonly IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,String> TrainingIDName;
		public static readonly IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,System.Nullable<System.Guid>> TrainingVersionId;
		public static readonly IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,String> TrainingVersionTitle;
		public static readonly IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,String> TrainingVersionName;
		public static readonly IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,System.Nullable<System.DateTime>> NextDue;
	/// <summary>
	/// All descriptors are built together in one place, which keeps each property's type and flags
	/// in one list.
	/// </summary>
	static PropertyMetadata ()
		{
        // The name string matches the property name and its EntityPropertyNames constant. Keep all
        // three in step when renaming.
        InternalId = new IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,System.Guid>("InternalId", false, true,IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        // This and every later descriptor pass true, false plus ConcurrencyStrategy.None,
        // consistent with nullable values outside the key that take no part in concurrency checks.
        ProcessCompletedId = new IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,System.Nullable<System.Guid>>("ProcessCompletedId", true, false,IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        CalculatedOn = new IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,System.Nullable<DateTime>>("CalculatedOn", true, false,IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        EmployeeId = new IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,System.Nullable<System.Guid>>("EmployeeId", true, false,IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        PersonID = new IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,System.String>("PersonID", true, false,IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        PersonFullName = new IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,System.String>("PersonFullName", true, false,IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        Age = new IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,System.Nullable<int>>("Age", true, false,IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        OrganisationFullPath = new IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,String>("OrganisationFullPath", true, false,IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        SupervisorFullName = new IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,String>("SupervisorFullName", true, false,IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        Position = new IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,String>("Position", true, false,IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        CurriculumId = new IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,System.Nullable<System.Guid>>("CurriculumId", true, false,IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        CurriculumParentFullPath = new IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,String>("CurriculumParentFullPath", true, false,IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        CurriculumVersionId = new IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,System.Nullable<System.Guid>>("CurriculumVersionId", true, false,IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        CurriculumVersionName = new IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,System.String>("CurriculumVersionName", true, false,IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        CurriculumVersionEffectiveFrom = new IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,System.Nullable<System.DateTime>>("CurriculumVersionEffectiveFrom", true, false,IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        CurriculumVersionEffectiveTo = new IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,System.Nullable<System.DateTime>>("CurriculumVersionEffectiveTo", true, false,IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        TrainingIDName = new IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,System.String>("TrainingIDName", true, false,IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        TrainingVersionId = new IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,System.Nullable<System.Guid>>("TrainingVersionId", true, false,IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        TrainingVersionTitle = new IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,System.String>("TrainingVersionTitle", true, false,IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        TrainingVersionName = new IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,System.String>("TrainingVersionName", true, false,IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        // Each generic type argument matches the type of the property that reads through it, for
        // example Nullable<DateTime> for NextDue.
        NextDue = new IdeaBlade.EntityModel.DataEntityProperty<dwComplianceCurriculumDetail,System.Nullable<System.DateTime>>("NextDue", true, false,IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
		}
	}
}

/// <summary>
/// This class contains a set of string constants that defines the names of all properties defined for this EntityType. It inherits from the set of EntityPropertyNames defined for IdeaBlade.EntityModel.Entity. 
/// </summary>
public partial class dwComplianceCurriculumDetail
{
	/// <summary>
	/// Declared new to hide the base Entity.EntityPropertyNames while inheriting its constants, so
	/// this nested class exposes the base names plus these. Each constant's value equals its own
	/// name.
	/// </summary>
	public new class EntityPropertyNames : IdeaBlade.EntityModel.Entity.EntityPropertyNames {
		public const string InternalId = "InternalId";
		public const string ProcessCompletedId = "ProcessCompletedId";
		public const string CalculatedOn = "CalculatedOn";
		public const string EmployeeId = "EmployeeId";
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
		public const string TrainingIDName = "TrainingIDName";
		public const string TrainingVersionId = "TrainingVersionId";
		public const string TrainingVersionTitle = "TrainingVersionTitle";
		public const string TrainingVersionName = "TrainingVersionName";
		/// <summary>
		/// The list covers each property declared above, in the same order as the PropertyMetadata
		/// descriptors.
		/// </summary>
		public const string NextDue = "NextDue";
	}
}
}
