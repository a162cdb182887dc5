using System;
using System.Collections.Generic;
using System.Linq;
using IdeaBlade.EntityModel;
using DordaDor.Core;
using DordaDor.SkillCon;
namespace DomainModel{
	/// <summary>
	/// This class calculates a valid <see cref="DordaDor.Core.TimeRange"/> for a <see cref="Training"/>
	/// based on the the attempted effective date range of a <see cref="TrainingVersion"/>
	/// </summary>
	[System.Obsolete]
	public class VersionCalculator : DordaDor.Core.BaseVersionCalculator
	{
		#region Nested Enum
		public enum AutoUpdate
		{
			Unchanged,
			AutoEndLastEndlessVersionRequested,
			AutoEndLastEndlessVersionDone
		}
		#endregion
		#region Fields
		private Training m_Training;
		private DateTime m_ReferenceDate;
		private TimeRange m_ReferenceRange;
		private AutoUpdate m_AutoUpdate = AutoUpdate.Unchanged;
		#endregion
		#region Properties
		public AutoUpdate AutoUpdateFlag
		{
			get { return m_AutoUpdate; }
			set { m_AutoUpdate = value; }
		}

		protected Training Training
		{
			get { return m_Training; }
		}
		protected DateTime ReferenceDate
		{
			get { return m_ReferenceDate; }
		}
		protected TimeRange ReferenceRange
		{
			get { return m_ReferenceRange; }
		}
		#endregion

		#region Constructors
		public VersionCalculator(Training training, TimeRange range)
		{
		   m_Training = training;
		   m_ReferenceDate = range.Start;
		   m_ReferenceRange = range;
		}
		#endregion

		/// <summary>
		/// Given a <see cref="Training"/>, and a suggested <see cref="DordaDor.Core.TimeRange"/>, a valid <see cref="DordaDor.Core.TimeRange"/> is calculated
		/// to represent an effective time range that does not collide with existing <see cref="TrainingVersions"/>, 
		/// but satisfies the suggested range as close as possible.  
		/// A CalculationException is thrown if a valid range cannot be calculated.
		/// </summary>
		protected override DordaDor.Core.TimeRange DoCalculate()
		{
			TimeRange recommended = null;
			if (GetTimeRangeBasedOnReferenceRange(out recommended) == false) {
				throw new CalculationException(DomainModel.Resources.ErrorMessages.SE_UnableToCalculateFromInputRange + ReferenceRange.ToString());
			}
			return recommended;
		}
		/// <summary>
		/// This method encapsulates the range calculation and coordinates what Strategy method to call to attempt 
		/// to find the best range.
		/// </summary>
		private bool GetTimeRangeBasedOnReferenceRange(out TimeRange recommended)
		{
			// Reloads the training's versions from the store, keeping local edits, so the overlap
			// checks below see versions saved by others since the training was loaded.
			this.Training.EntityAspect.EntityManager.RefetchEntity(this.Training, MergeStrategy.PreserveChanges);
			recommended = ReferenceRange;
			// Versions are ordered by EffectiveFrom, so FirstOrDefault and LastOrDefault below
			// give the earliest and latest version.
			IOrderedEnumerable<TrainingVersion> ordered = from tv in this.Training.TrainingVersions
														  orderby tv.EffectiveFrom
														  select tv;
			IList<TrainingVersion> versions = ordered.ToList();
			IEnumerable<TrainingVersion> included = from v in versions
													where v.Effectivity.Includes(ReferenceRange)
													select v;
			// Only a version whose effectivity fully includes the requested range counts as a
			// match; a range that merely overlaps a version still takes the "free" branch.
			TrainingVersion match = included.FirstOrDefault();
			if (match == null) {
				// the selected reference range is free
				DateTime start = new DateTime();
				start = new DateTime(ReferenceRange.Start.Ticks);
				DateTime end = new DateTime();
				end = new DateTime(ReferenceRange.End.Ticks);
				// An inverted input range collapses to a single point at its start, e.g. start 10
				// Mar with end 5 Mar gives 10 Mar to 10 Mar.
				end = end < start ? start : end;
				// probably start is Defines.MaxDate here: for that reason
				// MoveIfMinMax is placed here
				if (MoveIfMinMax(ReferenceRange, versions, out recommended) == true)
					return true;
				recommended = ExtendRange(new TimeRange(start, end), versions);
				return true;
			}
			// select range overlaps existing, so attempt to move or cut it
			if (FindBestFit(ReferenceRange, versions, out recommended) == true) {
				return true;
			}
			
			return false;
		}

