using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Linq;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using System.Runtime.Serialization;

namespace DomainModel {

  /// <summary>
  /// One row per entity id. Rows created together share one QueryId, so a stored procedure can pick
  /// up the whole set by that single value. InternalId is the only key, so the same EntityId may
  /// appear many times, in one set or across sets.
  /// </summary>
  [DefaultEntitySetName("DataModelSkillConContext.SPQueryIds")]
  [DataSourceKeyName("DataModelSkillConContext")]
  [DataContract(IsReference = true)]
  public class SPQueryId : IdeaBlade.EntityModel.Entity {
    public static string PathFor(System.Linq.Expressions.Expression<Func<SPQueryId, Object>> expr) { return PropertyPath.For<SPQueryId>(expr); }

    #region Primitive Properties

    #region InternalId

    /// <summary>
    /// Gets the value of the InternalId property for a specified SPQueryId entity.
    /// </summary>
    [RequiredValueVerifier(ErrorMessageResourceName = "SPQueryId_InternalId")]
    [Display(Name = "InternalId", AutoGenerateField = true)]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    public System.Guid InternalId {
      get { return PropertyMetadata.InternalId.GetValue(this); }
      set { PropertyMetadata.InternalId.SetValue(this, value); }
    }
    #endregion

    #region QueryId

    /// <summary>
    /// Gets the value of the QueryId property for a specified SPQueryId entity.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [RequiredValueVerifier(ErrorMessageResourceName = "SPQueryId_QueryId")]
    [Display(Name = "QueryId", AutoGenerateField = true)]
    public System.Guid QueryId {
      get { return PropertyMetadata.QueryId.GetValue(this); }
      set { PropertyMetadata.QueryId.SetValue(this, value); }
    }
    #endregion

    #region EntityId

    /// <summary>
    /// Gets the value of the EntityId property for a specified SPQueryId entity.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [RequiredValueVerifier(ErrorMessageResourceName = "SPQueryId_EntityId")]
    [Display(Name = "EntityId", AutoGenerateField = true)]
    public System.Guid EntityId {
      get { return PropertyMetadata.EntityId.GetValue(this); }
      set { PropertyMetadata.EntityId.SetValue(this, value); }
    }
    #endregion

    #region EntityType

    /// <summary>
    /// Gets the value of the EntityType property for a specified SPQueryId entity.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [RequiredValueVerifier(ErrorMessageResourceName = "SPQueryId_EntityType")]
    [Display(Name = "EntityType", AutoGenerateField = true)]
    public System.Int32 EntityType {
      get { return PropertyMetadata.EntityType.GetValue(this); }
      set { PropertyMetadata.EntityType.SetValue(this, value); }
    }
    #endregion

    #region DateTimeStamp

