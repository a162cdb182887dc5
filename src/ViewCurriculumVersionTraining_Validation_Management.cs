//Users can modify this file to add customized validation verifiers
namespace DomainModel
{
    using IdeaBlade.EntityModel;
    using IdeaBlade.EntityModel.Validation;
    using IdeaBlade.Validation;

    public partial class ViewCurriculumVersionTraining
    {
    }
}