		// this method tries to find the best fit by extending the given range
		private TimeRange ExtendRange(TimeRange range, IList<TrainingVersion> versions)
		{
			TimeRange newRange = range;
			DateTime start = newRange.Start;
			DateTime end = newRange.End;
			TrainingVersion first = versions.FirstOrDefault();
			TrainingVersion last = versions.LastOrDefault();
			// effTotal is only built when at least one version exists.
			TimeRange effTotal = first != null && last != null ? new TimeRange(first.Effectivity.Start, last.Effectivity.End) : null;
			if (first != null && last != null) {
				DateTime d;
				// check start
				if (range.EndsOnOrBefore(first.Effectivity.Start)) {
					end = first.Effectivity.Start;
					// The new range ends the day before the first version starts, e.g. a first
					// version starting 1 Jun gives an end of 31 May.
					end = new DateTime((end = end.AddDays(-1)).Ticks);
					// If ending the day before would make a one-day range, the end is pushed out
					// one day so the check below can still pass.
					end = end.Equals(start) ? end.AddDays(1) : end;
					if (end > start)
						return new TimeRange(start, end);
				}
				// check end
				if (range.StartsOnOrAfter(last.Effectivity.End)) {
					start = last.Effectivity.End;
					// The new range starts the day after the last version ends, e.g. a last
					// version ending 31 Dec gives a start of 1 Jan.
					start = new DateTime((start = start.AddDays(1)).Ticks);
					end = end.Equals(start) ? end.AddDays(1) : end;
					if (end > start)
						return new TimeRange(start, end);
				}
				d = effTotal.End;
				// This branch only runs when the versions do not already end at MaxDate, i.e. when
				// no endless version closes the timeline.
				if (! d.Date.Equals(Defines.MaxDate.Date)) {
					// ok check endless
					if (range.End >= effTotal.Start && range.End <= effTotal.End) {
						TrainingVersion shifted = versions.Where(v => v.Effectivity.Includes(end)).FirstOrDefault();
						if (shifted != null) {
							end = first.Effectivity.Start;
							end = new DateTime((end = end.AddDays(-1)).Ticks);
							end = end.Equals(start) ? end.AddDays(1) : end;
							if (end > start)
								return new TimeRange(start, end);
						}
					}
					// do the same for start
					if (range.Start >= effTotal.Start && range.Start <= effTotal.End) {
						TrainingVersion shifted = versions.Where(v => v.Effectivity.Includes(start)).FirstOrDefault();
						if (shifted != null) {
							start = last.Effectivity.End;
							start = new DateTime((start = start.AddDays(1)).Ticks);
							end = end.Equals(start) ? end.AddDays(1) : end;
							if (end > start)
								return new TimeRange(start, end);
						}
					}
					// add behind
					if (range.End >= effTotal.End) {
						start = last.Effectivity.End;
						start = new DateTime((start = start.AddDays(1)).Ticks);
						end = end.Equals(start) ? end.AddDays(1) : end;
						if (end > start)
							return new TimeRange(start, end);
					}
				}
			}
			// This is reached when no extension fits; if FindBestFit fails, newRange holds the
			// unchanged input range.
			if (FindBestFit(range, versions, out newRange))
				return newRange;
			return newRange;
		}

