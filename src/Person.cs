/*
 * Person is a party entity held in the shared Parties entity set. Every stored property reads and
 * writes through the static PropertyMetadata descriptors, and two navigation interceptors cut
 * related lists down to active rows. Static factories build internal employees or external
 * trainers, and the longer overloads also create a linked Employee, a party role and organisation
 * membership. Employment and supervisor methods compare Employment rows against
 * SysConfig.GetCurrentDate and reset the cached VersionableEmployment before reading it.
 * Permission checks use the organisation found from the current trainee employment, while Delete,
 * BeforeSave and the audit overrides guard and log each save.
 */
namespace DomainModel
{
    using System;
    using System.Linq;
    using System.Collections.Generic;

    using IdeaBlade.Core;
    using IdeaBlade.EntityModel;
    using System.Linq.Expressions;

    using System.Runtime.Serialization;
    using System.ComponentModel.DataAnnotations;
    using IdeaBlade.Validation;
    using System.ComponentModel;

    using DomainModel.Resources;

    using DordaDor.Core;
    using DordaDor.Core.Permission;
    using DordaDor.SkillCon;
    using ValidationException = DordaDor.SkillCon.ValidationException;

    using DomainModel.Commands;
    using DomainModel.Security;
    using DomainModel.Versioning;

    using DomainModelAuditTrail;
    using DomainModelControlledDocuments;

    using DordaDor.Core.MessageQueue;

    /// <summary>
    /// IsReference = true makes serialisation keep object identity, so a person reached twice in
    /// one graph, for example as an employee and as a supervisor, comes back as one instance.
    /// </summary>
    [DataContract(IsReference = true), DataSourceKeyName("DataModelSkillConContext")]
    [DefaultEntitySetName("DataModelSkillConContext.Parties")]
    public class Person : Party, IPermissable
    {
        /// <summary>
        /// Turns a lambda such as p =&gt; p.FirstName into the property path text that the audit
        /// code below uses to key each detail and foreign-key change.
        /// </summary>
        public static string PathFor(Expression<Func<Person, object>> expr)
        {
            return PropertyPath.For<Person>(expr);
        }

        #region Person Public Enums
        /// <summary>
        /// Values are persisted as integers in PersonType, so InternalEmployee is 0,
        /// ExternalTrainer 1 and Undefined 99; reordering the first two members would change what
        /// stored rows mean.
        /// </summary>
        public enum OrganisationPersonType { InternalEmployee, ExternalTrainer, Undefined = 99 };
        #endregion


        #region Person Property Metadata Accessor Class

        /// <summary>
        /// Static descriptors for each mapped column and relation; every accessor below delegates
        /// to one of these, and the navigation entries carry relation names such as
        /// FK_Employment_Person.
        /// </summary>
        public new class PropertyMetadata : Party.PropertyMetadata
        {
            public static readonly DataEntityProperty<Person, string> FirstName = new DataEntityProperty<Person, string>("FirstName", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<Person, bool> IsMale = new DataEntityProperty<Person, bool>("IsMale", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<Person, string> Alias = new DataEntityProperty<Person, string>("Alias", true, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// SalutationId, TitleId and EmployeeId pass the name of a scalar navigation declared
            /// further down (Salutation, Title, Employee), where the other data entries pass null.
            /// </summary>
            public static readonly DataEntityProperty<Person, Guid?> SalutationId = new DataEntityProperty<Person, Guid?>("SalutationId", true, false, ConcurrencyStrategy.None, false, "Salutation", true);
            public static readonly DataEntityProperty<Person, Guid?> TitleId = new DataEntityProperty<Person, Guid?>("TitleId", true, false, ConcurrencyStrategy.None, false, "Title", true);
            public static readonly DataEntityProperty<Person, DateTime?> DOB = new DataEntityProperty<Person, DateTime?>("DOB", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<Person, string> Notes = new DataEntityProperty<Person, string>("Notes", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<Person, Guid?> EmployeeId = new DataEntityProperty<Person, Guid?>("EmployeeId", true, false, ConcurrencyStrategy.None, false, "Employee", true);
            public static readonly DataEntityProperty<Person, int> PersonType = new DataEntityProperty<Person, int>("PersonType", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<Person, bool> IsEmployee = new DataEntityProperty<Person, bool>("IsEmployee", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<Person, Guid?> InitialEmploymentId = new DataEntityProperty<Person, Guid?>("InitialEmploymentId", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<Person, DateTime?> InitialEmploymentStart = new DataEntityProperty<Person, DateTime?>("InitialEmploymentStart", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<Person, Guid?> LastSupervisorChangedEmploymentId = new DataEntityProperty<Person, Guid?>("LastSupervisorChangedEmploymentId", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<Person, DateTime?> LastSupervisorChangedOn = new DataEntityProperty<Person, DateTime?>("LastSupervisorChangedOn", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly NavigationListEntityProperty<Person, Appointment> Appointment = new NavigationListEntityProperty<Person, Appointment>("Appointment", true, "FK_Appointment_ResponsiblePerson", QueryDirection.ToRole1, false, true);
            public static readonly NavigationListEntityProperty<Person, AppUserPerson> AppUserPerson = new NavigationListEntityProperty<Person, AppUserPerson>("AppUserPerson", true, "FK_AppUserPerson_Person", QueryDirection.ToRole1, false, true);
            public static readonly NavigationScalarEntityProperty<Person, BaseDefinition> Salutation = new NavigationScalarEntityProperty<Person, BaseDefinition>("Salutation", true, "FK_Person_Salutation", QueryDirection.ToRole2, true);
            public static readonly NavigationScalarEntityProperty<Person, BaseDefinition> Title = new NavigationScalarEntityProperty<Person, BaseDefinition>("Title", true, "FK_Person_Title", QueryDirection.ToRole2, true);
            public static readonly NavigationScalarEntityProperty<Person, Employee> Employee = new NavigationScalarEntityProperty<Person, Employee>("Employee", true, "FK_Person_Employee", QueryDirection.ToRole2, true);
            /// <summary>
            /// Employments and EmploymentSupervisor hold the same Employment type over two
            /// different relations, FK_Employment_Person and FK_Employment_Supervisor, so they are
            /// separate lists.
            /// </summary>
            public static readonly NavigationListEntityProperty<Person, Employment> Employments = new NavigationListEntityProperty<Person, Employment>("Employments", true, "FK_Employment_Person", QueryDirection.ToRole1, false, true);
            public static readonly NavigationListEntityProperty<Person, Employment> EmploymentSupervisor = new NavigationListEntityProperty<Person, Employment>("EmploymentSupervisor", true, "FK_Employment_Supervisor", QueryDirection.ToRole1, false, true);
            public static readonly NavigationListEntityProperty<Person, Organisation> HeadsOrganisation = new NavigationListEntityProperty<Person, Organisation>("HeadsOrganisation", true, "FK_Organisation_HeadPerson", QueryDirection.ToRole1, false, true);
            public static readonly NavigationListEntityProperty<Person, RelAppointmentTrainer> RelAppointmentTrainers = new NavigationListEntityProperty<Person, RelAppointmentTrainer>("RelAppointmentTrainers", true, "FK_RelAppointmentTrainers_Person", QueryDirection.ToRole1, false, true);
        }
        #endregion Person Property Metadata Accessor Class

        #region Nested Classes

        /// <summary>
        /// String constants matching the property names, added to the inherited Party names, so
        /// callers can refer to a column or navigation without writing a literal.
        /// </summary>
        public class EntityPropertyNames : Party.EntityPropertyNames
        {
            public const string FirstName = "FirstName";
            public const string IsMale = "IsMale";
            public const string Alias = "Alias";
            public const string SalutationId = "SalutationId";
            public const string TitleId = "TitleId";
            public const string DOB = "DOB";
            public const string Notes = "Notes";
            public const string EmployeeId = "EmployeeId";
            public const string PersonType = "PersonType";
            public const string IsEmployee = "IsEmployee";
            public const string InitialEmploymentId = "InitialEmploymentId";
            public const string InitialEmploymentStart = "InitialEmploymentStart";
            public const string LastSupervisorChangedEmploymentId = "LastSupervisorChangedEmploymentId";
            public const string LastSupervisorChangedOn = "LastSupervisorChangedOn";
            public const string Appointment = "Appointment";
            public const string AppUserPerson = "AppUserPerson";
            public const string Salutation = "Salutation";
            public const string Title = "Title";
            public const string Employee = "Employee";
            public const string Employments = "Employments";
            public const string EmploymentSupervisor = "EmploymentSupervisor";
            public const string HeadsOrganisation = "HeadsOrganisation";
            public const string RelAppointmentTrainers = "RelAppointmentTrainers";
        }
        #endregion Nested Classes


        #region Person Property Accessors

        #region FirstName

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true), Display(Name = "FirstName", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 50, IsRequired = false, ErrorMessageResourceName = "Person_FirstName")]
        public string FirstName
        {
            // Every getter and setter goes through a PropertyMetadata descriptor, which is what
            // lets interceptors such as BeforeSetDOB and AfterGetEmployments run on each access.
            get { return PropertyMetadata.FirstName.GetValue(this); }
            set { PropertyMetadata.FirstName.SetValue(this, value); }
        }
        #endregion FirstName

        #region IsMale

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true), Display(Name = "IsMale", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "Person_IsMale")]
        public bool IsMale
        {
            get { return PropertyMetadata.IsMale.GetValue(this); }
            set { PropertyMetadata.IsMale.SetValue(this, value); }
        }
        #endregion IsMale

        #region Alias

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true), Display(Name = "Alias", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 15, IsRequired = false, ErrorMessageResourceName = "Person_Alias")]
        public string Alias
        {
            get { return PropertyMetadata.Alias.GetValue(this); }
            set { PropertyMetadata.Alias.SetValue(this, value); }
        }
        #endregion Alias

        #region Salutation Id

        [DataMember]
        [Bindable(false)]
        [Editable(true), Display(Name = "SalutationId", AutoGenerateField = false)]
        public Guid? SalutationId
        {
            get { return PropertyMetadata.SalutationId.GetValue(this); }
            set { PropertyMetadata.SalutationId.SetValue(this, value); }
        }
        #endregion Salutation Id

        #region Title ID

        [DataMember]
        [Bindable(false)]
        [Editable(true), Display(Name = "TitleId", AutoGenerateField = false)]
        public Guid? TitleId
        {
            get { return PropertyMetadata.TitleId.GetValue(this); }
            set { PropertyMetadata.TitleId.SetValue(this, value); }
        }
        #endregion Title ID

        #region DOB

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true), Display(Name = "DOB", AutoGenerateField = true)]
        public DateTime? DOB
        {
            get { return PropertyMetadata.DOB.GetValue(this); }
            set { PropertyMetadata.DOB.SetValue(this, value); }
        }
        #endregion DOB

        #region Notes

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true), Display(Name = "Notes", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 1000, IsRequired = false, ErrorMessageResourceName = "Person_Notes")]
        public string Notes
        {
            get { return PropertyMetadata.Notes.GetValue(this); }
            set { PropertyMetadata.Notes.SetValue(this, value); }
        }
        #endregion Notes

        #region EmployeeId

        [DataMember]
        [Bindable(false)]
        [Editable(true), Display(Name = "EmployeeId", AutoGenerateField = false)]
        public Guid? EmployeeId
        {
            get { return PropertyMetadata.EmployeeId.GetValue(this); }
            set { PropertyMetadata.EmployeeId.SetValue(this, value); }
        }
        #endregion

        #region PersonType
        /// <summary>
        /// Holds an OrganisationPersonType value as int; CanSaveChanges, BeforeSave, OnLogAction
        /// and AddLogDetail all compare it against InternalEmployee or ExternalTrainer.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true), Display(Name = "PersonType", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "Person_PersonType")]
        public int PersonType
        {
            get { return PropertyMetadata.PersonType.GetValue(this); }
            set { PropertyMetadata.PersonType.SetValue(this, value); }
        }
        #endregion PersonType

        #region IsEmployee

        /// <summary>
        /// Create sets this true and the trainer factory false; BeforeSave runs its duplicate-ID
        /// query only when it is true together with an internal-employee PersonType.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true), Display(Name = "IsEmployee", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "Person_IsEmployee")]
        public bool IsEmployee
        {
            get { return PropertyMetadata.IsEmployee.GetValue(this); }
            set { PropertyMetadata.IsEmployee.SetValue(this, value); }
        }
        #endregion

        #region Initial Employment ID
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true), Display(Name = "InitialEmploymentId", AutoGenerateField = true)]
        public Guid? InitialEmploymentId
        {
            get { return PropertyMetadata.InitialEmploymentId.GetValue(this); }
            set { PropertyMetadata.InitialEmploymentId.SetValue(this, value); }
        }
        #endregion Initial Employment ID

