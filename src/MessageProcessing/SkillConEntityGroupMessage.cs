/*
 * A queued message that narrows every queue lookup and count to one group, passing its GroupId to
 * the matching dwMessage group query for each overload.
 */
using System;

using DordaDor.Core.Logger;
using DordaDor.Core.MessageQueue;

using IdeaBlade.EntityModel;

using DomainModel.MessageTypes;
using DomainModel.Resources;

using DordaDor.SkillCon;

using DordaDor;
using DordaDor.ThirdParty.IdeaBlade;

namespace DomainModel.MessageProcessing
{
    public class SkillConEntityGroupMessage : SkillConEntityMessage
    {
        /// <summary>
        /// Fixed at construction and used as the group filter in every query below.
        /// </summary>
        public Guid GroupId { get; private set; }

        public SkillConEntityGroupMessage(Guid groupId)
        {
            this.GroupId = groupId;
        }

        public override Entity GetQueuedMessage(EntityManager em)
        {
            return dwMessage.GetQueuedGroupMessage(em, this.GroupId);
        }

        public override Entity GetQueuedMessage(EntityManager em, MessageState state)
        {
            return dwMessage.GetQueuedGroupMessage(em, state, this.GroupId);
        }

        public override Entity GetQueuedMessage(EntityManager em, Guid messageId)
        {
            return dwMessage.GetQueuedGroupMessage(em, messageId, this.GroupId);
        }

        public override int GetQueueMessagesCount(EntityManager em, MessageState state)
        {
            // Counting requires a DomainModelEntityManager and throws SkillConException for any
            // other manager, unlike the GetQueuedMessage overloads, which accept any
            // EntityManager.
            DomainModelEntityManager dem = em as DomainModelEntityManager;
            if (dem == null)
            {
                throw new SkillConException(ErrorMessages.PE_ExpectedDomainModelEntityManager);
            }

            return dwMessage.GetQueuedGroupMessagesCount(dem, state, this.GroupId);
        }
    }
}
