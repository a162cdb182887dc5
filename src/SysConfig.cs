/*
 * Stores named system settings as entity rows, each holding a text Value and an integer DataType
 * tag, and reads them by fixed InternalId keys. Typed readers query the entity manager for one
 * key, check that the row exists and has the expected tag, then parse Value. Most of them throw
 * SkillConException on any failure, while the SMTP port, user, password and flag readers fall back
 * to an empty string or false. A simulated-date row feeds GetCurrentDate, which the lead-time
 * ranges and the save hook depend on, and static fields cache the simulation switch and the
 * license setup for the whole process. Property interceptors turn an empty Value into a marker on
 * write and back into empty on read, and the delete, save and audit overrides apply special rules
 * to particular rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.Security;
using System.ServiceModel;
using DomainModel.MessageProcessing;
using DomainModel.MessageTypes;
using DomainModelAuditTrail;
using DomainModel.Security;
using DordaDor.Core;
using DordaDor.Core.MessageTrigger;
using DordaDor.Core.Security;
using DordaDor.SkillCon;
using DordaDor.Security;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using Aspose.Email;
using Aspose.Words;
using ValidationException = DordaDor.SkillCon.ValidationException;
using ErrorMessages = DomainModel.Resources.ErrorMessages;

namespace DomainModel {
    /// <summary>
    /// Entity mapped to the context's SysConfigs set. Besides its persisted columns it carries
    /// static readers that take an EntityManager, so callers need no instance to read a setting.
    /// </summary>
    [DataContract(IsReference = true)]
    [DefaultEntitySetName("DataModelSkillConContext.SysConfigs")]
    [DataSourceKeyName("DataModelSkillConContext")]
    public class SysConfig : BaseEntity {

        /// <summary>
        /// Tag kept in DataType as an int, with String as 0 and the rest numbered 1 to 5 in order.
        /// Readers compare the stored int against these members, so the order must not change once
        /// rows exist.
        /// </summary>
        public enum ConfigDataType {
            String = 0,
            Integer,
            Double,
            Boolean,
            DateTime,
            TimeOnly
        }

        #region Public Constants

        /// <summary>
        /// BeforeSetValue stores this marker in place of an empty Value, and AfterGetValue turns it
        /// back into empty. This satisfies the required-length rule on Value while callers still
        /// see an empty string.
        /// </summary>
        public static readonly String NullConfig = "-";
        /// <summary>
        /// SetSimulatedSystemDate writes the simulated date in this format and the readers parse it
        /// back with it, so the stored text round-trips.
        /// </summary>
        private static readonly String SystemSimulatedDateFormat = DateTimeHelper.ShortDateFormat;
        private static DateTimeFormatInfo m_SystemSimulatedDateFormatInfo = null;

        /// <summary>
        /// Built on first use and then shared by every caller. Only ShortDatePattern is set, and
        /// DateTime.Parse uses it when reading the simulated date.
        /// </summary>
        private static DateTimeFormatInfo SystemSimulatedDateFormatInfo {
            get {
                if (m_SystemSimulatedDateFormatInfo == null) {
                    m_SystemSimulatedDateFormatInfo = new DateTimeFormatInfo();
                    m_SystemSimulatedDateFormatInfo.ShortDatePattern = SystemSimulatedDateFormat;
                }

                return m_SystemSimulatedDateFormatInfo;
            }
        }

        #endregion

        #region Configuration Constants

        #region Changes that allows the 4 params from Executable config file to be transfered over to the sysconfig

        /// <summary>
        /// Name-style constant for the lead-time setting; the lookups in this class go by
        /// InternalId, not by this string.
        /// </summary>
        public static readonly String ParamVersionLeadTimeInDays = "VersionLeadTimeInDays";
        /// <summary>
        /// SetLicense sets this only after both Aspose licenses load. Because it is static, it
        /// holds for the whole process.
        /// </summary>
        private static bool m_AsposeLicenseSet = false;
        /// <summary>
        /// Cached copy of the desktop setting, with the next field telling whether it has been
        /// read. ResetCachedStates clears only that flag, so the next read reloads this value. If
        /// Settings is null at that point, this value keeps its previous content.
        /// </summary>
        private static bool m_AllowSysDateSimulation = false;
        private static bool m_AllowSysDateSimulationCached = false;

        #endregion
        #endregion

        #region Configuration Methods

        /// <summary>
        /// Gets the param version lead time in days.
        /// </summary>
        /// <param name="em">The EM.</param>
        /// <returns>Return the last version lead time in days</returns>
        public static int GetParamVersionLeadTimeInDays(EntityManager em) {
            // Strict reader: a missing row, a DataType other than Integer, or a non-numeric Value
            // each raise SkillConException, and a parse error is kept as the inner exception. The
            // query does not filter on Status, so an inactive row is still read.
            int leadTimeInDays = 30;
            var q = em.GetQuery<SysConfig>().Where(p => p.InternalId == GUIDsSetupForDefaultValues.VersionLeadTimeInDaysGUID);
            var r = q.FirstOrDefault();

            if (r == null) {
                throw new DordaDor.SkillCon.SkillConException(ErrorMessages.SE_ParamVersionLeadTimeInDaysNotSetup);
            }

            if (r.DataType != (int) ConfigDataType.Integer) {
                throw new DordaDor.SkillCon.SkillConException(ErrorMessages.SE_ParamVersionLeadTimeInDaysConfigurationWrongDataType);
            }

            try {
                // int.Parse follows the current culture. A stored "45" gives 45, while "45.0" or
                // an empty Value (read back from the marker) fails and is rethrown.
                leadTimeInDays = int.Parse(r.Value);
            }
            catch (Exception ex) {
                throw new SkillConException(ErrorMessages.SE_ErrorParsingConfigurationValue, ex);
            }

            return leadTimeInDays;
        }

        public static int GetParamDueLeadTimeInDays(EntityManager em) {
            // Follows the same strict pattern as GetParamVersionLeadTimeInDays, but for the due
            // lead-time key with its own not-setup and wrong-type messages. GetDueLeadTimeDate
            // adds the result to the current date.
            int leadTimeInDays = 30;
            var q = em.GetQuery<SysConfig>().Where(p => p.InternalId == GUIDsSetupForDefaultValues.DueLeadTimeInDaysGUID);
            var r = q.FirstOrDefault();

            if (r == null) {
                throw new DordaDor.SkillCon.SkillConException(ErrorMessages.SE_ParamDueLeadTimeInDaysNotSetup);
            }

            if (r.DataType != (int) ConfigDataType.Integer) {
                throw new DordaDor.SkillCon.SkillConException(ErrorMessages.SE_ParamDueLeadTimeInDaysConfigurationWrongDataType);
            }

            try {
                leadTimeInDays = int.Parse(r.Value);
            }
            catch(Exception ex) {
                throw new SkillConException(ErrorMessages.SE_ErrorParsingConfigurationValue, ex);
            }

            return leadTimeInDays;
        }

        /// <summary>
        /// Get the SMTP Host value
        /// </summary>
        /// <param name="em">The em.</param>
        /// <returns>The SMTP Host value</returns>
        /// <exception cref="SkillConException"></exception>
        public static String GetSMTPHostValue(EntityManager em) {
            // Checks only presence and the String tag; Value is returned as stored with no
            // parsing. An empty setting therefore comes back as an empty string through
            // AfterGetValue.
            String host = String.Empty;

            SysConfig r = em.GetQuery<SysConfig>().Where(s => s.InternalId.Equals(GUIDsSetupForDefaultValues.SMTPHostGUID)).FirstOrDefault();

            if (r == null) {
                throw new DordaDor.SkillCon.SkillConException(ErrorMessages.SE_SMTPHostConfigurationNotSetup);
            }

            if (r.DataType != (int) ConfigDataType.String) {
                throw new DordaDor.SkillCon.SkillConException(ErrorMessages.SE_SMTPHostConfigurationWrongDataType);
            }

            host = r.Value;

            return host;
        }

        /// <summary>
        /// Gets the value for SMTP port
        /// </summary>
        /// <param name="em">The em.</param>
        /// <returns>The SMTP port value</returns>
        public static String GetSMTPPortValue(EntityManager em) {
            // Lenient reader: when IsNullEntity reports no row, it returns an empty string instead
            // of throwing. DataType is not checked here.
            SysConfig smtpUserNameConfig = em.GetQuery<SysConfig>().Where(s => s.InternalId.Equals(GUIDsSetupForDefaultValues.SMTPPortGUID)).
                FirstOrDefault();

            if (IsNullEntity(smtpUserNameConfig) == false) {
                return smtpUserNameConfig.Value;
            }

            return String.Empty;
        }

        /// <summary>
        /// Gets the value for the SMTP user name
        /// </summary>
        /// <param name="em">The em.</param>
        /// <returns>The SMTP user name value</returns>
        public static String GetSMTPUserNameValue(EntityManager em) {
            // Uses the same lenient pattern as the port reader, keyed on the user-name id.
            SysConfig smtpUserNameConfig = em.GetQuery<SysConfig>().Where(s => s.InternalId.Equals(GUIDsSetupForDefaultValues.SMTPUserNameGUID)).
                FirstOrDefault();

            if (IsNullEntity(smtpUserNameConfig) == false) {
                return smtpUserNameConfig.Value;
            }

            return String.Empty;
        }

        /// <summary>
        /// Gets the value for the SMTP encrypted password
        /// </summary>
        /// <param name="em">The em.</param>
        /// <returns>The SMTP encrypted password value</returns>
        public static String GetSMTPEncryptedPasswordValue(EntityManager em) {
            // Returns the stored text unchanged. No decryption happens here, so the caller
            // receives whatever form is stored.
            SysConfig smtpPasswordConfig = em.GetQuery<SysConfig>().Where(s => s.InternalId.Equals(GUIDsSetupForDefaultValues.SMTPPasswordGUID)).
                FirstOrDefault();

            if (IsNullEntity(smtpPasswordConfig) == false) {
                return smtpPasswordConfig.Value;
            }

            return String.Empty;
        }

        /// <summary>
        /// Gets the value for the SMTP Use SSL
        /// </summary>
        /// <param name="em">The em.</param>
        /// <returns>bool value</returns>
        public static Boolean GetSMTPUseSSLValue(EntityManager em) {
            // Gives false when the row is missing or when Convert.ToBoolean cannot read the Value,
            // for example "yes" or an empty string, because the exception is swallowed. "True" or
            // "false" in any letter case parse normally.
            SysConfig smtpUseSSLConfig = em.GetQuery<SysConfig>().Where(s => s.InternalId.Equals(GUIDsSetupForDefaultValues.SMTPUseSSLGUID)).
                FirstOrDefault();

            if (IsNullEntity(smtpUseSSLConfig) == false) {
                try {
                    return Convert.ToBoolean(smtpUseSSLConfig.Value);
                }
                catch{}
            }

            return false;
        }

        public static Boolean GetSmtpUseDefaultCredentialsValue(EntityManager em) {
            // Mirrors GetSMTPUseSSLValue for the default-credentials key: parse failures are
            // swallowed and false is the fallback.
            SysConfig smtpUseDefaultCredentialsConfig = em.GetQuery<SysConfig>().Where(s => s.InternalId.Equals(GUIDsSetupForDefaultValues.SMTPUseDefaultCredentialsGUID)).
                FirstOrDefault();

            if(IsNullEntity(smtpUseDefaultCredentialsConfig) == false) {
                try {
                    return Convert.ToBoolean(smtpUseDefaultCredentialsConfig.Value);
                }
                catch{}
            }

            return false;
        }

        /// <summary>
        /// This config is not published, it comes from the desktop exe file. It is used if you want to 
        /// simulate a different date, other than today's. It will allow an employee to have different system date
        /// </summary>
        public static Boolean AllowSysDateSimulation {
            get {
                // Reads SkillConConfig.Settings once and caches the answer. If Settings is null,
                // the flag still marks the value as read, so later calls return false (or the
                // earlier value) without retrying until ResetCachedStates runs.
                if (m_AllowSysDateSimulationCached == false) {
                    SkillConConfig skillConConfig = SkillConConfig.Settings;

                    if (skillConConfig != null) {
                        m_AllowSysDateSimulation = skillConConfig.AllowSysDateSimulation;
                    }

                    m_AllowSysDateSimulationCached = true;
                }

                return m_AllowSysDateSimulation;
            }
        }

        /// <summary>
        /// Handles the logic that allow or not allow the system date simulation
        /// </summary>
        /// <param name="em"></param>
        /// <returns>The SimulatedSystemDateValue</returns>
        /// <exception cref="SkillConException"></exception>
        public static DateTime GetSimulatedSystemDateValue(EntityManager em) {
            // Returns the parsed date as it is, including Defines.EmptyDate when the row holds the
            // empty date, and never substitutes the real clock, unlike GetCurrentDate. A missing
            // active row or a tag other than DateTime also yields Defines.EmptyDate rather than an
            // error; only an unparsable Value throws.
            DateTime systemDate = Defines.EmptyDate;

            SysConfig sysConfig = GetSimulatedSystemDateConfig(em);
            if (sysConfig == null) {
                return systemDate;
            }

            if (sysConfig.DataType != (int) ConfigDataType.DateTime) {
                return systemDate;
            }

            try {
                systemDate = DateTime.Parse(sysConfig.Value, SystemSimulatedDateFormatInfo);
            }
            catch (Exception ex) {
                throw new SkillConException(String.Format(ErrorMessages.SE_ErrorParsingConfigurationValue0, sysConfig.Value), ex);
            }

            return systemDate;
        }

        /// <summary>
        /// Gets the MaxAttachedFileSizeInMB
        /// </summary>
        /// <param name="em"></param>
        /// <returns>The MaxAttachedFileSizeInMB value</returns>
        /// <exception cref="SkillConException"></exception>
        public static Double GetMaxAttachedFileSizeInMB(EntityManager em) {
            // Strict reader for a Double setting. double.Parse follows the current culture, so
            // "2.5" reads as 2.5 where the decimal separator is a dot. The failing text is
            // included in the error message.
            double maxAttachedFileSizeInMB = 0;
            var sysConfig = em.GetQuery<SysConfig>().Where(s => s.InternalId.Equals(GUIDsSetupForDefaultValues.MaxAttachedFileSizeInMBGUID)).FirstOrDefault();
            
            if (sysConfig == null) {
                throw new DordaDor.SkillCon.SkillConException(ErrorMessages.SE_MaxAttachedFileSizeInMBNotSetup);
            }

            if (sysConfig.DataType != (int)ConfigDataType.Double) {
                throw new DordaDor.SkillCon.SkillConException(ErrorMessages.SE_MaxAttachedFileSizeInMBConfigurationWrongDataType);
            }

            try {
                maxAttachedFileSizeInMB = double.Parse(sysConfig.Value);
            }
            catch (Exception ex) {
                throw new SkillConException(String.Format(ErrorMessages.SE_ErrorParsingConfigurationValue0, sysConfig.Value), ex);
            }

            return maxAttachedFileSizeInMB;
        }

        #region Full Day Edit Section
        /// <summary>
        /// The time pattern that the full-day start and end readers parse with, exposed read-only.
        /// </summary>
        public static String SystemFullDayDateTimeFormat {
            get {
                return m_SystemFullDayDateTimeFormat;
            }
        }
        private static readonly String m_SystemFullDayDateTimeFormat = DateTimeHelper.FullTimeFormat;

        /// <summary>
        /// Gets the full day appt start time, 9AM
        /// </summary>
        /// <param name="em"></param>
        /// <returns></returns>
        public static DateTime GetFullDayApptStartTime(EntityManager em) {
            // Requires a row tagged TimeOnly. A missing row, any other tag or unparsable text each
            // throw SkillConException.
            DateTime r; // with 0 time
            DateTime now = DateTime.MinValue;

            r = now.AddHours(9);

            SysConfig fullDayApptStartTime = em.GetQuery<SysConfig>().Where(s => s.InternalId.Equals(GUIDsSetupForDefaultValues.FullDayApptStartTimeGUID)).FirstOrDefault();

            if (fullDayApptStartTime == null) {
                throw new DordaDor.SkillCon.SkillConException(ErrorMessages.SE_FullDayApptStartTimeNotSetup);
            }

            if (fullDayApptStartTime.DataType != (int)ConfigDataType.TimeOnly) {
                throw new DordaDor.SkillCon.SkillConException(ErrorMessages.SE_FullDayApptStartTimeWrongDataType);
            }

            try {
                // Convert.ToDateTime parses a time-only string such as "09:30:00" onto the current
                // date, so only TimeOfDay carries the setting.
                r = Convert.ToDateTime(fullDayApptStartTime.Value, new DateTimeFormatInfo() { LongTimePattern = m_SystemFullDayDateTimeFormat });
            }
            catch (Exception ex) {
                throw new SkillConException(String.Format(ErrorMessages.SE_ErrorParsingConfigurationValue0, fullDayApptStartTime.Value), ex);
            }

            return r;
        }

        /// <summary>
        /// Gets the full day appt end time, 5PM
        /// </summary>
        /// <param name="em"></param>
        /// <returns></returns>
        public static DateTime GetFullDayApptEndTime(EntityManager em) {
            // Follows the same rules as GetFullDayApptStartTime, keyed on the end-time row.
            // Neither reader checks that the end falls after the start.
            DateTime r; // With 0 time
            DateTime now = DateTime.MinValue;

            r = now.AddHours(17);

            SysConfig fullDayApptEndTime = em.GetQuery<SysConfig>().Where(s => s.InternalId.Equals(GUIDsSetupForDefaultValues.FullDayApptEndTimeGUID)).FirstOrDefault();

            if (fullDayApptEndTime == null) {
                throw new DordaDor.SkillCon.SkillConException(ErrorMessages.SE_FullDayApptEndTimeNotSetup);
            }

            if (fullDayApptEndTime.DataType != (int)ConfigDataType.TimeOnly) {
                throw new DordaDor.SkillCon.SkillConException(ErrorMessages.SE_FullDayApptEndTimeWrongDataType);
            }

            try {
                r = Convert.ToDateTime(fullDayApptEndTime.Value, new DateTimeFormatInfo() { LongTimePattern = m_SystemFullDayDateTimeFormat });
            }
            catch (Exception ex) {
                throw new SkillConException(String.Format(ErrorMessages.SE_ErrorParsingConfigurationValue0, fullDayApptEndTime.Value), ex);
            }

            return r;
        } 
        #endregion

        public static DateTime GetOfficialEffectiveTo(DateTime effectiveTo) {
            // Turns a date-only end bound into the last second of that day: a midnight value
            // becomes 23:59:59 of the same day. A value with any nonzero hour, minute or second,
            // such as 10:30, is returned unchanged. Only those three fields are checked, so a time
            // of 00:00:00.500 still counts as midnight.
            if (effectiveTo.Hour > 0 || effectiveTo.Minute > 0 || effectiveTo.Second > 0) {
                return effectiveTo;
            }

            // Values that Defines.IsMaxDate reports are returned as they are, without the
            // end-of-day shift.
            if (Defines.IsMaxDate(effectiveTo)) {
                return effectiveTo;
            }

            var r = effectiveTo.Date.AddDays(1).AddSeconds(-1);
            return r;
        }

        /// <summary>Reset cached state</summary>
        public static void ResetCachedStates() {
            // simulation reset
            m_AllowSysDateSimulationCached = false;
        }

        /// <summary>Create a new SysConfig object and add that to the entity manager.</summary>
        /// <returns>Instance of the SysConfig</returns>
        public static SysConfig Create(EntityManager manager, String name, String value, ConfigDataType dataType) {
            // Shortcut for a user-visible row: with SystemUseOnly false, GetAllConfigs lists it.
            return Create(manager, name, value, dataType, false);
        }

        public static SysConfig Create(EntityManager manager, String name, String value, ConfigDataType dataType, bool systemUseOnly) {
            // Gives the row a fresh random InternalId rather than one of the fixed keys the
            // readers query, marks it Active and attaches it to the manager. Nothing is saved
            // here.
            SysConfig config = manager.CreateEntity<SysConfig>();
            config.InternalId = Guid.NewGuid();
            config.Name = name;
            // Assigning Value goes through BeforeSetValue, so an empty or null value is stored as
            // NullConfig.
            config.Value = value;
            config.DataType = (int) dataType;
            config.SystemUseOnly = systemUseOnly;
            config.Status = (int)EntityStatus.Active;
            config.EntityAspect.AddToManager();
            return config;
        }

        public override EntityStatus GetEntityStatus() {
            // Casts the stored Status int straight onto EntityStatus, with no range check.
            EntityStatus r = (EntityStatus)Status;
            return r;
        }

        /// <summary>
        /// This will retrieved all the active configs, include the simulated system date config
        /// when the system date simulation is allowed
        /// </summary>
        /// <param name="em"></param>
        /// <returns></returns>
        public static IList<SysConfig> GetAllConfigs(EntityManager em) {
            // Returns only Active rows that are not system-only. When simulation is allowed, the
            // simulated-date row is added even though it is system-only.
            IList<SysConfig> configs = new List<SysConfig>();

            if (AllowSysDateSimulation) {
                var q = from p in em.GetQuery<SysConfig>()
                        where p.Status == (int) EntityStatus.Active &&
                        (p.SystemUseOnly == false || (p.InternalId.Equals(GUIDsSetupForDefaultValues.SimulatedSystemDateGUID)))
                        select p;

                configs = q.ToList();
            }
            else {
                var q = from p in em.GetQuery<SysConfig>()
                        where p.Status == (int) EntityStatus.Active && p.SystemUseOnly == false
                        select p;

                configs = q.ToList();
            }

            return configs;
        }

        public static TimeRange GetVersionLeadTimeRange(EntityManager em) {
            // The range runs from GetCurrentDate to that date plus the version lead time: with 30
            // days, current date D gives D to D plus 30 days. GetCurrentDate returns
            // Defines.EmptyDate when no active simulated-date row exists, and the range then
            // starts there.
            DateTime minDate = GetCurrentDate(em);
            DateTime maxDate = minDate.AddDays(GetParamVersionLeadTimeInDays(em));
            TimeRange tr = new TimeRange(minDate, maxDate);
            return tr;
        }

        public static TimeRange GetVersionLeadTimeRange(EntityManager em, DateTime maxDate) {
            // This overload starts from the real clock, not the simulated date, and caps the end
            // at maxDate. With a 30-day lead, a maxDate 10 days away ends the range at maxDate,
            // while a maxDate 60 days away ends it 30 days from now.
            DateTime minDate = DateTime.Now;
            DateTime rMaxDate = minDate.AddDays(GetParamVersionLeadTimeInDays(em));

            if (rMaxDate > maxDate) {
                rMaxDate = maxDate;
            }

            TimeRange tr = new TimeRange(minDate, rMaxDate);
            return tr;
        }

        /// <summary>
        /// Gets the due lead time date
        /// </summary>
        /// <param name="em"></param>
        /// <returns></returns>
        public static DateTime GetDueLeadTimeDate(EntityManager em) {
            // Adds the due lead time to the current date, simulated or real. Both lookups can
            // throw SkillConException, as described in their readers.
            DateTime minDate = GetCurrentDate(em);
            minDate = minDate.AddDays(GetParamDueLeadTimeInDays(em));
            return minDate;
        }

        /// <summary>
        /// Gets the SMTPHost config record
        /// </summary>
        /// <param name="em"></param>
        /// <returns></returns>
        public static SysConfig GetSMTPHostConfig(EntityManager em) {
            // Row-returning lookups like this one filter on Active status, unlike the typed value
            // readers. They return null instead of throwing when nothing matches.
            SysConfig config = em.GetQuery<SysConfig>().Where(e => e.Status == (int) EntityStatus.Active && e.InternalId.Equals(GUIDsSetupForDefaultValues.SMTPHostGUID)).FirstOrDefault();
            return config;
        }

        /// <summary>
        /// Sets the simulated system date.
        /// </summary>
        /// <remarks>This does not save any changes.</remarks>
        /// <param name="em"></param>
        /// <param name="simulatedSystemDate"></param>
        public static void SetSimulatedSystemDate(EntityManager em, DateTime simulatedSystemDate) {
            // Uses the result without a null check, so the active simulated-date row must exist.
            // The date is written in SystemSimulatedDateFormat so the readers can parse it back.
            // Nothing is saved here, and once the change is saved, AfterSave handles the row.
            SysConfig sysConfig = GetSimulatedSystemDateConfig(em);
            sysConfig.Value = simulatedSystemDate.ToString(SystemSimulatedDateFormat);
        }

        public static DateTime GetCurrentDate(EntityManager em) {
            // Resolves today for the domain. It returns Defines.EmptyDate when no active
            // DateTime-tagged simulated row exists, the stored date when one is set, and
            // DateTime.Now, with time of day, when the stored date is the empty date. Only an
            // unparsable Value throws.
            DateTime systemDate = Defines.EmptyDate;

            SysConfig sysConfig = GetSimulatedSystemDateConfig(em);
            if (sysConfig == null) {
                return systemDate;
            }

            if (sysConfig.DataType != (int) ConfigDataType.DateTime) {
                return systemDate;
            }

            try {
                systemDate = DateTime.Parse(sysConfig.Value, SystemSimulatedDateFormatInfo);
            }
            catch (Exception ex) {
                throw new SkillConException(String.Format(ErrorMessages.SE_ErrorParsingConfigurationValue0, sysConfig.Value), ex);
            }

            // EmptySimulatedSystemDateConfig writes the empty date, so after it runs this branch
            // returns the real clock.
            if (Defines.IsEmptyDate(systemDate)) {
                systemDate = DateTime.Now;
            }

            return systemDate;
        }

        public static void EmptySimulatedSystemDateConfig(EntityManager em) {
            // Clears the simulation by writing Defines.EmptyDate in
            // DateTimeHelper.ShortDateFormat, the same format SystemSimulatedDateFormat uses. A
            // missing row is ignored, and nothing is saved.
            SysConfig sysConfig = em.GetQuery<SysConfig>().Where(e => e.Status == (int) EntityStatus.Active && e.InternalId.Equals(GUIDsSetupForDefaultValues.SimulatedSystemDateGUID)).
                FirstOrDefault();

            if (sysConfig != null) {
                sysConfig.Value = Defines.EmptyDate.ToString(DateTimeHelper.ShortDateFormat);
            }
        }

        /// <summary>
        ///  Gets the config record for the MaxAttachedFileSizeInMB config
        /// </summary>
        /// <param name="em"></param>
        /// <returns></returns>
        public static SysConfig GetMaxAttachedFileSizeInMBConfig(EntityManager em) {
            // Returns the Active max-attachment-size row or null, leaving parsing to
            // GetMaxAttachedFileSizeInMB.
            SysConfig config = em.GetQuery<SysConfig>().Where(e => e.Status == (int) EntityStatus.Active && e.InternalId.Equals(GUIDsSetupForDefaultValues.MaxAttachedFileSizeInMBGUID)).FirstOrDefault();
            return config;
        }

        /// <summary>
        /// Gets the config record for the version lead time in days
        /// </summary>
        /// <param name="em"></param>
        /// <returns></returns>
        public static SysConfig GetLeadTimeConfig(EntityManager em) {
            // Keyed on the version lead-time id, which is the one row Delete refuses to remove.
            SysConfig config = em.GetQuery<SysConfig>().Where(e => e.Status == (int) EntityStatus.Active && e.InternalId.Equals(GUIDsSetupForDefaultValues.VersionLeadTimeInDaysGUID)).FirstOrDefault();
            return config;
        }

        /// <summary>
        ///  Gets the config record for the FullDayApptStartTime config
        /// </summary>
        /// <param name="em"></param>
        /// <returns></returns>
        public static SysConfig GetFullDayApptStartTimeConfig(EntityManager em) {
            // Returns the Active full-day start row or null, without checking its tag.
            SysConfig config = em.GetQuery<SysConfig>().Where(e => e.Status == (int) EntityStatus.Active && e.InternalId.Equals(GUIDsSetupForDefaultValues.FullDayApptStartTimeGUID)).
                FirstOrDefault();

            return config;
        }

        /// <summary>
        ///  Gets the config record for the FullDayApptEndTime config
        /// </summary>
        /// <param name="em"></param>
        /// <returns></returns>
        public static SysConfig GetFullDayApptEndTimeConfig(EntityManager em) {
            // Returns the Active full-day end row or null, without checking its tag.
            SysConfig config = em.GetQuery<SysConfig>().Where(e => e.Status == (int) EntityStatus.Active && e.InternalId.Equals(GUIDsSetupForDefaultValues.FullDayApptEndTimeGUID)).
                FirstOrDefault();

            return config;
        }

        #region To String()

        /// <summary>String representation of the Entity.</summary>
        /// <returns>String representation of the Entity</returns>
        public override string ToString() {
            // Falls back to the base text when Name is empty. Otherwise it gives "Name, Value,
            // DataType", for example "Retry, 3, Integer", with the tag shown as its enum name, or
            // as a number when it matches no member.
            if (String.IsNullOrEmpty(Name)) {
                return base.ToString();
            }

            String theValue = String.IsNullOrEmpty(Value) ? String.Empty : Value;
            ConfigDataType cDataType = (ConfigDataType)DataType;

            return Name + ", " + theValue + ", " + cDataType;
        }

        #endregion

        #endregion

        #region Private Methods

        /// <summary>
        /// Strict reader for the crypto key: a missing row or a non-String tag raises
        /// InvalidOperationException rather than SkillConException. The stored text is returned
        /// unchanged.
        /// </summary>
        internal static String GetParamCryptoKey(EntityManager manager) {
            String r = String.Empty;

            SysConfig cryptoKey = manager.GetQuery<SysConfig>().Where(s => s.InternalId.Equals(GUIDsSetupForDefaultValues.CryptoKeyGUID)).
                FirstOrDefault();

            if (cryptoKey == null) {
                throw new InvalidOperationException(ErrorMessages.PE_CryptoKeyGUIDNotSetup);
            }

            if (cryptoKey.DataType != (int) ConfigDataType.String) {
                throw new InvalidOperationException(ErrorMessages.PE_CryptoKeyGUIDConfigurationWrongDataType);
            }

            r = cryptoKey.Value;

            return r;
        }

        /// <summary>
        /// Applies the same checks as GetParamCryptoKey, for the initialisation-vector row.
        /// </summary>
        internal static String GetParamCryptoInitVector(EntityManager manager) {
            String r = String.Empty;

            SysConfig cryptoInitVector = manager.GetQuery<SysConfig>().Where(s => s.InternalId.Equals(GUIDsSetupForDefaultValues.CryptoInitVectorGUID)).
                FirstOrDefault();

            if (cryptoInitVector == null) {
                throw new InvalidOperationException(ErrorMessages.PE_CryptoInitVectorGUIDNotSetup);
            }

            if (cryptoInitVector.DataType != (int) ConfigDataType.String) {
                throw new InvalidOperationException(ErrorMessages.PE_CryptoInitVectorGUIDConfigurationWrongDataType);
            }

            r = cryptoInitVector.Value;

            return r;
        }

        /// <summary>
        /// Gets the config record that stores the active employees count.
        /// </summary>
        public static SysConfig GetActiveEmployeesCountConfig(EntityManager em) {
            // Throws InvalidOperationException when the row is missing, and applies no Status
            // filter.
            SysConfig config = em.GetQuery<SysConfig>().Where(e => e.InternalId.Equals(GUIDsSetupForDefaultValues.ActiveEmployeesCountGuid)).FirstOrDefault();

            if (config == null) {
                throw new InvalidOperationException("ActiveEmployeesCountGUID Not Setup");
            }

            return config;
        }

        /// <summary>
        /// Gets the active employees count.
        /// returns -1 if the employee count could not be decrypted.
        /// </summary>
        /// <param name="em">The em.</param>
        /// <returns></returns>
        public static int GetActiveEmployeesCount(EntityManager em) {
            // Returns -1 for an empty Value, and also when the decrypted text is not an integer,
            // because TryParse leaves rc at 0 but the fallback return below keeps the failed
            // result. The key and IV come from EncryptionKeysHolder for this manager. A failure
            // inside the decryptor is not caught here.
            int rc = -1;

            SysConfig activeEmployeesCountConfig = GetActiveEmployeesCountConfig(em);
            
            if (activeEmployeesCountConfig != null && !String.IsNullOrEmpty(activeEmployeesCountConfig.Value)) {
                String encryptedValue = activeEmployeesCountConfig.Value;
                DefaultDecryptor decryptor = new DefaultDecryptor();
                String value = decryptor.GetDecrypted(encryptedValue, EncryptionKeysHolder.GetKey(em), EncryptionKeysHolder.GetIV(em));
                if (int.TryParse(value, out rc)) {
                    return rc;
                }
            }
            return rc;
        }

        /// <summary>
        /// Reads the Aspose License from resources and sets them.
        /// </summary>
        public static void SetLicense() {
            // Runs once per process. The static flag short-circuits later calls and is set only
            // after both licenses load, so a failed call is retried on the next one.
            if (m_AsposeLicenseSet) {
                return;
            }

            // A null resource is replaced by an empty array, so the length check below raises
            // SkillConException instead of a null error.
            using (MemoryStream ms = new MemoryStream(ErrorMessages.Aspose_Total_Lic ?? new byte[0])) {
                if (ms.Length == 0) {
                    throw new SkillConException(ErrorMessages.SE_FileDoesNotExist);
                }
                Aspose.Email.License license = new Aspose.Email.License();
                Aspose.Words.License licenseAspose = new Aspose.Words.License();
                license.SetLicense(ms);
                // The first SetLicense call reads from the stream. Rewinding lets the Words
                // license read the same bytes from the start.
                ms.Position = 0;
                licenseAspose.SetLicense(ms);
            }

            m_AsposeLicenseSet = true;
        }

        protected override void Delete() {
            // Only the version lead-time row is protected. Every other row is soft-deleted through
            // Status, so it stays in storage and drops out of the Active-filtered lookups.
            if (InternalId.Equals(GUIDsSetupForDefaultValues.VersionLeadTimeInDaysGUID)) {
                throw new DordaDor.SkillCon.ValidationException(String.Format(ErrorMessages.SE_SystemConfigurationParameter0CannotDelete, Name));
            }

            Status = (int)EntityStatus.Deleted;
        }

        protected override void AfterSave() {
            // Acts only on the simulated-date row, and only while the message processor reports it
            // is creating pseudos. Changing the date then re-runs UpdateAllCurriculumsCurrent
            // synchronously. The run is stamped with the current user and made effective from
            // GetCurrentDate, which now reflects the saved value.
            if (InternalId.Equals(GUIDsSetupForDefaultValues.SimulatedSystemDateGUID)) {
                if (MessageProcessorFactory.Instance().IsCreatingPseudos()) {
                    // employees' pseudos need to be re-created
                    var em = base.EntityAspect.EntityManager;
                    DordaDor.ThirdParty.IdeaBlade.AppHelperEntityManager appHelperEntityManager = new DordaDor.ThirdParty.IdeaBlade.AppHelperEntityManager(em);
                    UserIdentity userIdentity = appHelperEntityManager.GetUserIdentity();
                    DateTime effectiveDate = GetCurrentDate(base.EntityAspect.EntityManager);
                    // The as-cast gives null when the manager is of another type, and the message
                    // receives that value as it is.
                    DomainModelEntityManager dmem = em as DomainModelEntityManager;
                    BaseEntityMessageExecutable msg = new UpdateAllCurriculumsCurrent(userIdentity.Name, effectiveDate, InternalId, GetType().Name, ToString(),
                        BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous, userIdentity.UserId);
                    msg.DomainEntityManager = dmem;
                    msg.Execute();
                }
            }
        }

        protected override void OnLogAction(DomainModelAuditTrailEntityManager em, UserIdentity user, System.DateTime dateTimeStamp) {
            // Modified rows are logged through OnLogDataEdited, except those whose status is
            // already Deleted. A Deleted entity state raises NotSupportedException, since Delete
            // works by changing Status. Added rows write no audit entry.
            EntityState rowState = base.EntityAspect.EntityState;
            switch (rowState) {
                case EntityState.Modified:
                    if (GetEntityStatus() == EntityStatus.Deleted) {
                        // ignore "delete via modified" -> we could not find evidence that this occurs
                        return;
                    }

                    OnLogDataEdited(em, user, dateTimeStamp, AuditActionCategoryID.SystemConfiguration, null);
                    break;


                case EntityState.Deleted:
                    throw new NotSupportedException();

                case EntityState.Added:
                    break;
            }
        }

        protected override auAction OnLogDataEdited(DomainModelAuditTrailEntityManager em, UserIdentity user, System.DateTime dateTimeStamp, 
            String actionCategory, auAction auAct) {
            // System-only rows return auAct untouched, so the caller gets back its own action,
            // even if that is null.
            if (SystemUseOnly) {
                //ignore System params.
                return auAct;
            }

            string actionID = AuditActionID.DataEdited;
            // Only the Value column is audited, by comparing its original and current versions.
            DataEntityProperty<SysConfig, String> p = PropertyMetadata.Value;

            object oldValue = GetRawPropertyValue(p, EntityVersion.Original);
            object newValue = GetRawPropertyValue(p, EntityVersion.Current);

            string tableName = typeof(SysConfig).Name;
            Guid tableID = this.InternalId;

            // An action is created only when a detail is about to be added, and a caller that
            // passes an existing action gets the detail appended to it. Each detail is labelled
            // with Name. Equal values, or both values null, add nothing.
            if (oldValue != null && newValue != null) {
                if (newValue != null && newValue.Equals(oldValue) == false) {
                    // update
                    if (auAct == null) {
                        auAct = auAction.Create(em, actionCategory, actionID, tableName, tableID, string.Empty, Guid.Empty, string.Empty, Guid.Empty,
                            user.Name, dateTimeStamp);
                    }

                    // only store the Value!!
                    auAct.AddDetail(em, Name, oldValue, newValue);
                }
            }
            else if (oldValue == null && newValue != null) {
                if (auAct == null) {
                    auAct = auAction.Create(em, actionCategory, actionID, tableName, tableID, string.Empty, Guid.Empty, string.Empty, Guid.Empty,
                        user.Name, dateTimeStamp);
                }

                auAct.AddDetail(em, Name, oldValue, newValue);
            }
            else if (oldValue != null && newValue == null) {
                if (auAct == null) {
                    auAct = auAction.Create(em, actionCategory, actionID, tableName, tableID, string.Empty, Guid.Empty, string.Empty, Guid.Empty,
                        user.Name, dateTimeStamp);
                }

                auAct.AddDetail(em, Name, oldValue, newValue);
            }

            return auAct;
        }

        protected override BaseMessageTrigger OnGetTrigger() {
            // Returns no trigger without settings or a MessageProcessorEndpoint. Otherwise each
            // call builds a new MessageProcessorTrigger for that endpoint.
            if (SkillConConfig.Settings == null || String.IsNullOrEmpty(SkillConConfig.Settings.MessageProcessorEndpoint)) {
                return null;
            }

            var trigger = new MessageProcessorTrigger(SkillConConfig.Settings.MessageProcessorEndpoint);
            return trigger;
        }
        #endregion

        #region Interceptor

        /// <summary>
        /// Before setting the value, this method will be called and will make sure there is a minimum length.
        /// If the value for the config does not have any value, we will put a "not supported" value just
        /// to avoid an exception because of the value being Empty.
        /// </summary>
        /// <param name="args"></param>
        [BeforeSet("Value")]
        public void BeforeSetValue(IPropertyInterceptorArgs<SysConfig, String> args) {
            // Null or empty input becomes NullConfig, so "" is stored as "-".
            if (String.IsNullOrEmpty(args.Value)) {
                args.Value = NullConfig;
            }
        }

        /// <summary>
        /// after getting the value, we should put it back to string.empty if it is not supported so we desplay
        /// to the user.
        /// </summary>
        /// <param name="args"></param>
        [AfterGet("Value")]
        public void AfterGetValue(IPropertyInterceptorArgs<SysConfig, String> args) {
            // Reverses BeforeSetValue: a stored "-" reads as an empty string, and so does a Value
            // that was set to "-" on purpose.
            if (args.Value.Equals(NullConfig)) {
                args.Value = String.Empty;
            }
        }

        #endregion

        private static SysConfig GetSimulatedSystemDateConfig(EntityManager em) {
            // Active rows only. GetCurrentDate, GetSimulatedSystemDateValue and
            // SetSimulatedSystemDate all go through this lookup.
            SysConfig sysConfig = em.GetQuery<SysConfig>().Where(e => e.Status == (int) EntityStatus.Active && e.InternalId.Equals(GUIDsSetupForDefaultValues.SimulatedSystemDateGUID)).FirstOrDefault();
            
            return sysConfig;
        }

        #region Property Metadata
        /// <summary>For internal use only.</summary>
        public static String PathFor(Expression<Func<SysConfig, Object>> expr) {
            // Turns a lambda such as s => s.Name into its property path through IdeaBlade's
            // PropertyPath.For.
            return IdeaBlade.Core.PropertyPath.For(expr);
        }

        #region SysConfig properties
        /// <summary>
        /// Each accessor reads and writes through its PropertyMetadata entry, which is where the
        /// Value interceptors apply. InternalId holds the fixed key that the readers query on.
        /// </summary>
        [DataMember,
         Display(Name = "InternalId", AutoGenerateField = true),
         Editable(true),
         RequiredValueVerifier( ErrorMessageResourceName = "SysConfig_InternalId" )]
        [Bindable(true, BindingDirection.TwoWay)]
        public Guid InternalId {
            get { return PropertyMetadata.InternalId.GetValue(this); }
            set { PropertyMetadata.InternalId.SetValue(this, value); }
        }

        /// <summary>
        /// Name is the entity Key and is limited to 50 characters, so two rows cannot share a name.
        /// InternalId is a separate column that is not part of the key.
        /// </summary>
        [DataMember,
         Display(Name = "Name", AutoGenerateField = true),
         Editable(true),
         Key,
         StringLengthVerifier(MaxValue = 50, IsRequired = true, ErrorMessageResourceName = "SysConfig_Name")]
        [Bindable(true, BindingDirection.TwoWay)]
        public String Name {
            get { return PropertyMetadata.Name.GetValue(this); }
            set { PropertyMetadata.Name.SetValue(this, value); }
        }

        /// <summary>
        /// Required and limited to 50 characters, which is why empty input is stored as NullConfig.
        /// Numbers, dates, times and flags all live here as text.
        /// </summary>
        [DataMember,
         Display(Name = "Value", AutoGenerateField = true),
         Editable(true),
         StringLengthVerifier(MaxValue = 50, IsRequired = true, ErrorMessageResourceName = "SysConfig_Value")]
        [Bindable(true, BindingDirection.TwoWay)]
        public String Value {
            get { return PropertyMetadata.Value.GetValue(this); }
            set { PropertyMetadata.Value.SetValue(this, value); }
        }

        /// <summary>
        /// Holds a ConfigDataType value as an int. Readers reject rows whose tag does not match the
        /// type they parse.
        /// </summary>
        [DataMember,
         Display(Name = "DataType", AutoGenerateField = true),
         Editable(true),
         RequiredValueVerifier(ErrorMessageResourceName = "SysConfig_DataType")]
        [Bindable(true, BindingDirection.TwoWay)]
        public Int32 DataType {
            get { return PropertyMetadata.DataType.GetValue(this); }
            set { PropertyMetadata.DataType.SetValue(this, value); }
        }

        /// <summary>
        /// When true, GetAllConfigs hides the row (except the simulated date when simulation is
        /// allowed), and OnLogDataEdited skips it.
        /// </summary>
        [DataMember,
         Display(Name = "SystemUseOnly", AutoGenerateField = true),
         Editable(true),
         RequiredValueVerifier(ErrorMessageResourceName = "SysConfig_SystemUseOnly")]
        [Bindable(true, BindingDirection.TwoWay)]
        public Boolean SystemUseOnly {
            get { return PropertyMetadata.SystemUseOnly.GetValue(this); }
            set { PropertyMetadata.SystemUseOnly.SetValue(this, value); }
        }

        /// <summary>
        /// Auto-incremented concurrency token, so a save carrying a stale RowVersion conflicts
        /// rather than overwriting.
        /// </summary>
        [DataMember,
         Display(Name = "RowVersion", AutoGenerateField = true),
         Editable(true),
         ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement),
         RequiredValueVerifier(ErrorMessageResourceName = "SysConfig_RowVersion")]
        [Bindable(true, BindingDirection.TwoWay)]
        public Int32 RowVersion {
            get { return PropertyMetadata.RowVersion.GetValue(this); }
            set { PropertyMetadata.RowVersion.SetValue(this, value); }
        }

        /// <summary>
        /// Holds an EntityStatus as an int. Delete sets it to Deleted, and the row lookups keep
        /// only Active rows.
        /// </summary>
        [DataMember,
         Display(Name = "Status", AutoGenerateField = true),
         Editable(true),
         RequiredValueVerifier(ErrorMessageResourceName = "SysConfig_Status")]
        [Bindable(true, BindingDirection.TwoWay)]
        public Int32 Status {
            get { return PropertyMetadata.Status.GetValue(this); }
            set { PropertyMetadata.Status.SetValue(this, value); }
        }

        /// <summary>
        /// Optional audit columns of up to 150 characters. Nothing in this class sets them.
        /// </summary>
        [DataMember,
         Display(Name = "CreatedBy", AutoGenerateField = true),
         Editable(true),
         StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "SysConfig_CreatedBy")]
        [Bindable(true, BindingDirection.TwoWay)]
        public String CreatedBy {
            get { return PropertyMetadata.CreatedBy.GetValue(this); }
            set { PropertyMetadata.CreatedBy.SetValue(this, value); }
        }

        [DataMember,
         Display(Name = "CreatedOn", AutoGenerateField = true),
         Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public DateTime? CreatedOn {
            get { return PropertyMetadata.CreatedOn.GetValue(this); }
            set { PropertyMetadata.CreatedOn.SetValue(this, value); }
        }

        [DataMember,
         Display(Name = "LastModifiedBy", AutoGenerateField = true),
         Editable(true),
         StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "SysConfig_LastModifiedBy")]
        [Bindable(true, BindingDirection.TwoWay)]
        public String LastModifiedBy {
            get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
            set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
        }

        [DataMember,
         Display(Name = "LastModifiedOn", AutoGenerateField = true),
         Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public DateTime? LastModifiedOn {
            get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
            set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
        }

        [DataMember,
         Display(Name = "CreatedByEmployee", AutoGenerateField = true),
         Editable(true),
         StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "SysConfig_CreatedByEmployee")]
        [Bindable(true, BindingDirection.TwoWay)]
        public String CreatedByEmployee {
            get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
            set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
        }

        [DataMember,
         Display(Name = "LastModifiedByEmployee", AutoGenerateField = true),
         Editable(true),
         StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "SysConfig_LastModifiedByEmployee")]
        [Bindable(true, BindingDirection.TwoWay)]
        public String LastModifiedByEmployee {
            get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
            set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
        }

        #endregion

        /// <summary> Property metadata </summary>
        public class PropertyMetadata  {
            /// <summary>
            /// One static descriptor per column, used by the property accessors and by
            /// OnLogDataEdited to fetch the original and current Value.
            /// </summary>
            public static readonly DataEntityProperty<SysConfig, Guid> InternalId;
            public static readonly DataEntityProperty<SysConfig, String> Name;
            public static readonly DataEntityProperty<SysConfig, String> Value;
            public static readonly DataEntityProperty<SysConfig, Int32> DataType;
            public static readonly DataEntityProperty<SysConfig, Boolean> SystemUseOnly;
            public static readonly DataEntityProperty<SysConfig, Int32> RowVersion;
            public static readonly DataEntityProperty<SysConfig, Int32> Status;
            public static readonly DataEntityProperty<SysConfig, String> CreatedBy;
            public static readonly DataEntityProperty<SysConfig, DateTime?> CreatedOn;
            public static readonly DataEntityProperty<SysConfig, String> LastModifiedBy;
            public static readonly DataEntityProperty<SysConfig, DateTime?> LastModifiedOn;
            public static readonly DataEntityProperty<SysConfig, String> CreatedByEmployee;
            public static readonly DataEntityProperty<SysConfig, String> LastModifiedByEmployee;

            static PropertyMetadata() {
            	
                // The constructor arguments mirror the column attributes. Name differs by its
                // second boolean, matching its Key attribute. RowVersion carries AutoIncrement,
                // and the optional audit columns differ by their first boolean.
                InternalId = new DataEntityProperty<SysConfig, Guid>("InternalId", false, false, ConcurrencyStrategy.None, false, null, true);
                Name = new DataEntityProperty<SysConfig, String>("Name", false, true, ConcurrencyStrategy.None, false, null, true);
                Value = new DataEntityProperty<SysConfig, String>("Value", false, false, ConcurrencyStrategy.None, false, null, true);
                DataType = new DataEntityProperty<SysConfig, Int32>("DataType", false, false, ConcurrencyStrategy.None, false, null, true);
                SystemUseOnly = new DataEntityProperty<SysConfig, Boolean>("SystemUseOnly", false, false, ConcurrencyStrategy.None, false, null, true);
                RowVersion = new DataEntityProperty<SysConfig, Int32>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
                Status = new DataEntityProperty<SysConfig, Int32>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
                CreatedBy = new DataEntityProperty<SysConfig, String>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
                CreatedOn = new DataEntityProperty<SysConfig, DateTime?>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
                LastModifiedBy = new DataEntityProperty<SysConfig, String>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
                LastModifiedOn = new DataEntityProperty<SysConfig, DateTime?>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
                CreatedByEmployee = new DataEntityProperty<SysConfig, String>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
                LastModifiedByEmployee = new DataEntityProperty<SysConfig, String>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
            }
        }

        /// <summary>
        ///  Member names
        /// </summary>
        public new class EntityPropertyNames : IdeaBlade.EntityModel.Entity.EntityPropertyNames
        {
            /// <summary>
            /// Each constant equals its property name, for code that refers to columns by string,
            /// so it must stay in step with the descriptors above.
            /// </summary>
            public const String InternalId = "InternalId";
            public const String Name = "Name";
            public const String Value = "Value";
            public const String DataType = "DataType";
            public const String SystemUseOnly = "SystemUseOnly";
            public const String RowVersion = "RowVersion";
            public const String Status = "Status";
            public const String CreatedBy = "CreatedBy";
            public const String CreatedOn = "CreatedOn";
            public const String LastModifiedBy = "LastModifiedBy";
            public const String LastModifiedOn = "LastModifiedOn";
            public const String CreatedByEmployee = "CreatedByEmployee";
            public const String LastModifiedByEmployee = "LastModifiedByEmployee";
        }

        #endregion
    }
}