        #region Initial Employment Start
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true), Display(Name = "InitialEmploymentStart", AutoGenerateField = true)]
        public DateTime? InitialEmploymentStart
        {
            get { return PropertyMetadata.InitialEmploymentStart.GetValue(this); }
            set { PropertyMetadata.InitialEmploymentStart.SetValue(this, value); }
        }
        #endregion

        #region Last Supervisor Changed EmploymentId
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true), Display(Name = "LastSupervisorChangedEmploymentId", AutoGenerateField = true)]
        public Guid? LastSupervisorChangedEmploymentId
        {
            get { return PropertyMetadata.LastSupervisorChangedEmploymentId.GetValue(this); }
            set { PropertyMetadata.LastSupervisorChangedEmploymentId.SetValue(this, value); }
        }
        #endregion Last Supervisor Changed EmploymentId

        #region Last Supervisor Changed On
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true), Display(Name = "LastSupervisorChangedOn", AutoGenerateField = true)]
        public DateTime? LastSupervisorChangedOn
        {
            get { return PropertyMetadata.LastSupervisorChangedOn.GetValue(this); }
            set { PropertyMetadata.LastSupervisorChangedOn.SetValue(this, value); }
        }
        #endregion Last Supervisor Changed On

        #region Collection Navigations

        #region Appointment
        /// <summary>
        /// Collection navigations expose only a getter, so callers change membership through the
        /// returned list or the related entity rather than by assigning a new list.
        /// </summary>
        [DataMember]
        [Bindable(false)]
        [Display(Name = "Appointment", AutoGenerateField = false)]
        public RelatedEntityList<Appointment> Appointment
        {
            get { return PropertyMetadata.Appointment.GetValue(this); }
        }
        #endregion Appointment

        #region AppUserPerson
        [DataMember]
        [Bindable(false)]
        [Display(Name = "AppUserPerson", AutoGenerateField = false)]
        public RelatedEntityList<AppUserPerson> AppUserPerson
        {
            get { return PropertyMetadata.AppUserPerson.GetValue(this); }
        }
        #endregion AppUserPerson
        #endregion Collection Navigations

        #region Scalar Navigations

        #region Salutation
        [DataMember]
        [Bindable(false)]
        [Display(Name = "Salutation", AutoGenerateField = false)]
        public BaseDefinition Salutation
        {
            get { return PropertyMetadata.Salutation.GetValue(this); }
            set { PropertyMetadata.Salutation.SetValue(this, value); }
        }
        #endregion Salutation

        #region Title
        [DataMember]
        [Bindable(false)]
        [Display(Name = "Title", AutoGenerateField = false)]
        public BaseDefinition Title
        {
            get { return PropertyMetadata.Title.GetValue(this); }
            set { PropertyMetadata.Title.SetValue(this, value); }
        }
        #endregion Title

        #region Employee
        [DataMember]
        [Bindable(false)]
        [Display(Name = "Employee", AutoGenerateField = false)]
        public Employee Employee
        {
            get { return PropertyMetadata.Employee.GetValue(this); }
            set { PropertyMetadata.Employee.SetValue(this, value); }
        }
        #endregion Employee

        #region Employments
        /// <summary>
        /// Reads pass through AfterGetEmployments, which swaps in a list of the active rows only,
        /// so GetCurrentEmployeeEmployment() and Delete see active employments alone.
        /// </summary>
        [DataMember]
        [Bindable(false)]
        [Display(Name = "Employments", AutoGenerateField = false)]
        public RelatedEntityList<Employment> Employments
        {
            get { return PropertyMetadata.Employments.GetValue(this); }
        }
        #endregion Employments

        #region EmploymentSupervisor
        [DataMember]
        [Bindable(false)]
        [Display(Name = "EmploymentSupervisor", AutoGenerateField = false)]
        public RelatedEntityList<Employment> EmploymentSupervisor
        {
            get { return PropertyMetadata.EmploymentSupervisor.GetValue(this); }
        }
        #endregion EmploymentSupervisor

        #region HeadsOrganisation
        [DataMember]
        [Bindable(false)]
        [Display(Name = "HeadsOrganisation", AutoGenerateField = false)]
        public RelatedEntityList<Organisation> HeadsOrganisation
        {
            get { return PropertyMetadata.HeadsOrganisation.GetValue(this); }
        }
        #endregion HeadsOrganisation

        #region RelAppointmentTrainers
        /// <summary>
        /// Reads pass through AfterGetRelAppointmentTrainers, so inactive rows never appear in this
        /// list.
        /// </summary>
        [DataMember]
        [Bindable(false)]
        [Display(Name = "RelAppointmentTrainers", AutoGenerateField = false)]
        public RelatedEntityList<RelAppointmentTrainer> RelAppointmentTrainers
        {
            get { return PropertyMetadata.RelAppointmentTrainers.GetValue(this); }
        }
        #endregion RelAppointmentTrainers

        #endregion Scalar Navigations
        #endregion Person Property Accessors


        #region Person Extended Properties

        #region Age
        /// <summary>
        /// Returns 0 rather than failing when DOB is null, equals the empty-date sentinel, or lies
        /// in the future; otherwise the whole years computed by GetAge.
        /// </summary>
        public int Age
        {
            get
            {
                if (DOB == null)
                    return 0;
                DateTime dateOfBirth = DOB.Value;
                if (Defines.IsEmptyDate(dateOfBirth))
                    return 0;
                int age = GetAge(dateOfBirth);
                if (age < 0)
                    return 0;
                return age;
            }
        }
        #endregion Age

        #region FullName

        /// <summary>
        /// Always contains the comma: Name set with FirstName empty gives the name followed by ",
        /// ", and both empty give just ", ". ToString and the supervision error message build on
        /// this text.
        /// </summary>
        public string FullName
        {
            get
            {
                return string.Format("{0}, {1}", string.IsNullOrEmpty(Name) ? "" : Name
                    , string.IsNullOrEmpty(FirstName) ? "" : FirstName
                    );
            }
        }
        #endregion FullName


        #region Position
        /// <summary>
        /// Created on first read and kept for the entity's life; AddEmployment, RemoveSupervisor
        /// and SetSupervisor call Reset so that Currents and CurrentEmployment reflect employments
        /// added or removed since the last read.
        /// </summary>
        public VersionableEmployment<Employment> VersionableEmployment
        {
            get
            {
                if (m_VersionableEmployment == null)
                    m_VersionableEmployment = new VersionableEmployment<Employment>(this);
                return m_VersionableEmployment;
            }
        }
        private VersionableEmployment<Employment> m_VersionableEmployment;
        #endregion Position
        #endregion Extended Properties


        #region Person Constructors

        /// <summary>
        /// When the new instance already has a manager, the organisation of its current active
        /// trainee employment is queried and cached; without a manager the cache stays null until
        /// Organisation is first read.
        /// </summary>
        public Person()
        {
            var dm = this.EntityAspect.EntityManager;
            if (dm != null)
            {
                var e = GetCurrentEmployeeEmployment(dm);
                if (e != null)
                {
                    m_Organisation = e.Organisation;
                }
            }
        }
        #endregion Person Constructors


        #region Person Creation Methods
        /// <summary>
        /// Same value as the Employee navigation; Delete reads it to find the linked employee
        /// record to remove.
        /// </summary>
        public Employee AsSkillConEmployee { get { return this.Employee; } }

        private Organisation m_Organisation = null;
        /// <summary>
        /// Filled from the current trainee employment on the first successful lookup and then kept:
        /// a null result is not cached, so each read retries, but once found the value is not
        /// refreshed when employments change later.
        /// </summary>
        public Organisation Organisation {
            get
            {
                if (m_Organisation == null)
                {
                    var e = GetCurrentEmployeeEmployment();
                    if (e != null)
                    {
                        m_Organisation = e.Organisation;
                    }
                }
                return m_Organisation;
            }
        }

        /// <summary>
        /// Builds an internal employee with a fresh InternalId, active status and optional
        /// salutation and title, each passed through BaseEntity.ResolveEntity with manager before
        /// assignment; no Employee record is linked by this overload.
        /// </summary>
        public static Person Create
            (EntityManager manager, bool isMale, Salutation salutation, Title title)
        {
            Person person = manager.CreateEntity<Person>();
            person.InternalId = Guid.NewGuid();
            person.IsMale = isMale;
            if (salutation != null)
                person.Salutation = BaseEntity.ResolveEntity<Salutation>(salutation, manager);
            if (title != null)
                person.Title = BaseEntity.ResolveEntity<Title>(title, manager);

            // PartyType takes the runtime class name, here Person, alongside the integer
            // PersonType and the IsEmployee flag that together mark an internal employee.
            person.PartyType = person.GetType().Name;
            person.PersonType = (int)OrganisationPersonType.InternalEmployee;
            person.IsEmployee = true;
            person.Status = (int)EntityStatus.Active;

            // Added to the manager only after every field is set, so the entity enters the manager
            // already populated.
            person.EntityAspect.AddToManager();
            return person;
        }

        /// <summary>
        /// Same as the four-argument Create but also stores dob; the argument is non-nullable, so
        /// DOB is always set and passes the BeforeSetDOB check on assignment, which refuses a
        /// future date.
        /// </summary>
        public static Person Create(EntityManager manager, bool isMale, Salutation salutation, Title title, DateTime dob)
        {
            Person person = manager.CreateEntity<Person>();
            person.InternalId = Guid.NewGuid();
            person.IsMale = isMale;
            if (salutation != null)
                person.Salutation = BaseEntity.ResolveEntity<Salutation>(salutation, manager);
            if (title != null)
                person.Title = BaseEntity.ResolveEntity<Title>(title, manager);

            person.DOB = dob;

            person.PartyType = person.GetType().Name;
            person.PersonType = (int)OrganisationPersonType.InternalEmployee;
            person.IsEmployee = true;
            person.Status = (int)EntityStatus.Active;

            person.EntityAspect.AddToManager();
            return person;
        }

        /// <summary>
        /// The Employee link is made after AddToManager and reads the person's DOB, IsMale and
        /// Title.Name set above, so the Title navigation has to return an entity; the returned
        /// Employee is then assigned to the Employee navigation.
        /// </summary>
        public static Person Create(EntityManager manager, bool isMale, Salutation salutation, Title title, DateTime dob, TimeRange effectivity)
        {
            Person person = manager.CreateEntity<Person>();
            person.InternalId = Guid.NewGuid();
            person.IsMale = isMale;
            if (salutation != null)
                person.Salutation = BaseEntity.ResolveEntity<Salutation>(salutation, manager);
            if (title != null)
                person.Title = BaseEntity.ResolveEntity<Title>(title, manager);

            person.DOB = dob;

            person.PartyType = person.GetType().Name;
            person.PersonType = (int)OrganisationPersonType.InternalEmployee;
            person.IsEmployee = true;
            person.Status = (int)EntityStatus.Active;

            person.EntityAspect.AddToManager();

            Employee employee = CreateLinkToEmployee(manager, person, effectivity);
            person.Employee = employee;
            return person;
        }

        /// <summary>
        /// Like the previous overload but also places the person in orgDept: the organisation is
        /// resolved against manager and passed to the organisation-aware CreateLinkToEmployee,
        /// which adds membership with the trainee role.
        /// </summary>
        public static Person Create(EntityManager manager, bool isMale, Salutation salutation, Title title, DateTime dob
                        , Organisation orgDept, TimeRange effectivity)
        {
            Person person = manager.CreateEntity<Person>();
            person.InternalId = Guid.NewGuid();
            person.IsMale = isMale;
            if (salutation != null)
                person.Salutation = BaseEntity.ResolveEntity<Salutation>(salutation, manager);
            if (title != null)
                person.Title = BaseEntity.ResolveEntity<Title>(title, manager);

            person.DOB = dob;

            person.PartyType = person.GetType().Name;
            person.PersonType = (int)OrganisationPersonType.InternalEmployee;
            person.IsEmployee = true;
            person.Status = (int)EntityStatus.Active;

            person.EntityAspect.AddToManager();

            Organisation org = BaseEntity.ResolveEntity<Organisation>(orgDept, manager);
            Employee employee = CreateLinkToEmployee(manager, org, person, effectivity);
            person.Employee = employee;
            return person;
        }

        /// <summary>
        /// Public entry for an external trainer with identifying fields; null or empty strings are
        /// left unset by CreateTrainerInternal rather than stored.
        /// </summary>
        public static Person CreateTrainer(EntityManager manager, string id, string firstName
                    , string lastName, bool isMale, string alias, Salutation salutation
                    , Title title, DateTime dob, Organisation orgDept, TimeRange effectivity)
        {
            return CreateTrainerInternal(manager, id, firstName, lastName, isMale, alias
                                        , salutation, title, dob, orgDept, effectivity);
        }

        /// <summary>
        /// Trainer without ID, names or alias: passing String.Empty makes CreateTrainerInternal
        /// skip those assignments, so they keep their defaults.
        /// </summary>
        public static Person CreateTrainer(EntityManager manager
                    , bool isMale, Salutation salutation, Title title, DateTime dob
                    , Organisation orgDept, TimeRange effectivity)
        {
            return CreateTrainerInternal(manager, String.Empty, String.Empty, String.Empty, isMale, String.Empty
                                        , salutation, title, dob, orgDept, effectivity);
        }

        /// <summary>
        /// Shared trainer builder: PersonType ExternalTrainer and IsEmployee false set it apart
        /// from Create, and CreateLinkToEmployeeTrainer gives the trainer role in orgDept instead
        /// of the trainee role.
        /// </summary>
        private static Person CreateTrainerInternal(EntityManager manager, string id, string firstName
                    , string lastName, bool isMale, string alias, Salutation salutation
                    , Title title, DateTime dob, Organisation orgDept, TimeRange effectivity)
        {
            Person person = manager.CreateEntity<Person>();
            person.InternalId = Guid.NewGuid();
            if (!String.IsNullOrEmpty(id)) person.ID = id;
            if (!String.IsNullOrEmpty(firstName)) person.FirstName = firstName;
            if (!String.IsNullOrEmpty(lastName)) person.Name = lastName;

            person.IsMale = isMale;
            if (!String.IsNullOrEmpty(alias)) person.Alias = alias;

            if (salutation != null)
                person.Salutation = BaseEntity.ResolveEntity<Salutation>(salutation, manager);
            if (title != null)
                person.Title = BaseEntity.ResolveEntity<Title>(title, manager);
            person.DOB = dob;
            person.PartyType = person.GetType().Name;
            person.PersonType = (int)OrganisationPersonType.ExternalTrainer;
            person.IsEmployee = false;
            person.Status = (int)EntityStatus.Active;

            person.EntityAspect.AddToManager();

            Organisation org = BaseEntity.ResolveEntity<Organisation>(orgDept, manager);
            Employee employee = CreateLinkToEmployeeTrainer(manager, org, person, effectivity);
            person.Employee = employee;
            return person;
        }

        /// <summary>
        /// Builds EmployeeData from the person's already-set fields, creates the Employee, adds the
        /// trainee role over effectivity, enrols the person in the department with that role and
        /// attaches the Employee to the new party role as trainee.
        /// </summary>
        private static Employee CreateLinkToEmployee
                (EntityManager manager, Organisation orgDept
                , Person person, TimeRange effectivity)
        {
            EmployeeData employeedata = new EmployeeData();
            // Casting a null DateTime? throws InvalidOperationException; each caller sets DOB from
            // a non-nullable argument before this runs.
            employeedata.DOB = (DateTime)person.DOB;
            employeedata.EngagementDate = effectivity.Start;
            employeedata.RetirementDate = effectivity.End;
            employeedata.Sex = person.IsMale;
            employeedata.Title = person.Title.Name;

            Employee employee = Employee.Create(manager, employeedata);
            employee.PersonType = (int)OrganisationPersonType.InternalEmployee;
            // Employee and Person share the same InternalId, which is what ties the two records
            // together by key.
            employee.InternalId = person.InternalId;

            RoleTrainee role = RoleTrainee.GetTraineeRole(manager);

            Person newPerson = BaseEntity.ResolveEntity<Person>(person, manager);
            PartyRole partyRole = newPerson.AddRole(role, effectivity);

            Organisation dept = BaseEntity.ResolveEntity<Organisation>(orgDept, manager);
            dept.AddPerson(newPerson, role, effectivity);
            partyRole.AddEmployeeAsTrainee(employee);

            return employee;
        }

        /// <summary>
        /// Variant without an organisation: the trainee role and the Employee link are made, but no
        /// organisation membership is added.
        /// </summary>
        private static Employee CreateLinkToEmployee
                    (EntityManager manager, Person person, TimeRange effectivity)
        {
            EmployeeData employeedata = new EmployeeData();
            employeedata.DOB = (DateTime)person.DOB;
            employeedata.EngagementDate = effectivity.Start;
            employeedata.RetirementDate = effectivity.End;
            employeedata.Sex = person.IsMale;
            employeedata.Title = person.Title.Name;

            Employee employee = Employee.Create(manager, employeedata);
            employee.PersonType = (int)OrganisationPersonType.InternalEmployee;
            employee.InternalId = person.InternalId;

            RoleTrainee role = RoleTrainee.GetTraineeRole(manager);

            PartyRole partyRole = person.AddRole(role, effectivity);

            partyRole.AddEmployeeAsTrainee(employee);

            return employee;
        }
        /// <summary>
        /// The Employee is built the same way and the trainer role is added and used for membership
        /// in orgDept, which the caller has already resolved; no AddEmployeeAsTrainee call is made
        /// here, so the Employee is not attached to the party role.
        /// </summary>
        private static Employee CreateLinkToEmployeeTrainer
                        (EntityManager manager, Organisation orgDept
                        , Person person, TimeRange effectivity)
        {
            EmployeeData employeedata = new EmployeeData();
            employeedata.DOB = (DateTime)person.DOB;
            employeedata.EngagementDate = effectivity.Start;
            employeedata.RetirementDate = effectivity.End;
            employeedata.Sex = person.IsMale;
            employeedata.Title = person.Title.Name;

            Employee employee = Employee.Create(manager, employeedata);
            employee.PersonType = (int)OrganisationPersonType.InternalEmployee;
            employee.InternalId = person.InternalId;

            RoleTrainer role = RoleTrainer.GetTrainerRole(manager);

            PartyRole partyRole = person.AddRole(role, effectivity);

            orgDept.AddPerson(person, role, effectivity);

            return employee;
        }
        #endregion Creation Methods


        #region Person Employment and Supervisor Methods

        /// <summary>
        /// Refuses a second party role for the same supervisor role, comparing with BaseRole.Equals
        /// and appending role.Name to the message; with no roles yet the check is skipped and the
        /// base AddRole runs.
        /// </summary>
        public PartyRole AddRole(RoleSupervisor role, TimeRange effectivity)
        {
            IEnumerable<PartyRole> pr;
            if (PartyRoles != null && PartyRoles.Count > 0)
            {
                pr = from m
                     in PartyRoles
                     where m.BaseRole.Equals(role)
                     select m;

                if (pr.FirstOrDefault() != null)
                {
                    throw new ValidationException(ErrorMessages.SE_PersonHasBeenAssignedToRole + role.Name);
                }
            }

            return base.AddRole(role, effectivity);
        }

        /// <summary>
        /// Typed for RoleSupervisor to sit beside the AddRole overload above; it only forwards to
        /// the base lookup.
        /// </summary>
        public new PartyRole GetRole(RoleSupervisor role)
        { return base.GetRole(role); }

        public Employment AddEmployment(Organisation org, RoleInOrganisation role, TimeRange effective)
        {
            // Reset comes first so the duplicate check below works on the present employments
            // rather than a view cached before recent changes.
            VersionableEmployment.Reset();

            // A duplicate is a current employment with the same role and organisation, compared by
            // reference, whose start and end fall on the same calendar days as effective; times of
            // day are ignored, so a range starting at 09:00 matches one starting at midnight that
            // day.
            Employment e = VersionableEmployment.Currents
                           .Where(em => (object)em.RoleInOrganisation == (object)role)
                           .Where(em => (object)em.Organisation == (object)org)
                           .Where(em =>
                               (em.EffectiveFrom.Date.Equals(effective.Start.Date)
                                && em.EffectiveTo.Date.Equals(effective.End.Date)))
                           .FirstOrDefault();

            if (e != null)
            {
                throw new ValidationException(
                    string.Format(ErrorMessages.SE_Person0IsAlreadyEmployedWithRole1,
                    e.Person.Name, role.Name));
            }

            e = Employment.Create(this.EntityAspect.EntityManager, org, this, role, effective);
            // An expired person gets the maximum expiry date
            DateTime expiry = this.GetExpiry();
            // DateTime.Today is midnight, so an expiry at or before today's midnight counts as
            // expired, while one later today does not.
            if (expiry <= DateTime.Today)
            {
                this.ExpiryDate = Defines.MaxDate;
            }

            return e;
        }

        /// <summary>
        /// Collects the trainees of every organisation this person heads, in organisation order;
        /// someone who is a trainee in two headed organisations appears twice, and heading none
        /// gives an empty list.
        /// </summary>
        public IList<Person> GetHeadedPersons()
        {
            IList<Person> subords = new List<Person>();

            if (HeadsOrganisation.FirstOrDefault() != null)
            {
                foreach (Organisation org in HeadsOrganisation)
                {
                    IList<Person> orgSubords = org.GetAllTrainees();
                    subords = subords.Concat(orgSubords).ToList();
                }
            }

            return subords;
        }

        /// <summary>
        /// Supervisor employment over the given range; the duplicate rule of AddEmployment applies
        /// unchanged.
        /// </summary>
        public Employment AddSupervisor(Organisation org, TimeRange effective)
        {
            RoleInOrganisation role = RoleSupervisor.GetSupervisorRole(this.EntityAspect.EntityManager);
            return AddEmployment(org, role, effective);
        }

        /// <summary>
        /// Open-ended supervisor employment from now until Defines.MaxDate; since only calendar
        /// days are compared, a second call later the same day with the same organisation is
        /// refused as a duplicate.
        /// </summary>
        public Employment AddSupervisor(Organisation org)
        {
            TimeRange effective = new TimeRange(DateTime.Now, Defines.MaxDate);
            RoleInOrganisation role = RoleSupervisor.GetSupervisorRole(this.EntityAspect.EntityManager);
            return AddEmployment(org, role, effective);
        }

        public void RemoveSupervisor(Organisation org)
        {
            // Runs first, so a person who still has current active subordinates is refused before
            // any employment is touched.
            ValidateSupervisions();

            // The organisation's employments are read into a list once; both filters below work on
            // it, so rows deleted in the first loop are still present for the second.
            IList<Employment> employments = org.Employments.ToList();
            // Matches by the supervisor role GUID rather than by role entity; finding none throws
            // with this person's Name.
            IList<Employment> emps = (from e
                                      in employments
                                      where e.Person == this
                                      && e.RoleInOrganisationId == GUIDsSetupForDefaultValues.SupervisorRoleGUID
                                      select e).ToList();

            if (emps.FirstOrDefault() == null)
            {
                throw new ValidationException(string.Format(ErrorMessages.SE_Person0HasNoEmploymentWithSupervisorRole, Name));
            }

            foreach (Employment employment in emps)
            {
                // EffectiveTo is set to now before the delete, so the removed row ends at the
                // moment of removal.
                employment.EffectiveTo = DateTime.Now;
                employment.EntityAspect.Delete();
            }

            RoleInOrganisation role = RoleTrainee.GetTraineeRole(this.EntityAspect.EntityManager);
            //find trainee employments with the supervisor removed
            IList<Employment> empsTrainees = (from e
                                              in employments
                                              where e.RoleInOrganisation == role
                                              && e.Supervisor == this
                                              select e).ToList();

            // These trainee rows in the organisation still name this person, whatever their dates
            // or status; each is pointed at the null Person entity, which is how this class clears
            // a supervisor.
            foreach (Employment employment in empsTrainees)
            {
                employment.Supervisor = this.EntityAspect.EntityManager.GetNullEntity<Person>();
            }

            // Reset so the next read of VersionableEmployment no longer includes the removed
            // supervisor employments.
            VersionableEmployment.Reset();
        }

        /// <summary>
        /// The given person's view is reset and must then show a current supervisor employment,
        /// otherwise it throws; if this person has no current trainee employment, nothing changes
        /// and no error is raised.
        /// </summary>
        public void SetSupervisor(Person person)
        {
            person.VersionableEmployment.Reset();
            Employment supervisorEmployment = person.VersionableEmployment.CurrentEmployment(RoleSupervisor.GetSupervisorRole(this.EntityAspect.EntityManager));
            if (supervisorEmployment == null)
            {
                throw new ValidationException(string.Format(ErrorMessages.SE_Person0IsNotEmployedWithRoleSupervisor, person.Name));
            }

            Employment empCurrent = GetCurrentEmployeeEmployment();
            if (empCurrent != null)
            {
                empCurrent.Supervisor = person;
            }
        }

        /// <summary>
        /// Supervisor of the current trainee employment, or null when there is none; after
        /// RemoveSupervisor or UnsetSubordinates the value can be the null Person entity instead of
        /// null.
        /// </summary>
        public Person GetSupervisor()
        {
            Employment empCurrent = this.GetCurrentEmployeeEmployment();
            if (empCurrent != null)
            {
                return empCurrent.Supervisor;
            }
            else
            {
                return null;
            }
        }


        #region USErdm

        /// <summary>
        /// Needs a current supervisor employment in org, else throws. It then filters
        /// org.Employments in memory for rows naming this person as supervisor whose range strictly
        /// contains the current date, so a row starting exactly at that instant is left out, unlike
        /// the inclusive tests in GetCurrentEmployeeEmployment. Role and status are not filtered.
        /// </summary>
        public IList<Person> GetSubordinates(Organisation org)
        {
            // Unlike SetSupervisor, the cached view is not reset first, so it reflects the state
            // as of the last Reset.
            Employment supervisorEmployment = VersionableEmployment.CurrentEmployment(RoleSupervisor.GetSupervisorRole(this.EntityAspect.EntityManager));
            if (supervisorEmployment == null)
            {
                throw new ValidationException(ErrorMessages.SE_PersonIsEmployedWithRoleSupervisor);
            }

            if (supervisorEmployment.Organisation != org)
            {
                throw new ValidationException(ErrorMessages.SE_Person0IsNotEmployedWithRoleSupervisor);
            }

            DateTime dateTimeNow = SysConfig.GetCurrentDate(this.EntityAspect.EntityManager);

            IList<Person> persons = org.Employments // Get all Employments
                .Where(e => e.Supervisor == this 
                    && e.EffectiveFrom < dateTimeNow && e.EffectiveTo > dateTimeNow)
                .Select(e => e.Person) // Select Person
                .ToList(); // ToList
            return persons;
        }

        #endregion USErdm
        #endregion Person Employment and Supervisor Methods


        #region 1st April 2014

        /// <summary>
        /// Queries through em, not the loaded lists, for active trainee employments supervised by
        /// this person whose range includes the current date at both ends. A null em throws
        /// ArgumentNullException; no matches leave both outputs as empty lists, otherwise subOrds
        /// holds one Person per employment in the same order.
        /// </summary>
        public void GetSubordinates(DomainModelEntityManager em, out IList<Person> subOrds, out IList<Employment> subOrdsEmployments)
        {
            if (em == null) { throw new ArgumentNullException(ErrorMessages.PE_ExpectedDomainModelEntityManager); }
            subOrds = new List<Person>();
            subOrdsEmployments = new List<Employment>();
            DateTime currentDateTime = SysConfig.GetCurrentDate(em);
            var employmentsQ = em.GetQuery<Employment>()
                .Where(m => m.Status == (int)EntityStatus.Active && !m.Supervisor.InternalId.Equals(Guid.Empty)
                    && m.Supervisor.InternalId.Equals(this.InternalId)
                    && m.RoleInOrganisation.InternalId.Equals(GUIDsSetupForDefaultValues.TraineeRoleGUID)
                    && m.EffectiveFrom <= currentDateTime && m.EffectiveTo >= currentDateTime);
            subOrdsEmployments = employmentsQ.ToList();
            if (subOrdsEmployments != null && subOrdsEmployments.FirstOrDefault() != null)
            {
                subOrds = subOrdsEmployments.Select(m => m.Person).ToList();
            }
        }

        /// <summary>
        /// Clears the supervisor only on rows that point at this person by InternalId, skipping
        /// rows whose supervisor is already the null entity; other rows are left untouched and a
        /// null list does nothing. The employment list from GetSubordinates fits here directly.
        /// </summary>
        public void UnsetSubordinates(IList<Employment> subOrdsEmployments)
        {
            if (subOrdsEmployments == null) { return; }
            foreach (Employment employment in subOrdsEmployments)
            {
                if (!BaseEntity.IsNullEntity(employment.Supervisor))
                {
                    if (this.InternalId.Equals(employment.Supervisor.InternalId))
                    {
                        employment.Supervisor = this.EntityAspect.EntityManager.GetNullEntity<Person>(); // Null supervisor 
                    }
                }
            }
        }

        #endregion 1st April 2014


        #region Person Methods as UserRole Class

        /// <summary>
        /// Hands back the inherited TrackingDetails navigation, which IsTrackingIssueAssigned
        /// searches.
        /// </summary>
        public IList<TrackingDetail> GetAssignedTrackingDetails()
        {
            return TrackingDetails;
        }

        #region AddRequiredTrackingIssues
        /// <summary>
        /// Creates a TrackingDetail for each issue not already assigned, using Defines.EmptyDate as
        /// its date; issues already present are skipped.
        /// </summary>
        public void AddRequiredTrackingIssues(IList<TrackingIssue> issues)
        {
            foreach (TrackingIssue issue in issues)
            {
                if (!this.IsTrackingIssueAssigned(issue))
                {
                    TrackingDetail detail = TrackingDetail.Create(this.EntityAspect.EntityManager, this, issue, DordaDor.Core.Defines.EmptyDate);
                }
            }
        }

        /// <summary>
        /// Same as the overload above, but the caller chooses the date given to each new
        /// TrackingDetail.
        /// </summary>
        public void AddRequiredTrackingIssues(IList<TrackingIssue> issues, DateTime defaultDateTime)
        {
            foreach (TrackingIssue issue in issues)
            {
                if (!this.IsTrackingIssueAssigned(issue))
                {
                    TrackingDetail detail = TrackingDetail.Create(this.EntityAspect.EntityManager, this, issue, defaultDateTime);
                }
            }
        }
        #endregion AddRequiredTrackingIssues

        #region IsTrackingIssueAssigned
        /// <summary>
        /// Casting both sides to object forces a reference comparison, so a different instance
        /// representing the same issue is not matched.
        /// </summary>
        public bool IsTrackingIssueAssigned(TrackingIssue issue)
        {
            IEnumerable<TrackingDetail> trackDetls = from td
                                                      in GetAssignedTrackingDetails()
                                                     where (object)td.Issue == (object)issue
                                                     select td;
            return trackDetls.FirstOrDefault() != null;
        }

        #endregion IsTrackingIssueAssigned

        #endregion Person Methods as UserRole Class


        #region Person Utility Methods

        /// <summary>
        /// Queries through dem for a non-deleted organisation headed by this person and returns the
        /// first or null; if several match, which one comes back depends on the query's ordering.
        /// </summary>
        public Organisation HeadingOrganisation(DomainModelEntityManager dem)
        {
            Organisation org = (from o
                                in dem.GetQuery<Organisation>()
                                where o.Status != (int)EntityStatus.Deleted
                                && o.HeadPersonId != null && o.HeadPerson.InternalId.Equals(InternalId)
                                select o).FirstOrDefault();
            return org;
        }
        #endregion Person Utility Methods


        #region Person Private Methods

        /// <summary>
        /// Yields the class name, a colon, a space and FullName; the audit queue messages pass this
        /// as the display text.
        /// </summary>
        public override string ToString()
        {
            string name = string.Format("{0}: {1}", this.GetType().Name, FullName);
            return name;
        }

        /// <summary>
        /// Uses the query-based GetSubordinates, so the entity's manager must be a
        /// DomainModelEntityManager; the message carries FullName and the number of subordinate
        /// employments found.
        /// </summary>
        public void ValidateSupervisions()
        {
            IList<Employment> sub;
            IList<Person> persons;
            GetSubordinates((this.EntityAspect.EntityManager as DomainModelEntityManager), out persons, out sub);
            if (sub.FirstOrDefault() != null ||  persons.FirstOrDefault() != null)
            {
                string subordinateMessage = string.Format(ErrorMessages.SE_PersonIsStillSupervisingEmployees
                    , FullName, sub.Count.ToString());
                throw new ValidationException(subordinateMessage);
            }
        }

        /// <summary>
        /// Searches the loaded Employments list, already narrowed to active rows, for a non-deleted
        /// trainee employment whose range includes the current date at both ends; the first match
        /// or null.
        /// </summary>
        public Employment GetCurrentEmployeeEmployment()
        {
            DateTime currentDateTime = SysConfig.GetCurrentDate(this.EntityAspect.EntityManager);
            Employment employment = this.Employments
                .Where((e) => e.Status != (int)EntityStatus.Deleted
                    && e.RoleInOrganisation.InternalId.Equals(GUIDsSetupForDefaultValues.TraineeRoleGUID)
                    && currentDateTime >= e.EffectiveFrom && currentDateTime <= e.EffectiveTo).FirstOrDefault();
            return employment;
        }

        /// <summary>
        /// Same test for the trainer role, run as a query through the manager so rows not yet
        /// loaded are found too.
        /// </summary>
        public Employment GetCurrentTrainerEmployment()
        {
            EntityManager em = this.EntityAspect.EntityManager;
            DateTime currentDateTime = SysConfig.GetCurrentDate(em);
            var employmentsQuery = em.GetQuery<Employment>()
                .Where(e => e.PersonId.Equals(this.InternalId))
                .Where(e => e.Status != (int)EntityStatus.Deleted)
                .Where(e => e.RoleInOrganisation.InternalId.Equals(GUIDsSetupForDefaultValues.TrainerRoleGUID))
                .Where(e => currentDateTime >= e.EffectiveFrom && currentDateTime <= e.EffectiveTo);
            if (employmentsQuery == null) { return null; }
             Employment employment = employmentsQuery.FirstOrDefault();
            return employment;
        }

        /// <summary>
        /// Query-based trainee lookup that requires Status to equal Active, stricter than the
        /// not-Deleted test of the other overloads; the constructor uses this one.
        /// </summary>
        public Employment GetCurrentEmployeeEmployment(EntityManager em)
        {
            DateTime currentDateTime = SysConfig.GetCurrentDate(em);
            IEntityQuery<Employment> employmentsQuery = em.GetQuery<Employment>()
                .Where(e => e.PersonId.Equals(this.InternalId)
                    && e.Status == (int)EntityStatus.Active
                    && e.RoleInOrganisation.InternalId.Equals(GUIDsSetupForDefaultValues.TraineeRoleGUID)
                    && currentDateTime >= e.EffectiveFrom && currentDateTime <= e.EffectiveTo);
            Employment employment = employmentsQuery.FirstOrDefault();
            return employment;
        }

        /// <summary>
        /// Same trainee lookup accepting any non-deleted status and executed with the given
        /// QueryStrategy, so the caller decides whether the cache or the data source answers.
        /// </summary>
        public Employment GetCurrentEmployeeEmployment(EntityManager em, QueryStrategy strategy)
        {
            DateTime currentDateTime = SysConfig.GetCurrentDate(em);
            var employmentsQuery = em.GetQuery<Employment>()
                .Where(e => e.PersonId.Equals(this.InternalId))
                .Where(e => e.Status != (int)EntityStatus.Deleted)
                .Where(e => e.RoleInOrganisation.InternalId.Equals(GUIDsSetupForDefaultValues.TraineeRoleGUID))
                .Where(e => currentDateTime >= e.EffectiveFrom && currentDateTime <= e.EffectiveTo)
                .With(strategy); // Set query execution strategy
            if (employmentsQuery == null) { return null; }
            Employment employment = employmentsQuery.FirstOrDefault();            
            return employment;
        }

        /// <summary>
        /// Current active head-of-department employment, chosen by role GUID with inclusive date
        /// bounds.
        /// </summary>
        public Employment GetCurrentHeadOfDepartmentEmployment(EntityManager em)
        {
            DateTime currentDateTime = SysConfig.GetCurrentDate(em);
            IEntityQuery<Employment> employmentsQuery = em.GetQuery<Employment>()
                .Where(e => e.PersonId.Equals(this.InternalId) && e.Status == (int)EntityStatus.Active
                    && e.RoleInOrganisation.InternalId.Equals(GUIDsSetupForDefaultValues.HeadOfDepartmentRoleGUID)
                    && currentDateTime >= e.EffectiveFrom && currentDateTime <= e.EffectiveTo);
            Employment employment = employmentsQuery.FirstOrDefault();
            return employment;
        }

        /// <summary>
        /// Every non-deleted employment of this person, with no filter on role or dates.
        /// </summary>
        public IList<Employment> GetAllEmployments(EntityManager em)
        {
            var employmentsQuery = em.GetQuery<Employment>()
                .Where(e => e.PersonId.Equals(this.InternalId) && e.Status != (int)EntityStatus.Deleted);
            IList<Employment> employments = employmentsQuery.ToList();
            return employments;
        }

        #endregion Person Private Methods



        #region Person IPermissable Implementation

        /// <summary>
        /// Access and containment viewing are always allowed for a person; only saving is
        /// restricted, by CanSaveChanges.
        /// </summary>
        public bool CanAccess()
        {
            return true;
        }

        /// <summary>
        /// External trainers may always be saved. Others need View, Edit or Create containment
        /// permission on the root container plus either the one-time OnlyUpdatedByEmployment pass
        /// or execute permission for ManageEmployeePersonalData; anything else returns false.
        /// </summary>
        public bool CanSaveChanges()
        {
            // The current user is fetched before the trainer test, so the lookup happens even when
            // the answer is true.
            AppUser user = AppUser.GetCurrentUser(this.EntityAspect.EntityManager);
            if (PersonType == (int)OrganisationPersonType.ExternalTrainer)
            {
                return true;
            }

            BaseEntity entity = this.GetRootContainer();
            AppSecurityPrincipal appSP = user.GetSecurityPrincipal();

            if (appSP.HasContainmentPermission(entity, ContainmentPermission.View) 
                || appSP.HasContainmentPermission(entity, ContainmentPermission.Edit) 
                || appSP.HasContainmentPermission(entity, ContainmentPermission.Create) 
                )
            {
                // The flag allows one save and is cleared at once, so a second call without
                // setting it again falls through to the command-permission test.
                if (OnlyUpdatedByEmployment)
                {
                    this.m_OnlyUpdatedByEmployment = false;
                    return true;
                }
                if (appSP.HasCommandPermission(entity, ManageEmployeePersonalData.CommandID, CommandPermission.Execute))
                {
                    return true;
                }
            }

            return false;
        }

        private bool m_OnlyUpdatedByEmployment;
        /// <summary>
        /// Internal, so only code in this assembly can grant the one-time pass before a save check.
        /// </summary>
        internal bool OnlyUpdatedByEmployment
        {
            get { return m_OnlyUpdatedByEmployment; }
            set { m_OnlyUpdatedByEmployment = value; }
        }

        public bool CanViewContainment()
        {
            return true;
        }

        public AppUserPermission GetPermissionFor(AppUser user)
        {
            return null;
        }

        /// <summary>
        /// Looks up the user's command permissions stored against this person's InternalId.
        /// </summary>
        public IList<AppUserPermission> GetCommandPermissionsFor(AppUser user)
        {
            return AppUserPermission.GetCommandPermissionsFor(this.EntityAspect.EntityManager, user, this.InternalId);
        }

        public void OnAddEntityPermission(AppUser user, AppUserPermission aup)
        {
        }

        public void OnCreateEntity()
        {
        }

        /// <summary>
        /// The root container is the cached Organisation, which is null while no current trainee
        /// employment exists.
        /// </summary>
        public BaseEntity GetRootContainer()
        {
            return this.Organisation;
        }

        #endregion Person IPermissable Implementation


        #region Person OnDelete, OnBeforeSave, and AuditTrail Logger Methods

        /// <summary>
        /// Returns at once when the status is already Deleted or Deleting, so a repeated call
        /// during a cascade does nothing. Otherwise it checks supervisions, removes employments,
        /// addresses, e-mail addresses, telephone numbers and app-user links, checks headships,
        /// removes party roles and the linked Employee, then runs the base delete.
        /// </summary>
        protected override void Delete()
        {
            if (this.Status == (int)EntityStatus.Deleted || this.Status == (int)EntityStatus.Deleting)
            {
                return;
            }
            var org = Organisation; // query in advance for parent organisation for FK constraint control between performs

            // Runs before the snapshot and before any deletion, so a person still supervising is
            // refused with nothing changed.
            ValidateSupervisions();

            // Rows with changes pending before the cascade; a refusal below rejects only what the
            // cascade itself changed.
            EntityManager manager = this.EntityAspect.EntityManager;
            IList<Entity> pendingBefore = manager == null ? new List<Entity>() : manager.FindEntities<Entity>(EntityState.AnyAddedModifiedOrDeleted).ToList();

            DeleteRelatedEntities(Employments);
            DeleteRelatedEntities(Addresses);
            DeleteRelatedEntities(EmailAddresses);
            DeleteRelatedEntities(TelephoneNumbers);

            IList<AppUserPerson> aups = new List<AppUserPerson>();
            if (this.EntityAspect.EntityManager != null)
            {
                // The app-user links come from a query rather than the AppUserPerson navigation,
                // limited to this person's rows that are not deleted.
                aups = (this.EntityAspect.EntityManager.GetQuery<AppUserPerson>()
                                       .Where(aup => aup.PersonId.Equals(this.InternalId))
                                       .Where(aup => aup.Status != (int)EntityStatus.Deleted)
                                       ).ToList();
            }
            DeleteRelatedEntities(aups);

            // The check on headed organisations runs only after the employments are deleted,
            // because deleting a current head employment clears that head. If it still fails, the
            // deletions above are rejected again before the throw, so the person is left intact.
            if (HeadsOrganisation != null && HeadsOrganisation.FirstOrDefault() != null)
            {
                foreach (Entity changed in manager.FindEntities<Entity>(EntityState.AnyAddedModifiedOrDeleted).Except(pendingBefore))
                {
                    changed.EntityAspect.RejectChanges();
                }
                throw new ValidationException(ErrorMessages.SE_PersonStillHeadOrganisationCannotDelete);
            }

            // Party roles are removed only after the headship check passes, so the refusal path
            // never touches them.
            DeleteRelatedEntities(PartyRoles);

            Employee employee = this.AsSkillConEmployee;
            // A null-entity Employee, as for a person created without an employment link, is
            // skipped.
            if (!BaseEntity.IsNullEntity(employee))
            {
                employee.EntityAspect.Delete();
            }

            base.Delete();
        }

        /// <summary>
        /// Writes a trace line, then, for internal employees whose ID changed, queries for another
        /// non-deleted internal employee with the same ID but a different InternalId and throws
        /// naming that ID. Trainers and persons with an unchanged ID skip the query.
        /// </summary>
        protected override void BeforeSave()
        {
            System.Diagnostics.Trace.WriteLine(string.Format("{0} {1}", this.GetType().ToString(), "BeforeSave"));
            if (this.IsEmployee && this.PersonType == (int)OrganisationPersonType.InternalEmployee)
            {
                if (this.IDHasChanges(this))
                {
                    Person person = (from p
                                        in this.EntityAspect.EntityManager.GetQuery<Person>()
                                     where p.ID.Equals(this.ID)
                                         && p.Status != (int)EntityStatus.Deleted
                                         && p.IsEmployee
                                         && p.PersonType == (int)OrganisationPersonType.InternalEmployee
                                         && p.InternalId.Equals(this.InternalId) == false
                                     select p).FirstOrDefault();

                    if (!BaseEntity.IsNullEntity(person))
                    {
                        throw new ValidationException(string.Format(ErrorMessages.SE_Duplicate_ID0_Detected, person.ID));
                    }
                }
            }
        }

        protected override void OnLogAction(DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp)
        {
            // External trainers are logged under their own category, every other person under
            // Employee.
            string personType = (this.PersonType == (int)OrganisationPersonType.ExternalTrainer ? AuditActionCategoryID.ExternalTrainer : AuditActionCategoryID.Employee);

            switch (this.EntityAspect.EntityState)
            {
                case EntityState.Added:
                    this.OnLogDataAdded(em, user, dateTimeStamp, personType);
                    break;

                case EntityState.Modified:
                    // A modified row whose status has become Deleted is logged as a deletion
                    // rather than as an edit.
                    if (GetEntityStatus() == EntityStatus.Deleted)
                    {
                        this.OnLogDataDeleted(em, user, dateTimeStamp, personType);
                    }
                    else
                    {
                        this.OnLogDataEdited(em, user, dateTimeStamp, personType, null);

                        // Every edit queues a PersonDataUpdated message; a DOB change queues a
                        // second one, PersonDOBUpdated.
                        this.EnqueueMessageNRtDW(new BaseProxyMessage(user.Name, dateTimeStamp, this.InternalId
                                                    , this.GetType().Name, ToString(), user.UserId, "SkillConNRtDWMessageTypes.PersonDataUpdated"));
                        // The DOB as last loaded (EntityVersion.Original) comes back boxed;
                        // Nullable Equals compares it with the current value, so null against a
                        // set date or two different dates count as changed, while two nulls do
                        // not.
                        object thisDOB = this.GetRawPropertyValue(Person.PropertyMetadata.DOB, EntityVersion.Original);
                        if (!this.DOB.Equals(thisDOB)) // If the original DOB is not the same as current DOB, RtDW must addd the person.
                        {
                            this.EnqueueMessageNRtDW(new BaseProxyMessage(user.Name, dateTimeStamp, this.InternalId
                                                    , this.GetType().Name, ToString(), user.UserId, "SkillConNRtDWMessageTypes.PersonDOBUpdated"));
                        }
                    }
                    break;

                case EntityState.Deleted:
                    // A row in the Deleted state is not handled here and throws; deletions reach
                    // the log through the Modified branch.
                    throw new NotSupportedException();

                default:
                    return;
            }
        }

        /// <summary>
        /// Records a Created action under actionCategory, falling back to the class name when it is
        /// empty, tied to this person and its Organisation, then adds the field details from
        /// AddLogDetail.
        /// </summary>
        protected override void OnLogDataAdded(DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp, string actionCategory)
        {
            Type t = this.GetType();
            actionCategory = String.IsNullOrEmpty(actionCategory) ? t.Name : actionCategory;

            string addedActionID = AuditActionID.Created;

            AuditTrailLogger aLog = new AuditTrailLogger(em);
            auAction auAct = aLog.LogAction(actionCategory, addedActionID, this, this.Organisation, null
                                                , user.Name, dateTimeStamp);

            AddLogDetail(em, auAct);
        } // OnLogDataAdded

        /// <summary>
        /// Logs changes to the default e-mail, address and telephone links and to salutation and
        /// title before the base edit logging; auAct is passed by reference, so each logger
        /// receives the action left by the previous one and the final value goes to the base
        /// method.
        /// </summary>
        protected override auAction OnLogDataEdited(DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp, string actionCategory, auAction auAct)
        {
            string diffActionID = AuditActionID.DataEdited;

            // EmailAddress is a FK object to be linked
            AuditForeignKeyLogger emailAddressLink = new AuditForeignKeyLogger(this, this.DefaultEmailAddress, null);
            emailAddressLink.LogEdited<EmailAddress>(em, user.Name, dateTimeStamp, actionCategory, diffActionID, Party.PropertyMetadata.DefaultEmailId
                                                , Person.PathFor(e => e.DefaultEmailAddress), null, ref auAct);

            AuditForeignKeyLogger addressLink = new AuditForeignKeyLogger(this, this.DefaultAddress, null);
            addressLink.LogEdited<Address>(em, user.Name, dateTimeStamp, actionCategory, diffActionID, Party.PropertyMetadata.DefaultAddressId
                                , Person.PathFor(e => e.DefaultAddress), null, ref auAct);

            AuditForeignKeyLogger telephonenoLink = new AuditForeignKeyLogger(this, this.DefaultTelephoneNumber, null);
            telephonenoLink.LogEdited<TelephoneNumber>(em, user.Name, dateTimeStamp, actionCategory, diffActionID, Party.PropertyMetadata.DefaultTelephoneId
                                , Person.PathFor(e => e.DefaultTelephoneNumber), null, ref auAct);

            // Salutation is a FK object to be linked by its "Name"
            AuditForeignKeyLogger salutationLink = new AuditForeignKeyLogger(this, this.Salutation, null);
            // Salutation and Title add a second path, to the related entity's Name, which the
            // three contact links leave null.
            salutationLink.LogEdited<Salutation>(em, user.Name, dateTimeStamp, actionCategory, diffActionID, Person.PropertyMetadata.SalutationId
                                , Person.PathFor(e => e.Salutation), DomainModel.Salutation.PathFor(s => s.Name), ref auAct);

            // Title is a FK object to be linked by its "Name"
            AuditForeignKeyLogger titleLink = new AuditForeignKeyLogger(this, this.Title, null);
            titleLink.LogEdited<Title>(em, user.Name, dateTimeStamp, actionCategory, diffActionID, Person.PropertyMetadata.TitleId
                                , Person.PathFor(e => e.Title), DomainModel.Title.PathFor(s => s.Name), ref auAct);

            return base.OnLogDataEdited(em, user, dateTimeStamp, actionCategory, auAct);
        } // OnLogDataEdited

        /// <summary>
        /// Mirrors OnLogDataAdded with the Deleted action ID, and the same fallback to the class
        /// name for the category.
        /// </summary>
        protected override void OnLogDataDeleted(DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp, string actionCategory)
        {
            Type t = this.GetType();
            actionCategory = String.IsNullOrEmpty(actionCategory) ? t.Name : actionCategory;

            string deletedActionID = AuditActionID.Deleted;
            AuditTrailLogger aLog = new AuditTrailLogger(em);
            auAction auAct = aLog.LogAction(actionCategory, deletedActionID, this, this.Organisation, null
                                                , user.Name, dateTimeStamp);

            AddLogDetail(em, auAct);
        } // OnLogDataDeleted

        /// <summary>
        /// Adds each field's current value with no old value. ID, Alias, DOB and ExpiryDate are
        /// left out for external trainers, empty optional values are skipped, and FirstName, Name
        /// and IsMale are always written even when empty.
        /// </summary>
        private void AddLogDetail(DomainModelAuditTrailEntityManager em, auAction auAct)
        {
            bool isExternalTrainer = (this.PersonType == (int)OrganisationPersonType.ExternalTrainer);

            if (!isExternalTrainer)
            {
                auAct.AddDetail(em, Person.PathFor(p => p.ID), null, this.ID);
            }

            if (!BaseEntity.IsNullEntity(this.Salutation))
                auAct.AddDetail(em, Person.PathFor(p => p.Salutation), null, this.Salutation.Name);

            if (!BaseEntity.IsNullEntity(this.Title))
                auAct.AddDetail(em, Person.PathFor(p => p.Title), null, this.Title.Name);

            auAct.AddDetail(em, Person.PathFor(p => p.FirstName), null, this.FirstName);
            auAct.AddDetail(em, Person.PathFor(p => p.Name), null, this.Name);

            if (!isExternalTrainer && !String.IsNullOrEmpty(this.Alias))
            {
                auAct.AddDetail(em, Person.PathFor(p => p.Alias), null, this.Alias);
            }

            auAct.AddDetail(em, Person.PathFor(p => p.IsMale), null, this.IsMale);

            if (!isExternalTrainer && this.DOB != null)
            {
                // Dates equal to the empty-date sentinel count as unset and are left out; kept
                // dates are written in short date form.
                if (!Defines.IsEmptyDate((DateTime)this.DOB))
                {
                    auAct.AddDetail(em, Person.PathFor(p => p.DOB), null, (DateTimeHelper.ToShortDateString((DateTime)this.DOB).ToString()));
                }
            }

            if (!String.IsNullOrEmpty(this.Notes))
                auAct.AddDetail(em, Person.PathFor(p => p.Notes), null, this.Notes);

            if (!isExternalTrainer && this.ExpiryDate != null)
            {
                if (!Defines.IsEmptyDate((DateTime) this.ExpiryDate))
                {
                    auAct.AddDetail(em, Person.PathFor(p => p.ExpiryDate), null, (DateTimeHelper.ToShortDateString((DateTime)this.ExpiryDate).ToString()));
                }
            }

            if (!BaseEntity.IsNullEntity(this.DefaultAddress))
            {
                auAct.AddDetail(em, Person.PathFor(p => p.DefaultAddress), null, this.DefaultAddress.ToString());
            }
            if (!BaseEntity.IsNullEntity(this.DefaultEmailAddress))
            {
                auAct.AddDetail(em, Person.PathFor(p => p.DefaultEmailAddress), null, this.DefaultEmailAddress.ToString());
            }
            if (!BaseEntity.IsNullEntity(this.DefaultTelephoneNumber))
            {
                auAct.AddDetail(em, Person.PathFor(p => p.DefaultTelephoneNumber), null, this.DefaultTelephoneNumber.ToString());
            }
        }
        #endregion OnDelete, OnBeforeSave, and AuditTrail Logger Methods 


        #region Person Interceptor Methods

        #region AfterGetEmployments
        // Get only the active Employments
        [AfterGet("Employments")]
        public void AfterGetEmployments(NavigationEntityPropertyGetInterceptorArgs<Person, RelatedEntityList<Employment>> args)
        {
            // Replaces the list with a new RelatedEntityList of only the active rows, keeping the
            // same ListReference; with three loaded employments of which one is inactive, callers
            // see two.
            if (args != null && args.Value != null)
            {
                List<Employment> savedEmployments = args.Value.Where(BaseEntity.IsActive<Employment>).ToList();
                ListEntityReference<Employment> listReference = args.Value.ListReference;
                RelatedEntityList<Employment> savedRelatedEmployments = new RelatedEntityList<Employment>(savedEmployments, listReference);
                args.Value = savedRelatedEmployments;
            }
        }

        #endregion AfterGetEmployments

        #region BeforeSetDOB
        // Check DOB gives a valid age
        [BeforeSet("DOB")]
        public void BeforeSetDOB(DataEntityPropertySetInterceptorArgs<Person, DateTime?> args)
        {
            // A null DOB is accepted without any check.
            if (args.Value == null)
            {
                return;
            }
            // GetAge is negative only for a birth date not yet reached: a date later in the
            // current year gives 0 - 1 = -1 and is refused, while one earlier this year gives 0
            // and passes, as does the empty-date sentinel.
            int age = this.GetAge((DateTime)args.Value);
            if (age < 0)
            {
                throw new ValidationException(ErrorMessages.SE_InvalidDateOfBirth);
            }
        }
        #endregion BeforeSetDOB

        #region BeforeSetID
        [BeforeSet("ID")]
        public void BeforeSetID(DataEntityPropertySetInterceptorArgs<Party, string> args)
        {
        }
        #endregion BeforeSetID

        #region AfterGetRelAppointmentTrainers
        [AfterGet("RelAppointmentTrainers")]
        public void AfterGetRelAppointmentTrainers(NavigationEntityPropertyGetInterceptorArgs<Person, RelatedEntityList<RelAppointmentTrainer>> args)
        {
            // Same filtering as AfterGetEmployments, applied to RelAppointmentTrainers, so
            // inactive rows are hidden from every read.
            if (args != null && args.Value != null)
            {
                List<RelAppointmentTrainer> savedRelAppointmentTrainers = args.Value.Where(BaseEntity.IsActive<RelAppointmentTrainer>).ToList();
                ListEntityReference<RelAppointmentTrainer> listReference = args.Value.ListReference;
                RelatedEntityList<RelAppointmentTrainer> savedRelatedRelAppointmentTrainers = new RelatedEntityList<RelAppointmentTrainer>(savedRelAppointmentTrainers, listReference);
                args.Value = savedRelatedRelAppointmentTrainers;
            }
        }
        #endregion AfterGetRelAppointmentTrainers

        #endregion Person Interceptor Methods


        #region Person Method to Get AS SkillConEmployee
        private Employee GetAsSkillConEmployee()
        {
            Employee emp = this.Employee;
            return emp;
        }

        /// <summary>
        /// Whole years from dateOfBirth to the local current time: the year difference, less one
        /// when this year's birthday has not yet come. Born 30 years back with a birthday in a
        /// later month than now gives 30 - 1 = 29; with the birthday today it gives 30.
        /// </summary>
        private int GetAge(DateTime dateOfBirth)
        {
            if (Defines.IsEmptyDate(dateOfBirth))
            {
                return 0;
            }
            // Reads the machine clock through DateTime.Now, not SysConfig.GetCurrentDate as the
            // employment lookups do.
            int age = DateTime.Now.Year - dateOfBirth.Year;
            if (DateTime.Now.Month < dateOfBirth.Month
                || (DateTime.Now.Month == dateOfBirth.Month
                && DateTime.Now.Day < dateOfBirth.Day))
            {
                age--;
            }

            return age;
        }
        #endregion Person Method to Get AS SkillConEmployee
    }

}
