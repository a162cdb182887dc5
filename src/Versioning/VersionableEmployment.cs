/*
 * Supplies a person's employments as versions to the shared versioning base, which decides from
 * their effectivity ranges which ones are current. Versions are the person's employments of type
 * T, and an employment without effectivity falls back to a one-day range starting at
 * Defines.EmptyDate. The role lookups filter the base's current versions by role; the lead-time
 * methods throw NotSupportedException, and no simulated date is set.
 */
using DordaDor.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DordaDor.ThirdParty.IdeaBlade;
using IdeaBlade.EntityModel;
using System.Data;
using DordaDor.Core.Permission;
using IdeaBlade.EntityModel.Serialization;
using IdeaBlade.Core;
using DordaDor.Core.Serialization;
using IdeaBlade.Validation;
using SkillConResourceCode;

namespace DomainModel.Versioning
{
    public class VersionableEmployment<T> : BaseVersionable<T>
        where T : Employment
    {

        #region Public Methods

        public VersionableEmployment(Person person)
        {
            m_Person = person;
        }

        public IList<Employment> GetVersionsInLeadTime(out TimeRange leadTimeRange)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns null when there are no current versions or none for the role; role must not be
        /// null once current versions exist, because its InternalId is read in the filter.
        /// </summary>
        public Employment CurrentEmployment(RoleInOrganisation role)
        {
            Employment current = null;
            if (Currents != null && Currents.FirstOrDefault() != null)
            {
                current = Currents.Where(m => m.RoleInOrganisationId == role.InternalId).FirstOrDefault();
            }
            return current;
        }

        /// <summary>
        /// Like CurrentEmployment but returns every match, and an empty list rather than null when
        /// nothing matches.
        /// </summary>
        public IList<T> CurrentEmployments(RoleInOrganisation role)
        {
            IList<T> lstCurrent = new List<T>();
            if (Currents != null && Currents.FirstOrDefault() != null)
            {
                lstCurrent = Currents.Where(m => m.RoleInOrganisationId == role.InternalId).ToList();                
            }
            return lstCurrent;
        }

        public Employment GetLatestInLeadTime(out TimeRange leadTimeRange)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region Protected Methods

        protected override IList<T> GetVersions()
        {
            IList<T> employments = new List<T>();

            IList<Employment> personEmployments = m_Person.Employments;
            foreach (Employment emp in personEmployments)
            {
                // Employments that are not of type T are dropped.
                T empT = emp as T;   
                if (empT != null)
                {
                    employments.Add(empT);
                }
            }

            return employments;
        }

        protected override TimeRange GetVersionEffectivity(T version)
        {
            TimeRange effectivity = m_EmptyTimeRange;
            if (version.Effectivity != null)
                effectivity = version.Effectivity;

            return effectivity;
        }

        protected override void GetSimulatedDate()
        {
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// One instance is shared by all versionables and returned for every employment that has no
        /// effectivity.
        /// </summary>
        private static TimeRange m_EmptyTimeRange = new TimeRange(Defines.EmptyDate, Defines.EmptyDate.AddDays(1));
        private Person m_Person;
        #endregion
    }
}
