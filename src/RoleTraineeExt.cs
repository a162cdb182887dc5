/*
 * Looks up one RoleTrainee by its InternalId, querying through the EntityManager given to the
 * constructor.
 */
using System;
using System.Linq;
using IdeaBlade.Core;
using IdeaBlade.Core.Aop;
using IdeaBlade.EntityModel;
using DordaDor.SkillCon;

namespace DomainModel
{
    public class RoleTraineeExt
    {
        private EntityManager m_EM = default(EntityManager);

        public RoleTraineeExt(EntityManager em)
        {
            m_EM = em;
        }

        public RoleTrainee GetEntity(Guid id)
        {
            // Takes the first match, so the result is null when no RoleTrainee has this id.
            RoleTrainee e = m_EM.GetQuery<RoleTrainee>().FirstOrDefault(r => r.InternalId.Equals(id));
            return e;
        }
    }
}
