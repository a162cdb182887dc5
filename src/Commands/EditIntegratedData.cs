/*
 * A command with empty Execute and Undo that serves as a permission check on editing integrated
 * data. IsPermitable lets the user through when the session principal skips permission checks;
 * otherwise it loads the current application user and that user's security principal and asks
 * whether this command's ID carries the child-control permission. UserIsPermitted builds a
 * throwaway instance over the given entity manager just to run that check.
 * IgnoreIntegratedDataPermission is separate, driven only by licensing.
 */
using System;

using DomainModel.Resources;
using DordaDor.ThirdParty.IdeaBlade;

namespace DomainModel.Commands
{
    public class EditIntegratedData : EntityCommand
    {
        public static readonly Guid CommandID = new Guid("646EC18B-06F7-4be5-9D02-E31C24672714");
        public static string CommandName = "EditIntegratedData";

        public EditIntegratedData(IdeaBlade.EntityModel.EntityManager em) : base(CommandID, CommandName, Permissions.EditIntegratedData, em)
        {
        }

        public override void Execute()
        {
        }

        public override void Undo()
        {
        }

        public override bool IsPermitable()
        {
            IdeaBlade.EntityModel.EntityManager em = TheEntityManager;
            AppHelperEntityManager ideapps = new AppHelperEntityManager(em);
            DordaDor.Security.UserPrincipal up = ideapps.GetUserPrincipal();
            // The bypass is tested before any user lookup, so it succeeds even when no current
            // user exists.
            if (up.IgnorePermissionChecks()) return true;
            AppUser appUser = AppUser.GetCurrentUser(em);
            // A missing user and a null-entity placeholder are both treated as denial, not as an
            // error.
            if (appUser == null || appUser.EntityAspect.IsNullEntity) return false;
            Security.AppSecurityPrincipal principal = appUser.GetSecurityPrincipal();
            if (principal == null) return false;
            return principal.HasCommandPermission(ID,
                                                  DordaDor.Core.Permission.CommandPermission.
                                                      AllowedToBuildChildControls);
        }


        public static bool UserIsPermitted(IdeaBlade.EntityModel.EntityManager em)
        {
            EditIntegratedData cmd = new EditIntegratedData(em);
            return cmd.IsPermitable();
        }

        /// <summary>
        /// True when either module is licensed; the versioning licence is checked first and the
        /// second lookup runs only when it is absent.
        /// </summary>
        public static bool IgnoreIntegratedDataPermission
        {
            get
            {
                bool hasVersioningModule = LicensingDefinition.IsLicensedToUse(LicensingDefinition.ModuleName.Versioning);
                if (hasVersioningModule)
                    return true;
                bool hasIntegratiModule = LicensingDefinition.IsLicensedToUse(LicensingDefinition.ModuleName.Enable_Integrated_DB_Maintenance);
                if (hasIntegratiModule)
                    return true;
                return false;
            }
        }
    }
}
