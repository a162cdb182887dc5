/*
 * Defines a persisted entity that records one run of a background process: a key, a process-type
 * id and name, start and completion times, an output table name and the related warehouse rows
 * tied to the run. Create builds a run stamped with the current time and attaches it to an entity
 * manager without saving it. Create leaves CompletedOn null, and GetAllCompleted counts only rows
 * where it has a value as finished. The other static methods look runs up by process type or by
 * key, some with a caller-chosen QueryStrategy. Every property reads and writes through the
 * descriptors in PropertyMetadata.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Rdb;
using IdeaBlade.Validation;
using IdeaBlade.Core;
using IdeaBlade.Core.Extensions;

namespace DomainModel {
  /// <summary>
  /// Represents a DomainModel dwProcessCompleted.
  /// </summary>
  [DefaultEntitySetName("SkillConDataWarehouseContext.dwProcessCompletedSet")]
  [DataSourceKeyName("SkillConDataWarehouseContext")]
  [DataContract(IsReference = true)]
  public partial class dwProcessCompleted : Entity {
    
    
    #region Persistence

    /// <summary>
    /// Builds a new run, e.g. Create(em, ProcessTypeCleanupGuid, ProcessTypeCleanupName) gives a
    /// run with a fresh key, that type id and name, StartedOn set to now and CompletedOn null.
    /// </summary>
    public static dwProcessCompleted Create(IdeaBlade.EntityModel.EntityManager manager, Guid processTypeGuid, string processTypeName)
    {
        // Only this method checks its manager; the exception it throws carries no parameter name.
        if (manager == null)
        {
            throw new ArgumentNullException();
        }

        dwProcessCompleted process = manager.CreateEntity<dwProcessCompleted>();
        // InternalId is the entity key, so it gets a new Guid before AddToManager attaches the
        // entity.
        process.InternalId = Guid.NewGuid();
        process.TypeId = processTypeGuid;
        // A null or empty name leaves TypeName unset rather than storing an empty string; the
        // 250-character limit on TypeName is left to its verifier.
        if (!string.IsNullOrEmpty(processTypeName))
        {
            process.TypeName = processTypeName;
        }
        // DateTime.Now is local time, so StartedOn depends on the machine's time zone.
        process.StartedOn = DateTime.Now;
        // The run joins the manager's pending changes here and reaches the database only when the
        // manager saves; Create itself never saves.
        process.EntityAspect.AddToManager();
        return process;
    }

    /// <summary>
    /// ToList runs the query and materializes it; runs without CompletedOn, such as a fresh result
    /// of Create, are left out, and an empty list comes back when none match. A null em throws
    /// NullReferenceException.
    /// </summary>
    public static IList<dwProcessCompleted> GetAllCompleted(DomainModelEntityManager em)
    {
      IList<dwProcessCompleted> result = em.dwProcessCompletedSet.Where(dw => dw.CompletedOn.HasValue).ToList();
      return result;
    }
    
    public static dwProcessCompleted GetLastCompleted(DomainModelEntityManager em, Guid processTypeId)
    {
        // Takes the first row returned by dwGetLastCompleted for the type, or null when it returns
        // none; any ordering comes from that call, not from this method.
        dwProcessCompleted result = em.dwGetLastCompleted(processTypeId).FirstOrDefault();
        return result;
    }

    public static dwProcessCompleted GetFirstFoundLastCompleted(DomainModelEntityManager em, Guid processTypeId, QueryStrategy strategy)
    {
        // Matches on TypeId alone, with no ordering and no check of CompletedOn, so with several
        // runs of one type whichever matching row comes first is returned, finished or not; rows
        // with a null TypeId never match, and null means no match.
        dwProcessCompleted result = em.GetQuery<dwProcessCompleted>().With(strategy).
            Where(e => e.TypeId.HasValue && e.TypeId.Value.Equals(processTypeId)).FirstOrDefault();
        return result;
    }

    /// <summary>
    /// Despite the name, this looks a run up by its key, InternalId, not by process type, using the
    /// manager's default query strategy; returns null when no run has that id.
    /// </summary>
    public static dwProcessCompleted GetInstanceForProcessType(EntityManager em, Guid instanceId)
    {
      dwProcessCompleted result = em.GetQuery<dwProcessCompleted>().Where(e => e.InternalId.Equals(instanceId)).FirstOrDefault();
      return result;
    }

    /// <summary>
    /// Same key lookup, but the caller's QueryStrategy decides whether the manager's cache, the
    /// data source or both are consulted.
    /// </summary>
    public static dwProcessCompleted GetInstanceForProcessType(EntityManager em, Guid instanceId, QueryStrategy strategy)
    {
        dwProcessCompleted result = em.GetQuery<dwProcessCompleted>().With(strategy).
            Where(e => e.InternalId.Equals(instanceId)).FirstOrDefault();
        return result;
    }

    #endregion

    #region Queries

    /// <summary>
    /// Turns a lambda such as p =&gt; p.CompletedOn into its property path as a string, so callers
    /// need no hard-coded property names.
    /// </summary>
    public static string PathFor(Expression<Func<dwProcessCompleted, object>> expr) {
      return PropertyPath.For(expr);
    } 
    #endregion    

    #region Data Properties

    [Bindable(true, BindingDirection.TwoWay)]
    [Key]
    [RequiredValueVerifier(ErrorMessageResourceName = "dwProcessCompleted_InternalId")]
    [Editable(true)]
    [Display(Name = "InternalId", AutoGenerateField = true)]
    [DataMember]
    public Guid InternalId {
      // Reads and writes go through the PropertyMetadata descriptor rather than a field, so the
      // entity framework holds the value and tracks changes; every property below works the same
      // way.
      get { return PropertyMetadata.InternalId.GetValue(this); }
      set { PropertyMetadata.InternalId.SetValue(this, value); }
    }

    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "LinkId", AutoGenerateField = true)]
    [DataMember]
    public Guid? LinkId {
      get { return PropertyMetadata.LinkId.GetValue(this); }
      set { PropertyMetadata.LinkId.SetValue(this, value); }
    }

    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "TypeId", AutoGenerateField = true)]
    [DataMember]
    public Guid? TypeId {
      get { return PropertyMetadata.TypeId.GetValue(this); }
      set { PropertyMetadata.TypeId.SetValue(this, value); }
    }

    /// <summary>
    /// Values longer than 250 characters fail verification; null passes because IsRequired is
    /// false.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [StringLengthVerifier(MaxValue = 250, IsRequired = false, ErrorMessageResourceName = "dwProcessCompleted_TypeName")]
    [Editable(true)]
    [Display(Name = "TypeName", AutoGenerateField = true)]
    [DataMember]
    public string TypeName {
      get { return PropertyMetadata.TypeName.GetValue(this); }
      set { PropertyMetadata.TypeName.SetValue(this, value); }
    }

    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "StartedOn", AutoGenerateField = true)]
    [DataMember]
    public DateTime? StartedOn {
      get { return PropertyMetadata.StartedOn.GetValue(this); }
      set { PropertyMetadata.StartedOn.SetValue(this, value); }
    }

    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "CompletedOn", AutoGenerateField = true)]
    [DataMember]
    public DateTime? CompletedOn {
      get { return PropertyMetadata.CompletedOn.GetValue(this); }
      set { PropertyMetadata.CompletedOn.SetValue(this, value); }
    }

    /// <summary>
    /// Same optional, 250-character rule as TypeName.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [StringLengthVerifier(MaxValue = 250, IsRequired = false, ErrorMessageResourceName = "dwProcessCompleted_OutputTable")]
    [Editable(true)]
    [Display(Name = "OutputTable", AutoGenerateField = true)]
    [DataMember]
    public string OutputTable {
      get { return PropertyMetadata.OutputTable.GetValue(this); }
      set { PropertyMetadata.OutputTable.SetValue(this, value); }
    }

    #endregion

    #region Navigation Properties

    /// <summary>
    /// The related lists have getters only; their contents come from the relation descriptors in
    /// PropertyMetadata, and they are hidden from binding and generated fields.
    /// </summary>
    [Bindable(false)]
    [Display(Name = "dwDueTrainings", AutoGenerateField = false)]
    [DataMember]
    public RelatedEntityList<dwDueTraining> dwDueTrainings {
      get { return PropertyMetadata.dwDueTrainings.GetValue(this); }
    }

    [Bindable(false)]
    [Display(Name = "dwLatestSuccessfulTrainings", AutoGenerateField = false)]
    [DataMember]
    public RelatedEntityList<dwLatestSuccessfulTraining> dwLatestSuccessfulTrainings {
      get { return PropertyMetadata.dwLatestSuccessfulTrainings.GetValue(this); }
    }

    [Bindable(false)]
    [Display(Name = "dwRequiredTrainings", AutoGenerateField = false)]
    [DataMember]
    public RelatedEntityList<dwRequiredTraining> dwRequiredTrainings {
      get { return PropertyMetadata.dwRequiredTrainings.GetValue(this); }
    }

    [Bindable(false)]
    [Display(Name = "StatisticsEmployee", AutoGenerateField = false)]
    [DataMember]
    public RelatedEntityList<dwStatisticsEmployee> StatisticsEmployee {
      get { return PropertyMetadata.StatisticsEmployee.GetValue(this); }
    }

    [Bindable(false)]
    [Display(Name = "StatisticsTraining", AutoGenerateField = false)]
    [DataMember]
    public RelatedEntityList<dwStatisticsTraining> StatisticsTraining {
      get { return PropertyMetadata.StatisticsTraining.GetValue(this); }
    }

    #endregion
  }
}
