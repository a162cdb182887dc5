using System;

namespace DordaDor.Core.Permission
{
    /// <summary>
    /// An action of the user interface whose use is controlled by permissions: it may run only
    /// when IsPermitable says so (by default it may not).
    /// </summary>
    public abstract class BaseCommand
    {
        private readonly Guid m_ID;
        private readonly string m_Name;
        private readonly string m_DisplayName;

        protected BaseCommand(Guid id, string name)
            : this(id, name, name)
        {
        }

        protected BaseCommand(Guid id, string name, string displayName)
        {
            m_ID = id;
            m_Name = name;
            m_DisplayName = displayName;
        }

        public Guid ID
        {
            get { return m_ID; }
        }

        public string Name
        {
            get { return m_Name; }
        }

        public string DisplayName
        {
            get { return m_DisplayName; }
        }

        public virtual void Execute()
        {
        }

        public virtual void Undo()
        {
        }

        public virtual bool IsPermitable()
        {
            return false;
        }
    }
}
