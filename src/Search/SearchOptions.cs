/*
 * Parameter objects for searches. The base class holds a search string that can never be null. The
 * subclasses add either an expiry flag or an organisation name, and the trainer options reuse the
 * search string as the trainer's last name.
 */
using System;

namespace DomainModel.Search
{
    public class SearchOptions
    {
        private string m_searchString;

        public SearchOptions(string searchString)
        {
            SearchString = searchString;
        }

        public string SearchString
        {
            get { return m_searchString; }
            set
            {
                if (value == null)
                {
                    // The check also runs through the constructor, so no instance ever holds a
                    // null string; an empty string is accepted.
                    throw new ArgumentNullException();
                }
                m_searchString = value;
            }
        }
    }

    public class SearchPartyOptions : SearchOptions
    {
        private bool m_searchExpire;

        public SearchPartyOptions(string searchString, bool searchExpire)
            : base(searchString)
        {
            SearchExpire = searchExpire;
        }

        public bool SearchExpire
        {
            get { return m_searchExpire; }
            set { m_searchExpire = value; }
        }
    }

    public class SearchTrainingOptions : SearchOptions
    {
        private bool m_searchExpire;

        public SearchTrainingOptions(string searchString, bool searchExpire) : base(searchString)
        {
            SearchExpire = searchExpire;
        }

        public bool SearchExpire
        {
            get { return m_searchExpire; }
            set { m_searchExpire = value; }
        }
    }

    public class SearchTrainerOptions : SearchOptions
    {
        /// <summary>
        /// The constructor overwrites this default, and the setter accepts null.
        /// </summary>
        private string m_organisationName = String.Empty;

        public SearchTrainerOptions(string trainerLastName, string organisationName) : base(trainerLastName)
        {
            OrganisationName = organisationName;
        }


        /// <summary>
        /// An alias for SearchString, so assigning null here throws the same way.
        /// </summary>
        public string TrainerLastName
        {
            get { return SearchString; }
            set { SearchString = value; }
        }


        public string OrganisationName
        {
            get { return m_organisationName; }
            set { m_organisationName = value; }
        }
    }
}
