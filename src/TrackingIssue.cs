/*
 * TrackingIssue is an IdeaBlade entity whose regular properties are all stored and read through
 * the static descriptors in PropertyMetadata. It also exposes a Details collection of
 * TrackingDetail rows. Status holds an EntityStatus value as an integer, which ties the class
 * together: Create marks new issues Active, GetTrackingIssues loads only Active rows from the data
 * source, and Delete only flips Status to Deleted. Delete refuses to do even that while the issue
 * still has details. An AfterGet interceptor filters Details on every read so callers, including
 * Delete, see only active detail rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;

using IdeaBlade.Core;
using IdeaBlade.Core.Reflection;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;

using DomainModelAuditTrail;

using DordaDor.SkillCon;
using DomainModel.Resources;

namespace DomainModel
{
  /// <summary>
  /// TrackingIssue
  /// </summary>
  [DataContract(IsReference = true), DataSourceKeyName("DataModelSkillConContext"),
  DefaultEntitySetName("DataModelSkillConContext.TrackingIssues")]
  public class TrackingIssue : BaseEntity
  {
    #region Static Expression Method

    /// <summary>
    /// Creates a strongly-typed <see cref="PropertyPath"/> from the supplied <see cref="Expression"/>.
    /// </summary>
    /// <param name="expr">An <see cref="Expression"/> representing a property path using the '.' (dot) operator.</param>
    /// <returns>The <see cref="PropertyPath"/> for the supplied expression.</returns>
    /// <example>
    /// For example:
    /// <code>
    /// PropertyPath path = TrackingIssue.PathFor(e => e.PropertyName);
    /// </code>
    /// </example>
    /// <exception cref="ArgumentNullException">if epr is null</exception>
    /// <exception cref="ArgumentException">if expr is not a valid property path</exception>
    public static string PathFor(System.Linq.Expressions.Expression<Func<TrackingIssue, object>> expr) {
      // Hands the lambda to PropertyPath.For and returns the resulting dotted path string, so
      // property names can be written in a refactor-checked form rather than as literals.
      return PropertyPath.For<TrackingIssue>(expr);
    }

    #endregion Static Expression Method

    #region Property Metadata

    /// <summary>
    /// <see cref="IdeaBlade.EntityModel.EntityMetadata">EntityMetadata</see> property descriptors for 
    /// <see cref="DomainModel.TrackingIssue"/>.
    /// </summary>
    /// <remarks>
    /// These <see cref="IdeaBlade.EntityModel.EntityMetadata">EntityMetadata</see> property descriptors provide the
    /// most efficient means for accessing metadata for entity properties.
    /// </remarks>
    public class PropertyMetadata
    {

      /// <summary>
      /// Of all the descriptors, only InternalId passes true as the third argument, matching the
      /// Key attribute on the InternalId property.
      /// </summary>
      public static readonly DataEntityProperty<TrackingIssue, System.Guid> InternalId =
        new DataEntityProperty<TrackingIssue, System.Guid>("InternalId", false,
        true, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// RowVersion is the only descriptor given ConcurrencyStrategy.AutoIncrement, which matches
      /// the attribute on the RowVersion property below.
      /// </summary>
      public static readonly DataEntityProperty<TrackingIssue, System.Int32> RowVersion =
        new DataEntityProperty<TrackingIssue, System.Int32>("RowVersion", false,
        false, ConcurrencyStrategy.AutoIncrement, false, null, true);

      public static readonly DataEntityProperty<TrackingIssue, System.Int32> Status =
        new DataEntityProperty<TrackingIssue, System.Int32>("Status", false,
        false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<TrackingIssue, System.String> Title =
        new DataEntityProperty<TrackingIssue, System.String>("Title", false,
        false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// The second argument is true only for the six audit fields from here through
      /// LastModifiedByEmployee, which are the optional strings and nullable dates.
      /// </summary>
      public static readonly DataEntityProperty<TrackingIssue, System.String> CreatedBy =
        new DataEntityProperty<TrackingIssue, System.String>("CreatedBy", true,
        false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<TrackingIssue, System.Nullable<System.DateTime>> CreatedOn =
        new DataEntityProperty<TrackingIssue, System.Nullable<System.DateTime>>("CreatedOn", true,
        false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<TrackingIssue, System.String> LastModifiedBy =
        new DataEntityProperty<TrackingIssue, System.String>("LastModifiedBy", true,
        false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<TrackingIssue, System.Nullable<System.DateTime>> LastModifiedOn =
        new DataEntityProperty<TrackingIssue, System.Nullable<System.DateTime>>("LastModifiedOn", true,
        false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<TrackingIssue, System.String> CreatedByEmployee =
        new DataEntityProperty<TrackingIssue, System.String>("CreatedByEmployee", true,
        false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<TrackingIssue, System.String> LastModifiedByEmployee =
        new DataEntityProperty<TrackingIssue, System.String>("LastModifiedByEmployee", true,
        false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Navigation descriptor for the "TrackingIssue_TrackingDetail" relation, queried toward
      /// Role2. The Details getter reads through it, and AfterGetTrackingDetails filters what it
      /// yields.
      /// </summary>
      public static readonly NavigationListEntityProperty<TrackingIssue, TrackingDetail> Details =
        new NavigationListEntityProperty<TrackingIssue, TrackingDetail>("Details",
        true, "TrackingIssue_TrackingDetail", QueryDirection.ToRole2, false, true);

    }
    #endregion Property Metadata

    #region EntityPropertyNames

    /// <summary>
    /// String constants that repeat the descriptor names, for places that need a compile-time
    /// constant instead of a descriptor.
    /// </summary>
    public class EntityPropertyNames : Entity.EntityPropertyNames
    {
      public const string InternalId = "InternalId";
      public const string RowVersion = "RowVersion";
      public const string Status = "Status";
      public const string Title = "Title";
      public const string CreatedBy = "CreatedBy";
      public const string CreatedOn = "CreatedOn";
      public const string LastModifiedBy = "LastModifiedBy";
      public const string LastModifiedOn = "LastModifiedOn";
      public const string CreatedByEmployee = "CreatedByEmployee";
      public const string LastModifiedByEmployee = "LastModifiedByEmployee";
      public const string Details = "Details";
    }

    #endregion EntityPropertyNames

    #region Entity Properties

    #region Regular Properties

    [DataMember, Key, RequiredValueVerifier(ErrorMessageResourceName = "TrackingIssue_InternalId")]
    [Editable(true), Display(AutoGenerateField = true, Name = "InternalId")]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Guid InternalId
    {
      // Reads and writes go through the descriptor rather than a backing field, which lets
      // framework interceptors such as the AfterGet on Details run.
      get { return PropertyMetadata.InternalId.GetValue(this); }
      set { PropertyMetadata.InternalId.SetValue(this, value); }
    }

    [DataMember, ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement), RequiredValueVerifier(ErrorMessageResourceName = "TrackingIssue_RowVersion")]
    [Editable(true), Display(AutoGenerateField = true, Name = "RowVersion")]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Int32 RowVersion
    {
      get { return PropertyMetadata.RowVersion.GetValue(this); }
      set { PropertyMetadata.RowVersion.SetValue(this, value); }
    }

    /// <summary>
    /// Stores an EntityStatus cast to Int32. Create writes Active, Delete writes Deleted, and
    /// GetEntityStatus casts the integer back to the enum.
    /// </summary>
    [DataMember, RequiredValueVerifier(ErrorMessageResourceName = "TrackingIssue_Status")]
    [Editable(true), Display(AutoGenerateField = true, Name = "Status")]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Int32 Status
    {
      get { return PropertyMetadata.Status.GetValue(this); }
      set { PropertyMetadata.Status.SetValue(this, value); }
    }

    /// <summary>
    /// Title is required and limited to 50 characters; unlike the audit strings, its verifier sets
    /// IsRequired to true.
    /// </summary>
    [DataMember, StringLengthVerifier(IsRequired = true, MaxValue = 50, ErrorMessageResourceName = "TrackingIssue_Title")]
    [Editable(true), Display(AutoGenerateField = true, Name = "Title")]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.String Title
    {
      get { return PropertyMetadata.Title.GetValue(this); }
      set { PropertyMetadata.Title.SetValue(this, value); }
    }

    /// <summary>
    /// The audit strings here and below are optional and may hold up to 150 characters each.
    /// </summary>
    [DataMember, StringLengthVerifier(IsRequired = false, MaxValue = 150, ErrorMessageResourceName = "TrackingIssue_CreatedBy")]
    [Editable(true), Display(AutoGenerateField = true, Name = "CreatedBy")]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.String CreatedBy
    {
      get { return PropertyMetadata.CreatedBy.GetValue(this); }
      set { PropertyMetadata.CreatedBy.SetValue(this, value); }
    }

    /// <summary>
    /// The audit dates carry no verifier, so null is accepted.
    /// </summary>
    [DataMember]
    [Editable(true), Display(AutoGenerateField = true, Name = "CreatedOn")]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Nullable<System.DateTime> CreatedOn
    {
      get { return PropertyMetadata.CreatedOn.GetValue(this); }
      set { PropertyMetadata.CreatedOn.SetValue(this, value); }
    }

    [DataMember, StringLengthVerifier(IsRequired = false, MaxValue = 150, ErrorMessageResourceName = "TrackingIssue_LastModifiedBy")]
    [Editable(true), Display(AutoGenerateField = true, Name = "LastModifiedBy")]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.String LastModifiedBy
    {
      get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
      set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
    }

    [DataMember]
    [Editable(true), Display(AutoGenerateField = true, Name = "LastModifiedOn")]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Nullable<System.DateTime> LastModifiedOn
    {
      get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
      set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
    }

    [DataMember, StringLengthVerifier(IsRequired = false, MaxValue = 150, ErrorMessageResourceName = "TrackingIssue_CreatedByEmployee")]
    [Editable(true), Display(AutoGenerateField = true, Name = "CreatedByEmployee")]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.String CreatedByEmployee
    {
      get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
      set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
    }

    [DataMember, StringLengthVerifier(IsRequired = false, MaxValue = 150, ErrorMessageResourceName = "TrackingIssue_LastModifiedByEmployee")]
    [Editable(true), Display(AutoGenerateField = true, Name = "LastModifiedByEmployee")]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.String LastModifiedByEmployee
    {
      get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
      set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
    }

    #endregion Regular Properties

    #region Navigation Properties

    /// <summary>
    /// Read-only: the list is managed by the relation rather than assigned. Each read passes
    /// through AfterGetTrackingDetails, so deleted details never appear in it.
    /// </summary>
    [DataMember]
    [Display(AutoGenerateField = false, Name = "Details")]
    [Bindable(false)]
    public RelatedEntityList<TrackingDetail> Details
    {
      get { return PropertyMetadata.Details.GetValue(this); }
    }

    #endregion Navigation Properties

    #endregion Entity Properties

    #region Class Methods

    public static TrackingIssue Create(EntityManager manager, string title) {
      // CreateEntity yields an entity not yet in the manager. Its key, title and status are set
      // first so that it joins the manager's cache with a unique Guid key and an Active status.
      var entity = manager.CreateEntity<TrackingIssue>();
      entity.InternalId = Guid.NewGuid();
      // Title is not checked here; a null, empty or over-length title is only caught when the
      // StringLengthVerifier runs.
      entity.Title = title;
      entity.Status = (int)EntityStatus.Active;
      entity.EntityAspect.AddToManager();
      return entity;
    }

    /// <summary>
    /// Constructor for the EntityModel class
    /// </summary>
    public TrackingIssue() {
    }
    #endregion Class Methods

    #region Static Methods

    /// <summary>
    /// Returns a list, never null. The query uses DataSourceOnly so it skips the local cache and
    /// filters to Status == Active on the server side. If the query throws ArgumentNullException,
    /// the empty list created above is returned instead.
    /// </summary>
    public static IList<TrackingIssue> GetTrackingIssues(DomainModelEntityManager entMgr) {
      var retvalTrackingIssues = new List<TrackingIssue>();
      try {
        retvalTrackingIssues = entMgr.GetQuery<TrackingIssue>()
                                     .With(QueryStrategy.DataSourceOnly)
                                     .Where(i => i.Status == (int)BaseEntity.EntityStatus.Active).ToList();
      } catch (ArgumentNullException) {
        // no TrackingIssue available
      }
      return retvalTrackingIssues;
    }
    #endregion Static Methods

    #region BaseEntity Implementations

    /// <summary>
    /// Performs a soft delete by changing Status rather than removing the row. Because Details is
    /// filtered by the interceptor, only active details block deletion. For example, an issue whose
    /// two details are both Deleted passes the check and becomes Deleted.
    /// </summary>
    protected override void Delete() {
      // Check if there are details that use this tracking issue
      if (this.Details != null && this.Details.FirstOrDefault() != null)
        throw new DordaDor.SkillCon.ValidationException(ErrorMessages.SE_TrackingIssueIsInUseCannotDelete);
      // Runs only when no active detail was found; otherwise the ValidationException above leaves
      // Status unchanged.
      this.Status = (int)EntityStatus.Deleted;
    }

    public override EntityStatus GetEntityStatus() {
      // Casts the stored integer directly; a value outside the enum produces an unnamed
      // EntityStatus value rather than an error.
      var status = (EntityStatus)this.Status;
      return status;
    }

    public override string ToString() {
      // With Title "Login fails", the result is "TrackingIssue: Login fails". A null Title formats
      // as empty, giving "TrackingIssue: ".
      string result = string.Format("{0}: {1}", this.GetType().Name, this.Title);
      return result;
    }
    #endregion BaseEntity Implementations

    #region Interceptors

    /// <summary>
    /// Runs after every read of Details and replaces the returned list. When args or its value is
    /// null, the original result is left untouched.
    /// </summary>
    [AfterGet("Details")]
    public void AfterGetTrackingDetails(NavigationEntityPropertyGetInterceptorArgs<TrackingIssue, RelatedEntityList<TrackingDetail>> args) {
      // ensure the details only have those that are not deleted
      if (args != null && args.Value != null) {
        // Keeps only the details for which BaseEntity.IsActive holds, and materialises them so the
        // new list does not re-run the filter.
        var opnActiveList = args.Value.Where(BaseEntity.IsActive).ToList();
        var opnListReference = args.Value.ListReference;
        // Reusing the original ListReference keeps the filtered list bound to the same relation
        // instead of making a detached copy.
        var opnRelatedEntityList = new RelatedEntityList<TrackingDetail>(opnActiveList, opnListReference);

        // Assigning args.Value is what changes the value the Details getter hands back to its
        // caller.
        args.Value = opnRelatedEntityList;
      }
    }

    #endregion Interceptors

  } // End of class TrackingIssue
} // End of namespace DomainModel
