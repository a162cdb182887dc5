/*
 * Tests person and employment rules, contact data, offered trainings, tracking issues and refused
 * deletes on PersonRows.json, logged in as admin. NewPerson builds a person with a fixed birth
 * date, the single Title row, the Mr salutation and an open-ended validity. Changes are saved and
 * read back through Db.Fresh, or expected to be refused with the exception types fixed by the
 * using aliases.
 */
using System;
using System.Linq;
using DomainModel;
using DordaDor.Core;
using Xunit;
using LicenseException = DordaDor.SkillCon.LicenseException;
using ValidationException = DordaDor.SkillCon.ValidationException;

namespace DomainModel.Tests
{
    public class PersonTests
    {
        static readonly DateTime Dob = new DateTime(1980, 5, 1);

        /// <summary>
        /// Single requires PersonRows.json to hold exactly one Title row.
        /// </summary>
        static Title Dr(DomainModelEntityManager em)
        {
            return em.GetQuery<Title>().Single();
        }

        /// <summary>
        /// ID and Name are both set to the given id, so reads can find the person by either.
        /// </summary>
        static Person NewPerson(DomainModelEntityManager em, string id)
        {
            Person person = Person.Create(em, true, Salutation.GetMr(em), Dr(em), Dob, new TimeRange(new DateTime(2018, 1, 1), Defines.MaxDate));
            person.ID = id;
            person.Name = id;
            return person;
        }

        [Fact]
        public void SavingEmploymentsSetsInitialStartAndLastSupervisorChange()
        {
            Db.Reset("PersonRows.json");
            DomainModelEntityManager em = Db.Login();
            Organisation sales = Organisation.CreateFromFullPath(em, "Department", "Sales");
            Institution school = Institution.Create(em, "S", "School", InstitutionType.GetInstTypeTrainingOrg(em), null, 0);
            Person boss = NewPerson(em, "B1");
            boss.AddSupervisor(sales, new TimeRange(new DateTime(2017, 1, 1), Defines.MaxDate));
            Person worker = NewPerson(em, "W1");
            // The worker's first employment sets InitialEmploymentStart. The later trainee
            // employment is the one given a supervisor, so its start becomes
            // LastSupervisorChangedOn.
            Employment.Create(em, sales, worker, RoleSupervisor.GetSupervisorRole(em), new TimeRange(new DateTime(2018, 1, 1), Defines.MaxDate));
            Employment past = worker.AddEmployment(sales, RoleTrainee.GetTraineeRole(em), new TimeRange(new DateTime(2019, 3, 1), new DateTime(2019, 12, 31)));
            past.SetSupervisor(boss);
            // A trainer is created together with an employment at the school, which
            // GetCurrentTrainerEmployment returns after reload.
            Person trainer = Person.CreateTrainer(em, "TR1", "Tina", "Trainer", false, "TT", Salutation.GetMs(em), Dr(em), Dob, school, new TimeRange(DateTime.Today, Defines.MaxDate));
            EntityManagerWrapper.SaveChanges(em);

            DomainModelEntityManager read = Db.Fresh(em);
            Person readWorker = read.GetQuery<Person>().Single(p => p.ID == "W1");
            Assert.Equal(new DateTime(2018, 1, 1), readWorker.InitialEmploymentStart);
            Assert.Equal(new DateTime(2019, 3, 1), readWorker.LastSupervisorChangedOn);
            // The person's Employee shares the person's InternalId.
            Assert.Equal(worker.InternalId, readWorker.Employee.InternalId);
            Assert.Equal("School", read.GetQuery<Person>().Single(p => p.ID == "TR1").GetCurrentTrainerEmployment().Organisation.Name);
        }

        [Fact]
        public void OverlappingEmploymentAndActiveTraineeEmploymentAreRefused()
        {
            Db.Reset("PersonRows.json");
            DomainModelEntityManager em = Db.Login();
            Organisation sales = Organisation.CreateFromFullPath(em, "Department", "Sales");
            Person worker = NewPerson(em, "W1");
            worker.AddSupervisor(sales, new TimeRange(new DateTime(2018, 1, 1), Defines.MaxDate));
            EntityManagerWrapper.SaveChanges(em);

            // A second supervisor employment that lies inside the first, open-ended one is refused
            // at save as a conflict. RejectChanges then drops it, so the next step starts from the
            // saved state.
            worker.AddSupervisor(sales, new TimeRange(new DateTime(2020, 1, 1), new DateTime(2020, 6, 30)));
            Assert.Contains("conflicts with one or more existing employments", Assert.Throws<ValidationException>(() => EntityManagerWrapper.SaveChanges(em)).Message);
            em.RejectChanges();

            // A trainee employment active from today is refused at save. The licence stub's
            // GetMaxEmployeeNo returns -1, so every employee count reaches the quota.
            worker.AddEmployment(sales, RoleTrainee.GetTraineeRole(em), new TimeRange(DateTime.Today, Defines.MaxDate));
            Assert.StartsWith("Employee quota reached", Assert.Throws<LicenseException>(() => EntityManagerWrapper.SaveChanges(em)).Message);

            DomainModelEntityManager read = Db.Fresh(em);
            // Only the first employment was stored.
            Assert.Single(read.GetQuery<Employment>().Where(e => e.PersonId == worker.InternalId).ToList());
        }
    
