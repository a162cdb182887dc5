using System;

namespace DordaDor.Core.Permission
{
    /// <summary>
    /// Rights on an entity itself (kept as int in AppUserPermission.EntityAccessControl).
    /// Names that mean the same right share its bit.
    /// </summary>
    [Flags]
    public enum EntityPermission
    {
        View = 1,
        CanRead = View,
        Update = 2,
        Edit = Update,
        Write = Update,
        CanUpdate = Update,
        Create = 4,
        Insert = Create,
        Delete = 8,
        CanDelete = Delete,
        Move = 16,
        ChangeState = 32,
        All = View | Update | Create | Delete | Move | ChangeState,
        ManageOwnerOfThisEntity = All
    }

    /// <summary>
    /// Rights on the entities an entity contains (kept as int in
    /// AppUserPermission.ContainmentAccessControl). Names that mean the same right share its bit.
    /// </summary>
    [Flags]
    public enum ContainmentPermission
    {
        View = 1,
        ViewConMembers = View,
        CViewContainments = View,
        Edit = 2,
        EditAccess = Edit,
        SaveAccess = Edit,
        Modify = Edit,
        ModifyProperties = Edit,
        Update = Edit,
        UpdateEntity = Edit,
        EntityUpdate = Edit,
        EditContainedEntity = Edit,
        EditInContainer = Edit,
        CanEdit = Edit,
        Write = Edit,
        Add = 4,
        AddChild = Add,
        AddConMembers = Add,
        AddContainedEntity = Add,
        AddEntity = Add,
        EntityAddChild = Add,
        Create = Add,
        CanCreate = Add,
        CreateInContainer = Add,
        StrongCreate = Add,
        Insert = Add,
        Remove = 8,
        RemoveConMembers = Remove,
        Delete = Remove,
        DeleteAccess = Remove,
        DeleteContainedEntity = Remove,
        DeleteEntity = Remove,
        DeleteInContainer = Remove,
        EntityDelete = Remove,
        CanDelete = Remove,
        Pinch = 16,
        MoveConMembers = Pinch,
        AllCon = View | Edit | Add | Remove | Pinch,
        VAll = AllCon
    }

    /// <summary>
    /// Rights on a command (kept as int in AppUserPermission.CommandAccessControl): read (R),
    /// write (W) and create (C). Names that mean the same right share its bit.
    /// </summary>
    [Flags]
    public enum CommandPermission
    {
        Denied = 0,
        Read = 1,
        View = Read,
        Access = Read,
        CanAccess = Read,
        RequireAccess = Read,
        Execute = Read,
        Enable = Read,
        AllowedToBuildChildControls = Read,
        Write = 2,
        Edit = Write,
        CanUpdate = Write,
        CanWriteIfExists = Write,
        RequireChanges = Write,
        SecurityEdit = Write,
        Create = 4,
        CanCreateIfExists = Create,
        ReadWriteDelete = Read | Write | Create,
        Call = ReadWriteDelete
    }

    /// <summary>
    /// A granted value covers a required right when it holds every bit of it.
    /// </summary>
    public static class AccessControlEntity
    {
        public const int NotRequired = 0;

        public static bool HasAccess(int permissionGranted, EntityPermission permissionRequired)
        {
            return (permissionGranted & (int)permissionRequired) == (int)permissionRequired;
        }
    }

    public static class AccessControlContainment
    {
        public static bool HasAccess(int permissionGranted, ContainmentPermission permissionRequired)
        {
            return (permissionGranted & (int)permissionRequired) == (int)permissionRequired;
        }
    }

    public static class AccessControlCommand
    {
        public static bool HasAccess(int permissionGranted, CommandPermission permissionRequired)
        {
            return (permissionGranted & (int)permissionRequired) == (int)permissionRequired;
        }
    }
}
