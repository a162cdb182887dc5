/*
 * Holds the fixed process-type identifiers and the property descriptors that the entity's
 * accessors and helpers rely on. Each process type is a Guid paired with a name. Passing a pair to
 * Create sets a run's TypeId and TypeName together, and GetLastCompleted and
 * GetFirstFoundLastCompleted take the Guid half to find runs of that type. PropertyMetadata
 * supplies the static descriptors every property accessor reads and writes through.
 * EntityPropertyNames mirrors the same property names as string constants.
 */
using System;
using System.Linq;
using IdeaBlade.EntityModel;
using System.Linq.Expressions;
using IdeaBlade.Core;

namespace DomainModel
{
    public partial class dwProcessCompleted : Entity
    {
        /// <summary>
        /// The _NRtDW pairs use Guids and names separate from the unsuffixed RequiredTrainings and
        /// DueTrainings pairs below, so their runs are recorded and looked up as different process
        /// types.
        /// </summary>
        public static readonly Guid ProcessTypeRequiredTrainingsGuid_NRtDW = new Guid("A29001E6-8851-4133-932F-808763B94304");
        public static readonly string ProcessTypeRequiredTrainingsName_NRtDW = "NRtDW-RequiredTrainings";

        /// <summary>
        /// These are static readonly rather than const because a Guid cannot be a constant; each
        /// string is parsed once when the class is first initialized, and a malformed one would
        /// surface as a TypeInitializationException on first use of the class.
        /// </summary>
        public static readonly Guid ProcessTypeDueTrainingsGuid_NRtDW = new Guid("F37F3589-2FBD-44cb-A315-B1DCE51CB4A9");
        public static readonly string ProcessTypeDueTrainingsName_NRtDW = "NRtDW-DueTrainings";

        public static readonly Guid ProcessTypeRequiredTrainingsGuid = new Guid("455936B6-5E71-4496-88C8-334F3A2664A9");
        public static readonly string ProcessTypeRequiredTrainingsName = "RequiredTrainings";

        /// <summary>
        /// Guid parsing ignores case, so the mixed upper- and lower-case hex digits across these
        /// strings carry no meaning.
        /// </summary>
        public static readonly Guid ProcessTypeDueTrainingsGuid = new Guid("54FD6750-0199-4be5-91D5-658C87F73CAB");
        public static readonly string ProcessTypeDueTrainingsName = "DueTrainings";

        public static readonly Guid ProcessTypeLatestSuccessfulForAllTrainingsGuid = new Guid("B83304C2-F937-492E-AB79-0513353F3016");
        public static readonly string ProcessTypeLatestSuccessfulForAllTrainingsName = "LatestSuccessfulForAllTrainings";

        /// <summary>
        /// Only the Guid takes part in the TypeId lookups; the name is stored in TypeName and never
        /// compared there, so changing a name does not change which runs a lookup finds.
        /// </summary>
        public static readonly Guid ProcessTypeCleanupGuid = new Guid("7929FAC5-F3DB-4699-A69A-7FB39D4D715D");
        public static readonly string ProcessTypeCleanupName = "CleanupProcessedTasks";

        public static readonly Guid ProcessTypeTemporalUpdatesGuid = new Guid("C68F609D-842F-4297-BAE6-C7034401E0CD");
        public static readonly string ProcessTypeTemporalUpdatesName = "TemporalUpdates";

        /// <summary>
        /// Housekeeping and HousekeepingControlledDocs have their own Guids, so a lookup for one
        /// never returns runs of the other.
        /// </summary>
        public static readonly Guid ProcessTypeHousekeepingGuid = new Guid("C8C724EC-A3E8-4155-BE49-D245D3604BD3");
        public static readonly string ProcessTypeHousekeepingName = "Housekeeping";

        public static readonly Guid ProcessTypeHousekeepingControlledDocsGuid = new Guid("EC95A62E-9A51-44F9-9769-A3EA825252E2");
        public static readonly string ProcessTypeHousekeepingControlledDocsName = "HousekeepingControlledDocs";

