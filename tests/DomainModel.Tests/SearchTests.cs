/*
 * Runs the search classes against the ListRows.json rows. Persons are searched by name and expiry,
 * and also restricted to what a user may see. Trainings are searched by text, expiry, temporal
 * type, time range and group, and trainers by name, organisation and offered training version.
 * Most checks set the admin's results beside those of the user viewer, who sees only part of the
 * data.
 */
using System;
using System.Linq;
using DomainModel;
using DomainModel.Search;
using DordaDor.Core;
using Xunit;

namespace DomainModel.Tests
{
    public class SearchTests
    {
        /// <summary>
        /// Ids of rows in the row file, passed below as organisation, curriculum, group and
        /// training-version filters.
        /// </summary>
        private static readonly Guid Assembly = new Guid("11000000-0000-0000-0000-000000000002");
        private static readonly Guid Basics = new Guid("19000000-0000-0000-0000-000000000001");
        private static readonly Guid Safety = new Guid("15000000-0000-0000-0000-000000000001");
        private static readonly Guid FireSafety = new Guid("16000000-0000-0000-0000-000000000001");
        private static readonly Guid QualityBasics = new Guid("16000000-0000-0000-0000-000000000002");

        private static DomainModelEntityManager Start()
        {
            Db.Reset("ListRows.json");
            return Db.Login();
        }

        private static AppUser User(DomainModelEntityManager em, string name)
        {
            // ToList runs the query before Single picks the one match; a missing or repeated name
            // throws.
            return em.AppUsers.Where(u => u.Name == name).ToList().Single();
        }

        [Fact]
        public void PersonSearchReturnsTheMatchingPersonsOfTheExpiryStateAskedFor()
        {
            DomainModelEntityManager em = Start();
            PersonSearch search = new PersonSearch();
            // Lowercase ada matches Adams, so text matching ignores case. The flag false returns
            // non-expired persons, and true returns only the expired Dean.
            Assert.Equal(new[] { "Adams" }, search.Search(em, new SearchPartyOptions("ada", false)).Select(p => p.Name));
            Assert.Equal(new[] { "Adams", "Baker", "Clark", "Trainer" }, search.Search(em, new SearchPartyOptions("", false)).Select(p => p.Name).OrderBy(n => n));
            Assert.Equal(new[] { "Dean" }, search.Search(em, new SearchPartyOptions("", true)).Select(p => p.Name));
        }

        [Fact]
        public void ViewSearchPersonReturnsTheMatchingPersonsTheUserMaySee()
        {
            DomainModelEntityManager em = Start();
            AppUser admin = AppUser.GetCurrentUser(em), viewer = User(em, "viewer");
#pragma warning disable 618
            // Obsolete overload, hence warning 618 suppressed; the admin sees all four non-expired
            // persons.
            Assert.Equal(new[] { "Adams", "Baker", "Clark", "Trainer" }, ViewSearchPerson.GetPersonsByUser(em, admin, Guid.Empty,
                Person.OrganisationPersonType.Undefined, "", false, true, true).Select(p => p.LastName).OrderBy(n => n));
            // another user sees the persons of the organisations its group may see (Production)
            Assert.Equal(new[] { "Adams" }, ViewSearchPerson.GetPersonsByUser(em, viewer, Guid.Empty,
                Person.OrganisationPersonType.Undefined, "", false, true, true).Select(p => p.LastName));
#pragma warning restore 618
            // Overload without a user: trainee role, internal employees and BAK narrow the result
            // to Baker.
            Assert.Equal(new[] { "Baker" }, ViewSearchPerson.GetPersonsByUser(em, GUIDsSetupForDefaultValues.TraineeRoleGUID,
                Person.OrganisationPersonType.InternalEmployee, "BAK", false, false, true).Select(p => p.LastName));
            Assert.Equal(new[] { "Dean" }, ViewSearchPerson.GetPersonsByUser(em, Guid.Empty,
                Person.OrganisationPersonType.Undefined, "", true, true, false).Select(p => p.LastName));

            // For Assembly the admin finds Baker, with the supervisor formatted as last name,
            // comma, first name. The viewer gets nothing for that unit.
            ViewSearchPerson assembly = ViewSearchPerson.GetPersonsByOrganisation(em, Assembly, Guid.Empty, DateTime.Today, admin.InternalId).Single();
            Assert.Equal("Baker", assembly.LastName);
            Assert.Equal("Clark, Carl", assembly.SupervisorFullName);
            Assert.Empty(ViewSearchPerson.GetPersonsByOrganisation(em, Assembly, Guid.Empty, DateTime.Today, viewer.InternalId));
            // Through the Basics curriculum and the trainee role, the viewer still finds Adams.
            Assert.Equal(new[] { "Adams" }, ViewSearchPerson.GetPersonsByCurriculum(em, Basics, GUIDsSetupForDefaultValues.TraineeRoleGUID,
                DateTime.Today, viewer.InternalId).Select(p => p.LastName));
        }

