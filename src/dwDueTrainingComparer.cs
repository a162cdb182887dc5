using System;
using System.Collections;
using System.Collections.Generic;
using DordaDor.Core;

namespace DomainModel
{
    /// <summary>
    /// Treats two dwDueTraining records as equal when both carry the same employee id and the same
    /// training version id.
    /// </summary>
    public class dwDueTrainingComparer<T> : IEqualityComparer<T>
        where T: dwDueTraining
    {
        #region IEqualityComparer<T> Members

        public bool Equals(T x, T y)
        {
            // Any missing id makes the pair unequal, even when an object is compared with itself.
            return x.EmployeeId.HasValue
                && y.EmployeeId.HasValue
                && x.TrainingVersionId.HasValue
                && y.TrainingVersionId.HasValue
                && x.EmployeeId.Equals(y.EmployeeId) 
                && x.TrainingVersionId.Equals(y.TrainingVersionId);
        }

        public int GetHashCode(T obj)
        {
            // A missing id contributes 0 to the combined hash.
            return obj.EmployeeId.GetHashCode()
                ^ obj.TrainingVersionId.GetHashCode();
        }

        #endregion
    }
}
