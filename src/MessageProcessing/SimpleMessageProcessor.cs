/*
 * Runs messages at once instead of storing them. Enqueue ignores anything that is not a
 * BaseEntityMessageExecutable. Synchronous messages execute on the calling thread with this
 * processor's entity manager. Asynchronous ones go to a ThreadedPoolTask with a manager obtained
 * from EntityManagerEventHandler.GetEntityManager. Nothing is kept, so Dequeue returns null and
 * Count returns zero.
 */
using IdeaBlade.EntityModel;
using DordaDor.Core.Security;
using DordaDor.Core.MessageQueue;
using DomainModel.MessageTypes;
using DordaDor.Core.Tasks;

namespace DomainModel.MessageProcessing
{
    public class SimpleMessageProcessor : IMessageQueue
    {
        private DomainModelEntityManager m_EM;

        #region Constructors

        public SimpleMessageProcessor(DomainModelEntityManager em)
        {
            m_EM = em;
        }

        #endregion        

        #region IMessageQueue

        public void Enqueue<T>(T msgBody, string username) where T : BaseMessage
        {
            if (!(msgBody is BaseEntityMessageExecutable))
                return;

            BaseEntityMessageExecutable msg = msgBody as BaseEntityMessageExecutable;

            // A strategy value that matches neither case leaves the message unexecuted and the
            // call returns quietly.
            switch (msg.ExecutionStrategy)
            {
                case BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous:
                {
                    msg.DomainEntityManager = m_EM;

                    // Execute the message
                    msg.Execute();
                }
                break;

                case BaseEntityMessageExecutable.MessageExecutionStrategy.Asynchronous:
                {
                    msg.DomainEntityManager = EntityManagerEventHandler.GetEntityManager(m_EM);

                    ThreadedPoolTask task = new ThreadedPoolTask(msg);
                    task.StartTask();
                }
                break;
            }

        }
        public BaseMessage Dequeue()
        {
            return null;
        }

        public int Count()
        {
            return 0;
        }

        #endregion

    }
}
