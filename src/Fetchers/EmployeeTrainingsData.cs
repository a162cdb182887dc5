/*
 * Holds one employee's training row for a strongly typed fetch: the entities involved (employee,
 * person, organisation, supervisor, head person, employment, appointment, attendance and status
 * types) plus display strings derived from them. Some strings are copied from an entity when its
 * property is set, others are filled on first read and then kept, and appointment start and end
 * fall back to the appointment's own times while no explicit value is set. The three ConvertTo
 * overloads create in-memory dataworkspace rows and copy these values into them, together with
 * base-class values such as NextDue and the curriculum and training data. Day gaps to NextDue and
 * ToBeDoneDate are measured against the current date read through the entity manager at conversion
 * time, and GetFilteringData returns one referenced entity chosen by type.
 */
using System;
using System.Linq;
using IdeaBlade.EntityModel;

namespace DomainModel.Fetchers
{
    /// <summary>
    /// Class to contain DTO data for strongly typed fetch. 
    /// </summary>
    public class EmployeeTrainingsData : TrainingsData
    {
        #region private fields
        /// <summary>
        /// Entity references come first; the string fields further down cache names and paths read
        /// from these entities, so an entity and its derived string can drift apart if only one of
        /// them is set.
        /// </summary>
        private Employee m_Employee;
        private Person m_Person;
        private Organisation m_Organisation;
        private Person m_Supervisor;
        private Person m_HeadPerson;
        private Employment m_Employment;
        private Appointment m_Appointment;
        private AttendanceType m_AttendanceType;
        /// <summary>
        /// Holds a name, not a type: it is filled from AttendanceType.Name by the AttendanceType
        /// setter or written directly through AppointmentAttendanceName, whichever of the two is
        /// set last.
        /// </summary>
        private string m_AppointmentAttendanceType;
        private AppointmentStatusType m_AppointmentStatusType;
        private string m_AppointmentStatus;
        private string m_TrainerFirstName;
        private string m_TrainerLastName;
        /// <summary>
        /// The three success figures are only stored and copied; nothing here keeps the count, the
        /// total and the percent consistent with each other.
        /// </summary>
        private int m_TrainingSuccessCount;
        private int m_TrainingTotalCount;
        private double m_TrainingSuccessPercent;
        private string m_OrganisationFullPath;
        /// <summary>
        /// The name and ID fields from here on are filled lazily by their getters; an empty string
        /// means "not yet derived" and triggers a new lookup on the next read.
        /// </summary>
        private string m_OrganisationHeadFullName;
        private string m_PersonFullName;
        private string m_PersonID;
        private string m_SupervisorFullName;
        private string m_HeadPersonFullName;
        private string m_EmploymentPosition;
        /// <summary>
        /// Both counts are plain values set by the fetch and handed on unchanged by every ConvertTo
        /// overload.
        /// </summary>
        private int m_RequiredTrainingCount;
        private int m_SuccessfulTrainingCountToDate;
        #endregion private fields

        #region public fields
        public Employee Employee
        {
            get { return m_Employee; }
            // The value must not be null: the setter reads InternalId from it at once, which also
            // overwrites any EmployeeId set before.
            set
            {
                m_Employee = value;
                m_EmployeeId = m_Employee.InternalId;
            }
        }

        /// <summary>
        /// Can be set on its own, but ConvertTo takes the employee id from Employee, not from this
        /// field, so an id set here without an Employee does not reach the converted row.
        /// </summary>
        public Guid EmployeeId
        {
            // Strongly typed fetch required this property
            get { return m_EmployeeId; }
            set { m_EmployeeId = value; }
        }

        public Person Person
        {
            get { return m_Person; }
            // Like Employee, a null value cannot be used because InternalId is read immediately;
            // PersonFullName and PersonIDName later read the stored person lazily.
            set
            {
                m_Person = value;
                m_PersonId = m_Person.InternalId;
            }
        }
        /// <summary>
        /// Kept apart from Person so the fetch can fill the id alone; assigning Person afterwards
        /// replaces it with the person's InternalId.
        /// </summary>
        public Guid PersonId
        {
            // Strongly typed fetch required this property
            get { return m_PersonId; }
            set { m_PersonId = value; }
        }
        public Organisation Organisation
        {
            get { return m_Organisation; }
            // The full path is copied once, when the organisation is set, and a null organisation
            // stores an empty path; changing the organisation's path afterwards does not update
            // OrganisationFullPath.
            set
            {
                m_Organisation = value;
                if (m_Organisation == null) {
                    m_OrganisationFullPath = string.Empty;
                    return;
                }
                m_OrganisationFullPath = m_Organisation.FullPath;
            }
        }
        /// <summary>
        /// Only stored here; SupervisorFullName reads its FullName on first access, and ConvertTo
        /// copies its InternalId when it is not null.
        /// </summary>
        public Person Supervisor
        {
            get { return m_Supervisor; }
            set { m_Supervisor = value; }
        }

        /// <summary>
        /// This head person is separate from the organisation's head: HeadPersonFullName uses this
        /// one, while OrganisationHeadFullName uses Organisation.HeadPerson.
        /// </summary>
        public Person HeadPerson
        {
            get { return m_HeadPerson; }
            set { m_HeadPerson = value; }
        }

