using System;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using IdeaBlade.Core;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using DordaDor;
using DordaDor.Core;
using DordaDor.Core.MessageTrigger;
using DomainModel.MessageTypes;
using MessageProcessing = DomainModel.MessageProcessing;
using DomainModelAuditTrail;

namespace DomainModel
{
	#region Entity Class

	/// <summary>
	/// Generated part of the RelAppointmentEmployee domain model entity. <br /><br />
	/// Use the associated create method to create a new instance of the entity and
	/// add it to the entity manager.<br /><br />
	/// Further custom code is in the file RelAppointmentEmployee.cs.
	/// </summary>
	[DataContract(IsReference=true)]
	[DataSourceKeyName("DataModelSkillConContext")]
	[DefaultEntitySetName("DataModelSkillConContext.RelAppointmentEmployees")]
	public partial class RelAppointmentEmployee : BaseEntity
	{
		#region Static property path expressions
		
		/// <summary>
		/// Static strongly-typed property informational class with fields that describe entity properties.
		/// Only the first level of entity properties is included - <see cref="PropertyPath" /> objects can be appended to provide paths to 
		/// grandchildren and further descendants (for example, vehicle.trips.driver).
		/// </summary>
		public class PropertyMetadata
		{
			/// <summary>
			/// Static DataPropertyPath instance that describes the <see cref="RelAppointmentEmployee.InternalId" /> property.
			/// </summary>
			public static readonly DataEntityProperty<RelAppointmentEmployee, Guid> InternalId = new DataEntityProperty<RelAppointmentEmployee, Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// Static NavigationProperty instance that describes the <see cref="RelAppointmentEmployee.Appointment" /> relation and allows to navigate relations.
			/// </summary>
			public static readonly NavigationScalarEntityProperty<RelAppointmentEmployee, Appointment> Appointment = new NavigationScalarEntityProperty<RelAppointmentEmployee, Appointment>("Appointment", true, "FK_RelAppointmentEmployee_Appointment", QueryDirection.ToRole2, true);
			/// <summary>
			/// Static DataPropertyPath instance that describes the <see cref="RelAppointmentEmployee.AppointmentId" /> property.
			/// </summary>
			public static readonly DataEntityProperty<RelAppointmentEmployee, Guid?> AppointmentId = new DataEntityProperty<RelAppointmentEmployee, Guid?>("AppointmentId", true, false, ConcurrencyStrategy.None, false, "Appointment", true);
			/// <summary>
			/// Static DataPropertyPath instance that describes the <see cref="RelAppointmentEmployee.Employee" /> property.
			/// </summary>
			public static readonly NavigationScalarEntityProperty<RelAppointmentEmployee, Employee> Employee = new NavigationScalarEntityProperty<RelAppointmentEmployee, Employee>("Employee", true, "FK_RelAppointmentEmployee_Employee", QueryDirection.ToRole2, true);
			/// <summary>
			/// Static DataPropertyPath instance that describes the <see cref="RelAppointmentEmployee.EmployeeId" /> property.
			/// </summary>
			public static readonly DataEntityProperty<RelAppointmentEmployee, Guid?> EmployeeId = new DataEntityProperty<RelAppointmentEmployee, Guid?>("EmployeeId", true, false, ConcurrencyStrategy.None, false, "Employee", true);
			
