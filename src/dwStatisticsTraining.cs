/*
 * Reads and describes training statistics rows stored in the data warehouse, as a DevForce
 * (IdeaBlade) entity. Every data property's getter and setter goes through a static descriptor in
 * PropertyMetadata, and EntityPropertyNames repeats the same names as constants. The obsolete
 * GetLastComputed finds the latest completed statistics computation process and loads its stored
 * rows. The three GetDetail methods run detail procedures for a process id and a caller-supplied
 * query id. The internal computation methods find the latest completed due-trainings process, run
 * one of five grouping stored procedures for it with a one-hour timeout, and return the typed rows
 * with that process record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;

namespace DomainModel
{
    /// <summary>
    /// DataSourceKeyName ties the entity to the SkillConDataWarehouseContext data source key, and
    /// DefaultEntitySetName gives the set used when a query names none. IsReference=true makes the
    /// data contract serializer keep object identity, so a graph that reaches the same
    /// dwProcessCompleted from several rows serializes that object once and can hold cycles.
    /// </summary>
    [DefaultEntitySetName("SkillConDataWarehouseContext.dwStatisticsTrainings")]
    [DataSourceKeyName("SkillConDataWarehouseContext")]
    [DataContract(IsReference=true)]
    public class dwStatisticsTraining : Entity
    {
        /// <summary>
        /// Holds one static descriptor per property, and each public property below reads and
        /// writes its value through these instead of through a backing field. By the pattern of the
        /// arguments, the second is false exactly for the non-nullable Guid and bool members and
        /// true for the nullable ones. The third is true only for the key.
        /// </summary>
        public class PropertyMetadata // a nested class of the entity.
        {
            /// <summary>
            /// The only entry with true as the third argument, matching the [Key] attribute on
            /// InternalId. Its second argument is false because the type is a plain Guid, so a row
            /// can never lack an id.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsTraining, Guid> InternalId = new DataEntityProperty<dwStatisticsTraining, Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, DateTime?> DateTimeStamp = new DataEntityProperty<dwStatisticsTraining, DateTime?>("DateTimeStamp", true, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// The sixth argument names the ProcessCompleted navigation entry at the end of this
            /// class, linking this foreign-key value to that reference. Every other data entry
            /// passes null there. A rename on either side must keep the two names matched.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsTraining, Guid?> ProcessCompletedId = new DataEntityProperty<dwStatisticsTraining, Guid?>("ProcessCompletedId", true, false, ConcurrencyStrategy.None, false, "ProcessCompleted", true);
            /// <summary>
            /// Stored as int? rather than as an enum. GetLastComputed likewise casts
            /// dwStatisticDefinitions.StatisticDefinitionType to int? before handing it to the
            /// stored query.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsTraining, int?> StatisticDefinition = new DataEntityProperty<dwStatisticsTraining, int?>("StatisticDefinition", true, false, ConcurrencyStrategy.None, false, null, true);
            
            /// <summary>
            /// The curriculum id is nullable. A row may therefore carry no curriculum at all, and
            /// its name and path strings may then be null too.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsTraining, Guid?> CurriculumId = new DataEntityProperty<dwStatisticsTraining, Guid?>("CurriculumId", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, string> CurriculumName = new DataEntityProperty<dwStatisticsTraining, string>("CurriculumName", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, string> CurriculumParentFullPath = new DataEntityProperty<dwStatisticsTraining, string>("CurriculumParentFullPath", true, false, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<dwStatisticsTraining, Guid?> CurriculumVersionId = new DataEntityProperty<dwStatisticsTraining, Guid?>("CurriculumVersionId", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, string> CurriculumVersionName = new DataEntityProperty<dwStatisticsTraining, string>("CurriculumVersionName", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, DateTime?> CurriculumVersionEffectiveFrom = new DataEntityProperty<dwStatisticsTraining, DateTime?>("CurriculumVersionEffectiveFrom", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, DateTime?> CurriculumVersionEffectiveTo = new DataEntityProperty<dwStatisticsTraining, DateTime?>("CurriculumVersionEffectiveTo", true, false, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            /// HasCurriculumVersion and IsDisabled are the only bool entries, and both are
            /// non-nullable. Unlike the nullable members around them, a row therefore always holds
            /// true or false here. Both properties also carry RequiredValueVerifier.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsTraining, bool> HasCurriculumVersion = new DataEntityProperty<dwStatisticsTraining, bool>("HasCurriculumVersion", false, false, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<dwStatisticsTraining, bool> IsDisabled = new DataEntityProperty<dwStatisticsTraining, bool>("IsDisabled", false, false, ConcurrencyStrategy.None, false, null, true);
            
            /// <summary>
            /// All four dates are DateTime?, so code comparing or subtracting them has to handle
            /// rows where any of them is null.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsTraining, DateTime?> LastSuccessfulAttended = new DataEntityProperty<dwStatisticsTraining, DateTime?>("LastSuccessfulAttended", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, DateTime?> ManualNextAttendance = new DataEntityProperty<dwStatisticsTraining, DateTime?>("ManualNextAttendance", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, DateTime?> NextDue = new DataEntityProperty<dwStatisticsTraining, DateTime?>("NextDue", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, DateTime?> ToBeDoneDate = new DataEntityProperty<dwStatisticsTraining, DateTime?>("ToBeDoneDate", true, false, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            /// Training group id, name and full path travel together as plain columns. The path
            /// string is not split or parsed anywhere in this class.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsTraining, Guid?> TrainingGroupId = new DataEntityProperty<dwStatisticsTraining, Guid?>("TrainingGroupId", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, string> TrainingGroupName = new DataEntityProperty<dwStatisticsTraining, string>("TrainingGroupName", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, string> TrainingGroupFullPath = new DataEntityProperty<dwStatisticsTraining, string>("TrainingGroupFullPath", true, false, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<dwStatisticsTraining, Guid?> TrainingId = new DataEntityProperty<dwStatisticsTraining, Guid?>("TrainingId", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, string> TrainingIDName = new DataEntityProperty<dwStatisticsTraining, string>("TrainingIDName", true, false, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<dwStatisticsTraining, Guid?> TrainingVersionId = new DataEntityProperty<dwStatisticsTraining, Guid?>("TrainingVersionId", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, string> TrainingVersionTitle = new DataEntityProperty<dwStatisticsTraining, string>("TrainingVersionTitle", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, string> TrainingVersionName = new DataEntityProperty<dwStatisticsTraining, string>("TrainingVersionName", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, DateTime?> TrainingVersionEffectiveFrom = new DataEntityProperty<dwStatisticsTraining, DateTime?>("TrainingVersionEffectiveFrom", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, DateTime?> TrainingVersionEffectiveTo = new DataEntityProperty<dwStatisticsTraining, DateTime?>("TrainingVersionEffectiveTo", true, false, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            /// The appointment columns are all nullable, so rows with no appointment still map.
            /// Status and attendance each have both a name string and a type id.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsTraining, Guid?> AppointmentId = new DataEntityProperty<dwStatisticsTraining, Guid?>("AppointmentId", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, DateTime?> AppointmentStart = new DataEntityProperty<dwStatisticsTraining, DateTime?>("AppointmentStart", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, DateTime?> AppointmentEnd = new DataEntityProperty<dwStatisticsTraining, DateTime?>("AppointmentEnd", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, string> AppointmentRemarks = new DataEntityProperty<dwStatisticsTraining, string>("AppointmentRemarks", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, string> AppointmentStatusName = new DataEntityProperty<dwStatisticsTraining, string>("AppointmentStatusName", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, Guid?> AppointmentStatusTypeId = new DataEntityProperty<dwStatisticsTraining, Guid?>("AppointmentStatusTypeId", true, false, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<dwStatisticsTraining, string> AppointmentAttendanceName = new DataEntityProperty<dwStatisticsTraining, string>("AppointmentAttendanceName", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, Guid?> AppointmentAttendanceTypeId = new DataEntityProperty<dwStatisticsTraining, Guid?>("AppointmentAttendanceTypeId", true, false, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<dwStatisticsTraining, Guid?> EmployeeId = new DataEntityProperty<dwStatisticsTraining, Guid?>("EmployeeId", true, false, ConcurrencyStrategy.None, false, null, true);
            
            public static readonly DataEntityProperty<dwStatisticsTraining, Guid?> EmploymentId = new DataEntityProperty<dwStatisticsTraining, Guid?>("EmploymentId", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, string> EmploymentPosition = new DataEntityProperty<dwStatisticsTraining, string>("EmploymentPosition", true, false, ConcurrencyStrategy.None, false, null, true);
            
            public static readonly DataEntityProperty<dwStatisticsTraining, Guid?> HeadPersonId = new DataEntityProperty<dwStatisticsTraining, Guid?>("HeadPersonId", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, string> HeadPersonFullName = new DataEntityProperty<dwStatisticsTraining, string>("HeadPersonFullName", true, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// An int? day count stored with the row. This class does not compute it from NextDue;
            /// it arrives as it is from the database or the stored procedure.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsTraining, int?> NextDueGapInDays = new DataEntityProperty<dwStatisticsTraining, int?>("NextDueGapInDays", true, false, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<dwStatisticsTraining, Guid?> OrganisationId = new DataEntityProperty<dwStatisticsTraining, Guid?>("OrganisationId", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, string> OrganisationFullPath = new DataEntityProperty<dwStatisticsTraining, string>("OrganisationFullPath", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, string> OrganisationHeadFullName = new DataEntityProperty<dwStatisticsTraining, string>("OrganisationHeadFullName", true, false, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<dwStatisticsTraining, Guid?> PersonId = new DataEntityProperty<dwStatisticsTraining, Guid?>("PersonId", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, string> PersonIDName = new DataEntityProperty<dwStatisticsTraining, string>("PersonIDName", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, string> PersonFirstName = new DataEntityProperty<dwStatisticsTraining, string>("PersonFirstName", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, string> PersonLastName = new DataEntityProperty<dwStatisticsTraining, string>("PersonLastName", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, string> PersonFullName = new DataEntityProperty<dwStatisticsTraining, string>("PersonFullName", true, false, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<dwStatisticsTraining, Guid?> SupervisorId = new DataEntityProperty<dwStatisticsTraining, Guid?>("SupervisorId", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, string> SupervisorFullName = new DataEntityProperty<dwStatisticsTraining, string>("SupervisorFullName", true, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// As with NextDueGapInDays, this gap is an int? filled by the data source, not derived
            /// here from ToBeDoneDate.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsTraining, int?> ToBeDoneDateGapInDays = new DataEntityProperty<dwStatisticsTraining, int?>("ToBeDoneDateGapInDays", true, false, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<dwStatisticsTraining, string> TrainerFirstName = new DataEntityProperty<dwStatisticsTraining, string>("TrainerFirstName", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, string> TrainerLastName = new DataEntityProperty<dwStatisticsTraining, string>("TrainerLastName", true, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// The three counts are int? and SuccessPercent is decimal?, so rows returned by the
            /// grouping procedures may leave any of them unset. Code that sums or divides them must
            /// handle null.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsTraining, int?> EmployeeCount = new DataEntityProperty<dwStatisticsTraining, int?>("EmployeeCount", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, int?> RequiredCount = new DataEntityProperty<dwStatisticsTraining, int?>("RequiredCount", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, int?> DueCount = new DataEntityProperty<dwStatisticsTraining, int?>("DueCount", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, decimal?> SuccessPercent = new DataEntityProperty<dwStatisticsTraining, decimal?>("SuccessPercent", true, false, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<dwStatisticsTraining, string> TrainingTypeName = new DataEntityProperty<dwStatisticsTraining, string>("TrainingTypeName", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, string> TrainingRegulation = new DataEntityProperty<dwStatisticsTraining, string>("TrainingRegulation", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwStatisticsTraining, Guid?> TrainingTypeId = new DataEntityProperty<dwStatisticsTraining, Guid?>("TrainingTypeId", true, false, ConcurrencyStrategy.None, false, null, true);
            
            /// <summary>
            /// The navigation descriptor resolves ProcessCompleted through the relation named
            /// FK_StatisticsTraining_ProcessCompleted, read toward Role2 of that relation. The
            /// foreign key it follows is ProcessCompletedId, described above.
            /// </summary>
            public static readonly NavigationScalarEntityProperty<dwStatisticsTraining, dwProcessCompleted> ProcessCompleted = new NavigationScalarEntityProperty<dwStatisticsTraining, dwProcessCompleted>("ProcessCompleted", true, "FK_StatisticsTraining_ProcessCompleted", QueryDirection.ToRole2, true);
        }

        /// <summary>
        /// Gives compile-time string names for the properties and inherits the base entity's names.
        /// Each constant must equal the name string given to the matching PropertyMetadata entry. A
        /// property renamed in only one place would no longer be found by lookups keyed on these
        /// strings.
        /// </summary>
        public class EntityPropertyNames : Entity.EntityPropertyNames // a type-safety name list of entity properties.
        {
            public const string InternalId = "InternalId";
            public const string DateTimeStamp = "DateTimeStamp";
            public const string ProcessCompletedId = "ProcessCompletedId";
            public const string StatisticDefinition = "StatisticDefinition";

            public const string CurriculumId = "CurriculumId";
            public const string CurriculumName = "CurriculumName";
            public const string CurriculumParentFullPath = "CurriculumParentFullPath";
            public const string CurriculumVersionId = "CurriculumVersionId";
            public const string CurriculumVersionName = "CurriculumVersionName";
            public const string CurriculumVersionEffectiveFrom = "CurriculumVersionEffectiveFrom";
            public const string CurriculumVersionEffectiveTo = "CurriculumVersionEffectiveTo";

            public const string HasCurriculumVersion = "HasCurriculumVersion";

            public const string IsDisabled = "IsDisabled";
            public const string LastSuccessfulAttended = "LastSuccessfulAttended";
            public const string ManualNextAttendance = "ManualNextAttendance";
            public const string NextDue = "NextDue";
            public const string ToBeDoneDate = "ToBeDoneDate";

            public const string TrainingGroupId = "TrainingGroupId";
            public const string TrainingGroupName = "TrainingGroupName";
            public const string TrainingGroupFullPath = "TrainingGroupFullPath";

            public const string TrainingId = "TrainingId";
            public const string TrainingIDName = "TrainingIDName";

            public const string TrainingVersionId = "TrainingVersionId";
            public const string TrainingVersionTitle = "TrainingVersionTitle";
            public const string TrainingVersionName = "TrainingVersionName";
            public const string TrainingVersionEffectiveFrom = "TrainingVersionEffectiveFrom";
            public const string TrainingVersionEffectiveTo = "TrainingVersionEffectiveTo";

            public const string AppointmentId = "AppointmentId";
            public const string AppointmentStart = "AppointmentStart";
            public const string AppointmentEnd = "AppointmentEnd";
            public const string AppointmentRemarks = "AppointmentRemarks";
            public const string AppointmentStatusName = "AppointmentStatusName";
            public const string AppointmentStatusTypeId = "AppointmentStatusTypeId";

            public const string AppointmentAttendanceName = "AppointmentAttendanceName";
            public const string AppointmentAttendanceTypeId = "AppointmentAttendanceTypeId";

            public const string EmployeeId = "EmployeeId";

            public const string EmploymentId = "EmploymentId";
            public const string EmploymentPosition = "EmploymentPosition";

            public const string HeadPersonId = "HeadPersonId";
            public const string HeadPersonFullName = "HeadPersonFullName";
            public const string NextDueGapInDays = "NextDueGapInDays";

            public const string OrganisationId = "OrganisationId";
            public const string OrganisationFullPath = "OrganisationFullPath";
            public const string OrganisationHeadFullName = "OrganisationHeadFullName";

            public const string PersonId = "PersonId";
            public const string PersonIDName = "PersonIDName";
            public const string PersonFirstName = "PersonFirstName";
            public const string PersonLastName = "PersonLastName";
            public const string PersonFullName = "PersonFullName";

            public const string SupervisorId = "SupervisorId";
            public const string SupervisorFullName = "SupervisorFullName";
            public const string ToBeDoneDateGapInDays = "ToBeDoneDateGapInDays";

            public const string TrainerFirstName = "TrainerFirstName";
            public const string TrainerLastName = "TrainerLastName";
            public const string EmployeeCount = "EmployeeCount";
            public const string RequiredCount = "RequiredCount";
            public const string DueCount = "DueCount";
            public const string SuccessPercent = "SuccessPercent";

            public const string TrainingTypeName = "TrainingTypeName";
            public const string TrainingRegulation = "TrainingRegulation";
            public const string TrainingTypeId = "TrainingTypeId";
            
            /// <summary>
            /// Name of the navigation property, not of a column. The column behind it is
            /// ProcessCompletedId.
            /// </summary>
            public const string ProcessCompleted = "ProcessCompleted";
        }

        /// <summary>
        /// The ten names form five pairs, one pair for each grouping that the computation methods
        /// below cover: heads, heads with organisations, organisations, supervisors, and
        /// supervisors with organisations. Within each pair, one name ends in NextDueGap and the
        /// other in TBDorNextDueGap. None of them is referenced inside this class.
        /// </summary>
        internal static readonly string s_DueCountSP_GetStatisticsOfHeadsByNextDue = "dw__DueCountSPdwStatsTrainingByHeads_NextDueGap";
        internal static readonly string s_DueCountSP_GetStatisticsOfHeadsByTBD = "dw__DueCountSPdwStatsTrainingByHeads_TBDorNextDueGap";

        internal static readonly string s_DueCountSP_GetStatisticsOfHeadsAndOrgsByNextDue = "dw__DueCountSPdwStatsTrainingByHeadsOrgs_NextDueGap";
        internal static readonly string s_DueCountSP_GetStatisticsOfHeadsAndOrgsByTBD = "dw__DueCountSPdwStatsTrainingByHeadsOrgs_TBDorNextDueGap";

        internal static readonly string s_DueCountSP_GetStatisticsOfOrgsByNextDue = "dw__DueCountSPdwStatsTrainingByOrgs_NextDueGap";
        internal static readonly string s_DueCountSP_GetStatisticsOfOrgsByTBD = "dw__DueCountSPdwStatsTrainingByOrgs_TBDorNextDueGap";

        internal static readonly string s_DueCountSP_GetStatisticsOfSupervisorsByNextDue = "dw__DueCountSPdwStatsTrainingBySups_NextDueGap";
        internal static readonly string s_DueCountSP_GetStatisticsOfSupervisorsByTBD = "dw__DueCountSPdwStatsTrainingBySups_TBDorNextDueGap";
        
        internal static readonly string s_DueCountSP_GetStatisticsOfSupervisorsAndOrgsByNextDue = "dw__DueCountSPdwStatsTrainingBySupsOrgs_NextDueGap";
        internal static readonly string s_DueCountSP_GetStatisticsOfSupervisorsAndOrgsByTBD = "dw__DueCountSPdwStatsTrainingBySupsOrgs_TBDorNextDueGap";

        /// <summary>
        /// Fetches the last completed statistics computation process, then fetches the matching rows from the dwStatisticsTraining Entity-Table.
        /// </summary>
        /// <param name="statisticType">Specifies the type of result required.</param>
        /// <param name="retList">List of dwStatisticsTraining objects for the matched process ID. You can pass further downstream with GetDetail methods.</param>
        /// <param name="processCompletedId">Matching Process ID for the fetched result set</param>
        /// <returns>DateTimeStamp of the matched process, EmptyDate if there was any issue.</returns>
        [Obsolete("Statistics for Trainings are no longer stored in DataWarehouse. Please use relevant methods in DataCatalogueDwStatistics.")]
        public static DateTime GetLastComputed(DomainModelEntityManager em, dwStatisticDefinitions.StatisticDefinitionType statisticType, out IList<dwStatisticsTraining> retList, out Guid processCompletedId)
        {
            // Both out values are set first, so any path that leaves early hands the caller an
            // empty list and Guid.Empty rather than unassigned values.
            retList = new List<dwStatisticsTraining>();
            processCompletedId = Guid.Empty;

            // Looks up the latest completed process of the statistics training computation type.
            // The internal methods below use the due-trainings process type instead.
            var dwPC = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.StatisticsTrainingComputationGuid);

            // The rows are keyed by the process record's LinkId, not by its InternalId. Both a
            // missing record and a record whose LinkId is null fall through to the empty result.
            if (dwPC != null && dwPC.LinkId != null)
            {
                // The statistic type travels as an int? alongside the LinkId. ToList materializes
                // the rows here, replacing the empty list assigned above.
                retList = em.dwGetComputedStatisticsTraining(dwPC.LinkId, (int?)statisticType).ToList();
                // Safe to unwrap here because the condition above already required LinkId to be
                // non-null.
                processCompletedId = dwPC.LinkId.Value;               
                // If CompletedOn is null, the caller still receives the rows and the id but gets
                // EmptyDate back. The returned date alone therefore cannot tell this case apart
                // from "no process found".
                return (dwPC.CompletedOn ?? DordaDor.Core.Defines.EmptyDate);
            }
            else
                return DordaDor.Core.Defines.EmptyDate;
        }

        /// <summary>
        /// Can be used to populate detail part of the dashboard. Caller needs to create a SPQueryDisposable containing DueTrainings query id.
        /// Calls DwStatisticsTrainingsDetailSupervisorOveralls Stored Procedure.
        /// </summary>
        /// <param name="processCompletedId">Process ID of the dwProcessCompleted record for which this dwStatisticsTraining record is computed</param>
        public static IList<dwDueTraining> GetDetailSupervisorOveralls(DomainModelEntityManager em, Guid processCompletedId, SPQueryDisposable spQuery)
        {
            // A null entity manager or query wrapper fails fast with an ArgumentNullException that
            // carries no parameter name. The Guid argument is a value type and is never checked,
            // so Guid.Empty is passed on as it is.
            if (em == null || spQuery == null)
                throw new ArgumentNullException();

            // Starts as an empty list so the method returns an empty list, not null, when the
            // wrapper holds no query instance.
            IList<dwDueTraining> retList = new List<dwDueTraining>();

            // A wrapper whose Instance is null is not an error: the method skips the database call
            // and returns the empty list.
            if (spQuery.Instance != null)
            {
                // The query id comes from the caller's wrapper, so the wrapper has to stay
                // undisposed until this call returns.
                Guid queryId = spQuery.Instance.QueryId;
                // Both ids are wrapped in Guid? because the entity manager's detail call takes
                // nullable parameters. ToList reads all rows before returning.
                retList = em.dwGetComputedStatisticsTrainingsDetailSupervisorOveralls(new Guid?(processCompletedId), new Guid?(queryId)).ToList();
            }

            // Either the empty list or the materialized detail rows. It is never null.
            return retList;
        }
        /// <summary>
        /// Can be used to populate detail part of the dashboard. Caller needs to create a SPQueryDisposable containing DueTrainings query id.
        /// Calls DwStatisticsTrainingsDetailOrganisations Stored Procedure.
        /// </summary>
        /// <param name="processCompletedId">Process ID of the dwProcessCompleted record for which this dwStatisticsTraining record is computed</param>
        public static IList<dwDueTraining> GetDetailOrganisations(DomainModelEntityManager em, Guid processCompletedId, SPQueryDisposable spQuery)
        {
            // Same argument rules as GetDetailSupervisorOveralls: null em or spQuery throws, and
            // processCompletedId is not validated.
            if (em == null || spQuery == null)
                throw new ArgumentNullException();

            IList<dwDueTraining> retList = new List<dwDueTraining>();

            // As in the supervisor variant, a missing query instance yields an empty list without
            // touching the database.
            if (spQuery.Instance != null)
            {
                Guid queryId = spQuery.Instance.QueryId;
                // Differs from the supervisor variant only in which detail call the entity manager
                // runs. The process id and query id are passed in the same order.
                retList = em.dwGetComputedStatisticsTrainingsDetailOrganisations(new Guid?(processCompletedId), new Guid?(queryId)).ToList();
            }

            return retList;
        }
        /// <summary>
        /// Can be used to populate detail part of the dashboard. Caller needs to create a SPQueryDisposable containing DueTrainings query id.
        /// Calls DwStatisticsTrainingsDetailHeadPersons Stored Procedure.
        /// </summary>
        /// <param name="processCompletedId">Process ID of the dwProcessCompleted record for which this dwStatisticsTraining record is computed</param>
        public static IList<dwDueTraining> GetDetailHeadPersons(DomainModelEntityManager em, Guid processCompletedId, SPQueryDisposable spQuery)
        {
            // Same guard as the other two detail methods. A caller holding a valid spQuery with a
            // null Instance gets no exception here.
            if (em == null || spQuery == null)
                throw new ArgumentNullException();

            IList<dwDueTraining> retList = new List<dwDueTraining>();

            // Without a query instance, the stored procedure is never called.
            if (spQuery.Instance != null)
            {
                Guid queryId = spQuery.Instance.QueryId;
                // The head-person detail call, with the same process id and query id arguments as
                // its two siblings.
                retList = em.dwGetComputedStatisticsTrainingsDetailHeadPersons(new Guid?(processCompletedId), new Guid?(queryId)).ToList();
            }

            // Callers can rely on a non-null list in every path that does not throw.
            return retList;
        }

        #region Internal - Computation

        /// <summary>
        /// Calls StatisticsTraining_ByHeads query, unfiltered results, with command timeout 3600S
        /// </summary>
        internal static void GetStatisticsOfHeads(DomainModelEntityManager em, string dueCountSPName, out IList<dwStatisticsTraining> results, out dwProcessCompleted processCompleted)
        {
            // Results start empty so the early return below still hands back a usable list.
            results = new List<dwStatisticsTraining>();

            // Uses the due-trainings process type, not the statistics computation type that
            // GetLastComputed uses, so this reads from the latest finished due-trainings run.
            processCompleted = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid);

            // When no completed process exists, processCompleted comes back null and results stay
            // empty. Callers must check processCompleted for null before using it.
            if (processCompleted == null)
                return;

            // The unfiltered overload passes null for both the filter function and its query id.
            // The procedure receives the process record's InternalId together with the
            // caller-chosen due-count procedure name.
            StoredProcQuery spQuery = em.dwStatsTrainingByHeadsQuery(processCompleted.InternalId, dueCountSPName, null, null);
            // 3600 seconds is one hour. A procedure still running at that point fails with a
            // timeout instead of being waited on further.
            spQuery.CommandTimeout = 3600;


            // The stored procedure runs here, synchronously, blocking the calling thread until it
            // finishes or the timeout above expires.
            var retVal = spQuery.Execute();

            // OfType keeps only items that are dwStatisticsTraining, so any other kind of object
            // in the result is skipped instead of causing a cast exception.
            IEnumerable<dwStatisticsTraining> enumerable = retVal.OfType<dwStatisticsTraining>();

            if (enumerable != null)
            {
                // Copies the typed rows into a new list, so results hold a fixed snapshot for the
                // caller.
                results = enumerable.ToList<dwStatisticsTraining>();
            }

        }

        /// <summary>
        /// Calls StatisticsTraining_ByHeads query, filtered either by a query ID or a dwSqlFilterFunction, with command timeout 3600S
        /// </summary>
        internal static void GetStatisticsOfHeads(DomainModelEntityManager em, string dueCountSPName, string dwSqlFilterFunction, Guid dwSqlFilterFunctionQueryId, out IList<dwStatisticsTraining> results, out dwProcessCompleted processCompleted)
        {

            // The filtered overload follows the same steps as the unfiltered one and differs only
            // in the last two procedure arguments.
            results = new List<dwStatisticsTraining>();

            // Same process lookup as the unfiltered overload, so both overloads work on the same
            // latest due-trainings run.
            processCompleted = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid);

            if (processCompleted == null)
                return;

            // The filter function name (possibly null) and its query id are forwarded. The
            // non-nullable Guid is converted to Guid? implicitly, so Guid.Empty is sent as a
            // value, not as null.
            StoredProcQuery spQuery = em.dwStatsTrainingByHeadsQuery(processCompleted.InternalId, dueCountSPName, dwSqlFilterFunction, dwSqlFilterFunctionQueryId);
            // Same one-hour limit as every other computation method in this region.
            spQuery.CommandTimeout = 3600;


            var retVal = spQuery.Execute();

            // Non-matching items are filtered out exactly as in the unfiltered overload.
            IEnumerable<dwStatisticsTraining> enumerable = retVal.OfType<dwStatisticsTraining>();

            if (enumerable != null)
            {
                // If the procedure returns no rows, the list is simply empty.
                results = enumerable.ToList<dwStatisticsTraining>();
            }
        }

        /// <summary>
        /// Calls StatisticsTraining_ByHeadsOrgs query, unfiltered results, with command timeout 3600S
        /// </summary>
        internal static void GetStatisticsOfHeadsAndOrgs(DomainModelEntityManager em, string dueCountSPName, out IList<dwStatisticsTraining> results, out dwProcessCompleted processCompleted)
        {
            // Heads-with-organisations grouping, unfiltered. Its control flow matches
            // GetStatisticsOfHeads step for step.
            results = new List<dwStatisticsTraining>();

            // A null result here leaves processCompleted null and results empty, as in the heads
            // methods.
            processCompleted = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid);

            if (processCompleted == null)
                return;

            // Only the entity manager call differs from the heads version. The process id,
            // procedure name and two nulls are passed in the same order.
            StoredProcQuery spQuery = em.dwStatsTrainingByHeadsOrgsQuery(processCompleted.InternalId, dueCountSPName, null, null);
            spQuery.CommandTimeout = 3600;

            // Runs synchronously, bounded by the timeout just set.
            var retVal = spQuery.Execute();

            IEnumerable<dwStatisticsTraining> enumerable = retVal.OfType<dwStatisticsTraining>();

            if (enumerable != null)
            {
                // Materialized once; later reads of results do not touch the database.
                results = enumerable.ToList<dwStatisticsTraining>();
            }
        }

        /// <summary>
        /// Calls StatisticsTraining_ByHeadsOrgs query, filtered either by a query ID or a dwSqlFilterFunction, with command timeout 3600S
        /// </summary>
        internal static void GetStatisticsOfHeadsAndOrgs(DomainModelEntityManager em, string dueCountSPName, string dwSqlFilterFunction, Guid dwSqlFilterFunctionQueryId, out IList<dwStatisticsTraining> results, out dwProcessCompleted processCompleted)
        {

            // Filtered heads-with-organisations variant. The out list is set before any early
            // return.
            results = new List<dwStatisticsTraining>();

            processCompleted = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid);

            if (processCompleted == null)
                return;

            // Forwards the caller's filter function and query id to the heads-with-organisations
            // procedure query.
            StoredProcQuery spQuery = em.dwStatsTrainingByHeadsOrgsQuery(processCompleted.InternalId, dueCountSPName, dwSqlFilterFunction, dwSqlFilterFunctionQueryId);
            spQuery.CommandTimeout = 3600;


            // Execution blocks until the procedure returns or the one-hour timeout ends it.
            var retVal = spQuery.Execute();

            IEnumerable<dwStatisticsTraining> enumerable = retVal.OfType<dwStatisticsTraining>();

            if (enumerable != null)
            {
                // Only dwStatisticsTraining rows reach the list.
                results = enumerable.ToList<dwStatisticsTraining>();
            }
        }


        /// <summary>
        /// Calls StatisticsTraining_ByOrgs query, unfiltered results, with command timeout 3600S
        /// </summary>
        internal static void GetStatisticsOfOrgs(DomainModelEntityManager em, string dueCountSPName, out IList<dwStatisticsTraining> results, out dwProcessCompleted processCompleted)
        {
            // Organisations grouping, unfiltered. It follows the same shape as the heads methods.
            results = new List<dwStatisticsTraining>();

            // Same due-trainings process lookup, so a missing run yields a null processCompleted
            // and an empty list.
            processCompleted = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid);

            if (processCompleted == null)
                return;

            // Organisation grouping query with null filter arguments and the given due-count
            // procedure name.
            StoredProcQuery spQuery = em.dwStatsTrainingByOrgsQuery(processCompleted.InternalId, dueCountSPName, null, null);
            spQuery.CommandTimeout = 3600;

            var retVal = spQuery.Execute();

            IEnumerable<dwStatisticsTraining> enumerable = retVal.OfType<dwStatisticsTraining>();

            if (enumerable != null)
            {
                // Materialized list of typed rows, empty when the procedure returned none.
                results = enumerable.ToList<dwStatisticsTraining>();
            }
        }
        /// <summary>
        /// Calls StatisticsTraining_ByOrgs query, filtered either by a query ID or a dwSqlFilterFunction, with command timeout 3600S
        /// </summary>
        internal static void GetStatisticsOfOrgs(DomainModelEntityManager em, string dueCountSPName, string dwSqlFilterFunction, Guid dwSqlFilterFunctionQueryId, out IList<dwStatisticsTraining> results, out dwProcessCompleted processCompleted)
        {
            // Filtered organisations variant. The out list is initialised first for the
            // early-return path.
            results = new List<dwStatisticsTraining>();

            processCompleted = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid);

            if (processCompleted == null)
                return;

            // Passes the filter function name and query id through to the organisations query.
            StoredProcQuery spQuery = em.dwStatsTrainingByOrgsQuery(processCompleted.InternalId, dueCountSPName, dwSqlFilterFunction, dwSqlFilterFunctionQueryId);
            spQuery.CommandTimeout = 3600;


            var retVal = spQuery.Execute();

            IEnumerable<dwStatisticsTraining> enumerable = retVal.OfType<dwStatisticsTraining>();

            if (enumerable != null)
            {
                // The typed rows are copied into the result list.
                results = enumerable.ToList<dwStatisticsTraining>();
            }
        }

        /// <summary>
        /// Calls StatisticsTraining_BySups query, unfiltered results, with command timeout 3600S
        /// </summary>
        internal static void GetStatisticsOfSupervisors(DomainModelEntityManager em, string dueCountSPName, out IList<dwStatisticsTraining> results, out dwProcessCompleted processCompleted)
        {
            // Supervisors grouping, unfiltered, with the same lookup, guard and timeout as the
            // other groupings.
            results = new List<dwStatisticsTraining>();

            processCompleted = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid);

            if (processCompleted == null)
                return;

            // Supervisor grouping query with null filter arguments.
            StoredProcQuery spQuery = em.dwStatsTrainingBySupsQuery(processCompleted.InternalId, dueCountSPName, null, null);
            spQuery.CommandTimeout = 3600;

            var retVal = spQuery.Execute();

            IEnumerable<dwStatisticsTraining> enumerable = retVal.OfType<dwStatisticsTraining>();

            if (enumerable != null)
            {
                // Rows are materialized before returning.
                results = enumerable.ToList<dwStatisticsTraining>();
            }
        }
        /// <summary>
        /// Calls StatisticsTraining_BySups query, filtered either by a query ID or a dwSqlFilterFunction, with command timeout 3600S
        /// </summary>
        internal static void GetStatisticsOfSupervisors(DomainModelEntityManager em, string dueCountSPName, string dwSqlFilterFunction, Guid dwSqlFilterFunctionQueryId, out IList<dwStatisticsTraining> results, out dwProcessCompleted processCompleted)
        {
            // Filtered supervisors variant.
            results = new List<dwStatisticsTraining>();

            processCompleted = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid);

            if (processCompleted == null)
                return;

            // Supervisor grouping query with the caller's filter function and query id.
            StoredProcQuery spQuery = em.dwStatsTrainingBySupsQuery(processCompleted.InternalId, dueCountSPName, dwSqlFilterFunction, dwSqlFilterFunctionQueryId);
            spQuery.CommandTimeout = 3600;

            var retVal = spQuery.Execute();

            IEnumerable<dwStatisticsTraining> enumerable = retVal.OfType<dwStatisticsTraining>();

            if (enumerable != null)
            {
                // Non-matching items were skipped by OfType above; the rest are listed here.
                results = enumerable.ToList<dwStatisticsTraining>();
            }
        }

        /// <summary>
        /// Calls StatisticsTraining_BySupsOrgs query, unfiltered results, with command timeout 3600S
        /// </summary>
        internal static void GetStatisticsOfSupervisorsAndOrgs(DomainModelEntityManager em, string dueCountSPName, out IList<dwStatisticsTraining> results, out dwProcessCompleted processCompleted)
        {
            // Supervisors-with-organisations grouping, unfiltered, the fifth grouping in this
            // region.
            results = new List<dwStatisticsTraining>();

            processCompleted = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid);

            if (processCompleted == null)
                return;

            // Query for supervisors with organisations, passing null for both filter arguments.
            StoredProcQuery spQuery = em.dwStatsTrainingBySupsOrgsQuery(processCompleted.InternalId, dueCountSPName, null, null);
            spQuery.CommandTimeout = 3600;

            var retVal = spQuery.Execute();

            IEnumerable<dwStatisticsTraining> enumerable = retVal.OfType<dwStatisticsTraining>();

            if (enumerable != null)
            {
                // Typed rows only; empty if the procedure produced none.
                results = enumerable.ToList<dwStatisticsTraining>();
            }
        }
        /// <summary>
        /// Calls StatisticsTraining_BySupsOrgs query, filtered either by a query ID or a dwSqlFilterFunction, with command timeout 3600S
        /// </summary>
        internal static void GetStatisticsOfSupervisorsAndOrgs(DomainModelEntityManager em, string dueCountSPName, string dwSqlFilterFunction, Guid dwSqlFilterFunctionQueryId, out IList<dwStatisticsTraining> results, out dwProcessCompleted processCompleted)
        {
            // Filtered supervisors-with-organisations variant, the last of the ten computation
            // methods.
            results = new List<dwStatisticsTraining>();

            processCompleted = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid);

            if (processCompleted == null)
                return;

            // Forwards the filter function and its query id to the supervisors-with-organisations
            // query.
            StoredProcQuery spQuery = em.dwStatsTrainingBySupsOrgsQuery(processCompleted.InternalId, dueCountSPName, dwSqlFilterFunction, dwSqlFilterFunctionQueryId);
            spQuery.CommandTimeout = 3600;

            var retVal = spQuery.Execute();

            IEnumerable<dwStatisticsTraining> enumerable = retVal.OfType<dwStatisticsTraining>();

            if (enumerable != null)
            {
                // The materialized rows, paired with the processCompleted found above.
                results = enumerable.ToList<dwStatisticsTraining>();
            }
        }
        #endregion

        /// <summary>
        /// This method returns selected properties from this or related entities for use in a PropertyPath.For expression, for example in <see cref="IdeaBlade.EntityModel.Entity.EntityAspect.GetPropertyPathValue"/>
        /// and <see cref="IdeaBlade.EntityModel.EntityQueryExtensions.Expand{TEntity}"/> or <see cref="IdeaBlade.EntityModel.EntityQueryExtensions.Select{TEntity,TResult}"/> in an entity query.
        /// </summary>
        /// <param name="expr">An lambda expression called on this type, for example <c>p => p.SubEntity.Select(s => s.Property)</c></param>
        /// <returns>A string with the property path.</returns>
        public static string PathFor(System.Linq.Expressions.Expression<System.Func<dwStatisticsTraining,object>> expr)
        {
            // Turns a lambda into a dotted property path string. For example, a lambda selecting
            // ProcessCompleted.CompletedOn gives a path through the navigation property to that
            // field, which can then be used in Expand or Select.
            return IdeaBlade.Core.PropertyPath.For<dwStatisticsTraining> (expr);
        }

        #region Data Properties

        /// <summary>
        /// The key property. It is both [Key] and RequiredValueVerifier, and its descriptor is the
        /// only one marked as part of the key.
        /// </summary>
        [Key]
        [RequiredValueVerifier(ErrorMessageResourceName = "dwStatisticsTraining_InternalId")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "InternalId", AutoGenerateField = true)]
        public Guid InternalId
        {
            // Reads through the static descriptor. The value lives in the entity's own storage,
            // not in a field of this class.
            get { return PropertyMetadata.InternalId.GetValue(this); }
            set { PropertyMetadata.InternalId.SetValue(this, value); }
        }

        /// <summary>
        /// Bindable two-way and editable like most data properties here, although the class itself
        /// has no code that writes the time stamp.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "DateTimeStamp", AutoGenerateField = true)]
        public DateTime? DateTimeStamp
        {
            get { return PropertyMetadata.DateTimeStamp.GetValue(this); }
            set { PropertyMetadata.DateTimeStamp.SetValue(this, value); }
        }

        /// <summary>
        /// Hidden from generated UI (AutoGenerateField false) and not bindable, because it is the
        /// foreign key behind the ProcessCompleted navigation property.
        /// </summary>
        [DataMember]
        [Bindable(false)]
        [Editable(true)]
        [Display(Name = "ProcessCompletedId", AutoGenerateField = false)]
        public Guid? ProcessCompletedId
        {
            get { return PropertyMetadata.ProcessCompletedId.GetValue(this); }
            set { PropertyMetadata.ProcessCompletedId.SetValue(this, value); }
        }

        /// <summary>
        /// Holds the statistic kind as a nullable int. A row without it still maps.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "StatisticDefinition", AutoGenerateField = true)]
        public int? StatisticDefinition
        {
            get { return PropertyMetadata.StatisticDefinition.GetValue(this); }
            set { PropertyMetadata.StatisticDefinition.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "CurriculumId", AutoGenerateField = true)]
        public Guid? CurriculumId
        {
            get { return PropertyMetadata.CurriculumId.GetValue(this); }
            set { PropertyMetadata.CurriculumId.SetValue(this, value); }
        }

        /// <summary>
        /// Length rule: up to 80 characters passes and 81 fails this verifier. IsRequired is false,
        /// so null is allowed.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "CurriculumName", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 80, IsRequired = false, ErrorMessageResourceName = "dwStatisticsTraining_CurriculumName")]
        public string CurriculumName
        {
            get { return PropertyMetadata.CurriculumName.GetValue(this); }
            set { PropertyMetadata.CurriculumName.SetValue(this, value); }
        }

        /// <summary>
        /// Path strings may be up to 1000 characters; null is allowed.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "CurriculumParentFullPath", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 1000, IsRequired = false, ErrorMessageResourceName = "dwStatisticsTraining_CurriculumParentFullPath")]
        public string CurriculumParentFullPath
        {
            get { return PropertyMetadata.CurriculumParentFullPath.GetValue(this); }
            set { PropertyMetadata.CurriculumParentFullPath.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "CurriculumVersionId", AutoGenerateField = true)]
        public Guid? CurriculumVersionId
        {
            get { return PropertyMetadata.CurriculumVersionId.GetValue(this); }
            set { PropertyMetadata.CurriculumVersionId.SetValue(this, value); }
        }

        /// <summary>
        /// The tightest text limit in the class: a version name of 25 characters passes and 26
        /// fails.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "CurriculumVersionName", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 25, IsRequired = false, ErrorMessageResourceName = "dwStatisticsTraining_CurriculumVersionName")]
        public string CurriculumVersionName
        {
            get { return PropertyMetadata.CurriculumVersionName.GetValue(this); }
            set { PropertyMetadata.CurriculumVersionName.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "CurriculumVersionEffectiveFrom", AutoGenerateField = true)]
        public DateTime? CurriculumVersionEffectiveFrom
        {
            get { return PropertyMetadata.CurriculumVersionEffectiveFrom.GetValue(this); }
            set { PropertyMetadata.CurriculumVersionEffectiveFrom.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "CurriculumVersionEffectiveTo", AutoGenerateField = true)]
        public DateTime? CurriculumVersionEffectiveTo
        {
            get { return PropertyMetadata.CurriculumVersionEffectiveTo.GetValue(this); }
            set { PropertyMetadata.CurriculumVersionEffectiveTo.SetValue(this, value); }
        }

        /// <summary>
        /// Although a bool always has a value, the RequiredValueVerifier still runs on it. The
        /// column is non-nullable in the metadata above.
        /// </summary>
        [RequiredValueVerifier(ErrorMessageResourceName = "dwStatisticsTraining_HasCurriculumVersion")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "HasCurriculumVersion", AutoGenerateField = true)]
        public bool HasCurriculumVersion
        {
            get { return PropertyMetadata.HasCurriculumVersion.GetValue(this); }
            set { PropertyMetadata.HasCurriculumVersion.SetValue(this, value); }
        }

        /// <summary>
        /// The second non-nullable bool, verified the same way as HasCurriculumVersion.
        /// </summary>
        [RequiredValueVerifier(ErrorMessageResourceName = "dwStatisticsTraining_IsDisabled")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "IsDisabled", AutoGenerateField = true)]
        public bool IsDisabled
        {
            get { return PropertyMetadata.IsDisabled.GetValue(this); }
            set { PropertyMetadata.IsDisabled.SetValue(this, value); }
        }

        /// <summary>
        /// Nullable date, so rows without a successful attendance map with null here.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "LastSuccessfulAttended", AutoGenerateField = true)]
        public DateTime? LastSuccessfulAttended
        {
            get { return PropertyMetadata.LastSuccessfulAttended.GetValue(this); }
            set { PropertyMetadata.LastSuccessfulAttended.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "ManualNextAttendance", AutoGenerateField = true)]
        public DateTime? ManualNextAttendance
        {
            get { return PropertyMetadata.ManualNextAttendance.GetValue(this); }
            set { PropertyMetadata.ManualNextAttendance.SetValue(this, value); }
        }

        /// <summary>
        /// NextDue and its day gap (NextDueGapInDays) are separate stored values. Changing one does
        /// not update the other.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "NextDue", AutoGenerateField = true)]
        public DateTime? NextDue
        {
            get { return PropertyMetadata.NextDue.GetValue(this); }
            set { PropertyMetadata.NextDue.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "ToBeDoneDate", AutoGenerateField = true)]
        public DateTime? ToBeDoneDate
        {
            get { return PropertyMetadata.ToBeDoneDate.GetValue(this); }
            set { PropertyMetadata.ToBeDoneDate.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingGroupId", AutoGenerateField = true)]
        public Guid? TrainingGroupId
        {
            get { return PropertyMetadata.TrainingGroupId.GetValue(this); }
            set { PropertyMetadata.TrainingGroupId.SetValue(this, value); }
        }

        /// <summary>
        /// Training group names may be up to 80 characters; null is allowed.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingGroupName", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 80, IsRequired = false, ErrorMessageResourceName = "dwStatisticsTraining_TrainingGroupName")]
        public string TrainingGroupName
        {
            get { return PropertyMetadata.TrainingGroupName.GetValue(this); }
            set { PropertyMetadata.TrainingGroupName.SetValue(this, value); }
        }

        /// <summary>
        /// Full path of up to 1000 characters, the same limit as the curriculum and organisation
        /// paths.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingGroupFullPath", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 1000, IsRequired = false, ErrorMessageResourceName = "dwStatisticsTraining_TrainingGroupFullPath")]
        public string TrainingGroupFullPath
        {
            get { return PropertyMetadata.TrainingGroupFullPath.GetValue(this); }
            set { PropertyMetadata.TrainingGroupFullPath.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingId", AutoGenerateField = true)]
        public Guid? TrainingId
        {
            get { return PropertyMetadata.TrainingId.GetValue(this); }
            set { PropertyMetadata.TrainingId.SetValue(this, value); }
        }

        /// <summary>
        /// Up to 150 characters; null is allowed.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingIDName", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwStatisticsTraining_TrainingIDName")]
        public string TrainingIDName
        {
            get { return PropertyMetadata.TrainingIDName.GetValue(this); }
            set { PropertyMetadata.TrainingIDName.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingVersionId", AutoGenerateField = true)]
        public Guid? TrainingVersionId
        {
            get { return PropertyMetadata.TrainingVersionId.GetValue(this); }
            set { PropertyMetadata.TrainingVersionId.SetValue(this, value); }
        }

        /// <summary>
        /// The training version title allows up to 250 characters, longer than the version name
        /// below.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingVersionTitle", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 250, IsRequired = false, ErrorMessageResourceName = "dwStatisticsTraining_TrainingVersionTitle")]
        public string TrainingVersionTitle
        {
            get { return PropertyMetadata.TrainingVersionTitle.GetValue(this); }
            set { PropertyMetadata.TrainingVersionTitle.SetValue(this, value); }
        }

        /// <summary>
        /// The version name allows up to 150 characters; for example, a 151-character name fails
        /// verification.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingVersionName", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwStatisticsTraining_TrainingVersionName")]
        public string TrainingVersionName
        {
            get { return PropertyMetadata.TrainingVersionName.GetValue(this); }
            set { PropertyMetadata.TrainingVersionName.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingVersionEffectiveFrom", AutoGenerateField = true)]
        public DateTime? TrainingVersionEffectiveFrom
        {
            get { return PropertyMetadata.TrainingVersionEffectiveFrom.GetValue(this); }
            set { PropertyMetadata.TrainingVersionEffectiveFrom.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingVersionEffectiveTo", AutoGenerateField = true)]
        public DateTime? TrainingVersionEffectiveTo
        {
            get { return PropertyMetadata.TrainingVersionEffectiveTo.GetValue(this); }
            set { PropertyMetadata.TrainingVersionEffectiveTo.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "AppointmentId", AutoGenerateField = true)]
        public Guid? AppointmentId
        {
            get { return PropertyMetadata.AppointmentId.GetValue(this); }
            set { PropertyMetadata.AppointmentId.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "AppointmentStart", AutoGenerateField = true)]
        public DateTime? AppointmentStart
        {
            get { return PropertyMetadata.AppointmentStart.GetValue(this); }
            set { PropertyMetadata.AppointmentStart.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "AppointmentEnd", AutoGenerateField = true)]
        public DateTime? AppointmentEnd
        {
            get { return PropertyMetadata.AppointmentEnd.GetValue(this); }
            set { PropertyMetadata.AppointmentEnd.SetValue(this, value); }
        }

        /// <summary>
        /// Remarks allow up to 1000 characters; null is allowed.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "AppointmentRemarks", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 1000, IsRequired = false, ErrorMessageResourceName = "dwStatisticsTraining_AppointmentRemarks")]
        public string AppointmentRemarks
        {
            get { return PropertyMetadata.AppointmentRemarks.GetValue(this); }
            set { PropertyMetadata.AppointmentRemarks.SetValue(this, value); }
        }

        /// <summary>
        /// The status name is limited to 50 characters; its type id is stored separately below.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "AppointmentStatusName", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 50, IsRequired = false, ErrorMessageResourceName = "dwStatisticsTraining_AppointmentStatusName")]
        public string AppointmentStatusName
        {
            get { return PropertyMetadata.AppointmentStatusName.GetValue(this); }
            set { PropertyMetadata.AppointmentStatusName.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "AppointmentStatusTypeId", AutoGenerateField = true)]
        public Guid? AppointmentStatusTypeId
        {
            get { return PropertyMetadata.AppointmentStatusTypeId.GetValue(this); }
            set { PropertyMetadata.AppointmentStatusTypeId.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "AppointmentAttendanceName", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 50, IsRequired = false, ErrorMessageResourceName = "dwStatisticsTraining_AppointmentAttendanceName")]
        public string AppointmentAttendanceName
        {
            get { return PropertyMetadata.AppointmentAttendanceName.GetValue(this); }
            set { PropertyMetadata.AppointmentAttendanceName.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "AppointmentAttendanceTypeId", AutoGenerateField = true)]
        public Guid? AppointmentAttendanceTypeId
        {
            get { return PropertyMetadata.AppointmentAttendanceTypeId.GetValue(this); }
            set { PropertyMetadata.AppointmentAttendanceTypeId.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "EmployeeId", AutoGenerateField = true)]
        public Guid? EmployeeId
        {
            get { return PropertyMetadata.EmployeeId.GetValue(this); }
            set { PropertyMetadata.EmployeeId.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "EmploymentId", AutoGenerateField = true)]
        public Guid? EmploymentId
        {
            get { return PropertyMetadata.EmploymentId.GetValue(this); }
            set { PropertyMetadata.EmploymentId.SetValue(this, value); }
        }

        /// <summary>
        /// The position text allows up to 100 characters.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "EmploymentPosition", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 100, IsRequired = false, ErrorMessageResourceName = "dwStatisticsTraining_EmploymentPosition")]
        public string EmploymentPosition
        {
            get { return PropertyMetadata.EmploymentPosition.GetValue(this); }
            set { PropertyMetadata.EmploymentPosition.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "HeadPersonId", AutoGenerateField = true)]
        public Guid? HeadPersonId
        {
            get { return PropertyMetadata.HeadPersonId.GetValue(this); }
            set { PropertyMetadata.HeadPersonId.SetValue(this, value); }
        }

        /// <summary>
        /// Full names of heads are limited to 150 characters, like the other full-name properties.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "HeadPersonFullName", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwStatisticsTraining_HeadPersonFullName")]
        public string HeadPersonFullName
        {
            get { return PropertyMetadata.HeadPersonFullName.GetValue(this); }
            set { PropertyMetadata.HeadPersonFullName.SetValue(this, value); }
        }

        /// <summary>
        /// A nullable int filled by the data source. Nothing in this class derives it.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "NextDueGapInDays", AutoGenerateField = true)]
        public int? NextDueGapInDays
        {
            get { return PropertyMetadata.NextDueGapInDays.GetValue(this); }
            set { PropertyMetadata.NextDueGapInDays.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "OrganisationId", AutoGenerateField = true)]
        public Guid? OrganisationId
        {
            get { return PropertyMetadata.OrganisationId.GetValue(this); }
            set { PropertyMetadata.OrganisationId.SetValue(this, value); }
        }

        /// <summary>
        /// The organisation path allows up to 1000 characters.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "OrganisationFullPath", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 1000, IsRequired = false, ErrorMessageResourceName = "dwStatisticsTraining_OrganisationFullPath")]
        public string OrganisationFullPath
        {
            get { return PropertyMetadata.OrganisationFullPath.GetValue(this); }
            set { PropertyMetadata.OrganisationFullPath.SetValue(this, value); }
        }

        /// <summary>
        /// The organisation head's full name allows up to 150 characters.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "OrganisationHeadFullName", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwStatisticsTraining_OrganisationHeadFullName")]
        public string OrganisationHeadFullName
        {
            get { return PropertyMetadata.OrganisationHeadFullName.GetValue(this); }
            set { PropertyMetadata.OrganisationHeadFullName.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "PersonId", AutoGenerateField = true)]
        public Guid? PersonId
        {
            get { return PropertyMetadata.PersonId.GetValue(this); }
            set { PropertyMetadata.PersonId.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "PersonIDName", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwStatisticsTraining_PersonIDName")]
        public string PersonIDName
        {
            get { return PropertyMetadata.PersonIDName.GetValue(this); }
            set { PropertyMetadata.PersonIDName.SetValue(this, value); }
        }

        /// <summary>
        /// First and last names are limited to 50 characters each, while the full name allows 150.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "PersonFirstName", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 50, IsRequired = false, ErrorMessageResourceName = "dwStatisticsTraining_PersonFirstName")]
        public string PersonFirstName
        {
            get { return PropertyMetadata.PersonFirstName.GetValue(this); }
            set { PropertyMetadata.PersonFirstName.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "PersonLastName", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 50, IsRequired = false, ErrorMessageResourceName = "dwStatisticsTraining_PersonLastName")]
        public string PersonLastName
        {
            get { return PropertyMetadata.PersonLastName.GetValue(this); }
            set { PropertyMetadata.PersonLastName.SetValue(this, value); }
        }

        /// <summary>
        /// Stored as its own column, not built here from the first and last names.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "PersonFullName", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwStatisticsTraining_PersonFullName")]
        public string PersonFullName
        {
            get { return PropertyMetadata.PersonFullName.GetValue(this); }
            set { PropertyMetadata.PersonFullName.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "SupervisorId", AutoGenerateField = true)]
        public Guid? SupervisorId
        {
            get { return PropertyMetadata.SupervisorId.GetValue(this); }
            set { PropertyMetadata.SupervisorId.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "SupervisorFullName", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwStatisticsTraining_SupervisorFullName")]
        public string SupervisorFullName
        {
            get { return PropertyMetadata.SupervisorFullName.GetValue(this); }
            set { PropertyMetadata.SupervisorFullName.SetValue(this, value); }
        }

        /// <summary>
        /// A nullable day count, independent of ToBeDoneDate once the entity is loaded.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "ToBeDoneDateGapInDays", AutoGenerateField = true)]
        public int? ToBeDoneDateGapInDays
        {
            get { return PropertyMetadata.ToBeDoneDateGapInDays.GetValue(this); }
            set { PropertyMetadata.ToBeDoneDateGapInDays.SetValue(this, value); }
        }

        /// <summary>
        /// Trainer names are limited to 50 characters each, and no full-name column exists for the
        /// trainer.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainerFirstName", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 50, IsRequired = false, ErrorMessageResourceName = "dwStatisticsTraining_TrainerFirstName")]
        public string TrainerFirstName
        {
            get { return PropertyMetadata.TrainerFirstName.GetValue(this); }
            set { PropertyMetadata.TrainerFirstName.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainerLastName", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 50, IsRequired = false, ErrorMessageResourceName = "dwStatisticsTraining_TrainerLastName")]
        public string TrainerLastName
        {
            get { return PropertyMetadata.TrainerLastName.GetValue(this); }
            set { PropertyMetadata.TrainerLastName.SetValue(this, value); }
        }

        /// <summary>
        /// Nullable counts, so aggregated rows may leave any of them empty.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "EmployeeCount", AutoGenerateField = true)]
        public int? EmployeeCount
        {
            get { return PropertyMetadata.EmployeeCount.GetValue(this); }
            set { PropertyMetadata.EmployeeCount.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "RequiredCount", AutoGenerateField = true)]
        public int? RequiredCount
        {
            get { return PropertyMetadata.RequiredCount.GetValue(this); }
            set { PropertyMetadata.RequiredCount.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "DueCount", AutoGenerateField = true)]
        public int? DueCount
        {
            get { return PropertyMetadata.DueCount.GetValue(this); }
            set { PropertyMetadata.DueCount.SetValue(this, value); }
        }

        /// <summary>
        /// Decimal percentage with no range verifier, so the class places no bound on its value.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "SuccessPercent", AutoGenerateField = true)]
        public decimal? SuccessPercent
        {
            get { return PropertyMetadata.SuccessPercent.GetValue(this); }
            set { PropertyMetadata.SuccessPercent.SetValue(this, value); }
        }

        /// <summary>
        /// The type name allows up to 50 characters; its id is a separate nullable Guid.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingTypeName", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 50, IsRequired = false, ErrorMessageResourceName = "dwStatisticsTraining_TrainingTypeName")]
        public string TrainingTypeName
        {
            get { return PropertyMetadata.TrainingTypeName.GetValue(this); }
            set { PropertyMetadata.TrainingTypeName.SetValue(this, value); }
        }

        /// <summary>
        /// The regulation text allows up to 250 characters.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingRegulation", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 250, IsRequired = false, ErrorMessageResourceName = "dwStatisticsTraining_TrainingRegulation")]
        public string TrainingRegulation
        {
            get { return PropertyMetadata.TrainingRegulation.GetValue(this); }
            set { PropertyMetadata.TrainingRegulation.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingTypeId", AutoGenerateField = true)]
        public Guid? TrainingTypeId
        {
            get { return PropertyMetadata.TrainingTypeId.GetValue(this); }
            set { PropertyMetadata.TrainingTypeId.SetValue(this, value); }
        }

        /// <summary>
        /// The navigation reference has no Editable attribute and is hidden from binding and
        /// generated UI. It is still a DataMember, which is why the class keeps reference identity
        /// when serialized.
        /// </summary>
        [DataMember]
        [Bindable(false)]
        [Display(Name = "ProcessCompleted", AutoGenerateField = false)]
        public dwProcessCompleted ProcessCompleted
        {
            // Resolved by the navigation descriptor from ProcessCompletedId through the
            // FK_StatisticsTraining_ProcessCompleted relation.
            get { return PropertyMetadata.ProcessCompleted.GetValue(this); }
            // Assigning a process record goes through the navigation descriptor, which works on
            // the same relation as ProcessCompletedId.
            set { PropertyMetadata.ProcessCompleted.SetValue(this, value); }
        }

        #endregion
    }
}
