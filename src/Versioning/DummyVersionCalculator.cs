/*
 * A version calculator that ignores the training it is given and returns a new TimeRange with the
 * same start and end as the range passed to its constructor.
 */
using DordaDor.Core;
using DordaDor;

namespace DomainModel.Versioning
{
    public class DummyVersionCalculator : DordaDor.Core.BaseVersionCalculator
    {
        public DummyVersionCalculator(Training training, TimeRange range)
        {
            this.m_TimeRange = range;
        }

        protected override TimeRange DoCalculate()
        {
            return new TimeRange(m_TimeRange.Start, m_TimeRange.End);
        }

        TimeRange m_TimeRange;
    }
}
