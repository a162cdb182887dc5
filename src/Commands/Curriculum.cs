/*
 * Three commands create, edit and delete a Curriculum entity. Each passes its fixed command ID and
 * name to the base EntityCommand and has a SetEntity method that attaches the curriculum to act
 * on. Each overrides IsPermitable to ask the base class about one permission: Create, Write or
 * Delete. CurriculumCommand reads the attached entity back, typed as a Curriculum.
 */
using System;
using IdeaBlade.EntityModel;
using DordaDor.Core.Permission;


namespace DomainModel.Commands
{
   public class CurriculumCommand : EntityCommand
   {
	   #region Property
	   public Curriculum TheCurriculum
	   {
		   // Yields null when no entity is attached or when the attached entity is not a
		   // Curriculum, so callers get null rather than a cast exception.
		   get { return TheEntity != null && TheEntity is Curriculum ? TheEntity as Curriculum : null; }
	   }
	   #endregion 

	   public CurriculumCommand(Guid id, string name, EntityManager em)
		  : base(id, name, em)
	   {
	   }
   }

   public class CreateCurriculum : CurriculumCommand
   {
	   /// <summary>
	   /// The command is identified by this GUID together with CommandName, and both go to the base
	   /// constructor.
	   /// </summary>
	   public static readonly Guid CommandID = new Guid("39E4FDAD-4987-475f-B6FD-A43EBE35CFE3");
	   public static string CommandName = "CreateCurriculum";

	   public CreateCurriculum(EntityManager em)
		  : base(CommandID, CommandName, em)
	   {
	   }

	   public void SetEntity(Curriculum entity)
	   {
		  // Stores the curriculum in the base TheEntity field, where TheCurriculum reads it.
		  this.TheEntity = entity;
	   }

	   // Check permission
	   public override bool IsPermitable()
	   {
		  EntityPermission permission = EntityPermission.Create;
		  // The base class decides from the Create permission, and its answer is returned
		  // unchanged.
		  return base.IsPermitableCore(permission);
	   }
   }

   public class EditCurriculum : CurriculumCommand
   {
	   public static readonly Guid CommandID = new Guid("812AF414-F2B3-4247-B822-D8584670172A");
	   public static string CommandName = "EditCurriculum";

	   public EditCurriculum(EntityManager em)
		  : base(CommandID, CommandName, em)
	   {
	   }

	   public void SetEntity(Curriculum entity)
	   {
		  this.TheEntity = entity;
	   }

	   // Check permission
	   public override bool IsPermitable()
	   {
		  EntityPermission permission = EntityPermission.Write;
		  // Editing is checked against the Write permission rather than a separate edit
		  // permission.
		  return base.IsPermitableCore(permission);
	   }
   }

   public class DeleteCurriculum : CurriculumCommand
   {
	   public static readonly Guid CommandID = new Guid("C5C8EBD0-7173-41a7-99C6-514FA0EFD7A7");
	   public static string CommandName = "DeleteCurriculum";

	   public DeleteCurriculum(EntityManager em)
		  : base(CommandID, CommandName, em)
	   {
	   }

	   public void SetEntity(Curriculum entity)
	   {
		  this.TheEntity = entity;
	   }

	   // Check permission
	   public override bool IsPermitable()
	   {
		  EntityPermission permission = EntityPermission.Delete;
		  // The same base check is used, this time against the Delete permission.
		  return base.IsPermitableCore(permission);
	   }
   }
}
