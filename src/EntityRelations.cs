/*
 * Declares the foreign-key relations between the domain's entity types as static fields, so the
 * IdeaBlade entity model can link related entities by key. Each field builds one EntityRelation
 * from these parts: the dependent type, the principal type, the dependent's key property, the
 * principal's InternalId property, the multiplicity of each end, a delete mode for each end and a
 * relation name. The class holds no instance state. C# runs the field initializers in the order
 * written when the class is first used, and each one reads the PropertyMetadata of the entity
 * classes it names. Every relation uses a single key column, Many on the dependent end, and None
 * for both delete modes.
 */
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;

namespace DomainModel {
    /// <summary>
    /// Tags the class with two literal strings; nothing in this class reads them, so they matter
    /// only to code that inspects the attribute.
    /// </summary>
    [IdeaBladeGuid("34e5fa3c-62f3-4bb7-a346-0d33d43f0607", "2.1.4")]
    public class EntityRelations : IEntityRelations {
        /// <summary>
        /// Every field follows the same argument pattern. The first type carries the key property
        /// given in the first array, and the second type is matched through the InternalId in the
        /// second array. Then come the multiplicity of the first end, the multiplicity of the
        /// second end, the delete behaviour for each end, the relation's name and a final flag.
        /// Here each Address needs exactly one BaseType (One): an Address whose AddressType is 3
        /// matches the BaseType whose InternalId is 3.
        /// </summary>
        public static EntityRelation FK_Address_BaseType =
            new EntityRelation(typeof(Address), typeof(BaseType), new DataEntityProperty[] {Address.PropertyMetadata.AddressType}, new DataEntityProperty[] {BaseType.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "FK_Address_BaseType", true);
        /// <summary>
        /// Same dependent as the relation above, but the principal end is ZeroOrOne, so an Address
        /// may have no Party while it must still have a type. Together with
        /// FK_Party_DefaultAddress, this links Address and Party in both directions through two
        /// different key columns.
        /// </summary>
        public static EntityRelation FK_Address_Party =
            new EntityRelation(typeof(Address), typeof(Party), new DataEntityProperty[] {Address.PropertyMetadata.PartyId}, new DataEntityProperty[] {Party.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_Address_Party", true);
        /// <summary>
        /// Location holds optional keys to four different principals (Address, Appointment,
        /// EmailAddress, TelephoneNumber), each declared as its own relation. All four are
        /// ZeroOrOne, so any of them may be absent independently of the others.
        /// </summary>
        public static EntityRelation FK_Location_Address =
            new EntityRelation(typeof(Location), typeof(Address), new DataEntityProperty[] {Location.PropertyMetadata.AddressId}, new DataEntityProperty[] {Address.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_Location_Address", true);
        /// <summary>
        /// Reverse direction of FK_Address_Party: Party keeps one optional DefaultAddressId
        /// pointing at an Address, while Address.PartyId points back. The two relations are
        /// declared independently, so a party's default address is matched only by
        /// DefaultAddressId, and this class adds no rule tying that address's PartyId to the
        /// party's own id.
        /// </summary>
        public static EntityRelation FK_Party_DefaultAddress =
            new EntityRelation(typeof(Party), typeof(Address), new DataEntityProperty[] {Party.PropertyMetadata.DefaultAddressId}, new DataEntityProperty[] {Address.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_Party_DefaultAddress", true);
        /// <summary>
        /// The principal type is Person, but the key it matches is Party's InternalId property;
        /// every other relation here whose principal is Person or Organisation uses the same Party
        /// key. An Appointment may have no responsible Person (ZeroOrOne).
        /// </summary>
        public static EntityRelation FK_Appointment_ResponsiblePerson =
            new EntityRelation(typeof(Appointment), typeof(Person), new DataEntityProperty[] {Appointment.PropertyMetadata.ResponsiblePersonId}, new DataEntityProperty[] {Party.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_Appointment_ResponsiblePerson", true);
        /// <summary>
        /// The key lives on Location, so many Locations can point at one Appointment, not the other
        /// way round. An Appointment reaches its locations only through this relation.
        /// </summary>
        public static EntityRelation FK_Location_Appointments =
            new EntityRelation(typeof(Location), typeof(Appointment), new DataEntityProperty[] {Location.PropertyMetadata.AppointmentId}, new DataEntityProperty[] {Appointment.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_Location_Appointments", true);
        /// <summary>
        /// RelAppointmentTrainer is a link type. It requires both an Appointment (here) and a
        /// Person (FK_RelAppointmentTrainers_Person), so every row pairs one appointment with one
        /// trainer and neither end may be missing.
        /// </summary>
        public static EntityRelation FK_RelAppointmentTrainers_Appointments =
            new EntityRelation(typeof(RelAppointmentTrainer), typeof(Appointment), new DataEntityProperty[] {RelAppointmentTrainer.PropertyMetadata.AppointmentId}, new DataEntityProperty[] {Appointment.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "FK_RelAppointmentTrainers_Appointments", true);
        /// <summary>
        /// Unlike the trainer link, this link's Appointment end is optional (ZeroOrOne).
        /// RelAppointmentTrainingVersion also carries optional keys to a BaseCodeTable entry, a
        /// Training, a TrainingVersion and another row of its own type.
        /// </summary>
        public static EntityRelation FK_RelAppointmentTrainingVersion_Appointment =
            new EntityRelation(typeof(RelAppointmentTrainingVersion), typeof(Appointment), new DataEntityProperty[] {RelAppointmentTrainingVersion.PropertyMetadata.AppointmentId}, new DataEntityProperty[] {Appointment.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_RelAppointmentTrainingVersion_Appointment", true);
        /// <summary>
        /// AppUser is a required principal (One) for this group-member link and for the person and
        /// profile links below; only the permission link that follows allows a missing AppUser.
        /// </summary>
        public static EntityRelation FK_AppUserGroupMember_AppUser =
            new EntityRelation(typeof(AppUserGroupMember), typeof(AppUser), new DataEntityProperty[] {AppUserGroupMember.PropertyMetadata.AppUserId}, new DataEntityProperty[] {AppUser.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "FK_AppUserGroupMember_AppUser", true);
        /// <summary>
        /// ZeroOrOne here, in contrast to its neighbours, so an AppUserPermission row can exist
        /// without an AppUser.
        /// </summary>
        public static EntityRelation FK_AppUserPermission_AppUser =
            new EntityRelation(typeof(AppUserPermission), typeof(AppUser), new DataEntityProperty[] {AppUserPermission.PropertyMetadata.AppUserId}, new DataEntityProperty[] {AppUser.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_AppUserPermission_AppUser", true);
        /// <summary>
        /// AppUserPerson requires both an AppUser and, through FK_AppUserPerson_Person, a Person.
        /// With Many on its end, one AppUser or one Person may appear in several such rows.
        /// </summary>
        public static EntityRelation FK_AppUserPerson_AppUser =
            new EntityRelation(typeof(AppUserPerson), typeof(AppUser), new DataEntityProperty[] {AppUserPerson.PropertyMetadata.AppUserId}, new DataEntityProperty[] {AppUser.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "FK_AppUserPerson_AppUser", true);
        /// <summary>
        /// Profile rows must name an AppUser; with Many on the dependent end, one AppUser can own
        /// any number of AppUserProfile rows.
        /// </summary>
        public static EntityRelation FK_AppUserProfile_AppUser =
            new EntityRelation(typeof(AppUserProfile), typeof(AppUser), new DataEntityProperty[] {AppUserProfile.PropertyMetadata.AppUserId}, new DataEntityProperty[] {AppUser.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "FK_AppUserProfile_AppUser", true);
        public static EntityRelation FK_AppUserGroupMember_AppUserGroup =
            new EntityRelation(typeof(AppUserGroupMember), typeof(AppUserGroup), new DataEntityProperty[] {AppUserGroupMember.PropertyMetadata.AppUserGroupId}, new DataEntityProperty[] {AppUser.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "FK_AppUserGroupMember_AppUserGroup", true);
        public static EntityRelation FK_SubAppUserGroup_ToChild =
            new EntityRelation(typeof(SubAppUserGroup), typeof(AppUserGroup), new DataEntityProperty[] {SubAppUserGroup.PropertyMetadata.ChildId}, new DataEntityProperty[] {AppUser.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_SubAppUserGroup_ToChild", true);
        public static EntityRelation FK_SubAppUserGroup_ToParent =
            new EntityRelation(typeof(SubAppUserGroup), typeof(AppUserGroup), new DataEntityProperty[] {SubAppUserGroup.PropertyMetadata.ParentId}, new DataEntityProperty[] {AppUser.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_SubAppUserGroup_ToParent", true);
        /// <summary>
        /// Second required end of the AppUserPerson link; like the other Person targets, it matches
        /// on Party's InternalId.
        /// </summary>
        public static EntityRelation FK_AppUserPerson_Person =
            new EntityRelation(typeof(AppUserPerson), typeof(Person), new DataEntityProperty[] {AppUserPerson.PropertyMetadata.PersonId}, new DataEntityProperty[] {Party.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "FK_AppUserPerson_Person", true);
        /// <summary>
        /// AsTrainee requires both an Employee and a PartyRole (next), so each row binds one
        /// employee to one party role.
        /// </summary>
        public static EntityRelation FK_AsTrainee_Employee =
            new EntityRelation(typeof(AsTrainee), typeof(Employee), new DataEntityProperty[] {AsTrainee.PropertyMetadata.EmployeeId}, new DataEntityProperty[] {Employee.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "FK_AsTrainee_Employee", true);
        /// <summary>
        /// Second mandatory end of AsTrainee. PartyRole is also the required principal of
        /// OffersTrainings, so a PartyRole can be reached from both trainee rows and training-offer
        /// rows.
        /// </summary>
        public static EntityRelation FK_AsTrainee_PartyRole =
            new EntityRelation(typeof(AsTrainee), typeof(PartyRole), new DataEntityProperty[] {AsTrainee.PropertyMetadata.PartyRoleId}, new DataEntityProperty[] {PartyRole.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "FK_AsTrainee_PartyRole", true);
        /// <summary>
        /// BaseCodeTable is the shared principal for five different keys: attendance types on
        /// notification sets and appointment-training links, the attendance-type link on training
        /// versions, training types, and appointment statuses. These are told apart only by the
        /// dependent key and the relation name. Here a NotificationSet may have no attendance type.
        /// </summary>
        public static EntityRelation FK_NotificationSet_AttendanceType =
            new EntityRelation(typeof(NotificationSet), typeof(BaseCodeTable), new DataEntityProperty[] {NotificationSet.PropertyMetadata.AttendanceTypeId}, new DataEntityProperty[] {BaseCodeTable.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_NotificationSet_AttendanceType", true);
        /// <summary>
        /// Optional attendance type on the appointment-training link; compare the link type below,
        /// where the attendance type is required.
        /// </summary>
        public static EntityRelation FK_RelAppointmentTrainingVersion_AttendanceType =
            new EntityRelation(typeof(RelAppointmentTrainingVersion), typeof(BaseCodeTable), new DataEntityProperty[] {RelAppointmentTrainingVersion.PropertyMetadata.AttendanceTypeId}, new DataEntityProperty[] {BaseCodeTable.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_RelAppointmentTrainingVersion_AttendanceType", true);
        /// <summary>
        /// Required (One): each RelTrainingVersionAttendanceType row must reference a BaseCodeTable
        /// entry and, through FK_RelTrainingVersionAttendanceType_TrainingVersions, a
        /// TrainingVersion. With Many on both link ends, versions and attendance types relate
        /// many-to-many.
        /// </summary>
        public static EntityRelation FK_RelTrainingVersionAttendanceType_AttendanceTypes =
            new EntityRelation(typeof(RelTrainingVersionAttendanceType), typeof(BaseCodeTable), new DataEntityProperty[] {RelTrainingVersionAttendanceType.PropertyMetadata.AttendanceTypeId}, new DataEntityProperty[] {BaseCodeTable.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "FK_RelTrainingVersionAttendanceType_AttendanceTypes", true);
        /// <summary>
        /// Training's type is an optional BaseCodeTable key named TrainingTypeId. Training also has
        /// a required group and two optional version pointers, declared further down.
        /// </summary>
        public static EntityRelation FK_Trainings_BaseCodeTable =
            new EntityRelation(typeof(Training), typeof(BaseCodeTable), new DataEntityProperty[] {Training.PropertyMetadata.TrainingTypeId}, new DataEntityProperty[] {BaseCodeTable.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_Trainings_BaseCodeTable", true);
        /// <summary>
        /// Person has two independent optional keys into BaseDefinition, salutation here and title
        /// next. Both may reference the same BaseDefinition row, or either may be empty.
        /// </summary>
        public static EntityRelation FK_Person_Salutation =
            new EntityRelation(typeof(Person), typeof(BaseDefinition), new DataEntityProperty[] {Person.PropertyMetadata.SalutationId}, new DataEntityProperty[] {BaseDefinition.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_Person_Salutation", true);
        /// <summary>
        /// Since both this relation and the salutation relation join Person to BaseDefinition, the
        /// key property and the relation name are what tell them apart.
        /// </summary>
        public static EntityRelation FK_Person_Title =
            new EntityRelation(typeof(Person), typeof(BaseDefinition), new DataEntityProperty[] {Person.PropertyMetadata.TitleId}, new DataEntityProperty[] {BaseDefinition.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_Person_Title", true);
        /// <summary>
        /// Organisation's type is an optional BaseOrgType reference. The dependent property is
        /// named OrganisationType with no Id suffix, as are Address.AddressType and the BaseType
        /// keys below.
        /// </summary>
        public static EntityRelation FK_Organisation_OrganisationType =
            new EntityRelation(typeof(Organisation), typeof(BaseOrgType), new DataEntityProperty[] {Organisation.PropertyMetadata.OrganisationType}, new DataEntityProperty[] {BaseOrgType.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_Organisation_OrganisationType", true);
        /// <summary>
        /// BaseRole is the optional principal both for an Employment's role in its organisation and
        /// for a PartyRole's role (next).
        /// </summary>
        public static EntityRelation FK_Employment_BaseRole =
            new EntityRelation(typeof(Employment), typeof(BaseRole), new DataEntityProperty[] {Employment.PropertyMetadata.RoleInOrganisationId}, new DataEntityProperty[] {BaseRole.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_Employment_BaseRole", true);
        /// <summary>
        /// PartyRole's role is optional; compare AsTrainee and OffersTrainings, which require their
        /// PartyRole.
        /// </summary>
        public static EntityRelation FK_PartyRole_Role =
            new EntityRelation(typeof(PartyRole), typeof(BaseRole), new DataEntityProperty[] {PartyRole.PropertyMetadata.RoleId}, new DataEntityProperty[] {BaseRole.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_PartyRole_Role", true);
        /// <summary>
        /// BaseType is the required type for Address, EmailAddress, resource links and
        /// TelephoneNumber. All four use One, so none of these rows may be left without a type.
        /// </summary>
        public static EntityRelation FK_EmailAddress_BaseType =
            new EntityRelation(typeof(EmailAddress), typeof(BaseType), new DataEntityProperty[] {EmailAddress.PropertyMetadata.EmailAddressType}, new DataEntityProperty[] {BaseType.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "FK_EmailAddress_BaseType", true);
        /// <summary>
        /// LinkTypeId types a resource link; the same row must also belong to exactly one
        /// TrainingVersion (FK_RelTrainingVersionResourceLink_TrainingVersion).
        /// </summary>
        public static EntityRelation FK_RelTrainingVersionResourceLink_BaseType =
            new EntityRelation(typeof(RelTrainingVersionResourceLink), typeof(BaseType), new DataEntityProperty[] {RelTrainingVersionResourceLink.PropertyMetadata.LinkTypeId}, new DataEntityProperty[] {BaseType.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "FK_RelTrainingVersionResourceLink_BaseType", true);
        /// <summary>
        /// Required phone type: a TelephoneNumber whose PhoneNumberType is 7 matches the BaseType
        /// row whose InternalId is 7.
        /// </summary>
        public static EntityRelation FK_TelephoneNumber_BaseType =
            new EntityRelation(typeof(TelephoneNumber), typeof(BaseType), new DataEntityProperty[] {TelephoneNumber.PropertyMetadata.PhoneNumberType}, new DataEntityProperty[] {BaseType.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "FK_TelephoneNumber_BaseType", true);
        /// <summary>
        /// Curriculum points at CurriculumVersion twice, through CurrentVersionId here and
        /// VersionInUseId next, and both pointers are optional. CurriculumVersion points back to
        /// its Curriculum as required. The two pointers may name the same version or different
        /// ones, and this class does not constrain either to be a version of the same curriculum.
        /// </summary>
        public static EntityRelation FK_Curriculum_CurriculumVersion =
            new EntityRelation(typeof(Curriculum), typeof(CurriculumVersion), new DataEntityProperty[] {Curriculum.PropertyMetadata.CurrentVersionId}, new DataEntityProperty[] {CurriculumVersion.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_Curriculum_CurriculumVersion", true);
        /// <summary>
        /// Second pointer from Curriculum to a version. Because it is ZeroOrOne, a Curriculum can
        /// exist with neither pointer set.
        /// </summary>
        public static EntityRelation FK_Curriculum_VersionInUse =
            new EntityRelation(typeof(Curriculum), typeof(CurriculumVersion), new DataEntityProperty[] {Curriculum.PropertyMetadata.VersionInUseId}, new DataEntityProperty[] {CurriculumVersion.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_Curriculum_VersionInUse", true);
        /// <summary>
        /// This is the required end of the Curriculum/version cycle: every CurriculumVersion needs
        /// its Curriculum. So a Curriculum must exist before its versions, and the optional
        /// pointers above can be filled afterwards.
        /// </summary>
        public static EntityRelation FK_CurriculumVersion_Curriculum =
            new EntityRelation(typeof(CurriculumVersion), typeof(Curriculum), new DataEntityProperty[] {CurriculumVersion.PropertyMetadata.CurriculumId}, new DataEntityProperty[] {Curriculum.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "FK_CurriculumVersion_Curriculum", true);
        /// <summary>
        /// RelCurriculum joins Curriculum to itself through ChildId and ParentId, each matched by a
        /// separate relation on the same type pair. A row with ParentId 4 and ChildId 11 links the
        /// Curriculum whose InternalId is 4, as parent, with the one whose InternalId is 11, as
        /// child. Both ends are optional and Many, so one curriculum can appear as parent or child
        /// in many rows. Several link types below follow the same parent/child pattern.
        /// </summary>
        public static EntityRelation FK_RelCurriculum_ToChild =
            new EntityRelation(typeof(RelCurriculum), typeof(Curriculum), new DataEntityProperty[] {RelCurriculum.PropertyMetadata.ChildId}, new DataEntityProperty[] {Curriculum.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_RelCurriculum_ToChild", true);
        /// <summary>
        /// Parent end of the RelCurriculum pair; only the key property and the name differ from the
        /// child end.
        /// </summary>
        public static EntityRelation FK_RelCurriculum_ToParent =
            new EntityRelation(typeof(RelCurriculum), typeof(Curriculum), new DataEntityProperty[] {RelCurriculum.PropertyMetadata.ParentId}, new DataEntityProperty[] {Curriculum.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_RelCurriculum_ToParent", true);
        /// <summary>
        /// RelEmployeeCurriculum connects a curriculum with an employee
        /// (FK_RelEmployeeCurriculum_Employees); both ends are optional.
        /// </summary>
        public static EntityRelation FK_RelEmployeeCurriculum_Curriculum =
            new EntityRelation(typeof(RelEmployeeCurriculum), typeof(Curriculum), new DataEntityProperty[] {RelEmployeeCurriculum.PropertyMetadata.CurriculumId}, new DataEntityProperty[] {Curriculum.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_RelEmployeeCurriculum_Curriculum", true);
        /// <summary>
        /// RelEmployeeTraining has three optional keys: this Curriculum, an Employee and a
        /// Training.
        /// </summary>
        public static EntityRelation FK_RelEmployeeTraining_Curriculum =
            new EntityRelation(typeof(RelEmployeeTraining), typeof(Curriculum), new DataEntityProperty[] {RelEmployeeTraining.PropertyMetadata.CurriculumId}, new DataEntityProperty[] {Curriculum.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_RelEmployeeTraining_Curriculum", true);
        /// <summary>
        /// RelEmployeeTrainingRequiredCount mirrors RelEmployeeTraining's three optional keys to
        /// Curriculum, Employee and Training.
        /// </summary>
        public static EntityRelation FK_RelEmployeeTrainingRequiredCount_Curriculum =
            new EntityRelation(typeof(RelEmployeeTrainingRequiredCount), typeof(Curriculum), new DataEntityProperty[] {RelEmployeeTrainingRequiredCount.PropertyMetadata.CurriculumId}, new DataEntityProperty[] {Curriculum.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_RelEmployeeTrainingRequiredCount_Curriculum", true);
        /// <summary>
        /// RelCurriculumVersionTraining links a CurriculumVersion to a Training, with both ends
        /// optional. It is keyed to a version, not to the Curriculum itself.
        /// </summary>
        public static EntityRelation FK_RelCurriculumVersionTraining_CurriculumVersion =
            new EntityRelation(typeof(RelCurriculumVersionTraining), typeof(CurriculumVersion), new DataEntityProperty[] {RelCurriculumVersionTraining.PropertyMetadata.CurriculumVersionId}, new DataEntityProperty[] {CurriculumVersion.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_RelCurriculumVersionTraining_CurriculumVersion", true);
        /// <summary>
        /// Every DocumentContent needs its Document (One), and a Document may have several content
        /// rows.
        /// </summary>
        public static EntityRelation FK_DocumentContent_Document =
            new EntityRelation(typeof(DocumentContent), typeof(Document), new DataEntityProperty[] {DocumentContent.PropertyMetadata.DocumentId}, new DataEntityProperty[] {Document.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "FK_DocumentContent_Document", true);
        /// <summary>
        /// Mirrors FK_Address_Party for email: the owner Party is optional here, and a separate
        /// DefaultEmailId on Party points back.
        /// </summary>
        public static EntityRelation FK_EmailAddress_Party =
            new EntityRelation(typeof(EmailAddress), typeof(Party), new DataEntityProperty[] {EmailAddress.PropertyMetadata.PartyId}, new DataEntityProperty[] {Party.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_EmailAddress_Party", true);
        /// <summary>
        /// Location's optional email key targets the same EmailAddress rows that Party's ownership
        /// and default keys use.
        /// </summary>
        public static EntityRelation FK_Location_EmailAddress =
            new EntityRelation(typeof(Location), typeof(EmailAddress), new DataEntityProperty[] {Location.PropertyMetadata.EmailId}, new DataEntityProperty[] {EmailAddress.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_Location_EmailAddress", true);
        /// <summary>
        /// Party's default email is optional, like the default address and default telephone keys,
        /// and is declared independently of EmailAddress.PartyId.
        /// </summary>
        public static EntityRelation FK_Party_DefaultEmailAddress =
            new EntityRelation(typeof(Party), typeof(EmailAddress), new DataEntityProperty[] {Party.PropertyMetadata.DefaultEmailId}, new DataEntityProperty[] {EmailAddress.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_Party_DefaultEmailAddress", true);
        /// <summary>
        /// The key sits on Person, so many Persons may share one Employee and a Person may have
        /// none. Employee is reached from Person, not the reverse.
        /// </summary>
        public static EntityRelation FK_Person_Employee =
            new EntityRelation(typeof(Person), typeof(Employee), new DataEntityProperty[] {Person.PropertyMetadata.EmployeeId}, new DataEntityProperty[] {Employee.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_Person_Employee", true);
        /// <summary>
        /// Employee is the principal of seven relations in this class. Five are optional on the
        /// Employee end, while AsTrainee and RelNotRequiredTraining require an Employee.
        /// </summary>
        public static EntityRelation FK_RelAppointmentEmployee_Employee =
            new EntityRelation(typeof(RelAppointmentEmployee), typeof(Employee), new DataEntityProperty[] {RelAppointmentEmployee.PropertyMetadata.EmployeeId}, new DataEntityProperty[] {Employee.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_RelAppointmentEmployee_Employee", true);
        public static EntityRelation FK_RelEmployeeCurriculum_Employees =
            new EntityRelation(typeof(RelEmployeeCurriculum), typeof(Employee), new DataEntityProperty[] {RelEmployeeCurriculum.PropertyMetadata.EmployeeId}, new DataEntityProperty[] {Employee.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_RelEmployeeCurriculum_Employees", true);
        public static EntityRelation FK_RelEmployeeTraining_Employee =
            new EntityRelation(typeof(RelEmployeeTraining), typeof(Employee), new DataEntityProperty[] {RelEmployeeTraining.PropertyMetadata.EmployeeId}, new DataEntityProperty[] {Employee.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_RelEmployeeTraining_Employee", true);
        public static EntityRelation FK_RelEmployeeTrainingRequiredCount_Employees =
            new EntityRelation(typeof(RelEmployeeTrainingRequiredCount), typeof(Employee), new DataEntityProperty[] {RelEmployeeTrainingRequiredCount.PropertyMetadata.EmployeeId}, new DataEntityProperty[] {Employee.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_RelEmployeeTrainingRequiredCount_Employees", true);
        /// <summary>
        /// RelNotRequiredTraining requires both an Employee and a Training
        /// (FK_RelNotRequiredTraining_Trainings), unlike the optional employee-training links
        /// above.
        /// </summary>
        public static EntityRelation FK_RelNotRequiredTraining_Employees =
            new EntityRelation(typeof(RelNotRequiredTraining), typeof(Employee), new DataEntityProperty[] {RelNotRequiredTraining.PropertyMetadata.EmployeeId}, new DataEntityProperty[] {Employee.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "FK_RelNotRequiredTraining_Employees", true);
        /// <summary>
        /// Employment requires an Organisation and a Person and allows an optional supervisor
        /// Person. The person and supervisor relations share the same type pair and are separated
        /// only by key property and name.
        /// </summary>
        public static EntityRelation FK_Employment_Organisation =
            new EntityRelation(typeof(Employment), typeof(Organisation), new DataEntityProperty[] {Employment.PropertyMetadata.OrganisationId}, new DataEntityProperty[] {Party.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "FK_Employment_Organisation", true);
        public static EntityRelation FK_Employment_Person =
            new EntityRelation(typeof(Employment), typeof(Person), new DataEntityProperty[] {Employment.PropertyMetadata.PersonId}, new DataEntityProperty[] {Party.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "FK_Employment_Person", true);
        /// <summary>
        /// SupervisorId is optional even though PersonId on the same row is required. Both match
        /// Party's InternalId, so an Employment with PersonId 20 and SupervisorId 35 links the
        /// Person rows with those two ids.
        /// </summary>
        public static EntityRelation FK_Employment_Supervisor =
            new EntityRelation(typeof(Employment), typeof(Person), new DataEntityProperty[] {Employment.PropertyMetadata.SupervisorId}, new DataEntityProperty[] {Party.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_Employment_Supervisor", true);
        /// <summary>
        /// Each Frequency belongs to exactly one Training.
        /// </summary>
        public static EntityRelation FK_Frequency_Training =
            new EntityRelation(typeof(Frequency), typeof(Training), new DataEntityProperty[] {Frequency.PropertyMetadata.TrainingId}, new DataEntityProperty[] {Training.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "FK_Frequency_Training", true);
        /// <summary>
        /// The names without an FK_ prefix, here and in the other notification and tracking
        /// relations, list the principal first (GeneratedNotificationEMail before
        /// NotificationRunLogEntry). The constructor still takes the dependent type first, so read
        /// the type arguments, not the name, to tell which side holds the key.
        /// </summary>
        public static EntityRelation GeneratedNotificationEMail_NotificationRunLogEntry =
            new EntityRelation(typeof(NotificationRunLogEntry), typeof(GeneratedNotificationEMail), new DataEntityProperty[] {NotificationRunLogEntry.PropertyMetadata.GeneratedNotificationEMailID}, new DataEntityProperty[] {GeneratedNotificationEMail.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "GeneratedNotificationEMail_NotificationRunLogEntry", true);
        /// <summary>
        /// An ImportFileLogEntry may have no ImportedFile, and one file can have many log entries.
        /// </summary>
        public static EntityRelation FK_ImportFileLogEntry_ImportedFile =
            new EntityRelation(typeof(ImportFileLogEntry), typeof(ImportedFile), new DataEntityProperty[] {ImportFileLogEntry.PropertyMetadata.ImportedFileId}, new DataEntityProperty[] {ImportedFile.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_ImportFileLogEntry_ImportedFile", true);
        public static EntityRelation FK_Location_TelephoneNumber =
            new EntityRelation(typeof(Location), typeof(TelephoneNumber), new DataEntityProperty[] {Location.PropertyMetadata.TelephoneId}, new DataEntityProperty[] {TelephoneNumber.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_Location_TelephoneNumber", true);
        /// <summary>
        /// NotificationRun has an optional template through TextTemplateID. TemplateDefinition in
        /// turn requires a TemplateType and may name a TemplateContent.
        /// </summary>
        public static EntityRelation FK_NotificationRun_TemplateDefinition =
            new EntityRelation(typeof(NotificationRun), typeof(TemplateDefinition), new DataEntityProperty[] {NotificationRun.PropertyMetadata.TextTemplateID}, new DataEntityProperty[] {TemplateDefinition.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_NotificationRun_TemplateDefinition", true);
        /// <summary>
        /// The notification records form a chain: NotificationRunLogEntryDetail requires its log
        /// entry, each log entry requires its NotificationRun, and a run may have a
        /// NotificationSet. A log entry may also reference a Party and a generated e-mail, both
        /// optional.
        /// </summary>
        public static EntityRelation NotificationRun_NotificationRunLogEntry =
            new EntityRelation(typeof(NotificationRunLogEntry), typeof(NotificationRun), new DataEntityProperty[] {NotificationRunLogEntry.PropertyMetadata.NotificationRunID}, new DataEntityProperty[] {NotificationRun.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "NotificationRun_NotificationRunLogEntry", true);
        /// <summary>
        /// Optional here, so a run can be recorded without a set, while the set-party and
        /// set-training-version links below must name their set.
        /// </summary>
        public static EntityRelation NotificationSet_NotificationRun =
            new EntityRelation(typeof(NotificationRun), typeof(NotificationSet), new DataEntityProperty[] {NotificationRun.PropertyMetadata.NotificationSetID}, new DataEntityProperty[] {NotificationSet.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "NotificationSet_NotificationRun", true);
        /// <summary>
        /// Required, so a detail row always has a log entry as its principal.
        /// </summary>
        public static EntityRelation FK_NotificationRunLogEntryDetail_NotificationRunLogEntry =
            new EntityRelation(typeof(NotificationRunLogEntryDetail), typeof(NotificationRunLogEntry), new DataEntityProperty[] {NotificationRunLogEntryDetail.PropertyMetadata.NotificationRunLogEntryId}, new DataEntityProperty[] {NotificationRunLogEntry.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "FK_NotificationRunLogEntryDetail_NotificationRunLogEntry", true);
        /// <summary>
        /// Log entries point optionally at a Party through PartyID, using the ID spelling found
        /// throughout the unprefixed notification relations.
        /// </summary>
        public static EntityRelation Party_NotificationRunLogEntry =
            new EntityRelation(typeof(NotificationRunLogEntry), typeof(Party), new DataEntityProperty[] {NotificationRunLogEntry.PropertyMetadata.PartyID}, new DataEntityProperty[] {Party.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "Party_NotificationRunLogEntry", true);
        /// <summary>
        /// RelNotificationSetParty requires both a NotificationSet and a Party
        /// (Party_RelNotificationSetParty), linking sets and parties many-to-many.
        /// </summary>
        public static EntityRelation NotificationSet_RelNotificationSetParty =
            new EntityRelation(typeof(RelNotificationSetParty), typeof(NotificationSet), new DataEntityProperty[] {RelNotificationSetParty.PropertyMetadata.NotificationSetID}, new DataEntityProperty[] {NotificationSet.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "NotificationSet_RelNotificationSetParty", true);
        /// <summary>
        /// RelNotificationSetTrainingVersion likewise requires both its set and a TrainingVersion
        /// (TrainingVersions_RelNotificationSetTrainingVersion).
        /// </summary>
        public static EntityRelation NotificationSet_RelNotificationSetTrainingVersion =
            new EntityRelation(typeof(RelNotificationSetTrainingVersion), typeof(NotificationSet), new DataEntityProperty[] {RelNotificationSetTrainingVersion.PropertyMetadata.NotificationSetID}, new DataEntityProperty[] {NotificationSet.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "NotificationSet_RelNotificationSetTrainingVersion", true);
        /// <summary>
        /// OffersTrainings requires both a PartyRole and a Training, so each row records one party
        /// role paired with one training.
        /// </summary>
        public static EntityRelation FK_OffersTrainings_PartyRole =
            new EntityRelation(typeof(OffersTrainings), typeof(PartyRole), new DataEntityProperty[] {OffersTrainings.PropertyMetadata.PartyRoleId}, new DataEntityProperty[] {PartyRole.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "FK_OffersTrainings_PartyRole", true);
        public static EntityRelation FK_OffersTrainings_Trainings =
            new EntityRelation(typeof(OffersTrainings), typeof(Training), new DataEntityProperty[] {OffersTrainings.PropertyMetadata.TrainingId}, new DataEntityProperty[] {Training.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "FK_OffersTrainings_Trainings", true);
        /// <summary>
        /// Organisation's head is an optional Person. This relation is separate from Employment's
        /// links between Organisation and Person.
        /// </summary>
        public static EntityRelation FK_Organisation_HeadPerson =
            new EntityRelation(typeof(Organisation), typeof(Person), new DataEntityProperty[] {Organisation.PropertyMetadata.HeadPersonId}, new DataEntityProperty[] {Party.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_Organisation_HeadPerson", true);
        /// <summary>
        /// SubOrganisation applies the parent/child link pattern to Organisation, with both keys
        /// matched against Party's InternalId.
        /// </summary>
        public static EntityRelation FK_SubOrganisation_ToChild =
            new EntityRelation(typeof(SubOrganisation), typeof(Organisation), new DataEntityProperty[] {SubOrganisation.PropertyMetadata.ChildId}, new DataEntityProperty[] {Party.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_SubOrganisation_ToChild", true);
        public static EntityRelation FK_SubOrganisation_ToParent =
            new EntityRelation(typeof(SubOrganisation), typeof(Organisation), new DataEntityProperty[] {SubOrganisation.PropertyMetadata.ParentId}, new DataEntityProperty[] {Party.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_SubOrganisation_ToParent", true);
        /// <summary>
        /// Third of Party's default pointers, optional like the address and email defaults.
        /// </summary>
        public static EntityRelation FK_Party_DefaultTelephoneNumber =
            new EntityRelation(typeof(Party), typeof(TelephoneNumber), new DataEntityProperty[] {Party.PropertyMetadata.DefaultTelephoneId}, new DataEntityProperty[] {TelephoneNumber.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_Party_DefaultTelephoneNumber", true);
        /// <summary>
        /// PartyRole's Party is optional; combined with its optional BaseRole, a PartyRole row may
        /// reference neither.
        /// </summary>
        public static EntityRelation FK_PartyRole_Party =
            new EntityRelation(typeof(PartyRole), typeof(Party), new DataEntityProperty[] {PartyRole.PropertyMetadata.PartyId}, new DataEntityProperty[] {Party.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_PartyRole_Party", true);
        /// <summary>
        /// Same ownership shape as Address and EmailAddress: an optional Party together with a
        /// required BaseType.
        /// </summary>
        public static EntityRelation FK_TelephoneNumber_Party =
            new EntityRelation(typeof(TelephoneNumber), typeof(Party), new DataEntityProperty[] {TelephoneNumber.PropertyMetadata.PartyId}, new DataEntityProperty[] {Party.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_TelephoneNumber_Party", true);
        public static EntityRelation Party_RelNotificationSetParty =
            new EntityRelation(typeof(RelNotificationSetParty), typeof(Party), new DataEntityProperty[] {RelNotificationSetParty.PropertyMetadata.PartyID}, new DataEntityProperty[] {Party.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "Party_RelNotificationSetParty", true);
        /// <summary>
        /// TrackingDetail requires both a Party and a TrackingIssue (TrackingIssue_TrackingDetail).
        /// </summary>
        public static EntityRelation Party_TrackingDetail =
            new EntityRelation(typeof(TrackingDetail), typeof(Party), new DataEntityProperty[] {TrackingDetail.PropertyMetadata.PartyID}, new DataEntityProperty[] {Party.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "Party_TrackingDetail", true);
        /// <summary>
        /// Trainer end of RelAppointmentTrainer; it is required and matched on Party's InternalId.
        /// </summary>
        public static EntityRelation FK_RelAppointmentTrainers_Person =
            new EntityRelation(typeof(RelAppointmentTrainer), typeof(Person), new DataEntityProperty[] {RelAppointmentTrainer.PropertyMetadata.TrainerId}, new DataEntityProperty[] {Party.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "FK_RelAppointmentTrainers_Person", true);
        /// <summary>
        /// A self-relation: RelAppointmentTrainingVersion.CoveringId refers to another row of the
        /// same type. A row with CoveringId 8 points at the row whose InternalId is 8. Because the
        /// principal end is ZeroOrOne, rows with no covering row are allowed, and because the
        /// dependent end is Many, several rows may point at the same one.
        /// </summary>
        public static EntityRelation FK_RelAppointmentTrainingVersion_CoveringThis =
            new EntityRelation(typeof(RelAppointmentTrainingVersion), typeof(RelAppointmentTrainingVersion), new DataEntityProperty[] {RelAppointmentTrainingVersion.PropertyMetadata.CoveringId}, new DataEntityProperty[] {RelAppointmentTrainingVersion.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_RelAppointmentTrainingVersion_CoveringThis", true);
        /// <summary>
        /// CoveredByTrainingId is a separate optional Training key on the same link row, distinct
        /// from the TrainingVersion key next.
        /// </summary>
        public static EntityRelation FK_RelAppointmentTrainingVersion_Trainings =
            new EntityRelation(typeof(RelAppointmentTrainingVersion), typeof(Training), new DataEntityProperty[] {RelAppointmentTrainingVersion.PropertyMetadata.CoveredByTrainingId}, new DataEntityProperty[] {Training.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_RelAppointmentTrainingVersion_Trainings", true);
        /// <summary>
        /// The link row's TrainingVersion is optional, like its Appointment and covering-row keys.
        /// </summary>
        public static EntityRelation FK_RelAppointmentTrainingVersion_TrainingVersion =
            new EntityRelation(typeof(RelAppointmentTrainingVersion), typeof(TrainingVersion), new DataEntityProperty[] {RelAppointmentTrainingVersion.PropertyMetadata.TrainingVersionId}, new DataEntityProperty[] {TrainingVersion.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_RelAppointmentTrainingVersion_TrainingVersion", true);
        /// <summary>
        /// Training takes part in four parent/child link types declared here: RelCoverage,
        /// RelFollowUp, RelPreRequisite and RelRecommended. Each has its own ToChild and ToParent
        /// relation, and all of those ends are optional.
        /// </summary>
        public static EntityRelation FK_RelCoverage_ToChild =
            new EntityRelation(typeof(RelCoverage), typeof(Training), new DataEntityProperty[] {RelCoverage.PropertyMetadata.ChildId}, new DataEntityProperty[] {Training.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_RelCoverage_ToChild", true);
        public static EntityRelation FK_RelCoverage_ToParent =
            new EntityRelation(typeof(RelCoverage), typeof(Training), new DataEntityProperty[] {RelCoverage.PropertyMetadata.ParentId}, new DataEntityProperty[] {Training.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_RelCoverage_ToParent", true);
        /// <summary>
        /// Training is the principal of many relations, but only four require it:
        /// FK_Frequency_Training, the OffersTrainings link, RelNotRequiredTraining and
        /// TrainingVersion's link to its Training.
        /// </summary>
        public static EntityRelation FK_RelCurriculumVersionTraining_Training =
            new EntityRelation(typeof(RelCurriculumVersionTraining), typeof(Training), new DataEntityProperty[] {RelCurriculumVersionTraining.PropertyMetadata.TrainingId}, new DataEntityProperty[] {Training.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_RelCurriculumVersionTraining_Training", true);
        public static EntityRelation FK_RelEmployeeTraining_Training =
            new EntityRelation(typeof(RelEmployeeTraining), typeof(Training), new DataEntityProperty[] {RelEmployeeTraining.PropertyMetadata.TrainingId}, new DataEntityProperty[] {Training.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_RelEmployeeTraining_Training", true);
        public static EntityRelation FK_RelEmployeeTrainingRequiredCount_Trainings =
            new EntityRelation(typeof(RelEmployeeTrainingRequiredCount), typeof(Training), new DataEntityProperty[] {RelEmployeeTrainingRequiredCount.PropertyMetadata.TrainingId}, new DataEntityProperty[] {Training.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_RelEmployeeTrainingRequiredCount_Trainings", true);
        public static EntityRelation FK_RelFollowUp_ToChild =
            new EntityRelation(typeof(RelFollowUp), typeof(Training), new DataEntityProperty[] {RelFollowUp.PropertyMetadata.ChildId}, new DataEntityProperty[] {Training.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_RelFollowUp_ToChild", true);
        public static EntityRelation FK_RelFollowUp_ToParent =
            new EntityRelation(typeof(RelFollowUp), typeof(Training), new DataEntityProperty[] {RelFollowUp.PropertyMetadata.ParentId}, new DataEntityProperty[] {Training.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_RelFollowUp_ToParent", true);
        /// <summary>
        /// Required TrainingVersion end of the notification-set link; this name also lists the
        /// principal first.
        /// </summary>
        public static EntityRelation TrainingVersions_RelNotificationSetTrainingVersion =
            new EntityRelation(typeof(RelNotificationSetTrainingVersion), typeof(TrainingVersion), new DataEntityProperty[] {RelNotificationSetTrainingVersion.PropertyMetadata.TrainingVersionID}, new DataEntityProperty[] {TrainingVersion.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "TrainingVersions_RelNotificationSetTrainingVersion", true);
        public static EntityRelation FK_RelNotRequiredTraining_Trainings =
            new EntityRelation(typeof(RelNotRequiredTraining), typeof(Training), new DataEntityProperty[] {RelNotRequiredTraining.PropertyMetadata.TrainingId}, new DataEntityProperty[] {Training.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "FK_RelNotRequiredTraining_Trainings", true);
        public static EntityRelation FK_RelPreRequisite_ToChild =
            new EntityRelation(typeof(RelPreRequisite), typeof(Training), new DataEntityProperty[] {RelPreRequisite.PropertyMetadata.ChildId}, new DataEntityProperty[] {Training.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_RelPreRequisite_ToChild", true);
        public static EntityRelation FK_RelPreRequisite_ToParent =
            new EntityRelation(typeof(RelPreRequisite), typeof(Training), new DataEntityProperty[] {RelPreRequisite.PropertyMetadata.ParentId}, new DataEntityProperty[] {Training.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_RelPreRequisite_ToParent", true);
        public static EntityRelation FK_RelRecommended_ToChild =
            new EntityRelation(typeof(RelRecommended), typeof(Training), new DataEntityProperty[] {RelRecommended.PropertyMetadata.ChildId}, new DataEntityProperty[] {Training.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_RelRecommended_ToChild", true);
        public static EntityRelation FK_RelRecommended_ToParent =
            new EntityRelation(typeof(RelRecommended), typeof(Training), new DataEntityProperty[] {RelRecommended.PropertyMetadata.ParentId}, new DataEntityProperty[] {Training.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_RelRecommended_ToParent", true);
        /// <summary>
        /// TrainingVersion is required here and for resource links and notification-set links. It
        /// is optional for free text, for appointment links and for Training's two version
        /// pointers.
        /// </summary>
        public static EntityRelation FK_RelTrainingVersionAttendanceType_TrainingVersions =
            new EntityRelation(typeof(RelTrainingVersionAttendanceType), typeof(TrainingVersion), new DataEntityProperty[] {RelTrainingVersionAttendanceType.PropertyMetadata.TrainingVersionId}, new DataEntityProperty[] {TrainingVersion.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "FK_RelTrainingVersionAttendanceType_TrainingVersions", true);
        public static EntityRelation FK_RelTrainingVersionResourceLink_TrainingVersion =
            new EntityRelation(typeof(RelTrainingVersionResourceLink), typeof(TrainingVersion), new DataEntityProperty[] {RelTrainingVersionResourceLink.PropertyMetadata.TrainingVersionId}, new DataEntityProperty[] {TrainingVersion.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "FK_RelTrainingVersionResourceLink_TrainingVersion", true);
        /// <summary>
        /// SubGroup applies the parent/child link pattern to TrainingGroup, while each Training
        /// must belong to exactly one TrainingGroup via FK_Trainings_Group.
        /// </summary>
        public static EntityRelation FK_TrainingSubGroups_ToChild =
            new EntityRelation(typeof(SubGroup), typeof(TrainingGroup), new DataEntityProperty[] {SubGroup.PropertyMetadata.ChildId}, new DataEntityProperty[] {TrainingGroup.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_TrainingSubGroups_ToChild", true);
        public static EntityRelation FK_TrainingSubGroups_ToParent =
            new EntityRelation(typeof(SubGroup), typeof(TrainingGroup), new DataEntityProperty[] {SubGroup.PropertyMetadata.ParentId}, new DataEntityProperty[] {TrainingGroup.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_TrainingSubGroups_ToParent", true);
        /// <summary>
        /// Each TemplateDefinition needs a TemplateType, while its TemplateContent, declared later,
        /// is optional.
        /// </summary>
        public static EntityRelation FK_TemplateDefinition_TemplateType =
            new EntityRelation(typeof(TemplateDefinition), typeof(TemplateType), new DataEntityProperty[] {TemplateDefinition.PropertyMetadata.TemplateTypeId}, new DataEntityProperty[] {TemplateType.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "FK_TemplateDefinition_TemplateType", true);
        /// <summary>
        /// This unprefixed name again lists the principal, TrackingIssue, first.
        /// </summary>
        public static EntityRelation TrackingIssue_TrackingDetail =
            new EntityRelation(typeof(TrackingDetail), typeof(TrackingIssue), new DataEntityProperty[] {TrackingDetail.PropertyMetadata.IssueID}, new DataEntityProperty[] {TrackingIssue.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "TrackingIssue_TrackingDetail", true);
        /// <summary>
        /// Training and TrainingVersion form the same cycle as Curriculum and CurriculumVersion.
        /// The version's Training is required, while Training's LiLTVersionId and VersionInUseId
        /// are optional pointers back, each declared as its own relation.
        /// </summary>
        public static EntityRelation FK_Training_TrainingVersion =
            new EntityRelation(typeof(Training), typeof(TrainingVersion), new DataEntityProperty[] {Training.PropertyMetadata.LiLTVersionId}, new DataEntityProperty[] {TrainingVersion.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_Training_TrainingVersion", true);
        /// <summary>
        /// VersionInUseId mirrors Curriculum's pointer of the same name and may name a different
        /// version than LiLTVersionId.
        /// </summary>
        public static EntityRelation FK_Training_VersionInUse =
            new EntityRelation(typeof(Training), typeof(TrainingVersion), new DataEntityProperty[] {Training.PropertyMetadata.VersionInUseId}, new DataEntityProperty[] {TrainingVersion.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_Training_VersionInUse", true);
        /// <summary>
        /// Required group: unlike the type and version keys on Training, GroupId must match a
        /// TrainingGroup.
        /// </summary>
        public static EntityRelation FK_Trainings_Group =
            new EntityRelation(typeof(Training), typeof(TrainingGroup), new DataEntityProperty[] {Training.PropertyMetadata.GroupId}, new DataEntityProperty[] {TrainingGroup.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "FK_Trainings_Group", true);
        /// <summary>
        /// Required end of the Training/version cycle, so a Training must exist before any of its
        /// versions.
        /// </summary>
        public static EntityRelation FK_TrainingVersions_Training =
            new EntityRelation(typeof(TrainingVersion), typeof(Training), new DataEntityProperty[] {TrainingVersion.PropertyMetadata.TrainingId}, new DataEntityProperty[] {Training.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.One, OnDeleteMode.None, OnDeleteMode.None, "FK_TrainingVersions_Training", true);
        /// <summary>
        /// Free-text rows may have no TrainingVersion.
        /// </summary>
        public static EntityRelation FK_TrainingVersionFreeText_TrainingVersions =
            new EntityRelation(typeof(TrainingVersionFreeText), typeof(TrainingVersion), new DataEntityProperty[] {TrainingVersionFreeText.PropertyMetadata.TrainingVersionId}, new DataEntityProperty[] {TrainingVersion.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_TrainingVersionFreeText_TrainingVersions", true);
        /// <summary>
        /// RelAppointmentEmployee links an Appointment and an Employee and adds an optional status
        /// from BaseCodeTable; all three ends are ZeroOrOne.
        /// </summary>
        public static EntityRelation FK_RelAppointmentEmployee_Appointment =
            new EntityRelation(typeof(RelAppointmentEmployee), typeof(Appointment), new DataEntityProperty[] {RelAppointmentEmployee.PropertyMetadata.AppointmentId}, new DataEntityProperty[] {Appointment.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_RelAppointmentEmployee_Appointment", true);
        public static EntityRelation FK_RelAppointmentEmployee_AppointmentStatus =
            new EntityRelation(typeof(RelAppointmentEmployee), typeof(BaseCodeTable), new DataEntityProperty[] {RelAppointmentEmployee.PropertyMetadata.AppointmentStatusId}, new DataEntityProperty[] {BaseCodeTable.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_RelAppointmentEmployee_AppointmentStatus", true);
        /// <summary>
        /// Optional content key; TemplateContent takes part in no other relation in this class.
        /// </summary>
        public static EntityRelation FK_TemplateDefinition_TemplateContent =
            new EntityRelation(typeof(TemplateDefinition), typeof(TemplateContent), new DataEntityProperty[] {TemplateDefinition.PropertyMetadata.TemplateContentId}, new DataEntityProperty[] {TemplateContent.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_TemplateDefinition_TemplateContent", true);
        /// <summary>
        /// The last five relations share one shape: each dw-prefixed type holds an optional
        /// ProcessCompletedId matched to dwProcessCompleted's InternalId. With Many on the
        /// dependent end, one dwProcessCompleted row can be referenced by any number of rows of
        /// each type.
        /// </summary>
        public static EntityRelation FK_DueTrainings_ProcessCompleted =
            new EntityRelation(typeof(dwDueTraining), typeof(dwProcessCompleted), new DataEntityProperty[] {dwDueTraining.PropertyMetadata.ProcessCompletedId}, new DataEntityProperty[] {dwProcessCompleted.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_DueTrainings_ProcessCompleted", true);
        public static EntityRelation FK_LatestSuccessfulTrainings_ProcessCompleted =
            new EntityRelation(typeof(dwLatestSuccessfulTraining), typeof(dwProcessCompleted), new DataEntityProperty[] {dwLatestSuccessfulTraining.PropertyMetadata.ProcessCompletedId}, new DataEntityProperty[] {dwProcessCompleted.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_LatestSuccessfulTrainings_ProcessCompleted", true);
        public static EntityRelation FK_RequiredTrainings_ProcessCompleted =
            new EntityRelation(typeof(dwRequiredTraining), typeof(dwProcessCompleted), new DataEntityProperty[] {dwRequiredTraining.PropertyMetadata.ProcessCompletedId}, new DataEntityProperty[] {dwProcessCompleted.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_RequiredTrainings_ProcessCompleted", true);
        public static EntityRelation FK_StatisticsEmployee_ProcessCompleted =
            new EntityRelation(typeof(dwStatisticsEmployee), typeof(dwProcessCompleted), new DataEntityProperty[] {dwStatisticsEmployee.PropertyMetadata.ProcessCompletedId}, new DataEntityProperty[] {dwProcessCompleted.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_StatisticsEmployee_ProcessCompleted", true);
        /// <summary>
        /// A new relation is another field of this form: the dependent type and its key go first,
        /// then the principal and its InternalId. It also needs a distinct name, since several type
        /// pairs here already carry more than one relation.
        /// </summary>
        public static EntityRelation FK_StatisticsTraining_ProcessCompleted =
            new EntityRelation(typeof(dwStatisticsTraining), typeof(dwProcessCompleted), new DataEntityProperty[] {dwStatisticsTraining.PropertyMetadata.ProcessCompletedId}, new DataEntityProperty[] {dwProcessCompleted.PropertyMetadata.InternalId}, Multiplicity.Many, Multiplicity.ZeroOrOne, OnDeleteMode.None, OnDeleteMode.None, "FK_StatisticsTraining_ProcessCompleted", true);
    }
}
