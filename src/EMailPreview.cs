/*
 * Holds the data for one e-mail preview of a person: names, internal ID, department path,
 * supervisor names and the HTML body. The constructor sets these and getters read them. Only the
 * system log entry, the training text and the code page can change afterwards. The Encoding
 * property turns the code page into an Encoding object on each read.
 */
using System.Text;

namespace DomainModel {
	// create preview without email attachments
	public struct EMailPreview 
	{

		private string m_Name;
		private string m_FirstName;
		private string m_MessageBodyAsHtml;
		private string m_InternalIDPerson;
		private string m_DepartmentFullPath;
		private string m_SupervisorLastName;
		private string m_SupervisorFirstName;
		private string m_SystemLogEntry;
		private string m_UsedTrainingVersAsFlatText;

		private int m_CodePage;

		/// <summary>
		/// The log entry and training text start as empty strings, not null. Because this is a
		/// struct, a parameterless new EMailPreview() leaves every string null and the code page 0.
		/// </summary>
		public EMailPreview(	
			string name, 
			string firstname, 
			string bodyAsHTML, 
			string internalIDPerson,
			string departmentFullPath,
			string superVisorLastName,
			string superVisorFirstName,
			int codePage) {

			m_Name = name;
			m_FirstName = firstname;
			m_MessageBodyAsHtml = bodyAsHTML;
			m_InternalIDPerson = internalIDPerson;
			m_DepartmentFullPath = departmentFullPath;
			m_SupervisorLastName = superVisorLastName;
			m_SupervisorFirstName = superVisorFirstName;
			m_SystemLogEntry = "";
			m_UsedTrainingVersAsFlatText = "";
			m_CodePage = codePage;
		}

		public string Name {
			get { return m_Name;}
		}

		public string FirstName {
			get { return m_FirstName;}
		}

		public string MessageBodyAsHtml {
			get { return m_MessageBodyAsHtml;}
		}

		public string InternalIDPerson {

			get { return m_InternalIDPerson;}

		}

		public string DepartmentFullPath {
			get { return m_DepartmentFullPath;}
		}

		public string SupervisorLastName {
			get { return m_SupervisorLastName;}
		}

		public string SupervisorFirstName {
			get { return m_SupervisorFirstName;}
		}

		/// <summary>
		/// Yields "Last, First". When the first name is empty, the comma and space still remain.
		/// </summary>
		public string SupervisorFullName {
			get { return m_SupervisorLastName + ", " + m_SupervisorFirstName;}
		}

		/// <summary>
		/// Because this is a struct, setting this on a copy, such as an item read from a list,
		/// leaves the original value unchanged.
		/// </summary>
		public string SystemLogEntry {
			get { return m_SystemLogEntry;}
			set { m_SystemLogEntry = value;}
		}

		public string UsedTrainingVersAsFlatText {
			get { return m_UsedTrainingVersAsFlatText;}
			set { m_UsedTrainingVersAsFlatText = value;}
		}

		public int CodePage {
			get {return m_CodePage;}
			set {m_CodePage = value;}
		}

		/// <summary>
		/// Scans the installed encodings for one whose code page equals m_CodePage and returns null
		/// when none matches.
		/// </summary>
		public Encoding Encoding {
			get {
				EncodingInfo[] availableEncodings = Encoding.GetEncodings();
				foreach (EncodingInfo enc in availableEncodings)
				{
					if (enc.CodePage == m_CodePage)
						return enc.GetEncoding();
				}

				return null;
			}
		}



	}
}
