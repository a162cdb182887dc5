/*
 * Defines a plain row of curriculum and current-version data, and a list of such rows that reports
 * its columns through ITypedList. Data-binding consumers that ask the list for its columns get the
 * public properties of CurriculumDataRaw, and they get the list name "Curriculums".
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;

using DordaDor.Core;

namespace DomainModel.Fetchers
{
    public class CurriculumDataRaw
    {
        
        #region public
        public string CurriculumName 
        { get { return m_CurriculumName; } set { m_CurriculumName = value; } }
        public string CurriculumFullPath 
        { get { return m_CurriculumFullPath; } set { m_CurriculumFullPath = value; } }
        /// <summary>
        /// The three version properties are backed by fields named m_Current*, so a row holds one
        /// chosen version, not a history.
        /// </summary>
        public string CurriculumVersionName 
        { get { return m_CurrentVersionName; } set { m_CurrentVersionName = value; } }
        public DateTime CurriculumVersionEffectiveFrom 
        { get { return m_CurrentVersionEffectiveFrom; } set { m_CurrentVersionEffectiveFrom = value; } }
        public DateTime CurriculumVersionEffectiveTo
        { get { return m_CurrentVersionEffectiveTo; } set { m_CurrentVersionEffectiveTo = value; } }
        #endregion

        #region private fields
        private string m_CurriculumName = String.Empty;
        private string m_CurriculumFullPath = String.Empty;
        private string m_CurrentVersionName = String.Empty;
        private DateTime m_CurrentVersionEffectiveFrom = Defines.EmptyDate;
        private DateTime m_CurrentVersionEffectiveTo = Defines.EmptyDate;
        #endregion /*private fields*/
    }

    public class CurriculumDataRawCollection: List<CurriculumDataRaw>, ITypedList
    {
        #region ITypedList Members

        /// <summary>
        /// listAccessors is ignored, so any accessor path yields the same five CurriculumDataRaw
        /// properties.
        /// </summary>
        PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            return TypeDescriptor.GetProperties(typeof(CurriculumDataRaw));
        }

        string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
        {
            return "Curriculums";
        }

        #endregion /*ITypedList Members*/
    }
}
