/*
 * Queued message that takes an Appointment id and copies that appointment's start and end onto
 * every dwTrainingAttendance linked to it. DoExecute loads the active appointment, retrying
 * through SimpleRetryer if the first query finds nothing, and then updates the attendances. In the
 * synchronous strategy, exceptions are rethrown and the updated attendances are exposed through
 * AttendancesProcessed. Otherwise, errors are appended to the message's error info, changes go
 * through CommitAndCleanup, and UpdateRegister raises follow-up messages for each attendance.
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
  public class UpdateTrainingAttendanceAppointment : BaseEntityMessageExecutable, IRetryable
  {
    /// <summary>
    /// Not serialized, so a queued copy carries only EntityId and reloads the appointment through
    /// GetEntity.
    /// </summary>
    [NonSerialized()]
    private Appointment m_Entity;

    [NonSerialized()]
    private IList<dwTrainingAttendance> m_AttendancesProcessed = new List<dwTrainingAttendance>();

    public IList<dwTrainingAttendance> AttendancesProcessed
    {
      get { return m_AttendancesProcessed; }
    }

    public UpdateTrainingAttendanceAppointment(string userName,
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
      // The finally block reads this list on every exit path, so it is created before the try
      // block; it stays empty when the lookup fails.
      IList<dwTrainingAttendance> attendances = new List<dwTrainingAttendance>();

      try
      {
        Guid entId = this.EntityId;

        if (!GetEntity())
        {
          // The retryer receives this object as its IRetryable, so each retry runs Attempt, which
          // queries again and refreshes m_Entity.
          SimpleRetryer sr = new SimpleRetryer(this, 5, 2000, 2000);
          bool attemptSucceeded = sr.Perform();

          // A missing appointment ends the run. Only a synchronous run that has a retryer error
          // message throws; in every other case the run just returns after recording any message.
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
        // EntityId is the appointment id here. This loop only sets fields and makes no save;
        // asynchronous runs pass the changes to CommitAndCleanup in finally.
        IList<dwTrainingAttendance> atts = dwTrainingAttendance.GetAllByAppointment(DomainEntityManager, entId);
        foreach (dwTrainingAttendance att in atts)
        {
          att.AppointmentStart = m_Entity.StartDateTime;
          att.AppointmentEnd = m_Entity.EndDateTime;
          attendances.Add(att);
        }
      }
      catch (EntityManagerSaveException esex)
      {
        // Each catch rethrows for synchronous callers, so they see the original exception.
        // Asynchronous runs record the error and continue to finally.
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
        // Asynchronous runs call CommitAndCleanup before raising follow-up messages. Synchronous
        // runs skip both and only copy the list into AttendancesProcessed.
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
    /// Attempt reports whether the active appointment is now found; Recover records why the message
    /// is ignored.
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
      // An appointment with any Status other than Active is treated as missing.
      this.m_Entity = dem.GetQuery<Appointment>().Where(e => e.InternalId.Equals(entId) && e.Status == (int)DordaDor.Core.Status.Active).FirstOrDefault();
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
      // Returns at once for synchronous runs and for an empty list. With N attendances it runs 2N
      // messages in sequence, all on the same entity manager and with this message's strategy.
      if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous || (attendances == null || attendances.FirstOrDefault() == null))
        return;

      AppUser appUser = GetAppUser();
      DateTime eventDateTime = SysConfig.GetCurrentDate(this.DomainEntityManager);
      string entDescription = this.m_Entity != null ? this.m_Entity.ToString() : "";

      foreach (dwTrainingAttendance attd in attendances)
      {
        // For each attendance, RegisterLSTTrainingAttendance runs before ResetEmployeeTrainingTDB.
        // Both are stamped with the app user and the configured current date, not with this
        // message's timestamp.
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
