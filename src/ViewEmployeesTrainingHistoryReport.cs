using System;
using IdeaBlade.EntityModel;
using IdeaBlade.Core;

namespace DomainModel
{
    public partial class ViewEmployeesTrainingHistoryReport
    {
        /// <summary>
        /// Creates the path for the EmployeesTrainingHistoryReport expression.
        /// </summary>
        public static string PathFor(System.Linq.Expressions.Expression<Func<ViewEmployeesTrainingHistoryReport, Object>> expr)
        { return PropertyPath.For(expr); }

        /// <summary>
        /// Returns a new detached copy of the specified entity
        /// </summary>
        /// <param name="history">The source entity to retrieve values from.</param>
        /// <returns>New instance of a ViewEmployeesTrainingHistoryReport.</returns>
        public static ViewEmployeesTrainingHistoryReport CreateInMemoryInstance(ViewEmployeesTrainingHistoryReport history)
        {
            // Builds a fresh entity that has never been attached to an EntityManager, so the copy
            // can be kept and changed for reporting without touching the cached row it came from.
            // Every property is copied one by one. A property added to the entity but not listed
            // here stays at its default (null, Guid.Empty or DateTime.MinValue) in the copy. A
            // null history throws a NullReferenceException on the first read.
            return new ViewEmployeesTrainingHistoryReport()
            {
                ViewInternalId = history.ViewInternalId,
                EmployeeId = history.EmployeeId,
                FirstName = string.IsNullOrEmpty(history.FirstName)? string.Empty: history.FirstName,
                LastName = history.LastName,
                TrainingID = history.TrainingID,
                TrainingVersionId = history.TrainingVersionId,
                Title = history.Title,
                Version = history.Version,
                EffectiveFrom = history.EffectiveFrom,
                EffectiveTo = history.EffectiveTo,
                AppointmentStart = history.AppointmentStart,
                AppointmentEnd = history.AppointmentEnd,
                AppointmentStatus = history.AppointmentStatus,
                SuccessFlag = history.SuccessFlag,
                TrainerInternalId = history.TrainerInternalId,
                TrainerFirstName = history.TrainerFirstName,
                TrainerLastName = history.TrainerLastName,
                AttendanceType = history.AttendanceType,
                ApptNotes = history.ApptNotes,
                AppointmentId = history.AppointmentId,
                TrainingTypeName = history.TrainingTypeName,
                Trainers = history.Trainers,
                TrainingRegulation = string.IsNullOrEmpty(history.TrainingRegulation) ? string.Empty : history.TrainingRegulation,
                
            };
        }

        /// <summary>
        /// Returns a new detached copy of the specified entity
        /// </summary>
        /// <returns>New instance of a ViewEmployeesTrainingHistoryReport.</returns>
        public ViewEmployeesTrainingHistoryReport CreateInMemoryInstance()
        {
            // Shortcut for copying this instance through the static overload, so both entry points
            // give the same null-to-empty handling for FirstName and TrainingRegulation.
            return CreateInMemoryInstance(this);
        }
    }
}
