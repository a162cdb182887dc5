using System;
using System.Threading;

namespace DordaDor.Core.Retryer
{
    /// <summary>
    /// Work that may fail for a while (e.g. a row not yet visible) and can be tried again.
    /// </summary>
    public interface IRetryable
    {
        /// <summary>
        /// Tries the work once; true when it succeeded.
        /// </summary>
        bool Attempt();

        /// <summary>
        /// Called after a failed attempt, before the next one.
        /// </summary>
        void Recover();
    }

    /// <summary>
    /// Attempts the work until it succeeds or the retries are used up. Between two attempts it
    /// recovers and waits; every wait is longer than the one before by the increment.
    /// [Serializable] because messages that travel serialized hold one.
    /// </summary>
    [Serializable]
    public class SimpleRetryer
    {
        private readonly IRetryable m_Retryable;
        private readonly int m_MaxNumberRetry;
        private readonly int m_RetryWaitTime;
        private readonly int m_WaitTimeIncrement;
        private string m_RetryerErrorMessage = string.Empty;

        public SimpleRetryer(IRetryable retryable)
            : this(retryable, 3, 1000, 1000)
        {
        }

        /// <param name="retryable">the work</param>
        /// <param name="maxNumberRetry">attempts after the first one</param>
        /// <param name="retryWaitTime">milliseconds to wait before the first retry</param>
        /// <param name="waitTimeIncrement">milliseconds added to the wait before each further retry</param>
        public SimpleRetryer(IRetryable retryable, int maxNumberRetry, int retryWaitTime, int waitTimeIncrement)
        {
            if (retryable == null)
            {
                throw new ArgumentNullException("retryable");
            }
            m_Retryable = retryable;
            m_MaxNumberRetry = Math.Max(0, maxNumberRetry);
            m_RetryWaitTime = Math.Max(0, retryWaitTime);
            m_WaitTimeIncrement = Math.Max(0, waitTimeIncrement);
        }

        /// <summary>
        /// Why the last Perform failed; empty after a success.
        /// </summary>
        public string RetryerErrorMessage
        {
            get { return m_RetryerErrorMessage; }
        }

        /// <summary>
        /// True as soon as an attempt succeeds; false when every attempt failed. An exception
        /// thrown by an attempt counts as a failure and its text goes into RetryerErrorMessage.
        /// </summary>
        public bool Perform()
        {
            m_RetryerErrorMessage = string.Empty;
            string lastError = string.Empty;
            int wait = m_RetryWaitTime;

            for (int attempt = 0; attempt <= m_MaxNumberRetry; attempt++)
            {
                if (attempt > 0)
                {
                    try
                    {
                        m_Retryable.Recover();
                    }
                    catch (Exception ex)
                    {
                        lastError = Utils.ConstructErrorInfo(ex);
                    }
                    if (wait > 0)
                    {
                        Thread.Sleep(wait);
                    }
                    wait += m_WaitTimeIncrement;
                }

                try
                {
                    if (m_Retryable.Attempt())
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    lastError = Utils.ConstructErrorInfo(ex);
                }
            }

            m_RetryerErrorMessage = string.Format("{0}: no success after {1} attempt(s).", m_Retryable.GetType().Name, m_MaxNumberRetry + 1);
            if (!string.IsNullOrEmpty(lastError))
            {
                m_RetryerErrorMessage += " " + lastError;
            }
            return false;
        }
    }
}
