/*
 * Declares an entity type holding no properties, only an empty constructor.
 */
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using System.ComponentModel.DataAnnotations;
using DomainModel;

namespace DomainModel {
public class ViewEmployeesRequiredTraining : Entity {
  public ViewEmployeesRequiredTraining() {
  }
}
}
