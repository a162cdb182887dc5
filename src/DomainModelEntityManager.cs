using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Linq.Expressions;
using System.Security.Cryptography;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;

namespace DomainModel
{
  /// <summary>
  /// Class representing a true-typed EntityManager with the following entities as properties:
  /// Addresses,
  /// Appointments,
  /// AppUsers,
  /// AppUserGroupMembers,
  /// AppUserPermissions,
  /// AppUserPersons,
  /// AppUserProfiles,
  /// AsTrainees,
  /// BaseCodeTables,
  /// BaseDefinitions,
  /// BaseOrgTypes,
  /// BaseRoles,
  /// BaseTypes,
  /// Curriculums,
  /// CurriculumVersion,
  /// Documents,
  /// DocumentContents,
  /// EmailAddresses,
  /// Employees,
  /// Employments,
  /// Frequencies,
  /// GeneratedNotificationEMail,
  /// IDMapperMigration,
  /// ImportedFiles,
  /// ImportFileLogEntries,
  /// Locations,
  /// NotificationRun,
  /// NotificationRunLogEntry,
  /// NotificationRunLogEntryDetail,
  /// NotificationSet,
  /// OffersTrainings,
  /// Parties,
  /// PartyRoles,
  /// RelAppointmentEmployees,
  /// RelAppointmentTrainers,
  /// RelAppointmentTrainingVersions,
  /// RelCoverages,
  /// RelCurriculum,
  /// RelCurriculumVersionTraining,
  /// RelEmployeeCurriculums,
  /// RelEmployeeTrainings,
  /// RelEmployeeTrainingRequiredCounts,
  /// RelFollowUps,
  /// RelNotificationSetParty,
  /// RelNotificationSetTrainingVersion,
  /// RelNotRequiredTrainings,
  /// RelPreRequisites,
  /// RelRecommendeds,
  /// RelTrainingVersionAttendanceType,
  /// RelTrainingVersionResourceLinks,
  /// ReportDefinition,
  /// SPQueryIds,
  /// SubAppUserGroups,
  /// SubGroups,
  /// SubOrganisations,
  /// SysConfigs,
  /// TelephoneNumbers,
  /// TemplateContents,
  /// TemplateDefinitions,
  /// TemplateTypes,
  /// TrackingDetails,
  /// TrackingIssues,
  /// Trainings,
  /// TrainingGroups,
  /// TrainingVersions,
  /// TrainingVersionFreeTexts,
  /// wfRoleForEntities,
  /// ViewAppointment,
  /// ViewCurriculumAllSet,
  /// ViewCurriculumVersions,
  /// ViewCurriculumVersionsTrainingVersionsSet,
  /// ViewCurriculumVersionTrainings,
  /// ViewEmployeeInfoSet,
  /// ViewEmployeesRequiredTrainings,
  /// ViewEmployeesTBDorMNA,
  /// ViewEmployeesTrainingAllSet,
  /// ViewEmployeesTrainingHistories,
  /// ViewEmployeesTrainingHistoryExes,
  /// ViewEmployeesTrainingHistoriesReports,
  /// ViewEmployeesTrainingHistoriesWithTrainers,
  /// ViewOrganisationAllSet,
  /// ViewResultInt,
  /// ViewResultString,
  /// ViewSearchPersonSet,
  /// ViewSearchTrainer,
  /// ViewSearchTrainerWithTrainingDetailsSet,
  /// ViewTrainingGroupsAllSet,
  /// ViewTrainingHistoryAttendances,
  /// ViewTrainingsByGroupSet,
  /// ViewTrainingVersionsSet,
  /// ReqIdConfigs,
  /// dwComplianceCurriculumDetails,
  /// dwComplianceTrainingDetails,
  /// dwDueTrainings,
  /// dwEventStatuses,
  /// dwLatestSuccessfulTrainings,
  /// dwMessageQueue,
  /// dwMessageProcessedQueue,
  /// dwProcessCompletedSet,
  /// dwRegisterLatestSuccessfulTrainings,
  /// dwRequiredTrainings,
  /// dwSimulatedComplianceCurriculums,
  /// dwStatistic,
  /// dwStatisticsEmployees,
  /// dwStatisticsTrainings,
  /// dwSysConfigs,
  /// dwTrainingAttendances,
  /// dwViewComplianceCurriculum,
  /// dwViewComplianceCurriculumEmployee,
  /// dwViewComplianceTraining,
  /// dwViewEmployeeNotificationOverviewBySupervisor,
  /// dwViewLightRegisterLSTs,
  /// dwViewResultInts,
  /// dwViewResultStrings,
  /// dwViewStatistic
  /// </summary>
  public partial class DomainModelEntityManager : EntityManager
  {

    /// <summary>
    /// The static constructor runs once per AppDomain, before any instance of this manager is
    /// created or any static member is touched, so relation metadata is registered before the first
    /// query.
    /// </summary>
    static DomainModelEntityManager()
    {
      // Registers the entity relations declared in this assembly; it passes this assembly
      // explicitly, so relations defined in other assemblies are not picked up by this call.
      IdeaBlade.EntityModel.EntityRelation.InitializeEntityRelations(System.Reflection.Assembly.GetExecutingAssembly());
    }

    /// <summary>
    /// Creates a new entity manager.
    /// </summary>
    /// <param name="shouldConnect">Whether the entity manager should immediately connect to its DataSource.</param>
    /// <param name="dataSourceExtension">An optional extended information to use during Connect to customize its operation.</param>
    /// <param name="entityServiceOption">Which type of EntityService to use if both WCF and legacy Services are available. The default is <see cref="EntityServiceOption.UseDefaultService"/>.</param>
    /// <param name="compositionContextName">The name of a specific CompositionContext to use during this manager's connect operation if not the default context.</param>
    public DomainModelEntityManager (bool shouldConnect=true, string dataSourceExtension=null, EntityServiceOption entityServiceOption=EntityServiceOption.UseDefaultService, string compositionContextName=null) :
      base(shouldConnect, dataSourceExtension, entityServiceOption, compositionContextName)
    {}

    /// <summary>
    /// Create a new entity manager using an existing EntityManagerContext. Available concrete implementations of EntityManagerContext include <see cref="RootEntityManagerContext"/> and <see cref="ChildEntityManagerContext"/>.
    /// </summary>
    /// <param name="entityManagerContext">The context to attach the new manager to.</param>
    public DomainModelEntityManager (EntityManagerContext entityManagerContext) :
      base(entityManagerContext)
    {}

    /// <summary>
    /// Creates a new EntityManager as a clone of an existing instance, but with its own internal Entity cache.
    /// </summary>
    /// <param name="entityManager">The manager to clone.</param>
    /// <param name="shouldConnect">Whether the entity manager should immediately connect to its DataSource.</param>
    /// <param name="dataSourceExtension">An optional extended information to use during Connect to customize its operation.</param>
    /// <param name="entityServiceOption">Which type of EntityService to use if both WCF and legacy Services are available. The default is <see cref="EntityServiceOption.UseDefaultService"/>.</param>
    /// <param name="compositionContextName">The name of a specific CompositionContext to use during this manager's connect operation if not the default context.</param>
    public DomainModelEntityManager (EntityManager entityManager, bool shouldConnect, string dataSourceExtension=null, EntityServiceOption entityServiceOption=EntityServiceOption.UseDefaultService, string compositionContextName=null) :
      base(entityManager, shouldConnect, dataSourceExtension, entityServiceOption, compositionContextName)
    {}

    /// <summary>
    /// Create a new entity manager from an existing one, optionally using a different context.
    /// </summary>
    /// <param name="entityManager">The existing entity manager to be cloned.</param>
    /// <param name="entityManagerContext">An optional EntityManagerContext for the new manager.  If null, a new RootEntityManagerContext is used by default.</param>
    public DomainModelEntityManager (EntityManager entityManager, EntityManagerContext entityManagerContext = null) :
      base(entityManager, entityManagerContext)
    {}

    /// <summary>
    /// <see cref="Address"/> entities returned as an IQueryable of Address.
    /// </summary>
    public EntityQuery<Address> Addresses
    {
      get
      {
        // Each read builds a new query object, so callers can add LINQ operators to it without
        // affecting later reads; the string must match the entity set name in the model or the
        // query cannot be resolved.
        return new EntityQuery<Address>("Addresses", this);
      }
    }

    /// <summary>
    /// <see cref="Appointment"/> entities returned as an IQueryable of Appointment.
    /// </summary>
    public EntityQuery<Appointment> Appointments
    {
      get
      {
        // A new query on each read; the set name string must stay in step with the model.
        return new EntityQuery<Appointment>("Appointments", this);
      }
    }

    /// <summary>
    /// <see cref="AppUser"/> entities returned as an IQueryable of AppUser.
    /// </summary>
    public EntityQuery<AppUser> AppUsers
    {
      get
      {
        return new EntityQuery<AppUser>("AppUsers", this);
      }
    }

    /// <summary>
    /// <see cref="AppUserGroupMember"/> entities returned as an IQueryable of AppUserGroupMember.
    /// </summary>
    public EntityQuery<AppUserGroupMember> AppUserGroupMembers
    {
      get
      {
        return new EntityQuery<AppUserGroupMember>("AppUserGroupMembers", this);
      }
    }

    /// <summary>
    /// <see cref="AppUserPermission"/> entities returned as an IQueryable of AppUserPermission.
    /// </summary>
    public EntityQuery<AppUserPermission> AppUserPermissions
    {
      get
      {
        return new EntityQuery<AppUserPermission>("AppUserPermissions", this);
      }
    }

    /// <summary>
    /// <see cref="AppUserPerson"/> entities returned as an IQueryable of AppUserPerson.
    /// </summary>
    public EntityQuery<AppUserPerson> AppUserPersons
    {
      get
      {
        return new EntityQuery<AppUserPerson>("AppUserPersons", this);
      }
    }

    /// <summary>
    /// <see cref="AppUserProfile"/> entities returned as an IQueryable of AppUserProfile.
    /// </summary>
    public EntityQuery<AppUserProfile> AppUserProfiles
    {
      get
      {
        return new EntityQuery<AppUserProfile>("AppUserProfiles", this);
      }
    }

    /// <summary>
    /// <see cref="AsTrainee"/> entities returned as an IQueryable of AsTrainee.
    /// </summary>
    public EntityQuery<AsTrainee> AsTrainees
    {
      get
      {
        return new EntityQuery<AsTrainee>("AsTrainees", this);
      }
    }

    /// <summary>
    /// <see cref="BaseCodeTable"/> entities returned as an IQueryable of BaseCodeTable.
    /// </summary>
    public EntityQuery<BaseCodeTable> BaseCodeTables
    {
      get
      {
        return new EntityQuery<BaseCodeTable>("BaseCodeTables", this);
      }
    }

    /// <summary>
    /// <see cref="BaseDefinition"/> entities returned as an IQueryable of BaseDefinition.
    /// </summary>
    public EntityQuery<BaseDefinition> BaseDefinitions
    {
      get
      {
        return new EntityQuery<BaseDefinition>("BaseDefinitions", this);
      }
    }

