/*
 * Builds an email preview of a notification run for a single chosen person.
 * GetNotificationReceivers collects that person's due trainings limited to the notification set's
 * training versions, ExecuteCore picks the person's entry and hands it to ExecutePerReceiver,
 * which skips people already sent in this run, updates TBD dates, composes the mail and stores it
 * as an EMailPreview. Every change made while composing is rejected afterwards, so the preview
 * leaves the entity manager without pending changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Aspose.Email.Mail;

namespace DomainModel.Notification
{
    public class NotificationPreview : NotificationExecute
    {
        #region private variables

        private Person m_PreviewReceiver;
        private EMailPreview m_EmailPreview;

        #endregion

        #region private properites

        private Person PreviewReceiver
        {
            get { return m_PreviewReceiver; }
            set { m_PreviewReceiver = value; }
        }

        #endregion

        #region public properties

        public EMailPreview EmailPreview
        {
            get { return m_EmailPreview; }
            private set { m_EmailPreview = value; }
        }

        #endregion

        #region constructors

        public NotificationPreview(NotificationRun notificationRun, Person previewReceiver)
            : base(notificationRun)
        {
            // A null entity is rejected at construction, so later members can use PreviewReceiver
            // without checking.
            if (BaseEntity.IsNullEntity(previewReceiver)) throw new ArgumentNullException("previewReceiver");

            this.PreviewReceiver = previewReceiver;
        }         

        #endregion

        #region protected methods

        protected override void ExecuteCore(IDictionary<Person, IList<dwDueTraining>> receivers)
        {
            // The manager must start clean because the finally block rejects every pending change;
            // otherwise unrelated edits would be discarded with the preview's.
            if (EntityManager.HasChanges()) throw new DordaDor.SkillCon.SkillConException("EntityManager has changes!");

            try
            {
                // only execute for given person
                Person receiver = this.PreviewReceiver;
                
                var dueTrainings = (from r in receivers
                                    where r.Key.InternalId.Equals(receiver.InternalId)
                                    select r.Value).FirstOrDefault();

                // No due trainings for the person means no preview is produced and EmailPreview is
                // not assigned.
                if (dueTrainings == null || dueTrainings.Count == 0) return;

                IList<TrainingVersion> trainingVersionsUsedInEmail;
                this.ExecutePerReceiver(receiver, dueTrainings, out trainingVersionsUsedInEmail);
            }
            finally
            {
                if (EntityManager.HasChanges())
                {
                    EntityManager.RejectChanges(); // it is absolutely better we reject all changes from the preview generation since we do not want
                    // to keep the TBD changes
                }
            }
        }

        protected override IDictionary<Person, IList<dwDueTraining>> GetNotificationReceivers()
        {
            DordaDor.Core.TimeRange tr = this.NotificationSet.TrainingDueTimeRange;
            IList<dwDueTraining> dueTrainings = new List<dwDueTraining>();

            // The person list passed to the catalogue holds only the preview receiver, together
            // with the set's due time range.
            DataCatalogue dc = new DataCatalogue(EntityManager as DomainModelEntityManager, this.NotificationSet.TrainingDueByTBD);
            var pr = new List<Person>(){this.PreviewReceiver};
            DateTime latestCachdeTime;
            dueTrainings = dc.GetDueTrainingCombineANDPreCached(null, null, pr, null, null, null, null, tr, out latestCachdeTime);

            // Rows without a person are dropped, as are rows whose training version is not in the
            // notification set: with versions V1 and V3 in the set, a row for V2 is removed.
            dueTrainings = (from due in dueTrainings
                            where due.PersonId.HasValue
                            where null != (from tv in this.NotificationSet.TrainingVersions
                                           where tv.InternalId.Equals(due.TrainingVersionId)
                                           select tv).FirstOrDefault()
                            select due).ToList();

            Dictionary<Person, IList<dwDueTraining>> dueTrainingPerPerson = new Dictionary<Person, IList<dwDueTraining>>();

            // Grouping by person id yields one entry per person; people that cannot be resolved or
            // are not employees are left out of the dictionary.
            var recvs = dueTrainings.GroupBy(dt => dt.PersonId.Value).ToList();
            foreach (var recv in recvs)
            {
                Person receiver = BaseEntity.ResolveEntityByGuid<Person>(recv.Key, EntityManager);
                if (!BaseEntity.IsNullEntity(receiver))
                {
                    Employee receiverAsEmployee = receiver.AsSkillConEmployee;
                    if (!BaseEntity.IsNullEntity(receiverAsEmployee))
                    {
                        dueTrainingPerPerson.Add(receiver, recv.ToList());
                    }
                }
            }
            return dueTrainingPerPerson;
        }

        protected override bool ExecutePerReceiver(Person receiver, IList<dwDueTraining> dueTrainings, out IList<TrainingVersion> trainingVersionsUsedInEmail)
        {
            // check if the same person has already been notified in the same run
            NotificationRunLogEntry notificationRunLogEntry = (from le in this.NotificationRun.LogEntries
                                                               where le.Reiceiver.InternalId.Equals(receiver.InternalId)
                                                               where le.TransmissionState == (int)NotificationRunLogEntryTransmissionState.SuccessfulSent // successfull completion
                                                               select le).FirstOrDefault();
            // A successful send already logged for this person in this run stops the preview,
            // returning false with an empty version list to satisfy the out parameter.
            if (!BaseEntity.IsNullEntity(notificationRunLogEntry))
            {
                trainingVersionsUsedInEmail = new List<TrainingVersion>();
                return false;
            }

            // TBD dates are updated before the mail is composed; ExecuteCore rejects these changes
            // afterwards.
            UpdateTBDDatePerReceiver(receiver, dueTrainings);

            // compose the email
            MailMessage msg = base.GenerateNotificationEmailPerReceiver(receiver, dueTrainings, out trainingVersionsUsedInEmail);

            // The mail needs at least one recipient even though it is only previewed.
            if (msg.To.Count < 1)
            {
                throw new DordaDor.SkillCon.ValidationException("No valid email available");
            }

            // Without a preferred encoding the UTF-8 code page, 65001, is used.
            int preferredCodePage = (msg.PreferredTextEncoding == null) ? Encoding.UTF8.CodePage : msg.PreferredTextEncoding.CodePage;
            // The receiver's id is passed as text; the three empty strings fill the remaining
            // EMailPreview constructor arguments.
            EmailPreview = new EMailPreview(receiver.Name, receiver.FirstName, msg.HtmlBody, receiver.InternalId.ToString(), string.Empty, string.Empty, string.Empty, preferredCodePage);

            return true;
        }

        #endregion
    }
}
