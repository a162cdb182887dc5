/*
 * Defines a persisted tracking entry that ties one party to one tracking issue, with a date, a
 * numeric status and audit fields, built on the IdeaBlade entity model. The public properties have
 * no backing fields: each one reads and writes through a static descriptor in PropertyMetadata, so
 * the entity manager holds the values and tracks changes. Create builds a new Active entry and
 * attaches it to a manager. GetTrackingDetails reads back only Active entries, and Delete marks an
 * entry Deleted instead of removing it. Access checks find the party's organisation through
 * GetRootContainer and ask the current user's security principal for View or Edit rights on the
 * issue-tracking command.
 */
namespace DomainModel
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Data;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using System.Collections.Generic;
    
    using IdeaBlade.EntityModel;
    using IdeaBlade.Core;
    using IdeaBlade.Core.Composition;
    using IdeaBlade.Validation;
    using IdeaBlade.EntityModel.Security;
    using DomainModel.Security;

    /// <summary>
    /// There are no comments for TrackingDetail in the schema.
    /// </summary>
    [DataContract(IsReference = true)]
    [DefaultEntitySetName("DataModelSkillConContext.TrackingDetails")]
    [DataSourceKeyName("DataModelSkillConContext")]

    public class TrackingDetail : BaseEntity, IPermissable
    {
        /// <summary>
        /// Turns a lambda such as d =&gt; d.Issue into the property path string that
        /// PropertyPath.For builds, so callers can name properties without typing strings by hand.
        /// </summary>
        public static string PathFor(Expression<Func<TrackingDetail, Object>> expr)
        {
          return PropertyPath.For<TrackingDetail>(expr);
        }
    
    /// <summary>
    /// There are no comments for InternalId in the schema.
    /// </summary>
    [Editable(true), 
    Bindable(true, BindingDirection.TwoWay), 
    DataMember,
    Key]    [RequiredValueVerifierAttribute(ErrorMessageResourceName = "TrackingDetail_InternalId")]
    [Display(Name = "InternalId", AutoGenerateField = true)]
    public System.Guid InternalId {
     
      // Like every property below, this getter and setter keep no state of their own: they call
      // the matching static descriptor in PropertyMetadata, which stores the value in the entity.
      // InternalId is the entity key, marked by the Key attribute and by the key flag on its
      // descriptor, and Create gives it a new Guid.
      get {
   
        return PropertyMetadata.InternalId.GetValue(this); 
   
      } 

      set {
      
        PropertyMetadata.InternalId.SetValue(this, value);
      
      }

    }

    /// <summary>
    /// There are no comments for IssueID in the schema.
    /// </summary>
    [Editable(true), 
    Bindable(false), 
    DataMember]    [RequiredValueVerifierAttribute(ErrorMessageResourceName = "TrackingDetail_IssueID")]
    [Display(Name = "IssueID", AutoGenerateField = false)]
    public System.Guid IssueID {
     
      // IssueID is the foreign key behind the Issue navigation, and its descriptor names "Issue"
      // as the related property. Create assigns only Issue, not IssueID.
      get {
   
        return PropertyMetadata.IssueID.GetValue(this); 
   
      } 

      set {
      
        PropertyMetadata.IssueID.SetValue(this, value);
      
      }

    }

    /// <summary>
    /// There are no comments for PartyID in the schema.
    /// </summary>
    [Editable(true), 
    Bindable(false), 
    DataMember]    [RequiredValueVerifierAttribute(ErrorMessageResourceName = "TrackingDetail_PartyID")]
    [Display(Name = "PartyID", AutoGenerateField = false)]
    public System.Guid PartyID {
     
      // PartyID is the foreign key behind the Party navigation, and its descriptor names "Party"
      // as the related property. Create assigns only Party, not PartyID.
      get {
   
        return PropertyMetadata.PartyID.GetValue(this); 
   
      } 

      set {
      
        PropertyMetadata.PartyID.SetValue(this, value);
      
      }

    }

    /// <summary>
    /// There are no comments for Party in the schema.
    /// </summary>
    [DataMember]
    [Bindable(false)]
    [Display(Name = "Party", AutoGenerateField = false)]
    public DomainModel.Party Party {
      // Party is typed as the Party base type. GetRootContainer checks whether it is an
      // Organisation or a Person to find the container used for security checks.
      get {
   
        return PropertyMetadata.Party.GetValue(this); 
   
      } 

      set {
      
        PropertyMetadata.Party.SetValue(this, value);
      
      }

    }

    /// <summary>
    /// There are no comments for Issue in the schema.
    /// </summary>
    [DataMember]
    [Bindable(false)]
    [Display(Name = "Issue", AutoGenerateField = false)]
    public TrackingIssue Issue {
      get {
   
        return PropertyMetadata.Issue.GetValue(this); 
   
      } 

      set {
      
        PropertyMetadata.Issue.SetValue(this, value);
      
      }

    }

    /// <summary>
    /// There are no comments for RowVersion in the schema.
    /// </summary>
    [Editable(true), 
    Bindable(true, BindingDirection.TwoWay), 
    DataMember,
    ConcurrencyStrategy(ConcurrencyStrategy.OptimisticTimestamp)]    [RequiredValueVerifierAttribute(ErrorMessageResourceName = "TrackingDetail_RowVersion")]
    [Display(Name = "RowVersion", AutoGenerateField = true)]
    public int RowVersion {
     
      // RowVersion is the only property with an optimistic timestamp concurrency strategy, set
      // both by its attribute and on its descriptor. Create does not set it.
      get {
   
        return PropertyMetadata.RowVersion.GetValue(this); 
   
      } 

      set {
      
        PropertyMetadata.RowVersion.SetValue(this, value);
      
      }

    }

    /// <summary>
    /// There are no comments for Status in the schema.
    /// </summary>
    [Editable(true), 
    Bindable(true, BindingDirection.TwoWay), 
    DataMember]    [RequiredValueVerifierAttribute(ErrorMessageResourceName = "TrackingDetail_Status")]
    [Display(Name = "Status", AutoGenerateField = true)]
    public int Status {
     
      // Status holds an EntityStatus value stored as an int. Create writes Active, Delete writes
      // Deleted, and GetTrackingDetails and GetEntityStatus read it back.
      get {
   
        return PropertyMetadata.Status.GetValue(this); 
   
      } 

      set {
      
        PropertyMetadata.Status.SetValue(this, value);
      
      }

    }

    /// <summary>
    /// There are no comments for Date in the schema.
    /// </summary>
    [Editable(true), 
    Bindable(true, BindingDirection.TwoWay), 
    DataMember]
    [Display(Name = "Date", AutoGenerateField = true)]
    public Nullable<DateTime> Date {
     
      // Date is nullable even though Create always supplies a value, so entries made by other
      // means may carry no date.
      get {
   
        return PropertyMetadata.Date.GetValue(this); 
   
      } 

      set {
      
        PropertyMetadata.Date.SetValue(this, value);
      
      }

    }

    /// <summary>
    /// There are no comments for CreatedBy in the schema.
    /// </summary>
    [Editable(true), 
    Bindable(true, BindingDirection.TwoWay), 
    DataMember,
    StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName = "TrackingDetail_CreatedBy")]
    [Display(Name = "CreatedBy", AutoGenerateField = true)]
    public string CreatedBy {
     
      // The four audit strings are optional but limited to 150 characters by StringLengthVerifier.
      // No code in this class sets any of the audit fields, including the CreatedOn and
      // LastModifiedOn dates.
      get {
   
        return PropertyMetadata.CreatedBy.GetValue(this); 
   
      } 

      set {
      
        PropertyMetadata.CreatedBy.SetValue(this, value);
      
      }

    }

    /// <summary>
    /// There are no comments for CreatedOn in the schema.
    /// </summary>
    [Editable(true), 
    Bindable(true, BindingDirection.TwoWay), 
    DataMember]
    [Display(Name = "CreatedOn", AutoGenerateField = true)]
    public Nullable<DateTime> CreatedOn {
     
      get {
   
        return PropertyMetadata.CreatedOn.GetValue(this); 
   
      } 

      set {
      
        PropertyMetadata.CreatedOn.SetValue(this, value);
      
      }

    }

    /// <summary>
    /// There are no comments for LastModifiedBy in the schema.
    /// </summary>
    [Editable(true), 
    Bindable(true, BindingDirection.TwoWay), 
    DataMember,
    StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName = "TrackingDetail_LastModifiedBy")]
    [Display(Name = "LastModifiedBy", AutoGenerateField = true)]
    public string LastModifiedBy {
     
      get {
   
        return PropertyMetadata.LastModifiedBy.GetValue(this); 
   
      } 

      set {
      
        PropertyMetadata.LastModifiedBy.SetValue(this, value);
      
      }

    }

    /// <summary>
    /// There are no comments for LastModifiedOn in the schema.
    /// </summary>
    [Editable(true), 
    Bindable(true, BindingDirection.TwoWay), 
    DataMember]
    [Display(Name = "LastModifiedOn", AutoGenerateField = true)]
    public Nullable<DateTime> LastModifiedOn {
     
      get {
   
        return PropertyMetadata.LastModifiedOn.GetValue(this); 
   
      } 

      set {
      
        PropertyMetadata.LastModifiedOn.SetValue(this, value);
      
      }

    }

    /// <summary>
    /// There are no comments for CreatedByEmployee in the schema.
    /// </summary>
    [Editable(true), 
    Bindable(true, BindingDirection.TwoWay), 
    DataMember,
    StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName = "TrackingDetail_CreatedByEmployee")]
    [Display(Name = "CreatedByEmployee", AutoGenerateField = true)]
    public string CreatedByEmployee {
     
      get {
   
        return PropertyMetadata.CreatedByEmployee.GetValue(this); 
   
      } 

      set {
      
        PropertyMetadata.CreatedByEmployee.SetValue(this, value);
      
      }

    }

    /// <summary>
    /// There are no comments for LastModifiedByEmployee in the schema.
    /// </summary>
    [Editable(true), 
    Bindable(true, BindingDirection.TwoWay), 
    DataMember,
    StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName = "TrackingDetail_LastModifiedByEmployee")]
    [Display(Name = "LastModifiedByEmployee", AutoGenerateField = true)]
    public string LastModifiedByEmployee {
     
      get {
   
        return PropertyMetadata.LastModifiedByEmployee.GetValue(this); 
   
      } 

      set {
      
        PropertyMetadata.LastModifiedByEmployee.SetValue(this, value);
      
      }

    }
    
        /// <summary>
        /// Holds one static descriptor per property, built once in the static constructor before
        /// first use. All the property accessors above go through these descriptors.
        /// </summary>
        public class PropertyMetadata {

            static PropertyMetadata() {
    
              // The second argument is true exactly for the properties whose type can hold null.
              // The third is true only for the key InternalId. The sixth names the navigation
              // property that a foreign key backs, as IssueID does with Issue, and is null
              // otherwise.
              InternalId = new DataEntityProperty<TrackingDetail, System.Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
              IssueID = new DataEntityProperty<TrackingDetail, System.Guid>("IssueID", false, false, ConcurrencyStrategy.None, false, "Issue", true);
              PartyID = new DataEntityProperty<TrackingDetail, System.Guid>("PartyID", false, false, ConcurrencyStrategy.None, false, "Party", true);
              RowVersion = new DataEntityProperty<TrackingDetail, int>("RowVersion", false, false, ConcurrencyStrategy.OptimisticTimestamp, false, null, true);
              Status = new DataEntityProperty<TrackingDetail, int>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
              Date = new DataEntityProperty<TrackingDetail, Nullable<DateTime>>("Date", true, false, ConcurrencyStrategy.None, false, null, true);
              CreatedBy = new DataEntityProperty<TrackingDetail, string>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
              CreatedOn = new DataEntityProperty<TrackingDetail, Nullable<DateTime>>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
              LastModifiedBy = new DataEntityProperty<TrackingDetail, string>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
              LastModifiedOn = new DataEntityProperty<TrackingDetail, Nullable<DateTime>>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
              CreatedByEmployee = new DataEntityProperty<TrackingDetail, string>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
              LastModifiedByEmployee = new DataEntityProperty<TrackingDetail, string>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
              // Party and Issue are scalar navigations: each resolves to at most one related
              // entity, through the association named in its descriptor.
              Party = new NavigationScalarEntityProperty<TrackingDetail, DomainModel.Party>("Party", true, "Party_TrackingDetail", IdeaBlade.EntityModel.QueryDirection.Backward, true);
              Issue = new NavigationScalarEntityProperty<TrackingDetail, TrackingIssue>("Issue", true, "TrackingIssue_TrackingDetail", IdeaBlade.EntityModel.QueryDirection.Backward, true);
            }
            
            public static readonly DataEntityProperty<TrackingDetail, System.Guid> InternalId;
            public static readonly DataEntityProperty<TrackingDetail, System.Guid> IssueID;
            public static readonly DataEntityProperty<TrackingDetail, System.Guid> PartyID;
            public static readonly DataEntityProperty<TrackingDetail, int> RowVersion;
            public static readonly DataEntityProperty<TrackingDetail, int> Status;
            public static readonly DataEntityProperty<TrackingDetail, Nullable<DateTime>> Date;
            public static readonly DataEntityProperty<TrackingDetail, string> CreatedBy;
            public static readonly DataEntityProperty<TrackingDetail, Nullable<DateTime>> CreatedOn;
            public static readonly DataEntityProperty<TrackingDetail, string> LastModifiedBy;
            public static readonly DataEntityProperty<TrackingDetail, Nullable<DateTime>> LastModifiedOn;
            public static readonly DataEntityProperty<TrackingDetail, string> CreatedByEmployee;
            public static readonly DataEntityProperty<TrackingDetail, string> LastModifiedByEmployee;
            public static readonly NavigationScalarEntityProperty<TrackingDetail, DomainModel.Party> Party;
            public static readonly NavigationScalarEntityProperty<TrackingDetail, TrackingIssue> Issue;
        }
    
        /// <summary>
        /// Holds a constant for every property name and hides the base class's nested type with
        /// new. String-based APIs can use these compile-checked names, which match the names given
        /// to PropertyMetadata.
        /// </summary>
        public new class EntityPropertyNames : IdeaBlade.EntityModel.Entity.EntityPropertyNames { 
       
          public new const string InternalId = "InternalId";    
          public new const string IssueID = "IssueID";    
          public new const string PartyID = "PartyID";    
          public new const string RowVersion = "RowVersion";    
          public new const string Status = "Status";    
          public new const string Date = "Date";    
          public new const string CreatedBy = "CreatedBy";    
          public new const string CreatedOn = "CreatedOn";    
          public new const string LastModifiedBy = "LastModifiedBy";    
          public new const string LastModifiedOn = "LastModifiedOn";    
          public new const string CreatedByEmployee = "CreatedByEmployee";    
          public new const string LastModifiedByEmployee = "LastModifiedByEmployee";    
          public new const string Party = "Party";    
          public new const string Issue = "Issue";    
        }
        #region Properties
        #endregion
        #region Metadata
        #endregion
        #region Ctor

        /// <summary>
        /// Creates the entity through the manager and fills it in, then attaches it with
        /// AddToManager as the last step. The key, links, date and Active status are therefore all
        /// in place when it joins the manager. The person and issue pass through
        /// BaseEntity.ResolveEntity with this manager before they are assigned. Only the
        /// navigations are set, and the person argument is stored in Party.
        /// </summary>
        public static TrackingDetail Create(EntityManager manager, DomainModel.Person person, TrackingIssue issue, DateTime date)
        {
            var result = manager.CreateEntity<TrackingDetail>();

            // The key is generated here as a new Guid, and no other step in Create sets it.
            result.InternalId = System.Guid.NewGuid();
            result.Party = BaseEntity.ResolveEntity(person, manager);
            result.Issue = BaseEntity.ResolveEntity(issue, manager);
            result.Date = date;
            result.Status = (int)EntityStatus.Active;
            result.EntityAspect.AddToManager();
            return result;

        }

        public static IList<TrackingDetail> GetTrackingDetails(DomainModelEntityManager entMgr)
        {
            // Keeps only rows whose Status equals Active, so entries that Delete set to Deleted
            // are left out. For example, of three entries with statuses Active, Deleted and
            // Active, two are returned.
            var query = from d in entMgr.TrackingDetails
                        .Where(d => d.Status == (int)EntityStatus.Active) select d;

            // ToList runs the query at this point and copies the results into a list. Later
            // changes to the manager's entities do not add rows to this list or remove rows from
            // it.
            IList<TrackingDetail> details = query.ToList<TrackingDetail>();
            return details;
        }

        #endregion
        #region IPermissable Members

        /// <summary>
        /// Grants access only when the current user's security principal holds View permission for
        /// the issue-tracking command on this entry's root container, and returns false otherwise.
        /// The root comes from GetRootContainer and is null when Party is unset.
        /// </summary>
        public bool CanAccess()
        {
            var user = AppUser.GetCurrentUser(this.EntityAspect.EntityManager);
            var root = this.GetRootContainer();
            var secPrincipal = user.GetSecurityPrincipal();
        
            if (secPrincipal.HasCommandPermission(root, Commands.ManageIssueTracking.CommandID, DordaDor.Core.Permission.CommandPermission.View))
                return true;
            return false;
        }

        /// <summary>
        /// Runs the same check as CanAccess but asks for Edit permission instead of View. A user
        /// can pass CanAccess and still fail here if the principal grants View but not Edit.
        /// </summary>
        public bool CanSaveChanges()
        {
            var user = AppUser.GetCurrentUser(this.EntityAspect.EntityManager);
            var root = this.GetRootContainer();
            var secPrincipal = user.GetSecurityPrincipal();

            if (secPrincipal.HasCommandPermission(root, Commands.ManageIssueTracking.CommandID, DordaDor.Core.Permission.CommandPermission.Edit))
                return true;
            return false;
        }

        /// <summary>
        /// Containment viewing is not restricted for this type: every call returns true.
        /// </summary>
        public bool CanViewContainment()
        {
            return true;
        }
		#endregion

        public AppUserPermission GetPermissionFor(AppUser user)
        {
            return null;
        }


        /// <summary>
        /// Looks up the command permissions recorded against this entry's InternalId for the given
        /// user, through the entry's own entity manager.
        /// </summary>
        public IList<AppUserPermission> GetCommandPermissionsFor(AppUser user)
        {
            var permissions = AppUserPermission.GetCommandPermissionsFor(this.EntityAspect.EntityManager, user, this.InternalId);
            return permissions;
        }


        public void OnAddEntityPermission(AppUser user, AppUserPermission aup)
        {
        }

        public void OnCreateEntity()
        {
        }

        /// <summary>
        /// Resolves the organisation whose security settings govern this entry. A Party that is
        /// itself an Organisation is used directly, and a Person is mapped to its Organisation. Any
        /// other Party subtype falls through and is returned as is. The result is null when Party
        /// is unset, and it is also null when the Person's Organisation is null.
        /// </summary>
        public BaseEntity GetRootContainer()
        {
            if (this.Party == null)
                return null;
            if (this.Party is DomainModel.Organisation)
                return this.Party;
            if (this.Party is DomainModel.Person)
                return (this.Party as DomainModel.Person).Organisation;

            return this.Party;
        }

        /// <summary>
        /// Deleting only sets Status to Deleted and keeps the record. GetTrackingDetails then stops
        /// returning it, because that query keeps only Active rows.
        /// </summary>
        protected override void Delete()
        {
            this.Status = (int)EntityStatus.Deleted;
        }
        #region BaseEntity
        public override EntityStatus GetEntityStatus()
        {
            // The stored int is cast straight to EntityStatus, and C# does not check the value. An
            // int outside the enum's defined members comes back as an undefined EntityStatus.
            return (EntityStatus)this.Status;
        }
        #endregion BaseEntity

        public override string ToString()
        {
            // Produces the runtime type name and the key, for example "TrackingDetail: " followed
            // by the Guid in its default hyphenated form. Because GetType().Name is used, a
            // subclass would show its own name.
            var retStr =String.Format("{0}: {1}", GetType().Name, InternalId.ToString());
            return retStr;
        }
    }

}
