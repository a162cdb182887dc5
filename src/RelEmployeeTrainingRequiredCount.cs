/*
 * An IdeaBlade entity that links an employee to a training, and optionally to a curriculum, with a
 * required attendance count and a stored count of successful attendances. Every scalar and
 * navigation property reads and writes through the static descriptors in PropertyMetadata, so the
 * framework tracks each change. Create builds and registers a new row. The ReCount methods rebuild
 * CurrentAttendanceCount from the employee's successful appointment trainings. The permission
 * methods check rights against the employee's organisation, and the logging overrides write audit
 * actions and queue messages for each state change. Deletion is soft, through Status, and AfterGet
 * interceptors swap inactive related entities for the manager's null entity.
 */
namespace DomainModel {
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.ComponentModel.DataAnnotations;
  using System.Data;
  using System.Linq;
  using System.Linq.Expressions;
  using System.Runtime.Serialization;
  using System.Diagnostics;
  
  using IdeaBlade.Core;
  using IdeaBlade.EntityModel;
  using IdeaBlade.Validation;
  using DomainModel.Security;
  using DomainModel.Commands;
  using IdeaBlade.Core.Reflection;
  using System.ServiceModel;
  using DordaDor;
  using DordaDor.Core.Permission;
  using DomainModelAuditTrail;
  using DomainModel.Resources;

  /// <summary>
  /// There are no comments for RelEmployeeTrainingRequiredCount in the schema.
  /// </summary>
  [DataContract(IsReference=true)][DefaultEntitySetNameAttribute("DataModelSkillConContext.RelEmployeeTrainingRequiredCounts")][DataSourceKeyNameAttribute("DataModelSkillConContext")]
  public class RelEmployeeTrainingRequiredCount : BaseEntity, IPermissable {
    /// <summary>
    /// Returns the full path name for a property on this entity type,
    /// given a lambda expression that returns that path. This method
    /// provides refactor-safe paths and avoids the use of literal strings.
    /// </summary>
    /// <example>
    /// var path = PathFor(e => e.SomeEntity.SomeChildren[0].PropertyOnChild);
    /// </example>
    public static string PathFor(Expression<Func<RelEmployeeTrainingRequiredCount, object>> expr) {
        // Delegates to PropertyPath.For, which turns the lambda body into a dotted property path
        // string, so the path follows property renames.
        return PropertyPath.For(expr);
    }

