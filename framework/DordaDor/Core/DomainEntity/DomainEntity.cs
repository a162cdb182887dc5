using System;
using System.Collections.Generic;
using DordaDor.Security;

namespace DordaDor.Core.DomainEntity
{
    /// <summary>
    /// Life cycle of a versioned entity (kept as int in InstanceState).
    /// </summary>
    public enum InstanceStateTypes
    {
        Draft = 10,
        Approved = 20,
        Active = 30,
        Inactive = 40,
        Dormant = 50
    }

    public static class InstanceStateTypesDictionary
    {
        private static readonly IDictionary<int, string> s_DisplayNames = new Dictionary<int, string>
        {
            { (int)InstanceStateTypes.Draft, "Draft" },
            { (int)InstanceStateTypes.Approved, "Approved" },
            { (int)InstanceStateTypes.Active, "Active" },
            { (int)InstanceStateTypes.Inactive, "Inactive" },
            { (int)InstanceStateTypes.Dormant, "Dormant" }
        };

        /// <summary>
        /// The display name of each state, by its stored value.
        /// </summary>
        public static IDictionary<int, string> GetInstanceStateTypes()
        {
            return new Dictionary<int, string>(s_DisplayNames);
        }
    }

    public static class InstanceStateTypesExtensions
    {
        /// <summary>
        /// The display name of the state; a value that is no state gives its number.
        /// </summary>
        public static string GetDisplayName(this InstanceStateTypes state)
        {
            string name;
            if (s_Names.TryGetValue((int)state, out name))
            {
                return name;
            }
            return ((int)state).ToString();
        }

        private static readonly IDictionary<int, string> s_Names = InstanceStateTypesDictionary.GetInstanceStateTypes();
    }

    /// <summary>
    /// The bookkeeping fields every entity may have; they are set by the framework, not by users.
    /// </summary>
    public static class BaseEntitySystemField
    {
        public const string CreatedBy = "CreatedBy";
        public const string CreatedOn = "CreatedOn";
        public const string CreatedByEmployee = "CreatedByEmployee";
        public const string LastModifiedBy = "LastModifiedBy";
        public const string LastModifiedOn = "LastModifiedOn";
        public const string LastModifiedByEmployee = "LastModifiedByEmployee";

        private static readonly HashSet<string> s_Fields = new HashSet<string>
        {
            CreatedBy, CreatedOn, CreatedByEmployee, LastModifiedBy, LastModifiedOn, LastModifiedByEmployee
        };

        public static bool IsSystemField(string propertyName)
        {
            return propertyName != null && s_Fields.Contains(propertyName);
        }
    }

    /// <summary>
    /// An entity that is deleted by marking its status, not by removing its row.
    /// </summary>
    public interface IEntitySoftDeletable
    {
    }

    /// <summary>
    /// An entity that records who created and who last changed it, and when.
    /// </summary>
    public interface IAuditable
    {
        void SetCreatedBy(UserIdentity user, DateTime createdOn);

        void SetLastModifiedBy(UserIdentity user, DateTime lastModifiedOn);
    }
}
