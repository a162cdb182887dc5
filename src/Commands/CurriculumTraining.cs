/*
 * Defines commands whose permission check runs against the curriculum that contains a training.
 * CurriculaTrainingCommand casts the containment entity to Training and reports as container the
 * curriculum of its first curriculum-version link. Each of the Create, Edit and Delete subclasses
 * passes a fixed Guid and name to the base constructor and asks IsPermitableCore for a different
 * containment permission.
 */
using System;
using System.Collections.Generic;
using IdeaBlade.EntityModel;
using System.Linq;
using DordaDor.Core.Permission;

namespace DomainModel.Commands
{
	public class CurriculaTrainingCommand : ContainmentCommand
	{
		#region Property
		public Training TheTraining
		{
			get
			{
				if (BaseEntity.IsNullEntity(TheContainmentEntity))
				{
					return null;
				}
				else
				{
					// The as cast yields null when the containment entity is not a Training.
					return TheContainmentEntity as Training;
				}
			}
		}
		#endregion

        public CurriculaTrainingCommand(Guid id, string name, EntityManager em)
          : base(id, name, em)
	   {
	   }

		#region Override
		protected override BaseEntity GetContainerEntity()
		{
			// no Training selected
			if (BaseEntity.IsNullEntity(TheContainmentEntity))
			{
				return null;
			}
			// no Training selected
			if (BaseEntity.IsNullEntity(TheTraining))
			{
				return null;
			}

			// Get Curricula
			IList<Curriculum> curricula = TheTraining.RelCurriculumVersionTraining.Select(rel => rel.CurriculumVersion.Curriculum).ToList();

			// With several curriculum links only the first in relation order is used, and with
			// none the container is null.
			return curricula.FirstOrDefault();
		}
		#endregion
	}

	public class CreateCurriculaTraining : CurriculaTrainingCommand
	{
		public static readonly Guid CommandID = new Guid("51D9A724-5486-4c40-BBCE-A02193189E45");
		public static string CommandName = "CreateCurriculaTraining";

		public CreateCurriculaTraining(EntityManager em)
			: base(CommandID, CommandName, em)
		{
		}

		// Check permission
		public override bool IsPermitable()
		{
			// Creation requires StrongCreate on the container.
			ContainmentPermission permission = ContainmentPermission.StrongCreate;
			return base.IsPermitableCore(permission);
		}
	}

	public class EditCurriculaTraining : CurriculaTrainingCommand
	{
		public static readonly Guid CommandID = new Guid("4F057CD2-ACF2-40e6-B2CF-9C855516FC7E");
		public static string CommandName = "EditCurriculaTraining";

		public EditCurriculaTraining(EntityManager em)
			: base(CommandID, CommandName, em)
		{
		}

		// Check permission
		public override bool IsPermitable()
		{
			// Editing requires only Write.
			ContainmentPermission permission = ContainmentPermission.Write;
			return base.IsPermitableCore(permission);
		}
	}

	public class DeleteCurriculaTraining : CurriculaTrainingCommand
	{
		public static readonly Guid CommandID = new Guid("8E51BD56-6E8F-4ad4-BD35-A9952B8ADF33");
		public static string CommandName = "DeleteCurriculaTraining";

		public DeleteCurriculaTraining(EntityManager em)
			: base(CommandID, CommandName, em)
		{
		}

		// Check permission
		public override bool IsPermitable()
		{
			// Deletion requires DeleteInContainer.
			ContainmentPermission permission = ContainmentPermission.DeleteInContainer;
			return base.IsPermitableCore(permission);
		}
	}
}
