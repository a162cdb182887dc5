/*
 * Returns the machine's current local time, not UTC, through one static method.
 */
using System;

namespace DordaDor.Core
{
    public static class SystemTime
    {
        public static DateTime Now()
        {
            return DateTime.Now;
        }
    }
}
