using System;
using System.Linq;
using DomainModel;
using DomainModel.Security;
using DordaDor.ThirdParty.IdeaBlade;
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
    }
}
