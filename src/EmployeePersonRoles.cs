using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;	
using System.IO;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Linq;
using DordaDor;
using DordaDor.Core;

namespace DomainModel
{
    public class EmployeePersonRoles
    {
        /// <summary>
        /// Gets or sets the default system value for Start Date to be applied to the use case Create Employee.
        /// </summary>
        /// <remarks>
        /// The default system value "Start Date" may also contain the current date. That's why every time 
        /// this value is used (before executing the use case "Create Employee") the current date must be fetched 
        /// anew and set into this property.
        /// </remarks>
        /// <value>The default system value for "Start Date".</value>
        public static DateTime DefaultEmploymentStart
        {
            // The start and end dates are static, so a value set here applies to every instance in
            // the process.
            get { return m_DefaultEmploymentStart; }
            set { m_DefaultEmploymentStart = value; }
        }

        /// <summary>
        /// Gets or sets the default system value for End Date to be applied to the use case Create Employee.
        /// </summary>
        /// <value>The default value for "End Date".</value>
        public static DateTime DefaultEmploymentEnd
        {
            get { return m_DefaultEmploymentEnd; }
            set { m_DefaultEmploymentEnd = value;  }
        }

        /// <summary>
        /// Gets or sets the default personal title to be applied to the use case Create Employee.
        /// </summary>
        /// <value>Personal title to be applied to created employee.</value>
        public string DefaultPersonTitle
        {
            get { return m_DefaultPersonTitle; }
            set { m_DefaultPersonTitle = value; }
        }

        /// <summary>
        /// Gets or sets the default email address type that is to be applied to the use case Create Employee.
        /// </summary>
        /// <value>Email address type to be applied to created employee.</value>
        public string DefaultEmailType
        {
            get { return m_DefaultEmailType; }
            set { m_DefaultEmailType = value; }
        }


        /// <summary>
        /// Gets or sets the employee.
        /// </summary>
        /// <value>The employee.</value>
        public Employee Employee
        {
            get { return m_Employee; }
            set { m_Employee = value; }
        }

        /// <summary>
        /// Gets or sets the employee data.
        /// </summary>
        /// <value>The employee data.</value>
        public EmployeeData EmployeeData
        {
            get { return m_EmployeeData; }
            set { m_EmployeeData = value; }
        }

        /// <summary>
        /// Gets or sets the roles.
        /// </summary>
        /// <value>The roles.</value>
        public IList<RoleInOrganisation> Roles
        {
            get { return m_Roles; }
            set { m_Roles = value; }
        }

        /// <summary>
        /// Today is captured once, when the class is first used, so a long-running process keeps an
        /// old date unless the property is set again before each Create Employee.
        /// </summary>
        private static DateTime m_DefaultEmploymentStart = System.DateTime.Today;
        /// <summary>
        /// The default employment lasts up to the system's maximum date, so a new trainee role has
        /// no practical end.
        /// </summary>
        private static DateTime m_DefaultEmploymentEnd = DordaDor.Core.Defines.MaxDate;

        /// <summary>
        /// Instance defaults come from resource strings, so the title and email type names that are
        /// looked up follow the current resource culture.
        /// </summary>
        private string m_DefaultPersonTitle = Resources.ErrorMessages.STR_PersonTitleNone;
        private string m_DefaultEmailType = Resources.ErrorMessages.STR_EmailTypeOffice;

        private Employee m_Employee;
        private EmployeeData m_EmployeeData;
        private IList<RoleInOrganisation> m_Roles = new List<RoleInOrganisation>();

        private DomainModelEntityManager m_EntityManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:EmployeePersonRoles"/> class.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <param name="employee">Business entity of the employee.</param>
        /// <param name="employeeData">The updated employee data.</param>
        /// <param name="roles">The selected roles of the employees assigned to the use case Create Employee.</param>
        public EmployeePersonRoles(EntityManager manager, Employee employee, EmployeeData employeeData, IList<RoleInOrganisation> roles)
        {
            // Only the manager and the employee argument are checked here; the third test reads
            // the Roles property, which the field initialiser has already set to an empty list
            // before this runs.
            if ((manager == null) || (employee == null) || (Roles == null)) throw new ArgumentNullException();

            if (!(manager is DomainModelEntityManager))
                throw new ArgumentException(Resources.ErrorMessages.PE_EntityManagerIsNotADomainModelEntityManager);

            m_EntityManager = manager as DomainModelEntityManager;

            m_Employee = employee;
            m_Roles = roles;
            m_EmployeeData = employeeData;
        }

