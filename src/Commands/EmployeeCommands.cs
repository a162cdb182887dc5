/*
 * Defines the employee commands, each bound to a fixed command identifier and name and checked
 * against one containment permission. The shared base reads the contained entity as a Person and
 * follows that person's current employment to its Organisation, which it returns as the container
 * entity. Create, edit and delete differ only in identifier, name and the permission value they
 * pass to IsPermitableCore.
 */
using System;
using DordaDor.Core.Logger;
using IdeaBlade.EntityModel;
using DordaDor.Core.Permission;


namespace DomainModel.Commands
{
	/// <summary>
	/// EmployeeCommand
	/// </summary>
	public class EmployeeCommand : ContainmentCommand
	{
		#region Defined Constructor.
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="commandID"></param>
		/// <param name="commandName"></param>
		/// <param name="em"></param>
		public EmployeeCommand(Guid id, String name, EntityManager em)
			: base(id, name, em)
		{
		}
		#endregion

		/// <summary>
		/// ThePerson.
		/// </summary>
		public Person ThePerson
		{
			get
			{
				// A null or null-entity containment entity gives null here; otherwise the as-cast
				// also gives null when the entity is not a Person.
				if (BaseEntity.IsNullEntity(TheContainmentEntity))
				{
					return null;
				}
				return TheContainmentEntity as Person;
			}
		}

		protected override BaseEntity GetContainerEntity()
		{
			// Each link in the chain (contained entity, Person, current employment, Organisation)
			// is checked, and any missing link returns null instead of throwing.
			if (BaseEntity.IsNullEntity(TheContainmentEntity))
			{
				return null;
			}
			// This also catches a contained entity of another type, because ThePerson returns null
			// for anything that is not a Person.
			if (BaseEntity.IsNullEntity(ThePerson))
			{
				return null;
			}

			// Only the employment returned as current is used; a person with none gives no
			// container.
			Employment empl = ThePerson.GetCurrentEmployeeEmployment();
			if (empl == null)
			{
				return null;
			}

			return empl.Organisation;
		}

	}

	/// <summary>
	/// EmployeeCommand.
	/// </summary>
	public class CreateEmployee : EmployeeCommand
	{
		/// <summary>
		/// Fixed identifier handed to the base constructor; each command class has its own.
		/// </summary>
		public static readonly Guid CommandID = new Guid("4978BCCB-D751-4f18-9FE6-BA147856BF60");
		public static String CommandName = "CreateEmployee";

		#region Defined Constructor.
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="em"></param>
		public CreateEmployee(EntityManager em)
			: base(CommandID, CommandName, em)
		{
		}
		#endregion

		/// <summary>
		/// ContainmentPermission
		/// </summary>
		/// <returns></returns>
		public override bool IsPermitable()
		{
			// Creating an employee requires the right to add a contained entity rather than an
			// entity insert right.
			return IsPermitableCore(DordaDor.Core.Permission.ContainmentPermission.AddContainedEntity);
		}
	}

	/// <summary>
	/// EmployeeCommand.
	/// </summary>
	public class EditEmployee : EmployeeCommand
	{
		public static readonly Guid CommandID = new Guid("C2F783A5-D300-4673-B463-3396BCE7598D");
		public static String CommandName = "EditEmployee";

		#region Defined Constructor.
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="em"></param>
		public EditEmployee(EntityManager em)
			: base(CommandID, CommandName, em)
		{
		}
		#endregion

		/// <summary>
		/// ContainmentPermission
		/// </summary>
		/// <returns></returns>
		public override bool IsPermitable()
		{
			// Editing an employee requires the right to edit a contained entity.
			return IsPermitableCore(DordaDor.Core.Permission.ContainmentPermission.EditContainedEntity);
		}
	}

	/// <summary>
	/// EmployeeCommand.
	/// </summary>
	public class DeleteEmployee : EmployeeCommand
	{
		public static readonly Guid CommandID = new Guid("0AE56D5D-15A9-4e76-A1D6-79B7876C7212");
		public static String CommandName = "DeleteEmployee";

		#region Defined Constructor.
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="em"></param>
		public DeleteEmployee(EntityManager em)
			: base(CommandID, CommandName, em)
		{
		}
		#endregion

		/// <summary>
		/// ContainmentPermission
		/// </summary>
		/// <returns></returns>
		public override bool IsPermitable()
		{
			// Deleting an employee requires the right to delete a contained entity.
			return IsPermitableCore(DordaDor.Core.Permission.ContainmentPermission.DeleteContainedEntity);
		}
	}
}
