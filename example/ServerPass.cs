using System;
using System.Collections.Generic;
using System.IO;
using DomainModel;
using DomainModel.MessageProcessing;
using DomainModel.MessageTypes;
using DordaDor.Core;
using DordaDor.Core.MessageQueue;
using DordaDor.ThirdParty.IdeaBlade;
using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Security;

namespace SkillCon.Example
{
    /// <summary>
    /// What the DevForce server and its services do for the domain model, and no more: load the
    /// database, run the queued messages and the notification runs on the queue, start the push service.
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

        /// <summary>One pass: the queued messages (unless messages run inside the saves), then the notification runs on the queue.</summary>
        public static void RunOnce(TextWriter log)
        {
            DomainModelEntityManager em = EntityManagerEventHandler.GetEntityManager();
            em.AuthenticationContext = Authenticator.Instance.Login(new SysLoginCredential());
            try
            {
                ExecuteQueuedMessages(em, log);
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
    }
}
