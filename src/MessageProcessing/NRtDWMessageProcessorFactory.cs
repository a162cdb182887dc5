using System;
using System.Diagnostics;

using DordaDor.Core;
using DordaDor.Core.Reflection;
using DordaDor.Core.Logger;
using DordaDor.Core.MessageProcessing;
using DordaDor.SkillCon;
using DordaDor.Core.MessageQueue;

using IdeaBlade.EntityModel;
using DomainModel.Resources;


namespace DomainModel.MessageProcessing
{
	/// <summary>
	///  A simple factory to create the real-time and/or data warehouse message processor queues.
	/// </summary>
	/// <remarks>
	/// To be used by DomainEntityManager and DWDomainEntityManager
	/// </remarks>
	internal class NRtDWMessageProcessorFactory
	{
		/// <summary>
		/// A single process-wide instance. Configuration is read once, when the type is first used.
		/// </summary>
		private static readonly NRtDWMessageProcessorFactory m_Instance = new NRtDWMessageProcessorFactory();
		public string m_DefaultMessageProcessorTypeName = "DordaDor.Core.MessageProcessing.PseudoMessageProcessor";
		// Optional path plus file name.  If only the file name is provided, it's assumed to be in the current directory.
		public string m_DomainModelAssembly = String.Empty;
		private string m_MessageProcessorTypeName;
		private const string c_DotDLL = ".dll";

		private NRtDWMessageProcessorFactory()
		{
			Initialize();
		}

		/// <summary>
		/// Name of the type used to create message processor objects
		/// </summary>
		public string MessageProcessorTypeName { get { return m_MessageProcessorTypeName; } }
		public string DomainModelAssembly { get { return m_DomainModelAssembly; } }

		public static NRtDWMessageProcessorFactory Instance()
		{
			return m_Instance;
		}

		/// <summary>
		/// Used when we are actively supplying pseudos to all DEMs.
		/// </summary>
		/// <returns></returns>
		public Boolean IsCreatingPseudos()
		{
			Trace.WriteLine("IsCreatingPseudos() - " + MessageProcessorTypeName);
			if (MessageProcessorTypeName.Equals(m_DefaultMessageProcessorTypeName))
			{
				return true;
			}
			return false;
		}

		public IMessageQueueEx CreateMessageProcessor(EntityManager em)
		{
			IMessageQueueEx mpx = null;

			// An empty assembly path or the default type name always gives the in-process
			// PseudoMessageProcessor, without any reflection.
			if (String.IsNullOrEmpty(DomainModelAssembly) || IsCreatingPseudos())
			{
				mpx = new PseudoMessageProcessor();
				return mpx;
			}

			// The ".dll" check ignores case, so "Model" and "Model.DLL" load "Model.dll" and
			// "Model.DLL".
			string assemblyFileName = DomainModelAssembly + (DomainModelAssembly.ToLower().EndsWith(c_DotDLL) ? String.Empty : c_DotDLL);
			try
			{
				object[] constructorParams = new object[] { em };
				ObjectFactory of = new ObjectFactory();
				// The processor type must have a constructor that takes a single EntityManager.
				mpx = of.CreateObject<IMessageQueueEx>(assemblyFileName, m_MessageProcessorTypeName, constructorParams);
			}
			catch (Exception e)
			{
				// Any load or constructor failure is wrapped in a SkillConException that names the
				// configured type.
				String message = String.Format(ErrorMessages.SE_CreationError, m_MessageProcessorTypeName);
				throw new SkillConException(message, e);
			}

			return mpx;
		}

		private void Initialize()
		{
			try
			{
				// A missing setting is logged as critical and does not throw. An empty assembly
				// then falls back to pseudo processors.
				m_DomainModelAssembly = SkillConNRtDWConfig.Settings.DomainModelAssembly;
			}
			catch
			{
				String message = String.Format(ErrorMessages.SE_MissingSettingInConfigFile, "DomainModelAssembly");
				InternalLogger.Instance().Log(message, LogSeverity.Critical);
			}

			try
			{
				m_MessageProcessorTypeName = SkillConNRtDWConfig.Settings.NRtDWMessageProcessingType;
			}
			catch
			{
				String message = String.Format(ErrorMessages.SE_MissingSettingInConfigFile, "NRtDWMessageProcessingType");
				InternalLogger.Instance().Log(message, LogSeverity.Critical);
			}

			// An empty or missing type name falls back to the pseudo processor.
			if (String.IsNullOrEmpty(m_MessageProcessorTypeName))
			{
				m_MessageProcessorTypeName = m_DefaultMessageProcessorTypeName;
			}
		}
	}
}