		// this method handles the case when a new version is inserted - and the trainings effectiveness range has max/max val
		// and the new version is starting with Date.Now or after.
		private bool MoveIfMinMax(TimeRange range, IList<TrainingVersion> versions, 
			out TimeRange newRange)
		{
			newRange = range;
			DateTime start = range.Start;
			DateTime end = range.End;
			TrainingVersion first = versions.FirstOrDefault();
			TrainingVersion last = versions.LastOrDefault();
			if (first == null || last == null) return false;
			// A range that spans every existing version, the last not endless, is moved to start the
			// day after the last version ends; its end is kept unless it would not lie after the new start.
			if (range.StartsOnOrBefore(first.Effectivity.Start)
				&& range.EndsOnOrAfter(last.Effectivity.End) && !new VersionHelper().IsMax(last)) {
					start = last.Effectivity.End;
					start = start.AddDays(1);
					end = end <= start ? start.AddDays(1) : end;
					newRange = new TimeRange(start, end);
					return true;
			}
			// With exactly one endless version, a range starting on or before it is cut to end the
			// day before that version starts.
			if (first == last) {
				VersionHelper vh = new VersionHelper();
				if (vh.IsMax(first) && range.StartsOnOrBefore(first.Effectivity.Start)) {
					end = first.Effectivity.Start.AddDays(-1);
					// The start steps back one day when it is not before the new end, so that
					// start stays earlier than end.
					start = start < end ? start : start.AddDays(-1);
					newRange = new TimeRange(start, end);
					return true;
				}
			}

			return false;
		}

		// tries to get based on reference date + surrounding effectivities
		private bool FindBestFit(TimeRange range, IList<TrainingVersion> versions, 
			out TimeRange recommended)
		{
			recommended = range;
			// With no versions at all there is nothing to fit around, and the caller keeps the
			// reference range.
			if (versions.Count == 0) return false;
			// is there a version covering the reference date (i.e. we are somewhere inbetween .. )
			IEnumerable<TrainingVersion> overlapping = from v in versions
													   where v.Effectivity.Includes(ReferenceDate)
													   select v;
			TrainingVersion si = overlapping.FirstOrDefault();
			if (si == null)
				si = versions.FirstOrDefault();
			VersionHelper vh;
			TrainingVersion current, prev;
			DateTime start, end;
			// An endless version ends on MaxDate; the gap search runs only from a version that has
			// a defined end.
			if (!si.Effectivity.End.Date.Equals(Defines.MaxDate.Date)) {
				// selected version is not the endless one - loop through the following versions
				vh = new VersionHelper();
				current = si;
				prev = vh.GetNextVersion(current, versions);
				if (prev != null) {
					do {
						// while lope, if found gap between current and prev
						// return gap timerange 
						if (vh.HasGap(current, prev)) {
							// A gap between two consecutive versions becomes the recommendation:
							// it runs from the day after current ends to the day before the next
							// one starts.
							start = current.Effectivity.End;
							start = new DateTime(start.Ticks);
							start = start.AddDays(1);
							end = ReferenceRange.End;
							end = new DateTime(end.Ticks);
							long ticks = prev.Effectivity.Start.AddDays(-1).Ticks;
							end = new DateTime(ticks);
							end = end < start ? start : end;
							recommended = new TimeRange(start, end);
							return true;
						}
						// Reaching an endless next version yields a range from the day after its
						// start up to MaxDate; when an auto-end was requested, that version is ended
						// the day before, so the two do not overlap.
						if (vh.IsMax(prev)) {
							start = prev.Effectivity.Start;
							start = new DateTime(start.Ticks);
							start = start.AddDays(1);
							end = Defines.MaxDate;
							end = end < start ? start : end;
							recommended = new TimeRange(start, end);
							if (this.AutoUpdateFlag == AutoUpdate.AutoEndLastEndlessVersionRequested) {
								prev.EffectiveTo = start.AddDays(-1);
								this.AutoUpdateFlag = AutoUpdate.AutoEndLastEndlessVersionDone;
							}
							return true;
						}
						current = prev;
						prev = vh.GetNextVersion(current, versions);
					} while (prev != null);
					// while has run to the end, so last version found is not an endless one
					// => make one
					if (current != null && !vh.IsMax(current)) {
						start = current.Effectivity.End;
						start = new DateTime(start.Ticks);
						start = start.AddDays(1);
						end = Defines.MaxDate;
						end = end < start ? start : end;
						// A one-day range is widened by a day, so that start stays strictly before
						// end.
						if (start.Equals(end)) {
							end = end.AddDays(1);
						}
						recommended = new TimeRange(start, end);
						return true;
					}
				}
				else {
					if (si != null) {
						// there is no prev version, so create recommended timerange out of end of
						// selected version until MaxDate
						start = si.Effectivity.End;
						start = new DateTime(start.Ticks);
						start = start.AddDays(1);
						end = Defines.MaxDate;
						end = end < start ? start : end;
						recommended = new TimeRange(start, end);
						return true;
					}
					
				}
			}
			// do endless version handling ...
			if (HandleEndlessRange(range, si, out recommended)) {
				if (this.AutoUpdateFlag == AutoUpdate.AutoEndLastEndlessVersionRequested) {
					// When an auto-end was requested, the endless version is closed the day before
					// the new range starts, and the flag records that this was done.
					si.EffectiveTo = recommended.Start.AddDays(-1);
					this.AutoUpdateFlag = AutoUpdate.AutoEndLastEndlessVersionDone;
				}
				return true;
			}
			// give up
			return HandleSelectedRangeFinal(range, si, out recommended);
		}

