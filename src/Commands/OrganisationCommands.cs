/*
 * Defines the organisation commands, each an entity command with a fixed identifier and name.
 * Their IsPermitable overrides map create to EntityPermission.Insert, edit to Update and delete to
 * Delete, all through IsPermitableCore. The shared base exposes the command's entity as an
 * Organisation and yields null when there is no entity or it has another type.
 */
using System;
using IdeaBlade.EntityModel;
using DordaDor.SkillCon;

namespace DomainModel.Commands
{
	/// <summary>
	/// OrganisationCommand
	/// </summary>
	public class OrganisationCommand : EntityCommand
	{
		#region Defined Constructor.
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="commandID"></param>
		/// <param name="commandName"></param>
		/// <param name="em"></param>
		public OrganisationCommand(Guid id, String name, EntityManager em)
			: base(id, name, em)
		{
		}
		#endregion

		/// <summary>
		/// TheOrganisation.
		/// </summary>
		public Organisation TheOrganisation
		{
			get
			{
				// The type test alone decides the result; an entity of any other type gives null.
				if (TheEntity != null && TheEntity is Organisation)
				{
					return TheEntity as Organisation;
				}

				return null;
			}
		}
	}

	/// <summary>
	/// OrganisationCommand.
	/// </summary>
	public class CreateOrganisation : OrganisationCommand
	{
		/// <summary>
		/// Fixed identifier handed to the base constructor; each organisation command class has its
		/// own.
		/// </summary>
		public static readonly Guid CommandID = new Guid("DBA1977C-BB26-4b1f-8242-4ED150D0FDA2");
		public static String CommandName = "CreateOrganisation";

		#region Defined Constructor.
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="em"></param>
		public CreateOrganisation(EntityManager em)
			: base(CommandID, CommandName, em)
		{
		}
		#endregion

		/// <summary>
		/// EntityPermission
		/// </summary>
		/// <returns></returns>
		public override bool IsPermitable()
		{
			// The permission is checked on the entity type itself, unlike the employee commands,
			// which check a containment permission.
			return IsPermitableCore(DordaDor.Core.Permission.EntityPermission.Insert);
		}
	}

	/// <summary>
	/// OrganisationCommand.
	/// </summary>
	public class EditOrganisation : OrganisationCommand
	{
		public static readonly Guid CommandID = new Guid("663E1DA9-01E7-4d24-B582-0BFE3CDC91E3");
		public static String CommandName = "EditOrganisation";

		#region Defined Constructor.
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="em"></param>
		public EditOrganisation(EntityManager em)
			: base(CommandID, CommandName, em)
		{
		}
		#endregion

		/// <summary>
		/// EntityPermission
		/// </summary>
		/// <returns></returns>
		public override bool IsPermitable()
		{
			// Editing an organisation requires the Update entity permission.
			return IsPermitableCore(DordaDor.Core.Permission.EntityPermission.Update);
		}
	}

	/// <summary>
	/// OrganisationCommand.
	/// </summary>
	public class DeleteOrganisation : OrganisationCommand
	{
		public static readonly Guid CommandID = new Guid("ECA47FBF-FF07-475b-A8CF-0270E8D58797");
		public static String CommandName = "DeleteOrganisation";

		#region Defined Constructor.
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="em"></param>
		public DeleteOrganisation(EntityManager em)
			: base(CommandID, CommandName, em)
		{
		}
		#endregion

		/// <summary>
		/// EntityPermission
		/// </summary>
		/// <returns></returns>
		public override bool IsPermitable()
		{
			// Deleting an organisation requires the Delete entity permission.
			return IsPermitableCore(DordaDor.Core.Permission.EntityPermission.Delete);
		}
	}
}
