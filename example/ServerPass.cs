using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DomainModel;
using DomainModel.Fetchers;
using DomainModel.Logger;
using DomainModel.MessageProcessing;
using DomainModel.MessageTypes;
using DordaDor.Core;
using DordaDor.Core.MessageQueue;
using DordaDor.Security;
using DordaDor.ThirdParty.IdeaBlade;
using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Security;

namespace SkillCon.Example
{
    /// <summary>
    /// What the DevForce server and its services do for the domain model, and no more: load the
    /// database, run the queued messages, the daily upkeep and warehouse run and the notification runs on
    /// the queue, start the push service.
    /// </summary>
    public static class ServerPass
    {
        public static readonly Guid PushServiceKey = new Guid("5b1d6f0e-3c2a-4f7d-9a55-2f0c4be1a001");

        /// <summary>Registers the database's procedures and loads the default rows and the given rows files into the data source.</summary>
        public static void LoadDatabase(TextWriter log, params string[] rowsFiles)
        {
            DomainModel.Database.Procedures.Register();
            EntityServer.LoadRows(Path.Combine(AppContext.BaseDirectory, "Database", "DefaultRows.json"));
            log.WriteLine("Loaded the default rows.");
            foreach (string file in rowsFiles)
            {
                EntityServer.LoadRows(file);
                log.WriteLine("Loaded the rows of " + file + ".");
            }
        }

        /// <summary>Starts HelloNotifier's push service; what it sends is written to the log.</summary>
        public static void StartPushService(TextWriter log)
        {
            EntityServer.SubscribePush(PushServiceKey, data => log.WriteLine("Push: " + string.Join(", ", data)));
            EntityServer.StartPushService("DomainModel.PushNotification.HelloNotifier,DomainModel", "HelloService", PushServiceKey);
            log.WriteLine("Started the push service.");
        }

        /// <summary>
        /// One pass: the queued messages (unless messages run inside the saves), the daily upkeep and
        /// warehouse run (when the last due-trainings run is not from the current date), then the
        /// notification runs on the queue.
        /// </summary>
        public static void RunOnce(TextWriter log)
        {
            DomainModelEntityManager em = EntityManagerEventHandler.GetEntityManager();
            em.AuthenticationContext = Authenticator.Instance.Login(new SysLoginCredential());
            try
            {
                ExecuteQueuedMessages(em, log);
                dwProcessCompleted last = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid);
                if (last == null || last.CompletedOn.Value.Date != SysConfig.GetCurrentDate(em).Date)
                {
                    ExecuteDailyUpkeep(em, log);
                    RunWarehouse(em, log);
                }
                foreach (NotificationRun run in NotificationRun.GetNotificationOnQueue(em))
                {
                    int processed;
                    int sent = run.ExecuteOneByOne(out processed);
                    log.WriteLine(string.Format("Notification run '{0}': {1} processed, {2} sent.", run, processed, sent));
                }
            }
            finally
            {
                Authenticator.Instance.Logout(em.AuthenticationContext);
            }
        }

        /// <summary>
        /// Dequeues each message that is ready and executes it; Execute logs in as the message's user.
        /// A message ends Processed, or Failed with its error info.
        /// </summary>
        private static void ExecuteQueuedMessages(DomainModelEntityManager em, TextWriter log)
        {
            if (MessageProcessorFactory.Instance().IsCreatingPseudos()) return;
            IMessageQueueEx queue = MessageProcessorFactory.Instance().CreateMessageProcessor(em);
            BaseMessage message;
            while ((message = queue.Peek(MessageState.InProgress)) != null)
            {
                BaseEntityMessageExecutable executable = message as BaseEntityMessageExecutable;
                try
                {
                    executable.DomainEntityManager = EntityManagerEventHandler.GetEntityManager();
                    executable.Execute();
                    log.WriteLine("Executed message " + message.GetTypeName() + ".");
                }
                catch (Exception e)
                {
                    message.AppendErrorInfo(Utils.ConstructErrorInfo(e));
                    log.WriteLine("Message " + message.GetTypeName() + " failed: " + e.Message);
                }
                queue.Remove(message);
                em.SaveChanges();
            }
        }

