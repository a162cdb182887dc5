/*
 * Validates one employment's effectivity against the other employments that share its role, and
 * throws ValidationException with the message from ErrBuilder when it does not fit. The
 * constructor builds the comparison set from the employment's person or from its organisation,
 * depending on PointOfView. When the navigation property is null, it resolves that parent through
 * the entity manager. Validate sorts the set by EffectiveFrom and runs the span, overlap and gap
 * checks in that order, throwing at the first failure. The overlap check tests both the start and
 * the end of the reference employment's own effectivity before deciding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using IdeaBlade.EntityModel;
using DordaDor.Core;
using DordaDor.SkillCon;

namespace DomainModel
{
    public class VersionValidatorEmployment : VersionValidatorBase
    {
        #region Type PointOfView

        /// <summary>
        /// Chooses which parent's Employments collection supplies the versions to compare against;
        /// the two-argument constructor uses Person.
        /// </summary>
        public enum PointOfView
        {
            Person = 0,
            Organisation = 1
        }

        #endregion

        #region Properties

        /// <summary>
        /// The employment under validation. GetVersions filters it out, so it is never compared
        /// with itself.
        /// </summary>
        private Employment m_ReferenceVersion;
        public Employment ReferenceVersion
        {
            get
            {
                return m_ReferenceVersion;
            }
        }

        private IList<Employment> m_Versions;
        protected IList<Employment> Versions
        {
            get
            {
                return m_Versions;
            }
        }

        private PointOfView m_pointOfView;

        #endregion

        #region Constructors

        /// <summary>
        /// m_ReferenceVersion must be set before GetVersions runs, because both overloads read
        /// ReferenceVersion and its role.
        /// </summary>
        public VersionValidatorEmployment(Employment version, IdeaBlade.EntityModel.EntityManager em, PointOfView pointOfView)
            : base(version.Effectivity, em)
        {
            m_ReferenceVersion = version;
            m_pointOfView = pointOfView;

            if (m_pointOfView == PointOfView.Person)
            {
                Guid id = version.PersonId;
                // Uses the loaded Person navigation property when present; otherwise looks the
                // person up by PersonId in the given manager.
                Person person = version.Person ?? BaseEntity.ResolveEntityByGuid<Person>(id, em);

                this.m_Versions = GetVersions(person);
                return;
            }

            Guid organisationId = version.OrganisationId;
            // Organisation view: same fallback, resolving by OrganisationId when the navigation
            // property is null.
            Organisation organisation = version.Organisation ?? BaseEntity.ResolveEntityByGuid<Organisation>(organisationId, em);

            this.m_Versions = GetVersions(organisation);    
        }

        public VersionValidatorEmployment(Employment version, EntityManager entityManager)
            : this(version, entityManager, PointOfView.Person)
        {
        }

        #endregion

        #region Validation

        /// <summary>
        /// Returns normally when the employment fits; any failure is reported only through the
        /// exception thrown by DoValidateRange.
        /// </summary>
        public override void Validate()
        {
            DoValidateRange();
        }

        protected void DoValidateRange()
        {
            // A null or empty set means there is nothing to conflict with, so validation succeeds.
            if (this.Versions == null || this.Versions.FirstOrDefault() == null)
            {
                return;
            }

            var sorted = this.Versions.OrderBy(v => v.EffectiveFrom);
            var list = sorted.ToList<Employment>();

            // Each check leaves its message in ErrBuilder, and the exception text is taken from it
            // right away.
            if (BeyondMinMax(ReferenceRange, list))
            {
                throw new ValidationException(ErrBuilder.ToString());
            }

            if (Conflicts(ReferenceVersion, list))
            {
                throw new ValidationException(ErrBuilder.ToString());
            }

            if (ConflictsInGap(ReferenceVersion, list))
            {
                throw new ValidationException(ErrBuilder.ToString());
            }
        }

        /// <summary>
        /// For the trainee role, the other employments are matched by entity reference and by the
        /// same role object, with no organisation filter. Trainee employments in any organisation
        /// are therefore compared. For other roles, matching is by InternalId, role id and
        /// organisation id.
        /// </summary>
        private IList<Employment> GetVersions(Person container)
        {
            if (ReferenceVersion.RoleInOrganisation.InternalId.Equals(GUIDsSetupForDefaultValues.TraineeRoleGUID))
            {

                var collection = container.Employments.Where(v => v != ReferenceVersion &&
                                                                   v.RoleInOrganisation == m_ReferenceVersion.RoleInOrganisation);
                var list = collection.ToList();
                return list;
            }

            var collection1 = container.Employments.Where(v => v.InternalId.Equals(ReferenceVersion.InternalId) == false)
                                                   .Where(v => v.RoleInOrganisation.InternalId.Equals(m_ReferenceVersion.RoleInOrganisation.InternalId))
                                                   .Where(v => v.Organisation.InternalId.Equals(m_ReferenceVersion.Organisation.InternalId));
            var list1 = collection1.ToList();
            return list1;
        }

        /// <summary>
        /// Organisation view: every employment in the organisation with the same role id, except
        /// the reference employment, whatever person it belongs to.
        /// </summary>
        private IList<Employment> GetVersions(Organisation container)
        {
            var collection = container.Employments.Where(v => v.InternalId.Equals(ReferenceVersion.InternalId) == false)
                                                  .Where(v => v.RoleInOrganisation.InternalId.Equals(m_ReferenceVersion.RoleInOrganisation.InternalId));
            var list = collection.ToList();
            return list;
        }

        /// <summary>
        /// Same span test as the curriculum validator, but the message names the reference
        /// employment rather than the bare range.
        /// </summary>
        private bool BeyondMinMax(TimeRange range, IList<Employment> versions)
        {
            DateTime start = range.Start;
            DateTime end = range.End;

            Employment first = versions.FirstOrDefault();
            Employment last = versions.LastOrDefault();

            TimeRange total = new TimeRange(first.Effectivity.Start, last.Effectivity.End);

            if (base.BeyondMinMax(range, total))
            {
                ErrBuilder = new StringBuilder();
                ErrBuilder.AppendLine(String.Format(Resources.ErrorMessages.SE_TimeRangeOfEmployment0IsBeyondOrEqualsTheTotalTimeRangeOfAllExistingVersions, ReferenceVersion.ToString()));
                ErrBuilder.AppendLine(String.Format(Resources.ErrorMessages.SE_TheFirstEmploymentStartsOn0AndTheLastEmploymentEndsOn1, 
                                                   first.Effectivity.Start.ToString(DateTimeHelper.ShortDateFormat), 
                                                   last.Effectivity.End.ToString(DateTimeHelper.ShortDateFormat)));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Both checks may run. The result is detected by comparing ErrBuilder.Length before and
        /// after. Example: if some employment includes the end date, the builder is replaced with
        /// that message and its length changes, so the method returns true. If the start date also
        /// conflicts, the start-date message replaces the end-date one.
        /// </summary>
        private bool Conflicts(Employment version, IList<Employment> versions)
        {
            int errorLength = ErrBuilder.Length;

            // These dates come from the employment's own Effectivity, not from ReferenceRange.
            DateTime start = version.Effectivity.Start;
            DateTime end = version.Effectivity.End;

            IEnumerable<Employment> collection = versions.Where(v => v.Effectivity.Includes(end));
            Employment first = collection.FirstOrDefault();
            if (first != null)
            {
                ErrBuilder = new StringBuilder();
                ErrBuilder.AppendLine(String.Format(Resources.ErrorMessages.SE_EndDateOfEmployment0ConflictsWithExistingEmployments, version.ToString()));
                foreach (Employment e in collection)
                {
                    ErrBuilder.AppendLine(e.ToString());
                }
            }

            collection = versions.Where(v => v.Effectivity.Includes(start));
            first = collection.FirstOrDefault();
            if (first != null)
            {
                ErrBuilder = new StringBuilder();
                ErrBuilder.AppendLine(
                    String.Format(Resources.ErrorMessages.SE_StartDateOfEmployment0ConflictsWithExistingEmployments, version.ToString()));
                foreach (Employment e in collection)
                {
                    ErrBuilder.AppendLine(e.ToString());
                }
            }

            int errorLengthEnd = ErrBuilder.Length;
            if (errorLength != errorLengthEnd)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same gap walk as the curriculum validator. It starts at the employment containing
        /// ReferenceRange.Start, or at the earliest one, and fails when the range lies beyond a
        /// version that is followed by a gap. It also fails when the range lies beyond the last
        /// version in the chain.
        /// </summary>
        private bool ConflictsInGap(Employment version, IList<Employment> versions)
        {
            IEnumerable<Employment> collection = versions.Where(v => v.Effectivity.Includes(ReferenceRange.Start));
            Employment curVersion = collection.FirstOrDefault();
            if (curVersion == null)
            {
                curVersion = versions.FirstOrDefault();
            }

            // A starting employment whose end date equals the date of Defines.MaxDate is
            // open-ended, so the successor walk is skipped.
            if (curVersion.Effectivity.End.Date.Equals(Defines.MaxDate.Date) == false)
            {
                Employment oldVersion = curVersion;
                
                VersionHelper versionHelper = new VersionHelper();
                Employment newVersion = versionHelper.GetNext(oldVersion, versions);

                if (newVersion != null)
                {
                    do
                    {
                        if (versionHelper.HasGap(oldVersion.Effectivity, newVersion.Effectivity))
                        {
                            if (base.BeyondMinMax(ReferenceRange, oldVersion.Effectivity))
                            {
                                // Error Message
                                ErrBuilder = new StringBuilder();
                                ErrBuilder.AppendLine(String.Format(Resources.ErrorMessages.SE_TimeRangeOfEmployment0IsBeyondTheTimeRangeOfExistingEmployment1, 
                                                                    ReferenceVersion.ToString(), 
                                                                    oldVersion.ToString()));
                                return true;
                            }
                        }
                        oldVersion = newVersion;
                        newVersion = versionHelper.GetNext(oldVersion, versions);
                    } while (newVersion != null);

                    if (base.BeyondMinMax(ReferenceRange, oldVersion.Effectivity))
                    {
                        ErrBuilder = new StringBuilder();
                        ErrBuilder.AppendLine(String.Format(Resources.ErrorMessages.SE_TimeRangeOfEmployment0IsBeyondTheTimeRangeOfExistingEmployment1, 
                                                            ReferenceVersion.ToString(), 
                                                            oldVersion.ToString()));
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion
    }
}
