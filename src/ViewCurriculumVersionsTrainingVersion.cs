/*
 * Declares an entity type that adds no members of its own to Entity.
 */
using IdeaBlade.EntityModel;

namespace DomainModel
{
    public class ViewCurriculumVersionsTrainingVersion : Entity
    {}
}
