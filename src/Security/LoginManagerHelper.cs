/*
 * Authenticates a login credential against active AppUser records and builds the principal for the
 * session. Authenticate finds the user by case-insensitive name, moves any text password into the
 * EncryptedPwd byte field, and compares the Base64 text of the stored value with the supplied
 * password. On success it stamps the last login time, resolves the linked employee and the first
 * active group membership, and sets the resulting principal on the current thread. The entity
 * manager and skip flag are fixed by the constructors and used by every method.
 */
using System;
using System.Linq;
using System.Security.Principal;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using DordaDor.Core;
using DordaDor.SkillCon;
using DomainModel.Resources;
using DordaDor.Security;

namespace DomainModel.Security
{
  public class LoginManagerHelper
  {
    /// <summary>
    /// When true, a null or empty supplied password is accepted without comparison; a non-empty
    /// password is still compared.
    /// </summary>
    private bool m_SkipPasswordAuthentication;
    private DomainModelEntityManager m_EntityManager;

    public bool SkipPasswordAuthentication 
    {
      get { return this.m_SkipPasswordAuthentication; } 
      protected set { this.m_SkipPasswordAuthentication = value; } 
    }

    public DomainModelEntityManager EntityManager
    {
      get { return this.m_EntityManager; }
      protected set { this.m_EntityManager = value; }
    }

    /// <summary>
    /// Uses full password checking.
    /// </summary>
    public LoginManagerHelper(DomainModelEntityManager em) : this(em, false) { }

    public LoginManagerHelper(DomainModelEntityManager em, bool skipPasswordAuthentication)
    {
      this.EntityManager = em;
      SkipPasswordAuthentication = skipPasswordAuthentication;
    }

