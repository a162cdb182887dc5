/*
 * Value-compared keys for LINQ set operations and joins: gl holds four values and gm two, all
 * fixed at construction. Both compare field by field and hash the same fields, so two instances
 * built from equal values count as one key in Except, Distinct, Join or a Dictionary.
 */
using System;
using System.Collections.Generic;

namespace DordaDor.Core
{
    /// <summary>
    /// Key of four values (employee, training version and two counts) that compares by value,
    /// for set operations such as Except.
    /// </summary>
    public class gl<T1, T2, T3, T4>
    {
        private readonly T1 m_EmployeeId;
        private readonly T2 m_TrainingVersionId;
        /// <summary>
        /// The third and fourth values have no getters but still take part in Equals and
        /// GetHashCode.
        /// </summary>
        private readonly T3 m_Value3;
        private readonly T4 m_Value4;

        public gl(T1 employeeId, T2 trainingVersionId, T3 value3, T4 value4)
        {
            m_EmployeeId = employeeId;
            m_TrainingVersionId = trainingVersionId;
            m_Value3 = value3;
            m_Value4 = value4;
        }

        public T1 EmployeeId
        {
            get { return m_EmployeeId; }
        }

        public T2 TrainingVersionId
        {
            get { return m_TrainingVersionId; }
        }

        public override bool Equals(object obj)
        {
            // The cast accepts only this exact closed generic type or a subclass, so a gl with
            // other type arguments, or a gm, never counts as equal.
            gl<T1, T2, T3, T4> other = obj as gl<T1, T2, T3, T4>;
            if (other == null)
            {
                return false;
            }
            // All four values must match: gl(e, v, 2, 3) and gl(e, v, 2, 4) are different keys
            // even though EmployeeId and TrainingVersionId agree.
            return EqualityComparer<T1>.Default.Equals(m_EmployeeId, other.m_EmployeeId)
                && EqualityComparer<T2>.Default.Equals(m_TrainingVersionId, other.m_TrainingVersionId)
                && EqualityComparer<T3>.Default.Equals(m_Value3, other.m_Value3)
                && EqualityComparer<T4>.Default.Equals(m_Value4, other.m_Value4);
        }

        public override int GetHashCode()
        {
            // Hashes the same four fields that Equals compares, which hash-based LINQ operators
            // need to find equal keys.
            return HashCode.Combine(m_EmployeeId, m_TrainingVersionId, m_Value3, m_Value4);
        }
    }

    /// <summary>
    /// Key of two values that compares by value, for joins.
    /// </summary>
    public class gm<T1, T2>
    {
        private readonly T1 m_Value1;
        private readonly T2 m_Value2;

        public gm(T1 value1, T2 value2)
        {
            m_Value1 = value1;
            m_Value2 = value2;
        }

        public override bool Equals(object obj)
        {
            gm<T1, T2> other = obj as gm<T1, T2>;
            if (other == null)
            {
                return false;
            }
            return EqualityComparer<T1>.Default.Equals(m_Value1, other.m_Value1)
                && EqualityComparer<T2>.Default.Equals(m_Value2, other.m_Value2);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(m_Value1, m_Value2);
        }
    }
}