        [Fact]
        public void ContactDataTrainingsOfferedAndTrackingIssuesAreSaved()
        {
            Db.Reset("PersonRows.json");
            DomainModelEntityManager em = Db.Login();
            Person worker = NewPerson(em, "W1");
            // Two e-mail types are added. GetEmailAddress returns the default-type one, and both
            // addresses are stored.
            worker.AddTelephoneNumber(PhoneNumberType.GetDefaultPhoneType(em), "0123 456");
            worker.AddAddress(AddressType.GetDefaultAddressType(em), "Main 5", "1010", "Town");
            worker.AddEmail(EmailAddressType.GetDefaultEmailAddressType(em), "w1@example.invalid");
            worker.AddEmail(EmailAddressType.GetAppointmentEmailType(em), "w1-course@example.invalid");
            Organisation provider = Organisation.Create(em, InstitutionType.GetInstTypeTrainingOrg(em), null, 0);
            provider.ID = "P"; provider.Name = "Provider";
            Training training = Training.Create(em, "1", new TimeRange(new DateTime(2020, 1, 1), Defines.MaxDate), "Welding", em.GetQuery<TrainingGroup>().First());
            training.ID = "WELD";
            // A training can be offered by the provider only once. A person with no trainer-role
            // employment cannot offer it at all.
            provider.AddTrainingOffered(training);
            Assert.Contains("already offered", Assert.Throws<ValidationException>(() => provider.AddTrainingOffered(training)).Message);
            Assert.Contains("no employment with trainer role", Assert.Throws<ValidationException>(() => worker.AddTrainingOffered(training)).Message);
            TrackingIssue badge = TrackingIssue.Create(em, "Badge");
            // The same tracking issue is added twice, with and without a date, yet it reads back
            // as a single assigned detail.
            worker.AddRequiredTrackingIssues(new[] { badge });
            worker.AddRequiredTrackingIssues(new[] { badge }, DateTime.Today);
            EntityManagerWrapper.SaveChanges(em);

            DomainModelEntityManager read = Db.Fresh(em);
            Person readWorker = read.GetQuery<Person>().Single(p => p.ID == "W1");
            Assert.Equal("w1@example.invalid", readWorker.GetEmailAddress().Email);
            Assert.Equal(2, readWorker.EmailAddresses.Count);
            // The phone string given to AddTelephoneNumber reads back as AreaCode.
            Assert.Equal("0123 456", readWorker.DefaultTelephoneNumber.AreaCode);
            Assert.Equal("Town", readWorker.DefaultAddress.City);
            Assert.Equal("Badge", readWorker.GetAssignedTrackingDetails().Single().Issue.Title);
            Assert.Equal("WELD", read.GetQuery<Organisation>().Single(o => o.ID == "P").GetTrainingsOffered().Single().ID);
        }

        [Fact]
        public void DeletingAPersonWhoStillHeadsAnOrganisationIsRefusedAndLeavesTheirDataAlone()
        {
            Db.Reset("PersonRows.json");
            DomainModelEntityManager em = Db.Login();
            Organisation sales = Organisation.CreateFromFullPath(em, "Department", "Sales");
            Person boss = NewPerson(em, "B1");
            boss.AddTelephoneNumber(PhoneNumberType.GetDefaultPhoneType(em), "0123 456");
            boss.AddAddress(AddressType.GetDefaultAddressType(em), "Main 5", "1010", "Town");
            boss.AddEmail(EmailAddressType.GetDefaultEmailAddressType(em), "b1@example.invalid");
            // Making the person head of Sales gives them a head-of-department employment. The line
            // below that employment moves its start to tomorrow.
            sales.AssignHead(boss);
            EntityManagerWrapper.SaveChanges(em);
            // Head from tomorrow: deleting that employment leaves the head set, so the delete is refused.
            em.GetQuery<Employment>().Single(e => e.PersonId == boss.InternalId && e.RoleInOrganisationId == GUIDsSetupForDefaultValues.HeadOfDepartmentRoleGUID).EffectiveFrom = DateTime.Today.AddDays(1);
            EntityManagerWrapper.SaveChanges(em);

            // The delete throws with a "still Head" message. HasChanges being false shows the
            // person, their contact data and employments are left unmodified in the manager.
            Assert.Contains("still Head", Assert.Throws<ValidationException>(() => boss.EntityAspect.Delete()).Message);
            Assert.False(em.HasChanges());
        }
    }
}
