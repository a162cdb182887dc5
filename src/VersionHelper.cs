/*
 * Answers simple questions about versions and time ranges: whether two ranges have a gap, whether
 * a date falls on the maximum date, and which item follows a given one in a list. The class holds
 * no state, so one instance can serve any number of calls in any order.
 */
using System;
using System.Collections.Generic;
using DordaDor.Core;

namespace DomainModel
{
    // Not a persisted class
    public class VersionHelper
    {
        #region "Has Gap"

        /// <summary>
        /// Returns true exactly when Gap on ver1's Effectivity, called with ver2's, gives back a
        /// non-null range; the range itself is discarded.
        /// </summary>
        public bool HasGap(TrainingVersion ver1, TrainingVersion ver2)
        {
            DordaDor.Core.TimeRange timeRange;
            timeRange = ver1.Effectivity.Gap(ver2.Effectivity);
            if (timeRange != null)
            {
                return true;
            }

            return false;
        }

        public bool HasGap(DordaDor.Core.TimeRange range1, DordaDor.Core.TimeRange range2)
        {
            DordaDor.Core.TimeRange timeRange;
            timeRange = range1.Gap(range2);
            if (timeRange != null)
            {
                return true;
            }

            return false;
        }

        #endregion

        public bool IsMax(TrainingVersion ver)
        {
            // Only the date parts are compared, so any time of day on the maximum date still
            // counts as max.
            if (ver.EffectiveTo.Date.Equals(DordaDor.Core.Defines.MaxDate.Date))
            {
                return true;
            }

            return false;
        }

        public bool IsMax(DateTime dateTime)
        {
            if (dateTime.Date.Equals(DordaDor.Core.Defines.MaxDate.Date))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the next version.
        /// </summary>
        /// <param name="version">The version.</param>
        /// <param name="versions">The versions.</param>
        /// <returns></returns>
        public TrainingVersion GetNextVersion(TrainingVersion version, IList<TrainingVersion> versions)
        {
            TrainingVersion nextVersion = null;
            bool gotMatch = false;

            // Returns the element right after the first one equal to version: for [A, B, C] and B
            // it returns C, while for C, or a version not in the list, the loop ends and null is
            // returned. With duplicates only the first match counts, because the loop breaks on
            // the next element.
            foreach (TrainingVersion ver in versions)
            {
                if (gotMatch)
                {
                    nextVersion = ver;
                    break;
                }

                if (ver.Equals(version))
                {
                    gotMatch = true;
                }

            }

            return nextVersion;
        }

        /// <summary>
        /// Gets the next version.
        /// </summary>
        /// <param name="version">The version.</param>
        /// <param name="versions">The versions.</param>
        /// <returns></returns>
        public IVersioning GetNextVersion(IVersioning version, IList<IVersioning> versions)
        {
            IVersioning nextVersion = null;
            bool gotMatch = false;

            foreach (IVersioning ver in versions)
            {
                if (gotMatch)
                {
                    nextVersion = ver;
                    break;
                }

                if (ver.Equals(version))
                {
                    gotMatch = true;
                }

            }

            return nextVersion;
        }

        /// <summary>
        /// Gets the next.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="me">Me.</param>
        /// <param name="listOfT">The list of T.</param>
        /// <returns></returns>
        public T GetNext<T>(T me, IList<T> listOfT)
        {
            // default(T) is null for reference types but zero for value types, so with a list of
            // ints a result of 0 can also mean that no next item exists.
            T t = default(T);

            bool matchFound = false;

            foreach (T lt in listOfT)
            {
                if (matchFound)
                {
                    t = lt;
                    break;
                }

                if (lt.Equals(me))
                {
                    matchFound = true;
                }

            }

            return t;


        }



    }
}
