/*
 * Defines the create, edit and delete commands for training groups, which are checked against the
 * group entity itself through the inherited IsPermitableCore overload that takes an
 * EntityPermission. Callers put the group on a create or edit command with SetEntity, which writes
 * TheEntity directly, and TheTrainingGroup reads it back typed. Edit and delete additionally
 * refuse integrated groups unless the static IgnoreIntegratedDataPermission flag is set; create
 * has no such gate.
 */
using System;
using DordaDor.Core;
using System.Security.Principal;
using DomainModel.Security;
using DordaDor.Security;
using DordaDor.ThirdParty.IdeaBlade;
using DordaDor.Core.Permission;

namespace DomainModel.Commands
{
    public class TrainingGroupCommand : EntityCommand
    {
        #region Public Properties

        /// <summary>
        /// Returns null when TheEntity is unset or holds another entity type, so callers must check
        /// the result before use.
        /// </summary>
        public TrainingGroup TheTrainingGroup
        {
            get
            {
                if (TheEntity != null && TheEntity is TrainingGroup)
                    return TheEntity as TrainingGroup;

                return null;
            }
        }

        #endregion Public Properties

        #region Constructors

        public TrainingGroupCommand(Guid id, string name, IdeaBlade.EntityModel.EntityManager em)
            : base(id, name, em)
        {
        }
        #endregion Constructors

    }

    #region Create

    public class CreateTrainingGroup : TrainingGroupCommand
    {
        #region Public Properties
        public static readonly Guid CommandID = new Guid("DDFAB51C-DBC5-489b-9CDF-8B9CA5CD495E");
        public static string CommandName = "CreateTrainingGroup";

        #endregion Public Properties

        #region Constructors
        public CreateTrainingGroup(IdeaBlade.EntityModel.EntityManager em)
            : base(CreateTrainingGroup.CommandID, CreateTrainingGroup.CommandName, em)
        {
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Only the create and edit commands expose this setter; the delete command in this file
        /// has none.
        /// </summary>
        public void SetEntity(TrainingGroup entity)
        {
            this.TheEntity = entity;
        }

        public override bool IsPermitable()
        {
            return IsPermitableCore(EntityPermission.Create);
        }
        #endregion Public Methods
    }

    #endregion Create

    #region Edit

    public class EditTrainingGroup : TrainingGroupCommand
    {
        #region Public Properties

        public static readonly Guid CommandID = new Guid("94246CE8-0487-4ec2-A13A-F2E419C08684");
        public static string CommandName = "EditTrainingGroup";

        #endregion Public Properties

        #region Constructors
        public EditTrainingGroup(IdeaBlade.EntityModel.EntityManager em)
            : base(EditTrainingGroup.CommandID, EditTrainingGroup.CommandName, em)
        {
        }

        #endregion Constructors

        #region Public Methods
        public void SetEntity(TrainingGroup entity)
        {
            this.TheEntity = entity;
        }

        /// <summary>
        /// The entity permission is checked first and the integrated-data rule only after it
        /// passes, so a denied update stays denied even when the flag is set. Example: with Update
        /// granted, the flag off and an integrated group, the result is false.
        /// </summary>
        public override bool IsPermitable()
        {
            bool ok = IsPermitableCore(EntityPermission.Update);
            if (!ok)
                return false;

            if (EditIntegratedData.IgnoreIntegratedDataPermission)
                return true;

            return !IsEntityIntegrated;
        }
        #endregion Public Methods
    }

    #endregion Edit

    #region Delete

    public class DeleteTrainingGroup : TrainingGroupCommand
    {
        #region Public Properties

        public static readonly Guid CommandID = new Guid("127A5E1F-1C26-415d-AE9B-8CD4324B9291");
        public static string CommandName = "DeleteTrainingGroup";
        #endregion Public Properties

        #region Constructors
        public DeleteTrainingGroup(IdeaBlade.EntityModel.EntityManager em)
            : base(DeleteTrainingGroup.CommandID, DeleteTrainingGroup.CommandName, em)
        {
        }
        #endregion Constructors
        #region Public Methods

        /// <summary>
        /// Same two-step rule as editing, with Delete as the permission.
        /// </summary>
        public override bool IsPermitable()
        {
            bool ok = IsPermitableCore(EntityPermission.Delete);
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