        /// <summary>
        /// Creates this instance.
        /// </summary>
        public void Create()
        {
            // for all assigned roles
            foreach (RoleInOrganisation role in Roles)
            {
                // Only trainee and employee roles are handled; any other role type in the list is
                // passed over without error, and each trainee role creates a separate person.
                if (role is RoleTrainee)
                    ProcessRoleTrainee(role as RoleTrainee);
                else if (role is RoleEmployee)
                    ProcessRoleEmployee(role as RoleEmployee);
            }
        }

        /// <summary>
        /// Processes the KTrainee role.
        /// </summary>
        /// <param name="roleTrainee">The RoleTrainee entity instance.</param>
        private void ProcessRoleTrainee(RoleTrainee roleTrainee)
        {
            Salutation attributeSalutation = null;
            Title attributeTitle = null;
            EmailAddressType emailType = null;
            bool attributeSex = true;

            // Without employee data the person is created with null salutation, null title, no
            // email type and sex set to true.
            if (this.EmployeeData != null)
            {
                // check if it's already in DB
                var sals = BaseDefinition.GetDefinitions<Salutation>(m_EntityManager);
                // The count of existing salutations is used as the starting number, so a newly
                // created salutation gets count + 1; with 4 stored salutations the new one is
                // created with 5.
                int deftVersion = sals.Count;
                // Salutations are matched by exact, case-sensitive name against the employee's
                // Title text, so a different spelling or case creates a new salutation.
                var querySal = sals.Where(sals1 => sals1.Name.Equals(this.EmployeeData.Title));
                attributeSalutation =  querySal.FirstOrDefault();
                // if not then create it :-)
                if (attributeSalutation == null)
                {
                    deftVersion++;
                    attributeSalutation = BaseDefinition.Create<Salutation>(m_EntityManager, deftVersion, this.EmployeeData.Title);
                }

                var titles = BaseDefinition.GetDefinitions<Title>(m_EntityManager);
                // The number is taken again from the titles list, so salutations and titles are
                // numbered independently; with 2 stored titles a new title gets 3.
                deftVersion = titles.Count;
                var queryT = titles.Where(t => t.Name.Equals(DefaultPersonTitle));
                attributeTitle = queryT.FirstOrDefault();
                if (attributeTitle == null)
                {
                    deftVersion++;
                    attributeTitle = BaseDefinition.Create<Title>(m_EntityManager, deftVersion, DefaultPersonTitle);
                }

                // An email type is looked up or created only when the employee data carries an
                // email address; otherwise emailType stays null and no email is added to the
                // person.
                if (!string.IsNullOrEmpty(this.EmployeeData.Email))
                {
                    var emailTypes = BaseType.GetCodes<EmailAddressType>(m_EntityManager);
                    // The email type number is counted here as well, but BaseType.Create takes
                    // only the name, so deftVersion does not reach the created email type.
                    deftVersion = emailTypes.Count;
                    var queryET = emailTypes.Where(types => types.Name.Equals(DefaultEmailType));
                    emailType = queryET.FirstOrDefault();
                    if (emailType == null)
                    {
                        deftVersion++;
                        emailType = BaseType.Create<EmailAddressType>(m_EntityManager, DefaultEmailType);
                    }
                }

                attributeSex = this.EmployeeData.Sex;
            }

            // The person is created before any role is added, because the trainee role and its
            // time range are attached to this person.
            Person person = Person.Create(m_EntityManager, 
                attributeSex, 
                attributeSalutation,
                attributeTitle
                );

            // give the person the same id as the employee
            // to make sure the person can find their employee.
            person.InternalId = Employee.InternalId;

            // The person must carry the employee's id before the employee is attached, so that the
            // person and the employee share one key.
            person.InternalId = Employee.InternalId;

            // add employee to person
            person.Employee = Employee;

            // put in the person's email address
            if ((emailType != null) && (!string.IsNullOrEmpty(this.EmployeeData.Email)))
                person.AddEmail(emailType, this.EmployeeData.Email);

            // create a employee role for the person
            PartyRole roleStudent = person.AddRole(roleTrainee, 
                new TimeRange(DefaultEmploymentStart, DefaultEmploymentEnd));

            // assign person to the respective organisation according to their new role
            roleStudent.AddEmployeeAsTrainee(this.Employee);
        }

        /// <summary>
        /// Processes the KEmployee role.
        /// </summary>
        /// <param name="roleEmployee">The RoleEmployee entity instance.</param>
        private void ProcessRoleEmployee(RoleEmployee roleEmployee)
        {
            // So far the only role a person who is to be employed can have in this system is
            // teacher (at school). This is why we do nothing here despite the fact this is
            // a placeholder for future functionality.
        }
    }
}