			/// <summary>
			/// Static DataPropertyPath instance that describes the <see cref="RelAppointmentEmployee.Comment" /> property.
			/// </summary>
			public static readonly DataEntityProperty<RelAppointmentEmployee, String> Comment = new DataEntityProperty<RelAppointmentEmployee, String>("Comment", true, false, ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// Static DataPropertyPath instance that describes the <see cref="RelAppointmentEmployee.RowVersion" /> property.
			/// </summary>
			public static readonly DataEntityProperty<RelAppointmentEmployee, Int32> RowVersion = new DataEntityProperty<RelAppointmentEmployee, Int32>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
			/// <summary>
			/// Static DataPropertyPath instance that describes the <see cref="RelAppointmentEmployee.Status" /> property.
			/// </summary>
			public static readonly DataEntityProperty<RelAppointmentEmployee, Int32?> Status = new DataEntityProperty<RelAppointmentEmployee, Int32?>("Status", true, false, ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// Static DataPropertyPath instance that describes the <see cref="RelAppointmentEmployee.CreatedBy" /> property.
			/// </summary>
			public static readonly DataEntityProperty<RelAppointmentEmployee, String> CreatedBy = new DataEntityProperty<RelAppointmentEmployee, String>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// Static DataPropertyPath instance that describes the <see cref="RelAppointmentEmployee.CreatedOn" /> property.
			/// </summary>
			public static readonly DataEntityProperty<RelAppointmentEmployee, DateTime?> CreatedOn = new DataEntityProperty<RelAppointmentEmployee, DateTime?>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// Static DataPropertyPath instance that describes the <see cref="RelAppointmentEmployee.LastModifiedBy" /> property.
			/// </summary>
			public static readonly DataEntityProperty<RelAppointmentEmployee, String> LastModifiedBy = new DataEntityProperty<RelAppointmentEmployee, String>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// Static DataPropertyPath instance that describes the <see cref="RelAppointmentEmployee.LastModifiedOn" /> property.
			/// </summary>
			public static readonly DataEntityProperty<RelAppointmentEmployee, DateTime?> LastModifiedOn = new DataEntityProperty<RelAppointmentEmployee, DateTime?>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// Static DataPropertyPath instance that describes the <see cref="RelAppointmentEmployee.CreatedByEmployee" /> property.
			/// </summary>
			public static readonly DataEntityProperty<RelAppointmentEmployee, String> CreatedByEmployee = new DataEntityProperty<RelAppointmentEmployee, String>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// Static DataPropertyPath instance that describes the <see cref="RelAppointmentEmployee.LastModifiedByEmployee" /> property.
			/// </summary>
			public static readonly DataEntityProperty<RelAppointmentEmployee, String> LastModifiedByEmployee = new DataEntityProperty<RelAppointmentEmployee, String>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// Static DataPropertyPath instance that describes the <see cref="RelAppointmentEmployee.AppointmentStatus" /> property.
			/// </summary>
			public static readonly NavigationScalarEntityProperty<RelAppointmentEmployee, BaseCodeTable> AppointmentStatus = new NavigationScalarEntityProperty<RelAppointmentEmployee, BaseCodeTable>("AppointmentStatus", true, "FK_RelAppointmentEmployee_AppointmentStatus", QueryDirection.ToRole2, true);
			/// <summary>
			/// Static DataPropertyPath instance that describes the <see cref="RelAppointmentEmployee.AppointmentStatusId" /> property.
			/// </summary>
			public static readonly DataEntityProperty<RelAppointmentEmployee, Guid?> AppointmentStatusId = new DataEntityProperty<RelAppointmentEmployee, Guid?>("AppointmentStatusId", true, false, ConcurrencyStrategy.None, false, "AppointmentStatus", true);
		}
		
		/// <summary>
		/// Names of the entity properties.
		/// </summary>
		public class EntityPropertyNames : IdeaBlade.EntityModel.Entity.EntityPropertyNames
		{
			public const string InternalId = "InternalId";
			public const string AppointmentId = "AppointmentId";
			public const string EmployeeId = "EmployeeId";
			public const string Comment = "Comment";
			public const string RowVersion = "RowVersion";
			public const string Status = "Status";
			public const string CreatedBy = "CreatedBy";
			public const string CreatedOn = "CreatedOn";
			public const string LastModifiedBy = "LastModifiedBy";
			public const string LastModifiedOn = "LastModifiedOn";
			public const string CreatedByEmployee = "CreatedByEmployee";
			public const string LastModifiedByEmployee = "LastModifiedByEmployee";
			public const string AppointmentStatusId = "AppointmentStatusId";
			public const string Employee = "Employee";
			public const string Appointment = "Appointment";
			public const string AppointmentStatus = "AppointmentStatus";
		}
		
		/// <summary>
		/// Provides a strongly-typed path for a property or property chain for the current type.
		/// </summary>
		/// <param name="expr">When called the expression must contain a path to a property in a lambda format.</param>
		/// <returns>Dot delimited string path to the specified property or child property. For example, vehicle.trips.driver.</returns>
		/// <remarks>
		/// Example: RelAppointmentEmployee.PathFor(r => r.Employee);
		/// </remarks>
		static new public string PathFor(Expression<Func< RelAppointmentEmployee, Object>> expr)
		{
			return PropertyPath.For<RelAppointmentEmployee>(expr);
		}
		#endregion



		#region Data properties
		
		/// <summary>
		/// Gets or sets the value of the entity's InternalId property.
		/// </summary>
		[DataMember]
		[Editable(true)]
		[Display(Name="InternalId", AutoGenerateField=true)]
		[Key()]
		[Bindable(true, BindingDirection.TwoWay)]
		[RequiredValueVerifier(ErrorMessageResourceName = "RelAppointmentEmployee_InternalId")]
		public System.Guid InternalId
		{
			get
			{
				return PropertyMetadata.InternalId.GetValue(this);
			}
			set
			{
				PropertyMetadata.InternalId.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the value of the entity's AppointmentId property.
		/// </summary>
		[DataMember]
		[Editable(true)]
		[Display(Name="AppointmentId", AutoGenerateField=false)]
		[Bindable(false)]
		public System.Nullable<System.Guid> AppointmentId
		{
			get
			{
				return PropertyMetadata.AppointmentId.GetValue(this);
			}
			set
			{
				PropertyMetadata.AppointmentId.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the value of the entity's EmployeeId property.
		/// </summary>
		[DataMember]
		[Editable(true)]
		[Display(Name="EmployeeId", AutoGenerateField=false)]
		[Bindable(false)]
		public System.Nullable<System.Guid> EmployeeId
		{
			get
			{
				return PropertyMetadata.EmployeeId.GetValue(this);
			}
			set
			{
				PropertyMetadata.EmployeeId.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the value of the entity's Comment property.
		/// </summary>
		[DataMember]
		[StringLengthVerifier(MaxValue = 1000, IsRequired=false, ErrorMessageResourceName = "RelAppointmentEmployee_Comment")]
		[Editable(true)]
		[Display(Name="Comment", AutoGenerateField=true)]
		[Bindable(true, BindingDirection.TwoWay)]
		public System.String Comment
		{
			get
			{
				return PropertyMetadata.Comment.GetValue(this);
			}
			set
			{
				PropertyMetadata.Comment.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the value of the entity's RowVersion property.
		/// </summary>
		[DataMember]
		[ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
		[Editable(true)]
		[Display(Name="RowVersion", AutoGenerateField=true)]
		[Bindable(true, BindingDirection.TwoWay)]
		[RequiredValueVerifier(ErrorMessageResourceName = "RelAppointmentEmployee_RowVersion")]
		public System.Int32 RowVersion
		{
			get
			{
				return PropertyMetadata.RowVersion.GetValue(this);
			}
			set
			{
				PropertyMetadata.RowVersion.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the value of the entity's Status property.
		/// </summary>
		[DataMember]
		[Editable(true)]
		[Display(Name="Status", AutoGenerateField=true)]
		[Bindable(true, BindingDirection.TwoWay)]
		public System.Nullable<System.Int32> Status
		{
			get
			{
				return PropertyMetadata.Status.GetValue(this);
			}
			set
			{
				PropertyMetadata.Status.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the value of the entity's CreatedBy property.
		/// </summary>
		[DataMember]
		[StringLengthVerifier(MaxValue = 150, IsRequired=false, ErrorMessageResourceName = "RelAppointmentEmployee_CreatedBy")]
		[Editable(true)]
		[Display(Name="CreatedBy", AutoGenerateField=true)]
		[Bindable(true, BindingDirection.TwoWay)]
		public System.String CreatedBy
		{
			get
			{
				return PropertyMetadata.CreatedBy.GetValue(this);
			}
			set
			{
				PropertyMetadata.CreatedBy.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the value of the entity's CreatedOn property.
		/// </summary>
		[DataMember]
		[Editable(true)]
		[Display(Name="CreatedOn", AutoGenerateField=true)]
		[Bindable(true, BindingDirection.TwoWay)]
		public System.Nullable<System.DateTime> CreatedOn
		{
			get
			{
				return PropertyMetadata.CreatedOn.GetValue(this);
			}
			set
			{
				PropertyMetadata.CreatedOn.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the value of the entity's LastModifiedBy property.
		/// </summary>
		[DataMember]
		[StringLengthVerifier(MaxValue = 150, IsRequired=false, ErrorMessageResourceName = "RelAppointmentEmployee_LastModifiedBy")]
		[Editable(true)]
		[Display(Name="LastModifiedBy", AutoGenerateField=true)]
		[Bindable(true, BindingDirection.TwoWay)]
		public System.String LastModifiedBy
		{
			get
			{
				return PropertyMetadata.LastModifiedBy.GetValue(this);
			}
			set
			{
				PropertyMetadata.LastModifiedBy.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the value of the entity's LastModifiedOn property.
		/// </summary>
		[DataMember]
		[Editable(true)]
		[Display(Name="LastModifiedOn", AutoGenerateField=true)]
		[Bindable(true, BindingDirection.TwoWay)]
		public System.Nullable<System.DateTime> LastModifiedOn
		{
			get
			{
				return PropertyMetadata.LastModifiedOn.GetValue(this);
			}
			set
			{
				PropertyMetadata.LastModifiedOn.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the value of the entity's CreatedByEmployee property.
		/// </summary>
		[DataMember]
		[StringLengthVerifier(MaxValue = 150, IsRequired=false, ErrorMessageResourceName = "RelAppointmentEmployee_CreatedByEmployee")]
		[Editable(true)]
		[Display(Name="CreatedByEmployee", AutoGenerateField=true)]
		[Bindable(true, BindingDirection.TwoWay)]
		public System.String CreatedByEmployee
		{
			get
			{
				return PropertyMetadata.CreatedByEmployee.GetValue(this);
			}
			set
			{
				PropertyMetadata.CreatedByEmployee.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the value of the entity's LastModifiedByEmployee property.
		/// </summary>
		[DataMember]
		[StringLengthVerifier(MaxValue = 150, IsRequired=false, ErrorMessageResourceName = "RelAppointmentEmployee_LastModifiedByEmployee")]
		[Editable(true)]
		[Display(Name="LastModifiedByEmployee", AutoGenerateField=true)]
		[Bindable(true, BindingDirection.TwoWay)]
		public System.String LastModifiedByEmployee
		{
			get
			{
				return PropertyMetadata.LastModifiedByEmployee.GetValue(this);
			}
			set
			{
				PropertyMetadata.LastModifiedByEmployee.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the value of the entity's AppointmentStatusId property.
		/// </summary>
		[DataMember]
		[Editable(true)]
		[Display(Name="AppointmentStatusId", AutoGenerateField=false)]
		[Bindable(false)]
		public System.Nullable<System.Guid> AppointmentStatusId
		{
			get
			{
				return PropertyMetadata.AppointmentStatusId.GetValue(this);
			}
			set
			{
				PropertyMetadata.AppointmentStatusId.SetValue(this, value);
			}
		}
		#endregion
		
		#region Navigation properties
		
		/// <summary>
		/// Gets or sets the value of the entity's Appointment relation property. 
		/// </summary>
		/// <remarks>
		/// For use in WPF data binding only and may not be supported long-term.
		/// </remarks>
		[DataMember]
		[Display(Name="Appointment", AutoGenerateField=false)]
		[Bindable(false)]
		public Appointment Appointment
		{
			get
			{
				return PropertyMetadata.Appointment.GetValue(this);
			}
			set
			{
				PropertyMetadata.Appointment.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the value of the entity's Employee relation property. 
		/// </summary>
		/// <remarks>
		/// For use in WPF data binding only and may not be supported long-term.
		/// </remarks>
		[DataMember]
		[Display(Name="Employee", AutoGenerateField=false)]
		[Bindable(false)]
		public Employee Employee
		{
			get
			{
				return PropertyMetadata.Employee.GetValue(this);
			}
			set
			{
				PropertyMetadata.Employee.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the value of the entity's AppointmentStatus relation property. 
		/// </summary>
		/// <remarks>
		/// For use in WPF data binding only and may not be supported long-term.
		/// </remarks>
		[DataMember]
		[Display(Name="AppointmentStatus", AutoGenerateField=false)]
		[Bindable(false)]
		public BaseCodeTable AppointmentStatus
		{
			get
			{
				return PropertyMetadata.AppointmentStatus.GetValue(this);
			}
			set
			{
				PropertyMetadata.AppointmentStatus.SetValue(this, value);
			}
		}
		#endregion
		

		#region Create methods
		
		/// <summary>
		/// Creates a new RelAppointmentEmployee (all properties need to be set) and adds it to the specified EntityManager.
		/// </summary>
		/// <param name="manager">EntityManager to which the entity should be added.</param>
		/// <param name="appt">Appointment (maps to FK_RelAppointmentEmployee_Appointment relation)</param>
		/// <param name="emp">Employee (maps to FK_RelAppointmentEmployee_Employee relation)</param>
		/// <param name="code">AppointmentStatusType (maps to FK_RelAppointmentEmployee_AppointmentStatus relation)</param>
		/// <returns>New RelAppointmentEmployee instance.</returns>
		internal static RelAppointmentEmployee Create(EntityManager manager, Appointment appt, Employee emp, AppointmentStatusType code)
		{
			return Create(manager, appt, emp, code, null);
		}

		/// <summary>
		/// Creates a new RelAppointmentEmployee and adds it to the specified EntityManager.
		/// </summary>
		/// <param name="manager">EntityManager to which the entity should be added.</param>
		/// <param name="appt">Appointment (maps to FK_RelAppointmentEmployee_Appointment relation)</param>
		/// <param name="emp">Employee (maps to FK_RelAppointmentEmployee_Employee relation)</param>
		/// <param name="code">AppointmentStatusType (maps to FK_RelAppointmentEmployee_AppointmentStatus relation)</param>
		/// <param name="comment">Optional value for Comment. This can be null to specifiy that the value should be stored as DbNull.value</param>
		/// <returns>New RelAppointmentEmployee instance.</returns>
		internal static RelAppointmentEmployee Create(EntityManager manager, Appointment appt, Employee emp, AppointmentStatusType code, string comment)
		{
			// The entity is built fully before AddToManager below, so the manager never holds it
			// with unset relations or a null Status.
			RelAppointmentEmployee entity = manager.CreateEntity<RelAppointmentEmployee>();
		
			entity.InternalId = System.Guid.NewGuid();
			// ResolveEntity is applied to each argument so the relations point at instances in the
			// target manager rather than at ones from another manager.
			entity.Appointment = ResolveEntity<Appointment>(appt, manager);
			entity.Employee = ResolveEntity<Employee>(emp, manager);
			entity.AppointmentStatus = ResolveEntity<AppointmentStatusType>(code, manager);
			
			// A null or empty comment leaves Comment unset, so it is stored as database null
			// rather than as an empty string.
			if (!string.IsNullOrEmpty(comment))
				entity.Comment = comment;
			
			//Must set to avoid an EntityValidation exception when saved to database
			entity.Status = (int) EntityStatus.Active;

			// The entity joins the manager only here, after every property is set, so it is first
			// tracked in the Added state with a complete set of values.
			entity.EntityAspect.AddToManager();
			
			return entity;
		}
		#endregion
		
	    /// <summary>
        /// Looks up and returns the enum field based on the current value of the Status property (which maps to a
        /// value in an associated code table).
        /// </summary>
        /// <returns>
        /// The current value for the Status property.
        /// </returns>
        /// <exception>
        /// Will throw if the value is not resolvable.
        /// </exception>
        public override EntityStatus GetEntityStatus()
        {
            // Status is nullable, so this cast throws when Status has no value; Create always sets
            // it to Active for that reason.
            var value = (EntityStatus) Status.Value;
            return value;
        }
		
        /// <summary>
        ///   Returns a string that identifies that uniquely describes this employee-appointment 
        ///   relationship.
        /// </summary>
        /// <remarks>
        ///   This could be any string description, but at present we'll use
        ///   the enties primary key as we don't have some other handle.
        /// </remarks>
        /// <returns>
        ///   a string instance that identifies this employee-appointment
        ///   relationship.
        /// </returns>
        public override string ToString()
        {
	        // Employee is dereferenced without a null check, so this throws when the Employee
	        // relation is not set. The result is passed as the description of every message built
	        // below.
	        string s = String.Format("{0}: {1}, {2}", 
		        this.GetType().Name, 
		        this.Appointment, 
		        this.Employee.AsOrganisationPerson);

	        return s;
        }


        /// <summary>
        /// Perform logical deletion when the system constructs the Delete method.
        /// </summary>
        protected override void Delete()
        {
	        // The row is kept and only flagged; OnLogAction then sees a Modified entity with
	        // Deleted status and logs it as a removal.
	        Status = (int) EntityStatus.Deleted; // Overrides delete and does logical deletion instead of physical deletion
        }
	    
	    // Add appointment employee
        protected override void OnLogAction(DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp)
        {
            // Each state leads to one audit path: Added logs an addition, Modified logs either a
            // removal or an edit, and a physical delete is refused.
            EntityState es = EntityAspect.EntityState;

            switch (es)
            {
                case EntityState.Detached: // Do nothing
                    break;
                case EntityState.Unchanged: // Do nothing
                    break;
                case EntityState.Added:
                    {
                         // Log action - Employee added to appointment
                         //
                         // Bind to employee so we can log the action in employee AuditActionsPerformed
                         AuditTrailLogger atl = new AuditTrailLogger(em);
                         
                         // The action is logged against the link itself, with Employee as the
                         // referenced entity and Appointment as the related one, so it appears in
                         // the employee's audit actions.
                         auAction AuditAction = atl.LogAction(
                             AuditActionCategoryID.Appointment, 
                             AuditActionID.AttendantAddedToAppointment,
                             this, //relEmployeeApptStatus
                             this.Employee,
                             this.Appointment,
                             user.Name, dateTimeStamp);

	                    // Adds the employee's full name and the status name as details of the
	                    // audit action.
	                    AddLogDetail(em, AuditAction);

	                    DomainModel.MessageTypes.UpdateTrainingAttendanceEmployee updTrainingAttendance
		                    = new DomainModel.MessageTypes.UpdateTrainingAttendanceEmployee(
			                    user.Name, dateTimeStamp,
			                    InternalId, GetType().Name, ToString(), MessageTypes.BaseEntityMessageExecutable.MessageExecutionStrategy.Queued,
			                    user.UserId);
	                    // This message is kept in a variable because the wait message below needs
	                    // its MessageId.
	                    this.EnqueueMessageType(updTrainingAttendance);
	                    
	                    this.EnqueueMessageType<UpdateRequiredCountsEmployee>(
		                    new UpdateRequiredCountsEmployee(user.Name, dateTimeStamp,
			                    InternalId, GetType().Name, ToString(), MessageTypes.BaseEntityMessageExecutable.MessageExecutionStrategy.Queued,
			                    user.UserId));

	                    // This notification waits on the completion of the attendance update, so
	                    // the downstream "AppointmentEmployeeUpdated" event is raised only after
	                    // attendance has been processed.
	                    this.EnqueueMessageNRtDW(
		                    new DordaDor.Core.MessageQueue.WaitForMessageCompletion(user.Name, dateTimeStamp,
			                    InternalId, this.GetType().Name, user.UserId, updTrainingAttendance.MessageId,
			                    "SkillConNRtDWMessageTypes.AppointmentEmployeeUpdated"));

	                    break;
                    }
                // Logical deletion reaches this point as Modified, so the Status value, not the
                // entity state, decides between removal and edit.
                case EntityState.Modified: 
                {
	                // Appropriate action category and actionID are logged by OnLogDataEdited()
	                // We bind to employee so we don't need to log the action here.
				    if (this.GetEntityStatus() == EntityStatus.Deleted)
				    {
					     // Log action - Employee removed from appointment
					     //
					     // Bind to employee so we can log the action in employee AuditActions
					     AuditTrailLogger atl = new AuditTrailLogger(em);
					     // A removal is logged with its own action ID and queues the delete and
					     // decrement messages instead of the update messages.
					     auAction AuditAction = atl.LogAction(
						     AuditActionCategoryID.Appointment, 
						     AuditActionID.AttendantRemovedFromAppointment,
						     this, //relEmployeeApptStatus
						     this.Employee,
						     this.Appointment,
						     user.Name, dateTimeStamp);
					     
					     AddLogDetail(em, AuditAction);

					     DomainModel.MessageTypes.DeleteTrainingAttendanceEmployee delTrainingAttendance
						     = new DomainModel.MessageTypes.DeleteTrainingAttendanceEmployee(
							     user.Name, dateTimeStamp,
							     InternalId, GetType().Name, ToString(), MessageTypes.BaseEntityMessageExecutable.MessageExecutionStrategy.Queued,
							     user.UserId);
					     this.EnqueueMessageType(delTrainingAttendance);
					     
					     this.EnqueueMessageType<DecrementRequiredCountsEmployee>(
						     new DecrementRequiredCountsEmployee(user.Name, dateTimeStamp,
							     InternalId, GetType().Name, ToString(), MessageTypes.BaseEntityMessageExecutable.MessageExecutionStrategy.Queued,
							     user.UserId));
					     
					     // Waits on the delete message's ID, so "AppointmentEmployeeDeleted"
					     // follows the deletion of attendance.
					     this.EnqueueMessageNRtDW(
						     new DordaDor.Core.MessageQueue.WaitForMessageCompletion(user.Name, dateTimeStamp,
							     InternalId, this.GetType().Name, user.UserId, delTrainingAttendance.MessageId,
							     "SkillConNRtDWMessageTypes.AppointmentEmployeeDeleted"));
					    
				    }
				    else //Log action - a property has changed 
				    {  
					    // A plain edit is logged through OnLogDataEdited, which writes the status
					    // change and the other changed fields.
					    OnLogDataEdited(em, user, dateTimeStamp, 
						    AuditActionCategoryID.Appointment, null); 
					    
					    DomainModel.MessageTypes.UpdateTrainingAttendanceEmployee updTrainingAttendance
						    = new DomainModel.MessageTypes.UpdateTrainingAttendanceEmployee(
							    user.Name, dateTimeStamp,
							    InternalId, GetType().Name, ToString(), MessageTypes.BaseEntityMessageExecutable.MessageExecutionStrategy.Queued,
							    user.UserId);
					    this.EnqueueMessageType(updTrainingAttendance);
					     
					    this.EnqueueMessageType<UpdateRequiredCountsEmployee>(
						    new UpdateRequiredCountsEmployee(user.Name, dateTimeStamp,
							    InternalId, GetType().Name, ToString(), MessageTypes.BaseEntityMessageExecutable.MessageExecutionStrategy.Queued,
							    user.UserId));

					    this.EnqueueMessageNRtDW(
						    new DordaDor.Core.MessageQueue.WaitForMessageCompletion(user.Name, dateTimeStamp,
							    InternalId, this.GetType().Name, user.UserId, updTrainingAttendance.MessageId,
							    "SkillConNRtDWMessageTypes.AppointmentEmployeeUpdated"));
				    }
                    break;
                    
                }
                // Deletion is logical through Delete(), so a physical delete is rejected here.
                case EntityState.Deleted: // Perform logical delete instead of physical delete
                    // Reaching this case means the entity was physically deleted instead of being
                    // flagged through Delete().
                    throw new NotSupportedException();
            }
        }
	    
	    /// <summary>
	    /// Compares original preferences with current preferences and identifies the changed preferences.
	    /// Info about changes are logged to auActionDetail.
	    /// </summary>
	    /// <param name="em"></param>
	    /// <param name="user"></param>
	    /// <param name="dateTimeStamp"></param>
	    /// <param name="actionCategory">Log entity's changes with the same action category plus what ever the entity wants to log.</param>
	    /// <param name="auAct">Action</param>
	    /// <returns>The action argument or a new auAction based on what category value was passed. Could also return null.</returns>
	    protected override auAction OnLogDataEdited(DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp, string actionCategory, auAction auAct)
	    {
		    // The status foreign key is logged by name, taken through AppointmentStatus.Name,
		    // rather than as a raw Guid.
		    AuditForeignKeyLogger fkLogger = new AuditForeignKeyLogger(this, this.Employee, this.Appointment);
		    // auAct is passed by ref and may come back null when the status did not change; that
		    // is why the null check follows.
		    fkLogger.LogEdited<AppointmentStatusType>(em, user.Name, dateTimeStamp, actionCategory, AuditActionID.AppointmentStatusModified,
			    PropertyMetadata.AppointmentStatusId, PathFor(rae => rae.AppointmentStatus),
			    AppointmentStatusType.PathFor(ast => ast.Name), ref auAct); 

		    if ((auAct != null))
			    AddLogDetail(em, auAct);


		    // The base call receives null, so it creates its own action for the remaining changed
		    // fields. It is then re-pointed at Employee and Appointment so it is attached to the
		    // employee record.
		    auAction actionUpdateEmployeeAppt = base.OnLogDataEdited(em, user, dateTimeStamp, actionCategory, null);
		    if ((actionUpdateEmployeeAppt != null))
		    {
			    // Employee and Appointment are dereferenced without checks here, so both must be
			    // loaded when an edit is logged.
			    actionUpdateEmployeeAppt.ReferencedEntityType = this.Employee.GetType().Name;
			    actionUpdateEmployeeAppt.ReferencedEntityId = this.Employee.InternalId;
			    actionUpdateEmployeeAppt.RelatedEntityType = this.Appointment.GetType().Name;
			    actionUpdateEmployeeAppt.RelatedEntityId = this.Appointment.InternalId;

			    AddLogDetail(em, actionUpdateEmployeeAppt);
		    }
		    
		    
		    return auAct;
	    }
	    
	    /// <summary>
	    /// Adds the employee name and status name to the action. It falls back to the raw foreign
	    /// key values when a navigation property returns the null entity.
	    /// </summary>
	    private void AddLogDetail(DomainModelAuditTrailEntityManager em, auAction auAct)
	    {
		    //Add Employee name to auActionDetail
		    //
		    Employee employee = this.Employee;
		    if (IsNullEntity(employee))
		    {
			    // The raw current value of EmployeeId is read so that a relation which is not
			    // loaded can still be resolved by its Guid.
			    object value = this.GetRawPropertyValue(PropertyMetadata.EmployeeId,
			EntityVersion.Current);
			    if (value != null && value is Guid)
			    {
				    employee = ResolveEntityByGuid<Employee>((Guid)value, this.EntityAspect.EntityManager);
			    }
		    }

		    Person personEmp = null;
		    if (!IsNullEntity(employee))
		    {
			    // The Person is looked up with the employee's own InternalId, so Employee and
			    // Person share the key value.
			    personEmp = ResolveEntityByGuid<Person>(employee.InternalId, this.EntityAspect.EntityManager);
		    }

		    if (!IsNullEntity(personEmp))
		    {
			    auAct.AddDetail(em, 
				    PathFor(rae => rae.Employee), null, personEmp.FullName);
		    }
		    
		    
		    //Add appointment status to auActionDetail (could have been added in OnLogDataEdited
		    //
		    if (auAct.ActionDetail.FirstOrDefault(ad => ad.PropertyName
			    .Equals(PathFor(rae => rae.AppointmentStatus))) == null)
		    {
			    AppointmentStatusType appointmentStatusType = this.AppointmentStatus as AppointmentStatusType;
			    if (IsNullEntity(appointmentStatusType))
			    {
				    object value = this.GetRawPropertyValue(PropertyMetadata.AppointmentStatusId,
					    EntityVersion.Current);
				    if (value != null && value is Guid)
				    {
					    appointmentStatusType = ResolveEntityByGuid<AppointmentStatusType>((Guid)value,
						    this.EntityAspect.EntityManager);
				    }
			    }

			    if (!IsNullEntity(appointmentStatusType))
			    {
				    auAct.AddDetail(em, 
					    PathFor(rae => rae.AppointmentStatus), null, appointmentStatusType.Name);
			    }
		    }
	    }
        
	    /// <summary>
	    /// Gets the message processor trigger.
	    /// </summary>
	    /// <returns></returns>
	    protected override BaseMessageTrigger OnGetTrigger()
	    {
		    // No trigger is returned when settings or the endpoint are missing, so messages are
		    // not triggered in that case.
		    if (SkillConConfig.Settings == null || String.IsNullOrEmpty(SkillConConfig.Settings.MessageProcessorEndpoint))
			    return null; 
		    
		    var channelFactory = new MessageProcessing.MessageProcessorTrigger(SkillConConfig.Settings.MessageProcessorEndpoint);
		    return channelFactory;
	    }
    }
	#endregion
}
