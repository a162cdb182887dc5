using System;
using System.Linq;
using DomainModel;
using DordaDor.SkillCon;
using Xunit;

namespace DomainModel.Tests
{
    public class RequirementTests
    {
        [Fact]
        public void GenerateNextIdGivesPrefixPaddedNumberAndSuffix()
        {
            Db.Reset();
            DomainModelEntityManager em = Db.Login();
            Assert.Equal("REQ-00001", ReqIdConfig.GenerateNextId(em, null));

            ReqIdConfig config = ReqIdConfig.GetReqIdConfig(em);
            config.IdPrefix = "[TYPE]-";
            config.IdSuffix = "/A";
            config.NoOfDigits = 3;
            config.NextNo = 42;
            EntityManagerWrapper.SaveChanges(em);
            Assert.Equal("GMP-042/A", ReqIdConfig.GenerateNextId(Db.Fresh(em), null, true, "GMP"));

            config.NextNo = 1000;
            Assert.Throws<ValidationException>(() => ReqIdConfig.GenerateNextId(em, config));
        }
    }
}
