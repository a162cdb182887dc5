// Stands in for the SkillCon licence server (DomainModelLicenseManagement.LicenseManager), whose
// [AllowRpc] methods the domain model calls through EntityManager.InvokeServerMethod. No licence is
// installed here and none may be made, so every answer is a refusal, in the form its caller reports
// as one.
using System;
using System.Security.Principal;
using IdeaBlade.EntityModel;

namespace DomainModelLicenseManagement
{
    public static class LicenseManager
    {
        /// <summary>No licensed sessions: the quota is always reached, which the login reports by
        /// the exception (LoginAppUser, LoginADUser trace it and rethrow it).</summary>
        [AllowRpc]
        public static object SessionQuotaReached(IPrincipal principal, EntityManager em, params object[] args)
        {
            throw new System.ComponentModel.LicenseException(typeof(LicenseManager), null,
                "The session quota is reached: no SkillCon licence is installed, so no session is licensed.");
        }

        /// <summary>No licensed users. AppUser.CheckMaxUser reads 0 as "no limit", so the refusal
        /// is a maximum below any count: every user count reaches it.</summary>
        [AllowRpc]
        public static object GetMaxUserNo(IPrincipal principal, EntityManager em, params object[] args)
        {
            return -1;
        }

        /// <summary>No licensed employees: a maximum below any count, so every employee count
        /// reaches the quota (Employment.ValidateEmployeeCountQuota).</summary>
        [AllowRpc]
        public static object GetMaxEmployeeNo(IPrincipal principal, EntityManager em, params object[] args)
        {
            return -1;
        }

        /// <summary>No module is licensed: the status lists no module, so
        /// LicensingDefinition.IsLicensedToUse finds none marked "1".</summary>
        [AllowRpc]
        public static object CheckProductLicensed(IPrincipal principal, EntityManager em, params object[] args)
        {
            return string.Empty;
        }
    }
}