		private bool HandleEndlessRange(TimeRange userRange,
			TrainingVersion endlessVersion, out TimeRange recommended)
		{
			recommended = userRange;
			if (endlessVersion == null) return false;
			recommended.End = Defines.MaxDate;
			// get max start date for endless version by getting appointments
			DateTime start = GetLastAppointment(endlessVersion);
			// also get the configured current date
			DateTime current = SysConfig.GetCurrentDate(endlessVersion.EntityAspect.EntityManager);
			// The new start is never earlier than both the configured current date and the last
			// appointment. If the user start is not in the future, the later of the current date
			// and the day after the last appointment is used.
			if (current >= userRange.Start) {
				if (current >= start) {
					recommended.Start = current;
					return true;
				}
				recommended.Start = start.AddDays(1);
				return true;
			}
			// A future user start is kept only if it falls on or after the last appointment's end.
			if (userRange.Start >= start) {
				recommended.Start = userRange.Start;
				return true;
			}
			// cheat
			recommended.Start = start.AddDays(1);
			return true;
		}

		private bool HandleSelectedRangeFinal(TimeRange userRange, TrainingVersion endlessVersion,
			out TimeRange recommended)
		{
			recommended = userRange;
			if (endlessVersion == null) return false;
			recommended.End = Defines.MaxDate;
			// get max start date for endless version by getting appointments
			DateTime start = GetLastAppointment(endlessVersion);
			// If the version starts on or after the user start, the endless-range rules apply.
			// Otherwise the user start is kept when it is on or after both the current date and
			// the last appointment.
			if (endlessVersion.Effectivity.Start >= userRange.Start) {
				return HandleEndlessRange(userRange, endlessVersion, out recommended);
			}
			else {			
				DateTime current = SysConfig.GetCurrentDate(endlessVersion.EntityAspect.EntityManager);
				if (userRange.Start >= current) {
					if (userRange.Start >= start) {
						recommended.Start = userRange.Start;
						return true;
					}
					recommended.Start = start.AddDays(1);
					return true;
				}
				if (current >= start) {
					recommended.Start = current;
					return true;
				}
				// cheat
				recommended.Start = start.AddDays(1);
				return true;
			}
		}

		/// <summary>
		/// Returns the end of the latest appointment of the version, or the configured current date
		/// when the version has no appointments.
		/// </summary>
		private DateTime GetLastAppointment(TrainingVersion version)
		{
			DateTime current = SysConfig.GetCurrentDate(version.EntityAspect.EntityManager);
			if (version.Appointments.Count > 0) {
				Appointment appm = (from atv in version.Appointments
									select atv.Appointment).ToList().OrderByDescending(
										a => a.EndDateTime).FirstOrDefault();
				current = appm.EndDateTime;
			}
			return current;
		}
	}
}
