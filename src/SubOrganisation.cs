using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using IdeaBlade.Core;
using System.Security.Cryptography;
using System.IO;
using System.Runtime.Serialization;
using System.ComponentModel;
using IdeaBlade.EntityModel;
using System.Transactions;
using IdeaBlade.Validation;
using DordaDor.Core.Permission;
using DomainModel;
using DomainModel.Security;
using SkillConResourceCode;
using DomainModelControlledDocuments;
using DomainModelAuditTrail;
using System.ComponentModel.DataAnnotations;
using Aspose.Words;
using System.Data.SqlClient;
using DordaDor;
using DordaDor.DataConstants;
using DordaDor.ThirdParty.IdeaBlade;
using DordaDor.CommandPatternUtilities;

namespace DomainModel
{
    /// <summary>
    /// Link row between a parent and a child Organisation with the child's depth in ChildLevel.
    /// Rows are never physically removed: Delete sets Status to Deleted, and physical deletion is
    /// refused when the audit entry is written.
    /// </summary>
    [DataContract(IsReference = true)]
    [DataSourceKeyName( "DataModelSkillConContext" )]
    [DefaultEntitySetName("DataModelSkillConContext.SubOrganisations")]
    public class SubOrganisation : BaseEntity
                                                , IPermissable
    {

            #region Public Methods

            /// <summary>
            /// Path for.
            /// </summary>
            /// <param name="expr">The expr.</param>
            /// <returns>string</returns>
        public static string PathFor( Expression<Func<SubOrganisation, object>> expr )
            {
                // Gives the property path of a lambda such as s => s.Parent, so callers can refer
                // to members without string literals that go stale when a member is renamed.
                return PropertyPath.For( expr );
            }


            #endregion


        #region BE Properties


        #region InternalId

        /// <summary>
        /// Gets or sets the value for InternalId
        /// </summary>
        /// <value>Guid</value>
        [EditableAttribute( true ), Display( Name = "InternalId", AutoGenerateField = true )]
        [RequiredValueVerifier( ErrorMessageResourceName = "SubOrganisation_InternalId" )]
        [Key]
        [DataMember]
        [Bindable( true, BindingDirection.TwoWay )]
        public Guid InternalId
        {
            // Primary key. Create assigns a new Guid, so a row built any other way must set it
            // before saving or the required-value verifier rejects it.
            get { return PropertyMetadata.InternalId.GetValue( this ); }
            set { PropertyMetadata.InternalId.SetValue( this, value ); }
        }
        #endregion


        #region ParentId

        /// <summary>
        /// Gets or sets the value for ParentId
        /// </summary>
        /// <value>Guid?</value>
        [EditableAttribute( true ), Display( Name = "ParentId", AutoGenerateField = false )]
        [DataMember]
        [Bindable( false )]
        public Guid? ParentId
        {
            // Foreign key behind the Parent navigation property; the metadata ties this column to
            // "Parent", so setting Parent also keeps this value in step.
            get { return PropertyMetadata.ParentId.GetValue( this ); }
            set { PropertyMetadata.ParentId.SetValue( this, value ); }
        }
        #endregion


        #region ChildId

        /// <summary>
        /// Gets or sets the value for ChildId
        /// </summary>
        /// <value>Guid?</value>
        [EditableAttribute( true ), Display( Name = "ChildId", AutoGenerateField = false )]
        [DataMember]
        [Bindable( false )]
        public Guid? ChildId
        {
            // Foreign key behind the Child navigation property, kept in step with Child in the
            // same way as ParentId with Parent.
            get { return PropertyMetadata.ChildId.GetValue( this ); }
            set { PropertyMetadata.ChildId.SetValue( this, value ); }
        }
        #endregion


        #region ChildLevel

        /// <summary>
        /// Gets or sets the value for ChildLevel
        /// </summary>
        /// <value>int?</value>
        [EditableAttribute( true ), Display( Name = "ChildLevel", AutoGenerateField = true )]
        [DataMember]
        [Bindable( true, BindingDirection.TwoWay )]
        public int? ChildLevel
        {
            // Depth of the child below the parent. It is nullable here although Create always
            // supplies a value.
            get { return PropertyMetadata.ChildLevel.GetValue( this ); }
            set { PropertyMetadata.ChildLevel.SetValue( this, value ); }
        }
        #endregion


        #region RowVersion

        /// <summary>
        /// Gets or sets the value for RowVersion
        /// </summary>
        /// <value>int</value>
        [EditableAttribute( true ), Display( Name = "RowVersion", AutoGenerateField = true )]
        [RequiredValueVerifier( ErrorMessageResourceName = "SubOrganisation_RowVersion" )]
        [ConcurrencyStrategy( ConcurrencyStrategy.AutoIncrement )]
        [DataMember]
        [Bindable( true, BindingDirection.TwoWay )]
        public Int32 RowVersion
        {
            // AutoIncrement concurrency column: the framework raises it on each save, and a save
            // made with a stale value fails instead of overwriting another user's change.
            get { return PropertyMetadata.RowVersion.GetValue( this ); }
            set { PropertyMetadata.RowVersion.SetValue( this, value ); }
        }
        #endregion


        #region Status

        /// <summary>
        /// Gets or sets the value for Status
        /// </summary>
        /// <value>int</value>
        [EditableAttribute( true ), Display( Name = "Status", AutoGenerateField = true )]
        [RequiredValueVerifier( ErrorMessageResourceName = "SubOrganisation_Status" )]
        [DataMember]
        [Bindable( true, BindingDirection.TwoWay )]
        public int Status
        {
            // Cast straight to EntityStatus by GetEntityStatus. Active is written by Create and
            // Deleted by Delete, so any new value must exist in that enum.
            get { return PropertyMetadata.Status.GetValue( this ); }
            set { PropertyMetadata.Status.SetValue( this, value ); }
        }
        #endregion


        #region CreatedBy

        /// <summary>
        /// CreatedByUser
        /// </summary>
        [EditableAttribute( true ), Display( Name = "CreatedBy", AutoGenerateField = true )]
        [StringLengthVerifier( MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "SubOrganisation_CreatedBy" )]
        [DataMember]
        [Bindable( true, BindingDirection.TwoWay )]
        public string CreatedBy
        {
            get { return PropertyMetadata.CreatedBy.GetValue( this ); }
            set { PropertyMetadata.CreatedBy.SetValue( this, value ); }
        }
        #endregion


        #region CreatedOn

        /// <summary>
        /// DateTimeStamp
        /// </summary>
        [EditableAttribute( true ), Display( Name = "CreatedOn", AutoGenerateField = true )]
        [DataMember]
        [Bindable( true, BindingDirection.TwoWay )]
        public DateTime? CreatedOn
        {
            get { return PropertyMetadata.CreatedOn.GetValue( this ); }
            set { PropertyMetadata.CreatedOn.SetValue( this, value ); }
        }
        #endregion


        #region LastModifiedBy

        /// <summary>
        /// LastModifiedByUser
        /// </summary>
        [EditableAttribute( true ), Display( Name = "LastModifiedBy", AutoGenerateField = true )]
        [StringLengthVerifier( MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "SubOrganisation_LastModifiedBy" )]
        [DataMember]
        [Bindable( true, BindingDirection.TwoWay )]
        public string LastModifiedBy
        {
            get { return PropertyMetadata.LastModifiedBy.GetValue( this ); }
            set { PropertyMetadata.LastModifiedBy.SetValue( this, value ); }
        }
        #endregion


        #region LastModifiedOn

        /// <summary>
        /// DateTimeStamp
        /// </summary>
        [EditableAttribute( true ), Display( Name = "LastModifiedOn", AutoGenerateField = true )]
        [DataMember]
        [Bindable( true, BindingDirection.TwoWay )]
        public DateTime? LastModifiedOn
        {
            get { return PropertyMetadata.LastModifiedOn.GetValue( this ); }
            set { PropertyMetadata.LastModifiedOn.SetValue( this, value ); }
        }
        #endregion


        #region CreatedByEmployee

        /// <summary>
        /// CreatedByUser
        /// </summary>
        [EditableAttribute( true ), Display( Name = "CreatedByEmployee", AutoGenerateField = true )]
        [StringLengthVerifier( MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "SubOrganisation_CreatedByEmployee" )]
        [DataMember]
        [Bindable( true, BindingDirection.TwoWay )]
        public string CreatedByEmployee
        {
            get { return PropertyMetadata.CreatedByEmployee.GetValue( this ); }
            set { PropertyMetadata.CreatedByEmployee.SetValue( this, value ); }
        }
        #endregion


        #region LastModifiedByEmployee

        /// <summary>
        /// LastModifiedByUser
        /// </summary>
        [EditableAttribute( true ), Display( Name = "LastModifiedByEmployee", AutoGenerateField = true )]
        [StringLengthVerifier( MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "SubOrganisation_LastModifiedByEmployee" )]
        [DataMember]
        [Bindable( true, BindingDirection.TwoWay )]
        public string LastModifiedByEmployee
        {
            get { return PropertyMetadata.LastModifiedByEmployee.GetValue( this ); }
            set { PropertyMetadata.LastModifiedByEmployee.SetValue( this, value ); }
        }
        #endregion


        #region Child

        /// <summary>
        /// Gets or sets the value for Child
        /// </summary>
        /// <value>Organisation</value>
        [Display( Name = "Child", AutoGenerateField = false )]
        [DataMember]
        [Bindable( false )]
        public Organisation Child
        {
            get { return PropertyMetadata.Child.GetValue( this ); }
            set { PropertyMetadata.Child.SetValue( this, value ); }
        }
        #endregion


        #region Parent

        /// <summary>
        /// Gets or sets the value for Parent
        /// </summary>
        /// <value>Organisation</value>
        [Display( Name = "Parent", AutoGenerateField = false )]
        [DataMember]
        [Bindable( false )]
        public Organisation Parent
        {
            get { return PropertyMetadata.Parent.GetValue( this ); }
            set { PropertyMetadata.Parent.SetValue( this, value ); }
        }
        #endregion


        #region PropertyMetadata

        /// <summary>
        /// Static property descriptors that every getter and setter goes through. The name strings
        /// must match the mapped columns and relations, and EntityPropertyNames must list the same
        /// names.
        /// </summary>
        public class PropertyMetadata
        {
            /// <summary>
            /// Metadata for the SubOrganisation.InternalId singleton property. 
            /// </summary>
            public static readonly DataEntityProperty<SubOrganisation,Guid> InternalId;

            /// <summary>
            /// Metadata for the SubOrganisation.ParentId singleton property. 
            /// </summary>
            public static readonly DataEntityProperty<SubOrganisation,Guid?> ParentId;

            /// <summary>
            /// Metadata for the SubOrganisation.ChildId singleton property. 
            /// </summary>
            public static readonly DataEntityProperty<SubOrganisation,Guid?> ChildId;

            /// <summary>
            /// Metadata for the SubOrganisation.ChildLevel singleton property. 
            /// </summary>
            public static readonly DataEntityProperty<SubOrganisation,int?> ChildLevel;

            /// <summary>
            /// Metadata for the SubOrganisation.RowVersion singleton property. 
            /// </summary>
            public static readonly DataEntityProperty<SubOrganisation,Int32> RowVersion;

            /// <summary>
            /// Metadata for the SubOrganisation.Status singleton property. 
            /// </summary>
            public static readonly DataEntityProperty<SubOrganisation,int> Status;

            /// <summary>
            /// CreatedByUser
            /// </summary>
            public static readonly DataEntityProperty<SubOrganisation,string> CreatedBy;

            /// <summary>
            /// DateTimeStamp
            /// </summary>
            public static readonly DataEntityProperty<SubOrganisation,DateTime?> CreatedOn;

            /// <summary>
            /// LastModifiedByUser
            /// </summary>
            public static readonly DataEntityProperty<SubOrganisation,string> LastModifiedBy;

            /// <summary>
            /// DateTimeStamp
            /// </summary>
            public static readonly DataEntityProperty<SubOrganisation,DateTime?> LastModifiedOn;

            /// <summary>
            /// CreatedByUser
            /// </summary>
            public static readonly DataEntityProperty<SubOrganisation,string> CreatedByEmployee;

            /// <summary>
            /// LastModifiedByUser
            /// </summary>
            public static readonly DataEntityProperty<SubOrganisation,string> LastModifiedByEmployee;

            /// <summary>
            /// Metadata for the SubOrganisation.Child navigation property. 
            /// </summary>
            public static readonly NavigationScalarEntityProperty<SubOrganisation,Organisation> Child;

            /// <summary>
            /// Metadata for the SubOrganisation.Parent navigation property. 
            /// </summary>
            public static readonly NavigationScalarEntityProperty<SubOrganisation,Organisation> Parent;

            /// <summary>
            /// Parent and Child are the only nullable columns that name a navigation property,
            /// which links each foreign key to its relation. Both navigations go to Role2 through
            /// their own foreign keys.
            /// </summary>
            static PropertyMetadata()
            {
                InternalId  = new DataEntityProperty<SubOrganisation,Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
                ParentId  = new DataEntityProperty<SubOrganisation,Guid?>("ParentId", true, false, ConcurrencyStrategy.None, false, "Parent", true);
                ChildId  = new DataEntityProperty<SubOrganisation,Guid?>("ChildId", true, false, ConcurrencyStrategy.None, false, "Child", true);
                ChildLevel  = new DataEntityProperty<SubOrganisation,int?>("ChildLevel", true, false, ConcurrencyStrategy.None, false, null, true);
                RowVersion  = new DataEntityProperty<SubOrganisation,Int32>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
                Status  = new DataEntityProperty<SubOrganisation,int>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
                CreatedBy  = new DataEntityProperty<SubOrganisation,string>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
                CreatedOn  = new DataEntityProperty<SubOrganisation,DateTime?>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
                LastModifiedBy  = new DataEntityProperty<SubOrganisation,string>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
                LastModifiedOn  = new DataEntityProperty<SubOrganisation,DateTime?>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
                CreatedByEmployee  = new DataEntityProperty<SubOrganisation,string>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
                LastModifiedByEmployee  = new DataEntityProperty<SubOrganisation,string>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
                Child = new NavigationScalarEntityProperty<SubOrganisation,Organisation>("Child", true, "FK_SubOrganisation_ToChild", QueryDirection.ToRole2, true);
                Parent = new NavigationScalarEntityProperty<SubOrganisation,Organisation>("Parent", true, "FK_SubOrganisation_ToParent", QueryDirection.ToRole2, true);
            }
        }
        #endregion

        #region EntityPropertyNames

        /// <summary>
        /// Provides string names for each property and navigation path on the
        /// <see cref="SubOrganisation"/> entity type containing metadata.
        /// </summary>
        public new class EntityPropertyNames : IdeaBlade.EntityModel.Entity.EntityPropertyNames
        {
            /// <summary>
            /// The name of the "InternalId" singleton property. 
            /// </summary>
            public const string InternalId = "InternalId";

            /// <summary>
            /// The name of the "ParentId" singleton property. 
            /// </summary>
            public const string ParentId = "ParentId";

            /// <summary>
            /// The name of the "ChildId" singleton property. 
            /// </summary>
            public const string ChildId = "ChildId";

            /// <summary>
            /// The name of the "ChildLevel" singleton property. 
            /// </summary>
            public const string ChildLevel = "ChildLevel";

            /// <summary>
            /// The name of the "RowVersion" singleton property. 
            /// </summary>
            public const string RowVersion = "RowVersion";

            /// <summary>
            /// The name of the "Status" singleton property. 
            /// </summary>
            public const string Status = "Status";

            /// <summary>
            /// The name of the "CreatedBy" singleton property. 
            /// </summary>
            public const string CreatedBy = "CreatedBy";

            /// <summary>
            /// The name of the "CreatedOn" singleton property. 
            /// </summary>
            public const string CreatedOn = "CreatedOn";

            /// <summary>
            /// The name of the "LastModifiedBy" singleton property. 
            /// </summary>
            public const string LastModifiedBy = "LastModifiedBy";

            /// <summary>
            /// The name of the "LastModifiedOn" singleton property. 
            /// </summary>
            public const string LastModifiedOn = "LastModifiedOn";

            /// <summary>
            /// The name of the "CreatedByEmployee" singleton property. 
            /// </summary>
            public const string CreatedByEmployee = "CreatedByEmployee";

            /// <summary>
            /// The name of the "LastModifiedByEmployee" singleton property. 
            /// </summary>
            public const string LastModifiedByEmployee = "LastModifiedByEmployee";

            /// <summary>
            /// The name of the "Child" navigation property. 
            /// </summary>
            public const string Child = "Child";

            /// <summary>
            /// The name of the "Parent" navigation property. 
            /// </summary>
            public const string Parent = "Parent";

        }
        #endregion

        #endregion

        #region Domain Logic

        /// <summary>
        /// Create the subOrganisation 
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="parent"></param>
        /// <param name="child"></param>
        /// <param name="childLevel"></param>
        /// <returns>the new instance</returns>
        public static SubOrganisation Create( EntityManager manager, Organisation parent, Organisation child, int childLevel )
        {
            // The entity is created through the manager and only attached by AddToManager after
            // the key, both ends, the level and Status are set, so it never sits in the cache
            // half-built.
            SubOrganisation subOrganisation = manager.CreateEntity<SubOrganisation>( );
            subOrganisation.InternalId = Guid.NewGuid( );
            // An Organisation from another manager cannot be used in a relation here, so both ends
            // are resolved into this manager before they are assigned.
            subOrganisation.Parent = ResolveEntity( parent, manager );
            subOrganisation.Child = ResolveEntity( child, manager );
            subOrganisation.ChildLevel = childLevel;
            // A new link always starts in state Active; Delete later moves it to Deleted.
            subOrganisation.Status = (int)BaseEntity.EntityStatus.Active;
            
            // The child's full path is reset after the link is in the manager, so the reset can
            // see the new parent link.
            subOrganisation.EntityAspect.AddToManager( );

            // replicate full path into this subOrg and any children
            if( !IsNullEntity( child ) && child.EntityAspect.EntityState != EntityState.Added)
            {
                // Skipped for a child that is still Added, so an organisation created in the same
                // unit of work is not reset here.
                child.ResetFullPath(child);
            }

            return subOrganisation;
        }


        /// <summary>
        /// Checks to see whether logged in user can see this Org - see the associated user principal
        /// to see why this is not for editing 
        /// </summary>
        /// <returns></returns>
        public bool CanAccess()
        {
            // Used for viewing only. Editing rights are checked in CanSaveChanges.
            EntityManager em = EntityAspect.EntityManager;
            var helperEm = new AppHelperEntityManager( em );
            DordaDor.Security.UserPrincipal principal = helperEm.GetUserPrincipal( );
            // Principals that skip permission checks see every link, even ones whose child is
            // outside their organisations.
            if( principal.IgnorePermissionChecks( ) )
            {
                return true;
            }
          
            Organisation child = Child;
            
            // A link with no child is always visible. Otherwise the child must be one of the
            // logged-in user's organisations.
            if( ! IsNullEntity( child ))
            {
                // Fetches the user's whole organisation list on every call, so calling this for
                // many links in a loop repeats the query each time.
                IList<Organisation> myOrgs = Organisation.GetOrganisationsByLoggedInUser( em, false );

                if(!myOrgs.Contains( child ))
                    return false;
              
            }
            return true;
        }


        /// <summary>
        /// Checks to see whether logged-in user can save changes
        /// </summary>
        /// <returns></returns>
        public bool CanSaveChanges()
        {
            // A null or missing end is not checked. When an end is present, holding any one of
            // update, create or delete on it is enough.
            AppUser user = AppUser.GetCurrentUser( EntityAspect.EntityManager );
            AppSecurityPrincipal principal = user.GetSecurityPrincipal( );

            Organisation parent = Parent;

            if (!IsNullEntity( parent ))
            {
                // All three permissions must be missing before access to the parent is refused.
                if( ! principal.HasEntityPermission( parent, EntityPermission.CanUpdate ) &&
                    ! principal.HasEntityPermission( parent, EntityPermission.Create ) &&
                    ! principal.HasEntityPermission( parent, EntityPermission.CanDelete ))
                    return false;
            }
            
            Organisation child = Child;
            
            if(! IsNullEntity( child ))
            {
                // The child follows the same rule as the parent, so both present ends must pass.
                if( ! principal.HasEntityPermission( child, EntityPermission.CanUpdate ) &&
                    ! principal.HasEntityPermission( child, EntityPermission.Create ) &&
                    ! principal.HasEntityPermission( child, EntityPermission.CanDelete ))
                    return false;
            }
            return true;
        }

       
        /// <summary>
        /// Determines whether this instance can view containment.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance can view containment; otherwise, <c>false</c>.
        /// </returns>
        public bool CanViewContainment()
        {

            // Containment visibility follows exactly the same rule as CanAccess.
            return this.CanAccess( );

        }

      

        #endregion

        #region Permissions

        /// <summary>
        /// Get the PermissionFor 
        /// </summary>
        /// <param name="user">User</param>
        /// <returns>AppUserPermission</returns>
        public AppUserPermission GetPermissionFor(AppUser user)
        {
            // There is never a per-user permission for this entity, so callers always get null
            // here.
            AppUserPermission aup = null;

            return aup;
        }

        /// <summary>
        /// Get the Commands Permissions For the user
        /// </summary>
        /// <param name="user">User</param>
        /// <returns>AppUserPermission</returns>
        public IList<AppUserPermission> GetCommandPermissionsFor(AppUser user)
        {


            // Command permissions are looked up by this link's own InternalId, not by the parent's
            // or child's key.
            return AppUserPermission.GetCommandPermissionsFor(EntityAspect.EntityManager, user, InternalId);

        }

        /// <summary>
        /// This method is called when a permission is added
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="aup">AppUserPermission</param>
        public void OnAddEntityPermission(AppUser user, AppUserPermission aup)
        {
        }

        #region BE related

        /// <summary>
        /// Called when [create entity].
        /// </summary>
        public void OnCreateEntity()
        {
        }

        /// <summary>
        /// Gets the root container.
        /// </summary>
        /// <returns>this instance</returns>
        public BaseEntity GetRootContainer()
        {
            // A link is its own root container. No enclosing entity is returned.
            return this;
        }
        #endregion

        #endregion

        #region Framework Logic

        /// <summary>
        /// Gets the type of the entity status.
        /// </summary>
        /// <returns></returns>
        public override EntityStatus GetEntityStatus()
        {
            // Direct cast, so a stored Status outside the EntityStatus values becomes an unnamed
            // enum value without any error.
            return (EntityStatus) Status;
        }

        /// <summary>
        /// Marks this instance as deleted.
        /// </summary>
        protected override void Delete()
        {
            // Soft delete: the row stays and its state becomes Modified. OnLogAction treats this
            // as a move and writes an audit entry.
            Status = (int)BaseEntity.EntityStatus.Deleted;
        }

        #endregion

        #region Overriden Methods

        /// <summary>
        /// logs the action.
        /// </summary>
        /// <param name="em">The em.</param>
        /// <param name="user">The user.</param>
        /// <param name="dateTimeStamp">The date time stamp.</param>
        protected override void OnLogAction( DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp )
        {
            // A link without a parent is never audited, whatever its state.
            Organisation parent = Parent;

            if (IsNullEntity( parent ))
                return;

            switch (EntityAspect.EntityState)
            {
                // A new link means the child has been placed under a parent, which is recorded as
                // a move.
                case EntityState.Added:
                    LogOrganisationMoved(em, user.Name, dateTimeStamp);
                    
                    break;

                // Ordinary edits are not audited; only a change that ends in status Deleted, which
                // is the soft delete, is logged.
                case EntityState.Modified:
                    if (GetEntityStatus() == BaseEntity.EntityStatus.Deleted)
                    {
                        LogOrganisationMoved(em, user.Name, dateTimeStamp);
                    }
                    
                    break;
                // Physical deletes of this entity are refused at audit time, which forces removal
                // to go through the Status flag.
                case EntityState.Deleted:
                    throw new NotSupportedException();
            }
        }

        private void LogOrganisationMoved(DomainModelAuditTrailEntityManager em, string userName, DateTime dateTimeStamp)
        {
            // The parent is the main subject, with the child used when there is no parent.
            // OnLogAction already returns when there is no parent, so the fallback matters only
            // for other callers.
            Organisation parent = Parent == null ? Child : Parent;
            if( IsNullEntity( parent ) )
                return;


            // Departments are the default category. A training-organisation parent switches it to
            // training provider.
            String actionCategory = AuditActionCategoryID.OrganisationDepartment;

            if( parent.OrganisationType == GUIDsSetupForDefaultValues.InstTypeTrainingOrgGUID )
            {
                actionCategory = AuditActionCategoryID.OrganisationTrainingProvider;
            }

            Type type = this.GetType();
            // If the category constant is empty, the class name is used, so an entry never has an
            // empty category.
            actionCategory = string.IsNullOrEmpty(actionCategory) ? type.Name : actionCategory;

            String auditEvent = AuditActionID.OrganisationMoved;

            AuditTrailLogger logger = new AuditTrailLogger(em);

            // Null entities become plain null, so the logger receives null rather than a
            // placeholder for a missing end.
            Organisation parentOrganisation = (IsNullEntity( Parent )) ? null : Parent;
            Organisation childOrganisation = (IsNullEntity( Child )) ? null : Child;

            // This link and both ends are passed to one entry, so a single row records where the
            // child was moved from and to.
            logger.LogAction(actionCategory, auditEvent, this, parentOrganisation, childOrganisation, userName, dateTimeStamp);
        }

        #endregion

    }
}
