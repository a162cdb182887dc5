using System;

namespace DordaDor.Core
{
    /// <summary>
    /// A closed range of time [Start; End]. Versions and validity periods are kept per day, so
    /// Gap looks for whole days missing between two ranges.
    /// </summary>
    public class TimeRange
    {
        private DateTime m_Start;
        private DateTime m_End;

        public TimeRange(DateTime start, DateTime end)
        {
            m_Start = start;
            m_End = end;
        }

        public DateTime Start
        {
            get { return m_Start; }
            set { m_Start = value; }
        }

        public DateTime End
        {
            get { return m_End; }
            set { m_End = value; }
        }

        /// <summary>
        /// True when the point lies within the range, both ends included.
        /// </summary>
        public bool Includes(DateTime point)
        {
            return m_Start <= point && point <= m_End;
        }

        /// <summary>
        /// True when the other range lies completely within this one.
        /// </summary>
        public bool Includes(TimeRange range)
        {
            if (range == null)
            {
                return false;
            }
            return m_Start <= range.Start && range.End <= m_End;
        }

        /// <summary>
        /// True when both ranges share at least one point in time.
        /// </summary>
        public bool Overlaps(TimeRange range)
        {
            if (range == null)
            {
                return false;
            }
            return m_Start <= range.End && range.Start <= m_End;
        }

        public bool StartsOnOrBefore(DateTime point)
        {
            return m_Start <= point;
        }

        public bool StartsOnOrAfter(DateTime point)
        {
            return m_Start >= point;
        }

        public bool EndsOnOrBefore(DateTime point)
        {
            return m_End <= point;
        }

        public bool EndsOnOrAfter(DateTime point)
        {
            return m_End >= point;
        }

        /// <summary>
        /// The whole days lying between this range and the other one, or null when the two
        /// overlap or follow each other without a missing day (e.g. one ends on 31.12., the other
        /// starts on 1.1.).
        /// </summary>
        public TimeRange Gap(TimeRange range)
        {
            if (range == null)
            {
                return null;
            }

            TimeRange first = this;
            TimeRange second = range;
            if (second.Start < first.Start)
            {
                first = range;
                second = this;
            }

            if (first.End >= second.Start || first.End.Date >= DateTime.MaxValue.Date)
            {
                return null;
            }

            DateTime gapStart = first.End.Date.AddDays(1);
            DateTime gapEnd = second.Start.Date.AddDays(-1);
            if (gapEnd < gapStart)
            {
                return null;
            }
            return new TimeRange(gapStart, gapEnd);
        }

        /// <summary>
        /// A range from two optional bounds: a missing start is the empty date, a missing end the
        /// max date. Null when neither bound is given.
        /// </summary>
        public static TimeRange GetDateRange(DateTime? start, DateTime? end)
        {
            if (!HasDateRange(start, end))
            {
                return null;
            }
            return new TimeRange(start.HasValue ? start.Value : Defines.EmptyDate, end.HasValue ? end.Value : Defines.MaxDate);
        }

        /// <summary>
        /// True when at least one of the bounds is given.
        /// </summary>
        public static bool HasDateRange(DateTime? start, DateTime? end)
        {
            return start.HasValue || end.HasValue;
        }

        public override string ToString()
        {
            return string.Format("{0} - {1}", DateTimeHelper.ToShortDateString(m_Start), DateTimeHelper.ToShortDateString(m_End));
        }
    }
}
