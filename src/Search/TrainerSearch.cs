/*
 * Finds trainers by scanning every trainer organisation and returning one AccountabilityData per
 * matching person. Each result carries the organisation's first e-mail address, telephone number
 * and postal address. An organisation whose name contains OrganisationName, ignoring case,
 * contributes all its persons; otherwise only persons whose name contains TrainerLastName are
 * kept.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace DomainModel.Search {
	public class TrainerSearch {

		private SearchTrainerOptions m_SearchOptions;

		public SearchTrainerOptions SearchOptions {
			get {return m_SearchOptions;}
		}

		public TrainerSearch(SearchTrainerOptions options) {

			if (options == null)
				throw new ArgumentNullException();

			m_SearchOptions = options;
		}

		public IList<Fetchers.AccountabilityData> Search(DomainModelEntityManager entityManager) {

			DomainModelEntityManager EntityManager = entityManager;

			if (EntityManager == null)
				throw new ArgumentNullException();

			List<Fetchers.AccountabilityData> retlist = new List<Fetchers.AccountabilityData>();

			IList<Organisation> organisations = Organisation.GetTrainerOrganisations(EntityManager);

			foreach (Organisation org in organisations) {

				// An empty OrganisationName matches no organisation, so then persons are filtered
				// by their names.
				bool match_org = (!string.IsNullOrEmpty(this.SearchOptions.OrganisationName) && org.Name.IndexOf(this.SearchOptions.OrganisationName, StringComparison.OrdinalIgnoreCase) > -1);

				IList<Person> persons = org.GetAllPersons();

				foreach (Person pers in persons) {

					if (!match_org) {

						// An empty TrainerLastName matches every person, because IndexOf with an
						// empty string returns 0. For example, "er" matches the name "Baker"
						// regardless of case.
						bool match_person = (pers.Name.IndexOf(this.SearchOptions.TrainerLastName, StringComparison.OrdinalIgnoreCase) > -1);

						if (!match_person)
							continue;
					}

					Fetchers.AccountabilityData item = new Fetchers.AccountabilityData();
					item.Person = pers;
					item.Organisation = org;
					// FirstOrDefault gives null when the organisation has no entry of that kind.
					item.EmailAddress = org.EmailAddresses.FirstOrDefault();
					item.TelephoneNumber = org.TelephoneNumbers.FirstOrDefault();
					item.Address = org.Addresses.FirstOrDefault();

					retlist.Add(item);
				}
			}

			return retlist;
		}
	}
}
