using IdeaBlade.EntityModel;
using DomainModel.Resources;

namespace DomainModel
{
    /// <summary>
    /// Real ViewHelper, in case of the ViewHelper is not enough
    /// </summary>
    public class ViewCurriculumVersion: Entity
    {

        #region Constructors

        /// <summary>
        /// Parameterless constructor; no state is set here.
        /// </summary>
        public ViewCurriculumVersion()
        {
        }
        #endregion 
    }
}