        public Employment Employment
        {
            get { return m_Employment; }
            // The position string is taken from the employment at set time; a null employment
            // leaves an empty position, which ConvertTo then skips.
            set
            {
                m_Employment = value;
                if (m_Employment == null) {
                    m_EmploymentPosition = string.Empty;
                    return;
                }
                m_EmploymentPosition = m_Employment.Position;
            }
        }

        // Appointment
        public Appointment Appointment
        {
            // Only stored; AppointmentStart, AppointmentEnd, AppointmentRemarks and Trainers read
            // it on demand rather than copying from it here.
            get { return m_Appointment; }
            set { m_Appointment = value; }
        }
        public AttendanceType AttendanceType
        {
            get { return m_AttendanceType; }
            // Writes the attendance type's name into the shared name field, replacing any value
            // set earlier through AppointmentAttendanceName; null stores an empty name.
            set
            {
                m_AttendanceType = value;
                if (m_AttendanceType == null) {
                    m_AppointmentAttendanceType = string.Empty;
                    return;
                }
                m_AppointmentAttendanceType = m_AttendanceType.Name;
            }
        }

        /// <summary>
        /// Writing here after AttendanceType was set overrides the name derived from the type while
        /// leaving the type itself unchanged.
        /// </summary>
        public string AppointmentAttendanceName
        {
            get { return m_AppointmentAttendanceType; }
            set { m_AppointmentAttendanceType = value; }
        }

        public AppointmentStatusType AppointmentStatusType
        {
            get { return m_AppointmentStatusType; }
            // Same pattern as AttendanceType: the status name is copied at set time and becomes
            // empty when the status type is null.
            set
            {
                m_AppointmentStatusType = value;
                if (m_AppointmentStatusType == null) {
                    m_AppointmentStatus = string.Empty;
                    return;
                }
                m_AppointmentStatus = m_AppointmentStatusType.Name;
            }
        }

        /// <summary>
        /// Shares its field with AppointmentStatusType, so the later of the two assignments decides
        /// the status name.
        /// </summary>
        public string AppointmentStatusName
        {
            get { return m_AppointmentStatus; }
            set { m_AppointmentStatus = value; }
        }

        /// <summary>
        /// Trainer first and last name are set directly by the fetch; ConvertTo copies each only
        /// when it is not empty.
        /// </summary>
        public string TrainerFirstName
        {
            get { return m_TrainerFirstName; }
            set { m_TrainerFirstName = value; }
        }
        public string TrainerLastName
        {
            get { return m_TrainerLastName; }
            set { m_TrainerLastName = value; }
        }
        /// <summary>
        /// Read-only and never cached, so it always reflects the current Appointment's Trainers
        /// value.
        /// </summary>
        public string Trainers
        {
            get
            {
                // Uses the Appointment type's IsNullEntity check, so both a missing appointment
                // and a null entity give an empty string instead of reading Trainers from it.
                if (Appointment.IsNullEntity(this.Appointment))
                    return string.Empty;
                return this.Appointment.Trainers;
            }
        }

        /// <summary>
        /// Copied into the dataworkspace row as is by every ConvertTo overload.
        /// </summary>
        public int TrainingSuccessCount
        {
            get { return m_TrainingSuccessCount; }
            set { m_TrainingSuccessCount = value; }
        }
        public int TrainingTotalCount
        {
            get { return m_TrainingTotalCount; }
            set { m_TrainingTotalCount = value; }
        }
        /// <summary>
        /// Kept as a double here; ConvertTo turns it into a decimal for the dataworkspace row.
        /// </summary>
        public double TrainingSuccessPercent
        {
            get { return m_TrainingSuccessPercent; }
            set { m_TrainingSuccessPercent = value; }
        }

        /// <summary>
        /// Full path name including the name of the referanced organisation. 
        /// </summary>
        public string OrganisationFullPath
        {
            // Normally filled by the Organisation setter; a value written here replaces it until
            // Organisation is set again.
            get { return m_OrganisationFullPath; }
            set { m_OrganisationFullPath = value; }
        }

        public string OrganisationHeadFullName
        {
            get
            {
                // A cached non-empty name is returned unchanged, so a later change of Organisation
                // does not refresh it once it has been read.
                if (!string.IsNullOrEmpty(m_OrganisationHeadFullName))
                    return m_OrganisationHeadFullName;

                // Three conditions guard the lookup: an organisation must exist, its HeadPerson
                // must not be null and must not be the null entity; otherwise the empty result is
                // stored and the lookup runs again on the next read.
                m_OrganisationHeadFullName = (m_Organisation != null && m_Organisation.HeadPerson != null && !(m_Organisation.HeadPerson).EntityAspect.IsNullEntity)
                                    ? m_Organisation.HeadPerson.FullName
                                    : string.Empty;
                return m_OrganisationHeadFullName;
            }
            set { m_OrganisationHeadFullName = value; }
        }

