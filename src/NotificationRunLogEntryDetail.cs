/*
 * Adds behavior to the generated entity: a typed path helper, soft deletion through the Status
 * field, and a factory. The factory builds a detail record as a snapshot of a log entry, its run,
 * the run's set and a training version, then attaches it to the manager.
 */
using System;
using System. Linq;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;

namespace DomainModel
{
	public partial class NotificationRunLogEntryDetail
	{
		#region Type-Safe Path Helper

        /// <summary>
        /// Helper property that provides strongly typed paths to other properties and collections that are accessible from the current instance.
        /// </summary>
        public static string PathFor(System.Linq.Expressions.Expression<System.Func<NotificationRunLogEntryDetail, object>> expr) {
            return PropertyPath.For<NotificationRunLogEntryDetail>(expr);
        }
        #endregion

        /// <summary>
        /// The record is never removed; only its status changes, and GetEntityStatus then reports
        /// it.
        /// </summary>
        protected override void Delete() {
			this.Status = (int)EntityStatus.Archived;
        }

		public override EntityStatus GetEntityStatus() {
			// Any stored int is cast, including values that EntityStatus does not define.
			EntityStatus status = (EntityStatus)this.Status;

			return status;
		}

		public static NotificationRunLogEntryDetail Create(EntityManager manager, NotificationRunLogEntry logEntry, TrainingVersion trainingVersion) {
			NotificationRunLogEntryDetail entity = manager.CreateEntity<NotificationRunLogEntryDetail>();

			entity.InternalId = Guid.NewGuid();
			entity.NotificationRunLogEntry = BaseEntity.ResolveEntity<NotificationRunLogEntry>(logEntry, manager);

			// Values are read from the passed logEntry, not from the resolved one assigned above.
			entity.TransmissionDate = logEntry.TransmissionDate;
			entity.TransmissionState = logEntry.TransmissionState.Value;

			entity.PartyId = logEntry.Reiceiver.InternalId;
			entity.TrainingId = trainingVersion.Training.InternalId;
			entity.TrainingVersionId = trainingVersion.InternalId;
			entity.NotificationRunId = logEntry.NotificationRun.InternalId;

			entity.NotificationRunName = logEntry.NotificationRun.Name;
			entity.NotificationRunType = logEntry.NotificationRun.RunType.Value;
			entity.NotificationRunSenderName = logEntry.NotificationRun.SenderDisplayName;
			entity.NotificationRunSubject = logEntry.NotificationRun.Subject;
			entity.NotificationSetId = logEntry.NotificationRun.NotificationSet.InternalId;
			entity.NotificationSetName = logEntry.NotificationRun.NotificationSet.Name;
			entity.Status = (int)EntityStatus.Active;

			// The record is attached only after every required field has been set.
			entity.EntityAspect.AddToManager();

			return entity;
		}
	}
}
