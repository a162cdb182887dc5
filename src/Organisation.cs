/*
 * Adds the runtime behaviour of Organisation: hierarchy navigation, staff and head-of-department
 * management, permission checks, deletion rules, audit logging and upkeep at save time. Parent and
 * children are derived from SubOrganisation link entities, and the AfterGet interceptors at the
 * end filter those links and the Employments list on every read. They drop inactive rows and, for
 * users subject to permission checks, rows those users may not see. Staffing is modelled as
 * Employment entities that carry a role and an effective date range, so adding, ending or
 * reassigning people mostly edits EffectiveFrom and EffectiveTo. FullName stores the
 * delimiter-joined path that GetFullPath builds, and BeforeSave refreshes it for new and renamed
 * organisations and their descendants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;
using System.Text;

using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using DomainModel.MessageTypes;
using DordaDor.Core;
using DordaDor.Security;
using DomainModel.Resources;

using DordaDor.SkillCon;
using IdeaBlade.Core.Composition;
using System.Diagnostics;
using System.Collections;
using IdeaBlade.EntityModel.BaseObjects;

using DomainModelAuditTrail;
using DordaDor.ThirdParty;
using DordaDor.ThirdParty.IdeaBlade;

using DordaDor.Core.Permission;
using DomainModel.Security;
using DomainModel.Commands;
using DordaDor.Core.MessageQueue;
using DomainModel.MessageProcessing;
using ValidationException = DordaDor.SkillCon.ValidationException;

namespace DomainModel {
  partial class Organisation : IPermissable {

      /// <summary>
      /// Plain auto-properties with no PropertyMetadata descriptor and no DataMember attribute,
      /// unlike the mapped properties; they hold only what a caller assigns and fall outside the
      /// DataContract serialization.
      /// </summary>
      public int EmployeeTrainingCount { get; set; }

      public double EmployeeTrainingSuccessPercent { get; set; }

    public String FullPath {
      get {
        // A stored FullName wins; only when it is null or empty is the path rebuilt by
        // GetFullPath, which queries the manager once per ancestor.
        if (String.IsNullOrEmpty(FullName))
          return GetFullPath();
        return FullName;
      }
    }

    /// <summary>
    /// Derived from the first parent link, not stored. For a user bound by permission checks who
    /// can see none of the parents, AfterGetSubOrganisationParent empties the links, so this
    /// returns null and the organisation also reads as a root.
    /// </summary>
    public Organisation Parent { get { return GetParent(); } }

    /// <summary>
    /// A new list of child organisations is built on every read from the active child links.
    /// </summary>
    public IList<Organisation> Children { get { return GetChildren(); } }

    public Boolean IsRoot {
      get {
        Organisation parent = GetParent();
        if (IsNullEntity(parent)) {
          return true;
        }
        return false;
      }
    }

    public Organisation() {
    }

    #region Administration Helpers
    public Employment AddPerson(Person person, RoleInOrganisation role, TimeRange effective)
    {
		// The employment is created in this organisation's manager with the caller's role and date
		// range.
		Employment employment = Employment.Create(EntityAspect.EntityManager, this, person, role, effective);

	    var personExpiry = person.GetExpiry();  //re-activate person status if made employee in org and expired date is today passed
        // Because the test is <=, an expiry falling exactly today also counts; an expiry of today
        // is replaced by MaxDate just as one from last month is.
        if (personExpiry <= DateTime.Today)
        {
            person.ExpiryDate = Defines.MaxDate;
        }
		
        return employment;
    }

		public void EndEmployment(Employment employment, DateTime endDate)
		{
			// An end date equal to the start is allowed and only an earlier one throws. The row is
			// ended, not deleted, and nothing is saved here.
			if (endDate < employment.EffectiveFrom)
			{
			    throw new ValidationException(string.Format(ErrorMessages.SE_EndDate0CannotBeBeforeStartDate1,
				    endDate.ToString(DateTimeHelper.ShortDateFormat), employment.EffectiveFrom.ToString(DateTimeHelper.ShortDateFormat)));
			}
			employment.EffectiveTo = endDate;
		}

		public Employment AddTrainer(Person person, TimeRange effective)
		{
			// Wraps AddPerson with the trainer role looked up in this organisation's manager; the
			// caller supplies the range.
			RoleInOrganisation trainingRole = RoleTrainer.GetTrainerRole(EntityAspect.EntityManager);
			return AddPerson(person, trainingRole, effective);
		}

        public Employment AddTrainer(Person person)
        {
            // The range starts at the date part of the system's configured current date, not the
            // machine clock, and runs to MaxDate.
            DateTime today = SysConfig.GetCurrentDate(EntityAspect.EntityManager).Date;
            TimeRange effective = new TimeRange(today, Defines.MaxDate);
            RoleInOrganisation trainingRole = RoleTrainer.GetTrainerRole
                (EntityAspect.EntityManager);

            return AddPerson(person, trainingRole, effective);
        }

        public void RemoveTrainer(Person person)
        {
            // Matches employments by person reference and by the trainer role id. Employments is
            // already filtered by AfterGetEmployments, so a user without containment view sees an
            // empty list and gets the exception below.
            List<Employment> emps = Employments.Where(e => e.Person == person)
                                               .Where(e => e.RoleInOrganisationId == GUIDsSetupForDefaultValues.TrainerRoleGUID)
                                               .ToList();
            if (emps.FirstOrDefault() == null)
            {
                throw new ValidationException(string.Format(ErrorMessages.SE_Person0DoesNotHaveAnEmploymentWithTrainerRoleInOrganisation,
                    person.Name));
            }

            // Each match is stamped with the current time as its end and then marked deleted
            // through its EntityAspect.
            foreach (Employment current in emps)
            {
                current.EffectiveTo = DateTime.Now;
                current.EntityAspect.Delete();
            }
        }

        public IList<Person> GetAllPersons()
        {
            // Covers every employment regardless of role or date range and keeps only active
            // people; a person with two employments here appears twice.
            List<Person> people = Employments.Select(e => e.Person).Where(p => BaseEntity.IsActive(p)).ToList();
            return people;
        }

        public IList<Person> GetAllTrainees()
        {
            IList<Person> trainees = new List<Person>();
            // This check is only a shortcut: the count comes from the filtered Employments list,
            // while the query below reads employments from the manager directly.
            if (Employments.Count < 1)
            {
                return trainees;
            }

            var traineeRole = RoleTrainee.GetTraineeRole(EntityAspect.EntityManager);
            var entMan = EntityAspect.EntityManager;
            // The date window is inclusive at both ends and uses the configured current date and
            // time.
            DateTime now = SysConfig.GetCurrentDate(entMan);
            // This query is filtered to this organisation, so it returns only its current trainees.
            trainees = entMan.GetQuery<Employment>()
                            .Where(emp => emp.Organisation.InternalId.Equals(InternalId))
                            .Where(emp => emp.RoleInOrganisationId.Equals(traineeRole.InternalId))
                            .Where(emp => emp.EffectiveFrom <= now && emp.EffectiveTo >= now)
                            .Select(emp => emp.Person)
                            .ToList();
            // People who are not active are dropped in memory after the query.
            trainees = trainees.Where(p => BaseEntity.IsActive(p)).ToList();
            return trainees;
        }
		public void AssignHead(Person newHead)
		{
			// Three refusals come first: the new head already is HeadPerson by InternalId, already
			// holds an active current head-of-department employment here, or is the same object as
			// the current head.
			if (!IsNullEntity(HeadPerson))
			{
				if (HeadPerson.InternalId.Equals(newHead.InternalId))
				{
					throw new ValidationException(string.Format(ErrorMessages.SE_Person0IsAlreadyHeadForThisOrganisation, newHead.Name));
				}
			}

			if (newHead.VersionableEmployment != null && newHead.VersionableEmployment.Currents.FirstOrDefault() != null)
			{
			    var current = newHead.VersionableEmployment.Currents.Where(empl => empl.Status == (int)EntityStatus.Active).
                                               Where(empl => empl.Organisation.InternalId.Equals(InternalId)).ToList();
				if (current.Where(m => m.RoleInOrganisationId == GUIDsSetupForDefaultValues.HeadOfDepartmentRoleGUID).Any())
				{
					throw new ValidationException(string.Format(ErrorMessages.SE_Person0IsAlreadyHeadForThisOrganisation,
						newHead.Name));
				}
			}

			Person currentHead;
			if (!IsNullEntity(HeadPerson))
			{
                currentHead = HeadPerson;
                if (currentHead == newHead)
                {
                    throw new ValidationException(string.Format(ErrorMessages.SE_Person0IsAlreadyInRole1ForThisOrganisation, newHead.Name,
                        RoleHeadOfDepartment.GetHeadOfDepartmentRole(EntityAspect.EntityManager).Name));
                }
			    // The outgoing head's active head employment at this organisation is ended at
			    // midnight at the start of yesterday.
			    var currEmps = currentHead.VersionableEmployment.Currents.Where(m => m.Status == (int)EntityStatus.Active).ToList();
                if (currEmps.FirstOrDefault() != null)
			    {
				    Employment prevEmp =
                        currEmps.Where(m => ((m.Organisation == this) && (m.RoleInOrganisationId == GUIDsSetupForDefaultValues.HeadOfDepartmentRoleGUID))).FirstOrDefault();
                    if (prevEmp != null)
                    {
                        DateTime yesterday = DateTime.Today.AddDays(-1);
                        // Refuses when that employment began after midnight at the start of
                        // yesterday, since ending it then would put its end before its start.
                        // Example: a start yesterday at 09:00 is later than yesterday 00:00 and
                        // throws, while a start ten days ago gets EffectiveTo set to yesterday
                        // 00:00.
                        if (prevEmp.EffectiveFrom > yesterday)
                        {
                            var errMsg = String.Format(ErrorMessages.SE_HeadOfOrganisationReAssignmentErrorWithExistingHeadEmployment0,
                                                                currentHead.FullName);
                            throw new ValidationException(errMsg);
                        }
                        prevEmp.EffectiveTo = yesterday;
                    }
			    }
			}

			// The new head gets an employment from the machine's current time to MaxDate, and
			// HeadPerson is set afterwards to the same person.
			TimeRange effective = new TimeRange(DateTime.Now, Defines.MaxDate);
			Employment.Create(EntityAspect.EntityManager, this, newHead, RoleHeadOfDepartment.GetHeadOfDepartmentRole(EntityAspect.EntityManager), effective);
			HeadPerson = newHead;
		}

		public void UpdateHeadPerson()		//introduced due to HeadPerson migration to Employment implementation, should be transitional
		{
			// Finds the head-of-department employment that is active and covers the configured
			// current date and time, reading it from the manager with its person loaded; if
			// several qualify, the first is taken.
			DateTime currentDateTime = SysConfig.GetCurrentDate(EntityAspect.EntityManager);

			Employment headEmployment = EntityAspect.EntityManager.GetQuery<Employment>()
												.Where(m => m.Status == (int)EntityStatus.Active)
												.Where(m => m.Organisation.InternalId.Equals(InternalId))
												.Where(m => m.RoleInOrganisationId.Equals(GUIDsSetupForDefaultValues.HeadOfDepartmentRoleGUID))
                                                .Where(m => (currentDateTime >= m.EffectiveFrom) && (currentDateTime <= m.EffectiveTo))
												.Include(Employment.PathFor(m => m.Person)).ToList().FirstOrDefault();
			Person head = null;
			if (!IsNullEntity(headEmployment))
			{
				head = headEmployment.Person;
			}

			// No current head employment clears HeadPerson to the null entity; a differing id
			// replaces it; a matching id leaves the property untouched.
			if (IsNullEntity(head))
			{
				HeadPerson = EntityAspect.EntityManager.GetNullEntity<Person>();
			}
			else if (IsNullEntity(HeadPerson) || !head.InternalId.Equals(HeadPerson.InternalId))
			{
				HeadPerson = head;
			}
		}

		public bool GetPastPresentHeads(out IList<Employment> headEmps)
		{
			// Reads the filtered Employments list, so only active rows visible under containment
			// permission count, whatever their dates.
			headEmps = Employments.Where(m => m.RoleInOrganisationId == GUIDsSetupForDefaultValues.HeadOfDepartmentRoleGUID).
                                    ToList();

			if (headEmps.FirstOrDefault() != null)
			{
				// Sorted with the latest EffectiveTo first, so an open-ended current head comes
				// before past ones. The out list is assigned even when false is returned, and it
				// is empty in that case.
				headEmps = headEmps.OrderByDescending(m => m.EffectiveTo).ToList();
				return true;
			}
			else
			{
				return false;
			}
		}

		public bool GetPastPresentHeads (out IList<Employment> headEmps, out IList<Employment> traineeEmps)
		{
			//gets OrgHeadOfDepaartment Employments
			headEmps = EntityAspect.EntityManager.GetQuery<Employment>()
												.Where(m => m.Status == (int)EntityStatus.Active)
												.Where(m => m.Organisation.InternalId.Equals(InternalId))
												.Where(m => m.RoleInOrganisationId.Equals(GUIDsSetupForDefaultValues.HeadOfDepartmentRoleGUID))
												.Include(Employment.PathFor(e => e.Person))
												.ToList();

            // The head employments above come straight from the manager, bypassing the containment
            // filter that Employments applies; traineeEmps starts empty so that it is set even
            // when false is returned.
            traineeEmps = new List<Employment>();

			if (headEmps.FirstOrDefault() != null)
			{
				headEmps = headEmps.OrderByDescending(m => m.EffectiveTo).ToList();

                //gets all Trainee Employments at this Organisation and made by the person(s) above
				var persDistinctIds = headEmps.Select(h => h.Person.InternalId).ToArray();
                DateTime today = SysConfig.GetCurrentDate(EntityAspect.EntityManager).Date;
				// The trainee query has no organisation condition: it returns each listed person's
				// active trainee employments whose range contains today's configured date, at any
				// organisation, with that organisation loaded.
				traineeEmps = EntityAspect.EntityManager.GetQuery<Employment>()
													.Where(e => ((e.Status == (int)EntityStatus.Active) && (e.RoleInOrganisationId.Equals(GUIDsSetupForDefaultValues.TraineeRoleGUID)) &&
                                                            ((e.EffectiveFrom <= today) && (e.EffectiveTo >= today))))
                                    .WhereIn(e => e.Person.InternalId, persDistinctIds)
									.Include(Employment.PathFor(e => e.Organisation))
									.ToList();

				return true;
			}
			else
			{
				//fail outcome for no head ever
				return false;
			}
		}

		public bool GetPastPresentHeads(out IList<Person> headPersons)
		{
            var headEmployments = Employments.Where(m => m.RoleInOrganisationId == GUIDsSetupForDefaultValues.HeadOfDepartmentRoleGUID).
                                    ToList();

			// Returns one person per head employment, so someone who was head twice appears twice;
			// the result is false when the list is empty.
			headPersons = headEmployments.Select(m => m.Person).ToList();

			//results
			if (headPersons.FirstOrDefault() != null)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public IList<Employment> GetCurrentHeadEmployments()
		{
			//uses Effective dates for HeadPerson
			DateTime currentDateTime = SysConfig.GetCurrentDate(EntityAspect.EntityManager);

			// Both ends of the effective range are inclusive against the configured current date
			// and time; rows come from the filtered Employments list.
			IList<Employment> employments = Employments.Where(e => (e.Status == (int)EntityStatus.Active) && (e.RoleInOrganisationId.Equals(GUIDsSetupForDefaultValues.HeadOfDepartmentRoleGUID)) && (currentDateTime >= e.EffectiveFrom) && (currentDateTime <= e.EffectiveTo))
													  .ToList();

			return employments;
		}
		public void RemoveHeadPerson()
		{
			// Does nothing when there is no head.
			if (HeadPerson != null && !HeadPerson.EntityAspect.IsNullEntity)
			{
				Person currentHead = HeadPerson;
				if (currentHead != null)
				{
					IList<Employment> currEmps = currentHead.VersionableEmployment.Currents.
                                                Where(m => m.Status == (int)EntityStatus.Active).ToList();
					if (currEmps.FirstOrDefault() != null)
					{
						Employment headEmployment = currEmps.Where(m => ((m.Organisation == this) && (m.RoleInOrganisationId == GUIDsSetupForDefaultValues.HeadOfDepartmentRoleGUID))).
                                                FirstOrDefault();
                        if (headEmployment != null)
                        {
                            // The head employment is ended at midnight at the start of yesterday.
                            // If it began at or after that moment, its start is first moved back
                            // two days: a start today at 10:00 becomes two days ago at 10:00,
                            // which lies before yesterday 00:00.
                            DateTime yesterday = DateTime.Today.AddDays(-1);
                            if (yesterday <= headEmployment.EffectiveFrom)
                            {
                                headEmployment.EffectiveFrom = headEmployment.EffectiveFrom.AddDays(-2);
                            }
                            // A start still at or after yesterday, such as one set three days
                            // ahead, is not fixed by the shift, so the end becomes one hour after
                            // the start instead.
                            if (yesterday <= headEmployment.EffectiveFrom)  //sanity check
                            {
                                yesterday = headEmployment.EffectiveFrom.AddHours(1);
                            }
                            headEmployment.EffectiveTo = yesterday;
                        }
					}
				}

				// The organisation is also removed from the person's HeadsOrganisation collection
				// before HeadPerson becomes the null entity.
				if (HeadPerson.HeadsOrganisation.Contains(this))
				{
					HeadPerson.HeadsOrganisation.Remove(this);
				}

				HeadPerson = EntityAspect.EntityManager.GetNullEntity<Person>();
			}
		}

		public string GetFullPath()
		{
			string result = string.Empty;
			// Built with a stack: this organisation's Name is pushed first, and BacktrackParents
			// pushes a delimiter and each ancestor's name above it, so enumeration yields the root
			// first. Example for North under Sales under Root: the pushes are North, /, Sales, /,
			// Root, and the result is Root/Sales/North.
			Stack tracePath = new Stack();

			tracePath.Push(Name);
			BacktrackParents(this, ref tracePath);

			StringBuilder sb = new StringBuilder();

			foreach (string currNode in tracePath)
			{
				sb.Append(currNode);
			}

			result = sb.ToString();
			return result;
		}

		internal void ResetFullPath(Organisation org)
		{
			// Rewrites the stored FullName of org and then of every descendant reached through
			// active child links, skipping null child entities.
			org.FullName = org.GetFullPath();
            foreach (SubOrganisation subOrg in org.SubOrganisationChildren)
            {
                if(!IsNullEntity(subOrg.Child))
                {
                    ResetFullPath(subOrg.Child);
                }
            }
		}

        public override string ToString()
        {
            // For example, Organisation: Root/Sales/North; this string also goes into the audit
            // messages from OnLogAction and BeforeSave.
            String result = String.Format("{0}: {1}",
              GetType().Name,
              FullPath);
            return result;
        }
        #endregion Administration Helpers

        #region Security
		public bool CanAccess()
		{
			var entMgr = EntityAspect.EntityManager;

            var helper = new AppHelperEntityManager(entMgr);
            var userPrincipal = helper.GetUserPrincipal();
            // A missing principal denies access rather than throwing, as OnCreateEntity does.
            if (userPrincipal == null)
            {
                return false;                
            }
            
			if (userPrincipal.IgnorePermissionChecks())
			{
				return true;
			}

            // Training organisations are visible to everyone; any other organisation must be in
            // the logged-in user's organisation list.
            if (!IsNullEntity(this.BaseOrgType))
            {
                if(this.BaseOrgType.InternalId.Equals(GUIDsSetupForDefaultValues.InstTypeTrainingOrgGUID))
                {
                    return true;
                }
            }

			IList<Organisation> orgs = GetOrganisationsByLoggedInUser(entMgr, false);
			if (orgs.Contains(this))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public bool CanSaveChanges()
		{
            // Training organisations can always be saved; for others, any one of the Update,
            // Create or Delete entity permissions is enough. Unlike CanAccess, this method has no
            // exemption for principals that ignore permission checks.
            if (!IsNullEntity(this.BaseOrgType))
            {
                if (this.BaseOrgType.InternalId.Equals(GUIDsSetupForDefaultValues.InstTypeTrainingOrgGUID))
                {
                    return true;
                }
            }

			AppUser currUser = AppUser.GetCurrentUser(EntityAspect.EntityManager);
            AppSecurityPrincipal userSecurityPricipal = currUser.GetSecurityPrincipal();

			if ((userSecurityPricipal.HasEntityPermission(this, DordaDor.Core.Permission.EntityPermission.Update)) ||
                (userSecurityPricipal.HasEntityPermission(this, DordaDor.Core.Permission.EntityPermission.Create)) ||
				(userSecurityPricipal.HasEntityPermission(this, DordaDor.Core.Permission.EntityPermission.Delete)))
			{
			    return true;
			}
			return false;
		}

		public bool CanViewContainment()
		{
			var entMgr = EntityAspect.EntityManager;
            var helper = new AppHelperEntityManager(entMgr);
            var userPrincipal = helper.GetUserPrincipal();

			// Same exemptions as CanAccess, after which the containment View permission decides;
			// AfterGetEmployments calls this method on every Employments read.
			if (userPrincipal.IgnorePermissionChecks())
			{
				return true;
			}

            if (!IsNullEntity(this.BaseOrgType))
            {
                if (this.BaseOrgType.InternalId.Equals(GUIDsSetupForDefaultValues.InstTypeTrainingOrgGUID))
                {
                    return true;
                }
            }
            
			AppUser currUser = AppUser.GetCurrentUser(entMgr);
            AppSecurityPrincipal userSecurityPricipal = currUser.GetSecurityPrincipal();

			if (userSecurityPricipal.HasContainmentPermission(this, DordaDor.Core.Permission.ContainmentPermission.View))
			{
				return true;
			}
			return false;
		}

        public AppUserPermission GetPermissionFor(AppUser user)
        {
            // The entity-level permission is the user's row without a command id whose EntityId is
            // this organisation; the result is null when none exists and the first row when
            // several do.
            AppUserPermission result = user.AppUserPermissions.Where(p => p.AppUser == user).
                                        Where(p => !p.CommandId.HasValue).
                                        Where(p => (p.EntityId.HasValue) && (p.EntityId.Value.Equals(InternalId)) ).FirstOrDefault();
            return result;
        }

        public IList<AppUserPermission> GetCommandPermissionsFor(AppUser user)
        {
            // Command-level permissions are resolved by AppUserPermission for this organisation's
            // InternalId.
            return AppUserPermission.GetCommandPermissionsFor(EntityAspect.EntityManager, user, InternalId);
        }

        public void OnAddEntityPermission(AppUser user, AppUserPermission aup)
        {
        }

        public void OnCreateEntity()
        {
            var entMgr = EntityAspect.EntityManager;
            var helper = new AppHelperEntityManager(entMgr);
            var userPrincipal = helper.GetUserPrincipal();
            // Called at the end of Create. A missing principal throws; exempt principals and
            // training organisations get no permission rows, and neither does a user without a
            // current group.
            if (userPrincipal == null)
                throw new ArgumentNullException("DordaDor.Security.UserPrincipal");          

			if (userPrincipal.IgnorePermissionChecks())
			{
			    return;
			}

            if (!IsNullEntity(this.BaseOrgType))
            {
                if (this.BaseOrgType.InternalId.Equals(GUIDsSetupForDefaultValues.InstTypeTrainingOrgGUID))
                {
                    return;
                }
            }
            
            AppUserGroup secGrp = AppUserGroup.GetCurrentUserGroup(entMgr);

            if (IsNullEntity(secGrp)) return;

            // The creator's group becomes owner of the new organisation with all five containment
            // flags combined by bitwise OR, then receives Call permission on every person-employee
            // command id.
            secGrp.AddEntityPermission(this, DordaDor.Core.Permission.EntityPermission.ManageOwnerOfThisEntity,
                                            ContainmentPermission.View | ContainmentPermission.Edit | ContainmentPermission.Add | ContainmentPermission.Remove | ContainmentPermission.Pinch);

            IList<Guid> allGuidsForPersonEmployeeCmds = CommandsCollection.GetAllPersonEmployeeCommandIds();

            foreach (Guid cmd in allGuidsForPersonEmployeeCmds)
            {
                secGrp.AddCommandPermission(this, cmd, CommandPermission.Call);
            }
        }
        #endregion Security

        #region Permission Checking
        public BaseEntity GetRootContainer()
        {
            // An organisation is its own root container, so containment lookups that start here go
            // no higher than this organisation.
            return this;
        }
        #endregion Permission Checking

        protected override void Delete()
        {

            if ((Employments != null) && (Employments.FirstOrDefault() != null))
            {
            	// Deletion is refused while any trainee employment ends on or after the configured
            	// current date; only the filtered Employments list is checked.
            	var role = RoleTrainee.GetTraineeRole(EntityAspect.EntityManager);
				var endorsementsResults = Employments.Where(e => e.RoleInOrganisation == role)
													.Where(e => e.EffectiveTo >= SysConfig.GetCurrentDate(EntityAspect.EntityManager))
													.ToList();
            	if (endorsementsResults.FirstOrDefault() != null)
            	{
					throw new ValidationException(DomainModel.Resources.ErrorMessages.SE_OrganisationHaveEffectiveEmploymentsCannotDelete);
            	}
            	
            	// Supervisors whose employment has not ended have that employment moved to the
            	// organisation of their first subordinate. A ValidationException from
            	// GetSubordinates is swallowed and leaves the supervisor where it is, while a
            	// subordinate with no organisation aborts the delete.
            	var supervisorResults = Employments.Where(e => e.RoleInOrganisationId == GUIDsSetupForDefaultValues.SupervisorRoleGUID)
													.Where(e => e.EffectiveTo >= SysConfig.GetCurrentDate(EntityAspect.EntityManager))
													.ToList();
            	foreach (var sup in supervisorResults)
            	{
					var subOrdinates = new List<Person>();
					var prs = sup.Person;
					try
					{
						if (!IsNullEntity(prs))
						{
							subOrdinates = prs.GetSubordinates(this).ToList();
						}
					}
					catch (ValidationException)
					{
					}
					var subOrdinate = subOrdinates.FirstOrDefault();
					if (!IsNullEntity(subOrdinate))
					{
						if (IsNullEntity(subOrdinate.Organisation))
						{
							throw new SkillConException(DomainModel.Resources.ErrorMessages.SE_SubordinateHasNoCurrentOrganisationDepartment);
						}
						sup.Organisation = subOrdinate.Organisation;
					}
				}
				
                var headEmployments = Employments.Where(e => e.RoleInOrganisationId == GUIDsSetupForDefaultValues.HeadOfDepartmentRoleGUID).
                                        ToList();
                // Head-of-department employments, past and present, are removed through
                // DeleteRelatedEntities.
                DeleteRelatedEntities(headEmployments);
            }

            // Addresses, telephone numbers and email addresses are each deleted, and their lists
            // are then cleared.
            if ((Addresses  != null) && (Addresses.FirstOrDefault() != null))
            {
                foreach (Address current in Addresses)
                {
                    current.EntityAspect.Delete();
                }
                Addresses.Clear();
            }

            if ((TelephoneNumbers != null) && (TelephoneNumbers.FirstOrDefault() != null))
            {
                foreach (TelephoneNumber current in TelephoneNumbers)
                {
                    current.EntityAspect.Delete();
                }
                TelephoneNumbers.Clear();
            }

            if ((EmailAddresses != null) && (EmailAddresses.FirstOrDefault() != null))
            {
                foreach (EmailAddress current in EmailAddresses)
                {
                    current.EntityAspect.Delete();
                }
                EmailAddresses.Clear();                
            }

            // Any child link whose child organisation is still Active blocks deletion.
            if ((SubOrganisationChildren != null) && (SubOrganisationChildren.FirstOrDefault() != null))
            {
                foreach (SubOrganisation subOrg in SubOrganisationChildren)
                {
                    if (subOrg == null) continue;
                    var parentSubOrg = subOrg.Parent;
                    var child = subOrg.Child;
                    if (child.GetEntityStatus() == Organisation.EntityStatus.Active)
                    {
                        throw new ValidationException(DomainModel.Resources.ErrorMessages.SE_OrganisatioHasChildrenCannotDelete);
                    }
                }
            }

             // The single parent link, if any, is deleted before the base deletion runs.
             if (SubOrganisationParent.FirstOrDefault() != null)
            {
                var parentSubOrg = SubOrganisationParent.First();   //takes 1:1 relationship into account
                if (parentSubOrg != null)
                {
                    var parnt = parentSubOrg.Parent;
                    var child = parentSubOrg.Child;
                    parentSubOrg.EntityAspect.Delete();
                }
            }
            base.Delete();
        }

        protected override void OnLogAction(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp)
        {
            // The audit category is TrainingProvider when OrganisationType equals the
            // training-organisation id, and Department otherwise, including when the type is null.
            string categoryAuditAction = AuditActionCategoryID.OrganisationDepartment;
            if (this.OrganisationType == GUIDsSetupForDefaultValues.InstTypeTrainingOrgGUID)
            {
                categoryAuditAction = AuditActionCategoryID.OrganisationTrainingProvider;
            }

            EntityState currEntityState = EntityAspect.EntityState;

            switch (currEntityState)
            {
                case EntityState.Added:
                    {
						OnLogDataAdded(em, user, dateTimeStamp, categoryAuditAction);
                    } break;
                case EntityState.Modified:
                    {
                        // A deletion arrives here as a Modified entity with status Deleted; it is
                        // logged, and a queued message removes the permissions owned by this
                        // organisation.
                        if (GetEntityStatus() == EntityStatus.Deleted)
                        {
                            OnLogDataDeleted(em, user, dateTimeStamp, categoryAuditAction);

                            //delete all permissions by owner
                            DeletePermissionByOwnerEntity msg = new DeletePermissionByOwnerEntity(user.Name, dateTimeStamp, this.InternalId, this.GetType().Name,
                                                                this.ToString(), MessageTypes.BaseEntityMessageExecutable.MessageExecutionStrategy.Queued, user.UserId);
                            EnqueueMessageType(msg);
                        }
                        else
                        {
                            // Plain edits log foreign-key changes using the type class that
                            // matches the category.
                            if (categoryAuditAction == AuditActionCategoryID.OrganisationDepartment)
                            {
                                LogBaseOrgTypeEdited<OrganisationType>(em, user, dateTimeStamp, categoryAuditAction, null);
                            }
                            else if (categoryAuditAction == AuditActionCategoryID.OrganisationTrainingProvider)
                            {
                                LogBaseOrgTypeEdited<InstitutionType>(em, user, dateTimeStamp, categoryAuditAction, null);
                            }

                            //send remote message to DataWarehouse using local MessageQueue (NonRemote Type)
                            EnqueueMessageNRtDW(new BaseProxyMessage(user.Name, dateTimeStamp, InternalId, GetType().Name,
                                ToString(), user.UserId, "SkillConNRtDWMessageTypes.OrganisationDataUpdated"));
                        }
                    } break;
                // Deletion is expected as the status change handled above; an entity in the
                // Deleted state throws.
                case EntityState.Deleted: throw new NotSupportedException();
                default: break;
            }
        }

		protected override void OnLogDataAdded(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp, string actionCategory)
		{
			Type baseType = GetType();
			// An empty category falls back to the runtime type name, and the Created entry then
			// gets the detail rows from AddLogDetail.
			actionCategory = String.IsNullOrEmpty(actionCategory) ? baseType.Name : actionCategory;

			string actionType = AuditActionID.Created;

			var al = new AuditTrailLogger(em);
			var auAct = al.LogAction(actionCategory, actionType, this, null, null, user.Name, dateTimeStamp);
			AddLogDetail(em, auAct);
		}

		protected override void OnLogDataDeleted(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp, string actionCategory)
		{
			Type baseType = GetType();
			// Same fallback as OnLogDataAdded, recorded as a Deleted action with the same detail
			// rows.
			actionCategory = String.IsNullOrEmpty(actionCategory) ? baseType.Name : actionCategory;

			string actionType = AuditActionID.Deleted;

			var al = new AuditTrailLogger(em);
			var auAct = al.LogAction(actionCategory, actionType, this, null, null, user.Name, dateTimeStamp);
			AddLogDetail(em, auAct);
		}

		private void AddLogDetail(DomainModelAuditTrailEntityManager em, auAction auAct)
		{
			// FullName and Name are always recorded with a null old value; remarks, head and
			// default contacts are added only when present.
			auAct.AddDetail(em, Organisation.PathFor(o => o.FullName), null, FullName);
			auAct.AddDetail(em, Organisation.PathFor(o => o.Name), null, Name);

			if (!String.IsNullOrEmpty(this.Remarks))
			{
				auAct.AddDetail(em, Organisation.PathFor(o => o.Remarks), null, this.Remarks);
			}

			if (!IsNullEntity(HeadPerson))
			{
				auAct.AddDetail(em, Organisation.PathFor(o => o.HeadPerson), null, this.HeadPerson.FullName);
			}
			if (!IsNullEntity(DefaultAddress))
			{
				auAct.AddDetail(em, Organisation.PathFor(o => o.DefaultAddress), null, DefaultAddress.ToString());
			}
			if (!IsNullEntity(DefaultEmailAddress))
			{
				auAct.AddDetail(em, Organisation.PathFor(o => o.DefaultEmailAddress), null, DefaultEmailAddress.ToString());
			}
			if (!IsNullEntity(DefaultTelephoneNumber))
			{
				auAct.AddDetail(em, Organisation.PathFor(o => o.DefaultTelephoneNumber), null, DefaultTelephoneNumber.ToString());
			}
		}

        private auAction LogBaseOrgTypeEdited<T>(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp,
                                                string actionCategory, auAction auAct) where T : BaseOrgType
        {
            string actionType = AuditActionID.DataEdited;
            auAction headAction = null;
            // The head change is logged into its own action under OrganisationHeadModified and is
            // displayed by the person's FullName.
            AuditForeignKeyLogger forKeyHead = new AuditForeignKeyLogger(this, this, HeadPerson);
            forKeyHead.LogEdited<Person>(em, user.Name, dateTimeStamp, actionCategory, AuditActionID.OrganisationHeadModified,
                                    PropertyMetadata.HeadPersonId, PathFor(o => o.HeadPerson), "FullName", ref headAction);

            // Default email, address and telephone changes all accumulate into auAct by reference,
            // which starts as null from OnLogAction, and the combined action is passed on to
            // OnLogDataEdited.
            AuditForeignKeyLogger forKeyDefaultEmail = new AuditForeignKeyLogger(this, DefaultEmailAddress, null);
            forKeyDefaultEmail.LogEdited<EmailAddress>(em, user.Name, dateTimeStamp, actionCategory, actionType,
                                    PropertyMetadata.DefaultEmailId, PathFor(e => e.DefaultEmailAddress), null, ref auAct);

            AuditForeignKeyLogger forKeyDeFaultAddress = new AuditForeignKeyLogger(this, DefaultAddress, null);
            forKeyDeFaultAddress.LogEdited<Address>(em, user.Name, dateTimeStamp, actionCategory, actionType,
                                    PropertyMetadata.DefaultAddressId, PathFor(e => e.DefaultAddress), null, ref auAct);

            AuditForeignKeyLogger forKeyDefaultTelephone = new AuditForeignKeyLogger(this, DefaultTelephoneNumber, null);
            forKeyDefaultTelephone.LogEdited<TelephoneNumber>(em, user.Name, dateTimeStamp, actionCategory, actionType,
                                    PropertyMetadata.DefaultTelephoneId, PathFor(e => e.DefaultTelephoneNumber), null, ref auAct);
           
            return OnLogDataEdited(em, user, dateTimeStamp, actionCategory, auAct);
        }

        protected override void BeforeSave()
        {
            Trace.WriteLine(string.Format("{0} {1}", GetType().ToString(), "BeforeSave"));

            bool doReset = false;
            // FullName is recomputed for new organisations and for renamed ones, and ResetFullPath
            // carries the change down to descendants.
            if (this.EntityAspect.EntityState == EntityState.Added)
            {
                doReset = true;
            }
            else if (this.EntityAspect.EntityState == EntityState.Modified)
            {
                // The original and current Name are compared with null and empty treated alike: a
                // change from null to empty causes no reset, while a change from Sales to Sales EU
                // does.
                string newName = this.GetRawPropertyValue(PropertyMetadata.Name, EntityVersion.Original) as String;
                string orgName = this.GetRawPropertyValue(PropertyMetadata.Name, EntityVersion.Current) as String;

                if (String.IsNullOrEmpty(newName))
                {
                    newName = String.Empty;
                }
                if (String.IsNullOrEmpty(orgName))
                {
                    orgName = String.Empty;
                }

                if (!newName.Equals(orgName))
                {
                    doReset = true;
                }
            }

            if (doReset)
            {
                ResetFullPath(this);
            }

            // The permission cleanup runs here only when pseudos are being created and the status
            // is Deleted, with the message bound to this entity's manager.
            if ((MessageProcessorFactory.Instance().IsCreatingPseudos()) && (base.GetEntityStatus() == Organisation.EntityStatus.Deleted))
            {
                //delete all permissions by owner. This needs to occur synchronously in the clients DB
                //we can't do this during logging as that is only done on the server and we need this done locally
                var modUser = AppUser.GetCurrentUser(EntityAspect.EntityManager);
                BaseEntityMessageExecutable msg = new DeletePermissionByOwnerEntity(modUser.Name, SysConfig.GetCurrentDate(EntityAspect.EntityManager), this.InternalId, this.GetType().Name,
                                                    this.ToString(), BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous, modUser.InternalId);
                msg.DomainEntityManager = this.EntityAspect.EntityManager as DomainModelEntityManager;
                msg.Execute();
            }
        }

        #region Helpers

        private void BacktrackParents(Organisation node, ref Stack tracePath)
        {
            // Runs one query per ancestor level: it finds an active link naming this node as the
            // child, takes the first, and recurses until an organisation has no active link or no
            // parent. It reads links from the manager directly, so the path is complete even where
            // the permission-filtered Parent would hide an ancestor.
            SubOrganisation parentSubOrg = node.EntityAspect.EntityManager.GetQuery<SubOrganisation>()
                                                .Where(s => s.ChildId == node.InternalId && s.Status == (int)EntityStatus.Active)
                                                .FirstOrDefault();
            if (parentSubOrg == null)
            {
                return;
            }

            Organisation parent = parentSubOrg.Parent;
            if (parent == null)
            {
                return;
            }

            tracePath.Push(PathDelimiter);
            tracePath.Push(parent.Name);
            BacktrackParents(parent, ref tracePath);
        }

        private Organisation GetParent()
        {
            IList<SubOrganisation> parentSubOrgs = SubOrganisationParent;
            // Null, not the null entity, is returned when there is no visible parent link.
            if (parentSubOrgs == null || parentSubOrgs.Count == 0)
            {
                return null;
            }
            return parentSubOrgs.FirstOrDefault().Parent;
        }

        private IList<Organisation> GetChildren()
        {
            // An empty list, never null, comes back when there are no child links.
            IList<Organisation> children = new List<Organisation>();
            IList<SubOrganisation> childSubOrgs = SubOrganisationChildren;
            if (childSubOrgs == null || childSubOrgs.Count == 0)
            {
                return children;
            }

            foreach (SubOrganisation subOrg in childSubOrgs)
            {
                children.Add(subOrg.Child);
            }
            return children;
        }

        [IdeaBlade.Core.AfterGet("SubOrganisationChildren")]
        public void AfterGetSubOrganisationChildren(NavigationEntityPropertyGetInterceptorArgs<Organisation, RelatedEntityList<SubOrganisation>> args)
        {
			if (args != null && args.Value != null)
			{
            	// Each read replaces the related list with a new one that holds only active links
            	// but keeps the original ListReference.
            	var activeSubOrgs = args.Value.Where(BaseEntity.IsActive).ToList();

            	var lstRef = args.Value.ListReference;
            	var newRel = new RelatedEntityList<SubOrganisation>(activeSubOrgs, lstRef);
            	args.Value = newRel;
			}
        }

        [IdeaBlade.Core.AfterGet("SubOrganisationParent")]
        public void AfterGetSubOrganisationParent(NavigationEntityPropertyGetInterceptorArgs<Organisation, RelatedEntityList<SubOrganisation>> args)
        {
			if (args != null && args.Value != null)
			{
				var activeSubOrgs = args.Value.Where(BaseEntity.IsActive).ToList();
				var lstRef = args.Value.ListReference;

                // For users bound by permission checks, the links are emptied when none of the
                // parent organisations is in their visible list, which also costs one
                // GetOrganisationsByLoggedInUser call per read.
                IList<Organisation> parents = activeSubOrgs.Select(r => r.Parent).ToList();
                if (parents.FirstOrDefault() != null)
                {
                    var entMgr = EntityAspect.EntityManager;
                    var helper = new AppHelperEntityManager(entMgr);
                    var userPrincipal = helper.GetUserPrincipal();

                    if (!userPrincipal.IgnorePermissionChecks())
                    {
                        IList<Organisation> orgs = GetOrganisationsByLoggedInUser(entMgr, false);

                        //null activeSubOrgs as I do not have permissions to the Parents of the Organisation.
                        if (orgs.Intersect(parents).FirstOrDefault() == null)
                        {
                            activeSubOrgs = new List<SubOrganisation>();
                        }
                    }
                }

				var newRel = new RelatedEntityList<SubOrganisation>(activeSubOrgs, lstRef);
				args.Value = newRel;
			}
        }

		[IdeaBlade.Core.AfterGet("Employments")]
		public void AfterGetEmployments(NavigationEntityPropertyGetInterceptorArgs<Organisation, RelatedEntityList<Employment>> args)
		{
			if (args != null && args.Value != null)
			{
				List<Employment> activeEmployments;
				
				// Users without containment View permission get an empty list; others get the
				// active employments that have a person.
				if (this.CanViewContainment())
				{
					activeEmployments = args.Value.Where(BaseEntity.IsActive).
                        Where(e => e.Person != null).ToList();
				}
				else
				{
				    activeEmployments = new List<Employment>();
				}

				var lstRef = args.Value.ListReference;

                var newRel = new RelatedEntityList<Employment>(activeEmployments, lstRef);
                args.Value = newRel;
			}
		}
        #endregion Helpers
    }
}
