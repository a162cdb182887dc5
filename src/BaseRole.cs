using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.Linq;
using DomainModel.Resources;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using System.Xml.Serialization;

namespace DomainModel
{
    #region BaseRole
    /// <summary>
    /// KEY: InternalId
    /// </summary>
    [DataSourceKeyName("DataModelSkillConContext")]
    [DefaultEntitySetName("DataModelSkillConContext.BaseRoles")]
    [DataContract(IsReference = true)]
    public class BaseRole : BaseEntity
    {
        #region static PathFor method

        public static string PathFor(System.Linq.Expressions.Expression<Func<BaseRole, object>> expr) {
            return IdeaBlade.Core.PropertyPath.For(expr);
        }

        #endregion

        #region Property metadata

        /// <summary>
        /// Class containing DataEntityProperty instances that provide type safe
        /// access to metadata about a specific property.
        /// </summary>
        public class PropertyMetadata
        {
            public static readonly DataEntityProperty<BaseRole, Guid> InternalId = 
                new DataEntityProperty<BaseRole, Guid>(EntityPropertyNames.InternalId, false, true, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<BaseRole, Int32> Sequence = 
                new DataEntityProperty<BaseRole, Int32>(EntityPropertyNames.Sequence, false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<BaseRole, String> Name = 
                new DataEntityProperty<BaseRole, String>(EntityPropertyNames.Name, false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<BaseRole, Boolean> SystemUseOnly = 
                new DataEntityProperty<BaseRole, Boolean>(EntityPropertyNames.SystemUseOnly, false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<BaseRole, Int32> RowVersion = 
                new DataEntityProperty<BaseRole, Int32>(EntityPropertyNames.RowVersion, false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
            public static readonly DataEntityProperty<BaseRole, Int32> Status = 
                new DataEntityProperty<BaseRole, Int32>(EntityPropertyNames.Status, false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<BaseRole, String> CreatedBy = 
                new DataEntityProperty<BaseRole, String>(EntityPropertyNames.CreatedBy, true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<BaseRole, DateTime?> CreatedOn = 
                new DataEntityProperty<BaseRole, DateTime?>(EntityPropertyNames.CreatedOn, true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<BaseRole, String> LastModifiedBy = 
                new DataEntityProperty<BaseRole, String>(EntityPropertyNames.LastModifiedBy, true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<BaseRole, DateTime?> LastModifiedOn = 
                new DataEntityProperty<BaseRole, DateTime?>(EntityPropertyNames.LastModifiedOn, true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<BaseRole, String> CreatedByEmployee = 
                new DataEntityProperty<BaseRole, String>(EntityPropertyNames.CreatedByEmployee, true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<BaseRole, String> LastModifiedByEmployee = 
                new DataEntityProperty<BaseRole, String>(EntityPropertyNames.LastModifiedByEmployee, true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly NavigationListEntityProperty<BaseRole, Employment> Employment = 
                new NavigationListEntityProperty<BaseRole, Employment>(EntityPropertyNames.Employment, true, "FK_Employment_BaseRole", QueryDirection.Inverse, false, true);
            public static readonly NavigationListEntityProperty<BaseRole, PartyRole> PartyRole = 
                new NavigationListEntityProperty<BaseRole, PartyRole>(EntityPropertyNames.PartyRole, true, "FK_PartyRole_Role", QueryDirection.Inverse, false, true);
        }

        #endregion

        /// <summary>
        /// Defines string constants for each property name of the entity.
        /// </summary>
        public class EntityPropertyNames : IdeaBlade.EntityModel.Entity.EntityPropertyNames
        {
            public const string InternalId = "InternalId"; 
            public const string Sequence = "Sequence"; 
            public const string Name = "Name"; 
            public const string SystemUseOnly = "SystemUseOnly"; 
            public const string RowVersion = "RowVersion"; 
            public const string Status = "Status"; 
            public const string CreatedBy = "CreatedBy"; 
            public const string CreatedOn = "CreatedOn"; 
            public const string LastModifiedBy = "LastModifiedBy"; 
            public const string LastModifiedOn = "LastModifiedOn"; 
            public const string CreatedByEmployee = "CreatedByEmployee"; 
            public const string LastModifiedByEmployee = "LastModifiedByEmployee"; 
            public const string Employment = "Employment"; 
            public const string PartyRole = "PartyRole"; 
        }

        #region Property methods

        // ---------- InternalId ----------

#line 1 "BaseRole.InternalId.cs"
        #region InternalId Property

        /// <summary>
        /// The strongly typed InternalId property.
        /// </summary>
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [DataMember]
        [Display(Name="InternalId", AutoGenerateField = true)]
        [RequiredValueVerifierAttribute(ErrorMessageResourceName = "BaseRole_InternalId")]
        #if !SILVERLIGHT
        #endif
        public Guid InternalId
        {
            get { return PropertyMetadata.InternalId.GetValue(this); }

            set { PropertyMetadata.InternalId.SetValue(this, value); }
        }

        #endregion

#line 6 "BaseRole.cs"
        // ---------- Sequence ----------

#line 1 "BaseRole.Sequence.cs"
        #region Sequence Property

        /// <summary>
        /// The strongly typed Sequence property.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [DataMember]
        [Display(Name="Sequence", AutoGenerateField = true)]
        [RequiredValueVerifierAttribute(ErrorMessageResourceName = "BaseRole_Sequence")]
        #if !SILVERLIGHT
        #endif
        public Int32 Sequence
        {
            get { return PropertyMetadata.Sequence.GetValue(this); }

            set { PropertyMetadata.Sequence.SetValue(this, value); }
        }

        #endregion

#line 7 "BaseRole.cs"
        // ---------- Name ----------

#line 1 "BaseRole.Name.cs"
        #region Name Property

        /// <summary>
        /// The strongly typed Name property.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [DataMember]
        [Display(Name="Name", AutoGenerateField = true)]
        [StringLengthVerifierAttribute(MaxValue = 50, IsRequired = true, ErrorMessageResourceName = "BaseRole_Name")]
        #if !SILVERLIGHT
        #endif
        public String Name
        {
            get { return PropertyMetadata.Name.GetValue(this); }

            set { PropertyMetadata.Name.SetValue(this, value); }
        }

        #endregion
 
#line 8 "BaseRole.cs"
        // ---------- SystemUseOnly ----------

#line 1 "BaseRole.SystemUseOnly.cs"
        #region SystemUseOnly Property

        /// <summary>
        /// The strongly typed SystemUseOnly property.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [DataMember]
        [Display(Name="SystemUseOnly", AutoGenerateField = true)]
        [RequiredValueVerifierAttribute(ErrorMessageResourceName = "BaseRole_SystemUseOnly")]
        #if !SILVERLIGHT
        #endif
        public Boolean SystemUseOnly
        {
            get { return PropertyMetadata.SystemUseOnly.GetValue(this); }

            set { PropertyMetadata.SystemUseOnly.SetValue(this, value); }
        }

        #endregion

#line 9 "BaseRole.cs"
        // ---------- RowVersion ----------

#line 1 "BaseRole.RowVersion.cs"
        #region RowVersion Property

        /// <summary>
        /// The strongly typed RowVersion property.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [DataMember]
        [Display(Name="RowVersion", AutoGenerateField = true)]
        #if !SILVERLIGHT
        [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
        #endif
        [RequiredValueVerifierAttribute(ErrorMessageResourceName = "BaseRole_RowVersion")]
        public Int32 RowVersion
        {
            get { return PropertyMetadata.RowVersion.GetValue(this); }

            set { PropertyMetadata.RowVersion.SetValue(this, value); }
        }

        #endregion

#line 10 "BaseRole.cs"
        // ---------- Status ----------

#line 1 "BaseRole.Status.cs"
        #region Status Property

        /// <summary>
        /// The strongly typed Status property.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [DataMember]
        [Display(Name="Status", AutoGenerateField = true)]
        [RequiredValueVerifierAttribute(ErrorMessageResourceName = "BaseRole_Status")]
        #if !SILVERLIGHT
        #endif
        public Int32 Status
        {
            get { return PropertyMetadata.Status.GetValue(this); }

            set { PropertyMetadata.Status.SetValue(this, value); }
        }

        #endregion

#line 11 "BaseRole.cs"
        // ---------- CreatedBy ----------

#line 1 "BaseRole.CreatedBy.cs"
        #region CreatedBy Property

        /// <summary>
        /// The strongly typed CreatedBy property.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [DataMember]
        [Display(Name="CreatedBy", AutoGenerateField = true)]
        [StringLengthVerifierAttribute(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "BaseRole_CreatedBy")]
        #if !SILVERLIGHT
        #endif
        public String CreatedBy
        {
            get { return PropertyMetadata.CreatedBy.GetValue(this); }

            set { PropertyMetadata.CreatedBy.SetValue(this, value); }
        }

        #endregion

#line 12 "BaseRole.cs"
        // ---------- CreatedOn ----------

#line 1 "BaseRole.CreatedOn.cs"
        #region CreatedOn Property

        /// <summary>
        /// The strongly typed CreatedOn property.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [DataMember]
        [Display(Name="CreatedOn", AutoGenerateField = true)]
        #if !SILVERLIGHT
        #endif
        public DateTime? CreatedOn
        {
            get { return PropertyMetadata.CreatedOn.GetValue(this); }

            set { PropertyMetadata.CreatedOn.SetValue(this, value); }
        }

        #endregion

#line 13 "BaseRole.cs"
        // ---------- LastModifiedBy ----------

#line 1 "BaseRole.LastModifiedBy.cs"
        #region LastModifiedBy Property

        /// <summary>
        /// The strongly typed LastModifiedBy property.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [DataMember]
        [Display(Name="LastModifiedBy", AutoGenerateField = true)]
        [StringLengthVerifierAttribute(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "BaseRole_LastModifiedBy")]
        #if !SILVERLIGHT
        #endif
        public String LastModifiedBy
        {
            get { return PropertyMetadata.LastModifiedBy.GetValue(this); }

            set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
        }

        #endregion

#line 14 "BaseRole.cs"
        // ---------- LastModifiedOn ----------

#line 1 "BaseRole.LastModifiedOn.cs"
        #region LastModifiedOn Property

        /// <summary>
        /// The strongly typed LastModifiedOn property.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [DataMember]
        [Display(Name="LastModifiedOn", AutoGenerateField = true)]
        #if !SILVERLIGHT
        #endif
        public DateTime? LastModifiedOn
        {
            get { return PropertyMetadata.LastModifiedOn.GetValue(this); }

            set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
        }

        #endregion

#line 15 "BaseRole.cs"
        // ---------- CreatedByEmployee ----------

#line 1 "BaseRole.CreatedByEmployee.cs"
        #region CreatedByEmployee Property

        /// <summary>
        /// The strongly typed CreatedByEmployee property.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [DataMember]
        [Display(Name="CreatedByEmployee", AutoGenerateField = true)]
        [StringLengthVerifierAttribute(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "BaseRole_CreatedByEmployee")]
        #if !SILVERLIGHT
        #endif
        public String CreatedByEmployee
        {
            get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }

            set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
        }

        #endregion

#line 16 "BaseRole.cs"
        // ---------- LastModifiedByEmployee ----------

#line 1 "BaseRole.LastModifiedByEmployee.cs"
        #region LastModifiedByEmployee Property

        /// <summary>
        /// The strongly typed LastModifiedByEmployee property.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [DataMember]
        [Display(Name="LastModifiedByEmployee", AutoGenerateField = true)]
        [StringLengthVerifierAttribute(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "BaseRole_LastModifiedByEmployee")]
        #if !SILVERLIGHT
        #endif
        public String LastModifiedByEmployee
        {
            get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }

            set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
        }

        #endregion

#line 18 "BaseRole.cs"
        // ---------- Employment ----------

#line 1 "BaseRole.Employment.cs"
	#region Employment Property

	/// <summary>
	/// The strongly typed Employment property.
	/// </summary>
    [DataMember]
	[Bindable(false)]
	[Display(Name="Employment", AutoGenerateField = false)]
	#if !SILVERLIGHT
	#endif
	public RelatedEntityList<Employment> Employment
	{
		get { return PropertyMetadata.Employment.GetValue(this); }
	}

	#endregion

#line 20 "BaseRole.cs"
        // ---------- PartyRole ----------

#line 1 "BaseRole.PartyRole.cs"
	#region PartyRole Property

	/// <summary>
	/// The strongly typed PartyRole property.
	/// </summary>
    [DataMember]
	[Bindable(false)]
	[Display(Name="PartyRole", AutoGenerateField = false)]
	#if !SILVERLIGHT
	#endif
	public RelatedEntityList<PartyRole> PartyRole
	{
		get { return PropertyMetadata.PartyRole.GetValue(this); }
	}

	#endregion

#line 21 "BaseRole.cs"

        #endregion

        #region static Create method

        public static T Create<T>(EntityManager manager, string name) where T : BaseRole
        {
            return CreateInternal<T>(manager, 0, name, false);
        }

        public static T Create<T>(EntityManager manager, int seq, string name) where T : BaseRole
        {
            return CreateInternal<T>(manager, seq, name, false);
        }

        public static T Create<T>(EntityManager manager, int seq, string name, bool flag) where T : BaseRole
        {
            return CreateInternal<T>(manager, seq, name, flag);
        }

        protected static T CreateInternal<T>(EntityManager manager, int seq, string name, bool systemUseOnly) where T : BaseRole
        {
            var role = manager.CreateEntity<T>();
            role.InternalId = Guid.NewGuid();
            role.Sequence = seq;
            role.Name = name;
            role.SystemUseOnly = systemUseOnly;
            role.Status = (int)BaseEntity.EntityStatus.Active;
            role.EntityAspect.AddToManager();
            return role;
        }

        #endregion
        
        public override BaseEntity.EntityStatus GetEntityStatus() {
            BaseEntity.EntityStatus status = (BaseEntity.EntityStatus)this.Status;
            return status;
        }

        public override string ToString() {
            string s = string.Format("{0}: {1}", this.GetType().Name, this.Name);
            return s;
        }

        public static IList<T> GetRoles<T>(EntityManager entMgr) where T : BaseRole {
            IList<T> retVal = new List<T>();
            if (entMgr != null) {
                IList<BaseRole> roles = entMgr.GetQuery<BaseRole>().ToList();
                foreach (var entity in roles) {
                    if (entity is T) {
                        if (entity.GetEntityStatus() != BaseRole.EntityStatus.Deleted) {
                            var role = entity as T;
                            if (role != null) retVal.Add(role);
                        }
                    }
                }
            }
            return retVal;
        }

        #region BaseEntity overrides

        protected override void Delete()
        {
            if (this.Employment != null && this.Employment.Count() != 0)
            throw new DordaDor.SkillCon.ValidationException(ErrorMessages.SE_RoleIsUsedCannotDelete);
            this.Status = (int)EntityStatus.Deleted;
        }

        #endregion
        
    }
    
    #endregion

}
