/*
 * Queued message that takes a RelAppointmentTrainingVersion id and gives each employee booked on
 * the linked appointment a dwTrainingAttendance for that training version, refreshing its dates,
 * status and success flag. DoExecute loads the link, retrying through SimpleRetryer if it is
 * absent. It then checks that the link names both an appointment and a training version, loads the
 * active appointment and its active employee links, and updates one attendance per employee. A
 * missing piece appends an error and ends the run without throwing. The run ends as the
 * appointment message does: synchronous callers get exceptions and AttendancesProcessed, while
 * asynchronous runs commit and send follow-up messages through UpdateRegister.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using IdeaBlade.EntityModel;

using DordaDor.SkillCon;
using DordaDor.ThirdParty.IdeaBlade;
using DordaDor.ThirdParty;
using DordaDor.Core.Retryer;
using DordaDor.Core.MessageQueue;
using DordaDor.Core;

namespace DomainModel.MessageTypes
{
  [Serializable]
  public class UpdateTrainingAttendanceTrainingVersion : BaseEntityMessageExecutable, IRetryable
  {
    /// <summary>
    /// Not serialized, so a queued copy reloads the link from EntityId through GetEntity.
    /// </summary>
    [NonSerialized()]
    private RelAppointmentTrainingVersion m_Entity;

    [NonSerialized()]
    private IList<dwTrainingAttendance> m_AttendancesProcessed = new List<dwTrainingAttendance>();

    /// <summary>
    /// At the end of a synchronous DoExecute, set to a copy of the attendances that received a
    /// status.
    /// </summary>
    public IList<dwTrainingAttendance> AttendancesProcessed
    {
      get { return m_AttendancesProcessed; }
    }


    public UpdateTrainingAttendanceTrainingVersion(string userName,
                                                   DateTime timeStamp,
                                                   Guid entityId,
                                                   string entityType,
                                                   string entityDescription,
                                                   MessageExecutionStrategy executionStrategy,
                                                   Guid appUserId)
      : base(userName, timeStamp, entityId, entityType, entityDescription, executionStrategy, appUserId)
    {
    }
    #region IBaseEntityMessageExecutable Members
    public override string GetTypeName()
    {
      return this.GetType().Name;
    }

    public override string ToString()
    {
      return string.Format("{0}, {1}, {2}", base.ToString(), this.EntityId, this.EntityType);
    }

    protected override void DoExecute()
    {
      string msg = string.Empty;

      DomainModelEntityManager dem = this.DomainEntityManager;
      // App specific; pretty useful - easy to access :p//
      AppHelperEntityManager sem = new AppHelperEntityManager(dem);
      // Only attendances whose employee link has a status are added here. The finally block reads
      // the list on every exit path, including each early return below.
      IList<dwTrainingAttendance> attendances = new List<dwTrainingAttendance>();

      try
      {
        Guid entId = this.EntityId;

        if (!GetEntity())
        {
          // Passing this gives the retryer the Attempt and Recover hooks, so each retry runs the
          // lookup again and refreshes m_Entity.
          SimpleRetryer sr = new SimpleRetryer(this, 5, 2000, 2000);
          bool attemptSucceeded = sr.Perform();

          // If the retries fail, a synchronous run with a retryer message throws MessageException;
          // all other cases return after recording any message.
          if (!attemptSucceeded || this.m_Entity.IsNullEntity())
          {
            if (!string.IsNullOrEmpty(sr.RetryerErrorMessage))
            {
              this.AppendErrorInfo(sr.RetryerErrorMessage);
              if (ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                throw (new MessageException(sr.RetryerErrorMessage));
            }
            return;
          }
        }

        // Both foreign keys are nullable. A link missing either one is reported and skipped
        // without an exception, even in the synchronous strategy.
        if (!m_Entity.AppointmentId.HasValue)
        {
          msg = string.Format("Message[{0}] ignored. Entity [{1}] has no AppointmentId.", this.TypeName, this.EntityId);
          AppendErrorInfo(msg);
          return;
        }
        if (!m_Entity.TrainingVersionId.HasValue)
        {
          msg = string.Format("Message[{0}] ignored. Entity [{1}] has no TrainingVersionId.", this.TypeName, this.EntityId);
          AppendErrorInfo(msg);
          return;
        }

        Guid apptId = m_Entity.AppointmentId.Value;
        Guid trgVerId = m_Entity.TrainingVersionId.Value;
        IList<RelAppointmentEmployee> appRelsEmp = new List<RelAppointmentEmployee>();
        // The appointment must also be Active, so an inactive appointment is reported the same way
        // as a missing one.
        Appointment appt = DomainEntityManager.GetQuery<Appointment>()
                                              .Where(a => a.Status == (int)DordaDor.Core.Status.Active)
                                              .Where(a => a.InternalId.Equals(apptId))
                                              .FirstOrDefault();

        if (appt.IsNullEntity())
        {
          msg = string.Format("Message[{0}] ignored. Entity [{1}] cannot get Appointment entity.", this.TypeName, this.EntityId);
          AppendErrorInfo(msg);
          return;
        }

        AppendFormattedDescription(@"Updating dwTrainingAttendance for Employees in Appointment dated {0}...{1}",
                                   new object[] { appt.StartDateTime.ToString(s_StandardDateTimeFormat), appt.EndDateTime.ToString(s_StandardDateTimeFormat) });

        // Filters through the Appointment navigation property and leaves out inactive employee
        // links; an empty result ends the run.
        appRelsEmp = DomainEntityManager.GetQuery<RelAppointmentEmployee>()
                                        .Where(rel => rel.Status == (int)DordaDor.Core.Status.Active)
                                        .Where(rel => rel.Appointment.InternalId.Equals(apptId))
                                        .ToList();
        if (appRelsEmp.FirstOrDefault() == null)
        {
          msg = string.Format("Message[{0}] ignored. Entity [{1}] Appointment has no Employee.", this.TypeName, this.EntityId);
          AppendErrorInfo(msg);
          return;
        }

        foreach (RelAppointmentEmployee relAppEmp in appRelsEmp)
        {
          // Links with no EmployeeId are passed over without an error entry.
          if (relAppEmp.EmployeeId.HasValue)
          {
            // This call is made before the status check below, so it also runs for links that are
            // then reported and left out of the list.
            dwTrainingAttendance attendance = dwTrainingAttendance.GetOrCreateByAppointmentEmployeeTrainingVersion(DomainEntityManager, appt.InternalId, relAppEmp.EmployeeId.Value, trgVerId);
            if (!relAppEmp.AppointmentStatusId.HasValue)
            {
              msg = string.Format(@"Appointment Employee [{0}] has no AppointmentStatus.", relAppEmp.EmployeeId.ToString());
              AppendErrorInfo(msg);
            }
            else
            {
              attendance.AppointmentStart = appt.StartDateTime;
              attendance.AppointmentEnd = appt.EndDateTime;
              attendance.AppointmentStatusTypeId = relAppEmp.AppointmentStatusId;
              // The cast cannot fail because HasValue was checked above. If no status type is
              // found, AppointmentSuccessful keeps its earlier value.
              AppointmentStatusType appStatType = AppointmentStatusType.GetById(DomainEntityManager, (Guid)relAppEmp.AppointmentStatusId);
              if (!appStatType.IsNullEntity())
              {
                attendance.AppointmentSuccessful = appStatType.IsSuccessful;
              }

              attendances.Add(attendance);
            }
          }
        }

        // The count covers all active employee links, not the updated attendances. For example,
        // with 3 links of which one lacks a status, this reports 3 while attendances holds 2.
        AppendFormattedDescription(@"Updated dwTrainingAttendance for {0} Employees in Appointment dated {1}...{2}",
                                   new object[] { appRelsEmp.Count.ToString(), appt.StartDateTime.ToString(s_StandardDateTimeFormat), appt.EndDateTime.ToString(s_StandardDateTimeFormat) });
      }
      catch (EntityManagerSaveException esex)
      {
        // Synchronous callers get the original exception. Asynchronous runs record it and fall
        // through to finally, so attendances updated before the failure still reach
        // CommitAndCleanup and UpdateRegister.
        if (ExecutionStrategy == MessageExecutionStrategy.Synchronous)
          throw;

        string errInfo = Utils.ConstructErrorInfo(esex);
        if (!string.IsNullOrEmpty(errInfo))
          this.AppendErrorInfo(errInfo);
      }
      catch (EntityServerException sex)
      {
        if (ExecutionStrategy == MessageExecutionStrategy.Synchronous)
          throw;

        string errInfo = Utils.ConstructErrorInfo(sex);
        if (!string.IsNullOrEmpty(errInfo))
          this.AppendErrorInfo(errInfo);
      }
      catch (Exception ex)
      {
        if (ExecutionStrategy == MessageExecutionStrategy.Synchronous)
          throw;

        string errInfo = Utils.ConstructErrorInfo(ex);
        if (!string.IsNullOrEmpty(errInfo))
          this.AppendErrorInfo(errInfo);
      }
      finally
      {
        // Asynchronous runs commit and then raise follow-up messages. Synchronous runs only expose
        // a copy of the list, so later changes to the local list do not reach the caller.
        if (ExecutionStrategy != MessageExecutionStrategy.Synchronous)
        {
          this.CommitAndCleanup(sem);
          UpdateRegister(attendances);
        }
        else
        {
          m_AttendancesProcessed = new List<dwTrainingAttendance>(attendances);
        }

        sem = null;
      }
    }

    #endregion

    #region IRetryable Members

    /// <summary>
    /// Attempt reports whether the active link is now found; Recover appends the standard message
    /// saying the message is ignored.
    /// </summary>
    public bool Attempt()
    {
      return GetEntity();
    }

    public void Recover()
    {
      RecoverGetEntity();
    }
    #endregion

    private bool GetEntity()
    {
      Guid entId = this.EntityId;
      DomainModelEntityManager dem = this.DomainEntityManager;
      this.m_Entity = dem.GetQuery<RelAppointmentTrainingVersion>().Where(e => e.InternalId.Equals(entId) && e.Status == (int)DordaDor.Core.Status.Active).FirstOrDefault();
      if (this.m_Entity.IsNullEntity())
        return false;

      return true;
    }

    private void RecoverGetEntity()
    {
      string errInfo = string.Format("Message[{0}] ignored. Cannot get Entity by Guid [{1}]. The entity is either deleted or does not exist.", this.TypeName, this.EntityId);
      this.AppendErrorInfo(errInfo);
    }

    private void UpdateRegister(IList<dwTrainingAttendance> attendances)
    {
      // Returns at once for synchronous runs or an empty list; DoExecute also calls it only for
      // asynchronous runs.
      if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous || (attendances == null || attendances.FirstOrDefault() == null))
        return;

      AppUser appUser = GetAppUser();
      DateTime eventDateTime = SysConfig.GetCurrentDate(this.DomainEntityManager);
      // Every follow-up message gets the description of the link rather than of the attendance; it
      // is empty if m_Entity is null.
      string entDescription = this.m_Entity != null ? this.m_Entity.ToString() : "";

      foreach (dwTrainingAttendance attd in attendances)
      {
        // For each attendance, RegisterLSTTrainingAttendance and then ResetEmployeeTrainingTDB run
        // at once on the shared entity manager. For example, 2 attendances lead to 4 Execute calls
        // in that order.
        BaseEntityMessageExecutable be = new RegisterLSTTrainingAttendance(appUser.Name, eventDateTime, attd.InternalId, attd.GetType().Name, entDescription, this.ExecutionStrategy, appUser.InternalId);
        be.DomainEntityManager = this.DomainEntityManager;
        be.Execute();
        be = new ResetEmployeeTrainingTDB(appUser.Name, eventDateTime, attd.InternalId, attd.GetType().Name, entDescription, this.ExecutionStrategy, appUser.InternalId);
        be.DomainEntityManager = this.DomainEntityManager;
        be.Execute();
      }
    }

  }
}