        public string PersonFullName
        {
            get
            {
                // Same lazy pattern as the organisation head name: the first non-empty FullName is
                // kept, even if Person changes later.
                if (!string.IsNullOrEmpty(m_PersonFullName))
                    return m_PersonFullName;

                // A null person gives an empty string, which is not really cached because the
                // empty check above repeats the lookup on every read.
                m_PersonFullName = (m_Person != null)
                                    ? m_Person.FullName
                                    : string.Empty;
                return m_PersonFullName;
            }
            set { m_PersonFullName = value; }
        }
        public string PersonIDName
        {
            get
            {
                // Returns the person's ID value, not InternalId; the same caching rule applies, so
                // the first non-empty ID read is the one reported afterwards.
                if (!string.IsNullOrEmpty(m_PersonID))
                    return m_PersonID;

                m_PersonID = (m_Person != null)
                                    ? m_Person.ID
                                    : string.Empty;
                return m_PersonID;
            }
            set { m_PersonID = value; }
        }

        public string SupervisorFullName
        {
            get
            {
                // Filled lazily from Supervisor.FullName; a null supervisor gives empty, and the
                // lookup repeats until a non-empty name is found.
                if (!string.IsNullOrEmpty(m_SupervisorFullName))
                    return m_SupervisorFullName;

                m_SupervisorFullName = (m_Supervisor != null)
                                    ? m_Supervisor.FullName
                                    : string.Empty;
                return m_SupervisorFullName;

            }
            set { m_SupervisorFullName = value; }
        }

        public string HeadPersonFullName
        {
            get
            {
                // Reads the HeadPerson property's entity, not the organisation's head; once a
                // non-empty name is stored it stays.
                if (!string.IsNullOrEmpty(m_HeadPersonFullName))
                    return m_HeadPersonFullName;

                m_HeadPersonFullName = (m_HeadPerson != null)
                                    ? m_HeadPerson.FullName
                                    : string.Empty;
                return m_HeadPersonFullName;
            }
            set { m_HeadPersonFullName = value; }
        }

        public string EmploymentPosition
        {
            // Normally filled by the Employment setter at set time; writing here overrides the
            // derived position.
            get { return m_EmploymentPosition; }
            set { m_EmploymentPosition = value; }
        }

        /// <summary>
        /// A set start date and time has priority. If it is empty the start of the appointment is returned.
        /// </summary>
        public DateTime AppointmentStart {
            get {
                // EmptyDate is the marker for "no value": any other stored date wins, and setting
                // EmptyDate again re-enables the fallback to the appointment.
                if (m_AppointmentStart != DordaDor.Core.Defines.EmptyDate)
                    return m_AppointmentStart;

                // The appointment's StartDateTime is cached on first read; without an appointment
                // EmptyDate stays and the check repeats on the next read.
                m_AppointmentStart = (m_Appointment != null)
                                    ? m_Appointment.StartDateTime
                                    : DordaDor.Core.Defines.EmptyDate;
                return m_AppointmentStart;
            }
            set { m_AppointmentStart = value; }
        }

        /// <summary>
        /// A set end date and time has priority. If it is empty the end of the appointment is returned.
        /// </summary>
        public DateTime AppointmentEnd {
            get {
                // Mirrors AppointmentStart with the appointment's EndDateTime, using the same
                // EmptyDate marker and caching.
                if (m_AppointmentEnd != DordaDor.Core.Defines.EmptyDate)
                    return m_AppointmentEnd;

                m_AppointmentEnd = (m_Appointment != null)
                                    ? m_Appointment.EndDateTime
                                    : DordaDor.Core.Defines.EmptyDate;
                return m_AppointmentEnd;
            }
            set { m_AppointmentEnd = value; }
        }

        public string AppointmentRemarks
        {
            get
            {
                // A remark set directly, or found earlier, is returned without searching again.
                if (!string.IsNullOrEmpty(m_AppointmentRemarks))
                    return m_AppointmentRemarks;
                // Both the appointment and the employee are needed to find this employee's
                // relation row, so either one missing gives an empty remark.
                if (m_Appointment == null || m_Employee == null)
                    return string.Empty;
                
                // Takes the first relation whose employee InternalId matches this employee; if
                // several match, only the first one's comment is used.
                RelAppointmentEmployee relAppointmentEmployee = m_Appointment.Employees.FirstOrDefault(rel =>
                                            rel.Employee.InternalId.Equals(m_Employee.InternalId));

                // No matching relation returns empty without storing anything, so the search runs
                // again on every read.
                if (relAppointmentEmployee == null)
                    return string.Empty;

                m_AppointmentRemarks = relAppointmentEmployee.Comment;
                return m_AppointmentRemarks;
            }
            set { m_AppointmentRemarks = value; }
        }

        /// <summary>
        /// Die Anzahl Tage vom aktuellen Datum bis NextDue
        /// </summary>
        public int GetNextDueGapInDays(EntityManager em)
        {
            // NextDue comes from the base class; an empty date returns 0, the same value as a due
            // date on the current day.
            DateTime nextDue = this.NextDue;
            if (DordaDor.Core.Defines.IsEmptyDate(nextDue))
                return 0;
            // The current date comes from SysConfig through the given entity manager, so the
            // result depends on when and with which manager it is called.
            TimeSpan gapToCurrentDate = nextDue.Subtract((SysConfig.GetCurrentDate(em)));

            // TimeSpan.Days keeps only whole days and truncates toward zero: 10 days 12 hours
            // ahead gives 10, and 1 day 12 hours in the past gives -1.
            return gapToCurrentDate.Days;
        }

