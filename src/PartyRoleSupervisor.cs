/*
 * Declares an empty public class in the DomainModel namespace, with no members or behavior.
 */
using System.ComponentModel.DataAnnotations;
using IdeaBlade.EntityModel;
using DomainModel.Resources;
using IdeaBlade.EntityModel.Rules;
using IdeaBlade.Validation;

namespace DomainModel
{
    public class PartyRoleSupervisor
    {
        #region Public Functions
      
        #endregion
    }
}
