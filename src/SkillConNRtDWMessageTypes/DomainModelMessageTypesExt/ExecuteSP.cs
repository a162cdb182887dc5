/*
 * Builds a serializable message carrying the string sp, passed to the base type with the current
 * time and MessageExecutionStrategy.Queued.
 */
namespace SkillConNRtDWMessageTypes.DomainModelMessageTypesExt
{
    using System;
    using DomainModel.MessageTypes;
    using DordaDor.Core;
    using IdeaBlade.Core;

    [Serializable]
    public class ExecuteSP : BaseEntityMessageExecutable
    {
        string m_SP;

        public ExecuteSP(string userName, Guid appUserId, string sp) : base(userName, DateTime.Now, Guid.Empty, "ExecuteSP", sp, MessageExecutionStrategy.Queued, appUserId)
        {
            m_SP = sp;

            // GetTypeName returns the runtime class name, so a subclass would show its own name in
            // this description.
            AppendFormattedDescription("{0}...{1}", GetTypeName(), m_SP);
        }

        public override string GetTypeName()
        {
            return GetType().Name;
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}", base.ToString(), EntityId, EntityType);
        }

        protected override void DoExecute()
        {
        }
    }
}
