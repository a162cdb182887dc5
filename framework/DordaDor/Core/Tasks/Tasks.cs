using System;
using System.Diagnostics;
using System.Threading;

namespace DordaDor.Core.Tasks
{
    public interface ITask
    {
        void Execute();

        void Terminate();
    }

    /// <summary>
    /// Runs a task on a thread of the thread pool. An exception of the task ends the task and is
    /// written to the trace; the task is then told to terminate.
    /// </summary>
    public class ThreadedPoolTask
    {
        private readonly ITask m_Task;

        public ThreadedPoolTask(ITask task)
        {
            if (task == null)
            {
                throw new ArgumentNullException("task");
            }
            m_Task = task;
        }

        public void StartTask()
        {
            ThreadPool.QueueUserWorkItem(Run);
        }

        private void Run(object state)
        {
            try
            {
                m_Task.Execute();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("{0} failed: {1}", m_Task.GetType().Name, Utils.ConstructErrorInfo(ex)));
                try
                {
                    m_Task.Terminate();
                }
                catch (Exception terminateEx)
                {
                    Trace.WriteLine(Utils.ConstructErrorInfo(terminateEx));
                }
            }
        }
    }
}
