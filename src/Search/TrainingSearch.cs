/*
 * Finds trainings by a search string. The entity-query path matches the string against each
 * training version's ID, title and synonyms, reduces the hits to distinct trainings, then keeps
 * only those whose expiry state matches options.SearchExpire. The user-based path picks a user or
 * group for the given user, then runs a stored-procedure query that also takes a date, a temporal
 * type and a time range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IdeaBlade.EntityModel;
using DordaDor.ThirdParty.IdeaBlade;
using DordaDor.Core;
using DomainModel.Security;

namespace DomainModel.Search{
	public class TrainingSearch
	{
		public IList<Training> Search(DomainModelEntityManager dem, SearchTrainingOptions options)
		{
			if (options == null || dem == null)
				throw new ArgumentNullException();
			return SearchEntities(dem, options);
		}
		/// <summary>
		/// Calls StoredPocedure: "SearchTainingByUser" that searches for Trainings with Versions that are
		/// active on the given date
		/// </summary>
		/// <param name="options"></param>
		/// <param name="em"></param>
		/// <param name="user"></param>
		/// <param name="timePoint"></param>
		/// <param name="type"></param>
		/// <param name="range"></param>
		/// <returns></returns>
		public IList<ViewTrainingsByGroup> Search(SearchTrainingOptions options, DomainModelEntityManager em,  AppUser user, 
			DateTime timePoint, TrainingVersionTemporalType type, TimeRange range)
		{
			if (em == null || BaseEntity.IsNullEntity(user))
				throw new ArgumentNullException();
			AppUser usr = null;
			AppHelperEntityManager helper = new AppHelperEntityManager(em);
			DordaDor.Security.UserPrincipal up = helper.GetUserPrincipal();
			// When permission checks are skipped, the given user is queried directly. Otherwise
			// the user or group from that user's security principal is passed instead.
			if (up.IgnorePermissionChecks()) {
				usr = user;
			}
			else {
				AppSecurityPrincipal sp = user.GetSecurityPrincipal();
				usr = sp.UserOrGroup;
			}
				

			// The procedure receives the temporal type as its underlying integer value.
			int temp = (int)type;
			DateTime? time = null;
			// An empty date is sent as null, not as the empty-date value.
			if (!Defines.IsEmptyDate(timePoint))
				time = timePoint;
			StoredProcQuery query = em.SearchTrainingByUserQuery(
				usr.InternalId, options.SearchString, options.SearchExpire,
				time, temp, range.Start, range.End);
			IList<ViewTrainingsByGroup> trainings = 
				em.ExecuteQuery(query).Cast<ViewTrainingsByGroup>().ToList<ViewTrainingsByGroup>();
			return trainings;       
		}

		// alternative with sp
		protected IList<Training> SearchStoredProcedure(DomainModelEntityManager entMan, SearchTrainingOptions options)
		{
			IList<Training> trainings = entMan.SearchTraining(
				options.SearchString, options.SearchExpire).ToList<Training>();
			return trainings;
		}

		// alternative with direct query
		protected IList<Training> SearchEntities(DomainModelEntityManager entMan, SearchTrainingOptions options)
		{
			if (options == null || entMan == null)
				throw new ArgumentNullException();

			// Synonyms are checked for null before Contains because they are optional. Distinct
			// collapses a training that matches through several versions into one result.
			IEntityQuery<Training> query = entMan.TrainingVersions.Where(
				tVer => tVer.Training.ID.Contains(options.SearchString) ||
				tVer.Title.Contains(options.SearchString) ||
				((tVer.IntegratedSynonym != null) &&
				tVer.IntegratedSynonym.Contains(options.SearchString)) ||
				((tVer.UserDefinedSynonym != null) &&
				tVer.UserDefinedSynonym.Contains(options.SearchString))).Select(tVer=>tVer.Training).Distinct(); 
			/* check for expiry */
			List<Training> ctrainings = new List<Training>();
			foreach (Training t in query) {
				// Expired means the expiry is on or before the configured current date. For
				// example, an expiry equal to today counts as expired.
				bool expired = (t.GetExpiry() > SysConfig.GetCurrentDate(entMan)) ? false : true;
				// SearchExpire true keeps only expired trainings, and false keeps only unexpired
				// ones.
				if (options.SearchExpire == expired)
					ctrainings.Add(t);
			}
			return ctrainings;
		}
	}
}
