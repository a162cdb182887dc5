/*
 * Defines the Appointment entity on a DevForce (IdeaBlade) entity model. Static property metadata
 * backs every mapped column and navigation, and the public properties read and write through it.
 * Helper methods create appointments, copy them, and attach training versions, employees and
 * trainers. They also load the appointments that overlap a time range, together with their related
 * rows. Interceptors snap all-day appointments to configured hours and hide inactive rows in the
 * four navigation lists, so most list reads elsewhere in the class see active entries only.
 * Deletion is soft: Status becomes Deleted. Before a save, the dates are checked and training
 * attendance may be updated; logging writes audit entries and queues messages depending on entity
 * state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.Text;
using DordaDor.Core;
using DordaDor.Security;
using DordaDor.SkillCon;

using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;

using ValidationException = DordaDor.SkillCon.ValidationException;

namespace DomainModel
{
	/// <summary>
	/// Entity definition for table 'Appointment'.
	/// </summary>
	[DataContract(IsReference = true)]
	[DefaultEntitySetName("DataModelSkillConContext.Appointments")]

	[DataSourceKeyName("DataModelSkillConContext")]
	public partial class Appointment : BaseEntity
	{
		#region ...[PathFor]...
		/// <summary>
		/// Evaluates for the Path string expression for the provided instance expression.
		/// </summary>
		/// <param name="expr">Lambda expression for entry.</param>
		/// <returns>Path string or expression of the provided instance</returns>
		public static string PathFor(Expression<Func<Appointment, object>> expr) {
			// Turns a lambda such as a => a.TrainingVersions into its property path string. The
			// Include calls in GetAppointments build dotted paths by joining two of these results
			// with a period, so a path over two hops is built from two one-hop paths.
			return PropertyPath.For<Appointment>(expr);
		}

		#endregion // PathFor

		#region ...[PropertyMetadata]...
		/// <summary>
		/// Internal class to statically cache data entity properties metadata.
		/// </summary>
		public class PropertyMetadata
		{
			#region ...[Fields]...
			/// <summary>
			/// Backing field for entity property InternalId.
			/// </summary>
			public static readonly DataEntityProperty<Appointment, System.Guid> InternalId;
			/// <summary>
			/// Backing field for entity property StartDateTime.
			/// </summary>
			public static readonly DataEntityProperty<Appointment, System.DateTime> StartDateTime;
			/// <summary>
			/// Backing field for entity property EndDateTime.
			/// </summary>
			public static readonly DataEntityProperty<Appointment, System.DateTime> EndDateTime;
			/// <summary>
			/// Backing field for entity property IsAllDay.
			/// </summary>
			public static readonly DataEntityProperty<Appointment, System.Nullable<System.Boolean>> IsAllDay;
			/// <summary>
			/// Backing field for entity property Remarks.
			/// </summary>
			public static readonly DataEntityProperty<Appointment, System.String> Remarks;
			/// <summary>
			/// Backing field for entity property Trainers.
			/// </summary>
			public static readonly DataEntityProperty<Appointment, System.String> Trainers;
			/// <summary>
			/// Backing field for entity property RowVersion.
			/// </summary>
			public static readonly DataEntityProperty<Appointment, System.Int32> RowVersion;
			/// <summary>
			/// Backing field for entity property Status.
			/// </summary>
			public static readonly DataEntityProperty<Appointment, System.Int32> Status;
			/// <summary>
			/// Backing field for entity property CreatedBy.
			/// </summary>
			public static readonly DataEntityProperty<Appointment, System.String> CreatedBy;
			/// <summary>
			/// Backing field for entity property CreatedOn.
			/// </summary>
			public static readonly DataEntityProperty<Appointment, System.Nullable<System.DateTime>> CreatedOn;
			/// <summary>
			/// Backing field for entity property LastModifiedBy.
			/// </summary>
			public static readonly DataEntityProperty<Appointment, System.String> LastModifiedBy;
			/// <summary>
			/// Backing field for entity property LastModifiedOn.
			/// </summary>
			public static readonly DataEntityProperty<Appointment, System.Nullable<System.DateTime>> LastModifiedOn;
			/// <summary>
			/// Backing field for entity property CreatedByEmployee.
			/// </summary>
			public static readonly DataEntityProperty<Appointment, System.String> CreatedByEmployee;
			/// <summary>
			/// Backing field for entity property LastModifiedByEmployee.
			/// </summary>
			public static readonly DataEntityProperty<Appointment, System.String> LastModifiedByEmployee;
			/// <summary>
			/// Backing field for entity property ResponsiblePersonId.
			/// </summary>
			public static readonly DataEntityProperty<Appointment, System.Nullable<System.Guid>> ResponsiblePersonId;
			/// <summary>
			/// Backing field for entity property ResponsiblePerson.
			/// </summary>
			public static readonly NavigationScalarEntityProperty<Appointment, Person> ResponsiblePerson;
			/// <summary>
			/// Backing field for entity property Locations.
			/// </summary>
			public static readonly NavigationListEntityProperty<Appointment, Location> Locations; 
			/// <summary>
			/// Backing field for entity property RelAppointmentTrainers.
			/// </summary>
			public static readonly NavigationListEntityProperty<Appointment, RelAppointmentTrainer> RelAppointmentTrainers; 
			/// <summary>
			/// Backing field for entity property TrainingVersions.
			/// </summary>
			public static readonly NavigationListEntityProperty<Appointment, RelAppointmentTrainingVersion> TrainingVersions; 
			/// <summary>
			/// Backing field for entity property Employees.
			/// </summary>
			public static readonly NavigationListEntityProperty<Appointment, RelAppointmentEmployee> Employees; 
			#endregion

			/// <summary>
			/// Builds one descriptor per mapped property, once per type. In the data properties,
			/// the first flag is true exactly for the nullable columns (strings and Nullable
			/// types). The second flag is true only for InternalId, the [Key] property. RowVersion
			/// alone gets AutoIncrement concurrency. ResponsiblePersonId names ResponsiblePerson as
			/// its related navigation. Each navigation descriptor names its foreign-key association
			/// and a query direction.
			/// </summary>
			static PropertyMetadata() {
				InternalId = new DataEntityProperty<Appointment, System.Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
				StartDateTime = new DataEntityProperty<Appointment, System.DateTime>("StartDateTime", false, false, ConcurrencyStrategy.None, false, null, true);
				EndDateTime = new DataEntityProperty<Appointment, System.DateTime>("EndDateTime", false, false, ConcurrencyStrategy.None, false, null, true);
				IsAllDay = new DataEntityProperty<Appointment, System.Nullable<System.Boolean>>("IsAllDay", true, false, ConcurrencyStrategy.None, false, null, true);
				Remarks = new DataEntityProperty<Appointment, System.String>("Remarks", true, false, ConcurrencyStrategy.None, false, null, true);
				Trainers = new DataEntityProperty<Appointment, System.String>("Trainers", true, false, ConcurrencyStrategy.None, false, null, true);
				RowVersion = new DataEntityProperty<Appointment, System.Int32>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
				Status = new DataEntityProperty<Appointment, System.Int32>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
				CreatedBy = new DataEntityProperty<Appointment, System.String>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
				CreatedOn = new DataEntityProperty<Appointment, System.Nullable<System.DateTime>>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
				LastModifiedBy = new DataEntityProperty<Appointment, System.String>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
				LastModifiedOn = new DataEntityProperty<Appointment, System.Nullable<System.DateTime>>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
				CreatedByEmployee = new DataEntityProperty<Appointment, System.String>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
				LastModifiedByEmployee = new DataEntityProperty<Appointment, System.String>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
				ResponsiblePersonId = new DataEntityProperty<Appointment, System.Nullable<System.Guid>>("ResponsiblePersonId", true, false, ConcurrencyStrategy.None, false, "ResponsiblePerson", true);
				// The single-valued navigation queries toward Role2 of its association, while the
				// four list navigations query toward Role1 of theirs.
				ResponsiblePerson = new NavigationScalarEntityProperty<Appointment, Person>("ResponsiblePerson", true, "FK_Appointment_ResponsiblePerson", QueryDirection.ToRole2, true);
				Locations = new NavigationListEntityProperty<Appointment, Location>("Locations", true, "FK_Location_Appointments", QueryDirection.ToRole1, false, true);
				RelAppointmentTrainers = new NavigationListEntityProperty<Appointment, RelAppointmentTrainer>("RelAppointmentTrainers", true, "FK_RelAppointmentTrainers_Appointments", QueryDirection.ToRole1, false, true);
				TrainingVersions = new NavigationListEntityProperty<Appointment, RelAppointmentTrainingVersion>("TrainingVersions", true, "FK_RelAppointmentTrainingVersion_Appointment", QueryDirection.ToRole1, false, true);
				Employees = new NavigationListEntityProperty<Appointment, RelAppointmentEmployee>("Employees", true, "FK_RelAppointmentEmployee_Appointment", QueryDirection.ToRole1, false, true);
			}
		}
		#endregion

		#region ...[EntityPropertyNames]...
		/// <summary>
		/// Names of the entity properties.
		/// </summary>
		public new class EntityPropertyNames : Entity.EntityPropertyNames
		{
			/// <summary>
			/// String constants equal to the property names, usable where a compile-time constant
			/// is required, such as attribute arguments. They must stay in step with the names
			/// given to the descriptors in PropertyMetadata, since both identify the same
			/// properties.
			/// </summary>
			public const string InternalId = "InternalId";
			public const string StartDateTime = "StartDateTime";
			public const string EndDateTime = "EndDateTime";
			public const string IsAllDay = "IsAllDay";
			public const string Remarks = "Remarks";
			public const string Trainers = "Trainers";
			public const string RowVersion = "RowVersion";
			public const string Status = "Status";
			public const string CreatedBy = "CreatedBy";
			public const string CreatedOn = "CreatedOn";
			public const string LastModifiedBy = "LastModifiedBy";
			public const string LastModifiedOn = "LastModifiedOn";
			public const string CreatedByEmployee = "CreatedByEmployee";
			public const string LastModifiedByEmployee = "LastModifiedByEmployee";
			public const string ResponsiblePersonId = "ResponsiblePersonId";
			public const string ResponsiblePerson = "ResponsiblePerson";
			public const string Locations = "Locations";
			public const string RelAppointmentTrainers = "RelAppointmentTrainers";
			public const string TrainingVersions = "TrainingVersions";
			public const string Employees = "Employees";
		}
		#endregion

		#region ...[CheckQualificationResult]...
		/// <summary>
		/// Result entry of the qualification check for an attendant.
		/// </summary>
		public struct CheckQualificationResult
		{
			/// <summary>
			/// Read-only pair set only through the constructor. CheckQualifications creates one of
			/// these per unmet dependency, holding the attendant's full name and the formatted
			/// warning text for that dependency.
			/// </summary>
			private string m_AttendantFullName;
			private string m_Message;

			public string AttendantFullName {
				get { return m_AttendantFullName; }
			}

			public string Message {
				get { return m_Message; }
			}

			public CheckQualificationResult(string attendantFullName, string message) {
				m_AttendantFullName = attendantFullName;
				m_Message = message;
			}
		}
		#endregion

		#region ...[Properties]...
		/// <summary>Gets or sets the value for InternalId.</summary>
		[Editable(true), Display(Name="InternalId", AutoGenerateField=true)]
		[RequiredValueVerifier(ErrorMessageResourceName="Appointment_InternalId")]
		[Key]
		[DataMember, Bindable(true, BindingDirection.TwoWay)]
		public System.Guid InternalId {
			// Each scalar property delegates to its PropertyMetadata descriptor. The descriptor
			// reads or stores the value in the entity and runs any registered interceptors, such
			// as the AfterSet methods further down for IsAllDay, StartDateTime and EndDateTime.
			get { return PropertyMetadata.InternalId.GetValue(this); }
			set { PropertyMetadata.InternalId.SetValue(this, value); }
		}

		/// <summary>Gets or sets the value for StartDateTime.</summary>
		[Editable(true), Display(Name="StartDateTime", AutoGenerateField=true)]
		[RequiredValueVerifier(ErrorMessageResourceName="Appointment_StartDateTime")]
		[DataMember, Bindable(true, BindingDirection.TwoWay)]
		public System.DateTime StartDateTime {
			get { return PropertyMetadata.StartDateTime.GetValue(this); }
			set { PropertyMetadata.StartDateTime.SetValue(this, value); }
		}

		/// <summary>Gets or sets the value for EndDateTime.</summary>
		[Editable(true), Display(Name="EndDateTime", AutoGenerateField=true)]
		[RequiredValueVerifier(ErrorMessageResourceName="Appointment_EndDateTime")]
		[DataMember, Bindable(true, BindingDirection.TwoWay)]
		public System.DateTime EndDateTime {
			get { return PropertyMetadata.EndDateTime.GetValue(this); }
			set { PropertyMetadata.EndDateTime.SetValue(this, value); }
		}

		/// <summary>Gets or sets the value for IsAllDay.</summary>
		[Editable(true), Display(Name="IsAllDay", AutoGenerateField=true)]
		[DataMember, Bindable(true, BindingDirection.TwoWay)]
		public System.Nullable<System.Boolean> IsAllDay {
			get { return PropertyMetadata.IsAllDay.GetValue(this); }
			set { PropertyMetadata.IsAllDay.SetValue(this, value); }
		}

		/// <summary>Gets or sets the value for Remarks.</summary>
		[Editable(true), Display(Name="Remarks", AutoGenerateField=true)]
		[StringLengthVerifier(MaxValue=1000, IsRequired=false, ErrorMessageResourceName="Appointment_Remarks")]
		[DataMember, Bindable(true, BindingDirection.TwoWay)]
		public System.String Remarks {
			get { return PropertyMetadata.Remarks.GetValue(this); }
			set { PropertyMetadata.Remarks.SetValue(this, value); }
		}

		/// <summary>Gets or sets the value for Trainers.</summary>
		[Editable(true), Display(Name="Trainers", AutoGenerateField=true)]
		[StringLengthVerifier(MaxValue=1000, IsRequired=false, ErrorMessageResourceName="Appointment_Trainers")]
		[DataMember, Bindable(true, BindingDirection.TwoWay)]
		public System.String Trainers {
			get { return PropertyMetadata.Trainers.GetValue(this); }
			set { PropertyMetadata.Trainers.SetValue(this, value); }
		}

		/// <summary>Gets or sets the value for RowVersion.</summary>
		[Editable(true), Display(Name="RowVersion", AutoGenerateField=true)]
		[ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
		[RequiredValueVerifier(ErrorMessageResourceName="Appointment_RowVersion")]
		[DataMember, Bindable(true, BindingDirection.TwoWay)]
		public System.Int32 RowVersion {
			get { return PropertyMetadata.RowVersion.GetValue(this); }
			set { PropertyMetadata.RowVersion.SetValue(this, value); }
		}

		/// <summary>Gets or sets the value for Status.</summary>
		[Editable(true), Display(Name="Status", AutoGenerateField=true)]
		[RequiredValueVerifier(ErrorMessageResourceName="Appointment_Status")]
		[DataMember, Bindable(true, BindingDirection.TwoWay)]
		public System.Int32 Status {
			get { return PropertyMetadata.Status.GetValue(this); }
			set { PropertyMetadata.Status.SetValue(this, value); }
		}

		/// <summary>Gets or sets the value for CreatedBy.</summary>
		[Editable(true), Display(Name="CreatedBy", AutoGenerateField=true)]
		[StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="Appointment_CreatedBy")]
		[DataMember, Bindable(true, BindingDirection.TwoWay)]
		public System.String CreatedBy {
			get { return PropertyMetadata.CreatedBy.GetValue(this); }
			set { PropertyMetadata.CreatedBy.SetValue(this, value); }
		}

		/// <summary>Gets or sets the value for CreatedOn.</summary>
		[Editable(true), Display(Name="CreatedOn", AutoGenerateField=true)]
		[DataMember, Bindable(true, BindingDirection.TwoWay)]
		public System.Nullable<System.DateTime> CreatedOn {
			get { return PropertyMetadata.CreatedOn.GetValue(this); }
			set { PropertyMetadata.CreatedOn.SetValue(this, value); }
		}

		/// <summary>Gets or sets the value for LastModifiedBy.</summary>
		[Editable(true), Display(Name="LastModifiedBy", AutoGenerateField=true)]
		[StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="Appointment_LastModifiedBy")]
		[DataMember, Bindable(true, BindingDirection.TwoWay)]
		public System.String LastModifiedBy {
			get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
			set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
		}

		/// <summary>Gets or sets the value for LastModifiedOn.</summary>
		[Editable(true), Display(Name="LastModifiedOn", AutoGenerateField=true)]
		[DataMember, Bindable(true, BindingDirection.TwoWay)]
		public System.Nullable<System.DateTime> LastModifiedOn {
			get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
			set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
		}

		/// <summary>Gets or sets the value for CreatedByEmployee.</summary>
		[Editable(true), Display(Name="CreatedByEmployee", AutoGenerateField=true)]
		[StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="Appointment_CreatedByEmployee")]
		[DataMember, Bindable(true, BindingDirection.TwoWay)]
		public System.String CreatedByEmployee {
			get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
			set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
		}

		/// <summary>Gets or sets the value for LastModifiedByEmployee.</summary>
		[Editable(true), Display(Name="LastModifiedByEmployee", AutoGenerateField=true)]
		[StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="Appointment_LastModifiedByEmployee")]
		[DataMember, Bindable(true, BindingDirection.TwoWay)]
		public System.String LastModifiedByEmployee {
			get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
			set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
		}

		/// <summary>Gets or sets the value for ResponsiblePersonId.</summary>
		[Editable(true), Display(Name="ResponsiblePersonId", AutoGenerateField=false)]
		[DataMember, Bindable(false)]
		public System.Nullable<System.Guid> ResponsiblePersonId {
			// Foreign key paired with the ResponsiblePerson navigation. Create fills the
			// responsible person through the navigation, not by writing this id directly.
			get { return PropertyMetadata.ResponsiblePersonId.GetValue(this); }
			set { PropertyMetadata.ResponsiblePersonId.SetValue(this, value); }
		}

		/// <summary>Gets the entity for ResponsiblePerson.</summary>
		[Display(Name="ResponsiblePerson", AutoGenerateField=false)]
		[DataMember, Bindable(false)]
		public Person ResponsiblePerson {
			// Create assigns this from the current user's linked Person. GetOrganizerEmailAddress
			// reads it first when it picks an organizer email.
			get { return PropertyMetadata.ResponsiblePerson.GetValue(this); }
			set { PropertyMetadata.ResponsiblePerson.SetValue(this, value); }
		}

		/// <summary>Gets the entity list for Locations.</summary>
		[Display(Name="Locations", AutoGenerateField=false)]
		[DataMember, Bindable(false)]
		public RelatedEntityList<Location > Locations 
		{
			// Reads pass through the AfterGet("Locations") interceptor below, so callers get only
			// locations that BaseEntity.IsActive accepts.
			get { return PropertyMetadata.Locations.GetValue(this); }
		}

		/// <summary>Gets the entity list for RelAppointmentTrainers.</summary>
		[Display(Name="RelAppointmentTrainers", AutoGenerateField=false)]
		[DataMember, Bindable(false)]
		public RelatedEntityList<RelAppointmentTrainer > RelAppointmentTrainers 
		{
			// Filtered to active relations by the AfterGet("RelAppointmentTrainers") interceptor.
			// AssignTrainer, RemoveTrainer and GetAssignedTrainers all see only these.
			get { return PropertyMetadata.RelAppointmentTrainers.GetValue(this); }
		}

		/// <summary>Gets the entity list for TrainingVersions.</summary>
		[Display(Name="TrainingVersions", AutoGenerateField=false)]
		[DataMember, Bindable(false)]
		public RelatedEntityList<RelAppointmentTrainingVersion > TrainingVersions 
		{
			// Filtered to active relations by AfterGetTrainingVersions. When the list comes back
			// empty, that interceptor also queries the manager for this appointment's relations.
			get { return PropertyMetadata.TrainingVersions.GetValue(this); }
		}

		/// <summary>Gets the entity list for Employees.</summary>
		[Display(Name="Employees", AutoGenerateField=false)]
		[DataMember, Bindable(false)]
		public RelatedEntityList<RelAppointmentEmployee > Employees 
		{
			// Filtered to active relations by AfterGetEmployees. That interceptor passes an empty
			// list through without filtering.
			get { return PropertyMetadata.Employees.GetValue(this); }
		}

		public Location AppointmentLocation
		{
			get 
			{
				// Picks the first location whose Status equals Location's Active value, or null
				// when there is none. AppointmentLocationGetOrCreateIfNotFound and CreateFrom
				// build on this.
				Location eLocation = this.Locations.Where(l => l.Status == (int)Location.EntityStatus.Active).FirstOrDefault();
				return eLocation;
			}
		}	

		public bool DatesChanged {
			get {
				// A newly added appointment counts as changed, since it has no original version to
				// compare with.
				if (this.EntityAspect.EntityState == EntityState.Added)
					return true;

				// Compares each current date with its Original-version value.
				// DateTime.Equals(object) is true only for a boxed DateTime with the same value,
				// so any difference, even one tick, counts as a change.
				object dtFromDB = this.GetRawPropertyValue(PropertyMetadata.StartDateTime, EntityVersion.Original);
				if (!this.StartDateTime.Equals(dtFromDB))
					return true;

				dtFromDB = this.GetRawPropertyValue(PropertyMetadata.EndDateTime, EntityVersion.Original);
				if (!this.EndDateTime.Equals(dtFromDB))
					return true;

				// Both dates match their original values.
				return false;
			}
		}

		public bool TrainersChanged {
			get 
			{
				// A newly added appointment counts as changed here too.
				if (this.EntityAspect.EntityState == EntityState.Added)
					return true;

				DataEntityProperty<Appointment, System.String> prop = Appointment.PropertyMetadata.Trainers;
				string strFromDB = prop.GetValue(this, EntityVersion.Original);

				// Null and empty are treated as the same value, so changing null to an empty
				// string, or back, is not a change.
				if (string.IsNullOrEmpty(strFromDB) && string.IsNullOrEmpty(this.Trainers))
					return false;

				// One side empty and the other not is a change, in either direction.
				if (string.IsNullOrEmpty(strFromDB) && !string.IsNullOrEmpty(this.Trainers))
					return true;

				if (string.IsNullOrEmpty(this.Trainers) && !string.IsNullOrEmpty(strFromDB))
					return true;

				// Both sides are non-empty at this point, so this ordinal comparison never sees a
				// null Trainers.
				if (!this.Trainers.Equals(strFromDB))
					return true;

				return false;
			}
		}
		#endregion

		#region ...[HelperMethods]...
		/// <summary>
		/// Creates a new Active appointment with a fresh Guid and the given values, and adds it to
		/// the manager as the last step. The responsible person is the current user's first linked
		/// Person. That Person is re-queried by id and kept only when its Status is Active. When
		/// the user, the link or the person is missing, ResponsiblePerson stays unset.
		/// </summary>
		public static Appointment Create(
			EntityManager manager, 
			DateTime start,
			DateTime end,
			bool isAllDay,
			string remarks)
		{
			Appointment e = manager.CreateEntity<Appointment>();
			e.InternalId = Guid.NewGuid();
			e.StartDateTime = start;
			e.EndDateTime = end;
			e.IsAllDay = isAllDay;
			e.Remarks = remarks;
			AppUser loginUser = AppUser.GetCurrentUser(manager);
			if (!BaseEntity.IsNullEntity(loginUser) && !BaseEntity.IsNullEntity(loginUser.AppUserPersons.FirstOrDefault()) && !BaseEntity.IsNullEntity(loginUser.AppUserPersons.FirstOrDefault().Person)) {
				// The query filters on Status, so an inactive linked Person leaves
				// ResponsiblePerson empty rather than failing.
				Person equivalentPerson = manager.GetQuery<Person>().Where(ps => ps.InternalId.Equals(loginUser.AppUserPersons.FirstOrDefault().Person.InternalId)).Where(ps => ps.Status == (int)Person.EntityStatus.Active).FirstOrDefault();
				if (!BaseEntity.IsNullEntity(equivalentPerson))
					e.ResponsiblePerson = equivalentPerson;
			}
			e.Status = (int)Appointment.EntityStatus.Active;
			e.EntityAspect.AddToManager();
			return e;
		}

		/// <summary>
		/// Copies an appointment into a new one in the source's manager. It copies the dates, the
		/// all-day flag (null becomes false), remarks, training versions, employees, trainers and
		/// the location. Returns null for a null source. Create adds the copy to the manager before
		/// any relation is copied, and the Assign calls can throw ValidationException on
		/// duplicates.
		/// </summary>
		public static Appointment CreateFrom(Appointment source) {
			if (BaseEntity.IsNullEntity(source))
				return null;

			EntityManager manager = source.EntityAspect.EntityManager;
			Appointment tarApp = Appointment.Create(manager, source.StartDateTime, source.EndDateTime, ((source.IsAllDay.HasValue) ? source.IsAllDay.Value : false), source.Remarks);

			IList<RelAppointmentTrainingVersion> unusedCov = null;
			//create the training versions
			List<RelAppointmentTrainingVersion> usedTrainingVersions = source.TrainingVersions.OrderBy(c => c.IsCovered).ToList();
			// Rows are sorted ascending by IsCovered (for a bool, false first). An earlier
			// AssignTrainingVersion may already add relations for covered trainings. This check
			// therefore skips a version whose id the copy already holds, instead of letting the
			// duplicate check in AssignTrainingVersion throw.
			foreach (RelAppointmentTrainingVersion ratv in usedTrainingVersions) {
				if (ratv.TrainingVersionId.HasValue) {
					if (BaseEntity.IsNullEntity(tarApp.TrainingVersions.Where(c => c.TrainingVersionId.HasValue).Where(c => c.TrainingVersionId.Value.Equals(ratv.TrainingVersionId.Value)).FirstOrDefault()))
						tarApp.AssignTrainingVersion(manager, ratv.TrainingVersion, ratv.AttendanceType as AttendanceType, out unusedCov);
				} else {
					// A row without a TrainingVersionId is assigned without the pre-check.
					tarApp.AssignTrainingVersion(manager, ratv.TrainingVersion, ratv.AttendanceType as AttendanceType, out unusedCov);
				}
			}

			//create the employee-appointment relations
			foreach (RelAppointmentEmployee ae in source.Employees) {
				// Every copied attendant gets the Scheduled status type, whatever its status on
				// the source; only its comment is carried over.
				tarApp.AssignEmployee(manager, ae.Employee, AppointmentStatusType.GetScheduled(manager), ae.Comment);
			}

			//create the trainer-appointment relations
			foreach (RelAppointmentTrainer ar in source.RelAppointmentTrainers) {
				// Trainers are linked to the same Person entities as on the source.
				tarApp.AssignTrainer(manager, ar.Trainer);
			}

			//create the appointment location
			Location scrLocation = source.AppointmentLocation;
			if (!BaseEntity.IsNullEntity(scrLocation)) {
				// Reuses the copy's active location or creates an empty one. It then copies the
				// three names, the address area code, city and street, the email, and the
				// telephone area code. Other fields of the source location are left as created.
				Location tarLocation = tarApp.AppointmentLocationGetOrCreateIfNotFound();
				tarLocation.Name1 = scrLocation.Name1;
				tarLocation.Name2 = scrLocation.Name2;
				tarLocation.Name3 = scrLocation.Name3;
				tarLocation.Address.AreaCode = scrLocation.Address.AreaCode;
				tarLocation.Address.City = scrLocation.Address.City;
				tarLocation.Address.Street = scrLocation.Address.Street;
				tarLocation.EmailAddress.Email = scrLocation.EmailAddress.Email;
				tarLocation.TelephoneNumber.AreaCode = scrLocation.TelephoneNumber.AreaCode;
			}

			return tarApp;
		}


		/// <summary>
		/// Returns a deferred query for all appointments not marked Deleted. It runs when
		/// enumerated, and again on each new enumeration.
		/// </summary>
		public static IEnumerable<Appointment> GetAppointments(DomainModelEntityManager entMgr)
        {
            IEntityQuery<Appointment> qry = entMgr.Appointments.Where(a => a.Status != (int)Appointment.EntityStatus.Deleted);
            return qry;
        }

		/// <summary>
		/// Convenience overload that calls the full version and discards its three related lists.
		/// </summary>
		public static IList<Appointment> GetAppointments(DomainModelEntityManager entMgr, TimeRange timeRange)
		{
			IList<RelAppointmentTrainingVersion> outTrainingVersions;
			IList<RelAppointmentEmployee> outAttendants;
			IList<RelAppointmentTrainer> outTrainers;
			return GetAppointments(entMgr, timeRange, out outTrainingVersions, out outAttendants, out outTrainers);
		}

		/// <summary>
		/// Loads active appointments that overlap timeRange, with their training versions,
		/// trainings and employees included. It leaves out any appointment that has an active
		/// training version whose attendance type's Generic1 equals "True". The related lists come
		/// from three separate queries over the same overlap window. Each list starts empty and
		/// stays empty if its query throws ArgumentNullException. Throws ArgumentNullException when
		/// timeRange is null.
		/// </summary>
		public static IList<Appointment> GetAppointments(DomainModelEntityManager entMgr, TimeRange timeRange, out IList<RelAppointmentTrainingVersion> trainingVersions, out IList<RelAppointmentEmployee> attendants, out IList<RelAppointmentTrainer> trainers)
		{
			if (timeRange == null)
				throw new ArgumentNullException("timeRange");

			DateTime start = timeRange.Start;
			DateTime end = timeRange.End;

			// Loads cache for displayMemberPath
			Person.PathFor(p => p.Salutation);
			Person.PathFor(p => p.Title);

			// Generic1 is compared as a string against this literal in every query below.
			const string sTrue = "True";
			// The four clauses match any overlap, endpoints included: the appointment's start or
			// end inside the range, or the range's start or end inside the appointment. For a
			// 10:00–12:00 range, 11:00–11:30 matches the first clause and 09:00–10:00 the second
			// (its end equals the range start). 09:00–13:00 matches only the third, since neither
			// of its ends falls inside the range.
			IList<Appointment> outAppointments = entMgr.Appointments
				.Where(a => a.Status == (int)Appointment.EntityStatus.Active)
				.Where(a =>
				((a.StartDateTime >= start && a.StartDateTime <= end) ||
				(a.EndDateTime >= start && a.EndDateTime <= end) ||
				(start >= a.StartDateTime && start <= a.EndDateTime) ||
				(end >= a.StartDateTime && end <= a.EndDateTime)) &&
				a.TrainingVersions.Any(t => t.Status == (int)RelAppointmentTrainingVersion.EntityStatus.Active && t.AttendanceType.Generic1 == sTrue) == false)
				.Include(Appointment.PathFor(a => a.TrainingVersions))
				.Include(string.Format("{0}.{1}", Appointment.PathFor(a => a.TrainingVersions), RelAppointmentTrainingVersion.PathFor(atv => atv.TrainingVersion)))
				.Include(string.Format("{0}.{1}", Appointment.PathFor(a => a.TrainingVersions), RelAppointmentTrainingVersion.PathFor(atv => atv.TrainingVersion.Training)))
				.Include(Appointment.PathFor(a => a.Employees))
				.ToList();

			// Selects active relations whose own attendance type has a Generic1 other than "True"
			// and whose appointment overlaps the range. The appointment's Status is not part of
			// this filter. The training version and its training are included.
			trainingVersions = new List<RelAppointmentTrainingVersion>();
			try {
				var queryRatv = entMgr.GetQuery<RelAppointmentTrainingVersion>().Where(ratv => ratv.Status == (int)RelAppointmentTrainingVersion.EntityStatus.Active)
					.Where(ratv => ratv.AttendanceType.Generic1 != sTrue);
				trainingVersions = queryRatv
					.Where(r => (r.Appointment.StartDateTime >= start && r.Appointment.StartDateTime <= end) ||
						(r.Appointment.EndDateTime >= start && r.Appointment.EndDateTime <= end) ||
						(start >= r.Appointment.StartDateTime && start <= r.Appointment.EndDateTime) ||
						(end >= r.Appointment.StartDateTime && end <= r.Appointment.EndDateTime))
					.Include(RelAppointmentTrainingVersion.PathFor(ratv => ratv.TrainingVersion))
					.Include(RelAppointmentTrainingVersion.PathFor(ratv => ratv.TrainingVersion.Training))
					.ToList();
			} catch (ArgumentNullException) {
			}

			// Selects active attendant relations of overlapping appointments. It drops
			// appointments with any training version, of any status, whose attendance type's
			// Generic1 is "True". The employee, person, salutation and title are included.
			attendants = new List<RelAppointmentEmployee>();
			try {
				var queryRae = entMgr.GetQuery<RelAppointmentEmployee>().Where(rae => rae.Status == (int)RelAppointmentEmployee.EntityStatus.Active);
				attendants = queryRae
					.Where(r => r.Appointment.TrainingVersions.Any(t => t.AttendanceType.Generic1 == sTrue) == false)
					.Where(r => (r.Appointment.StartDateTime >= start && r.Appointment.StartDateTime <= end) ||
						(r.Appointment.EndDateTime >= start && r.Appointment.EndDateTime <= end) ||
						(start >= r.Appointment.StartDateTime && start <= r.Appointment.EndDateTime) ||
						(end >= r.Appointment.StartDateTime && end <= r.Appointment.EndDateTime))
					.Include(RelAppointmentEmployee.PathFor(rae => rae.Employee))
					.Include(RelAppointmentEmployee.PathFor(rae => rae.Employee.Person))
					.Include(string.Format("{0}.{1}", RelAppointmentEmployee.PathFor(rae => rae.Employee.Person), Person.PathFor(p => p.Salutation)))
					.Include(string.Format("{0}.{1}", RelAppointmentEmployee.PathFor(rae => rae.Employee.Person), Person.PathFor(p => p.Title)))
					.ToList();
			} catch (ArgumentNullException) {
			}

			// Selects active trainer relations under the same Generic1 and overlap filters as the
			// attendants, with the trainer's salutation and title included.
			trainers = new List<RelAppointmentTrainer>();
			try {
				var queryRat = entMgr.GetQuery<RelAppointmentTrainer>().Where(rat => rat.Status == (int)RelAppointmentTrainer.EntityStatus.Active);
				trainers = queryRat
					.Where(r => r.Appointment.TrainingVersions.Any(t => t.AttendanceType.Generic1 == sTrue) == false)
					.Where(r => (r.Appointment.StartDateTime >= start && r.Appointment.StartDateTime <= end) ||
						(r.Appointment.EndDateTime >= start && r.Appointment.EndDateTime <= end) ||
						(start >= r.Appointment.StartDateTime && start <= r.Appointment.EndDateTime) ||
						(end >= r.Appointment.StartDateTime && end <= r.Appointment.EndDateTime))
					.Include(RelAppointmentTrainer.PathFor(rat => rat.Trainer))
					.Include(RelAppointmentTrainer.PathFor(rat => rat.Trainer.Salutation))
					.Include(RelAppointmentTrainer.PathFor(rat => rat.Trainer.Title))
					.ToList();
			} catch (ArgumentNullException) {
			}

			return outAppointments;
		}

		/// <summary>
		/// Determines if the appointment is all day long or only for a specific time.
		/// </summary>
		/// <remarks>True if so.</remarks>
		public bool AllDayFlag {
			// A null IsAllDay reads as false. The setter stores the value through the IsAllDay
			// property, which runs AfterSetIsAllDay.
			get {
				if (!this.IsAllDay.HasValue)
					return false;

				return this.IsAllDay.Value;
			}
			set {
				this.IsAllDay = value;
			}
		}

		/// <summary>
		/// Links version to this appointment. For each child training in the version training's
		/// coverage relations, it also links that training's VersionInUse as a covered entry.
		/// appointmentVersions receives every relation created here, with the main one first.
		/// Throws ValidationException when the same TrainingVersion entity is already linked. That
		/// check compares references and sees only the active relations returned by the
		/// TrainingVersions getter.
		/// </summary>
		public void AssignTrainingVersion(EntityManager manager, TrainingVersion version, AttendanceType attendanceType, out IList<RelAppointmentTrainingVersion> appointmentVersions) {
			appointmentVersions = new List<RelAppointmentTrainingVersion>();
			RelAppointmentTrainingVersion scheduledVersion = this.TrainingVersions.Where(atv => atv.TrainingVersion == version).FirstOrDefault();
			if (scheduledVersion != null)
				throw new ValidationException(string.Format(DomainModel.Resources.ErrorMessages.SE_AppointmentAlreadyContainsTrainingVersion01, version.Title, version.Version));

			scheduledVersion = RelAppointmentTrainingVersion.Create(manager, this, version, attendanceType);
			appointmentVersions.Add(scheduledVersion);

			// Child trainings with no VersionInUse are skipped. A covered version already linked,
			// matched by InternalId, is not linked again. Each new covered relation receives the
			// covering training and the new main relation as extra arguments.
			IList<Training> coverageList = version.Training.RelCoverageChildren.Select(r => r.Child).ToList();
			foreach (Training trnCoverage in coverageList) {
				TrainingVersion coveredVersion = trnCoverage.VersionInUse;
				if (!BaseEntity.IsNullEntity(coveredVersion)) {
					RelAppointmentTrainingVersion coveredRel = this.TrainingVersions.FirstOrDefault<RelAppointmentTrainingVersion>(ratv => ratv.TrainingVersion.InternalId.Equals(coveredVersion.InternalId));
					if (BaseEntity.IsNullEntity(coveredRel)) {
						coveredRel = RelAppointmentTrainingVersion.Create(manager, this, coveredVersion, attendanceType, version.Training, scheduledVersion);
						appointmentVersions.Add(coveredRel);
					}
				}
			}
		}

		/// <summary>
		/// Checks follow-up, prerequisite and recommended training to be sure they were covered
		/// </summary>
		/// <returns>List of error messages if any</returns>
		public IList<CheckQualificationResult> CheckQualifications() {
			// For every attendant and every training version of the appointment, checks three
			// kinds of dependency of the version's training: follow-up parents, prerequisite
			// children and recommended children. A dependency is met when the appointment holds
			// some version of that training, or when the employee's latest-successful-training
			// records contain it. Otherwise a result with the attendant's name and a warning is
			// added. A dependency shared by two versions yields one result per version.
			Appointment app = this;
			List<CheckQualificationResult> list = new List<CheckQualificationResult>();
			DomainModelEntityManager entMgr = this.EntityAspect.EntityManager as DomainModelEntityManager;

			foreach (RelAppointmentEmployee rae in app.Employees) {
				Employee emp = rae.Employee;
				Person p = emp.AsOrganisationPerson;
				// Loaded once per employee and reused for every dependency check of that employee.
				IList<dwRegisterLatestSuccessfulTraining> rls = dwRegisterLatestSuccessfulTraining.GetByEmployeeId(entMgr, emp.InternalId);
				foreach (RelAppointmentTrainingVersion ratv in app.TrainingVersions) {
					Training trn = ratv.TrainingVersion.Training;
					foreach (RelFollowUp rf in trn.RelFollowUpParents) {
						Training trnDep = rf.Parent;
						// Matches by TrainingId, so any version of the dependent training in this
						// appointment satisfies the dependency.
						if (app.TrainingVersions.Where(rel => rel.TrainingVersion.TrainingId.Equals(trnDep.InternalId)).FirstOrDefault() == null) {
							// Records with a null TrainingId never satisfy a dependency.
							dwRegisterLatestSuccessfulTraining latest = rls.FirstOrDefault(reg => (reg.TrainingId != null) && reg.TrainingId.Value.Equals(trnDep.InternalId));
							if (latest == null) {
								list.Add(new CheckQualificationResult(p.FullName, string.Format(DomainModel.Resources.ErrorMessages.SW_AppointmentFollowUp, ratv.TrainingVersion.Title, trnDep.VersionInUse.Title)));
							}
						}
					}
					// Prerequisite and recommended checks use the child side of their relations,
					// whereas follow-up uses the parent side. In their messages, the dependent
					// training comes first and the appointment's version second; the follow-up
					// message has the reverse order.
					foreach (RelPreRequisite rp in trn.RelPreRequisiteChildren) {
						Training trnDep = rp.Child;
						if (app.TrainingVersions.Where(rel => rel.TrainingVersion.TrainingId.Equals(trnDep.InternalId)).FirstOrDefault() == null) {
							dwRegisterLatestSuccessfulTraining latest = rls.FirstOrDefault(reg => (reg.TrainingId != null) && reg.TrainingId.Value.Equals(trnDep.InternalId));
							if (latest == null) {
								list.Add(new CheckQualificationResult(p.FullName, string.Format(DomainModel.Resources.ErrorMessages.SW_AppointmentPrerequisite, trnDep.VersionInUse.Title, ratv.TrainingVersion.Title)));
							}
						}
					}
					foreach (RelRecommended rr in trn.RelRecommendedChildren) {
						Training trnDep = rr.Child;
						if (app.TrainingVersions.Where(rel => rel.TrainingVersion.TrainingId.Equals(trnDep.InternalId)).FirstOrDefault() == null) {
							dwRegisterLatestSuccessfulTraining latest = rls.FirstOrDefault(reg => (reg.TrainingId != null) && reg.TrainingId.Value.Equals(trnDep.InternalId));
							if (latest == null) {
								list.Add(new CheckQualificationResult(p.FullName, string.Format(DomainModel.Resources.ErrorMessages.SW_AppointmentRecommended, trnDep.VersionInUse.Title, ratv.TrainingVersion.Title)));
							}
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Overload that links the employee with no comment.
		/// </summary>
		public RelAppointmentEmployee AssignEmployee(EntityManager manager, Employee emp, AppointmentStatusType statusCode) {
			return AssignEmployee(manager, emp, statusCode, null);
		}

		/// <summary>
		/// Throws ValidationException when the same Employee entity is already linked through an
		/// active relation, since the Employees getter hides inactive ones. Otherwise it creates
		/// the relation and returns it.
		/// </summary>
		public RelAppointmentEmployee AssignEmployee(EntityManager manager, Employee emp, AppointmentStatusType statusCode, string comment) {
			RelAppointmentEmployee rel = this.Employees.Where(ae => ae.Employee == emp).FirstOrDefault();
			if (rel != null)
				throw new ValidationException(DomainModel.Resources.ErrorMessages.SE_AppointmentAlreadyContainsEmployee);

			rel = RelAppointmentEmployee.Create(manager, this, emp, statusCode, comment);
			return rel;
		}

		/// <summary>
		/// Uses the same duplicate rule as AssignEmployee, applied by Person reference among active
		/// trainer relations. The Trainers text is not changed here; RefreshTrainers rebuilds it.
		/// </summary>
		public RelAppointmentTrainer AssignTrainer(EntityManager manager, Person trainer) {
			RelAppointmentTrainer rel = this.RelAppointmentTrainers.Where(r => r.Trainer == trainer).FirstOrDefault();
			if (rel != null)
				throw new ValidationException(DomainModel.Resources.ErrorMessages.SE_AppointmentAlreadyContainsTrainer);

			rel = RelAppointmentTrainer.Create(manager, this, trainer);
			return rel;
		}

		/// <summary>
		/// Deletes the active relation for this trainer and throws ValidationException when there
		/// is none.
		/// </summary>
		public void RemoveTrainer(Person trainer) {
			RelAppointmentTrainer rel = this.RelAppointmentTrainers.Where(r => r.Trainer == trainer).FirstOrDefault();
			if (rel == null)
				throw new ValidationException(DomainModel.Resources.ErrorMessages.SE_AppointmentDoesNotContainsTrainer);
			rel.EntityAspect.Delete();
		}

		/// <summary>
		/// Returns the Person of each active trainer relation, in list order.
		/// </summary>
		public IList<Person> GetAssignedTrainers() {
			IList<Person> pers = this.RelAppointmentTrainers.Select(rel => rel.Trainer).ToList();
			return pers;
		}

		/// <summary>
		/// Rebuilds the Trainers text from the active trainer relations, joining full names with "
		/// | ".
		/// </summary>
		public void RefreshTrainers() {
			IList<Person> pers = GetAssignedTrainers();
			StringBuilder strBld = new StringBuilder();
			foreach (Person p in pers) {
				strBld.AppendFormat("{0} | ", p.FullName);
			}
			string trainers = string.Empty;
			// Each name adds a three-character " | " separator, and the last one is cut off. For
			// "A" and "B" the builder holds "A | B | " and the result is "A | B". With no
			// trainers, or a single empty name, the length is at most 3 and the result stays
			// empty.
			if (strBld.Length > 3)
				trainers = strBld.ToString(0, strBld.Length - 3);

			// Writes only when the text differs, so an unchanged list leaves the property
			// untouched. A null Trainers does differ from the empty string and is replaced by it.
			if (trainers.Equals(this.Trainers))
				return;

			this.Trainers = trainers;
		}
		#endregion

		#region ...Status...
		/// <summary>
		/// Status is stored as an int and cast directly to BaseEntity.EntityStatus. OnLogAction
		/// relies on this to detect the soft deletion set by Delete.
		/// </summary>
		public override BaseEntity.EntityStatus GetEntityStatus() {
			BaseEntity.EntityStatus s = (BaseEntity.EntityStatus)this.Status;
			return s;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Tries the responsible person's email first, then the email of the first active location.
		/// It returns the first address that EmailConfig.CheckValidEmailAddress accepts. When no
		/// person or email exists, the empty starting value is what gets checked. Throws
		/// SkillConException when neither source yields a valid address.
		/// </summary>
		public string GetOrganizerEmailAddress() {
			//find who is responsible and return proper address
			string email = string.Empty;
			if (!BaseEntity.IsNullEntity(this.ResponsiblePerson)) {
				EmailAddress emailAddress = this.ResponsiblePerson.GetEmailAddress();
				if (!BaseEntity.IsNullEntity(emailAddress))
					email = emailAddress.Email;
			}
			if (EmailConfig.CheckValidEmailAddress(email))
				return email;

			//if not, try mentioned locations
			Location loc = this.Locations.FirstOrDefault();
			if (!BaseEntity.IsNullEntity(loc) && !BaseEntity.IsNullEntity(loc.EmailAddress))
				email = loc.EmailAddress.Email;

			if (EmailConfig.CheckValidEmailAddress(email))
				return email;

			throw new SkillConException(DomainModel.Resources.ErrorMessages.SE_SystemCouldNotFindValidOrganizerEmail);
		}
		#endregion

		#region ...[OnDelete]...
		/// <summary>
		/// Soft delete. Related training versions, attendants and locations are deleted through
		/// their own aspects. The appointment itself stays, and only its Status becomes Deleted.
		/// The lists come through the filtering getters, so only active relations are reached; the
		/// FirstOrDefault checks skip empty lists. OnLogAction later sees this appointment as
		/// Modified with a Deleted status.
		/// </summary>
		protected override void Delete() {
			if (this.TrainingVersions != null && this.TrainingVersions.FirstOrDefault() != null) {
				foreach (RelAppointmentTrainingVersion trainingVersion in this.TrainingVersions) {
					trainingVersion.EntityAspect.Delete();
				}
			}

			if (this.Employees != null && this.Employees.FirstOrDefault() != null) {
				foreach (RelAppointmentEmployee attendant in this.Employees) {
					attendant.EntityAspect.Delete();
				}
			}

			if (this.Locations != null && this.Locations.FirstOrDefault() != null) {
				foreach (Location loc in this.Locations) {
					loc.EntityAspect.Delete();
				}
			}
			this.Status = (int)EntityStatus.Deleted;
		}
		#endregion

		#region ...[Logging]...
		/// <summary>
		/// Chooses the audit entries and queued messages from the entity state at save time. Both
		/// the Added and the ordinary Modified paths can queue the attendance update and the
		/// trainer-updated message.
		/// </summary>
		protected override void OnLogAction(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp) {
			EntityState es = this.EntityAspect.EntityState;
			switch (es) {
				// A new appointment gets a Created audit entry with its details, a queued
				// attendance-update message and the trainer-updated message.
				case EntityState.Added:
					AuditTrailLogger l1 = new AuditTrailLogger(em);
					DomainModelAuditTrail.auAction action = l1.LogAction(AuditActionCategoryID.Appointment, AuditActionID.Created, this, null, null, user.Name, dateTimeStamp);
					AddLogDetail(em, action);

					this.EnqueueMessageType<DomainModel.MessageTypes.UpdateTrainingAttendanceAppointment>(new DomainModel.MessageTypes.UpdateTrainingAttendanceAppointment(user.Name, dateTimeStamp, this.InternalId, this.GetType().Name, this.ToString(), DomainModel.MessageTypes.BaseEntityMessageExecutable.MessageExecutionStrategy.Queued, user.UserId));
					this.EnqueueMessageNRtDW(new DordaDor.Core.MessageQueue.BaseProxyMessage(user.Name, dateTimeStamp, this.InternalId, this.GetType().Name, this.ToString(), user.UserId, "SkillConNRtDWMessageTypes.AppointmentTrainerUpdated"));
					break;
				case EntityState.Modified:
					// A Deleted status comes from Delete, which leaves the entity Modified rather
					// than Deleted. This branch logs a Deleted audit entry with details and stops
					// before the edit logging.
					if (this.GetEntityStatus() == EntityStatus.Deleted) {
						//appointment was deleted, send only "Deleted" message
						AuditTrailLogger l3 = new AuditTrailLogger(em);
						DomainModelAuditTrail.auAction actiondel = l3.LogAction(AuditActionCategoryID.Appointment, AuditActionID.Deleted, this, null, null, user.Name, dateTimeStamp);
						AddLogDetail(em, actiondel);

						this.EnqueueMessageNRtDW(new DordaDor.Core.MessageQueue.BaseProxyMessage(user.Name, dateTimeStamp, this.InternalId, this.GetType().Name, this.ToString(), user.UserId, "SkillConNRtDWMessageTypes.AppointmentTrainerDeleted"));
						break;
					}
					// For ordinary edits, each message is queued only when its part differs from
					// the original values: the dates for the attendance update, and the Trainers
					// text for the trainer message.
					OnLogDataEdited(em, user, dateTimeStamp, AuditActionCategoryID.Appointment, null);

					if (this.DatesChanged) {
						this.EnqueueMessageType<DomainModel.MessageTypes.UpdateTrainingAttendanceAppointment>(new DomainModel.MessageTypes.UpdateTrainingAttendanceAppointment(user.Name, dateTimeStamp, this.InternalId, this.GetType().Name, this.ToString(), DomainModel.MessageTypes.BaseEntityMessageExecutable.MessageExecutionStrategy.Queued, user.UserId));
					}
					if (this.TrainersChanged)
						this.EnqueueMessageNRtDW(new DordaDor.Core.MessageQueue.BaseProxyMessage(user.Name, dateTimeStamp, this.InternalId, this.GetType().Name, this.ToString(), user.UserId, "SkillConNRtDWMessageTypes.AppointmentTrainerUpdated"));

					break;
				// Physical deletion of an appointment is not supported here; Delete changes Status
				// only.
				case EntityState.Deleted:
					throw new System.NotSupportedException();
			}
		}

		/// <summary>
		/// Adds the creation or deletion details. Dates are formatted as date only for all-day
		/// appointments and as date and time otherwise. IsAllDay is logged only when true, and
		/// Remarks and Trainers only when non-empty. Each detail is passed a null old value.
		/// </summary>
		private void AddLogDetail(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, DomainModelAuditTrail.auAction auAct) {
			bool allDay = (IsAllDay.HasValue) ? IsAllDay.Value : false;
			string sStart = (allDay) ? DordaDor.Core.DateTimeHelper.ToShortDateString(this.StartDateTime) : DordaDor.Core.DateTimeHelper.ToShortDateTimeString(this.StartDateTime);
			string sEnd = (allDay) ? DordaDor.Core.DateTimeHelper.ToShortDateString(this.EndDateTime) : DordaDor.Core.DateTimeHelper.ToShortDateTimeString(this.EndDateTime);
			auAct.AddDetail(em, Appointment.PathFor(a => a.StartDateTime), null, sStart);
			auAct.AddDetail(em, Appointment.PathFor(a => a.EndDateTime), null, sEnd);
			if (allDay)
				auAct.AddDetail(em, Appointment.PathFor(a => a.IsAllDay), null, allDay);
			if (!string.IsNullOrEmpty(this.Remarks))
				auAct.AddDetail(em, Appointment.PathFor(a => a.Remarks), null, this.Remarks);
			if (!string.IsNullOrEmpty(Trainers))
				auAct.AddDetail(em, Appointment.PathFor(a => a.Trainers), null, Trainers);
		}
		#endregion

		#region ...[NExTMessageService]...

		/// <summary>
		/// Returns null when the settings are absent or have no MessageProcessorEndpoint; otherwise
		/// it returns a new processor trigger for that endpoint.
		/// </summary>
		protected override DordaDor.Core.MessageTrigger.BaseMessageTrigger OnGetTrigger() {
			if ((SkillConConfig.Settings == null) || string.IsNullOrEmpty(SkillConConfig.Settings.MessageProcessorEndpoint))
				return null;

			DordaDor.Core.MessageTrigger.BaseMessageTrigger trig = new DomainModel.MessageProcessing.MessageProcessorTrigger(SkillConConfig.Settings.MessageProcessorEndpoint);
			return trig;
		}
		#endregion

		#region ...[Interceptors]...

		#region ...[IsAllDay]...

		/// <summary>
		/// When IsAllDay is set to true on an entity that has a manager, moves both dates to the
		/// configured full-day start and end hours of their own days. Only the Hour of each
		/// configured time is used: with a start hour of 8, a start at 14:20 becomes 08:00 on the
		/// same day, and configured minutes are dropped. Empty or maximum dates are left alone.
		/// Setting false or null changes nothing. SetValueRaw writes past the property setter, so
		/// the date interceptors are not re-entered.
		/// </summary>
		[IdeaBlade.Core.AfterSet("IsAllDay")]
		public void AfterSetIsAllDay(DataEntityPropertySetInterceptorArgs<Appointment, System.Nullable<bool>> args) {
			if ((args == null) || (args.Value == null) || (!args.Value.HasValue) || (this.EntityAspect.EntityManager == null))
				return;

			if (args.Value.Value == true) {
				if (!Defines.IsEmptyDate(this.StartDateTime.Date) && !Defines.IsMaxDate(this.StartDateTime.Date))
					EntityAspect.SetValueRaw(PropertyMetadata.StartDateTime, this.StartDateTime.Date.AddHours(SysConfig.GetFullDayApptStartTime(this.EntityAspect.EntityManager).Hour));

				if (!Defines.IsEmptyDate(this.EndDateTime.Date) && !Defines.IsMaxDate(this.EndDateTime.Date))
					EntityAspect.SetValueRaw(PropertyMetadata.EndDateTime, this.EndDateTime.Date.AddHours(SysConfig.GetFullDayApptEndTime(this.EntityAspect.EntityManager).Hour));
			}
		}
		#endregion

		#region ...[StartDateTime]...

		/// <summary>
		/// For an all-day appointment, the value just set is moved to the configured start hour of
		/// its date. When the appointment is not all-day, the value stays as set.
		/// </summary>
		[IdeaBlade.Core.AfterSet("StartDateTime")]
		public void AfterSetStartDateTime(DataEntityPropertySetInterceptorArgs<Appointment, System.DateTime> args) {
			if ((args == null) || (this.EntityAspect.EntityManager == null))
				return;

			if ((this.IsAllDay.HasValue) && (this.IsAllDay.Value == true)) {
				if (!Defines.IsEmptyDate(args.Value.Date) && !Defines.IsMaxDate(args.Value.Date))
					EntityAspect.SetValueRaw(PropertyMetadata.StartDateTime, args.Value.Date.AddHours(SysConfig.GetFullDayApptStartTime(this.EntityAspect.EntityManager).Hour));
			}
		}
		#endregion

		#region ...[EndDateTime]...

		/// <summary>
		/// Applies the same rule as AfterSetStartDateTime, using the configured end hour.
		/// </summary>
		[IdeaBlade.Core.AfterSet("EndDateTime")]
		public void AfterSetEndDateTime(DataEntityPropertySetInterceptorArgs<Appointment, System.DateTime> args) {
			if ((args == null) || (this.EntityAspect.EntityManager == null))
				return;

			if ((this.IsAllDay.HasValue) && (this.IsAllDay.Value == true)) {
				if (!Defines.IsEmptyDate(args.Value.Date) && !Defines.IsMaxDate(args.Value.Date))
					EntityAspect.SetValueRaw(PropertyMetadata.EndDateTime, args.Value.Date.AddHours(SysConfig.GetFullDayApptEndTime(this.EntityAspect.EntityManager).Hour));
			}
		}

		#endregion

		#region ...[Employees]...

		/// <summary>
		/// Replaces the list handed to the caller with one holding only the relations
		/// BaseEntity.IsActive accepts, keeping the original ListReference. An empty list is
		/// returned as it is.
		/// </summary>
		[IdeaBlade.Core.AfterGet("Employees")]
		public void AfterGetEmployees(NavigationEntityPropertyGetInterceptorArgs<Appointment, RelatedEntityList<RelAppointmentEmployee>> args) {
			if (args == null || args.Value == null || args.Value.FirstOrDefault() == null)
				return;

			List<RelAppointmentEmployee> l = args.Value.Where(BaseEntity.IsActive).ToList<RelAppointmentEmployee>();
			ListEntityReference<RelAppointmentEmployee> lref = args.Value.ListReference;
			RelatedEntityList<RelAppointmentEmployee> frel = new RelatedEntityList<RelAppointmentEmployee>(l, lref);
			args.Value = frel;
		}
		#endregion

		#region ...[Training Versions]...

		/// <summary>
		/// When the list is empty, it first runs a query for relations with this AppointmentId. The
		/// query's list is not used; running it fetches the matching rows into the entity manager.
		/// The list is then filtered to active entries, as in the other list interceptors.
		/// </summary>
		[IdeaBlade.Core.AfterGet("TrainingVersions")]
		public void AfterGetTrainingVersions(NavigationEntityPropertyGetInterceptorArgs<Appointment, RelatedEntityList<RelAppointmentTrainingVersion>> args) {
			if (args == null || args.Value == null)
				return;
			if (args.Value.Count == 0) {
				this.EntityAspect.EntityManager.GetQuery<RelAppointmentTrainingVersion>().Where(r => r.AppointmentId == this.InternalId).ToList();
			}
			List<RelAppointmentTrainingVersion> l = args.Value.Where(BaseEntity.IsActive).ToList<RelAppointmentTrainingVersion>();
			ListEntityReference<RelAppointmentTrainingVersion> lref = args.Value.ListReference;
			RelatedEntityList<RelAppointmentTrainingVersion> frel = new RelatedEntityList<RelAppointmentTrainingVersion>(l, lref);
			args.Value = frel;
		}

		#endregion

		#region ...[RelAppointmentTrainers]...

		/// <summary>
		/// Filters trainer relations to active ones; an empty list goes through the filter and
		/// stays empty.
		/// </summary>
		[IdeaBlade.Core.AfterGet("RelAppointmentTrainers")]
		public void AfterGetRelAppointmentTrainers(NavigationEntityPropertyGetInterceptorArgs<Appointment, RelatedEntityList<RelAppointmentTrainer>> args) {
			if (args == null || args.Value == null)
				return;

			List<RelAppointmentTrainer> l = args.Value.Where(BaseEntity.IsActive).ToList<RelAppointmentTrainer>();
			ListEntityReference<RelAppointmentTrainer> lref = args.Value.ListReference;
			RelatedEntityList<RelAppointmentTrainer> frel = new RelatedEntityList<RelAppointmentTrainer>(l, lref);
			args.Value = frel;
		}
		#endregion

		#region ...[Locations]...

		/// <summary>
		/// Filters Locations to active entities. AppointmentLocation then narrows the result
		/// further to Status Active.
		/// </summary>
		[IdeaBlade.Core.AfterGet("Locations")]
		public void AfterGetRelAppointmentTrainers(NavigationEntityPropertyGetInterceptorArgs<Appointment, RelatedEntityList<Location>> args) {
			if (args == null || args.Value == null)
				return;

			List<Location> l = args.Value.Where(BaseEntity.IsActive).ToList<Location>();
			ListEntityReference<Location> lref = args.Value.ListReference;
			RelatedEntityList<Location> frel = new RelatedEntityList<Location>(l, lref);
			args.Value = frel;
		}
		#endregion
		#endregion

		#region ...[Synchronization]...

		/// <summary>
		/// Updates training attendance values. This operation is independant of the time of calling
		/// (before, during and after the commit of the appointment modification). It sends proper NExT
		/// messages about the update and events (handled in the NExT server) on successful update, which
		/// allow the server to update the pseudos and to update the cached training attendance entity data.
		/// </summary>
		public void UpdateTrainingAttendance() {
			// Runs the private overload on this instance and ignores the attendances it returns.
			this.UpdateTrainingAttendance(this);
		}

		/// <summary>
		/// Display text used in the message payloads built by OnLogAction and
		/// UpdateTrainingAttendance. Its form is "Appointment: &lt;start&gt; - &lt;end&gt;", with
		/// both dates in short date-time format.
		/// </summary>
		public override string ToString() {
			string s = string.Format("{0}: {1} - {2}", this.GetType().Name, DordaDor.Core.DateTimeHelper.ToShortDateTimeString(this.StartDateTime), DordaDor.Core.DateTimeHelper.ToShortDateTimeString(this.EndDateTime));
			return s;
		}

		#region ...[Save_queue]...

		/// <summary>
		/// OnSaveAction
		/// </summary>
		protected override void BeforeSave() {
			// Added and Modified appointments must have both dates set to neither the empty nor
			// the maximum date, or ValidationException stops the save. The attendance update then
			// runs for every entity state that reaches this point.
			System.Diagnostics.Trace.WriteLine(string.Format("{0} {1}", this.GetType().ToString(), "BeforeSave"));
			if (this.EntityAspect.EntityState == EntityState.Added || this.EntityAspect.EntityState == EntityState.Modified) {
				if (Defines.IsEmptyDate(this.StartDateTime) || Defines.IsMaxDate(this.StartDateTime)
					|| Defines.IsEmptyDate(this.EndDateTime) || Defines.IsMaxDate(this.EndDateTime))
					throw new ValidationException(DomainModel.Resources.ErrorMessages.SE_InvalidAppointmentDate);
			}
			this.UpdateTrainingAttendance(this);
		}

		/// <summary>
		/// Updates training attendance values. This operation is independant of the time of calling
		/// (before, during and after the commit of the appointment modification). It sends proper NExT
		/// messages about the update and events (handled in the NExT server) on successful update, which
		/// allow the server to update the pseudos and to update the cached training attendance entity data.
		/// </summary>
		private IList<dwTrainingAttendance> UpdateTrainingAttendance(Appointment actual) {
			IList<dwTrainingAttendance> attendances = new List<dwTrainingAttendance>();

			// Nothing happens unless the message processor factory reports that it creates
			// pseudos; in that case the result is an empty list.
			if (DomainModel.MessageProcessing.MessageProcessorFactory.Instance().IsCreatingPseudos()) {
				// Runs only when the dates changed (always the case for a new appointment) and
				// there is at least one attendant and one training version.
				if (actual.DatesChanged && actual.Employees.FirstOrDefault() != null && actual.TrainingVersions.FirstOrDefault() != null) {
					AppUser appUser = AppUser.GetCurrentUser(actual.EntityAspect.EntityManager);
					DateTime modifiedOn = SysConfig.GetCurrentDate(actual.EntityAspect.EntityManager);

					DomainModelEntityManager em = actual.EntityAspect.EntityManager as DomainModelEntityManager;
					// Builds the message type that OnLogAction queues, but with the Synchronous
					// strategy and this appointment's manager, and executes it at once. Its
					// processed attendances become the result.
					DomainModel.MessageTypes.BaseEntityMessageExecutable baseMsg = new DomainModel.MessageTypes.UpdateTrainingAttendanceAppointment(appUser.Name, modifiedOn, actual.InternalId, actual.GetType().Name, actual.ToString(), DomainModel.MessageTypes.BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous, appUser.InternalId);
					baseMsg.DomainEntityManager = em;
					baseMsg.Execute();
					DomainModel.MessageTypes.UpdateTrainingAttendanceAppointment tempMsg = baseMsg as DomainModel.MessageTypes.UpdateTrainingAttendanceAppointment;
					if (tempMsg != null) {
						attendances = tempMsg.AttendancesProcessed;
					}
				}
				// Each processed attendance then updates its latest-successful-training register.
				if (attendances.FirstOrDefault() != null) {
					attendances.ForEach(e => { e.UpdateRegisterLatestSucessfulTraining(); });
				}
			}
			return attendances;
		}
		#endregion

		/// <summary>
		/// Gets or creates 'Appointment' type location
		/// </summary>
		/// <returns></returns>
		public Location AppointmentLocationGetOrCreateIfNotFound()
		{
			// Returns the active location when one exists. Otherwise it looks up the address,
			// email and phone types by the appointment default GUIDs and creates matching rows
			// with empty text. It then creates a Location with empty names that is passed this
			// appointment. Callers such as CreateFrom fill in its fields afterwards.
			Location l = this.AppointmentLocation;
			if (l != null)
				return l;

			EntityManager em = EntityAspect.EntityManager;
			AddressType at = em.GetQuery<AddressType>().FirstOrDefault(ct => ct.InternalId.Equals(GUIDsSetupForDefaultValues.AppointmentAddressTypeGUID));
			EmailAddressType et = em.GetQuery<EmailAddressType>().FirstOrDefault(ct => ct.InternalId.Equals(GUIDsSetupForDefaultValues.AppointmentEmailTypeGUID));
			PhoneNumberType pt = em.GetQuery<PhoneNumberType>().FirstOrDefault(ct => ct.InternalId.Equals(GUIDsSetupForDefaultValues.AppointmentPhoneTypeGUID));

			Address a = Address.Create(em, null, at, string.Empty, string.Empty, string.Empty);
			EmailAddress e = EmailAddress.Create(em, null, et, string.Empty);
			TelephoneNumber o = TelephoneNumber.Create(em, null, pt, string.Empty);
			Location n = Location.Create(em, string.Empty, string.Empty, string.Empty, this, a, e, o);
			return n;
		}
		#endregion
	}
}
