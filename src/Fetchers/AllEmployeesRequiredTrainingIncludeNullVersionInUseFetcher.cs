using System;
using DomainModel.EntityHelpers;

namespace DomainModel.Fetchers
{
    /// <summary>
    ///  Fetcher to be used by the Coordination attendance view, so that successful unique trainings are matched to an employee and attendances can be properly linked to ther RelEmployeeTraining entity
    /// </summary>
    internal class AllEmployeesRequiredTrainingIncludeNullVersionInUseFetcher : AllEmployeesRequiredTrainingFetcher
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AllEmployeesRequiredTrainingIncludeNullVersionInUseFetcher"/> class.
        /// </summary>
        /// <param name="preFetcher">The pre fetcher.</param>
        public AllEmployeesRequiredTrainingIncludeNullVersionInUseFetcher( BasePreFetcher preFetcher ) : base( preFetcher )
        {
        }

        /// <summary>
        /// Gets the training version of the <see cref="Training"/>. This implementation returns the Version In Use or the last published one.
        /// </summary>
        /// <param name="training">The training.</param>
        /// <returns></returns>
        protected internal override TrainingVersion GetTrainingVersion( Training training )
        {
            if ( BaseEntity.IsNullEntity( training ) )
            {
                return null;
            }

            // Falls back to the last version when none is in use, so trainings without a version
            // in use still produce entries and attendances can be linked to their relation.
            return training.VersionInUseOrLast;
        }
    }
}
