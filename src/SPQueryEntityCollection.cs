/*
 * Holds a list of entity ids tagged with one SPQueryEntityType, which is set at construction,
 * cannot be Undefined and cannot change afterwards.
 */
using System;
using System.Collections.Generic;

namespace DomainModel
{
    public class SPQueryEntityCollection : List<Guid>
    {
        private SPQueryId.SPQueryEntityType m_EntityType = SPQueryId.SPQueryEntityType.Undefined;
        public SPQueryId.SPQueryEntityType EntityType
        {
            get { return m_EntityType; }
            private set { m_EntityType = value; }
        }
        public SPQueryEntityCollection(SPQueryId.SPQueryEntityType entityType)
            : base()
        {
            // Rejecting Undefined here means every instance carries a real type, because the
            // private setter is called only from this constructor.
            if (entityType == SPQueryId.SPQueryEntityType.Undefined) throw new ArgumentException();
            EntityType = entityType;
        }

        public SPQueryEntityCollection(SPQueryId.SPQueryEntityType entityType, IEnumerable<Guid> entityIds)
            : this(entityType)
        {
            // AddRange throws ArgumentNullException when entityIds is null.
            AddRange(entityIds);
        }
    }
}
