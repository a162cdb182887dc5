/*
 * Checks a desired time range, held by the base class as ReferenceRange, against every existing
 * version of a Training. The constructor copies the container's versions into a list.
 * DoValidateRange sorts that list by EffectiveFrom and runs three checks in a fixed order,
 * returning false at the first that fails. Each failing check replaces ErrBuilder with a new
 * StringBuilder, so the text afterwards describes only the check that failed. An empty or missing
 * version list passes without any check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DordaDor.Core;
using IdeaBlade.EntityModel;
using DomainModel.Resources;



namespace DomainModel
{
    public class VersionTimeRangeValidatorTraining : VersionTimeRangeValidatorBase
    {
        /// <summary>
        /// Copied when the validator is built, so versions added to the Training later are not
        /// seen.
        /// </summary>
        private IList<TrainingVersion> m_Versions;

        protected IList<TrainingVersion> Versions
        {
            get { return m_Versions; }
        }

        public VersionTimeRangeValidatorTraining(TimeRange desiredRange, Training container, DomainModelEntityManager entityManager)
            : base(desiredRange, entityManager)
        {
            m_Versions = container.TrainingVersions.ToList();
        }

        protected override bool DoValidateRange()
        {
            // This guard has to come first: BeyondMinMax reads Effectivity from FirstOrDefault and
            // LastOrDefault, which return null on an empty list.
            if (Versions == null || Versions.Count == 0)
                return true;

            // The later checks rely on this order, since they treat list position as time order.
            var sortedExisting = Versions.OrderBy(tv => tv.EffectiveFrom);
            IList<TrainingVersion> versions = sortedExisting.ToList();

            // The checks run in this order: the overall span, then the range's end and start
            // dates, then gaps between versions. Only the first failure is reported.
            if (BeyondMinMax(ReferenceRange, versions))
                return false;

            if (Conflicts(versions))
                return false;

            if (ConflictsInGap(versions))
                return false;

            return true;
        }

        /// <summary>
        /// Builds one span from the earliest-starting version's Effectivity.Start to the
        /// latest-starting version's Effectivity.End and passes it to the two-range overload. For
        /// example, versions covering days 1–10 and 11–20 give a span of days 1–20.
        /// </summary>
        private bool BeyondMinMax(TimeRange range, IList<TrainingVersion> versions)
        {
            var start = range.Start;
            var end = range.End;

            var firstVersion = versions.FirstOrDefault();
            var lastVersion = versions.LastOrDefault();
            var firstLastRange = new TimeRange(firstVersion.Effectivity.Start, lastVersion.Effectivity.End);

            if (BeyondMinMax(range, firstLastRange))
            {
                ErrBuilder = new StringBuilder();
                ErrBuilder.AppendLine(string.Format(ErrorMessages.SE_TimeRange0IsBeyondOrEqualsTheTotalTimeRangeOfAllExistingVersions, ReferenceRange.ToString()));
                ErrBuilder.AppendLine(string.Format(ErrorMessages.SE_FirstVersionStartsOn0AndTheLastVersionEndsOn1, firstVersion.Effectivity.Start.ToString(DateTimeHelper.ShortDateFormat), lastVersion.Effectivity.End.ToString(DateTimeHelper.ShortDateFormat)));
                return true;
            }
            return false;
        }

        /// <summary>
        /// The end date is tested before the start date, so when both fall inside existing
        /// versions, only the end conflict is reported.
        /// </summary>
        private bool Conflicts(IList<TrainingVersion> versions)
        {
            var start = ReferenceRange.Start;
            var end = ReferenceRange.End;

            // Where is deferred, so this query runs once for FirstOrDefault and again for the
            // foreach that lists every version containing the end date.
            var conflictingVersions = versions.Where(v => v.Effectivity.Includes(end));
            var firstConflictingVersion = conflictingVersions.FirstOrDefault();
            if (firstConflictingVersion != null)
            {
                ErrBuilder = new StringBuilder();
                ErrBuilder.AppendLine(string.Format(ErrorMessages.SE_EndDateOfTimeRange0ConflictsWithExistingVersions, ReferenceRange.ToString()));
                foreach (var conflVersion in conflictingVersions)
                {
                    ErrBuilder.AppendLine(conflVersion.ToString());
                }
                return true;
            }

            // This is reached only when no version contains the end date.
            conflictingVersions = versions.Where(v => v.Effectivity.Includes(start));
            firstConflictingVersion = conflictingVersions.FirstOrDefault();
            if (firstConflictingVersion != null)
            {
                ErrBuilder = new StringBuilder();
                ErrBuilder.AppendLine(string.Format(ErrorMessages.SE_StartDateOfTimeRange0ConflictsWithExistingVersions, ReferenceRange.ToString()));
                foreach (var conflVersion in conflictingVersions)
                {
                    ErrBuilder.AppendLine(conflVersion.ToString());
                }
                return true;
            }
            return false;
        }

        private bool ConflictsInGap(IList<TrainingVersion> versions)
        {
            // The walk starts at the version holding the range start, or at the earliest version
            // if none holds it. It then checks the range against each version that is followed by
            // a gap, and against the last version.
            var first = versions.Where(v => v.Effectivity.Includes(ReferenceRange.Start));
            var firstVersion = first.FirstOrDefault();
            if (firstVersion == null)
                firstVersion = versions.FirstOrDefault();

            // If the starting version's end date equals the date of Defines.MaxDate, no gap check
            // is made and the method returns false.
            if (!firstVersion.Effectivity.End.Date.Equals(Defines.MaxDate.Date))
            {
                var currentVersion = firstVersion;
                var helper = new VersionHelper();
                var nextVersion = helper.GetNext(currentVersion, versions);
                if (nextVersion != null)
                {
                    do
                    {
                        // A version is tested against the range only when HasGap reports a gap
                        // between it and its successor.
                        if (helper.HasGap(currentVersion.Effectivity, nextVersion.Effectivity))
                        {
                            if (BeyondMinMax(ReferenceRange, currentVersion.Effectivity))
                            {
                                ErrBuilder = new StringBuilder();
                                ErrBuilder.AppendLine(string.Format(ErrorMessages.SE_TimeRange0IsBeyondTheTimeRangeExistingVersion1, ReferenceRange.ToString(), currentVersion.ToString()));
                                return true;
                            }
                        }
                        // GetNext takes the place of an index walk; the loop ends when it returns
                        // null for the last version.
                        currentVersion = nextVersion;
                        nextVersion = helper.GetNext(currentVersion, versions);
                    }
                    while (nextVersion != null);
                }
                // The final version is always tested here, whether or not a gap comes before it.
                if (BeyondMinMax(ReferenceRange, currentVersion.Effectivity))
                {
                    ErrBuilder = new StringBuilder();
                    ErrBuilder.AppendLine(string.Format(ErrorMessages.SE_TimeRange0IsBeyondTheTimeRangeExistingVersion1, ReferenceRange.ToString(), currentVersion.ToString()));
                    return true;
                }
            }
            return false;
        }
    }
}
