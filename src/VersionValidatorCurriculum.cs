/*
 * Checks whether a CurriculumVersion's effectivity range fits among the other versions of the same
 * Curriculum. The constructor stores the reference version and collects its siblings.
 * DoValidateRange sorts the siblings by EffectiveFrom and runs three checks in order: the span of
 * all versions, start or end dates falling inside other versions, and gaps between consecutive
 * versions. The first check that fails throws a ValidationException carrying the text it wrote
 * into ErrBuilder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IdeaBlade.EntityModel.Rdb;
using DordaDor.Core;
using DordaDor.SkillCon;
using DomainModel.Resources;

namespace DomainModel
{
    public class VersionValidatorCurriculum : VersionValidatorBase
    {
        private CurriculumVersion m_ReferenceVersion;
        private IList<CurriculumVersion> m_Versions;

        protected IList<CurriculumVersion> Versions
        {
            get { return m_Versions; }
        }
        public CurriculumVersion ReferenceVersion
        {
            get { return m_ReferenceVersion; }
        }
        public VersionValidatorCurriculum(CurriculumVersion version, DomainModelEntityManager entityManager)
            : base(version.Effectivity, entityManager)
        {
            m_ReferenceVersion = version;
            // This must follow the assignment above. GetVersions filters out ReferenceVersion, and
            // while that field is still null the reference version would stay in the list.
            m_Versions = GetVersions(version.Curriculum);
        }

        public override void Validate()
        {
            DoValidateRange();
        }

        protected void DoValidateRange()
        {
            // A curriculum with no other versions has nothing to clash with, so validation passes.
            if (Versions == null || Versions.Count == 0) return;

            // The checks take their first and last versions from this order, so the list must be
            // sorted by start date first.
            IList<CurriculumVersion> sorted = Versions.OrderBy(tv => tv.EffectiveFrom).ToList();

            // The checks run in this order and the first that fails throws; a later check runs
            // only when all earlier ones pass.
            if (BeyondMinMax(ReferenceRange, sorted))
            {
                throw new ValidationException(ErrBuilder.ToString());
            }

            if (Conflicts(ReferenceVersion, sorted))
            {
                throw new ValidationException(ErrBuilder.ToString());
            }

            if (ConflictsInGap(ReferenceVersion, sorted))
            {
                throw new ValidationException(ErrBuilder.ToString());
            }
        }

        private IList<CurriculumVersion> GetVersions(Curriculum container)
        {
            // Compares by reference, dropping the reference version itself from its curriculum's
            // versions.
            IEnumerable<CurriculumVersion> enumerable = container.CurriculumVersions.Where(v => v != ReferenceVersion);
            IList<CurriculumVersion> versions = enumerable.ToList();
            return versions;
        }

        private bool BeyondMinMax(TimeRange range, IList<CurriculumVersion> versions)
        {
            DateTime start = range.Start;
            DateTime end = range.End;

            CurriculumVersion first = versions.FirstOrDefault();
            CurriculumVersion last = versions.LastOrDefault();
            // The span runs from the start of the earliest-starting version to the end of the
            // latest-starting one; sorted versions A [a1, a2] and B [b1, b2] give [a1, b2].
            TimeRange yearSpan = new TimeRange(first.Effectivity.Start, last.Effectivity.End);
            if (base.BeyondMinMax(range, yearSpan))
            {
                // A fresh builder discards any earlier text, so the exception carries only this
                // message.
                ErrBuilder = new StringBuilder();
                ErrBuilder.AppendLine(String.Format(ErrorMessages.SE_TimeRangeOfVersion0IsBeyondOrEqualsTotalTimeRangeOfAllVersions, ReferenceVersion.ToString()));
                ErrBuilder.AppendLine(string.Format(ErrorMessages.SE_FirstVersionStartsOn0AndTheLastVersionEndsOn1, first.Effectivity.Start.ToString(DateTimeHelper.ShortDateFormat), last.Effectivity.End.ToString(DateTimeHelper.ShortDateFormat)));
                return true;
            }

            return false;
        }

        private bool Conflicts(CurriculumVersion version, IList<CurriculumVersion> versions)
        {
            // Each hit below replaces ErrBuilder with a new builder holding at least one line. The
            // method reports a conflict when the builder's length differs from the value saved
            // here.
            int currentErrorLength = ErrBuilder.Length;
            DateTime dtFrom = version.Effectivity.Start;
            DateTime dtTo = version.Effectivity.End;

            // The end date is tested first and the start date second. When both conflict, the
            // start-date message replaces the end-date one, because each hit recreates ErrBuilder.
            IEnumerable<CurriculumVersion> conflictVersions = versions
                    .Where(v => v.Effectivity.Includes(dtTo));

            CurriculumVersion conflictingVersion = conflictVersions
                .FirstOrDefault();

            if (conflictingVersion != null)
            {
                ErrBuilder = new StringBuilder();
                ErrBuilder.AppendLine(String.Format(ErrorMessages.SE_EndDateOfVersion0ConflictsWithExistingVersions, version.ToString()));
                foreach (CurriculumVersion conflictingVersion2 in conflictVersions)
                {
                    ErrBuilder.AppendLine(conflictingVersion2.ToString());
                }
            }

            conflictVersions = versions
                .Where(v => v.Effectivity.Includes(dtFrom));

            conflictingVersion = conflictVersions
                .FirstOrDefault();

            if (conflictingVersion != null)
            {
                ErrBuilder = new StringBuilder();
                ErrBuilder.AppendLine(String.Format(ErrorMessages.SE_StartDateOfVersion0ConflictsWithExistingVersions, version.ToString()));
                foreach (CurriculumVersion conflictingVersion2 in conflictVersions)
                {
                    ErrBuilder.AppendLine(conflictingVersion2.ToString());
                }
            }

            int newErrorLength = ErrBuilder.Length;
            return (currentErrorLength != newErrorLength);
        }

        private bool ConflictsInGap(CurriculumVersion version, IList<CurriculumVersion> versions)
        {
            // The walk starts at the version whose range includes the reference start, or at the
            // earliest version when none does.
            IEnumerable<CurriculumVersion> minVersions = versions
                .Where(v => v.Effectivity.Includes(ReferenceRange.Start));

            CurriculumVersion minVersion = minVersions
                .FirstOrDefault();

            if (minVersion == null)
                minVersion = versions.FirstOrDefault();

            // If the starting version ends on the date of Defines.MaxDate, the check ends here
            // with no conflict.
            if (minVersion.Effectivity.End.Date.Equals(Defines.MaxDate.Date)) return false;

            CurriculumVersion version1 = minVersion;
            VersionHelper helper = new VersionHelper();
            CurriculumVersion version2 = helper.GetNext(version1, versions);
            // With no next version there is no pair to compare, so the method returns false.
            if (version2 == null) return false;

            // Walks consecutive pairs of versions. The reference range fails where a gap follows
            // version1, or version1 is the last one, and the range extends beyond its own period.
            do
            {
                if (helper.HasGap(version1.Effectivity, version2.Effectivity) && BeyondMinMax(ReferenceRange, version1.Effectivity))
                {
                    ErrBuilder = new StringBuilder();
                    ErrBuilder.AppendLine(String.Format(ErrorMessages.SE_TimeRangeOfVersion0IsBeyondTheTimeRangeExistingVersion1, ReferenceVersion.ToString(), version1.ToString()));

                    return true;
                }

                version1 = version2;
                version2 = helper.GetNext(version1, versions);
            }
            while (version2 != null);

            // After the loop, version1 is the last version reached. The range is checked against
            // it alone, since no later version exists to form a gap.
            if (BeyondMinMax(ReferenceRange, version1.Effectivity))
            {
                ErrBuilder = new StringBuilder();
                ErrBuilder.AppendLine(String.Format(ErrorMessages.SE_TimeRangeOfVersion0IsBeyondTheTimeRangeExistingVersion1, ReferenceVersion.ToString(), version1.ToString()));

                return true;
            }

            return false;
        }
    }
}