        /// <summary>
        /// The day's upkeep messages, executed synchronously as the saves execute theirs: trainings expire
        /// by their expiry date, trainings and curricula take the versions in effect on the current date.
        /// </summary>
        private static void ExecuteDailyUpkeep(DomainModelEntityManager em, TextWriter log)
        {
            UserIdentity user = new AppHelperEntityManager(em).GetUserIdentity();
            DateTime today = SysConfig.GetCurrentDate(em);
            BaseEntityMessageExecutable.MessageExecutionStrategy synchronous = BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous;
            foreach (BaseEntityMessageExecutable message in new BaseEntityMessageExecutable[] {
                new UpdateAllTrainingsStatusByExpiry(user.Name, today, Guid.Empty, typeof(Training).Name, null, null, em, synchronous, user.UserId),
                new UpdateAllTrainingsVersionInUse(user.Name, today, Guid.Empty, typeof(Training).Name, null, null, em, synchronous, user.UserId),
                new UpdateAllCurriculumsCurrent(user.Name, today, Guid.Empty, typeof(Curriculum).Name, null, null, em, synchronous, user.UserId) })
            {
                message.Execute();
                log.WriteLine("Executed message " + message.GetTypeName() + ".");
            }
        }

        /// <summary>
        /// What the warehouse's calculator does: the program's due and required trainings of everyone
        /// (over the latest-successful register) and latest attendances, saved as finished runs, then the
        /// statistics of the due-trainings run. Prints the counts; returns the due-trainings run.
        /// </summary>
        public static dwProcessCompleted RunWarehouse(DomainModelEntityManager em, TextWriter log)
        {
            IList<EmployeeTrainingsData> required;
            IList<EmployeeTrainingsData> dues = new DueTrainings(em, new ProgressSender(), dwRegisterLatestSuccessfulTraining.GetAllLightAsDict(em)).FetchAll(out required);
            IList<EmployeeTrainingsData> latest = new DataCatalogue(em).GetLatestAttendances(null, null, null, null);
            dwProcessCompleted run = dwProcessCompleted.Create(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid, dwProcessCompleted.ProcessTypeDueTrainingsName);
            dwProcessCompleted latestRun = dwProcessCompleted.Create(em, dwProcessCompleted.ProcessTypeLatestSuccessfulForAllTrainingsGuid, dwProcessCompleted.ProcessTypeLatestSuccessfulForAllTrainingsName);
            foreach (EmployeeTrainingsData data in dues)
            {
                dwDueTraining row;
                data.ConvertTo(em, out row);
                row.ProcessCompleted = run;
                row.EntityAspect.AddToManager();
            }
            foreach (EmployeeTrainingsData data in required)
            {
                dwRequiredTraining row;
                data.ConvertTo(em, out row);
                row.ProcessCompleted = run;
                row.EntityAspect.AddToManager();
            }
            foreach (EmployeeTrainingsData data in latest)
            {
                dwLatestSuccessfulTraining row;
                data.ConvertTo(em, out row);
                row.ProcessCompleted = latestRun;
                row.EntityAspect.AddToManager();
            }
            run.CompletedOn = latestRun.CompletedOn = DateTime.Now;
            EntityManagerWrapper.SaveChanges(em);
            int statistics = ComputeStatistics(em, run);
            log.WriteLine(string.Format("Warehouse run: {0} due, {1} required and {2} latest successful trainings, {3} statistics.", dues.Count, required.Count, latest.Count, statistics));
            return run;
        }

        /// <summary>The calculator's statistics runs of a due-trainings run (linked to it), with the statistics they store; gives their count.</summary>
        private static int ComputeStatistics(DomainModelEntityManager em, dwProcessCompleted run)
        {
            int count = em.dwComputeTrainingStatisticsByHeadOveralls(run.InternalId).Count()
                + em.dwComputeTrainingStatisticsByHeadAndOrganisations(run.InternalId).Count()
                + em.dwComputeTrainingStatisticsByOrganisation(run.InternalId).Count()
                + em.dwComputeTrainingStatisticsBySupervisorOveralls(run.InternalId).Count()
                + em.dwComputeTrainingStatisticsBySupervisorAndOrganisations(run.InternalId).Count()
                + em.dwComputeEmployeeStatisticsByHeadOveralls(run.InternalId).Count()
                + em.dwComputeEmployeeStatisticsByHeadAndOrganisations(run.InternalId).Count()
                + em.dwComputeEmployeeStatisticsBySupervisorOveralls(run.InternalId).Count()
                + em.dwComputeEmployeeStatisticsBySupervisorAndOrganisations(run.InternalId).Count();
            foreach (var type in new[] { Tuple.Create(dwProcessCompleted.StatisticsTrainingComputationGuid, dwProcessCompleted.StatisticsTrainingComputationName),
                Tuple.Create(dwProcessCompleted.StatisticsEmployeeComputationGuid, dwProcessCompleted.StatisticsEmployeeComputationName) })
            {
                dwProcessCompleted statisticsRun = dwProcessCompleted.Create(em, type.Item1, type.Item2);
                statisticsRun.LinkId = run.InternalId;
                statisticsRun.CompletedOn = DateTime.Now;
            }
            EntityManagerWrapper.SaveChanges(em);
            return count;
        }
    }
}
