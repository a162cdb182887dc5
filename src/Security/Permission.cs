/*
 * Obsolete permission levels; FullControl's 7 equals Read, Write and Delete combined (1+2+4).
 */
using System;
using System.ServiceModel.Channels;
using System.Security.Principal;

namespace DomainModel.Security
{
    [Obsolete]
    public enum Permission
    {
        NotRequired = 0,
        Read = 1,
        Write = 2,
        Delete = 4,
        FullControl = 7
    }
}
