/*
 * Checks a desired time range for a new training version against the training's existing versions
 * and reports the first problem found as text in ErrorMessage. Valid sorts the versions by
 * EffectiveFrom and runs three checks in order: the range against the span of all versions, its
 * end or start falling inside an existing version, and a span test against versions that border a
 * gap. Each failing check replaces the message builder, so ErrorMessage holds only that check's
 * text.
 */
using DomainModel.Resources;
using DordaDor.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DomainModel
{
    /// <summary>
    /// Validates time range of new versions
    /// </summary>
    [Obsolete]
    public class VersionTimeRangeValidator
    {
        #region fields

        private TimeRange m_ReferenceRange;
        private IList<TrainingVersion> m_Versions;
        private StringBuilder m_ErrBuilder;
        private DomainModelEntityManager m_EntityManager;
        
        #endregion

        #region accessors

        /// <summary>
        /// Empty while no check has failed.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                if (m_ErrBuilder.Length == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return m_ErrBuilder.ToString();
                }
            }
        }

        protected StringBuilder ErrBuilder
        {
            get { return m_ErrBuilder; }
            set { m_ErrBuilder = value; }
        }

        protected IList<TrainingVersion> Versions
        {
            get { return m_Versions; }
        }

        protected TimeRange ReferenceRange
        {
            get { return m_ReferenceRange; }
        }
        #endregion

        #region constructor
        public VersionTimeRangeValidator(TimeRange desiredRange, Training training, DomainModelEntityManager entityManager)
        {
            this.m_ReferenceRange = desiredRange;
            // Takes a list copy of the training's versions at construction, so versions added to
            // the training later are not seen by Valid.
            m_Versions = training.TrainingVersions.ToList();
            m_ErrBuilder = new StringBuilder();
            this.m_EntityManager = entityManager;
        }

        #endregion

        #region methods

        public bool Valid()
        {
            return DoValidateRange();
        }
        
        protected bool DoValidateRange()
        {
            // No existing versions means any range is accepted; every later check relies on the
            // list being non-empty.
            if (Versions == null || Versions.Count == 0)
            {
                return true;
            }

            IOrderedEnumerable<TrainingVersion> sorted = Versions.OrderBy(tv => tv.EffectiveFrom);
            IList<TrainingVersion> versions = sorted.ToList();

            // Order matters: each check returns at its first finding, so later checks run only
            // when earlier ones pass.
            if (BeyondMinMax(ReferenceRange, versions))
            {
                return false;
            }

            if (Conflicts(versions))
            {
                return false;
            }

            if (ConflictsInGap(versions))
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// The span runs from the first version's start to the last version's end in start order;
        /// for example, versions from 1 Jan to 30 Jun and from 1 Jul to 31 Dec give 1 Jan to 31
        /// Dec.
        /// </summary>
        private bool BeyondMinMax(TimeRange range, IList<TrainingVersion> versions)
        {
            DateTime rangeStart = range.Start;
            DateTime rangeEnd = range.End;

            TrainingVersion first = versions.FirstOrDefault();
            TrainingVersion last = versions.LastOrDefault();
            TimeRange minMax = new TimeRange(first.Effectivity.Start, last.Effectivity.End);

            // Check if excellente(s) aren't entirly creating a new version
            if (BeyondMinMax(range, minMax))
            {
                ErrBuilder = new StringBuilder();
                ErrBuilder.AppendLine(
                    string.Format(ErrorMessages.SE_TimeRange0IsBeyondOrEqualsTheTotalTimeRangeOfAllExistingVersions, 
                    ReferenceRange.ToString()));
                ErrBuilder.AppendLine(
                    string.Format(ErrorMessages.SE_FirstVersionStartsOn0AndTheLastVersionEndsOn1, 
                    first.Effectivity.Start.ToString(DateTimeHelper.ShortDateFormat),
                    last.Effectivity.End.ToString(DateTimeHelper.ShortDateFormat)));
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when the new range starts on or before and ends on or after the other range, per
        /// TimeRange's own comparisons; it writes no message, so callers do.
        /// </summary>
        private bool BeyondMinMax(TimeRange newRange, TimeRange minMaxRange)
        {
            if (newRange.StartsOnOrBefore(minMaxRange.Start) && newRange.EndsOnOrAfter(minMaxRange.End))
            {
                return true;
            }
            return false;
        }

        private bool Conflicts(IList<TrainingVersion> versions)
        {
            DateTime start = ReferenceRange.Start;
            DateTime end = ReferenceRange.End;

            // The end date is checked first; when both ends fall inside versions, only the end
            // conflict is reported, listing every version that contains the end.
            IEnumerable<TrainingVersion> endConflict = versions.Where(v => v.Effectivity.Includes(end));
            TrainingVersion endConflictVersion = endConflict.FirstOrDefault();
            if (endConflictVersion != null)
            {
                ErrBuilder = new StringBuilder();
                ErrBuilder.AppendLine(
                    string.Format(ErrorMessages.SE_EndDateOfTimeRange0ConflictsWithExistingVersions,
                    ReferenceRange.ToString()));
                foreach (TrainingVersion v in endConflict)
                {
                    ErrBuilder.AppendLine(v.ToString());
                }
                return true;
            }

            IEnumerable<TrainingVersion> startConflict = versions.Where(v => v.Effectivity.Includes(start));
            TrainingVersion startConflictVersion = startConflict.FirstOrDefault();
            if (startConflictVersion != null)
            {
                ErrBuilder = new StringBuilder();
                ErrBuilder.AppendLine(
                    string.Format(ErrorMessages.SE_StartDateOfTimeRange0ConflictsWithExistingVersions,
                    ReferenceRange.ToString()));
                foreach (TrainingVersion v in startConflict)
                {
                    ErrBuilder.AppendLine(v.ToString());
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Walks forward from the version containing the desired start, or from the earliest
        /// version when none does, using VersionHelper to find each next version.
        /// </summary>
        private bool ConflictsInGap(IList<TrainingVersion> versions)
        {
            // Get the first version
            IEnumerable<TrainingVersion> conflicts = versions.Where(v => v.Effectivity.Includes(ReferenceRange.Start));
            TrainingVersion startConflict = conflicts.FirstOrDefault();
            if (startConflict == null)
            {
                startConflict = versions.FirstOrDefault();
            }

            TrainingVersion current;
            VersionHelper helper;
            TrainingVersion next;

            // A starting version that runs to the maximum date has nothing after it to walk, so
            // the check passes.
            if (startConflict.Effectivity.End.Date != DordaDor.Core.Defines.MaxDate.Date)
            {
                current = startConflict;
                helper = new VersionHelper();
                next = helper.GetNextVersion(current, versions);

                // With no next version, the loop and the final check are skipped, so a single
                // bounded version never fails here.
                if (next != null)
                {
                    // Loop through training versions
                    do
                    {
                        // Only versions followed by a gap are tested against the desired range;
                        // adjoining ones are passed over.
                        if (helper.HasGap(current, next))
                        {
                            // Desired time range is in gap?
                            if (BeyondMinMax(ReferenceRange, current.Effectivity))
                            {
                                ErrBuilder = new StringBuilder();
                                ErrBuilder.AppendLine(
                                    string.Format(ErrorMessages.SE_TimeRange0IsBeyondTheTimeRangeExistingVersion1,
                                    ReferenceRange.ToString(), current.ToString()));
                                return true;
                            }
                        }
                        current = next;
                        next = helper.GetNextVersion(current, versions);
                    } while (next != null);

                    // The last version reached has no successor and is tested whether or not a gap
                    // precedes it.
                    if (BeyondMinMax(ReferenceRange, current.Effectivity))
                    {
                        ErrBuilder = new StringBuilder();
                        ErrBuilder.AppendLine(
                            string.Format(ErrorMessages.SE_TimeRange0IsBeyondTheTimeRangeExistingVersion1,
                            ReferenceRange.ToString(), current.ToString()));
                        return true;
                    }
                }

            }
            return false;
        }

        #endregion
    }
}
