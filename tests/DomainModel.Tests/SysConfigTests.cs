/*
 * Checks SysConfig: a simulated date replaces the current date and shifts the lead-time dates
 * derived from it, and clearing it brings back today. Getters return the reset rows' defaults and
 * a created row.
 */
using System;
using System.Linq;
using DomainModel;
using Xunit;

namespace DomainModel.Tests
{
    public class SysConfigTests
    {
        [Fact]
        public void SimulatedDateIsSetAndClearedAndGetCurrentDateFollows()
        {
            Db.Reset();
            DomainModelEntityManager em = Db.Login();
            SysConfig.SetSimulatedSystemDate(em, new DateTime(2031, 5, 17));
            EntityManagerWrapper.SaveChanges(em);

            DomainModelEntityManager read = Db.Fresh(em);
            Assert.Equal(new DateTime(2031, 5, 17), SysConfig.GetCurrentDate(read));
            // Both lead-time ends are the simulated date plus the 30-day lead times that the other
            // test reads.
            Assert.Equal(new DateTime(2031, 6, 16), SysConfig.GetDueLeadTimeDate(read));
            Assert.Equal(new DateTime(2031, 6, 16), SysConfig.GetVersionLeadTimeRange(read).End);

            // Clearing is done on read, the manager that loaded the value, and saved from there.
            SysConfig.EmptySimulatedSystemDateConfig(read);
            EntityManagerWrapper.SaveChanges(read);

            // Only the date part is compared with today.
            Assert.Equal(DateTime.Today, SysConfig.GetCurrentDate(Db.Fresh(em)).Date);
        }

        [Fact]
        public void ConfigsAndGettersReadTheRows()
        {
            Db.Reset();
            DomainModelEntityManager em = Db.Login();
            // Created with an empty value, the row reads back as string.Empty.
            SysConfig.Create(em, "ReportFooter", "", SysConfig.ConfigDataType.String);
            EntityManagerWrapper.SaveChanges(em);

            DomainModelEntityManager read = Db.Fresh(em);
            var names = SysConfig.GetAllConfigs(read).Select(c => c.Name).ToList();
            Assert.Contains("ReportFooter", names);
            Assert.Contains("SimulatedSystemDate", names);
            // CryptoKey is left out of the list while SimulatedSystemDate is included.
            Assert.DoesNotContain("CryptoKey", names);
            Assert.Equal(string.Empty, SysConfig.GetAllConfigs(read).Single(c => c.Name == "ReportFooter").Value);
            // Reset defaults: both lead times are 30 days, SMTP host and port are strings, with no
            // user name, no SSL and 10 MB attachments.
            Assert.Equal(30, SysConfig.GetParamVersionLeadTimeInDays(read));
            Assert.Equal(30, SysConfig.GetParamDueLeadTimeInDays(read));
            Assert.Equal("127.0.0.1", SysConfig.GetSMTPHostValue(read));
            Assert.Equal("2525", SysConfig.GetSMTPPortValue(read));
            Assert.Equal(string.Empty, SysConfig.GetSMTPUserNameValue(read));
            Assert.False(SysConfig.GetSMTPUseSSLValue(read));
            Assert.Equal(10d, SysConfig.GetMaxAttachedFileSizeInMB(read));
        }
    }
}
