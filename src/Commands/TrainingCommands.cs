/*
 * Defines permission checks for commands that create, edit and delete trainings, where rights are
 * checked against the container a training belongs to rather than the training itself. Setting
 * TheContainmentEntity stores the entity and at once recomputes TheEntity through the virtual
 * GetContainerEntity; for a training, that container is its training group. Each concrete
 * command's IsPermitable passes its own ContainmentPermission to IsPermitableCore, which asks the
 * current user's security principal about that container. Deletion adds a second gate for
 * integrated data.
 */
using System;
using System.Linq;
using DordaDor.Core;
using System.Security.Principal;
using DomainModel.Security;
using DordaDor.Security;
using DordaDor.ThirdParty.IdeaBlade;
using DordaDor.Core.Permission;

namespace DomainModel.Commands
{
    public class ContainmentCommand : EntityCommand
    {
        #region Public Properties

        /// <summary>
        /// The setter's order matters: the field is assigned before GetContainerEntity runs,
        /// because overrides read it back through this property. On ContainmentCommand itself the
        /// setter throws NotSupportedException after storing the value, so only subclasses that
        /// override GetContainerEntity can complete it.
        /// </summary>
        public BaseEntity TheContainmentEntity
        {
            get { return m_ContainmentEntity; }
            set { m_ContainmentEntity = value; TheEntity = GetContainerEntity(); }
        }
        private BaseEntity m_ContainmentEntity;

        #endregion Public Properties
        #region Constructors

        public ContainmentCommand(Guid id, string name, IdeaBlade.EntityModel.EntityManager em)
            : base(id, name, em)
        {

        }

        #endregion Constructors
        #region Protected Methods

        /// <summary>
        /// Subclasses return the container that permissions are checked against; the base class has
        /// none to offer and throws.
        /// </summary>
        protected virtual BaseEntity GetContainerEntity()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first decisive one: false when neither an
        /// entity nor an id is set, true when the thread principal may ignore permission checks,
        /// false when there is no current user or no security principal, and otherwise the
        /// principal's answer.
        /// </summary>
        protected bool IsPermitableCore(ContainmentPermission operation)
        {
            // Check that there is something to permit privileges against
            BaseEntity containmentEntity = TheEntity;
            Guid containmentEntityId = TheEntityId;
            if ((BaseEntity.IsNullEntity(containmentEntity)) && (containmentEntityId.Equals(Guid.Empty)))
                return false;

            // get user principal
            IdeaBlade.EntityModel.EntityManager em = TheEntityManager;
            AppHelperEntityManager helper = new AppHelperEntityManager(em);
            // The bypass is tested before the user lookup, so a principal that ignores checks is
            // permitted even when there is no current user.
            UserPrincipal thread = helper.GetUserPrincipal();

            // if we have permission to ignore permission checks
            if (thread.IgnorePermissionChecks())
                return true;


            //get the security principal from the user..
            AppUser user = AppUser.GetCurrentUser(em);

            if (user == null || user.EntityAspect.IsNullEntity)
                return false;

            DomainModel.Security.AppSecurityPrincipal principal = user.GetSecurityPrincipal();
            if (principal == null)
                return false;

            // if we have an id, use it..
            if (!containmentEntityId.Equals(Guid.Empty))
                return principal.HasContainmentPermission(containmentEntityId, operation);

            // otherwise see if we can use the entity..
            return principal.HasContainmentPermission(containmentEntity, operation);
        }

        #endregion Protected Methods
    }

    public class TrainingCommand : ContainmentCommand
    {
        #region Public Properties

        /// <summary>
        /// Null when no containment entity is set, and also when it is some other type than
        /// Training, because of the as cast.
        /// </summary>
        public Training TheTraining
        {
            get
            {
                if (BaseEntity.IsNullEntity(TheContainmentEntity))
                    return null;

                return TheContainmentEntity as Training;
            }
        }
        #endregion Public Properties

        #region Constructors
        public TrainingCommand(Guid id, string name, IdeaBlade.EntityModel.EntityManager em)
            : base(id, name, em)
        {
        }

        #endregion Constructors
        #region Protected Methods

        /// <summary>
        /// For a training, rights come from its TrainingGroup; a missing containment entity or
        /// training yields null, which the setter then assigns to TheEntity.
        /// </summary>
        protected override BaseEntity GetContainerEntity()
        {
            if (BaseEntity.IsNullEntity(TheContainmentEntity))
                return null;
            if (BaseEntity.IsNullEntity(TheTraining))
                return null;

            return TheTraining.TrainingGroup;
        }

        #endregion Protected Methods
    }
    #region Create

    public class CreateTraining : TrainingCommand
    {
        #region Public Properties

        public static readonly Guid CommandID = new Guid("43840517-14D2-400a-A14C-9ECF5DCB65D2");
        public static string CommandName = "CreateTraining";
        #endregion Public Properties

        #region Constructors
        public CreateTraining(IdeaBlade.EntityModel.EntityManager em)
            : base(CreateTraining.CommandID, CreateTraining.CommandName, em)
        {
        }
        #endregion Constructors

        #region Public Methods

        public override bool IsPermitable()
        {
            return IsPermitableCore(ContainmentPermission.CreateInContainer);
        }
        #endregion Public Methods
    }

    #endregion Create

    #region Edit

    public class EditTraining : TrainingCommand
    {
        #region Public Properties

        public static readonly Guid CommandID = new Guid("BA9C466D-768F-46bf-87E4-3143A0896757");
        public static string CommandName = "EditTraining";

        #endregion Public Properties

        #region Constructors
        public EditTraining(IdeaBlade.EntityModel.EntityManager em)
            : base(EditTraining.CommandID, EditTraining.CommandName, em)
        {
        }
        #endregion Constructors

        #region Public Methods

        public override bool IsPermitable()
        {
            return IsPermitableCore(ContainmentPermission.EditInContainer);
        }

        #endregion Public Methods
    }

    #endregion Edit

    #region Delete

    public class DeleteTraining : TrainingCommand
    {
        #region Public Properties

        public static readonly Guid CommandID = new Guid("2FED2E26-CC5B-41de-935F-3DF6FF78386B");
        public static string CommandName = "DeleteTraining";
        #endregion Public Properties

        #region Constructors
        public DeleteTraining(IdeaBlade.EntityModel.EntityManager em)
            : base(DeleteTraining.CommandID, DeleteTraining.CommandName, em)
        {
        }
        #endregion Constructors
        #region Public Methods

        /// <summary>
        /// Passing the container check is not enough here: unless the static
        /// IgnoreIntegratedDataPermission flag is set, a training whose entity is integrated cannot
        /// be deleted. The create and edit commands in this file have no such second gate.
        /// </summary>
        public override bool IsPermitable()
        {
            bool ok = IsPermitableCore(ContainmentPermission.DeleteInContainer);
            if (!ok)
                return false;

            if (EditIntegratedData.IgnoreIntegratedDataPermission)
                return true;

            return !IsEntityIntegrated;
        }
        #endregion Public Methods
    }


    #endregion Delete
}
