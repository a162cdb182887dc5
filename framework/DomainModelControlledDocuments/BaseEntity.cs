using IdeaBlade.EntityModel;

namespace DomainModelControlledDocuments
{
    /// <summary>
    /// Base of the stored entities of the controlled-documents model.
    /// </summary>
    public abstract class BaseEntity : Entity
    {
        public static bool IsNullEntity(BaseEntity entity)
        {
            if (entity == null) return true;
            return entity.EntityAspect.IsNullEntity;
        }

        /// <summary>
        /// Called for each changed entity before a save (DomainModel.BaseEntity.BeforeSaveChanges);
        /// the controlled documents check nothing more there.
        /// </summary>
        public virtual void BeforeSave()
        {
        }
    }
}
