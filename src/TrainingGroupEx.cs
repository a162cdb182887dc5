/*
 * Wraps an EntityManager to load a TrainingGroup by its InternalId, returning the first match or
 * null when the query finds none.
 */
using System;
using System.Linq;
using IdeaBlade.EntityModel;

namespace DomainModel
{
    public class TrainingGroupEx
    {
        private EntityManager m_EM;
        public TrainingGroupEx(EntityManager em)
        {
            m_EM = em;
        }


        public TrainingGroup GetEntity(Guid id)
        {
            TrainingGroup ret = m_EM.GetQuery<TrainingGroup>().Where(e => e.InternalId.Equals(id)).FirstOrDefault();
            

            return ret;
        }
    }
}
