using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

using IdeaBlade.Core;
using IdeaBlade.EntityModel;

using IdeaBlade.Validation;

using DordaDor.Core;

namespace DomainModel {
  /// <summary>
  /// The entity set and data source key point this type at the data-warehouse context rather than
  /// the main one. IsReference=true keeps shared references intact during WCF serialization, such
  /// as several rows pointing to one process.
  /// </summary>
  [Serializable(), DataContract(IsReference=true), DefaultEntitySetName("SkillConDataWarehouseContext.dwDueTrainings"), DataSourceKeyName("SkillConDataWarehouseContext")]
  public class dwDueTraining : Entity {

    #region Factory Methods

    /// <summary>
    /// Factory method for creating a new instance.
    /// </summary>
    /// <param name="manager">The EntityManager into which the instance should be added.</param>
    /// <param name="process">ProcessCompleted object required.</param>
    public static dwDueTraining Create(
        EntityManager manager,
        dwProcessCompleted process) {

      // Both arguments are checked before anything is created, so a null process never leaves an
      // unlinked entity behind in the manager.
      if (manager == null) {
        throw new ArgumentNullException();
      }

      if (process == null) {
        throw new ArgumentNullException();
      }

      // CreateEntity builds the instance in the manager's context but does not attach it. The
      // AddToManager call further down attaches it.
      var entity = manager.CreateEntity<dwDueTraining>();
      // Initialize non-nullable properties
      entity.InternalId = Guid.NewGuid();
      // DateTimeStamp is set from local time, not UTC, when the entity is created. Both this
      // property and InternalId are non-nullable and carry RequiredValueVerifier, so they must
      // hold values before validation runs.
      entity.DateTimeStamp = System.DateTime.Now;

      // The navigation property is set before the entity is added to the manager, so the entity
      // joins the cache already linked to its process. Setting ProcessCompleted also drives the
      // ProcessCompletedId foreign key named in the metadata.
      entity.ProcessCompleted = process;
      // Attaching after all required values are set means the manager never holds a
      // half-initialised entity.
      entity.EntityAspect.AddToManager();

      return entity;
    }

    /// <summary>
    /// Factory method for creating a new instance.
    /// </summary>
    /// <param name="manager">The EntityManager into which the instance should be added.</param>
    public static dwDueTraining Create(
        EntityManager manager) {

      if (manager == null) {
        throw new ArgumentNullException();
      }

      var entity = manager.CreateEntity<dwDueTraining>();
      // Initialize non-nullable properties
      entity.InternalId = Guid.NewGuid();
      entity.DateTimeStamp = System.DateTime.Now;

      // This overload leaves ProcessCompleted and ProcessCompletedId null. The entity is attached
      // without a link to any generation.
      entity.EntityAspect.AddToManager();

      return entity;
    }

    /// <summary>
    /// Factory method for creating a new instance that is not added to the manager.  
    /// </summary>
    /// <param name="manager">The EntityManager into which the instance should be added.</param>
    public static dwDueTraining CreateInMemoryOnly(
        EntityManager manager) {

      if (manager == null) {
        throw new ArgumentNullException();
      }

      // The entity is created but never attached. It will not be saved or found through the
      // manager's cache unless the caller attaches it later.
      var entity = manager.CreateEntity<dwDueTraining>();
      // Initialize non-nullable properties
      entity.InternalId = Guid.NewGuid();
      // The same required values are set as in Create, so the detached instance still passes the
      // required-value checks if it is attached later.
      entity.DateTimeStamp = System.DateTime.Now;

      return entity;
    }
    #endregion

    #region Ad Hoc Query Methods

    /// <summary>
    /// Obsolete; use dwGetDueTrainingsSPQuery instead.
    /// </summary>
    [Obsolete("Use dwGetDueTrainingsSPQuery()")]
    static IList<dwDueTraining> GetAllByProcessCompletedId(DomainModelEntityManager em, Guid processCompletedId) {

      // The call is materialised at once, so the process-id lookup runs in full before the method
      // returns.
      var retList = em.dwGetDueTrainings(processCompletedId).ToList();
      return retList;
    }

    /// <summary>
    /// Returns the completion time of the newest due-training generation and, through retList, all
    /// of its rows. retList is always assigned, and it is empty when no generation exists.
    /// </summary>
    public static DateTime GetLastCompleted(DomainModelEntityManager em, out IList<dwDueTraining> retList, Boolean useTBD) {
      var ret = Defines.EmptyDate;
      // The out list is set before the lookup so that it is a valid empty list even when no
      // completed process is found.
      retList = new List<dwDueTraining>();
      // Only the newest completed process of the due-training type is used. Rows from older
      // generations are never returned by this method.
      var last = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid);
      if (last != null) {
        // A process record that has no CompletedOn value still supplies its rows. The returned
        // time then stays at Defines.EmptyDate, so callers cannot use the return value alone to
        // tell "no data" from "data with no completion time".
        ret = last.CompletedOn.HasValue ? last.CompletedOn.Value : ret;
        // Guid.Empty is passed as the query id and the date range is EmptyDate to MaxDate. This
        // asks for the whole newest generated set rather than one person's or one supervisor's
        // share of it. If no completed process exists, retList stays the empty list set above and
        // is never null.
        retList = dwGetDueTrainingsSPQuery(em, last.InternalId, Guid.Empty, Defines.EmptyDate, Defines.MaxDate, useTBD);
      }
      return ret;
    }