    /// <summary>
    /// <see cref="BaseOrgType"/> entities returned as an IQueryable of BaseOrgType.
    /// </summary>
    public EntityQuery<BaseOrgType> BaseOrgTypes
    {
      get
      {
        return new EntityQuery<BaseOrgType>("BaseOrgTypes", this);
      }
    }

    /// <summary>
    /// <see cref="BaseRole"/> entities returned as an IQueryable of BaseRole.
    /// </summary>
    public EntityQuery<BaseRole> BaseRoles
    {
      get
      {
        return new EntityQuery<BaseRole>("BaseRoles", this);
      }
    }

    /// <summary>
    /// <see cref="BaseType"/> entities returned as an IQueryable of BaseType.
    /// </summary>
    public EntityQuery<BaseType> BaseTypes
    {
      get
      {
        return new EntityQuery<BaseType>("BaseTypes", this);
      }
    }

    /// <summary>
    /// <see cref="Curriculum"/> entities returned as an IQueryable of Curriculum.
    /// </summary>
    public EntityQuery<Curriculum> Curriculums
    {
      get
      {
        return new EntityQuery<Curriculum>("Curriculums", this);
      }
    }

    /// <summary>
    /// <see cref="CurriculumVersion"/> entities returned as an IQueryable of CurriculumVersion.
    /// </summary>
    public EntityQuery<CurriculumVersion> CurriculumVersion
    {
      get
      {
        // The entity set here is named in the singular, unlike most sets; the property name and
        // the string must both keep that form.
        return new EntityQuery<CurriculumVersion>("CurriculumVersion", this);
      }
    }

    /// <summary>
    /// <see cref="Document"/> entities returned as an IQueryable of Document.
    /// </summary>
    public EntityQuery<Document> Documents
    {
      get
      {
        return new EntityQuery<Document>("Documents", this);
      }
    }

    /// <summary>
    /// <see cref="DocumentContent"/> entities returned as an IQueryable of DocumentContent.
    /// </summary>
    public EntityQuery<DocumentContent> DocumentContents
    {
      get
      {
        return new EntityQuery<DocumentContent>("DocumentContents", this);
      }
    }

    /// <summary>
    /// <see cref="EmailAddress"/> entities returned as an IQueryable of EmailAddress.
    /// </summary>
    public EntityQuery<EmailAddress> EmailAddresses
    {
      get
      {
        return new EntityQuery<EmailAddress>("EmailAddresses", this);
      }
    }

    /// <summary>
    /// <see cref="Employee"/> entities returned as an IQueryable of Employee.
    /// </summary>
    public EntityQuery<Employee> Employees
    {
      get
      {
        return new EntityQuery<Employee>("Employees", this);
      }
    }

    /// <summary>
    /// <see cref="Employment"/> entities returned as an IQueryable of Employment.
    /// </summary>
    public EntityQuery<Employment> Employments
    {
      get
      {
        return new EntityQuery<Employment>("Employments", this);
      }
    }

    /// <summary>
    /// <see cref="Frequency"/> entities returned as an IQueryable of Frequency.
    /// </summary>
    public EntityQuery<Frequency> Frequencies
    {
      get
      {
        return new EntityQuery<Frequency>("Frequencies", this);
      }
    }

    /// <summary>
    /// <see cref="GeneratedNotificationEMail"/> entities returned as an IQueryable of GeneratedNotificationEMail.
    /// </summary>
    public EntityQuery<GeneratedNotificationEMail> GeneratedNotificationEMail
    {
      get
      {
        // Set name and property name are both singular here; renaming one without the other breaks
        // the lookup.
        return new EntityQuery<GeneratedNotificationEMail>("GeneratedNotificationEMail", this);
      }
    }

    /// <summary>
    /// <see cref="IDMapperMigration"/> entities returned as an IQueryable of IDMapperMigration.
    /// </summary>
    public EntityQuery<IDMapperMigration> IDMapperMigration
    {
      get
      {
        // The set name is singular; keep it identical to the model's entity set name.
        return new EntityQuery<IDMapperMigration>("IDMapperMigration", this);
      }
    }

    /// <summary>
    /// <see cref="ImportedFile"/> entities returned as an IQueryable of ImportedFile.
    /// </summary>
    public EntityQuery<ImportedFile> ImportedFiles
    {
      get
      {
        return new EntityQuery<ImportedFile>("ImportedFiles", this);
      }
    }

    /// <summary>
    /// <see cref="ImportFileLogEntry"/> entities returned as an IQueryable of ImportFileLogEntry.
    /// </summary>
    public EntityQuery<ImportFileLogEntry> ImportFileLogEntries
    {
      get
      {
        return new EntityQuery<ImportFileLogEntry>("ImportFileLogEntries", this);
      }
    }

    /// <summary>
    /// <see cref="Location"/> entities returned as an IQueryable of Location.
    /// </summary>
    public EntityQuery<Location> Locations
    {
      get
      {
        return new EntityQuery<Location>("Locations", this);
      }
    }

    /// <summary>
    /// <see cref="NotificationRun"/> entities returned as an IQueryable of NotificationRun.
    /// </summary>
    public EntityQuery<NotificationRun> NotificationRun
    {
      get
      {
        // Singular set name; the string and the model must agree exactly.
        return new EntityQuery<NotificationRun>("NotificationRun", this);
      }
    }

    /// <summary>
    /// <see cref="NotificationRunLogEntry"/> entities returned as an IQueryable of NotificationRunLogEntry.
    /// </summary>
    public EntityQuery<NotificationRunLogEntry> NotificationRunLogEntry
    {
      get
      {
        // Singular set name; the string and the model must agree exactly.
        return new EntityQuery<NotificationRunLogEntry>("NotificationRunLogEntry", this);
      }
    }

    /// <summary>
    /// <see cref="NotificationRunLogEntryDetail"/> entities returned as an IQueryable of NotificationRunLogEntryDetail.
    /// </summary>
    public EntityQuery<NotificationRunLogEntryDetail> NotificationRunLogEntryDetail
    {
      get
      {
        // Singular set name; the string and the model must agree exactly.
        return new EntityQuery<NotificationRunLogEntryDetail>("NotificationRunLogEntryDetail", this);
      }
    }

    /// <summary>
    /// <see cref="NotificationSet"/> entities returned as an IQueryable of NotificationSet.
    /// </summary>
    public EntityQuery<NotificationSet> NotificationSet
    {
      get
      {
        // Singular set name; the string and the model must agree exactly.
        return new EntityQuery<NotificationSet>("NotificationSet", this);
      }
    }

    /// <summary>
    /// <see cref="OffersTrainings"/> entities returned as an IQueryable of OffersTrainings.
    /// </summary>
    public EntityQuery<OffersTrainings> OffersTrainings
    {
      get
      {
        // The property, the type and the set all share one name; the string refers to the entity
        // set, not the type.
        return new EntityQuery<OffersTrainings>("OffersTrainings", this);
      }
    }

    /// <summary>
    /// <see cref="Party"/> entities returned as an IQueryable of Party.
    /// </summary>
    public EntityQuery<Party> Parties
    {
      get
      {
        return new EntityQuery<Party>("Parties", this);
      }
    }

    /// <summary>
    /// <see cref="PartyRole"/> entities returned as an IQueryable of PartyRole.
    /// </summary>
    public EntityQuery<PartyRole> PartyRoles
    {
      get
      {
        return new EntityQuery<PartyRole>("PartyRoles", this);
      }
    }

    /// <summary>
    /// <see cref="RelAppointmentEmployee"/> entities returned as an IQueryable of RelAppointmentEmployee.
    /// </summary>
    public EntityQuery<RelAppointmentEmployee> RelAppointmentEmployees
    {
      get
      {
        return new EntityQuery<RelAppointmentEmployee>("RelAppointmentEmployees", this);
      }
    }

    /// <summary>
    /// <see cref="RelAppointmentTrainer"/> entities returned as an IQueryable of RelAppointmentTrainer.
    /// </summary>
    public EntityQuery<RelAppointmentTrainer> RelAppointmentTrainers
    {
      get
      {
        return new EntityQuery<RelAppointmentTrainer>("RelAppointmentTrainers", this);
      }
    }

    /// <summary>
    /// <see cref="RelAppointmentTrainingVersion"/> entities returned as an IQueryable of RelAppointmentTrainingVersion.
    /// </summary>
    public EntityQuery<RelAppointmentTrainingVersion> RelAppointmentTrainingVersions
    {
      get
      {
        return new EntityQuery<RelAppointmentTrainingVersion>("RelAppointmentTrainingVersions", this);
      }
    }

    /// <summary>
    /// <see cref="RelCoverage"/> entities returned as an IQueryable of RelCoverage.
    /// </summary>
    public EntityQuery<RelCoverage> RelCoverages
    {
      get
      {
        return new EntityQuery<RelCoverage>("RelCoverages", this);
      }
    }

    /// <summary>
    /// <see cref="RelCurriculum"/> entities returned as an IQueryable of RelCurriculum.
    /// </summary>
    public EntityQuery<RelCurriculum> RelCurriculum
    {
      get
      {
        // Singular set name; the string and the model must agree exactly.
        return new EntityQuery<RelCurriculum>("RelCurriculum", this);
      }
    }

    /// <summary>
    /// <see cref="RelCurriculumVersionTraining"/> entities returned as an IQueryable of RelCurriculumVersionTraining.
    /// </summary>
    public EntityQuery<RelCurriculumVersionTraining> RelCurriculumVersionTraining
    {
      get
      {
        // Singular set name; the string and the model must agree exactly.
        return new EntityQuery<RelCurriculumVersionTraining>("RelCurriculumVersionTraining", this);
      }
    }

    /// <summary>
    /// <see cref="RelEmployeeCurriculum"/> entities returned as an IQueryable of RelEmployeeCurriculum.
    /// </summary>
    public EntityQuery<RelEmployeeCurriculum> RelEmployeeCurriculums
    {
      get
      {
        return new EntityQuery<RelEmployeeCurriculum>("RelEmployeeCurriculums", this);
      }
    }

    /// <summary>
    /// <see cref="RelEmployeeTraining"/> entities returned as an IQueryable of RelEmployeeTraining.
    /// </summary>
    public EntityQuery<RelEmployeeTraining> RelEmployeeTrainings
    {
      get
      {
        return new EntityQuery<RelEmployeeTraining>("RelEmployeeTrainings", this);
      }
    }

    /// <summary>
    /// <see cref="RelEmployeeTrainingRequiredCount"/> entities returned as an IQueryable of RelEmployeeTrainingRequiredCount.
    /// </summary>
    public EntityQuery<RelEmployeeTrainingRequiredCount> RelEmployeeTrainingRequiredCounts
    {
      get
      {
        return new EntityQuery<RelEmployeeTrainingRequiredCount>("RelEmployeeTrainingRequiredCounts", this);
      }
    }

