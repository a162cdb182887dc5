/*
 * Checks whether a desired time range fits among the existing versions of a curriculum, and writes
 * the reason for any rejection into the base class's ErrBuilder. The constructor takes a snapshot
 * of the curriculum's versions. DoValidateRange sorts them by EffectiveFrom and runs three checks
 * in order, stopping at the first one that fails. The checks compare the range with the span of
 * all versions, with the versions that contain its start or end, and with the gaps between
 * consecutive versions. Each failing check replaces ErrBuilder with a new builder, so only the
 * latest message is kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using IdeaBlade.EntityModel;
using DordaDor.Core;
using DordaDor.SkillCon;

namespace DomainModel
{
    public class VersionTimeRangeValidatorCurriculum : VersionTimeRangeValidatorBase
    {
        #region Properties

        private IList<CurriculumVersion> m_Versions;
        protected IList<CurriculumVersion> Versions
        {
            get
            {
                return m_Versions;
            }
        }

        #endregion

        #region Constructors

        public VersionTimeRangeValidatorCurriculum(TimeRange desiredRange, Curriculum container, DomainModelEntityManager entityManager)
            : base(desiredRange, entityManager)
        {
            // ToList copies the collection at construction, so versions added to the curriculum
            // afterwards are not checked.
            m_Versions = container.CurriculumVersions.ToList<CurriculumVersion>();
        }

        #endregion

        #region Validation

        /// <summary>
        /// Returns true when the range is acceptable. A null or empty version list passes without
        /// any check.
        /// </summary>
        protected override bool DoValidateRange()
        {
            if (this.Versions == null || this.Versions.Count == 0)
            {
                return true;
            }

            // The sort order matters: BeyondMinMax treats the first and last items as the earliest
            // and latest, and ConflictsInGap falls back to the first item.
            var sorted = this.Versions.OrderBy(tv => tv.EffectiveFrom);
            var list = sorted.ToList<CurriculumVersion>();

            if (BeyondMinMax(ReferenceRange, list))
            {
                return false;
            }

            if (Conflicts(list))
            {
                return false;
            }

            if (ConflictsInGap(list))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The total span runs from the start of the earliest-starting version to the end of the
        /// latest-starting one. Example: versions running day 1 to 10 and day 11 onward to the
        /// maximum date give a span from day 1 to that maximum. The base comparison then decides
        /// whether the range lies beyond it.
        /// </summary>
        private bool BeyondMinMax(TimeRange range, IList<CurriculumVersion> versions)
        {
            DateTime start = range.Start;
            DateTime end = range.End;

            CurriculumVersion first = versions.FirstOrDefault();
            CurriculumVersion last = versions.LastOrDefault();

            TimeRange total = new TimeRange(first.Effectivity.Start, last.Effectivity.End);

            if (base.BeyondMinMax(range, total))
            {
                ErrBuilder = new StringBuilder();
                ErrBuilder.AppendLine(String.Format(Resources.ErrorMessages.SE_TimeRange0IsBeyondOrEqualsTheTotalTimeRangeOfAllExistingVersions, ReferenceRange.ToString()));
                ErrBuilder.AppendLine(String.Format(Resources.ErrorMessages.SE_FirstVersionStartsOn0AndTheLastVersionEndsOn1, 
                                                   first.Effectivity.Start.ToString(DateTimeHelper.ShortDateFormat), 
                                                   last.Effectivity.End.ToString(DateTimeHelper.ShortDateFormat)));
                return true;
            }
            return false;
        }

        /// <summary>
        /// The end date is checked before the start date. If both conflict, only the end-date
        /// message and the versions that include the end are reported.
        /// </summary>
        private bool Conflicts(IList<CurriculumVersion> versions)
        {
            DateTime start = ReferenceRange.Start;
            DateTime end = ReferenceRange.End;

            IEnumerable<CurriculumVersion> collection = versions.Where(v => v.Effectivity.Includes(end));
            CurriculumVersion first = collection.FirstOrDefault();
            if (first != null)
            {
                ErrBuilder = new StringBuilder();
                ErrBuilder.AppendLine(String.Format(Resources.ErrorMessages.SE_EndDateOfTimeRange0ConflictsWithExistingVersions, ReferenceRange.ToString()));
                foreach (CurriculumVersion v in collection)
                {
                    ErrBuilder.AppendLine(v.ToString());
                }
                return true;
            }

            collection = versions.Where(v => v.Effectivity.Includes(start));
            first = collection.FirstOrDefault();
            if (first != null)
            {
                ErrBuilder = new StringBuilder();
                ErrBuilder.AppendLine(String.Format(Resources.ErrorMessages.SE_StartDateOfTimeRange0ConflictsWithExistingVersions, ReferenceRange.ToString()));
                foreach (CurriculumVersion v in collection)
                {
                    ErrBuilder.AppendLine(v.ToString());
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Starts from the version that contains the range's start, or from the earliest version if
        /// none does. It then walks forward through successors with VersionHelper.GetNext. At each
        /// gap between a version and the next one, the range fails if it lies beyond the earlier
        /// version. Open-ended starting versions skip the walk.
        /// </summary>
        private bool ConflictsInGap(IList<CurriculumVersion> versions)
        {

            IEnumerable<CurriculumVersion> collection = versions.Where(v => v.Effectivity.Includes(ReferenceRange.Start));
            CurriculumVersion curVersion = collection.FirstOrDefault();
            if (curVersion == null)
            {
                curVersion = versions.FirstOrDefault();
            }

            // Only the date parts are compared, so a version ending on the day of Defines.MaxDate
            // counts as open-ended whatever its time part.
            if (curVersion.Effectivity.End.Date.Equals(Defines.MaxDate.Date) == false)
            {
                CurriculumVersion oldVersion = curVersion;

                VersionHelper versionHelper = new VersionHelper();
                CurriculumVersion newVersion = versionHelper.GetNext(oldVersion, versions);

                if (newVersion != null)
                {
                    do
                    {
                        if (versionHelper.HasGap(oldVersion.Effectivity, newVersion.Effectivity))
                        {
                            if (base.BeyondMinMax(ReferenceRange, oldVersion.Effectivity))
                            {
                                // Error Message
                                ErrBuilder = new StringBuilder();
                                ErrBuilder.AppendLine(String.Format(Resources.ErrorMessages.SE_TimeRange0IsBeyondTheTimeRangeExistingVersion1, this.ReferenceRange.ToString(), oldVersion.ToString()));
                                return true;
                            }
                        }
                        oldVersion = newVersion;
                        newVersion = versionHelper.GetNext(oldVersion, versions);
                    } while (newVersion != null);

                    // After the loop, oldVersion is the last version in the chain, and the range
                    // is checked against it once more.
                    if (base.BeyondMinMax(ReferenceRange, oldVersion.Effectivity))
                    {
                        // Error Message
                        ErrBuilder = new StringBuilder();
                        ErrBuilder.AppendLine(String.Format(Resources.ErrorMessages.SE_TimeRange0IsBeyondTheTimeRangeExistingVersion1, this.ReferenceRange.ToString(), oldVersion.ToString()));
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion
    }
}
