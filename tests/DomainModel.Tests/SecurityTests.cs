using System;
using System.Linq;
using DomainModel;
using DomainModel.Security;
using DordaDor.Core.Permission;
using DordaDor.Security;
using DordaDor.ThirdParty.IdeaBlade;
using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Security;
using Xunit;

namespace DomainModel.Tests
{
    public class SecurityTests
    {
        [Fact]
        public void LoginAppUserGivesPrincipalAndSetsLastLoggedIn()
        {
            Db.Reset();
            DomainModelEntityManager em = Db.Login();
            Assert.True(new AppHelperEntityManager(em).IsLoggedIn());
            AppUser user = AppUser.GetCurrentUser(Db.Fresh(em));
            Assert.Equal("admin", user.Name);
            Assert.NotNull(user.LastLoggedIn);
        }

        [Fact]
        public void LoginAppUserRefusesWrongPasswordUnknownUserAndTheSessionQuota()
        {
            Db.Reset();
            DomainModelEntityManager em = EntityManagerEventHandler.GetEntityManager();
            var wrong = Assert.Throws<DordaDor.SkillCon.SecurityException>(() => new LoginAppUser().Login(em, "admin", "wrong", true));
            Assert.Equal(2002, ((DordaDor.SkillCon.LoginException)wrong.InnerException).ExceptionCode);
            var unknown = Assert.Throws<DordaDor.SkillCon.SecurityException>(() => new LoginAppUser().Login(em, "nobody", Db.Password, true));
            Assert.Equal(2001, ((DordaDor.SkillCon.LoginException)unknown.InnerException).ExceptionCode);
            Assert.Throws<System.ComponentModel.LicenseException>(() => new LoginAppUser().Login(em, "admin", Db.Password, false));
            Assert.False(new AppHelperEntityManager(em).IsLoggedIn());
        }
    
        private static readonly Guid Granted = new Guid("b0000000-0000-0000-0000-000000000001");
        private static readonly Guid Other = new Guid("b0000000-0000-0000-0000-000000000002");
        private static readonly Guid GrantedCommand = new Guid("b0000000-0000-0000-0000-0000000000c1");

        [Fact]
        public void PermissionsAnswerWhatTheUsersGroupWasGranted()
        {
            Db.Reset("SecurityRows.json");
            DomainModelEntityManager em = Db.Login("clerk");
            AppSecurityPrincipal principal = AppUser.GetCurrentUser(em).GetSecurityPrincipal();
            Organisation granted = em.GetQuery<Organisation>().Single(o => o.InternalId == Granted);
            Organisation other = em.GetQuery<Organisation>().Single(o => o.InternalId == Other);
            Assert.True(principal.HasEntityPermission(granted, EntityPermission.Update));
            Assert.False(principal.HasEntityPermission(granted, EntityPermission.Delete));
            Assert.False(principal.HasEntityPermission(other, EntityPermission.View));
            Assert.True(principal.HasContainmentPermission(granted, ContainmentPermission.View));
            Assert.False(principal.HasContainmentPermission(granted, ContainmentPermission.Edit));
            Assert.True(principal.HasCommandPermission(GrantedCommand, CommandPermission.Read));
            Assert.False(principal.HasCommandPermission(GrantedCommand, CommandPermission.Write));
            Assert.False(principal.HasCommandPermission(Guid.NewGuid()));
            AppUserPrincipal userPrincipal = AppUserPrincipal.GetCurrentPrincipal(em);
            Assert.True(userPrincipal.HasEntityPermission(Granted, EntityPermission.Update));
            Assert.False(userPrincipal.HasEntityPermission(Other, EntityPermission.Update));
            Assert.True(userPrincipal.HasCommandPermission(GrantedCommand));
        }

        [Fact]
        public void SaveOrDeleteWithoutEntityPermissionIsRefused()
        {
            Db.Reset("SecurityRows.json");
            DomainModelEntityManager em = Db.Login("clerk");
            em.GetQuery<Organisation>().Single(o => o.InternalId == Granted).Remarks = "may";
            EntityManagerWrapper.SaveChanges(em);
            Organisation other = em.GetQuery<Organisation>().Single(o => o.InternalId == Other);
            Assert.Throws<DordaDor.SkillCon.SecurityException>(() => other.DeleteMe());
            other.Remarks = "may not";
            Assert.Throws<DordaDor.SkillCon.SecurityException>(() => EntityManagerWrapper.SaveChanges(em));
            DomainModelEntityManager fresh = Db.Fresh(em);
            Assert.Equal("may", fresh.GetQuery<Organisation>().Single(o => o.InternalId == Granted).Remarks);
            Assert.Null(fresh.GetQuery<Organisation>().Single(o => o.InternalId == Other).Remarks);
        }

        [Fact]
        public void GroupWithoutPermissionRowsGivesSecurityHasNotBeenSetup()
        {
            Db.Reset("SecurityRows.json");
            DomainModelEntityManager em = Db.Login("loner");
            AppSecurityPrincipal principal = AppUser.GetCurrentUser(em).GetSecurityPrincipal();
            var ex = Assert.Throws<DordaDor.SkillCon.SecurityException>(() => principal.HasCommandPermission(GrantedCommand));
            Assert.Equal("Security has not been setup", ex.Message);
        }
    
        [Fact]
        public void DomainLoginFindsTheAppUserByDomainAndNameRegardlessOfCase()
        {
            Db.Reset("SecurityRows.json");
            AuthenticationContext context = Authenticator.Instance.Login(new LoginCredential("winuser", string.Empty, "corp"));
            UserPrincipal principal = Assert.IsType<UserPrincipal>(context.Principal);
            UserIdentity identity = (UserIdentity)principal.Identity;
            Assert.Equal(new Guid("b0000000-0000-0000-0000-000000000031"), identity.UserId);
            Assert.Equal(@"corp\winuser", identity.Name);
            Assert.Equal(new Guid("b0000000-0000-0000-0000-000000000010"), principal.UserGroupId);
            DomainModelEntityManager em = EntityManagerEventHandler.GetEntityManager();
            em.AuthenticationContext = context;
            Assert.NotNull(AppUser.GetCurrentUser(em).LastLoggedIn);
            var unknown = Assert.Throws<DordaDor.SkillCon.LoginException>(() => Authenticator.Instance.Login(new LoginCredential("winuser", string.Empty, "OTHER")));
            Assert.Equal(LoginExceptionType.BadCredentials, unknown.FailureType);
        }
    }
}
