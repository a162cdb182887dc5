/*
 * Records an import as an ImportedFile with its raw bytes, two log entries and an old-to-new id
 * mapping. It saves them and reads everything back through a fresh manager. The asserts check that
 * each value survives the round trip, that the log messages come back in TimeStamp order, and that
 * IDMapperMigration pairs the integer old id 1 with the new Guid.
 */
using System;
using System.Linq;
using System.Text;
using DomainModel;
using Xunit;

namespace DomainModel.Tests
{
    public class ImportTests
    {
        [Fact]
        public void ImportIsRecordedWithItsFileLogAndIdMap()
        {
            Db.Reset();
            DomainModelEntityManager em = Db.Login();
            DateTime started = new DateTime(2024, 3, 1, 8, 0, 0);
            ImportedFile file = ImportedFile.Create(em, "admin", "Employees", started, "/imports/employees.csv");
            // The content is stored as UTF-8 bytes and decoded the same way on read, so the text
            // compares exactly, line breaks included.
            file.FileContent = Encoding.UTF8.GetBytes("1;Smith\n2;Jones\n");
            // The two entries are stamped one and two minutes after the start, so ordering by
            // TimeStamp fixes their order in the assert.
            ImportFileLogEntry.Create(em, file, "Info", started.AddMinutes(1), "admin", "2 rows read");
            ImportFileLogEntry.Create(em, file, "Error", started.AddMinutes(2), "admin", "row 2: no organisation");
            Guid smith = Guid.NewGuid();
            IDMapperMigration.Create(em, 1, smith);
            file.CompletedOn = started.AddMinutes(3);
            EntityManagerWrapper.SaveChanges(em);

            DomainModelEntityManager read = Db.Fresh(em);
            ImportedFile readFile = read.GetQuery<ImportedFile>().Single();
            Assert.Equal("Employees", readFile.ImportType);
            Assert.Equal("admin", readFile.ImportedBy);
            Assert.Equal(started.AddMinutes(3), readFile.CompletedOn);
            Assert.Equal("1;Smith\n2;Jones\n", Encoding.UTF8.GetString(readFile.FileContent));
            // ToArray turns the ordered messages into an array so they compare element by element
            // with the expected pair.
            Assert.Equal(new[] { "2 rows read", "row 2: no organisation" },
                readFile.ImportFileLogEntries.OrderBy(e => e.TimeStamp).Select(e => e.LogMessage).ToArray());
            Assert.Equal(smith, read.GetQuery<IDMapperMigration>().Single(m => m.IdOldSystem == 1).GuidNewSystem);
        }
    }
}
