namespace DomainModel {
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using DordaDor.Core;
    using DordaDor.SkillCon;
    using DomainModel.Resources;

    /// <summary>
    /// Recommends an effective range for a new curriculum version so that it does not overlap the
    /// curriculum's existing versions.
    /// </summary>
    public class VersionCalculatorCurriculum : VersionCalculatorBase {
        private Curriculum m_Curriculum;

        public Curriculum VersionHost { get => m_Curriculum; set => m_Curriculum = value; }
        #region Contructor(s)
        public VersionCalculatorCurriculum(Curriculum curriculum, TimeRange range)
            : base(range) {
            m_Curriculum = curriculum;
        }
        #endregion //Contructor(s)

        #region Calculation
        protected override TimeRange DoCalculate() {
            TimeRange recommended = null;
            if (!GetTimeRangeBasedOnReferenceRange(out recommended)) {
                throw new CalculationException(ErrorMessages.SE_UnableToCalculateFromInputRange + ReferenceRange.ToString());
            }
            return recommended;
        }

        private bool GetTimeRangeBasedOnReferenceRange(out TimeRange recommended) {
            /* based on the current reference range, we try to figure out the best start date there. */
            recommended = ReferenceRange;
            // Every helper below relies on this ascending EffectiveFrom order. First and last are
            // taken as the earliest and latest versions.
            var query = from tv in VersionHost.CurriculumVersions
                        orderby tv.EffectiveFrom
                        select tv;
            var versions = query.ToList();
            var query2 = from v in versions
                         where v.Effectivity.Includes(ReferenceRange)
                         select v;
            // A version whose effectivity includes the whole reference range means the new version
            // would sit inside it, so FindBestFit must move it.
            var test = query2.FirstOrDefault();
            if (test == null)
            {
                /* if we don't overlap the range, then we check if we're near either end */
                DateTime start, end;
                start = new DateTime(ReferenceRange.Start.Ticks);
                end = new DateTime(ReferenceRange.End.Ticks);
                // An end before the start is collapsed onto the start, so ExtendRange never
                // receives an inverted range.
                end = end < start ? start : end;
                /* if we're near the MaxDate or MinDate for the user range, then adjust the range slightly */
                if (MoveIfMinMax(ReferenceRange, versions, out recommended))
                {
                    return true;
                }
                recommended = ExtendRange(new TimeRange(start, end), versions);
                return true;
            }
            else
            {
                /* this case means that the reference date overlaps an existing version, so we need to find the
                 * next spot that we can take over as the start date of the new version */
                if (FindBestFit(ReferenceRange, versions, out recommended))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion //Calculation

        /// <summary>
        /// Moves a range that overlaps no single version so that it falls before the first version,
        /// after the last, or into whatever FindBestFit finds. The checks run in order and the
        /// first one that yields end &gt; start wins.
        /// </summary>
        private TimeRange ExtendRange(TimeRange range, IList<CurriculumVersion> versions) {
            
            TimeRange recommended = range;

            /* first create variables that we can store our temporary dates in */
            DateTime start = recommended.Start;
            DateTime end = recommended.End;
            
            var first = versions.FirstOrDefault();
            var last = versions.LastOrDefault();

            /* now create a test variable that encompasses all of our existing version dates */
            var testRange = (first != null && last != null) ? new TimeRange(first.Effectivity.Start, last.Effectivity.End) : null;

            /* if all versions fall outside of our range, we'll end up in last */
            if (first != null && last != null) {
                /* if all of our versions are greater than OR EQUAL TO the recommended range... */
                if (range.StartsOnOrBefore(first.Effectivity.Start)) {
                    /* the new recommended range is one day less than the last version's start date */
                    end = first.Effectivity.Start;
                    /* get rid of one day */
                    end = end.AddDays(-1);
                    // Keeps the start before the new end. For example, with the first version
                    // starting on the 10th, end becomes the 9th and a later start is pulled back
                    // to the 8th.
                    start = (start <= end.Date) ? start : end.AddDays(-1);
                    return new TimeRange(start, end);
                }

                if (range.EndsOnOrBefore(first.Effectivity.Start)) {
                    end = first.Effectivity.Start.AddDays(-1);
                    // When end equals start, end is pushed a day later so the range keeps a
                    // nonzero length. If that reaches the first version, the end > start check
                    // below rejects it.
                    end = end.Equals(start) ? end.AddDays(1) : end;
                    /* don't do this if things don't look right */
                    if (end > start)
                        return new TimeRange(start, end);
                }

                if (range.StartsOnOrAfter(last.Effectivity.End)) {
                    // The new range starts the day after the last version ends.
                    start = last.Effectivity.End.AddDays(1);
                    end = end.Equals(start) ? end.AddDays(1) : end;
                    /* don't do this if things don't look right */
                    if (end > start)
                        return new TimeRange(start, end);
                }

                var lastend = testRange.End;
                // These checks, the one adding behind included, only apply when the versions together
                // have a finite end. An endless span would cover every later date.
                if (lastend.Date != Defines.MaxDate.Date) {
                    if (range.End >= testRange.Start && range.End <= testRange.End) {
                        // When the end lands inside some version, the range is cut to end the day
                        // before the first version.
                        var testVersions = versions.Where(v => v.Effectivity.Includes(end)).FirstOrDefault();
                        if (testVersions != null) {
                            end = first.Effectivity.Start.AddDays(-1);
                            end = end.Equals(start) ? end.AddDays(1) : end;
                            /* don't do this if things don't look right */
                            if (end > start)
                                return new TimeRange(start, end);
                        }
                    }

                    if (range.Start >= testRange.Start && range.Start <= testRange.End) {
                        // When the start lands inside some version, the range is moved to begin
                        // the day after the last version.
                        var testVersions = versions.Where(v => v.Effectivity.Includes(start)).FirstOrDefault();
                        if (testVersions != null) {
                            start = last.Effectivity.End.AddDays(1);
                            end = end.Equals(start) ? end.AddDays(1) : end;
                            /* don't do this if things don't look right */
                            if (end > start)
                                return new TimeRange(start, end);
                        }
                    }

                    /* do this if the end date falls inside the last version, but start falls outside... */
                    if (range.End >= testRange.End) {
                        start = last.Effectivity.End.AddDays(1);
                        end = end.Equals(start) ? end.AddDays(1) : end;
                        /* don't do this if things don't look right */
                        if (end > start)
                            return new TimeRange(start, end);
                    }
                }
            } // null != first && null != last

            // If no earlier rule produced a valid range, this returns FindBestFit's result whether
            // it succeeded or not.
            if (FindBestFit(range, versions, out TimeRange recom)) {
                return recom;
            }
            return recom;
        }

        /// <summary>
        /// Handles a range at either extreme. A range covering every version is moved after the
        /// last one, unless that one is endless. With one endless version, a range starting on or before it is moved ahead of
        /// it.
        /// </summary>
        private bool MoveIfMinMax(TimeRange range, IList<CurriculumVersion> versions, out TimeRange newRange) {
            newRange = range;
            DateTime start = range.Start;
            DateTime end = range.End;

            var first = versions.FirstOrDefault();
            var last = versions.LastOrDefault();
            if (first == null || last == null) {
                return false;
            }

            if (range.StartsOnOrBefore(first.Effectivity.Start) && range.EndsOnOrAfter(last.Effectivity.End) && !new VersionHelper().IsMax(last.EffectiveTo)) {
                start = last.Effectivity.End.AddDays(1);
                // Keeps at least one day. For example, if the last version ends on the 5th, start
                // is the 6th and any end up to the 6th becomes the 7th.
                end = end <= start ? start.AddDays(1) : end;
                newRange = new TimeRange(start, end);
                return true;
            }

            // With one version, first and last are the same object.
            if (first == last) {
                var helper = new VersionHelper();
                if (helper.IsMax(first.EffectiveTo)) {
                    if (range.StartsOnOrBefore(first.Effectivity.Start)) {
                        end = first.Effectivity.Start.AddDays(-1);
                        // If the start is not before the new end, it is moved back a day. A start
                        // more than a day past the end stays inverted.
                        start = start < end ? start : start.AddDays(-1);
                        newRange = new TimeRange(start, end);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Looks for the first free slot at or after the version containing ReferenceDate, or after
        /// the first version if none contains it. It returns false with no versions or when no rule
        /// applies.
        /// </summary>
        private bool FindBestFit(TimeRange range, IList<CurriculumVersion> versions, out TimeRange recommended)
        {
            /* if we have no versions, then we can return false immediately, because there's nothing more we can do */
            recommended = range;
            if (versions.Count == 0)
            {
                return false;
            }

            /* the reference date will be overlapping the version that the user is working with */
            var check = from v in versions where v.Effectivity.Includes(ReferenceDate) select v;
            var calc = check.FirstOrDefault();
            /* if no version overlaps the selected date, then just use the first one that overlaps the reference range */
            if (calc == null)
            {
                calc = versions.FirstOrDefault();
            }
            // A version ending on MaxDate leaves no later slot, so the walk below is skipped and
            // the endless handling applies.
            if (!calc.Effectivity.End.Date.Equals(Defines.MaxDate.Date)) { /* this version does not go into effect endlessly */
                /* define a helper, but we shouldn't even go here if we only have one version */
                var helper = new VersionHelper();

                var current = calc;
                var next = helper.GetNext(current, versions);
                if (next != null) {
                    do {
                        // A gap between neighbours is filled exactly: from the day after current
                        // ends to the day before next starts.
                        if (helper.HasGap(current.Effectivity, next.Effectivity)) {
                            var start = new DateTime(current.Effectivity.End.Ticks);
                            start = start.AddDays(1);
                            var end = new DateTime(ReferenceRange.End.Ticks);
                            // This overwrites the value assigned just above, so the end always
                            // comes from the next version's start.
                            end = new DateTime(next.Effectivity.Start.AddDays(-1).Ticks);
                            end = end < start ? start : end;
                            recommended = new TimeRange(start, end);
                            return true;
                        }
                        // When next is endless, the range starts the day after next starts and
                        // runs to MaxDate; when an auto-end was requested, next is ended the day
                        // before, so the two do not overlap.
                        if (helper.IsMax(next.EffectiveTo)) {
                            var start = new DateTime(next.Effectivity.Start.Ticks);
                            start = start.AddDays(1);
                            var end = new DateTime(Defines.MaxDate.Ticks);
                            end = end < start ? start : end;
                            recommended = new TimeRange(start, end);
                            if (AutoUpdateFlag == AutoUpdate.AutoEndLastEndlessVersionRequested) {
                                next.EffectiveTo = start.AddDays(-1);
                                AutoUpdateFlag = AutoUpdate.AutoEndLastEndlessVersionDone;
                            }
                            return true;
                        }
                        current = next;
                        next = helper.GetNext(current, versions);
                        /* if the next is maxdate, the next cycle will catch it */
                    } while (next != null);
                    
                    // Reached after the walk ends on the last version. If that version is finite,
                    // the open tail after it is taken.
                    if (current != null && !helper.IsMax(current.EffectiveTo)) {
                        var start = new DateTime(current.Effectivity.End.Ticks);
                        start = start.AddDays(1);
                        var end = new DateTime(Defines.MaxDate.Ticks);
                        end = end < start ? start : end;
                        /* in case these days are equal... */
                        if (start.Equals(end)) {
                            end = end.AddDays(1);
                        }
                        recommended = new TimeRange(start, end);
                        return true;
                    }
                } else {
                    if (calc != null) {
                        /* make sure we don't fall inside the calc version date or off the front end of the range array */
                        var start = new DateTime(calc.Effectivity.End.Ticks);
                        start = start.AddDays(1);
                        var end = new DateTime(Defines.MaxDate.Ticks);
                        end = end < start ? start : end;
                        recommended = new TimeRange(start, end);
                        return true;
                    }
                }
            }

            /* we get here if the recommended date is endless, in which case the application might ask us to end the last endless
             * version (that's why we set a flag with the query status) */
            if (HandleEndlessRange(range, calc, out recommended)) {
                // When the caller asked to close the endless version, it is ended the day before
                // the new start and the flag records that this was done.
                if (AutoUpdateFlag == AutoUpdate.AutoEndLastEndlessVersionRequested) {
                    var test = recommended.Start.AddDays(-1);
                    // Ending it on or before its own start would leave it empty, so nothing is
                    // changed and false is returned.
                    if (test <= calc.EffectiveFrom) {
                        return false; // the current version will cover the recommended range completely
                    }
                    calc.EffectiveTo = test;
                    AutoUpdateFlag = AutoUpdate.AutoEndLastEndlessVersionDone;
                }
                return true;
            } else {
                /* this is the last test, but it returns false if all else fails, so no variable assignments in here */
                return HandleSelectedRangeFinal(range, calc, out recommended);
            }
        }

        /// <summary>
        /// Builds an endless range whose start is the latest of the user start, the current date
        /// and the day after the last appointment. It returns false only for a null version.
        /// </summary>
        private bool HandleEndlessRange(TimeRange userRange, CurriculumVersion endlessVersion, out TimeRange recommended)
        {
            recommended = userRange;
            if (endlessVersion == null)
            {
                return false;
            }
            // This assigns recommended, which may be the same object as userRange if TimeRange is
            // a class. In that case userRange.End changes too.
            recommended.End = Defines.MaxDate;
            DateTime lastAppointment = GetLastAppointment(endlessVersion);
            IdeaBlade.EntityModel.EntityManager mgr = endlessVersion.EntityAspect.EntityManager;
            DateTime current = SysConfig.GetCurrentDate(mgr);
            // A start that has already passed is lifted to the current date, or later if the last
            // appointment requires it.
            if (current >= userRange.Start)
            {
                if (current >= lastAppointment)
                {
                    recommended.Start = current;
                    return true;
                }
                recommended.Start = lastAppointment.AddDays(1);
                return true;
            }
            if (userRange.Start >= lastAppointment)
            {
                recommended.Start = userRange.Start;
                return true;
            }
            recommended.Start = lastAppointment.AddDays(1);
            return true;
        }

        /// <summary>
        /// Last fallback. A version starting on or after the user start defers to
        /// HandleEndlessRange. Otherwise the same date ranking applies, with the current date
        /// checked first.
        /// </summary>
        private bool HandleSelectedRangeFinal(TimeRange userRange, CurriculumVersion endlessVersion, out TimeRange recommended) {
            recommended = userRange;
            if (endlessVersion == null) {
                return false;
            }
            recommended.End = Defines.MaxDate;
            var lastAppointment = GetLastAppointment(endlessVersion);
            if (endlessVersion.Effectivity.Start >= userRange.Start) {
                return HandleEndlessRange(userRange, endlessVersion, out recommended);
            }
            var current = SysConfig.GetCurrentDate(endlessVersion.EntityAspect.EntityManager);
            if (userRange.Start >= current) {
                if (userRange.Start >= lastAppointment) {
                    recommended.Start = userRange.Start;
                    return true;
                }
                recommended.Start = lastAppointment.AddDays(1);
                return true;
            }
            if (current >= lastAppointment) {
                recommended.Start = current;
                return true;
            }
            recommended.Start = lastAppointment.AddDays(1);
            return true;
        }

        /// <summary>
        /// Currently returns the configured current date rather than a date read from appointments,
        /// so lastAppointment equals the current date in the callers.
        /// </summary>
        private DateTime GetLastAppointment(CurriculumVersion version) {
            var dbDate = SysConfig.GetCurrentDate(version.EntityAspect.EntityManager);
            return dbDate;
        }
    }
}