        /// <summary>
        /// The number of days from the current date to ToBeDoneDate.
        /// </summary>
        public int GetToBeDoneDateGapInDays(EntityManager em)
        {
            // Same calculation as GetNextDueGapInDays but for the base-class ToBeDoneDate; an
            // empty date again gives 0.
            DateTime toBeDoneDate = this.ToBeDoneDate;
            if (DordaDor.Core.Defines.IsEmptyDate(toBeDoneDate))
                return 0;
            // Subtracting the current date from ToBeDoneDate makes overdue dates negative, for
            // example 3 days past gives -3.
            TimeSpan gapToCurrentDate = toBeDoneDate.Subtract((SysConfig.GetCurrentDate(em)));

            return gapToCurrentDate.Days;
        }

        /// <summary>
        /// Needed by the converted rows together with SuccessfulTrainingCountToDate; both are set
        /// by the fetch and not computed here.
        /// </summary>
        public int RequiredTrainingCount
        {
            get { return m_RequiredTrainingCount; }
            set { m_RequiredTrainingCount = value; }
        }

        public int SuccessfulTrainingCountToDate
        {
            get { return m_SuccessfulTrainingCountToDate; }
            set { m_SuccessfulTrainingCountToDate = value; }
        } 
        #endregion public fields

        #region constructor
        /// <summary>
        /// Empty constructor for the strongly typed fetch; the field initializers at the end of the
        /// class still run first, so ids start as Guid.Empty and appointment dates as EmptyDate.
        /// </summary>
        public EmployeeTrainingsData()
        { }
        #endregion constructor

        #region public methods