    /// <summary>
    /// <see cref="RelFollowUp"/> entities returned as an IQueryable of RelFollowUp.
    /// </summary>
    public EntityQuery<RelFollowUp> RelFollowUps
    {
      get
      {
        return new EntityQuery<RelFollowUp>("RelFollowUps", this);
      }
    }

    /// <summary>
    /// <see cref="RelNotificationSetParty"/> entities returned as an IQueryable of RelNotificationSetParty.
    /// </summary>
    public EntityQuery<RelNotificationSetParty> RelNotificationSetParty
    {
      get
      {
        // Singular set name; the string and the model must agree exactly.
        return new EntityQuery<RelNotificationSetParty>("RelNotificationSetParty", this);
      }
    }

    /// <summary>
    /// <see cref="RelNotificationSetTrainingVersion"/> entities returned as an IQueryable of RelNotificationSetTrainingVersion.
    /// </summary>
    public EntityQuery<RelNotificationSetTrainingVersion> RelNotificationSetTrainingVersion
    {
      get
      {
        // Singular set name; the string and the model must agree exactly.
        return new EntityQuery<RelNotificationSetTrainingVersion>("RelNotificationSetTrainingVersion", this);
      }
    }

    /// <summary>
    /// <see cref="RelNotRequiredTraining"/> entities returned as an IQueryable of RelNotRequiredTraining.
    /// </summary>
    public EntityQuery<RelNotRequiredTraining> RelNotRequiredTrainings
    {
      get
      {
        return new EntityQuery<RelNotRequiredTraining>("RelNotRequiredTrainings", this);
      }
    }

    /// <summary>
    /// <see cref="RelPreRequisite"/> entities returned as an IQueryable of RelPreRequisite.
    /// </summary>
    public EntityQuery<RelPreRequisite> RelPreRequisites
    {
      get
      {
        return new EntityQuery<RelPreRequisite>("RelPreRequisites", this);
      }
    }

    /// <summary>
    /// <see cref="RelRecommended"/> entities returned as an IQueryable of RelRecommended.
    /// </summary>
    public EntityQuery<RelRecommended> RelRecommendeds
    {
      get
      {
        return new EntityQuery<RelRecommended>("RelRecommendeds", this);
      }
    }

    /// <summary>
    /// <see cref="RelTrainingVersionAttendanceType"/> entities returned as an IQueryable of RelTrainingVersionAttendanceType.
    /// </summary>
    public EntityQuery<RelTrainingVersionAttendanceType> RelTrainingVersionAttendanceType
    {
      get
      {
        // Singular set name; the string and the model must agree exactly.
        return new EntityQuery<RelTrainingVersionAttendanceType>("RelTrainingVersionAttendanceType", this);
      }
    }

    /// <summary>
    /// <see cref="RelTrainingVersionResourceLink"/> entities returned as an IQueryable of RelTrainingVersionResourceLink.
    /// </summary>
    public EntityQuery<RelTrainingVersionResourceLink> RelTrainingVersionResourceLinks
    {
      get
      {
        return new EntityQuery<RelTrainingVersionResourceLink>("RelTrainingVersionResourceLinks", this);
      }
    }

    /// <summary>
    /// <see cref="ReportDefinition"/> entities returned as an IQueryable of ReportDefinition.
    /// </summary>
    public EntityQuery<ReportDefinition> ReportDefinition
    {
      get
      {
        // Singular set name; the string and the model must agree exactly.
        return new EntityQuery<ReportDefinition>("ReportDefinition", this);
      }
    }

    /// <summary>
    /// <see cref="SPQueryId"/> entities returned as an IQueryable of SPQueryId.
    /// </summary>
    public EntityQuery<SPQueryId> SPQueryIds
    {
      get
      {
        return new EntityQuery<SPQueryId>("SPQueryIds", this);
      }
    }

    /// <summary>
    /// <see cref="SubAppUserGroup"/> entities returned as an IQueryable of SubAppUserGroup.
    /// </summary>
    public EntityQuery<SubAppUserGroup> SubAppUserGroups
    {
      get
      {
        return new EntityQuery<SubAppUserGroup>("SubAppUserGroups", this);
      }
    }

    /// <summary>
    /// <see cref="SubGroup"/> entities returned as an IQueryable of SubGroup.
    /// </summary>
    public EntityQuery<SubGroup> SubGroups
    {
      get
      {
        return new EntityQuery<SubGroup>("SubGroups", this);
      }
    }

    /// <summary>
    /// <see cref="SubOrganisation"/> entities returned as an IQueryable of SubOrganisation.
    /// </summary>
    public EntityQuery<SubOrganisation> SubOrganisations
    {
      get
      {
        return new EntityQuery<SubOrganisation>("SubOrganisations", this);
      }
    }

    /// <summary>
    /// <see cref="SysConfig"/> entities returned as an IQueryable of SysConfig.
    /// </summary>
    public EntityQuery<SysConfig> SysConfigs
    {
      get
      {
        return new EntityQuery<SysConfig>("SysConfigs", this);
      }
    }

    /// <summary>
    /// <see cref="TelephoneNumber"/> entities returned as an IQueryable of TelephoneNumber.
    /// </summary>
    public EntityQuery<TelephoneNumber> TelephoneNumbers
    {
      get
      {
        return new EntityQuery<TelephoneNumber>("TelephoneNumbers", this);
      }
    }

    /// <summary>
    /// <see cref="TemplateContent"/> entities returned as an IQueryable of TemplateContent.
    /// </summary>
    public EntityQuery<TemplateContent> TemplateContents
    {
      get
      {
        return new EntityQuery<TemplateContent>("TemplateContents", this);
      }
    }

    /// <summary>
    /// <see cref="TemplateDefinition"/> entities returned as an IQueryable of TemplateDefinition.
    /// </summary>
    public EntityQuery<TemplateDefinition> TemplateDefinitions
    {
      get
      {
        return new EntityQuery<TemplateDefinition>("TemplateDefinitions", this);
      }
    }

    /// <summary>
    /// <see cref="TemplateType"/> entities returned as an IQueryable of TemplateType.
    /// </summary>
    public EntityQuery<TemplateType> TemplateTypes
    {
      get
      {
        return new EntityQuery<TemplateType>("TemplateTypes", this);
      }
    }

    /// <summary>
    /// <see cref="TrackingDetail"/> entities returned as an IQueryable of TrackingDetail.
    /// </summary>
    public EntityQuery<TrackingDetail> TrackingDetails
    {
      get
      {
        return new EntityQuery<TrackingDetail>("TrackingDetails", this);
      }
    }

    /// <summary>
    /// <see cref="TrackingIssue"/> entities returned as an IQueryable of TrackingIssue.
    /// </summary>
    public EntityQuery<TrackingIssue> TrackingIssues
    {
      get
      {
        return new EntityQuery<TrackingIssue>("TrackingIssues", this);
      }
    }

    /// <summary>
    /// <see cref="Training"/> entities returned as an IQueryable of Training.
    /// </summary>
    public EntityQuery<Training> Trainings
    {
      get
      {
        return new EntityQuery<Training>("Trainings", this);
      }
    }

    /// <summary>
    /// <see cref="TrainingGroup"/> entities returned as an IQueryable of TrainingGroup.
    /// </summary>
    public EntityQuery<TrainingGroup> TrainingGroups
    {
      get
      {
        return new EntityQuery<TrainingGroup>("TrainingGroups", this);
      }
    }

    /// <summary>
    /// <see cref="TrainingVersion"/> entities returned as an IQueryable of TrainingVersion.
    /// </summary>
    public EntityQuery<TrainingVersion> TrainingVersions
    {
      get
      {
        return new EntityQuery<TrainingVersion>("TrainingVersions", this);
      }
    }

    /// <summary>
    /// <see cref="TrainingVersionFreeText"/> entities returned as an IQueryable of TrainingVersionFreeText.
    /// </summary>
    public EntityQuery<TrainingVersionFreeText> TrainingVersionFreeTexts
    {
      get
      {
        return new EntityQuery<TrainingVersionFreeText>("TrainingVersionFreeTexts", this);
      }
    }

    /// <summary>
    /// <see cref="wfRoleForEntity"/> entities returned as an IQueryable of wfRoleForEntity.
    /// </summary>
    public EntityQuery<wfRoleForEntity> wfRoleForEntities
    {
      get
      {
        // The lower-case prefix is part of the set name and must be kept as is.
        return new EntityQuery<wfRoleForEntity>("wfRoleForEntities", this);
      }
    }

    /// <summary>
    /// <see cref="ViewAppointment"/> entities returned as an IQueryable of ViewAppointment.
    /// </summary>
    public EntityQuery<ViewAppointment> ViewAppointment
    {
      get
      {
        // The property shares its name with the returned type; the string names the entity set.
        return new EntityQuery<ViewAppointment>("ViewAppointment", this);
      }
    }

    /// <summary>
    /// <see cref="ViewCurriculumAll"/> entities returned as an IQueryable of ViewCurriculumAll.
    /// </summary>
    public EntityQuery<ViewCurriculumAll> ViewCurriculumAllSet
    {
      get
      {
        // The set name carries a Set suffix that the type name does not; keep the suffix in the
        // string.
        return new EntityQuery<ViewCurriculumAll>("ViewCurriculumAllSet", this);
      }
    }

    /// <summary>
    /// <see cref="ViewCurriculumVersions"/> entities returned as an IQueryable of ViewCurriculumVersions.
    /// </summary>
    public EntityQuery<ViewCurriculumVersions> ViewCurriculumVersions
    {
      get
      {
        return new EntityQuery<ViewCurriculumVersions>("ViewCurriculumVersions", this);
      }
    }

    /// <summary>
    /// <see cref="ViewCurriculumVersionsTrainingVersions"/> entities returned as an IQueryable of ViewCurriculumVersionsTrainingVersions.
    /// </summary>
    public EntityQuery<ViewCurriculumVersionsTrainingVersions> ViewCurriculumVersionsTrainingVersionsSet
    {
      get
      {
        // The set name carries a Set suffix that the type name does not.
        return new EntityQuery<ViewCurriculumVersionsTrainingVersions>("ViewCurriculumVersionsTrainingVersionsSet", this);
      }
    }

    /// <summary>
    /// <see cref="ViewCurriculumVersionTraining"/> entities returned as an IQueryable of ViewCurriculumVersionTraining.
    /// </summary>
    public EntityQuery<ViewCurriculumVersionTraining> ViewCurriculumVersionTrainings
    {
      get
      {
        return new EntityQuery<ViewCurriculumVersionTraining>("ViewCurriculumVersionTrainings", this);
      }
    }

    /// <summary>
    /// <see cref="ViewEmployeeInfo"/> entities returned as an IQueryable of ViewEmployeeInfo.
    /// </summary>
    public EntityQuery<ViewEmployeeInfo> ViewEmployeeInfoSet
    {
      get
      {
        return new EntityQuery<ViewEmployeeInfo>("ViewEmployeeInfoSet", this);
      }
    }

