/*
 * Represents permission-checked commands bound to a target domain entity. EntityCommand holds the
 * target either as a loaded entity or only as its id, plus an entity manager, and IsPermitableCore
 * decides whether the current user holds a given entity permission on that target.
 * PersonEmployeeCommand derives the target organisation from a person's current employment, and
 * GetPermission reads the access level stored for the command's ID on that organisation. The
 * Manage classes only fix a command id and name and let callers set the organisation directly.
 * Both checks grant full access when the principal ignores permission checks and deny when no
 * target is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DordaDor.ThirdParty.IdeaBlade;
using IdeaBlade.EntityModel;
using DordaDor.Core.Permission;
using DomainModel.Security;
using DordaDor.Security;

namespace DomainModel.Commands
{
    /// <summary>
    /// A target given only by TheEntityId lets IsPermitableCore check permissions without the
    /// entity being loaded.
    /// </summary>
    public class EntityCommand : DordaDor.Core.Permission.BaseCommand
    {
        private DordaDor.Core.Permission.BaseCommand m_Parent;

        public DordaDor.Core.Permission.BaseCommand Parent
        {
            get
            {
                return this.m_Parent;
            }
            set
            {
                this.m_Parent = value;
            }
        }

        private BaseEntity m_Entity;

        public BaseEntity TheEntity
        {
            get { return m_Entity; }
            set { m_Entity = value; }
        }

        /// <summary>
        /// Guid.Empty means no id was given, and the checks fall back to TheEntity.
        /// </summary>
        private Guid m_EntityId = Guid.Empty;

        public Guid TheEntityId
        {
            get { return m_EntityId; }
            set { m_EntityId = value; }
        }

        private EntityManager m_EntityManager;

        /// <summary>
        /// When no manager was set, the getter takes the manager of TheEntity and caches it, so
        /// later changes to TheEntity do not change it; with neither a manager nor an entity it
        /// returns null.
        /// </summary>
        public EntityManager TheEntityManager
        {
            get
            {
                if (m_EntityManager == null && m_Entity != null)
                {
                    m_EntityManager = m_Entity.EntityAspect.EntityManager;
                }
                return m_EntityManager;
            }
            set { m_EntityManager = value; }
        }

        private bool m_IsEntityIntegrated;

        public bool IsEntityIntegrated
        {
            get { return this.m_IsEntityIntegrated; }
            set { this.m_IsEntityIntegrated = value; }
        }

        public EntityCommand(Guid id, string name, EntityManager em)
            : base(id, name)
        {
            // A null argument leaves the getter's fallback to the entity's own manager in effect.
            TheEntityManager = em;
        }

        public EntityCommand(Guid id, string name, string displayName, EntityManager em)
            : base(id, name, displayName)
        {
            TheEntityManager = em;
        }

        public EntityCommand(Guid id, string name, DordaDor.Core.Permission.BaseCommand parent, EntityManager em)
            : base(id, name)
        {
            this.m_Parent = parent;
            TheEntityManager = em;
        }

        public override void Execute()
        {
            
        }

        public override void Undo()
        {

        }

        /// <summary>
        /// Checks run in this order: permission bypass, missing target, missing or null-entity
        /// current user, missing security principal; every failing step after the bypass returns
        /// false.
        /// </summary>
        protected bool IsPermitableCore(EntityPermission operation)
        {
            EntityManager em = this.TheEntityManager;
            AppHelperEntityManager emHelper = new AppHelperEntityManager(em);
            DordaDor.Security.UserPrincipal prin = emHelper.GetUserPrincipal();
            if (prin.IgnorePermissionChecks() == true)
            {
                return true;
            }
            BaseEntity entity = this.TheEntity;
            Guid entityId = this.TheEntityId;
            if (BaseEntity.IsNullEntity(entity) && entityId.Equals(Guid.Empty))
            {
                return false;
            }
            AppUser currUser = AppUser.GetCurrentUser(em);
            if ((currUser == null) || (currUser.EntityAspect.IsNullEntity == true))
            {
                return false;
            }
            AppSecurityPrincipal principal = currUser.GetSecurityPrincipal();

            if (principal == null)
            {
                return false;
            }

            // A non-empty id takes precedence over TheEntity; e.g. with an id set and TheEntity
            // null the missing-target check above is passed and the id-based overload decides.
            if(!entityId.Equals(Guid.Empty)){
                return principal.HasEntityPermission(entityId, operation);
            }
            
            return principal.HasEntityPermission(entity, operation);
        }
    }

    /// <summary>
    /// Targets an organisation: ThePerson fills TheEntity, and TheOrganisation reads it back.
    /// </summary>
    public class PersonEmployeeCommand : EntityCommand {
        private Person m_Person;

        public Person ThePerson
        {
            get { return m_Person; }
            // Assigning a person also retargets the command at the organisation of the person's
            // current employee employment; a null-entity person or one with no current employment
            // leaves TheEntity unchanged, so an earlier target stays in place.
            set
            {
                m_Person = value;
                if (!BaseEntity.IsNullEntity(m_Person))
                {
                    Employment emp = this.ThePerson.GetCurrentEmployeeEmployment();
                    if (emp != null)
                    {
                        TheEntity = emp.Organisation;
                    }
                }
            }
        }

        public Organisation TheOrganisation
        {
            // The as-cast makes this null both for a missing target and for a target that is not
            // an Organisation.
            get 
            {
                if (BaseEntity.IsNullEntity(TheEntity))
                {
                    return null;
                }
                return TheEntity as Organisation;
            }
        }

        public PersonEmployeeCommand(Guid id, string name, EntityManager em)
            : base(id, name, em)
        {
        }

        /// <summary>
        /// Unlike IsPermitableCore, the user may also be a group, and the stored level is read from
        /// TheEntity alone; an id-only target passes the missing-target check but then ends as
        /// Denied, because a null entity is not IPermissable.
        /// </summary>
        public CommandPermission GetPermission()
        {
            EntityManager em = this.TheEntityManager;
            AppHelperEntityManager emHelper = new AppHelperEntityManager(em);
            DordaDor.Security.UserPrincipal prin = emHelper.GetUserPrincipal();
            if (prin.IgnorePermissionChecks() == true)
            {
                return CommandPermission.ReadWriteDelete;
            }
            BaseEntity entity = this.TheEntity;
            Guid entityId = this.TheEntityId;
            if (BaseEntity.IsNullEntity(entity) && entityId.Equals(Guid.Empty))
            {
                return CommandPermission.Denied;
            }
            AppUser user = AppUser.GetCurrentUserOrGroup(em);

			if(BaseEntity.IsNullEntity(user)) return CommandPermission.Denied;

            // Only entities implementing IPermissable carry per-user command permissions; any
            // other target denies.
            IPermissable permEntity = TheEntity as IPermissable;
            if (permEntity == null) return CommandPermission.Denied;

            IList<AppUserPermission> permissionList = permEntity.GetCommandPermissionsFor(user);
            AppUserPermission perm = null;
            if ((permissionList != null) && (permissionList.Count > 0))
            {
                // Only the first entry whose CommandId equals this command's ID counts; e.g. a
                // ManageEmployments instance ignores entries stored for ManageAttachments.
                perm = permissionList.FirstOrDefault(permit => permit.CommandId.Equals(this.ID));
            }
            // An entry without an access control value is treated as no entry; otherwise the
            // stored number is cast straight to CommandPermission and read as the enum member with
            // that value.
            if ((perm == null) || (perm.CommandAccessControl == null)) return CommandPermission.Denied;
            return (CommandPermission)perm.CommandAccessControl;
        }
	}

	public class ManageEmployeePersonalData : PersonEmployeeCommand
	{
		/// <summary>
		/// GetPermission matches stored permission entries against this id, so entries stored under
		/// another id do not apply.
		/// </summary>
		public static readonly Guid CommandID = new Guid("6CDABAEA-022E-4bb0-B6EB-1FA9EBDBB5FE");
		public static string CommandName = "ManageEmployeePersonalData";

		public ManageEmployeePersonalData(EntityManager em) : base(CommandID, CommandName, em)
		{
		}
		/// <summary>
		/// Sets the target organisation directly, without the ThePerson employment lookup.
		/// </summary>
		public void SetEntity(Organisation entity)
		{
			TheEntity =  entity;
		}
	}

	public class ManageEmployeeCommunicationMedium : PersonEmployeeCommand
	{
		public static readonly Guid CommandID = new Guid("43BCE4E4-40B8-4639-ACB0-86C198F2E031");
		public static string CommandName = "ManageEmployeeCommunicationMedium";

		public ManageEmployeeCommunicationMedium(EntityManager em) : base(CommandID, CommandName, em)
		{
		}

		public void SetEntity(Organisation entity)
		{
			TheEntity =  entity;
		}
	}

	public class ManageEmployments : PersonEmployeeCommand
	{
		public static readonly Guid CommandID = new Guid("55AB7260-0099-4d4a-9BDA-53F42D6A74D8");
		public static string CommandName = "ManageEmployments";

		public ManageEmployments(EntityManager em) : base(CommandID, CommandName, em)
		{
		}

		public void SetEntity(Organisation entity)
		{
			TheEntity =  entity;
		}
	}

	public class ManageIssueTracking : PersonEmployeeCommand
	{
		public static readonly Guid CommandID = new Guid("1097A709-D19D-463a-A461-6EB22A4D7A8A");
		public static string CommandName = "ManageIssueTracking";

		public ManageIssueTracking(EntityManager em) : base(CommandID, CommandName, em)
		{
		}

		public void SetEntity(Organisation entity)
		{
			TheEntity =  entity;
		}
	}

	public class ManageAttachments : PersonEmployeeCommand
	{
		public static readonly Guid CommandID = new Guid("FA602972-34E8-4524-A26A-3C6F9EF19A95");
		public static string CommandName = "ManageAttachments";

		public ManageAttachments(EntityManager em) : base(CommandID, CommandName, em)
		{
		}
		public void SetEntity(Organisation entity)
		{
			TheEntity =  entity;
		}
    }

    public class ManageEmployeeCurriculum : PersonEmployeeCommand
    {
        public static readonly Guid CommandID = new Guid("BF567D3B-F601-4656-8473-078A92A4D130");
        public static string CommandName = "ManageEmployeeCurriculum";

        public ManageEmployeeCurriculum(EntityManager em)
            : base(CommandID, CommandName, em)
        {
        }
        public void SetEntity(Organisation entity)
        {
            TheEntity = entity;
        }
    }

    public class ManageEmployeeRequiredTraining : PersonEmployeeCommand
    {
        public static readonly Guid CommandID = new Guid("EAC312E2-232F-497b-8D63-DBC012CA898D");
        public static string CommandName = "ManageEmployeeRequiredTraining";

        public ManageEmployeeRequiredTraining(EntityManager em)
            : base(CommandID, ManageEmployeeCurriculum.CommandName, em)
        {
        }
        public void SetEntity(Organisation entity)
        {
            TheEntity = entity;
        }
    }

    public class ManageEmployeeDueTraining : PersonEmployeeCommand
    {
        /// <summary>
        /// HasReadPermission in EmployeeTrainingsDetail asks for Read on this id against the
        /// employee's organisation before returning due trainings.
        /// </summary>
        public static readonly Guid CommandID = new Guid("7EB4E136-A33F-45a3-A428-7F6D6417CFCD");
        public static string CommandName = "ManageEmployeeDueTraining";

        public ManageEmployeeDueTraining(EntityManager em)
            : base(CommandID, CommandName, em)
        {
        }
        public void SetEntity(Organisation entity)
        {
            TheEntity = entity;
        }
    }

    public class ManageEmployeeTrainingHistory : PersonEmployeeCommand
    {
        public static readonly Guid CommandID = new Guid("2275D5DE-2CF7-4409-AC8A-5BD1B257D39A");
        public static string CommandName = "ManageEmployeeTrainingHistory";

        public ManageEmployeeTrainingHistory(EntityManager em)
            : base(CommandID, CommandName, em)
        {
        }
        public void SetEntity(Organisation entity)
        {
            TheEntity = entity;
        }
    }

    public class ManageShowEndOfEmployment : PersonEmployeeCommand
    {
        public static readonly Guid CommandID = new Guid("F0507A7B-8D27-4ED5-B4B5-9A0C7311AF66");
        public static string CommandName = "ManageShowEndOfEmployment";

        public ManageShowEndOfEmployment(EntityManager em)
            : base(CommandID, CommandName, em)
        {
        }
        public void SetEntity(Organisation entity)
        {
            TheEntity = entity;
        }
    }

}