        /// <summary>
        /// Convert class EmployeeTrainingsData to dwRequiredTraining.
        /// </summary>
        /// <param name="em">DomainModelEntityManager em</param>
        /// <param name="dwData">dwRequiredTraining</param>
        public void ConvertTo(DomainModelEntityManager em, out dwRequiredTraining dwData)
        {
            //Der aufrufende Code muß den dataworkspace laden, da er die Verantwortung für das Speichern hat.
            dwData = dwRequiredTraining.CreateInMemoryOnly(em);

            // Reading properties here also triggers their lazy lookups, so calling ConvertTo fills
            // and keeps the cached names, dates and remarks on this object.
            if (this.Appointment != null)
                dwData.AppointmentId = this.Appointment.InternalId;
            if (!string.IsNullOrEmpty(this.AppointmentAttendanceName))
                dwData.AppointmentAttendanceName = this.AppointmentAttendanceName;
            if (this.AttendanceType != null)
                dwData.AppointmentAttendanceTypeId = this.AttendanceType.InternalId;
            // Start and end are copied even when empty, so the row receives EmptyDate when neither
            // an explicit date nor an appointment is present.
            dwData.AppointmentStart = this.AppointmentStart;
            dwData.AppointmentEnd = this.AppointmentEnd;
            if (!string.IsNullOrEmpty(this.AppointmentRemarks))
                dwData.AppointmentRemarks = this.AppointmentRemarks;
            if (this.AppointmentStatusType != null)
                dwData.AppointmentStatusTypeId = this.AppointmentStatusType.InternalId;
            if (!string.IsNullOrEmpty(this.AppointmentStatusName))
                dwData.AppointmentStatusName = this.AppointmentStatusName;
            if (this.Curriculum != null)
                dwData.CurriculumId = this.Curriculum.InternalId;
            if (!string.IsNullOrEmpty(this.CurriculumName))
                dwData.CurriculumName = this.CurriculumName;
            if (!string.IsNullOrEmpty(this.CurriculumParentFullPath))
                dwData.CurriculumParentFullPath = this.CurriculumParentFullPath;
            if (!string.IsNullOrEmpty(this.NamesOfReferencedCurriculums))
                dwData.NamesOfReferencedCurriculums = this.NamesOfReferencedCurriculums;
            if (this.CurriculumVersion != null)
                dwData.CurriculumVersionId = this.CurriculumVersion.InternalId;
            // Curriculum version dates and the HasCurriculumVersion flag are copied
            // unconditionally, unlike the ids, which are only set when the entity is present.
            dwData.CurriculumVersionEffectiveFrom = this.CurriculumVersionEffectiveFrom;
            dwData.CurriculumVersionEffectiveTo = this.CurriculumVersionEffectiveTo;
            if (!string.IsNullOrEmpty(this.CurriculumVersionName))
                dwData.CurriculumVersionName = this.CurriculumVersionName;
            if (this.Employee != null)
                dwData.EmployeeId = this.Employee.InternalId;
            if (this.Employment != null)
                dwData.EmploymentId = this.Employment.InternalId;
            if (!string.IsNullOrEmpty(this.EmploymentPosition))
                dwData.EmploymentPosition = this.EmploymentPosition;
            dwData.HasCurriculumVersion = this.HasCurriculumVersion;
            if (this.HeadPerson != null)
                dwData.HeadPersonId = this.HeadPerson.InternalId;
            if (!string.IsNullOrEmpty(this.HeadPersonFullName))
                dwData.HeadPersonFullName = this.HeadPersonFullName;
            dwData.IsDisabled = this.IsDisabled;
            dwData.LastSuccessfulAttended = this.LastSuccessfulAttended;
            dwData.ManualNextAttendance = this.ManualNextAttendance;
            dwData.NextDue = this.NextDue;
            // The gap is computed now, against the current date of the em passed in, so a stored
            // row keeps the gap as it was at conversion time.
            dwData.NextDueGapInDays = GetNextDueGapInDays(em);
            if (this.Organisation != null)
                dwData.OrganisationId = this.Organisation.InternalId;
            if (!string.IsNullOrEmpty(this.OrganisationFullPath))
                dwData.OrganisationFullPath = this.OrganisationFullPath;
            if (!string.IsNullOrEmpty(this.OrganisationHeadFullName))
                dwData.OrganisationHeadFullName = this.OrganisationHeadFullName;
            // First and last name come straight from the Person entity, while PersonFullName below
            // may be a cached or separately set value.
            if (this.Person != null) {
                dwData.PersonId = this.Person.InternalId;
                dwData.PersonFirstName = this.Person.FirstName;
                dwData.PersonLastName = this.Person.Name;
            }
            if (!string.IsNullOrEmpty(this.PersonFullName))
                dwData.PersonFullName = this.PersonFullName;
            if (!string.IsNullOrEmpty(this.PersonIDName))
                dwData.PersonIDName = this.PersonIDName;
            if (this.Supervisor != null)
                dwData.SupervisorId = this.Supervisor.InternalId;
            if (!string.IsNullOrEmpty(this.SupervisorFullName))
                dwData.SupervisorFullName = this.SupervisorFullName;
            dwData.ToBeDoneDate = this.ToBeDoneDate;
            dwData.ToBeDoneDateGapInDays = GetToBeDoneDateGapInDays(em);
            if (!string.IsNullOrEmpty(this.TrainerFirstName))
                dwData.TrainerFirstName = this.TrainerFirstName;
            if (!string.IsNullOrEmpty(this.TrainerLastName))
                dwData.TrainerLastName = this.TrainerLastName;
            // Trainers is copied even when empty, because its getter already turns a missing
            // appointment into an empty string.
            dwData.Trainers = this.Trainers;
            // The type name is written only for a present training here, but is written again
            // unconditionally after the training version block.
            if (this.Training != null) {
                dwData.TrainingId = this.Training.InternalId;
                dwData.TrainingIDName = this.Training.ID;
                dwData.TrainingTypeName = this.TrainingTypeName;
                // The TrainingType id is read only when a type name exists, so a non-empty
                // TrainingTypeName expects TrainingType to be set as well.
                if (!string.IsNullOrEmpty(dwData.TrainingTypeName)) {
                    dwData.TrainingTypeId = this.TrainingType.InternalId;
                }
            }
            if (this.TrainingGroup != null) {
                dwData.TrainingGroupId = this.TrainingGroup.InternalId;
                dwData.TrainingGroupName = this.TrainingGroup.Name;
                dwData.TrainingGroupFullPath = this.TrainingGroupFullPath;
            }
            dwData.TrainingSuccessCount = this.TrainingSuccessCount;
            // Convert.ToDecimal throws OverflowException for a NaN or infinite percent, so a
            // division by zero upstream in a double calculation surfaces here.
            dwData.TrainingSuccessPercent = Convert.ToDecimal(this.TrainingSuccessPercent);
            dwData.TrainingTotalCount = this.TrainingTotalCount;
            // Version title, name, dates, regulation and acquired qualification are copied only
            // with a version present; the regulation is copied again at the end regardless.
            if (this.TrainingVersion != null) {
                dwData.TrainingVersionId = this.TrainingVersion.InternalId;
                dwData.TrainingVersionTitle = this.TrainingVersionTitle;
                dwData.TrainingVersionName = this.TrainingVersionName;
                dwData.TrainingVersionEffectiveFrom = this.TrainingVersionEffectiveFrom;
                dwData.TrainingVersionEffectiveTo = this.TrainingVersionEffectiveTo;
                dwData.TrainingRegulation = this.TrainingRegulation;
                dwData.AcquiredQualification = this.TrainingVersion.AcquiredQualification;
            }
            // Für dashboord und PCL benötigt
            dwData.RequiredTrainingCount = this.RequiredTrainingCount;
            // From here on, the type name, type id and regulation are written without the Training
            // or TrainingVersion checks, so they overwrite the values set above.
            dwData.SuccessfulTrainingCountToDate = this.SuccessfulTrainingCountToDate;
            dwData.TrainingTypeName = this.TrainingTypeName;
            if (!string.IsNullOrEmpty(dwData.TrainingTypeName)) {
                dwData.TrainingTypeId = this.TrainingType.InternalId;
            }
            // Copied unconditionally, so the row gets the regulation even when no TrainingVersion
            // is set.
            dwData.TrainingRegulation = this.TrainingRegulation;
        }
        /// <summary>
        /// Convert class EmployeeTrainingsData to dwDueTraining.
        /// </summary>
        /// <param name="dwData">dwDueTraining</param>
        /// <remarks>EmployeeTrainingsData ist Funktionsdaten werden in dwDueTraining gespeichert.</remarks>
        public void ConvertTo(DomainModelEntityManager em, out dwDueTraining dwData)
        {
            //Der aufrufende Code muß den dataworkspace laden, da er die Verantwortung für das Speichern hat.
            dwData = dwDueTraining.CreateInMemoryOnly(em);

            // Same mapping as the dwRequiredTraining overload, field for field, into a
            // dwDueTraining row; changes to one mapping normally need the same change in the
            // others.
            if (this.Appointment != null)
                dwData.AppointmentId = this.Appointment.InternalId;
            if (!string.IsNullOrEmpty(this.AppointmentAttendanceName))
                dwData.AppointmentAttendanceName = this.AppointmentAttendanceName;
            if (this.AttendanceType != null)
                dwData.AppointmentAttendanceTypeId = this.AttendanceType.InternalId;
            dwData.AppointmentStart = this.AppointmentStart;
            dwData.AppointmentEnd = this.AppointmentEnd;
            if (!string.IsNullOrEmpty(this.AppointmentRemarks))
                dwData.AppointmentRemarks = this.AppointmentRemarks;
            if (this.AppointmentStatusType != null)
                dwData.AppointmentStatusTypeId = this.AppointmentStatusType.InternalId;
            if (!string.IsNullOrEmpty(this.AppointmentStatusName))
                dwData.AppointmentStatusName = this.AppointmentStatusName;
            if (this.Curriculum != null)
                dwData.CurriculumId = this.Curriculum.InternalId;
            if (!string.IsNullOrEmpty(this.CurriculumName))
                dwData.CurriculumName = this.CurriculumName;
            if (!string.IsNullOrEmpty(this.CurriculumParentFullPath))
                dwData.CurriculumParentFullPath = this.CurriculumParentFullPath;
            if (!string.IsNullOrEmpty(this.NamesOfReferencedCurriculums))
                dwData.NamesOfReferencedCurriculums = this.NamesOfReferencedCurriculums;
            if (this.CurriculumVersion != null)
                dwData.CurriculumVersionId = this.CurriculumVersion.InternalId;
            dwData.CurriculumVersionEffectiveFrom = this.CurriculumVersionEffectiveFrom;
            dwData.CurriculumVersionEffectiveTo = this.CurriculumVersionEffectiveTo;
            if (!string.IsNullOrEmpty(this.CurriculumVersionName))
                dwData.CurriculumVersionName = this.CurriculumVersionName;
            if (this.Employee != null)
                dwData.EmployeeId = this.Employee.InternalId;
            if (this.Employment != null)
                dwData.EmploymentId = this.Employment.InternalId;
            if (!string.IsNullOrEmpty(this.EmploymentPosition))
                dwData.EmploymentPosition = this.EmploymentPosition;
            dwData.HasCurriculumVersion = this.HasCurriculumVersion;
            if (this.HeadPerson != null)
                dwData.HeadPersonId = this.HeadPerson.InternalId;
            if (!string.IsNullOrEmpty(this.HeadPersonFullName))
                dwData.HeadPersonFullName = this.HeadPersonFullName;
            dwData.IsDisabled = this.IsDisabled;
            dwData.LastSuccessfulAttended = this.LastSuccessfulAttended;
            dwData.ManualNextAttendance = this.ManualNextAttendance;
            dwData.NextDue = this.NextDue;
            // Computed against the current date of em at conversion time, like the other
            // overloads.
            dwData.NextDueGapInDays = GetNextDueGapInDays(em);
            if (this.Organisation != null)
                dwData.OrganisationId = this.Organisation.InternalId;
            if (!string.IsNullOrEmpty(this.OrganisationFullPath))
                dwData.OrganisationFullPath = this.OrganisationFullPath;
            if (!string.IsNullOrEmpty(this.OrganisationHeadFullName))
                dwData.OrganisationHeadFullName = this.OrganisationHeadFullName;
            if (this.Person != null) {
                dwData.PersonId = this.Person.InternalId;
                dwData.PersonFirstName = this.Person.FirstName;
                dwData.PersonLastName = this.Person.Name;
            }
            if (!string.IsNullOrEmpty(this.PersonFullName))
                dwData.PersonFullName = this.PersonFullName;
            if (!string.IsNullOrEmpty(this.PersonIDName))
                dwData.PersonIDName = this.PersonIDName;
            if (this.Supervisor != null)
                dwData.SupervisorId = this.Supervisor.InternalId;
            if (!string.IsNullOrEmpty(this.SupervisorFullName))
                dwData.SupervisorFullName = this.SupervisorFullName;
            dwData.ToBeDoneDate = this.ToBeDoneDate;
            dwData.ToBeDoneDateGapInDays = GetToBeDoneDateGapInDays(em);
            if (!string.IsNullOrEmpty(this.TrainerFirstName))
                dwData.TrainerFirstName = this.TrainerFirstName;
            if (!string.IsNullOrEmpty(this.TrainerLastName))
                dwData.TrainerLastName = this.TrainerLastName;
            dwData.Trainers = this.Trainers;
            if (this.Training != null) {
                dwData.TrainingId = this.Training.InternalId;
                dwData.TrainingIDName = this.Training.ID;
                dwData.TrainingTypeName = this.TrainingTypeName;
                if (!string.IsNullOrEmpty(dwData.TrainingTypeName)) {
                    dwData.TrainingTypeId = this.TrainingType.InternalId;
                }
            }
            if (this.TrainingGroup != null) {
                dwData.TrainingGroupId = this.TrainingGroup.InternalId;
                dwData.TrainingGroupName = this.TrainingGroup.Name;
                dwData.TrainingGroupFullPath = this.TrainingGroupFullPath;
            }
            dwData.TrainingSuccessCount = this.TrainingSuccessCount;
            // Same decimal conversion as above, with the same OverflowException for NaN or
            // infinite values.
            dwData.TrainingSuccessPercent = Convert.ToDecimal(this.TrainingSuccessPercent);
            dwData.TrainingTotalCount = this.TrainingTotalCount;
            if (this.TrainingVersion != null) {
                dwData.TrainingVersionId = this.TrainingVersion.InternalId;
                dwData.TrainingVersionTitle = this.TrainingVersionTitle;
                dwData.TrainingVersionName = this.TrainingVersionName;
                dwData.TrainingVersionEffectiveFrom = this.TrainingVersionEffectiveFrom;
                dwData.TrainingVersionEffectiveTo = this.TrainingVersionEffectiveTo;
                dwData.TrainingRegulation = this.TrainingRegulation;
                dwData.AcquiredQualification = this.TrainingVersion.AcquiredQualification;
            }
            // Für dashboord und PCL benötigt
            dwData.RequiredTrainingCount = this.RequiredTrainingCount;
            dwData.SuccessfulTrainingCountToDate = this.SuccessfulTrainingCountToDate;
            // Overwrites the type name set inside the Training block, now without requiring a
            // training.
            dwData.TrainingTypeName = this.TrainingTypeName;
            if (!string.IsNullOrEmpty(dwData.TrainingTypeName)) {
                dwData.TrainingTypeId = this.TrainingType.InternalId;
            }
            dwData.TrainingRegulation = this.TrainingRegulation;
        }

