/*
 * Sends a fixed greeting to the subscribers of one notification service key every five seconds,
 * from a server-callable method that never returns.
 */
using System;
using System.Threading;
using IdeaBlade.EntityModel;
using DordaDor.Core;
using System.Diagnostics;

namespace DomainModel.PushNotification
{
    public class HelloNotifier
    {
        private static Guid __serviceKey;
        private static INotificationManager __notificationManager;
        private static DomainModelEntityManager __entityManager;

        /// <summary>
        /// Stores its arguments in static fields, so a later call also replaces the values used by
        /// any loop already running; the loop below never exits.
        /// </summary>
        [AllowRpc]
        public static void HelloService(Guid serviceKey, INotificationManager notificationManager, EntityManager entityManager)
        {
            __serviceKey = serviceKey;
            __notificationManager = notificationManager;
            __entityManager = new DomainModelEntityManager(entityManager, null);

            while (true)
            {
                Thread.Sleep(5000); // sleep 5 seconds
                Hello(); // notify subscribers
            }
        }

        private static void Hello()
        {
            try
            {
                __notificationManager.Send(__serviceKey, "Hello, moin moin!");
            }
            catch (Exception ex)
            {
                // Send failures are only traced, so the loop keeps running.
                Trace.WriteLine(ex);
            }
        }

    }
}
