/*
 * These tests cover DocumentManager, which uploads, lists, downloads, searches, opens and deletes
 * a document kept under an owner id, together with its refusals of oversized, empty or duplicate
 * files. They also cover template and report definitions stored with their file contents, and
 * AppointmentDocFactory choosing a document class per template type. TempFile writes each file
 * into a new folder under the temp path, so files of different calls never collide. Each test
 * resets the data source and logs in first. Each test reads saved state back through Db.Fresh, so
 * it checks the stored rows rather than the cache.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using DomainModel;
using DordaDor.SkillCon;
using Xunit;
using ValidationException = DordaDor.SkillCon.ValidationException;

namespace DomainModel.Tests
{
    public class DocumentTests
    {
        static string TempFile(string name, string text)
        {
            // The GUID in "N" format is 32 hex digits without hyphens, which gives every call its
            // own folder.
            string dir = Path.Combine(Path.GetTempPath(), "notif-docs", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void DocumentIsUploadedListedDownloadedOpenedAndDeleted()
        {
            Db.Reset();
            DomainModelEntityManager em = Db.Login();
            // A new owner id means GetDocuments(owner) can only find the documents this test
            // creates.
            Guid owner = Guid.NewGuid();
            string source = TempFile("spec.txt", "The safety rules say: wear a helmet on site.\r\n");
            DocumentManager manager = new DocumentManager(em);
            Document doc = manager.CreateDocument(owner, "Spec", "rules", source);
            manager.Upload(doc);
            EntityManagerWrapper.SaveChanges(em);

            DomainModelEntityManager read = Db.Fresh(em);
            DocumentManager readManager = new DocumentManager(read);
            Document stored = readManager.GetDocuments(owner).Single();
            // The stored file name is the source's "spec.txt", not the title "Spec".
            Assert.Equal("spec.txt", stored.FileName);
            // The download target sits next to the source, so both are compared byte for byte.
            string target = Path.Combine(Path.GetDirectoryName(source), "copy.txt");
            readManager.Download(stored, target);
            Assert.Equal(File.ReadAllBytes(source), File.ReadAllBytes(target));
            // FindString gives the match with text around it, bounded by the two numbers; the
            // expected snippet is exactly what it returns for this text.
            Assert.Equal(new[] { "y: wear a helmet  on si" }, readManager.FindString(stored, "helmet", 9, 6));

            string opened = Path.Combine(Path.GetDirectoryName(source), "opened.txt");
            // The handler changes the path OpenDocument copies to, so the copy lands in the test
            // folder and can be compared with the source.
            readManager.OnOpeningDocument += (ref string path) => path = opened;
            // No desktop here to open a text file with: the copy is made, then starting it fails.
            Assert.Throws<Win32Exception>(() => readManager.OpenDocument(stored));
            Assert.Equal(File.ReadAllBytes(source), File.ReadAllBytes(opened));

            // The delete only takes effect with the save that follows, and a fresh manager then
            // lists no documents for the owner.
            readManager.DeleteDocument(stored);
            EntityManagerWrapper.SaveChanges(read);
            Assert.Empty(new DocumentManager(Db.Fresh(em)).GetDocuments(owner));
        }

        [Fact]
        public void OversizedEmptyOrDuplicateFilesAreRefused()
        {
            Db.Reset();
            DomainModelEntityManager em = Db.Login();
            Guid owner = Guid.NewGuid();
            DocumentManager manager = new DocumentManager(em);
            // The file is created empty and then stretched by SetLength to 10 × 1024 × 1024 + 1 =
            // 10,485,761 bytes without writing content.
            string big = TempFile("big.bin", "");
            using (FileStream fs = File.OpenWrite(big))
            {
                fs.SetLength(10L * 1024 * 1024 + 1);
            }
            // Exactly 10,485,760 bytes passes the size check, so the one extra byte of big.bin is
            // what CreateDocument refuses below.
            Assert.True(DocumentManager.ValidateFileSize(em, 10L * 1024 * 1024));
            Assert.Throws<ValidationException>(() => manager.CreateDocument(owner, "Big", null, big));
            // A file of zero bytes is refused as well.
            Assert.Throws<ValidationException>(() => manager.CreateDocument(owner, "Empty", null, TempFile("empty.txt", "")));

            manager.CreateDocument(owner, "Spec", null, TempFile("a.txt", "a"));
            // A second "Spec" for the same owner is refused, although its file name and content
            // differ from the first.
            Assert.Throws<ValidationException>(() => manager.CreateDocument(owner, "Spec", null, TempFile("b.txt", "b")));
        }

        [Fact]
        public void TemplateDefinitionKeepsItsContentsAndRefusesADuplicateName()
        {
            Db.Reset();
            DomainModelEntityManager em = Db.Login();
            TemplateDefinition invitation = TemplateDefinition.Create(em, "Invitation", "invitation.doc", "to attendants", TemplateType.GetPerAttendantType(em));
            // The « and » characters take more than one byte in UTF-8, and the read-back checks
            // that they survive the round trip.
            invitation.SetContents(Encoding.UTF8.GetBytes("Dear «Attendant-FirstName»"));
            EntityManagerWrapper.SaveChanges(em);

            DomainModelEntityManager read = Db.Fresh(em);
            TemplateDefinition stored = TemplateDefinition.GetTemplateDefinitions(read).Single();
            Assert.Equal("Dear «Attendant-FirstName»", Encoding.UTF8.GetString(stored.GetContents()));
            Assert.Equal(GUIDsSetupForDefaultValues.TemplateTypePerAttendantGUID, stored.TemplateType.InternalId);

            // "INVITATION" differs from "Invitation" only in case, and the save refuses it, so the
            // name check ignores case.
            TemplateDefinition.Create(read, "INVITATION", null, null, TemplateType.GetCertificateType(read));
            Assert.Throws<ValidationException>(() => EntityManagerWrapper.SaveChanges(read));
            // The refused save stored nothing: a fresh manager still finds only one definition.
            Assert.Single(TemplateDefinition.GetTemplateDefinitions(Db.Fresh(em)));
        }

        [Fact]
        public void ReportDefinitionWithTemplateIsCreatedAndDuplicated()
        {
            Db.Reset();
            DomainModelEntityManager em = Db.Login();
            string file = TempFile("due.repx", "<report>due</report>");
            // A report definition given no file is refused at save.
            ReportDefinition.Create(em, "Empty", ReportDefinitionStandardSubType.TrainingHistory, true, null);
            Assert.Throws<ValidationException>(() => EntityManagerWrapper.SaveChanges(em));
            // RejectChanges drops the refused definition, so the next save does not carry it
            // again.
            em.RejectChanges();

            ReportDefinition report = ReportDefinition.Create(em, "Due", ReportDefinitionStandardSubType.DueTraining, true, "due list", new FileInfo(file));
            // Upload reads the .repx file into the definition before it is saved.
            report.Upload();
            EntityManagerWrapper.SaveChanges(em);
            DomainModelEntityManager read = Db.Fresh(em);
            ReportDefinition copy = ReportDefinition.Duplicate(read, ReportDefinition.GetReportDefinitions(read).Single(), "Due copy");
            EntityManagerWrapper.SaveChanges(read);

            DomainModelEntityManager check = Db.Fresh(em);
            var reports = ReportDefinition.GetReportDefinitions(check);
            Assert.Equal(new[] { "Due", "Due copy" }, reports.Select(r => r.ReportName).OrderBy(n => n));
            // The duplicate downloads the same bytes as the original file, so Duplicate copies the
            // contents too.
            Assert.All(reports, r => Assert.Equal(File.ReadAllBytes(file), r.Download()));
            // The copy keeps the DueTraining subtype, stored as its integer value.
            Assert.Equal((int)ReportDefinitionStandardSubType.DueTraining, reports.Single(r => r.InternalId == copy.InternalId).ReportSubType);
        }

        [Fact]
        public void AppointmentDocumentStopsAtTheMissingAsposeLicence()
        {
            Db.Reset();
            DomainModelEntityManager em = Db.Login();
            Appointment appointment = Appointment.Create(em, DateTime.Today.AddDays(7), DateTime.Today.AddDays(7), true, "first aid");
            // Each template type is paired with the constructor name expected in the stack trace
            // of its refusal, which shows which document class the factory picked.
            var chosen = new[]
            {
                Tuple.Create(TemplateType.GetPerAttendantType(em), "AppointmentInvitation..ctor"),
                Tuple.Create(TemplateType.GetCertificateType(em), "AppointmentCertification..ctor"),
                Tuple.Create(TemplateType.GetPerAppointmentType(em), "AppointmentAttendantList..ctor"),
            };
            foreach (var typeAndClass in chosen)
            {
                TemplateDefinition template = TemplateDefinition.Create(em, typeAndClass.Item2, null, null, typeAndClass.Item1);
                template.SetContents(Encoding.UTF8.GetBytes("«Attendant-LastName»"));
                // Each of the three types gets as far as its document class, which throws a
                // SkillConException with the same message.
                SkillConException refused = Assert.Throws<SkillConException>(() => AppointmentDocFactory.CreateDocument(template, appointment, new List<RelAppointmentEmployee>()));
                Assert.Equal("Selected file does not exist or cannot be accessed at the moment", refused.Message);
                Assert.Contains(typeAndClass.Item2, refused.StackTrace);
            }
            TemplateDefinition announcement = TemplateDefinition.Create(em, "News", null, null, TemplateType.GetAnnouncementType(em));
            // The announcement type has no appointment document, and the factory throws
            // NotSupportedException for it.
            Assert.Throws<NotSupportedException>(() => AppointmentDocFactory.CreateDocument(announcement, appointment, new List<RelAppointmentEmployee>()));
        }
    }
}
