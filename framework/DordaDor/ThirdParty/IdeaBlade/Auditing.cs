using System;
using DordaDor.Security;
using IdeaBlade.EntityModel;

namespace DordaDor.ThirdParty.IdeaBlade
{
    /// <summary>
    /// An entity that writes its changes to the audit trail when it is saved.
    /// </summary>
    public interface IEntityAuditable
    {
        /// <summary>
        /// Writes the entity's changes into em (the audit trail's manager).
        /// </summary>
        void LogAction(EntityManager em, UserIdentity user, DateTime dateTimeStamp);

        /// <summary>
        /// What writes the entity's audit entries in its own way, or null for the usual way.
        /// </summary>
        ICustomEntityAuditable GetCustomEntityAuditable();
    }

    /// <summary>
    /// Writes the audit entries of an entity in a way of its own.
    /// </summary>
    public interface ICustomEntityAuditable
    {
        void LogAction(EntityManager em, UserIdentity user, DateTime dateTimeStamp);
    }

    /// <summary>
    /// Reads entity values as stored, without the property interceptors.
    /// </summary>
    public static class EntityIndicator
    {
        /// <summary>
        /// The value of the property in the given version (Original: as last read or saved; null
        /// when the entity has no original version, e.g. an added one).
        /// </summary>
        public static object GetRawPropertyValue(Entity entity, DataEntityProperty property, EntityVersion version)
        {
            return entity.EntityAspect.GetValueRaw(property, version);
        }
    }
}
