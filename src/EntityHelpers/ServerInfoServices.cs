using System;
using System.Security.Principal;
using IdeaBlade.EntityModel;
using System.Linq;
using DordaDor.Core.Logger;
using DordaDor.SkillCon;
using IdeaBlade.Core.Composition;

namespace DomainModel.EntityHelpers
{
	/// <summary>
	/// Represents a class that contains utility methods providing server-side information
	/// </summary>
	public class ServerInfoServices
	{
		#region Defined Constructor.
		/// <summary>
		/// Constructor.
		/// </summary>
		public ServerInfoServices()
		{
		}
		#endregion

		/// <summary>
		/// Get the type of MessageProcessing from the SkillConConfig.
		/// </summary>
		/// <param name="principal"></param>
		/// <param name="entityManager">The entity manager.</param>
		/// <param name="pArgs">The arguments.</param>
		/// <returns>The MessageProcessing type as string.</returns>
		[AllowRpc]
		public static string GetMessageProcessorType(IPrincipal principal, EntityManager entityManager, params object[] pArgs)
		{
			// When the settings read fails, an empty string is returned after logging, rather than
			// an exception.
			string strTypeName = String.Empty;

			try
			{
				strTypeName = SkillConConfig.Settings.MessageProcessingType;
			}
			catch(Exception ex)
			{
				string strMsg = DordaDor.Core.Utils.ConstructErrorInfo(ex);
				InternalLogger.Instance().Log(strMsg, DordaDor.Core.Logger.LogSeverity.Error);
			}

			return strTypeName;
		}

		/// <summary>
		/// Check if IntegratedSecurity is enabled.
		/// </summary>
		/// <param name="principal"></param>
		/// <param name="entityManager">The entity manager.</param>
		/// <param name="pArgs">The arguments.</param>
		/// <returns>true for enabled, false otherwise.</returns>
		[AllowRpc]
		public static bool GetIntegratedSecurity(IPrincipal principal, EntityManager entityManager, params object[] pArgs)
		{
			// Integrated security counts as enabled when any probed assembly name starts with this
			// key, ignoring case.
			string strKey = "LOGINMANAGERAD";

			CompositionHost compHost = IdeaBlade.Core.Composition.CompositionHost.Instance;
			// A missing composition host or probe list means integrated security is reported as
			// disabled.
			if (compHost == null)
			{
				return false;
			}
			if (compHost.ProbeAssemblyNames == null)
			{
				return false;
			}

			String[] arrProbe = compHost.ProbeAssemblyNames;
			// Only the first match matters; the assembly itself is never loaded or checked here.
			String pAss = arrProbe.FirstOrDefault(ass => ass.StartsWith(strKey, StringComparison.OrdinalIgnoreCase));
			if (pAss == null)
			{
				return false;
			}

			return true;
		}
	}
}
