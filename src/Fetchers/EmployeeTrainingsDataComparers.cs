/*
 * Equality comparers for EmployeeTrainingsData and its subtypes, for use with hash-based
 * collections and LINQ set operations. One matches on the identity of the Employee and
 * TrainingVersion objects, and one on their Guid ids. The third also requires equal to-be-done and
 * manual next-attendance dates.
 */
using System;
using System.Collections.Generic;

namespace DomainModel.Fetchers
{
	public class EmployeeTrainingsDataComparer<T> : IEqualityComparer<T> where T : EmployeeTrainingsData
	{
		public EmployeeTrainingsDataComparer()
		{
		}

		#region IEqualityComparer<EmployeeTrainingsData> Members

		public bool Equals(T x, T y)
		{
			// Identity, not value equality: two distinct objects for the same employee count as
			// different.
			if (!ReferenceEquals(x.Employee, y.Employee))
				return false;
			if (!ReferenceEquals(x.TrainingVersion, y.TrainingVersion))
				return false;

			return true;
		}

		public int GetHashCode(T obj)
		{
			int hashCode = obj.Employee.GetHashCode();

			// When TrainingVersion is null, the Training hash is mixed in instead; with both null,
			// only the employee hash is used.
			if (obj.TrainingVersion != null)
				hashCode = hashCode ^ obj.TrainingVersion.GetHashCode();
			else if (obj.Training != null)
				hashCode = hashCode ^ obj.Training.GetHashCode();

			return hashCode;
		}

		#endregion
	}

	public class EmployeeTrainingsDataByGuidComparer<T> : IEqualityComparer<T> where T : EmployeeTrainingsData
	{
		public EmployeeTrainingsDataByGuidComparer()
		{
		}

		#region IEqualityComparer<EmployeeTrainingsData> Members

		public bool Equals(T x, T y)
		{
			// Matches by id values, so separately loaded copies of the same employee and training
			// version compare equal.
			Guid xEValue = x.EmployeeId;
			if (!xEValue.Equals(y.EmployeeId))
				return false;
			if (!x.TrainingVersionId.Equals(y.TrainingVersionId))
				return false;

			return true;
		}

		public int GetHashCode(T obj)
		{
			// A null item hashes to 0.
			if (ReferenceEquals(obj, null))
				return 0;

			int hashCode = obj.EmployeeId.GetHashCode() ^ obj.TrainingVersionId.GetHashCode();

			return hashCode;
		}

		#endregion
	}

	public class EmployeeTrainingsDataComparerTbdMna<T> : IEqualityComparer<T> where T : EmployeeTrainingsData
	{
		public EmployeeTrainingsDataComparerTbdMna()
		{
		}

		#region IEqualityComparer<EmployeeTrainingsData> Members

		public bool Equals(T x, T y)
		{
			// Any null Employee or TrainingVersion on either side makes the pair unequal, even
			// when an item is compared with itself.
			if (x.Employee != null && y.Employee != null && x.TrainingVersion != null && y.TrainingVersion != null)
			{
				DateTime xTbdd = x.ToBeDoneDate;
				DateTime yTbdd = y.ToBeDoneDate;
				DateTime xMna = x.ManualNextAttendance;
				DateTime yMna = y.ManualNextAttendance;

				if (ReferenceEquals(x.Employee, y.Employee) &&
					ReferenceEquals(x.TrainingVersion, y.TrainingVersion) &&
					xTbdd == yTbdd &&
					xMna == yMna)
					return true;
			}

			return false;
		}

		public int GetHashCode(T obj)
		{
			return obj.Employee.GetHashCode() ^
					obj.TrainingVersion.GetHashCode() ^
					obj.ToBeDoneDate.GetHashCode() ^
					obj.ManualNextAttendance.GetHashCode();
		}

		#endregion
	}
}
