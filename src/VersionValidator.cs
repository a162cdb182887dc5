/*
 * Checks whether a training version may be saved or changed, and throws a ValidationException with
 * a message when it may not. The constructor reads the version, its effectivity range and the
 * other versions of the same training, and the later checks work from that snapshot. Validate runs
 * the usage check in lenient mode and then the range checks. ValidateIfInUse runs only the usage
 * check, in strict mode. The range checks run in a fixed order and stop at the first failure. Each
 * failure replaces ErrBuilder with a fresh message, and that message becomes the exception text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DordaDor.Core;
using IdeaBlade.EntityModel;
using SC = DordaDor.SkillCon;

namespace DomainModel
{
    [Obsolete]
    public class VersionValidator
    {
        /// <summary>
        /// Effectivity of the reference version, read once at construction and used by every range
        /// check.
        /// </summary>
        private TimeRange m_ReferenceRange;
        private TrainingVersion m_ReferenceVersion;
        /// <summary>
        /// Other versions of the same training, with the reference version left out.
        /// </summary>
        private IList<TrainingVersion> m_Versions;
        /// <summary>
        /// Holds the message of the most recent failing range check. Each failure replaces the
        /// builder instead of appending to it.
        /// </summary>
        private StringBuilder m_ErrBuilder;
        private DomainModelEntityManager m_EntityManager;

        #region Properties

        public StringBuilder ErrBuilder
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

        public TrainingVersion ReferenceVersion
        {
            get { return m_ReferenceVersion; }
        }

        public VersionValidator(TrainingVersion version, DomainModelEntityManager entityManager)
        {
            // Must be assigned before GetVersions runs, because its filter compares each version
            // against ReferenceVersion to leave this one out.
            m_ReferenceVersion = version;
            m_ReferenceRange = version.Effectivity;
            m_Versions = GetVersions(version.Training);
            m_ErrBuilder = new StringBuilder();
            m_EntityManager = entityManager;
        }

        #endregion

        #region public

        public void Validate()
        {
            // Lenient mode fails on appointments only when they fall outside the version's range.
            // Training histories still fail in this mode.
            DoValidateIfInUse(false);
            DoValidateRange();
        }

        public void ValidateIfInUse()
        {
            // Strict mode counts any appointment at all as the version being in use.
            DoValidateIfInUse(true);
        }
        #endregion

        #region protected functions
        protected void DoValidateIfInUse(bool strictValidation)
        {
            string error;
            if (InUse(out error, strictValidation))
            {
                throw new SC.ValidationException(error);
            }
        }

        protected void DoValidateRange()
        {
            // With no other versions there is nothing to overlap. This guard also keeps
            // BeyondMinMax from getting an empty list, where its first and last entries would be
            // null.
            if ((Versions == null) || (Versions.Count == 0))
            {
                return;
            }

            // Sorting by start lets BeyondMinMax take the span from the first and last entries,
            // and gives ConflictsInGap its fallback starting version.
            var lstVersions = Versions.OrderBy(tv => tv.EffectiveFrom).ToList();

            // The checks run in this order: covering the whole span, then an endpoint inside
            // another version, then covering a version that is followed by a gap. Only the first
            // failure is reported.
            if (BeyondMinMax(ReferenceRange, lstVersions)) 
            {
                throw new SC.ValidationException(ErrBuilder.ToString());
            }

            if (Conflicts(ReferenceVersion, lstVersions))
            {
                throw new SC.ValidationException(ErrBuilder.ToString());
            }

            if (ConflictsInGap(ReferenceVersion, lstVersions))
            {
                throw new SC.ValidationException(ErrBuilder.ToString());
            }
        }
        #endregion

        #region private
        private IList<TrainingVersion> GetVersions(Training trg)
        {
            var query = from tv in trg.TrainingVersions
                        where (tv != ReferenceVersion)
                        select tv;

            var lstVerisons = query.ToList();

            return lstVerisons;
        }

        private bool BeyondMinMax(TimeRange range, IList<TrainingVersion> versions)
        {
            var firstVer = versions.FirstOrDefault();
            var lastVer = versions.LastOrDefault();

            // The span runs from the first start to the end of the version that starts last. For
            // example, versions 1 Jan–30 Jun and 1 Jul–31 Dec give 1 Jan–31 Dec.
            TimeRange rangeTot = new TimeRange(firstVer.Effectivity.Start, lastVer.Effectivity.End);
            if (BeyondMinMax(range, rangeTot))
            {
                // A fresh builder drops any earlier message, so the exception carries only this
                // failure.
                ErrBuilder = new StringBuilder();

                ErrBuilder.AppendLine(
                    string.Format(Resources.ErrorMessages.SE_TimeRangeOfVersion0IsBeyondOrEqualsTotalTimeRangeOfAllVersions,
                        ReferenceVersion.ToString()));
                
                ErrBuilder.AppendLine(
                    string.Format(Resources.ErrorMessages.SE_FirstVersionStartsOn0AndTheLastVersionEndsOn1,
                        firstVer.Effectivity.Start.ToString(DateTimeHelper.ShortDateFormat),
                        lastVer.Effectivity.End.ToString(DateTimeHelper.ShortDateFormat)));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Both ends are inclusive, so a range equal to the min-max range counts as beyond. For
        /// example, 1 Jan–31 Dec against 1 Jan–31 Dec returns true, while 2 Jan–31 Dec returns
        /// false.
        /// </summary>
        private bool BeyondMinMax(TimeRange newRange, TimeRange minMaxRange)
        {
              // new range is beyond min max
            if(newRange.StartsOnOrBefore(minMaxRange.Start) && newRange.EndsOnOrAfter(minMaxRange.End))
                return true;
                
            return false;
        }

        private bool Conflicts(TrainingVersion version, IList<TrainingVersion> versions)
        {
            DateTime refStart = version.Effectivity.Start;
            DateTime refEnd = version.Effectivity.End;

            // The end date is checked before the start date, so a version overlapped at both ends
            // is reported as an end-date conflict. The lazy query is enumerated again to list
            // every version that contains the date.
            var query = versions.Where(v => v.Effectivity.Includes(refEnd));
            var first = query.FirstOrDefault();
            if (first != null)
            {
                ErrBuilder = new StringBuilder();

                ErrBuilder.AppendLine(
                    string.Format(Resources.ErrorMessages.SE_EndDateOfVersion0ConflictsWithExistingVersions,
                        version.ToString()));
                foreach (var err in query)
                {
                    ErrBuilder.AppendLine(err.ToString());
                }
                return true;
            }

            // Runs only when no version contains the end date.
            query = versions.Where(v => v.Effectivity.Includes(refStart));
            first = query.FirstOrDefault();
            if (first != null)
            {
                ErrBuilder = new StringBuilder();

                ErrBuilder.AppendLine(
                    string.Format(Resources.ErrorMessages.SE_StartDateOfVersion0ConflictsWithExistingVersions,
                        version.ToString()));

                foreach (var err in query)
                {
                    ErrBuilder.AppendLine(err.ToString());
                }
                return true;
            }

            return false;
        }

        private bool ConflictsInGap(TrainingVersion version, IList<TrainingVersion> versions)
        {
            // The walk starts at the version that contains the reference start, or at the earliest
            // version if none does.
            var query = versions.Where(v => v.Effectivity.Includes(ReferenceRange.Start));
            var first = query.FirstOrDefault();
            if (first == null)
            {
                first = versions.FirstOrDefault();
            }

            // A starting version that ends on Defines.MaxDate is treated as open-ended, and no
            // walk is done.
            if (!first.Effectivity.End.Date.Equals(Defines.MaxDate.Date))  
            {
                var prevVer = first;
                var helper = new VersionHelper();
                var nextVer = helper.GetNextVersion(prevVer, versions);

                // When the starting version has no successor, nothing is checked and the method
                // returns false.
                if (nextVer != null)
                {
                    do
                    {
                        // Only versions followed by a gap are tested, and a failure is reported if
                        // the reference range covers such a version entirely.
                        if(helper.HasGap(prevVer, nextVer))
                        {
                        if (BeyondMinMax(ReferenceRange, prevVer.Effectivity))
                        {   
                            ErrBuilder = new StringBuilder();

                            ErrBuilder.AppendLine(
                                string.Format(Resources.ErrorMessages.SE_TimeRangeOfVersion0IsBeyondTheTimeRangeExistingVersion1,
                                    ReferenceVersion.ToString(), prevVer.ToString()));
                            
                            return true;
                        }
                    }
                        prevVer = nextVer;
                        nextVer = helper.GetNextVersion(prevVer, versions);
                    } while (nextVer != null);

                    // The last version reached has no successor, so it is tested whether or not a
                    // gap precedes it.
                    if (BeyondMinMax(ReferenceRange, prevVer.Effectivity))
                    {
                        ErrBuilder = new StringBuilder();
                        ErrBuilder.AppendLine(
                            string.Format(Resources.ErrorMessages.SE_TimeRangeOfVersion0IsBeyondTheTimeRangeExistingVersion1,
                                ReferenceVersion.ToString(), prevVer.ToString()));
                        return true;
                    }
                }
            }

            return false; 
        }

        private bool InUse(out string error, bool strictValidation)
        {
            // Stays empty when the method returns false.
            error = string.Empty;

            if (m_ReferenceVersion.Appointments.Count != 0)
            {
                if (strictValidation)
                {
                    error = Resources.ErrorMessages.SE_ThisVersionIsUsedInOneOrMoreAppointments;
                    return true;
                }
                else
                {
                    // Each appointment's start-to-end span must lie inside the reference range.
                    // The first one outside it produces an error that names its dates.
                    foreach (var app in m_ReferenceVersion.Appointments)
                    {
                        var range = new TimeRange(app.Appointment.StartDateTime, app.Appointment.EndDateTime);
                        if (!m_ReferenceRange.Includes(range))
                        {
                            error = string.Format(Resources.ErrorMessages.SE_ChangingTimeRangeOfThisVersionInvalidatesItsUsageInAppointmentFrom0To1, range.Start.ToString(DateTimeHelper.ShortDateFormat), range.End.ToString(DateTimeHelper.ShortDateFormat));
                            return true;
                        }
                    }
                }
            }

            // Runs in both modes. Any employee training history row with this version's InternalId
            // marks the version as in use.
            var hists = m_EntityManager.ViewEmployeesTrainingHistories.Where(v => v.TrainingVersionId.Equals(m_ReferenceVersion.InternalId)).ToList();
            if (hists.Count != 0)
            {
                error = Resources.ErrorMessages.SE_ThisVersionIsUsedInEmployeesTrainingHistories;
                return true;
            }

            return false;
        }
        #endregion

    }
}
