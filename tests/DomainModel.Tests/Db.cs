using System;
using System.IO;
using System.Linq;
using DomainModel;
using DomainModel.Security;
using DordaDor.ThirdParty.IdeaBlade;
using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Security;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DomainModel.Tests
{
    /// <summary>
    /// The database of the tests: the in-memory data source with the default rows and the test rows,
    /// and managers joined as the program joins them (EntityManagerEventHandler), logged in behind the
    /// licence check.
    /// </summary>
    public static class Db
    {
        public const string Password = "secret";

        /// <summary>Empties the data source, loads the default rows, the test rows and the given rows files, and gives the test users their password.</summary>
        public static void Reset(params string[] rowsFiles)
        {
            EntityServer.Reset();
            DomainModel.Database.Procedures.Register();
            EntityServer.LoadRows(Path.Combine(AppContext.BaseDirectory, "Database", "DefaultRows.json"));
            foreach (string file in new[] { "TestRows.json" }.Concat(rowsFiles))
            {
                EntityServer.LoadRows(Path.Combine(AppContext.BaseDirectory, "Data", file));
            }
            DomainModelEntityManager em = EntityManagerEventHandler.GetEntityManager();
            em.AuthenticationContext = Authenticator.Instance.Login(new SysLoginCredential());
            foreach (AppUser user in em.AppUsers.Where(u => new[] { "admin", "clerk", "loner" }.Contains(u.Name)).ToList())
            {
                user.SetPassword(Password, em);
            }
            EntityManagerWrapper.SaveChanges(em);
        }

        /// <summary>A new manager logged in as the user through LoginAppUser, behind the session quota.</summary>
        public static DomainModelEntityManager Login(string userName = "admin")
        {
            DomainModelEntityManager em = EntityManagerEventHandler.GetEntityManager();
            new LoginAppUser().Login(em, userName, Password, true);
            return em;
        }

        /// <summary>A new manager of the same user with an empty cache, to read back what was saved.</summary>
        public static DomainModelEntityManager Fresh(EntityManager em)
        {
            return EntityManagerEventHandler.CreateEmptyEntityManager(em);
        }
    }
}
