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
    }
}
