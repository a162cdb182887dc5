/*
 * Filters every Person returned by Party.GetParties by expiry state and by a case-insensitive
 * substring match on ID, first name or name. Search rejects null arguments, then delegates to
 * SearchEntities, which returns a new list of the matches.
 */
using System;
using System.Collections.Generic;
using IdeaBlade.EntityModel;
using DomainModel.Fetchers;
using IdeaBlade.Query;

namespace DomainModel.Search
{
    public class PersonSearch
    {
        public IList<Person> Search(DomainModelEntityManager dem, SearchPartyOptions options)
        {
            if (options == null || dem == null)
            {
                throw new ArgumentNullException();
            }
            return SearchEntities(dem, options);
        }

        protected IList<Person> SearchEntities(DomainModelEntityManager dem, SearchPartyOptions options)
        {
            IList<Person> queryResult = Party.GetParties<Person>(dem);

            List<Person> filteredQueryResult = new List<Person>();


            foreach (Person personEntity in queryResult)
            {
                bool isExpire = (personEntity.ExpiryDate.HasValue && personEntity.ExpiryDate.Value <= SysConfig.GetCurrentDate(dem));
                // The XOR drops a person whose expiry state differs from SearchExpire: true keeps
                // only persons whose ExpiryDate is on or before SysConfig's current date, false
                // keeps only unexpired ones.
                if (options.SearchExpire ^ isExpire)
                {
                    continue;
                }


                // A match in any one field adds the person.
                if (personEntity.ID.IndexOf(options.SearchString, StringComparison.OrdinalIgnoreCase) >= 0 ||
                    personEntity.FirstName.IndexOf(options.SearchString, StringComparison.OrdinalIgnoreCase) >= 0 ||
                    personEntity.Name.IndexOf(options.SearchString, StringComparison.OrdinalIgnoreCase) >= 0
                    )
                {
                    filteredQueryResult.Add(personEntity);
                }
            }

            
            
           
            return filteredQueryResult;

        }
    }
}
