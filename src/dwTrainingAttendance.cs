/*
 * Defines the stored training-attendance entity, a row keyed by InternalId that links an
 * appointment, an employee and a training version, along with start and end times, a success flag
 * and a status type id. Static helpers create rows through an entity manager and query them by
 * appointment, employee and training version. One overload of GetScheduledTrainingAttendances also
 * reads appointment and attendant links still pending in the manager's cache: it uses them to
 * filter the stored rows and to add unattached rows for newly added links. BeforeSave depends on
 * the entity still being Added, Modified or Deleted, because that state decides which message
 * executables run. GetTrigger and Trigger pass work to a message processor endpoint taken from
 * configuration, and ToString gives a short type-and-key text that is also handed to each
 * executable.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using DordaDor.ThirdParty.IdeaBlade;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Linq;
using System.Linq.Expressions;
using IdeaBlade.Core;
using DordaDor.Core.MessageTrigger;
using DomainModel.MessageProcessing;
using DomainModel.MessageTypes;

namespace DomainModel
{
    // custom entity prototype

    [IdeaBlade.EntityModel.DefaultEntitySetNameAttribute("SkillConDataWarehouseContext.dwTrainingAttendances")]
    [IdeaBlade.EntityModel.DataSourceKeyNameAttribute("SkillConDataWarehouseContext")]
    [DataContract(IsReference = true)]
    public class dwTrainingAttendance : Entity, IEntityAuditable, ITrigger
    {

        #region Property Path Initializer

        /// <summary>
        /// Get the property path as a string.
        /// </summary>
        /// <param name="expr">A lambda expression of the form: it => it.SomeNestedEntity.SomeProperty </param>
        /// <returns></returns>
        public static string PathFor(Expression<Func<dwTrainingAttendance, object>> expr)
        {
            return PropertyPath.For(expr);
        }

        #endregion

        #region Public Properties



        /// <summary>
        /// 
        /// </summary>
        [DataMember()]
        [Key()]
        [Editable(true), Bindable(true, BindingDirection.TwoWay)]
        [IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName = @"dwTrainingAttendance_InternalId")]
        [System.ComponentModel.DataAnnotations.Display(Name = "InternalId", AutoGenerateField = true)]
        public System.Guid InternalId
        {
            // Each accessor in this class reads and writes through its static descriptor in
            // PropertyMetadata rather than a backing field, so values go through the entity
            // framework's property handling; the seven properties below follow the same pattern.
            get
            {
                return PropertyMetadata.InternalId.GetValue(this);
            }
            set
            {
                // Create fills this key with Guid.NewGuid before the entity joins a manager, while
                // rows built for pending links in GetScheduledTrainingAttendances keep Guid.Empty
                // here.
                PropertyMetadata.InternalId.SetValue(this, value);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        [DataMember()]
        [IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName = @"dwTrainingAttendance_AppointmentId")]
        [Editable(true), Bindable(true, BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Display(Name = "AppointmentId", AutoGenerateField = true)]
        public System.Guid AppointmentId
        {
            get
            {
                // GetByAppointmentEmployeeTrainingVersion and GetAllByAppointment filter on this
                // value, and the pending-aware scheduled query drops any stored row where it
                // equals Guid.Empty.
                return PropertyMetadata.AppointmentId.GetValue(this);
            }
            set
            {
                PropertyMetadata.AppointmentId.SetValue(this, value);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        [DataMember()]
        [Editable(true), Bindable(true, BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Display(Name = "EmployeeId", AutoGenerateField = true)]
        [IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName = @"dwTrainingAttendance_EmployeeId")]
        public System.Guid EmployeeId
        {
            get
            {
                // Both employee-based queries match this id exactly; in rows built for pending
                // links it is copied from the InternalId of the Person found for the attendant.
                return PropertyMetadata.EmployeeId.GetValue(this);
            }
            set
            {
                PropertyMetadata.EmployeeId.SetValue(this, value);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        [DataMember()]
        [Editable(true), Bindable(true, BindingDirection.TwoWay)]
        [IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName = @"dwTrainingAttendance_TrainingVersionId")]
        [System.ComponentModel.DataAnnotations.Display(Name = "TrainingVersionId", AutoGenerateField = true)]
        public System.Guid TrainingVersionId
        {
            get
            {
                // Part of the three-id lookup; together with EmployeeId it selects the candidates
                // in GetLatestSuccessfulByEmployeeTrainingVersion.
                return PropertyMetadata.TrainingVersionId.GetValue(this);
            }
            set
            {
                PropertyMetadata.TrainingVersionId.SetValue(this, value);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        [DataMember()]
        [Editable(true), Bindable(true, BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Display(Name = "AppointmentStart", AutoGenerateField = true)]
        public System.Nullable<System.DateTime> AppointmentStart
        {
            get
            {
                // Nullable and not used by any query in this class; the latest-successful lookup
                // sorts on AppointmentEnd, not on this start value.
                return PropertyMetadata.AppointmentStart.GetValue(this);
            }
            set
            {
                PropertyMetadata.AppointmentStart.SetValue(this, value);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        [DataMember()]
        [Editable(true), Bindable(true, BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Display(Name = "AppointmentEnd", AutoGenerateField = true)]
        public System.Nullable<System.DateTime> AppointmentEnd
        {
            get
            {
                // Descending sort key when choosing the latest successful attendance; rows built
                // for pending links leave it null.
                return PropertyMetadata.AppointmentEnd.GetValue(this);
            }
            set
            {
                PropertyMetadata.AppointmentEnd.SetValue(this, value);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        [DataMember()]
        [IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName = @"dwTrainingAttendance_AppointmentSuccessful")]
        [Editable(true), Bindable(true, BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Display(Name = "AppointmentSuccessful", AutoGenerateField = true)]
        public bool AppointmentSuccessful
        {
            get
            {
                // The scheduled queries keep only rows where this is false and the
                // latest-successful query keeps only rows where it is true, so a given row is
                // returned by one kind or the other, not both.
                return PropertyMetadata.AppointmentSuccessful.GetValue(this);
            }
            set
            {
                PropertyMetadata.AppointmentSuccessful.SetValue(this, value);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        [DataMember()]
        [Editable(true), Bindable(true, BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Display(Name = "AppointmentStatusTypeId", AutoGenerateField = true)]
        public System.Nullable<System.Guid> AppointmentStatusTypeId
        {
            get
            {
                // Scheduled queries require a value here equal to either the invited or the
                // scheduled GUID in GUIDsSetupForDefaultValues; a null value or any other GUID
                // excludes the row.
                return PropertyMetadata.AppointmentStatusTypeId.GetValue(this);
            }
            set
            {
                PropertyMetadata.AppointmentStatusTypeId.SetValue(this, value);
            }
        }

        #endregion Public Properties

        #region Static Factory Methods

        /// <summary>
        /// Create an instance of dwTrainingAttendance and add it to the specified EntityManager.
        /// </summary>
        /// <param name="manager">EntityManager to add entity to.</param>
        /// <param name="appointmentId">AppointmentId.</param>
        /// <param name="employeeId">EmployeeId.</param>
        /// <param name="trainingVersionId">TrainingVersionId.</param>
        /// <returns>A new dwTrainingAttendance instance.</returns>
        public static dwTrainingAttendance Create(EntityManager manager, System.Guid appointmentId, System.Guid employeeId, System.Guid trainingVersionId)
        {
            // A null manager and an empty value in any of the three ids are rejected together
            // before anything is created, so the same exception type covers both kinds of bad
            // input.
            if (manager == null || 
                appointmentId == Guid.Empty || 
                employeeId == Guid.Empty ||
                trainingVersionId == Guid.Empty)
            {
                // The exception is thrown without naming which argument failed, so callers cannot
                // tell from it whether the manager or one of the ids was at fault.
                throw new ArgumentNullException();
            }

            // The manager builds the entity here, but the entity joins the manager only at
            // AddToManager below, after its key and ids are in place.
            dwTrainingAttendance entity = manager.CreateEntity<dwTrainingAttendance>();

            // A new key on every call means two calls with the same three ids give two distinct
            // rows, which is why GetOrCreateByAppointmentEmployeeTrainingVersion looks for an
            // existing row first.
            entity.InternalId = Guid.NewGuid();

            entity.AppointmentId = appointmentId;

            entity.EmployeeId = employeeId;

            entity.TrainingVersionId = trainingVersionId;

            // This step puts the new entity into the manager, so it is tracked as Added and saved
            // with the manager's other pending changes.
            entity.EntityAspect.AddToManager();

            // The returned entity has AppointmentSuccessful false and null start, end and status
            // type id until the caller sets them.
            return entity;
        }

        /// <summary>
        /// Get the dwTrainingAttendance of the appointment, employee and training version, or create it if none exists.
        /// </summary>
        /// <param name="dem">EntityManager to search in and add entity to.</param>
        /// <returns>The existing or a new dwTrainingAttendance instance.</returns>
        public static dwTrainingAttendance GetOrCreateByAppointmentEmployeeTrainingVersion(
            DomainModelEntityManager dem, 
            Guid appointmentId, 
            Guid employeeId,
            Guid trainingVersionId)
        {
            // Delegates to the three-id lookup and calls Create only when that lookup returns
            // null; the lookup accepts empty ids, but Create throws for them.
            dwTrainingAttendance entity = GetByAppointmentEmployeeTrainingVersion(dem, 
                                                                                  appointmentId, 
                                                                                  employeeId,
                                                                                  trainingVersionId);
            // A found row is returned unchanged, so none of the passed ids overwrite anything on
            // it.
            if (entity == null)
            {
                entity = Create(dem, appointmentId, employeeId, trainingVersionId);
            }

            return entity;
        }

        /// <summary>
        /// Get the dwTrainingAttendance of the appointment, employee and training version.
        /// </summary>
        /// <param name="dem">EntityManager to search in.</param>
        /// <returns>The dwTrainingAttendance instance or null.</returns>
        public static dwTrainingAttendance GetByAppointmentEmployeeTrainingVersion(
            DomainModelEntityManager dem, 
            Guid appointmentId, 
            Guid employeeId,
            Guid trainingVersionId)
        {
            // The three Where calls act as one AND filter; with no ordering, if several rows share
            // the three ids FirstOrDefault returns whichever comes first, and null when none
            // match.
            dwTrainingAttendance entity = dem.GetQuery<dwTrainingAttendance>()
                                             .Where(ta => ta.AppointmentId.Equals(appointmentId))
                                             .Where(ta => ta.EmployeeId.Equals(employeeId))
                                             .Where(ta => ta.TrainingVersionId.Equals(trainingVersionId))
                                             .FirstOrDefault();

            // Callers such as GetOrCreateByAppointmentEmployeeTrainingVersion treat a null here as
            // the signal that no row exists yet.
            return entity;
        }

        /// <summary>
        /// Get all dwTrainingAttendance instances of the appointment.
        /// </summary>
        /// <param name="dem">EntityManager to search in.</param>
        /// <returns>The dwTrainingAttendance instances.</returns>
        public static IList<dwTrainingAttendance> GetAllByAppointment(DomainModelEntityManager dem,
                                                                      Guid appointmentId)
        {
            // ToList runs the query immediately, so the caller gets a materialized list that does
            // not change with later changes to the manager.
            IList<dwTrainingAttendance> entities = dem.GetQuery<dwTrainingAttendance>()
                                                      .Where(ta => ta.AppointmentId.Equals(appointmentId))
                                                      .ToList();

            // The list is empty, not null, when the appointment has no rows.
            return entities;
        }

        /// <summary>
        /// Returns the successful attendance of one employee for one training version with the
        /// latest AppointmentEnd, or null when there is none; for example, successful rows ending
        /// on the 3rd and the 10th of a month give back the one ending on the 10th.
        /// </summary>
        public static dwTrainingAttendance GetLatestSuccessfulByEmployeeTrainingVersion(DomainModelEntityManager dem,
                                                                                        Guid employeeId, Guid trainingVersionId)
        {
            // Unsuccessful rows are filtered out before sorting, so a later failed attempt never
            // hides an earlier success.
            dwTrainingAttendance result = dem.GetQuery<dwTrainingAttendance>()
                                             .Where(ta => ta.EmployeeId.Equals(employeeId))
                                             .Where(ta => ta.TrainingVersionId.Equals(trainingVersionId))
                                             .Where(ta => ta.AppointmentSuccessful == true)
                                             .OrderByDescending(ta => ta.AppointmentEnd)
                                             .FirstOrDefault();

            return result;
        }

        /// <summary>
        /// Lists stored rows for all employees that are not successful and whose status type id is
        /// the invited or the scheduled GUID; pending changes held in the manager's cache play no
        /// part here.
        /// </summary>
        public static IList<dwTrainingAttendance> GetScheduledTrainingAttendances(EntityManager em)
        {
            // The HasValue filter comes before the .Value comparison, so rows with a null status
            // type id are excluded rather than compared.
            List<dwTrainingAttendance> result = em.GetQuery<dwTrainingAttendance>()
                                                  .Where(a => a.AppointmentSuccessful == false)
                                                  .Where(a => a.AppointmentStatusTypeId.HasValue)
                                                  .Where(a => a.AppointmentStatusTypeId.Value.Equals(GUIDsSetupForDefaultValues.AppointmentStatusInvitedGUID) ||
                                                              a.AppointmentStatusTypeId.Value.Equals(GUIDsSetupForDefaultValues.AppointmentStatusScheduledGUID))
                                                  .ToList();

            // Empty when no row matches; never null, since ToList always returns a list.
            return result;
        }

        /// <summary>
        /// With includeUnsavedAppointment false this applies the same filter as the other overload,
        /// narrowed to one employee; with true it merges that stored list with attendant links
        /// pending in em's cache.
        /// </summary>
        public static IList<dwTrainingAttendance> GetScheduledTrainingAttendances(EntityManager em, 
                                                                                  Guid employeeId,
                                                                                  bool includeUnsavedAppointment = false)
        {
            // This stored list is built first in both branches; in the pending-aware branch it is
            // the base that later filters remove rows from.
            IList<dwTrainingAttendance> result = em.GetQuery<dwTrainingAttendance>()
                                                        .Where(a => a.EmployeeId.Equals(employeeId))
                                                        .Where(a => a.AppointmentSuccessful == false)
                                                        .Where(a => a.AppointmentStatusTypeId.HasValue)
                                                        .Where(a => a.AppointmentStatusTypeId.Value.Equals(GUIDsSetupForDefaultValues.AppointmentStatusInvitedGUID) ||
                                                                    a.AppointmentStatusTypeId.Value.Equals(GUIDsSetupForDefaultValues.AppointmentStatusScheduledGUID))
                                                        .ToList();

            // The default false keeps the plain stored-row behaviour, so existing callers of the
            // short form are unaffected by the pending-link merge.
            if (!includeUnsavedAppointment)
            {
                return result;
            }
            else
            {
                // query strategy
                var queryStrategy = em.DefaultQueryStrategy;

                // query
                var appointments = new List<Appointment>();
                var appointmentAttendants = new List<RelAppointmentEmployee>();
                // Together with the two lists above, these hold the Added entities; only they are
                // used to build new unattached rows.
                var appointmentTV = new List<RelAppointmentTrainingVersion>();

                // query unsaved
                var appointmentsUnsaved = new List<Appointment>();
                // These three lists hold entities in the Modified state, and they are used only to
                // filter the stored rows, never to create new ones.
                var appointmentAttendantsUnsaved = new List<RelAppointmentEmployee>();
                var appointmentTVUnsaved = new List<RelAppointmentTrainingVersion>();

                // The finally block puts back em's original default strategy even when a lookup
                // throws, so the manager is not left in cache-only mode after an error.
                try
                {
                    // get from cache only
                    em.DefaultQueryStrategy = QueryStrategy.CacheOnly;

                    // get all added
                    appointments = em.FindEntities<Appointment>(EntityState.Added)
                                     .ToList();
                    
                    // Added appointment-to-employee links; each one that passes the checks below
                    // becomes a source of new rows.
                    appointmentAttendants = em.FindEntities<RelAppointmentEmployee>(EntityState.Added)
                                              .ToList();
                    
                    // Added appointment-to-training-version links, matched later by AppointmentId
                    // to each qualifying attendant link.
                    appointmentTV = em.FindEntities<RelAppointmentTrainingVersion>(EntityState.Added)
                                      .ToList();

                    // get all modified
                    appointmentsUnsaved = em.FindEntities<Appointment>(EntityState.Modified).ToList();
                    // A Modified attendant link found here for a stored row's appointment and
                    // employee decides below whether that stored row is kept.
                    appointmentAttendantsUnsaved = em.FindEntities<RelAppointmentEmployee>(EntityState.Modified).ToList();
                    appointmentTVUnsaved = em.FindEntities<RelAppointmentTrainingVersion>(EntityState.Modified).ToList();
                }
                finally
                {
                    // reset strategy
                    em.DefaultQueryStrategy = queryStrategy;
                }

                // we only need to append the factory generated stuff to the database attendants
                var uAttendances = new List<dwTrainingAttendance>();

                // go thru the unsaved attendants
                foreach (var attendant in appointmentAttendants)
                {
                    // employee has been set
                    if (attendant.EmployeeId.HasValue)
                    {
                        // if it has the correct employee set
                        if(attendant.EmployeeId.Equals(employeeId))
                        { 
                            // if it does not have a status set or if it does have an status it cant be sent
                            if(!(attendant.Status.HasValue) || (attendant.Status.Value != (int)BaseEntity.EntityStatus.Deleted))
                            {
                                // find the related employee
                                var employee = em.GetQuery<Person>()
                                                 .Where(p => p.InternalId.Equals(attendant.EmployeeId.Value))
                                                 .FirstOrDefault();   

                                // if this attendant is still related to an employee, move on                
                                if (!Person.IsNullEntity(employee))
                                {
                                    // if the attendant is still related to an appointment
                                    if( attendant.AppointmentId.HasValue)
                                    {
                                        // Only the Added appointments are searched, so an added
                                        // attendant link on an appointment that is not itself
                                        // newly added produces no new row.
                                        var appointment = appointments.Where(a => a.InternalId.Equals(attendant.AppointmentId.Value))
                                                                      .FirstOrDefault();

                                        // move on with the attendant only if the appointment has not been sent
                                        if(!Appointment.IsNullEntity(appointment) &&
                                           appointment.Status != (int)BaseEntity.EntityStatus.Deleted)
                                        {
                                            // find any related training versions
                                            var appointmentTvs = appointmentTV.Where(c => c.AppointmentId.HasValue)
                                                                              .Where(c => c.AppointmentId.Value.Equals(attendant.AppointmentId))
                                                                              .ToList();

                                            // add them to the return value :
                                            // - that are attached
                                            // - and not sent
                                            foreach(var atv in appointmentTvs)
                                            {
                                                // not sent
                                                if(atv.Status != (int)BaseEntity.EntityStatus.Deleted)
                                                {
                                                    // get the training content, if not set, move on
                                                    var trainingVersion = atv.TrainingVersion;

                                                    // A training-version link yields a row only if both
                                                    // its TrainingVersion and that version's Training
                                                    // exist; a link to a version without a training adds
                                                    // nothing.
                                                    if (!TrainingVersion.IsNullEntity(trainingVersion))
                                                    {
                                                        // get the training, if not set, move on
                                                        var training = trainingVersion.Training;

                                                        if (!Training.IsNullEntity(training))
                                                        {
                                                            // place it in the collection to return
                                                            var tr = new dwTrainingAttendance();

                                                            // default values
                                                            tr.InternalId = Guid.Empty;

                                                            // The row is created with new rather than through
                                                            // the manager, so it is not attached; besides the
                                                            // three ids set here, InternalId stays Guid.Empty,
                                                            // AppointmentSuccessful false, and the dates and
                                                            // status type id null.
                                                            tr.AppointmentId = attendant.AppointmentId.Value;

                                                            tr.EmployeeId = employee.InternalId;

                                                            // For example, one added attendant on an added
                                                            // appointment with two live training-version links
                                                            // gives two rows with the same AppointmentId and
                                                            // EmployeeId and different TrainingVersionId values.
                                                            tr.TrainingVersionId = atv.TrainingVersionId.Value;

                                                            // New rows are not checked against each other or
                                                            // against the stored list, so a stored row and a
                                                            // pending link for the same three ids both show up
                                                            // in the result.
                                                            uAttendances.Add(tr);
                                                        }
                                                    }
                                                }
                                            }
                                        }
	                                }
		                        }
	                        }
                        }
                    }
                }

                // go thru the committed ones
                var trainingAttendances = new List<dwTrainingAttendance>();

                // Each stored row must pass, in order: a non-empty AppointmentId, no Modified
                // appointment with Status Deleted, and, when a Modified attendant link for the
                // same appointment and employee exists, that link must be neither Deleted nor
                // outside the invited and scheduled status ids.
                foreach (var dbAttendance in result)
                {
                    // if the result has an appointment link
                    if (!Guid.Empty.Equals(dbAttendance.AppointmentId))
                    {
                        // find the appointment
                        var appointment = appointmentsUnsaved.Where(a => a.InternalId.Equals(dbAttendance.AppointmentId))
                                                             .FirstOrDefault();

                        // A stored row is kept when its appointment has no pending change or the
                        // changed appointment has a Status other than Deleted; a modified
                        // appointment with Status Deleted hides all of its stored rows.
                        if (Appointment.IsNullEntity(appointment) ||
                            appointment.Status != (int)BaseEntity.EntityStatus.Deleted)
                        {
                            // This takes the first modified attendant link of the appointment
                            // for this row's employee.
                            var appointmentEmployee = appointmentAttendantsUnsaved.Where(a => a.AppointmentId.HasValue)
                                                                                  .Where(a => a.AppointmentId.Value.Equals(dbAttendance.AppointmentId))
                                                                                  .Where(a => a.EmployeeId.HasValue && a.EmployeeId.Value.Equals(dbAttendance.EmployeeId))
                                                                                  .FirstOrDefault();

                            // When no Modified link exists for this appointment and employee, the
                            // stored row is kept as it is; the status checks below apply only to a
                            // pending change.
                            if (!RelAppointmentEmployee.IsNullEntity(appointmentEmployee))
                            {
                                // if the attendant has been sent to the tablet it can no longer be canceled
                                if (appointmentEmployee.Status == (int)BaseEntity.EntityStatus.Deleted)
                                {
                                    // A pending link with Status Deleted drops the stored row,
                                    // whatever its status id.
                                    continue;
                                }

                                // if the appointment attendant has been canceled, it cant be shown to the employee
                                if (appointmentEmployee.AppointmentStatusId == GUIDsSetupForDefaultValues.AppointmentStatusInvitedGUID ||
                                    appointmentEmployee.AppointmentStatusId == GUIDsSetupForDefaultValues.AppointmentStatusScheduledGUID)
                                {
                                    // but still its a valid value
                                }
                                else
                                {
                                    // Any other status id, including null, drops the stored row; a
                                    // link changed to a status id other than the two hides the row
                                    // even though the stored row itself still has a scheduled
                                    // status.
                                    continue;
                                }
                            }

                            // Stored rows keep their query order and come before all new rows in
                            // the returned list.
                            trainingAttendances.Add(dbAttendance);
                        }
                    }
                }

                // append the unsaved attendances
                if(uAttendances.Count > 0)
                {
                    // New rows are appended after every stored row, so callers that take the first
                    // element get a stored row whenever one survived.
                    trainingAttendances.AddRange(uAttendances);
                }

                // The list returned here is a new List; the query list held in result is only
                // read, never changed.
                return trainingAttendances;
            }
        }
        #endregion Static Factory Methods

        #region Store Metadata

        /// <summary>
        /// The metadata for the properties and resource keys of the dwTrainingAttendance class.
        /// </summary>
        public class PropertyMetadata
        {
            /// <summary>
            /// 
            /// </summary>
            public static readonly DataEntityProperty<dwTrainingAttendance, System.Guid> InternalId =
                new DataEntityProperty<dwTrainingAttendance, System.Guid>(EntityPropertyNames.InternalId, false, true, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            /// 
            /// </summary>
            public static readonly DataEntityProperty<dwTrainingAttendance, System.Guid> AppointmentId =
                new DataEntityProperty<dwTrainingAttendance, System.Guid>(EntityPropertyNames.AppointmentId, false, false, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            /// 
            /// </summary>
            public static readonly DataEntityProperty<dwTrainingAttendance, System.Guid> EmployeeId =
                new DataEntityProperty<dwTrainingAttendance, System.Guid>(EntityPropertyNames.EmployeeId, false, false, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            /// 
            /// </summary>
            public static readonly DataEntityProperty<dwTrainingAttendance, System.Guid> TrainingVersionId =
                new DataEntityProperty<dwTrainingAttendance, System.Guid>(EntityPropertyNames.TrainingVersionId, false, false, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            /// 
            /// </summary>
            public static readonly DataEntityProperty<dwTrainingAttendance, System.Nullable<System.DateTime>> AppointmentStart =
                new DataEntityProperty<dwTrainingAttendance, System.Nullable<System.DateTime>>(EntityPropertyNames.AppointmentStart, true, false, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            /// 
            /// </summary>
            public static readonly DataEntityProperty<dwTrainingAttendance, System.Nullable<System.DateTime>> AppointmentEnd =
                new DataEntityProperty<dwTrainingAttendance, System.Nullable<System.DateTime>>(EntityPropertyNames.AppointmentEnd, true, false, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            /// 
            /// </summary>
            public static readonly DataEntityProperty<dwTrainingAttendance, System.Boolean> AppointmentSuccessful =
                new DataEntityProperty<dwTrainingAttendance, System.Boolean>(EntityPropertyNames.AppointmentSuccessful, false, false, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            /// 
            /// </summary>
            public static readonly DataEntityProperty<dwTrainingAttendance, System.Nullable<System.Guid>> AppointmentStatusTypeId =
                new DataEntityProperty<dwTrainingAttendance, System.Nullable<System.Guid>>(EntityPropertyNames.AppointmentStatusTypeId, true, false, ConcurrencyStrategy.None, false, null, true);


        }

        /// <summary>
        /// The names of the properties on the dwTrainingAttendance class.
        /// </summary>
        public class EntityPropertyNames : Entity.EntityPropertyNames
        {

            /// <summary>
            /// 
            /// </summary>
            public const string InternalId = "InternalId";

            /// <summary>
            /// 
            /// </summary>
            public const string AppointmentId = "AppointmentId";

            /// <summary>
            /// 
            /// </summary>
            public const string EmployeeId = "EmployeeId";

            /// <summary>
            /// 
            /// </summary>
            public const string TrainingVersionId = "TrainingVersionId";

            /// <summary>
            /// 
            /// </summary>
            public const string AppointmentStart = "AppointmentStart";

            /// <summary>
            /// 
            /// </summary>
            public const string AppointmentEnd = "AppointmentEnd";

            /// <summary>
            /// 
            /// </summary>
            public const string AppointmentSuccessful = "AppointmentSuccessful";

            /// <summary>
            /// 
            /// </summary>
            public const string AppointmentStatusTypeId = "AppointmentStatusTypeId";


        }

        #endregion Store Metadata

        #region Entity Logger methods

        /// <summary>
        /// Has an empty body, so calls made through IEntityAuditable record nothing for this entity
        /// here.
        /// </summary>
        public void LogAction(EntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp)
        {
            // logging by message executables
            // see GetTrigger below
        }

        /// <summary>
        /// Get Entity Auditable behavior.
        /// </summary>
        public ICustomEntityAuditable GetCustomEntityAuditable()
        {
            // if no special class is used for entity auditing the regular one is used by the app logic
            return null;
        }

        #endregion Entity Logger methods

        #region Trigger

        /// <summary>
        /// Returns null when SkillConConfig has no settings or an empty MessageProcessorEndpoint;
        /// otherwise it builds a new MessageProcessorTrigger for that endpoint on every call and
        /// caches nothing.
        /// </summary>
        public DordaDor.Core.MessageTrigger.BaseMessageTrigger GetTrigger()
        {
            // if nothing is setup, no triggering available
            if( SkillConConfig.Settings == null ||
                string.IsNullOrEmpty(SkillConConfig.Settings.MessageProcessorEndpoint))
            {
                // Callers must handle this null, as Trigger below does.
                return null;
            }

            // return the trigger
            var trigger = new MessageProcessorTrigger(SkillConConfig.Settings.MessageProcessorEndpoint);

            return trigger;
        }

        /// <summary>
        /// Does nothing without a configured endpoint, so callers need not check the configuration
        /// before calling.
        /// </summary>
        public void Trigger()
        {
            // Reads the configuration again on each call, so a changed endpoint takes effect on
            // the next Trigger.
            var trigger = GetTrigger();

            if (trigger == null)
            {
                return;
            }
            
            // trigger it
            trigger.PullTrigger();
        }

        #endregion Trigger

        #region AfterSave

        /// <summary>
        /// Use this member to invoke UpdateRegisterLatestSucessfulTraining
        /// </summary>
        public void UpdateRegisterLatestSucessfulTraining()
        {
            // Public entry point that runs the same work as BeforeSave on this instance, with the
            // same dependence on the current entity state.
            UpdateRegisterLatestSucessfulTraining(this);
        }

        /// <summary>
        /// see 21.713.1D
        /// </summary>
        public void BeforeSave()
        {
            // Runs before the save, while the entity state is still Added, Modified or Deleted;
            // once the save completes, that state would no longer match any branch.
            UpdateRegisterLatestSucessfulTraining(this);
        }

        /// <summary>
        /// Has an empty body; all save-related work happens in BeforeSave.
        /// </summary>
        public void AfterSave()
        {
            // we can not do this here because we need some stuff before
        }

        /// <summary>
        /// 21.713.1
        /// trigger the project register when training is set
        /// it is triggered on insert or update, and unregistered on delete
        /// </summary>
        /// <param name="actual"></param>
        private void UpdateRegisterLatestSucessfulTraining(dwTrainingAttendance actual)
        {
            // if not enabled, simply return
            if (!MessageProcessorFactory.Instance().IsCreatingPseudos())
            {
                // When the factory is not creating pseudos, no message is built and the method
                // returns with no side effects.
                return;
            }

            // data context manager of the entity
            var em = actual.EntityAspect.EntityManager;

            // user
            var uem = new AppHelperEntityManager(em);

            // The user identity supplies both the name and the user id passed to each executable
            // below.
            var user = uem.GetUserIdentity();

            // LSTTrainingattendance, TDBTraining attendance
            if (actual.EntityAspect.EntityState == EntityState.Added ||
                actual.EntityAspect.EntityState == EntityState.Modified)
            {
                // project var
                var now = SysConfig.GetCurrentDate(actual.EntityAspect.EntityManager);

                // The as cast gives null when the entity's manager is not a
                // DomainModelEntityManager, and that null is what each executable then receives.
                var demEM = em as DomainModelEntityManager;

                // trigger that LSTTrainingattendance
                BaseEntityMessageExecutable me = new RegisterLSTTrainingAttendance(user.Name,
                                                                                   now,
                                                                                   actual.InternalId,
                                                                                   actual.GetType().Name,
                                                                                   actual.ToString(),
                                                                                   DomainModel.MessageTypes.BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous,
                                                                                   user.UserId);

                // Each executable gets the manager before Execute is called on it.
                me.DomainEntityManager = demEM;

                // Execute on the register message is called before the dashboard reset below is
                // built, so the two always run in this order.
                me.Execute();

                // trigger the employee's training Dashboard
                me = new ResetEmployeeTrainingTDB(user.Name,
                                                  now,
                                                  actual.InternalId,
                                                  actual.GetType().Name,
                                                  actual.ToString(),
                                                  DomainModel.MessageTypes.BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous,
                                                  user.UserId);

                // The dashboard reset reuses the same user, time and entity description as the
                // register message, built once above.
                me.DomainEntityManager = demEM;

                me.Execute();
            }
            else if (actual.EntityAspect.EntityState == EntityState.Deleted)
            {
                // project var
                var now = SysConfig.GetCurrentDate(actual.EntityAspect.EntityManager);

                var demEM = em as DomainModelEntityManager;

                // parameters
                var values = new UnregisterLSTTrainingAttendance.TrainingAttendanceValues(actual.AppointmentId,
                                                                                          actual.EmployeeId,
                                                                                          actual.TrainingVersionId,
                                                                                          actual.AppointmentSuccessful);
                // trigger the request
                BaseEntityMessageExecutable me = new UnregisterLSTTrainingAttendance(user.Name,
                                                                                     now,
                                                                                     actual.InternalId,
                                                                                     actual.GetType().Name,
                                                                                     actual.ToString(),
                                                                                     DomainModel.MessageTypes.BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous,
                                                                                     user.UserId,
                                                                                     values);

                // On delete the appointment, employee, training version and success flag are
                // copied into TrainingAttendanceValues, so the executable receives those values
                // along with the key and description rather than the entity itself.
                me.DomainEntityManager = demEM;

                // Entities in any other state, such as Unchanged or Detached, match neither branch
                // and send nothing.
                me.Execute();
            }
        }
        
        #endregion AfterSave

        #region Overrides

        /// <summary>
        /// 76584 bug, the lack of a to string produces an infinite sized json, potentially thousands of new MBs.
        /// http://stackoverflow.com/questions/8490910/why-do-ajax-posts-to-asp-net-webmethods-produce-stack-overflow-on-server
        /// The server hangs for about 6 minutes while the O/RM creates the massive object and serializes it to JSON
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Produces only the type name and the key, for example the class name, a colon and the
            // InternalId Guid, and reads no navigation property; the message executables above
            // receive this same text as the entity description.
            string result = string.Format("{0}: {1}",
                                          this.GetType().Name,
                                          InternalId.ToString());
            // Because only InternalId is read, two unattached rows built for pending links return
            // identical text.
            return result;
        }

        #endregion Overrides
    }
}
