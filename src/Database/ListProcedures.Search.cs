/*
 * Registers named server procedures on the Production data source and implements them as in-memory
 * queries. Each procedure reads its arguments from the parameter dictionary by name, loads whole
 * entity tables through Rows, indexes them by id with ById or ToLookup, filters by Active status,
 * the configured current date and the user group's visibility, and projects flat view rows. The
 * person queries share PersonRow, and the training queries share VisibleTrainings, ActiveVersions,
 * PickVersion and TrainingByGroupRow; the trainer search reuses the training helpers. The
 * organisation, curriculum and training-group trees all go through the generic TreeRows. A
 * procedure can only be called by name once RegisterSearchProcedures has run.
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
    /// The production database's searches and permission-filtered lists of persons, trainings,
    /// trainers and the organisation, curriculum and training-group trees.
    /// </summary>
    public static partial class Procedures
    {
        /// <summary>
        /// Every procedure has the same shape, taking an EntityManager and an argument dictionary
        /// and returning an IEnumerable of view rows.
        /// </summary>
        private static void RegisterSearchProcedures()
        {
            // A procedure is reachable only under the exact string given here, so renaming a
            // string changes the name callers must use.
            EntityServer.RegisterProcedure(Production, "SearchPersonByUser", SearchPersonByUser);
            // The lambda reads OrganisationId from p again for each employment it tests and keeps
            // only the employments whose OrganisationId equals it. PersonsOf then applies the
            // role, time point and visibility filters.
            EntityServer.RegisterProcedure(Production, "GetPersonsByOrganisation", (em, p) => PersonsOf(em, p, e => e.OrganisationId == Arg<Guid?>(p, "OrganisationId")));
            EntityServer.RegisterProcedure(Production, "GetPersonsByCurriculum", GetPersonsByCurriculum);
            EntityServer.RegisterProcedure(Production, "SearchTrainingByUser", SearchTrainingByUser);
            EntityServer.RegisterProcedure(Production, "SearchTrainingVersionsByUser", SearchTrainingVersionsByUser);
            EntityServer.RegisterProcedure(Production, "GetTrainingsByGroup", GetTrainingsByGroup);
            EntityServer.RegisterProcedure(Production, "SearchTrainersSPQuery", SearchTrainersSPQuery);
            EntityServer.RegisterProcedure(Production, "GetOrganisationAllByUser", GetOrganisationAllByUser);
            EntityServer.RegisterProcedure(Production, "GetCurriculumAllByUser", GetCurriculumAllByUser);
            EntityServer.RegisterProcedure(Production, "GetTrainingGroupsAllByUser", GetTrainingGroupsAllByUser);
            EntityServer.RegisterProcedure(Production, "GetRequirementVersionsOwnedByUser", GetRequirementVersionsOwnedByUser);
            EntityServer.RegisterProcedure(Production, "GetRequirementProfileVersionsOwnedByUser", GetRequirementProfileVersionsOwnedByUser);
        }

        #region persons

        /// <summary>One row per employment shown (none: the person alone, without organisation).</summary>
        private static ViewSearchPerson PersonRow(Person person, Employment employment, Dictionary<Guid, Party> parties, Dictionary<Guid, EmailAddress> emails)
        {
            // The as cast yields null when the id resolves to no Organisation, so an employment
            // whose OrganisationId points at another kind of party shows Guid.Empty and an empty
            // name.
            Organisation org = employment == null ? null : Find(parties, employment.OrganisationId) as Organisation;
            // The supervisor is resolved the same way, and FullName is passed the supervisor even
            // when it is null.
            Person supervisor = employment == null ? null : Find(parties, employment.SupervisorId) as Person;
            // The email comes from the person's default email id, not from the employment, so
            // every row of one person carries the same email.
            EmailAddress email = Find(emails, person.DefaultEmailId);
            // Null strings become string.Empty and missing dates become Defines.EmptyDate, so
            // these columns are filled even without an employment. InternalEmployee and
            // FieldSalesForce are the exception and stay null in that case.
            return new ViewSearchPerson
            {
                InternalId = person.InternalId, ID = person.ID ?? string.Empty, LastName = person.Name ?? string.Empty,
                FirstName = person.FirstName ?? string.Empty, PersonType = person.PersonType, IsEmployee = person.IsEmployee,
                OrganisationId = org == null ? Guid.Empty : org.InternalId, OrganisationName = org == null ? string.Empty : org.Name,
                EffectiveFrom = employment == null ? Defines.EmptyDate : employment.EffectiveFrom,
                EffectiveTo = employment == null ? Defines.EmptyDate : employment.EffectiveTo,
                InternalEmployee = employment == null ? null : employment.InternalEmployee, FieldSalesForce = employment == null ? null : employment.FieldSalesForce,
                Company = employment == null ? string.Empty : employment.Company ?? string.Empty,
                Position = employment == null ? string.Empty : employment.Position ?? string.Empty,
                SupervisorId = supervisor == null ? Guid.Empty : supervisor.InternalId, SupervisorFullName = FullName(supervisor),
                Comments = person.Comments ?? string.Empty, InitialEmploymentStart = person.InitialEmploymentStart ?? Defines.EmptyDate,
                LastSupervisorChangedOn = person.LastSupervisorChangedOn ?? Defines.EmptyDate, DefaultEmail = email == null ? string.Empty : email.Email
            };
        }

        /// <summary>
        /// Persons the user may see (the person or an organisation of its employments is permitted)
        /// matching the search text (ID, first or last name; empty: all), the expiry state and the
        /// person type (Undefined: any); employed ones (current employment in the role, Guid.Empty:
        /// any role) with a row per such employment, unemployed ones with one row.
        /// </summary>
        private static IEnumerable SearchPersonByUser(EntityManager em, IDictionary<string, object> p)
        {
            // The visible set is built once from the UserGroupId argument, and every person is
            // later tested against it with MaySee.
            HashSet<Guid> visible = Visible(em, Arg<Guid?>(p, "UserGroupId"));
            // Guid.Empty stands for any role, and the current-employment filter below skips the
            // role test for it.
            Guid roleId = Arg<Guid?>(p, "RoleId") ?? Guid.Empty;
            // Undefined switches off the person-type test in the filter below.
            int personType = Arg<int?>(p, "PersonType") ?? (int)Person.OrganisationPersonType.Undefined;
            string searchString = Arg<string>(p, "SearchString");
            // Without SearchExpire, only persons that have not expired are returned.
            bool searchExpire = Arg<bool?>(p, "SearchExpire") ?? false;
            // Both flags default to false, and a row is only added when the matching flag is set,
            // so a call without either flag returns an empty list.
            bool searchUnemployed = Arg<bool?>(p, "SearchUnemployed") ?? false, searchEmployed = Arg<bool?>(p, "SearchEmployed") ?? false;
            // The current date comes from SysConfig, not the machine clock, so the expiry and
            // employment tests follow the configured date.
            DateTime now = SysConfig.GetCurrentDate(em);
            // The whole Party table is indexed once, so PersonRow resolves organisations and
            // supervisors without querying per row.
            Dictionary<Guid, Party> parties = ById(Rows<Party>(em), x => x.InternalId);
            Dictionary<Guid, EmailAddress> emails = ById(Rows<EmailAddress>(em), x => x.InternalId);
            // Only active employments are kept, and they serve both the visibility test and the
            // employment rows.
            List<Employment> employments = Rows<Employment>(em).Where(e => e.Status == Active).ToList();

            List<ViewSearchPerson> result = new List<ViewSearchPerson>();
            // Persons are taken from the party dictionary filtered to active Person entries, so
            // organisations in the same table are skipped.
            foreach (Person person in parties.Values.OfType<Person>().Where(x => x.Status == Active))
            {
                // A person counts as expired when ExpiryDate is on or before now; an expiry equal
                // to now already counts as expired, and no expiry date never does.
                bool expired = person.ExpiryDate.HasValue && person.ExpiryDate.Value <= now;
                // A person is skipped when its expiry state differs from the one asked for, when a
                // person type is given and differs, or when none of ID, first name or last name
                // contains the search text.
                if (expired != searchExpire || (personType != (int)Person.OrganisationPersonType.Undefined && person.PersonType != personType)
                    || !(Contains(person.ID, searchString) || Contains(person.FirstName, searchString) || Contains(person.Name, searchString)))
                    continue;
                // These are all of the person's active employments, whatever their dates or role.
                List<Employment> own = employments.Where(e => e.PersonId == person.InternalId).ToList();
                // Visibility uses the organisations of all these employments, so a person stays
                // visible through a past or future employment in a permitted organisation.
                if (!MaySee(visible, person.InternalId, own.Select(e => e.OrganisationId))) continue;
                // An employment is current when now lies within EffectiveFrom and EffectiveTo
                // inclusive, and it must also be in the role when one is given. For example,
                // EffectiveTo equal to now is still current.
                List<Employment> current = own.Where(e => e.EffectiveFrom <= now && e.EffectiveTo >= now && (roleId == Guid.Empty || e.RoleInOrganisationId == roleId)).ToList();
                // One row is added per current employment, so a person with two current
                // employments appears twice, once per organisation.
                if (current.Count > 0 && searchEmployed) result.AddRange(current.Select(e => PersonRow(person, e, parties, emails)));
                // A person whose employments are all past, future or in another role counts as
                // unemployed here and yields a single row without organisation.
                if (current.Count == 0 && searchUnemployed) result.Add(PersonRow(person, null, parties, emails));
            }
            return result;
        }

        private static IEnumerable GetPersonsByCurriculum(EntityManager em, IDictionary<string, object> p)
        {
            // The chain runs from the curriculum to the employee ids related to it, then to the
            // persons with those ids, then to those persons' employments.
            Guid? curriculumId = Arg<Guid?>(p, "CurriculumId");
            // Only active relation rows of this curriculum contribute employee ids.
            HashSet<Guid?> employees = new HashSet<Guid?>(Rows<RelEmployeeCurriculum>(em).Where(r => r.Status == Active && r.CurriculumId == curriculumId).Select(r => r.EmployeeId));
            // Relations refer to the person's EmployeeId while employments refer to its
            // InternalId, so the ids are translated here.
            HashSet<Guid> persons = new HashSet<Guid>(Rows<Person>(em).Where(x => employees.Contains(x.EmployeeId)).Select(x => x.InternalId));
            // Each active employment of those persons becomes a candidate for PersonsOf's role,
            // time point and visibility filters.
            return PersonsOf(em, p, e => persons.Contains(e.PersonId));
        }

        /// <summary>
        /// Rows of the active employments chosen, in the role (Guid.Empty: any) and in effect at the
        /// time point (none or the empty date: any time), of persons the user may see.
        /// </summary>
        private static IEnumerable PersonsOf(EntityManager em, IDictionary<string, object> p, Func<Employment, bool> chosen)
        {
            // This is the same user-group visibility as the person search.
            HashSet<Guid> visible = Visible(em, Arg<Guid?>(p, "UserGroupId"));
            // The role argument here is named RoleInOrganisationId, unlike the RoleId used by
            // SearchPersonByUser.
            Guid roleId = Arg<Guid?>(p, "RoleInOrganisationId") ?? Guid.Empty;
            DateTime? timePoint = Arg<DateTime?>(p, "TimePoint");
            // Without a time point, or with one on or before Defines.EmptyDate, the time test is
            // dropped, so past and future employments in the role are all returned.
            bool anyTime = !timePoint.HasValue || timePoint.Value <= Defines.EmptyDate;
            Dictionary<Guid, Party> parties = ById(Rows<Party>(em), x => x.InternalId);
            Dictionary<Guid, EmailAddress> emails = ById(Rows<EmailAddress>(em), x => x.InternalId);
            // The list is materialised because the visibility test below scans it again for each
            // candidate row.
            List<Employment> employments = Rows<Employment>(em).Where(e => e.Status == Active).ToList();
            // Each chosen employment of a visible active person yields one row. Visibility is
            // tested against all of that person's active employments, not only the chosen one.
            return employments
                .Where(e => chosen(e) && (roleId == Guid.Empty || e.RoleInOrganisationId == roleId)
                    && (anyTime || (e.EffectiveFrom <= timePoint.Value && e.EffectiveTo >= timePoint.Value)))
                .Select(e => new { Employment = e, Person = Find(parties, e.PersonId) as Person })
                .Where(x => x.Person != null && x.Person.Status == Active
                    && MaySee(visible, x.Person.InternalId, employments.Where(e => e.PersonId == x.Person.InternalId).Select(e => e.OrganisationId)))
                .Select(x => PersonRow(x.Person, x.Employment, parties, emails)).ToList();
        }

        #endregion

        #region trainings

        /// <summary>The active trainings the user may see (the training or its group is permitted).</summary>
        private static List<Training> VisibleTrainings(EntityManager em, HashSet<Guid> visible)
        {
            // MaySee receives the group id as the only container, so a training is visible when
            // either its own id or its group's id is permitted.
            return Rows<Training>(em).Where(t => t.Status == Active && MaySee(visible, t.InternalId, new[] { t.GroupId })).ToList();
        }

        private static bool TrainingMatches(Training training, IEnumerable<TrainingVersion> versions, string searchString)
        {
            // Null synonyms are skipped, and a training without active versions can match only
            // through its ID.
            return Contains(training.ID, searchString) || versions.Any(v => Contains(v.Title, searchString)
                || (v.IntegratedSynonym != null && Contains(v.IntegratedSynonym, searchString)) || (v.UserDefinedSynonym != null && Contains(v.UserDefinedSynonym, searchString)));
        }

        private static bool IsExpired(Training training, DateTime now)
        {
            // A missing expiry date counts as Defines.MaxDate, so such a training stays unexpired,
            // while an expiry equal to now already counts as expired.
            return (training.ExpiryDate ?? Defines.MaxDate) <= now;
        }

        /// <summary>
        /// The version of the training chosen by TrainingVersionTemporalType: in effect at the time
        /// point (none: now), the latest overlapping the range, the version in use, or the version in
        /// use else the one in effect.
        /// </summary>
        private static TrainingVersion PickVersion(Training training, List<TrainingVersion> versions, int type, DateTime? timePoint, DateTime? start, DateTime? end, DateTime now)
        {
            // Current is measured at the time point, or at now when none is given.
            DateTime at = timePoint ?? now;
            // If several versions contain the date, the first one in lookup order wins.
            TrainingVersion current = versions.FirstOrDefault(v => v.EffectiveFrom <= at && v.EffectiveTo >= at);
            // Missing range bounds are open, and the overlapping version with the latest
            // EffectiveFrom wins. For example, versions starting at day 1 and day 5 that both
            // overlap the range give the day 5 version.
            TrainingVersion latest = versions.Where(v => v.EffectiveFrom <= (end ?? DateTime.MaxValue) && v.EffectiveTo >= (start ?? DateTime.MinValue))
                .OrderByDescending(v => v.EffectiveFrom).FirstOrDefault();
            // The version in use is null when VersionInUseId names no active version, because only
            // active versions reach this list.
            TrainingVersion inUse = versions.FirstOrDefault(v => v.InternalId == training.VersionInUseId);
            // All three candidates are computed before the switch, whatever type is asked for.
            switch ((TrainingVersionTemporalType)type)
            {
                case TrainingVersionTemporalType.Current: return current;
                case TrainingVersionTemporalType.VersionInUse: return inUse;
                case TrainingVersionTemporalType.LatestInTimeRange: return latest;
                // This falls back to the current version when the version in use is missing.
                case TrainingVersionTemporalType.SmartVersionInUseOrCurrent: return inUse ?? current;
                // Unknown type values fall back to the current version and then to the latest in
                // the range.
                default: return current ?? latest;
            }
        }

        private static ViewTrainingsByGroup TrainingByGroupRow(Training training, TrainingVersion version, Dictionary<Guid, TrainingGroup> groups, Dictionary<Guid, BaseCodeTable> codes)
        {
            // A missing group or training type gives an empty name rather than a failure.
            TrainingGroup group = Find(groups, training.GroupId);
            BaseCodeTable type = Find(codes, training.TrainingTypeId);
            return new ViewTrainingsByGroup
            {
                TrainingGroupId = training.GroupId, TrainingGroupName = group == null ? string.Empty : group.Name,
                TrainingInternalId = training.InternalId, TrainingID = training.ID ?? string.Empty, TrainingExpiryDate = training.ExpiryDate,
                IsIntegrated = training.IsIntegrated, FrequencySummary = training.FrequencySummary ?? string.Empty,
                Title = version.Title ?? string.Empty, Version = version.Version ?? string.Empty, EffectiveFrom = version.EffectiveFrom,
                EffectiveTo = version.EffectiveTo, TrainingVersionId = version.InternalId, TrainingTypeName = type == null ? string.Empty : type.Name,
                TrainingRegulation = version.BasedOnRegulation ?? string.Empty, UseIntegratedFrequency = training.UseIntegratedFrequency,
                AcquiredQualification = version.AcquiredQualification ?? string.Empty, CanBeAchievedBySupervisor = version.CanBeAchievedBySupervisor,
                IsMandatoryTraining = version.IsMandatoryTraining
            };
        }

        /// <summary>Trainings chosen, with the version the temporal type picks (trainings without one are left out).</summary>
        private static List<ViewTrainingsByGroup> TrainingsByGroup(EntityManager em, IEnumerable<Training> trainings, ILookup<Guid, TrainingVersion> versions, IDictionary<string, object> p)
        {
            // The temporal type defaults to Current, so without arguments each training shows its
            // version in effect now.
            int type = Arg<int?>(p, "TemporalType") ?? (int)TrainingVersionTemporalType.Current;
            DateTime? timePoint = Arg<DateTime?>(p, "TimePoint"), start = Arg<DateTime?>(p, "TimeRangeStart"), end = Arg<DateTime?>(p, "TimeRangeEnd");
            DateTime now = SysConfig.GetCurrentDate(em);
            Dictionary<Guid, TrainingGroup> groups = ById(Rows<TrainingGroup>(em), x => x.InternalId);
            Dictionary<Guid, BaseCodeTable> codes = ById(Rows<BaseCodeTable>(em), x => x.InternalId);
            // The ILookup indexer returns an empty sequence for a training without active
            // versions, so PickVersion returns null and the Where drops that training.
            return trainings.Select(t => new { Training = t, Version = PickVersion(t, versions[t.InternalId].ToList(), type, timePoint, start, end, now) })
                .Where(x => x.Version != null).Select(x => TrainingByGroupRow(x.Training, x.Version, groups, codes)).ToList();
        }

        private static ILookup<Guid, TrainingVersion> ActiveVersions(EntityManager em)
        {
            // The lookup is keyed by TrainingId and holds only active versions, which every
            // training query here relies on.
            return Rows<TrainingVersion>(em).Where(v => v.Status == Active).ToLookup(v => v.TrainingId);
        }

        /// <summary>Trainings the user may see whose ID or a version's title or synonym contains the text, in the expiry state asked for.</summary>
        private static IEnumerable SearchTrainingByUser(EntityManager em, IDictionary<string, object> p)
        {
            string searchString = Arg<string>(p, "SearchString");
            bool searchExpire = Arg<bool?>(p, "SearchExpire") ?? false;
            DateTime now = SysConfig.GetCurrentDate(em);
            ILookup<Guid, TrainingVersion> versions = ActiveVersions(em);
            // The filter runs lazily and is evaluated inside TrainingsByGroup when it enumerates.
            IEnumerable<Training> trainings = VisibleTrainings(em, Visible(em, Arg<Guid?>(p, "UserGroupId")))
                .Where(t => IsExpired(t, now) == searchExpire && TrainingMatches(t, versions[t.InternalId], searchString));
            // TemporalType, TimePoint and the time-range arguments in p decide which version each
            // found training shows.
            return TrainingsByGroup(em, trainings, versions, p);
        }

        /// <summary>The trainings of the group that the user may see.</summary>
        private static IEnumerable GetTrainingsByGroup(EntityManager em, IDictionary<string, object> p)
        {
            // The group id is compared with each visible training's GroupId.
            Guid? groupId = Arg<Guid?>(p, "TrainingGroupId");
            IEnumerable<Training> trainings = VisibleTrainings(em, Visible(em, Arg<Guid?>(p, "UserGroupId"))).Where(t => t.GroupId == groupId);
            return TrainingsByGroup(em, trainings, ActiveVersions(em), p);
        }

        /// <summary>Every version of the trainings SearchTrainingByUser would find.</summary>
        private static IEnumerable SearchTrainingVersionsByUser(EntityManager em, IDictionary<string, object> p)
        {
            // Unlike SearchTrainingByUser, no version is picked here, so one matching title yields
            // rows for every active version of that training.
            string searchString = Arg<string>(p, "SearchString");
            bool searchExpire = Arg<bool?>(p, "SearchExpire") ?? false;
            DateTime now = SysConfig.GetCurrentDate(em);
            ILookup<Guid, TrainingVersion> versions = ActiveVersions(em);
            Dictionary<Guid, TrainingGroup> groups = ById(Rows<TrainingGroup>(em), x => x.InternalId);
            Dictionary<Guid, BaseCodeTable> codes = ById(Rows<BaseCodeTable>(em), x => x.InternalId);
            // The expiry and text tests are the same as in SearchTrainingByUser, applied before
            // the versions are expanded.
            return VisibleTrainings(em, Visible(em, Arg<Guid?>(p, "UserGroupId")))
                .Where(t => IsExpired(t, now) == searchExpire && TrainingMatches(t, versions[t.InternalId], searchString))
                .SelectMany(t => versions[t.InternalId].Select(v =>
                {
                    TrainingGroup group = Find(groups, t.GroupId);
                    BaseCodeTable type = Find(codes, t.TrainingTypeId);
                    return new ViewTrainingVersions
                    {
                        TrainingGroupId = t.GroupId, TrainingGroupName = group == null ? string.Empty : group.Name, TrainingInternalId = t.InternalId,
                        TrainingID = t.ID ?? string.Empty, FrequencySummary = t.FrequencySummary ?? string.Empty, TrainingVersionId = v.InternalId,
                        Version = v.Version ?? string.Empty, Title = v.Title ?? string.Empty, EffectiveFrom = v.EffectiveFrom, EffectiveTo = v.EffectiveTo,
                        TrainingTypeId = t.TrainingTypeId ?? Guid.Empty, TrainingTypeName = type == null ? string.Empty : type.Name,
                        TrainingRegulation = v.BasedOnRegulation ?? string.Empty, InstanceState = v.InstanceState
                    };
                })).ToList();
        }

        #endregion

        #region trainers

        /// <summary>
        /// Persons with an active trainer employment that the user may see, whose ID, name or
        /// organisation contains the text (empty: all), once per training they offer (with the
        /// version in use, else the current one); with the query's trainings only those offering one.
        /// </summary>
        private static IEnumerable SearchTrainersSPQuery(EntityManager em, IDictionary<string, object> p)
        {
            // The query key is spelled queryId in lower camel case, unlike the other arguments.
            string searchString = Arg<string>(p, "SearchString");
            Guid? queryId = Arg<Guid?>(p, "queryId");
            // These are the training ids stored for the query, and they are used only when
            // filtered is true.
            List<Guid> trainingIds = QueryIds(Rows<SPQueryId>(em), queryId, SPQueryId.SPQueryEntityType.Training);
            // Filtering applies only when a non-empty queryId is given; otherwise every offered
            // training is listed.
            bool filtered = queryId.HasValue && queryId.Value != Guid.Empty;
            HashSet<Guid> visible = Visible(em, Arg<Guid?>(p, "UserGroupId"));
            DateTime now = SysConfig.GetCurrentDate(em);
            Dictionary<Guid, Party> parties = ById(Rows<Party>(em), x => x.InternalId);
            Dictionary<Guid, Address> addresses = ById(Rows<Address>(em), x => x.InternalId);
            Dictionary<Guid, EmailAddress> emails = ById(Rows<EmailAddress>(em), x => x.InternalId);
            Dictionary<Guid, TelephoneNumber> phones = ById(Rows<TelephoneNumber>(em), x => x.InternalId);
            // Only active trainings are indexed, so an offer of an inactive training drops out in
            // the Find below.
            Dictionary<Guid, Training> trainings = ById(Rows<Training>(em).Where(t => t.Status == Active), x => x.InternalId);
            Dictionary<Guid, TrainingGroup> groups = ById(Rows<TrainingGroup>(em), x => x.InternalId);
            Dictionary<Guid, BaseCodeTable> codes = ById(Rows<BaseCodeTable>(em), x => x.InternalId);
            ILookup<Guid, TrainingVersion> versions = ActiveVersions(em);
            // Offers refer to the InternalId of these trainer PartyRole rows, not to the person.
            List<PartyRole> trainerRoles = Rows<PartyRole>(em).Where(r => r.Status == Active && r.RoleId == GUIDsSetupForDefaultValues.TrainerRoleGUID).ToList();
            List<OffersTrainings> offers = Rows<OffersTrainings>(em).Where(o => o.Status == Active).ToList();

            List<ViewSearchTrainerWithTrainingDetails> result = new List<ViewSearchTrainerWithTrainingDetails>();
            // The loop runs over employments in the trainer role, with no date test, so a person
            // with two such employments is listed once per employment.
            foreach (Employment employment in Rows<Employment>(em).Where(e => e.Status == Active && e.RoleInOrganisationId == GUIDsSetupForDefaultValues.TrainerRoleGUID))
            {
                Person person = Find(parties, employment.PersonId) as Person;
                Organisation org = Find(parties, employment.OrganisationId) as Organisation;
                // Visibility is tested against this employment's organisation only.
                if (person == null || org == null || person.Status != Active || !MaySee(visible, person.InternalId, new[] { org.InternalId })) continue;
                if (!(Contains(person.ID, searchString) || Contains(person.Name, searchString) || Contains(person.FirstName, searchString) || Contains(org.Name, searchString))) continue;
                // These are the person's trainer role rows, through which its offers are found.
                List<Guid> roleIds = trainerRoles.Where(r => r.PartyId == person.InternalId).Select(r => r.InternalId).ToList();
                // The offered trainings are reduced to the query's trainings when filtered.
                List<Training> offered = offers.Where(o => roleIds.Contains(o.PartyRoleId)).Select(o => Find(trainings, o.TrainingId))
                    .Where(t => t != null && (!filtered || trainingIds.Contains(t.InternalId))).ToList();
                // With a query filter, trainers offering none of its trainings are left out;
                // without one, they still get a row.
                if (filtered && offered.Count == 0) continue;
                Address address = Find(addresses, person.DefaultAddressId);
                EmailAddress email = Find(emails, person.DefaultEmailId);
                TelephoneNumber phone = Find(phones, person.DefaultTelephoneId);
                // DefaultIfEmpty yields a single null, so a trainer without offered trainings gets
                // one row with empty training fields.
                foreach (Training training in offered.DefaultIfEmpty())
                {
                    // The version is the one in use, else the one in effect at the configured now.
                    TrainingVersion version = training == null ? null
                        : PickVersion(training, versions[training.InternalId].ToList(), (int)TrainingVersionTemporalType.SmartVersionInUseOrCurrent, null, null, null, now);
                    // When no version is found, t is null, so the version-based columns stay empty
                    // while the training id and group are still filled.
                    ViewTrainingsByGroup t = training == null || version == null ? null : TrainingByGroupRow(training, version, groups, codes);
                    result.Add(new ViewSearchTrainerWithTrainingDetails
                    {
                        InternalId = person.InternalId, ID = person.ID ?? string.Empty, LastName = person.Name ?? string.Empty,
                        FirstName = person.FirstName ?? string.Empty, IsEmployee = person.IsEmployee, OrganisationId = org.InternalId,
                        OrganisationName = org.Name ?? string.Empty, EffectiveFrom = employment.EffectiveFrom, EffectiveTo = employment.EffectiveTo,
                        InternalEmployee = employment.InternalEmployee, FieldSalesForce = employment.FieldSalesForce,
                        EmailId = email == null ? Guid.Empty : email.InternalId, Email = email == null ? string.Empty : email.Email ?? string.Empty,
                        AddressId = address == null ? Guid.Empty : address.InternalId, City = address == null ? string.Empty : address.City ?? string.Empty,
                        TelephoneId = phone == null ? Guid.Empty : phone.InternalId, Telephone = phone == null ? string.Empty : phone.AreaCode ?? string.Empty,
                        TrainingGroupId = training == null ? Guid.Empty : training.GroupId, TrainingGroupName = t == null ? string.Empty : t.TrainingGroupName,
                        TrainingInternalId = training == null ? Guid.Empty : training.InternalId, TrainingID = training == null ? string.Empty : training.ID ?? string.Empty,
                        TrainingExpiryDate = training == null ? null : training.ExpiryDate, IsIntegrated = training != null && training.IsIntegrated,
                        TrainingTitle = t == null ? string.Empty : t.Title, TrainingVersion = t == null ? string.Empty : t.Version,
                        TrainingVersionEffectiveFrom = t == null ? Defines.EmptyDate : t.EffectiveFrom, TrainingVersionEffectiveTo = t == null ? Defines.EmptyDate : t.EffectiveTo,
                        TrainingVersionId = t == null ? Guid.Empty : t.TrainingVersionId, TrainingTypeName = t == null ? string.Empty : t.TrainingTypeName,
                        TrainingRegulation = t == null ? string.Empty : t.TrainingRegulation, UseIntegratedFrequency = t != null && t.UseIntegratedFrequency,
                        AcquiredQualification = t == null ? string.Empty : t.AcquiredQualification,
                        CanBeAchievedBySupervisor = t != null && t.CanBeAchievedBySupervisor, IsMandatoryTraining = t != null && t.IsMandatoryTraining
                    });
                }
            }
            return result;
        }

        #endregion

        #region trees

        /// <summary>
        /// The tree rows of the nodes the user may see: one per parent link of a node (RelId the
        /// link), or for a node without parent one with no parent (RelId the node).
        /// </summary>
        private static List<T> TreeRows<T>(IEnumerable<Tuple<Guid, string>> nodes, IEnumerable<Tuple<Guid, Guid?, Guid?>> links, HashSet<Guid> visible, Func<Guid, Guid?, string, Guid?, string, T> row)
        {
            // ToDictionary throws an ArgumentException if two nodes share an id.
            Dictionary<Guid, string> names = nodes.ToDictionary(n => n.Item1, n => n.Item2);
            // Links whose child is not a known node are dropped.
            List<Tuple<Guid, Guid?, Guid?>> parentLinks = links.Where(l => l.Item3.HasValue && names.ContainsKey(l.Item3.Value)).ToList();
            List<T> result = new List<T>();
            // A null visible set lists every node. Otherwise only permitted nodes get rows, and
            // their parents are named whether or not those parents are permitted.
            foreach (KeyValuePair<Guid, string> node in names.Where(n => visible == null || visible.Contains(n.Key)))
            {
                // A parent link counts only if the parent is also a known node, so a node whose
                // parents are all inactive or unknown becomes a root.
                List<Tuple<Guid, Guid?, Guid?>> parents = parentLinks.Where(l => l.Item3 == node.Key && l.Item2.HasValue && names.ContainsKey(l.Item2.Value)).ToList();
                // A root row uses the node's own id as RelId and leaves the parent id and name
                // null.
                if (parents.Count == 0) result.Add(row(node.Key, null, null, node.Key, node.Value));
                // One row is added per parent link, so a node with two parents appears twice.
                result.AddRange(parents.Select(l => row(l.Item1, l.Item2, names[l.Item2.Value], node.Key, node.Value)));
            }
            return result;
        }

        /// <summary>Active departments (organisations without a type or of the department type) and their sub-organisation links.</summary>
        private static IEnumerable GetOrganisationAllByUser(EntityManager em, IDictionary<string, object> p)
        {
            // Only active organisations without a type or of the department type become nodes, so
            // links to other organisations are dropped by TreeRows.
            IEnumerable<Tuple<Guid, string>> nodes = Rows<Organisation>(em)
                .Where(o => o.Status == Active && (!o.OrganisationType.HasValue || o.OrganisationType == GUIDsSetupForDefaultValues.OrgTypeDepartmentGUID))
                .Select(o => Tuple.Create(o.InternalId, o.Name));
            // Each tuple holds the link id, the parent id and the child id, the order TreeRows
            // expects.
            IEnumerable<Tuple<Guid, Guid?, Guid?>> links = Rows<SubOrganisation>(em).Where(s => s.Status == Active).Select(s => Tuple.Create(s.InternalId, s.ParentId, s.ChildId));
            return TreeRows(nodes, links, Visible(em, Arg<Guid?>(p, "UserGroupId")),
                (id, parentId, parentName, childId, childName) => new ViewOrganisationAll { RelId = id, ParentId = parentId, ParentName = parentName, ChildId = childId, ChildName = childName });
        }

        private static IEnumerable GetCurriculumAllByUser(EntityManager em, IDictionary<string, object> p)
        {
            // Active curricula become the nodes, and active RelCurriculum rows become their links.
            IEnumerable<Tuple<Guid, string>> nodes = Rows<Curriculum>(em).Where(c => c.Status == Active).Select(c => Tuple.Create(c.InternalId, c.Name));
            IEnumerable<Tuple<Guid, Guid?, Guid?>> links = Rows<RelCurriculum>(em).Where(r => r.Status == Active).Select(r => Tuple.Create(r.InternalId, r.ParentId, r.ChildId));
            return TreeRows(nodes, links, Visible(em, Arg<Guid?>(p, "UserGroupId")),
                (id, parentId, parentName, childId, childName) => new ViewCurriculumAll { RelId = id, ParentId = parentId, ParentName = parentName, ChildId = childId, ChildName = childName });
        }

        private static IEnumerable GetTrainingGroupsAllByUser(EntityManager em, IDictionary<string, object> p)
        {
            // The groups are kept in a dictionary because the row builder needs IsIntegrated.
            Dictionary<Guid, TrainingGroup> groups = ById(Rows<TrainingGroup>(em).Where(g => g.Status == Active), x => x.InternalId);
            IEnumerable<Tuple<Guid, Guid?, Guid?>> links = Rows<SubGroup>(em).Where(s => s.Status == Active).Select(s => Tuple.Create(s.InternalId, s.ParentId, s.ChildId));
            // childId is always the key of a node taken from this dictionary, so the indexer finds
            // it.
            return TreeRows(groups.Values.Select(g => Tuple.Create(g.InternalId, g.Name)), links, Visible(em, Arg<Guid?>(p, "UserGroupId")),
                (id, parentId, parentName, childId, childName) => new ViewTrainingGroupsAll
                {
                    RelId = id, ParentId = parentId, ParentName = parentName, ChildId = childId, ChildName = childName, IsIntegrated = groups[childId.Value].IsIntegrated
                });
        }

        #endregion

        #region owned by user

        /// <summary>The entity ids the user holds an active role for (wfRoleForEntity).</summary>
        private static HashSet<Guid> Owned(EntityManager em, IDictionary<string, object> p)
        {
            // The user comes from the UserId argument, not from the user group used by the other
            // procedures.
            Guid? userId = Arg<Guid?>(p, "UserId");
            // These rows are filtered on RowStatus rather than Status.
            return new HashSet<Guid>(Rows<wfRoleForEntity>(em).Where(r => r.RowStatus == Active && r.AppUserId == userId).Select(r => r.EntityId));
        }

        /// <summary>Every active version of the trainings (requirements) the user holds a role for.</summary>
        private static IEnumerable GetRequirementVersionsOwnedByUser(EntityManager em, IDictionary<string, object> p)
        {
            HashSet<Guid> owned = Owned(em, p);
            Dictionary<Guid, TrainingGroup> groups = ById(Rows<TrainingGroup>(em), x => x.InternalId);
            Dictionary<Guid, BaseCodeTable> codes = ById(Rows<BaseCodeTable>(em), x => x.InternalId);
            ILookup<Guid, TrainingVersion> versions = ActiveVersions(em);
            // Apart from ownership there is no visibility test, and every active version is
            // listed, not one picked by a temporal type.
            return Rows<Training>(em).Where(t => t.Status == Active && owned.Contains(t.InternalId))
                .SelectMany(t => versions[t.InternalId].Select(v => TrainingByGroupRow(t, v, groups, codes))).ToList();
        }

        /// <summary>
        /// Every active version of the curricula (requirement profiles) the user holds a role for,
        /// with each training of the version and that training's versions overlapping it.
        /// </summary>
        private static IEnumerable GetRequirementProfileVersionsOwnedByUser(EntityManager em, IDictionary<string, object> p)
        {
            HashSet<Guid> owned = Owned(em, p);
            // Only active owned curricula are indexed, and their versions are the ones reported.
            Dictionary<Guid, Curriculum> curricula = ById(Rows<Curriculum>(em).Where(c => c.Status == Active && owned.Contains(c.InternalId)), x => x.InternalId);
            // Trainings are indexed without a status filter, so inactive trainings linked to a
            // curriculum version are still listed.
            Dictionary<Guid, Training> trainings = ById(Rows<Training>(em), x => x.InternalId);
            Dictionary<Guid, TrainingGroup> groups = ById(Rows<TrainingGroup>(em), x => x.InternalId);
            Dictionary<Guid, BaseCodeTable> codes = ById(Rows<BaseCodeTable>(em), x => x.InternalId);
            ILookup<Guid, TrainingVersion> versions = ActiveVersions(em);
            List<RelCurriculumVersionTraining> rels = Rows<RelCurriculumVersionTraining>(em).Where(r => r.Status == Active).ToList();

            List<ViewCurriculumVersionsTrainingVersions> result = new List<ViewCurriculumVersionsTrainingVersions>();
            // Only active versions of the owned curricula are walked.
            foreach (CurriculumVersion cv in Rows<CurriculumVersion>(em).Where(v => v.Status == Active && curricula.ContainsKey(v.CurriculumId)))
            {
                Curriculum curriculum = curricula[cv.CurriculumId];
                // The trainings come from the version's active relation rows, and ids that name no
                // training are skipped.
                foreach (Training training in rels.Where(r => r.CurriculumVersionId == cv.InternalId).Select(r => Find(trainings, r.TrainingId)).Where(t => t != null))
                {
                    TrainingGroup group = Find(groups, training.GroupId);
                    BaseCodeTable type = Find(codes, training.TrainingTypeId);
                    // The overlap test is inclusive at both ends. For example, a curriculum
                    // version from day 10 to 20 and a training version from day 20 to 30 overlap,
                    // because 20 <= 20.
                    foreach (TrainingVersion v in versions[training.InternalId].Where(v => v.EffectiveFrom <= cv.EffectiveTo && v.EffectiveTo >= cv.EffectiveFrom))
                    {
                        result.Add(new ViewCurriculumVersionsTrainingVersions
                        {
                            CurriculumId = curriculum.InternalId, CurriculumName = curriculum.Name ?? string.Empty,
                            CurriculumFullName = curriculum.FullName ?? curriculum.Name ?? string.Empty, CurriculumVersionId = cv.InternalId,
                            CurriculumVersion = cv.Version ?? string.Empty, CurriculumVersionStart = cv.EffectiveFrom, CurriculumVersionEnd = cv.EffectiveTo,
                            TrainingGroupId = training.GroupId, TrainingGroupName = group == null ? null : group.Name,
                            TrainingGroupFullName = group == null ? string.Empty : group.FullName ?? group.Name, TrainingInternalId = training.InternalId,
                            TrainingID = training.ID ?? string.Empty, TrainingVersionId = v.InternalId, TrainingVersion = v.Version ?? string.Empty,
                            TrainingVersionTitle = v.Title ?? string.Empty, TrainingVersionStart = v.EffectiveFrom, TrainingVersionEnd = v.EffectiveTo,
                            TrainingTypeName = type == null ? string.Empty : type.Name, TrainingRegulation = v.BasedOnRegulation ?? string.Empty
                        });
                    }
                }
            }
            return result;
        }

        #endregion
    }
}
