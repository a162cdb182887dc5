/*
 * Loads rows of this entity through a DomainModelEntityManager, either all of them or those
 * matching a list of curriculum Guids. The Curriculum overload reduces each curriculum to its
 * InternalId and hands off to the Guid overload. A null or empty filter on either overload falls
 * back to the unfiltered load.
 */
namespace DomainModel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using IdeaBlade.Core;
    using IdeaBlade.EntityModel;
    using IdeaBlade.Util;
    using IdeaBlade.EntityModel.Validation;

    public partial class ViewCurriculumVersionTraining : Entity
    {
        public static IList<ViewCurriculumVersionTraining> GetCurriculumVersionTrainings(DomainModelEntityManager em)
        {
            IList<ViewCurriculumVersionTraining> result = em.GetCurriculumVersionTraining().ToList();
            return result;
        }

        public static IList<ViewCurriculumVersionTraining> GetCurriculumVersionTrainings(DomainModelEntityManager em, IList<Curriculum> filterCurriculum)
        {
            if ((filterCurriculum == null) || (filterCurriculum.Count < 1))
            {
                return GetCurriculumVersionTrainings(em);
            }
            // An example: two curricula become a list of their two InternalId values, in the
            // original order.
            List<Guid> filterCurriculumIds = filterCurriculum.Select(c => c.InternalId).ToList();
            return GetCurriculumVersionTrainings(em, filterCurriculumIds);
        }

        public static IList<ViewCurriculumVersionTraining> GetCurriculumVersionTrainings(DomainModelEntityManager em, IList<Guid> filterCurriculumIds)
        {
            if ((filterCurriculumIds == null) || (filterCurriculumIds.Count < 1))
            {
                return GetCurriculumVersionTrainings(em);
            }
            List<ViewCurriculumVersionTraining> result = new List<ViewCurriculumVersionTraining>();
            // The results are materialized by ToList inside the using block, so the query runs
            // before SPQuery is disposed.
            using (SPQueryByCurriculumId SPQuery = new SPQueryByCurriculumId(em, filterCurriculumIds))
            {
                result = em.GetCurriculumVersionTrainingSPQuery(SPQuery.Instance.QueryId).ToList();
            }
            return result;
        }
    }
}
