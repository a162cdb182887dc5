/*
 * Defines an entity class that stores a wide, mostly nullable record of ids, names, dates, counts
 * and two flags, and links each instance to one dwProcessCompleted run through a foreign key.
 * Factory methods create new instances either attached to an EntityManager or detached from it.
 * Static query helpers find the latest completed run of one fixed process type and load that run's
 * rows, either all of them or narrowed by an SPQueryDisposable filter. The filtered path goes
 * through a chain of overloads that reduces the run and the filter object to two Guids. Every
 * property keeps its value in a matching static descriptor of the nested PropertyMetadata class
 * rather than in a backing field, and EntityPropertyNames repeats the property names as constants.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Collections.Generic;
using System.Linq;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;

namespace DomainModel {
  /// <summary>
  /// These attributes bind the class to the data source key SkillConDataWarehouseContext, so
  /// queries and saves for it go to that source, and they name the default entity set used to build
  /// queries. DataContract with IsReference=true makes the data contract serializer write each
  /// instance once and refer back to it by id. An entity reached twice in a graph, or through a
  /// circular reference, therefore stays one object after deserialization instead of being
  /// duplicated or looping forever.
  /// </summary>
  [IdeaBlade.EntityModel.DefaultEntitySetNameAttribute("SkillConDataWarehouseContext.dwLatestSuccessfulTrainings")]
  [DataSourceKeyNameAttribute("SkillConDataWarehouseContext")]
  [DataContract(IsReference=true)]
  public class dwLatestSuccessfulTraining : Entity {
  
    /// <summary>
    /// Builds a new entity that is linked to process and already attached to manager. The steps run
    /// in a fixed order: create, assign a fresh key and timestamp, set the navigation, then attach.
    /// The returned object is the same instance the manager now tracks, so later edits to it are
    /// tracked without any further call.
    /// </summary>
    public static dwLatestSuccessfulTraining Create(EntityManager manager, dwProcessCompleted process) {
      if (manager == null || process == null) {
        // The exception carries no parameter name, so it does not say which argument was null. It
        // is thrown before CreateEntity runs, so a rejected call leaves the manager unchanged.
        throw new ArgumentNullException();
      }
      // CreateEntity constructs an instance tied to the manager's type metadata but does not put
      // it into the manager's cache. That is why AddToManager must still be called below.
      var _entity = manager.CreateEntity<dwLatestSuccessfulTraining>();
      // The key is assigned before AddToManager because the manager identifies cached entities by
      // key. Without this line every new entity would keep the default Guid.Empty, so two entities
      // created in a row would share one key.
      _entity.InternalId = Guid.NewGuid();
      // DateTime.Now returns the local time of the machine running this code, not UTC. Stamps
      // written on machines in different time zones are therefore not directly comparable.
      _entity.DateTimeStamp = DateTime.Now;
      // The run passes through BaseEntity.ResolveEntity with this manager before it is assigned.
      // The assignment happens while the new entity is still outside the cache. PropertyMetadata
      // ties ProcessCompletedId to this navigation, so the foreign key follows the run that is set
      // here.
      _entity.ProcessCompleted = BaseEntity.ResolveEntity(process, manager);
      // Attaching the entity as new is what makes a later save on manager insert it.
      // CreateInMemoryOnly differs from Create by skipping this step and the navigation
      // assignment.
      _entity.EntityAspect.AddToManager();
      return _entity;
    }

    /// <summary>
    /// Builds a detached instance that has only a fresh key and a timestamp. It is not added to
    /// manager and gets no ProcessCompleted, so ProcessCompletedId stays null. A caller that wants
    /// it saved must attach it itself. A null manager throws ArgumentNullException before anything
    /// is created.
    /// </summary>
    public static dwLatestSuccessfulTraining CreateInMemoryOnly(EntityManager manager) {
      if (manager == null) {
        throw new ArgumentNullException();
      }
      var _entity = manager.CreateEntity<dwLatestSuccessfulTraining>();
      _entity.InternalId = Guid.NewGuid();
      _entity.DateTimeStamp = DateTime.Now;
      // The instance is returned without AddToManager, so the manager does not track it. Saving
      // changes on manager will not include it until something attaches it.
      return _entity;
    }
  
    /// <summary>
    /// Loads the rows of one run by passing its id to the manager's dwGetLatestSuccessfulTrainings
    /// call. em is not checked, so a null em fails with a NullReferenceException rather than
    /// ArgumentNullException. An id that matches nothing is not treated as an error here: the
    /// method returns whatever the call yields, turned into a list.
    /// </summary>
    public static IList<dwLatestSuccessfulTraining> GetAllByProcessCompletedId(DomainModelEntityManager em, Guid processCompletedId) {
      // ToList enumerates the result at once, so the query runs here. The caller gets a filled
      // list that it can count and index many times without running the query again.
      IList<dwLatestSuccessfulTraining> ret = em.dwGetLatestSuccessfulTrainings(processCompletedId).ToList();
      return ret;
    }

    /// <summary>
    /// Finds the most recent completed run of the "latest successful for all trainings" type and
    /// returns its completion time, with that run's records in retList. When no such run exists the
    /// return is DordaDor.Core.Defines.EmptyDate and retList is an empty list, never null.
    /// </summary>
    public static DateTime GetLastCompleted(DomainModelEntityManager em, out IList<dwLatestSuccessfulTraining> retList) {
      // Every path that finds no usable completion time falls back to this one value, so callers
      // can compare against EmptyDate.
      DateTime ret = DordaDor.Core.Defines.EmptyDate;
      // retList is assigned before the lookup so the out parameter is set on every path. When no
      // run matches, the caller gets an empty list and never null.
      retList = new List<dwLatestSuccessfulTraining>();
      dwProcessCompleted item;
      // Only runs of the one process type ProcessTypeLatestSuccessfulForAllTrainingsGuid are
      // considered. dwProcessCompleted.GetLastCompleted decides which run counts as the last one.
      item = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeLatestSuccessfulForAllTrainingsGuid);
      if (item != null) {
        // A run can be found while its CompletedOn is null. In that case ret stays EmptyDate, but
        // retList is still filled on the next line, so an EmptyDate return alone does not prove
        // that retList is empty. Example: a run with CompletedOn null and three rows gives
        // (EmptyDate, three rows), while a run with a date gives (that date, its rows).
        ret = item.CompletedOn != null ? item.CompletedOn.Value : ret;
        // Rows are fetched by the run's InternalId, and this list replaces the empty one assigned
        // above.
        retList = dwLatestSuccessfulTraining.GetAllByProcessCompletedId(em, item.InternalId);
      }

      return ret;
    }

    /// <summary>
    /// Follows the same steps as GetLastCompleted, but the run's rows are narrowed by spQuery
    /// through GetLatestSuccessfulTrainingBySPQuery. That method checks spQuery only when a run is
    /// found. With no run, this method returns EmptyDate and an empty list even if spQuery is null.
    /// </summary>
    public static DateTime GetLastCompletedBySPQuery(DomainModelEntityManager em, out IList<dwLatestSuccessfulTraining> retList, SPQueryDisposable spQuery) {
      DateTime ret = DordaDor.Core.Defines.EmptyDate;
      // retList gets a value on every path, so an empty list, not null, comes back when there is
      // no run.
      retList = new List<dwLatestSuccessfulTraining>();
      dwProcessCompleted item;
      // The run is selected by the same fixed process type as in GetLastCompleted, so both methods
      // see the same run when called together.
      item = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeLatestSuccessfulForAllTrainingsGuid);
      if (item != null) {
        // As in GetLastCompleted, a found run whose CompletedOn is null still makes the method
        // return EmptyDate while retList is filled.
        ret = item.CompletedOn != null ? item.CompletedOn.Value : ret;
        // The filter is applied only inside this call. The return date comes from the run alone
        // and does not depend on how many rows the filter keeps.
        retList = GetLatestSuccessfulTrainingBySPQuery(em, item, spQuery).ToList();
      }

      return ret;
    }

    /// <summary>
    /// Public entry to a three-step overload chain. This step checks all three arguments and
    /// unwraps spQuery.Instance. The next step reduces the run and the query object to their Guid
    /// ids. The last step calls the manager's dwGetLatestSuccessfulTrainingsSPQuery. Any null
    /// argument here throws ArgumentNullException without a parameter name.
    /// </summary>
    public static IList<dwLatestSuccessfulTraining> GetLatestSuccessfulTrainingBySPQuery(DomainModelEntityManager em, dwProcessCompleted processCompleted, SPQueryDisposable spQuery) {
      if (em == null || processCompleted == null || spQuery == null) {
        throw new ArgumentNullException();
      }
      // The null check above guards the spQuery.Instance dereference. A null Instance is caught
      // only by the next overload's own check.
      IList<dwLatestSuccessfulTraining> ret = GetLatestSuccessfulTrainingBySPQuery(em, processCompleted, spQuery.Instance);
      return ret;
    }

    /// <summary>
    /// Internal middle step that checks em and the SPQueryId, then reduces both objects to Guids.
    /// processCompleted is dereferenced without a check, so a null run surfaces here as a
    /// NullReferenceException. Calls that come through the public overload have already had the run
    /// checked.
    /// </summary>
    internal static IList<dwLatestSuccessfulTraining> GetLatestSuccessfulTrainingBySPQuery(DomainModelEntityManager em, dwProcessCompleted processCompleted, SPQueryId spQuery) {
      if (em == null || spQuery == null) {
        throw new ArgumentNullException();
      }
      // Only processCompleted.InternalId and spQuery.QueryId are passed on. The final call
      // therefore depends on these two ids alone and on no other state of either object.
      IList<dwLatestSuccessfulTraining> ret = GetLatestSuccessfulTrainingBySPQuery(em, processCompleted.InternalId, spQuery.QueryId);
      return ret;
    }

    /// <summary>
    /// Final step, usable with bare ids when the caller holds no entity objects. Only em is
    /// checked, because a Guid cannot be null. An empty or unknown Guid is passed to the call
    /// unchanged.
    /// </summary>
    internal static IList<dwLatestSuccessfulTraining> GetLatestSuccessfulTrainingBySPQuery(DomainModelEntityManager em, Guid processCompletedId, Guid spQueryId) {
      if (em == null) {
        throw new ArgumentNullException();
      }
      // The ids are passed in the order run id, then query id; swapping them would still compile,
      // because both are Guids. ToList runs the call at once, so the caller gets a list and not a
      // deferred sequence.
      IList<dwLatestSuccessfulTraining> ret = em.dwGetLatestSuccessfulTrainingsSPQuery(processCompletedId, spQueryId).ToList();
      return ret;
    }

    /// <summary>
    /// Return a PropertyPath for the specified lambda expression.
    /// </summary>
    /// <param name="expr">Lambda expression representing a path from dwLatestSuccessfulTraining</param>
    /// <returns>PropertyPath</returns> 
    /// <example>
    /// <code>
    /// PropertyPath path;
    /// path = dwLatestSuccessfulTraining.PathFor(e => e.ProcessCompleted);
    /// </code>
    /// </example> 
    public static string PathFor(System.Linq.Expressions.Expression<Func<dwLatestSuccessfulTraining, object>> expr) {
        // PropertyPath.For turns the member-access lambda into a property path string. Because the
        // compiler checks the lambda, renaming a property breaks the build instead of leaving a
        // stale hand-written path.
        return PropertyPath.For(expr);
    }

    /// <summary>
    /// Primary key, marked by [Key]. It matches the only PropertyMetadata entry whose third
    /// argument is true. Both factories fill it with Guid.NewGuid(), so instances they create never
    /// carry Guid.Empty. Changing the key after the entity is attached changes the identity the
    /// manager holds it under.
    /// </summary>
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "InternalId", AutoGenerateField = true)]
    [RequiredValueVerifier(ErrorMessageResourceName = "dwLatestSuccessfulTraining_InternalId")]
    public Guid InternalId {
      // Properties have no backing fields. Get and set go through the static PropertyMetadata
      // descriptors, which read and write the value that the entity framework holds for this
      // instance, so the framework sees every assignment.
      get { return PropertyMetadata.InternalId.GetValue(this); }
      set { PropertyMetadata.InternalId.SetValue(this, value); }
    }

    /// <summary>
    /// Both factories set this to DateTime.Now. It is non-nullable, so it always holds a value,
    /// DateTime.MinValue when it was never assigned, even though it is marked required.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "DateTimeStamp", AutoGenerateField = true)]
    [RequiredValueVerifier(ErrorMessageResourceName = "dwLatestSuccessfulTraining_DateTimeStamp")]
    public DateTime DateTimeStamp {
      get { return PropertyMetadata.DateTimeStamp.GetValue(this); }
      set { PropertyMetadata.DateTimeStamp.SetValue(this, value); }
    }

    /// <summary>
    /// Foreign key to the owning dwProcessCompleted run. Bindable(false) and
    /// AutoGenerateField=false keep it out of generated UI, unlike most fields. Its descriptor
    /// names ProcessCompleted as the related navigation, so the key and the navigation describe one
    /// link. It is nullable, which allows an instance made by CreateInMemoryOnly to have no run.
    /// </summary>
    [DataMember]
    [Bindable(false)]
    [Editable(true)]
    [Display(Name = "ProcessCompletedId", AutoGenerateField = false)]
    public Guid? ProcessCompletedId {
      get { return PropertyMetadata.ProcessCompletedId.GetValue(this); }
      set { PropertyMetadata.ProcessCompletedId.SetValue(this, value); }
    }

    /// <summary>
    /// This field, like most fields below, is nullable and has no required verifier. Any of them
    /// may be empty on a given row, and code that reads them must handle null.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "CurriculumId", AutoGenerateField = true)]
    public Guid? CurriculumId {
      get { return PropertyMetadata.CurriculumId.GetValue(this); }
      set { PropertyMetadata.CurriculumId.SetValue(this, value); }
    }

    /// <summary>
    /// StringLengthVerifier with IsRequired=false checks only the length. Null or empty passes, and
    /// a value longer than 80 characters fails with the message stored under the named resource
    /// key. Every string field below follows this pattern with its own limit, and the verifier
    /// reports an overlong value rather than shortening it.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "CurriculumName", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 80, IsRequired = false, ErrorMessageResourceName = "dwLatestSuccessfulTraining_CurriculumName")]
    public string CurriculumName {
      get { return PropertyMetadata.CurriculumName.GetValue(this); }
      set { PropertyMetadata.CurriculumName.SetValue(this, value); }
    }

    /// <summary>
    /// The limit is 1000 characters, the same as the other full-path fields, TrainingGroupFullPath
    /// and OrganisationFullPath.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "CurriculumParentFullPath", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 1000, IsRequired = false, ErrorMessageResourceName = "dwLatestSuccessfulTraining_CurriculumParentFullPath")]
    public string CurriculumParentFullPath {
      get { return PropertyMetadata.CurriculumParentFullPath.GetValue(this); }
      set { PropertyMetadata.CurriculumParentFullPath.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "CurriculumVersionId", AutoGenerateField = true)]
    public Guid? CurriculumVersionId {
      get { return PropertyMetadata.CurriculumVersionId.GetValue(this); }
      set { PropertyMetadata.CurriculumVersionId.SetValue(this, value); }
    }

    /// <summary>
    /// The limit is 25 characters, much tighter than the names around it. A 26-character version
    /// name fails verification even though CurriculumName would accept 80.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "CurriculumVersionName", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 25, IsRequired = false, ErrorMessageResourceName = "dwLatestSuccessfulTraining_CurriculumVersionName")]
    public string CurriculumVersionName {
      get { return PropertyMetadata.CurriculumVersionName.GetValue(this); }
      set { PropertyMetadata.CurriculumVersionName.SetValue(this, value); }
    }

    /// <summary>
    /// EffectiveFrom and EffectiveTo are independent nullable dates. Nothing in this class checks
    /// that From is not later than To, so either order is stored as given.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "CurriculumVersionEffectiveFrom", AutoGenerateField = true)]
    public DateTime? CurriculumVersionEffectiveFrom {
      get { return PropertyMetadata.CurriculumVersionEffectiveFrom.GetValue(this); }
      set { PropertyMetadata.CurriculumVersionEffectiveFrom.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "CurriculumVersionEffectiveTo", AutoGenerateField = true)]
    public DateTime? CurriculumVersionEffectiveTo {
      get { return PropertyMetadata.CurriculumVersionEffectiveTo.GetValue(this); }
      set { PropertyMetadata.CurriculumVersionEffectiveTo.SetValue(this, value); }
    }

    /// <summary>
    /// Required flag on a non-nullable bool. It can never be null, so an instance that never sets
    /// it reads false.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "HasCurriculumVersion", AutoGenerateField = true)]
    [RequiredValueVerifier(ErrorMessageResourceName = "dwLatestSuccessfulTraining_HasCurriculumVersion")]
    public bool HasCurriculumVersion {
      get { return PropertyMetadata.HasCurriculumVersion.GetValue(this); }
      set { PropertyMetadata.HasCurriculumVersion.SetValue(this, value); }
    }

    /// <summary>
    /// A non-nullable bool with the same required verifier as HasCurriculumVersion. It defaults to
    /// false on new instances, because neither factory sets it.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "IsDisabled", AutoGenerateField = true)]
    [RequiredValueVerifier(ErrorMessageResourceName = "dwLatestSuccessfulTraining_IsDisabled")]
    public bool IsDisabled {
      get { return PropertyMetadata.IsDisabled.GetValue(this); }
      set { PropertyMetadata.IsDisabled.SetValue(this, value); }
    }

    /// <summary>
    /// LastSuccessfulAttended, ManualNextAttendance, NextDue and ToBeDoneDate are separate nullable
    /// dates. This class does not derive one from another.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "LastSuccessfulAttended", AutoGenerateField = true)]
    public DateTime? LastSuccessfulAttended {
      get { return PropertyMetadata.LastSuccessfulAttended.GetValue(this); }
      set { PropertyMetadata.LastSuccessfulAttended.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "ManualNextAttendance", AutoGenerateField = true)]
    public DateTime? ManualNextAttendance {
      get { return PropertyMetadata.ManualNextAttendance.GetValue(this); }
      set { PropertyMetadata.ManualNextAttendance.SetValue(this, value); }
    }

    /// <summary>
    /// NextDue and NextDueGapInDays are stored separately. Nothing in this class computes the gap
    /// from the date, so the two can disagree if only one is changed.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "NextDue", AutoGenerateField = true)]
    public DateTime? NextDue {
      get { return PropertyMetadata.NextDue.GetValue(this); }
      set { PropertyMetadata.NextDue.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "ToBeDoneDate", AutoGenerateField = true)]
    public DateTime? ToBeDoneDate {
      get { return PropertyMetadata.ToBeDoneDate.GetValue(this); }
      set { PropertyMetadata.ToBeDoneDate.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "TrainingGroupId", AutoGenerateField = true)]
    public Guid? TrainingGroupId {
      get { return PropertyMetadata.TrainingGroupId.GetValue(this); }
      set { PropertyMetadata.TrainingGroupId.SetValue(this, value); }
    }

    /// <summary>
    /// The limit is 80 characters, the same as CurriculumName, while the matching full path allows
    /// 1000.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "TrainingGroupName", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 80, IsRequired = false, ErrorMessageResourceName = "dwLatestSuccessfulTraining_TrainingGroupName")]
    public string TrainingGroupName {
      get { return PropertyMetadata.TrainingGroupName.GetValue(this); }
      set { PropertyMetadata.TrainingGroupName.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "TrainingGroupFullPath", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 1000, IsRequired = false, ErrorMessageResourceName = "dwLatestSuccessfulTraining_TrainingGroupFullPath")]
    public string TrainingGroupFullPath {
      get { return PropertyMetadata.TrainingGroupFullPath.GetValue(this); }
      set { PropertyMetadata.TrainingGroupFullPath.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "TrainingId", AutoGenerateField = true)]
    public Guid? TrainingId {
      get { return PropertyMetadata.TrainingId.GetValue(this); }
      set { PropertyMetadata.TrainingId.SetValue(this, value); }
    }

    /// <summary>
    /// The limit is 150 characters, shared with TrainingVersionName and the full-name fields.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "TrainingIDName", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwLatestSuccessfulTraining_TrainingIDName")]
    public string TrainingIDName {
      get { return PropertyMetadata.TrainingIDName.GetValue(this); }
      set { PropertyMetadata.TrainingIDName.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "TrainingVersionId", AutoGenerateField = true)]
    public Guid? TrainingVersionId {
      get { return PropertyMetadata.TrainingVersionId.GetValue(this); }
      set { PropertyMetadata.TrainingVersionId.SetValue(this, value); }
    }

    /// <summary>
    /// The limit is 250 characters, larger than the 150 allowed for TrainingVersionName.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "TrainingVersionTitle", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 250, IsRequired = false, ErrorMessageResourceName = "dwLatestSuccessfulTraining_TrainingVersionTitle")]
    public string TrainingVersionTitle {
      get { return PropertyMetadata.TrainingVersionTitle.GetValue(this); }
      set { PropertyMetadata.TrainingVersionTitle.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "TrainingVersionName", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwLatestSuccessfulTraining_TrainingVersionName")]
    public string TrainingVersionName {
      get { return PropertyMetadata.TrainingVersionName.GetValue(this); }
      set { PropertyMetadata.TrainingVersionName.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "TrainingVersionEffectiveFrom", AutoGenerateField = true)]
    public DateTime? TrainingVersionEffectiveFrom {
      get { return PropertyMetadata.TrainingVersionEffectiveFrom.GetValue(this); }
      set { PropertyMetadata.TrainingVersionEffectiveFrom.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "TrainingVersionEffectiveTo", AutoGenerateField = true)]
    public DateTime? TrainingVersionEffectiveTo {
      get { return PropertyMetadata.TrainingVersionEffectiveTo.GetValue(this); }
      set { PropertyMetadata.TrainingVersionEffectiveTo.SetValue(this, value); }
    }

    /// <summary>
    /// AppointmentStart and AppointmentEnd are independent nullable values. No check keeps End
    /// after Start.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "AppointmentId", AutoGenerateField = true)]
    public Guid? AppointmentId {
      get { return PropertyMetadata.AppointmentId.GetValue(this); }
      set { PropertyMetadata.AppointmentId.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "AppointmentStart", AutoGenerateField = true)]
    public DateTime? AppointmentStart {
      get { return PropertyMetadata.AppointmentStart.GetValue(this); }
      set { PropertyMetadata.AppointmentStart.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "AppointmentEnd", AutoGenerateField = true)]
    public DateTime? AppointmentEnd {
      get { return PropertyMetadata.AppointmentEnd.GetValue(this); }
      set { PropertyMetadata.AppointmentEnd.SetValue(this, value); }
    }

    /// <summary>
    /// The limit is 1000 characters. Remarks longer than that fail verification and are not cut.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "AppointmentRemarks", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 1000, IsRequired = false, ErrorMessageResourceName = "dwLatestSuccessfulTraining_AppointmentRemarks")]
    public string AppointmentRemarks {
      get { return PropertyMetadata.AppointmentRemarks.GetValue(this); }
      set { PropertyMetadata.AppointmentRemarks.SetValue(this, value); }
    }

    /// <summary>
    /// The status name and AppointmentStatusTypeId are stored side by side with no link between
    /// them here. Changing one does not update the other.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "AppointmentStatusName", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 50, IsRequired = false, ErrorMessageResourceName = "dwLatestSuccessfulTraining_AppointmentStatusName")]
    public string AppointmentStatusName {
      get { return PropertyMetadata.AppointmentStatusName.GetValue(this); }
      set { PropertyMetadata.AppointmentStatusName.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "AppointmentStatusTypeId", AutoGenerateField = true)]
    public Guid? AppointmentStatusTypeId {
      get { return PropertyMetadata.AppointmentStatusTypeId.GetValue(this); }
      set { PropertyMetadata.AppointmentStatusTypeId.SetValue(this, value); }
    }

    /// <summary>
    /// The attendance name, limited to 50 characters, is paired with AppointmentAttendanceTypeId in
    /// the same unlinked way as the status fields.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "AppointmentAttendanceName", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 50, IsRequired = false, ErrorMessageResourceName = "dwLatestSuccessfulTraining_AppointmentAttendanceName")]
    public string AppointmentAttendanceName {
      get { return PropertyMetadata.AppointmentAttendanceName.GetValue(this); }
      set { PropertyMetadata.AppointmentAttendanceName.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "AppointmentAttendanceTypeId", AutoGenerateField = true)]
    public Guid? AppointmentAttendanceTypeId {
      get { return PropertyMetadata.AppointmentAttendanceTypeId.GetValue(this); }
      set { PropertyMetadata.AppointmentAttendanceTypeId.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "EmployeeId", AutoGenerateField = true)]
    public Guid? EmployeeId {
      get { return PropertyMetadata.EmployeeId.GetValue(this); }
      set { PropertyMetadata.EmployeeId.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "EmploymentId", AutoGenerateField = true)]
    public Guid? EmploymentId {
      get { return PropertyMetadata.EmploymentId.GetValue(this); }
      set { PropertyMetadata.EmploymentId.SetValue(this, value); }
    }

    /// <summary>
    /// The limit is 100 characters, the only field in the class with this limit.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "EmploymentPosition", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 100, IsRequired = false, ErrorMessageResourceName = "dwLatestSuccessfulTraining_EmploymentPosition")]
    public string EmploymentPosition {
      get { return PropertyMetadata.EmploymentPosition.GetValue(this); }
      set { PropertyMetadata.EmploymentPosition.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "HeadPersonId", AutoGenerateField = true)]
    public Guid? HeadPersonId {
      get { return PropertyMetadata.HeadPersonId.GetValue(this); }
      set { PropertyMetadata.HeadPersonId.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "HeadPersonFullName", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwLatestSuccessfulTraining_HeadPersonFullName")]
    public string HeadPersonFullName {
      get { return PropertyMetadata.HeadPersonFullName.GetValue(this); }
      set { PropertyMetadata.HeadPersonFullName.SetValue(this, value); }
    }

    /// <summary>
    /// A plain int? stored next to NextDue. The class does no date arithmetic, so the value is
    /// exactly what was loaded or assigned.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "NextDueGapInDays", AutoGenerateField = true)]
    public int? NextDueGapInDays {
      get { return PropertyMetadata.NextDueGapInDays.GetValue(this); }
      set { PropertyMetadata.NextDueGapInDays.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "OrganisationId", AutoGenerateField = true)]
    public Guid? OrganisationId {
      get { return PropertyMetadata.OrganisationId.GetValue(this); }
      set { PropertyMetadata.OrganisationId.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "OrganisationFullPath", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 1000, IsRequired = false, ErrorMessageResourceName = "dwLatestSuccessfulTraining_OrganisationFullPath")]
    public string OrganisationFullPath {
      get { return PropertyMetadata.OrganisationFullPath.GetValue(this); }
      set { PropertyMetadata.OrganisationFullPath.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "OrganisationHeadFullName", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwLatestSuccessfulTraining_OrganisationHeadFullName")]
    public string OrganisationHeadFullName {
      get { return PropertyMetadata.OrganisationHeadFullName.GetValue(this); }
      set { PropertyMetadata.OrganisationHeadFullName.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "PersonId", AutoGenerateField = true)]
    public Guid? PersonId {
      get { return PropertyMetadata.PersonId.GetValue(this); }
      set { PropertyMetadata.PersonId.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "PersonIDName", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwLatestSuccessfulTraining_PersonIDName")]
    public string PersonIDName {
      get { return PropertyMetadata.PersonIDName.GetValue(this); }
      set { PropertyMetadata.PersonIDName.SetValue(this, value); }
    }

    /// <summary>
    /// PersonFullName is stored on its own and is not built here from PersonFirstName and
    /// PersonLastName, so the three can disagree. The two 50-character parts together can also
    /// exceed nothing, since the full name allows 150.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "PersonFirstName", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 50, IsRequired = false, ErrorMessageResourceName = "dwLatestSuccessfulTraining_PersonFirstName")]
    public string PersonFirstName {
      get { return PropertyMetadata.PersonFirstName.GetValue(this); }
      set { PropertyMetadata.PersonFirstName.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "PersonLastName", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 50, IsRequired = false, ErrorMessageResourceName = "dwLatestSuccessfulTraining_PersonLastName")]
    public string PersonLastName {
      get { return PropertyMetadata.PersonLastName.GetValue(this); }
      set { PropertyMetadata.PersonLastName.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "PersonFullName", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwLatestSuccessfulTraining_PersonFullName")]
    public string PersonFullName {
      get { return PropertyMetadata.PersonFullName.GetValue(this); }
      set { PropertyMetadata.PersonFullName.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "SupervisorId", AutoGenerateField = true)]
    public Guid? SupervisorId {
      get { return PropertyMetadata.SupervisorId.GetValue(this); }
      set { PropertyMetadata.SupervisorId.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "SupervisorFullName", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwLatestSuccessfulTraining_SupervisorFullName")]
    public string SupervisorFullName {
      get { return PropertyMetadata.SupervisorFullName.GetValue(this); }
      set { PropertyMetadata.SupervisorFullName.SetValue(this, value); }
    }

    /// <summary>
    /// Stored separately from ToBeDoneDate, following the same rule as NextDueGapInDays: no value
    /// here is derived from another.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "ToBeDoneDateGapInDays", AutoGenerateField = true)]
    public int? ToBeDoneDateGapInDays {
      get { return PropertyMetadata.ToBeDoneDateGapInDays.GetValue(this); }
      set { PropertyMetadata.ToBeDoneDateGapInDays.SetValue(this, value); }
    }

    /// <summary>
    /// TrainerFirstName and TrainerLastName are independent of the 1000-character Trainers field.
    /// The class does not keep them consistent with each other.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "TrainerFirstName", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 50, IsRequired = false, ErrorMessageResourceName = "dwLatestSuccessfulTraining_TrainerFirstName")]
    public string TrainerFirstName {
      get { return PropertyMetadata.TrainerFirstName.GetValue(this); }
      set { PropertyMetadata.TrainerFirstName.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "TrainerLastName", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 50, IsRequired = false, ErrorMessageResourceName = "dwLatestSuccessfulTraining_TrainerLastName")]
    public string TrainerLastName {
      get { return PropertyMetadata.TrainerLastName.GetValue(this); }
      set { PropertyMetadata.TrainerLastName.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "TrainingSuccessCount", AutoGenerateField = true)]
    public int? TrainingSuccessCount {
      get { return PropertyMetadata.TrainingSuccessCount.GetValue(this); }
      set { PropertyMetadata.TrainingSuccessCount.SetValue(this, value); }
    }

    /// <summary>
    /// TrainingSuccessCount, TrainingSuccessPercent and TrainingTotalCount are stored
    /// independently. The percent is not derived from the two counts here and has no range
    /// verifier, so a value outside 0 to 100 is not rejected by this class.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "TrainingSuccessPercent", AutoGenerateField = true)]
    public decimal? TrainingSuccessPercent {
      get { return PropertyMetadata.TrainingSuccessPercent.GetValue(this); }
      set { PropertyMetadata.TrainingSuccessPercent.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "TrainingTotalCount", AutoGenerateField = true)]
    public int? TrainingTotalCount {
      get { return PropertyMetadata.TrainingTotalCount.GetValue(this); }
      set { PropertyMetadata.TrainingTotalCount.SetValue(this, value); }
    }

    /// <summary>
    /// The limit is 2500 characters, the highest of any field in the class.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "NamesOfReferencedCurriculums", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 2500, IsRequired = false, ErrorMessageResourceName = "dwLatestSuccessfulTraining_NamesOfReferencedCurriculums")]
    public string NamesOfReferencedCurriculums {
      get { return PropertyMetadata.NamesOfReferencedCurriculums.GetValue(this); }
      set { PropertyMetadata.NamesOfReferencedCurriculums.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "Trainers", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 1000, IsRequired = false, ErrorMessageResourceName = "dwLatestSuccessfulTraining_Trainers")]
    public string Trainers {
      get { return PropertyMetadata.Trainers.GetValue(this); }
      set { PropertyMetadata.Trainers.SetValue(this, value); }
    }

    /// <summary>
    /// RequiredTrainingCount and SuccessfulTrainingCountToDate are separate nullable ints. Nothing
    /// here compares them, so the second may be above or below the first.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "RequiredTrainingCount", AutoGenerateField = true)]
    public int? RequiredTrainingCount {
      get { return PropertyMetadata.RequiredTrainingCount.GetValue(this); }
      set { PropertyMetadata.RequiredTrainingCount.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "SuccessfulTrainingCountToDate", AutoGenerateField = true)]
    public int? SuccessfulTrainingCountToDate {
      get { return PropertyMetadata.SuccessfulTrainingCountToDate.GetValue(this); }
      set { PropertyMetadata.SuccessfulTrainingCountToDate.SetValue(this, value); }
    }

    /// <summary>
    /// A nullable date with no verifier, and not tied to TrainingVersionEffectiveTo or any other
    /// date field.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "TrainingExpiryDate", AutoGenerateField = true)]
    public DateTime? TrainingExpiryDate {
      get { return PropertyMetadata.TrainingExpiryDate.GetValue(this); }
      set { PropertyMetadata.TrainingExpiryDate.SetValue(this, value); }
    }

    /// <summary>
    /// ActionBy allows 255 characters and ActionName allows 500. Each is checked only for length.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "ActionBy", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 255, IsRequired = false, ErrorMessageResourceName = "dwLatestSuccessfulTraining_ActionBy")]
    public string ActionBy {
      get { return PropertyMetadata.ActionBy.GetValue(this); }
      set { PropertyMetadata.ActionBy.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "ActionName", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 500, IsRequired = false, ErrorMessageResourceName = "dwLatestSuccessfulTraining_ActionName")]
    public string ActionName {
      get { return PropertyMetadata.ActionName.GetValue(this); }
      set { PropertyMetadata.ActionName.SetValue(this, value); }
    }

    /// <summary>
    /// TrainingTypeName allows 50 characters, while TrainingRegulation and AcquiredQualification
    /// below allow 250 each.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "TrainingTypeName", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 50, IsRequired = false, ErrorMessageResourceName = "dwLatestSuccessfulTraining_TrainingTypeName")]
    public string TrainingTypeName {
      get { return PropertyMetadata.TrainingTypeName.GetValue(this); }
      set { PropertyMetadata.TrainingTypeName.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "TrainingRegulation", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 250, IsRequired = false, ErrorMessageResourceName = "dwLatestSuccessfulTraining_TrainingRegulation")]
    public string TrainingRegulation {
      get { return PropertyMetadata.TrainingRegulation.GetValue(this); }
      set { PropertyMetadata.TrainingRegulation.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "AcquiredQualification", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 250, IsRequired = false, ErrorMessageResourceName = "dwLatestSuccessfulTraining_AcquiredQualification")]
    public string AcquiredQualification {
      get { return PropertyMetadata.AcquiredQualification.GetValue(this); }
      set { PropertyMetadata.AcquiredQualification.SetValue(this, value); }
    }

    [DataMember]
    [Bindable(false)]
    [Display(Name = "ProcessCompleted", AutoGenerateField = false)]
    public dwProcessCompleted ProcessCompleted {
      // Reads and writes go through the navigation descriptor rather than a field. Setting it is
      // how the run link changes, while ProcessCompletedId holds the same link as a plain id.
      get { return PropertyMetadata.ProcessCompleted.GetValue(this); }
      set { PropertyMetadata.ProcessCompleted.SetValue(this, value); }
    }

    /// <summary>
    /// Holds one static descriptor per property, and the public properties read and write through
    /// them. The names passed in are plain strings, so renaming a property also means changing its
    /// string here and its constant in EntityPropertyNames.
    /// </summary>
    public class PropertyMetadata {
    
      /// <summary>
      /// An explicit static constructor, even an empty one, stops the class being marked
      /// beforefieldinit. The field initializers below then run when PropertyMetadata is first
      /// used, not at an earlier point of the runtime's choosing.
      /// </summary>
      static PropertyMetadata() {

      }

      /// <summary>
      /// The positional arguments follow one pattern across the class. The second is false only
      /// where the property type is a non-nullable value type (InternalId, DateTimeStamp,
      /// HasCurriculumVersion, IsDisabled) and true elsewhere. The third is true only here,
      /// matching [Key]. Every entry uses ConcurrencyStrategy.None, so no property takes part in
      /// optimistic concurrency checks.
      /// </summary>
      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, Guid> InternalId = 
        new DataEntityProperty<dwLatestSuccessfulTraining, Guid>(
          "InternalId", false, true, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, DateTime> DateTimeStamp = 
        new DataEntityProperty<dwLatestSuccessfulTraining, DateTime>(
          "DateTimeStamp", false, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// This is the only data descriptor whose sixth argument names a navigation. It ties this
      /// foreign key to ProcessCompleted so that both describe one relation.
      /// </summary>
      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, Guid?> ProcessCompletedId = 
        new DataEntityProperty<dwLatestSuccessfulTraining, Guid?>(
          "ProcessCompletedId", true, false, ConcurrencyStrategy.None, false, "ProcessCompleted", true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, Guid?> CurriculumId = 
        new DataEntityProperty<dwLatestSuccessfulTraining, Guid?>(
          "CurriculumId", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, string> CurriculumName = 
        new DataEntityProperty<dwLatestSuccessfulTraining, string>(
          "CurriculumName", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, string> CurriculumParentFullPath = 
        new DataEntityProperty<dwLatestSuccessfulTraining, string>(
          "CurriculumParentFullPath", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, Guid?> CurriculumVersionId = 
        new DataEntityProperty<dwLatestSuccessfulTraining, Guid?>(
          "CurriculumVersionId", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, string> CurriculumVersionName = 
        new DataEntityProperty<dwLatestSuccessfulTraining, string>(
          "CurriculumVersionName", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, DateTime?> CurriculumVersionEffectiveFrom = 
        new DataEntityProperty<dwLatestSuccessfulTraining, DateTime?>(
          "CurriculumVersionEffectiveFrom", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, DateTime?> CurriculumVersionEffectiveTo = 
        new DataEntityProperty<dwLatestSuccessfulTraining, DateTime?>(
          "CurriculumVersionEffectiveTo", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Each descriptor's type parameter must match its property type: a bool property needs a
      /// bool descriptor, or the setter's SetValue call will not compile.
      /// </summary>
      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, bool> HasCurriculumVersion = 
        new DataEntityProperty<dwLatestSuccessfulTraining, bool>(
          "HasCurriculumVersion", false, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, bool> IsDisabled = 
        new DataEntityProperty<dwLatestSuccessfulTraining, bool>(
          "IsDisabled", false, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, DateTime?> LastSuccessfulAttended = 
        new DataEntityProperty<dwLatestSuccessfulTraining, DateTime?>(
          "LastSuccessfulAttended", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, DateTime?> ManualNextAttendance = 
        new DataEntityProperty<dwLatestSuccessfulTraining, DateTime?>(
          "ManualNextAttendance", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, DateTime?> NextDue = 
        new DataEntityProperty<dwLatestSuccessfulTraining, DateTime?>(
          "NextDue", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, DateTime?> ToBeDoneDate = 
        new DataEntityProperty<dwLatestSuccessfulTraining, DateTime?>(
          "ToBeDoneDate", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, Guid?> TrainingGroupId = 
        new DataEntityProperty<dwLatestSuccessfulTraining, Guid?>(
          "TrainingGroupId", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, string> TrainingGroupName = 
        new DataEntityProperty<dwLatestSuccessfulTraining, string>(
          "TrainingGroupName", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, string> TrainingGroupFullPath = 
        new DataEntityProperty<dwLatestSuccessfulTraining, string>(
          "TrainingGroupFullPath", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, Guid?> TrainingId = 
        new DataEntityProperty<dwLatestSuccessfulTraining, Guid?>(
          "TrainingId", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, string> TrainingIDName = 
        new DataEntityProperty<dwLatestSuccessfulTraining, string>(
          "TrainingIDName", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, Guid?> TrainingVersionId = 
        new DataEntityProperty<dwLatestSuccessfulTraining, Guid?>(
          "TrainingVersionId", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, string> TrainingVersionTitle = 
        new DataEntityProperty<dwLatestSuccessfulTraining, string>(
          "TrainingVersionTitle", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, string> TrainingVersionName = 
        new DataEntityProperty<dwLatestSuccessfulTraining, string>(
          "TrainingVersionName", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, DateTime?> TrainingVersionEffectiveFrom = 
        new DataEntityProperty<dwLatestSuccessfulTraining, DateTime?>(
          "TrainingVersionEffectiveFrom", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, DateTime?> TrainingVersionEffectiveTo = 
        new DataEntityProperty<dwLatestSuccessfulTraining, DateTime?>(
          "TrainingVersionEffectiveTo", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, Guid?> AppointmentId = 
        new DataEntityProperty<dwLatestSuccessfulTraining, Guid?>(
          "AppointmentId", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, DateTime?> AppointmentStart = 
        new DataEntityProperty<dwLatestSuccessfulTraining, DateTime?>(
          "AppointmentStart", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, DateTime?> AppointmentEnd = 
        new DataEntityProperty<dwLatestSuccessfulTraining, DateTime?>(
          "AppointmentEnd", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, string> AppointmentRemarks = 
        new DataEntityProperty<dwLatestSuccessfulTraining, string>(
          "AppointmentRemarks", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, string> AppointmentStatusName = 
        new DataEntityProperty<dwLatestSuccessfulTraining, string>(
          "AppointmentStatusName", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, Guid?> AppointmentStatusTypeId = 
        new DataEntityProperty<dwLatestSuccessfulTraining, Guid?>(
          "AppointmentStatusTypeId", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, string> AppointmentAttendanceName = 
        new DataEntityProperty<dwLatestSuccessfulTraining, string>(
          "AppointmentAttendanceName", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, Guid?> AppointmentAttendanceTypeId = 
        new DataEntityProperty<dwLatestSuccessfulTraining, Guid?>(
          "AppointmentAttendanceTypeId", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, Guid?> EmployeeId = 
        new DataEntityProperty<dwLatestSuccessfulTraining, Guid?>(
          "EmployeeId", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, Guid?> EmploymentId = 
        new DataEntityProperty<dwLatestSuccessfulTraining, Guid?>(
          "EmploymentId", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, string> EmploymentPosition = 
        new DataEntityProperty<dwLatestSuccessfulTraining, string>(
          "EmploymentPosition", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, Guid?> HeadPersonId = 
        new DataEntityProperty<dwLatestSuccessfulTraining, Guid?>(
          "HeadPersonId", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, string> HeadPersonFullName = 
        new DataEntityProperty<dwLatestSuccessfulTraining, string>(
          "HeadPersonFullName", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// An int? descriptor, like ToBeDoneDateGapInDays and the count fields. Null here means no
      /// value was stored, which is different from a stored zero.
      /// </summary>
      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, int?> NextDueGapInDays = 
        new DataEntityProperty<dwLatestSuccessfulTraining, int?>(
          "NextDueGapInDays", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, Guid?> OrganisationId = 
        new DataEntityProperty<dwLatestSuccessfulTraining, Guid?>(
          "OrganisationId", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, string> OrganisationFullPath = 
        new DataEntityProperty<dwLatestSuccessfulTraining, string>(
          "OrganisationFullPath", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, string> OrganisationHeadFullName = 
        new DataEntityProperty<dwLatestSuccessfulTraining, string>(
          "OrganisationHeadFullName", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, Guid?> PersonId = 
        new DataEntityProperty<dwLatestSuccessfulTraining, Guid?>(
          "PersonId", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, string> PersonIDName = 
        new DataEntityProperty<dwLatestSuccessfulTraining, string>(
          "PersonIDName", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, string> PersonFirstName = 
        new DataEntityProperty<dwLatestSuccessfulTraining, string>(
          "PersonFirstName", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, string> PersonLastName = 
        new DataEntityProperty<dwLatestSuccessfulTraining, string>(
          "PersonLastName", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, string> PersonFullName = 
        new DataEntityProperty<dwLatestSuccessfulTraining, string>(
          "PersonFullName", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, Guid?> SupervisorId = 
        new DataEntityProperty<dwLatestSuccessfulTraining, Guid?>(
          "SupervisorId", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, string> SupervisorFullName = 
        new DataEntityProperty<dwLatestSuccessfulTraining, string>(
          "SupervisorFullName", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, int?> ToBeDoneDateGapInDays = 
        new DataEntityProperty<dwLatestSuccessfulTraining, int?>(
          "ToBeDoneDateGapInDays", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, string> TrainerFirstName = 
        new DataEntityProperty<dwLatestSuccessfulTraining, string>(
          "TrainerFirstName", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, string> TrainerLastName = 
        new DataEntityProperty<dwLatestSuccessfulTraining, string>(
          "TrainerLastName", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, int?> TrainingSuccessCount = 
        new DataEntityProperty<dwLatestSuccessfulTraining, int?>(
          "TrainingSuccessCount", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// TrainingSuccessPercent is the only decimal property. Its descriptor must stay decimal? to
      /// match the property, or the setter will not compile.
      /// </summary>
      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, decimal?> TrainingSuccessPercent = 
        new DataEntityProperty<dwLatestSuccessfulTraining, decimal?>(
          "TrainingSuccessPercent", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, int?> TrainingTotalCount = 
        new DataEntityProperty<dwLatestSuccessfulTraining, int?>(
          "TrainingTotalCount", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, string> NamesOfReferencedCurriculums = 
        new DataEntityProperty<dwLatestSuccessfulTraining, string>(
          "NamesOfReferencedCurriculums", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, string> Trainers = 
        new DataEntityProperty<dwLatestSuccessfulTraining, string>(
          "Trainers", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, int?> RequiredTrainingCount = 
        new DataEntityProperty<dwLatestSuccessfulTraining, int?>(
          "RequiredTrainingCount", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, int?> SuccessfulTrainingCountToDate = 
        new DataEntityProperty<dwLatestSuccessfulTraining, int?>(
          "SuccessfulTrainingCountToDate", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, DateTime?> TrainingExpiryDate = 
        new DataEntityProperty<dwLatestSuccessfulTraining, DateTime?>(
          "TrainingExpiryDate", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, string> ActionBy = 
        new DataEntityProperty<dwLatestSuccessfulTraining, string>(
          "ActionBy", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, string> ActionName = 
        new DataEntityProperty<dwLatestSuccessfulTraining, string>(
          "ActionName", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, string> TrainingTypeName = 
        new DataEntityProperty<dwLatestSuccessfulTraining, string>(
          "TrainingTypeName", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, string> TrainingRegulation = 
        new DataEntityProperty<dwLatestSuccessfulTraining, string>(
          "TrainingRegulation", true, false, ConcurrencyStrategy.None, false, null, true);

      public static readonly DataEntityProperty<dwLatestSuccessfulTraining, string> AcquiredQualification = 
        new DataEntityProperty<dwLatestSuccessfulTraining, string>(
          "AcquiredQualification", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Navigation descriptor for ProcessCompleted. It names the relation
      /// FK_LatestSuccessfulTrainings_ProcessCompleted and the query direction ToRole2, which
      /// together tell the framework which end of that relation this entity sits on when it loads
      /// the run. The relation name must match the one known to the model.
      /// </summary>
      public static readonly NavigationScalarEntityProperty<dwLatestSuccessfulTraining, dwProcessCompleted> ProcessCompleted = 
        new NavigationScalarEntityProperty<dwLatestSuccessfulTraining, dwProcessCompleted>(
          "ProcessCompleted", true, "FK_LatestSuccessfulTrainings_ProcessCompleted", QueryDirection.ToRole2, true);
    }

    /// <summary>
    /// Property names for dwLatestSuccessfulTraining
    /// </summary>
    public new class EntityPropertyNames : Entity.EntityPropertyNames {
      /// <summary>
      /// Compile-time constants that can be used in attributes and switch cases. The new modifier
      /// hides the base Entity.EntityPropertyNames while still inheriting from it, so the base
      /// names stay reachable through this class. Each value must equal the name string given to
      /// the matching PropertyMetadata descriptor.
      /// </summary>
      public const string InternalId = "InternalId";
      public const string DateTimeStamp = "DateTimeStamp";
      /// <summary>
      /// Names the foreign key column. The navigation for the same relation is named by the
      /// ProcessCompleted constant at the end.
      /// </summary>
      public const string ProcessCompletedId = "ProcessCompletedId";
      public const string CurriculumId = "CurriculumId";
      public const string CurriculumName = "CurriculumName";
      public const string CurriculumParentFullPath = "CurriculumParentFullPath";
      public const string CurriculumVersionId = "CurriculumVersionId";
      public const string CurriculumVersionName = "CurriculumVersionName";
      public const string CurriculumVersionEffectiveFrom = "CurriculumVersionEffectiveFrom";
      public const string CurriculumVersionEffectiveTo = "CurriculumVersionEffectiveTo";
      /// <summary>
      /// HasCurriculumVersion and IsDisabled name the two non-nullable flags, which always have a
      /// value on a loaded row.
      /// </summary>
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
      /// <summary>
      /// NextDueGapInDays and ToBeDoneDateGapInDays name stored values, not computed ones.
      /// </summary>
      public const string NextDueGapInDays = "NextDueGapInDays";
      public const string OrganisationId = "OrganisationId";
      public const string OrganisationFullPath = "OrganisationFullPath";
      public const string OrganisationHeadFullName = "OrganisationHeadFullName";
      public const string PersonId = "PersonId";
      public const string PersonIDName = "PersonIDName";
      public const string PersonFirstName = "PersonFirstName";
      public const string PersonLastName = "PersonLastName";
      public const string PersonFullName = "PersonFullName";
      public const string SupervisorId = "SupervisorId";
      public const string SupervisorFullName = "SupervisorFullName";
      public const string ToBeDoneDateGapInDays = "ToBeDoneDateGapInDays";
      public const string TrainerFirstName = "TrainerFirstName";
      public const string TrainerLastName = "TrainerLastName";
      public const string TrainingSuccessCount = "TrainingSuccessCount";
      /// <summary>
      /// Names the decimal percent field, which is stored rather than computed from the two counts
      /// around it.
      /// </summary>
      public const string TrainingSuccessPercent = "TrainingSuccessPercent";
      public const string TrainingTotalCount = "TrainingTotalCount";
      public const string NamesOfReferencedCurriculums = "NamesOfReferencedCurriculums";
      public const string Trainers = "Trainers";
      public const string RequiredTrainingCount = "RequiredTrainingCount";
      public const string SuccessfulTrainingCountToDate = "SuccessfulTrainingCountToDate";
      public const string TrainingExpiryDate = "TrainingExpiryDate";
      public const string ActionBy = "ActionBy";
      public const string ActionName = "ActionName";
      public const string TrainingTypeName = "TrainingTypeName";
      public const string TrainingRegulation = "TrainingRegulation";
      public const string AcquiredQualification = "AcquiredQualification";
      /// <summary>
      /// Names the navigation and not a stored column. It fits navigation paths such as those
      /// PathFor builds, while the plain id value is ProcessCompletedId.
      /// </summary>
      public const string ProcessCompleted = "ProcessCompleted";
    }
  }
}
