/*
 * An entity type for template types, built on IdeaBlade's entity model. Each public property reads
 * and writes its value through a static descriptor in PropertyMetadata, so values live in the
 * entity framework's storage rather than in fields. EntityPropertyNames repeats the same names as
 * string constants. Four static shortcuts fetch predefined types by fixed GUIDs through
 * GetTemplateType and throw when a type is absent. Create builds and attaches a new active
 * instance, and GetTemplateTypes lists the non-deleted ones by name. Status holds an EntityStatus
 * as an int, and Delete only sets it to Deleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization; 
using DataAnnotations = System.ComponentModel.DataAnnotations;

#pragma warning disable 1591

namespace DomainModel 
{
    using System.Linq.Expressions;
    using IdeaBlade.EntityModel;
    using IdeaBlade.Core;
    using DordaDor.SkillCon;
    using IdeaBlade.Validation;
       
    /// <summary>
    /// DataContract with IsReference=true makes the serializer write shared objects once and refer
    /// back to them, so the back-and-forth link with TemplateDefinition can be serialized; the
    /// entity set name and data source key name route the type to its context.
    /// </summary>
    [DefaultEntitySetName("DataModelSkillConContext.TemplateTypes")]
    [DataContract(IsReference=true)]
    [DataSourceKeyName("DataModelSkillConContext")]
    public class TemplateType : BaseEntity
    {
        /// <summary>
        /// Returns the path PropertyPath.For builds from a lambda such as t =&gt; t.Name, so
        /// callers get a path string that the compiler checks instead of a hand-typed literal.
        /// </summary>
        public static string PathFor(Expression<Func<TemplateType, Object>> expr) { 
             return PropertyPath.For<TemplateType>(expr);
        }
        
        #region Entity Property Definitions
        
        /// <summary>
        /// Metadata class for properties of <see cref="TemplateType"/>.
        /// </summary>
        public new class PropertyMetadata
        {
            /// <summary>Metadata for the <see cref="InternalId"/> property.</summary>
            public static readonly DataEntityProperty<TemplateType, System.Guid> InternalId = new DataEntityProperty<TemplateType, System.Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, (string) null, true);
            /// <summary>Metadata for the <see cref="Name"/> property.</summary>
            public static readonly DataEntityProperty<TemplateType, System.String> Name = new DataEntityProperty<TemplateType, System.String>("Name", false, false, ConcurrencyStrategy.None, false, (string) null, true);
            /// <summary>Metadata for the <see cref="RowVersion"/> property.</summary>
            public static readonly DataEntityProperty<TemplateType, System.Int32> RowVersion = new DataEntityProperty<TemplateType, System.Int32>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, (string) null, true);
            /// <summary>Metadata for the <see cref="Status"/> property.</summary>
            public static readonly DataEntityProperty<TemplateType, System.Int32> Status = new DataEntityProperty<TemplateType, System.Int32>("Status", false, false, ConcurrencyStrategy.None, false, (string) null, true);
            /// <summary>Metadata for the <see cref="CreatedBy"/> property.</summary>
            public static readonly DataEntityProperty<TemplateType, System.String> CreatedBy = new DataEntityProperty<TemplateType, System.String>("CreatedBy", true, false, ConcurrencyStrategy.None, false, (string) null, true);
            /// <summary>Metadata for the <see cref="CreatedOn"/> property.</summary>
            public static readonly DataEntityProperty<TemplateType, System.Nullable<System.DateTime>> CreatedOn = new DataEntityProperty<TemplateType, System.Nullable<System.DateTime>>("CreatedOn", true, false, ConcurrencyStrategy.None, false, (string) null, true);
            /// <summary>Metadata for the <see cref="LastModifiedBy"/> property.</summary>
            public static readonly DataEntityProperty<TemplateType, System.String> LastModifiedBy = new DataEntityProperty<TemplateType, System.String>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, (string) null, true);
            /// <summary>Metadata for the <see cref="LastModifiedOn"/> property.</summary>
            public static readonly DataEntityProperty<TemplateType, System.Nullable<System.DateTime>> LastModifiedOn = new DataEntityProperty<TemplateType, System.Nullable<System.DateTime>>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, (string) null, true);
            /// <summary>Metadata for the <see cref="CreatedByEmployee"/> property.</summary>
            public static readonly DataEntityProperty<TemplateType, System.String> CreatedByEmployee = new DataEntityProperty<TemplateType, System.String>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, (string) null, true);
            /// <summary>Metadata for the <see cref="LastModifiedByEmployee"/> property.</summary>
            public static readonly DataEntityProperty<TemplateType, System.String> LastModifiedByEmployee = new DataEntityProperty<TemplateType, System.String>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, (string) null, true);
            /// <summary>Metadata for the <see cref="TemplateDefinition"/> property.</summary>
            public static readonly NavigationListEntityProperty<TemplateType, TemplateDefinition> TemplateDefinition = new NavigationListEntityProperty<TemplateType, TemplateDefinition>("TemplateDefinition", true, "FK_TemplateDefinition_TemplateType", QueryDirection.ToRole2, false, true);
        }
        #endregion      
        
        #region "EntityPropertyNames"
        /// <summary>
        /// Names of the properties defined on <see cref="TemplateType"/>.
        /// </summary> 
        public class EntityPropertyNames : BaseEntity.EntityPropertyNames
        {
            /// <summary>
            /// Each constant matches the name string given to the descriptor of the same name in
            /// PropertyMetadata; renaming one side without the other leaves code that looks up
            /// properties by string out of step.
            /// </summary>
            public const string InternalId = "InternalId";
            public const string Name = "Name";
            public const string RowVersion = "RowVersion";
            public const string Status = "Status";
            public const string CreatedBy = "CreatedBy";
            public const string CreatedOn = "CreatedOn";
            public const string LastModifiedBy = "LastModifiedBy";
            public const string LastModifiedOn = "LastModifiedOn";
            public const string CreatedByEmployee = "CreatedByEmployee";
            public const string LastModifiedByEmployee = "LastModifiedByEmployee";
            public const string TemplateDefinition = "TemplateDefinition";
        }
        #endregion
                              
        #region Property Definitions
        /// <summary>
        /// Gets/Sets the current value of the <see cref="InternalId"/> property.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay), DataAnnotations.Editable(true), DataAnnotations.Display(Name="InternalId", AutoGenerateField=true)]
        [IdeaBlade.Validation.RequiredValueVerifier(ErrorMessageResourceName="TemplateType_InternalId")]
		[DataMember()]
        [DataAnnotations.Key()]
        public System.Guid InternalId
        {
            // The key property ([Key]); Create fills it with Guid.NewGuid, and GetTemplateType
            // matches on it to find the predefined types.
            get { return PropertyMetadata.InternalId.GetValue(this); }
            set { PropertyMetadata.InternalId.SetValue(this, value); }
        }
     
        /// <summary>
        /// Gets/Sets the current value of the <see cref="Name"/> property.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay), DataAnnotations.Editable(true), DataAnnotations.Display(Name="Name", AutoGenerateField=true)]
        [IdeaBlade.Validation.StringLengthVerifier(IsRequired = true, MaxValue = 50, ErrorMessageResourceName="TemplateType_Name")]
		[DataMember()]
        public System.String Name
        {
            // Required and limited to 50 characters by the StringLengthVerifier; the setter itself
            // does no checking and hands the value straight to the descriptor.
            get { return PropertyMetadata.Name.GetValue(this); }
            set { PropertyMetadata.Name.SetValue(this, value); }
        }
     
        /// <summary>
        /// Gets/Sets the current value of the <see cref="RowVersion"/> property.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay), DataAnnotations.Editable(true), DataAnnotations.Display(Name="RowVersion", AutoGenerateField=true)]
        [IdeaBlade.Validation.RequiredValueVerifier(ErrorMessageResourceName="TemplateType_RowVersion")]
        [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
		[DataMember()]
        public System.Int32 RowVersion
        {
            // Both the ConcurrencyStrategy attribute and the metadata descriptor declare
            // AutoIncrement for this column, so the two must be changed together or they disagree.
            get { return PropertyMetadata.RowVersion.GetValue(this); }
            set { PropertyMetadata.RowVersion.SetValue(this, value); }
        }
     
        /// <summary>
        /// Gets/Sets the current value of the <see cref="Status"/> property.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay), DataAnnotations.Editable(true), DataAnnotations.Display(Name="Status", AutoGenerateField=true)]
        [IdeaBlade.Validation.RequiredValueVerifier(ErrorMessageResourceName="TemplateType_Status")]
		[DataMember()]
        public System.Int32 Status
        {
            // Holds a BaseEntity.EntityStatus cast to int; Create writes Active, Delete writes
            // Deleted, and GetEntityStatus casts it back, with no range check on the way.
            get { return PropertyMetadata.Status.GetValue(this); }
            set { PropertyMetadata.Status.SetValue(this, value); }
        }
     
        /// <summary>
        /// Gets/Sets the current value of the <see cref="CreatedBy"/> property.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay), DataAnnotations.Editable(true), DataAnnotations.Display(Name="CreatedBy", AutoGenerateField=true)]
        [IdeaBlade.Validation.StringLengthVerifier(IsRequired = false, MaxValue = 150, ErrorMessageResourceName="TemplateType_CreatedBy")]
		[DataMember()]
        public System.String CreatedBy
        {
            // Optional, at most 150 characters; no code in this class assigns it.
            get { return PropertyMetadata.CreatedBy.GetValue(this); }
            set { PropertyMetadata.CreatedBy.SetValue(this, value); }
        }
     
        /// <summary>
        /// Gets/Sets the current value of the <see cref="CreatedOn"/> property.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay), DataAnnotations.Editable(true), DataAnnotations.Display(Name="CreatedOn", AutoGenerateField=true)]
		[DataMember()]
        public Nullable<System.DateTime> CreatedOn
        {
            // Nullable and carries no verifier, so null is always an allowed value.
            get { return PropertyMetadata.CreatedOn.GetValue(this); }
            set { PropertyMetadata.CreatedOn.SetValue(this, value); }
        }
     
        /// <summary>
        /// Gets/Sets the current value of the <see cref="LastModifiedBy"/> property.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay), DataAnnotations.Editable(true), DataAnnotations.Display(Name="LastModifiedBy", AutoGenerateField=true)]
        [IdeaBlade.Validation.StringLengthVerifier(IsRequired = false, MaxValue = 150, ErrorMessageResourceName="TemplateType_LastModifiedBy")]
		[DataMember()]
        public System.String LastModifiedBy
        {
            // Optional audit name, at most 150 characters, under the same verifier rules as
            // CreatedBy.
            get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
            set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
        }
     
        /// <summary>
        /// Gets/Sets the current value of the <see cref="LastModifiedOn"/> property.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay), DataAnnotations.Editable(true), DataAnnotations.Display(Name="LastModifiedOn", AutoGenerateField=true)]
		[DataMember()]
        public Nullable<System.DateTime> LastModifiedOn
        {
            // Nullable with no verifier, like CreatedOn.
            get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
            set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
        }
     
        /// <summary>
        /// Gets/Sets the current value of the <see cref="CreatedByEmployee"/> property.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay), DataAnnotations.Editable(true), DataAnnotations.Display(Name="CreatedByEmployee", AutoGenerateField=true)]
        [IdeaBlade.Validation.StringLengthVerifier(IsRequired = false, MaxValue = 150, ErrorMessageResourceName="TemplateType_CreatedByEmployee")]
		[DataMember()]
        public System.String CreatedByEmployee
        {
            // Optional, at most 150 characters.
            get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
            set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
        }
     
        /// <summary>
        /// Gets/Sets the current value of the <see cref="LastModifiedByEmployee"/> property.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay), DataAnnotations.Editable(true), DataAnnotations.Display(Name="LastModifiedByEmployee", AutoGenerateField=true)]
        [IdeaBlade.Validation.StringLengthVerifier(IsRequired = false, MaxValue = 150, ErrorMessageResourceName="TemplateType_LastModifiedByEmployee")]
		[DataMember()]
        public System.String LastModifiedByEmployee
        {
            // Optional, at most 150 characters.
            get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
            set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
        }
     
        /// <summary>
        /// Gets the <see cref="TemplateDefinition"/> entities related to this entity.
        /// </summary>
        [Bindable(false), DataAnnotations.Display(Name="TemplateDefinition", AutoGenerateField=false)]
		[DataMember()]
        public RelatedEntityList<TemplateDefinition> TemplateDefinition
        {
            // Read-only: the list comes from the navigation descriptor over
            // FK_TemplateDefinition_TemplateType, so callers change its contents instead of
            // replacing it.
            get { return PropertyMetadata.TemplateDefinition.GetValue(this); } 
        }
      
				
				#endregion

		#region Shortcuts
		/// <summary>
		/// Returns the Per-Appointment type, found by its fixed GUID; never returns null, since a
		/// missing record raises SkillConException with "Per-Appointment" put into the
		/// SE_TemplateType0NotSetUp message.
		/// </summary>
		public static TemplateType GetPerAppointmentType(EntityManager entMgr)
		{
			// GetTemplateType does not filter on Status, so a soft-deleted record with this GUID
			// is still returned and no exception follows.
			var result = GetTemplateType(entMgr, GUIDsSetupForDefaultValues.TemplateTypePerAppointmentGUID);
						if (result == null)
						   throw new SkillConException(string.Format(Resources.ErrorMessages.SE_TemplateType0NotSetUp, "Per-Appointment"));
						return result;
		}
		
		/// <summary>
		/// Same pattern as GetPerAppointmentType, using the Per-Attendant GUID and label.
		/// </summary>
		public static TemplateType GetPerAttendantType(EntityManager entMgr)
		{
			var result = GetTemplateType(entMgr, GUIDsSetupForDefaultValues.TemplateTypePerAttendantGUID);
						if (result == null)
						   throw new SkillConException(string.Format(Resources.ErrorMessages.SE_TemplateType0NotSetUp, "Per-Attendant"));
						return result;
		}

		/// <summary>
		/// Same pattern with the certificate GUID; the label put into the error message is
		/// "Certification".
		/// </summary>
		public static TemplateType GetCertificateType(EntityManager entMgr)
		{
			var result = GetTemplateType(entMgr, GUIDsSetupForDefaultValues.TemplateTypeCertificateGUID);
						if (result == null)
						   throw new SkillConException(string.Format(Resources.ErrorMessages.SE_TemplateType0NotSetUp, "Certification"));
						return result;
		}

		/// <summary>
		/// Same pattern with the announcement GUID and "Announcement" label.
		/// </summary>
		public static TemplateType GetAnnouncementType(EntityManager entMgr)
		{
			var result = GetTemplateType(entMgr, GUIDsSetupForDefaultValues.TemplateTypeAnnouncementGUID);
						if (result == null)
						   throw new SkillConException(string.Format(Resources.ErrorMessages.SE_TemplateType0NotSetUp, "Announcement"));
						return result;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Creates a new type through the manager and sets its key, name and Active status before
		/// AddToManager, so it enters the manager already holding its final key; the name is not
		/// checked here, so a null or over-long name only fails when the verifiers run.
		/// </summary>
		public static TemplateType Create(EntityManager manager, string name)
		{ 
			TemplateType result = manager.CreateEntity<TemplateType>();
			result.InternalId = Guid.NewGuid();
			result.Name = name;
			result.Status = (int)BaseEntity.EntityStatus.Active;
			result.EntityAspect.AddToManager( ); 
			return result;
		}
		/// <summary>
		/// Returns the template types of the given manager sorted by Name, leaving out soft-deleted
		/// ones; a null manager yields an empty list instead of an exception.
		/// </summary>
		public static IList<TemplateType> GetTemplateTypes(DomainModelEntityManager entMgr)
		{
			List<TemplateType> ret = new List<TemplateType>();
			if (entMgr != null)
			{
				// OrderBy is part of the query, so sorting happens before ToList; the Deleted
				// filter below runs in memory on the loaded results. Example: A (Active), B
				// (Deleted), C (Active) gives [A, C].
				IList<TemplateType> templateTypes = entMgr.TemplateTypes.OrderBy(t => t.Name).ToList();
				foreach (TemplateType templateType in templateTypes)
				{
					// Compares through GetEntityStatus, so any status other than Deleted,
					// including values outside the enum, stays in the list.
					if (templateType.GetEntityStatus() != EntityStatus.Deleted)
					{ ret.Add(templateType); }
				}
			}
			return ret;
		}
		/// <summary>
		/// Casts the stored int straight to EntityStatus; an unknown number becomes an enum value
		/// with no name instead of throwing.
		/// </summary>
		public override BaseEntity.EntityStatus GetEntityStatus()
		{
			var ret = (EntityStatus)this.Status;
			return ret;
		}
		#endregion

		#region Tracking methods
		/// <summary>
		/// Soft delete: it only sets Status to Deleted and leaves the entity in the manager, which
		/// is why GetTemplateTypes filters on status.
		/// </summary>
		protected override void Delete()
		{ 
			this.Status = (int )EntityStatus.Deleted;
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Finds a type by InternalId; FirstOrDefault gives null when nothing matches, and the
		/// public shortcuts turn that null into an exception.
		/// </summary>
		private static TemplateType GetTemplateType(EntityManager entMgr, Guid internalId)
		{
			var query = from
							ents in entMgr.GetQuery<TemplateType>()
						where
							ents.InternalId.Equals(internalId)
						select
							ents;
			// Since InternalId is the key, at most one entity can match, so FirstOrDefault never
			// has to pick among several.
			var result = query.FirstOrDefault();
					return result;
		}
		#endregion
	}
}
#pragma warning restore 1591
