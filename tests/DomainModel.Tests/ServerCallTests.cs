/*
 * Calls server-side code named by assembly-qualified type and method strings. InvokeServerMethod
 * returns the configured message processor type and false for integrated security, and throws a
 * SkillConException when mails are sent. A subscriber registered with EntityServer receives the
 * greeting pushed by a started service.
 */
using System;
using System.IO;
using System.Threading;
using DomainModel;
using DordaDor.SkillCon;
using IdeaBlade.EntityModel;
using Xunit;

namespace DomainModel.Tests
{
    public class ServerCallTests
    {
        [Fact]
        public void ServerInfoIsAnsweredThroughInvokeServerMethod()
        {
            Db.Reset();
            DomainModelEntityManager em = Db.Login();
            // Type and method are plain strings, so a rename only shows up when the call runs.
            Assert.Equal("DordaDor.Core.MessageProcessing.PseudoMessageProcessor",
                em.InvokeServerMethod("DomainModel.EntityHelpers.ServerInfoServices,DomainModel", "GetMessageProcessorType"));
            // No LoginManagerAD assembly is deployed beside the program.
            Assert.Equal(false, em.InvokeServerMethod("DomainModel.EntityHelpers.ServerInfoServices,DomainModel", "GetIntegratedSecurity"));
        }

        [Fact]
        public void SendMailsStopsAtTheMissingAsposeLicence()
        {
            Db.Reset();
            DomainModelEntityManager em = Db.Login();
            // The call fails with a file-access message.
            SkillConException refused = Assert.Throws<SkillConException>(() =>
                em.InvokeServerMethod("DomainModel.ServerSideProcessing,DomainModel", "SendMails", new MemoryStream()));
            Assert.Equal("Selected file does not exist or cannot be accessed at the moment", refused.Message);
        }

        [Fact]
        public void HelloServicePushesToItsSubscriber()
        {
            Guid key = Guid.NewGuid();
            object[] received = null;
            ManualResetEventSlim arrived = new ManualResetEventSlim();
            // The handler is registered under key before StartPushService runs. It stores the data
            // and sets the event the test waits on for up to eight seconds.
            EntityServer.SubscribePush(key, data => { received = data; arrived.Set(); });
            EntityServer.StartPushService("DomainModel.PushNotification.HelloNotifier,DomainModel", "HelloService", key);
            Assert.True(arrived.Wait(TimeSpan.FromSeconds(8)));
            Assert.Equal(new object[] { "Hello, moin moin!" }, received);
        }
    }
}
