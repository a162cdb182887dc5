/*
 * Defines dwStatistic, an IdeaBlade entity bound to the data source key named in its attributes,
 * plus a static entry point that loads a set of these rows from the newest finished employee
 * statistics run. No property keeps a value in the class itself: each getter and setter hands the
 * instance to a static DataEntityProperty descriptor in the nested PropertyMetadata class, whose
 * static constructor marks InternalId as the key. EntityPropertyNames repeats each property name
 * as a string constant, and PathFor builds the same kind of name from a lambda.
 * GetLastComputedRealtime picks a loader by statistic type. The loader finds the last completed
 * run through dwProcessCompleted, passes its LinkId to a stored procedure query, and returns the
 * rows, the run id and the completion time. DataContract(IsReference=true) makes the data contract
 * serializer keep object identity, so one instance referenced twice is written once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IdeaBlade.EntityModel;

namespace DomainModel
{
	#region dwStatistic

	/// <summary>
	/// There are no comments for dwStatistic in the schema.
	/// </summary>
	[global::IdeaBlade.EntityModel.DataSourceKeyNameAttribute("SkillConDataWarehouseContext")]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	[global::IdeaBlade.EntityModel.DefaultEntitySetNameAttribute("SkillConDataWarehouseContext.dwStatistic")]
	public class dwStatistic : global::IdeaBlade.EntityModel.Entity
	{
		
		#region " Public Methods "
		
		/// <summary>
		/// Builds a property path string from a lambda such as s =&gt; s.NextDue by handing it to
		/// IdeaBlade's PropertyPath.For. A path written this way stops compiling when the property
		/// is renamed, which the string constants in EntityPropertyNames do not. The expression is
		/// typed Func&lt;dwStatistic, object&gt;, so a value-type member such as InternalId or
		/// HasCurriculumVersion appears inside a conversion to object in the expression tree.
		/// Reading the member name through that conversion is left to PropertyPath.For.
		/// </summary>
		public static string PathFor(global::System.Linq.Expressions.Expression<global::System.Func<dwStatistic,  object>> expr)
		{
			// Nothing is cached here, so each call parses the expression again. A lambda that is
			// not a plain member access gets whatever result or exception PropertyPath.For
			// produces for it.
			return global::IdeaBlade.Core.PropertyPath.For<dwStatistic>(expr);
		}

		#endregion // Public Methods

		#region "PropertyMetadata Inner Class"

		/// <summary>
		/// There are no comments for PropertyMetadata in the schema.
		/// </summary>
		public class PropertyMetadata
		{
			#region " Metadata "
			
			/// <summary>
			/// Runs once, the first time any member of PropertyMetadata is used, for example on the
			/// first get or set of any dwStatistic property, because every accessor below goes
			/// through these fields. The class has an explicit static constructor, so C# runs all
			/// of its static field initializers, in textual order, before this body. Every
			/// descriptor therefore already exists when the body executes.
			/// </summary>
			static PropertyMetadata()
			{
				// Registers InternalId as a key part with its descriptor. InternalId is also the
				// only descriptor whose third constructor argument is true, and the only property
				// with the Key attribute. No other field is marked, so the key is InternalId
				// alone, and ExecutionId is not part of it even though it is required.
				InternalId.SetIsPartOfKey();
			}

			#endregion // Metadata

			#region " Public Fields "
			
			/// <summary>
			/// There are no comments for PropertyMetadata.InternalId in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Guid> InternalId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Guid>("InternalId", false, true, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.DateTimeStamp in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.DateTime>> DateTimeStamp = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.DateTime>>("DateTimeStamp", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.ProcessCompletedId in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.Guid>> ProcessCompletedId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.Guid>>("ProcessCompletedId", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.StatisticDefinition in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<int>> StatisticDefinition = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<int>>("StatisticDefinition", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.CurriculumId in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.Guid>> CurriculumId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.Guid>>("CurriculumId", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.CurriculumName in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string> CurriculumName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string>("CurriculumName", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.CurriculumParentFullPath in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string> CurriculumParentFullPath = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string>("CurriculumParentFullPath", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.CurriculumVersionId in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.Guid>> CurriculumVersionId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.Guid>>("CurriculumVersionId", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.CurriculumVersionName in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string> CurriculumVersionName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string>("CurriculumVersionName", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.CurriculumVersionEffectiveFrom in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.DateTime>> CurriculumVersionEffectiveFrom = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.DateTime>>("CurriculumVersionEffectiveFrom", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.CurriculumVersionEffectiveTo in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.DateTime>> CurriculumVersionEffectiveTo = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.DateTime>>("CurriculumVersionEffectiveTo", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.HasCurriculumVersion in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, bool> HasCurriculumVersion = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, bool>("HasCurriculumVersion", false, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.IsDisabled in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, bool> IsDisabled = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, bool>("IsDisabled", false, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.LastSuccessfulAttended in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.DateTime>> LastSuccessfulAttended = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.DateTime>>("LastSuccessfulAttended", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.ManualNextAttendance in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.DateTime>> ManualNextAttendance = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.DateTime>>("ManualNextAttendance", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.NextDue in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.DateTime>> NextDue = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.DateTime>>("NextDue", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.ToBeDoneDate in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.DateTime>> ToBeDoneDate = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.DateTime>>("ToBeDoneDate", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.TrainingGroupId in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.Guid>> TrainingGroupId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.Guid>>("TrainingGroupId", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.TrainingGroupName in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string> TrainingGroupName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string>("TrainingGroupName", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.TrainingGroupFullPath in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string> TrainingGroupFullPath = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string>("TrainingGroupFullPath", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.TrainingId in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.Guid>> TrainingId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.Guid>>("TrainingId", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.TrainingIDName in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string> TrainingIDName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string>("TrainingIDName", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.TrainingVersionId in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.Guid>> TrainingVersionId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.Guid>>("TrainingVersionId", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.TrainingVersionTitle in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string> TrainingVersionTitle = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string>("TrainingVersionTitle", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.TrainingVersionName in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string> TrainingVersionName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string>("TrainingVersionName", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.TrainingVersionEffectiveFrom in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.DateTime>> TrainingVersionEffectiveFrom = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.DateTime>>("TrainingVersionEffectiveFrom", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.TrainingVersionEffectiveTo in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.DateTime>> TrainingVersionEffectiveTo = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.DateTime>>("TrainingVersionEffectiveTo", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.AppointmentId in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.Guid>> AppointmentId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.Guid>>("AppointmentId", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.AppointmentStart in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.DateTime>> AppointmentStart = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.DateTime>>("AppointmentStart", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.AppointmentEnd in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.DateTime>> AppointmentEnd = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.DateTime>>("AppointmentEnd", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.AppointmentRemarks in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string> AppointmentRemarks = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string>("AppointmentRemarks", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.AppointmentStatusName in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string> AppointmentStatusName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string>("AppointmentStatusName", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.AppointmentStatusTypeId in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.Guid>> AppointmentStatusTypeId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.Guid>>("AppointmentStatusTypeId", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.AppointmentAttendanceName in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string> AppointmentAttendanceName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string>("AppointmentAttendanceName", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.AppointmentAttendanceTypeId in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.Guid>> AppointmentAttendanceTypeId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.Guid>>("AppointmentAttendanceTypeId", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.EmployeeId in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.Guid>> EmployeeId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.Guid>>("EmployeeId", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.EmploymentId in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.Guid>> EmploymentId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.Guid>>("EmploymentId", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.EmploymentPosition in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string> EmploymentPosition = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string>("EmploymentPosition", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.HeadPersonId in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.Guid>> HeadPersonId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.Guid>>("HeadPersonId", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.HeadPersonFullName in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string> HeadPersonFullName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string>("HeadPersonFullName", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.NextDueGapInDays in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<int>> NextDueGapInDays = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<int>>("NextDueGapInDays", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.OrganisationId in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.Guid>> OrganisationId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.Guid>>("OrganisationId", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.OrganisationFullPath in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string> OrganisationFullPath = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string>("OrganisationFullPath", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.OrganisationHeadFullName in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string> OrganisationHeadFullName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string>("OrganisationHeadFullName", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.PersonId in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.Guid>> PersonId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.Guid>>("PersonId", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.PersonIDName in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string> PersonIDName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string>("PersonIDName", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.PersonFirstName in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string> PersonFirstName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string>("PersonFirstName", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.PersonLastName in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string> PersonLastName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string>("PersonLastName", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.PersonFullName in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string> PersonFullName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string>("PersonFullName", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.SupervisorId in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.Guid>> SupervisorId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<global::System.Guid>>("SupervisorId", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.SupervisorFullName in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string> SupervisorFullName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string>("SupervisorFullName", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.ToBeDoneDateGapInDays in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<int>> ToBeDoneDateGapInDays = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<int>>("ToBeDoneDateGapInDays", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.TrainerFirstName in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string> TrainerFirstName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string>("TrainerFirstName", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.TrainerLastName in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string> TrainerLastName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string>("TrainerLastName", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.EmployeeCount in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<int>> EmployeeCount = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<int>>("EmployeeCount", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.RequiredCount in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<int>> RequiredCount = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<int>>("RequiredCount", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.DueCount in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<int>> DueCount = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<int>>("DueCount", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.SuccessPercent in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<decimal>> SuccessPercent = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Nullable<decimal>>("SuccessPercent", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.TrainingTypeName in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string> TrainingTypeName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string>("TrainingTypeName", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.TrainingRegulation in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string> TrainingRegulation = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, string>("TrainingRegulation", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// There are no comments for PropertyMetadata.ExecutionId in the schema.
			/// </summary>
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Guid> ExecutionId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwStatistic, global::System.Guid>("ExecutionId", false, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
			#endregion // Public Fields

		}

		#endregion

		#region "EntityPropertyNames Inner Class"

		/// <summary>
		/// There are no comments for EntityPropertyNames in the schema.
		/// </summary>
		public new class EntityPropertyNames : global::IdeaBlade.EntityModel.Entity.EntityPropertyNames
		{
			/// <summary>
			/// Each constant spells a property name exactly as it is passed to that property's
			/// DataEntityProperty and used in its Display attribute, so string-based code can name
			/// properties without typing literals. Because these are const, every compiled caller
			/// holds its own copy of the value, and changing a string here without rebuilding those
			/// callers leaves them with the old name. The class is declared new because it hides
			/// the base Entity.EntityPropertyNames, whose members it still inherits.
			/// </summary>
			public const string InternalId = "InternalId";
			public const string DateTimeStamp = "DateTimeStamp";
			public const string ProcessCompletedId = "ProcessCompletedId";
			public const string StatisticDefinition = "StatisticDefinition";
			public const string CurriculumId = "CurriculumId";
			public const string CurriculumName = "CurriculumName";
			public const string CurriculumParentFullPath = "CurriculumParentFullPath";
			public const string CurriculumVersionId = "CurriculumVersionId";
			public const string CurriculumVersionName = "CurriculumVersionName";
			public const string CurriculumVersionEffectiveFrom = "CurriculumVersionEffectiveFrom";
			public const string CurriculumVersionEffectiveTo = "CurriculumVersionEffectiveTo";
			public const string HasCurriculumVersion = "HasCurriculumVersion";
			public const string IsDisabled = "IsDisabled";
			public const string LastSuccessfulAttended = "LastSuccessfulAttended";
			public const string ManualNextAttendance = "ManualNextAttendance";
			public const string NextDue = "NextDue";
			public const string ToBeDoneDate = "ToBeDoneDate";
			public const string TrainingGroupId = "TrainingGroupId";
			public const string TrainingGroupName = "TrainingGroupName";
			public const string TrainingGroupFullPath = "TrainingGroupFullPath";
			public const string TrainingId = "TrainingId";
			/// <summary>
			/// The capital ID here differs from the Id suffix used by TrainingId and the other
			/// identifiers, so a lookup spelled TrainingIdName names no property of this class.
			/// </summary>
			public const string TrainingIDName = "TrainingIDName";
			public const string TrainingVersionId = "TrainingVersionId";
			public const string TrainingVersionTitle = "TrainingVersionTitle";
			public const string TrainingVersionName = "TrainingVersionName";
			public const string TrainingVersionEffectiveFrom = "TrainingVersionEffectiveFrom";
			public const string TrainingVersionEffectiveTo = "TrainingVersionEffectiveTo";
			public const string AppointmentId = "AppointmentId";
			public const string AppointmentStart = "AppointmentStart";
			public const string AppointmentEnd = "AppointmentEnd";
			public const string AppointmentRemarks = "AppointmentRemarks";
			public const string AppointmentStatusName = "AppointmentStatusName";
			public const string AppointmentStatusTypeId = "AppointmentStatusTypeId";
			public const string AppointmentAttendanceName = "AppointmentAttendanceName";
			public const string AppointmentAttendanceTypeId = "AppointmentAttendanceTypeId";
			public const string EmployeeId = "EmployeeId";
			public const string EmploymentId = "EmploymentId";
			public const string EmploymentPosition = "EmploymentPosition";
			public const string HeadPersonId = "HeadPersonId";
			public const string HeadPersonFullName = "HeadPersonFullName";
			public const string NextDueGapInDays = "NextDueGapInDays";
			public const string OrganisationId = "OrganisationId";
			public const string OrganisationFullPath = "OrganisationFullPath";
			public const string OrganisationHeadFullName = "OrganisationHeadFullName";
			public const string PersonId = "PersonId";
			/// <summary>
			/// Same capital-ID spelling as TrainingIDName, unlike PersonId just above it, so the
			/// exact casing must be copied when this name is used as a string.
			/// </summary>
			public const string PersonIDName = "PersonIDName";
			public const string PersonFirstName = "PersonFirstName";
			public const string PersonLastName = "PersonLastName";
			public const string PersonFullName = "PersonFullName";
			public const string SupervisorId = "SupervisorId";
			public const string SupervisorFullName = "SupervisorFullName";
			public const string ToBeDoneDateGapInDays = "ToBeDoneDateGapInDays";
			public const string TrainerFirstName = "TrainerFirstName";
			public const string TrainerLastName = "TrainerLastName";
			public const string EmployeeCount = "EmployeeCount";
			public const string RequiredCount = "RequiredCount";
			public const string DueCount = "DueCount";
			public const string SuccessPercent = "SuccessPercent";
			public const string TrainingTypeName = "TrainingTypeName";
			public const string TrainingRegulation = "TrainingRegulation";
			/// <summary>
			/// ExecutionId is a required, non-nullable Guid but is not registered as part of the
			/// key; only InternalId is.
			/// </summary>
			public const string ExecutionId = "ExecutionId";
		}

		#endregion

		#region " Properties "
		
		/// <summary>
		/// There are no comments for InternalId in the schema.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Key()]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceType = typeof(global::SkillConResourceCode.SkillConResource), ErrorMessageResourceName = "dwStatistic_InternalId")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="InternalId", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Guid InternalId
		{
			// Each property in this class follows this pattern: there is no backing field, and the
			// value is read through the shared static descriptor with this instance passed in, so
			// the descriptor decides where the value is held. InternalId is the entity key, set by
			// the Key attribute and SetIsPartOfKey, and its RequiredValueVerifier takes its
			// message from the resource named dwStatistic_InternalId.
			get
			{
				return PropertyMetadata.InternalId.GetValue(this);
			}
			// Writes go through the same descriptor's SetValue, so the getter above reads back
			// what is stored here. Both accessors of a property must name the same
			// PropertyMetadata field, or a write would land in a different property than the read.
			set
			{
				PropertyMetadata.InternalId.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for DateTimeStamp in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="DateTimeStamp", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<global::System.DateTime> DateTimeStamp
		{
			// A nullable DateTime with no verifier. No method in this class reads or assigns it
			// apart from its own accessors, so its value is whatever the loading query or a caller
			// supplies.
			get
			{
				return PropertyMetadata.DateTimeStamp.GetValue(this);
			}
			set
			{
				PropertyMetadata.DateTimeStamp.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for ProcessCompletedId in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="ProcessCompletedId", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<global::System.Guid> ProcessCompletedId
		{
			// A nullable Guid. GetLastComputedRealtimeForEmployee reports the run id through its
			// processCompletedId out parameter and never writes this property on the rows it
			// returns. Code that compares the two depends on the query having filled this column.
			get
			{
				return PropertyMetadata.ProcessCompletedId.GetValue(this);
			}
			set
			{
				PropertyMetadata.ProcessCompletedId.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for StatisticDefinition in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="StatisticDefinition", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<int> StatisticDefinition
		{
			// Stored as int?, while the methods below take the
			// dwStatisticDefinitions.StatisticDefinitionType enum. Nothing in this class converts
			// between the two, so comparing them needs an explicit cast by the caller.
			get
			{
				return PropertyMetadata.StatisticDefinition.GetValue(this);
			}
			set
			{
				PropertyMetadata.StatisticDefinition.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for CurriculumId in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="CurriculumId", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<global::System.Guid> CurriculumId
		{
			// A nullable Guid with no verifier. It is stored next to CurriculumName,
			// CurriculumParentFullPath and the CurriculumVersion properties, but each of these is
			// set on its own, and nothing here keeps them consistent with one another.
			get
			{
				return PropertyMetadata.CurriculumId.GetValue(this);
			}
			set
			{
				PropertyMetadata.CurriculumId.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for CurriculumName in the schema.
		/// </summary>
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=80,IsRequired=false,ErrorMessageResourceType = typeof(global::SkillConResourceCode.SkillConResource), ErrorMessageResourceName = "dwStatistic_CurriculumName")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="CurriculumName", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public string CurriculumName
		{
			// The StringLengthVerifier on this property allows at most 80 characters and does not
			// require a value, so null passes. An 81-character name fails verification and reports
			// the dwStatistic_CurriculumName resource message.
			get
			{
				return PropertyMetadata.CurriculumName.GetValue(this);
			}
			set
			{
				PropertyMetadata.CurriculumName.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for CurriculumParentFullPath in the schema.
		/// </summary>
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=1000,IsRequired=false,ErrorMessageResourceType = typeof(global::SkillConResourceCode.SkillConResource), ErrorMessageResourceName = "dwStatistic_CurriculumParentFullPath")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="CurriculumParentFullPath", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public string CurriculumParentFullPath
		{
			// Allowed up to 1000 characters. That is the largest string limit on this entity,
			// shared only with TrainingGroupFullPath, AppointmentRemarks and OrganisationFullPath.
			get
			{
				return PropertyMetadata.CurriculumParentFullPath.GetValue(this);
			}
			set
			{
				PropertyMetadata.CurriculumParentFullPath.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for CurriculumVersionId in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="CurriculumVersionId", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<global::System.Guid> CurriculumVersionId
		{
			// A plain nullable Guid. Like the other Id properties, the entity exposes no
			// navigation property for it, so loading the record it refers to takes a separate
			// query.
			get
			{
				return PropertyMetadata.CurriculumVersionId.GetValue(this);
			}
			set
			{
				PropertyMetadata.CurriculumVersionId.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for CurriculumVersionName in the schema.
		/// </summary>
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=25,IsRequired=false,ErrorMessageResourceType = typeof(global::SkillConResourceCode.SkillConResource), ErrorMessageResourceName = "dwStatistic_CurriculumVersionName")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="CurriculumVersionName", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public string CurriculumVersionName
		{
			// Its verifier allows only 25 characters, the tightest string limit on this entity. A
			// value taken from TrainingVersionName, which allows 150, can therefore fail
			// verification here.
			get
			{
				return PropertyMetadata.CurriculumVersionName.GetValue(this);
			}
			set
			{
				PropertyMetadata.CurriculumVersionName.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for CurriculumVersionEffectiveFrom in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="CurriculumVersionEffectiveFrom", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<global::System.DateTime> CurriculumVersionEffectiveFrom
		{
			// Nullable start of the curriculum version's effective range. Neither this accessor
			// nor anything else here checks it against CurriculumVersionEffectiveTo.
			get
			{
				return PropertyMetadata.CurriculumVersionEffectiveFrom.GetValue(this);
			}
			set
			{
				PropertyMetadata.CurriculumVersionEffectiveFrom.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for CurriculumVersionEffectiveTo in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="CurriculumVersionEffectiveTo", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<global::System.DateTime> CurriculumVersionEffectiveTo
		{
			// Accepts null like the other dates. The entity gives a null end no special meaning
			// and compares it with nothing.
			get
			{
				return PropertyMetadata.CurriculumVersionEffectiveTo.GetValue(this);
			}
			set
			{
				PropertyMetadata.CurriculumVersionEffectiveTo.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for HasCurriculumVersion in the schema.
		/// </summary>
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceType = typeof(global::SkillConResourceCode.SkillConResource), ErrorMessageResourceName = "dwStatistic_HasCurriculumVersion")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="HasCurriculumVersion", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public bool HasCurriculumVersion
		{
			// One of only four non-nullable properties, together with InternalId, IsDisabled and
			// ExecutionId. Their descriptors pass false as the second constructor argument, while
			// every nullable or string property passes true.
			get
			{
				return PropertyMetadata.HasCurriculumVersion.GetValue(this);
			}
			// Nothing here derives this flag from CurriculumVersionId. A caller that changes one
			// of the two must set the other as well if they are to agree.
			set
			{
				PropertyMetadata.HasCurriculumVersion.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for IsDisabled in the schema.
		/// </summary>
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceType = typeof(global::SkillConResourceCode.SkillConResource), ErrorMessageResourceName = "dwStatistic_IsDisabled")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="IsDisabled", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public bool IsDisabled
		{
			// A non-nullable bool with a RequiredValueVerifier. The loading method keeps every row
			// whose type is dwStatistic and does not test this flag, so a caller that wants only
			// enabled rows has to filter the returned list itself.
			get
			{
				return PropertyMetadata.IsDisabled.GetValue(this);
			}
			set
			{
				PropertyMetadata.IsDisabled.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for LastSuccessfulAttended in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="LastSuccessfulAttended", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<global::System.DateTime> LastSuccessfulAttended
		{
			// A nullable DateTime with no verifier. No code in this class relates it to NextDue,
			// ManualNextAttendance or ToBeDoneDate.
			get
			{
				return PropertyMetadata.LastSuccessfulAttended.GetValue(this);
			}
			set
			{
				PropertyMetadata.LastSuccessfulAttended.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for ManualNextAttendance in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="ManualNextAttendance", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<global::System.DateTime> ManualNextAttendance
		{
			// A date stored separately from NextDue. This class neither chooses between the two
			// nor combines them, so reading one never consults the other.
			get
			{
				return PropertyMetadata.ManualNextAttendance.GetValue(this);
			}
			set
			{
				PropertyMetadata.ManualNextAttendance.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for NextDue in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="NextDue", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<global::System.DateTime> NextDue
		{
			// NextDueGapInDays is stored as its own property, so assigning NextDue here does not
			// recompute the gap. After an edit the two can disagree until both are set or
			// reloaded.
			get
			{
				return PropertyMetadata.NextDue.GetValue(this);
			}
			set
			{
				PropertyMetadata.NextDue.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for ToBeDoneDate in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="ToBeDoneDate", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<global::System.DateTime> ToBeDoneDate
		{
			// Paired in name with ToBeDoneDateGapInDays, but the gap is a separate stored int?.
			// Changing this date leaves the stored gap unchanged.
			get
			{
				return PropertyMetadata.ToBeDoneDate.GetValue(this);
			}
			set
			{
				PropertyMetadata.ToBeDoneDate.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for TrainingGroupId in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="TrainingGroupId", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<global::System.Guid> TrainingGroupId
		{
			// A nullable Guid. TrainingGroupName and TrainingGroupFullPath sit beside it as
			// independent values and are not looked up through it.
			get
			{
				return PropertyMetadata.TrainingGroupId.GetValue(this);
			}
			set
			{
				PropertyMetadata.TrainingGroupId.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for TrainingGroupName in the schema.
		/// </summary>
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=80,IsRequired=false,ErrorMessageResourceType = typeof(global::SkillConResourceCode.SkillConResource), ErrorMessageResourceName = "dwStatistic_TrainingGroupName")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="TrainingGroupName", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public string TrainingGroupName
		{
			// Limited to 80 characters with no value required, the same limit as CurriculumName.
			// The failure message comes from dwStatistic_TrainingGroupName.
			get
			{
				return PropertyMetadata.TrainingGroupName.GetValue(this);
			}
			set
			{
				PropertyMetadata.TrainingGroupName.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for TrainingGroupFullPath in the schema.
		/// </summary>
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=1000,IsRequired=false,ErrorMessageResourceType = typeof(global::SkillConResourceCode.SkillConResource), ErrorMessageResourceName = "dwStatistic_TrainingGroupFullPath")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="TrainingGroupFullPath", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public string TrainingGroupFullPath
		{
			// Allowed up to 1000 characters, like the other full-path strings on this entity.
			get
			{
				return PropertyMetadata.TrainingGroupFullPath.GetValue(this);
			}
			set
			{
				PropertyMetadata.TrainingGroupFullPath.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for TrainingId in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="TrainingId", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<global::System.Guid> TrainingId
		{
			// A nullable Guid. The query that fills retList takes only the run's LinkId, so
			// restricting rows to one training is left to the caller, for example with a LINQ
			// Where on this property over the returned list.
			get
			{
				return PropertyMetadata.TrainingId.GetValue(this);
			}
			set
			{
				PropertyMetadata.TrainingId.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for TrainingIDName in the schema.
		/// </summary>
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=150,IsRequired=false,ErrorMessageResourceType = typeof(global::SkillConResourceCode.SkillConResource), ErrorMessageResourceName = "dwStatistic_TrainingIDName")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="TrainingIDName", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public string TrainingIDName
		{
			// Allowed up to 150 characters. Its name uses capital ID, unlike TrainingId, and the
			// constant in EntityPropertyNames matches that spelling.
			get
			{
				return PropertyMetadata.TrainingIDName.GetValue(this);
			}
			set
			{
				PropertyMetadata.TrainingIDName.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for TrainingVersionId in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="TrainingVersionId", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<global::System.Guid> TrainingVersionId
		{
			// A nullable Guid with no verifier. It is set independently of TrainingId, and nothing
			// checks that the version belongs to that training.
			get
			{
				return PropertyMetadata.TrainingVersionId.GetValue(this);
			}
			set
			{
				PropertyMetadata.TrainingVersionId.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for TrainingVersionTitle in the schema.
		/// </summary>
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=250,IsRequired=false,ErrorMessageResourceType = typeof(global::SkillConResourceCode.SkillConResource), ErrorMessageResourceName = "dwStatistic_TrainingVersionTitle")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="TrainingVersionTitle", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public string TrainingVersionTitle
		{
			// Allowed up to 250 characters, the same limit as TrainingRegulation, which is more
			// than TrainingVersionName allows.
			get
			{
				return PropertyMetadata.TrainingVersionTitle.GetValue(this);
			}
			set
			{
				PropertyMetadata.TrainingVersionTitle.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for TrainingVersionName in the schema.
		/// </summary>
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=150,IsRequired=false,ErrorMessageResourceType = typeof(global::SkillConResourceCode.SkillConResource), ErrorMessageResourceName = "dwStatistic_TrainingVersionName")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="TrainingVersionName", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public string TrainingVersionName
		{
			// Allowed up to 150 characters, so a value that fits TrainingVersionTitle's 250 may
			// still be too long here.
			get
			{
				return PropertyMetadata.TrainingVersionName.GetValue(this);
			}
			set
			{
				PropertyMetadata.TrainingVersionName.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for TrainingVersionEffectiveFrom in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="TrainingVersionEffectiveFrom", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<global::System.DateTime> TrainingVersionEffectiveFrom
		{
			// Nullable start of the training version's effective range. It is not checked against
			// TrainingVersionEffectiveTo.
			get
			{
				return PropertyMetadata.TrainingVersionEffectiveFrom.GetValue(this);
			}
			set
			{
				PropertyMetadata.TrainingVersionEffectiveFrom.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for TrainingVersionEffectiveTo in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="TrainingVersionEffectiveTo", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<global::System.DateTime> TrainingVersionEffectiveTo
		{
			// Nullable end of the training version's effective range. It is stored as given, and a
			// null is not replaced by any default.
			get
			{
				return PropertyMetadata.TrainingVersionEffectiveTo.GetValue(this);
			}
			set
			{
				PropertyMetadata.TrainingVersionEffectiveTo.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for AppointmentId in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="AppointmentId", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<global::System.Guid> AppointmentId
		{
			// A nullable Guid for the appointment. None of the Appointment properties below is
			// derived from it or loaded through it.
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
		/// There are no comments for AppointmentStart in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="AppointmentStart", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<global::System.DateTime> AppointmentStart
		{
			// Nothing checks that AppointmentEnd is at or after this value. A duration computed as
			// AppointmentEnd minus AppointmentStart is a TimeSpan? and is null whenever either
			// date is null, because C# lifts the subtraction over nullable values.
			get
			{
				return PropertyMetadata.AppointmentStart.GetValue(this);
			}
			set
			{
				PropertyMetadata.AppointmentStart.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for AppointmentEnd in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="AppointmentEnd", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<global::System.DateTime> AppointmentEnd
		{
			// Nullable end of the appointment. It has no verifier and no relation to
			// AppointmentStart enforced here.
			get
			{
				return PropertyMetadata.AppointmentEnd.GetValue(this);
			}
			set
			{
				PropertyMetadata.AppointmentEnd.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for AppointmentRemarks in the schema.
		/// </summary>
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=1000,IsRequired=false,ErrorMessageResourceType = typeof(global::SkillConResourceCode.SkillConResource), ErrorMessageResourceName = "dwStatistic_AppointmentRemarks")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="AppointmentRemarks", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public string AppointmentRemarks
		{
			// Allowed up to 1000 characters with no value required. The failure message comes from
			// dwStatistic_AppointmentRemarks.
			get
			{
				return PropertyMetadata.AppointmentRemarks.GetValue(this);
			}
			set
			{
				PropertyMetadata.AppointmentRemarks.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for AppointmentStatusName in the schema.
		/// </summary>
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=50,IsRequired=false,ErrorMessageResourceType = typeof(global::SkillConResourceCode.SkillConResource), ErrorMessageResourceName = "dwStatistic_AppointmentStatusName")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="AppointmentStatusName", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public string AppointmentStatusName
		{
			// Allowed up to 50 characters. It is stored next to AppointmentStatusTypeId but set
			// independently, so the name and the type id are not kept in step by this class.
			get
			{
				return PropertyMetadata.AppointmentStatusName.GetValue(this);
			}
			set
			{
				PropertyMetadata.AppointmentStatusName.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for AppointmentStatusTypeId in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="AppointmentStatusTypeId", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<global::System.Guid> AppointmentStatusTypeId
		{
			// A nullable Guid with no verifier. Nothing here resolves it to AppointmentStatusName
			// or checks it against that name.
			get
			{
				return PropertyMetadata.AppointmentStatusTypeId.GetValue(this);
			}
			set
			{
				PropertyMetadata.AppointmentStatusTypeId.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for AppointmentAttendanceName in the schema.
		/// </summary>
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=50,IsRequired=false,ErrorMessageResourceType = typeof(global::SkillConResourceCode.SkillConResource), ErrorMessageResourceName = "dwStatistic_AppointmentAttendanceName")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="AppointmentAttendanceName", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public string AppointmentAttendanceName
		{
			// Allowed up to 50 characters, like AppointmentStatusName. It is independent of
			// AppointmentAttendanceTypeId.
			get
			{
				return PropertyMetadata.AppointmentAttendanceName.GetValue(this);
			}
			set
			{
				PropertyMetadata.AppointmentAttendanceName.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for AppointmentAttendanceTypeId in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="AppointmentAttendanceTypeId", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<global::System.Guid> AppointmentAttendanceTypeId
		{
			// A nullable Guid stored beside AppointmentAttendanceName. Neither value is looked up
			// from the other.
			get
			{
				return PropertyMetadata.AppointmentAttendanceTypeId.GetValue(this);
			}
			set
			{
				PropertyMetadata.AppointmentAttendanceTypeId.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for EmployeeId in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="EmployeeId", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<global::System.Guid> EmployeeId
		{
			// A nullable Guid with no verifier. EmployeeId, EmploymentId and PersonId are three
			// separate values, and nothing here ties one to another.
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
		/// There are no comments for EmploymentId in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="EmploymentId", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<global::System.Guid> EmploymentId
		{
			// A nullable Guid with no verifier. It is set independently of EmploymentPosition.
			get
			{
				return PropertyMetadata.EmploymentId.GetValue(this);
			}
			set
			{
				PropertyMetadata.EmploymentId.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for EmploymentPosition in the schema.
		/// </summary>
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=100,IsRequired=false,ErrorMessageResourceType = typeof(global::SkillConResourceCode.SkillConResource), ErrorMessageResourceName = "dwStatistic_EmploymentPosition")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="EmploymentPosition", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public string EmploymentPosition
		{
			// Allowed up to 100 characters, the only property on this entity with that limit.
			get
			{
				return PropertyMetadata.EmploymentPosition.GetValue(this);
			}
			set
			{
				PropertyMetadata.EmploymentPosition.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for HeadPersonId in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="HeadPersonId", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<global::System.Guid> HeadPersonId
		{
			// A nullable Guid with no verifier. HeadPersonFullName is stored alongside it, not
			// resolved from it.
			get
			{
				return PropertyMetadata.HeadPersonId.GetValue(this);
			}
			set
			{
				PropertyMetadata.HeadPersonId.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for HeadPersonFullName in the schema.
		/// </summary>
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=150,IsRequired=false,ErrorMessageResourceType = typeof(global::SkillConResourceCode.SkillConResource), ErrorMessageResourceName = "dwStatistic_HeadPersonFullName")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="HeadPersonFullName", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public string HeadPersonFullName
		{
			// Allowed up to 150 characters. It is separate from OrganisationHeadFullName, which
			// has the same limit, and nothing keeps the two equal.
			get
			{
				return PropertyMetadata.HeadPersonFullName.GetValue(this);
			}
			set
			{
				PropertyMetadata.HeadPersonFullName.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for NextDueGapInDays in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="NextDueGapInDays", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<int> NextDueGapInDays
		{
			// A nullable int of days that is stored, not derived. Reading it does no date
			// arithmetic, and its value stays as produced rather than moving with the current
			// date.
			get
			{
				return PropertyMetadata.NextDueGapInDays.GetValue(this);
			}
			set
			{
				PropertyMetadata.NextDueGapInDays.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for OrganisationId in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="OrganisationId", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<global::System.Guid> OrganisationId
		{
			// A nullable Guid with no verifier. OrganisationFullPath and OrganisationHeadFullName
			// sit beside it as independent values.
			get
			{
				return PropertyMetadata.OrganisationId.GetValue(this);
			}
			set
			{
				PropertyMetadata.OrganisationId.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for OrganisationFullPath in the schema.
		/// </summary>
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=1000,IsRequired=false,ErrorMessageResourceType = typeof(global::SkillConResourceCode.SkillConResource), ErrorMessageResourceName = "dwStatistic_OrganisationFullPath")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="OrganisationFullPath", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public string OrganisationFullPath
		{
			// Allowed up to 1000 characters, like the curriculum and training group full paths.
			get
			{
				return PropertyMetadata.OrganisationFullPath.GetValue(this);
			}
			set
			{
				PropertyMetadata.OrganisationFullPath.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for OrganisationHeadFullName in the schema.
		/// </summary>
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=150,IsRequired=false,ErrorMessageResourceType = typeof(global::SkillConResourceCode.SkillConResource), ErrorMessageResourceName = "dwStatistic_OrganisationHeadFullName")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="OrganisationHeadFullName", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public string OrganisationHeadFullName
		{
			// Allowed up to 150 characters. It is set independently of HeadPersonFullName and
			// HeadPersonId.
			get
			{
				return PropertyMetadata.OrganisationHeadFullName.GetValue(this);
			}
			set
			{
				PropertyMetadata.OrganisationHeadFullName.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for PersonId in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="PersonId", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<global::System.Guid> PersonId
		{
			// A nullable Guid with no verifier. The person name properties below are stored values
			// and are not loaded through it.
			get
			{
				return PropertyMetadata.PersonId.GetValue(this);
			}
			set
			{
				PropertyMetadata.PersonId.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for PersonIDName in the schema.
		/// </summary>
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=150,IsRequired=false,ErrorMessageResourceType = typeof(global::SkillConResourceCode.SkillConResource), ErrorMessageResourceName = "dwStatistic_PersonIDName")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="PersonIDName", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public string PersonIDName
		{
			// Allowed up to 150 characters. It uses the capital-ID spelling that its
			// EntityPropertyNames constant also uses.
			get
			{
				return PropertyMetadata.PersonIDName.GetValue(this);
			}
			set
			{
				PropertyMetadata.PersonIDName.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for PersonFirstName in the schema.
		/// </summary>
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=50,IsRequired=false,ErrorMessageResourceType = typeof(global::SkillConResourceCode.SkillConResource), ErrorMessageResourceName = "dwStatistic_PersonFirstName")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="PersonFirstName", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public string PersonFirstName
		{
			// Allowed up to 50 characters. Changing it does not update PersonFullName.
			get
			{
				return PropertyMetadata.PersonFirstName.GetValue(this);
			}
			set
			{
				PropertyMetadata.PersonFirstName.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for PersonLastName in the schema.
		/// </summary>
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=50,IsRequired=false,ErrorMessageResourceType = typeof(global::SkillConResourceCode.SkillConResource), ErrorMessageResourceName = "dwStatistic_PersonLastName")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="PersonLastName", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public string PersonLastName
		{
			// Allowed up to 50 characters, the same as PersonFirstName. It too leaves
			// PersonFullName untouched when set.
			get
			{
				return PropertyMetadata.PersonLastName.GetValue(this);
			}
			set
			{
				PropertyMetadata.PersonLastName.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for PersonFullName in the schema.
		/// </summary>
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=150,IsRequired=false,ErrorMessageResourceType = typeof(global::SkillConResourceCode.SkillConResource), ErrorMessageResourceName = "dwStatistic_PersonFullName")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="PersonFullName", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public string PersonFullName
		{
			// Stored rather than built from PersonFirstName and PersonLastName. Its 150-character
			// limit exceeds their combined 100, so it is checked only against its own limit.
			get
			{
				return PropertyMetadata.PersonFullName.GetValue(this);
			}
			set
			{
				PropertyMetadata.PersonFullName.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for SupervisorId in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="SupervisorId", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<global::System.Guid> SupervisorId
		{
			// A nullable Guid with no verifier. SupervisorFullName is stored beside it, not
			// resolved from it.
			get
			{
				return PropertyMetadata.SupervisorId.GetValue(this);
			}
			set
			{
				PropertyMetadata.SupervisorId.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for SupervisorFullName in the schema.
		/// </summary>
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=150,IsRequired=false,ErrorMessageResourceType = typeof(global::SkillConResourceCode.SkillConResource), ErrorMessageResourceName = "dwStatistic_SupervisorFullName")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="SupervisorFullName", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public string SupervisorFullName
		{
			// Allowed up to 150 characters with no value required. The message comes from
			// dwStatistic_SupervisorFullName.
			get
			{
				return PropertyMetadata.SupervisorFullName.GetValue(this);
			}
			set
			{
				PropertyMetadata.SupervisorFullName.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for ToBeDoneDateGapInDays in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="ToBeDoneDateGapInDays", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<int> ToBeDoneDateGapInDays
		{
			// A stored nullable int of days, like NextDueGapInDays. No code here computes it from
			// ToBeDoneDate or the current date.
			get
			{
				return PropertyMetadata.ToBeDoneDateGapInDays.GetValue(this);
			}
			set
			{
				PropertyMetadata.ToBeDoneDateGapInDays.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for TrainerFirstName in the schema.
		/// </summary>
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=50,IsRequired=false,ErrorMessageResourceType = typeof(global::SkillConResourceCode.SkillConResource), ErrorMessageResourceName = "dwStatistic_TrainerFirstName")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="TrainerFirstName", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public string TrainerFirstName
		{
			// Allowed up to 50 characters. Unlike person and supervisor, the trainer has no id or
			// full-name property on this entity.
			get
			{
				return PropertyMetadata.TrainerFirstName.GetValue(this);
			}
			set
			{
				PropertyMetadata.TrainerFirstName.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for TrainerLastName in the schema.
		/// </summary>
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=50,IsRequired=false,ErrorMessageResourceType = typeof(global::SkillConResourceCode.SkillConResource), ErrorMessageResourceName = "dwStatistic_TrainerLastName")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="TrainerLastName", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public string TrainerLastName
		{
			// Allowed up to 50 characters, the same as TrainerFirstName. The two are set
			// independently.
			get
			{
				return PropertyMetadata.TrainerLastName.GetValue(this);
			}
			set
			{
				PropertyMetadata.TrainerLastName.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for EmployeeCount in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="EmployeeCount", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<int> EmployeeCount
		{
			// A nullable int with no verifier. EmployeeCount, RequiredCount and DueCount are
			// stored independently, and no ordering among them is checked here.
			get
			{
				return PropertyMetadata.EmployeeCount.GetValue(this);
			}
			set
			{
				PropertyMetadata.EmployeeCount.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for RequiredCount in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="RequiredCount", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<int> RequiredCount
		{
			// A nullable int. It is set on its own and not computed from the other counts.
			get
			{
				return PropertyMetadata.RequiredCount.GetValue(this);
			}
			set
			{
				PropertyMetadata.RequiredCount.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for DueCount in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="DueCount", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<int> DueCount
		{
			// A nullable int, stored as given. The class does not relate it to EmployeeCount or
			// RequiredCount.
			get
			{
				return PropertyMetadata.DueCount.GetValue(this);
			}
			set
			{
				PropertyMetadata.DueCount.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for SuccessPercent in the schema.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="SuccessPercent", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Nullable<decimal> SuccessPercent
		{
			// A decimal? that keeps base-10 values such as 12.5 exact, and it is not derived from
			// the count properties above. A ratio computed by a caller from those int? values is
			// null if either is null, and uses integer division unless converted first: 3 / 4
			// gives 0, but 3m / 4 gives 0.75.
			get
			{
				return PropertyMetadata.SuccessPercent.GetValue(this);
			}
			set
			{
				PropertyMetadata.SuccessPercent.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for TrainingTypeName in the schema.
		/// </summary>
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=50,IsRequired=false,ErrorMessageResourceType = typeof(global::SkillConResourceCode.SkillConResource), ErrorMessageResourceName = "dwStatistic_TrainingTypeName")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="TrainingTypeName", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public string TrainingTypeName
		{
			// Allowed up to 50 characters with no value required. The message comes from
			// dwStatistic_TrainingTypeName.
			get
			{
				return PropertyMetadata.TrainingTypeName.GetValue(this);
			}
			set
			{
				PropertyMetadata.TrainingTypeName.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for TrainingRegulation in the schema.
		/// </summary>
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=250,IsRequired=false,ErrorMessageResourceType = typeof(global::SkillConResourceCode.SkillConResource), ErrorMessageResourceName = "dwStatistic_TrainingRegulation")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="TrainingRegulation", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public string TrainingRegulation
		{
			// Allowed up to 250 characters, the same limit as TrainingVersionTitle.
			get
			{
				return PropertyMetadata.TrainingRegulation.GetValue(this);
			}
			set
			{
				PropertyMetadata.TrainingRegulation.SetValue(this, value);
			}
		}
		/// <summary>
		/// There are no comments for ExecutionId in the schema.
		/// </summary>
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceType = typeof(global::SkillConResourceCode.SkillConResource), ErrorMessageResourceName = "dwStatistic_ExecutionId")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.DataAnnotations.Display(Name="ExecutionId", AutoGenerateField = true)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		public global::System.Guid ExecutionId
		{
			// A required, non-nullable Guid that is not part of the key. Entity identity rests on
			// InternalId alone, so two rows with the same ExecutionId are still distinct entities.
			get
			{
				return PropertyMetadata.ExecutionId.GetValue(this);
			}
			// Adding a column to this entity needs all of the following under the same name
			// string: a PropertyMetadata descriptor, an EntityPropertyNames constant, and a
			// property whose accessors use that descriptor, as here.
			set
			{
				PropertyMetadata.ExecutionId.SetValue(this, value);
			}
		}
		#endregion // Properties
		
		#region " Public Methods "
		
		/// <summary>
		/// Public entry point that maps a statistic type to its loader. It returns the completion
		/// time of the run the rows came from and puts the rows and run id in the out parameters.
		/// Only EmployeePercentageByHeadOveralls is handled: that value returns whatever
		/// GetLastComputedRealtimeForEmployee returns, while any other value throws before any
		/// query runs. The em parameter is only passed through, so the queries run through
		/// whichever entity manager the caller supplies.
		/// </summary>
		public static System.DateTime GetLastComputedRealtime(DomainModelEntityManager em, dwStatisticDefinitions.StatisticDefinitionType statisticType, out System.Collections.Generic.IList<dwStatistic> retList, out Guid processCompletedId)
		{
			// A new case that reuses GetLastComputedRealtimeForEmployee also needs a case in that
			// method's own switch. Otherwise it reaches the q == null check there and throws.
			switch (statisticType)
			{
				case dwStatisticDefinitions.StatisticDefinitionType.EmployeePercentageByHeadOveralls:
					{
						// The out parameters are passed straight through. The loader assigns both
						// on every path that returns normally, which satisfies C#'s rule that out
						// parameters be definitely assigned before this method returns.
						return GetLastComputedRealtimeForEmployee(em, statisticType, out retList, out processCompletedId);
					}
				default:
					{
						// Throwing leaves the out parameters unassigned, which C# allows on a
						// throw path. The exception message is the enum value's ToString, so it
						// shows which type was requested.
						throw new NotSupportedException(statisticType.ToString());
					}
			}
		}

		#endregion // Public Methods

		#region " Private Methods "
		
		/// <summary>
		/// Runs the employee statistics query against the last finished computation run. It always
		/// returns through the out parameters, whatever happens. Without such a run, retList stays
		/// an empty list, processCompletedId stays Guid.Empty and the result is
		/// DordaDor.Core.Defines.EmptyDate. A caller can therefore detect "nothing computed yet"
		/// from the returned date or the id, without checking for null.
		/// </summary>
		private static DateTime GetLastComputedRealtimeForEmployee(DomainModelEntityManager em, dwStatisticDefinitions.StatisticDefinitionType statisticType, out System.Collections.Generic.IList<dwStatistic> retList, out Guid processCompletedId)
		{
			// Assigned first so that the no-run return at the end gives the caller an empty,
			// non-null list. On the success path this list is replaced by the one ToList builds,
			// not filled.
			retList = new List<dwStatistic>();
			// Set before any lookup so the out parameter is definitely assigned on the no-run
			// path. It takes the run's LinkId only after the query has succeeded.
			processCompletedId = Guid.Empty;
			// Looks up the last finished run of the employee statistics computation identified by
			// StatisticsEmployeeComputationGuid. The lookup ignores statisticType, so every type
			// served by this method reads from the same run.
			var process = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.StatisticsEmployeeComputationGuid);
			// Both conditions are needed: without a run there is nothing to query, and without a
			// LinkId there is no id for the stored procedure or for processCompletedId. A run
			// whose CompletedOn is null still passes and is handled at the return below.
			if (process != null && process.LinkId.HasValue)
			{
				// Starts as null so that a statisticType with no case in the switch below leaves
				// it null, and the check after the switch catches it.
				StoredProcQuery q = null;
				switch (statisticType)
				{ 
					case dwStatisticDefinitions.StatisticDefinitionType.EmployeePercentageByHeadOveralls:
						{
							// Only builds the stored procedure query from the run's LinkId. It
							// runs at q.Execute() below, which is why the timeout can still be set
							// in between.
							q = em.dwComputeEmployeeStatisticsByHeadOverallRTQuery(process.LinkId);
							break;
						}
				}
				// GetLastComputedRealtime rejects every other type first, so this check is reached
				// only when a type is routed here without a case above. It throws before the
				// stored procedure runs.
				if (q == null)
				{
					throw new NotSupportedException(statisticType.ToString());
				}
				// Sets the command timeout to 60 for this procedure before Execute reads it. If
				// the procedure runs longer, Execute fails and the exception leaves the method,
				// with retList and processCompletedId still holding the values assigned at the
				// top.
				q.CommandTimeout = 60;
				// Execute runs the procedure and waits for it. OfType<dwStatistic> keeps only
				// result items of this entity type and drops nulls, and ToList materializes them
				// at once so the caller's list does not re-run the query. A result of 12
				// dwStatistic rows gives retList.Count == 12.
				retList = q.Execute().OfType<dwStatistic>().ToList();
				// Assigned only after the rows are loaded, so processCompletedId names a run only
				// when that run's rows were actually read.
				processCompletedId = process.LinkId.Value;
				// CompletedOn may be null even on the last completed run, and ?? then returns
				// Defines.EmptyDate. A run with LinkId set and CompletedOn null thus yields its
				// rows and its id together with EmptyDate as the time.
				return process.CompletedOn ?? DordaDor.Core.Defines.EmptyDate;
			}
			// Reached when there is no finished run or the run has no LinkId. No query runs,
			// retList is the empty list and processCompletedId keeps its initial value. The date
			// is the same EmptyDate the ?? fallback above can return, so the date alone does not
			// tell these two cases apart.
			return DordaDor.Core.Defines.EmptyDate;
		}

		#endregion // Private Methods
	}

	#endregion // dwStatistic

}
