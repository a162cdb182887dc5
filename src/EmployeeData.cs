/*
 * Holds descriptive attributes of an employee as a plain mutable data holder with no logic of its
 * own. Each property reads and writes its backing field directly, so the only behaviour is the
 * starting value each field is given.
 */
using System;
using DordaDor.Core;

namespace DomainModel
{
    public class EmployeeData
    {
        #region Properties

        public bool IndoorService
        {
            get { return m_IndoorService; }
            set { m_IndoorService = value; }
        }

        /// <summary>
        /// New instances start with IndoorService, InternalEmployee and Sex all true, and the
        /// setters accept any value without checks.
        /// </summary>
        private bool m_IndoorService = true;

        public bool InternalEmployee
        {
            get { return m_InternalEmployee; }
            set { m_InternalEmployee = value; }
        }

        private bool m_InternalEmployee = true;

        public string Company
        {
            get { return m_Company; }
            set { m_Company = value; }
        }

        /// <summary>
        /// String fields start as string.Empty, not null, so reading Company, Title, Position,
        /// Email or Notes on a fresh instance gives an empty string; nothing stops a caller from
        /// assigning null later.
        /// </summary>
        private string m_Company = string.Empty;

        public string Title
        {
            get { return m_Title; }
            set { m_Title = value; }
        }

        private string m_Title = string.Empty;

        public bool Sex
        {
            get { return m_Sex; }
            set { m_Sex = value; }
        }

        private bool m_Sex = true;

        public string Position
        {
            get { return m_Position; }
            set { m_Position = value; }
        }

        private string m_Position = string.Empty;

        public string Email
        {
            get { return m_Email; }
            set { m_Email = value; }
        }

        private string m_Email = string.Empty;

        public DateTime EngagementDate
        {
            get { return m_EngagementDate; }
            set { m_EngagementDate = value; }
        }

        /// <summary>
        /// EngagementDate and DOB start at Defines.EmptyDate, so callers can detect an unset date
        /// by comparing against that value.
        /// </summary>
        private DateTime m_EngagementDate = Defines.EmptyDate;

        public DateTime RetirementDate
        {
            get { return m_RetirementDate; }
            set { m_RetirementDate = value; }
        }

        /// <summary>
        /// RetirementDate starts at Defines.MaxDate rather than the empty date, so an unset
        /// retirement is told apart by a different sentinel than the other dates.
        /// </summary>
        private DateTime m_RetirementDate = Defines.MaxDate;

        public DateTime DOB
        {
            get { return m_DOB; }
            set { m_DOB = value; }
        }

        private DateTime m_DOB = Defines.EmptyDate;

        public string Notes
        {
            get { return m_Notes; }
            set { m_Notes = value; }
        }

        private string m_Notes = string.Empty;

        #endregion
    }
}