        public static readonly Guid ProcessTypeDeleteEmployeeUserNotLoggedInForOneMthGuid = new Guid("046170DC-BD19-4c12-A246-B85DE13BFBB8");
        public static readonly string ProcessTypeDeleteEmployeeUserNotLoggedInForOneMthName = "DeleteEmployeeUserNotLoggedInForOneMth";

        public static readonly Guid ComputeComplianceSimulationGuid = new Guid("3D9FB52D-169A-458a-AD7F-BD1F02DED725");
        public static readonly string ComputeComplianceSimulationName = "ComputeComplianceSimulation";

        public static readonly Guid UpdateSkillConAppointmentFromLMSGuid = new Guid("FE8A0CFE-4715-46D5-8E3F-87952437B68D");
        public static readonly string UpdateSkillConAppointmentFromLMSName = "UpdateSkillConAppointmentFromLMS";

        /// <summary>
        /// Every name here fits within the 250-character limit on TypeName; this is one of the
        /// longest at 40 characters.
        /// </summary>
        public static readonly Guid ProcessTypeUpdateAllAttendancesRegistersOfTrainingsGuid = new Guid("173F2DA5-6887-45AC-95FB-946A7CB9B299");
        public static readonly string ProcessTypeUpdateAllAttendancesRegistersOfTrainingsName = "UpdateAllAttendancesRegistersOfTrainings";

        public static readonly Guid ProcessTypeTrainingGroupFullPathUpdateGuid = new Guid("3342DB30-84E1-4bbb-AB25-F51B4CD4302B");
        /// <summary>
        /// Some names contain spaces; Create stores them as given in TypeName.
        /// </summary>
        public static readonly string ProcessTypeTrainingGroupFullPathUpdateName = "TrainingGroup FullPath Update";

        public static readonly Guid ProcessTypeCurriculumFullPathUpdateGuid = new Guid("E740AF73-F17B-4c4e-A794-C0187CB44EB5");
        public static readonly string ProcessTypeCurriculumFullPathUpdateName = "Curriculum FullPath Update";

        public static readonly Guid StatisticsTrainingComputationGuid = new Guid("17911EEA-852F-4EE3-882F-0DA2F3728761");
        public static readonly string StatisticsTrainingComputationName = "StatisticsTrainingComputation";

        public static readonly Guid ProcessTypeOrganisationFullPathUpdateGuid = new Guid("22D87284-CCE3-44d8-A1C8-F36788F4F4E8");
        public static readonly string ProcessTypeOrganisationFullPathUpdateName = "Organisation FullPath Update";
        public static readonly Guid StatisticsEmployeeComputationGuid = new Guid("F56B1CA9-E948-49C1-AB9C-7CB3272BA153");
        public static readonly string StatisticsEmployeeComputationName = "StatisticsEmployeeComputation";

        public static readonly Guid ProcessTypeTrainingFrequencySummaryUpdateGuid = new Guid("D0608BBC-C658-4c4a-8713-12A19FEAECC7");
        public static readonly string ProcessTypeTrainingFrequencySummaryUpdateName = "Training FrequencySummary Update";

        /// <summary>
        /// Static descriptors for each data and navigation property; the accessors in the other
        /// part call GetValue and SetValue on them, so the name string in each descriptor must
        /// match the property it backs.
        /// </summary>
        public class PropertyMetadata {
      
