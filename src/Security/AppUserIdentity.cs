using System;
using System.Security;
using System.Security.Principal;
namespace DomainModel.Security{
	/// <summary>
	/// This class provides an implementation of <see cref="System.Security.Principal.IIdentity"/>
	/// </summary>
	[Serializable()]
    [Obsolete("Use DordaDor.Security.UserIdentity")]
	public class AppUserIdentity : IIdentity
	{
		#region Fields
		private string          m_UserName = string.Empty;
		private Guid            m_AppUserId = Guid.Empty;
		#endregion

		#region Properties
		/// <summary>
		/// Gets the name property.
		/// </summary>
		/// <value>The name.</value>
		public string Name
		{
			get { return m_UserName; }
		}
		/// <summary>
		/// Gets the app user id.
		/// </summary>
		/// <value>The app user id.</value>
		public Guid AppUserId
		{
			get { return m_AppUserId; }
		}
		#endregion

		#region Constructors

		private AppUserIdentity(string userName, Guid appUserId)
		{
			m_UserName = userName;
			m_AppUserId = appUserId;
		}
		#endregion
		#region Static Constructors
		/// <summary>
		/// Creates a <see cref="AppUserIdentity"/> that does not have an AppUserId.
		/// </summary>
		/// <param name="userName"></param>
		/// <returns></returns>
		public static AppUserIdentity CreateUserIdentity(string userName)
		{
			// The user id is Guid.Empty here.
			return new AppUserIdentity(userName, Guid.Empty);
		}
		/// <summary>
		/// Creates a <see cref="AppUserIdentity"/> by userName and appUserId
		/// </summary>
		/// <param name="userName"></param>
		/// <param name="appUserId"></param>
		/// <returns></returns>
		public static AppUserIdentity CreateUserIdentity(string userName, Guid appUserId)
		{
			return new AppUserIdentity(userName, appUserId);
		}
		#endregion

		/// <summary>
		/// Always returns true.
		/// </summary>
		public bool IsAuthenticated
		{
			// Every identity reports itself as authenticated, including one created without an
			// AppUserId.
			get { return true; }
		}

		/// <summary>
		/// Returns a standard name to specify the authentication type.
		/// </summary>
		public string AuthenticationType
		{
			get { return s_AuthenticationTypeString; }
		}
		static private string s_AuthenticationTypeString = DomainModel.Resources.Common.AppUserIdentityAuthenticationType;

	}
}