    /// <summary>
    /// Primary key; Create fills it with a new Guid, and GetCommandPermissionsFor passes it to look
    /// up permissions for this row.
    /// </summary>
    [Key] [Bindable(true,BindingDirection.TwoWay)] [Display(Name = "InternalId", AutoGenerateField = true)]
    [DataMember] [Editable(true)] [RequiredValueVerifierAttribute(ErrorMessageResourceName="RelEmployeeTrainingRequiredCount_InternalId")]
    public System.Guid InternalId {
      get { return PropertyMetadata.InternalId.GetValue(this); }
      set { PropertyMetadata.InternalId.SetValue(this,value); }
    }
    /// <summary>
    /// Nullable foreign key behind the Employee navigation property, as the EmployeeId descriptor's
    /// "Employee" argument shows; TrainingId and CurriculumId back Training and Curriculum the same
    /// way.
    /// </summary>
    [Bindable(false)] [Display(Name = "EmployeeId", AutoGenerateField = false)]
    [DataMember] [Editable(true)]
    public System.Guid? EmployeeId {
      get { return PropertyMetadata.EmployeeId.GetValue(this); }
      set { PropertyMetadata.EmployeeId.SetValue(this,value); }
    }
    [Bindable(false)] [Display(Name = "TrainingId", AutoGenerateField = false)]
    [DataMember] [Editable(true)]
    public System.Guid? TrainingId {
      get { return PropertyMetadata.TrainingId.GetValue(this); }
      set { PropertyMetadata.TrainingId.SetValue(this,value); }
    }
    [Bindable(false)] [Display(Name = "CurriculumId", AutoGenerateField = false)]
    [DataMember] [Editable(true)]
    public System.Guid? CurriculumId {
      get { return PropertyMetadata.CurriculumId.GetValue(this); }
      set { PropertyMetadata.CurriculumId.SetValue(this,value); }
    }
    /// <summary>
    /// The number of attendances the employee must reach; BeforeSave deletes the row when this is
    /// zero or negative.
    /// </summary>
    [Bindable(true,BindingDirection.TwoWay)] [Display(Name = "RequiredAttendanceCount", AutoGenerateField = true)]
    [DataMember] [Editable(true)] [RequiredValueVerifierAttribute(ErrorMessageResourceName="RelEmployeeTrainingRequiredCount_RequiredAttendanceCount")]
    public System.Int32 RequiredAttendanceCount {
      get { return PropertyMetadata.RequiredAttendanceCount.GetValue(this); }
      set { PropertyMetadata.RequiredAttendanceCount.SetValue(this,value); }
    }
    /// <summary>
    /// The number of successful attendances found; only the ReCount methods in this class write it,
    /// and they write it only when the recomputed value differs.
    /// </summary>
    [Bindable(true,BindingDirection.TwoWay)] [Display(Name = "CurrentAttendanceCount", AutoGenerateField = true)]
    [DataMember] [Editable(true)] [RequiredValueVerifierAttribute(ErrorMessageResourceName="RelEmployeeTrainingRequiredCount_CurrentAttendanceCount")]
    public System.Int32 CurrentAttendanceCount {
      get { return PropertyMetadata.CurrentAttendanceCount.GetValue(this); }
      set { PropertyMetadata.CurrentAttendanceCount.SetValue(this,value); }
    }
    /// <summary>
    /// Concurrency column; its descriptor uses ConcurrencyStrategy.AutoIncrement, so its value is
    /// meant to be advanced by the framework on save rather than set by hand.
    /// </summary>
    [Bindable(true,BindingDirection.TwoWay)] [Display(Name = "RowVersion", AutoGenerateField = true)]
    [DataMember] [Editable(true)] [RequiredValueVerifierAttribute(ErrorMessageResourceName="RelEmployeeTrainingRequiredCount_RowVersion") ] [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
    public System.Int32 RowVersion {
      get { return PropertyMetadata.RowVersion.GetValue(this); }
      set { PropertyMetadata.RowVersion.SetValue(this,value); }
    }
    /// <summary>
    /// Holds an EntityStatus value as an int; Create sets it to Active, Delete sets it to Deleted,
    /// and GetEntityStatus casts it back.
    /// </summary>
    [Bindable(true,BindingDirection.TwoWay)] [Display(Name = "Status", AutoGenerateField = true)]
    [DataMember] [Editable(true)] [RequiredValueVerifierAttribute(ErrorMessageResourceName="RelEmployeeTrainingRequiredCount_Status")]
    public System.Int32 Status {
      get { return PropertyMetadata.Status.GetValue(this); }
      set { PropertyMetadata.Status.SetValue(this,value); }
    }
    /// <summary>
    /// Audit text field of at most 150 characters and not required; the other *By and *ByEmployee
    /// string fields carry the same limit.
    /// </summary>
    [Bindable(true,BindingDirection.TwoWay)] [Display(Name = "CreatedBy", AutoGenerateField = true)]
    [DataMember] [Editable(true)] [StringLengthVerifierAttribute(MaxValue=150, IsRequired=false, ErrorMessageResourceName="RelEmployeeTrainingRequiredCount_CreatedBy")]
    public System.String CreatedBy {
      get { return PropertyMetadata.CreatedBy.GetValue(this); }
      set { PropertyMetadata.CreatedBy.SetValue(this,value); }
    }
    [Bindable(true,BindingDirection.TwoWay)] [Display(Name = "CreatedOn", AutoGenerateField = true)]
    [DataMember] [Editable(true)]
    public System.DateTime? CreatedOn {
      get { return PropertyMetadata.CreatedOn.GetValue(this); }
      set { PropertyMetadata.CreatedOn.SetValue(this,value); }
    }
    [Bindable(true,BindingDirection.TwoWay)] [Display(Name = "LastModifiedBy", AutoGenerateField = true)]
    [DataMember] [Editable(true)] [StringLengthVerifierAttribute(MaxValue=150, IsRequired=false, ErrorMessageResourceName="RelEmployeeTrainingRequiredCount_LastModifiedBy")]
    public System.String LastModifiedBy {
      get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
      set { PropertyMetadata.LastModifiedBy.SetValue(this,value); }
    }
    [Bindable(true,BindingDirection.TwoWay)] [Display(Name = "LastModifiedOn", AutoGenerateField = true)]
    [DataMember] [Editable(true)]
    public System.DateTime? LastModifiedOn {
      get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
      set { PropertyMetadata.LastModifiedOn.SetValue(this,value); }
    }
    [Bindable(true,BindingDirection.TwoWay)] [Display(Name = "CreatedByEmployee", AutoGenerateField = true)]
    [DataMember] [Editable(true)] [StringLengthVerifierAttribute(MaxValue=150, IsRequired=false, ErrorMessageResourceName="RelEmployeeTrainingRequiredCount_CreatedByEmployee")]
    public System.String CreatedByEmployee {
      get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
      set { PropertyMetadata.CreatedByEmployee.SetValue(this,value); }
    }
    [Bindable(true,BindingDirection.TwoWay)] [Display(Name = "LastModifiedByEmployee", AutoGenerateField = true)]
    [DataMember] [Editable(true)] [StringLengthVerifierAttribute(MaxValue=150, IsRequired=false, ErrorMessageResourceName="RelEmployeeTrainingRequiredCount_LastModifiedByEmployee")]
    public System.String LastModifiedByEmployee {
      get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
      set { PropertyMetadata.LastModifiedByEmployee.SetValue(this,value); }
    }
    #region Navigation property Curriculum ...
    
    /// <summary>
    /// The getter passes through the AfterGet("Curriculum") interceptor below, so an inactive
    /// curriculum is read as the null entity rather than null.
    /// </summary>
    [Bindable(false)] [Display(Name = "Curriculum", AutoGenerateField = false)]
    [DataMember]
    public DomainModel.Curriculum Curriculum {
      get { 
        return PropertyMetadata.Curriculum.GetValue(this);
      } 
      set { PropertyMetadata.Curriculum.SetValue(this, value); } 
    }
    #endregion
    #region Navigation property Employee ...
    
    /// <summary>
    /// Read through the AfterGet("Employee") interceptor, so callers see the null entity when the
    /// employee is inactive; IsNullEntity checks elsewhere rely on this.
    /// </summary>
    [Bindable(false)] [Display(Name = "Employee", AutoGenerateField = false)]
    [DataMember]
    public DomainModel.Employee Employee {
      get { 
        return PropertyMetadata.Employee.GetValue(this);
      } 
      set { PropertyMetadata.Employee.SetValue(this, value); } 
    }
    #endregion
    #region Navigation property Training ...

    /// <summary>
    /// Read through the AfterGet("Training") interceptor; an inactive training comes back as the
    /// null entity, which makes ReCountOnAdd skip and AddLogDetail fall back to the original
    /// TrainingId.
    /// </summary>
    [Bindable(false)] [Display(Name = "Training", AutoGenerateField = false)]
    [DataMember]
    public DomainModel.Training Training {
      get { 
        return PropertyMetadata.Training.GetValue(this);
      } 
      set { PropertyMetadata.Training.SetValue(this, value); } 
    }
    #endregion


      /// <summary>
      /// Creates a new required training count for the given employee, training and curriculum
      /// and adds it to the entity manager.
      /// </summary>
      internal static RelEmployeeTrainingRequiredCount Create(EntityManager manager, Employee employee, Training training, Curriculum curriculum, int requiredAttendanceCount)
      {
          // Creates the entity detached from the manager; the key and relations are filled in
          // first, and only then is it added at the end.
          var entity = manager.CreateEntity<RelEmployeeTrainingRequiredCount>();
          entity.InternalId = Guid.NewGuid();

          // Each relation is set only when a real entity is given; a null or null-entity argument
          // leaves that navigation and its foreign key unset. The entity actually assigned is the
          // one ResolveEntity returns for this manager.
          if (!IsNullEntity(employee))
          {
              entity.Employee = ResolveEntity(employee, manager);
          }

          if (!IsNullEntity(training))
          {
              entity.Training = ResolveEntity(training, manager);
          }

          if (!IsNullEntity(curriculum))
          {
              entity.Curriculum = ResolveEntity(curriculum, manager);
          }

          // CurrentAttendanceCount is not set here, so it keeps its initial value until a ReCount
          // method runs.
          entity.RequiredAttendanceCount = requiredAttendanceCount;
          entity.Status = (int)EntityStatus.Active;

          // Registers the fully populated entity with the manager, after the key, relations and
          // status are set.
          entity.EntityAspect.AddToManager();

          return entity;
      }

      /// <summary>
      /// Recounts the successful appointment trainings of the employee for this training.
      /// The successful trainings are provided by GetAppointmentTrainingsSuccessful().
      /// </summary>
      internal void ReCountOnAdd()
      {
          // Both the employee and the training must be real entities; because the interceptors map
          // inactive ones to the null entity, an inactive employee or training leaves the count
          // unchanged.
          if (!IsNullEntity(Employee) && !IsNullEntity(Training))
          {
              // Counts the successful appointment trainings whose Training equals this row's
              // training, matching by reference equality. Example: a successful list [A, B, A]
              // with this training A gives 2.
              var appts = Employee.GetAppointmentTrainingsSuccessful().Where(tv => tv.Training == Training).ToList();

              int count = appts.Count;
              // The property is written only on a real change, so an unchanged count does not pass
              // a set through the framework descriptor.
              if (CurrentAttendanceCount != count)
              {
                  CurrentAttendanceCount = count;
              }
          }
      }

      /// <summary>
      /// Recounts the number of successful appointment trainings this employee has had.
      /// </summary>
      internal static void ReCountOnSaveAppointmentEmployee(RelAppointmentEmployee rel)
      {
          // Takes the employee's required-count rows that point at a real training; rows whose
          // training is missing or inactive are ignored.
          var rets = rel.Employee.RelEmployeeTrainingRequiredCounts.Where(r => !IsNullEntity(r.Training)).ToList();
          // Without any such row nothing needs recounting, so the successful-attendance lookup is
          // skipped.
          if (rets.FirstOrDefault() != null)
          {
              // The employee's full list of successful appointment trainings, which is filtered
              // below to the trainings of this appointment.
              var appts = rel.Employee.GetAppointmentTrainingsSuccessful();

              // Trainings covered by the appointment, one per linked training version; the same
              // training can appear more than once if several of its versions are linked.
              var thisApptTrgs = rel.Appointment.TrainingVersions.Select(r => r.TrainingVersion.Training).ToList(); 
              // Keeps only successful attendances whose training belongs to this appointment, then
              // groups them by training so each group's size is that training's count.
              var apptTrgs = appts.Where(tv => thisApptTrgs.Contains(tv.Training)).ToList();

              var apptsGrouped = apptTrgs.GroupBy(tv => tv.Training).ToList();

              foreach (var ret in rets)
              {
                  Training theTrg = ret.Training;
                  // Rows for trainings outside this appointment keep their counts. Example: the
                  // appointment covers A and B, and the successful list is [A, A, C]. The row for
                  // A becomes 2, the row for B becomes 0, and the row for C is left as it is.
                  if (!thisApptTrgs.Contains(theTrg))
                      continue;

                  // A training with no successful attendance has no group, so its count falls back
                  // to 0 rather than keeping the old value.
                  var countgrp = apptsGrouped.FirstOrDefault(grp => grp.Key == theTrg);
                  int count = 0;
                  if (countgrp != null)
                  {
                      count = countgrp.Count();
                  }

                  // As in ReCountOnAdd, the count is assigned only when it differs from the stored
                  // value.
                  if (ret.CurrentAttendanceCount != count)
                  {
                      ret.CurrentAttendanceCount = count;
                  }
              }
          }
      }


      /// <summary>
      /// Recounts the employees' count of appointments they have successfully completed.
      /// </summary>
      internal static void ReCountOnSaveAppointmentTrainingVersion(RelAppointmentTrainingVersion rel) 
      {
          // The training of the saved relation's version; only rows for this training are
          // recounted, for every employee on the appointment.
          Training thisTrg = rel.TrainingVersion.Training;
          // Each employee linked to the appointment is handled on its own; an appointment with no
          // employees does nothing.
          var emps = rel.Appointment.Employees.Select(r => r.Employee).ToList();
          foreach (var emp in emps)
          {
              // Only rows pointing at a real training are considered; an employee without such
              // rows is skipped before the successful list is loaded.
              var rets = emp.RelEmployeeTrainingRequiredCounts.Where(r => !IsNullEntity(r.Training)).ToList();
              if (rets.FirstOrDefault() != null)
              {
                  var appts = emp.GetAppointmentTrainingsSuccessful();
                  // When an employee has no successful attendances at all, that employee's entries
                  // for this training are reset to zero.
                  if (appts != null)
                  {
                      // This runs only when GetAppointmentTrainingsSuccessful returns a list; on
                      // null the employee's rows stay unchanged. The filter keeps attendances of
                      // this one training, so the grouping yields at most one group.
                      var apptTrgs =
                          appts.Where(tv => tv.Training == thisTrg).ToList();
                      var apptsGrouped = apptTrgs.GroupBy(tv => tv.Training).ToList();

                      foreach (var ret in rets)
                      {
                          Training theTrg = ret.Training;
                          // Rows for other trainings are left alone, so saving one training
                          // version does not disturb the counts of other trainings.
                          if (theTrg != thisTrg)
                              continue;

                          // With no successful attendance of this training there is no group and
                          // the count is 0. Example: two successful attendances of this training
                          // give a group of 2, which is written if the row held a different value.
                          var countgrp = apptsGrouped.FirstOrDefault(grp => grp.Key == theTrg);
                          int count = 0;
                          if (countgrp != null)
                          {
                              count = countgrp.Count();
                          }

                          if (ret.CurrentAttendanceCount != count)
                          {
                              ret.CurrentAttendanceCount = count;
                          }
                      }
                  }
              }
          }
      }



      /*****************************************************************
       * Security methods
       *****************************************************************/

      /// <summary>
      /// Determines if the current user has rights to access this entity.
      /// </summary>
      /// <returns>true, if the user has one or more roles granting access
      /// to this entity.</returns>
      public bool CanAccess() 
      {
          // Permission is resolved for the user of the entity's own manager, against the root
          // container from GetRootContainer, which is the employee's organisation.
          AppUser user = AppUser.GetCurrentUser(EntityAspect.EntityManager);

          var container = GetRootContainer();
          var usr = user.GetSecurityPrincipal();
          // Access depends only on the CanAccess command permission for
          // ManageEmployeeRequiredTraining in that organisation.
          if (usr.HasCommandPermission(container, ManageEmployeeRequiredTraining.CommandID, CommandPermission.CanAccess))
              return true;

          return false;
      }

      /// <summary>
      /// Determines if the current user has rights to save changes made to this entity.
      /// </summary>
      /// <returns>True if this entity can be accessed and any of the containment permissions
      /// are granted to the user for this entity.</returns>
      public bool CanSaveChanges() 
      {
          AppUser user = AppUser.GetCurrentUser(EntityAspect.EntityManager);

          var container = GetRootContainer();
          var usr = user.GetSecurityPrincipal();
          // Two conditions must both hold: at least one of the Insert, Update or Delete
          // containment permissions, and then the command's CanUpdate permission. Example: a user
          // with Update containment but no CanUpdate gets false.
          if (usr.HasContainmentPermission(container, ContainmentPermission.Insert) ||
              usr.HasContainmentPermission(container, ContainmentPermission.Update) ||
              usr.HasContainmentPermission(container, ContainmentPermission.Delete))
          {
              if (usr.HasCommandPermission(container, ManageEmployeeRequiredTraining.CommandID, CommandPermission.CanUpdate))
                return true;
          }

          return false;
      }

      /// <summary>
      /// Determines if the current user has rights to view containment.
      /// </summary>
      public bool CanViewContainment() 
      {
          // All users can see containment.
          return true;
      }

      /// <summary>
      /// Get the permission set for this user and this entity.
      /// </summary>
      public AppUserPermission GetPermissionFor(AppUser user)
      {
          // Returns null for every user, so this entity supplies no permission set of its own.
          return null;
      }

      public IList<AppUserPermission> GetCommandPermissionsFor(AppUser user) 
      {
          // Looks up the command permissions stored for this user under this row's InternalId.
          return AppUserPermission.GetCommandPermissionsFor(this.EntityAspect.EntityManager, user, this.InternalId);
      }

      /// <summary>
      /// This entity adds no entity permissions to the user.
      /// </summary>
      public void OnAddEntityPermission(AppUser user, AppUserPermission aup) { }

      /// <summary>
      /// No additional initialisation is done on creation.
      /// </summary>
      public void OnCreateEntity() { }

      /// <summary>
      /// Gets the root container of this entity.
      /// </summary>
      /// <returns>The root container of this entity, which is the employee's organisation.</returns>
      public BaseEntity GetRootContainer()
      {
          // Walks from the employee to its organisation-person view and on to the organisation,
          // which CanAccess and CanSaveChanges use as the permission scope.
          return this.Employee.AsOrganisationPerson.Organisation;
      }

      /*****************************************************************
       * End of Security methods
       *****************************************************************/

      public override BaseEntity.EntityStatus GetEntityStatus()
      {
          // A plain cast with no range check, so a stored integer with no matching member still
          // comes back as an EntityStatus value.
          EntityStatus status = (EntityStatus)this.Status;
          return status;
      }

      protected override void Delete()
      {
          // Soft delete: only Status changes, so the row stays in place and is saved as a
          // modification, which OnLogAction reports as a removal.
          this.Status = (int)BaseEntity.EntityStatus.Deleted;
      }


      /*****************************************************************
       * ObdeLix web specific override methods
       *****************************************************************/

      protected override void OnLogAction(DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp)
      {
          // The framework entity state decides which audit action and message type are recorded
          // for this save.
          var state = EntityAspect.EntityState;

          switch (state)
          {
              // A new row is logged as RequiredTrainingCountAssigned, with the training details
              // added, and an assignment message is queued.
              case EntityState.Added:
                  AuditTrailLogger atl = new AuditTrailLogger(em);
                  // The action is logged under the Employee category and refers to this row, its
                  // employee and its training.
                  auAction auAct = atl.LogAction(AuditActionCategoryID.Employee, AuditActionID.RequiredTrainingCountAssigned, this, this.Employee, this.Training, user.Name, dateTimeStamp);
                  AddLogDetail(em, auAct);

                  // add NRtDW message body
                  EnqueueMessageNRtDW(new DordaDor.Core.MessageQueue.BaseProxyMessage(user.Name, dateTimeStamp, InternalId, this.GetType().Name, this.ToString(), user.UserId, "SkillConNRtDWMessageTypes.TrainingRequiredCountAssigned"));
                  break;
              case EntityState.Modified:
                  // A modified row whose Status is Deleted has gone through the soft Delete above,
                  // so it is logged and announced as a removal instead of an edit.
                  if (GetEntityStatus() == EntityStatus.Deleted)
                  {
                      AuditTrailLogger atl2 = new AuditTrailLogger(em);
                      auAction auAct2 = atl2.LogAction(AuditActionCategoryID.Employee, AuditActionID.RequiredTrainingCountRemoved, this, this.Employee, this.Training, user.Name, dateTimeStamp);
                      AddLogDetail(em, auAct2);

                      // add NRtDW message body
                      EnqueueMessageNRtDW(new DordaDor.Core.MessageQueue.BaseProxyMessage(user.Name, dateTimeStamp, InternalId, this.GetType().Name, this.ToString(), user.UserId, "SkillConNRtDWMessageTypes.TrainingRequiredCountRemoved"));
                  }
                  else // any other change
                  {
                      // Any other modification goes through OnLogDataEdited under the Employee
                      // category, and the queued message reuses the assignment message type.
                      string actionCategory = AuditActionCategoryID.Employee;
                      OnLogDataEdited(em, user, dateTimeStamp, actionCategory, null);

                      // add NRtDW message body
                      EnqueueMessageNRtDW(new DordaDor.Core.MessageQueue.BaseProxyMessage(user.Name, dateTimeStamp, InternalId, this.GetType().Name, this.ToString(), user.UserId, "SkillConNRtDWMessageTypes.TrainingRequiredCountAssigned"));
                  }
                  break;
              case EntityState.Deleted:
                  // Hard deletion is refused here; removals are expected to arrive as the Modified
                  // case once Status is Deleted.
                  throw new NotSupportedException();
          }
      }

      protected override auAction OnLogDataEdited(DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp, string actionCategory, DomainModelAuditTrail.auAction auAct)
      {
          // Every edit uses the same action id, so field-level detail comes from the audit details
          // added here and by the base class.
          string actionID = AuditActionID.RequiredTrainingCountEdited;

          AuditTrailLogger atl = new AuditTrailLogger(em);
          // Unlike the added and removed actions, this one refers to the curriculum instead of the
          // training, and then gets training details from AddLogDetail.
          var dtlsAct = atl.LogAction(actionCategory, actionID, this, this.Employee, this.Curriculum, user.Name, dateTimeStamp);
          AddLogDetail(em, dtlsAct);

          // Passes the new action to the base implementation so that it can attach further details
          // to the same action.
          return base.OnLogDataEdited(em, user, dateTimeStamp, actionCategory, dtlsAct);
      }

      private void AddLogDetail(DomainModelAuditTrailEntityManager em, auAction auAct)
      {
          // When Training reads as the null entity, for example because it became inactive, the
          // training is resolved from the original stored TrainingId value read through the
          // RelEmployeeTraining descriptor.
          var trg = Training;
          if (IsNullEntity(trg))
          {
              object trgIdObj = GetRawPropertyValue(RelEmployeeTraining.PropertyMetadata.TrainingId, EntityVersion.Original);
              if (trgIdObj != null && trgIdObj is Guid)
              {
                  trg = ResolveEntityByGuid<Training>((Guid)trgIdObj, this.EntityAspect.EntityManager);
              }
          }
          // Records the training ID as a detail, with null as the first value and the ID as the
          // second.
          auAct.AddDetail(em, RelEmployeeTraining.PathFor(ret => ret.Training.ID), null, trg.ID);
          // Adds the training version in use, formatted with title and version through the
          // Common.LiLTVersion01 resource, only when such a version exists.
          var trv = trg.VersionInUse;
          if (!IsNullEntity(trv))
          {
              auAct.AddDetail(em,
                              TrainingVersion.PathFor(v => v.Version),
                              null,
                              string.Format(Common.LiLTVersion01, trv.Title, trv.Version));
          }
      }
      /*****************************************************************
       * End of web specific override methods
       *****************************************************************/

    /// <summary>
    /// Replaces an inactive employee with the null entity.
    /// </summary>
    [AfterGet("Employee")]
    public void AfterGetAppUserPerson(IdeaBlade.EntityModel.NavigationEntityPropertyGetInterceptorArgs<RelEmployeeTrainingRequiredCount, DomainModel.Employee> arg) {
        // All three interceptors share this method name and differ only in the navigation type.
        // Each leaves a null value as null, and swaps only an existing but inactive entity for the
        // manager's null entity.
        if (arg != null && arg.Value != null && !(IsActive(arg.Value))) {
            arg.Value = this.EntityAspect.EntityManager.GetNullEntity<DomainModel.Employee>();
        }
    }

    /// <summary>
    /// Replaces an inactive training with the null entity.
    /// </summary>
    [AfterGet("Training")]
    public void AfterGetAppUserPerson(IdeaBlade.EntityModel.NavigationEntityPropertyGetInterceptorArgs<RelEmployeeTrainingRequiredCount, DomainModel.Training> arg) {
        if (arg != null && arg.Value != null && !(IsActive(arg.Value)))
        {
            arg.Value = this.EntityAspect.EntityManager.GetNullEntity<DomainModel.Training>();
        }
    }

    /// <summary>
    /// Replaces an inactive curriculum with the null entity.
    /// </summary>
    [AfterGet("Curriculum")]
    public void AfterGetAppUserPerson(IdeaBlade.EntityModel.NavigationEntityPropertyGetInterceptorArgs<RelEmployeeTrainingRequiredCount, DomainModel.Curriculum> arg)
    {
        // A detached entity has no manager to supply a null entity, so the curriculum value is
        // returned unchanged.
        if(this.EntityAspect.EntityManager == null)
            return;

        if (arg != null && arg.Value != null && !(IsActive(arg.Value)))
        {
            arg.Value = this.EntityAspect.EntityManager.GetNullEntity<DomainModel.Curriculum>();
        }
    }

    protected override void BeforeSave() 
    {
        Trace.WriteLine(string.Format("{0} {1}", this.GetType().ToString(), "BeforeSave"));
        // A required count of zero or less marks the row for deletion just before saving. Example:
        // setting RequiredAttendanceCount to 0 and saving leads to a delete through
        // EntityAspect.Delete.
        if(RequiredAttendanceCount <= 0)
            EntityAspect.Delete();
    }

    #region PropertyMetadata
    /// <summary>
    /// Static descriptors that every property getter and setter uses; each name string must match
    /// its property and its EntityPropertyNames constant.
    /// </summary>
    public class PropertyMetadata {
      public static readonly DataEntityProperty<RelEmployeeTrainingRequiredCount, System.Guid> InternalId = new DataEntityProperty<RelEmployeeTrainingRequiredCount, System.Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<RelEmployeeTrainingRequiredCount, System.Guid?> EmployeeId = new DataEntityProperty<RelEmployeeTrainingRequiredCount, System.Guid?>("EmployeeId", true, false, ConcurrencyStrategy.None, false, "Employee", true);
      public static readonly DataEntityProperty<RelEmployeeTrainingRequiredCount, System.Guid?> TrainingId = new DataEntityProperty<RelEmployeeTrainingRequiredCount, System.Guid?>("TrainingId", true, false, ConcurrencyStrategy.None, false, "Training", true);
      public static readonly DataEntityProperty<RelEmployeeTrainingRequiredCount, System.Guid?> CurriculumId = new DataEntityProperty<RelEmployeeTrainingRequiredCount, System.Guid?>("CurriculumId", true, false, ConcurrencyStrategy.None, false, "Curriculum", true);
      public static readonly DataEntityProperty<RelEmployeeTrainingRequiredCount, System.Int32> RequiredAttendanceCount = new DataEntityProperty<RelEmployeeTrainingRequiredCount, System.Int32>("RequiredAttendanceCount", false, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<RelEmployeeTrainingRequiredCount, System.Int32> CurrentAttendanceCount = new DataEntityProperty<RelEmployeeTrainingRequiredCount, System.Int32>("CurrentAttendanceCount", false, false, ConcurrencyStrategy.None, false, null, true);
      /// <summary>
      /// The only descriptor built with ConcurrencyStrategy.AutoIncrement, which matches the
      /// attribute on RowVersion.
      /// </summary>
      public static readonly DataEntityProperty<RelEmployeeTrainingRequiredCount, System.Int32> RowVersion = new DataEntityProperty<RelEmployeeTrainingRequiredCount, System.Int32>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
      public static readonly DataEntityProperty<RelEmployeeTrainingRequiredCount, System.Int32> Status = new DataEntityProperty<RelEmployeeTrainingRequiredCount, System.Int32>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<RelEmployeeTrainingRequiredCount, System.String> CreatedBy = new DataEntityProperty<RelEmployeeTrainingRequiredCount, System.String>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<RelEmployeeTrainingRequiredCount, System.DateTime?> CreatedOn = new DataEntityProperty<RelEmployeeTrainingRequiredCount, System.DateTime?>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<RelEmployeeTrainingRequiredCount, System.String> LastModifiedBy = new DataEntityProperty<RelEmployeeTrainingRequiredCount, System.String>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<RelEmployeeTrainingRequiredCount, System.DateTime?> LastModifiedOn = new DataEntityProperty<RelEmployeeTrainingRequiredCount, System.DateTime?>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<RelEmployeeTrainingRequiredCount, System.String> CreatedByEmployee = new DataEntityProperty<RelEmployeeTrainingRequiredCount, System.String>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<RelEmployeeTrainingRequiredCount, System.String> LastModifiedByEmployee = new DataEntityProperty<RelEmployeeTrainingRequiredCount, System.String>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
      /// <summary>
      /// Navigation descriptors tie each relation to its named foreign-key association, queried in
      /// the ToRole2 direction.
      /// </summary>
      public static readonly NavigationScalarEntityProperty<RelEmployeeTrainingRequiredCount, DomainModel.Curriculum> Curriculum = new NavigationScalarEntityProperty<RelEmployeeTrainingRequiredCount, DomainModel.Curriculum>("Curriculum", true, "FK_RelEmployeeTrainingRequiredCount_Curriculum", QueryDirection.ToRole2, true);
      public static readonly NavigationScalarEntityProperty<RelEmployeeTrainingRequiredCount, DomainModel.Employee> Employee = new NavigationScalarEntityProperty<RelEmployeeTrainingRequiredCount, DomainModel.Employee>("Employee", true, "FK_RelEmployeeTrainingRequiredCount_Employees", QueryDirection.ToRole2, true);
      public static readonly NavigationScalarEntityProperty<RelEmployeeTrainingRequiredCount, DomainModel.Training> Training = new NavigationScalarEntityProperty<RelEmployeeTrainingRequiredCount, DomainModel.Training>("Training", true, "FK_RelEmployeeTrainingRequiredCount_Trainings", QueryDirection.ToRole2, true);
    }
    #endregion

    #region EntityPropertyNames
    /// <summary>
    /// String constants for every property name, extending the base Entity names, for code that
    /// refers to properties by name.
    /// </summary>
    public class EntityPropertyNames : Entity.EntityPropertyNames {
      public const String InternalId = "InternalId";
      public const String EmployeeId = "EmployeeId";
      public const String TrainingId = "TrainingId";
      public const String CurriculumId = "CurriculumId";
      public const String RequiredAttendanceCount = "RequiredAttendanceCount";
      public const String CurrentAttendanceCount = "CurrentAttendanceCount";
      public const String RowVersion = "RowVersion";
      public const String Status = "Status";
      public const String CreatedBy = "CreatedBy";
      public const String CreatedOn = "CreatedOn";
      public const String LastModifiedBy = "LastModifiedBy";
      public const String LastModifiedOn = "LastModifiedOn";
      public const String CreatedByEmployee = "CreatedByEmployee";
      public const String LastModifiedByEmployee = "LastModifiedByEmployee";
      public const String Curriculum = "Curriculum";
      public const String Employee = "Employee";
      public const String Training = "Training";
    }
    #endregion

  }
}