          /// <summary>
          /// InternalId differs from the other data descriptors in its second and third arguments,
          /// in line with it being the only non-nullable property and the one marked as key.
          /// </summary>
          public static readonly DataEntityProperty<dwProcessCompleted, Guid> InternalId = new DataEntityProperty<dwProcessCompleted, Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
          public static readonly DataEntityProperty<dwProcessCompleted, Guid?> LinkId = new DataEntityProperty<dwProcessCompleted, Guid?>("LinkId", true, false, ConcurrencyStrategy.None, false, null, true);
          public static readonly DataEntityProperty<dwProcessCompleted, Guid?> TypeId = new DataEntityProperty<dwProcessCompleted, Guid?>("TypeId", true, false, ConcurrencyStrategy.None, false, null, true);
          public static readonly DataEntityProperty<dwProcessCompleted, string> TypeName = new DataEntityProperty<dwProcessCompleted, string>("TypeName", true, false, ConcurrencyStrategy.None, false, null, true);
          public static readonly DataEntityProperty<dwProcessCompleted, DateTime?> StartedOn = new DataEntityProperty<dwProcessCompleted, DateTime?>("StartedOn", true, false, ConcurrencyStrategy.None, false, null, true);
          public static readonly DataEntityProperty<dwProcessCompleted, DateTime?> CompletedOn = new DataEntityProperty<dwProcessCompleted, DateTime?>("CompletedOn", true, false, ConcurrencyStrategy.None, false, null, true);
          public static readonly DataEntityProperty<dwProcessCompleted, string> OutputTable = new DataEntityProperty<dwProcessCompleted, string>("OutputTable", true, false, ConcurrencyStrategy.None, false, null, true);
          /// <summary>
          /// Each navigation descriptor names the foreign-key relationship, here
          /// FK_DueTrainings_ProcessCompleted, that ties the related rows to a run, and all five
          /// use QueryDirection.Reverse.
          /// </summary>
          public static readonly NavigationListEntityProperty<dwProcessCompleted, dwDueTraining> dwDueTrainings = new NavigationListEntityProperty<dwProcessCompleted, dwDueTraining>("dwDueTrainings", true, "FK_DueTrainings_ProcessCompleted", QueryDirection.Reverse, false, true);
          public static readonly NavigationListEntityProperty<dwProcessCompleted, dwLatestSuccessfulTraining> dwLatestSuccessfulTrainings = new NavigationListEntityProperty<dwProcessCompleted, dwLatestSuccessfulTraining>("dwLatestSuccessfulTrainings", true, "FK_LatestSuccessfulTrainings_ProcessCompleted", QueryDirection.Reverse, false, true);
          public static readonly NavigationListEntityProperty<dwProcessCompleted, dwRequiredTraining> dwRequiredTrainings = new NavigationListEntityProperty<dwProcessCompleted, dwRequiredTraining>("dwRequiredTrainings", true, "FK_RequiredTrainings_ProcessCompleted", QueryDirection.Reverse, false, true);
          public static readonly NavigationListEntityProperty<dwProcessCompleted, dwStatisticsEmployee> StatisticsEmployee = new NavigationListEntityProperty<dwProcessCompleted, dwStatisticsEmployee>("StatisticsEmployee", true, "FK_StatisticsEmployee_ProcessCompleted", QueryDirection.Reverse, false, true);
          public static readonly NavigationListEntityProperty<dwProcessCompleted, dwStatisticsTraining> StatisticsTraining = new NavigationListEntityProperty<dwProcessCompleted, dwStatisticsTraining>("StatisticsTraining", true, "FK_StatisticsTraining_ProcessCompleted", QueryDirection.Reverse, false, true);
        }

        /// <summary>
        /// Extends the base entity's name constants with this entity's property names, so
        /// string-based code can refer to them without literals; each value must equal the
        /// property's name and the name given to its descriptor.
        /// </summary>
        public class EntityPropertyNames : Entity.EntityPropertyNames {
      
          public const string InternalId = "InternalId";
          public const string LinkId = "LinkId";
          public const string TypeId = "TypeId";
          public const string TypeName = "TypeName";
          public const string StartedOn = "StartedOn";
          public const string CompletedOn = "CompletedOn";
          public const string OutputTable = "OutputTable";
          public const string dwDueTrainings = "dwDueTrainings";
          public const string dwLatestSuccessfulTrainings = "dwLatestSuccessfulTrainings";
          public const string dwRequiredTrainings = "dwRequiredTrainings";
          public const string StatisticsEmployee = "StatisticsEmployee";
          public const string StatisticsTraining = "StatisticsTraining";
        }
    }
}
