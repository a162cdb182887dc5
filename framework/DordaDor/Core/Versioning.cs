using System;
using System.Collections.Generic;
using System.Linq;

namespace DordaDor.Core
{
    /// <summary>
    /// Proposes the time range of a new version; subclasses do the work in DoCalculate.
    /// </summary>
    public abstract class BaseVersionCalculator
    {
        public TimeRange Calculate()
        {
            return DoCalculate();
        }

        protected abstract TimeRange DoCalculate();
    }

    /// <summary>
    /// The versions of something and the ones in effect at CurrentDateTime (unless set: now).
    /// The current versions are worked out on first use and kept until Reset or until
    /// CurrentDateTime is set.
    /// </summary>
    public abstract class BaseVersionable<T> where T : class
    {
        private IList<T> m_Currents;
        private DateTime? m_CurrentDateTime;

        /// <summary>
        /// The point in time the current versions are those of; now unless set.
        /// </summary>
        public DateTime CurrentDateTime
        {
            get { return m_CurrentDateTime.HasValue ? m_CurrentDateTime.Value : DateTime.Now; }
            set
            {
                m_CurrentDateTime = value;
                m_Currents = null;
            }
        }

        /// <summary>
        /// The versions in effect at CurrentDateTime, in the order GetVersions gives them.
        /// </summary>
        public IList<T> Currents
        {
            get
            {
                if (m_Currents == null)
                {
                    GetSimulatedDate();
                    DateTime at = CurrentDateTime;
                    m_Currents = GetVersions()
                        .Where(v => v != null && GetVersionEffectivity(v).Includes(at))
                        .ToList();
                }
                return m_Currents;
            }
        }

        /// <summary>
        /// The version in effect at CurrentDateTime that started last, or null when none is.
        /// </summary>
        public T Current
        {
            get
            {
                return Currents.OrderByDescending(v => GetVersionEffectivity(v).Start).FirstOrDefault();
            }
        }

        /// <summary>
        /// Forgets the current versions, so they are worked out again on the next read.
        /// </summary>
        public void Reset()
        {
            m_Currents = null;
        }

        protected abstract IList<T> GetVersions();

        protected abstract TimeRange GetVersionEffectivity(T version);

        /// <summary>
        /// Called before the current versions are worked out; a subclass may set CurrentDateTime
        /// to the system's (possibly simulated) date here.
        /// </summary>
        protected abstract void GetSimulatedDate();
    }
}