        /// <summary>
        /// Convert class EmployeeTrainingsData to dwLatestSuccessfulTraining.
        /// </summary>
        /// <param name="em">DomainModelEntityManager em</param>
        /// <param name="dwData">dwLatestSuccessfulTraining</param>
        public void ConvertTo(DomainModelEntityManager em, out dwLatestSuccessfulTraining dwData)
        {
            //Der aufrufende Code muß den dataworkspace laden, da er die Verantwortung für das Speichern hat.
            dwData = dwLatestSuccessfulTraining.CreateInMemoryOnly(em);

            // Same mapping into a dwLatestSuccessfulTraining row, except that no TrainingTypeId is
            // written and the regulation is set only at the end.
            if (this.Appointment != null)
                dwData.AppointmentId = this.Appointment.InternalId;
            if (!string.IsNullOrEmpty(this.AppointmentAttendanceName))
                dwData.AppointmentAttendanceName = this.AppointmentAttendanceName;
            if (this.AttendanceType != null)
                dwData.AppointmentAttendanceTypeId = this.AttendanceType.InternalId;
            dwData.AppointmentStart = this.AppointmentStart;
            dwData.AppointmentEnd = this.AppointmentEnd;
            if (!string.IsNullOrEmpty(this.AppointmentRemarks))
                dwData.AppointmentRemarks = this.AppointmentRemarks;
            if (this.AppointmentStatusType != null)
                dwData.AppointmentStatusTypeId = this.AppointmentStatusType.InternalId;
            if (!string.IsNullOrEmpty(this.AppointmentStatusName))
                dwData.AppointmentStatusName = this.AppointmentStatusName;
            if (this.Curriculum != null)
                dwData.CurriculumId = this.Curriculum.InternalId;
            if (!string.IsNullOrEmpty(this.CurriculumName))
                dwData.CurriculumName = this.CurriculumName;
            if (!string.IsNullOrEmpty(this.CurriculumParentFullPath))
                dwData.CurriculumParentFullPath = this.CurriculumParentFullPath;
            if (!string.IsNullOrEmpty(this.NamesOfReferencedCurriculums))
                dwData.NamesOfReferencedCurriculums = this.NamesOfReferencedCurriculums;
            if (this.CurriculumVersion != null)
                dwData.CurriculumVersionId = this.CurriculumVersion.InternalId;
            dwData.CurriculumVersionEffectiveFrom = this.CurriculumVersionEffectiveFrom;
            dwData.CurriculumVersionEffectiveTo = this.CurriculumVersionEffectiveTo;
            if (!string.IsNullOrEmpty(this.CurriculumVersionName))
                dwData.CurriculumVersionName = this.CurriculumVersionName;
            if (this.Employee != null)
                dwData.EmployeeId = this.Employee.InternalId;
            if (this.Employment != null)
                dwData.EmploymentId = this.Employment.InternalId;
            if (!string.IsNullOrEmpty(this.EmploymentPosition))
                dwData.EmploymentPosition = this.EmploymentPosition;
            dwData.HasCurriculumVersion = this.HasCurriculumVersion;
            if (this.HeadPerson != null)
                dwData.HeadPersonId = this.HeadPerson.InternalId;
            if (!string.IsNullOrEmpty(this.HeadPersonFullName))
                dwData.HeadPersonFullName = this.HeadPersonFullName;
            dwData.IsDisabled = this.IsDisabled;
            dwData.LastSuccessfulAttended = this.LastSuccessfulAttended;
            dwData.ManualNextAttendance = this.ManualNextAttendance;
            dwData.NextDue = this.NextDue;
            dwData.NextDueGapInDays = GetNextDueGapInDays(em);
            if (this.Organisation != null)
                dwData.OrganisationId = this.Organisation.InternalId;
            if (!string.IsNullOrEmpty(this.OrganisationFullPath))
                dwData.OrganisationFullPath = this.OrganisationFullPath;
            if (!string.IsNullOrEmpty(this.OrganisationHeadFullName))
                dwData.OrganisationHeadFullName = this.OrganisationHeadFullName;
            if (this.Person != null) {
                dwData.PersonId = this.Person.InternalId;
                dwData.PersonFirstName = this.Person.FirstName;
                dwData.PersonLastName = this.Person.Name;
            }
            if (!string.IsNullOrEmpty(this.PersonFullName))
                dwData.PersonFullName = this.PersonFullName;
            if (!string.IsNullOrEmpty(this.PersonIDName))
                dwData.PersonIDName = this.PersonIDName;
            if (this.Supervisor != null)
                dwData.SupervisorId = this.Supervisor.InternalId;
            if (!string.IsNullOrEmpty(this.SupervisorFullName))
                dwData.SupervisorFullName = this.SupervisorFullName;
            dwData.ToBeDoneDate = this.ToBeDoneDate;
            dwData.ToBeDoneDateGapInDays = GetToBeDoneDateGapInDays(em);
            if (!string.IsNullOrEmpty(this.TrainerFirstName))
                dwData.TrainerFirstName = this.TrainerFirstName;
            if (!string.IsNullOrEmpty(this.TrainerLastName))
                dwData.TrainerLastName = this.TrainerLastName;
            dwData.Trainers = this.Trainers;
            // Only the training id and ID are written here; the type name follows after the
            // version block and the type id is left unset in this overload.
            if (this.Training != null) {
                dwData.TrainingId = this.Training.InternalId;
                dwData.TrainingIDName = this.Training.ID;
            }
            if (this.TrainingGroup != null) {
                dwData.TrainingGroupId = this.TrainingGroup.InternalId;
                dwData.TrainingGroupName = this.TrainingGroup.Name;
                dwData.TrainingGroupFullPath = this.TrainingGroupFullPath;
            }
            dwData.TrainingSuccessCount = this.TrainingSuccessCount;
            dwData.TrainingSuccessPercent = Convert.ToDecimal(this.TrainingSuccessPercent);
            dwData.TrainingTotalCount = this.TrainingTotalCount;
            if (this.TrainingVersion != null) {
                dwData.TrainingVersionId = this.TrainingVersion.InternalId;
                dwData.TrainingVersionTitle = this.TrainingVersionTitle;
                dwData.TrainingVersionName = this.TrainingVersionName;
                dwData.TrainingVersionEffectiveFrom = this.TrainingVersionEffectiveFrom;
                dwData.TrainingVersionEffectiveTo = this.TrainingVersionEffectiveTo;
                // Unlike the two other overloads, TrainingRegulation is not set inside this block.
                dwData.AcquiredQualification = this.TrainingVersion.AcquiredQualification;
            }
            // Für dashboord und PCL benötigt
            dwData.RequiredTrainingCount = this.RequiredTrainingCount;
            dwData.SuccessfulTrainingCountToDate = this.SuccessfulTrainingCountToDate;
            // The type name is written without its id, so this row carries the name alone.
            dwData.TrainingTypeName = this.TrainingTypeName;
            // The regulation is written regardless of whether a training version is present.
            dwData.TrainingRegulation = this.TrainingRegulation;
        }

