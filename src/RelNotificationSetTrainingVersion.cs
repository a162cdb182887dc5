using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using DomainModelAuditTrail;
using DordaDor.Security;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
namespace DomainModel {
	/// <summary>
	/// Automatically generated class. DO NOT EDIT.
	/// </summary>
	[DataContract(IsReference = true)]
	[DefaultEntitySetName("DataModelSkillConContext.RelNotificationSetTrainingVersion")]
	[DataSourceKeyName("DataModelSkillConContext")]
	public class RelNotificationSetTrainingVersion : BaseEntity {
		public static string PathFor(Expression<Func<RelNotificationSetTrainingVersion,Object>> expr) {
			return PropertyPath.For(expr);
		}
		/// <summary>
		/// Gets or sets the InternalId.
		/// </summary>
		[DataMember][Display(Name="InternalId", AutoGenerateField=true)]
		[Bindable(true, BindingDirection.TwoWay), Editable(true), RequiredValueVerifier(ErrorMessageResourceName="RelNotificationSetTrainingVersion_InternalId"), Key()]
		public System.Guid InternalId {
			get { return PropertyMetadata.InternalId.GetValue(this); }
			set { PropertyMetadata.InternalId.SetValue(this,value); }
		}
		/// <summary>
		/// Gets or sets the TrainingVersionID.
		/// </summary>
		[DataMember][Display(Name="TrainingVersionID", AutoGenerateField=false)]
		[Bindable(false), Editable(true), RequiredValueVerifier(ErrorMessageResourceName="RelNotificationSetTrainingVersion_TrainingVersionID")]
		public System.Guid TrainingVersionID {
			get { return PropertyMetadata.TrainingVersionID.GetValue(this); }
			set { PropertyMetadata.TrainingVersionID.SetValue(this,value); }
		}
		/// <summary>
		/// Gets or sets the NotificationSetID.
		/// </summary>
		[DataMember][Display(Name="NotificationSetID", AutoGenerateField=false)]
		[Bindable(false), Editable(true), RequiredValueVerifier(ErrorMessageResourceName="RelNotificationSetTrainingVersion_NotificationSetID")]
		public System.Guid NotificationSetID {
			get { return PropertyMetadata.NotificationSetID.GetValue(this); }
			set { PropertyMetadata.NotificationSetID.SetValue(this,value); }
		}
		/// <summary>
		/// Gets or sets the RowVersion.
		/// </summary>
		[DataMember][Display(Name="RowVersion", AutoGenerateField=true)]
		[Bindable(true, BindingDirection.TwoWay), Editable(true), RequiredValueVerifier(ErrorMessageResourceName="RelNotificationSetTrainingVersion_RowVersion"), ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
		public System.Int32 RowVersion {
			get { return PropertyMetadata.RowVersion.GetValue(this); }
			set { PropertyMetadata.RowVersion.SetValue(this,value); }
		}
		/// <summary>
		/// Gets or sets the Status.
		/// </summary>
		[DataMember][Display(Name="Status", AutoGenerateField=true)]
		[Bindable(true, BindingDirection.TwoWay), Editable(true), RequiredValueVerifier(ErrorMessageResourceName="RelNotificationSetTrainingVersion_Status")]
		public System.Int32 Status {
			get { return PropertyMetadata.Status.GetValue(this); }
			set { PropertyMetadata.Status.SetValue(this,value); }
		}
		/// <summary>
		/// Gets or sets the CreatedBy.
		/// </summary>
		[DataMember][Display(Name="CreatedBy", AutoGenerateField=true)]
		[Bindable(true, BindingDirection.TwoWay), Editable(true), StringLengthVerifier(MaxValue=150,IsRequired=false,ErrorMessageResourceName="RelNotificationSetTrainingVersion_CreatedBy")]
		public System.String CreatedBy {
			get { return PropertyMetadata.CreatedBy.GetValue(this); }
			set { PropertyMetadata.CreatedBy.SetValue(this,value); }
		}
		/// <summary>
		/// Gets or sets the CreatedOn.
		/// </summary>
		[DataMember][Display(Name="CreatedOn", AutoGenerateField=true)]
		[Bindable(true, BindingDirection.TwoWay), Editable(true)]
		public System.DateTime? CreatedOn {
			get { return PropertyMetadata.CreatedOn.GetValue(this); }
			set { PropertyMetadata.CreatedOn.SetValue(this,value); }
		}
		/// <summary>
		/// Gets or sets the LastModifiedBy.
		/// </summary>
		[DataMember][Display(Name="LastModifiedBy", AutoGenerateField=true)]
		[Bindable(true, BindingDirection.TwoWay), Editable(true), StringLengthVerifier(MaxValue=150,IsRequired=false,ErrorMessageResourceName="RelNotificationSetTrainingVersion_LastModifiedBy")]
		public System.String LastModifiedBy {
			get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
			set { PropertyMetadata.LastModifiedBy.SetValue(this,value); }
		}
		/// <summary>
		/// Gets or sets the LastModifiedOn.
		/// </summary>
		[DataMember][Display(Name="LastModifiedOn", AutoGenerateField=true)]
		[Bindable(true, BindingDirection.TwoWay), Editable(true)]
		public System.DateTime? LastModifiedOn {
			get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
			set { PropertyMetadata.LastModifiedOn.SetValue(this,value); }
		}
		/// <summary>
		/// Gets or sets the CreatedByEmployee.
		/// </summary>
		[DataMember][Display(Name="CreatedByEmployee", AutoGenerateField=true)]
		[Bindable(true, BindingDirection.TwoWay), Editable(true), StringLengthVerifier(MaxValue=150,IsRequired=false,ErrorMessageResourceName="RelNotificationSetTrainingVersion_CreatedByEmployee")]
		public System.String CreatedByEmployee {
			get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
			set { PropertyMetadata.CreatedByEmployee.SetValue(this,value); }
		}
		/// <summary>
		/// Gets or sets the LastModifiedByEmployee.
		/// </summary>
		[DataMember][Display(Name="LastModifiedByEmployee", AutoGenerateField=true)]
		[Bindable(true, BindingDirection.TwoWay), Editable(true), StringLengthVerifier(MaxValue=150,IsRequired=false,ErrorMessageResourceName="RelNotificationSetTrainingVersion_LastModifiedByEmployee")]
		public System.String LastModifiedByEmployee {
			get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
			set { PropertyMetadata.LastModifiedByEmployee.SetValue(this,value); }
		}
		/// <summary>
		/// Gets or sets the NotificationSet.
		/// </summary>
		[DataMember][Display(Name="NotificationSet", AutoGenerateField=false)]
		[Bindable(false)]
		public NotificationSet NotificationSet {
			get { return PropertyMetadata.NotificationSet.GetValue(this); }
			set { PropertyMetadata.NotificationSet.SetValue(this,value); }
		}
		/// <summary>
		/// Gets or sets the TrainingVersion.
		/// </summary>
		[DataMember][Display(Name="TrainingVersion", AutoGenerateField=false)]
		[Bindable(false)]
		public TrainingVersion TrainingVersion {
			get { return PropertyMetadata.TrainingVersion.GetValue(this); }
			set { PropertyMetadata.TrainingVersion.SetValue(this,value); }
		}
		/// <summary>
		/// Creates a new <see cref="RelNotificationSetTrainingVersion"/> instance. 
		/// </summary>
		public static RelNotificationSetTrainingVersion Create
				(EntityManager manager, 
				NotificationSet notificationSet, 
				TrainingVersion trainingVersion) {
			var entity = manager.CreateEntity<RelNotificationSetTrainingVersion>();
			entity.InternalId = Guid.NewGuid();
			entity.NotificationSet = ResolveEntity(notificationSet, manager);
			entity.TrainingVersion = ResolveEntity(trainingVersion, manager);
			entity.Status = (int)EntityStatus.Active;
			entity.EntityAspect.AddToManager();
			return entity;
		}
		/// <summary>
		/// Marks this entity as deleted without actually
		/// removing it from the database.
		/// </summary>
		protected override void Delete() {
			Status = (int)EntityStatus.Deleted;
		}
		/// <summary>
		/// Returns the current status of this entity.
		/// </summary>
		public override BaseEntity.EntityStatus GetEntityStatus() {
			var status = (BaseEntity.EntityStatus)Status;
			return status;
		}
		public class PropertyMetadata {
			public static readonly DataEntityProperty<RelNotificationSetTrainingVersion,System.Guid> InternalId = 
				new DataEntityProperty<RelNotificationSetTrainingVersion,System.Guid>("InternalId",false,true,ConcurrencyStrategy.None,false,null,true);
			public static readonly DataEntityProperty<RelNotificationSetTrainingVersion,System.Guid> TrainingVersionID = 
				new DataEntityProperty<RelNotificationSetTrainingVersion,System.Guid>("TrainingVersionID",false,false,ConcurrencyStrategy.None,false,"TrainingVersion",true);
			public static readonly DataEntityProperty<RelNotificationSetTrainingVersion,System.Guid> NotificationSetID = 
				new DataEntityProperty<RelNotificationSetTrainingVersion,System.Guid>("NotificationSetID",false,false,ConcurrencyStrategy.None,false,"NotificationSet",true);
			public static readonly DataEntityProperty<RelNotificationSetTrainingVersion,System.Int32> RowVersion = 
				new DataEntityProperty<RelNotificationSetTrainingVersion,System.Int32>("RowVersion",false,false,ConcurrencyStrategy.AutoIncrement,false,null,true);
			public static readonly DataEntityProperty<RelNotificationSetTrainingVersion,System.Int32> Status = 
				new DataEntityProperty<RelNotificationSetTrainingVersion,System.Int32>("Status",false,false,ConcurrencyStrategy.None,false,null,true);
			public static readonly DataEntityProperty<RelNotificationSetTrainingVersion,System.String> CreatedBy = 
				new DataEntityProperty<RelNotificationSetTrainingVersion,System.String>("CreatedBy",true,false,ConcurrencyStrategy.None,false,null,true);
			public static readonly DataEntityProperty<RelNotificationSetTrainingVersion,System.DateTime?> CreatedOn = 
				new DataEntityProperty<RelNotificationSetTrainingVersion,System.DateTime?>("CreatedOn",true,false,ConcurrencyStrategy.None,false,null,true);
			public static readonly DataEntityProperty<RelNotificationSetTrainingVersion,System.String> LastModifiedBy = 
				new DataEntityProperty<RelNotificationSetTrainingVersion,System.String>("LastModifiedBy",true,false,ConcurrencyStrategy.None,false,null,true);
			public static readonly DataEntityProperty<RelNotificationSetTrainingVersion,System.DateTime?> LastModifiedOn = 
				new DataEntityProperty<RelNotificationSetTrainingVersion,System.DateTime?>("LastModifiedOn",true,false,ConcurrencyStrategy.None,false,null,true);
			public static readonly DataEntityProperty<RelNotificationSetTrainingVersion,System.String> CreatedByEmployee = 
				new DataEntityProperty<RelNotificationSetTrainingVersion,System.String>("CreatedByEmployee",true,false,ConcurrencyStrategy.None,false,null,true);
			public static readonly DataEntityProperty<RelNotificationSetTrainingVersion,System.String> LastModifiedByEmployee = 
				new DataEntityProperty<RelNotificationSetTrainingVersion,System.String>("LastModifiedByEmployee",true,false,ConcurrencyStrategy.None,false,null,true);
			public static readonly NavigationScalarEntityProperty<RelNotificationSetTrainingVersion, NotificationSet> NotificationSet = 
				new NavigationScalarEntityProperty<RelNotificationSetTrainingVersion, NotificationSet>("NotificationSet",true,"NotificationSet_RelNotificationSetTrainingVersion",QueryDirection.Reverse,true);
			public static readonly NavigationScalarEntityProperty<RelNotificationSetTrainingVersion, TrainingVersion> TrainingVersion = 
				new NavigationScalarEntityProperty<RelNotificationSetTrainingVersion, TrainingVersion>("TrainingVersion",true,"TrainingVersions_RelNotificationSetTrainingVersion",QueryDirection.Reverse,true);
		}
		public class EntityPropertyNames : Entity.EntityPropertyNames {
			public const string InternalId = "InternalId";
			public const string TrainingVersionID = "TrainingVersionID";
			public const string NotificationSetID = "NotificationSetID";
			public const string RowVersion = "RowVersion";
			public const string Status = "Status";
			public const string CreatedBy = "CreatedBy";
			public const string CreatedOn = "CreatedOn";
			public const string LastModifiedBy = "LastModifiedBy";
			public const string LastModifiedOn = "LastModifiedOn";
			public const string CreatedByEmployee = "CreatedByEmployee";
			public const string LastModifiedByEmployee = "LastModifiedByEmployee";
			public const string NotificationSet = "NotificationSet";
			public const string TrainingVersion = "TrainingVersion";
		}

		/// <summary>
		/// Returns a string representing this instance.
		/// </summary>
		public override String ToString() {
			var descrip = String.Format("{0}: {1}", GetType().Name, InternalId.ToString());
			return descrip;
		}
		#region OnLogAction

		/// <summary>
		/// Logs actions for audit trails.
		/// </summary>
		protected override void OnLogAction(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp) {
			var action = EntityAspect.EntityState;

			switch (action) {
				case EntityState.Added:
					var auAct2 = 
						new AuditTrailLogger(em).LogAction(
						AuditActionCategoryID.Notification, 
						AuditActionID.TrainingVersionAddedToNotificationSet, 
						this, this.NotificationSet, null, user.Name, dateTimeStamp);
					AddLogDetail(em, auAct2);
					break;
				case EntityState.Modified:
					// Only log if it is a soft delete.
					if (!(GetEntityStatus() == EntityStatus.Deleted)) break;
					var auAct3 = 
						new AuditTrailLogger(em).LogAction(
						AuditActionCategoryID.Notification, 
						AuditActionID.TrainingVersionRemovedFromNotificationSet, 
						this, this.NotificationSet, null, user.Name, dateTimeStamp);
					AddLogDetail(em, auAct3);
					break;
				case EntityState.Deleted:
					throw new NotSupportedException();
			}
		}

		private void AddLogDetail(DomainModelAuditTrailEntityManager em, DomainModelAuditTrail.auAction auAct) {
			// Log details - log trainingversion name and version number
			TrainingVersion trv = this.TrainingVersion;
			if (IsNullEntity(trv)) {
				var obj = GetRawPropertyValue(PropertyMetadata.TrainingVersionID, EntityVersion.Original);
				if (obj != null && obj is Guid) {
					trv = ResolveEntityByGuid<TrainingVersion>((Guid)obj, EntityAspect.EntityManager);
				}
			}
			if (!IsNullEntity(trv)) {
				auAct.AddDetail(em, TrainingVersion.PathFor(w => w.Training.ID), null, trv.Training.ID);
				auAct.AddDetail(em, TrainingVersion.PathFor(w => w.Version), null, String.Format("{0} {1}", trv.Title, trv.Version));
			}
		}
		#endregion
	}
}
