using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Security;
using System;
using System.Linq;

using DordaDor.Core;
using DordaDor.Core.Logger;
using DordaDor.Core.MessageQueue;
using DordaDor.SkillCon;

using DordaDor.ThirdParty.IdeaBlade;

using DomainModel;

namespace DomainModel
{
    /// <summary>
    /// LicensingDefinition - creates licensing for un-licensed modules and their properties.
    ///     Checks that the person is qualified to create the licensed item as well.
    /// </summary>
    public class LicensingDefinition
    {
        #region LicensedItems
        /// <summary>
        /// LicensedItems
        /// </summary>
        public struct LicensedItems
        {
            public string LicenseeOrg;
            public string LicenseePerson;

            public int MaxSession;
            public int MaxEmployee;
            public int MaxUser;
            public DateTime ExpiryDate;

            public string ModuleLicensingStatus;
        }
        #endregion

        #region ModuleName
        /// <summary>
        /// ModuleName - lists the modules that are licensed.
        /// </summary>
        public enum ModuleName
        {
            Audit_Trail,
            Notification_Handling,
            Compliance_Reporting,
            Assignment_Matrix,
            End_User_Report_Designer,

            Versioning,
            Enable_Integrated_DB_Maintenance,
            Controlled_Documents,
            Supervisor_Compliance,

            eLearning,

            Portal
        }
        #endregion

        #region -- Private Statics and Constants --
        public static char m_DELIMITER_PRODUCT = '\n';
        public static char m_DELIMITER_MODULE = '\0';

        private static string m_productLicensingStatus = string.Empty;
        #endregion

        #region -- Public Static Methods --
        /// <summary>
        /// IsLicensedToUse()
        /// </summary>
        /// <param name="moduleName"></param>
        /// <returns></returns>
        public static bool IsLicensedToUse(ModuleName moduleName)
        {
            bool bRtn = false;

            // delegating this function so the invoking can be isolated.
            // Test to see if admin user is logged in - if not, logs in as the sysadmin.
            EntityManager localEntityManager = EntityManagerEventHandler.GetEntityManager();
            AppHelperEntityManager ahmgr = new AppHelperEntityManager(localEntityManager);
            // A system login is used only when nobody is logged in, so an existing user's session
            // is kept.
            if(ahmgr.IsLoggedIn()== false)
            { 
                // use system user in this operation to allow an administrator to
                // delay logging in as an administrator until they are ready to.
                ILoginCredential sysLogin = new DordaDor.ThirdParty.IdeaBlade.SysLoginCredential();
                localEntityManager.AuthenticationContext = Authenticator.Instance.Login(sysLogin, null);
            }

            // The status is fetched once per process and cached in a static. An empty reply is
            // never cached, so every check asks the server again.
            if(m_productLicensingStatus.Equals(string.Empty))
            { 

                try
                {
                    // calls into the server to get module licensed status, which have values only until
                    // they are set by use of the active license.
                    m_productLicensingStatus = (string)localEntityManager.InvokeServerMethod("DomainModelLicenseManagement.LicenseManager,DomainModelLicenseManagement", "CheckProductLicensed");
                }
                catch (Exception ex)
                {
                    // Any server failure is raised as fatal instead of being reported as
                    // unlicensed.
                    throw new FatalException(ex.Message, ex);
                }
            }

            // turns into license check for the module.
            string[] arrModuleLicenseStatusCollection = m_productLicensingStatus.Split(m_DELIMITER_MODULE);
            // Prefix match on the module's string value, so a module whose name starts with
            // another module's name could match the wrong entry; the first match wins.
            string strCheckedModule = (from s in arrModuleLicenseStatusCollection
                                       where s.StartsWith(DomainModel.StringEnum<ModuleName>.Value(moduleName))
                                       select s).FirstOrDefault<string>();
            // Licensed only when the matched entry ends in "1"; an entry that is missing or empty
            // counts as unlicensed.
            bRtn = (strCheckedModule == null || strCheckedModule.Equals(string.Empty)) ? false : (strCheckedModule.EndsWith("1")) ? true : false;
            return bRtn;
        }
        #endregion
    }
}
