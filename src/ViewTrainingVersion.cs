/*
 * Declares an entity type that adds no members of its own.
 */
using System.ComponentModel.DataAnnotations;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;

namespace DomainModel
{
    public class ViewTrainingVersion : Entity
    {
    }
}
