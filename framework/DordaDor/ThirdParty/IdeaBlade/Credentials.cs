using System;
using DordaDor.Core;
using DordaDor.Security;
using IdeaBlade.EntityModel;

namespace DordaDor.ThirdParty.IdeaBlade
{
    /// <summary>
    /// The credential of the system user (Defines.DefaultSysUserName, application login domain,
    /// no password), with which the applications log in for their own work (e.g. to read the
    /// encryption keys before a user's password can be encrypted). The server's login manager
    /// recognises it by its type and logs the system user in without a password check.
    /// </summary>
    public class SysLoginCredential : LoginCredential
    {
        public SysLoginCredential()
            : base(Defines.DefaultSysUserName, string.Empty, Defines.AppLoginCredentialDomain)
        {
        }
    }

    /// <summary>
    /// The credential of a login made on the server side for a user already known there (e.g.
    /// to carry out a queued message in the name of the user who sent it). The server's login
    /// manager recognises it by its type and logs in the identity it carries, without a password.
    /// </summary>
    public class ServerLoginCredential : ILoginCredential
    {
        private readonly UserIdentity m_Identity;

        public ServerLoginCredential(Guid userId, string userName)
            : this(UserIdentity.CreateUserIdentity(userName, userId))
        {
        }

        public ServerLoginCredential(UserIdentity identity)
        {
            if (identity == null)
            {
                throw new ArgumentNullException("identity");
            }
            m_Identity = identity;
        }

        /// <summary>
        /// The identity to log in.
        /// </summary>
        public UserIdentity Identity
        {
            get { return m_Identity; }
        }

        public string UserName
        {
            get { return m_Identity.Name; }
        }

        public string Password
        {
            get { return string.Empty; }
        }

        public string Domain
        {
            get { return Defines.AppLoginCredentialDomain; }
        }
    }
}
