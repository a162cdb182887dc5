/*
 * Flattens a person's accountability record into display-ready values for lists and grids. Setting
 * Person, Organisation, Employment, EmailAddress, Address or TelephoneNumber stores the entity and
 * at once caches the strings and dates derived from it, which the read-only properties then
 * return. Convert builds one record per person from the current employment. It sets Person before
 * Employment, so the employment's supervisor, when present, replaces the one taken from the
 * person.
 */
using System;
using System.Collections.Generic;
using DordaDor.Core;

namespace DomainModel.Fetchers
{
	public class AccountabilityData
	{
		private Employee m_Employee;
		private Person m_Person;
		private Organisation m_Organisation;
		private Person m_Supervisor;
		private Employment m_Employment;
		private EmailAddress m_EmailAddress;
		private Address m_Address;
		private TelephoneNumber m_TelephoneNumber;

		private string m_PersonIDName;
		private string m_PersonFullName;
		private string m_PersonTitle;
		private string m_OrganisationFullPath;
		private bool m_IsMale;
		/// <summary>
		/// DOB starts at Defines.EmptyDate, so a record whose Person was never set reports that
		/// date.
		/// </summary>
		private DateTime m_DOB = Defines.EmptyDate;
		private DateTime m_EmploymentStart;
		private DateTime m_EmploymentEnd;

		private string m_Email;
		private string m_City;
		private string m_Telephone;

        /// <summary>
        /// Each person yields exactly one record, in input order. When the current employment is
        /// null, Organisation stays unset with an empty path, and Supervisor keeps what the Person
        /// setter derived from GetSupervisor.
        /// </summary>
        public static IList<AccountabilityData> Convert(IList<Person> persons)
		{
			var result = new List<AccountabilityData>();
			foreach (Person person in persons)
			{
				var ad = new AccountabilityData();
				ad.Person = person;
				ad.Employment = person.VersionableEmployment.Current;
				if (ad.Employment != null)
				{
					ad.Organisation = ad.Employment.Organisation;
					// Overwrites the supervisor the Person setter derived, so the current
					// employment's supervisor wins.
					ad.Supervisor = ad.Employment.Supervisor;
				}
				result.Add(ad);
			}
			return result;
		}

		/// <summary>
		/// Only some cached fields get defaults here. PersonIDName, City and Telephone stay null
		/// until their setters run, and the employment range starts open, from Defines.EmptyDate to
		/// Defines.MaxDate.
		/// </summary>
		public AccountabilityData()
		{
			m_PersonFullName = string.Empty;
			m_PersonTitle = string.Empty;
			m_OrganisationFullPath = string.Empty;
			m_EmploymentStart = Defines.EmptyDate;
			m_EmploymentEnd = Defines.MaxDate;
			m_Email = string.Empty;
		}
		public Employee Employee
		{
			get { return m_Employee; }
			set { m_Employee = value; }
		}
		public Person Person
		{
			get { return m_Person; }
			set 
			{ 
				m_Person = value;
				// A null person clears only the three name strings; IsMale, DOB and Supervisor
				// keep their previous values.
				if(m_Person == null)
				{
					m_PersonIDName = string.Empty;
					m_PersonFullName = string.Empty;
					m_PersonTitle = string.Empty;
					return;
				}
				m_PersonIDName = m_Person.ID;
				// Last name comes first, e.g. Name "Doe" and FirstName "Jane" give "Doe, Jane".
				m_PersonFullName = string.Format("{0}, {1}", m_Person.Name, m_Person.FirstName);
				m_PersonTitle = (m_Person.Title == null || m_Person.Title.EntityAspect.IsNullEntity) ? string.Empty : m_Person.Title.Name;
				m_IsMale = m_Person.IsMale;
				m_DOB = (m_Person.DOB != null) ? m_Person.DOB.Value : Defines.EmptyDate;
				Person supervisor = m_Person.GetSupervisor();
				// A supervisor that BaseEntity reports as a null entity is replaced by the null
				// Person from the same entity manager, so Supervisor holds that placeholder
				// instead.
				m_Supervisor = BaseEntity.IsNullEntity(supervisor) ? m_Person.EntityAspect.EntityManager.GetNullEntity<Person>() : supervisor;
			}
		}
		public Organisation Organisation
		{
			get { return m_Organisation; }
			set
			{
				m_Organisation = value;
				if (m_Organisation == null)
				{
					m_OrganisationFullPath = string.Empty;
					return;
				}
				m_OrganisationFullPath = m_Organisation.FullPath;
			}
		}
		public Person Supervisor
		{
			get { return m_Supervisor; }
			set { m_Supervisor = value; }
		}
		public Employment Employment
		{
			get { return m_Employment; }
			set
			{
				m_Employment = value;
				if(m_Employment == null)
				{
					// Without an employment the range reverts to the constructor's open-ended
					// defaults.
					m_EmploymentStart = Defines.EmptyDate;
					m_EmploymentEnd = Defines.MaxDate;
					return;
				}
				m_EmploymentStart = m_Employment.EffectiveFrom;
				m_EmploymentEnd = m_Employment.EffectiveTo;
            }
		}
		public EmailAddress EmailAddress
		{
			get { return m_EmailAddress; }
			set
			{
				m_EmailAddress = value;
				if (m_EmailAddress == null)
				{
					m_Email = string.Empty;
					return;
				}
				m_Email = m_EmailAddress.Email;
			}
		}
		public Address Address
		{
			get { return m_Address; }
			set
			{
				m_Address = value;
				if (m_Address == null)
				{
					m_City = string.Empty;
					return;
				}
				m_City = m_Address.City;
			}
		}
		public TelephoneNumber TelephoneNumber
		{
			get { return m_TelephoneNumber; }
			set
			{
				m_TelephoneNumber = value;
				if (m_TelephoneNumber == null)
				{
					m_Telephone = string.Empty;
					return;
				}
				// Only the area code is cached, so Telephone carries no full number.
				m_Telephone = m_TelephoneNumber.AreaCode;
			}
		}

		public string PersonIDName
		{
			get { return m_PersonIDName; }
		}
		public string PersonFullName
		{
			get { return m_PersonFullName; }
		}
		public string PersonTitle
		{
			get { return m_PersonTitle; }
		}
		public string OrganisationFullPath
		{
			get { return m_OrganisationFullPath; }
		}
		public bool IsMale
		{
			get { return m_IsMale; }
		}
		public DateTime DOB
		{
			get { return m_DOB; }
		}
		public DateTime EmploymentStart
		{
			get { return m_EmploymentStart; }
		}
		public DateTime EmploymentEnd
		{
			get { return m_EmploymentEnd; }
		}
		public string SupervisorFullName
		{
			// Computed on each read from the current Supervisor, so it follows later assignments
			// to that property.
			get 
			{
				if (Supervisor != null)
					return Supervisor.FullName;
				return string.Empty;
			}
		}
		
		public string Email
		{
			get { return m_Email; }
		}
		public string City
		{
			get { return m_City; }
		}
		public string Telephone
		{
			get { return m_Telephone; }
		}
    }
}
