#region Using Directives
using System;
using System.Collections.Generic;
#endregion

namespace DomainModel.EntityHelpers
{
  /// <summary>
  /// Treats two employees as equal when their InternalId matches, whatever their other fields are.
  /// </summary>
  public class EmployeeIdComparer : IEqualityComparer<Employee>
  {
    public EmployeeIdComparer()
    { }

    #region IEqualityComparer Members

    public bool Equals(Employee x, Employee y)
    {
      // A null x or y throws here, whereas GetHashCode gives 0 for null.
      if (x.InternalId.Equals(y.InternalId))
        return true;
      else
        return false;
    }

    // If Equals() returns true for a pair of objects  
    // then GetHashCode() must return the same value for these objects. 
    public int GetHashCode(Employee obj)
    {
      // Check whether the object is null.
      if (Object.ReferenceEquals(obj, null))
        return 0;

      // Get hash code for the InternalId field
      int hashId = obj.InternalId.GetHashCode();

      // Calculate the hash code for the object.
      return hashId;
    }

    #endregion
  }
}
