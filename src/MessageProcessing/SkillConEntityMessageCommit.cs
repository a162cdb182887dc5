using IdeaBlade.EntityModel;
using DomainModel;
using DomainModel.MessageProcessing;
using Aspose.Words;
using DomainModel.MessageTypes;
using DordaDor.Core.Logger;
using DordaDor.SkillCon;
using IdeaBlade.Linq;

namespace DomainModel.MessageProcessing
{
    /// <summary>
    /// Message that is used to execute a SaveChanges on the CachedEntityManager of the SkillConEntityMessageProcessor when no other action has been performed with the CheckedEntityManager.
    /// </summary>
    public class SkillConEntityMessageCommit : SkillConEntityMessage
    {
        /// <summary>
        /// Passing true to the base marks this message as a bare commit that carries no entity
        /// action of its own.
        /// </summary>
        public SkillConEntityMessageCommit():base(true)
        {            
        }                

    }
}
