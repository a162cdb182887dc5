using System;
using System.Collections.Generic;
using System.Linq;

using IdeaBlade.EntityModel;

using DordaDor.Core;
using DordaDor.SkillCon;

using DomainModel;
using DordaDor;
using DordaDor.ThirdParty.IdeaBlade;

namespace DomainModel
{
    public abstract partial class VersionCalculatorBase : DordaDor.Core.BaseVersionCalculator
    {
        public enum AutoUpdate
        {
            Unchanged = 0,
            AutoEndLastEndlessVersionRequested = 1,
            AutoEndLastEndlessVersionDone = 2
        };

        public AutoUpdate AutoUpdateFlag { set { m_AutoUpdate = value; } get { return m_AutoUpdate; } }

        protected DateTime ReferenceDate
        {
            get
            {
                return m_ReferenceDate;
            }
        }

        protected TimeRange ReferenceRange
        {
            get
            {
                return m_ReferenceRange;
            }
        }

        protected VersionCalculatorBase(TimeRange desiredRange)
        {
            m_ReferenceDate = desiredRange.Start;
            m_ReferenceRange = desiredRange;
        }

        /// <summary>
        /// Proposes a range outside the existing versions when the requested range covers all of
        /// them, or sits before a single endless version. Expects a non-empty list ordered by
        /// effectivity, since first and last are used without a null check.
        /// </summary>
        protected bool MoveIfMinMax(TimeRange range, IList<IVersioning> versions, out TimeRange newRange)
        {
            newRange = range;

            DateTime start = range.Start;
            DateTime end = range.End;

            IVersioning first = versions.FirstOrDefault();
            IVersioning last = versions.LastOrDefault();

            // no gap between Min and Max Versions
            if (range.StartsOnOrBefore(first.GetEffectivity().Start) && range.EndsOnOrAfter(last.GetEffectivity().End) && !new VersionHelper().IsMax(last.GetEffectivity().End))
            {
                // The range covers every version, so it moves to the day after the last one ends.
                // At least one day is kept: an end on or before the new start becomes start + 1
                // day.
                start = last.GetEffectivity().End.AddDays(1);
                end = (end <= start) ? start.AddDays(1) : end;
                newRange = new TimeRange(start, end);
                return true;
            }

            if (first == last)
            {
                VersionHelper helper = new VersionHelper();
                // With a single endless version, the range is cut so it ends the day before that
                // version starts.
                if (helper.IsMax(first.GetEffectivity().End) && range.StartsOnOrBefore(first.GetEffectivity().Start))
                {
                    end = first.GetEffectivity().Start.AddDays(-1);

                    // for some reason it may occur that start > end
                    // that's why we check the start date
                    start = (start < end) ? start : start.AddDays(-1);
                    newRange = new TimeRange(start, end);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Looks for the gap nearest ReferenceDate between consecutive versions. Falls back to
        /// open-ended ranges after the last version, and then to HandleEndlessRange2.
        /// </summary>
        protected bool FindBestFit(TimeRange range, IList<IVersioning> versions, out TimeRange recommended)
        {
            recommended = range;

            // With no versions, the requested range is returned and the result is false.
            if (versions.Count == 0) return false;

            var collection = from v in versions
                             where v.GetEffectivity().Includes(ReferenceDate)
                             select v;

            IVersioning searchedItem = collection.FirstOrDefault();

            // apparently the ReferenceDate is not in the range of any version
            // so we take the first one as the best fit
            // and then search for correct range
            if (searchedItem == null)
            {
                searchedItem = versions.FirstOrDefault();
            }

            // no reason to check this one as it is recognized as endless range
            if (searchedItem.GetEffectivity().End.Date != Defines.MaxDate.Date )
            {

                VersionHelper helper = new VersionHelper();

                IVersioning current = searchedItem;
                IVersioning next = helper.GetNextVersion(current, versions);

                if (next != null)
                {
                    // one version after the other
                    // input to create: startDate must be > endDate
                    // endDate remains unchanged
                    do
                    {
                        // if there is a gap between current and next
                        // take the gap as the new [startDate; endDate]
                        if (helper.HasGap(current.GetEffectivity(), next.GetEffectivity()))
                        {
                            // so we set the range as new
                            // because for the gap we can set the range as we want

                            DateTime startDate = new DateTime(current.GetEffectivity().End.AddDays(1).Ticks);
                            // The start of the gap is clamped so it is never earlier than the
                            // requested start. If that pushes it past the gap's end, endDate is
                            // raised to match and the range becomes one day.
                            if (startDate.Date < ReferenceRange.Start.Date)
                            {
                                startDate = ReferenceRange.Start.Date;
                            }
                            DateTime endDate = new DateTime(next.GetEffectivity().Start.AddDays(-1).Ticks);
                            endDate = (endDate < startDate) ? startDate : endDate;
                            recommended = new TimeRange(startDate, endDate);

                            return true;
                        }

                        if (helper.IsMax(next.GetEffectivity().End))
                        {
                            // it hasn't gap
                            // and if end of next version is max
                            // abort in this way:
                            searchedItem = next;
                            // current = null skips the "after the last version" step below, so the
                            // endless next version is passed on to HandleEndlessRange2.
                            current = null;
                            break;
                        }

                        // otherwise set next as current
                        // and search for new next
                        current = next;
                        next = helper.GetNextVersion(current, versions);
                    } while (next != null);

                    if (current != null)
                    {
                        // endDate is max of type System.DateTiem.MaxDateTime
                        // which is Wednesday, December 31, 9999 11:59:59 PM
                        // AddDays() method does not allow to add values in order to overwhelm
                        // the maximum date.
                        // This is a case when no changes to recommended values are made
                        if (!helper.IsMax(current.GetEffectivity().End.Date))
                        {
                            DateTime startDate = new DateTime(current.GetEffectivity().End.Ticks);
                            startDate = startDate.AddDays(1);
                            DateTime endDate = Defines.MaxDate;
                            endDate = (endDate < startDate) ? startDate : endDate;
                            // The start and end can only be equal when the last version ends the
                            // day before MaxDate. The end is then pushed one day further so the
                            // range does not collapse.
                            if (startDate.Equals(endDate))
                            {
                                endDate = endDate.AddDays(1);
                            }

                            recommended = new TimeRange(startDate, endDate);
                            return true;
                        }
                    }
                }
                else if (searchedItem != null)
                {
                    DateTime startDate = new DateTime(searchedItem.GetEffectivity().End.Ticks);
                    startDate = startDate.AddDays(1);
                    DateTime endDate = Defines.MaxDate;
                    endDate = (endDate < startDate) ? startDate : endDate;
                    recommended = new TimeRange(startDate, endDate);
                    return true;
                }
            }
            // Also reached when searchedItem is already endless; it then goes on to
            // HandleEndlessRange2 without looking for a gap.
            return HandleEndlessRange2(range, searchedItem, out recommended);
        }

        [Obsolete("Bug 2216: System doesn't use selected date as start date for new trg version if appt exists after that date")]
        protected bool HandleEndlessRange(TimeRange userRange, IVersioning endlessVersion, out TimeRange recommended)
        {
            recommended = userRange;

            if (endlessVersion == null)
            {
                return false;
            }

            recommended.End = Defines.MaxDate;

            DateTime lastAppoint = GetLastAppointment(endlessVersion);
            TimeRange endlessRange = endlessVersion.GetEffectivity();

            if (lastAppoint < endlessRange.Start)
            {
                lastAppoint = endlessRange.Start;
            }

            if (!(endlessVersion is BaseEntity))
            {
                return false;
            }

            BaseEntity baseEntity = endlessVersion as BaseEntity;

            if (BaseEntity.IsNullEntity(baseEntity))
            {
                return false;
            }

            DateTime currentDate = SysConfig.GetCurrentDate(baseEntity.EntityAspect.EntityManager);

            // hasn't got appointSuccessful -> check current date
            // if current date is not in new select range -> take user's range
            // current date is >= userRange
            if (currentDate >= userRange.Start)
            {
                // appointment is later that server date and later that endless version's start
                if (currentDate >= lastAppoint)
                {
                    recommended.Start = currentDate;
                    return true;
                }

                // appointment is later that server date but before endless version's start
                recommended.Start = lastAppoint.AddDays(1);
                return true;
            }

            // appointment indicates that nobody has attended the training so far
            // so we try move range to the not-used range
            // if appointment is later that the user defined start
            // move it to appointment's end date
            // else take user's range as it is
            if (userRange.Start > lastAppoint)
            {
                recommended.Start = userRange.Start;
                return true;
            }
            else
            {
                recommended.Start = lastAppoint.AddDays(1);
                return true;
            }
        }
        /// <summary>
        /// Proposes an open-ended range (end = MaxDate) next to an endless version. If that version
        /// starts on or after the requested start, the start moves to the day after it. Example:
        /// version starts 10 Mar and user picks 1 Mar, so the proposal starts 11 Mar.
        /// </summary>
        protected bool HandleEndlessRange2(TimeRange userRange, IVersioning endlessVersion, out TimeRange recommended)
        {
            recommended = userRange;

            // With no version, the user's range is returned unchanged and the result is false.
            if (endlessVersion == null)
            {
                return false;
            }

            recommended.End = Defines.MaxDate;


            if (endlessVersion.GetEffectivity().Start >= userRange.Start)
            {
                recommended.Start = endlessVersion.GetEffectivity().Start.AddDays(1);
            }
            return true;
        }


        [Obsolete("Bug 2216: System doesn't use selected date as start date for new trg version if appt exists after that date")]
        protected bool HandleSelectedRangeFinal(TimeRange userRange, IVersioning endlessVersion, out TimeRange recommended)
        {
            recommended = userRange;

            if (endlessVersion == null)
            {
                return false;
            }

            recommended.End = Defines.MaxDate;

            DateTime lastAppoint = GetLastAppointment(endlessVersion);

            if (endlessVersion.GetEffectivity().Start >= userRange.Start)
            {
                return HandleEndlessRange(userRange, endlessVersion, out recommended);
            }
            else
            {
                if (!(endlessVersion is BaseEntity))
                {
                    return false;
                }

                BaseEntity baseEntity = endlessVersion as BaseEntity;

                if (BaseEntity.IsNullEntity(baseEntity))
                {
                    return false;
                }

                DateTime currentDate = SysConfig.GetCurrentDate(baseEntity.EntityAspect.EntityManager);

                if (userRange.Start >= currentDate)
                {
                    if (userRange.Start >= lastAppoint)
                    {
                        recommended.Start = userRange.Start;
                        return true;
                    }
                    else
                    {
                        recommended.Start = lastAppoint.AddDays(1);
                        return true;
                    }
                }

                if (currentDate >= lastAppoint)
                {
                    recommended.Start = currentDate;
                    return true;
                }
                else
                {
                    recommended.Start = lastAppoint.AddDays(1);
                    return true;
                }
            }
        }

        /// <summary>
        /// Base version returns the server's current date instead of a real appointment date.
        /// Throws if the version is not a non-null BaseEntity.
        /// </summary>
        protected virtual DateTime GetLastAppointment(IVersioning version)
        {
            if (!(version is BaseEntity))
            {
                throw new ArgumentNullException();
            }

            BaseEntity baseEntity = version as BaseEntity;

            if (BaseEntity.IsNullEntity(baseEntity))
            {
                throw new ArgumentNullException();
            }

            return SysConfig.GetCurrentDate(baseEntity.EntityAspect.EntityManager);
        }

        /// <summary>
        /// Proposes a range from the reference range. If a version fully contains it, FindBestFit
        /// is used; otherwise the range is moved around the existing versions.
        /// </summary>
        protected bool GetTimeRangeBasedOnReferenceRange(IList<IVersioning> versions, out TimeRange recommended)
        {
            var collection = from v in versions
                             where v.GetEffectivity().Includes(ReferenceRange)
                             select v;


            IVersioning searchedItem = collection.FirstOrDefault();


            // search version by Reference Date
            if (searchedItem == null)
            {
                DateTime start = new DateTime(ReferenceRange.Start.Ticks);
                DateTime end = new DateTime(ReferenceRange.End.Ticks);
                end = (end < start) ? start : end;

            

                // if MinMax
                if (versions.Count > 0 && MoveIfMinMax(ReferenceRange, versions, out recommended))
                {
                    return true;
                }
                IVersioning latest = versions.LastOrDefault();

                if (latest != null) // user's range must not contain the effective versions
                {
                    // A range starting after the latest version's end is kept and made open-ended.
                    if (start > latest.GetEffectivity().End)
                    {
                        recommended = new TimeRange(start, Defines.MaxDate);
                        return true;
                    }
                }

                // Move range right and try again
                recommended = ExtendRange(new TimeRange(start, end), versions, false, true);
                return true;
            }

            if (FindBestFit(ReferenceRange, versions, out recommended))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Moves a range that no single version contains next to the versions, as the calculators'
        /// own ExtendRange do: before the first version if extendBefore, after the last one if
        /// extendAfter. When no move fits, FindBestFit's range is returned.
        /// </summary>
        protected TimeRange ExtendRange(TimeRange range, IList<IVersioning> versions, bool extendBefore, bool extendAfter)
        {
            TimeRange newRange = range;
            DateTime start = range.Start;
            DateTime end = range.End;
            IVersioning first = versions.FirstOrDefault();
            IVersioning last = versions.LastOrDefault();
            if (first != null && last != null)
            {
                TimeRange effTotal = new TimeRange(first.GetEffectivity().Start, last.GetEffectivity().End);
                // check start
                if (extendBefore && range.EndsOnOrBefore(effTotal.Start))
                {
                    end = effTotal.Start.AddDays(-1);
                    end = end.Equals(start) ? end.AddDays(1) : end;
                    if (end > start)
                        return new TimeRange(start, end);
                }
                // check end
                if (extendAfter && range.StartsOnOrAfter(effTotal.End))
                {
                    start = effTotal.End.AddDays(1);
                    end = end.Equals(start) ? end.AddDays(1) : end;
                    if (end > start)
                        return new TimeRange(start, end);
                }
                // only when no endless version closes the timeline
                if (!effTotal.End.Date.Equals(Defines.MaxDate.Date))
                {
                    if (extendBefore && versions.Any(v => v.GetEffectivity().Includes(end)))
                    {
                        end = effTotal.Start.AddDays(-1);
                        end = end.Equals(start) ? end.AddDays(1) : end;
                        if (end > start)
                            return new TimeRange(start, end);
                    }
                    if (extendAfter && versions.Any(v => v.GetEffectivity().Includes(start)))
                    {
                        start = effTotal.End.AddDays(1);
                        end = end.Equals(start) ? end.AddDays(1) : end;
                        if (end > start)
                            return new TimeRange(start, end);
                    }
                    // add behind
                    if (extendAfter && range.End >= effTotal.End)
                    {
                        start = effTotal.End.AddDays(1);
                        end = end.Equals(start) ? end.AddDays(1) : end;
                        if (end > start)
                            return new TimeRange(start, end);
                    }
                }
            }
            FindBestFit(range, versions, out newRange);
            return newRange;
        }

        private DateTime m_ReferenceDate;
        private TimeRange m_ReferenceRange;
        private AutoUpdate m_AutoUpdate;
    }
}
