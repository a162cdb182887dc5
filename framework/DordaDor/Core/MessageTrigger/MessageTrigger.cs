namespace DordaDor.Core.MessageTrigger
{
    /// <summary>
    /// Something that reacts once its changes are saved (e.g. releases the messages it queued).
    /// </summary>
    public interface ITrigger
    {
        void Trigger();
    }

    /// <summary>
    /// Tells a message processor that there is work for it.
    /// </summary>
    public abstract class BaseMessageTrigger
    {
        public abstract void PullTrigger();
    }
}
