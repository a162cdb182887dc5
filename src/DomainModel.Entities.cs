/*
 * Builds and loads ViewAppointment, a flat display row for one Appointment holding its times,
 * remarks, a read-only flag, a delimited training-version summary, trainer text and three counts.
 * Create makes a row in the appointment's own entity manager and fills it through
 * UpdateViewAppointment, which then accepts the row's changes so the derived values don't show as
 * pending edits. The GetViewAppointmentForDisplay and GetViewAppointmentForDisplayLite pairs run
 * stored procedures over a time range. When any filter list has a first id other than Guid.Empty,
 * the nested SPQueryViewAppointment first commits one row per filter id, all sharing one query id,
 * and the procedure receives that id. The loaded rows are removed from the entity manager before
 * the list is returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;

namespace DomainModel {
    /// <summary>
    /// Every mapped property below carries [Key], so the framework sees the whole set of columns as
    /// the key; InternalId is the only value generated on the client, in Create.
    /// </summary>
    [DataSourceKeyName("DataModelSkillConContext")]
    [DefaultEntitySetName("DataModelSkillConContext.ViewAppointment")]
    [DataContract(IsReference = true)]
    public class ViewAppointment : Entity {
        /// <summary>
        /// Indicates PropertyPath for a specified property expression on ViewAppointment objects.
        /// </summary>
        /// <param name="expr">A property expression on a ViewAppointment object.</param>
        /// <returns>The PropertyPath for the specified property expression on ViewAppointment objects.</returns>
        public static string PathFor(Expression<Func<ViewAppointment, Object>> expr) {
            // Turns a lambda such as va => va.Trainers into its property path text, here
            // "Trainers", so callers avoid hand-typed names.
            return PropertyPath.For<ViewAppointment>(expr);
        }

        #region Property Metadata
        /// <summary>
        /// Provides property metadata for a <see cref="ViewAppointment"/> object.
        /// </summary>
        public class PropertyMetadata {
            /// <summary>
            /// Each public property reads and writes its value through one of these twelve
            /// accessors; all are built with the same flag arguments, so they differ only in name
            /// and value type, and each name must match its EntityPropertyNames constant and
            /// property.
            /// </summary>
            public static readonly DataEntityProperty<ViewAppointment, Guid> InternalId
                = new DataEntityProperty<ViewAppointment, Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewAppointment, Guid> AppointmentId
                = new DataEntityProperty<ViewAppointment, Guid>("AppointmentId", false, true, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewAppointment, DateTime> AppointmentStart
                = new DataEntityProperty<ViewAppointment, DateTime>("AppointmentStart", false, true, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewAppointment, DateTime> AppointmentEnd
                = new DataEntityProperty<ViewAppointment, DateTime>("AppointmentEnd", false, true, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewAppointment, Boolean> AppointmentIsAllDay
                = new DataEntityProperty<ViewAppointment, Boolean>("AppointmentIsAllDay", false, true, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewAppointment, String> AppointmentRemarks
                = new DataEntityProperty<ViewAppointment, String>("AppointmentRemarks", false, true, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewAppointment, Boolean> AppointmentReadOnly
                = new DataEntityProperty<ViewAppointment, Boolean>("AppointmentReadOnly", false, true, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewAppointment, String> TrainingVersions
                = new DataEntityProperty<ViewAppointment, String>("TrainingVersions", false, true, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewAppointment, String> Trainers
                = new DataEntityProperty<ViewAppointment, String>("Trainers", false, true, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewAppointment, Int32> AttendantsCount
                = new DataEntityProperty<ViewAppointment, Int32>("AttendantsCount", false, true, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewAppointment, Int32> ContentsCount
                = new DataEntityProperty<ViewAppointment, Int32>("ContentsCount", false, true, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewAppointment, Int32> TrainersCount
                = new DataEntityProperty<ViewAppointment, Int32>("TrainersCount", false, true, ConcurrencyStrategy.None, false, null, true);
        }

        /// <summary>
        /// EntityPropertyNames provides the names for the properties on type ViewAppointment.
        /// </summary>
        public class EntityPropertyNames : Entity.EntityPropertyNames {
            /// <summary>
            /// String names for APIs that take property names as text; a rename must change the
            /// constant, the metadata name and the property together.
            /// </summary>
            public const string InternalId = "InternalId";
            public const string AppointmentId = "AppointmentId";
            public const string AppointmentStart = "AppointmentStart";
            public const string AppointmentEnd = "AppointmentEnd";
            public const string AppointmentIsAllDay = "AppointmentIsAllDay";
            public const string AppointmentRemarks = "AppointmentRemarks";
            public const string AppointmentReadOnly = "AppointmentReadOnly";
            public const string TrainingVersions = "TrainingVersions";
            public const string Trainers = "Trainers";
            public const string AttendantsCount = "AttendantsCount";
            public const string ContentsCount = "ContentsCount";
            public const string TrainersCount = "TrainersCount";
        }

        #endregion


        #region Property: InternalId
        /// <summary>
        /// A fresh Guid made in Create, distinct from the source appointment's id held in
        /// AppointmentId.
        /// </summary>
        [DataMember]
        [Key, Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "InternalId", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "ViewAppointment_InternalId")]
        public Guid InternalId { get { return PropertyMetadata.InternalId.GetValue(this); } set { PropertyMetadata.InternalId.SetValue(this, value); } }
        #endregion

        #region Property: AppointmentId
        /// <summary>
        /// Link back to the source Appointment; UpdateViewAppointment writes nothing when this
        /// differs from the appointment's InternalId.
        /// </summary>
        [DataMember]
        [Key, Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "AppointmentId", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "ViewAppointment_AppointmentId")]
        public Guid AppointmentId { get { return PropertyMetadata.AppointmentId.GetValue(this); } set { PropertyMetadata.AppointmentId.SetValue(this, value); } }
        #endregion

        #region Property: AppointmentStart
        /// <summary>
        /// Copied directly from the appointment's StartDateTime, and also refreshed on a time-only
        /// update.
        /// </summary>
        [DataMember]
        [Key, Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "AppointmentStart", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "ViewAppointment_AppointmentStart")]
        public DateTime AppointmentStart { get { return PropertyMetadata.AppointmentStart.GetValue(this); } set { PropertyMetadata.AppointmentStart.SetValue(this, value); } }
        #endregion

        #region Property: AppointmentEnd
        [DataMember]
        [Key, Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "AppointmentEnd", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "ViewAppointment_AppointmentEnd")]
        public DateTime AppointmentEnd { get { return PropertyMetadata.AppointmentEnd.GetValue(this); } set { PropertyMetadata.AppointmentEnd.SetValue(this, value); } }
        #endregion

        #region Property: AppointmentIsAllDay
        /// <summary>
        /// A null IsAllDay on the source appointment is stored here as false.
        /// </summary>
        [DataMember]
        [Key, Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "AppointmentIsAllDay", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "ViewAppointment_AppointmentIsAllDay")]
        public Boolean AppointmentIsAllDay { get { return PropertyMetadata.AppointmentIsAllDay.GetValue(this); } set { PropertyMetadata.AppointmentIsAllDay.SetValue(this, value); } }
        #endregion

        #region Property: AppointmentRemarks
        /// <summary>
        /// UpdateViewAppointment writes a single space when the source remarks are null or empty,
        /// so this value is never null or empty; TrainingVersions and Trainers use the same
        /// placeholder.
        /// </summary>
        [DataMember]
        [Key, Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "AppointmentRemarks", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 1000, IsRequired = true, ErrorMessageResourceName = "ViewAppointment_AppointmentRemarks")]
        public String AppointmentRemarks { get { return PropertyMetadata.AppointmentRemarks.GetValue(this); } set { PropertyMetadata.AppointmentRemarks.SetValue(this, value); } }
        #endregion

        #region Property: AppointmentReadOnly
        /// <summary>
        /// True when at least one linked employee has an AppointmentStatus whose Generic1 is
        /// exactly "True" (case-sensitive, from true.ToString()).
        /// </summary>
        [DataMember]
        [Key, Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "AppointmentReadOnly", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "ViewAppointment_AppointmentReadOnly")]
        public Boolean AppointmentReadOnly { get { return PropertyMetadata.AppointmentReadOnly.GetValue(this); } set { PropertyMetadata.AppointmentReadOnly.SetValue(this, value); } }
        #endregion

        #region Property: TrainingVersions
        /// <summary>
        /// One entry per linked training version in the form "ID&lt;tab&gt;Title Version|", e.g.
        /// two links give "12&lt;tab&gt;Safety 2|15&lt;tab&gt;First Aid 1|" with a trailing pipe; a
        /// single space when there are none.
        /// </summary>
        [DataMember]
        [Key, Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "TrainingVersions", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "ViewAppointment_TrainingVersions")]
        public String TrainingVersions { get { return PropertyMetadata.TrainingVersions.GetValue(this); } set { PropertyMetadata.TrainingVersions.SetValue(this, value); } }
        #endregion

        #region Property: Trainers
        [DataMember]
        [Key, Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "Trainers", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "ViewAppointment_Trainers")]
        public String Trainers { get { return PropertyMetadata.Trainers.GetValue(this); } set { PropertyMetadata.Trainers.SetValue(this, value); } }
        #endregion

        #region Property: AttendantsCount
        /// <summary>
        /// Number of employees linked to the source appointment at the time of the last full
        /// update.
        /// </summary>
        [DataMember]
        [Key, Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "AttendantsCount", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "ViewAppointment_AttendantsCount")]
        public Int32 AttendantsCount { get { return PropertyMetadata.AttendantsCount.GetValue(this); } set { PropertyMetadata.AttendantsCount.SetValue(this, value); } }
        #endregion

        #region Property: ContentsCount
        [DataMember]
        [Key, Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "ContentsCount", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "ViewAppointment_ContentsCount")]
        public Int32 ContentsCount { get { return PropertyMetadata.ContentsCount.GetValue(this); } set { PropertyMetadata.ContentsCount.SetValue(this, value); } }
        #endregion

        #region Property: TrainersCount
        /// <summary>
        /// Counted from the appointment's RelAppointmentTrainers links, not from the Trainers text,
        /// so the two can disagree.
        /// </summary>
        [DataMember]
        [Key, Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "TrainersCount", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "ViewAppointment_TrainersCount")]
        public Int32 TrainersCount { get { return PropertyMetadata.TrainersCount.GetValue(this); } set { PropertyMetadata.TrainersCount.SetValue(this, value); } }
        #endregion

        /// <summary>
        /// Returns null when the appointment is a null entity; otherwise the new row is created in
        /// the same entity manager as the appointment and fully populated.
        /// </summary>
        public static ViewAppointment Create(Appointment appointment) {
            if (BaseEntity.IsNullEntity(appointment))
                return null;

            EntityManager em = appointment.EntityAspect.EntityManager;
            ViewAppointment viewAppointment = em.CreateEntity<ViewAppointment>();
            viewAppointment.InternalId = Guid.NewGuid();
            // Must be set before UpdateViewAppointment runs, because that method returns without
            // writing when AppointmentId doesn't match the appointment's InternalId.
            viewAppointment.AppointmentId = appointment.InternalId;

            ViewAppointment.UpdateViewAppointment(appointment, ref viewAppointment, false);
            return viewAppointment;
        }

        /// <summary>
        /// Copies appointment data onto an existing row; with updateDateTimeOnly true only start,
        /// end and all-day are refreshed. The same instance passed in is modified.
        /// </summary>
        public static void UpdateViewAppointment(Appointment appointment, ref ViewAppointment viewAppointment, bool updateDateTimeOnly) {
            if (appointment == null) throw new ArgumentNullException("appointment");
            if (viewAppointment == null) throw new ArgumentNullException("viewAppointment");
            // A mismatched pair is a silent no-op: no exception, and because this return comes
            // before the try, the accept-changes step below is skipped too.
            if (!appointment.InternalId.Equals(viewAppointment.AppointmentId))
                return;

            try {
                viewAppointment.AppointmentStart = appointment.StartDateTime;
                viewAppointment.AppointmentEnd = appointment.EndDateTime;
                viewAppointment.AppointmentIsAllDay = appointment.IsAllDay.HasValue ? appointment.IsAllDay.Value : false;
                // Returning here still runs the finally block, so a time-only update is accepted
                // as well.
                if (updateDateTimeOnly)
                    return;

                viewAppointment.AppointmentRemarks = String.IsNullOrEmpty(appointment.Remarks) ? " " : appointment.Remarks;
                // FirstOrDefault yields no entity when no employee matches, which IsNullEntity
                // turns into false.
                viewAppointment.AppointmentReadOnly = !BaseEntity.IsNullEntity(appointment.Employees.FirstOrDefault(
                    rae => true.ToString().Equals(rae.AppointmentStatus.Generic1)));

                StringBuilder trainingVersions = new StringBuilder();

                // Entries follow the enumeration order of the appointment's TrainingVersions
                // collection; each link must have a TrainingVersion and a Training, since both are
                // dereferenced.
                foreach (RelAppointmentTrainingVersion raTV in appointment.TrainingVersions) {
                    TrainingVersion tv = raTV.TrainingVersion;
                    Training t = tv.Training;
                    trainingVersions.AppendFormat("{0}\t{1} {2}|",
                        t.ID, tv.Title, tv.Version);
                }
                // An empty builder means no linked versions, so the single-space placeholder is
                // stored instead.
                viewAppointment.TrainingVersions = trainingVersions.Length == 0 ? " " : trainingVersions.ToString();

                viewAppointment.Trainers = String.IsNullOrEmpty(appointment.Trainers) ? " " : appointment.Trainers;
                // ContentsCount comes from the same TrainingVersions collection that built the
                // summary string, so it equals the number of entries in it.
                viewAppointment.AttendantsCount = appointment.Employees.Count;
                viewAppointment.ContentsCount = appointment.TrainingVersions.Count;
                viewAppointment.TrainersCount = appointment.RelAppointmentTrainers.Count;
            }
            finally {
                // Runs even when a step above throws, so whatever values were already written are
                // accepted as unchanged before the exception propagates.
                if (viewAppointment.EntityAspect.HasChanges())
                    viewAppointment.EntityAspect.AcceptChanges();
            }
        }

        /// <summary>
        /// A filter list counts as absent when it is null, empty or starts with Guid.Empty
        /// (FirstOrDefault on an empty list also yields Guid.Empty); only the first element is
        /// checked. With all four absent the unfiltered query runs; otherwise the filter rows are
        /// created for the query.
        /// </summary>
        public static IList<ViewAppointment> GetViewAppointmentForDisplay(DomainModelEntityManager em,
            DateTime timeRangeFrom, DateTime timeRangeTo,
            IList<Guid> filterAttendants, IList<Guid> filterContents,
            IList<Guid> filterTrainers, IList<Guid> filterAppointmentStatusTypes) {
            if (em == null) throw new ArgumentNullException("em");

            if ((filterAttendants == null || Guid.Empty.Equals(filterAttendants.FirstOrDefault<Guid>())) &&
                (filterContents == null || Guid.Empty.Equals(filterContents.FirstOrDefault<Guid>())) &&
                (filterTrainers == null || Guid.Empty.Equals(filterTrainers.FirstOrDefault<Guid>())) &&
                (filterAppointmentStatusTypes == null || Guid.Empty.Equals(filterAppointmentStatusTypes.FirstOrDefault<Guid>())))
                return GetViewAppointmentForDisplay(em, timeRangeFrom, timeRangeTo, null);

            IList<ViewAppointment> vas = new List<ViewAppointment>();
            // The helper commits its filter rows when constructed, and Instance carries the shared
            // query id; the private overload materializes the list with ToList, so the query has
            // finished before the helper is disposed.
            using (SPQueryViewAppointment spQueryVA =
            new SPQueryViewAppointment(em, filterAttendants, filterContents, filterTrainers, filterAppointmentStatusTypes)) {
                vas = GetViewAppointmentForDisplay(em, timeRangeFrom, timeRangeTo, spQueryVA.Instance);
            }
            return vas;
        }

        /// <summary>
        /// Unfiltered form: the stored procedure gets Guid.Empty as its query id.
        /// </summary>
        public static IList<ViewAppointment> GetViewAppointmentForDisplay(DomainModelEntityManager em,
                DateTime timeRangeFrom, DateTime timeRangeTo) {
            return GetViewAppointmentForDisplay(em, timeRangeFrom, timeRangeTo, null);
        }

        /// <summary>
        /// Guid.Empty is passed when there is no filter row, otherwise the shared query id of the
        /// committed filter rows.
        /// </summary>
        private static IList<ViewAppointment> GetViewAppointmentForDisplay(DomainModelEntityManager em,
            DateTime timeRangeFrom,
            DateTime timeRangeTo,
            SPQueryId spQueryId) {
            if (em == null) throw new ArgumentNullException("em");
            Guid s = spQueryId == null ? Guid.Empty : spQueryId.QueryId;
            StoredProcQuery spq = em.GetViewAppointmentForDisplayQuery(timeRangeFrom, timeRangeTo, s);
            // The command timeout is raised to 60 for this procedure call.
            spq.CommandTimeout = 60;
            // OfType drops any result that isn't a ViewAppointment, and ToList runs the query at
            // once.
            List<ViewAppointment> vas = spq.Execute().OfType<ViewAppointment>().ToList();
            // The rows leave the entity manager's cache but stay in the returned list, so repeated
            // loads don't pile up in the manager.
            em.RemoveEntities(vas, true);
            return vas;
        }

        /// <summary>
        /// Same filter test and helper as GetViewAppointmentForDisplay; only the stored procedure
        /// query it calls differs.
        /// </summary>
        public static IList<ViewAppointment> GetViewAppointmentForDisplayLite(DomainModelEntityManager em,
            DateTime timeRangeFrom, DateTime timeRangeTo,
            IList<Guid> filterAttendants, IList<Guid> filterContents,
            IList<Guid> filterTrainers, IList<Guid> filterAppointmentStatusTypes) {
            if (em == null) throw new ArgumentNullException("em");

            if ((filterAttendants == null || Guid.Empty.Equals(filterAttendants.FirstOrDefault<Guid>())) &&
                (filterContents == null || Guid.Empty.Equals(filterContents.FirstOrDefault<Guid>())) &&
                (filterTrainers == null || Guid.Empty.Equals(filterTrainers.FirstOrDefault<Guid>())) &&
                (filterAppointmentStatusTypes == null || Guid.Empty.Equals(filterAppointmentStatusTypes.FirstOrDefault<Guid>())))
                return GetViewAppointmentForDisplayLite(em, timeRangeFrom, timeRangeTo, null);

            IList<ViewAppointment> vas = new List<ViewAppointment>();
            using (SPQueryViewAppointment spQueryVA =
            new SPQueryViewAppointment(em, filterAttendants, filterContents, filterTrainers, filterAppointmentStatusTypes)) {
                vas = GetViewAppointmentForDisplayLite(em, timeRangeFrom, timeRangeTo, spQueryVA.Instance);
            }
            return vas;
        }

        /// <summary>
        /// Unfiltered Lite form, equivalent to passing four absent filter lists.
        /// </summary>
        public static IList<ViewAppointment> GetViewAppointmentForDisplayLite(DomainModelEntityManager em,
                DateTime timeRangeFrom, DateTime timeRangeTo) {
            return GetViewAppointmentForDisplayLite(em, timeRangeFrom, timeRangeTo, null);
        }

        /// <summary>
        /// Mirrors the private GetViewAppointmentForDisplay except for calling
        /// GetViewAppointmentForDisplayLiteQuery.
        /// </summary>
        private static IList<ViewAppointment> GetViewAppointmentForDisplayLite(DomainModelEntityManager em,
            DateTime timeRangeFrom, DateTime timeRangeTo,
            SPQueryId spQueryId) {
            if (em == null) throw new ArgumentNullException("em");

            Guid s = spQueryId == null ? Guid.Empty : spQueryId.QueryId;
            StoredProcQuery spq = em.GetViewAppointmentForDisplayLiteQuery(timeRangeFrom, timeRangeTo, s);
            spq.CommandTimeout = 60;
            List<ViewAppointment> vas = spq.Execute().OfType<ViewAppointment>().ToList();
            em.RemoveEntities(vas, true);
            return vas;
        }
        #region SPQueryViewAppointment
        /// <summary>
        /// Turns the four filter lists into SPQueryId rows committed through the base class;
        /// TheEntityManager, Commit, m_Instance and disposal come from SPQueryDisposable.
        /// </summary>
        private class SPQueryViewAppointment : SPQueryDisposable {
            public SPQueryViewAppointment(EntityManager serverEntityMgr,
                IList<Guid> attendantIds, IList<Guid> contentIds, IList<Guid> trainerIds, IList<Guid> appointmentStatusIds)
                : base(serverEntityMgr) {
                Initialize(attendantIds, contentIds, trainerIds, appointmentStatusIds);
            }

            /// <summary>
            /// In effect the guard throws only when all four lists are null, since a Guid result
            /// never equals null; an empty list passes it.
            /// </summary>
            private void Initialize(IList<Guid> attendantIds, IList<Guid> contentIds, IList<Guid> trainerIds, IList<Guid> appointmentStatusIds) {
                // At least one argument should be non-null.
                if (attendantIds != null && attendantIds.FirstOrDefault<Guid>() != null) {
                } else if (contentIds != null && contentIds.FirstOrDefault<Guid>() != null) {
                } else if (trainerIds != null && trainerIds.FirstOrDefault<Guid>() != null) {
                } else if (appointmentStatusIds == null || appointmentStatusIds.FirstOrDefault<Guid>() == null)
                    throw new ArgumentNullException(Resources.ErrorMessages.PE_AtLeastOneArgumentMustHaveContent);

                // Rows are added in a fixed order: attendants, contents, trainers, then status
                // types, every one with the same queryId; duplicate ids in a list become duplicate
                // rows.
                IList<SPQueryId> spqIds = new List<SPQueryId>();
                // all ids will have the same queryId.
                Guid queryId = Guid.NewGuid();

                // Each attendant id becomes a row tagged Employee.
                if (attendantIds != null) {
                    SPQueryId.SPQueryEntityType spqType = SPQueryId.SPQueryEntityType.Employee;
                    foreach (Guid id in attendantIds) {
                        SPQueryId spqId = SPQueryId.Create(this.TheEntityManager, queryId, id, spqType);
                        spqIds.Add(spqId);
                    }
                }

                // Each content id becomes a row tagged TrainingVersion.
                if (contentIds != null) {
                    SPQueryId.SPQueryEntityType spqType = SPQueryId.SPQueryEntityType.TrainingVersion;
                    foreach (Guid id in contentIds) {
                        SPQueryId spqId = SPQueryId.Create(this.TheEntityManager, queryId, id, spqType);
                        spqIds.Add(spqId);
                    }
                }

                // Each trainer id becomes a row tagged Trainer.
                if (trainerIds != null) {
                    SPQueryId.SPQueryEntityType spqType = SPQueryId.SPQueryEntityType.Trainer;
                    foreach (Guid id in trainerIds) {
                        SPQueryId spqId = SPQueryId.Create(this.TheEntityManager, queryId, id, spqType);
                        spqIds.Add(spqId);
                    }
                }

                // Each status id becomes a row tagged AppointmentStatusType.
                if (appointmentStatusIds != null) {
                    SPQueryId.SPQueryEntityType spqType = SPQueryId.SPQueryEntityType.AppointmentStatusType;
                    foreach (Guid id in appointmentStatusIds) {
                        SPQueryId spqId = SPQueryId.Create(this.TheEntityManager, queryId, id, spqType);
                        spqIds.Add(spqId);
                    }
                }

                // Any row would do, as all share the query id; if every supplied list was empty
                // there are no rows, Instance is null and the query runs unfiltered with
                // Guid.Empty.
                m_Instance = spqIds.FirstOrDefault<SPQueryId>();

                // The stored procedure receives only the query id, not the id lists, so the rows
                // are committed here, before the query runs.
                IList<Entity> entities = spqIds.Cast<Entity>().ToList<Entity>();
                base.Commit(entities);
                // Only this temporary list is cleared; spqIds and the Instance row stay as they
                // are.
                entities.Clear();
            }
        }
        #endregion
    }
}
