/*
 * Defines an IdeaBlade entity for one row of required-training data in the data-warehouse context,
 * together with static helpers that create such rows and load them through a
 * DomainModelEntityManager. Each factory builds the entity through an EntityManager, gives it a
 * new Guid key and the local creation time, and then either attaches it to the manager or leaves
 * it detached. The read helpers first find the latest completed due-trainings process with
 * dwProcessCompleted.GetLastCompleted. They pass that process's id to manager calls that return
 * all of its rows, one person's rows or the rows matching a stored query, each copied into a list.
 * Every property reads and writes through the static descriptors in the nested PropertyMetadata
 * class, whose names line up with the EntityPropertyNames constants.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using Aspose.Email.Mail;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using SkillConResourceCode;

namespace DomainModel {
    
    /// <summary>
    /// There are no comments for dwRequiredTraining in the schema.
    /// </summary>
    [DataContract(IsReference = true)]
    [DataSourceKeyName("SkillConDataWarehouseContext")]
    [DefaultEntitySetName("SkillConDataWarehouseContext.dwRequiredTrainings")]
    public class dwRequiredTraining : Entity {
        #region Factory Methods
        /// <summary>
        /// Create a new dwRequiredTraining associated with the EntityManager.
        /// </summary>
        public static dwRequiredTraining Create(EntityManager manager, dwProcessCompleted process) {
            // Both arguments are required. The exception carries no parameter name, so a caller
            // gets the same error whether manager or process was null, and must check its own
            // inputs to tell them apart.
            if (manager == null || process == null) {
                throw new ArgumentNullException();
            }

            // CreateEntity yields an entity that is not yet in the manager's cache. It becomes
            // part of the manager only at the AddToManager call below, after the key, the stamp
            // and the process link have been filled in.
            var entity = manager.CreateEntity<dwRequiredTraining>();
            
            // Assign Pk
            entity.InternalId = Guid.NewGuid();
            // DateTime.Now records local clock time, not UTC, so the stamp carries no time-zone
            // information. The stamp is set here because DateTimeStamp is non-nullable and its
            // property carries a RequiredValueVerifier, so the entity passes that check from the
            // start.
            entity.DateTimeStamp = DateTime.Now;
            
            // The relation is set from what BaseEntity.ResolveEntity returns for this process and
            // this manager, not from the passed object itself. It is set while the new entity is
            // still detached. This overload is the only factory in the class that links a process
            // at creation.
            entity.ProcessCompleted = BaseEntity.ResolveEntity(process, manager);
            // Attaching comes last, so the entity enters the manager with its key, stamp and
            // process link already in place. From here on the manager tracks it as an added
            // entity.
            entity.EntityAspect.AddToManager();
            return entity;
        }

        /// <summary>
        /// Create a new dwRequiredTraining associated with the EntityManager.
        /// </summary>
        public static dwRequiredTraining Create(EntityManager manager) {
            // Same null rule as the overload above, applied to the single argument, again with no
            // parameter name in the exception.
            if (manager == null) {
                throw new ArgumentNullException();
            }

            // Same steps as the overload that takes a process, without the relation.
            // ProcessCompleted and ProcessCompletedId are left for the caller to set, so a row
            // made here is tied to no process until the caller links one.
            var entity = manager.CreateEntity<dwRequiredTraining>();
            
            // Assign Pk
            entity.InternalId = Guid.NewGuid();
            // The stamp is taken before attaching, so it reflects when this factory ran, not when
            // the entity is later saved or validated.
            entity.DateTimeStamp = DateTime.Now;
            
            // Attaching without a process link is allowed by the metadata, because
            // ProcessCompletedId is declared as a nullable Guid and has no verifier on its
            // property.
            entity.EntityAspect.AddToManager();
            return entity;
        }

        /// <summary>
        /// Create a new dwRequiredTraining without adding it to the EntityManager.
        /// </summary>
        public static dwRequiredTraining CreateInMemoryOnly(EntityManager manager) {
            // Same null rule as the other factories. This overload needs the manager even though
            // it never attaches to it, because CreateEntity is called on it.
            if (manager == null) {
                throw new ArgumentNullException();
            }

            // Built exactly like Create(manager), key and stamp included. The only step missing
            // compared with that overload is the AddToManager call.
            var entity = manager.CreateEntity<dwRequiredTraining>();
            
            // Assign Pk
            entity.InternalId = Guid.NewGuid();
            entity.DateTimeStamp = DateTime.Now;
            
            // The entity is returned detached. The manager does not track it, so a save on the
            // manager leaves it out unless the caller first attaches it with
            // EntityAspect.AddToManager.
            return entity;
        }
        #endregion
        #region Specific 'GetBy' Methods.

        /// <summary>
        /// Returns every row the manager's dwGetRequiredTrainings call yields for one process id.
        /// ToList enumerates that result once and copies it into a List, so the caller holds a
        /// materialized collection. No argument checks are made here, unlike the stored-query
        /// helpers further down, and GetLastCompleted relies on this method for its row list.
        /// </summary>
        public static IList<dwRequiredTraining> GetAllByProcessCompletedId(DomainModelEntityManager em, System.Guid processCompletedId) {
            IList<dwRequiredTraining> ret = em.dwGetRequiredTrainings(processCompletedId).ToList();
            return ret;
        }

        /// <summary>
        /// Returns the completion time of the latest due-trainings process and passes that
        /// process's rows out through retList. If there is no such process, the result is
        /// DordaDor.Core.Defines.EmptyDate and retList is an empty list, never null.
        /// </summary>
        public static DateTime GetLastCompleted(DomainModelEntityManager em, out IList<dwRequiredTraining> retList) {

            // Starting from the sentinel lets the no-process path reach the return without another
            // assignment. Callers can compare the result with DordaDor.Core.Defines.EmptyDate to
            // detect that case.
            DateTime retVal = DordaDor.Core.Defines.EmptyDate;
            // C# requires an out parameter to be assigned on every return path. This early
            // assignment covers the path where no process is found, before any lookup runs.
            retList = new List<dwRequiredTraining>();
            // Only the most recent process of the due-trainings type is considered. Rows from
            // older processes are never returned by this method, even when the latest process has
            // no rows at all.
            dwProcessCompleted pc = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid);
            if (pc != null) {
                // A process whose CompletedOn is null still yields its rows, while the returned
                // date stays at the sentinel. Example: a latest process with CompletedOn = null
                // and 12 rows returns EmptyDate together with a 12-item list. A caller therefore
                // must not read the sentinel date as meaning the list is empty.
                retVal = (pc.CompletedOn.HasValue) ? pc.CompletedOn.Value : retVal;
                // The empty list from above is replaced by the process's rows, fetched by the
                // process's InternalId. If the manager call yields nothing, ToList still produces
                // a fresh empty list, so the out value stays non-null on this path too.
                retList = dwRequiredTraining.GetAllByProcessCompletedId(em, pc.InternalId);
            }
            return retVal;
        }

        /// <summary>
        /// Passes person.InternalId on to the Guid overload. The person object is not used further,
        /// and a null person fails at that property read before any query runs.
        /// </summary>
        public static DateTime GetLastCompletedByPerson(DomainModelEntityManager em, Person person, out IList<dwRequiredTraining> retList) {
            return GetLastCompletedByPerson(em, person.InternalId, out retList);
        }

        /// <summary>
        /// Same flow as GetLastCompleted, but the row query is narrowed to one person within the
        /// latest due-trainings process. The date result and the sentinel rules are the same as
        /// there.
        /// </summary>
        public static DateTime GetLastCompletedByPerson(DomainModelEntityManager em, System.Guid personId, out IList<dwRequiredTraining> retList) {
            DateTime retVal = DordaDor.Core.Defines.EmptyDate;
            retList = new List<dwRequiredTraining>();
            // The process lookup does not depend on the person, so every person is measured
            // against the same latest process. A person with no rows in that process gets the
            // process's completion date and an empty list, not the sentinel.
            dwProcessCompleted pc = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid);
            if (pc != null) {
                // As in GetLastCompleted, a null CompletedOn keeps the sentinel date even though
                // rows for the person may still be returned.
                retVal = (pc.CompletedOn.HasValue) ? pc.CompletedOn.Value : retVal;
                // Both ids are Guids, so passing them in the other order would still compile and
                // query the wrong keys. Here the process id goes first and the person id second.
                retList = em.dwGetRequiredTrainingsByPerson(pc.InternalId, personId).ToList();
            }
            return retVal;
        }

        /// <summary>
        /// Public entry point that takes the disposable query wrapper and forwards its
        /// Instance.QueryId to the internal overload. This method only reads from spQuery and does
        /// not dispose it, so the caller keeps ownership and decides when to release it.
        /// </summary>
        public static IList<dwRequiredTraining> dwGetRequiredTrainingsSPQuery(DomainModelEntityManager em, Guid lastProcessCompletedId, SPQueryDisposable spQuery) {
            // All three references are checked before the id is read, because reading
            // spQuery.Instance.QueryId through a null would otherwise throw a
            // NullReferenceException. lastProcessCompletedId is a value type and gets no check, so
            // any Guid passes through.
            if (em == null || spQuery == null || spQuery.Instance == null) {
                throw new ArgumentNullException();
            }
            // The wrapper is reduced to its QueryId here, so the internal overload never sees the
            // wrapper itself and cannot affect its lifetime.
            IList<dwRequiredTraining> retList = dwGetRequiredTrainingsSPQuery(em, lastProcessCompletedId, spQuery.Instance.QueryId);
            return retList;
        }

        /// <summary>
        /// Internal overload for callers that already hold a query id. It checks only the manager.
        /// Both Guids pass through unchecked and are handed to the manager call as they are.
        /// </summary>
        internal static IList<dwRequiredTraining> dwGetRequiredTrainingsSPQuery(DomainModelEntityManager em, Guid lastProcessCompletedId, System.Guid spQueryId) {
            if (em == null) {
                throw new ArgumentNullException();
            }
            // The manager call takes the process id first and the query id second. Its result is
            // copied into a List by ToList, the same pattern as the other helpers, so the returned
            // rows do not depend on any later enumeration.
            IList<dwRequiredTraining> retList = em.dwGetRequiredTrainingsBySPQuery(lastProcessCompletedId, spQueryId).ToList();
            return retList;
        }
        #endregion
        #region PropertyPath
        /// <summary>
        /// Allows you to determine a PropertyPath value using a strongly-typed Lambda expression.  This is most applicable
        /// when using "nested queries" to form a compound query path for use with both query and expand.
        /// </summary>
        /// <example>
        /// PropertyPath path = Customer.PathFor(c=&gt;c.ProductType.Name);
        /// </example> 
        /// <param name="expr">An expression that defines a particular property or properties on a type.</param> 
        /// <returns>A PropertyPath</returns>
        public static string PathFor(Expression<Func<dwRequiredTraining, Object>> expr) {
            // The lambda must start from a dwRequiredTraining, for example r =>
            // r.ProcessCompleted, and may chain further members across that navigation.
            // PropertyPath.For turns the member chain into the returned path string, so a renamed
            // property shows up as a compile error instead of a stale string literal.
            return PropertyPath.For<dwRequiredTraining>(expr);
        }
        #endregion
        #region PropertyMetadata
        /// <summary>
        /// Holds one static descriptor for each column, plus one for the navigation to
        /// dwProcessCompleted. Every property getter and setter on the entity goes through these
        /// descriptors, so a property without a matching field here has nowhere to read or store
        /// its value.
        /// </summary>
        public class PropertyMetadata {
            /// <summary>
            /// The field name, the string name passed in the static constructor, the
            /// EntityPropertyNames constant and the property name all use the same text. Keep all
            /// four in step when adding or renaming a column.
            /// </summary>
            public static readonly DataEntityProperty<dwRequiredTraining, System.Guid> InternalId;
            public static readonly DataEntityProperty<dwRequiredTraining, System.DateTime> DateTimeStamp;
            public static readonly DataEntityProperty<dwRequiredTraining, System.Guid?> ProcessCompletedId;
            public static readonly DataEntityProperty<dwRequiredTraining, System.Guid?> CurriculumId;
            public static readonly DataEntityProperty<dwRequiredTraining, System.String> CurriculumName;
            public static readonly DataEntityProperty<dwRequiredTraining, System.String> CurriculumParentFullPath;
            public static readonly DataEntityProperty<dwRequiredTraining, System.Guid?> CurriculumVersionId;
            public static readonly DataEntityProperty<dwRequiredTraining, System.String> CurriculumVersionName;
            public static readonly DataEntityProperty<dwRequiredTraining, System.DateTime?> CurriculumVersionEffectiveFrom;
            public static readonly DataEntityProperty<dwRequiredTraining, System.DateTime?> CurriculumVersionEffectiveTo;
            /// <summary>
            /// HasCurriculumVersion and IsDisabled are the only Boolean columns. Together with
            /// InternalId and DateTimeStamp they are the only non-nullable ones, and all four carry
            /// a RequiredValueVerifier on their properties.
            /// </summary>
            public static readonly DataEntityProperty<dwRequiredTraining, System.Boolean> HasCurriculumVersion;
            public static readonly DataEntityProperty<dwRequiredTraining, System.Boolean> IsDisabled;
            public static readonly DataEntityProperty<dwRequiredTraining, System.DateTime?> LastSuccessfulAttended;
            public static readonly DataEntityProperty<dwRequiredTraining, System.DateTime?> ManualNextAttendance;
            public static readonly DataEntityProperty<dwRequiredTraining, System.DateTime?> NextDue;
            public static readonly DataEntityProperty<dwRequiredTraining, System.DateTime?> ToBeDoneDate;
            public static readonly DataEntityProperty<dwRequiredTraining, System.Guid?> TrainingGroupId;
            public static readonly DataEntityProperty<dwRequiredTraining, System.String> TrainingGroupName;
            public static readonly DataEntityProperty<dwRequiredTraining, System.String> TrainingGroupFullPath;
            public static readonly DataEntityProperty<dwRequiredTraining, System.Guid?> TrainingId;
            public static readonly DataEntityProperty<dwRequiredTraining, System.String> TrainingIDName;
            public static readonly DataEntityProperty<dwRequiredTraining, System.Guid?> TrainingVersionId;
            public static readonly DataEntityProperty<dwRequiredTraining, System.String> TrainingVersionTitle;
            public static readonly DataEntityProperty<dwRequiredTraining, System.String> TrainingVersionName;
            public static readonly DataEntityProperty<dwRequiredTraining, System.DateTime?> TrainingVersionEffectiveFrom;
            public static readonly DataEntityProperty<dwRequiredTraining, System.DateTime?> TrainingVersionEffectiveTo;
            public static readonly DataEntityProperty<dwRequiredTraining, System.Guid?> AppointmentId;
            public static readonly DataEntityProperty<dwRequiredTraining, System.DateTime?> AppointmentStart;
            public static readonly DataEntityProperty<dwRequiredTraining, System.DateTime?> AppointmentEnd;
            public static readonly DataEntityProperty<dwRequiredTraining, System.String> AppointmentRemarks;
            public static readonly DataEntityProperty<dwRequiredTraining, System.String> AppointmentStatusName;
            public static readonly DataEntityProperty<dwRequiredTraining, System.Guid?> AppointmentStatusTypeId;
            public static readonly DataEntityProperty<dwRequiredTraining, System.String> AppointmentAttendanceName;
            public static readonly DataEntityProperty<dwRequiredTraining, System.Guid?> AppointmentAttendanceTypeId;
            public static readonly DataEntityProperty<dwRequiredTraining, System.Guid?> EmployeeId;
            public static readonly DataEntityProperty<dwRequiredTraining, System.Guid?> EmploymentId;
            public static readonly DataEntityProperty<dwRequiredTraining, System.String> EmploymentPosition;
            public static readonly DataEntityProperty<dwRequiredTraining, System.Guid?> HeadPersonId;
            public static readonly DataEntityProperty<dwRequiredTraining, System.String> HeadPersonFullName;
            /// <summary>
            /// The two gap-in-days columns are nullable Int32 values kept as they are set or
            /// loaded. Nothing in this class computes them from NextDue or ToBeDoneDate, so
            /// changing a date does not change its gap.
            /// </summary>
            public static readonly DataEntityProperty<dwRequiredTraining, System.Int32?> NextDueGapInDays;
            public static readonly DataEntityProperty<dwRequiredTraining, System.Guid?> OrganisationId;
            public static readonly DataEntityProperty<dwRequiredTraining, System.String> OrganisationFullPath;
            public static readonly DataEntityProperty<dwRequiredTraining, System.String> OrganisationHeadFullName;
            public static readonly DataEntityProperty<dwRequiredTraining, System.Guid?> PersonId;
            public static readonly DataEntityProperty<dwRequiredTraining, System.String> PersonIDName;
            public static readonly DataEntityProperty<dwRequiredTraining, System.String> PersonFirstName;
            public static readonly DataEntityProperty<dwRequiredTraining, System.String> PersonLastName;
            public static readonly DataEntityProperty<dwRequiredTraining, System.String> PersonFullName;
            public static readonly DataEntityProperty<dwRequiredTraining, System.Guid?> SupervisorId;
            public static readonly DataEntityProperty<dwRequiredTraining, System.String> SupervisorFullName;
            public static readonly DataEntityProperty<dwRequiredTraining, System.Int32?> ToBeDoneDateGapInDays;
            public static readonly DataEntityProperty<dwRequiredTraining, System.String> TrainerFirstName;
            public static readonly DataEntityProperty<dwRequiredTraining, System.String> TrainerLastName;
            public static readonly DataEntityProperty<dwRequiredTraining, System.Int32?> TrainingSuccessCount;
            /// <summary>
            /// TrainingSuccessPercent is a Decimal descriptor independent of TrainingSuccessCount
            /// and TrainingTotalCount. No code here derives it from them or keeps the three
            /// consistent.
            /// </summary>
            public static readonly DataEntityProperty<dwRequiredTraining, System.Decimal?> TrainingSuccessPercent;
            public static readonly DataEntityProperty<dwRequiredTraining, System.Int32?> TrainingTotalCount;
            public static readonly DataEntityProperty<dwRequiredTraining, System.String> NamesOfReferencedCurriculums;
            public static readonly DataEntityProperty<dwRequiredTraining, System.String> Trainers;
            public static readonly DataEntityProperty<dwRequiredTraining, System.Int32?> RequiredTrainingCount;
            public static readonly DataEntityProperty<dwRequiredTraining, System.Int32?> SuccessfulTrainingCountToDate;
            public static readonly DataEntityProperty<dwRequiredTraining, System.DateTime?> TrainingExpiryDate;
            public static readonly DataEntityProperty<dwRequiredTraining, System.String> ActionBy;
            public static readonly DataEntityProperty<dwRequiredTraining, System.String> ActionName;
            public static readonly DataEntityProperty<dwRequiredTraining, System.String> TrainingTypeName;
            public static readonly DataEntityProperty<dwRequiredTraining, System.String> TrainingRegulation;
            public static readonly DataEntityProperty<dwRequiredTraining, System.String> AcquiredQualification;
            public static readonly DataEntityProperty<dwRequiredTraining, System.Guid?> TrainingTypeId;
            /// <summary>
            /// The only navigation descriptor. It is paired with ProcessCompletedId through the
            /// "ProcessCompleted" name passed in that column's constructor.
            /// </summary>
            public static readonly NavigationScalarEntityProperty<dwRequiredTraining, dwProcessCompleted> ProcessCompleted;

            /// <summary>
            /// A static constructor runs once, before the first access to any static field of this
            /// class. The first property access on any dwRequiredTraining instance therefore
            /// triggers it. The second constructor argument is false exactly for the four
            /// non-nullable columns (InternalId, DateTimeStamp, HasCurriculumVersion, IsDisabled)
            /// and true for every nullable or string column.
            /// </summary>
            static PropertyMetadata() {
                // The third argument is true only here, matching the [Key] attribute on the
                // InternalId property. This makes InternalId the entity's single key column.
                InternalId = new DataEntityProperty<dwRequiredTraining, System.Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
                DateTimeStamp = new DataEntityProperty<dwRequiredTraining, System.DateTime>("DateTimeStamp", false, false, ConcurrencyStrategy.None, false, null, true);
                // The sixth argument names the ProcessCompleted navigation. This is the only data
                // column that carries such a name, which ties this foreign-key value to the
                // navigation descriptor built at the end of this constructor.
                ProcessCompletedId = new DataEntityProperty<dwRequiredTraining, System.Guid?>("ProcessCompletedId", true, false, ConcurrencyStrategy.None, false, "ProcessCompleted", true);
                CurriculumId = new DataEntityProperty<dwRequiredTraining, System.Guid?>("CurriculumId", true, false, ConcurrencyStrategy.None, false, null, true);
                CurriculumName = new DataEntityProperty<dwRequiredTraining, System.String>("CurriculumName", true, false, ConcurrencyStrategy.None, false, null, true);
                CurriculumParentFullPath = new DataEntityProperty<dwRequiredTraining, System.String>("CurriculumParentFullPath", true, false, ConcurrencyStrategy.None, false, null, true);
                CurriculumVersionId = new DataEntityProperty<dwRequiredTraining, System.Guid?>("CurriculumVersionId", true, false, ConcurrencyStrategy.None, false, null, true);
                CurriculumVersionName = new DataEntityProperty<dwRequiredTraining, System.String>("CurriculumVersionName", true, false, ConcurrencyStrategy.None, false, null, true);
                CurriculumVersionEffectiveFrom = new DataEntityProperty<dwRequiredTraining, System.DateTime?>("CurriculumVersionEffectiveFrom", true, false, ConcurrencyStrategy.None, false, null, true);
                CurriculumVersionEffectiveTo = new DataEntityProperty<dwRequiredTraining, System.DateTime?>("CurriculumVersionEffectiveTo", true, false, ConcurrencyStrategy.None, false, null, true);
                HasCurriculumVersion = new DataEntityProperty<dwRequiredTraining, System.Boolean>("HasCurriculumVersion", false, false, ConcurrencyStrategy.None, false, null, true);
                IsDisabled = new DataEntityProperty<dwRequiredTraining, System.Boolean>("IsDisabled", false, false, ConcurrencyStrategy.None, false, null, true);
                LastSuccessfulAttended = new DataEntityProperty<dwRequiredTraining, System.DateTime?>("LastSuccessfulAttended", true, false, ConcurrencyStrategy.None, false, null, true);
                ManualNextAttendance = new DataEntityProperty<dwRequiredTraining, System.DateTime?>("ManualNextAttendance", true, false, ConcurrencyStrategy.None, false, null, true);
                NextDue = new DataEntityProperty<dwRequiredTraining, System.DateTime?>("NextDue", true, false, ConcurrencyStrategy.None, false, null, true);
                ToBeDoneDate = new DataEntityProperty<dwRequiredTraining, System.DateTime?>("ToBeDoneDate", true, false, ConcurrencyStrategy.None, false, null, true);
                TrainingGroupId = new DataEntityProperty<dwRequiredTraining, System.Guid?>("TrainingGroupId", true, false, ConcurrencyStrategy.None, false, null, true);
                TrainingGroupName = new DataEntityProperty<dwRequiredTraining, System.String>("TrainingGroupName", true, false, ConcurrencyStrategy.None, false, null, true);
                TrainingGroupFullPath = new DataEntityProperty<dwRequiredTraining, System.String>("TrainingGroupFullPath", true, false, ConcurrencyStrategy.None, false, null, true);
                TrainingId = new DataEntityProperty<dwRequiredTraining, System.Guid?>("TrainingId", true, false, ConcurrencyStrategy.None, false, null, true);
                TrainingIDName = new DataEntityProperty<dwRequiredTraining, System.String>("TrainingIDName", true, false, ConcurrencyStrategy.None, false, null, true);
                TrainingVersionId = new DataEntityProperty<dwRequiredTraining, System.Guid?>("TrainingVersionId", true, false, ConcurrencyStrategy.None, false, null, true);
                TrainingVersionTitle = new DataEntityProperty<dwRequiredTraining, System.String>("TrainingVersionTitle", true, false, ConcurrencyStrategy.None, false, null, true);
                TrainingVersionName = new DataEntityProperty<dwRequiredTraining, System.String>("TrainingVersionName", true, false, ConcurrencyStrategy.None, false, null, true);
                TrainingVersionEffectiveFrom = new DataEntityProperty<dwRequiredTraining, System.DateTime?>("TrainingVersionEffectiveFrom", true, false, ConcurrencyStrategy.None, false, null, true);
                TrainingVersionEffectiveTo = new DataEntityProperty<dwRequiredTraining, System.DateTime?>("TrainingVersionEffectiveTo", true, false, ConcurrencyStrategy.None, false, null, true);
                AppointmentId = new DataEntityProperty<dwRequiredTraining, System.Guid?>("AppointmentId", true, false, ConcurrencyStrategy.None, false, null, true);
                AppointmentStart = new DataEntityProperty<dwRequiredTraining, System.DateTime?>("AppointmentStart", true, false, ConcurrencyStrategy.None, false, null, true);
                AppointmentEnd = new DataEntityProperty<dwRequiredTraining, System.DateTime?>("AppointmentEnd", true, false, ConcurrencyStrategy.None, false, null, true);
                AppointmentRemarks = new DataEntityProperty<dwRequiredTraining, System.String>("AppointmentRemarks", true, false, ConcurrencyStrategy.None, false, null, true);
                AppointmentStatusName = new DataEntityProperty<dwRequiredTraining, System.String>("AppointmentStatusName", true, false, ConcurrencyStrategy.None, false, null, true);
                AppointmentStatusTypeId = new DataEntityProperty<dwRequiredTraining, System.Guid?>("AppointmentStatusTypeId", true, false, ConcurrencyStrategy.None, false, null, true);
                AppointmentAttendanceName = new DataEntityProperty<dwRequiredTraining, System.String>("AppointmentAttendanceName", true, false, ConcurrencyStrategy.None, false, null, true);
                AppointmentAttendanceTypeId = new DataEntityProperty<dwRequiredTraining, System.Guid?>("AppointmentAttendanceTypeId", true, false, ConcurrencyStrategy.None, false, null, true);
                EmployeeId = new DataEntityProperty<dwRequiredTraining, System.Guid?>("EmployeeId", true, false, ConcurrencyStrategy.None, false, null, true);
                EmploymentId = new DataEntityProperty<dwRequiredTraining, System.Guid?>("EmploymentId", true, false, ConcurrencyStrategy.None, false, null, true);
                EmploymentPosition = new DataEntityProperty<dwRequiredTraining, System.String>("EmploymentPosition", true, false, ConcurrencyStrategy.None, false, null, true);
                HeadPersonId = new DataEntityProperty<dwRequiredTraining, System.Guid?>("HeadPersonId", true, false, ConcurrencyStrategy.None, false, null, true);
                HeadPersonFullName = new DataEntityProperty<dwRequiredTraining, System.String>("HeadPersonFullName", true, false, ConcurrencyStrategy.None, false, null, true);
                NextDueGapInDays = new DataEntityProperty<dwRequiredTraining, System.Int32?>("NextDueGapInDays", true, false, ConcurrencyStrategy.None, false, null, true);
                OrganisationId = new DataEntityProperty<dwRequiredTraining, System.Guid?>("OrganisationId", true, false, ConcurrencyStrategy.None, false, null, true);
                OrganisationFullPath = new DataEntityProperty<dwRequiredTraining, System.String>("OrganisationFullPath", true, false, ConcurrencyStrategy.None, false, null, true);
                OrganisationHeadFullName = new DataEntityProperty<dwRequiredTraining, System.String>("OrganisationHeadFullName", true, false, ConcurrencyStrategy.None, false, null, true);
                PersonId = new DataEntityProperty<dwRequiredTraining, System.Guid?>("PersonId", true, false, ConcurrencyStrategy.None, false, null, true);
                PersonIDName = new DataEntityProperty<dwRequiredTraining, System.String>("PersonIDName", true, false, ConcurrencyStrategy.None, false, null, true);
                PersonFirstName = new DataEntityProperty<dwRequiredTraining, System.String>("PersonFirstName", true, false, ConcurrencyStrategy.None, false, null, true);
                PersonLastName = new DataEntityProperty<dwRequiredTraining, System.String>("PersonLastName", true, false, ConcurrencyStrategy.None, false, null, true);
                PersonFullName = new DataEntityProperty<dwRequiredTraining, System.String>("PersonFullName", true, false, ConcurrencyStrategy.None, false, null, true);
                SupervisorId = new DataEntityProperty<dwRequiredTraining, System.Guid?>("SupervisorId", true, false, ConcurrencyStrategy.None, false, null, true);
                SupervisorFullName = new DataEntityProperty<dwRequiredTraining, System.String>("SupervisorFullName", true, false, ConcurrencyStrategy.None, false, null, true);
                ToBeDoneDateGapInDays = new DataEntityProperty<dwRequiredTraining, System.Int32?>("ToBeDoneDateGapInDays", true, false, ConcurrencyStrategy.None, false, null, true);
                TrainerFirstName = new DataEntityProperty<dwRequiredTraining, System.String>("TrainerFirstName", true, false, ConcurrencyStrategy.None, false, null, true);
                TrainerLastName = new DataEntityProperty<dwRequiredTraining, System.String>("TrainerLastName", true, false, ConcurrencyStrategy.None, false, null, true);
                TrainingSuccessCount = new DataEntityProperty<dwRequiredTraining, System.Int32?>("TrainingSuccessCount", true, false, ConcurrencyStrategy.None, false, null, true);
                TrainingSuccessPercent = new DataEntityProperty<dwRequiredTraining, System.Decimal?>("TrainingSuccessPercent", true, false, ConcurrencyStrategy.None, false, null, true);
                TrainingTotalCount = new DataEntityProperty<dwRequiredTraining, System.Int32?>("TrainingTotalCount", true, false, ConcurrencyStrategy.None, false, null, true);
                NamesOfReferencedCurriculums = new DataEntityProperty<dwRequiredTraining, System.String>("NamesOfReferencedCurriculums", true, false, ConcurrencyStrategy.None, false, null, true);
                Trainers = new DataEntityProperty<dwRequiredTraining, System.String>("Trainers", true, false, ConcurrencyStrategy.None, false, null, true);
                RequiredTrainingCount = new DataEntityProperty<dwRequiredTraining, System.Int32?>("RequiredTrainingCount", true, false, ConcurrencyStrategy.None, false, null, true);
                SuccessfulTrainingCountToDate = new DataEntityProperty<dwRequiredTraining, System.Int32?>("SuccessfulTrainingCountToDate", true, false, ConcurrencyStrategy.None, false, null, true);
                TrainingExpiryDate = new DataEntityProperty<dwRequiredTraining, System.DateTime?>("TrainingExpiryDate", true, false, ConcurrencyStrategy.None, false, null, true);
                ActionBy = new DataEntityProperty<dwRequiredTraining, System.String>("ActionBy", true, false, ConcurrencyStrategy.None, false, null, true);
                ActionName = new DataEntityProperty<dwRequiredTraining, System.String>("ActionName", true, false, ConcurrencyStrategy.None, false, null, true);
                TrainingTypeName = new DataEntityProperty<dwRequiredTraining, System.String>("TrainingTypeName", true, false, ConcurrencyStrategy.None, false, null, true);
                TrainingRegulation = new DataEntityProperty<dwRequiredTraining, System.String>("TrainingRegulation", true, false, ConcurrencyStrategy.None, false, null, true);
                AcquiredQualification = new DataEntityProperty<dwRequiredTraining, System.String>("AcquiredQualification", true, false, ConcurrencyStrategy.None, false, null, true);
                TrainingTypeId = new DataEntityProperty<dwRequiredTraining, System.Guid?>("TrainingTypeId", true, false, ConcurrencyStrategy.None, false, null, true);
                // Built last. It names the relation FK_RequiredTrainings_ProcessCompleted and
                // gives the query direction toward role 2 of that relation. The ProcessCompletedId
                // descriptor refers to this navigation only by its name string, not by this field,
                // so the order of construction among the descriptors does not matter.
                ProcessCompleted = new NavigationScalarEntityProperty<dwRequiredTraining, dwProcessCompleted>("ProcessCompleted", true, "FK_RequiredTrainings_ProcessCompleted", QueryDirection.ToRole2, true);
            }

        }
        #endregion

        #region EntityPropertyNames
        // Persistence code uses these names - so if you are more comfortable renaming these properties please
        // use the 'Rename' refactoring to rename.
        public new class EntityPropertyNames:Entity.EntityPropertyNames {
            /// <summary>
            /// The class is declared with new, so it hides Entity.EntityPropertyNames while still
            /// inheriting its constants, and code can reach both sets through
            /// dwRequiredTraining.EntityPropertyNames. Because these are const, their values are
            /// copied into every assembly that uses them, so changing a value requires rebuilding
            /// those assemblies.
            /// </summary>
            public const string InternalId = "InternalId";
            public const string DateTimeStamp = "DateTimeStamp";
            /// <summary>
            /// This constant and ProcessCompleted at the end of the list name the foreign-key
            /// column and the navigation of the same relation. Both strings equal the names passed
            /// to their descriptors in PropertyMetadata.
            /// </summary>
            public const string ProcessCompletedId = "ProcessCompletedId";
            public const string CurriculumId = "CurriculumId";
            public const string CurriculumName = "CurriculumName";
            public const string CurriculumParentFullPath = "CurriculumParentFullPath";
            public const string CurriculumVersionId = "CurriculumVersionId";
            public const string CurriculumVersionName = "CurriculumVersionName";
            public const string CurriculumVersionEffectiveFrom = "CurriculumVersionEffectiveFrom";
            public const string CurriculumVersionEffectiveTo = "CurriculumVersionEffectiveTo";
            public const string HasCurriculumVersion = "HasCurriculumVersion";
            public const string IsDisabled = "IsDisabled";
            public const string LastSuccessfulAttended = "LastSuccessfulAttended";
            public const string ManualNextAttendance = "ManualNextAttendance";
            public const string NextDue = "NextDue";
            public const string ToBeDoneDate = "ToBeDoneDate";
            public const string TrainingGroupId = "TrainingGroupId";
            public const string TrainingGroupName = "TrainingGroupName";
            public const string TrainingGroupFullPath = "TrainingGroupFullPath";
            public const string TrainingId = "TrainingId";
            public const string TrainingIDName = "TrainingIDName";
            public const string TrainingVersionId = "TrainingVersionId";
            public const string TrainingVersionTitle = "TrainingVersionTitle";
            public const string TrainingVersionName = "TrainingVersionName";
            public const string TrainingVersionEffectiveFrom = "TrainingVersionEffectiveFrom";
            public const string TrainingVersionEffectiveTo = "TrainingVersionEffectiveTo";
            public const string AppointmentId = "AppointmentId";
            public const string AppointmentStart = "AppointmentStart";
            public const string AppointmentEnd = "AppointmentEnd";
            public const string AppointmentRemarks = "AppointmentRemarks";
            public const string AppointmentStatusName = "AppointmentStatusName";
            public const string AppointmentStatusTypeId = "AppointmentStatusTypeId";
            public const string AppointmentAttendanceName = "AppointmentAttendanceName";
            public const string AppointmentAttendanceTypeId = "AppointmentAttendanceTypeId";
            public const string EmployeeId = "EmployeeId";
            public const string EmploymentId = "EmploymentId";
            public const string EmploymentPosition = "EmploymentPosition";
            public const string HeadPersonId = "HeadPersonId";
            public const string HeadPersonFullName = "HeadPersonFullName";
            public const string NextDueGapInDays = "NextDueGapInDays";
            public const string OrganisationId = "OrganisationId";
            public const string OrganisationFullPath = "OrganisationFullPath";
            public const string OrganisationHeadFullName = "OrganisationHeadFullName";
            /// <summary>
            /// Each constant must match its property name exactly. A mismatch would still compile
            /// but would fail wherever the name is resolved at runtime.
            /// </summary>
            public const string PersonId = "PersonId";
            public const string PersonIDName = "PersonIDName";
            public const string PersonFirstName = "PersonFirstName";
            public const string PersonLastName = "PersonLastName";
            public const string PersonFullName = "PersonFullName";
            public const string SupervisorId = "SupervisorId";
            public const string SupervisorFullName = "SupervisorFullName";
            public const string ToBeDoneDateGapInDays = "ToBeDoneDateGapInDays";
            public const string TrainerFirstName = "TrainerFirstName";
            public const string TrainerLastName = "TrainerLastName";
            public const string TrainingSuccessCount = "TrainingSuccessCount";
            public const string TrainingSuccessPercent = "TrainingSuccessPercent";
            public const string TrainingTotalCount = "TrainingTotalCount";
            public const string NamesOfReferencedCurriculums = "NamesOfReferencedCurriculums";
            public const string Trainers = "Trainers";
            public const string RequiredTrainingCount = "RequiredTrainingCount";
            public const string SuccessfulTrainingCountToDate = "SuccessfulTrainingCountToDate";
            public const string TrainingExpiryDate = "TrainingExpiryDate";
            public const string ActionBy = "ActionBy";
            public const string ActionName = "ActionName";
            public const string TrainingTypeName = "TrainingTypeName";
            public const string TrainingRegulation = "TrainingRegulation";
            public const string AcquiredQualification = "AcquiredQualification";
            public const string TrainingTypeId = "TrainingTypeId";
            /// <summary>
            /// This is the navigation name. Unlike the other constants, it refers to an entity
            /// reference rather than a stored column.
            /// </summary>
            public const string ProcessCompleted = "ProcessCompleted";
		}
		#endregion

        #region Properties
        /// <summary>
        /// Gets or sets the InternalId.
        /// </summary>
        [DataMember]
                [Key]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "InternalId", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [RequiredValueVerifier(ErrorMessageResourceName = "dwRequiredTraining_InternalId")]
        public System.Guid InternalId {
            // The getter and setter delegate to the InternalId descriptor, and the entity keeps no
            // backing field of its own. The factories fill this value with Guid.NewGuid before the
            // entity is attached.
            get { return PropertyMetadata.InternalId.GetValue(this); }
            set { PropertyMetadata.InternalId.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the DateTimeStamp.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "DateTimeStamp", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [RequiredValueVerifier(ErrorMessageResourceName = "dwRequiredTraining_DateTimeStamp")]
        public System.DateTime DateTimeStamp {
            // This value is required by its verifier. The factories set it from DateTime.Now, so
            // an entity built without them must set it to pass that check.
            get { return PropertyMetadata.DateTimeStamp.GetValue(this); }
            set { PropertyMetadata.DateTimeStamp.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the ProcessCompletedId.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "ProcessCompletedId", AutoGenerateField = false)]
                [Bindable(false)]
        public System.Guid? ProcessCompletedId {
            // AutoGenerateField = false and Bindable(false) hide this column from generated UI and
            // binding, unlike most columns, which are shown and bound two-way. The factory that
            // takes a process sets the ProcessCompleted navigation rather than this id.
            get { return PropertyMetadata.ProcessCompletedId.GetValue(this); }
            set { PropertyMetadata.ProcessCompletedId.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the CurriculumId.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "CurriculumId", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.Guid? CurriculumId {
            // A nullable Guid with no verifier, so null passes validation. Nothing here ties it to
            // CurriculumVersionId or HasCurriculumVersion.
            get { return PropertyMetadata.CurriculumId.GetValue(this); }
            set { PropertyMetadata.CurriculumId.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the CurriculumName.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "CurriculumName", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [StringLengthVerifier(MaxValue = 80, IsRequired = false, ErrorMessageResourceName = "dwRequiredTraining_CurriculumName")]
        public System.String CurriculumName {
            // The StringLengthVerifier allows at most 80 characters, and with IsRequired = false
            // it also accepts a missing value. An 81-character name fails validation and reports
            // through the dwRequiredTraining_CurriculumName resource key.
            get { return PropertyMetadata.CurriculumName.GetValue(this); }
            set { PropertyMetadata.CurriculumName.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the CurriculumParentFullPath.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "CurriculumParentFullPath", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [StringLengthVerifier(MaxValue = 1000, IsRequired = false, ErrorMessageResourceName = "dwRequiredTraining_CurriculumParentFullPath")]
        public System.String CurriculumParentFullPath {
            // Path text of up to 1000 characters. The same limit applies to the other full-path
            // columns and to AppointmentRemarks and Trainers.
            get { return PropertyMetadata.CurriculumParentFullPath.GetValue(this); }
            set { PropertyMetadata.CurriculumParentFullPath.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the CurriculumVersionId.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "CurriculumVersionId", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.Guid? CurriculumVersionId {
            get { return PropertyMetadata.CurriculumVersionId.GetValue(this); }
            set { PropertyMetadata.CurriculumVersionId.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the CurriculumVersionName.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "CurriculumVersionName", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [StringLengthVerifier(MaxValue = 25, IsRequired = false, ErrorMessageResourceName = "dwRequiredTraining_CurriculumVersionName")]
        public System.String CurriculumVersionName {
            // At 25 characters, this is the tightest string limit on the entity. A version name of
            // 26 characters fails its verifier.
            get { return PropertyMetadata.CurriculumVersionName.GetValue(this); }
            set { PropertyMetadata.CurriculumVersionName.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the CurriculumVersionEffectiveFrom.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "CurriculumVersionEffectiveFrom", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.DateTime? CurriculumVersionEffectiveFrom {
            // The two effective dates are separate nullable values. Nothing here requires From to
            // come before To, so any range check has to be made by callers.
            get { return PropertyMetadata.CurriculumVersionEffectiveFrom.GetValue(this); }
            set { PropertyMetadata.CurriculumVersionEffectiveFrom.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the CurriculumVersionEffectiveTo.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "CurriculumVersionEffectiveTo", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.DateTime? CurriculumVersionEffectiveTo {
            get { return PropertyMetadata.CurriculumVersionEffectiveTo.GetValue(this); }
            set { PropertyMetadata.CurriculumVersionEffectiveTo.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the HasCurriculumVersion.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "HasCurriculumVersion", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [RequiredValueVerifier(ErrorMessageResourceName = "dwRequiredTraining_HasCurriculumVersion")]
        public System.Boolean HasCurriculumVersion {
            // A required Boolean set independently of CurriculumVersionId. The flag and the id can
            // disagree unless whoever fills the row keeps them aligned.
            get { return PropertyMetadata.HasCurriculumVersion.GetValue(this); }
            set { PropertyMetadata.HasCurriculumVersion.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the IsDisabled.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "IsDisabled", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [RequiredValueVerifier(ErrorMessageResourceName = "dwRequiredTraining_IsDisabled")]
        public System.Boolean IsDisabled {
            // A required Boolean. The query helpers above return rows whatever this flag holds,
            // because they do no filtering of their own after the manager call.
            get { return PropertyMetadata.IsDisabled.GetValue(this); }
            set { PropertyMetadata.IsDisabled.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the LastSuccessfulAttended.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "LastSuccessfulAttended", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.DateTime? LastSuccessfulAttended {
            get { return PropertyMetadata.LastSuccessfulAttended.GetValue(this); }
            set { PropertyMetadata.LastSuccessfulAttended.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the ManualNextAttendance.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "ManualNextAttendance", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.DateTime? ManualNextAttendance {
            get { return PropertyMetadata.ManualNextAttendance.GetValue(this); }
            set { PropertyMetadata.ManualNextAttendance.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the NextDue.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "NextDue", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.DateTime? NextDue {
            // NextDue, ManualNextAttendance and ToBeDoneDate are three independent nullable dates.
            // No code in this class derives one of them from another.
            get { return PropertyMetadata.NextDue.GetValue(this); }
            set { PropertyMetadata.NextDue.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the ToBeDoneDate.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "ToBeDoneDate", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.DateTime? ToBeDoneDate {
            get { return PropertyMetadata.ToBeDoneDate.GetValue(this); }
            set { PropertyMetadata.ToBeDoneDate.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the TrainingGroupId.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "TrainingGroupId", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.Guid? TrainingGroupId {
            get { return PropertyMetadata.TrainingGroupId.GetValue(this); }
            set { PropertyMetadata.TrainingGroupId.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the TrainingGroupName.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "TrainingGroupName", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [StringLengthVerifier(MaxValue = 80, IsRequired = false, ErrorMessageResourceName = "dwRequiredTraining_TrainingGroupName")]
        public System.String TrainingGroupName {
            // Limited to 80 characters, the same limit as CurriculumName. A missing value is
            // accepted.
            get { return PropertyMetadata.TrainingGroupName.GetValue(this); }
            set { PropertyMetadata.TrainingGroupName.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the TrainingGroupFullPath.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "TrainingGroupFullPath", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [StringLengthVerifier(MaxValue = 1000, IsRequired = false, ErrorMessageResourceName = "dwRequiredTraining_TrainingGroupFullPath")]
        public System.String TrainingGroupFullPath {
            get { return PropertyMetadata.TrainingGroupFullPath.GetValue(this); }
            set { PropertyMetadata.TrainingGroupFullPath.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the TrainingId.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "TrainingId", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.Guid? TrainingId {
            get { return PropertyMetadata.TrainingId.GetValue(this); }
            set { PropertyMetadata.TrainingId.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the TrainingIDName.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "TrainingIDName", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwRequiredTraining_TrainingIDName")]
        public System.String TrainingIDName {
            // Limited to 150 characters. TrainingVersionName and the person, head,
            // organisation-head and supervisor name columns share this limit.
            get { return PropertyMetadata.TrainingIDName.GetValue(this); }
            set { PropertyMetadata.TrainingIDName.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the TrainingVersionId.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "TrainingVersionId", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.Guid? TrainingVersionId {
            get { return PropertyMetadata.TrainingVersionId.GetValue(this); }
            set { PropertyMetadata.TrainingVersionId.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the TrainingVersionTitle.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "TrainingVersionTitle", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [StringLengthVerifier(MaxValue = 250, IsRequired = false, ErrorMessageResourceName = "dwRequiredTraining_TrainingVersionTitle")]
        public System.String TrainingVersionTitle {
            // Allows up to 250 characters, more than TrainingVersionName's 150. A title and a name
            // for the same version are therefore validated against different lengths.
            get { return PropertyMetadata.TrainingVersionTitle.GetValue(this); }
            set { PropertyMetadata.TrainingVersionTitle.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the TrainingVersionName.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "TrainingVersionName", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwRequiredTraining_TrainingVersionName")]
        public System.String TrainingVersionName {
            get { return PropertyMetadata.TrainingVersionName.GetValue(this); }
            set { PropertyMetadata.TrainingVersionName.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the TrainingVersionEffectiveFrom.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "TrainingVersionEffectiveFrom", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.DateTime? TrainingVersionEffectiveFrom {
            get { return PropertyMetadata.TrainingVersionEffectiveFrom.GetValue(this); }
            set { PropertyMetadata.TrainingVersionEffectiveFrom.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the TrainingVersionEffectiveTo.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "TrainingVersionEffectiveTo", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.DateTime? TrainingVersionEffectiveTo {
            get { return PropertyMetadata.TrainingVersionEffectiveTo.GetValue(this); }
            set { PropertyMetadata.TrainingVersionEffectiveTo.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the AppointmentId.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "AppointmentId", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.Guid? AppointmentId {
            // The appointment is stored as an id plus start, end and remarks. Start and end are
            // separate nullable dates with no ordering check here.
            get { return PropertyMetadata.AppointmentId.GetValue(this); }
            set { PropertyMetadata.AppointmentId.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the AppointmentStart.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "AppointmentStart", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.DateTime? AppointmentStart {
            get { return PropertyMetadata.AppointmentStart.GetValue(this); }
            set { PropertyMetadata.AppointmentStart.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the AppointmentEnd.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "AppointmentEnd", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.DateTime? AppointmentEnd {
            get { return PropertyMetadata.AppointmentEnd.GetValue(this); }
            set { PropertyMetadata.AppointmentEnd.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the AppointmentRemarks.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "AppointmentRemarks", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [StringLengthVerifier(MaxValue = 1000, IsRequired = false, ErrorMessageResourceName = "dwRequiredTraining_AppointmentRemarks")]
        public System.String AppointmentRemarks {
            get { return PropertyMetadata.AppointmentRemarks.GetValue(this); }
            set { PropertyMetadata.AppointmentRemarks.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the AppointmentStatusName.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "AppointmentStatusName", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [StringLengthVerifier(MaxValue = 50, IsRequired = false, ErrorMessageResourceName = "dwRequiredTraining_AppointmentStatusName")]
        public System.String AppointmentStatusName {
            // Status and attendance each pair a display name of up to 50 characters with a type
            // id. Name and id are set separately, so keeping them consistent is up to whoever
            // fills the row.
            get { return PropertyMetadata.AppointmentStatusName.GetValue(this); }
            set { PropertyMetadata.AppointmentStatusName.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the AppointmentStatusTypeId.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "AppointmentStatusTypeId", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.Guid? AppointmentStatusTypeId {
            get { return PropertyMetadata.AppointmentStatusTypeId.GetValue(this); }
            set { PropertyMetadata.AppointmentStatusTypeId.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the AppointmentAttendanceName.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "AppointmentAttendanceName", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [StringLengthVerifier(MaxValue = 50, IsRequired = false, ErrorMessageResourceName = "dwRequiredTraining_AppointmentAttendanceName")]
        public System.String AppointmentAttendanceName {
            get { return PropertyMetadata.AppointmentAttendanceName.GetValue(this); }
            set { PropertyMetadata.AppointmentAttendanceName.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the AppointmentAttendanceTypeId.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "AppointmentAttendanceTypeId", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.Guid? AppointmentAttendanceTypeId {
            get { return PropertyMetadata.AppointmentAttendanceTypeId.GetValue(this); }
            set { PropertyMetadata.AppointmentAttendanceTypeId.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the EmployeeId.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "EmployeeId", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.Guid? EmployeeId {
            get { return PropertyMetadata.EmployeeId.GetValue(this); }
            set { PropertyMetadata.EmployeeId.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the EmploymentId.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "EmploymentId", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.Guid? EmploymentId {
            get { return PropertyMetadata.EmploymentId.GetValue(this); }
            set { PropertyMetadata.EmploymentId.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the EmploymentPosition.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "EmploymentPosition", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [StringLengthVerifier(MaxValue = 100, IsRequired = false, ErrorMessageResourceName = "dwRequiredTraining_EmploymentPosition")]
        public System.String EmploymentPosition {
            // Limited to 100 characters, a limit used by no other column on this entity.
            get { return PropertyMetadata.EmploymentPosition.GetValue(this); }
            set { PropertyMetadata.EmploymentPosition.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the HeadPersonId.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "HeadPersonId", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.Guid? HeadPersonId {
            get { return PropertyMetadata.HeadPersonId.GetValue(this); }
            set { PropertyMetadata.HeadPersonId.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the HeadPersonFullName.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "HeadPersonFullName", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwRequiredTraining_HeadPersonFullName")]
        public System.String HeadPersonFullName {
            get { return PropertyMetadata.HeadPersonFullName.GetValue(this); }
            set { PropertyMetadata.HeadPersonFullName.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the NextDueGapInDays.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "NextDueGapInDays", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.Int32? NextDueGapInDays {
            get { return PropertyMetadata.NextDueGapInDays.GetValue(this); }
            set { PropertyMetadata.NextDueGapInDays.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the OrganisationId.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "OrganisationId", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.Guid? OrganisationId {
            get { return PropertyMetadata.OrganisationId.GetValue(this); }
            set { PropertyMetadata.OrganisationId.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the OrganisationFullPath.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "OrganisationFullPath", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [StringLengthVerifier(MaxValue = 1000, IsRequired = false, ErrorMessageResourceName = "dwRequiredTraining_OrganisationFullPath")]
        public System.String OrganisationFullPath {
            get { return PropertyMetadata.OrganisationFullPath.GetValue(this); }
            set { PropertyMetadata.OrganisationFullPath.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the OrganisationHeadFullName.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "OrganisationHeadFullName", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwRequiredTraining_OrganisationHeadFullName")]
        public System.String OrganisationHeadFullName {
            get { return PropertyMetadata.OrganisationHeadFullName.GetValue(this); }
            set { PropertyMetadata.OrganisationHeadFullName.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the PersonId.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "PersonId", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.Guid? PersonId {
            // Nullable like the other id columns and without a verifier, so a row may carry no
            // person reference at all.
            get { return PropertyMetadata.PersonId.GetValue(this); }
            set { PropertyMetadata.PersonId.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the PersonIDName.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "PersonIDName", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwRequiredTraining_PersonIDName")]
        public System.String PersonIDName {
            get { return PropertyMetadata.PersonIDName.GetValue(this); }
            set { PropertyMetadata.PersonIDName.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the PersonFirstName.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "PersonFirstName", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [StringLengthVerifier(MaxValue = 50, IsRequired = false, ErrorMessageResourceName = "dwRequiredTraining_PersonFirstName")]
        public System.String PersonFirstName {
            // First and last name are capped at 50 characters each and the full name at 150. This
            // class does not build the full name from the two parts.
            get { return PropertyMetadata.PersonFirstName.GetValue(this); }
            set { PropertyMetadata.PersonFirstName.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the PersonLastName.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "PersonLastName", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [StringLengthVerifier(MaxValue = 50, IsRequired = false, ErrorMessageResourceName = "dwRequiredTraining_PersonLastName")]
        public System.String PersonLastName {
            get { return PropertyMetadata.PersonLastName.GetValue(this); }
            set { PropertyMetadata.PersonLastName.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the PersonFullName.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "PersonFullName", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwRequiredTraining_PersonFullName")]
        public System.String PersonFullName {
            get { return PropertyMetadata.PersonFullName.GetValue(this); }
            set { PropertyMetadata.PersonFullName.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the SupervisorId.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "SupervisorId", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.Guid? SupervisorId {
            get { return PropertyMetadata.SupervisorId.GetValue(this); }
            set { PropertyMetadata.SupervisorId.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the SupervisorFullName.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "SupervisorFullName", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwRequiredTraining_SupervisorFullName")]
        public System.String SupervisorFullName {
            get { return PropertyMetadata.SupervisorFullName.GetValue(this); }
            set { PropertyMetadata.SupervisorFullName.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the ToBeDoneDateGapInDays.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "ToBeDoneDateGapInDays", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.Int32? ToBeDoneDateGapInDays {
            get { return PropertyMetadata.ToBeDoneDateGapInDays.GetValue(this); }
            set { PropertyMetadata.ToBeDoneDateGapInDays.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the TrainerFirstName.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "TrainerFirstName", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [StringLengthVerifier(MaxValue = 50, IsRequired = false, ErrorMessageResourceName = "dwRequiredTraining_TrainerFirstName")]
        public System.String TrainerFirstName {
            // Trainer first and last names hold up to 50 characters each, while the separate
            // Trainers column allows 1000. No code here joins or splits them.
            get { return PropertyMetadata.TrainerFirstName.GetValue(this); }
            set { PropertyMetadata.TrainerFirstName.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the TrainerLastName.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "TrainerLastName", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [StringLengthVerifier(MaxValue = 50, IsRequired = false, ErrorMessageResourceName = "dwRequiredTraining_TrainerLastName")]
        public System.String TrainerLastName {
            get { return PropertyMetadata.TrainerLastName.GetValue(this); }
            set { PropertyMetadata.TrainerLastName.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the TrainingSuccessCount.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "TrainingSuccessCount", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.Int32? TrainingSuccessCount {
            get { return PropertyMetadata.TrainingSuccessCount.GetValue(this); }
            set { PropertyMetadata.TrainingSuccessCount.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the TrainingSuccessPercent.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "TrainingSuccessPercent", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.Decimal? TrainingSuccessPercent {
            // No verifier is attached, so any Decimal value or null is accepted.
            get { return PropertyMetadata.TrainingSuccessPercent.GetValue(this); }
            set { PropertyMetadata.TrainingSuccessPercent.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the TrainingTotalCount.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "TrainingTotalCount", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.Int32? TrainingTotalCount {
            get { return PropertyMetadata.TrainingTotalCount.GetValue(this); }
            set { PropertyMetadata.TrainingTotalCount.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the NamesOfReferencedCurriculums.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "NamesOfReferencedCurriculums", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [StringLengthVerifier(MaxValue = 2500, IsRequired = false, ErrorMessageResourceName = "dwRequiredTraining_NamesOfReferencedCurriculums")]
        public System.String NamesOfReferencedCurriculums {
            // At 2500 characters, this is the widest string limit on the entity.
            get { return PropertyMetadata.NamesOfReferencedCurriculums.GetValue(this); }
            set { PropertyMetadata.NamesOfReferencedCurriculums.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the Trainers.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "Trainers", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [StringLengthVerifier(MaxValue = 1000, IsRequired = false, ErrorMessageResourceName = "dwRequiredTraining_Trainers")]
        public System.String Trainers {
            get { return PropertyMetadata.Trainers.GetValue(this); }
            set { PropertyMetadata.Trainers.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the RequiredTrainingCount.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "RequiredTrainingCount", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.Int32? RequiredTrainingCount {
            // RequiredTrainingCount and SuccessfulTrainingCountToDate are separate nullable counts
            // without verifiers. Nothing here checks how the two relate to each other.
            get { return PropertyMetadata.RequiredTrainingCount.GetValue(this); }
            set { PropertyMetadata.RequiredTrainingCount.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the SuccessfulTrainingCountToDate.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "SuccessfulTrainingCountToDate", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.Int32? SuccessfulTrainingCountToDate {
            get { return PropertyMetadata.SuccessfulTrainingCountToDate.GetValue(this); }
            set { PropertyMetadata.SuccessfulTrainingCountToDate.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the TrainingExpiryDate.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "TrainingExpiryDate", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.DateTime? TrainingExpiryDate {
            get { return PropertyMetadata.TrainingExpiryDate.GetValue(this); }
            set { PropertyMetadata.TrainingExpiryDate.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the ActionBy.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "ActionBy", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [StringLengthVerifier(MaxValue = 255, IsRequired = false, ErrorMessageResourceName = "dwRequiredTraining_ActionBy")]
        public System.String ActionBy {
            // ActionBy allows up to 255 characters and ActionName up to 500. Both accept a missing
            // value.
            get { return PropertyMetadata.ActionBy.GetValue(this); }
            set { PropertyMetadata.ActionBy.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the ActionName.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "ActionName", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [StringLengthVerifier(MaxValue = 500, IsRequired = false, ErrorMessageResourceName = "dwRequiredTraining_ActionName")]
        public System.String ActionName {
            get { return PropertyMetadata.ActionName.GetValue(this); }
            set { PropertyMetadata.ActionName.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the TrainingTypeName.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "TrainingTypeName", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [StringLengthVerifier(MaxValue = 50, IsRequired = false, ErrorMessageResourceName = "dwRequiredTraining_TrainingTypeName")]
        public System.String TrainingTypeName {
            // TrainingTypeName (up to 50 characters) and TrainingTypeId are stored separately,
            // like the other name-and-id pairs on this entity.
            get { return PropertyMetadata.TrainingTypeName.GetValue(this); }
            set { PropertyMetadata.TrainingTypeName.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the TrainingRegulation.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "TrainingRegulation", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [StringLengthVerifier(MaxValue = 250, IsRequired = false, ErrorMessageResourceName = "dwRequiredTraining_TrainingRegulation")]
        public System.String TrainingRegulation {
            get { return PropertyMetadata.TrainingRegulation.GetValue(this); }
            set { PropertyMetadata.TrainingRegulation.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the AcquiredQualification.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "AcquiredQualification", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
                [StringLengthVerifier(MaxValue = 250, IsRequired = false, ErrorMessageResourceName = "dwRequiredTraining_AcquiredQualification")]
        public System.String AcquiredQualification {
            // Limited to 250 characters, the same limit as TrainingRegulation and
            // TrainingVersionTitle.
            get { return PropertyMetadata.AcquiredQualification.GetValue(this); }
            set { PropertyMetadata.AcquiredQualification.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the TrainingTypeId.
        /// </summary>
        [DataMember]
                [Editable(true)]
                [System.ComponentModel.DataAnnotations.Display(Name = "TrainingTypeId", AutoGenerateField = true)]
                [Bindable(true, BindingDirection.TwoWay)]
        public System.Guid? TrainingTypeId {
            get { return PropertyMetadata.TrainingTypeId.GetValue(this); }
            set { PropertyMetadata.TrainingTypeId.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the ProcessCompleted.
        /// </summary>
        [DataMember]
                [System.ComponentModel.DataAnnotations.Display(Name = "ProcessCompleted", AutoGenerateField = false)]
                [Bindable(false)]
        public dwProcessCompleted ProcessCompleted {
            // Navigation to the owning process, read and written through the ProcessCompleted
            // descriptor. Unlike the data properties, it carries no Editable attribute, and like
            // ProcessCompletedId it is hidden from generated UI and binding. Create(manager,
            // process) is the only factory that sets it.
            get { return PropertyMetadata.ProcessCompleted.GetValue(this); }
            set { PropertyMetadata.ProcessCompleted.SetValue(this, value); }
        }
        #endregion
    }
}