    /// <summary>
    /// Gets the value of the DateTimeStamp property for a specified SPQueryId entity.
    /// </summary>
    [Display(Name = "DateTimeStamp", AutoGenerateField = true)]
    [RequiredValueVerifier(ErrorMessageResourceName = "SPQueryId_DateTimeStamp")]
    [DataMember]
    [Editable(true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.DateTime DateTimeStamp {
      get { return PropertyMetadata.DateTimeStamp.GetValue(this); }
      set { PropertyMetadata.DateTimeStamp.SetValue(this, value); }
    }
    #endregion

    #endregion

    #region Create Methods

    /// <summary>
    /// Create a new SPQueryId entity.
    /// </summary>
    internal static SPQueryId Create(EntityManager manager, System.Guid entityId, SPQueryEntityType entityType) {
      var entity = manager.CreateEntity<SPQueryId>();

      // Assign unique identifier.
      entity.InternalId = System.Guid.NewGuid();
      // This overload always starts a new set, so the returned row is the only member of its
      // QueryId.
      entity.QueryId = System.Guid.NewGuid();
      entity.EntityId = entityId;
      entity.EntityType = (int)entityType;
      // The stamp uses local time, not UTC.
      entity.DateTimeStamp = DateTime.Now;

      // Invoke the following method to automatically add the newly
      // created entity to the EntityManager. You can also set properties
      // and decide if and when to call this (thus allowing you to
      // extend the create functionality).
	  entity.EntityAspect.AddToManager();

      return entity;
    }

    /// <summary>
    /// Adds one row for every id in the collection under the caller's mainQueryId. Every row takes
    /// the collection's EntityType. Only the first row created is returned.
    /// </summary>
    private static SPQueryId Create(EntityManager manager, SPQueryEntityCollection entityIds, Guid mainQueryId) {
      if (entityIds != null && entityIds.FirstOrDefault() != null) {
        // Do nothing as we are good.
      }
      else {
        throw new ArgumentNullException("entityIds");
      }

      SPQueryId actualEntityIdForTheMainQueryId = null;
      foreach (var currentEntityId in entityIds) {
        // We have already checked for null above, so no substitution needed here.
        var currentSPQueryEntity = Create(manager, mainQueryId, currentEntityId, entityIds.EntityType);

        if (actualEntityIdForTheMainQueryId == null) {
          actualEntityIdForTheMainQueryId = currentSPQueryEntity;
        }
      }
      return actualEntityIdForTheMainQueryId;
    }

    internal static SPQueryId Create(EntityManager manager, IList<Guid> entityIds, SPQueryEntityType entityType) {
      if (entityIds != null && entityIds.Any()) {
        // Do nothing as we are good.
      }
      else {
        throw new ArgumentNullException(Resources.ErrorMessages.PE_EntityIdsMustNotBeNullOrEmpty);
      }

      SPQueryId actualEntityIdForTheMainQueryId = null;
      IList<SPQueryId> spIdEntityCollection = new List<SPQueryId>(entityIds.Count);

      // One QueryId covers the whole list, so the first row returned is enough to reach every row.
      // For example, three ids give three rows that all carry the same QueryId.
      var mainQueryId = Guid.NewGuid();
      foreach (var currentEntityId in entityIds) {
        SPQueryId currentSPQueryEntityId = Create(manager, mainQueryId, currentEntityId, entityType);
        spIdEntityCollection.Add(currentSPQueryEntityId);
      }

      // Callers get only the first row and must use its QueryId to address the rest of the set.
      actualEntityIdForTheMainQueryId = spIdEntityCollection.FirstOrDefault();

      return actualEntityIdForTheMainQueryId;
    }

    /// <summary>
    /// Create a new SPQueryId entity that uses mainQueryId as its QueryId.
    /// </summary>
    internal static SPQueryId Create(EntityManager manager, System.Guid mainQueryId, System.Guid entityId, SPQueryEntityType entityType) {
      var entity = manager.CreateEntity<SPQueryId>();

      // Assign unique identifier.
      entity.InternalId = System.Guid.NewGuid();
      // The caller chooses the set id here; InternalId stays unique per row.
      entity.QueryId = mainQueryId;
      entity.EntityId = entityId;
      entity.EntityType = (int)entityType;
      entity.DateTimeStamp = DateTime.Now;

      // Invoke the following method to automatically add the newly
      // created entity to the EntityManager. You can also set properties
      // and decide if and when to call this (thus allowing you to
      // extend the create functionality).
      entity.EntityAspect.AddToManager();

      return entity;
    }

    /// <summary>
    /// All collections go into one set under a single QueryId. The rows may then carry different
    /// EntityType values, so a procedure reading the set must filter on EntityType.
    /// </summary>
    internal static SPQueryId Create(EntityManager manager, IList<SPQueryEntityCollection> entities) {
      if (entities == null || entities.FirstOrDefault() == null) {
        throw new ArgumentNullException("entities");
      }

      SPQueryId actualEntityIdForTheMainQueryId = null;

      // The id is generated once, before the loop, so the rows of every collection land in the
      // same set.
      var mainQueryId = Guid.NewGuid();
      foreach (var currentEntity in entities) {
        SPQueryId currentEntities = Create(manager, currentEntity, mainQueryId);

        if (actualEntityIdForTheMainQueryId == null) {
          actualEntityIdForTheMainQueryId = currentEntities;
        }
      }

      return actualEntityIdForTheMainQueryId;
    }

    #endregion

    #region Cleanup

    /// <summary>
    /// Removes every row that shares this QueryId, not just this instance. An empty instance
    /// returns without touching the database.
    /// </summary>
    internal void CleanUp() {
      if (IsEmptyInstance()) {
        // If the entity is empty then just return.
        return;
      }

      // If the entityManager is a DomainModelEntityManager then use its CleanupSPQueryId() method to clean up this entity instance.
      // Otherwise, execute a cleanup query the old-fashioned way.
      if (EntityAspect.EntityManager is DomainModelEntityManager) {
        var domainModelEntityManager = EntityAspect.EntityManager as DomainModelEntityManager;
        domainModelEntityManager.CleanupSPQueryId(QueryId);
      }
      else {
        // The parameter name has to match the one the CleanupSPQueryId stored procedure expects.
        var queryIdParameter = new QueryParameter("queryId", QueryId);
        var cleanupSPQueryId = new StoredProcQuery(EntityAspect.EntityManager, typeof(SPQueryId), "CleanupSPQueryId", queryIdParameter);
        EntityAspect.EntityManager.ExecuteQuery(cleanupSPQueryId);
      }
    }

    #endregion

    /// <summary>
    /// An instance counts as empty when either id is Guid.Empty, for example a default instance
    /// that no Create method filled in.
    /// </summary>
    internal bool IsEmptyInstance() {
      if (InternalId == Guid.Empty || QueryId == Guid.Empty) {
        return true;
      }
      return false;
    }

    /// <summary>
    /// These numbers are stored as int in EntityType and read back by the database side.
    /// Renumbering a member changes what rows already stored mean. Value 11 is not assigned.
    /// </summary>
    public enum SPQueryEntityType {
      Organisation = 1,
      Employee = 2,
      Supervisor = 3,
      Training = 4,
      TrainingGroup = 5,
      AppointmentStatusType = 6,
      TrainingVersion = 7,
      HeadPerson = 8,
      Curriculum = 9,
      Trainer = 10,
      TrainingType = 12,
      Undefined = 999999
    }

    #region PropertyMetadata

    public class PropertyMetadata {
      public static readonly DataEntityProperty<SPQueryId, System.Guid> InternalId;
      public static readonly DataEntityProperty<SPQueryId, System.Guid> QueryId;
      public static readonly DataEntityProperty<SPQueryId, System.Guid> EntityId;
      public static readonly DataEntityProperty<SPQueryId, System.Int32> EntityType;
      public static readonly DataEntityProperty<SPQueryId, System.DateTime> DateTimeStamp;

      static PropertyMetadata() {
        InternalId = new DataEntityProperty<SPQueryId, System.Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
        QueryId = new DataEntityProperty<SPQueryId, System.Guid>("QueryId", false, false, ConcurrencyStrategy.None, false, null, true);
        EntityId = new DataEntityProperty<SPQueryId, System.Guid>("EntityId", false, false, ConcurrencyStrategy.None, false, null, true);
        EntityType = new DataEntityProperty<SPQueryId, System.Int32>("EntityType", false, false, ConcurrencyStrategy.None, false, null, true);
        DateTimeStamp = new DataEntityProperty<SPQueryId, System.DateTime>("DateTimeStamp", false, false, ConcurrencyStrategy.None, false, null, true);
      }
    }

    #endregion

    #region EntityPropertyNames

    public new class EntityPropertyNames : IdeaBlade.EntityModel.Entity.EntityPropertyNames {
      public const string InternalId = "InternalId";
      public const string QueryId = "QueryId";
      public const string EntityId = "EntityId";
      public const string EntityType = "EntityType";
      public const string DateTimeStamp = "DateTimeStamp";
    }

    #endregion
  }
}
