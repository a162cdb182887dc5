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
    /// The versions of something and the ones in effect now. The current versions are worked out
    /// on first use and kept until Reset.
    /// </summary>
    public abstract class BaseVersionable<T> where T : class
    {
        private IList<T> m_Currents;

        /// <summary>
        /// The versions in effect now, in the order GetVersions gives them.
        /// </summary>
        public IList<T> Currents
        {
            get
            {
                if (m_Currents == null)
                {
                    GetSimulatedDate();
                    DateTime now = DateTime.Now;
                    m_Currents = GetVersions()
                        .Where(v => v != null && GetVersionEffectivity(v).Includes(now))
                        .ToList();
                }
                return m_Currents;
            }
        }

        /// <summary>
        /// The version in effect now that started last, or null when none is.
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

        protected abstract void GetSimulatedDate();
    }
}
