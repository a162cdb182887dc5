/*
 * Builds master-detail shapes of an employee's accountability data for binding.
 * AccountabilityMasterDetail extends the flat record with lists of employment, curriculum and
 * tracking entries; each entry is built from an entity through AddDetail and caches its display
 * values at construction. AccountabilityMasterDetailRaw carries the same kind of data as plain
 * settable values. ConvertFromViewEmployeeInfo fills it from flat view rows, grouping them by
 * person and then by each detail's id. The collection types implement ITypedList, so a binding
 * consumer sees the element type's properties and a fixed list name even when a list is empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DordaDor.Core;

namespace DomainModel.Fetchers
{
	/// <summary>
	/// Adds the detail lists to the flat record; the inherited Person and Employment setters still
	/// fill the master values.
	/// </summary>
	public class AccountabilityMasterDetail : AccountabilityData
	{
		/// <summary>
		/// The three detail lists are created once per instance and exposed only through getters,
		/// so callers can add to them but never replace them.
		/// </summary>
		private EmploymentDataCollection m_Employments = new EmploymentDataCollection();
		private CurriculumDataCollection m_Curriculums = new CurriculumDataCollection();
		private TrackingDetailDataCollection m_TrackingDetails = new TrackingDetailDataCollection();

		public EmploymentDataCollection Employments 
		{ 
			get { return m_Employments; }
		}
		public CurriculumDataCollection Curriculums
		{
			get { return m_Curriculums; }
		}
		public TrackingDetailDataCollection TrackingDetails
		{
			get { return m_TrackingDetails; }
		}

		public AccountabilityMasterDetail()
		{ 
		}

		/// <summary>
		/// Each AddDetail overload wraps the entity in its display type and appends it; nothing
		/// checks for duplicates.
		/// </summary>
		public void AddDetail(Curriculum curriculum)
		{
			var cud = new CurriculumData(curriculum);
			m_Curriculums.Add(cud);
		}
		public void AddDetail(Employment employment)
		{
			EmploymentData ed = new EmploymentData(employment);
			m_Employments.Add(ed);
		}
		public void AddDetail(TrackingDetail trackingDetail)
		{
			TrackingDetailData tdd = new TrackingDetailData(trackingDetail);
			m_TrackingDetails.Add(tdd);
		}
	}

	/// <summary>
	/// Snapshot of one employment: the constructor copies the display values once, and the getters
	/// return those copies rather than reading the entity again.
	/// </summary>
	public class EmploymentData
	{
		private Employment m_Employment;
		private string m_EmploymentOrganisation = string.Empty;
		private string m_EmploymentRole = string.Empty;
		private DateTime m_EffectiveFrom = Defines.EmptyDate;
		private DateTime m_EffectiveTo = Defines.EmptyDate;
		private string m_Position = string.Empty;
		private string m_Company = string.Empty;
		private bool m_FieldSalesForce = false;
		/// <summary>
		/// Defaults to true, so an employment whose InternalEmployee is null reads as internal.
		/// </summary>
		private bool m_InternalEmployee = true;
		private Person m_EmploymentSupervisor = null;
		
		public EmploymentData()
		{
		}

		/// <summary>
		/// Expects Organisation and RoleInOrganisation to be present, since their names are read
		/// directly.
		/// </summary>
		public EmploymentData(Employment employment)
		{
			m_Employment = employment;
			m_EmploymentOrganisation = m_Employment.Organisation.Name;
			m_EmploymentRole = m_Employment.RoleInOrganisation.Name;
			m_EffectiveFrom = m_Employment.EffectiveFrom;
			m_EffectiveTo = m_Employment.EffectiveTo;
			m_Position = m_Employment.Position;
			m_Company = m_Employment.Company;
			// When a nullable flag is null, the field keeps its default: false for
			// FieldSalesForce, true for InternalEmployee.
			if (m_Employment.FieldSalesForce != null) m_FieldSalesForce = m_Employment.FieldSalesForce.Value;
			if (m_Employment.InternalEmployee != null) m_InternalEmployee = m_Employment.InternalEmployee.Value;
			// A null-entity supervisor is swapped for the entity manager's null Person, matching
			// AccountabilityData.
			m_EmploymentSupervisor = BaseEntity.IsNullEntity(m_Employment.Supervisor) ? m_Employment.EntityAspect.EntityManager.GetNullEntity<Person>() : m_Employment.Supervisor;
		}

		/// <summary>
		/// Set-only: it replaces the stored entity but none of the cached values the getters
		/// return.
		/// </summary>
		public Employment Employment
		{
			set { m_Employment = value; }
		}
		public string EmploymentOrganisation
		{
			get { return m_EmploymentOrganisation; }
		}
		public string EmploymentRole
		{
			get { return m_EmploymentRole; }
		}
		public DateTime EffectiveFrom
		{
			get { return m_EffectiveFrom; }
		}
		public DateTime EffectiveTo
		{
			get { return m_EffectiveTo; }
		}
		public string Position
		{
			get { return m_Position; }
		}
		public string Company
		{
			get { return m_Company; }
		}
		public bool FieldSalesForce
		{
			get { return m_FieldSalesForce; }
		}
		public bool InternalEmployee
		{
			get { return m_InternalEmployee; }
		}
		public Person EmploymentSupervisor
		{
			get { return m_EmploymentSupervisor; }
		}
	}

	public class EmploymentDataCollection : List<EmploymentData>, ITypedList
	{
		#region ITypedList Members

		/// <summary>
		/// The listAccessors argument is ignored; every request returns the properties of the
		/// element type.
		/// </summary>
		PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
		{
			return TypeDescriptor.GetProperties(typeof(EmploymentData));
		}

		string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
		{
			// Fixed name reported for the list, independent of its contents.
			return "Employments";
		}

		#endregion
	}

	/// <summary>
	/// Snapshot of a curriculum and its current version, with one TrainingsData for each training
	/// of that version.
	/// </summary>
	public class CurriculumData
	{
		private Curriculum m_Curriculum;
		private string m_CurriculumName = string.Empty;
		private string m_CurrentVersionName = string.Empty;
		private DateTime m_CurrentVersionEffectiveFrom = Defines.EmptyDate;
		private DateTime m_CurrentVersionEffectiveTo = Defines.EmptyDate;
		private CurriculumVersion m_CurrentVersion;
		private IList<TrainingsData> m_Trainings = new List<TrainingsData>();
		
		public CurriculumData()
		{
		}

		public CurriculumData(Curriculum curriculum)
		{
			m_Curriculum = curriculum;
			m_CurriculumName = curriculum.Name;
			// With no current version, the version name and dates keep their empty defaults and
			// Trainings stays empty.
			m_CurrentVersion = curriculum.Current;
			if (m_CurrentVersion != null)
			{
				m_CurrentVersionName = m_CurrentVersion.Version;
				m_CurrentVersionEffectiveFrom = m_CurrentVersion.EffectiveFrom;
				m_CurrentVersionEffectiveTo = m_CurrentVersion.EffectiveTo;
				// Runs after m_Curriculum is assigned, because Initialize reads it back through
				// the Curriculum property for each training.
				Initialize(m_CurrentVersion);
			}
		}
		/// <summary>
		/// Each training of the version becomes one TrainingsData linked to its training group, to
		/// this curriculum and to the version; entries are appended to m_Trainings.
		/// </summary>
		private void Initialize(CurriculumVersion cv)
		{
			var trainings = cv.GetTrainings();
			foreach(var training in trainings)
			{
				TrainingsData td = new TrainingsData();
				td.Training = training;
				td.TrainingGroup = training.TrainingGroup;
				td.Curriculum = this.Curriculum;
				td.CurriculumVersion = cv;
				m_Trainings.Add(td);
			}
		}

		public Curriculum Curriculum
		{
			get { return m_Curriculum; }
		}
		public string CurriculumName
		{
			get { return m_CurriculumName; }
		}
		public string CurrentVersionName
		{
			get { return m_CurrentVersionName; }
		}
		public DateTime CurrentVersionEffectiveFrom
		{
			get { return m_CurrentVersionEffectiveFrom; }
		}
		public DateTime CurrentVersionEffectiveTo
		{
			get { return m_CurrentVersionEffectiveTo; }
		}
		public CurriculumVersion CurrentVersion
		{
			get { return m_CurrentVersion; }
		}
		public IList<TrainingsData> Trainings
		{
			get { return m_Trainings; }
		}
	}

	public class CurriculumDataCollection : List<CurriculumData>, ITypedList
	{
		#region ITypedList Members

		PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
		{
			return TypeDescriptor.GetProperties(typeof(CurriculumData));
		}

		string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
		{
			return "Curriculums";
		}

		#endregion
	}

	/// <summary>
	/// Snapshot of one tracking entry's date and issue title.
	/// </summary>
	public class TrackingDetailData
	{
		private TrackingDetail m_TrackingDetail;
		private DateTime m_TrackingDate = Defines.EmptyDate;
		private string m_TrackingTitle = string.Empty;
		
		public TrackingDetailData()
		{
		}

		public TrackingDetailData(TrackingDetail trackingDetail)
		{
			m_TrackingDetail = trackingDetail;
			// A missing date becomes Defines.EmptyDate; Issue must be present for the title to be
			// read.
			m_TrackingDate = (m_TrackingDetail.Date != null) ? m_TrackingDetail.Date.Value : Defines.EmptyDate;
			m_TrackingTitle = m_TrackingDetail.Issue.Title;
		}

		public TrackingDetail TrackingDetail
		{
			get { return m_TrackingDetail; }
		}
		public DateTime TrackingDate
		{
			get { return m_TrackingDate; }
		}
		public string TrackingTitle
		{
			get { return m_TrackingTitle; }
		}
	}

	public class TrackingDetailDataCollection : List<TrackingDetailData>, ITypedList
	{
		#region ITypedList Members

		PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
		{
			return TypeDescriptor.GetProperties(typeof(TrackingDetailData));
		}

		string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
		{
			return "TrackingDetails";
		}

		#endregion
	}

	/// <summary>
	/// Flat counterpart of AccountabilityMasterDetail that holds plain values instead of entities.
	/// </summary>
	public class AccountabilityMasterDetailRaw
	{
		private string m_PersonIDName;
		private string m_PersonFullName;
		private string m_PersonTitle;
		private string m_OrganisationFullPath;
		private bool m_IsMale;
		private DateTime m_DOB;
		private DateTime m_EmploymentStart;
		private DateTime m_EmploymentEnd;
		private string m_SupervisorFullName;
		private string m_Email;
		private string m_City;
		private string m_Telephone;
		private string m_Comments;

		private EmploymentDataRawCollection m_Employments = new EmploymentDataRawCollection();
		private CurriculumDataRawCollection m_Curriculums = new CurriculumDataRawCollection();
		private TrackingDetailDataRawCollection m_TrackingDetails = new TrackingDetailDataRawCollection();

		public EmploymentDataRawCollection Employments
		{
			get { return m_Employments; }
		}
		public CurriculumDataRawCollection Curriculums
		{
			get { return m_Curriculums; }
		}
		public TrackingDetailDataRawCollection TrackingDetails
		{
			get { return m_TrackingDetails; }
		}

		public string PersonIDName
		{
			get { return m_PersonIDName; }
			set { m_PersonIDName = value; }
		}
		public string PersonFullName
		{
			get { return m_PersonFullName; }
			set { m_PersonFullName = value; }
		}
		public string PersonTitle
		{
			get { return m_PersonTitle; }
			set { m_PersonTitle = value; }
		}
		public string OrganisationFullPath
		{
			get { return m_OrganisationFullPath; }
			set { m_OrganisationFullPath = value; }
		}
		public bool IsMale
		{
			get { return m_IsMale; }
			set { m_IsMale = value; }
		}
		public DateTime DOB
		{
			get { return m_DOB; }
			set { m_DOB = value; }
		}
		public DateTime EmploymentStart
		{
			get { return m_EmploymentStart; }
			set { m_EmploymentStart = value; }
		}
		public DateTime EmploymentEnd
		{
			get { return m_EmploymentEnd; }
			set { m_EmploymentEnd = value; }
		}
		public string SupervisorFullName
		{
			get { return m_SupervisorFullName; }
			set { m_SupervisorFullName = value; }
		}
		public string Email
		{
			get { return m_Email; }
			set { m_Email = value; }
		}
		public string City
		{
			get { return m_City; }
			set { m_City = value; }
		}
		public string Telephone
		{
			get { return m_Telephone; }
			set { m_Telephone = value; }
		}
		public string Comments
		{
			get { return m_Comments; }
			set { m_Comments = value; }
		}
		
		/// <summary>
		/// Each distinct PersonId becomes one item, in the order the id first appears. Person-level
		/// values come from the group's first row, which is never null because GroupBy yields no
		/// empty groups.
		/// </summary>
		public static IList<AccountabilityMasterDetailRaw> ConvertFromViewEmployeeInfo(IList<ViewEmployeeInfo> employeeInfos)
		{
			var results = new List<AccountabilityMasterDetailRaw>();
			var persons = employeeInfos.GroupBy(ei => ei.PersonId).ToList();
			foreach (var person in persons)
			{
				var firstPerson = person.FirstOrDefault();
				// True when at least one name part is present, which adds the ", " separator.
				bool personNameOnly = !(string.IsNullOrEmpty(firstPerson.LastName) && string.IsNullOrEmpty(firstPerson.FirstName));
				bool supNameOnly = !(string.IsNullOrEmpty(firstPerson.SupervisorLastName) && string.IsNullOrEmpty(firstPerson.SupervisorFirstName));

				var item = new AccountabilityMasterDetailRaw();
				item.PersonIDName = firstPerson.ID;
				// E.g. LastName "Doe" and FirstName "Jane" give "Doe, Jane", while both empty give
				// an empty string.
				item.PersonFullName = string.Format("{0}{1}{2}", firstPerson.LastName, (personNameOnly ? ", " : string.Empty), firstPerson.FirstName);
				item.PersonTitle = firstPerson.Title;
				item.OrganisationFullPath = firstPerson.OrganisationFullPath;
				item.IsMale = firstPerson.IsMale;
				item.DOB = (firstPerson.DOB != null) ? firstPerson.DOB.Value : Defines.EmptyDate;
				item.EmploymentStart = firstPerson.EmploymentEffectiveFrom;
				item.EmploymentEnd = firstPerson.EmploymentEffectiveTo;
				// Same rule for the supervisor, so a person without supervisor names gets an empty
				// string.
				item.SupervisorFullName = string.Format("{0}{1}{2}", firstPerson.SupervisorLastName, (supNameOnly ? ", " : string.Empty), firstPerson.SupervisorFirstName);
				item.Email = firstPerson.Email;
				item.City = firstPerson.City;
				// As in AccountabilityData, only the area code is kept.
				item.Telephone = firstPerson.TelephoneAreaCode;
				item.Comments = firstPerson.Notes;
				//Employments
				var employments = person.Where(ei => !ei.EmploymentId.Equals(Guid.Empty)).GroupBy(ei => ei.EmploymentId).ToList();
				foreach (var employment in employments)
				{
					var firstEmployment = employment.FirstOrDefault();
					// Uses this employment row's supervisor names, which may differ from the
					// person-level supervisor built from the group's first row.
					bool personReportsTo = !(string.IsNullOrEmpty(firstEmployment.SupervisorLastName) &&
											 string.IsNullOrEmpty(firstEmployment.SupervisorFirstName));
					var employmentItem = new EmploymentDataRaw();
					employmentItem.EmploymentOrganisation = firstEmployment.OrganisationName;
					employmentItem.EmploymentOrganisationFullPath = firstEmployment.OrganisationFullPath;
					employmentItem.EmploymentAlternateOrganisationName = firstEmployment.AlternateOrganisationName;
					employmentItem.EmploymentRole = firstEmployment.RoleInOrganisationName;
					employmentItem.EffectiveFrom = firstEmployment.EmploymentEffectiveFrom;
					employmentItem.EffectiveTo = firstEmployment.EmploymentEffectiveTo;
					employmentItem.Position = firstEmployment.Position;
					employmentItem.Company = firstEmployment.Company;
					// Here a null flag becomes false for both FieldSalesForce and
					// InternalEmployee, overriding EmploymentDataRaw's default of true for
					// InternalEmployee.
					employmentItem.FieldSalesForce = (firstEmployment.FieldSalesForce != null) ? firstEmployment.FieldSalesForce.Value : false;
					employmentItem.InternalEmployee = (firstEmployment.InternalEmployee != null) ? firstEmployment.InternalEmployee.Value : false;
					employmentItem.SupervisorFullName = string.Format("{0}{1}{2}", firstEmployment.SupervisorLastName, (personReportsTo ? ", " : string.Empty), firstEmployment.SupervisorFirstName);
					item.Employments.Add(employmentItem);
				}
				//Curriculums
				var curriculums = person.Where(ei => !ei.CurriculumId.Equals(Guid.Empty)).GroupBy(ei => ei.CurriculumId).ToList();
				foreach (var curriculum in curriculums)
				{
					var firstCurriculum = curriculum.FirstOrDefault();
					var curriculumItem = new CurriculumDataRaw();
					curriculumItem.CurriculumName = firstCurriculum.CurriculumName;
					curriculumItem.CurriculumFullPath = firstCurriculum.CurriculumFullPath;
					curriculumItem.CurriculumVersionName = firstCurriculum.CurriculumVersionName;
					curriculumItem.CurriculumVersionEffectiveFrom = firstCurriculum.CurriculumVersionEffectiveFrom;
					curriculumItem.CurriculumVersionEffectiveTo = firstCurriculum.CurriculumVersionEffectiveTo;
					item.Curriculums.Add(curriculumItem);
				}
				// Tracking entries are keyed by TrackingIssueId, so several rows for one issue
				// collapse to the first row's date and title.
				var trackings = person.Where(ei => !ei.TrackingIssueId.Equals(Guid.Empty)).GroupBy(ei => ei.TrackingIssueId).ToList();
				foreach (var tracking in trackings)
				{
					var firstTracking = tracking.FirstOrDefault();
					var trackingItem = new TrackingDetailDataRaw();
					trackingItem.TrackingDate = (firstTracking.TrackingDetailDate != null) ? firstTracking.TrackingDetailDate.Value : Defines.EmptyDate;
					trackingItem.TrackingTitle = firstTracking.TrackingIssueTitle;
					item.TrackingDetails.Add(trackingItem);
				}
				results.Add(item);
			}
			return results;
		}
	}

	/// <summary>
	/// Settable employment values; if never assigned, InternalEmployee stays true and
	/// SupervisorFullName stays null.
	/// </summary>
	public class EmploymentDataRaw
	{
		private string m_EmploymentOrganisation = string.Empty;
		private string m_EmploymentOrganisationFullPath = string.Empty;
		private string m_EmploymentAlternateOrganisationName = string.Empty;
		private string m_EmploymentRole = string.Empty;
		private DateTime m_EffectiveFrom = Defines.EmptyDate;
		private DateTime m_EffectiveTo = Defines.EmptyDate;
		private string m_Position = string.Empty;
		private string m_Company = string.Empty;
		private bool m_FieldSalesForce = false;
		private bool m_InternalEmployee = true;
		private string m_SupervisorFullName;

		public string EmploymentOrganisation
		{
			get { return m_EmploymentOrganisation; }
			set { m_EmploymentOrganisation = value; }
		}
		public string EmploymentOrganisationFullPath
		{
			get { return m_EmploymentOrganisationFullPath; }
			set { m_EmploymentOrganisationFullPath = value; }
		}
		public string EmploymentAlternateOrganisationName
		{
			get { return m_EmploymentAlternateOrganisationName; }
			set { m_EmploymentAlternateOrganisationName = value; }
		}
		public string EmploymentRole
		{
			get { return m_EmploymentRole; }
			set { m_EmploymentRole = value; }
		}
		public DateTime EffectiveFrom
		{
			get { return m_EffectiveFrom; }
			set { m_EffectiveFrom = value; }
		}
		public DateTime EffectiveTo
		{
			get { return m_EffectiveTo; }
			set { m_EffectiveTo = value; }
		}
		public string Position
		{
			get { return m_Position; }
			set { m_Position = value; }
		}
		public string Company
		{
			get { return m_Company; }
			set { m_Company = value; }
		}
		public bool FieldSalesForce
		{
			get { return m_FieldSalesForce; }
			set { m_FieldSalesForce = value; }
		}
		public bool InternalEmployee
		{
			get { return m_InternalEmployee; }
			set { m_InternalEmployee = value; }
		}
		public string SupervisorFullName
		{
			get { return m_SupervisorFullName; }
			set { m_SupervisorFullName = value; }
		}
	}

	public class EmploymentDataRawCollection : List<EmploymentDataRaw>, ITypedList
	{
		#region ITypedList Members

		/// <summary>
		/// Reports the same list name "Employments" as EmploymentDataCollection but describes
		/// EmploymentDataRaw properties.
		/// </summary>
		PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
		{
			return TypeDescriptor.GetProperties(typeof(EmploymentDataRaw));
		}

		string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
		{
			return "Employments";
		}

		#endregion
	}
}