    public virtual IPrincipal Authenticate(ILoginCredential credential) {
      string userName = credential.UserName;
      string password = credential.Password;
      // cannot be null or empty, this is defaulted and checked earlier in AppLoginManager!

      // get all AppUser records 
      AppUser userFound = null;
      try {
        // Both sides are lowercased, so "Admin" and "admin" match the same record; if several
        // active users match, only the first is used.
        userFound = EntityManager.AppUsers
          .Where(u => u.Status == (int)BaseEntity.EntityStatus.Active)
          .Where(u => u.Name.ToLower().Equals(userName.ToLower()))
          .FirstOrDefault();
      }catch(Exception e){
        throw new SecurityException(ErrorMessages.SE_AuthenticationWithDatabaseFailed, e);
      }

      if (userFound == null) {
        // An unknown or inactive name fails with code 2001; a wrong password fails with code 2002
        // below.
        throw new DordaDor.SkillCon.LoginException(LoginExceptionType.NameNotFound, 2001, Defines.AppLoginCredentialDomain, userName);
      }

      // decode - user password must be encoded in database
      // this is to support legacy purposes: currently we store FIRST Password as string rather then byte[]
      // to do MIGRATION without backing up original passwords in clear, its safe to store password initially as
      // string, so we can change it to byte[] (here and in DB)
      string storedPasswordText = String.Empty;
      try {
        // Text in Password is read as Base64. For example, "AQID" becomes the bytes {1,2,3} in
        // EncryptedPwd, Password is cleared and only this user is saved, so later logins take the
        // else branch and re-encode those bytes back to "AQID". A malformed string makes
        // FromBase64String throw, which is reported as a database authentication failure.
        if (!String.IsNullOrEmpty(userFound.Password)) {
          storedPasswordText = userFound.Password;
          // Change to byte[]
          userFound.EncryptedPwd = Convert.FromBase64String(userFound.Password);
          userFound.Password = null;
          var aUserList = new System.Collections.Generic.List<AppUser>();
          aUserList.Add(userFound);
          try {
            // A DuplicateKey save failure is ignored and login continues; any other server failure
            // aborts it.
            EntityManager.SaveChanges(aUserList);
          }catch(EntityServerException se){
            // DuplicateKey is ignored
            if (se.FailureType != PersistenceFailure.DuplicateKey) {
              throw new SecurityException(ErrorMessages.SE_PasswordConversionFailure, se);
            }
          }
        }else{
          byte[] encryptedPwdBytes = userFound.EncryptedPwd;
          if (encryptedPwdBytes == null || encryptedPwdBytes.Length == 0) {
            throw new SecurityException(ErrorMessages.SE_Invalid_Or_Empty_Password_In_Database);
          }
          storedPasswordText = System.Convert.ToBase64String(encryptedPwdBytes);
        }
      }catch(SecurityException){
        // Rethrown unchanged so the specific security messages above are not rewrapped by the
        // general catch below.
        throw;
      }catch (Exception e) {
          throw new SecurityException(ErrorMessages.SE_AuthenticationWithDatabaseFailed, e);
      }

      // Password in database will ALWAYS be encrypted and encoded
      if (SkipPasswordAuthentication && (String.IsNullOrEmpty(password))) {
        // The comparison is skipped only when the skip flag is set and no password was supplied.
        TraceFns.WriteLine("LoginUser already authenticated");
      }else if (!storedPasswordText.Equals(password)) {
        // The check is an exact, case-sensitive string match on the Base64 text.
        throw new DordaDor.SkillCon.LoginException(LoginExceptionType.PasswordUnacceptable, 2002, Defines.AppLoginCredentialDomain, userName);
      }

      // Update LastLoggedin initial attempt
      this.UpdateLastLoggedIn(userFound);

      // create user identityy
      DordaDor.Security.UserIdentity userIdentity = DordaDor.Security.UserIdentity.CreateUserIdentity(userName, userFound.InternalId);
      userIdentity.IsSysAdmin = userFound.IsSysAdmin;
      Guid employeeId = Guid.Empty;
      string employeeName = string.Empty;
      // The employee link is optional; an empty Guid or name leaves the identity's own defaults in
      // place.
      GetUserEmployeeIdentity(userFound, out employeeId, out employeeName);
      if (employeeId != Guid.Empty)
        userIdentity.EmployeeId = employeeId;
      if (!string.IsNullOrEmpty(employeeName)){
        userIdentity.EmployeeName = employeeName;
      }

      AppUserGroupMember m = EntityManager.ExecuteQuery<AppUserGroupMember>( 
               new EntityQuery<AppUserGroupMember>()
                 .Where(ugm => ugm.AppUserId.Equals(userFound.InternalId))
                 .Where(ugm => ugm.Status == (int)BaseEntity.EntityStatus.Active))
               .FirstOrDefault();         
      // Only the first active membership is used; with none, the principal gets a null group.
      IPrincipal principal = BaseEntity.IsNullEntity(m) ? new UserPrincipal(userIdentity, null) : new UserPrincipal(userIdentity, m.AppUserGroupId);

      // set Principal
      System.Threading.Thread.CurrentPrincipal = principal;
      return principal;
    }

    protected void UpdateLastLoggedIn(AppUser user) {
      var helper = new DordaDor.ThirdParty.IdeaBlade.AppHelperEntityManager(this.EntityManager);
      // The date comes from SysConfig through the same manager and is committed immediately, after
      // the password check has passed.
      user.LastLoggedIn = SysConfig.GetCurrentDate(EntityManager);
      helper.Commit(user);
    }

    protected void GetUserEmployeeIdentity(AppUser user, out Guid employeeId, out string employeeName) {
      employeeId = Guid.Empty;
      employeeName = string.Empty;
      // The link and its Person must both be real entities; otherwise the id stays Guid.Empty and
      // the name stays empty.
      if (user.AppUserPersons.FirstOrDefault() != null && 
          !user.AppUserPersons.FirstOrDefault().EntityAspect.IsNullEntity &&
          !user.AppUserPersons.FirstOrDefault().Person.EntityAspect.IsNullEntity) {
        Person employee = user.AppUserPersons.FirstOrDefault().Person;
        employeeId = employee.InternalId;
        employeeName = employee.FullName;
      }
      TraceFns.WriteLine("AppLoginManager.GetUserEmployeeIdentity: " + employeeId.ToString() +" "+ (String.IsNullOrEmpty(employeeName) ? "" : employeeName));
    }

  }
}
