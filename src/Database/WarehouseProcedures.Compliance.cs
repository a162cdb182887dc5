/*
 * Builds compliance figures from the warehouse's due-trainings runs: ComplianceDetails pairs a
 * run's enabled required-training rows with the earliest next due date among that run's due rows
 * and with the person's age. ComputeComplianceByTrainingsDetail stores these details for one run.
 * The three Compliance queries regroup them for the last completed run by training, by curriculum,
 * or by employee and curriculum, and count how many have fallen due by a given date. A separate
 * simulation walks active employees and curricula in the domain model and stores expected against
 * actual trainings. Rows are filled by reflection through CopyColumns, so every property name
 * passed as a string must exist on both sides.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DomainModel.EntityHelpers;
using DomainModel.Fetchers;
using DordaDor.Core;
using IdeaBlade.EntityModel;

namespace DomainModel.Database
{
    /// <summary>
    /// Compliance in the warehouse: each required training of the last due-trainings run (employee,
    /// curriculum, training) is a detail that falls due at the next due date of the run's due row of
    /// the same employee and training (none: it is not due again). As at a date, a requirement is
    /// met unless it has fallen due by then; compliance is the share of requirements met.
    /// </summary>
    public static partial class Procedures
    {
        private static void RegisterWarehouseCompliance()
        {
            Dw("dwComputeComplianceByTrainingsDetail", ComputeComplianceByTrainingsDetail);
            // The three compliance queries share Compliance and differ only in the grouping key
            // and in the columns the describe action copies from the group's first detail.
            Dw("dwGetComplianceByTrainingsSPQuery", (em, p) => Compliance(em, p, d => d.TrainingId, (ComplianceDetail d, dwViewComplianceTraining row) =>
            {
                row.TrainingId = d.Row.TrainingId;
                CopyColumns(row, d.Row, "TrainingIDName", "TrainingVersionId", "TrainingVersionTitle", "TrainingVersionName", "TrainingVersionEffectiveFrom", "TrainingVersionEffectiveTo");
            }));
            Dw("dwGetComplianceByCurriculumsSPQuery", (em, p) => Compliance(em, p, d => d.Row.CurriculumId, (ComplianceDetail d, dwViewComplianceCurriculum row) =>
                CopyColumns(row, d.Row, "CurriculumId", "CurriculumParentFullPath", "CurriculumVersionId", "CurriculumVersionName", "CurriculumVersionEffectiveFrom", "CurriculumVersionEffectiveTo")));
            // Details without a curriculum get a null key and are dropped; the key joins the
            // employee and curriculum ids with a bar, so each pair forms one group.
            Dw("dwGetComplianceByEmployeesCurriculumsSPQuery", (em, p) => Compliance(em, p, d => d.Row.CurriculumId == null ? null : d.Row.EmployeeId + "|" + d.Row.CurriculumId, (ComplianceDetail d, dwViewComplianceCurriculumEmployee row) =>
            {
                CopyColumns(row, d.Row, "EmployeeId", "PersonFullName", "OrganisationFullPath", "SupervisorFullName", "CurriculumId", "CurriculumParentFullPath",
                    "CurriculumVersionId", "CurriculumVersionName", "CurriculumVersionEffectiveFrom", "CurriculumVersionEffectiveTo");
                row.PersonID = d.Row.PersonIDName;
                row.Position = d.Row.EmploymentPosition;
                // Age comes from the Person row looked up in ComplianceDetails, not from the run's
                // row.
                row.Age = d.Age;
            }));
            Dw("dwSimulatedComputeComplianceEmployeesCurriculumsAll", SimulateComplianceEmployeesCurriculums);
            // Returns the stored simulation filtered by the query, not a fresh computation, so it
            // reflects the last call of dwSimulatedComputeComplianceEmployeesCurriculumsAll.
            Dw("dwSimulatedGetComplianceEmployeeReqProfileSPQuery", (em, p) => ByQuery(em, em.GetQuery<dwSimulatedComplianceCurriculum>().ToList(), Arg<Guid?>(p, "queryId")));
        }

        /// <summary>A required training of a run and the date it falls due (null: not due again).</summary>
        private sealed class ComplianceDetail
        {
            /// <summary>
            /// The run's required-training row this detail wraps; the Id properties below read
            /// through it.
            /// </summary>
            public dwRequiredTraining Row;
            /// <summary>
            /// Earliest next due date among the matching due rows; null when none of them has one.
            /// </summary>
            public DateTime? NextDue;
            /// <summary>
            /// Null when the row has no person or the person is not among the loaded Person rows.
            /// </summary>
            public int? Age;
            public Guid? TrainingId { get { return Row.TrainingId; } }
            public Guid? CurriculumId { get { return Row.CurriculumId; } }
            public Guid? EmployeeId { get { return Row.EmployeeId; } }
            public Guid? PersonId { get { return Row.PersonId; } }
        }

        private static List<ComplianceDetail> ComplianceDetails(EntityManager em, Guid runId)
        {
            // All due rows of the run are loaded once and scanned for each required row, so the
            // work grows with required rows times due rows.
            List<dwDueTraining> dues = RunRows<dwDueTraining>(em, runId);
            // Every Person is loaded into a dictionary keyed by InternalId; ToDictionary throws on
            // a duplicate key.
            Dictionary<Guid, Person> persons = em.GetQuery<Person>().ToList().ToDictionary(p => p.InternalId);
            // Disabled required rows are left out. Example: due rows for the same employee and
            // training with next due 1 Mar and 1 Apr give NextDue 1 Mar; with no dated due row,
            // Min over DateTime? gives null.
            return RunRows<dwRequiredTraining>(em, runId).Where(r => !r.IsDisabled).Select(r => new ComplianceDetail
            {
                Row = r,
                NextDue = dues.Where(d => d.EmployeeId == r.EmployeeId && d.TrainingId == r.TrainingId && d.NextDue.HasValue).Select(d => d.NextDue).Min(),
                Age = r.PersonId.HasValue && persons.ContainsKey(r.PersonId.Value) ? persons[r.PersonId.Value].Age : null,
            }).ToList();
        }

        /// <summary>Writes the compliance details of the run (replacing earlier ones) and returns them.</summary>
        private static IEnumerable ComputeComplianceByTrainingsDetail(EntityManager em, IDictionary<string, object> parameters)
        {
            Guid runId = Arg<Guid?>(parameters, "dwProcessCompletedId") ?? Guid.Empty;
            // Earlier details of the run are deleted and the new ones added, and both go out in
            // the single save below.
            foreach (dwComplianceTrainingDetail old in RunRows<dwComplianceTrainingDetail>(em, runId)) old.EntityAspect.Delete();
            List<dwComplianceTrainingDetail> details = ComplianceDetails(em, runId).Select(d =>
            {
                dwComplianceTrainingDetail detail = em.CreateEntity<dwComplianceTrainingDetail>();
                detail.InternalId = Guid.NewGuid();
                detail.ProcessCompletedId = runId;
                // CalculatedOn is read from the local clock for each row, so rows from one call
                // can differ slightly.
                detail.CalculatedOn = DateTime.Now;
                CopyColumns(detail, d.Row, "EmployeeId", "PersonFullName", "OrganisationFullPath", "SupervisorFullName", "CurriculumId", "CurriculumParentFullPath",
                    "CurriculumVersionId", "CurriculumVersionName", "CurriculumVersionEffectiveFrom", "CurriculumVersionEffectiveTo", "TrainingId", "TrainingIDName",
                    "TrainingVersionId", "TrainingVersionTitle", "TrainingVersionName", "TrainingVersionEffectiveFrom", "TrainingVersionEffectiveTo");
                detail.PersonID = d.Row.PersonIDName;
                detail.Position = d.Row.EmploymentPosition;
                detail.Age = d.Age;
                detail.NextDue = d.NextDue;
                detail.EntityAspect.AddToManager();
                return detail;
            }).ToList();
            em.SaveChanges();
            return details;
        }

        /// <summary>
        /// Compliance as at ComplianceAsAt of the last due-trainings run's details of the query,
        /// one row per group: required count, count fallen due, and the percentage met.
        /// </summary>
        private static IEnumerable Compliance<T>(EntityManager em, IDictionary<string, object> parameters, Func<ComplianceDetail, object> group, Action<ComplianceDetail, T> describe) where T : Entity
        {
            // Only the last completed due-trainings run is used; with no run, an empty array of
            // the row type is returned.
            dwProcessCompleted run = LastCompleted(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid);
            if (run == null) return new T[0];
            // A missing ComplianceAsAt defaults to the local clock.
            DateTime asAt = Arg<DateTime?>(parameters, "ComplianceAsAt") ?? DateTime.Now;
            // The details are narrowed to the query's rows first, then grouped.
            return ByQuery(em, ComplianceDetails(em, run.InternalId), Arg<Guid?>(parameters, "queryId"))
                .Where(d => group(d) != null).GroupBy(group).Select(g =>
                {
                    T row = em.CreateEntity<T>();
                    int required = g.Count();
                    // A null NextDue compares false, so a detail that is never due again counts as
                    // met. Example: 4 required with 1 due before asAt gives DueCount 1 and
                    // OverallCompliance 75.00.
                    int due = g.Count(d => d.NextDue <= asAt);
                    // CalculatedOn is the run's completion time, not now; every group holds at
                    // least one detail, so required is never 0 here.
                    CopyColumns(row, new { InternalId = Guid.NewGuid(), ProcessCompletedId = (Guid?)run.InternalId, CalculatedOn = run.CompletedOn,
                        RequiredCount = required, DueCount = due, OverallCompliance = Percent(required - due, required) ?? 0m },
                        "InternalId", "ProcessCompletedId", "CalculatedOn", "RequiredCount", "DueCount", "OverallCompliance");
                    // The descriptive columns come from the group's first detail only.
                    describe(g.First(), row);
                    return row;
                }).ToList();
        }

        /// <summary>
        /// Simulates every active employee against the current version of every curriculum: of the
        /// trainings it asks for (expected), those the employee holds now (actual): attended
        /// successfully and, by the trainings' frequencies, not due again yet. Replaces the earlier
        /// simulation and returns it.
        /// </summary>
        private static IEnumerable SimulateComplianceEmployeesCurriculums(EntityManager em, IDictionary<string, object> parameters)
        {
            // Works on the domain manager behind em; old simulation rows are deleted and new ones
            // added through it, then saved together at the end.
            DomainModelEntityManager dem = EntityManagerEventHandler.GetEntityManager(em);
            foreach (dwSimulatedComplianceCurriculum old in dem.GetQuery<dwSimulatedComplianceCurriculum>().ToList()) old.EntityAspect.Delete();
            // Loads every Frequency row into the manager; the result list itself is not kept.
            dem.GetQuery<Frequency>().ToList();
            DateTime now = SysConfig.GetCurrentDate(dem);
            // The fetcher is given the latest successful trainings as a dictionary, built once for
            // all employees.
            var frequencies = new AllEmployeesRequiredTrainingsFrequencyFetcher(dem, dwRegisterLatestSuccessfulTraining.GetAllLightAsDict(dem));
            var rows = new List<dwSimulatedComplianceCurriculum>();
            // Employees without a person are skipped; one without a current employment still gets
            // rows, with position, organisation and supervisor left unset.
            foreach (Employee employee in dem.GetQuery<Employee>().Where(e => e.Status == (int)BaseEntity.EntityStatus.Active).ToList())
            {
                Person person = employee.AsOrganisationPerson;
                if (BaseEntity.IsNullEntity(person)) continue;
                Employment employment = person.GetCurrentEmployeeEmployment();
                // Curricula are queried again for each employee; a curriculum without a current
                // version is skipped.
                foreach (Curriculum curriculum in dem.GetQuery<Curriculum>().Where(c => c.Status == (int)BaseEntity.EntityStatus.Active).ToList())
                {
                    CurriculumVersion version = curriculum.CurrentVersion;
                    if (BaseEntity.IsNullEntity(version)) continue;
                    // Trainings come from the version's active links, dropping links whose
                    // training is a null entity.
                    List<Training> trainings = dem.GetQuery<RelCurriculumVersionTraining>()
                        .Where(r => r.CurriculumVersionId == version.InternalId && r.Status == (int)BaseEntity.EntityStatus.Active)
                        .ToList().Select(r => r.Training).Where(t => !BaseEntity.IsNullEntity(t)).ToList();
                    // A training counts only if it has a version in use, a last successful
                    // attendance, and a due date that is empty or later than now.
                    int actual = trainings.Count(t =>
                    {
                        EmployeeTrainingsData data = new EmployeeTrainingsData { Employee = employee, Person = person, Training = t, TrainingVersion = t.VersionInUse };
                        if (BaseEntity.IsNullEntity(data.TrainingVersion)) return false;
                        // data is passed by ref and read afterwards for LastSuccessfulAttended.
                        DateTime due = frequencies.GetRelatedDatesForDue(ref data, new RequiredTrainingHelper());
                        return !Defines.IsEmptyDate(data.LastSuccessfulAttended) && (Defines.IsEmptyDate(due) || due > now);
                    });
                    dwSimulatedComplianceCurriculum row = dem.CreateEntity<dwSimulatedComplianceCurriculum>();
                    row.InternalId = Guid.NewGuid();
                    row.ProcessCompletedId = Arg<Guid?>(parameters, "dwProcessCompletedId");
                    row.CalculatedOn = DateTime.Now;
                    row.EmployeeId = employee.InternalId;
                    row.PersonID = person.ID;
                    row.PersonFullName = person.FullName;
                    row.Age = person.Age;
                    if (employment != null)
                    {
                        row.Position = employment.Position;
                        row.OrganisationFullPath = employment.Organisation.FullPath;
                        row.SupervisorFullName = BaseEntity.IsNullEntity(employment.Supervisor) ? null : employment.Supervisor.FullName;
                    }
                    row.CurriculumId = curriculum.InternalId;
                    row.CurriculumParentFullPath = curriculum.FullPath;
                    row.CurriculumVersionId = version.InternalId;
                    row.CurriculumVersionName = version.Version;
                    row.CurriculumVersionEffectiveFrom = version.EffectiveFrom;
                    row.CurriculumVersionEffectiveTo = version.EffectiveTo;
                    row.ExpectedCount = trainings.Count;
                    row.ActualCount = actual;
                    // A version with no active trainings gives null compliance, not 0 or 100.
                    // Example: 3 expected and 2 actual give 66.67.
                    row.OverallCompliance = Percent(actual, trainings.Count);
                    row.EntityAspect.AddToManager();
                    rows.Add(row);
                }
            }
            dem.SaveChanges();
            return rows;
        }

        /// <summary>part of all in percent, two decimals (none of none: null).</summary>
        private static decimal? Percent(int part, int all)
        {
            // Decimal arithmetic avoids integer division, and Math.Round rounds midpoints to even.
            // Example: Percent(1, 3) is 33.33.
            return all == 0 ? null : Math.Round(part * 100m / all, 2);
        }

        /// <summary>Copies the named columns from a row (or object) of another shape.</summary>
        private static void CopyColumns(object to, object from, params string[] names)
        {
            foreach (string name in names)
            {
                // GetProperty returns null for an unknown name, so a misspelt column fails here at
                // run time; the value read through Column must fit the target property's type.
                to.GetType().GetProperty(name).SetValue(to, Column(from, name));
            }
        }
    }
}
