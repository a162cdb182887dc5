/*
 * Two Employment records count as equal only when both have a supervisor with the same InternalId.
 * Records without a supervisor never match and all hash to 0.
 */
using System;
using System.Collections.Generic;
using IdeaBlade.EntityModel;
namespace DomainModel{
	public class EmploymentSupervisorComparer<T> : IEqualityComparer<T> where T : Employment
	{
		public bool Equals(T x, T y)
		{
			if (x.Supervisor != null && y.Supervisor != null) {
				if (x.Supervisor.InternalId.Equals(y.Supervisor.InternalId))
					return true;
			}
			return false;
		}

		public int GetHashCode(T obj)
		{
			int s;
			s = obj.Supervisor != null ? obj.Supervisor.InternalId.GetHashCode() : 0;
			return s;
		}
	}
}
