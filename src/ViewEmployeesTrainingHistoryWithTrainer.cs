/*
 * Partial IdeaBlade entity class whose only member here is a public parameterless constructor.
 */
using IdeaBlade.EntityModel;

namespace DomainModel
{
    public partial class ViewEmployeesTrainingHistoryWithTrainer : Entity
    {
        public ViewEmployeesTrainingHistoryWithTrainer()
        {
        }
    }
}