    /// <summary>
    /// Get the time and ProcessCompletedId of the last full (_all) regeneration of DueTraining data, which is the most current view of data.
    /// </summary>
    /// <param name="lastCompletedordaDorId">OUT: ID of the last completed DueTraining process.</param>
    /// <returns>
    /// Time of the most recent [ProcessCompleted].[CompletedOn].
    /// Returns Defines.EmptyDate if no data is in the database for this type of data set.
    /// </returns>
    public static DateTime GetLastCompletionTime(DomainModelEntityManager em, out Guid lastCompletedordaDorId) {
      // Defines.EmptyDate is the value that means nothing has been completed. It is returned
      // unchanged when no process of this type exists, or when the newest one has no CompletedOn.
      var ret = Defines.EmptyDate;
      // The out id starts as Guid.Empty and stays so when no completed process exists. Callers
      // must check for Guid.Empty before passing it on as a process id.
      lastCompletedordaDorId = Guid.Empty;

      var last = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid);
      if (last != null) {
        // The id is taken even when CompletedOn is null, so a valid id can be paired with an
        // EmptyDate return.
        lastCompletedordaDorId = last.InternalId;

        ret = last.CompletedOn.HasValue ? last.CompletedOn.Value : ret;
      }
      return ret;
    }

    /// <summary>
    /// Get due trainings belonging to a person; includes supervisors.
    /// </summary>
    /// <returns>
    /// The time of the most recent process completion on which this data is based.
    /// Returns Defines.EmptyDate if no due trainings are found.
    /// </returns>
    public static DateTime GetLastCompletedByPerson(DomainModelEntityManager em, Guid personId, out IList<dwDueTraining> retList, Boolean useTBD) {
      // The full range from Defines.EmptyDate to Defines.MaxDate is passed so that no due date is
      // filtered out for this person.
      return GetLastCompletedByPerson(em, personId, out retList, useTBD, Defines.EmptyDate, Defines.MaxDate);
    }

    /// <summary>
    /// Get due trainings belonging to a person; includes supervisors.
    /// </summary>
    /// <returns>
    /// The time of the most recent process completion on which this data is based.
    /// Returns Defines.EmptyDate if no due trainings are found.
    /// </returns>
    public static DateTime GetLastCompletedByPerson(DomainModelEntityManager em, Guid personId, out IList<dwDueTraining> retList, Boolean useTBD, DateTime startTime, DateTime endTime) {

      var execTime = Defines.EmptyDate;
      // The out list is always assigned. It stays empty when no completed due-training process
      // exists.
      retList = new List<dwDueTraining>();
      var last = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid);
      if (last != null) {
        // The returned time is the completion of the generation the rows come from, not the time
        // of this query. It stays EmptyDate if the process has no CompletedOn value.
        execTime = last.CompletedOn.HasValue ? last.CompletedOn.Value : execTime;

        // Use IDisposable class to manage resources in cases where the query terminates before finishing, such as not using an XXX.ToList() style enumeration on the result.
        using (var spQuery = new SPQueryDisposable(em, personId, SPQueryId.SPQueryEntityType.Employee)) {
          retList = dwGetDueTrainingsSPQuery(em, last.InternalId, spQuery, startTime, endTime, useTBD);
        }
      }
      return execTime;
    }

    /// <summary>
    /// Get due trainings that belong to subordinates in the supervisor's area of responsibility; excludes the supervisor's own due trainings.
    /// </summary>
    /// <returns>
    /// The time of the most recent process completion on which this data is based.
    /// Returns Defines.EmptyDate if no due trainings are found.
    /// </returns>
    public static DateTime GetLastCompletedBySupervisor(DomainModelEntityManager em, Guid supervisorId, out IList<dwDueTraining> retList, Boolean useTBD, DateTime startTime, DateTime endTime) {

      var execTime = Defines.EmptyDate;
      // The out list is always assigned. It stays empty when no completed due-training process
      // exists, and also when the supervisor has no subordinates with due rows.
      retList = new List<dwDueTraining>();
      var last = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid);
      if (last != null) {
        // The returned time is the completion of the generation the rows come from. It stays
        // EmptyDate if that process has no CompletedOn value.
        execTime = last.CompletedOn.HasValue ? last.CompletedOn.Value : execTime;

        // Use IDisposable class to manage resources in cases where the query terminates before finishing, such as not using an XXX.ToList() style enumeration on the result.
        using (var spQuery = new SPQueryDisposable(em, supervisorId, SPQueryId.SPQueryEntityType.Supervisor)) {
          retList = dwGetDueTrainingsSPQuery(em, last.InternalId, spQuery, startTime, endTime, useTBD);
        }
      }
      return execTime;
    }

    /// <summary>
    /// Public entry point that takes the disposable wrapper. The caller owns the wrapper and must
    /// keep it alive until this call returns. The list returned is fully loaded.
    /// </summary>
    public static IList<dwDueTraining> dwGetDueTrainingsSPQuery(DomainModelEntityManager em, Guid lastProcessCompletedId, SPQueryDisposable spQuery, DateTime startTime, DateTime endTime, Boolean useTBD) {

      // Both the wrapper and its Instance are checked here because Instance.QueryId is read on the
      // next line. A disposable that was built but holds no instance would otherwise fail with a
      // NullReferenceException instead of an ArgumentNullException.
      if ((em == null) || (spQuery == null) || (spQuery.Instance == null)) throw new ArgumentNullException();

      // This forwards to the internal overload that takes the raw query Guid. The wrapper overload
      // only unwraps the id and leaves the lifetime of the query to the caller.
      var retList = dwGetDueTrainingsSPQuery(em, lastProcessCompletedId, spQuery.Instance.QueryId, startTime, endTime, useTBD);

      return retList;
    }


    /// <summary>
    /// The useTBD flag and the date range are passed straight to the stored procedure, and this
    /// method does not check them. A startTime later than endTime is not rejected here.
    /// </summary>
    internal static IList<dwDueTraining> dwGetDueTrainingsSPQuery(DomainModelEntityManager em, Guid lastProcessCompletedId, Guid spQueryId, DateTime startTime, DateTime endTime, Boolean useTBD) {

      // Only the manager is checked. An empty process id or query id is passed on as given.
      if (em == null) throw new ArgumentNullException();

      // ToList runs the stored procedure right away and copies every row into memory. This is why
      // callers can dispose the query object as soon as this method returns. If the result were
      // returned as a lazy sequence, reading it later could run after the query object has been
      // disposed.
      var retList = em.dwGetDueTrainingsBySPQuery(lastProcessCompletedId, spQueryId, startTime, endTime, useTBD).ToList();

      return retList;
    }

    /// <summary>
    /// Converts an Expression to a string representation of the property name.  For example, 
    /// PathFor&lt;Customer&gt;(c => c.CompanyName) would yield "CompanyName" and 
    /// PathFor&lt;Order&gt;(o => o.Customer.CompanyName) would yield "Customer.CompanyName".
    /// The string is suitable for use as an EntityQuery expand clause and for specifying
    /// individual property hierarchies within an EntityFetchStrategy.
    /// </summary>
    /// <param name="expr">An Expression that describes a property path on an entity of Type T.</param>
    /// <returns>A string representation of the property path.</returns>
    public static string PathFor(Expression<Func<dwDueTraining, object>> expr) {
      // The property path is built from the expression at run time. Renaming a property therefore
      // updates every path built this way, which a literal string would not do.
      return PropertyPath.For<dwDueTraining>(expr);
    }

    #endregion

    #region Data Properties

    /// <summary>Gets or sets the InternalId. </summary>
    [Key]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="InternalId", AutoGenerateField=true)]
    [RequiredValueVerifier(ErrorMessageResourceName="dwDueTraining_InternalId")]
    [DataMember]
    public System.Guid InternalId {
      // Values are read and written through the metadata objects rather than through backing
      // fields. Change tracking and the verifiers therefore apply to every assignment.
      get { return PropertyMetadata.InternalId.GetValue(this); }
      set { PropertyMetadata.InternalId.SetValue(this, value); }
    }

    /// <summary>Gets or sets the DateTimeStamp. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="DateTimeStamp", AutoGenerateField=true)]
    [RequiredValueVerifier(ErrorMessageResourceName="dwDueTraining_DateTimeStamp")]
    [DataMember]
    public System.DateTime DateTimeStamp {
      get { return PropertyMetadata.DateTimeStamp.GetValue(this); }
      set { PropertyMetadata.DateTimeStamp.SetValue(this, value); }
    }

    /// <summary>Gets or sets the ProcessCompletedId. </summary>
    [Bindable(false)]
    [Editable(true)]
    [Display(Name="ProcessCompletedId", AutoGenerateField=false)]
    [DataMember]
    public System.Nullable<System.Guid> ProcessCompletedId {
      // This is the foreign key behind the ProcessCompleted navigation property. It is nullable,
      // so a row may exist without a generation. The query methods above, however, only ever ask
      // for rows of one generation.
      get { return PropertyMetadata.ProcessCompletedId.GetValue(this); }
      set { PropertyMetadata.ProcessCompletedId.SetValue(this, value); }
    }

    /// <summary>Gets or sets the CurriculumId. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="CurriculumId", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.Guid> CurriculumId {
      get { return PropertyMetadata.CurriculumId.GetValue(this); }
      set { PropertyMetadata.CurriculumId.SetValue(this, value); }
    }

    /// <summary>Gets or sets the CurriculumName. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="CurriculumName", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=80, IsRequired=false, ErrorMessageResourceName="dwDueTraining_CurriculumName")]
    [DataMember]
    public System.String CurriculumName {
      // The StringLengthVerifier limits this value to 80 characters. Longer values fail
      // validation, and null is allowed because IsRequired is false.
      get { return PropertyMetadata.CurriculumName.GetValue(this); }
      set { PropertyMetadata.CurriculumName.SetValue(this, value); }
    }

    /// <summary>Gets or sets the CurriculumParentFullPath. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="CurriculumParentFullPath", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=1000, IsRequired=false, ErrorMessageResourceName="dwDueTraining_CurriculumParentFullPath")]
    [DataMember]
    public System.String CurriculumParentFullPath {
      // This value is limited to 1000 characters. Null is allowed.
      get { return PropertyMetadata.CurriculumParentFullPath.GetValue(this); }
      set { PropertyMetadata.CurriculumParentFullPath.SetValue(this, value); }
    }

    /// <summary>Gets or sets the CurriculumVersionId. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="CurriculumVersionId", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.Guid> CurriculumVersionId {
      get { return PropertyMetadata.CurriculumVersionId.GetValue(this); }
      set { PropertyMetadata.CurriculumVersionId.SetValue(this, value); }
    }

    /// <summary>Gets or sets the CurriculumVersionName. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="CurriculumVersionName", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=25, IsRequired=false, ErrorMessageResourceName="dwDueTraining_CurriculumVersionName")]
    [DataMember]
    public System.String CurriculumVersionName {
      get { return PropertyMetadata.CurriculumVersionName.GetValue(this); }
      set { PropertyMetadata.CurriculumVersionName.SetValue(this, value); }
    }

    /// <summary>Gets or sets the CurriculumVersionEffectiveFrom. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="CurriculumVersionEffectiveFrom", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.DateTime> CurriculumVersionEffectiveFrom {
      get { return PropertyMetadata.CurriculumVersionEffectiveFrom.GetValue(this); }
      set { PropertyMetadata.CurriculumVersionEffectiveFrom.SetValue(this, value); }
    }

    /// <summary>Gets or sets the CurriculumVersionEffectiveTo. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="CurriculumVersionEffectiveTo", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.DateTime> CurriculumVersionEffectiveTo {
      get { return PropertyMetadata.CurriculumVersionEffectiveTo.GetValue(this); }
      set { PropertyMetadata.CurriculumVersionEffectiveTo.SetValue(this, value); }
    }

    /// <summary>Gets or sets the HasCurriculumVersion. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="HasCurriculumVersion", AutoGenerateField=true)]
    [RequiredValueVerifier(ErrorMessageResourceName="dwDueTraining_HasCurriculumVersion")]
    [DataMember]
    public System.Boolean HasCurriculumVersion {
      // This value cannot be null. An unset value reads as false and still satisfies the
      // required-value verifier.
      get { return PropertyMetadata.HasCurriculumVersion.GetValue(this); }
      set { PropertyMetadata.HasCurriculumVersion.SetValue(this, value); }
    }

    /// <summary>Gets or sets the IsDisabled. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="IsDisabled", AutoGenerateField=true)]
    [RequiredValueVerifier(ErrorMessageResourceName="dwDueTraining_IsDisabled")]
    [DataMember]
    public System.Boolean IsDisabled {
      // This value cannot be null, and an unset value reads as false.
      get { return PropertyMetadata.IsDisabled.GetValue(this); }
      set { PropertyMetadata.IsDisabled.SetValue(this, value); }
    }

    /// <summary>Gets or sets the LastSuccessfulAttended. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="LastSuccessfulAttended", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.DateTime> LastSuccessfulAttended {
      get { return PropertyMetadata.LastSuccessfulAttended.GetValue(this); }
      set { PropertyMetadata.LastSuccessfulAttended.SetValue(this, value); }
    }

    /// <summary>Gets or sets the ManualNextAttendance. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="ManualNextAttendance", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.DateTime> ManualNextAttendance {
      get { return PropertyMetadata.ManualNextAttendance.GetValue(this); }
      set { PropertyMetadata.ManualNextAttendance.SetValue(this, value); }
    }

    /// <summary>Gets or sets the NextDue. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="NextDue", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.DateTime> NextDue {
      get { return PropertyMetadata.NextDue.GetValue(this); }
      set { PropertyMetadata.NextDue.SetValue(this, value); }
    }

    /// <summary>Gets or sets the ToBeDoneDate. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="ToBeDoneDate", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.DateTime> ToBeDoneDate {
      get { return PropertyMetadata.ToBeDoneDate.GetValue(this); }
      set { PropertyMetadata.ToBeDoneDate.SetValue(this, value); }
    }

    /// <summary>Gets or sets the TrainingGroupId. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="TrainingGroupId", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.Guid> TrainingGroupId {
      get { return PropertyMetadata.TrainingGroupId.GetValue(this); }
      set { PropertyMetadata.TrainingGroupId.SetValue(this, value); }
    }

    /// <summary>Gets or sets the TrainingGroupName. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="TrainingGroupName", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=80, IsRequired=false, ErrorMessageResourceName="dwDueTraining_TrainingGroupName")]
    [DataMember]
    public System.String TrainingGroupName {
      get { return PropertyMetadata.TrainingGroupName.GetValue(this); }
      set { PropertyMetadata.TrainingGroupName.SetValue(this, value); }
    }

    /// <summary>Gets or sets the TrainingGroupFullPath. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="TrainingGroupFullPath", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=1000, IsRequired=false, ErrorMessageResourceName="dwDueTraining_TrainingGroupFullPath")]
    [DataMember]
    public System.String TrainingGroupFullPath {
      get { return PropertyMetadata.TrainingGroupFullPath.GetValue(this); }
      set { PropertyMetadata.TrainingGroupFullPath.SetValue(this, value); }
    }

    /// <summary>Gets or sets the TrainingId. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="TrainingId", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.Guid> TrainingId {
      get { return PropertyMetadata.TrainingId.GetValue(this); }
      set { PropertyMetadata.TrainingId.SetValue(this, value); }
    }

    /// <summary>Gets or sets the TrainingIDName. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="TrainingIDName", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="dwDueTraining_TrainingIDName")]
    [DataMember]
    public System.String TrainingIDName {
      get { return PropertyMetadata.TrainingIDName.GetValue(this); }
      set { PropertyMetadata.TrainingIDName.SetValue(this, value); }
    }

    /// <summary>Gets or sets the TrainingVersionId. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="TrainingVersionId", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.Guid> TrainingVersionId {
      get { return PropertyMetadata.TrainingVersionId.GetValue(this); }
      set { PropertyMetadata.TrainingVersionId.SetValue(this, value); }
    }

    /// <summary>Gets or sets the TrainingVersionTitle. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="TrainingVersionTitle", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=250, IsRequired=false, ErrorMessageResourceName="dwDueTraining_TrainingVersionTitle")]
    [DataMember]
    public System.String TrainingVersionTitle {
      get { return PropertyMetadata.TrainingVersionTitle.GetValue(this); }
      set { PropertyMetadata.TrainingVersionTitle.SetValue(this, value); }
    }

    /// <summary>Gets or sets the TrainingVersionName. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="TrainingVersionName", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="dwDueTraining_TrainingVersionName")]
    [DataMember]
    public System.String TrainingVersionName {
      get { return PropertyMetadata.TrainingVersionName.GetValue(this); }
      set { PropertyMetadata.TrainingVersionName.SetValue(this, value); }
    }

    /// <summary>Gets or sets the TrainingVersionEffectiveFrom. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="TrainingVersionEffectiveFrom", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.DateTime> TrainingVersionEffectiveFrom {
      get { return PropertyMetadata.TrainingVersionEffectiveFrom.GetValue(this); }
      set { PropertyMetadata.TrainingVersionEffectiveFrom.SetValue(this, value); }
    }

    /// <summary>Gets or sets the TrainingVersionEffectiveTo. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="TrainingVersionEffectiveTo", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.DateTime> TrainingVersionEffectiveTo {
      get { return PropertyMetadata.TrainingVersionEffectiveTo.GetValue(this); }
      set { PropertyMetadata.TrainingVersionEffectiveTo.SetValue(this, value); }
    }

    /// <summary>Gets or sets the AppointmentId. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="AppointmentId", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.Guid> AppointmentId {
      get { return PropertyMetadata.AppointmentId.GetValue(this); }
      set { PropertyMetadata.AppointmentId.SetValue(this, value); }
    }

    /// <summary>Gets or sets the AppointmentStart. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="AppointmentStart", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.DateTime> AppointmentStart {
      get { return PropertyMetadata.AppointmentStart.GetValue(this); }
      set { PropertyMetadata.AppointmentStart.SetValue(this, value); }
    }

    /// <summary>Gets or sets the AppointmentEnd. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="AppointmentEnd", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.DateTime> AppointmentEnd {
      get { return PropertyMetadata.AppointmentEnd.GetValue(this); }
      set { PropertyMetadata.AppointmentEnd.SetValue(this, value); }
    }

    /// <summary>Gets or sets the AppointmentRemarks. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="AppointmentRemarks", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=1000, IsRequired=false, ErrorMessageResourceName="dwDueTraining_AppointmentRemarks")]
    [DataMember]
    public System.String AppointmentRemarks {
      get { return PropertyMetadata.AppointmentRemarks.GetValue(this); }
      set { PropertyMetadata.AppointmentRemarks.SetValue(this, value); }
    }

    /// <summary>Gets or sets the AppointmentStatusName. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="AppointmentStatusName", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=50, IsRequired=false, ErrorMessageResourceName="dwDueTraining_AppointmentStatusName")]
    [DataMember]
    public System.String AppointmentStatusName {
      get { return PropertyMetadata.AppointmentStatusName.GetValue(this); }
      set { PropertyMetadata.AppointmentStatusName.SetValue(this, value); }
    }

    /// <summary>Gets or sets the AppointmentStatusTypeId. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="AppointmentStatusTypeId", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.Guid> AppointmentStatusTypeId {
      get { return PropertyMetadata.AppointmentStatusTypeId.GetValue(this); }
      set { PropertyMetadata.AppointmentStatusTypeId.SetValue(this, value); }
    }

    /// <summary>Gets or sets the AppointmentAttendanceName. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="AppointmentAttendanceName", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=50, IsRequired=false, ErrorMessageResourceName="dwDueTraining_AppointmentAttendanceName")]
    [DataMember]
    public System.String AppointmentAttendanceName {
      get { return PropertyMetadata.AppointmentAttendanceName.GetValue(this); }
      set { PropertyMetadata.AppointmentAttendanceName.SetValue(this, value); }
    }

    /// <summary>Gets or sets the AppointmentAttendanceTypeId. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="AppointmentAttendanceTypeId", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.Guid> AppointmentAttendanceTypeId {
      get { return PropertyMetadata.AppointmentAttendanceTypeId.GetValue(this); }
      set { PropertyMetadata.AppointmentAttendanceTypeId.SetValue(this, value); }
    }

    /// <summary>Gets or sets the EmployeeId. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="EmployeeId", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.Guid> EmployeeId {
      get { return PropertyMetadata.EmployeeId.GetValue(this); }
      set { PropertyMetadata.EmployeeId.SetValue(this, value); }
    }

    /// <summary>Gets or sets the EmploymentId. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="EmploymentId", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.Guid> EmploymentId {
      get { return PropertyMetadata.EmploymentId.GetValue(this); }
      set { PropertyMetadata.EmploymentId.SetValue(this, value); }
    }

    /// <summary>Gets or sets the EmploymentPosition. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="EmploymentPosition", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=100, IsRequired=false, ErrorMessageResourceName="dwDueTraining_EmploymentPosition")]
    [DataMember]
    public System.String EmploymentPosition {
      get { return PropertyMetadata.EmploymentPosition.GetValue(this); }
      set { PropertyMetadata.EmploymentPosition.SetValue(this, value); }
    }

    /// <summary>Gets or sets the HeadPersonId. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="HeadPersonId", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.Guid> HeadPersonId {
      get { return PropertyMetadata.HeadPersonId.GetValue(this); }
      set { PropertyMetadata.HeadPersonId.SetValue(this, value); }
    }

    /// <summary>Gets or sets the HeadPersonFullName. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="HeadPersonFullName", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="dwDueTraining_HeadPersonFullName")]
    [DataMember]
    public System.String HeadPersonFullName {
      get { return PropertyMetadata.HeadPersonFullName.GetValue(this); }
      set { PropertyMetadata.HeadPersonFullName.SetValue(this, value); }
    }

    /// <summary>Gets or sets the NextDueGapInDays. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="NextDueGapInDays", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.Int32> NextDueGapInDays {
      // This is a whole number of days and is null when there is no value. This entity never
      // derives it from NextDue; it holds whatever the loaded row supplied.
      get { return PropertyMetadata.NextDueGapInDays.GetValue(this); }
      set { PropertyMetadata.NextDueGapInDays.SetValue(this, value); }
    }

    /// <summary>Gets or sets the OrganisationId. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="OrganisationId", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.Guid> OrganisationId {
      get { return PropertyMetadata.OrganisationId.GetValue(this); }
      set { PropertyMetadata.OrganisationId.SetValue(this, value); }
    }

    /// <summary>Gets or sets the OrganisationFullPath. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="OrganisationFullPath", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=1000, IsRequired=false, ErrorMessageResourceName="dwDueTraining_OrganisationFullPath")]
    [DataMember]
    public System.String OrganisationFullPath {
      get { return PropertyMetadata.OrganisationFullPath.GetValue(this); }
      set { PropertyMetadata.OrganisationFullPath.SetValue(this, value); }
    }

    /// <summary>Gets or sets the OrganisationHeadFullName. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="OrganisationHeadFullName", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="dwDueTraining_OrganisationHeadFullName")]
    [DataMember]
    public System.String OrganisationHeadFullName {
      get { return PropertyMetadata.OrganisationHeadFullName.GetValue(this); }
      set { PropertyMetadata.OrganisationHeadFullName.SetValue(this, value); }
    }

    /// <summary>Gets or sets the PersonId. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="PersonId", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.Guid> PersonId {
      get { return PropertyMetadata.PersonId.GetValue(this); }
      set { PropertyMetadata.PersonId.SetValue(this, value); }
    }

    /// <summary>Gets or sets the PersonIDName. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="PersonIDName", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="dwDueTraining_PersonIDName")]
    [DataMember]
    public System.String PersonIDName {
      get { return PropertyMetadata.PersonIDName.GetValue(this); }
      set { PropertyMetadata.PersonIDName.SetValue(this, value); }
    }

    /// <summary>Gets or sets the PersonFirstName. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="PersonFirstName", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=50, IsRequired=false, ErrorMessageResourceName="dwDueTraining_PersonFirstName")]
    [DataMember]
    public System.String PersonFirstName {
      get { return PropertyMetadata.PersonFirstName.GetValue(this); }
      set { PropertyMetadata.PersonFirstName.SetValue(this, value); }
    }

    /// <summary>Gets or sets the PersonLastName. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="PersonLastName", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=50, IsRequired=false, ErrorMessageResourceName="dwDueTraining_PersonLastName")]
    [DataMember]
    public System.String PersonLastName {
      get { return PropertyMetadata.PersonLastName.GetValue(this); }
      set { PropertyMetadata.PersonLastName.SetValue(this, value); }
    }

    /// <summary>Gets or sets the PersonFullName. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="PersonFullName", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="dwDueTraining_PersonFullName")]
    [DataMember]
    public System.String PersonFullName {
      get { return PropertyMetadata.PersonFullName.GetValue(this); }
      set { PropertyMetadata.PersonFullName.SetValue(this, value); }
    }

    /// <summary>Gets or sets the SupervisorId. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="SupervisorId", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.Guid> SupervisorId {
      get { return PropertyMetadata.SupervisorId.GetValue(this); }
      set { PropertyMetadata.SupervisorId.SetValue(this, value); }
    }

    /// <summary>Gets or sets the SupervisorFullName. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="SupervisorFullName", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="dwDueTraining_SupervisorFullName")]
    [DataMember]
    public System.String SupervisorFullName {
      get { return PropertyMetadata.SupervisorFullName.GetValue(this); }
      set { PropertyMetadata.SupervisorFullName.SetValue(this, value); }
    }

    /// <summary>Gets or sets the ToBeDoneDateGapInDays. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="ToBeDoneDateGapInDays", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.Int32> ToBeDoneDateGapInDays {
      // This is a whole number of days and is null when there is no value. The entity does not
      // derive it from ToBeDoneDate.
      get { return PropertyMetadata.ToBeDoneDateGapInDays.GetValue(this); }
      set { PropertyMetadata.ToBeDoneDateGapInDays.SetValue(this, value); }
    }

    /// <summary>Gets or sets the TrainerFirstName. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="TrainerFirstName", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=50, IsRequired=false, ErrorMessageResourceName="dwDueTraining_TrainerFirstName")]
    [DataMember]
    public System.String TrainerFirstName {
      get { return PropertyMetadata.TrainerFirstName.GetValue(this); }
      set { PropertyMetadata.TrainerFirstName.SetValue(this, value); }
    }

    /// <summary>Gets or sets the TrainerLastName. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="TrainerLastName", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=50, IsRequired=false, ErrorMessageResourceName="dwDueTraining_TrainerLastName")]
    [DataMember]
    public System.String TrainerLastName {
      get { return PropertyMetadata.TrainerLastName.GetValue(this); }
      set { PropertyMetadata.TrainerLastName.SetValue(this, value); }
    }

    /// <summary>Gets or sets the TrainingSuccessCount. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="TrainingSuccessCount", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.Int32> TrainingSuccessCount {
      get { return PropertyMetadata.TrainingSuccessCount.GetValue(this); }
      set { PropertyMetadata.TrainingSuccessCount.SetValue(this, value); }
    }

    /// <summary>Gets or sets the TrainingSuccessPercent. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="TrainingSuccessPercent", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.Decimal> TrainingSuccessPercent {
      // This is a decimal percentage and is not computed here from TrainingSuccessCount and
      // TrainingTotalCount. The three values may therefore disagree if they are set separately.
      get { return PropertyMetadata.TrainingSuccessPercent.GetValue(this); }
      set { PropertyMetadata.TrainingSuccessPercent.SetValue(this, value); }
    }

    /// <summary>Gets or sets the TrainingTotalCount. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="TrainingTotalCount", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.Int32> TrainingTotalCount {
      get { return PropertyMetadata.TrainingTotalCount.GetValue(this); }
      set { PropertyMetadata.TrainingTotalCount.SetValue(this, value); }
    }

    /// <summary>Gets or sets the NamesOfReferencedCurriculums. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="NamesOfReferencedCurriculums", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=2500, IsRequired=false, ErrorMessageResourceName="dwDueTraining_NamesOfReferencedCurriculums")]
    [DataMember]
    public System.String NamesOfReferencedCurriculums {
      // This holds up to 2500 characters, the largest limit on this entity. Null is allowed.
      get { return PropertyMetadata.NamesOfReferencedCurriculums.GetValue(this); }
      set { PropertyMetadata.NamesOfReferencedCurriculums.SetValue(this, value); }
    }

    /// <summary>Gets or sets the Trainers. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="Trainers", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=1000, IsRequired=false, ErrorMessageResourceName="dwDueTraining_Trainers")]
    [DataMember]
    public System.String Trainers {
      get { return PropertyMetadata.Trainers.GetValue(this); }
      set { PropertyMetadata.Trainers.SetValue(this, value); }
    }

    /// <summary>Gets or sets the RequiredTrainingCount. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="RequiredTrainingCount", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.Int32> RequiredTrainingCount {
      get { return PropertyMetadata.RequiredTrainingCount.GetValue(this); }
      set { PropertyMetadata.RequiredTrainingCount.SetValue(this, value); }
    }

    /// <summary>Gets or sets the SuccessfulTrainingCountToDate. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="SuccessfulTrainingCountToDate", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.Int32> SuccessfulTrainingCountToDate {
      get { return PropertyMetadata.SuccessfulTrainingCountToDate.GetValue(this); }
      set { PropertyMetadata.SuccessfulTrainingCountToDate.SetValue(this, value); }
    }

    /// <summary>Gets or sets the TrainingExpiryDate. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="TrainingExpiryDate", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.DateTime> TrainingExpiryDate {
      get { return PropertyMetadata.TrainingExpiryDate.GetValue(this); }
      set { PropertyMetadata.TrainingExpiryDate.SetValue(this, value); }
    }

    /// <summary>Gets or sets the ActionBy. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="ActionBy", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=255, IsRequired=false, ErrorMessageResourceName="dwDueTraining_ActionBy")]
    [DataMember]
    public System.String ActionBy {
      get { return PropertyMetadata.ActionBy.GetValue(this); }
      set { PropertyMetadata.ActionBy.SetValue(this, value); }
    }

    /// <summary>Gets or sets the ActionName. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="ActionName", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=500, IsRequired=false, ErrorMessageResourceName="dwDueTraining_ActionName")]
    [DataMember]
    public System.String ActionName {
      get { return PropertyMetadata.ActionName.GetValue(this); }
      set { PropertyMetadata.ActionName.SetValue(this, value); }
    }

    /// <summary>Gets or sets the TrainingTypeName. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="TrainingTypeName", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=50, IsRequired=false, ErrorMessageResourceName="dwDueTraining_TrainingTypeName")]
    [DataMember]
    public System.String TrainingTypeName {
      get { return PropertyMetadata.TrainingTypeName.GetValue(this); }
      set { PropertyMetadata.TrainingTypeName.SetValue(this, value); }
    }

    /// <summary>Gets or sets the TrainingRegulation. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="TrainingRegulation", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=250, IsRequired=false, ErrorMessageResourceName="dwDueTraining_TrainingRegulation")]
    [DataMember]
    public System.String TrainingRegulation {
      get { return PropertyMetadata.TrainingRegulation.GetValue(this); }
      set { PropertyMetadata.TrainingRegulation.SetValue(this, value); }
    }

    /// <summary>Gets or sets the AcquiredQualification. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="AcquiredQualification", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=250, IsRequired=false, ErrorMessageResourceName="dwDueTraining_AcquiredQualification")]
    [DataMember]
    public System.String AcquiredQualification {
      get { return PropertyMetadata.AcquiredQualification.GetValue(this); }
      set { PropertyMetadata.AcquiredQualification.SetValue(this, value); }
    }

    /// <summary>Gets or sets the TrainingTypeId. </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="TrainingTypeId", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.Guid> TrainingTypeId {
      get { return PropertyMetadata.TrainingTypeId.GetValue(this); }
      set { PropertyMetadata.TrainingTypeId.SetValue(this, value); }
    }

    #endregion

    #region Navigation Properties

    /// <summary>Gets or sets the ProcessCompleted. </summary>
    [Bindable(false)]
    [Display(Name="ProcessCompleted", AutoGenerateField=false)]
    [DataMember]
    public dwProcessCompleted ProcessCompleted {
      // The navigation is marked not bindable and is hidden from generated fields. It is meant for
      // code, not for editing in the UI.
      get { return PropertyMetadata.ProcessCompleted.GetValue(this); }
      set { PropertyMetadata.ProcessCompleted.SetValue(this, value); }
    }

    #endregion

    /// <summary ignore="true">
    /// This nested class represents the metadata for this entity class.  It can be used to
    /// obtain "Xxx-Property" objects representing the properties of the enclosing class.
    /// </summary>
    /// <remarks>
    /// The "Xxx-Property" objects contain information about the properties such as validation
    /// rules, default values, and relationships to other entities.  They are used extensively 
    /// by the underlying framework, and can also be used for advanced customization and 
    /// extension of the generated classes.
    /// </remarks>
    public class PropertyMetadata {

      /// <summary>
      /// Metadata representing the InternalId property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Guid> InternalId =
          new DataEntityProperty<dwDueTraining, System.Guid>(
              "InternalId", false, true, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the DateTimeStamp property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.DateTime> DateTimeStamp =
          new DataEntityProperty<dwDueTraining, System.DateTime>(
              "DateTimeStamp", false, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the ProcessCompletedId property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>> ProcessCompletedId =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>>(
              "ProcessCompletedId", true, false, ConcurrencyStrategy.None, false, "ProcessCompleted", true);

      /// <summary>
      /// Metadata representing the CurriculumId property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>> CurriculumId =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>>(
              "CurriculumId", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the CurriculumName property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.String> CurriculumName =
          new DataEntityProperty<dwDueTraining, System.String>(
              "CurriculumName", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the CurriculumParentFullPath property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.String> CurriculumParentFullPath =
          new DataEntityProperty<dwDueTraining, System.String>(
              "CurriculumParentFullPath", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the CurriculumVersionId property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>> CurriculumVersionId =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>>(
              "CurriculumVersionId", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the CurriculumVersionName property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.String> CurriculumVersionName =
          new DataEntityProperty<dwDueTraining, System.String>(
              "CurriculumVersionName", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the CurriculumVersionEffectiveFrom property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.DateTime>> CurriculumVersionEffectiveFrom =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.DateTime>>(
              "CurriculumVersionEffectiveFrom", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the CurriculumVersionEffectiveTo property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.DateTime>> CurriculumVersionEffectiveTo =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.DateTime>>(
              "CurriculumVersionEffectiveTo", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the HasCurriculumVersion property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Boolean> HasCurriculumVersion =
          new DataEntityProperty<dwDueTraining, System.Boolean>(
              "HasCurriculumVersion", false, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the IsDisabled property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Boolean> IsDisabled =
          new DataEntityProperty<dwDueTraining, System.Boolean>(
              "IsDisabled", false, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the LastSuccessfulAttended property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.DateTime>> LastSuccessfulAttended =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.DateTime>>(
              "LastSuccessfulAttended", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the ManualNextAttendance property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.DateTime>> ManualNextAttendance =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.DateTime>>(
              "ManualNextAttendance", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the NextDue property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.DateTime>> NextDue =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.DateTime>>(
              "NextDue", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the ToBeDoneDate property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.DateTime>> ToBeDoneDate =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.DateTime>>(
              "ToBeDoneDate", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the TrainingGroupId property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>> TrainingGroupId =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>>(
              "TrainingGroupId", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the TrainingGroupName property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.String> TrainingGroupName =
          new DataEntityProperty<dwDueTraining, System.String>(
              "TrainingGroupName", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the TrainingGroupFullPath property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.String> TrainingGroupFullPath =
          new DataEntityProperty<dwDueTraining, System.String>(
              "TrainingGroupFullPath", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the TrainingId property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>> TrainingId =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>>(
              "TrainingId", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the TrainingIDName property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.String> TrainingIDName =
          new DataEntityProperty<dwDueTraining, System.String>(
              "TrainingIDName", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the TrainingVersionId property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>> TrainingVersionId =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>>(
              "TrainingVersionId", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the TrainingVersionTitle property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.String> TrainingVersionTitle =
          new DataEntityProperty<dwDueTraining, System.String>(
              "TrainingVersionTitle", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the TrainingVersionName property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.String> TrainingVersionName =
          new DataEntityProperty<dwDueTraining, System.String>(
              "TrainingVersionName", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the TrainingVersionEffectiveFrom property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.DateTime>> TrainingVersionEffectiveFrom =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.DateTime>>(
              "TrainingVersionEffectiveFrom", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the TrainingVersionEffectiveTo property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.DateTime>> TrainingVersionEffectiveTo =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.DateTime>>(
              "TrainingVersionEffectiveTo", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the AppointmentId property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>> AppointmentId =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>>(
              "AppointmentId", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the AppointmentStart property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.DateTime>> AppointmentStart =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.DateTime>>(
              "AppointmentStart", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the AppointmentEnd property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.DateTime>> AppointmentEnd =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.DateTime>>(
              "AppointmentEnd", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the AppointmentRemarks property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.String> AppointmentRemarks =
          new DataEntityProperty<dwDueTraining, System.String>(
              "AppointmentRemarks", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the AppointmentStatusName property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.String> AppointmentStatusName =
          new DataEntityProperty<dwDueTraining, System.String>(
              "AppointmentStatusName", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the AppointmentStatusTypeId property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>> AppointmentStatusTypeId =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>>(
              "AppointmentStatusTypeId", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the AppointmentAttendanceName property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.String> AppointmentAttendanceName =
          new DataEntityProperty<dwDueTraining, System.String>(
              "AppointmentAttendanceName", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the AppointmentAttendanceTypeId property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>> AppointmentAttendanceTypeId =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>>(
              "AppointmentAttendanceTypeId", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the EmployeeId property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>> EmployeeId =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>>(
              "EmployeeId", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the EmploymentId property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>> EmploymentId =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>>(
              "EmploymentId", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the EmploymentPosition property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.String> EmploymentPosition =
          new DataEntityProperty<dwDueTraining, System.String>(
              "EmploymentPosition", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the HeadPersonId property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>> HeadPersonId =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>>(
              "HeadPersonId", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the HeadPersonFullName property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.String> HeadPersonFullName =
          new DataEntityProperty<dwDueTraining, System.String>(
              "HeadPersonFullName", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the NextDueGapInDays property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.Int32>> NextDueGapInDays =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.Int32>>(
              "NextDueGapInDays", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the OrganisationId property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>> OrganisationId =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>>(
              "OrganisationId", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the OrganisationFullPath property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.String> OrganisationFullPath =
          new DataEntityProperty<dwDueTraining, System.String>(
              "OrganisationFullPath", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the OrganisationHeadFullName property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.String> OrganisationHeadFullName =
          new DataEntityProperty<dwDueTraining, System.String>(
              "OrganisationHeadFullName", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the PersonId property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>> PersonId =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>>(
              "PersonId", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the PersonIDName property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.String> PersonIDName =
          new DataEntityProperty<dwDueTraining, System.String>(
              "PersonIDName", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the PersonFirstName property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.String> PersonFirstName =
          new DataEntityProperty<dwDueTraining, System.String>(
              "PersonFirstName", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the PersonLastName property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.String> PersonLastName =
          new DataEntityProperty<dwDueTraining, System.String>(
              "PersonLastName", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the PersonFullName property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.String> PersonFullName =
          new DataEntityProperty<dwDueTraining, System.String>(
              "PersonFullName", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the SupervisorId property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>> SupervisorId =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>>(
              "SupervisorId", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the SupervisorFullName property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.String> SupervisorFullName =
          new DataEntityProperty<dwDueTraining, System.String>(
              "SupervisorFullName", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the ToBeDoneDateGapInDays property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.Int32>> ToBeDoneDateGapInDays =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.Int32>>(
              "ToBeDoneDateGapInDays", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the TrainerFirstName property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.String> TrainerFirstName =
          new DataEntityProperty<dwDueTraining, System.String>(
              "TrainerFirstName", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the TrainerLastName property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.String> TrainerLastName =
          new DataEntityProperty<dwDueTraining, System.String>(
              "TrainerLastName", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the TrainingSuccessCount property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.Int32>> TrainingSuccessCount =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.Int32>>(
              "TrainingSuccessCount", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the TrainingSuccessPercent property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.Decimal>> TrainingSuccessPercent =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.Decimal>>(
              "TrainingSuccessPercent", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the TrainingTotalCount property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.Int32>> TrainingTotalCount =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.Int32>>(
              "TrainingTotalCount", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the NamesOfReferencedCurriculums property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.String> NamesOfReferencedCurriculums =
          new DataEntityProperty<dwDueTraining, System.String>(
              "NamesOfReferencedCurriculums", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the Trainers property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.String> Trainers =
          new DataEntityProperty<dwDueTraining, System.String>(
              "Trainers", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the RequiredTrainingCount property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.Int32>> RequiredTrainingCount =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.Int32>>(
              "RequiredTrainingCount", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the SuccessfulTrainingCountToDate property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.Int32>> SuccessfulTrainingCountToDate =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.Int32>>(
              "SuccessfulTrainingCountToDate", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the TrainingExpiryDate property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.DateTime>> TrainingExpiryDate =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.DateTime>>(
              "TrainingExpiryDate", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the ActionBy property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.String> ActionBy =
          new DataEntityProperty<dwDueTraining, System.String>(
              "ActionBy", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the ActionName property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.String> ActionName =
          new DataEntityProperty<dwDueTraining, System.String>(
              "ActionName", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the TrainingTypeName property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.String> TrainingTypeName =
          new DataEntityProperty<dwDueTraining, System.String>(
              "TrainingTypeName", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the TrainingRegulation property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.String> TrainingRegulation =
          new DataEntityProperty<dwDueTraining, System.String>(
              "TrainingRegulation", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the AcquiredQualification property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.String> AcquiredQualification =
          new DataEntityProperty<dwDueTraining, System.String>(
              "AcquiredQualification", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the TrainingTypeId property.
      /// </summary>
      public static readonly DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>> TrainingTypeId =
          new DataEntityProperty<dwDueTraining, System.Nullable<System.Guid>>(
              "TrainingTypeId", true, false, ConcurrencyStrategy.None, false, null, true);

      /// <summary>
      /// Metadata representing the ProcessCompleted property.
      /// </summary>
      public static readonly NavigationScalarEntityProperty<dwDueTraining, dwProcessCompleted> ProcessCompleted =
          new NavigationScalarEntityProperty<dwDueTraining, dwProcessCompleted>("ProcessCompleted",
              true, "FK_DueTrainings_ProcessCompleted", QueryDirection.ToRole2, true);
  
    }

    /// <summary>
    /// Provides strongly typed property name fields to be used when creating a 
    /// EntityQuery.Where predicate.  
    /// </summary>
    /// <example>
    /// var query = new EntityQuery&lt;Customer&gt;()
    ///     .Where(Customer.EntityType.CompanyName, FilterOperator.StartsWith, "A");
    /// </example>
    public new class EntityPropertyNames : Entity.EntityPropertyNames {
      /// <summary>
      /// These constants must match the property names exactly, because queries built from them are
      /// resolved by name when they run.
      /// </summary>
      public const String InternalId = "InternalId";
      public const String DateTimeStamp = "DateTimeStamp";
      public const String ProcessCompletedId = "ProcessCompletedId";
      public const String CurriculumId = "CurriculumId";
      public const String CurriculumName = "CurriculumName";
      public const String CurriculumParentFullPath = "CurriculumParentFullPath";
      public const String CurriculumVersionId = "CurriculumVersionId";
      public const String CurriculumVersionName = "CurriculumVersionName";
      public const String CurriculumVersionEffectiveFrom = "CurriculumVersionEffectiveFrom";
      public const String CurriculumVersionEffectiveTo = "CurriculumVersionEffectiveTo";
      public const String HasCurriculumVersion = "HasCurriculumVersion";
      public const String IsDisabled = "IsDisabled";
      public const String LastSuccessfulAttended = "LastSuccessfulAttended";
      public const String ManualNextAttendance = "ManualNextAttendance";
      public const String NextDue = "NextDue";
      public const String ToBeDoneDate = "ToBeDoneDate";
      public const String TrainingGroupId = "TrainingGroupId";
      public const String TrainingGroupName = "TrainingGroupName";
      public const String TrainingGroupFullPath = "TrainingGroupFullPath";
      public const String TrainingId = "TrainingId";
      public const String TrainingIDName = "TrainingIDName";
      public const String TrainingVersionId = "TrainingVersionId";
      public const String TrainingVersionTitle = "TrainingVersionTitle";
      public const String TrainingVersionName = "TrainingVersionName";
      public const String TrainingVersionEffectiveFrom = "TrainingVersionEffectiveFrom";
      public const String TrainingVersionEffectiveTo = "TrainingVersionEffectiveTo";
      public const String AppointmentId = "AppointmentId";
      public const String AppointmentStart = "AppointmentStart";
      public const String AppointmentEnd = "AppointmentEnd";
      public const String AppointmentRemarks = "AppointmentRemarks";
      public const String AppointmentStatusName = "AppointmentStatusName";
      public const String AppointmentStatusTypeId = "AppointmentStatusTypeId";
      public const String AppointmentAttendanceName = "AppointmentAttendanceName";
      public const String AppointmentAttendanceTypeId = "AppointmentAttendanceTypeId";
      public const String EmployeeId = "EmployeeId";
      public const String EmploymentId = "EmploymentId";
      public const String EmploymentPosition = "EmploymentPosition";
      public const String HeadPersonId = "HeadPersonId";
      public const String HeadPersonFullName = "HeadPersonFullName";
      public const String NextDueGapInDays = "NextDueGapInDays";
      public const String OrganisationId = "OrganisationId";
      public const String OrganisationFullPath = "OrganisationFullPath";
      public const String OrganisationHeadFullName = "OrganisationHeadFullName";
      public const String PersonId = "PersonId";
      public const String PersonIDName = "PersonIDName";
      public const String PersonFirstName = "PersonFirstName";
      public const String PersonLastName = "PersonLastName";
      public const String PersonFullName = "PersonFullName";
      public const String SupervisorId = "SupervisorId";
      public const String SupervisorFullName = "SupervisorFullName";
      public const String ToBeDoneDateGapInDays = "ToBeDoneDateGapInDays";
      public const String TrainerFirstName = "TrainerFirstName";
      public const String TrainerLastName = "TrainerLastName";
      public const String TrainingSuccessCount = "TrainingSuccessCount";
      public const String TrainingSuccessPercent = "TrainingSuccessPercent";
      public const String TrainingTotalCount = "TrainingTotalCount";
      public const String NamesOfReferencedCurriculums = "NamesOfReferencedCurriculums";
      public const String Trainers = "Trainers";
      public const String RequiredTrainingCount = "RequiredTrainingCount";
      public const String SuccessfulTrainingCountToDate = "SuccessfulTrainingCountToDate";
      public const String TrainingExpiryDate = "TrainingExpiryDate";
      public const String ActionBy = "ActionBy";
      public const String ActionName = "ActionName";
      public const String TrainingTypeName = "TrainingTypeName";
      public const String TrainingRegulation = "TrainingRegulation";
      public const String AcquiredQualification = "AcquiredQualification";
      public const String TrainingTypeId = "TrainingTypeId";
      /// <summary>
      /// This is the navigation name used in expand clauses. It is not a data column.
      /// </summary>
      public const String ProcessCompleted = "ProcessCompleted";
    }

  }
}
