/*
 * Defines the stored shape of the Organisation entity and the static operations that read, create
 * and rearrange organisations in a hierarchy. Each property reads and writes through a static
 * descriptor in PropertyMetadata, keyed by a constant in EntityPropertyNames, so the entity
 * manager holds the state rather than this class. The hierarchy is not kept on the organisation
 * itself. A SubOrganisation entity links a parent to a child, and Create, CreateFromFullPath and
 * Move build or replace those links. GetOrganisations first checks the current user principal: one
 * that ignores permission checks sees all active organisations, and any other user gets the list
 * AppUserEntitiesRetriever returns. PathDelimiter is static state shared by CreateFromFullPath,
 * which splits paths with it, and GetFullPath, which joins them with it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Validation;
using IdeaBlade.Validation;
using DomainModel.Resources;
using DordaDor.SkillCon;
using DordaDor.Security;
using DordaDor.Core;
using DomainModel.MessageTypes;
using IdeaBlade.EntityModel.BaseObjects;
using DordaDor.Core.MessageQueue;
using DordaDor.ThirdParty;
using DordaDor.ThirdParty.IdeaBlade;
using DomainModel.MessageProcessing;
using ValidationException = DordaDor.SkillCon.ValidationException;

namespace DomainModel {
  /// <summary>
  /// An <strong>Organisation</strong> entity.
  /// </summary>
  [DataSourceKeyName("DataModelSkillConContext"), 
  DefaultEntitySetName("DataModelSkillConContext.Parties"), 
  DataContract(IsReference = true)]
  public partial class Organisation:Party, IPermissable
  {
    #region Define Property Name and Property Descriptor classes
    
    /// <summary>
    /// Entity property metadata and path resolution 
    /// </summary>
    public new class PropertyMetadata:Party.PropertyMetadata
     {
         /// <summary>
        /// Metadata for <see cref="Organisation.FullName"/> property.
        /// </summary>
        public static readonly DataEntityProperty<Organisation, string> FullName =
             new DataEntityProperty<Organisation, string>(EntityPropertyNames.FullName, 
             true, false, default(ConcurrencyStrategy), false, null, true);

        /// <summary>
        /// Metadata for <see cref="Organisation.OrganisationType"/> property.
        /// </summary>
        public static readonly DataEntityProperty<Organisation, System.Nullable<Guid>> OrganisationType =
             new DataEntityProperty<Organisation, System.Nullable<Guid>>(EntityPropertyNames.OrganisationType, 
             true, false, default(ConcurrencyStrategy), false, "BaseOrgType", true);

        /// <summary>
        /// Metadata for <see cref="Organisation.Remarks"/> property.
        /// </summary>
        public static readonly DataEntityProperty<Organisation, string> Remarks =
             new DataEntityProperty<Organisation, string>(EntityPropertyNames.Remarks, 
             true, false, default(ConcurrencyStrategy), false, null, true);

        /// <summary>
        /// Metadata for <see cref="Organisation.HeadPersonId"/> property.
        /// </summary>
        public static readonly DataEntityProperty<Organisation, System.Nullable<Guid>> HeadPersonId =
             new DataEntityProperty<Organisation, System.Nullable<Guid>>(EntityPropertyNames.HeadPersonId, 
             true, false, default(ConcurrencyStrategy), false, "HeadPerson", true);

        /// <summary>
        /// Metadata for <see cref="Organisation.BaseOrgType"/> property.
        /// </summary>
        public static readonly NavigationScalarEntityProperty<Organisation,BaseOrgType> BaseOrgType =
             new NavigationScalarEntityProperty<Organisation, BaseOrgType>(EntityPropertyNames.BaseOrgType, true, "FK_Organisation_OrganisationType", QueryDirection.ToRole2, true);
    
        /// <summary>
        /// Metadata for <see cref="Organisation.Employments"/> property.
        /// </summary>
        public static readonly NavigationListEntityProperty<Organisation,Employment> Employments =
             new NavigationListEntityProperty<Organisation, Employment>(EntityPropertyNames.Employments, true, "FK_Employment_Organisation", QueryDirection.ToRole1, false, true);
    
        /// <summary>
        /// Metadata for <see cref="Organisation.HeadPerson"/> property.
        /// </summary>
        public static readonly NavigationScalarEntityProperty<Organisation,Person> HeadPerson =
             new NavigationScalarEntityProperty<Organisation, Person>(EntityPropertyNames.HeadPerson, true, "FK_Organisation_HeadPerson", QueryDirection.ToRole2, true);
    
        /// <summary>
        /// Metadata for <see cref="Organisation.SubOrganisationParent"/> property.
        /// </summary>
        public static readonly NavigationListEntityProperty<Organisation,SubOrganisation> SubOrganisationParent =
             new NavigationListEntityProperty<Organisation, SubOrganisation>(EntityPropertyNames.SubOrganisationParent, true, "FK_SubOrganisation_ToChild", QueryDirection.ToRole1, false, true);
    
        /// <summary>
        /// Metadata for <see cref="Organisation.SubOrganisationChildren"/> property.
        /// </summary>
        public static readonly NavigationListEntityProperty<Organisation,SubOrganisation> SubOrganisationChildren =
             new NavigationListEntityProperty<Organisation, SubOrganisation>(EntityPropertyNames.SubOrganisationChildren, true, "FK_SubOrganisation_ToParent", QueryDirection.ToRole1, false, true);
    
    }
    
    /// <summary>
    /// Property name constants.
    /// </summary>
    public new class EntityPropertyNames:Party.EntityPropertyNames
     {
        /// <summary>
        /// The FullName.
        /// </summary>
        public new const string FullName =  "FullName";

        /// <summary>
        /// The OrganisationType.
        /// </summary>
        public new const string OrganisationType =  "OrganisationType";

        /// <summary>
        /// The Remarks.
        /// </summary>
        public new const string Remarks =  "Remarks";

        /// <summary>
        /// The HeadPersonId.
        /// </summary>
        public new const string HeadPersonId =  "HeadPersonId";

        /// <summary>
        /// The BaseOrgType.
        /// </summary>
        public new const string BaseOrgType =  "BaseOrgType";

        /// <summary>
        /// The Employments.
        /// </summary>
        public new const string Employments =  "Employments";

        /// <summary>
        /// The HeadPerson.
        /// </summary>
        public new const string HeadPerson =  "HeadPerson";

        /// <summary>
        /// The SubOrganisationParent.
        /// </summary>
        public new const string SubOrganisationParent =  "SubOrganisationParent";

        /// <summary>
        /// The SubOrganisationChildren.
        /// </summary>
        public new const string SubOrganisationChildren =  "SubOrganisationChildren";
}

    /// <summary>
    /// Provides a expression path resolution for each entities property.
    /// </summary>
    public static string PathFor(Expression<Func<Organisation, object>> expr)
    {
      // Turns a lambda such as o => o.SubOrganisationChildren into the path string that
      // PropertyPath.For produces, so Include calls and audit details can name properties without
      // literal strings.
      return PropertyPath.For(expr);
    }
    #endregion Define Property Name and Property Descriptor classes

    #region Entity Property definitions

    /// <summary>
    /// Gets or sets the FullName property value.
    ///  [Editable(true), Bindable(true, BindingDirection.TwoWay)]
    /// <remarks>
    /// <para>
    /// <strong>FullName</strong>:
    /// </para>
    /// </remarks>
    /// </summary>
    [StringLengthVerifier(MaxValue=1000,  IsRequired=false , ErrorMessageResourceName="Organisation_FullName")]
    [Display(Name = "FullName", AutoGenerateField = true)]
    [DataMember,Editable(true), Bindable(true, BindingDirection.TwoWay)]
    public string FullName
    {
      // The value lives behind the static PropertyMetadata descriptor rather than in a field of
      // this class; every property below follows the same pattern, so the entity manager, not this
      // class, holds the state.
      get { return PropertyMetadata.FullName.GetValue(this); }
      set {
          PropertyMetadata.FullName.SetValue(this, value);
          }          
   }

    /// <summary>
    /// Gets or sets the OrganisationType property value.
    ///  [Editable(true), Bindable(false)]
    /// <remarks>
    /// <para>
    /// <strong>OrganisationType</strong>:
    /// </para>
    /// </remarks>
    /// </summary>
    [Display(Name = "OrganisationType", AutoGenerateField = false)]
    [DataMember,Editable(true), Bindable(false)]
    public System.Nullable<Guid> OrganisationType
    {
      // Raw key of the type record; its descriptor names BaseOrgType as the related navigation
      // property, and OnLogAction compares this key directly with the training-organisation id.
      get { return PropertyMetadata.OrganisationType.GetValue(this); }
      set {
          PropertyMetadata.OrganisationType.SetValue(this, value);
          }          
   }

    /// <summary>
    /// Gets or sets the Remarks property value.
    ///  [Editable(true), Bindable(true, BindingDirection.TwoWay)]
    /// <remarks>
    /// <para>
    /// <strong>Remarks</strong>:
    /// </para>
    /// </remarks>
    /// </summary>
    [StringLengthVerifier(MaxValue=1000,  IsRequired=false , ErrorMessageResourceName="Organisation_Remarks")]
    [Display(Name = "Remarks", AutoGenerateField = true)]
    [DataMember,Editable(true), Bindable(true, BindingDirection.TwoWay)]
    public string Remarks
    {
      get { return PropertyMetadata.Remarks.GetValue(this); }
      set {
          PropertyMetadata.Remarks.SetValue(this, value);
          }          
   }

    /// <summary>
    /// Gets or sets the HeadPersonId property value.
    ///  [Editable(true), Bindable(false)]
    /// <remarks>
    /// <para>
    /// <strong>HeadPersonId</strong>:
    /// </para>
    /// </remarks>
    /// </summary>
    [Display(Name = "HeadPersonId", AutoGenerateField = false)]
    [DataMember,Editable(true), Bindable(false)]
    public System.Nullable<Guid> HeadPersonId
    {
      // Raw key of the head person; its descriptor points at the HeadPerson navigation, and
      // AssignHead, UpdateHeadPerson and RemoveHeadPerson change it by setting HeadPerson.
      get { return PropertyMetadata.HeadPersonId.GetValue(this); }
      set {
          PropertyMetadata.HeadPersonId.SetValue(this, value);
          }          
   }

    /// <summary>
    /// Gets or sets the BaseOrgType property value.
    ///  [Bindable(false)]
    /// <remarks>
    /// <para>
    /// <strong>BaseOrgType</strong>:
    /// </para>
    /// </remarks>
    /// </summary>
    [Display(Name = "BaseOrgType", AutoGenerateField = false)]
    [DataMember, Bindable(false)]
    public BaseOrgType BaseOrgType {
      get { return PropertyMetadata.BaseOrgType.GetValue(this); }
      set { 
          PropertyMetadata.BaseOrgType.SetValue(this, value); 
          }
     }

    /// <summary>
    /// Gets or sets the Employments property value.
    ///  [Editable(false), Bindable(false)]
    /// <remarks>
    /// <para>
    /// <strong>Employments</strong>:
    /// </para>
    /// </remarks>
    /// </summary>
    [Display(Name = "Employments", AutoGenerateField = false)]
    [DataMember, Bindable(false)]
    public RelatedEntityList<Employment> Employments {
        // Read-only: staff are added through Employment.Create in AddPerson and AssignHead. Every
        // read passes through AfterGetEmployments, so callers see only active employments that
        // have a person, and an empty list when CanViewContainment is false.
        get { 
            return PropertyMetadata.Employments.GetValue(this);
            }
    }

    /// <summary>
    /// Gets or sets the HeadPerson property value.
    ///  [Editable(false), Bindable(false)]
    /// <remarks>
    /// <para>
    /// <strong>HeadPerson</strong>:
    /// </para>
    /// </remarks>
    /// </summary>
    [Display(Name = "HeadPerson", AutoGenerateField = false)]
    [DataMember, Bindable(false)]
    public Person HeadPerson {
      get { return PropertyMetadata.HeadPerson.GetValue(this); }
      set { 
          PropertyMetadata.HeadPerson.SetValue(this, value); 
          }
     }

    /// <summary>
    /// Gets or sets the SubOrganisationParent property value.
    ///  [Editable(false), Bindable(false)]
    /// <remarks>
    /// <para>
    /// <strong>SubOrganisationParent</strong>:
    /// </para>
    /// </remarks>
    /// </summary>
    [Display(Name = "SubOrganisationParent", AutoGenerateField = false)]
    [DataMember, Bindable(false)]
    public RelatedEntityList<SubOrganisation> SubOrganisationParent {
        // Links in which this organisation is the child; GetParent takes the first one.
        // AfterGetSubOrganisationParent drops inactive links and, for users bound by permission
        // checks, empties the list when none of the parents is visible to them.
        get { 
            return PropertyMetadata.SubOrganisationParent.GetValue(this);
            }
    }

    /// <summary>
    /// Gets or sets the SubOrganisationChildren property value.
    ///  [Editable(false), Bindable(false)]
    /// <remarks>
    /// <para>
    /// <strong>SubOrganisationChildren</strong>:
    /// </para>
    /// </remarks>
    /// </summary>
    [Display(Name = "SubOrganisationChildren", AutoGenerateField = false)]
    [DataMember, Bindable(false)]
    public RelatedEntityList<SubOrganisation> SubOrganisationChildren {
        // Links in which this organisation is the parent; GetChildren and ResetFullPath walk them.
        // AfterGetSubOrganisationChildren strips inactive links on every read.
        get { 
            return PropertyMetadata.SubOrganisationChildren.GetValue(this);
            }
    }

    #endregion Entity Property definitions


    /// <summary>
    /// Shared by every organisation: CreateFromFullPath splits on its first character only, while
    /// BacktrackParents inserts the whole string between names, so a multi-character value such as
    /// " / " joins differently from how it splits.
    /// </summary>
    private static String m_PathDelimiter = "/";
    public static String PathDelimiter { get { return m_PathDelimiter; } set { m_PathDelimiter = value; } }

    #region Reader Queries

    /// <summary>
    /// Returns a collection of <see cref="Organisation"/> entities.
    /// </summary>
    public static IList<Organisation> GetOrganisations(DomainModelEntityManager em, bool withIncludes ) {
      DomainModelEntityManager entMgr = em;
      
      // A principal is required: without one the method throws instead of returning an empty list.
      var helper = new AppHelperEntityManager(entMgr);
      var userPrincipal = helper.GetUserPrincipal();
      if (userPrincipal == null)
        throw new ArgumentNullException("DordaDor.Security.UserPrincipal");

      // Principals exempt from permission checks get the unrestricted query below; every other
      // user receives whatever AppUserEntitiesRetriever allows them.
      if (userPrincipal.IgnorePermissionChecks())
      // return all organisations
      {
		// Only Active status is kept, so inactive and deleted organisations never appear in this
		// branch's results.
		IEntityQuery<Organisation> qry = entMgr.GetQuery<Organisation>().Where(o => o.Status == (int)EntityStatus.Active);

        // Without includes, the list holds active organisations of every type, training
        // organisations among them.
        if (withIncludes == false)
        {
          return qry.ToList();
        }

        // DataSourceOnly sends this query to the data source instead of the local cache, and the
        // includes load the hierarchy links, the child organisations and the type along with it.
        // The extra Where narrows the result to untyped or department organisations, so a training
        // organisation returned when withIncludes is false is missing when it is true.
        var qryIncludes = qry.With(QueryStrategy.DataSourceOnly)
          .Include("SubOrganisationParent")
          .Include("SubOrganisationChildren")
          .Include("SubOrganisationChildren.Child")
          .Include("BaseOrgType")
          .Where(o => o.BaseOrgType == null || o.BaseOrgType.InternalId == GUIDsSetupForDefaultValues.OrgTypeDepartmentGUID);
        var results = qryIncludes.ToList();
        return results;
      }

      return GetOrganisationsByLoggedInUser(entMgr, withIncludes);
    }

    public static IList<Organisation> GetTrainerOrganisations(DomainModelEntityManager entMgr)
    {
		//shows all training organisation regardless
		var qry = entMgr.GetQuery<Organisation>();

		// There is no user or principal check here. Every organisation whose type is the
		// training-organisation id and whose status is anything but Deleted is returned, inactive
		// ones included. The last include concatenates to SubOrganisationChildren.Child, which
		// loads the child organisations as well as the links.
		var qryIncludes = qry.Where(ent => ent.Status != (int)EntityStatus.Deleted)
		.Include(PathFor(o => o.SubOrganisationParent))
		.Include(PathFor(o => o.SubOrganisationChildren))
		.Include(PathFor(o => o.SubOrganisationChildren) + ".Child")
		.Include(PathFor(o => o.BaseOrgType))
        .Where(ent => ent.BaseOrgType.InternalId == GUIDsSetupForDefaultValues.InstTypeTrainingOrgGUID);
		var results = qryIncludes.ToList();
		return results;
    }

    public static IList<Organisation> GetOrganisationsByLoggedInUser(IdeaBlade.EntityModel.EntityManager em, bool withIncludes)
    {
      // For restricted users, the organisations come from AppUserEntitiesRetriever; CanAccess and
      // AfterGetSubOrganisationParent use this same list for their visibility tests.
      return AppUserEntitiesRetriever.GetOrganisations(em, withIncludes);
    }

    #endregion Reader Queries

    #region Administration Helpers
    public static Organisation Create(IdeaBlade.EntityModel.EntityManager manager, OrganisationType orgType, Organisation parent, int childLevel) {
      // The cast selects the BaseOrgType overload below; without it, overload resolution would
      // pick this method again and recurse until the stack overflows.
      return Create(manager, (BaseOrgType) orgType, parent, childLevel);
    }

    public static Organisation Create(IdeaBlade.EntityModel.EntityManager manager, BaseOrgType orgType, Organisation parent, int childLevel) {
      // A fresh InternalId is the real key; ID starts as the placeholder dash value until a caller
      // such as CreateFromFullPath overwrites it.
      Organisation result = manager.CreateEntity<Organisation>();
      result.InternalId = Guid.NewGuid();
      result.ID = DordaDor.Core.Defines.DefaultFieldValueDash;

      if (orgType != null)
      {
        result.BaseOrgType = ResolveEntity(orgType, manager);
        // Only the training-organisation type gets the trainer role, effective from now until
        // MaxDate.
        if (orgType.InternalId == GUIDsSetupForDefaultValues.InstTypeTrainingOrgGUID)
        {
          RoleTrainer roleTrainer = RoleTrainer.GetTrainerRole(manager);
          TimeRange effective = new TimeRange(DateTime.Now, Defines.MaxDate);
          result.AddRole(roleTrainer, effective);
        }
      }
      // PartyType records the runtime class name, Organisation for this class, since organisations
      // share the Parties entity set with other kinds of party.
      result.PartyType = result.GetType().Name;
      result.Status = (int)EntityStatus.Active;

      // Order of steps: the entity joins the manager first, then gets its parent link, and only
      // then does OnCreateEntity grant the creating user's group its permissions.
      result.EntityAspect.AddToManager();

      if (parent != null)
      {
        // The parent passes through ResolveEntity with the same manager before the SubOrganisation
        // link is built; childLevel is handed on unchanged.
        SubOrganisation.Create(manager, ResolveEntity(parent, manager), result, childLevel);
      }

      result.OnCreateEntity();
      return result;
    }

    public static Organisation CreateFromFullPath(DomainModelEntityManager manager, string orgTypeName, string fullPath)
    {
      if (manager == null)
      {
        // A null manager is rejected up front because the type lookup and the creation steps below
        // both need it.
        throw new ArgumentException(ErrorMessages.PE_ExpectedDomainModelEntityManager);
      }

      Organisation result = null;
      char[] delimiter = PathDelimiter.ToCharArray();
      Char delim = delimiter[0];
      // Example with the default delimiter: Head/Sales/North splits into Head, Sales and North, so
      // discretePathLength is 3 and the last segment names the organisation returned.
      String[] discreteOrgs = fullPath.Split(delim);
      int discretePathLength = discreteOrgs.Count();

      if (discretePathLength == 0)
      {
        return null;
      }

      IList<OrganisationType> orgTypes = BaseOrgType.GetTypes<OrganisationType>(manager);
      int listLength = orgTypes.Count;

      // Type names match case-sensitively. When none matches, a new OrganisationType is created
      // with the current count plus one, so with four existing types the new one gets 5.
      var typesSelect = orgTypes.Where(types => types.Name.Equals(orgTypeName));
      OrganisationType orgType = typesSelect.FirstOrDefault();
      if (orgType == null)
      {
        listLength += 1;
        orgType = BaseOrgType.Create<OrganisationType>(manager, listLength, orgTypeName);
      }

      int activeStatus = (int)EntityStatus.Active;

      // A root candidate is an active organisation with no visible parent whose Name equals the
      // first segment; if names repeat, the first match wins.
      var parties = Party.GetParties<Organisation>(manager);
      var nonNullParents = parties.Where(orgs => orgs.Status.Equals(activeStatus) && orgs.Parent == null);
      var rootsSelect = nonNullParents.Where(roots => roots.Name.Equals(discreteOrgs[0]));
      var rootOrg = rootsSelect.FirstOrDefault();
      // A missing root is created with the path's type and with its first segment as both ID and
      // Name; a one-segment path ends here with that new root.
      if (rootOrg == null)
      {
        rootOrg = Create(manager, orgType, null, 0);
        rootOrg.ID = discreteOrgs[0];
        rootOrg.Name = discreteOrgs[0];
        if (discretePathLength == 1)
        {
          return rootOrg;
        }
      }

      result = rootOrg;
      if (rootOrg != null)
      {
        Organisation subNode = null;
        Organisation node = rootOrg;
        // Each later segment is looked up by exact Name among the current node's children and
        // created under it when absent, so only the missing tail of the path is added. Example: if
        // Head already has Sales, Head/Sales/North reuses Sales, creates North beneath it and
        // returns North. New nodes take childLevel 0 and the path's type; existing ones keep their
        // own.
        for (int x = 1; x < discretePathLength; x++)
        {
          String currName = discreteOrgs[x];
          var childrenSelect = node.Children.Where(children => children.Name.Equals(currName));
          subNode = childrenSelect.FirstOrDefault();
          if (subNode == null)
          {
            subNode = Create(manager, orgType, node, 0);
            subNode.ID = currName;
            subNode.Name = currName;
          }
          node = subNode;
        }
        result = node;
      }

      return result;
    }

    public static void Move(IdeaBlade.EntityModel.EntityManager manager, Organisation source, Organisation target, int childLevel)
    {
      // Refuses to move an organisation beneath one of its own descendants, which would create a
      // cycle in the hierarchy.
      if (target != null && source.IsAParentOfTarget(target))
        throw new ValidationException("Cannot move a Parent Node along the direct path to its Child.");

      // Only the first parent link is deleted, so the organisation is detached from a single
      // current parent before any new link is made.
      if (source.SubOrganisationParent.FirstOrDefault() != null)
      {
        var subOrg = source.SubOrganisationParent.First();
        subOrg.EntityAspect.Delete();
      }

      // A null target turns the source into a root; the stored FullName of the source and of all
      // its descendants is recomputed at once.
      if (target == null)
      {
        source.ResetFullPath(source);
        return;
      }

      // Otherwise a new link places the source under target with the given childLevel.
      SubOrganisation.Create(manager, target, source, childLevel);
    }

    internal bool IsAParentOfTarget(Organisation target)
    {
      // The walk climbs the target's ancestors through Parent and stops with false at a root.
      if (IsNullEntity(target.Parent))
      {
        return false;
      }

      // Ancestry is compared by InternalId, one level per call. Example for Root, Sales, North:
      // Root.IsAParentOfTarget(North) finds that North's parent is Sales, recurses with Sales,
      // finds that its parent is Root and returns true. Because Parent is filtered for restricted
      // users, an ancestor they cannot see ends the walk early.
      Organisation parent = this;
      Organisation child = target.Parent;

      //first iteration of target parent
      if (target.Parent.InternalId.Equals(parent.InternalId))
      {
        return true;
      }

      //do recursive call if more grand parents
      return parent.IsAParentOfTarget(child);
    }
    #endregion Administration Helpers

    }
}
