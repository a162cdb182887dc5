/*
 * Builds, in memory, the result lists of named procedures and the rows of two views that the
 * entity server serves for the production context. Each procedure loads whole tables with Rows,
 * indexes them by id with ById and joins them with Find, so an unknown reference gives empty
 * columns or a skipped row rather than an exception. Filter lists come from SPQueryId rows saved
 * under a query id, and CleanupSPQueryId deletes those rows. The training procedures share one
 * join, Attendances, which pairs each attendance with each active training version of its
 * appointment; the views and reports then turn it into their own row shapes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DordaDor.Core;
using IdeaBlade.EntityModel;

namespace DomainModel.Database
{
    /// <summary>
    /// The production database's procedures and views for required trainings, training history,
    /// searches and permission-filtered lists, written over the rows of DataModelSkillConContext.
    /// Filters of the "...SPQuery" procedures are the SPQueryId rows saved under the query id
    /// (Guid.Empty: no filter); "UserGroupId" is the user or group whose permissions decide what is seen.
    /// </summary>
    public static partial class Procedures
    {
        /// <summary>
        /// Context name under which every procedure and view below is registered; a procedure is
        /// reached only through this name and the string key given at registration.
        /// </summary>
        private const string Production = "DataModelSkillConContext";
        /// <summary>
        /// Status columns hold the enum as an int, so the enum is cast once here and every Status
        /// filter compares against this value.
        /// </summary>
        private const int Active = (int)BaseEntity.EntityStatus.Active;

        /// <summary>
        /// Wires each procedure name to the method that builds its list. A lambda adapts methods
        /// that take no parameters, or that need an extra filter, to the (EntityManager,
        /// parameters) shape the server expects. The two views get their full row sets from
        /// TrainingHistory and TrainingHistoryWithTrainers.
        /// </summary>
        static partial void RegisterListProcedures()
        {
            EntityServer.RegisterProcedure(Production, "CleanupSPQueryId", CleanupSPQueryId);
            EntityServer.RegisterProcedure(Production, "GetCurrentEmployeesWithRequiredTrainings", (em, p) => CurrentEmployeesWithRequiredTrainings(em));
            EntityServer.RegisterProcedure(Production, "GetEmployeeInfo", GetEmployeeInfo);
            // Arg is read again for each history row, and a missing or null EmployeeId gives a
            // null id, so the result holds only rows whose EmployeeId equals that value.
            EntityServer.RegisterProcedure(Production, "GetEmployeeTrainingHistory", (em, p) => TrainingHistory(em).Where(h => h.EmployeeId == Arg<Guid?>(p, "EmployeeId")).ToList());
            EntityServer.RegisterProcedure(Production, "GetEmployeesTrainingHistoryReport", GetEmployeesTrainingHistoryReport);
            EntityServer.RegisterProcedure(Production, "GetTrainingHistoryAttendance", GetTrainingHistoryAttendance);
            EntityServer.RegisterProcedure(Production, "GetAppointmentsInTimeRange", GetAppointmentsInTimeRange);
            EntityServer.RegisterView(typeof(ViewEmployeesTrainingHistory), TrainingHistory);
            EntityServer.RegisterView(typeof(ViewEmployeesTrainingHistoryWithTrainers), TrainingHistoryWithTrainers);
            RegisterSearchProcedures();
        }

        #region helpers

        /// <summary>
        /// Reads one named parameter. A missing key or a null value gives default(T), for example
        /// null for Guid? or DateTime?. Any other value is cast straight to T, so a value of
        /// another type throws InvalidCastException.
        /// </summary>
        private static T Arg<T>(IDictionary<string, object> parameters, string name)
        {
            object value;
            return parameters.TryGetValue(name, out value) && value != null ? (T)value : default(T);
        }

        private static List<T> Rows<T>(EntityManager em) where T : Entity
        {
            // Loads the whole table into a list; later filtering is LINQ to Objects over that
            // list, not over the database query.
            return em.GetQuery<T>().ToList();
        }

        /// <summary>The ids saved in SPQueryId under the query id for the entity type.</summary>
        private static List<Guid> QueryIds(List<SPQueryId> rows, Guid? queryId, SPQueryId.SPQueryEntityType type)
        {
            // A null or unsaved query id finds no rows, so the caller gets an empty list for that
            // entity type.
            return rows.Where(r => r.QueryId == queryId && r.EntityType == (int)type).Select(r => r.EntityId).ToList();
        }

        /// <summary>
        /// Deletes every SPQueryId row saved under the given query id and saves at once. It returns
        /// an empty list only because a registered procedure must return a list.
        /// </summary>
        private static IEnumerable CleanupSPQueryId(EntityManager em, IDictionary<string, object> p)
        {
            Guid? queryId = Arg<Guid?>(p, "queryId");
            // ToList is taken before the deletes, so the rows are not enumerated while their
            // entities are being marked deleted.
            List<SPQueryId> rows = Rows<SPQueryId>(em).Where(r => r.QueryId == queryId).ToList();
            rows.ForEach(r => r.EntityAspect.Delete());
            em.SaveChanges();
            return new List<SPQueryId>();
        }

        /// <summary>
        /// The ids the user or group may see, or null when it sees everything (it ignores permission
        /// checks). A user without permission rows of its own sees through its groups' rows.
        /// </summary>
        private static HashSet<Guid> Visible(EntityManager em, Guid? userOrGroupId)
        {
            // Looks for the id among the users first; a group id finds no user and goes straight
            // to the permission rows.
            AppUser user = Rows<AppUser>(em).FirstOrDefault(u => u.InternalId == userOrGroupId);
            // A null result means "no filter"; MaySee treats null as seeing everything.
            if (user != null && DomainModel.Security.AppSecurityPrincipal.IgnorePermissionChecks(user)) return null;
            // Only active rows that grant an entity (EntityId set) and are not command permissions
            // (CommandId empty) count toward visibility.
            List<AppUserPermission> permissions = Rows<AppUserPermission>(em)
                .Where(a => a.Status == Active && a.EntityId.HasValue && !a.CommandId.HasValue).ToList();
            List<AppUserPermission> own = permissions.Where(a => a.AppUserId == userOrGroupId).ToList();
            // The group fallback runs only when the id has no permission rows of its own. A user
            // with even one own row does not also get its groups' rows.
            if (own.Count == 0)
            {
                // Collects the groups that the id is an active member of; their permission rows
                // are taken as the id's own.
                List<Guid> groups = Rows<AppUserGroupMember>(em).Where(m => m.Status == Active && m.AppUserId == userOrGroupId).Select(m => m.AppUserGroupId).ToList();
                own = permissions.Where(a => a.AppUserId.HasValue && groups.Contains(a.AppUserId.Value)).ToList();
            }
            // An id with neither own nor group rows gets an empty set and so sees nothing, unlike
            // the null set, which sees everything.
            return new HashSet<Guid>(own.Select(a => a.EntityId.Value));
        }

        /// <summary>An entity is seen when it or one of its containers is permitted.</summary>
        private static bool MaySee(HashSet<Guid> visible, Guid id, IEnumerable<Guid> containers)
        {
            // Example: visible {O} with id E and containers [O] gives true through the container,
            // and visible {} gives false for any input.
            return visible == null || visible.Contains(id) || containers.Any(visible.Contains);
        }

        private static bool Contains(string value, string searchString)
        {
            // A null or empty search string matches every value, and a null value matches no other
            // search. The match is ordinal and ignores case, so "ab" is found in "xABy".
            return string.IsNullOrEmpty(searchString) || (value != null && value.IndexOf(searchString, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        private static string FullName(Person person)
        {
            // Gives "Name, FirstName" (name "N" and first name "F" make "N, F"); a null person
            // gives an empty string, so report columns are never null.
            return person == null ? string.Empty : string.Format("{0}, {1}", person.Name, person.FirstName);
        }

        /// <summary>A row id made of two ids, the same for the same pair.</summary>
        private static Guid Combine(Guid a, Guid b)
        {
            // XORs the two ids byte by byte. Swapping the arguments gives the same id, because XOR
            // is symmetric. Example bytes 0x0F and 0xF0 give 0xFF.
            byte[] x = a.ToByteArray(), y = b.ToByteArray();
            for (int i = 0; i < x.Length; i++) x[i] ^= y[i];
            return new Guid(x);
        }

        private static Dictionary<Guid, T> ById<T>(IEnumerable<T> entities, Func<T, Guid> id)
        {
            // Groups by id before building the dictionary, so duplicate ids keep the first entity
            // instead of making ToDictionary throw.
            return entities.GroupBy(id).ToDictionary(g => g.Key, g => g.First());
        }

        private static TValue Find<TValue>(Dictionary<Guid, TValue> map, Guid? id) where TValue : class
        {
            TValue value;
            // A null id or an id not in the map gives null, which callers turn into empty or
            // default columns.
            return id.HasValue && map.TryGetValue(id.Value, out value) ? value : null;
        }

        #endregion

        #region employees

        /// <summary>
        /// Active employees whose person holds a current trainee employment and who have an active
        /// required training or curriculum assigned.
        /// </summary>
        private static List<Employee> CurrentEmployeesWithRequiredTrainings(EntityManager em)
        {
            // The current date comes from SysConfig, not the machine clock, and the same value is
            // used for every employment check.
            DateTime now = SysConfig.GetCurrentDate(em);
            List<Person> persons = Rows<Person>(em);
            // Person ids with an active trainee employment whose range holds the current date,
            // with both bounds inclusive.
            HashSet<Guid> current = new HashSet<Guid>(Rows<Employment>(em)
                .Where(e => e.Status == Active && e.RoleInOrganisationId == GUIDsSetupForDefaultValues.TraineeRoleGUID && e.EffectiveFrom <= now && e.EffectiveTo >= now)
                .Select(e => e.PersonId));
            // Employee ids with at least one active required-training or curriculum assignment;
            // the two sources are merged, so an employee counted twice is kept once.
            HashSet<Guid?> required = new HashSet<Guid?>(Rows<RelEmployeeTraining>(em).Where(r => r.Status == Active).Select(r => r.EmployeeId)
                .Concat(Rows<RelEmployeeCurriculum>(em).Where(r => r.Status == Active).Select(r => r.EmployeeId)));
            return Rows<Employee>(em)
                .Where(e => e.Status == Active && required.Contains(e.InternalId))
                .Where(e => persons.Any(p => p.EmployeeId == e.InternalId && current.Contains(p.InternalId)))
                .ToList();
        }

        /// <summary>
        /// Per employee (person) one row per employment (current first), then one per assigned
        /// curriculum and one per tracking entry; the person's columns are on every row. Filtered by
        /// the organisations, supervisors or employees (persons) of the query (any of them matches).
        /// </summary>
        private static IEnumerable GetEmployeeInfo(EntityManager em, IDictionary<string, object> p)
        {
            // queryId selects the saved filter; each QueryIds call below reads one entity type out
            // of the same loaded SPQueryId list.
            Guid? queryId = Arg<Guid?>(p, "queryId");
            List<SPQueryId> query = Rows<SPQueryId>(em);
            List<Guid> orgIds = QueryIds(query, queryId, SPQueryId.SPQueryEntityType.Organisation);
            List<Guid> supervisorIds = QueryIds(query, queryId, SPQueryId.SPQueryEntityType.Supervisor);
            List<Guid> personIds = QueryIds(query, queryId, SPQueryId.SPQueryEntityType.Employee);
            // The filter applies only for a non-empty query id; without one, every active employee
            // person gets rows.
            bool filtered = queryId.HasValue && queryId.Value != Guid.Empty;
            DateTime now = SysConfig.GetCurrentDate(em);

            Dictionary<Guid, Party> parties = ById(Rows<Party>(em), x => x.InternalId);
            Dictionary<Guid, BaseDefinition> definitions = ById(Rows<BaseDefinition>(em), x => x.InternalId);
            Dictionary<Guid, BaseRole> roles = ById(Rows<BaseRole>(em), x => x.InternalId);
            Dictionary<Guid, Address> addresses = ById(Rows<Address>(em), x => x.InternalId);
            Dictionary<Guid, EmailAddress> emails = ById(Rows<EmailAddress>(em), x => x.InternalId);
            Dictionary<Guid, TelephoneNumber> phones = ById(Rows<TelephoneNumber>(em), x => x.InternalId);
            Dictionary<Guid, Curriculum> curricula = ById(Rows<Curriculum>(em), x => x.InternalId);
            Dictionary<Guid, TrackingIssue> issues = ById(Rows<TrackingIssue>(em), x => x.InternalId);
            List<CurriculumVersion> curriculumVersions = Rows<CurriculumVersion>(em).Where(v => v.Status == Active).ToList();
            List<Employment> employments = Rows<Employment>(em).Where(e => e.Status == Active).ToList();
            List<RelEmployeeCurriculum> assigned = Rows<RelEmployeeCurriculum>(em).Where(r => r.Status == Active).ToList();
            List<TrackingDetail> tracking = Rows<TrackingDetail>(em).Where(t => t.Status == Active).ToList();

            List<ViewEmployeeInfo> result = new List<ViewEmployeeInfo>();
            // Only active persons linked to an employee get rows; Party is loaded once and its
            // Person subtype taken here.
            foreach (Person person in parties.Values.OfType<Person>().Where(x => x.Status == Active && x.EmployeeId.HasValue))
            {
                // Active employments of the person, ordered current-first (true sorts above false
                // in descending order) and then by latest EffectiveFrom. Example: a current one
                // from last year comes before a past one that started this year.
                List<Employment> own = employments.Where(e => e.PersonId == person.InternalId)
                    .OrderByDescending(e => e.EffectiveFrom <= now && e.EffectiveTo >= now).ThenByDescending(e => e.EffectiveFrom).ToList();
                // A person passes when listed directly, or when any of its active employments,
                // current or not, has a listed organisation or a listed supervisor.
                if (filtered && !personIds.Contains(person.InternalId)
                    && !own.Any(e => orgIds.Contains(e.OrganisationId) || (e.SupervisorId.HasValue && supervisorIds.Contains(e.SupervisorId.Value))))
                    continue;
                // Builds one row with the person's columns and the given employment's columns. A
                // null employment leaves the organisation, role and supervisor columns empty and
                // the dates at Defines.EmptyDate. The curriculum and tracking columns start empty
                // for the loops below to fill.
                Func<Employment, ViewEmployeeInfo> row = e =>
                {
                    Organisation org = e == null ? null : Find(parties, e.OrganisationId) as Organisation;
                    Person supervisor = e == null ? null : Find(parties, e.SupervisorId) as Person;
                    BaseDefinition salutation = Find(definitions, person.SalutationId), title = Find(definitions, person.TitleId);
                    BaseRole role = e == null ? null : Find(roles, e.RoleInOrganisationId);
                    Address address = Find(addresses, person.DefaultAddressId);
                    EmailAddress email = Find(emails, person.DefaultEmailId);
                    TelephoneNumber phone = Find(phones, person.DefaultTelephoneId);
                    return new ViewEmployeeInfo
                    {
                        PersonId = person.InternalId, ID = person.ID ?? string.Empty, FirstName = person.FirstName ?? string.Empty,
                        LastName = person.Name ?? string.Empty, IsMale = person.IsMale, Alias = person.Alias,
                        Salutation = salutation == null ? string.Empty : salutation.Name, Title = title == null ? string.Empty : title.Name,
                        DOB = person.DOB, PersonType = person.PersonType, IsEmployee = person.IsEmployee, Notes = person.Notes,
                        DefaultAddressId = person.DefaultAddressId, DefaultEmailId = person.DefaultEmailId, DefaultTelephoneId = person.DefaultTelephoneId,
                        ExpiryDate = person.ExpiryDate, Street = address == null ? null : address.Street, AreaCode = address == null ? null : address.AreaCode,
                        City = address == null ? null : address.City, Email = email == null ? null : email.Email,
                        TelephoneAreaCode = phone == null ? null : phone.AreaCode,
                        OrganisationId = org == null ? Guid.Empty : org.InternalId, OrganisationName = org == null ? string.Empty : org.Name,
                        OrganisationFullPath = org == null ? string.Empty : org.FullName ?? org.Name,
                        EmploymentId = e == null ? Guid.Empty : e.InternalId,
                        EmploymentEffectiveFrom = e == null ? Defines.EmptyDate : e.EffectiveFrom, EmploymentEffectiveTo = e == null ? Defines.EmptyDate : e.EffectiveTo,
                        InternalEmployee = e == null ? null : e.InternalEmployee, FieldSalesForce = e == null ? null : e.FieldSalesForce,
                        Position = e == null ? null : e.Position, Company = e == null ? null : e.Company,
                        SupervisorId = e == null ? null : e.SupervisorId, RoleInOrganisationId = e == null ? null : e.RoleInOrganisationId,
                        AlternateOrganisationName = e == null ? string.Empty : e.AlternateOrganisationName ?? string.Empty,
                        RoleInOrganisationName = role == null ? string.Empty : role.Name,
                        SupervisorFirstName = supervisor == null ? string.Empty : supervisor.FirstName ?? string.Empty,
                        SupervisorLastName = supervisor == null ? string.Empty : supervisor.Name ?? string.Empty,
                        CurriculumName = string.Empty, CurriculumFullPath = string.Empty, TrackingIssueTitle = string.Empty,
                        CurriculumVersionEffectiveFrom = Defines.EmptyDate, CurriculumVersionEffectiveTo = Defines.EmptyDate
                    };
                };
                // The curriculum and tracking rows repeat the columns of this first, most current
                // employment.
                Employment first = own.FirstOrDefault();
                // A person with no employment still gets exactly one row, built from a null
                // employment; otherwise there is one row per employment in the order above.
                result.AddRange(own.Count == 0 ? new[] { row(null) } : own.Select(row));
                // Curriculum assignments are keyed by employee id (person.EmployeeId), while
                // tracking entries below are keyed by the person's own id.
                foreach (RelEmployeeCurriculum rel in assigned.Where(r => r.EmployeeId == person.EmployeeId))
                {
                    Curriculum curriculum = Find(curricula, rel.CurriculumId);
                    // An assignment whose curriculum is missing or not active adds no row.
                    if (curriculum == null || curriculum.Status != Active) continue;
                    // Picks the version in effect now, else the one with the latest EffectiveFrom;
                    // with no active version, the version columns stay empty.
                    CurriculumVersion version = curriculumVersions.Where(v => v.CurriculumId == curriculum.InternalId)
                        .OrderByDescending(v => v.EffectiveFrom <= now && v.EffectiveTo >= now).ThenByDescending(v => v.EffectiveFrom).FirstOrDefault();
                    ViewEmployeeInfo item = row(first);
                    // Clears EmploymentId so a curriculum row cannot be taken for an employment
                    // row, even though it shows the first employment's other columns.
                    item.EmploymentId = Guid.Empty;
                    item.CurriculumId = curriculum.InternalId;
                    item.IsBinding = rel.IsBinding;
                    item.CurriculumName = curriculum.Name ?? string.Empty;
                    item.CurriculumFullPath = curriculum.FullName ?? curriculum.Name ?? string.Empty;
                    item.CurriculumInfo = curriculum.Info;
                    item.CurriculumVersionId = version == null ? Guid.Empty : version.InternalId;
                    item.CurriculumVersionName = version == null ? null : version.Version;
                    item.CurriculumVersionEffectiveFrom = version == null ? Defines.EmptyDate : version.EffectiveFrom;
                    item.CurriculumVersionEffectiveTo = version == null ? Defines.EmptyDate : version.EffectiveTo;
                    result.Add(item);
                }
                foreach (TrackingDetail detail in tracking.Where(t => t.PartyID == person.InternalId))
                {
                    TrackingIssue issue = Find(issues, detail.IssueID);
                    // Tracking rows also repeat the first employment's columns, with EmploymentId
                    // cleared, and add the issue and date.
                    ViewEmployeeInfo item = row(first);
                    item.EmploymentId = Guid.Empty;
                    item.TrackingIssueId = detail.IssueID;
                    item.TrackingIssueTitle = issue == null ? string.Empty : issue.Title ?? string.Empty;
                    item.TrackingDetailDate = detail.Date;
                    result.Add(item);
                }
            }
            return result;
        }

        #endregion

        #region training history

        /// <summary>One attendance of an employee at an appointment, per training version of the appointment.</summary>
        private sealed class Attendance
        {
            /// <summary>
            /// The person-to-appointment link row; its id and the version link's id together form
            /// Id.
            /// </summary>
            public RelAppointmentEmployee Rel;
            public Appointment Appointment;
            public Employee Employee;
            public Person Person;
            public AppointmentStatusType Status;
            public RelAppointmentTrainingVersion RelVersion;
            public TrainingVersion Version;
            public Training Training;
            /// <summary>
            /// Shared by every Attendance of the same person and appointment, one list per person's
            /// link rather than per version.
            /// </summary>
            public List<Person> Trainers;
            /// <summary>
            /// Distinct per pair of employee link and version link, so an appointment with two
            /// training versions gives two rows with different ids.
            /// </summary>
            public Guid Id { get { return Combine(Rel.InternalId, RelVersion.InternalId); } }
        }

        /// <summary>
        /// Central join used by both views and all training procedures. It yields one entry per
        /// (active employee link, active training version link) of an active appointment. Links to
        /// a missing or inactive appointment, a missing employee, a person-less employee or a
        /// version without a training are dropped.
        /// </summary>
        private static List<Attendance> Attendances(EntityManager em)
        {
            // Only active appointments are indexed, so Find returns null for inactive ones and
            // their attendances are skipped.
            Dictionary<Guid, Appointment> appointments = ById(Rows<Appointment>(em).Where(a => a.Status == Active), x => x.InternalId);
            Dictionary<Guid, Employee> employees = ById(Rows<Employee>(em), x => x.InternalId);
            List<Person> persons = Rows<Person>(em);
            Dictionary<Guid, AppointmentStatusType> statuses = ById(Rows<AppointmentStatusType>(em), x => x.InternalId);
            Dictionary<Guid, TrainingVersion> versions = ById(Rows<TrainingVersion>(em), x => x.InternalId);
            Dictionary<Guid, Training> trainings = ById(Rows<Training>(em), x => x.InternalId);
            List<RelAppointmentTrainingVersion> relVersions = Rows<RelAppointmentTrainingVersion>(em).Where(r => r.Status == Active).ToList();
            // Trainer links are not filtered by status here; every link whose trainer is a known
            // person counts.
            List<RelAppointmentTrainer> relTrainers = Rows<RelAppointmentTrainer>(em);

            List<Attendance> result = new List<Attendance>();
            // A link with a null Status is treated as active.
            foreach (RelAppointmentEmployee rel in Rows<RelAppointmentEmployee>(em).Where(r => (r.Status ?? Active) == Active))
            {
                Appointment appointment = Find(appointments, rel.AppointmentId);
                Employee employee = Find(employees, rel.EmployeeId);
                if (appointment == null || employee == null) continue;
                Person person = persons.FirstOrDefault(x => x.EmployeeId == employee.InternalId);
                // Trainer ids without a matching person are dropped rather than kept as null
                // entries.
                List<Person> trainers = relTrainers.Where(t => t.AppointmentId == appointment.InternalId)
                    .Select(t => persons.FirstOrDefault(x => x.InternalId == t.TrainerId)).Where(x => x != null).ToList();
                foreach (RelAppointmentTrainingVersion relVersion in relVersions.Where(r => r.AppointmentId == appointment.InternalId))
                {
                    TrainingVersion version = Find(versions, relVersion.TrainingVersionId);
                    Training training = version == null ? null : Find(trainings, version.TrainingId);
                    // Checked per version: a missing person drops every version of the attendance,
                    // while a missing version or training drops only that one.
                    if (person == null || training == null) continue;
                    result.Add(new Attendance
                    {
                        Rel = rel, Appointment = appointment, Employee = employee, Person = person, Status = Find(statuses, rel.AppointmentStatusId),
                        RelVersion = relVersion, Version = version, Training = training, Trainers = trainers
                    });
                }
            }
            return result;
        }

        /// <summary>The view ViewEmployeesTrainingHistories: every attendance; SuccessFlag is the status's system-use flag (Successful).</summary>
        private static List<ViewEmployeesTrainingHistory> TrainingHistory(EntityManager em)
        {
            // A null status gives an empty status name and a null SuccessFlag, not false.
            return Attendances(em).Select(a => new ViewEmployeesTrainingHistory
            {
                EmployeeId = a.Employee.InternalId, FirstName = a.Person.FirstName ?? string.Empty, LastName = a.Person.Name ?? string.Empty,
                TrainingVersionId = a.Version.InternalId, Title = a.Version.Title ?? string.Empty, Version = a.Version.Version ?? string.Empty,
                AppointmentStart = a.Appointment.StartDateTime, AppointmentEnd = a.Appointment.EndDateTime,
                AppointmentStatus = a.Status == null ? string.Empty : a.Status.Name, SuccessFlag = a.Status == null ? null : a.Status.SystemUseOnly
            }).ToList();
        }

        /// <summary>The view ViewEmployeesTrainingHistoriesWithTrainers: every attendance once per trainer of the appointment.</summary>
        private static List<ViewEmployeesTrainingHistoryWithTrainers> TrainingHistoryWithTrainers(EntityManager em)
        {
            List<ViewEmployeesTrainingHistoryWithTrainers> result = new List<ViewEmployeesTrainingHistoryWithTrainers>();
            foreach (Attendance a in Attendances(em))
            {
                // DefaultIfEmpty yields one null trainer when there are none, so an attendance
                // without trainers still gives one row with null trainer names. Two trainers give
                // two rows.
                foreach (Person trainer in a.Trainers.DefaultIfEmpty())
                {
                    result.Add(new ViewEmployeesTrainingHistoryWithTrainers
                    {
                        EmployeeId = a.Employee.InternalId, FirstName = a.Person.FirstName ?? string.Empty, LastName = a.Person.Name ?? string.Empty,
                        TrainingID = a.Training.ID ?? string.Empty, TrainingVersionId = a.Version.InternalId, Title = a.Version.Title ?? string.Empty,
                        Version = a.Version.Version ?? string.Empty, EffectiveFrom = a.Version.EffectiveFrom, EffectiveTo = a.Version.EffectiveTo,
                        AppointmentStart = a.Appointment.StartDateTime, AppointmentEnd = a.Appointment.EndDateTime,
                        AppointmentStatus = a.Status == null ? string.Empty : a.Status.Name, SuccessFlag = a.Status == null ? null : a.Status.SystemUseOnly,
                        TrainerFirstName = trainer == null ? null : trainer.FirstName, TrainerLastName = trainer == null ? null : trainer.Name,
                        AppointmentId = a.Appointment.InternalId
                    });
                }
            }
            return result;
        }

        /// <summary>The employee's attendances at appointments overlapping From..To (a missing bound is open).</summary>
        private static IEnumerable GetEmployeesTrainingHistoryReport(EntityManager em, IDictionary<string, object> p)
        {
            // A missing EmployeeId gives null, which no attendance matches, so the report is
            // empty. A missing From or To becomes MinValue or MaxValue, leaving that side open.
            Guid? employeeId = Arg<Guid?>(p, "EmployeeId");
            DateTime from = Arg<DateTime?>(p, "From") ?? DateTime.MinValue, to = Arg<DateTime?>(p, "To") ?? DateTime.MaxValue;
            Dictionary<Guid, BaseCodeTable> codes = ById(Rows<BaseCodeTable>(em), x => x.InternalId);
            return Attendances(em)
                .Where(a => a.Employee.InternalId == employeeId && a.Appointment.StartDateTime <= to && a.Appointment.EndDateTime >= from)
                .Select(a =>
                {
                    // Only the first trainer goes into the trainer columns; the Trainers column
                    // carries the appointment's own text field.
                    Person trainer = a.Trainers.FirstOrDefault();
                    BaseCodeTable type = Find(codes, a.Training.TrainingTypeId), attendance = Find(codes, a.RelVersion.AttendanceTypeId);
                    return new ViewEmployeesTrainingHistoryReport
                    {
                        ViewInternalId = a.Id, EmployeeId = a.Employee.InternalId, FirstName = a.Person.FirstName, LastName = a.Person.Name ?? string.Empty,
                        TrainingID = a.Training.ID ?? string.Empty, TrainingVersionId = a.Version.InternalId, Title = a.Version.Title ?? string.Empty,
                        Version = a.Version.Version ?? string.Empty, EffectiveFrom = a.Version.EffectiveFrom, EffectiveTo = a.Version.EffectiveTo,
                        TrainingTypeName = type == null ? string.Empty : type.Name, AppointmentStart = a.Appointment.StartDateTime,
                        AppointmentEnd = a.Appointment.EndDateTime, AppointmentStatus = a.Status == null ? string.Empty : a.Status.Name,
                        SuccessFlag = a.Status == null ? null : a.Status.SystemUseOnly, TrainerInternalId = trainer == null ? null : trainer.InternalId,
                        TrainerFirstName = trainer == null ? null : trainer.FirstName, TrainerLastName = trainer == null ? null : trainer.Name,
                        AttendanceType = attendance == null ? null : attendance.Name, ApptNotes = a.Appointment.Remarks,
                        AppointmentId = a.Appointment.InternalId, Trainers = a.Appointment.Trainers,
                        TrainingRegulation = a.Version.BasedOnRegulation ?? string.Empty
                    };
                }).ToList();
        }

        /// <summary>
        /// Attendances at appointments overlapping RangeStart..RangeEnd (a missing bound is open),
        /// with the person's employment, organisation and training details.
        /// </summary>
        private static IEnumerable GetAppointmentsInTimeRange(EntityManager em, IDictionary<string, object> p)
        {
            DateTime start = Arg<DateTime?>(p, "RangeStart") ?? DateTime.MinValue, end = Arg<DateTime?>(p, "RangeEnd") ?? DateTime.MaxValue;
            // The range filter runs on attendances before rows are built, so appointments outside
            // the range cost no employment or organisation lookups.
            return AttendanceRows(em, a => a.Appointment.StartDateTime <= end && a.Appointment.EndDateTime >= start);
        }

        /// <summary>
        /// The attendance rows of the query's filter: those of the listed organisations, supervisors,
        /// heads or employees (persons), and of the listed training groups or trainings; Guid.Empty: all.
        /// </summary>
        private static IEnumerable GetTrainingHistoryAttendance(EntityManager em, IDictionary<string, object> p)
        {
            Guid? queryId = Arg<Guid?>(p, "queryId");
            List<SPQueryId> query = Rows<SPQueryId>(em);
            List<Guid> orgIds = QueryIds(query, queryId, SPQueryId.SPQueryEntityType.Organisation);
            List<Guid> supervisorIds = QueryIds(query, queryId, SPQueryId.SPQueryEntityType.Supervisor);
            List<Guid> personIds = QueryIds(query, queryId, SPQueryId.SPQueryEntityType.Employee);
            List<Guid> headIds = QueryIds(query, queryId, SPQueryId.SPQueryEntityType.HeadPerson);
            List<Guid> groupIds = QueryIds(query, queryId, SPQueryId.SPQueryEntityType.TrainingGroup);
            List<Guid> trainingIds = QueryIds(query, queryId, SPQueryId.SPQueryEntityType.Training);
            // Each group of criteria applies only when it has ids. Hierarchy ids (organisation,
            // supervisor, head, person) match if any one matches. Training ids match by group or
            // training. The two groups must both hold, so one organisation plus one training keeps
            // only that organisation's rows for that training.
            bool hierarchy = orgIds.Count + supervisorIds.Count + personIds.Count + headIds.Count > 0;
            bool trainings = groupIds.Count + trainingIds.Count > 0;
            // Every attendance is built first and then filtered, because organisation, supervisor
            // and head are known only after the employment lookup in AttendanceRows.
            return AttendanceRows(em, a => true).Where(r =>
                (!hierarchy || orgIds.Contains(r.OrganisationId) || personIds.Contains(r.PersonId)
                    || (r.SupervisorId.HasValue && supervisorIds.Contains(r.SupervisorId.Value)) || (r.HeadPersonId.HasValue && headIds.Contains(r.HeadPersonId.Value)))
                && (!trainings || groupIds.Contains(r.TrainingGroupId) || trainingIds.Contains(r.TrainingId))).ToList();
        }

        /// <summary>
        /// ViewTrainingHistoryAttendance rows of the attendances; the employment is the person's
        /// trainee employment in effect at the appointment's start, else the latest one.
        /// </summary>
        private static List<ViewTrainingHistoryAttendance> AttendanceRows(EntityManager em, Func<Attendance, bool> filter)
        {
            // Builds one row per attendance that passes the filter. Lookups that find nothing give
            // Guid.Empty, empty strings, Defines.EmptyDate or false instead of null in most
            // columns.
            Dictionary<Guid, Party> parties = ById(Rows<Party>(em), x => x.InternalId);
            Dictionary<Guid, BaseDefinition> definitions = ById(Rows<BaseDefinition>(em), x => x.InternalId);
            Dictionary<Guid, BaseCodeTable> codes = ById(Rows<BaseCodeTable>(em), x => x.InternalId);
            Dictionary<Guid, TrainingGroup> groups = ById(Rows<TrainingGroup>(em), x => x.InternalId);
            // Only active trainee employments are considered; a person without one gets empty
            // employment, organisation and supervisor columns.
            List<Employment> employments = Rows<Employment>(em)
                .Where(e => e.Status == Active && e.RoleInOrganisationId == GUIDsSetupForDefaultValues.TraineeRoleGUID).ToList();

            List<ViewTrainingHistoryAttendance> result = new List<ViewTrainingHistoryAttendance>();
            foreach (Attendance a in Attendances(em).Where(filter))
            {
                DateTime at = a.Appointment.StartDateTime;
                // Prefers the employment in effect at the appointment's start, with both bounds
                // inclusive, else the one with the latest EffectiveFrom. Example: an appointment
                // after all employments ended takes the most recently started one.
                Employment e = employments.Where(x => x.PersonId == a.Person.InternalId)
                    .OrderByDescending(x => x.EffectiveFrom <= at && x.EffectiveTo >= at).ThenByDescending(x => x.EffectiveFrom).FirstOrDefault();
                Organisation org = e == null ? null : Find(parties, e.OrganisationId) as Organisation;
                // The head person comes from the organisation of the chosen employment, so a
                // person without employment has no head.
                Person head = org == null ? null : Find(parties, org.HeadPersonId) as Person;
                Person supervisor = e == null ? null : Find(parties, e.SupervisorId) as Person;
                BaseDefinition salutation = Find(definitions, a.Person.SalutationId), title = Find(definitions, a.Person.TitleId);
                BaseCodeTable attendance = Find(codes, a.RelVersion.AttendanceTypeId), type = Find(codes, a.Training.TrainingTypeId);
                // A training with no group, or an unknown one, gives empty group columns;
                // TrainingGroupId is still copied as stored.
                TrainingGroup group = Find(groups, a.Training.GroupId);
                result.Add(new ViewTrainingHistoryAttendance
                {
                    ViewInternalId = a.Id, OrganisationId = org == null ? Guid.Empty : org.InternalId, OrganisationName = org == null ? string.Empty : org.Name,
                    OrganisationFullPath = org == null ? string.Empty : org.FullName ?? org.Name, HeadPersonId = head == null ? null : head.InternalId,
                    HeadPersonFirstName = head == null ? string.Empty : head.FirstName ?? string.Empty, HeadPersonLastName = head == null ? string.Empty : head.Name ?? string.Empty,
                    HeadPersonFullName = FullName(head), PersonId = a.Person.InternalId, PersonIDName = a.Person.ID ?? string.Empty,
                    PersonFirstName = a.Person.FirstName ?? string.Empty, PersonLastName = a.Person.Name ?? string.Empty, IsMale = a.Person.IsMale,
                    Alias = a.Person.Alias, Salutation = salutation == null ? string.Empty : salutation.Name, Title = title == null ? string.Empty : title.Name,
                    DOB = a.Person.DOB, IsEmployee = a.Person.IsEmployee, Notes = a.Person.Notes, ExpiryDate = a.Person.ExpiryDate,
                    EmploymentId = e == null ? Guid.Empty : e.InternalId, EmploymentEffectiveFrom = e == null ? Defines.EmptyDate : e.EffectiveFrom,
                    EmploymentEffectiveTo = e == null ? Defines.EmptyDate : e.EffectiveTo, InternalEmployee = e != null && (e.InternalEmployee ?? false),
                    FieldSalesForce = e != null && (e.FieldSalesForce ?? false), Position = e == null ? string.Empty : e.Position ?? string.Empty,
                    Company = e == null ? string.Empty : e.Company ?? string.Empty, SupervisorId = e == null ? null : e.SupervisorId,
                    RoleInOrganisationId = e == null ? null : e.RoleInOrganisationId,
                    SupervisorFirstName = supervisor == null ? string.Empty : supervisor.FirstName ?? string.Empty,
                    SupervisorLastName = supervisor == null ? string.Empty : supervisor.Name ?? string.Empty, SupervisorFullName = FullName(supervisor),
                    AppointmentId = a.Appointment.InternalId, AppointmentStart = a.Appointment.StartDateTime, AppointmentEnd = a.Appointment.EndDateTime,
                    AppointmentRemarks = a.Appointment.Remarks ?? string.Empty, IsAllDay = a.Appointment.IsAllDay ?? false,
                    Trainers = a.Appointment.Trainers ?? string.Empty, AppointmentStatusTypeId = a.Rel.AppointmentStatusId,
                    AppointmentStatusName = a.Status == null ? string.Empty : a.Status.Name, AppointmentAttendanceTypeId = a.RelVersion.AttendanceTypeId,
                    AppointmentAttendanceName = attendance == null ? string.Empty : attendance.Name, TrainingVersionId = a.Version.InternalId,
                    TrainingVersionEffectiveFrom = a.Version.EffectiveFrom, TrainingVersionEffectiveTo = a.Version.EffectiveTo,
                    TrainingVersionTitle = a.Version.Title ?? string.Empty, TrainingVersionName = a.Version.Version ?? string.Empty,
                    TrainingId = a.Training.InternalId, TrainingIDName = a.Training.ID ?? string.Empty, TrainingGroupId = a.Training.GroupId,
                    TrainingGroupName = group == null ? string.Empty : group.Name, TrainingGroupFullPath = group == null ? string.Empty : group.FullName ?? group.Name,
                    TrainingTypeName = type == null ? string.Empty : type.Name, TrainingRegulation = a.Version.BasedOnRegulation ?? string.Empty
                });
            }
            // Rows keep the order of Attendances, that is appointment link order and then version
            // order within each link.
            return result;
        }

        #endregion
    }
}
