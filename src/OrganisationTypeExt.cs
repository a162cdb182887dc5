/*
 * Wraps an EntityManager to look up a single OrganisationType by its InternalId.
 */
using System;
using System.Linq;
using IdeaBlade.EntityModel;

namespace DomainModel
{
    public class OrganisationTypeExt
    {
        IdeaBlade.EntityModel.EntityManager m_EM;

        public OrganisationTypeExt(IdeaBlade.EntityModel.EntityManager em)
        {
            this.m_EM = em;
        }

        /// <summary>
        /// stand-in for GetOrganisationType
        /// </summary>
        public OrganisationType GetEntity(Guid id)
        {
            // Returns null when no OrganisationType has that id. The query runs with the manager's
            // default query strategy.
            OrganisationType organisationType = (from t in m_EM.GetQuery<OrganisationType>()
                                                 where t.InternalId.Equals(id)
                                                 select t).FirstOrDefault();
            return organisationType;
        }
    }
}
