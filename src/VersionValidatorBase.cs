using System.Text;
using DordaDor.Core;
using IdeaBlade.EntityModel;

namespace DomainModel
{
    /// <summary>
    /// base class for validating a version for the version to be saved or created in the database
    /// contains a reference of the time range to check the version filtering mechanisms
    /// </summary>
    public abstract class VersionValidatorBase
    {
        /// <summary>
        /// Holds a copy of the effectivity range, so later changes to the caller's object do not
        /// affect validation.
        /// </summary>
        private TimeRange m_ReferenceRange;
        private StringBuilder m_ErrBuilder;
        private EntityManager m_EntityManager;

        /// <summary>
        /// external error string that is linked with the string builder
        /// </summary>
        public StringBuilder ErrBuilder
        {
            get { return m_ErrBuilder; }
            set { m_ErrBuilder = value; }
        }

        /// <summary>
        /// reference time range that is used to clean up (disready banks and crew) order schedules
        /// </summary>
        protected TimeRange ReferenceRange
        {
            get { return m_ReferenceRange; }
        }

        protected EntityManager EntityManager
        {
            get { return m_EntityManager; }
            set { m_EntityManager = value; }
        }

        

        public VersionValidatorBase(DordaDor.Core.TimeRange effectivity, EntityManager entityManager)
        {
            // Copies the start and end into a new range; a null effectivity throws here.
            m_ReferenceRange = new TimeRange(effectivity.Start, effectivity.End);
            m_ErrBuilder = new StringBuilder();
            m_EntityManager = entityManager;
        }

        /// <summary>
        /// method checks if the new timerange extends an existing constraint timerange, this can be a version timerange or a bank schedule
        /// timerange
        /// </summary>
        /// <param name="newRange">newRange - the new range given by the view</param>
        /// <param name="minMaxRange">minMaxRange - the range against which a newRange's range limit is checked</param>
        /// <returns>true if the new range covers the whole min/max range</returns>
        protected bool BeyondMinMax(TimeRange newRange, TimeRange minMaxRange)
        {
            //if the range to be checked starts on or before the minimum range start AND extends or exceeds the minmax range beyond its end
            //we are scanning long enough to cover the range under examination
            if
                (
                newRange.StartsOnOrBefore(minMaxRange.Start)
                && newRange.EndsOnOrAfter(minMaxRange.End)
                )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// validation between a new version and an existing version
        /// </summary>
        public abstract void Validate();
    }
}
