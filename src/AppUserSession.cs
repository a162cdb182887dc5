using System;
using System.Linq;

using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Security;

using DomainModel.Security;
using DordaDor.SkillCon;
using DordaDor.Core.Retryer;
using DordaDor.Core.MessageQueue;

using System.Security.Principal;


namespace DomainModel
{
  /// 
  /// ATTENTION: any code modifications must be also compatible with client side
  /// 
  public class AppUserSession : BaseAppUserSession
  {
    #region Properties ... private data

    /// <summary>
    /// Every session authenticates against this fixed domain name.
    /// </summary>
    private static readonly string s_Domain            = "SkillCon";

    #endregion

    #region Initialization

    //
    // Constructor.
    //
    public AppUserSession(DomainModelEntityManager em, string userName, string password) : base(em, s_Domain, userName, password)
    {
      // Only this constructor attaches a security principal; the AppUser-based constructors do not
      // call SetUserSecurityPrincipal.
      SetUserSecurityPrincipal();
    }

    //
    // Constructor that uses the passed appUser and the password value in appUser if it is available.
    // NOTE: Use this constructor wherever it is possible. This removes the exceptional nature of some of our methods which are needed for when we have
    // to impersonate another user within the same session, but requires that we replace the entity manager as well.
    //
    public AppUserSession(AppUser appUser) : base(appUser.EntityAspect.EntityManager,s_Domain, appUser.Name, "")
    {
    }

    //
    // Constructor that uses the passed appUser and the entity manager.
    // NOTE: Use this constructor only on temporary entity managers and within the temporary entity manager's scopes.
    //
    public AppUserSession(DomainModelEntityManager dem, AppUser appUser) : base(dem, s_Domain, appUser.Name, appUser.Password)
    {
    }

    //
    // Set the user security principal for the app user session based on the user stored in this session object.
    //
    private void SetUserSecurityPrincipal()
    { 
      DomainModelEntityManager tem  = TheEntityManager as DomainModelEntityManager;
      if(tem == null)
        throw new System.InvalidProgramException();

      string userName               = Credential.UserName;
      // User names are matched without regard to case.
      AppUser user                  = AppUser.GetAllAppUsers(tem).Where(u => u.Name.ToLower().Equals(userName.ToLower())).FirstOrDefault();
      if (user == null)
      {
        // The login is undone before throwing, so a session without a matching AppUser is not left
        // authenticated.
        Authenticator.Instance.Logout(this.TheEntityManager.AuthenticationContext);
        throw new SecurityException(DomainModel.Resources.ErrorMessages.SE_UnableToGetUser + userName);
      }

      AppSecurityPrincipal principal = AppSecurityPrincipal.CreateSecurityPrincipal(user);
      user.SetSecurityPrincipal(principal);
    }
    #endregion
  }

  //
  // System level app session: should be used by system utilities only.
  //
  /// 
  /// ATTENTION: any code modifications must be also compatible with client side
  /// 
  public class AppUserSystemSession : AppUserSession
  {
    /// <summary>
    /// A system session always passes an empty password.
    /// </summary>
    public AppUserSystemSession(DomainModelEntityManager em, string userName) : base(em, userName, string.Empty)
    {
    }
  }
}