    /// <summary>
    /// <see cref="ViewEmployeesRequiredTrainings"/> entities returned as an IQueryable of ViewEmployeesRequiredTrainings.
    /// </summary>
    public EntityQuery<ViewEmployeesRequiredTrainings> ViewEmployeesRequiredTrainings
    {
      get
      {
        return new EntityQuery<ViewEmployeesRequiredTrainings>("ViewEmployeesRequiredTrainings", this);
      }
    }

    /// <summary>
    /// <see cref="ViewEmployeesTBDorMNA"/> entities returned as an IQueryable of ViewEmployeesTBDorMNA.
    /// </summary>
    public EntityQuery<ViewEmployeesTBDorMNA> ViewEmployeesTBDorMNA
    {
      get
      {
        return new EntityQuery<ViewEmployeesTBDorMNA>("ViewEmployeesTBDorMNA", this);
      }
    }

    /// <summary>
    /// <see cref="ViewEmployeesTrainingAll"/> entities returned as an IQueryable of ViewEmployeesTrainingAll.
    /// </summary>
    public EntityQuery<ViewEmployeesTrainingAll> ViewEmployeesTrainingAllSet
    {
      get
      {
        return new EntityQuery<ViewEmployeesTrainingAll>("ViewEmployeesTrainingAllSet", this);
      }
    }

    /// <summary>
    /// <see cref="ViewEmployeesTrainingHistory"/> entities returned as an IQueryable of ViewEmployeesTrainingHistory.
    /// </summary>
    public EntityQuery<ViewEmployeesTrainingHistory> ViewEmployeesTrainingHistories
    {
      get
      {
        return new EntityQuery<ViewEmployeesTrainingHistory>("ViewEmployeesTrainingHistories", this);
      }
    }

    /// <summary>
    /// <see cref="ViewEmployeesTrainingHistoryEx"/> entities returned as an IQueryable of ViewEmployeesTrainingHistoryEx.
    /// </summary>
    public EntityQuery<ViewEmployeesTrainingHistoryEx> ViewEmployeesTrainingHistoryExes
    {
      get
      {
        return new EntityQuery<ViewEmployeesTrainingHistoryEx>("ViewEmployeesTrainingHistoryExes", this);
      }
    }

    /// <summary>
    /// <see cref="ViewEmployeesTrainingHistoryReport"/> entities returned as an IQueryable of ViewEmployeesTrainingHistoryReport.
    /// </summary>
    public EntityQuery<ViewEmployeesTrainingHistoryReport> ViewEmployeesTrainingHistoriesReports
    {
      get
      {
        return new EntityQuery<ViewEmployeesTrainingHistoryReport>("ViewEmployeesTrainingHistoriesReports", this);
      }
    }

    /// <summary>
    /// <see cref="ViewEmployeesTrainingHistoryWithTrainers"/> entities returned as an IQueryable of ViewEmployeesTrainingHistoryWithTrainers.
    /// </summary>
    public EntityQuery<ViewEmployeesTrainingHistoryWithTrainers> ViewEmployeesTrainingHistoriesWithTrainers
    {
      get
      {
        return new EntityQuery<ViewEmployeesTrainingHistoryWithTrainers>("ViewEmployeesTrainingHistoriesWithTrainers", this);
      }
    }

    /// <summary>
    /// <see cref="ViewOrganisationAll"/> entities returned as an IQueryable of ViewOrganisationAll.
    /// </summary>
    public EntityQuery<ViewOrganisationAll> ViewOrganisationAllSet
    {
      get
      {
        return new EntityQuery<ViewOrganisationAll>("ViewOrganisationAllSet", this);
      }
    }

    /// <summary>
    /// <see cref="ViewResultInt"/> entities returned as an IQueryable of ViewResultInt.
    /// </summary>
    public EntityQuery<ViewResultInt> ViewResultInt
    {
      get
      {
        // Property and type share one name; the string names the entity set.
        return new EntityQuery<ViewResultInt>("ViewResultInt", this);
      }
    }

    /// <summary>
    /// <see cref="ViewResultString"/> entities returned as an IQueryable of ViewResultString.
    /// </summary>
    public EntityQuery<ViewResultString> ViewResultString
    {
      get
      {
        // Property and type share one name; the string names the entity set.
        return new EntityQuery<ViewResultString>("ViewResultString", this);
      }
    }

    /// <summary>
    /// <see cref="ViewSearchPerson"/> entities returned as an IQueryable of ViewSearchPerson.
    /// </summary>
    public EntityQuery<ViewSearchPerson> ViewSearchPersonSet
    {
      get
      {
        return new EntityQuery<ViewSearchPerson>("ViewSearchPersonSet", this);
      }
    }

    /// <summary>
    /// <see cref="ViewSearchTrainer"/> entities returned as an IQueryable of ViewSearchTrainer.
    /// </summary>
    public EntityQuery<ViewSearchTrainer> ViewSearchTrainer
    {
      get
      {
        // Property and type share one name; the string names the entity set.
        return new EntityQuery<ViewSearchTrainer>("ViewSearchTrainer", this);
      }
    }

    /// <summary>
    /// <see cref="ViewSearchTrainerWithTrainingDetails"/> entities returned as an IQueryable of ViewSearchTrainerWithTrainingDetails.
    /// </summary>
    public EntityQuery<ViewSearchTrainerWithTrainingDetails> ViewSearchTrainerWithTrainingDetailsSet
    {
      get
      {
        return new EntityQuery<ViewSearchTrainerWithTrainingDetails>("ViewSearchTrainerWithTrainingDetailsSet", this);
      }
    }

    /// <summary>
    /// <see cref="ViewTrainingGroupsAll"/> entities returned as an IQueryable of ViewTrainingGroupsAll.
    /// </summary>
    public EntityQuery<ViewTrainingGroupsAll> ViewTrainingGroupsAllSet
    {
      get
      {
        return new EntityQuery<ViewTrainingGroupsAll>("ViewTrainingGroupsAllSet", this);
      }
    }

    /// <summary>
    /// <see cref="ViewTrainingHistoryAttendance"/> entities returned as an IQueryable of ViewTrainingHistoryAttendance.
    /// </summary>
    public EntityQuery<ViewTrainingHistoryAttendance> ViewTrainingHistoryAttendances
    {
      get
      {
        return new EntityQuery<ViewTrainingHistoryAttendance>("ViewTrainingHistoryAttendances", this);
      }
    }

    /// <summary>
    /// <see cref="ViewTrainingsByGroup"/> entities returned as an IQueryable of ViewTrainingsByGroup.
    /// </summary>
    public EntityQuery<ViewTrainingsByGroup> ViewTrainingsByGroupSet
    {
      get
      {
        return new EntityQuery<ViewTrainingsByGroup>("ViewTrainingsByGroupSet", this);
      }
    }

    /// <summary>
    /// <see cref="ViewTrainingVersions"/> entities returned as an IQueryable of ViewTrainingVersions.
    /// </summary>
    public EntityQuery<ViewTrainingVersions> ViewTrainingVersionsSet
    {
      get
      {
        return new EntityQuery<ViewTrainingVersions>("ViewTrainingVersionsSet", this);
      }
    }

    /// <summary>
    /// <see cref="ReqIdConfig"/> entities returned as an IQueryable of ReqIdConfig.
    /// </summary>
    public EntityQuery<ReqIdConfig> ReqIdConfigs
    {
      get
      {
        return new EntityQuery<ReqIdConfig>("ReqIdConfigs", this);
      }
    }

    #region StoredProcQuery and Execute methods

    /// <summary>
    /// Invokes the CleanupSPQueryId sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" SPQueryId "/>.</returns>
    public IEnumerable<SPQueryId> CleanupSPQueryId(Nullable<System.Guid> queryId)
    {
      var query = CleanupSPQueryIdQuery(queryId);

      // Cast throws if the procedure returns rows that do not map to this type; the mapping is
      // fixed by the type passed to the query.
      return ExecuteQuery(query).Cast<SPQueryId>();
    }

