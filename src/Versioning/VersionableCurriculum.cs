/*
 * Supplies curriculum versions to BaseVersionable and finds the versions that overlap a lead-time
 * window. The window runs from the SysConfig current date to that date plus the configured
 * lead-time days. Both lookup methods return the window through an out parameter. A version
 * matches when either end of the window falls within its inclusive EffectiveFrom–EffectiveTo
 * range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DordaDor.Core;

namespace DomainModel.Versioning
{
    public class VersionableCurriculum<T> : BaseVersionable<T> where T : CurriculumVersion
    {
        /// <summary>
        /// Fallback effectivity for versions that have none: a one-day range starting at
        /// Defines.EmptyDate.
        /// </summary>
        private static TimeRange m_EmptyTimeRange = new TimeRange(Defines.EmptyDate, Defines.EmptyDate.AddDays(1));
        private Curriculum m_Curriculum;

        public VersionableCurriculum(Curriculum curriculum)
        {
            m_Curriculum = curriculum;
        }

        public IList<CurriculumVersion> GetVersionsInLeadTime(out TimeRange leadTimeRange)
        {
            IList<CurriculumVersion> versions = new List<CurriculumVersion>();
            var _em = m_Curriculum.EntityAspect.EntityManager;
            int paramNoDaysParamVesionLeadTime = SysConfig.GetParamVersionLeadTimeInDays(_em);
            DateTime startLead = SysConfig.GetCurrentDate(_em);
            DateTime endLead = startLead.AddDays(paramNoDaysParamVesionLeadTime);
            leadTimeRange = new TimeRange(startLead, endLead);
            TimeRange analysisRange = new TimeRange(leadTimeRange.Start, leadTimeRange.End);
            // Example: with a window of days 0 to 10, a version effective days 5 to 20 matches
            // because day 10 falls inside it. A version effective days 3 to 8 lies wholly inside
            // the window, but neither window end falls within it, so it is not returned.
            var queryTvs = from tv in m_Curriculum.CurriculumVersions
                    where (startLead >= tv.EffectiveFrom && startLead <= tv.EffectiveTo) ||
                          (endLead >= tv.EffectiveFrom && endLead <= tv.EffectiveTo)
                    select tv;
                versions = queryTvs.ToList<CurriculumVersion>();
            return versions;
        }

        public CurriculumVersion GetLatestInLeadTime(out TimeRange leadTimeRange)
        {
            CurriculumVersion curriculumVersion = null;
            var _em = m_Curriculum.EntityAspect.EntityManager;
            int paramNoDaysParamVesionLeadTime = SysConfig.GetParamVersionLeadTimeInDays(_em);
            DateTime startLead = SysConfig.GetCurrentDate(_em);
            DateTime endLead = startLead.AddDays(paramNoDaysParamVesionLeadTime);
            leadTimeRange = new TimeRange(startLead, endLead);

            var orderedByEffectiveFromCurriculumVersion =
                m_Curriculum.CurriculumVersions.OrderByDescending(tv => tv.EffectiveFrom);
            TimeRange analysisRange = new TimeRange(leadTimeRange.Start, leadTimeRange.End);
            var queryTvs = from tv in orderedByEffectiveFromCurriculumVersion
                           where (startLead >= tv.EffectiveFrom && startLead <= tv.EffectiveTo) ||
                                 (endLead >= tv.EffectiveFrom && endLead <= tv.EffectiveTo)
                           select tv;
            curriculumVersion = queryTvs.FirstOrDefault();

            return curriculumVersion;
        }

        protected override IList<T> GetVersions()
        {
            IList<T> versions = new List<T>();
            // Cast<T> throws InvalidCastException if any curriculum version is not a T.
            versions = m_Curriculum.CurriculumVersions.ToList().Cast<T>().ToList();
            return versions;
        }

        protected override TimeRange GetVersionEffectivity(T version)
        {
            TimeRange result = m_EmptyTimeRange;
            if (version.Effectivity != null)
            {
                result = version.Effectivity;
            }

            return result;
        }

        protected override void GetSimulatedDate()
        {
        }
    }
}