        [Fact]
        public void TrainingSearchFindsTrainingsByTextExpiryAndTheUsersGroups()
        {
            DomainModelEntityManager em = Start();
            AppUser admin = AppUser.GetCurrentUser(em), viewer = User(em, "viewer");
            TrainingSearch search = new TrainingSearch();
            // Fire matches SAF-01 by its title. SAF with the flag true returns only SAF-02, not
            // SAF-01.
            Assert.Equal(new[] { "SAF-01" }, search.Search(em, new SearchTrainingOptions("Fire", false)).Select(t => t.ID));
            Assert.Equal(new[] { "SAF-02" }, search.Search(em, new SearchTrainingOptions("SAF", true)).Select(t => t.ID));

            // A one-day range covering today; with Current, the admin gets the two trainings
            // QUA-01 and SAF-01.
            TimeRange today = new TimeRange(DateTime.Today, DateTime.Today);
            Assert.Equal(new[] { "QUA-01", "SAF-01" }, search.Search(new SearchTrainingOptions("", false), em, admin, DateTime.Today,
                TrainingVersionTemporalType.Current, today).Select(t => t.TrainingID).OrderBy(i => i));
            // The viewer, with Defines.EmptyDate and LatestInTimeRange, gets a single training
            // titled Fire safety.
            ViewTrainingsByGroup seen = search.Search(new SearchTrainingOptions("", false), em, viewer, Defines.EmptyDate,
                TrainingVersionTemporalType.LatestInTimeRange, today).Single();
            Assert.Equal("Fire safety", seen.Title);

            // With the flag true, saf finds the version titled Old ladders for the viewer; QUA
            // with false finds nothing.
            Assert.Equal(new[] { "Old ladders" }, ViewTrainingVersions.SearchTrainingVersionsByUser(em, viewer, "saf", true).Select(v => v.Title));
            Assert.Empty(ViewTrainingVersions.SearchTrainingVersionsByUser(em, viewer, "QUA", false));
            // the expired training's version is not in effect today
            Assert.Equal(new[] { "SAF-01" }, ViewTrainingsByGroup.GetTrainingsByGroup(em, Safety, DateTime.Today, admin.InternalId).Select(t => t.TrainingID));
        }

        [Fact]
        public void TrainerSearchFindsTrainersByNameOrganisationAndOfferedTraining()
        {
            DomainModelEntityManager em = Start();
            // Arguments are last name, then organisation name; acad matches Academy as a part with
            // case ignored.
            Fetchers.AccountabilityData found = new TrainerSearch(new SearchTrainerOptions("", "acad")).Search(em).Single();
            Assert.Equal("Trainer", found.Person.Name);
            Assert.Equal("Academy", found.Organisation.Name);
            // Both criteria must match, so an unknown pair returns nothing.
            Assert.Empty(new TrainerSearch(new SearchTrainerOptions("nobody", "nowhere")).Search(em));
            // by last name only, the organisation name left empty or null
            Assert.Empty(new TrainerSearch(new SearchTrainerOptions("nobody", "")).Search(em));
            // A null organisation name acts like an empty one, so train alone finds Trainer.
            Assert.Equal("Trainer", new TrainerSearch(new SearchTrainerOptions("train", null)).Search(em).Single().Person.Name);

            // Each result row pairs the trainer with an offered training's id and title.
            ViewSearchTrainerWithTrainingDetails trainer = ViewSearchTrainer.SearchTrainers(em, "tom", false, null).Single();
            Assert.Equal("SAF-01", trainer.TrainingID);
            Assert.Equal("Fire safety", trainer.TrainingTitle);
            // Filtering by version ids: FireSafety has one trainer, QualityBasics none.
            Assert.Single(ViewSearchTrainer.SearchTrainers(em, "", true, new[] { FireSafety }));
            Assert.Empty(ViewSearchTrainer.SearchTrainers(em, "", true, new[] { QualityBasics }));
            // the ids handed to the procedure are cleaned up afterwards
            Assert.Empty(Db.Fresh(em).SPQueryIds.ToList());
        }
    }
}
