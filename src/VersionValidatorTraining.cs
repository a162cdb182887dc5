/*
 * Validates one TrainingVersion against the other versions of its Training and against where it is
 * used. The constructor keeps the version, collects its sibling versions, and reads a lead-time
 * setting from SysConfig. Validate first runs the usage check in non-strict mode and then the
 * range checks. ValidateIfInUse runs only the strict usage check. Failures do not return false;
 * they throw ValidationException, and the range checks build its text in ErrBuilder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DordaDor.Core;
using DordaDor.SkillCon;
using IdeaBlade.EntityModel;
using DomainModel.Resources;
using DordaDor.SystemConfiguration;


namespace DomainModel
{
    public class VersionValidatorTraining : VersionValidatorBase
    {
        /// <summary>
        /// The version under validation. Its Effectivity is passed to the base class and becomes
        /// ReferenceRange.
        /// </summary>
        private TrainingVersion m_ReferenceVersion;
        /// <summary>
        /// The Training's other versions. The reference version is left out by a != comparison in
        /// GetVersions.
        /// </summary>
        private IList<TrainingVersion> m_Versions;
        private int m_LeadTimeInDays;

        protected IList<TrainingVersion> Versions
        {
            get { return m_Versions; }
        }

        public TrainingVersion ReferenceVersion
        {
            get { return m_ReferenceVersion; }
        }

        /// <summary>
        /// version must not be null, because its Effectivity is read in the base constructor call
        /// before this body runs.
        /// </summary>
        public VersionValidatorTraining(TrainingVersion version, EntityManager entityManager) 
            : base(version.Effectivity, entityManager)
        {
            m_ReferenceVersion = version;
            // This must follow the assignment above. GetVersions filters through the
            // ReferenceVersion property, and while that is still null the filter would keep every
            // version, including the one being validated.
            m_Versions = GetVersions(version.Training);
            m_LeadTimeInDays = SysConfig.GetParamVersionLeadTimeInDays(entityManager);
        }

        /// <summary>
        /// In non-strict mode the usage check can fail only for a version whose status is Deleting.
        /// Appointments are ignored here.
        /// </summary>
        public override void Validate()
        {
            DoValidateIfInUse(false);
            DoValidateRange();
        }

        /// <summary>
        /// Strict mode also rejects a version that has any appointment. No range checks run.
        /// </summary>
        public void ValidateIfInUse()
        {
            DoValidateIfInUse(true);
        }

        protected void DoValidateIfInUse(bool strictValidation)
        {
            string error;
            if (InUse(out error, strictValidation))
            {
                throw new ValidationException(error);
            }
        }

        protected void DoValidateRange()
        {
            // With no other versions there is nothing to compare, so the method returns without
            // throwing.
            if (Versions == null || Versions.Count == 0)
                return;

            var sortedExisting = Versions.OrderBy(tv => tv.EffectiveFrom);
            IList<TrainingVersion> versions = sortedExisting.ToList();

            // Each throw carries the ErrBuilder text that the failing check has just written.
            if (BeyondMinMax(ReferenceRange, versions))
                throw new ValidationException(ErrBuilder.ToString());

            if (Conflicts(ReferenceVersion, versions))
                throw new ValidationException(ErrBuilder.ToString());

            if (ConflictsInGap(ReferenceVersion, versions))
                throw new ValidationException(ErrBuilder.ToString());
        }

        private IList<TrainingVersion> GetVersions(Training container)
        {
            var versions = container.TrainingVersions.Where(v => v != ReferenceVersion);
            return versions.ToList();
        }

        /// <summary>
        /// Works like the range validator's overload, but the message names ReferenceVersion
        /// instead of the bare range.
        /// </summary>
        private bool BeyondMinMax(TimeRange range, IList<TrainingVersion> versions)
        {
            var start = range.Start;
            var end = range.End;

            var firstVersion = versions.FirstOrDefault();
            var lastVersion = versions.LastOrDefault();
            var firstLastRange = new TimeRange(firstVersion.Effectivity.Start, lastVersion.Effectivity.End);

            if (BeyondMinMax(range, firstLastRange))
            {
                ErrBuilder = new StringBuilder();
                ErrBuilder.AppendLine(string.Format(ErrorMessages.SE_TimeRangeOfVersion0IsBeyondOrEqualsTotalTimeRangeOfAllVersions, ReferenceVersion.ToString()));
                ErrBuilder.AppendLine(string.Format(ErrorMessages.SE_FirstVersionStartsOn0AndTheLastVersionEndsOn1, firstVersion.Effectivity.Start.ToString(DateTimeHelper.ShortDateFormat), lastVersion.Effectivity.End.ToString(DateTimeHelper.ShortDateFormat)));
                return true;
            }
            return false;
        }

        /// <summary>
        /// All three checks run without returning early. Each match replaces ErrBuilder, so the
        /// message reflects the last check that matched. The result is taken from whether
        /// ErrBuilder.Length differs from its value on entry.
        /// </summary>
        private bool Conflicts(TrainingVersion version, IList<TrainingVersion> versions)
        {
            // ErrBuilder is read here before any assignment in this method, so the base class must
            // already have set it.
            var iniErr = ErrBuilder.Length;
            var start = version.Effectivity.Start;
            var end = version.Effectivity.End;

            var conflictingVersions = versions.Where(v => v.Effectivity.Includes(end));
            var firstConflictingVersion = conflictingVersions.FirstOrDefault();
            if (firstConflictingVersion != null)
            {
                ErrBuilder = new StringBuilder();
                ErrBuilder.AppendLine(string.Format(ErrorMessages.SE_EndDateOfVersion0ConflictsWithExistingVersions, version.ToString()));
                foreach (var conflVersion in conflictingVersions)
                {
                    ErrBuilder.AppendLine(conflVersion.ToString());
                }
            }

            conflictingVersions = versions.Where(v => v.Effectivity.Includes(start));
            firstConflictingVersion = conflictingVersions.FirstOrDefault();
            if (firstConflictingVersion != null)
            {
                ErrBuilder = new StringBuilder();
                ErrBuilder.AppendLine(string.Format(ErrorMessages.SE_StartDateOfVersion0ConflictsWithExistingVersions, version.ToString()));
                foreach (var conflVersion in conflictingVersions)
                {
                    ErrBuilder.AppendLine(conflVersion.ToString());
                }
            }

            // This catches versions that lie inside the reference version even when neither of its
            // endpoints falls inside them. For example, for a reference covering days 1–30 and
            // another version covering days 10–20, days 1 and 30 are outside 10–20, but day 10
            // lies within 1–30.
            conflictingVersions = versions.Where(v => version.Effectivity.Includes(v.EffectiveFrom) || version.Effectivity.Includes(v.EffectiveTo));
            firstConflictingVersion = conflictingVersions.FirstOrDefault();
            
            if (firstConflictingVersion != null)
            {
                ErrBuilder = new StringBuilder();
                ErrBuilder.AppendLine(string.Format(ErrorMessages.SE_TimeRangeOfVersion0ConflictsWithExistingVersions, version.ToString()));
                foreach (var conflVersion in conflictingVersions)
                {
                    ErrBuilder.AppendLine(conflVersion.ToString());
                }
            }

            var endErr = ErrBuilder.Length;
            if (iniErr != endErr)
                return true;
            return false;
        }

        /// <summary>
        /// Walks from the version holding ReferenceRange.Start, or from the earliest version if
        /// none holds it. Only versions followed by a gap to their successor are tested, and the
        /// walk stops at the first failure.
        /// </summary>
        private bool ConflictsInGap(TrainingVersion version, IList<TrainingVersion> versions)
        {
            var first = versions.Where(v => v.Effectivity.Includes(ReferenceRange.Start));
            var firstVersion = first.FirstOrDefault();
            if (firstVersion == null)
                firstVersion = versions.FirstOrDefault();

            if (!firstVersion.Effectivity.End.Date.Equals(Defines.MaxDate.Date))
            {
                var currentVersion = firstVersion;
                var helper = new VersionHelper();
                var nextVersion = helper.GetNext(currentVersion, versions);
                if (nextVersion != null)
                {
                    do
                    {
                        if (helper.HasGap(currentVersion.Effectivity, nextVersion.Effectivity))
                        {
                            if (BeyondMinMax(ReferenceRange, currentVersion.Effectivity))
                            {
                                ErrBuilder = new StringBuilder();
                                ErrBuilder.AppendLine(string.Format(ErrorMessages.SE_TimeRangeOfVersion0IsBeyondTheTimeRangeExistingVersion1, ReferenceVersion.ToString(), currentVersion.ToString()));
                                return true;
                            }
                        }
                        currentVersion = nextVersion;
                        nextVersion = helper.GetNext(currentVersion, versions);
                    }
                    while (nextVersion != null);
                }
            }
            return false;
        }

        /// <summary>
        /// Sets error to an empty string and returns false when nothing blocks the version.
        /// Otherwise it returns true with the reason in error.
        /// </summary>
        private bool InUse(out string error, bool strictValidation)
        {
            error = string.Empty;

            List<RelEmployeeTraining> activeEmployeeTrainings;
            List<RelEmployeeTraining> customAttEmployeeTrainings;
            int countEmployeeTrainingActive;
            int countEmployeeCustomAtt;

            // Employee dates are checked only when the version is being deleted.
            if (m_ReferenceVersion.GetEntityStatus() == BaseEntity.EntityStatus.Deleting)
            {
                // A null or empty Employees collection skips the date counts.
                if (m_ReferenceVersion.Training.Employees != null && m_ReferenceVersion.Training.Employees.FirstOrDefault() != null)
                {
                    // Today is taken from SysConfig through the version's own EntityManager, not
                    // from the system clock.
                    var today = SysConfig.GetCurrentDate(m_ReferenceVersion.EntityAspect.EntityManager);
                    // Entries without a date are filtered out. Dates on or after today count, so
                    // an assignment due today still blocks deletion.
                    activeEmployeeTrainings = m_ReferenceVersion.Training.Employees.Where(r => r.ToBeDoneDate.HasValue).Where(r => r.ToBeDoneDate >= today).ToList();
                    customAttEmployeeTrainings = m_ReferenceVersion.Training.Employees.Where(r => r.ManualNextAttendance.HasValue).Where(r => r.ManualNextAttendance >= today).ToList();

                    countEmployeeTrainingActive = activeEmployeeTrainings.Count;
                    countEmployeeCustomAtt = customAttEmployeeTrainings.Count;

                    if (countEmployeeTrainingActive > 0 || countEmployeeCustomAtt > 0)
                    {
                        // The counts are appended to the base message. For example, 2 future
                        // to-be-done dates and no manual attendances give the base text, a space,
                        // and the formatted "2" message.
                        error = ErrorMessages.SE_ThisVersionIsUsedInEmployeesAssignedTrainingsWith;

                        if (activeEmployeeTrainings.Count > 0)
                        {
                            error = error + " " + String.Format(ErrorMessages.SE_0FutureToBeDoneDates, countEmployeeTrainingActive.ToString());
                        }
                        if (customAttEmployeeTrainings.Count > 0)
                        {
                            error = error + " " + String.Format(ErrorMessages.SE_0FutureManualNextAttendances, countEmployeeCustomAtt.ToString());
                        }
                        return true;
                    }
                }
            }

            // Reached both for deleting and for other versions, but an appointment blocks the
            // version only in strict mode.
            if (ReferenceVersion.Appointments.FirstOrDefault() != null)
            {
                if (strictValidation)
                {
                    error = ErrorMessages.SE_ThisVersionIsUsedInOneOrMoreAppointments;
                    return true;
                }
            }

            return false;
        }
    }
}
