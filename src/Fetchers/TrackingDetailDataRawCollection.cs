/*
 * Defines a two-field tracking row and a list of such rows that reports its columns through
 * ITypedList. Binding consumers see TrackingDate and TrackingTitle under the list name
 * "TrackingDetails".
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;

using DordaDor.Core;
namespace DomainModel.Fetchers
{
    public class TrackingDetailDataRaw
    {
        #region public
        public DateTime TrackingDate
        { get { return m_TrackingDate; } set { m_TrackingDate = value; } }
        public string TrackingTitle
        { get { return m_TrackingTitle; } set { m_TrackingTitle = value; } }
        #endregion

        #region private fields
        private DateTime m_TrackingDate = Defines.EmptyDate;
        private string m_TrackingTitle = String.Empty;
        #endregion /*private fields*/
    }

    public class TrackingDetailDataRawCollection : List<TrackingDetailDataRaw>, ITypedList
    {
        #region ITypedList Members

        /// <summary>
        /// Ignores listAccessors and always describes TrackingDetailDataRaw, even when the list is
        /// empty.
        /// </summary>
        PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            return TypeDescriptor.GetProperties(typeof(TrackingDetailDataRaw));
        }

        string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
        {
            return "TrackingDetails";
        }

        #endregion /*ITypedList Members*/
    }

}
