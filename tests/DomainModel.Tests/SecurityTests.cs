/*
 * Tests logging in, how permissions are resolved, user and group management, and storing crypto
 * keys. Logins go through LoginAppUser or through Authenticator with a LoginCredential.
 * Permissions are read from the AppSecurityPrincipal of the current AppUser and from
 * AppUserPrincipal. Grants changed by admin reach the clerk only through a login made after they
 * are committed or saved, which is why several tests log the clerk in again.
 */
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
            // Login marks the manager as logged in. LastLoggedIn is read through a fresh manager,
            // so it was saved.
            Assert.True(new AppHelperEntityManager(em).IsLoggedIn());
            AppUser user = AppUser.GetCurrentUser(Db.Fresh(em));
            Assert.Equal("admin", user.Name);
            Assert.NotNull(user.LastLoggedIn);
        }

        [Fact]
        public void LoginAppUserRefusesWrongPasswordUnknownUserAndTheSessionQuota()
        {
            Db.Reset();
            // This manager is never logged in, so every attempt below starts unauthenticated.
            DomainModelEntityManager em = EntityManagerEventHandler.GetEntityManager();
            // A wrong password and an unknown user both raise SecurityException, each wrapping a
            // LoginException whose code tells the two cases apart.
            var wrong = Assert.Throws<DordaDor.SkillCon.SecurityException>(() => new LoginAppUser().Login(em, "admin", "wrong", true));
            Assert.Equal(2002, ((DordaDor.SkillCon.LoginException)wrong.InnerException).ExceptionCode);
            var unknown = Assert.Throws<DordaDor.SkillCon.SecurityException>(() => new LoginAppUser().Login(em, "nobody", Db.Password, true));
            Assert.Equal(2001, ((DordaDor.SkillCon.LoginException)unknown.InnerException).ExceptionCode);
            // With the last flag false, the login consults the session quota. The licence stub's
            // SessionQuotaReached throws a LicenseException, which comes out unwrapped, and the
            // manager stays logged out.
            Assert.Throws<System.ComponentModel.LicenseException>(() => new LoginAppUser().Login(em, "admin", Db.Password, false));
            Assert.False(new AppHelperEntityManager(em).IsLoggedIn());
        }
    
        /// <summary>
        /// Keys of rows in SecurityRows.json: the organisation the clerk's group may update, one it
        /// may not see, and a command granted for reading.
        /// </summary>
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
            // On the granted organisation: Update but not Delete, containment View but not Add. On
            // the other organisation: not even View. The command allows Read but not Write, and an
            // unknown command key answers false.
            Assert.True(principal.HasEntityPermission(granted, EntityPermission.Update));
            Assert.False(principal.HasEntityPermission(granted, EntityPermission.Delete));
            Assert.False(principal.HasEntityPermission(other, EntityPermission.View));
            Assert.True(principal.HasContainmentPermission(granted, ContainmentPermission.View));
            Assert.False(principal.HasContainmentPermission(granted, ContainmentPermission.Add));
            Assert.True(principal.HasCommandPermission(GrantedCommand, CommandPermission.Read));
            Assert.False(principal.HasCommandPermission(GrantedCommand, CommandPermission.Write));
            Assert.False(principal.HasCommandPermission(Guid.NewGuid()));
            // AppUserPrincipal gives the same answers when asked by key instead of by entity.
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
            // The edit to the granted organisation saves. DeleteMe on the other organisation
            // throws at once, and an edit to it is refused at save. The fresh read shows that only
            // the first remark was stored.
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
            // A group with no permission rows at all makes a command check throw rather than
            // answer false.
            var ex = Assert.Throws<DordaDor.SkillCon.SecurityException>(() => principal.HasCommandPermission(GrantedCommand));
            Assert.Equal("Security has not been setup", ex.Message);
        }
    
        [Fact]
        public void DomainLoginFindsTheAppUserByDomainAndNameRegardlessOfCase()
        {
            Db.Reset("SecurityRows.json");
            // A domain login with an empty password finds the AppUser by user name and domain. It
            // yields a UserPrincipal with name "corp\winuser" and the user's group id, and sets
            // LastLoggedIn.
            AuthenticationContext context = Authenticator.Instance.Login(new LoginCredential("winuser", string.Empty, "corp"));
            UserPrincipal principal = Assert.IsType<UserPrincipal>(context.Principal);
            UserIdentity identity = (UserIdentity)principal.Identity;
            Assert.Equal(new Guid("b0000000-0000-0000-0000-000000000031"), identity.UserId);
            Assert.Equal(@"corp\winuser", identity.Name);
            Assert.Equal(new Guid("b0000000-0000-0000-0000-000000000010"), principal.UserGroupId);
            DomainModelEntityManager em = EntityManagerEventHandler.GetEntityManager();
            em.AuthenticationContext = context;
            Assert.NotNull(AppUser.GetCurrentUser(em).LastLoggedIn);
            // The same user name under a domain with no matching user fails with BadCredentials.
            var unknown = Assert.Throws<DordaDor.SkillCon.LoginException>(() => Authenticator.Instance.Login(new LoginCredential("winuser", string.Empty, "OTHER")));
            Assert.Equal(LoginExceptionType.BadCredentials, unknown.FailureType);
        }
    
        [Fact]
        public void ManageUsersAndGroups()
        {
            Db.Reset("SecurityRows.json");
            DomainModelEntityManager em = Db.Login();
            // Creating another user is refused, because the licence stub's GetMaxUserNo returns
            // -1, a maximum below any user count.
            Assert.Throws<DordaDor.SkillCon.LicenseException>(() => AppUser.Create(em, "another", "pw"));
            AppUser newbie = em.AppUsers.Single(u => u.Name == "newbie");
            AppUserGroup parent = AppUserGroup.Create(em, "Parent", null);
            AppUserGroup child = AppUserGroup.Create(em, "Child", parent);
            AppUserGroup other = AppUserGroup.Create(em, "Other", null);
            child.AddUser(newbie);
            // Child is moved, with its member, under Other at index 0. The read-back shows the
            // user still in Child, whose parent is now Other.
            AppUserGroup.Move(em, child, other, 0);
            newbie.AssignPerson(em.GetQuery<Person>().Single(p => p.Name == "Newman"));
            newbie.SetPassword("first", em);
            EntityManagerWrapper.SaveChanges(em);
            // ChangePassword checks the old password: the wrong one throws, the right one replaces
            // it, and a later login with the new password succeeds.
            Assert.Throws<DordaDor.SkillCon.SecurityException>(() => newbie.ChangePassword(em, "wrong", "second"));
            newbie.ChangePassword(em, "first", "second");
            EntityManagerWrapper.SaveChanges(em);

            DomainModelEntityManager fresh = Db.Fresh(em);
            AppUser readBack = fresh.AppUsers.Single(u => u.Name == "newbie");
            Assert.Equal("Child", readBack.MemberOf.Name);
            Assert.Equal("Other", readBack.MemberOf.SubAppUserGroupParent.Single().Parent.Name);
            DomainModelEntityManager newbieEm = EntityManagerEventHandler.GetEntityManager();
            Assert.Equal("newbie", new LoginAppUser().Login(newbieEm, "newbie", "second", true));
            // EmployeeName comes from the person assigned to the user, written "last, first".
            Assert.Equal("Newman, Nina", new AppHelperEntityManager(newbieEm).GetUserIdentity().EmployeeName);
        }

        [Fact]
        public void ManageEntityAndCommandPermissions()
        {
            Db.Reset("SecurityRows.json");
            DomainModelEntityManager em = Db.Login();
            // Groups are read through the AppUsers set, filtered with OfType.
            AppUserGroup clerks = em.AppUsers.OfType<AppUserGroup>().Single(g => g.Name == "Clerks");
            Organisation other = em.GetQuery<Organisation>().Single(o => o.InternalId == Other);
            Organisation granted = em.GetQuery<Organisation>().Single(o => o.InternalId == Granted);
            Guid command = Guid.NewGuid();
            // On the other organisation, View with containment View is added, then raised to View
            // and Update. A command permission scoped to it goes from Read to Read and Write, and
            // every grant on the granted organisation is removed.
            clerks.AddEntityPermission(other, EntityPermission.View, ContainmentPermission.View);
            clerks.UpdateEntityPermission(other.InternalId, EntityPermission.View | EntityPermission.Update);
            clerks.AddCommandPermission(other, command, CommandPermission.Read);
            clerks.UpdateCommandPermission(other, command, CommandPermission.Read | CommandPermission.Write);
            clerks.RemoveEntityPermissions(granted);
            // A second entity permission for the same organisation and group is refused.
            Assert.Throws<DordaDor.SkillCon.ValidationException>(() => clerks.AddEntityPermission(other, EntityPermission.View));
            // Commit writes the permission rows held in this manager's cache; the CacheOnly query
            // collects them without a server read.
            AppUserPermission.Commit(em, em.GetQuery<AppUserPermission>().With(QueryStrategy.CacheOnly).ToList());

            // A new clerk login reads the committed rows.
            DomainModelEntityManager clerk = Db.Login("clerk");
            AppSecurityPrincipal principal = AppUser.GetCurrentUser(clerk).GetSecurityPrincipal();
            Assert.True(principal.HasEntityPermission(other.InternalId, EntityPermission.Update));
            Assert.True(principal.HasContainmentPermission(other.InternalId, ContainmentPermission.View));
            Assert.True(principal.HasCommandPermission(other.InternalId, command, CommandPermission.Write));
            // A command permission scoped to one entity is no global command permission.
            Assert.False(principal.HasCommandPermission(command));
            Assert.False(AppUserPrincipal.GetCurrentPrincipal(clerk).HasCommandPermission(command));
            // The removed grant leaves the granted organisation without View.
            Assert.False(principal.HasEntityPermission(granted.InternalId, EntityPermission.View));

            // Removing the command permission and saving takes effect for the next clerk login.
            clerks.RemoveCommandPermission(other.InternalId, command);
            EntityManagerWrapper.SaveChanges(em);
            Assert.False(AppUser.GetCurrentUser(Db.Login("clerk")).GetSecurityPrincipal().HasCommandPermission(other.InternalId, command, CommandPermission.Read));
        }
    
        [Fact]
        public void CryptoKeysAreGeneratedStoredReadBackAndDeleted()
        {
            Db.Reset();
            DomainModelEntityManager em = Db.Login();
            // The generated key and IV are stored as two named rows, read back through a fresh
            // manager and compared. The key decodes from base64 to 32 bytes.
            EncryptionKeysHolder.GenerateNewCryptoKeys(out string key, out string iv);
            EncryptionKeysHolder.AddCryptoKeysToDB(em, "TestCryptoKey", key, "TestCryptoIV", iv);
            EntityManagerWrapper.SaveChanges(em);
            EncryptionKeysHolder.GetCryptoKeysFromDB(Db.Fresh(em), "TestCryptoKey", out string storedKey, "TestCryptoIV", out string storedIv);
            Assert.True(EncryptionKeysHolder.KeysAreEqual(key, storedKey));
            Assert.Equal(iv, storedIv);
            Assert.Equal(32, Convert.FromBase64String(storedKey).Length);
            // GetCryptoKeysAsBytes returns the base64-decoded bytes of both values.
            EncryptionKeysHolder.GetCryptoKeysAsBytes(storedKey, storedIv, out byte[] rawKey, out byte[] rawIv);
            Assert.Equal(Convert.FromBase64String(key), rawKey);
            Assert.Equal(Convert.FromBase64String(iv), rawIv);

            EncryptionKeysHolder.DeleteCryptoKeysFromDB(em, "TestCryptoKey", "TestCryptoIV");
            EntityManagerWrapper.SaveChanges(em);
            // SysConfig rows are soft-deleted: they stay with status Deleted.
            var rows = Db.Fresh(em).GetQuery<SysConfig>().Where(c => c.Name.StartsWith("TestCrypto")).ToList();
            // Both rows remain after the delete.
            Assert.Equal(2, rows.Count);
            Assert.All(rows, c => Assert.True(c.IsSoftDeleted()));
        }

        [Fact]
        public void DeletedCryptoKeysAreNotReadBack()
        {
            Db.Reset();
            DomainModelEntityManager em = Db.Login();
            // Arbitrary values are stored, deleted and saved. The read then returns neither of
            // them, so soft-deleted rows are skipped.
            EncryptionKeysHolder.AddCryptoKeysToDB(em, "TestCryptoKey", "a2V5", "TestCryptoIV", "aXY=");
            EntityManagerWrapper.SaveChanges(em);
            EncryptionKeysHolder.DeleteCryptoKeysFromDB(em, "TestCryptoKey", "TestCryptoIV");
            EntityManagerWrapper.SaveChanges(em);
            EncryptionKeysHolder.GetCryptoKeysFromDB(Db.Fresh(em), "TestCryptoKey", out string key, "TestCryptoIV", out string iv);
            Assert.Equal(string.Empty, key);
            Assert.Equal(string.Empty, iv);
        }
    }
}