    /// <summary>
    /// Returns a query for the CleanupSPQueryId sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery CleanupSPQueryIdQuery(Nullable<System.Guid> queryId)
    {
      // Every procedure in this block runs against the operational data source selected by this
      // key; a procedure sent to the other key would run against a different database.
      return new StoredProcQuery(this, typeof(SPQueryId), "CleanupSPQueryId", new QueryParameter("queryId", typeof(Nullable<System.Guid>), queryId)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the DeleteUserPermissionsByEntityId sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" AppUserPermission "/>.</returns>
    public IEnumerable<AppUserPermission> DeleteUserPermissionsByEntityId(Nullable<System.Guid> entityId, string modifiedBy, Nullable<System.DateTime> modifiedOn)
    {
      var query = DeleteUserPermissionsByEntityIdQuery(entityId, modifiedBy, modifiedOn);

      return ExecuteQuery(query).Cast<AppUserPermission>();
    }

    /// <summary>
    /// Returns a query for the DeleteUserPermissionsByEntityId sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery DeleteUserPermissionsByEntityIdQuery(Nullable<System.Guid> entityId, string modifiedBy, Nullable<System.DateTime> modifiedOn)
    {
      // Parameter names and order must match the procedure's signature; a null value is passed
      // through as a database null.
      return new StoredProcQuery(this, typeof(AppUserPermission), "DeleteUserPermissionsByEntityId", new QueryParameter("entityId", typeof(Nullable<System.Guid>), entityId), new QueryParameter("modifiedBy", typeof(string), modifiedBy), new QueryParameter("modifiedOn", typeof(Nullable<System.DateTime>), modifiedOn)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetAppointmentsByStatusTypes sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewTrainingHistoryAttendance "/>.</returns>
    public IEnumerable<ViewTrainingHistoryAttendance> GetAppointmentsByStatusTypes(Nullable<System.Guid> QueryId)
    {
      var query = GetAppointmentsByStatusTypesQuery(QueryId);

      return ExecuteQuery(query).Cast<ViewTrainingHistoryAttendance>();
    }

    /// <summary>
    /// Returns a query for the GetAppointmentsByStatusTypes sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetAppointmentsByStatusTypesQuery(Nullable<System.Guid> QueryId)
    {
      // The result is mapped to the attendance view type, so the procedure's columns must fit that
      // type.
      return new StoredProcQuery(this, typeof(ViewTrainingHistoryAttendance), "GetAppointmentsByStatusTypes", new QueryParameter("QueryId", typeof(Nullable<System.Guid>), QueryId)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetAppointmentsInTimeRange sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewTrainingHistoryAttendance "/>.</returns>
    public IEnumerable<ViewTrainingHistoryAttendance> GetAppointmentsInTimeRange(Nullable<System.DateTime> RangeStart, Nullable<System.DateTime> RangeEnd)
    {
      var query = GetAppointmentsInTimeRangeQuery(RangeStart, RangeEnd);

      return ExecuteQuery(query).Cast<ViewTrainingHistoryAttendance>();
    }

    /// <summary>
    /// Returns a query for the GetAppointmentsInTimeRange sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetAppointmentsInTimeRangeQuery(Nullable<System.DateTime> RangeStart, Nullable<System.DateTime> RangeEnd)
    {
      // Both range bounds are nullable and are passed on unchanged; what a null bound means is up
      // to the procedure.
      return new StoredProcQuery(this, typeof(ViewTrainingHistoryAttendance), "GetAppointmentsInTimeRange", new QueryParameter("RangeStart", typeof(Nullable<System.DateTime>), RangeStart), new QueryParameter("RangeEnd", typeof(Nullable<System.DateTime>), RangeEnd)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetCurrentEmployeesWithRequiredTrainings sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" Employee "/>.</returns>
    public IEnumerable<Employee> GetCurrentEmployeesWithRequiredTrainings()
    {
      var query = GetCurrentEmployeesWithRequiredTrainingsQuery();

      return ExecuteQuery(query).Cast<Employee>();
    }

    /// <summary>
    /// Returns a query for the GetCurrentEmployeesWithRequiredTrainings sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetCurrentEmployeesWithRequiredTrainingsQuery()
    {
      // No parameters are sent; the procedure is called by name only.
      return new StoredProcQuery(this, typeof(Employee), "GetCurrentEmployeesWithRequiredTrainings"){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetCurrentEmployeesWithRequiredTrainingsSPQuery sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" Employee "/>.</returns>
    public IEnumerable<Employee> GetCurrentEmployeesWithRequiredTrainingsSPQuery(Nullable<System.Guid> queryId)
    {
      var query = GetCurrentEmployeesWithRequiredTrainingsSPQueryQuery(queryId);

      return ExecuteQuery(query).Cast<Employee>();
    }

    /// <summary>
    /// Returns a query for the GetCurrentEmployeesWithRequiredTrainingsSPQuery sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetCurrentEmployeesWithRequiredTrainingsSPQueryQuery(Nullable<System.Guid> queryId)
    {
      // The queryId parameter is shared by the SPQuery procedures; it is a key the procedure
      // reads, not a filter applied here.
      return new StoredProcQuery(this, typeof(Employee), "GetCurrentEmployeesWithRequiredTrainingsSPQuery", new QueryParameter("queryId", typeof(Nullable<System.Guid>), queryId)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetCurrentEmploymentsWithRequiredTrainings sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" Employment "/>.</returns>
    public IEnumerable<Employment> GetCurrentEmploymentsWithRequiredTrainings()
    {
      var query = GetCurrentEmploymentsWithRequiredTrainingsQuery();

      return ExecuteQuery(query).Cast<Employment>();
    }

    /// <summary>
    /// Returns a query for the GetCurrentEmploymentsWithRequiredTrainings sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetCurrentEmploymentsWithRequiredTrainingsQuery()
    {
      return new StoredProcQuery(this, typeof(Employment), "GetCurrentEmploymentsWithRequiredTrainings"){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetCurriculumAllByUser sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewCurriculumAll "/>.</returns>
    public IEnumerable<ViewCurriculumAll> GetCurriculumAllByUser(Nullable<System.Guid> UserGroupId)
    {
      var query = GetCurriculumAllByUserQuery(UserGroupId);

      return ExecuteQuery(query).Cast<ViewCurriculumAll>();
    }

    /// <summary>
    /// Returns a query for the GetCurriculumAllByUser sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetCurriculumAllByUserQuery(Nullable<System.Guid> UserGroupId)
    {
      return new StoredProcQuery(this, typeof(ViewCurriculumAll), "GetCurriculumAllByUser", new QueryParameter("UserGroupId", typeof(Nullable<System.Guid>), UserGroupId)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetCurriculumVersionsByCurriculum sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewCurriculumVersions "/>.</returns>
    public IEnumerable<ViewCurriculumVersions> GetCurriculumVersionsByCurriculum(Nullable<System.Guid> CurriculumId)
    {
      var query = GetCurriculumVersionsByCurriculumQuery(CurriculumId);

      return ExecuteQuery(query).Cast<ViewCurriculumVersions>();
    }

    /// <summary>
    /// Returns a query for the GetCurriculumVersionsByCurriculum sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetCurriculumVersionsByCurriculumQuery(Nullable<System.Guid> CurriculumId)
    {
      return new StoredProcQuery(this, typeof(ViewCurriculumVersions), "GetCurriculumVersionsByCurriculum", new QueryParameter("CurriculumId", typeof(Nullable<System.Guid>), CurriculumId)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetCurriculumVersionTraining sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewCurriculumVersionTraining "/>.</returns>
    public IEnumerable<ViewCurriculumVersionTraining> GetCurriculumVersionTraining()
    {
      var query = GetCurriculumVersionTrainingQuery();

      return ExecuteQuery(query).Cast<ViewCurriculumVersionTraining>();
    }

    /// <summary>
    /// Returns a query for the GetCurriculumVersionTraining sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetCurriculumVersionTrainingQuery()
    {
      return new StoredProcQuery(this, typeof(ViewCurriculumVersionTraining), "GetCurriculumVersionTraining"){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetCurriculumVersionTrainingSPQuery sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewCurriculumVersionTraining "/>.</returns>
    public IEnumerable<ViewCurriculumVersionTraining> GetCurriculumVersionTrainingSPQuery(Nullable<System.Guid> queryId)
    {
      var query = GetCurriculumVersionTrainingSPQueryQuery(queryId);

      return ExecuteQuery(query).Cast<ViewCurriculumVersionTraining>();
    }

    /// <summary>
    /// Returns a query for the GetCurriculumVersionTrainingSPQuery sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetCurriculumVersionTrainingSPQueryQuery(Nullable<System.Guid> queryId)
    {
      return new StoredProcQuery(this, typeof(ViewCurriculumVersionTraining), "GetCurriculumVersionTrainingSPQuery", new QueryParameter("queryId", typeof(Nullable<System.Guid>), queryId)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetEmployeeInfo sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewEmployeeInfo "/>.</returns>
    public IEnumerable<ViewEmployeeInfo> GetEmployeeInfo(Nullable<System.Guid> queryId)
    {
      var query = GetEmployeeInfoQuery(queryId);

      return ExecuteQuery(query).Cast<ViewEmployeeInfo>();
    }

    /// <summary>
    /// Returns a query for the GetEmployeeInfo sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetEmployeeInfoQuery(Nullable<System.Guid> queryId)
    {
      return new StoredProcQuery(this, typeof(ViewEmployeeInfo), "GetEmployeeInfo", new QueryParameter("queryId", typeof(Nullable<System.Guid>), queryId)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetEmployeesRequiredTrainings sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewEmployeesRequiredTrainings "/>.</returns>
    public IEnumerable<ViewEmployeesRequiredTrainings> GetEmployeesRequiredTrainings(Nullable<System.Guid> queryId)
    {
      var query = GetEmployeesRequiredTrainingsQuery(queryId);

      return ExecuteQuery(query).Cast<ViewEmployeesRequiredTrainings>();
    }

    /// <summary>
    /// Returns a query for the GetEmployeesRequiredTrainings sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetEmployeesRequiredTrainingsQuery(Nullable<System.Guid> queryId)
    {
      return new StoredProcQuery(this, typeof(ViewEmployeesRequiredTrainings), "GetEmployeesRequiredTrainings", new QueryParameter("queryId", typeof(Nullable<System.Guid>), queryId)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetEmployeesTBDorMNAInTimeRange sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewEmployeesTBDorMNA "/>.</returns>
    public IEnumerable<ViewEmployeesTBDorMNA> GetEmployeesTBDorMNAInTimeRange(Nullable<System.DateTime> TimeRangeStart, Nullable<System.DateTime> TimeRangeEnd, Nullable<bool> TBDorMNA)
    {
      var query = GetEmployeesTBDorMNAInTimeRangeQuery(TimeRangeStart, TimeRangeEnd, TBDorMNA);

      return ExecuteQuery(query).Cast<ViewEmployeesTBDorMNA>();
    }

    /// <summary>
    /// Returns a query for the GetEmployeesTBDorMNAInTimeRange sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetEmployeesTBDorMNAInTimeRangeQuery(Nullable<System.DateTime> TimeRangeStart, Nullable<System.DateTime> TimeRangeEnd, Nullable<bool> TBDorMNA)
    {
      // The three-valued flag is sent as is, so null reaches the procedure distinct from false.
      return new StoredProcQuery(this, typeof(ViewEmployeesTBDorMNA), "GetEmployeesTBDorMNAInTimeRange", new QueryParameter("TimeRangeStart", typeof(Nullable<System.DateTime>), TimeRangeStart), new QueryParameter("TimeRangeEnd", typeof(Nullable<System.DateTime>), TimeRangeEnd), new QueryParameter("TBDorMNA", typeof(Nullable<bool>), TBDorMNA)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetEmployeesTrainingHistoryReport sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewEmployeesTrainingHistoryReport "/>.</returns>
    public IEnumerable<ViewEmployeesTrainingHistoryReport> GetEmployeesTrainingHistoryReport(Nullable<System.Guid> EmployeeId, Nullable<System.DateTime> From, Nullable<System.DateTime> To)
    {
      var query = GetEmployeesTrainingHistoryReportQuery(EmployeeId, From, To);

      return ExecuteQuery(query).Cast<ViewEmployeesTrainingHistoryReport>();
    }

    /// <summary>
    /// Returns a query for the GetEmployeesTrainingHistoryReport sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetEmployeesTrainingHistoryReportQuery(Nullable<System.Guid> EmployeeId, Nullable<System.DateTime> From, Nullable<System.DateTime> To)
    {
      // The From and To names are passed as parameter names; both are nullable.
      return new StoredProcQuery(this, typeof(ViewEmployeesTrainingHistoryReport), "GetEmployeesTrainingHistoryReport", new QueryParameter("EmployeeId", typeof(Nullable<System.Guid>), EmployeeId), new QueryParameter("From", typeof(Nullable<System.DateTime>), From), new QueryParameter("To", typeof(Nullable<System.DateTime>), To)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetEmployeeTrainingHistory sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewEmployeesTrainingHistory "/>.</returns>
    public IEnumerable<ViewEmployeesTrainingHistory> GetEmployeeTrainingHistory(Nullable<System.Guid> EmployeeId)
    {
      var query = GetEmployeeTrainingHistoryQuery(EmployeeId);

      return ExecuteQuery(query).Cast<ViewEmployeesTrainingHistory>();
    }

    /// <summary>
    /// Returns a query for the GetEmployeeTrainingHistory sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetEmployeeTrainingHistoryQuery(Nullable<System.Guid> EmployeeId)
    {
      return new StoredProcQuery(this, typeof(ViewEmployeesTrainingHistory), "GetEmployeeTrainingHistory", new QueryParameter("EmployeeId", typeof(Nullable<System.Guid>), EmployeeId)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetOrganisationAllByUser sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewOrganisationAll "/>.</returns>
    public IEnumerable<ViewOrganisationAll> GetOrganisationAllByUser(Nullable<System.Guid> UserGroupId)
    {
      var query = GetOrganisationAllByUserQuery(UserGroupId);

      return ExecuteQuery(query).Cast<ViewOrganisationAll>();
    }

    /// <summary>
    /// Returns a query for the GetOrganisationAllByUser sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetOrganisationAllByUserQuery(Nullable<System.Guid> UserGroupId)
    {
      return new StoredProcQuery(this, typeof(ViewOrganisationAll), "GetOrganisationAllByUser", new QueryParameter("UserGroupId", typeof(Nullable<System.Guid>), UserGroupId)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetOrganisations sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" Organisation "/>.</returns>
    public IEnumerable<Organisation> GetOrganisations(Nullable<System.Guid> UserGroupId)
    {
      var query = GetOrganisationsQuery(UserGroupId);

      return ExecuteQuery(query).Cast<Organisation>();
    }

    /// <summary>
    /// Returns a query for the GetOrganisations sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetOrganisationsQuery(Nullable<System.Guid> UserGroupId)
    {
      return new StoredProcQuery(this, typeof(Organisation), "GetOrganisations", new QueryParameter("UserGroupId", typeof(Nullable<System.Guid>), UserGroupId)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetPersonsByCurriculum sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewSearchPerson "/>.</returns>
    public IEnumerable<ViewSearchPerson> GetPersonsByCurriculum(Nullable<System.Guid> CurriculumId, Nullable<System.Guid> RoleInOrganisationId, Nullable<System.DateTime> TimePoint, Nullable<System.Guid> UserGroupId)
    {
      var query = GetPersonsByCurriculumQuery(CurriculumId, RoleInOrganisationId, TimePoint, UserGroupId);

      return ExecuteQuery(query).Cast<ViewSearchPerson>();
    }

    /// <summary>
    /// Returns a query for the GetPersonsByCurriculum sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetPersonsByCurriculumQuery(Nullable<System.Guid> CurriculumId, Nullable<System.Guid> RoleInOrganisationId, Nullable<System.DateTime> TimePoint, Nullable<System.Guid> UserGroupId)
    {
      // Four parameters are passed in this fixed order; all may be null.
      return new StoredProcQuery(this, typeof(ViewSearchPerson), "GetPersonsByCurriculum", new QueryParameter("CurriculumId", typeof(Nullable<System.Guid>), CurriculumId), new QueryParameter("RoleInOrganisationId", typeof(Nullable<System.Guid>), RoleInOrganisationId), new QueryParameter("TimePoint", typeof(Nullable<System.DateTime>), TimePoint), new QueryParameter("UserGroupId", typeof(Nullable<System.Guid>), UserGroupId)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetPersonsByOrganisation sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewSearchPerson "/>.</returns>
    public IEnumerable<ViewSearchPerson> GetPersonsByOrganisation(Nullable<System.Guid> OrganisationId, Nullable<System.Guid> RoleInOrganisationId, Nullable<System.DateTime> TimePoint, Nullable<System.Guid> UserGroupId)
    {
      var query = GetPersonsByOrganisationQuery(OrganisationId, RoleInOrganisationId, TimePoint, UserGroupId);

      return ExecuteQuery(query).Cast<ViewSearchPerson>();
    }

    /// <summary>
    /// Returns a query for the GetPersonsByOrganisation sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetPersonsByOrganisationQuery(Nullable<System.Guid> OrganisationId, Nullable<System.Guid> RoleInOrganisationId, Nullable<System.DateTime> TimePoint, Nullable<System.Guid> UserGroupId)
    {
      return new StoredProcQuery(this, typeof(ViewSearchPerson), "GetPersonsByOrganisation", new QueryParameter("OrganisationId", typeof(Nullable<System.Guid>), OrganisationId), new QueryParameter("RoleInOrganisationId", typeof(Nullable<System.Guid>), RoleInOrganisationId), new QueryParameter("TimePoint", typeof(Nullable<System.DateTime>), TimePoint), new QueryParameter("UserGroupId", typeof(Nullable<System.Guid>), UserGroupId)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetRequirementProfileVersionsOwnedByUser sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewCurriculumVersionsTrainingVersions "/>.</returns>
    public IEnumerable<ViewCurriculumVersionsTrainingVersions> GetRequirementProfileVersionsOwnedByUser(Nullable<System.Guid> UserId)
    {
      var query = GetRequirementProfileVersionsOwnedByUserQuery(UserId);

      return ExecuteQuery(query).Cast<ViewCurriculumVersionsTrainingVersions>();
    }

    /// <summary>
    /// Returns a query for the GetRequirementProfileVersionsOwnedByUser sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetRequirementProfileVersionsOwnedByUserQuery(Nullable<System.Guid> UserId)
    {
      return new StoredProcQuery(this, typeof(ViewCurriculumVersionsTrainingVersions), "GetRequirementProfileVersionsOwnedByUser", new QueryParameter("UserId", typeof(Nullable<System.Guid>), UserId)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetRequirementVersionsOwnedByUser sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewTrainingsByGroup "/>.</returns>
    public IEnumerable<ViewTrainingsByGroup> GetRequirementVersionsOwnedByUser(Nullable<System.Guid> UserId)
    {
      var query = GetRequirementVersionsOwnedByUserQuery(UserId);

      return ExecuteQuery(query).Cast<ViewTrainingsByGroup>();
    }

    /// <summary>
    /// Returns a query for the GetRequirementVersionsOwnedByUser sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetRequirementVersionsOwnedByUserQuery(Nullable<System.Guid> UserId)
    {
      return new StoredProcQuery(this, typeof(ViewTrainingsByGroup), "GetRequirementVersionsOwnedByUser", new QueryParameter("UserId", typeof(Nullable<System.Guid>), UserId)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetTrainingGroups sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" TrainingGroup "/>.</returns>
    public IEnumerable<TrainingGroup> GetTrainingGroups(Nullable<System.Guid> UserGroupId)
    {
      var query = GetTrainingGroupsQuery(UserGroupId);

      return ExecuteQuery(query).Cast<TrainingGroup>();
    }

    /// <summary>
    /// Returns a query for the GetTrainingGroups sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetTrainingGroupsQuery(Nullable<System.Guid> UserGroupId)
    {
      return new StoredProcQuery(this, typeof(TrainingGroup), "GetTrainingGroups", new QueryParameter("UserGroupId", typeof(Nullable<System.Guid>), UserGroupId)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetTrainingGroupsAllByUser sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewTrainingGroupsAll "/>.</returns>
    public IEnumerable<ViewTrainingGroupsAll> GetTrainingGroupsAllByUser(Nullable<System.Guid> UserGroupId)
    {
      var query = GetTrainingGroupsAllByUserQuery(UserGroupId);

      return ExecuteQuery(query).Cast<ViewTrainingGroupsAll>();
    }

    /// <summary>
    /// Returns a query for the GetTrainingGroupsAllByUser sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetTrainingGroupsAllByUserQuery(Nullable<System.Guid> UserGroupId)
    {
      return new StoredProcQuery(this, typeof(ViewTrainingGroupsAll), "GetTrainingGroupsAllByUser", new QueryParameter("UserGroupId", typeof(Nullable<System.Guid>), UserGroupId)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetTrainingHistoryAttendance sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewTrainingHistoryAttendance "/>.</returns>
    public IEnumerable<ViewTrainingHistoryAttendance> GetTrainingHistoryAttendance(Nullable<System.Guid> queryId)
    {
      var query = GetTrainingHistoryAttendanceQuery(queryId);

      return ExecuteQuery(query).Cast<ViewTrainingHistoryAttendance>();
    }

    /// <summary>
    /// Returns a query for the GetTrainingHistoryAttendance sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetTrainingHistoryAttendanceQuery(Nullable<System.Guid> queryId)
    {
      return new StoredProcQuery(this, typeof(ViewTrainingHistoryAttendance), "GetTrainingHistoryAttendance", new QueryParameter("queryId", typeof(Nullable<System.Guid>), queryId)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetTrainingsByGroup sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewTrainingsByGroup "/>.</returns>
    public IEnumerable<ViewTrainingsByGroup> GetTrainingsByGroup(Nullable<System.Guid> TrainingGroupId, Nullable<System.DateTime> TimePoint, Nullable<int> TemporalType, Nullable<System.DateTime> TimeRangeStart, Nullable<System.DateTime> TimeRangeEnd, Nullable<System.Guid> UserGroupId)
    {
      var query = GetTrainingsByGroupQuery(TrainingGroupId, TimePoint, TemporalType, TimeRangeStart, TimeRangeEnd, UserGroupId);

      return ExecuteQuery(query).Cast<ViewTrainingsByGroup>();
    }

    /// <summary>
    /// Returns a query for the GetTrainingsByGroup sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetTrainingsByGroupQuery(Nullable<System.Guid> TrainingGroupId, Nullable<System.DateTime> TimePoint, Nullable<int> TemporalType, Nullable<System.DateTime> TimeRangeStart, Nullable<System.DateTime> TimeRangeEnd, Nullable<System.Guid> UserGroupId)
    {
      // Six parameters in fixed order; TemporalType is an int whose values are defined by the
      // procedure.
      return new StoredProcQuery(this, typeof(ViewTrainingsByGroup), "GetTrainingsByGroup", new QueryParameter("TrainingGroupId", typeof(Nullable<System.Guid>), TrainingGroupId), new QueryParameter("TimePoint", typeof(Nullable<System.DateTime>), TimePoint), new QueryParameter("TemporalType", typeof(Nullable<int>), TemporalType), new QueryParameter("TimeRangeStart", typeof(Nullable<System.DateTime>), TimeRangeStart), new QueryParameter("TimeRangeEnd", typeof(Nullable<System.DateTime>), TimeRangeEnd), new QueryParameter("UserGroupId", typeof(Nullable<System.Guid>), UserGroupId)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetTrainingsOffered sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewTrainingsByGroup "/>.</returns>
    public IEnumerable<ViewTrainingsByGroup> GetTrainingsOffered(Nullable<System.Guid> TrainingProviderId, Nullable<System.DateTime> TimePoint)
    {
      var query = GetTrainingsOfferedQuery(TrainingProviderId, TimePoint);

      return ExecuteQuery(query).Cast<ViewTrainingsByGroup>();
    }

    /// <summary>
    /// Returns a query for the GetTrainingsOffered sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetTrainingsOfferedQuery(Nullable<System.Guid> TrainingProviderId, Nullable<System.DateTime> TimePoint)
    {
      return new StoredProcQuery(this, typeof(ViewTrainingsByGroup), "GetTrainingsOffered", new QueryParameter("TrainingProviderId", typeof(Nullable<System.Guid>), TrainingProviderId), new QueryParameter("TimePoint", typeof(Nullable<System.DateTime>), TimePoint)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetTrainingVersionsByCurriculumVersion sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewTrainingVersions "/>.</returns>
    public IEnumerable<ViewTrainingVersions> GetTrainingVersionsByCurriculumVersion(Nullable<System.Guid> CurriculumVersionId, Nullable<System.Guid> UserGroupId)
    {
      var query = GetTrainingVersionsByCurriculumVersionQuery(CurriculumVersionId, UserGroupId);

      return ExecuteQuery(query).Cast<ViewTrainingVersions>();
    }

    /// <summary>
    /// Returns a query for the GetTrainingVersionsByCurriculumVersion sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetTrainingVersionsByCurriculumVersionQuery(Nullable<System.Guid> CurriculumVersionId, Nullable<System.Guid> UserGroupId)
    {
      return new StoredProcQuery(this, typeof(ViewTrainingVersions), "GetTrainingVersionsByCurriculumVersion", new QueryParameter("CurriculumVersionId", typeof(Nullable<System.Guid>), CurriculumVersionId), new QueryParameter("UserGroupId", typeof(Nullable<System.Guid>), UserGroupId)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetTrainingVersionsByTraining sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewTrainingVersions "/>.</returns>
    public IEnumerable<ViewTrainingVersions> GetTrainingVersionsByTraining(Nullable<System.Guid> TrainingId)
    {
      var query = GetTrainingVersionsByTrainingQuery(TrainingId);

      return ExecuteQuery(query).Cast<ViewTrainingVersions>();
    }

    /// <summary>
    /// Returns a query for the GetTrainingVersionsByTraining sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetTrainingVersionsByTrainingQuery(Nullable<System.Guid> TrainingId)
    {
      return new StoredProcQuery(this, typeof(ViewTrainingVersions), "GetTrainingVersionsByTraining", new QueryParameter("TrainingId", typeof(Nullable<System.Guid>), TrainingId)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetTrainingVersionsByTrainingGroup sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewTrainingVersions "/>.</returns>
    public IEnumerable<ViewTrainingVersions> GetTrainingVersionsByTrainingGroup(Nullable<System.Guid> TrainingGroupId, Nullable<System.Guid> UserGroupId)
    {
      var query = GetTrainingVersionsByTrainingGroupQuery(TrainingGroupId, UserGroupId);

      return ExecuteQuery(query).Cast<ViewTrainingVersions>();
    }

    /// <summary>
    /// Returns a query for the GetTrainingVersionsByTrainingGroup sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetTrainingVersionsByTrainingGroupQuery(Nullable<System.Guid> TrainingGroupId, Nullable<System.Guid> UserGroupId)
    {
      return new StoredProcQuery(this, typeof(ViewTrainingVersions), "GetTrainingVersionsByTrainingGroup", new QueryParameter("TrainingGroupId", typeof(Nullable<System.Guid>), TrainingGroupId), new QueryParameter("UserGroupId", typeof(Nullable<System.Guid>), UserGroupId)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetViewAppointmentForDisplay sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewAppointment "/>.</returns>
    public IEnumerable<ViewAppointment> GetViewAppointmentForDisplay(Nullable<System.DateTime> TimeRangeFrom, Nullable<System.DateTime> TimeRangeTo, Nullable<System.Guid> Queryid)
    {
      var query = GetViewAppointmentForDisplayQuery(TimeRangeFrom, TimeRangeTo, Queryid);

      return ExecuteQuery(query).Cast<ViewAppointment>();
    }

    /// <summary>
    /// Returns a query for the GetViewAppointmentForDisplay sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetViewAppointmentForDisplayQuery(Nullable<System.DateTime> TimeRangeFrom, Nullable<System.DateTime> TimeRangeTo, Nullable<System.Guid> Queryid)
    {
      // The parameter name is spelled Queryid here, unlike queryId elsewhere; the string must
      // match the procedure.
      return new StoredProcQuery(this, typeof(ViewAppointment), "GetViewAppointmentForDisplay", new QueryParameter("TimeRangeFrom", typeof(Nullable<System.DateTime>), TimeRangeFrom), new QueryParameter("TimeRangeTo", typeof(Nullable<System.DateTime>), TimeRangeTo), new QueryParameter("Queryid", typeof(Nullable<System.Guid>), Queryid)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetViewAppointmentForDisplayLite sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewAppointment "/>.</returns>
    public IEnumerable<ViewAppointment> GetViewAppointmentForDisplayLite(Nullable<System.DateTime> TimeRangeFrom, Nullable<System.DateTime> TimeRangeTo, Nullable<System.Guid> Queryid)
    {
      var query = GetViewAppointmentForDisplayLiteQuery(TimeRangeFrom, TimeRangeTo, Queryid);

      return ExecuteQuery(query).Cast<ViewAppointment>();
    }

    /// <summary>
    /// Returns a query for the GetViewAppointmentForDisplayLite sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetViewAppointmentForDisplayLiteQuery(Nullable<System.DateTime> TimeRangeFrom, Nullable<System.DateTime> TimeRangeTo, Nullable<System.Guid> Queryid)
    {
      // Same parameters as the full display query; this procedure returns the same view type.
      return new StoredProcQuery(this, typeof(ViewAppointment), "GetViewAppointmentForDisplayLite", new QueryParameter("TimeRangeFrom", typeof(Nullable<System.DateTime>), TimeRangeFrom), new QueryParameter("TimeRangeTo", typeof(Nullable<System.DateTime>), TimeRangeTo), new QueryParameter("Queryid", typeof(Nullable<System.Guid>), Queryid)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the GetViewTrainingVersionsBySPQueryId sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewTrainingVersions "/>.</returns>
    public IEnumerable<ViewTrainingVersions> GetViewTrainingVersionsBySPQueryId(Nullable<System.Guid> queryId)
    {
      var query = GetViewTrainingVersionsBySPQueryIdQuery(queryId);

      return ExecuteQuery(query).Cast<ViewTrainingVersions>();
    }

    /// <summary>
    /// Returns a query for the GetViewTrainingVersionsBySPQueryId sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery GetViewTrainingVersionsBySPQueryIdQuery(Nullable<System.Guid> queryId)
    {
      return new StoredProcQuery(this, typeof(ViewTrainingVersions), "GetViewTrainingVersionsBySPQueryId", new QueryParameter("queryId", typeof(Nullable<System.Guid>), queryId)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the SearchPerson sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" Person "/>.</returns>
    public IEnumerable<Person> SearchPerson(string SearchString, Nullable<bool> SearchExpire)
    {
      var query = SearchPersonQuery(SearchString, SearchExpire);

      return ExecuteQuery(query).Cast<Person>();
    }

    /// <summary>
    /// Returns a query for the SearchPerson sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery SearchPersonQuery(string SearchString, Nullable<bool> SearchExpire)
    {
      return new StoredProcQuery(this, typeof(Person), "SearchPerson", new QueryParameter("SearchString", typeof(string), SearchString), new QueryParameter("SearchExpire", typeof(Nullable<bool>), SearchExpire)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the SearchPersonByUser sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewSearchPerson "/>.</returns>
    public IEnumerable<ViewSearchPerson> SearchPersonByUser(Nullable<System.Guid> UserGroupId, Nullable<System.Guid> RoleId, Nullable<int> PersonType, string SearchString, Nullable<bool> SearchExpire, Nullable<bool> SearchUnemployed, Nullable<bool> SearchEmployed)
    {
      var query = SearchPersonByUserQuery(UserGroupId, RoleId, PersonType, SearchString, SearchExpire, SearchUnemployed, SearchEmployed);

      return ExecuteQuery(query).Cast<ViewSearchPerson>();
    }

    /// <summary>
    /// Returns a query for the SearchPersonByUser sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery SearchPersonByUserQuery(Nullable<System.Guid> UserGroupId, Nullable<System.Guid> RoleId, Nullable<int> PersonType, string SearchString, Nullable<bool> SearchExpire, Nullable<bool> SearchUnemployed, Nullable<bool> SearchEmployed)
    {
      // Seven parameters in fixed order; the three search flags are nullable and sent as is.
      return new StoredProcQuery(this, typeof(ViewSearchPerson), "SearchPersonByUser", new QueryParameter("UserGroupId", typeof(Nullable<System.Guid>), UserGroupId), new QueryParameter("RoleId", typeof(Nullable<System.Guid>), RoleId), new QueryParameter("PersonType", typeof(Nullable<int>), PersonType), new QueryParameter("SearchString", typeof(string), SearchString), new QueryParameter("SearchExpire", typeof(Nullable<bool>), SearchExpire), new QueryParameter("SearchUnemployed", typeof(Nullable<bool>), SearchUnemployed), new QueryParameter("SearchEmployed", typeof(Nullable<bool>), SearchEmployed)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the SearchTrainersSPQuery sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewSearchTrainerWithTrainingDetails "/>.</returns>
    public IEnumerable<ViewSearchTrainerWithTrainingDetails> SearchTrainersSPQuery(string SearchString, Nullable<System.Guid> queryId, Nullable<System.Guid> UserGroupId)
    {
      var query = SearchTrainersSPQueryQuery(SearchString, queryId, UserGroupId);

      return ExecuteQuery(query).Cast<ViewSearchTrainerWithTrainingDetails>();
    }

    /// <summary>
    /// Returns a query for the SearchTrainersSPQuery sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery SearchTrainersSPQueryQuery(string SearchString, Nullable<System.Guid> queryId, Nullable<System.Guid> UserGroupId)
    {
      return new StoredProcQuery(this, typeof(ViewSearchTrainerWithTrainingDetails), "SearchTrainersSPQuery", new QueryParameter("SearchString", typeof(string), SearchString), new QueryParameter("queryId", typeof(Nullable<System.Guid>), queryId), new QueryParameter("UserGroupId", typeof(Nullable<System.Guid>), UserGroupId)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the SearchTraining sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" Training "/>.</returns>
    public IEnumerable<Training> SearchTraining(string SearchString, Nullable<bool> SearchExpire)
    {
      var query = SearchTrainingQuery(SearchString, SearchExpire);

      return ExecuteQuery(query).Cast<Training>();
    }

    /// <summary>
    /// Returns a query for the SearchTraining sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery SearchTrainingQuery(string SearchString, Nullable<bool> SearchExpire)
    {
      return new StoredProcQuery(this, typeof(Training), "SearchTraining", new QueryParameter("SearchString", typeof(string), SearchString), new QueryParameter("SearchExpire", typeof(Nullable<bool>), SearchExpire)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the SearchTrainingByUser sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewTrainingsByGroup "/>.</returns>
    public IEnumerable<ViewTrainingsByGroup> SearchTrainingByUser(Nullable<System.Guid> UserGroupId, string SearchString, Nullable<bool> SearchExpire, Nullable<System.DateTime> TimePoint, Nullable<int> TemporalType, Nullable<System.DateTime> TimeRangeStart, Nullable<System.DateTime> TimeRangeEnd)
    {
      var query = SearchTrainingByUserQuery(UserGroupId, SearchString, SearchExpire, TimePoint, TemporalType, TimeRangeStart, TimeRangeEnd);

      return ExecuteQuery(query).Cast<ViewTrainingsByGroup>();
    }

    /// <summary>
    /// Returns a query for the SearchTrainingByUser sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery SearchTrainingByUserQuery(Nullable<System.Guid> UserGroupId, string SearchString, Nullable<bool> SearchExpire, Nullable<System.DateTime> TimePoint, Nullable<int> TemporalType, Nullable<System.DateTime> TimeRangeStart, Nullable<System.DateTime> TimeRangeEnd)
    {
      return new StoredProcQuery(this, typeof(ViewTrainingsByGroup), "SearchTrainingByUser", new QueryParameter("UserGroupId", typeof(Nullable<System.Guid>), UserGroupId), new QueryParameter("SearchString", typeof(string), SearchString), new QueryParameter("SearchExpire", typeof(Nullable<bool>), SearchExpire), new QueryParameter("TimePoint", typeof(Nullable<System.DateTime>), TimePoint), new QueryParameter("TemporalType", typeof(Nullable<int>), TemporalType), new QueryParameter("TimeRangeStart", typeof(Nullable<System.DateTime>), TimeRangeStart), new QueryParameter("TimeRangeEnd", typeof(Nullable<System.DateTime>), TimeRangeEnd)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the SearchTrainingVersionsByUser sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewTrainingVersions "/>.</returns>
    public IEnumerable<ViewTrainingVersions> SearchTrainingVersionsByUser(Nullable<System.Guid> UserGroupId, string SearchString, Nullable<bool> SearchExpire)
    {
      var query = SearchTrainingVersionsByUserQuery(UserGroupId, SearchString, SearchExpire);

      return ExecuteQuery(query).Cast<ViewTrainingVersions>();
    }

    /// <summary>
    /// Returns a query for the SearchTrainingVersionsByUser sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery SearchTrainingVersionsByUserQuery(Nullable<System.Guid> UserGroupId, string SearchString, Nullable<bool> SearchExpire)
    {
      return new StoredProcQuery(this, typeof(ViewTrainingVersions), "SearchTrainingVersionsByUser", new QueryParameter("UserGroupId", typeof(Nullable<System.Guid>), UserGroupId), new QueryParameter("SearchString", typeof(string), SearchString), new QueryParameter("SearchExpire", typeof(Nullable<bool>), SearchExpire)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the UpdateAllCurriculumsCurrent sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewResultInt "/>.</returns>
    public IEnumerable<ViewResultInt> UpdateAllCurriculumsCurrent(string ModifiedBy, Nullable<System.DateTime> ModifiedOn)
    {
      var query = UpdateAllCurriculumsCurrentQuery(ModifiedBy, ModifiedOn);

      return ExecuteQuery(query).Cast<ViewResultInt>();
    }

    /// <summary>
    /// Returns a query for the UpdateAllCurriculumsCurrent sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery UpdateAllCurriculumsCurrentQuery(string ModifiedBy, Nullable<System.DateTime> ModifiedOn)
    {
      // The update procedures return a result row mapped to the int result view rather than
      // updated entities.
      return new StoredProcQuery(this, typeof(ViewResultInt), "UpdateAllCurriculumsCurrent", new QueryParameter("ModifiedBy", typeof(string), ModifiedBy), new QueryParameter("ModifiedOn", typeof(Nullable<System.DateTime>), ModifiedOn)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the UpdateAllPersonInitialEmploymentStart sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewResultInt "/>.</returns>
    public IEnumerable<ViewResultInt> UpdateAllPersonInitialEmploymentStart()
    {
      var query = UpdateAllPersonInitialEmploymentStartQuery();

      return ExecuteQuery(query).Cast<ViewResultInt>();
    }

    /// <summary>
    /// Returns a query for the UpdateAllPersonInitialEmploymentStart sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery UpdateAllPersonInitialEmploymentStartQuery()
    {
      // No parameters; the whole update is left to the procedure.
      return new StoredProcQuery(this, typeof(ViewResultInt), "UpdateAllPersonInitialEmploymentStart"){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the UpdateAllPersonLastSupervisorChanged sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewResultInt "/>.</returns>
    public IEnumerable<ViewResultInt> UpdateAllPersonLastSupervisorChanged()
    {
      var query = UpdateAllPersonLastSupervisorChangedQuery();

      return ExecuteQuery(query).Cast<ViewResultInt>();
    }

    /// <summary>
    /// Returns a query for the UpdateAllPersonLastSupervisorChanged sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery UpdateAllPersonLastSupervisorChangedQuery()
    {
      return new StoredProcQuery(this, typeof(ViewResultInt), "UpdateAllPersonLastSupervisorChanged"){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the UpdateAllRelEmployeeTrainingByCurriculum sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewResultInt "/>.</returns>
    public IEnumerable<ViewResultInt> UpdateAllRelEmployeeTrainingByCurriculum(string ModifiedBy, Nullable<System.DateTime> ModifiedOn)
    {
      var query = UpdateAllRelEmployeeTrainingByCurriculumQuery(ModifiedBy, ModifiedOn);

      return ExecuteQuery(query).Cast<ViewResultInt>();
    }

    /// <summary>
    /// Returns a query for the UpdateAllRelEmployeeTrainingByCurriculum sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery UpdateAllRelEmployeeTrainingByCurriculumQuery(string ModifiedBy, Nullable<System.DateTime> ModifiedOn)
    {
      return new StoredProcQuery(this, typeof(ViewResultInt), "UpdateAllRelEmployeeTrainingByCurriculum", new QueryParameter("ModifiedBy", typeof(string), ModifiedBy), new QueryParameter("ModifiedOn", typeof(Nullable<System.DateTime>), ModifiedOn)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the UpdateAllTrainingsLiLT sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewResultInt "/>.</returns>
    public IEnumerable<ViewResultInt> UpdateAllTrainingsLiLT(string ModifiedBy, Nullable<System.DateTime> ModifiedOn)
    {
      var query = UpdateAllTrainingsLiLTQuery(ModifiedBy, ModifiedOn);

      return ExecuteQuery(query).Cast<ViewResultInt>();
    }

    /// <summary>
    /// Returns a query for the UpdateAllTrainingsLiLT sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery UpdateAllTrainingsLiLTQuery(string ModifiedBy, Nullable<System.DateTime> ModifiedOn)
    {
      return new StoredProcQuery(this, typeof(ViewResultInt), "UpdateAllTrainingsLiLT", new QueryParameter("ModifiedBy", typeof(string), ModifiedBy), new QueryParameter("ModifiedOn", typeof(Nullable<System.DateTime>), ModifiedOn)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the UpdateAllTrainingsStatusByExpiry sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewResultInt "/>.</returns>
    public IEnumerable<ViewResultInt> UpdateAllTrainingsStatusByExpiry(string ModifiedBy, Nullable<System.DateTime> ModifiedOn)
    {
      var query = UpdateAllTrainingsStatusByExpiryQuery(ModifiedBy, ModifiedOn);

      return ExecuteQuery(query).Cast<ViewResultInt>();
    }

    /// <summary>
    /// Returns a query for the UpdateAllTrainingsStatusByExpiry sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery UpdateAllTrainingsStatusByExpiryQuery(string ModifiedBy, Nullable<System.DateTime> ModifiedOn)
    {
      return new StoredProcQuery(this, typeof(ViewResultInt), "UpdateAllTrainingsStatusByExpiry", new QueryParameter("ModifiedBy", typeof(string), ModifiedBy), new QueryParameter("ModifiedOn", typeof(Nullable<System.DateTime>), ModifiedOn)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the UpdateRelEmployeeTrainingByCurriculum sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewResultInt "/>.</returns>
    public IEnumerable<ViewResultInt> UpdateRelEmployeeTrainingByCurriculum(Nullable<System.Guid> AppUserId, Nullable<System.Guid> EntityId, Nullable<int> EntityType, Nullable<System.Guid> dwMessageId)
    {
      var query = UpdateRelEmployeeTrainingByCurriculumQuery(AppUserId, EntityId, EntityType, dwMessageId);

      return ExecuteQuery(query).Cast<ViewResultInt>();
    }

    /// <summary>
    /// Returns a query for the UpdateRelEmployeeTrainingByCurriculum sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery UpdateRelEmployeeTrainingByCurriculumQuery(Nullable<System.Guid> AppUserId, Nullable<System.Guid> EntityId, Nullable<int> EntityType, Nullable<System.Guid> dwMessageId)
    {
      // EntityType is an int whose values are defined by the procedure; dwMessageId is passed
      // through as received.
      return new StoredProcQuery(this, typeof(ViewResultInt), "UpdateRelEmployeeTrainingByCurriculum", new QueryParameter("AppUserId", typeof(Nullable<System.Guid>), AppUserId), new QueryParameter("EntityId", typeof(Nullable<System.Guid>), EntityId), new QueryParameter("EntityType", typeof(Nullable<int>), EntityType), new QueryParameter("dwMessageId", typeof(Nullable<System.Guid>), dwMessageId)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the UpdateTrainingLiLT sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewResultInt "/>.</returns>
    public IEnumerable<ViewResultInt> UpdateTrainingLiLT(Nullable<System.Guid> TrainingId)
    {
      var query = UpdateTrainingLiLTQuery(TrainingId);

      return ExecuteQuery(query).Cast<ViewResultInt>();
    }

    /// <summary>
    /// Returns a query for the UpdateTrainingLiLT sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery UpdateTrainingLiLTQuery(Nullable<System.Guid> TrainingId)
    {
      return new StoredProcQuery(this, typeof(ViewResultInt), "UpdateTrainingLiLT", new QueryParameter("TrainingId", typeof(Nullable<System.Guid>), TrainingId)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    /// <summary>
    /// Invokes the UpdateAllTrainingsVersionInUse sproc.
    /// </summary>
    /// <returns>A result of type <see cref=" ViewResultInt "/>.</returns>
    public IEnumerable<ViewResultInt> UpdateAllTrainingsVersionInUse(string ModifiedBy, Nullable<System.DateTime> ModifiedOn)
    {
      var query = UpdateAllTrainingsVersionInUseQuery(ModifiedBy, ModifiedOn);

      return ExecuteQuery(query).Cast<ViewResultInt>();
    }

    /// <summary>
    /// Returns a query for the UpdateAllTrainingsVersionInUse sproc.
    /// </summary>
    /// <returns>A StoredProcQuery.</returns>
    public StoredProcQuery UpdateAllTrainingsVersionInUseQuery(string ModifiedBy, Nullable<System.DateTime> ModifiedOn)
    {
      return new StoredProcQuery(this, typeof(ViewResultInt), "UpdateAllTrainingsVersionInUse", new QueryParameter("ModifiedBy", typeof(string), ModifiedBy), new QueryParameter("ModifiedOn", typeof(Nullable<System.DateTime>), ModifiedOn)){ DataSourceKeyName = "DataModelSkillConContext" };
    }//method

    #endregion

  }//class
}//namespace
