/*
 * Person P1 from MessageRows is changed, the change is saved, and the audit trail is read back
 * through a fresh manager for the range from today to Defines.MaxDate. Db.Reset empties the data
 * source first, so the trail holds only this test's actions and Single can demand exactly one.
 */
using System;
using System.Linq;
using DomainModel;
using DomainModel.AuditTrail;
using DordaDor.Core;
using DordaDor.ThirdParty.IdeaBlade;
using Xunit;

namespace DomainModel.Tests
{
    /// <summary>The audit trail every save writes (save interceptor → BaseEntity.LogAction → AuditTrailLogger), read back through auActionWrapper.</summary>
    public class AuditTrailTests
    {
        [Fact]
        public void SaveWritesTheEditWithOldAndNewValuesThatGetAuditTrailsReturns()
        {
            Db.Reset("MessageRows.json");
            DomainModelEntityManager em = Db.Login();
            Person person = em.GetQuery<Person>().Single(p => p.ID == "P1");
            // "Anna" is the stored first name, so the detail is expected to hold the old and new
            // values "Anna" and "Berta".
            person.FirstName = "Berta";
            // The salutation goes from none to Ms.
            person.Salutation = Salutation.GetMs(em);
            EntityManagerWrapper.SaveChanges(em);

            auActionWrapper edit = auActionWrapper.GetAuditTrails(Db.Fresh(em), person.InternalId, AuditActionCategoryID.Employee, new TimeRange(DateTime.Today, Defines.MaxDate)).Single();
            // Action, user and entity id are compared as one array, so a single assertion checks
            // all three.
            Assert.Equal(new object[] { AuditActionID.DataEdited, "admin", person.InternalId }, new object[] { edit.Action, edit.UserName, edit.EntityId });
            auActionDetailWrapper firstName = edit.ActionDetails.Single(d => d.PropertyName == "FirstName");
            Assert.Equal(new[] { "Anna", "Berta" }, new[] { firstName.OldValue, firstName.NewValue });
            auActionDetailWrapper salutation = edit.ActionDetails.Single(d => d.PropertyName == "Salutation");
            // The old salutation is recorded as null and the new one by its name, not by its id.
            Assert.Equal(new[] { null, Salutation.GetMs(em).Name }, new[] { salutation.OldValue, salutation.NewValue });
        }

        [Fact]
        public void TheEmailHistoryOfAPersonListsEachChangeOnce()
        {
            Db.Reset("MessageRows.json");
            DomainModelEntityManager em = Db.Login();
            Person person = em.GetQuery<Person>().Single(p => p.ID == "P1");
            // The first email address type of the data is enough here, because only the category
            // of the logged action is checked.
            EmailAddress.Create(em, person, em.GetQuery<EmailAddressType>().First(), "anna@example.com");
            EntityManagerWrapper.SaveChanges(em);

            // The trail is filtered by the Email category, and Single checks that adding the
            // address logged exactly one action in it.
            auActionWrapper added = auActionWrapper.GetAuditTrails(Db.Fresh(em), person.InternalId, AuditActionCategoryID.Email, new TimeRange(DateTime.Today, Defines.MaxDate)).Single();
            Assert.Equal(AuditActionCategoryID.Email, added.ActionCategory);
        }
    }
}