        /// <summary>
        /// Return the requested entity of type T for filtering of entities employee trainings by deputy state.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns>Entity of Type T</returns>
        public T GetFilteringData<T>() where T : Entity
        {
            // Checks run in the order Organisation, Person, TrainingGroup, Training,
            // TrainingVersion; each needs an exact type match and a referenced entity that is not
            // the null entity.
            if (typeof(Organisation) == typeof(T) && !Organisation.IsNullEntity(this.Organisation)) 
                return this.Organisation as T;

            if (typeof(Person) == typeof(T) && !Person.IsNullEntity(this.Person)) 
                    return this.Person as T;

            if (typeof(TrainingGroup) == typeof(T) && !TrainingGroup.IsNullEntity(this.TrainingGroup)) 
                    return this.TrainingGroup as T;
            
            if (typeof(Training) == typeof(T) && !Training.IsNullEntity(this.Training)) 
                    return this.Training as T;

            if (typeof(TrainingVersion) == typeof(T) && !TrainingVersion.IsNullEntity(this.TrainingVersion)) 
                    return this.TrainingVersion as T;
            
            // Reached for any other T, and also for a supported T whose entity is missing or the
            // null entity, so callers must be ready for NotSupportedException in both cases.
            throw new NotSupportedException();
        }
        #endregion public methods

        #region private fields
        /// <summary>
        /// These initializers run before the constructor body even though they are declared last,
        /// so both ids start as Guid.Empty.
        /// </summary>
        private Guid m_EmployeeId = Guid.Empty;
        private Guid m_PersonId = Guid.Empty;
        /// <summary>
        /// EmptyDate here is what makes AppointmentStart and AppointmentEnd fall back to the
        /// appointment on first read.
        /// </summary>
        private DateTime m_AppointmentStart = DordaDor.Core.Defines.EmptyDate;
        private DateTime m_AppointmentEnd = DordaDor.Core.Defines.EmptyDate;
        /// <summary>
        /// An empty start value makes AppointmentRemarks search the appointment's employee
        /// relations on first read.
        /// </summary>
        private string m_AppointmentRemarks = string.Empty;
        #endregion private fields

    }
}
