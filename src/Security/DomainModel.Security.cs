/*
 * Stores access rights as integer bit flags and checks a granted mask against one required
 * Permission by testing that every bit of the matching flag is set.
 */
using System;

namespace DomainModel.Security
{
    [Obsolete]
    public static class AccessControl
    {
        /// <summary>
        /// Each basic right is a separate power of two, so they combine with bitwise OR without
        /// overlap; FullControl is 7.
        /// </summary>
        public static readonly int NotRequired = 0;
        public static readonly int Read = 1;
        public static readonly int Write = 2;
        public static readonly int Delete = 4;

        public static readonly int ReadOnly = Read;
        public static readonly int ReadWrite = Read | Write;
        public static readonly int ReadAndDelete = Read | Delete;
        public static readonly int FullControl = Read | Write | Delete;

        public static bool HasAccess(int permissionGranted, Permission permissionRequired)
        {
            switch (permissionRequired)
            {
                case Permission.NotRequired:
                    // Masking with zero always yields zero, so this returns true for any granted
                    // value.
                    return ((permissionGranted & AccessControl.NotRequired) == AccessControl.NotRequired);

                case Permission.FullControl:
                    // A granted value of 3 (Read|Write) gives 3 & 7 = 3, not 7, so it returns
                    // false.
                    return ((permissionGranted & AccessControl.FullControl) == AccessControl.FullControl);

                case Permission.Read:
                    return ((permissionGranted & AccessControl.Read) == AccessControl.Read);

                case Permission.Write:
                    return ((permissionGranted & AccessControl.Write) == AccessControl.Write);

                case Permission.Delete:
                    return ((permissionGranted & AccessControl.Delete) == AccessControl.Delete);

                default:
                    // Any other Permission value is denied.
                    return false;
            }
        }
    }
}
