using System.Text;
using DordaDor.Core;
using DordaDor.Core.Collections;
using DomainModel;

namespace DomainModel
{
    /// <summary>
    /// Base for validators that check a desired version time range; subclasses implement
    /// DoValidateRange and append messages to ErrBuilder.
    /// </summary>
    public abstract class VersionTimeRangeValidatorBase
    {
        private DordaDor.Core.TimeRange m_ReferenceRange;
        private StringBuilder m_ErrBuilder;
        private DomainModelEntityManager m_EntityManager;


        /// <summary>
        /// Validates the range.
        /// </summary>
        /// <returns></returns>
        protected abstract bool DoValidateRange();

        /// <summary>
        /// Gets the error message.
        /// </summary>
        /// <value>The error message.</value>
        public string ErrorMessage
        {
            get
            {
                // Returns string.Empty rather than null when no messages were recorded.
                if (m_ErrBuilder.Length == 0)
                {
                    return string.Empty;
                }
                return m_ErrBuilder.ToString();
            }
        }


        /// <summary>
        /// Gets or sets the err builder.
        /// </summary>
        /// <value>The err builder.</value>
        protected StringBuilder ErrBuilder
        {
            // The builder is settable, so a subclass that assigns null would make ErrorMessage
            // throw.
            get { return m_ErrBuilder; }
            set { m_ErrBuilder = value; }
        }


        /// <summary>
        /// Gets the reference range.
        /// </summary>
        /// <value>The reference range.</value>
        protected DordaDor.Core.TimeRange ReferenceRange
        {
            get
            {
                return m_ReferenceRange;
            }
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="VersionTimeRangeValidatorBase"/> class.
        /// </summary>
        /// <param name="desiredRange">The desired range.</param>
        /// <param name="entityManager">The entity manager.</param>
        public VersionTimeRangeValidatorBase(DordaDor.Core.TimeRange desiredRange, DomainModelEntityManager entityManager)
        {
            // The builder is created here so ErrorMessage can be read before any validation has
            // run.
            m_ReferenceRange = desiredRange;
            m_ErrBuilder = new StringBuilder();
            m_EntityManager = entityManager;
        }


        /// <summary>
        /// Valids this instance.
        /// </summary>
        /// <returns></returns>
        public bool Valid()
        {
            // Each call reruns the subclass check, and messages are not cleared between calls, so
            // they can build up.
            return DoValidateRange();
        }


        /// <summary>
        /// Beyonds the min max.
        /// </summary>
        /// <param name="newRange">The new range.</param>
        /// <param name="minMaxRange">The min max range.</param>
        /// <returns></returns>
        protected bool BeyondMinMax(DordaDor.Core.TimeRange newRange, DordaDor.Core.TimeRange minMaxRange)
        {
            // True when newRange covers minMaxRange completely, boundaries included; for example 1
            // Jan to 31 Dec covers 1 Mar to 1 Jun.
            if (newRange.StartsOnOrBefore(minMaxRange.Start) && newRange.EndsOnOrAfter(minMaxRange.End))
            {
                return true;
            }
            return false;
        }
    }
}
