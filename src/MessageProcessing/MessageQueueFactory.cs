using System;
using System.Linq;
using DordaDor.Core.Logger;
using DordaDor.Core.Reflection;
using DordaDor.ThirdParty.IdeaBlade;
using DordaDor.ThirdParty.IdeaBlade.Linq;
using IdeaBlade.EntityModel;

namespace DomainModel.MessageProcessing
{
    /// <summary>
    /// Factory for creating entity messages.
    /// </summary>
    internal class MessageQueueFactory
    {
        /// <summary>
        /// Appended when the configured assembly name does not already end in it, with case
        /// ignored.
        /// </summary>
        private const string c_DotDLL = ".dll";
        #region Constructors
        /// <summary>
        /// Construct an instance of <see cref="MessageQueueFactory"/>. It is used to create an IEntityMessage.
        /// </summary>
        /// <param name="domainModelConfigString">The domain model configuration. This value is read from the configuration file of the caller.</param>
        /// <param name="entityMessageTypeConfigString">The entity type configuration. This value is read from the configuration file of the caller.</param>
        public MessageQueueFactory(string domainModelConfigString, string entityMessageTypeConfigString)
        {
            // Both settings are required, and either being null or empty fails construction.
            if (string.IsNullOrEmpty(domainModelConfigString) || string.IsNullOrEmpty(entityMessageTypeConfigString))
            {
                throw new ArgumentNullException("domainModelConfigString and entityMessageTypeConfigString must not be null or empty.");
            }
            this.m_DomainModelAssembly = domainModelConfigString;
            this.m_EntityMessageType = entityMessageTypeConfigString;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets message type.
        /// </summary>
        public string EntityMessageType
        {
            get { return this.m_EntityMessageType; }
        }

        /// <summary>
        /// Gets domain model assembly.
        /// </summary>
        public string DomainModelAssembly
        {
            get { return this.m_DomainModelAssembly; }
        }
        #endregion
        #region Public methods
        /// <summary>
        /// Creates a message queue.
        /// </summary>
        /// <returns>An instance of type <see cref="IEntityMessage"/>.</returns>
        public IEntityMessage CreateMessageQueue(EntityManager em)
        {
            IEntityMessage result = null;
            // The constructor already rejects an empty assembly name, so this return applies only
            // if the field is changed later.
            if (string.IsNullOrEmpty(this.DomainModelAssembly) == true)
            {
                return null;
            }

            string sAssemblyPath = this.DomainModelAssembly;
            // "Messages" becomes "Messages.dll", and "Messages.DLL" stays as it is.
            if (sAssemblyPath.ToLower().EndsWith(c_DotDLL) == false)
            {
                sAssemblyPath = sAssemblyPath + c_DotDLL;
            }
            ObjectFactory objectFactory = new ObjectFactory();
            result = objectFactory.CreateObject<IEntityMessage>(sAssemblyPath, this.m_EntityMessageType, null);

            return result;
        }
        #endregion
        #region Private methods
        /// <summary>
        /// Log a message with the given severity.
        /// </summary>
        /// <param name="message">The text to be logged.</param>
        /// <param name="severity">The severity of the message.</param>
        private void Log(string message, LogSeverity severity)
        {
            // A new IdeaBladeLogger is created for each call, and the severity is written as a
            // prefix, e.g. "Error: text".
            BaseLogger logger = new IdeaBladeLogger();
            string msg = string.Format("{0}: {1}", severity.ToString(), message);
            logger.LogMessage(msg);
        }
        #endregion
        #region Private fields
        private string m_EntityMessageType = string.Empty;
        private string m_DomainModelAssembly = string.Empty;
        #endregion
    }
}
