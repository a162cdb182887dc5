/*
 * Represents one row of a combined training view (training group, training, version, type and
 * state) as an entity that an EntityManager can track. Each persisted property reads and writes
 * its value through a matching static descriptor in PropertyMetadata, so the values live in the
 * entity's property store and not in fields. The static query helpers check their arguments, call
 * the matching query on a DomainModelEntityManager and copy the results into a list.
 * GetLatestVersion works only on rows already in memory. The lookup by version ids first builds a
 * disposable stored-procedure query object and then queries by that object's id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using DordaDor.Core;
using DordaDor.Core.DomainEntity;

namespace DomainModel
{
	// 
	// P O C O    E N T I T Y
	// 
	// This class defines an Entity whose changes can be tracked 
	// and persisted via an EntityManager. The class has
	// the following characteristics:
	//
	// - Only properties with DataMember attributes will be 
	//   serialized (WCF).
	//
	// - All property Gets and Sets are overridden, creating a 
	//   just-in-time metadata-driven property implementation.
	// 
	//     This means: 
	//
	//     - persistent properties in your class are actually 
	//     not .NET properties backed by fields, but "virtual"
	//     properties implemented via a property property bag.
	//     This property bag is the actual store for the property
	//     value.
	//
	//     - Behavior security can be applied to each property.
	//
	//     - EntityInfo/EntityAspect and other entity infrastructure 
	//     for this class are initialized only when an EntityManager 
	//     populates an instance of this class. This has a performance 
	//     advantage over new'ing your entities, as is typically the 
	//     case in ORMs like EF, because when the EntityState is 'None' 
	//     these properties are not allocated.
	//
	//     The approach does not interfere with other IdeaBlade
	//     property infrastructure like DbBound properties, nor
	//     does it have any adverse effect on parallel development.
	//
	//     By declaring most of the infrastructure in a base class 
	//     (Entity), we can simplify the entity declaration, and make 
	//     it less susceptible to change. This means that it will not 
	//     require changes to adapt to new IdeaBlade features.
	//
	// - INotifyPropertyChanged.PropertyChanged is implemented.
	//
	[DefaultEntitySetNameAttribute("DataModelSkillConContext.ViewTrainingVersionsSet")]
	[DataSourceKeyName("DataModelSkillConContext")]
	[DataContract(IsReference=true)]
	public class ViewTrainingVersions : Entity
	{
		/// <summary>
		/// The singleton type for entity property metadata.
		/// </summary>
		public class PropertyMetadata {
			/// <summary>
			/// Each descriptor is what the property of the same name delegates its get and set to.
			/// All fourteen use the same flag arguments; only the name string and the value type
			/// differ. The name string matches the property name and the EntityPropertyNames
			/// constant, so when renaming a property, change all three together.
			/// </summary>
			public static readonly DataEntityProperty<ViewTrainingVersions, System.Guid> TrainingGroupId = new DataEntityProperty<ViewTrainingVersions, System.Guid>("TrainingGroupId", false, true, ConcurrencyStrategy.None, false, (string) null, true);
			public static readonly DataEntityProperty<ViewTrainingVersions, string> TrainingGroupName = new DataEntityProperty<ViewTrainingVersions, string>("TrainingGroupName", false, true, ConcurrencyStrategy.None, false, (string) null, true);
			public static readonly DataEntityProperty<ViewTrainingVersions, System.Guid> TrainingInternalId = new DataEntityProperty<ViewTrainingVersions, System.Guid>("TrainingInternalId", false, true, ConcurrencyStrategy.None, false, (string) null, true);
			public static readonly DataEntityProperty<ViewTrainingVersions, string> TrainingID = new DataEntityProperty<ViewTrainingVersions, string>("TrainingID", false, true, ConcurrencyStrategy.None, false, (string) null, true);
			public static readonly DataEntityProperty<ViewTrainingVersions, string> FrequencySummary = new DataEntityProperty<ViewTrainingVersions, string>("FrequencySummary", false, true, ConcurrencyStrategy.None, false, (string) null, true);
			public static readonly DataEntityProperty<ViewTrainingVersions, System.Guid> TrainingVersionId = new DataEntityProperty<ViewTrainingVersions, System.Guid>("TrainingVersionId", false, true, ConcurrencyStrategy.None, false, (string) null, true);
			public static readonly DataEntityProperty<ViewTrainingVersions, string> Version = new DataEntityProperty<ViewTrainingVersions, string>("Version", false, true, ConcurrencyStrategy.None, false, (string) null, true);
			public static readonly DataEntityProperty<ViewTrainingVersions, string> Title = new DataEntityProperty<ViewTrainingVersions, string>("Title", false, true, ConcurrencyStrategy.None, false, (string) null, true);
			public static readonly DataEntityProperty<ViewTrainingVersions, System.DateTime> EffectiveFrom = new DataEntityProperty<ViewTrainingVersions, System.DateTime>("EffectiveFrom", false, true, ConcurrencyStrategy.None, false, (string) null, true);
			public static readonly DataEntityProperty<ViewTrainingVersions, System.DateTime> EffectiveTo = new DataEntityProperty<ViewTrainingVersions, System.DateTime>("EffectiveTo", false, true, ConcurrencyStrategy.None, false, (string) null, true);
			public static readonly DataEntityProperty<ViewTrainingVersions, System.Guid> TrainingTypeId = new DataEntityProperty<ViewTrainingVersions, System.Guid>("TrainingTypeId", false, true, ConcurrencyStrategy.None, false, (string) null, true);
			public static readonly DataEntityProperty<ViewTrainingVersions, string> TrainingTypeName = new DataEntityProperty<ViewTrainingVersions, string>("TrainingTypeName", false, true, ConcurrencyStrategy.None, false, (string) null, true);
			public static readonly DataEntityProperty<ViewTrainingVersions, string> TrainingRegulation = new DataEntityProperty<ViewTrainingVersions, string>("TrainingRegulation", false, true, ConcurrencyStrategy.None, false, (string) null, true);
			public static readonly DataEntityProperty<ViewTrainingVersions, int> InstanceState = new DataEntityProperty<ViewTrainingVersions, int>("InstanceState", false, true, ConcurrencyStrategy.None, false, (string) null, true);
		}

		/// <summary>
		/// A simple class defining each property name as a string constant.
		/// </summary>
		public new class EntityPropertyNames : Entity.EntityPropertyNames {
			/// <summary>
			/// The "new" modifier hides the base Entity.EntityPropertyNames while still inheriting
			/// its constants, so callers get both sets through one type. These are plain strings
			/// with no compile-time check against the properties.
			/// </summary>
			public const string TrainingGroupId = "TrainingGroupId";
			public const string TrainingGroupName = "TrainingGroupName";
			public const string TrainingInternalId = "TrainingInternalId";
			public const string TrainingID = "TrainingID";
			public const string FrequencySummary = "FrequencySummary";
			public const string TrainingVersionId = "TrainingVersionId";
			public const string Version = "Version";
			public const string Title = "Title";
			public const string EffectiveFrom = "EffectiveFrom";
			public const string EffectiveTo = "EffectiveTo";
			public const string TrainingTypeId = "TrainingTypeId";
			public const string TrainingTypeName = "TrainingTypeName";
			public const string TrainingRegulation = "TrainingRegulation";
			public const string InstanceState = "InstanceState";
		}

		/// <summary>
		/// Returns property path - typically used with <see cref="FetchStrategy.AddPath(string)"/> to 
		/// retrieve related information.
		/// </summary>
		public static string PathFor(Expression<Func<ViewTrainingVersions, object>> expr) {
			// Lets a caller name a member with a lambda such as v => v.Title instead of a
			// hand-written string, so a renamed property breaks the build rather than failing at
			// run time. The conversion itself is done entirely by PropertyPath.For.
			return PropertyPath.For(expr);
		}

		// 
		// P R O P E R T I E S
		// 
		#region TrainingGroupId Property 
		[Bindable(true, BindingDirection.TwoWay)]
		[Display(Name="TrainingGroupId", AutoGenerateField=true)]
		[DataMember]
		[Editable(true)]
		[Key]
		[RequiredValueVerifier(ErrorMessageResourceName = "ViewTrainingVersions_TrainingGroupId")]
		public System.Guid TrainingGroupId {
			// This and every other persisted property here carries [Key], so the entity's identity
			// is the combination of all fourteen columns and not any single id. The getter and
			// setter hold no logic of their own; change notification and storage come from the
			// descriptor.
			get { return PropertyMetadata.TrainingGroupId.GetValue(this); }
			set { PropertyMetadata.TrainingGroupId.SetValue(this, value); }
		}
		#endregion

		#region TrainingGroupName Property 
		[Bindable(true, BindingDirection.TwoWay)]
		[Display(Name="TrainingGroupName", AutoGenerateField=true)]
		[DataMember]
		[Editable(true)]
		[Key]
		[StringLengthVerifier(IsRequired = true, MaxValue = 1, ErrorMessageResourceName = "ViewTrainingVersions_TrainingGroupName")]
		public string TrainingGroupName {
			get { return PropertyMetadata.TrainingGroupName.GetValue(this); }
			set { PropertyMetadata.TrainingGroupName.SetValue(this, value); }
		}
		#endregion

		#region TrainingInternalId Property 
		[Bindable(true, BindingDirection.TwoWay)]
		[Display(Name="TrainingInternalId", AutoGenerateField=true)]
		[DataMember]
		[Editable(true)]
		[Key]
		[RequiredValueVerifier(ErrorMessageResourceName = "ViewTrainingVersions_TrainingInternalId")]
		public System.Guid TrainingInternalId {
			get { return PropertyMetadata.TrainingInternalId.GetValue(this); }
			set { PropertyMetadata.TrainingInternalId.SetValue(this, value); }
		}
		#endregion

		#region TrainingID Property 
		/// <summary>
		/// IsRequired together with MaxValue means the verifier rejects a missing value as well as
		/// one longer than the limit, 150 characters here. The limits on the other string
		/// properties differ: 1000, 250 and 50.
		/// </summary>
		[Bindable(true, BindingDirection.TwoWay)]
		[Display(Name="TrainingID", AutoGenerateField=true)]
		[DataMember]
		[Editable(true)]
		[Key]
		[StringLengthVerifier(IsRequired = true, MaxValue = 150, ErrorMessageResourceName = "ViewTrainingVersions_TrainingID")]
		public string TrainingID {
			get { return PropertyMetadata.TrainingID.GetValue(this); }
			set { PropertyMetadata.TrainingID.SetValue(this, value); }
		}
		#endregion

		#region FrequencySummary Property 
		[Bindable(true, BindingDirection.TwoWay)]
		[Display(Name="FrequencySummary", AutoGenerateField=true)]
		[DataMember]
		[Editable(true)]
		[Key]
		[StringLengthVerifier(IsRequired = true, MaxValue = 1000, ErrorMessageResourceName = "ViewTrainingVersions_FrequencySummary")]
		public string FrequencySummary {
			get { return PropertyMetadata.FrequencySummary.GetValue(this); }
			set { PropertyMetadata.FrequencySummary.SetValue(this, value); }
		}
		#endregion

		#region TrainingVersionId Property 
		[Bindable(true, BindingDirection.TwoWay)]
		[Display(Name="TrainingVersionId", AutoGenerateField=true)]
		[DataMember]
		[Editable(true)]
		[Key]
		[RequiredValueVerifier(ErrorMessageResourceName = "ViewTrainingVersions_TrainingVersionId")]
		public System.Guid TrainingVersionId {
			get { return PropertyMetadata.TrainingVersionId.GetValue(this); }
			set { PropertyMetadata.TrainingVersionId.SetValue(this, value); }
		}
		#endregion

		#region Version Property 
		[Bindable(true, BindingDirection.TwoWay)]
		[Display(Name="Version", AutoGenerateField=true)]
		[DataMember]
		[Editable(true)]
		[Key]
		[StringLengthVerifier(IsRequired = true, MaxValue = 150, ErrorMessageResourceName = "ViewTrainingVersions_Version")]
		public string Version {
			get { return PropertyMetadata.Version.GetValue(this); }
			set { PropertyMetadata.Version.SetValue(this, value); }
		}
		#endregion

		#region Title Property 
		[Bindable(true, BindingDirection.TwoWay)]
		[Display(Name="Title", AutoGenerateField=true)]
		[DataMember]
		[Editable(true)]
		[Key]
		[StringLengthVerifier(IsRequired = true, MaxValue = 250, ErrorMessageResourceName = "ViewTrainingVersions_Title")]
		public string Title {
			get { return PropertyMetadata.Title.GetValue(this); }
			set { PropertyMetadata.Title.SetValue(this, value); }
		}
		#endregion

		#region EffectiveFrom Property 
		/// <summary>
		/// EffectiveFrom and EffectiveTo together define the validity window that GetLatestVersion
		/// turns into a TimeRange. EffectiveFrom is also the sort key that picks which overlapping
		/// version wins.
		/// </summary>
		[Bindable(true, BindingDirection.TwoWay)]
		[Display(Name="EffectiveFrom", AutoGenerateField=true)]
		[DataMember]
		[Editable(true)]
		[Key]
		[RequiredValueVerifier(ErrorMessageResourceName = "ViewTrainingVersions_EffectiveFrom")]
		public System.DateTime EffectiveFrom {
			get { return PropertyMetadata.EffectiveFrom.GetValue(this); }
			set { PropertyMetadata.EffectiveFrom.SetValue(this, value); }
		}
		#endregion

		#region EffectiveTo Property 
		[Bindable(true, BindingDirection.TwoWay)]
		[Display(Name="EffectiveTo", AutoGenerateField=true)]
		[DataMember]
		[Editable(true)]
		[Key]
		[RequiredValueVerifier(ErrorMessageResourceName = "ViewTrainingVersions_EffectiveTo")]
		public System.DateTime EffectiveTo {
			get { return PropertyMetadata.EffectiveTo.GetValue(this); }
			set { PropertyMetadata.EffectiveTo.SetValue(this, value); }
		}
		#endregion

		#region TrainingTypeId Property 
		[Bindable(true, BindingDirection.TwoWay)]
		[Display(Name="TrainingTypeId", AutoGenerateField=true)]
		[DataMember]
		[Editable(true)]
		[Key]
		[RequiredValueVerifier(ErrorMessageResourceName = "ViewTrainingVersions_TrainingTypeId")]
		public System.Guid TrainingTypeId {
			get { return PropertyMetadata.TrainingTypeId.GetValue(this); }
			set { PropertyMetadata.TrainingTypeId.SetValue(this, value); }
		}
		#endregion

		#region TrainingTypeName Property 
		[Bindable(true, BindingDirection.TwoWay)]
		[Display(Name="TrainingTypeName", AutoGenerateField=true)]
		[DataMember]
		[Editable(true)]
		[Key]
		[StringLengthVerifier(IsRequired = true, MaxValue = 50, ErrorMessageResourceName = "ViewTrainingVersions_TrainingTypeName")]
		public string TrainingTypeName {
			get { return PropertyMetadata.TrainingTypeName.GetValue(this); }
			set { PropertyMetadata.TrainingTypeName.SetValue(this, value); }
		}
		#endregion

		#region TrainingRegulation Property 
		[Bindable(true, BindingDirection.TwoWay)]
		[Display(Name="TrainingRegulation", AutoGenerateField=true)]
		[DataMember]
		[Editable(true)]
		[Key]
		[StringLengthVerifier(IsRequired = true, MaxValue = 250, ErrorMessageResourceName = "ViewTrainingVersions_TrainingRegulation")]
		public string TrainingRegulation {
			get { return PropertyMetadata.TrainingRegulation.GetValue(this); }
			set { PropertyMetadata.TrainingRegulation.SetValue(this, value); }
		}
		#endregion

		#region InstanceState Property 
		[Bindable(true, BindingDirection.TwoWay)]
		[Display(Name="InstanceState", AutoGenerateField=true)]
		[DataMember]
		[Editable(true)]
		[Key]
		[RequiredValueVerifier(ErrorMessageResourceName = "ViewTrainingVersions_InstanceState")]
		public int InstanceState {
			// Stored as a raw int. InstanceStateName is the only code here that turns it into a
			// readable name.
			get { return PropertyMetadata.InstanceState.GetValue(this); }
			set { PropertyMetadata.InstanceState.SetValue(this, value); }
		}
		#endregion

		/// <summary>
		/// Computed on every read and not marked [DataMember]. Because the class uses DataContract,
		/// this value is therefore not serialized, and a client must recompute it from
		/// InstanceState.
		/// </summary>
		public string InstanceStateName
		{
			get
			{
				// Starting with an empty string makes any failure below yield "" instead of null
				// or an exception. Bindings that read this property therefore always get a string.
				var result = string.Empty;	
				try
				{
					// Casting an int to an enum never throws in C#, even for a value the enum does
					// not define. Any exception comes from the display-name lookup, and the empty
					// catch turns it into the empty result.
					var typedStateValue = (DordaDor.Core.DomainEntity.InstanceStateTypes) InstanceState;
					result = typedStateValue.GetDisplayName();
				}
				catch
				{

				}
				return result;
			}
		}

		#region methods

		/// <summary>
		/// A null em throws ArgumentNullException with no parameter name. trainingId is passed on
		/// unchanged, and Guid.Empty is not rejected here. ToList runs the query at once and hands
		/// the caller a materialized list it can modify without touching the manager's query.
		/// </summary>
		public static IList<ViewTrainingVersions> GetTrainingVerionsByTraining(DomainModelEntityManager em, Guid trainingId)
		{
			if (em == null ) {
				throw new ArgumentNullException();
			}
			IList<ViewTrainingVersions> result = em.GetTrainingVersionsByTraining(trainingId).ToList();
			return result;
		}

		/// <summary>
		/// Same pattern as the lookup by training. appUserId is forwarded to the manager's query
		/// together with the curriculum version id, and neither Guid is checked here.
		/// </summary>
		public static IList<ViewTrainingVersions> GetTrainingVersionsByCurriculumVersion(DomainModelEntityManager em, Guid curriculumVersionId, Guid appUserId)
		{
			if (em == null )
			{
				throw new ArgumentNullException();
			}
			var result = em.GetTrainingVersionsByCurriculumVersion(curriculumVersionId, appUserId).ToList();
			return result;
		}

		/// <summary>
		/// Only em is checked. trainingGroupId and appUserId go straight to the manager's query,
		/// and the results are copied into a new list.
		/// </summary>
		public static IList<ViewTrainingVersions> GetTrainingVersionsByTrainingGroup(DomainModelEntityManager em, Guid trainingGroupId, Guid appUserId)
		{
			if (em == null)
			{
				throw new ArgumentNullException();
			}
			var result = em.GetTrainingVersionsByTrainingGroup(trainingGroupId, appUserId).ToList();
			return result;
		}

		
		/// <summary>
		/// Both em and user must be non-null, and the exception names neither. Only user.InternalId
		/// is passed on. searchString and searchExpire are forwarded without checks, so how a null
		/// or empty search string behaves is up to the manager's query.
		/// </summary>
		public static IList<ViewTrainingVersions> SearchTrainingVersionsByUser(DomainModelEntityManager em, AppUser user, string searchString, bool searchExpire)
		{
			if (em == null || user == null)
			{
				throw new ArgumentNullException();
			}
			var result = em.SearchTrainingVersionsByUser(user.InternalId, searchString, searchExpire).ToList();
			return result;
		}
		
		/// <summary>
		/// Works purely in memory over the given rows and never touches an EntityManager. An empty
		/// sequence, or one where no row's window overlaps range, returns null rather than
		/// throwing.
		/// </summary>
		public static ViewTrainingVersions GetLatestVersion(IEnumerable<ViewTrainingVersions> versions, TimeRange range)
		{
			if (versions == null)
			{
				throw new ArgumentNullException(nameof(versions));
			} 
			if (range == null)
			{
				throw new ArgumentNullException(nameof(range));
			}
			// Each row gets a TimeRange built from its own EffectiveFrom and EffectiveTo. Rows
			// whose range does not overlap the requested one are dropped, and the rest are sorted
			// with the latest EffectiveFrom first. For example, take version A valid from day 1 to
			// day 10, version B from day 5 to day 20, and a requested range of day 8 to day 9. If
			// Overlaps reports both, B is returned because its start is later. OrderByDescending
			// is stable, so when two rows share an EffectiveFrom, the one earlier in the input
			// wins.
			var latestVersion = versions
				.Select(tv => new {tv, tvRange = new TimeRange(tv.EffectiveFrom, tv.EffectiveTo)})
				.Where(a => a.tvRange.Overlaps(range))
				.OrderByDescending(a => a.tv.EffectiveFrom)
				.Select(a => a.tv)
				.FirstOrDefault();
			return latestVersion;
		}

		/// <summary>
		/// Both arguments must be non-null. An empty id list is not rejected and is passed on to
		/// the stored-procedure query object.
		/// </summary>
		public static IList<ViewTrainingVersions> GetViewTrainingVersionsByTrainingVersionIds(DomainModelEntityManager em, IList<Guid> trainingVersionIds)
		{
			if (em == null || trainingVersionIds == null)
			{
				throw new ArgumentNullException();
			}
			// Created up front so the method still returns an empty list, not null, when the query
			// below throws the caught exception.
			var result = new List<ViewTrainingVersions>();
			// The SPQueryDisposable is built from the manager, the ids and the TrainingVersion
			// entity type, and its Instance supplies the id that the view query filters by. The
			// using block ends its lifetime right after the query, so the query must run inside
			// this block.
			using (var spQuery = new SPQueryDisposable(em,trainingVersionIds,SPQueryId.SPQueryEntityType.TrainingVersion))
			{
				try
				{
					// ToList runs inside the using block, so the results are fully read before the
					// query object is disposed. Moving the enumeration outside the block would run
					// it after disposal.
					result = em.GetViewTrainingVersionsBySPQueryId(spQuery.Instance.InternalId).ToList(); 
				}
				catch (NullReferenceException) {} //This exception happends when there are no data in the result models
			}
			// Returns either the rows read by the query or the empty list from above when the
			// NullReferenceException was caught.
			return result; 
		}
		#endregion
	}
}
