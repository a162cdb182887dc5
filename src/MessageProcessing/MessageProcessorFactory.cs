/*
 * Builds one process-wide factory that, on first use of the class, logs in to the server as a
 * system identity and asks it which message processor type to use. If that call fails or returns
 * nothing, it falls back to the pseudo processor name. CreateMessageProcessor then builds an
 * IMessageQueueEx of that type for a given EntityManager, and IsCreatingPseudos reports whether
 * the fallback-named type is in use. A separate static list of target-type and message-type pairs
 * acts as a filter set: FindFilter scans it, IsNull treats the default pair as a miss, HasFilter
 * combines the two, and AddMessageTypeFilter uses HasFilter to skip pairs already present.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Reflection;

using DordaDor.Core;
using DordaDor.Core.Logger;
using DordaDor.Core.MessageQueue;
using DordaDor.Core.Reflection;
using DordaDor.SkillCon;
using DordaDor.Security;

using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Security;
using DomainModel.EntityHelpers;

using DordaDor.ThirdParty.IdeaBlade;

using DomainModel;

namespace DomainModel.MessageProcessing
{
    /// <summary>
    /// MessageProcessorFactory - To create a message processor.
    /// </summary>
    public class MessageProcessorFactory
    {
        #region -- Public Statics and Constants --
        // initialized, readonly items
        static readonly MessageProcessorFactory m_Instance = new MessageProcessorFactory();
        /// <summary>
        /// Static initializers run in textual order, so m_Instance above is constructed and
        /// Initialize has already run before this field is assigned. That is why Initialize writes
        /// the same name as a literal instead of reading this field, which would still be null at
        /// that point.
        /// </summary>
        public static readonly string s_DefaultMessageProcessorTypeName = "DordaDor.Core.MessageProcessing.PseudoMessageProcessor";

        /// <summary>
        /// Static and shared by all callers; both key and value are compared with string.Equals,
        /// which is ordinal and case-sensitive.
        /// </summary>
        static IList<KeyValuePair<string, string>> m_MessageTypeFilterShortList = new List<KeyValuePair<string, string>>();
        #endregion

        #region -- Public Members --
        public string MessageProcessorTypeName
        {
            get { return m_MessageProcessorTypeName; }
        }
        #endregion

        #region -- Public Methods --

        /// <summary>
        /// Instance(): returns the singleton of this class.
        /// </summary>
        /// <returns></returns>
        public static MessageProcessorFactory Instance()
        {
            return m_Instance;
        }

        /// <summary>
        /// IsCreatingPseudos(): method returns True if the CreatePseudoEntities and VerifyAssignment rules are to be fired.
        /// </summary>
        /// <returns></returns>
        public bool IsCreatingPseudos()
        {
            Trace.WriteLine("IsCreatingPseudos() - " + this.MessageProcessorTypeName);
            // Exact, case-sensitive comparison: a server-supplied name that differs from the
            // fallback only in case counts as a real processor and yields false.
            if (MessageProcessorTypeName.Equals(s_DefaultMessageProcessorTypeName))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// CreateMessageProcessor(): creates message processor, where message processor type is based off of that defined in configSettings.
        /// </summary>
        /// <returns></returns>
        public IMessageQueueEx CreateMessageProcessor(IdeaBlade.EntityModel.EntityManager em)
        {
            IMessageQueueEx myMessageProc = null;
            try
            {
                Assembly assemblyExecuting = Assembly.GetExecutingAssembly();
                // em is packed as the only element of the argument array handed to ObjectFactory
                // together with the executing assembly and the stored type name.
                object[] paramsInObject = new object[] { em };

                ObjectFactory factory = new ObjectFactory();
                myMessageProc = factory.CreateObject<IMessageQueueEx>(assemblyExecuting, m_MessageProcessorTypeName, paramsInObject);
            }
            catch (Exception exCreating)
            {
                // Any failure from the factory is rethrown as a SkillConException whose message is
                // built from a resource format with the type name, keeping the original as its
                // inner exception.
                string errMsg = string.Format(DomainModel.Resources.ErrorMessages.SE_CreationError, this.m_MessageProcessorTypeName);
                throw new SkillConException(errMsg, exCreating);
            }
            return myMessageProc;
        }

        /// <summary>
        /// AddMessageTypeFilter
        /// </summary>
        /// <param name="targetType"></param>
        /// <param name="messageType"></param>
        public void AddMessageTypeFilter(string targetType, string messageType)
        {
            if (this.HasFilter(targetType, messageType) == false)
            {
                m_MessageTypeFilterShortList.Add(new KeyValuePair<string, string>(targetType, messageType));
            }
        }

        /// <summary>
        /// HasFilter()
        /// </summary>
        /// <param name="targetType"></param>
        /// <param name="messageType"></param>
        /// <returns></returns>
        public bool HasFilter(string targetType, string messageType)
        {
            KeyValuePair<string, string> kvp = FindFilter(targetType, messageType);
            if (IsNull(kvp) == false)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// FindFilter()
        /// </summary>
        /// <param name="targetType"></param>
        /// <param name="messageType"></param>
        /// <returns></returns>
        public KeyValuePair<string, string> FindFilter(string targetType, string messageType)
        {
            foreach (KeyValuePair<string, string> kvp in m_MessageTypeFilterShortList)
            {
                if (kvp.Key.Equals(targetType) == true && kvp.Value.Equals(messageType) == true)
                {
                    return kvp;
                }
            }
            // On a miss the result is the default pair, whose Key and Value are both null, which
            // IsNull recognises.
            return new KeyValuePair<string, string>();//default
        }

        /// <summary>
        /// IsNull() - assume empty KeyValuePair is null
        /// </summary>
        /// <param name="kvp"></param>
        /// <returns></returns>
        public bool IsNull(KeyValuePair<string, string> kvp)
        {
            // Empty strings count the same as null, so a stored pair with both parts empty looks
            // like a miss: HasFilter returns false for it and AddMessageTypeFilter adds it again
            // on each call.
            if (string.IsNullOrEmpty(kvp.Key) == true && string.IsNullOrEmpty(kvp.Value) == true)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region -- Private Methods --

        /// <summary>
        /// Private constructor for securing singleton.
        /// </summary>
        private MessageProcessorFactory()
        {
            this.Initialize();
        }

        /// <summary>
        /// Initialize
        /// </summary>
        private void Initialize()
        {
            string strMessageProcessorType = string.Empty;
            try
            {
                // gather type for message processor from the server.
                DomainModelEntityManager localEntityManager = new DomainModelEntityManager(true, null, EntityServiceOption.UseDefaultService, null);

                // The login uses a system-admin identity built here, so the lookup does not depend
                // on any user session of the caller.
                UserIdentity sysLoginToken = UserIdentity.CreateUserIdentity(Defines.DefaultSysUserName, Defines.LafiteGUID);
                sysLoginToken.IsSysAdmin = true;
                sysLoginToken.UserType = DordaDor.Security.UserIdentity.UserTypes.System;
                ILoginCredential sysLogin = new DordaDor.ThirdParty.IdeaBlade.ServerLoginCredential(sysLoginToken);
                localEntityManager.AuthenticationContext = Authenticator.Instance.Login(sysLogin, null);

                // The server method is named by an assembly-qualified type string and a method
                // name; the result is cast to string, so a non-string return throws inside the try
                // and is logged below.
                strMessageProcessorType = (string)localEntityManager.InvokeServerMethod("DomainModel.EntityHelpers.ServerInfoServices,DomainModel", "GetMessageProcessorType");
            }
            catch (Exception ex)
            {
                string strErr = DordaDor.Core.Utils.ConstructErrorInfo(ex);
                InternalLogger.Instance().Log(strErr, LogSeverity.Error);
            }
            // Reached both when the call threw, leaving the name empty, and when the server
            // returned null or empty; either way construction still completes with a usable type
            // name instead of failing.
            if (string.IsNullOrEmpty(strMessageProcessorType))
            {
                InternalLogger.Instance().Log("Possible error from server-side config - MessageProcessingType", LogSeverity.Error);
                // Same value as s_DefaultMessageProcessorTypeName, so after this fallback
                // IsCreatingPseudos returns true.
                m_MessageProcessorTypeName = "DordaDor.Core.MessageProcessing.PseudoMessageProcessor";
                string strMsg = string.Format("Error getting SkillConConfig.Settings.MessageProcessingType:\n Defaulting to {0}.", this.m_MessageProcessorTypeName);
                InternalLogger.Instance().Log(strMsg, LogSeverity.Error);
            }
            else
            {
                m_MessageProcessorTypeName = strMessageProcessorType;
            }
        }
        #endregion

        #region -- Private Members --
        /// <summary>
        /// Written only by Initialize during construction, so the processor type stays fixed for
        /// the life of the singleton.
        /// </summary>
        private string m_MessageProcessorTypeName;
        #endregion
    }
}
