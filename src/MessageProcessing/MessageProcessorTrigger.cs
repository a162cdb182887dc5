/*
 * Pokes a remote message-processing service over net.tcp so that it pulls messages, without
 * blocking the caller. PullTrigger hands this object to a ThreadedPoolTask as its work item, and
 * Execute, the ITask entry point, builds a fresh WCF client from the stored address. PerformAction
 * then sends one Poke and either closes or aborts that client. Errors from client creation and
 * from the poke are written to InternalLogger and not rethrown. An empty address yields no client,
 * so the trigger then does nothing.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;
using DordaDor.Core.Container;
using DordaDor.Core.Logger;
using DordaDor.Core.Tasks;
using DordaDor.Core.MessageTrigger;

namespace DomainModel.MessageProcessing
{
    /// <summary>
    /// MessageProcessorTrigger calls the server process to pull messages. It uses ThreadPool to poke the message server.
    /// </summary>
    public class MessageProcessorTrigger : BaseMessageTrigger, ITask
    {
        private IpcMessageProcessorClient m_MessageProcessorClient;
        /// <summary>
        /// Kept so that each Execute can build its own client, because a WCF client that has been
        /// closed or aborted cannot be opened again.
        /// </summary>
        private string m_RemoteServiceAddress = String.Empty;

        public MessageProcessorTrigger(string remoteServiceAddress)
        {
            m_RemoteServiceAddress = remoteServiceAddress;
            m_MessageProcessorClient = CreateIpcServiceClient(remoteServiceAddress);
        }

        #region Overrides

        public override void PullTrigger()
        {
            AsyncPullTrigger();
        }

        #endregion

        #region Trigger patterns

        //Starts a work item thread from the thread pool and execute PerformAction() method
        public void AsyncPullTrigger()
        {
            // This object is the task handed to the pool; each pull creates a new work item.
            ThreadedPoolTask workItem = new ThreadedPoolTask(this);
            workItem.StartTask();
        }

        #endregion


        #region ITask Members

        public void Execute()
        {
            // A new client is made for each run because PerformAction closes or aborts the one it
            // is given.
            IpcMessageProcessorClient client = CreateIpcServiceClient(m_RemoteServiceAddress);
            PerformAction(client);
        }

        public void Terminate()
        {
        }

        #endregion

        #region Helper methods

        private IpcMessageProcessorClient CreateIpcServiceClient(string remoteServiceAddress)
        {
            // A null or empty address returns null, which PerformAction treats as nothing to do.
            if (String.IsNullOrEmpty(remoteServiceAddress))
            {
                return null;
            }
            IpcMessageProcessorClient client = null;
            try
            {
                // A malformed address makes new Uri throw; the catch logs it and the method
                // returns null.
                Uri addressUri = new Uri(remoteServiceAddress);
                EndpointAddress endpointAddress = new System.ServiceModel.EndpointAddress(addressUri);
                Binding binding = new System.ServiceModel.NetTcpBinding();
                client = new IpcMessageProcessorClient(binding, endpointAddress);
            }
            catch (Exception ex)
            {
                InternalLogger.Instance().Log(ex.Message, LogSeverity.Error);
                //Write to log for debuging purpose
                string strStackTrace = ex.StackTrace;
                // Extra sections are appended only when an inner exception exists; they describe
                // the outer exception, whose ToString also includes the inner one.
                if (ex.InnerException != null)
                {
                    strStackTrace += "Message\r\n" + ex.Message.ToString() + "\r\n\r\n";
                    strStackTrace += "Source\r\n" + ex.Source + "\r\n\r\n";
                    strStackTrace += "Target site\r\n" + ex.TargetSite.ToString() + "\r\n\r\n";
                    strStackTrace += "Stack trace\r\n" + ex.StackTrace + "\r\n\r\n";
                    strStackTrace += "ToString()\r\n\r\n" + ex.ToString();
                }
                if (!String.IsNullOrEmpty(strStackTrace))
                {
                    InternalLogger.Instance().Log(strStackTrace, LogSeverity.Error);
                }
            }
            return client;
        }

        private void PerformAction(IpcMessageProcessorClient ipcProxy)
        {
            // Null means the address was empty or client creation failed.
            if (ipcProxy == null)
            {
                return;
            }
            // success is set only after Close returns, so a failure in either Poke or Close leads
            // to Abort in finally, which drops the channel without a graceful close that could
            // throw again.
            bool success = false;
            try
            {
                ipcProxy.Poke();
                // # Attempt to close client if poke is successful
                ipcProxy.Close();
                success = true;
            }
            catch (CommunicationException ce)
            {
                InternalLogger.Instance().Log(ce.Message, LogSeverity.Error);
                //Write to log for debuging purpose
                string strStackTrace = ce.StackTrace;
                if (ce.InnerException != null)
                {
                    strStackTrace += "Message\r\n" + ce.Message.ToString() + "\r\n\r\n";
                    strStackTrace += "Source\r\n" + ce.Source + "\r\n\r\n";
                    strStackTrace += "Target site\r\n" + ce.TargetSite.ToString() + "\r\n\r\n";
                    strStackTrace += "Stack trace\r\n" + ce.StackTrace + "\r\n\r\n";
                    strStackTrace += "ToString()\r\n\r\n" + ce.ToString();
                }
                if (!String.IsNullOrEmpty(strStackTrace))
                {
                    InternalLogger.Instance().Log(strStackTrace, LogSeverity.Error);
                }
            }
            catch (Exception e)
            {
                InternalLogger.Instance().Log(e.Message, LogSeverity.Error);
                //Write to log for debuging purpose
                string strStackTrace = e.StackTrace;
                if (e.InnerException != null)
                {
                    strStackTrace += "Message\r\n" + e.Message.ToString() + "\r\n\r\n";
                    strStackTrace += "Source\r\n" + e.Source + "\r\n\r\n";
                    strStackTrace += "Target site\r\n" + e.TargetSite.ToString() + "\r\n\r\n";
                    strStackTrace += "Stack trace\r\n" + e.StackTrace + "\r\n\r\n";
                    strStackTrace += "ToString()\r\n\r\n" + e.ToString();
                }
                if (!String.IsNullOrEmpty(strStackTrace))
                {
                    InternalLogger.Instance().Log(strStackTrace, LogSeverity.Error);
                }
            }
            finally
            {
                if (!success)
                {
                    ipcProxy.Abort();
                }
            }
        }

        #endregion
    }
}
