/*
 * Persists the link between an Appointment and a TrainingVersion, along with an optional
 * attendance type and optional covering links to a Training and to another relation of the same
 * type. Every property reads and writes through a static descriptor in PropertyMetadata instead of
 * a backing field. New instances come only from the internal Create overloads, which funnel into
 * CreateInternal to check the inputs and attach the entity to a manager. Deletion is soft: Delete
 * sets Status to Deleted and deletes every Coveree. At save time, BeforeSave may run synchronous
 * attendance and count messages, and OnLogAction writes audit records and queues matching messages
 * according to the entity state and Status.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Linq;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using IdeaBlade.Core;
using System.Linq.Expressions;
using System.ServiceModel;
using System.Runtime.Serialization;

using DomainModelAuditTrail;
using DomainModelControlledDocuments;

using DordaDor.Core;
using DordaDor.Security;
using DordaDor.Core.MessageQueue;
using DordaDor.Core.MessageTrigger;

using DomainModel.MessageTypes;
using DomainModel.MessageProcessing;

namespace DomainModel
{
    #region RelAppointmentTrainingVersion
    /// <summary>
    /// Maps the class to the RelAppointmentTrainingVersions entity set of the
    /// DataModelSkillConContext data source. IsReference on the DataContract keeps object identity
    /// during serialization, which the self-referencing Coverer/Coveree pair needs to serialize
    /// without looping.
    /// </summary>
    [DataSourceKeyName("DataModelSkillConContext")]
    [DataContract(IsReference = true)]
    [DefaultEntitySetName("DataModelSkillConContext.RelAppointmentTrainingVersions")]
    public class RelAppointmentTrainingVersion : BaseEntity
    {
        #region Static Property Metadata
        /// <summary>
        /// Holds one static descriptor for each persisted column and navigation. The public
        /// properties below have no fields of their own; each getter and setter calls GetValue or
        /// SetValue on its descriptor here. The name string passed to each descriptor must match
        /// the matching EntityPropertyNames constant and the mapped column.
        /// </summary>
        public class PropertyMetadata
        {
            /// <summary>
            /// Only this descriptor passes true as its third argument, which matches the [Key]
            /// attribute on InternalId. Its second argument is false, as it is for the other
            /// non-nullable members, RowVersion and Status.
            /// </summary>
            public static readonly DataEntityProperty<RelAppointmentTrainingVersion, Guid> InternalId =
                new DataEntityProperty<RelAppointmentTrainingVersion, Guid>(
                    "InternalId", false, true, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            /// The sixth argument names the Appointment navigation descriptor declared below, which
            /// ties this foreign-key column to that navigation.
            /// </summary>
            public static readonly DataEntityProperty<RelAppointmentTrainingVersion, Nullable<Guid>> AppointmentId =
                new DataEntityProperty<RelAppointmentTrainingVersion, Nullable<Guid>>(
                    "AppointmentId", true, false, ConcurrencyStrategy.None, false, "Appointment", true);

            /// <summary>
            /// Paired with the TrainingVersion navigation through the sixth argument. BeforeSave
            /// and AddLogDetail both depend on this link resolving.
            /// </summary>
            public static readonly DataEntityProperty<RelAppointmentTrainingVersion, Nullable<Guid>> TrainingVersionId =
                new DataEntityProperty<RelAppointmentTrainingVersion, Nullable<Guid>>(
                    "TrainingVersionId", true, false, ConcurrencyStrategy.None, false, "TrainingVersion", true);

            /// <summary>
            /// Paired with the AttendanceType navigation, whose type is BaseCodeTable.
            /// OnLogDataEdited passes this descriptor to the foreign-key audit logger.
            /// </summary>
            public static readonly DataEntityProperty<RelAppointmentTrainingVersion, Nullable<Guid>> AttendanceTypeId =
                new DataEntityProperty<RelAppointmentTrainingVersion, Nullable<Guid>>(
                    "AttendanceTypeId", true, false, ConcurrencyStrategy.None, false, "AttendanceType", true);

            /// <summary>
            /// Has no navigation name (null) because it is a plain date column. CreateInternal
            /// writes Defines.EmptyDate here, not null.
            /// </summary>
            public static readonly DataEntityProperty<RelAppointmentTrainingVersion, Nullable<DateTime>> ManualNextAttendance =
                new DataEntityProperty<RelAppointmentTrainingVersion, Nullable<DateTime>>(
                    "ManualNextAttendance", true, false, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<RelAppointmentTrainingVersion, Nullable<DateTime>> ToBeDoneDate =
                new DataEntityProperty<RelAppointmentTrainingVersion, Nullable<DateTime>>(
                    "ToBeDoneDate", true, false, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            /// This is the only descriptor that uses ConcurrencyStrategy.AutoIncrement, and it
            /// matches the ConcurrencyStrategy attribute on the RowVersion property. If either one
            /// changes, change the other to match.
            /// </summary>
            public static readonly DataEntityProperty<RelAppointmentTrainingVersion, int> RowVersion =
                new DataEntityProperty<RelAppointmentTrainingVersion, int>(
                    "RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);

            /// <summary>
            /// Stores a BaseEntity.EntityStatus as a plain int. CreateInternal writes Active,
            /// Delete writes Deleted, and GetEntityStatus casts the value back.
            /// </summary>
            public static readonly DataEntityProperty<RelAppointmentTrainingVersion, int> Status =
                new DataEntityProperty<RelAppointmentTrainingVersion, int>(
                    "Status", false, false, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            /// Paired with the CoveredByTraining navigation. IsCovered tests that navigation, not
            /// this raw id.
            /// </summary>
            public static readonly DataEntityProperty<RelAppointmentTrainingVersion, Nullable<Guid>> CoveredByTrainingId =
                new DataEntityProperty<RelAppointmentTrainingVersion, Nullable<Guid>>(
                    "CoveredByTrainingId", true, false, ConcurrencyStrategy.None, false, "CoveredByTraining", true);

            /// <summary>
            /// Paired with the Coverer navigation, not with a navigation named "Covering". The
            /// Coveree list reads the same relation from the other end.
            /// </summary>
            public static readonly DataEntityProperty<RelAppointmentTrainingVersion, Nullable<Guid>> CoveringId =
                new DataEntityProperty<RelAppointmentTrainingVersion, Nullable<Guid>>(
                    "CoveringId", true, false, ConcurrencyStrategy.None, false, "Coverer", true);

            /// <summary>
            /// The four audit string columns share a 150-character optional limit, which the
            /// StringLengthVerifier attributes on their properties enforce. None of this class's
            /// methods assign them.
            /// </summary>
            public static readonly DataEntityProperty<RelAppointmentTrainingVersion, string> CreatedBy =
                new DataEntityProperty<RelAppointmentTrainingVersion, string>(
                    "CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<RelAppointmentTrainingVersion, Nullable<DateTime>> CreatedOn =
                new DataEntityProperty<RelAppointmentTrainingVersion, Nullable<DateTime>>(
                    "CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<RelAppointmentTrainingVersion, string> LastModifiedBy =
                new DataEntityProperty<RelAppointmentTrainingVersion, string>(
                    "LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<RelAppointmentTrainingVersion, Nullable<DateTime>> LastModifiedOn =
                new DataEntityProperty<RelAppointmentTrainingVersion, Nullable<DateTime>>(
                    "LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<RelAppointmentTrainingVersion, string> CreatedByEmployee =
                new DataEntityProperty<RelAppointmentTrainingVersion, string>(
                    "CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<RelAppointmentTrainingVersion, string> LastModifiedByEmployee =
                new DataEntityProperty<RelAppointmentTrainingVersion, string>(
                    "LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            /// A scalar reference navigation for the Appointment. AddLogDetail and the audit calls
            /// in OnLogAction pass it as the related entity.
            /// </summary>
            public static readonly NavigationScalarEntityProperty<RelAppointmentTrainingVersion, Appointment> Appointment =
                new NavigationScalarEntityProperty<RelAppointmentTrainingVersion, Appointment>(
                    "Appointment", true, "FK_RelAppointmentTrainingVersion_Appointment", QueryDirection.Reference, true);

            /// <summary>
            /// Typed as BaseCodeTable, although CreateInternal stores an AttendanceType here and
            /// AddLogDetail reads it back with an "as AttendanceType" cast.
            /// </summary>
            public static readonly NavigationScalarEntityProperty<RelAppointmentTrainingVersion, BaseCodeTable> AttendanceType =
                new NavigationScalarEntityProperty<RelAppointmentTrainingVersion, BaseCodeTable>(
                    "AttendanceType", true, "FK_RelAppointmentTrainingVersion_AttendanceType", QueryDirection.Reference, true);

            /// <summary>
            /// Uses the same foreign key name as Coverer below, so Coveree and Coverer are the two
            /// ends of one self-relation over CoveringId. An entity's Coveree list holds the
            /// relations whose Coverer is that entity.
            /// </summary>
            public static readonly NavigationListEntityProperty<RelAppointmentTrainingVersion, RelAppointmentTrainingVersion> Coveree =
                new NavigationListEntityProperty<RelAppointmentTrainingVersion, RelAppointmentTrainingVersion>(
                    "Coveree", true, "FK_RelAppointmentTrainingVersion_CoveringThis", QueryDirection.Forward, false, true);

            /// <summary>
            /// The reference end of the covering self-relation. Delete checks its status before
            /// allowing a covered relation to be deleted.
            /// </summary>
            public static readonly NavigationScalarEntityProperty<RelAppointmentTrainingVersion, RelAppointmentTrainingVersion> Coverer =
                new NavigationScalarEntityProperty<RelAppointmentTrainingVersion, RelAppointmentTrainingVersion>(
                    "Coverer", true, "FK_RelAppointmentTrainingVersion_CoveringThis", QueryDirection.Reference, true);

            /// <summary>
            /// IsCovered and Delete both read this navigation. Delete uses the ID of the Training
            /// it points to in its error message.
            /// </summary>
            public static readonly NavigationScalarEntityProperty<RelAppointmentTrainingVersion, Training> CoveredByTraining =
                new NavigationScalarEntityProperty<RelAppointmentTrainingVersion, Training>(
                    "CoveredByTraining", true, "FK_RelAppointmentTrainingVersion_Trainings", QueryDirection.Reference, true);

            /// <summary>
            /// BeforeSave returns early when this navigation or its Training is null, so nothing is
            /// recounted for an unlinked relation.
            /// </summary>
            public static readonly NavigationScalarEntityProperty<RelAppointmentTrainingVersion, TrainingVersion> TrainingVersion = new
                 NavigationScalarEntityProperty<RelAppointmentTrainingVersion, TrainingVersion>(
                    "TrainingVersion", true, "FK_RelAppointmentTrainingVersion_TrainingVersion", QueryDirection.Reference, true);
        }

        /// <summary>
        /// Turns a lambda such as ratv =&gt; ratv.AttendanceType into a property path string.
        /// OnLogDataEdited and AddLogDetail use it, so audit detail names stay in step with renamed
        /// properties.
        /// </summary>
        public static string PathFor(Expression<Func<RelAppointmentTrainingVersion, object>> expr)
        {
            // OnLogDataEdited passes its result to the logger and AddLogDetail uses it in
            // AddDetail calls, so any path this returns becomes the detail's property name.
            // AddLogDetail's duplicate check compares by this same name.
            return PropertyPath.For<RelAppointmentTrainingVersion>(expr);
        }
        #endregion

        #region Static Entity Property Name Constants
        /// <summary>
        /// Inherits the base entity's name constants, so code can reach both the base names and the
        /// names declared here through this one class. Each constant must equal the name string of
        /// its descriptor in PropertyMetadata.
        /// </summary>
        public class EntityPropertyNames : IdeaBlade.EntityModel.Entity.EntityPropertyNames
        {
            public const string InternalId = "InternalId";
            public const string AppointmentId = "AppointmentId";
            public const string TrainingVersionId = "TrainingVersionId";
            public const string AttendanceTypeId = "AttendanceTypeId";
            public const string ManualNextAttendance = "ManualNextAttendance";
            public const string ToBeDoneDate = "ToBeDoneDate";
            public const string RowVersion = "RowVersion";
            public const string Status = "Status";
            public const string CoveredByTrainingId = "CoveredByTrainingId";
            public const string CoveringId = "CoveringId";
            public const string CreatedBy = "CreatedBy";
            public const string CreatedOn = "CreatedOn";
            public const string LastModifiedBy = "LastModifiedBy";
            public const string LastModifiedOn = "LastModifiedOn";
            public const string CreatedByEmployee = "CreatedByEmployee";
            public const string LastModifiedByEmployee = "LastModifiedByEmployee";
            public const string Appointment = "Appointment";
            public const string AttendanceType = "AttendanceType";
            public const string Coveree = "Coveree";
            public const string Coverer = "Coverer";
            public const string CoveredByTraining = "CoveredByTraining";
            public const string TrainingVersion = "TrainingVersion";
        }
        #endregion

        #region Properties

        /*********************************************************************
        * The InternalId of the corresponding AppointmentTrainingVersion.
        *********************************************************************/
        [DataMember]
        [Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Key]
        [Display(Name = "InternalId", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName =
          "RelAppointmentTrainingVersion_InternalId")]
        public Guid InternalId
        {
            get
            {
                // Reads the key through its descriptor. CreateInternal assigns a fresh
                // Guid.NewGuid() to every instance it builds.
                return PropertyMetadata.InternalId.GetValue(this);
            }
            set
            {
                PropertyMetadata.InternalId.SetValue(this, value);
            }
        }

        /*********************************************************************
        * FK to corresponding Appointment.
        *********************************************************************/
        [DataMember]
        [Editable(true)]
        [Bindable(false)]
        [Display(Name = "AppointmentId", AutoGenerateField = false)]
        public Guid? AppointmentId
        {
            get
            {
                // Set indirectly when CreateInternal assigns the Appointment navigation. This
                // class never writes the raw id directly.
                return PropertyMetadata.AppointmentId.GetValue(this);
            }
            set
            {
                PropertyMetadata.AppointmentId.SetValue(this, value);
            }
        }

        /*********************************************************************
        * FK to corresponding TrainingVersion.
        *********************************************************************/
        [DataMember]
        [Editable(true)]
        [Bindable(false)]
        [Display(Name = "TrainingVersionId", AutoGenerateField = false)]
        public Guid? TrainingVersionId
        {
            get
            {
                return PropertyMetadata.TrainingVersionId.GetValue(this);
            }
            set
            {
                PropertyMetadata.TrainingVersionId.SetValue(this, value);
            }
        }

        /*********************************************************************
        * The ID of the selected AttendanceType. References the ID column of 
        * the AttendanceType table.
        *********************************************************************/
        [DataMember]
        [Editable(true)]
        [Bindable(false)]
        [Display(Name = "AttendanceTypeId", AutoGenerateField = false)]
        public Guid? AttendanceTypeId
        {
            get
            {
                return PropertyMetadata.AttendanceTypeId.GetValue(this);
            }
            set
            {
                PropertyMetadata.AttendanceTypeId.SetValue(this, value);
            }
        }

        /*********************************************************************
        * Optional. If non-null and TrainingVersion.UseManualAttendanceDate is true, the 
        * next attendance for the corresponding Appointment is calculated from
        * this date.
        *********************************************************************/
        [DataMember]
        [Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "ManualNextAttendance", AutoGenerateField = true)]
        public Nullable<DateTime> ManualNextAttendance
        {
            get
            {
                // CreateInternal always writes Defines.EmptyDate here, so a freshly created
                // relation holds that value until someone changes it.
                return PropertyMetadata.ManualNextAttendance.GetValue(this);
            }
            set
            {
                PropertyMetadata.ManualNextAttendance.SetValue(this, value);
            }
        }

        /*********************************************************************
        * Optional. If non-null and TrainingVersion.UseScheduledAttendanceDate 
        * is true, the next attendance for the corresponding Appointment is 
        * calculated from this date.
        *********************************************************************/
        [DataMember]
        [Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "ToBeDoneDate", AutoGenerateField = true)]
        public Nullable<DateTime> ToBeDoneDate
        {
            get
            {
                // Like ManualNextAttendance, this starts at Defines.EmptyDate when CreateInternal
                // builds the relation.
                return PropertyMetadata.ToBeDoneDate.GetValue(this);
            }
            set
            {
                PropertyMetadata.ToBeDoneDate.SetValue(this, value);
            }
        }

        /*********************************************************************
        * Default was set on provider create to 0.
        *********************************************************************/
        [DataMember]
        [Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "RowVersion", AutoGenerateField = true)]
        [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
        [RequiredValueVerifier(ErrorMessageResourceName =
          "RelAppointmentTrainingVersion_RowVersion")]
        public Int32 RowVersion
        {
            get
            {
                // The value is managed under the AutoIncrement concurrency strategy. This class
                // never sets it itself.
                return PropertyMetadata.RowVersion.GetValue(this);
            }
            set
            {
                PropertyMetadata.RowVersion.SetValue(this, value);
            }
        }

        /*********************************************************************
        * Default was set on provider create to 0.
        *********************************************************************/
        [DataMember]
        [Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "Status", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName =
          "RelAppointmentTrainingVersion_Status")]
        public Int32 Status
        {
            get
            {
                // The soft-delete flag. OnLogAction and the BeforeSave helpers branch on the
                // Active and Deleted values read through GetEntityStatus.
                return PropertyMetadata.Status.GetValue(this);
            }
            set
            {
                PropertyMetadata.Status.SetValue(this, value);
            }
        }

        /*********************************************************************
        * FK. Inside non-virtual training contexts (ie, live training)
        * the InternalId of the Training that is directly covering this
        * AppointmentTrainingVersion will exist in this column regardless of
        * whether the owning Training is an actual itinerary in the training
        * cycle I.e. if there is a "live" training in an itinerary in the training
        * cycle, then this, and all the corresponding AppointmentTrainingVersions
        * (for each attendee's appointment to this training) will all
        * reference that live itinerary's InternalId in the CoveredByTrainingId
        * column.
        *
        * Inside Virtual training contexts (inside an itinerary), you will see
        * a special virtual Training entity with the virtual Training.InternalId
        * stored in this column.  You will ALSO find a corresponding instance of
        * this AppointmentTrainingVersion entity which references the same Appointment
        * (which resides in some other itinerary) with CoveredTrainingId set to
        * a virtual Training.InternalId, and CoveringId set to the InternalId of the
        * original AppointmentTrainingVersion to which it belongs.
        *********************************************************************/
        [DataMember]
        [Editable(true)]
        [Bindable(false)]
        [Display(Name = "CoveredByTrainingId", AutoGenerateField = false)]
        public Nullable<Guid> CoveredByTrainingId
        {
            get
            {
                // CreateInternal sets this through the CoveredByTraining navigation only when both
                // a covering Training and a coverer relation are supplied.
                return PropertyMetadata.CoveredByTrainingId.GetValue(this);
            }
            set
            {
                PropertyMetadata.CoveredByTrainingId.SetValue(this, value);
            }
        }

        /*********************************************************************
        * Self-reference. If this instance of AppointmentTrainingVersion is
        * covering another AppointmentTrainingVersion, then this.CoveringId
        * contains the InternalId of that AppointmentTrainingVersion.
        * If non-null, this instance may still have a corresponding
        * Training (stored in CoveredByTrainingId) but attendance is not
        * recorded for this instance but rather for the AppointmentTrainingVersion
        * which it is covering.
        *********************************************************************/
        [DataMember]
        [Editable(true)]
        [Bindable(false)]
        [Display(Name = "CoveringId", AutoGenerateField = false)]
        public Nullable<Guid> CoveringId
        {
            get
            {
                // Set through the Coverer navigation in CreateInternal, under the same
                // both-or-neither rule as CoveredByTrainingId.
                return PropertyMetadata.CoveringId.GetValue(this);
            }
            set
            {
                PropertyMetadata.CoveringId.SetValue(this, value);
            }
        }



        /// <summary>
        /// Optional, up to 150 characters, enforced by the StringLengthVerifier attribute.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "CreatedBy", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue =150, IsRequired = false, ErrorMessageResourceName =
          "RelAppointmentTrainingVersion_CreatedBy")]
        public string CreatedBy
        {
            get
            {
                return PropertyMetadata.CreatedBy.GetValue(this);
            }
            set
            {
                PropertyMetadata.CreatedBy.SetValue(this, value);
            }
        }

        /// <summary>
        /// A nullable timestamp with no verifier attribute. None of this class's methods assign it.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "CreatedOn", AutoGenerateField = true)]
        public Nullable<DateTime> CreatedOn
        {
            get
            {
                return PropertyMetadata.CreatedOn.GetValue(this);
            }
            set
            {
                PropertyMetadata.CreatedOn.SetValue(this, value);
            }
        }

        /// <summary>
        /// Optional, with the same 150-character limit as CreatedBy.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "LastModifiedBy", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue=150, IsRequired = false, ErrorMessageResourceName =
          "RelAppointmentTrainingVersion_LastModifiedBy")]
        public string LastModifiedBy
        {
            get
            {
                return PropertyMetadata.LastModifiedBy.GetValue(this);
            }
            set
            {
                PropertyMetadata.LastModifiedBy.SetValue(this, value);
            }
        }

        /// <summary>
        /// A nullable timestamp with no verifier attribute, like CreatedOn.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "LastModifiedOn", AutoGenerateField = true)]
        public Nullable<DateTime> LastModifiedOn
        {
            get
            {
                return PropertyMetadata.LastModifiedOn.GetValue(this);
            }
            set
            {
                PropertyMetadata.LastModifiedOn.SetValue(this, value);
            }
        }

        /// <summary>
        /// Optional, with the same 150-character limit as CreatedBy.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "CreatedByEmployee", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName =
          "RelAppointmentTrainingVersion_CreatedByEmployee")]
        public string CreatedByEmployee
        {
            get
            {
                return PropertyMetadata.CreatedByEmployee.GetValue(this);
            }
            set
            {
                PropertyMetadata.CreatedByEmployee.SetValue(this, value);
            }
        }

        /// <summary>
        /// Optional, with the same 150-character limit as the other audit strings.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "LastModifiedByEmployee", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName =
          "RelAppointmentTrainingVersion_LastModifiedByEmployee")]
        public string LastModifiedByEmployee
        {
            get
            {
                return PropertyMetadata.LastModifiedByEmployee.GetValue(this);
            }
            set
            {
                PropertyMetadata.LastModifiedByEmployee.SetValue(this, value);
            }
        }



        /*********************************************************************
        * FK to corresponding Appointment.
        *********************************************************************/
        [DataMember]
        [Bindable(false)]
        [Display(Name = "Appointment", AutoGenerateField = false)]
        public Appointment Appointment
        {
            get
            {
                // ToString, the audit calls and every message description include this value, so
                // it matters beyond data binding.
                return PropertyMetadata.Appointment.GetValue(this);
            }
            set
            {
                PropertyMetadata.Appointment.SetValue(this, value);
            }
        }

        /*********************************************************************
        * FK to corresponding Attendance (from code table).
        *********************************************************************/
        [DataMember]
        [Bindable(false)]
        [Display(Name = "AttendanceType", AutoGenerateField = false)]
        public BaseCodeTable AttendanceType
        {
            get
            {
                // Returns the code-table base type. Callers that need AttendanceType members must
                // cast, as AddLogDetail does.
                return PropertyMetadata.AttendanceType.GetValue(this);
            }
            set
            {
                PropertyMetadata.AttendanceType.SetValue(this, value);
            }
        }

        /*********************************************************************
        * FK to corresponding Coveree.  A  "coverer" is a RelAppointmentTrainingVersion
        * which is covering this one without a training, in a virtual training context
        * inside another itinerary.
        *
        * In summary:  "coverees" inside an itinerary for a coverer point back to the
        * coverer, but do not have a training associated with them.  They merely point
        * back to the original RelAppointmentTrainingVersion which is in a different
        * itinerary but owns the training and training version they are being covered in.
        *********************************************************************/
        [DataMember]
        [Bindable(false)]
        [Display(Name = "Coveree", AutoGenerateField = false)]
        public RelatedEntityList<RelAppointmentTrainingVersion> Coveree
        {
            // The property is read-only. Links are added by mutating the returned list, as
            // CreateInternal does, and Delete walks it to delete each coveree.
            get
            {
                return PropertyMetadata.Coveree.GetValue(this);
            }
        }

        /*********************************************************************
        * FK to corresponding Coverer.  A "coverer" is a RelAppointmentTrainingVersion
        * in the current itinerary that contains the calendar in which this Training
        * will appear, but the training itself is conducted in a separate itinerary - the
        * itinerary with a Training attached.  Note that a "coverer" owns the 
        * entry in the calendar for this RelAppointmentTrainingVersion; your Training's
        * CalendarEntries collection will return one CalendarEntry for the Coverer, and none
        * for the original RelAppointmentTrainingCycle.  
        *********************************************************************/
        [DataMember]
        [Bindable(false)]
        [Display(Name = "Coverer", AutoGenerateField = false)]
        public RelAppointmentTrainingVersion Coverer
        {
            get
            {
                // Delete calls GetEntityStatus on this value whenever IsCovered is true.
                return PropertyMetadata.Coverer.GetValue(this);
            }
            set
            {
                PropertyMetadata.Coverer.SetValue(this, value);
            }
        }

        /*********************************************************************
        * FK to corresponding Training which is in this itinerary.
        *********************************************************************/
        [DataMember]
        [Bindable(false)]
        [Display(Name = "CoveredByTraining", AutoGenerateField = false)]
        public Training CoveredByTraining
        {
            get
            {
                // Returns whatever the descriptor yields. IsCovered tests for both null and the
                // manager's null-entity placeholder before treating this as a real Training.
                return PropertyMetadata.CoveredByTraining.GetValue(this);
            }
            set
            {
                PropertyMetadata.CoveredByTraining.SetValue(this, value);
            }
        }

        /*********************************************************************
        * FK to corresponding TrainingVersion.
        *********************************************************************/
        [DataMember]
        [Bindable(false)]
        [Display(Name = "TrainingVersion", AutoGenerateField = false)]
        public TrainingVersion TrainingVersion
        {
            get
            {
                // BeforeSave, ToString and the audit methods all read this navigation.
                // AddLogDetail falls back to the raw id when this navigation gives the null
                // entity.
                return PropertyMetadata.TrainingVersion.GetValue(this);
            }
            set
            {
                PropertyMetadata.TrainingVersion.SetValue(this, value);
            }
        }

        /// <summary>
        /// True only when CoveredByTraining yields a real Training. For example, a relation made by
        /// the two-argument covering Create returns true, while one made by the plain Create, which
        /// leaves the navigation unset, returns false.
        /// </summary>
        public bool IsCovered
        {
            get
            {
                // Both tests are needed because an unset navigation can give either null or a
                // null-entity placeholder. Dereferencing EntityAspect is only reached once the
                // null check has passed.
                if (CoveredByTraining != null && !CoveredByTraining.EntityAspect.IsNullEntity)
                {
                    return true;
                }
                return false;
            }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// CreateInternal obtains instances from manager.CreateEntity and fills in every field
        /// itself. The constructor sets nothing.
        /// </summary>
        public RelAppointmentTrainingVersion()
        { }
        #endregion

        #region Create

        /// <summary>
        /// Builds an uncovered relation: it passes null for both coveredBy and relCoverer, which
        /// satisfies the both-or-neither check, and Defines.EmptyDate for both dates.
        /// </summary>
        internal static RelAppointmentTrainingVersion Create(
            EntityManager manager,
            Appointment appt,
            TrainingVersion version,
            AttendanceType attendanceType)
        {
            // Both dates are Defines.EmptyDate, so ManualNextAttendance and ToBeDoneDate start at
            // that value and not at null.
            return CreateInternal(manager, appt, version, attendanceType, null, null, Defines.EmptyDate, Defines.EmptyDate);
        }

        /// <summary>
        /// Builds a covering relation. coveredBy and relCoverer must both be non-null or both null;
        /// otherwise CreateInternal throws ArgumentException.
        /// </summary>
        internal static RelAppointmentTrainingVersion Create(
            EntityManager manager,
            Appointment appt,
            TrainingVersion version,
            AttendanceType attendanceType,
            Training coveredBy,
            RelAppointmentTrainingVersion relCoverer)
        {
            // Uses the same EmptyDate defaults as the other overload, since only the two covering
            // arguments differ.
            return CreateInternal(manager,
             appt, version, attendanceType, coveredBy,
             relCoverer, Defines.EmptyDate, Defines.EmptyDate);
        }

        /// <summary>
        /// Creates the entity, links it to the resolved appointment and version, checks the
        /// attendance type against the version, checks and applies the covering pair, sets the
        /// dates and Active status, and only then adds it to the manager. Every throw before
        /// AddToManager leaves the new entity outside the manager.
        /// </summary>
        private static RelAppointmentTrainingVersion CreateInternal(
          EntityManager manager,
          Appointment appt,
          TrainingVersion version,
          AttendanceType attendanceType,
          Training coveredBy,
          RelAppointmentTrainingVersion relCoverer,
          DateTime manualNextAttendance,
          DateTime tbdDate)
        {
            // The new entity is not attached here. Attachment happens at AddToManager below, after
            // every property has been assigned.
            var relation = manager.CreateEntity<RelAppointmentTrainingVersion>();
            // Each call makes a new key, so two calls with identical arguments produce two
            // distinct relations.
            relation.InternalId = Guid.NewGuid();
            // Each related entity goes through ResolveEntity with the target manager before it is
            // assigned, and the same applies to the version, attendance type, training and coverer
            // below.
            relation.Appointment = ResolveEntity<Appointment>(appt, manager);
            relation.TrainingVersion = ResolveEntity<TrainingVersion>(version, manager);

            // A null attendanceType skips the validation entirely and leaves AttendanceType unset.
            if (attendanceType != null)
            {
                // Checks the caller's version, not the resolved one, comparing each entry's
                // AttendanceType by Equals. For example, a version offering attendance types A and
                // B accepts A but rejects C.
                var matchingTypes = from at in version.AttendanceTypes
                                    where at.AttendanceType.Equals(attendanceType)
                                    select at;

                // No matching entry means the type is not allowed for this version. The
                // ValidationException message includes version.ToString().
                if (matchingTypes.FirstOrDefault() == null)
                {
                    throw new DordaDor.SkillCon.ValidationException(string.Format(Resources.ErrorMessages.SE_AttendanceTypeIsNotDefinedInThisTrainingVersion0, version.ToString()));
                }

                relation.AttendanceType = ResolveEntity<AttendanceType>(attendanceType, manager);
            }

            // Rejects exactly one of the pair being set. For example, coveredBy given with
            // relCoverer null throws here, before any covering link is written.
            if ((coveredBy != null && relCoverer == null) || (relCoverer != null && coveredBy == null))
            {
                throw new ArgumentException(Resources.ErrorMessages.PE_BothCoveredByAndRelCovererMustNotBeNullIfEitherIsUsed);
            }

            if (coveredBy != null)
            {
                relation.CoveredByTraining = ResolveEntity<Training>(coveredBy, manager);
            }

            if (relCoverer != null)
            {
                relation.Coverer = ResolveEntity<RelAppointmentTrainingVersion>(relCoverer, manager);
                // The new relation goes onto the coverer's Coveree list as well as into its own
                // Coverer property, so Delete on the coverer will find and delete it.
                relation.Coverer.Coveree.Add(relation);
            }

            // Both dates come from the Create overloads, which always pass Defines.EmptyDate.
            relation.ManualNextAttendance = manualNextAttendance;
            relation.ToBeDoneDate = tbdDate;
            // Active is the starting status. GetEntityStatus casts this field straight to
            // BaseEntity.EntityStatus.
            relation.Status = (int)BaseEntity.EntityStatus.Active;

            // Attaches the fully built entity to the manager, after all the validation throws
            // above have had their chance.
            relation.EntityAspect.AddToManager();

            var dmEm = manager as DomainModelEntityManager;
            if (dmEm == null)
            {
                throw new InvalidOperationException(Resources.ErrorMessages.PE_ExpectedDomainModelEntityManager);
            }

            return relation;
        }
        #endregion

        #region Entity Status

        /// <summary>
        /// A plain cast, so any int stored in Status comes back as an EntityStatus without a range
        /// check.
        /// </summary>
        public override BaseEntity.EntityStatus GetEntityStatus()
        {
            return (BaseEntity.EntityStatus)Status;
        }

        public override string ToString()
        {
            // For example, this gives "RelAppointmentTrainingVersion: " followed by the
            // Appointment's and TrainingVersion's own ToString results, separated by a comma.
            // Every message built in OnLogAction and BeforeSave uses it as its description.
            var asString = string.Format("{0}: {1}, {2}", GetType().Name, Appointment, TrainingVersion);
            return asString;
        }

        #region Delete
        /// <summary>
        /// A soft delete: it changes Status instead of removing the row, then deletes each coveree.
        /// A covered relation whose Coverer is not already Deleted cannot be deleted.
        /// </summary>
        protected override void Delete()
        {
            // For example, a relation covered by a Training whose Coverer is still Active is
            // blocked, while the same relation after its Coverer has been marked Deleted passes.
            if (IsCovered && Coverer.GetEntityStatus() != BaseEntity.EntityStatus.Deleted)
            {
                // The covering Training's ID is appended to the error message so the user can see
                // which training blocks the delete.
                var covID = CoveredByTraining.ID;
                throw new DordaDor.SkillCon.ValidationException(Resources.ErrorMessages.SE_AppointmentTrainingVersionCoveredInTrainingCannotDelete + covID);
            }

            BaseEntity.EntityStatus prevStatus = GetEntityStatus();

            DomainModelEntityManager em;

            try
            {
                // Requires a DomainModelEntityManager and throws InvalidOperationException
                // otherwise. This happens before Status is touched.
                em = EntityAspect.EntityManager as DomainModelEntityManager;
                if (em == null)
                {
                    throw new InvalidOperationException(Resources.ErrorMessages.PE_ExpectedDomainModelEntityManager);
                }
            }
            catch
            {
                Status = (int)prevStatus;
                throw;
            }

            // Marking the entity Deleted makes it Modified. OnLogAction sees the Deleted status
            // and logs a removal, and the BeforeSave helpers send decrement and delete messages.
            Status = (int)BaseEntity.EntityStatus.Deleted;

            // Delete any entities covering this one
            var covering = Coveree.ToList();

            // Iterates a ToList copy so that deleting each coveree cannot change the collection
            // while it is being enumerated.
            foreach (RelAppointmentTrainingVersion t in covering)
            {
                t.EntityAspect.Delete();
            }
        }
        #endregion
        #endregion

        #region Audit Trail

        /// <summary>
        /// Dispatches on the entity state. Added logs an addition and queues update messages.
        /// Modified logs a removal with delete messages when Status is Deleted, and otherwise logs
        /// an edit with update messages. Deleted throws, because deletes are expected to arrive as
        /// a Modified soft delete. Any other state does nothing.
        /// </summary>
        protected override void OnLogAction(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp)
        {
            var state = EntityAspect.EntityState;
            switch (state)
            {
                case EntityState.Added:

                    // The audit action links this relation to its TrainingVersion and Appointment
                    // under the Appointment category.
                    var auLogger = new AuditTrailLogger(em);
                    var auActAdded = auLogger.LogAction(AuditActionCategoryID.Appointment, AuditActionID.TrainingVersionAddedToAppointment, this, TrainingVersion, Appointment, user.Name, dateTimeStamp);
                    // Adds the training ID, version text and attendance type name to the new audit
                    // action.
                    AddLogDetail(em, auActAdded);

                    // Built before it is queued so that its MessageId can be passed to the
                    // WaitForMessageCompletion message below.
                    var msgUpdateAttendance = new UpdateTrainingAttendanceTrainingVersion(
                        user.Name, dateTimeStamp, InternalId, GetType().Name, ToString(),
                        BaseEntityMessageExecutable.MessageExecutionStrategy.Queued, user.UserId);

                    this.EnqueueMessageType<UpdateTrainingAttendanceTrainingVersion>(msgUpdateAttendance);

                    // Required counts are updated alongside attendance, mirroring the synchronous
                    // pair that BeforeSave can run.
                    this.EnqueueMessageType<UpdateRequiredCountsTrainingVersion>(
                        new UpdateRequiredCountsTrainingVersion(
                        user.Name, dateTimeStamp, InternalId, GetType().Name, ToString(),
                        BaseEntityMessageExecutable.MessageExecutionStrategy.Queued, user.UserId));

                    // Queues a wait that refers to the attendance message's MessageId and carries
                    // a fixed message type name for the updated case.
                    this.EnqueueMessageNRtDW(
                        new WaitForMessageCompletion(
                        user.Name, dateTimeStamp, InternalId, GetType().Name, user.UserId,
                        msgUpdateAttendance.MessageId,
                        "SkillConNRtDWMessageTypes.AppointmentTrainingVersionUpdated"));

                    break;
                case EntityState.Modified:
                    // A soft-deleted entity arrives here as Modified, so Status, not EntityState,
                    // tells removal apart from an ordinary edit.
                    if (GetEntityStatus() == BaseEntity.EntityStatus.Deleted)
                    {
                        var auLoggerDel = new AuditTrailLogger(em);
                        var auActRemoved = auLoggerDel.LogAction(AuditActionCategoryID.Appointment, AuditActionID.TrainingVersionRemovedFromAppointment, this, TrainingVersion, Appointment, user.Name, dateTimeStamp);
                        // The removal action gets the same detail set as an addition, through
                        // AddLogDetail.
                        AddLogDetail(em, auActRemoved);

                        // The delete message's MessageId feeds the wait message queued at the end
                        // of this branch.
                        var msgDeleteAttendance = new DeleteTrainingAttendanceTrainingVersion(
                        user.Name, dateTimeStamp, InternalId, GetType().Name, ToString(),
                        BaseEntityMessageExecutable.MessageExecutionStrategy.Queued, user.UserId);

                        this.EnqueueMessageType<DeleteTrainingAttendanceTrainingVersion>(msgDeleteAttendance);

                        // The required counts are decremented for the removal, matching the
                        // decrement RecountTrainingRequiredCounts runs for a Deleted status.
                        this.EnqueueMessageType<DecrementRequiredCountsTrainingVersion>(
                            new DecrementRequiredCountsTrainingVersion(
                            user.Name, dateTimeStamp, InternalId, GetType().Name, ToString(),
                            BaseEntityMessageExecutable.MessageExecutionStrategy.Queued, user.UserId));

                        // The same wait pattern as the Added case, with the name for the deleted
                        // case.
                        this.EnqueueMessageNRtDW(
                        new WaitForMessageCompletion(
                        user.Name, dateTimeStamp, InternalId, GetType().Name, user.UserId,
                        msgDeleteAttendance.MessageId,
                        "SkillConNRtDWMessageTypes.AppointmentTrainingVersionDeleted"));

                    }
                    else
                    {
                        // The returned action is ignored here because OnLogDataEdited already adds
                        // the log details itself when it gets one.
                        OnLogDataEdited(em, user, dateTimeStamp, AuditActionCategoryID.Appointment);
                        // Edits send the same update pair as an addition, with a wait on this
                        // message's id.
                        var msgUpdateTrainingAttendance = new UpdateTrainingAttendanceTrainingVersion(
                        user.Name, dateTimeStamp, InternalId, GetType().Name, ToString(),
                        BaseEntityMessageExecutable.MessageExecutionStrategy.Queued, user.UserId);

                        this.EnqueueMessageType<UpdateTrainingAttendanceTrainingVersion>(msgUpdateTrainingAttendance);

                        this.EnqueueMessageType<UpdateRequiredCountsTrainingVersion>(
                          new UpdateRequiredCountsTrainingVersion(
                          user.Name, dateTimeStamp, InternalId, GetType().Name, ToString(),
                          BaseEntityMessageExecutable.MessageExecutionStrategy.Queued, user.UserId));

                        this.EnqueueMessageNRtDW(
                          new WaitForMessageCompletion(
                          user.Name, dateTimeStamp, InternalId, GetType().Name, user.UserId,
                          msgUpdateTrainingAttendance.MessageId,
                          "SkillConNRtDWMessageTypes.AppointmentTrainingVersionUpdated"));
                    }
                    break;
                case EntityState.Deleted:
                    // Deletes are only handled as Status changes, so a physically deleted entity
                    // state is refused here.
                    throw new NotSupportedException();
                default:
                    break;
            }
        }

        /// <summary>
        /// Logs a change of AttendanceTypeId through the foreign-key logger, recording the code
        /// table's Name as the readable value. If auAct is non-null after the call, the action also
        /// gets the training and version details.
        /// </summary>
        protected override auAction OnLogDataEdited(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp, string actionCategory, auAction auAct = null)
        {
            // The logger is built with this relation, its TrainingVersion and its Appointment, the
            // same three entities the other audit actions use.
            AuditForeignKeyLogger fkLogger = new AuditForeignKeyLogger( this, TrainingVersion, Appointment );
            fkLogger.LogEdited<AttendanceType>(
                em, user.Name, dateTimeStamp, actionCategory,
                AuditActionID.AppointmentAttendanceTypeModified,
                PropertyMetadata.AttendanceTypeId,
                PathFor(ratv => ratv.AttendanceType),
                BaseCodeTable.PathFor(bct => bct.Name),
                ref auAct);
                
                // Only an action that exists gets details added; a null action is returned as is.
                if (auAct != null)
                    AddLogDetail(em, auAct);

                return auAct;
        }

        /// <summary>
        /// Adds the Training ID, the "title version" text and, unless an AttendanceType detail is
        /// already present, the attendance type name. When a navigation is unresolved, the raw
        /// foreign key is used to look the entity up.
        /// </summary>
        private void AddLogDetail(DomainModelAuditTrailEntityManager em, auAction auAct)
        {
            // Starts from the navigation and only falls back to the stored id when it gives the
            // null entity.
            TrainingVersion tv = TrainingVersion;

            // If the TrainingVersion has not been set, but the TrainingVersionId has been set
            // to something, then obtain the correspodning TrainignVersion and get the Version
            // number from its parent Training.
            if (IsNullEntity(tv))
            {
                // Reads the stored foreign key with CurrentOrDefault, so a value assigned only as
                // an id can still be found.
                var tvId = GetRawPropertyValue(PropertyMetadata.TrainingVersionId, EntityVersion.CurrentOrDefault);

                // The type test guards the cast: a null or non-Guid raw value skips the lookup and
                // leaves tv as the null entity.
                if (tvId != null && (tvId is Guid))
                {
                    tv = BaseEntity.ResolveEntityByGuid<TrainingVersion>((Guid)tvId, EntityAspect.EntityManager);
                }
            }

            if (!IsNullEntity(tv))
            {
                // The old value is null and the new value is the Training's ID, so the detail
                // reads as a value being set.
                auAct.AddDetail(em, TrainingVersion.PathFor(trv => trv.Training.ID), null, tv.Training.ID);
                // For example, a version with title "Safety" and version 3 is recorded as "Safety
                // 3".
                auAct.AddDetail(em, TrainingVersion.PathFor(trv => trv.Version), null, string.Format("{0} {1}",tv.Title,tv.Version));
            }

            // Very important:  Attendance Type can be null, and if it is null (because no one set it, not because it is being removed) we need to use the original values.
            if (auAct.ActionDetail.FirstOrDefault(ad => ad.PropertyName.Equals(PathFor(ratv => ratv.AttendanceType))) == null)
            {
                // No Attendance Type has been set, so use the attendance in the GUID
                AttendanceType attendanceType = AttendanceType as AttendanceType;

                // If the attendance type has not be set, but the AttendanceTypeId has been set
                // to something, then obtain the correspodning AttendanceType.
                if (IsNullEntity(attendanceType))
                {
                    // Uses the same raw-id fallback as the TrainingVersion lookup, so an
                    // attendance type set only by its id still appears in the audit.
                    var atId = GetRawPropertyValue(PropertyMetadata.AttendanceTypeId, EntityVersion.CurrentOrDefault);

                    if (atId != null && (atId is Guid))
                    {
                        attendanceType = BaseEntity.ResolveEntityByGuid<AttendanceType>((Guid)atId, EntityAspect.EntityManager);
                    }
                }

                // Adds nothing when neither the navigation nor the stored id leads to an
                // attendance type.
                if (!IsNullEntity(attendanceType))
                {
                    auAct.AddDetail(em, PathFor(ratv => ratv.AttendanceType), null, attendanceType.Name);
                }
            }
        }
        #endregion

        #region MessageTrigger
        /// <summary>
        /// Returns null, meaning no trigger, when the settings object is missing or its
        /// MessageProcessorEndpoint is null or empty. Otherwise it returns a trigger aimed at that
        /// endpoint.
        /// </summary>
        protected override BaseMessageTrigger OnGetTrigger()
        {
            if (SkillConConfig.Settings == null || string.IsNullOrEmpty(SkillConConfig.Settings.MessageProcessorEndpoint))
            {
                return null;
            }

            // A new trigger is built on every call, using the endpoint from the configuration
            // settings.
            BaseMessageTrigger baseTrigger =
              new MessageProcessorTrigger(SkillConConfig.Settings.MessageProcessorEndpoint);

            return baseTrigger;
        }
        #endregion

        #region Update and Recount
        /// <summary>
        /// Runs the synchronous attendance update for this instance and discards the list of
        /// processed attendances.
        /// </summary>
        public void UpdateTrainingAttendance()
        {
            UpdateTrainingAttendance(this);
        }
        #endregion

        #region Before Save
        /// <summary>
        /// Before saving, recounts required counts and then updates training attendance. Both steps
        /// act only when the message processor factory reports IsCreatingPseudos, and both are
        /// skipped when the TrainingVersion or its Training is null.
        /// </summary>
        protected override void BeforeSave()
        {
            // Writes a trace line with the type name on every save attempt, including the ones
            // that return early.
            Trace.WriteLine(this.GetType().ToString() + " " + "BeforeSave");
            // A relation that is not linked to a version with a Training has nothing to count, so
            // it returns without running either message.
            if ((TrainingVersion == null) || (TrainingVersion.Training == null))
            {
                return;
            }

            var trainng = TrainingVersion.Training;

            // Counts are recounted before attendance is updated, the same order used by the queued
            // messages in OnLogAction.
            RecountTrainingRequiredCounts(this);
            UpdateTrainingAttendance(this);
        }

        /// <summary>
        /// Runs a synchronous count message only while IsCreatingPseudos is true: an update for
        /// Active, a decrement for Deleted, and nothing for any other status.
        /// </summary>
        private void RecountTrainingRequiredCounts(RelAppointmentTrainingVersion actual)
        {
            if (MessageProcessorFactory.Instance().IsCreatingPseudos())
            {
                // The user, manager and current date come from the entity's own manager, so the
                // message runs against the same session as the save.
                var currUser = AppUser.GetCurrentUser(actual.EntityAspect.EntityManager);
                var domainEm = actual.EntityAspect.EntityManager as DomainModelEntityManager;
                var currDateTime = SysConfig.GetCurrentDate(domainEm);

                if (actual.GetEntityStatus() == BaseEntity.EntityStatus.Active)
                {
                    var msg = new UpdateRequiredCountsTrainingVersion(
                               currUser.Name, currDateTime, actual.InternalId, actual.GetType().Name, actual.ToString(),
                               BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous, currUser.InternalId);

                    // The message is given this manager before Execute so it works on the entities
                    // being saved.
                    msg.DomainEntityManager = domainEm;
                    msg.Execute();
                }
                else if (actual.GetEntityStatus() == BaseEntity.EntityStatus.Deleted)
                {
                    var msg = new DecrementRequiredCountsTrainingVersion(
                                currUser.Name, currDateTime, actual.InternalId, actual.GetType().Name, actual.ToString(),
                                BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous, currUser.InternalId);

                    msg.DomainEntityManager = domainEm;
                    msg.Execute();
                }
            }
        }

        /// <summary>
        /// Returns the attendances the synchronous message processed, or an empty list when
        /// IsCreatingPseudos is false, the state is neither Added nor Modified, or the status is
        /// neither Active nor Deleted.
        /// </summary>
        private IList<dwTrainingAttendance> UpdateTrainingAttendance(RelAppointmentTrainingVersion actual)
        {
            IList<dwTrainingAttendance> attendancesProcessed = new List<dwTrainingAttendance>();

            if (MessageProcessorFactory.Instance().IsCreatingPseudos())
            {
                // Unchanged entities are skipped, so a relation that is only loaded triggers no
                // attendance work.
                if (actual.EntityAspect.EntityState == EntityState.Added || actual.EntityAspect.EntityState == EntityState.Modified)
                {
                    var domainEm = actual.EntityAspect.EntityManager as DomainModelEntityManager;
                    var currDateTime = SysConfig.GetCurrentDate(domainEm);

                    // Active sends an attendance update and Deleted sends an attendance delete,
                    // following the same split as RecountTrainingRequiredCounts.
                    if (actual.GetEntityStatus() == BaseEntity.EntityStatus.Active)
                    {
                        var currUser = AppUser.GetCurrentUser(actual.EntityAspect.EntityManager);
                        var msg = new UpdateTrainingAttendanceTrainingVersion(
                            currUser.Name, currDateTime, actual.InternalId, actual.GetType().Name, actual.ToString(),
                            BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous, currUser.InternalId);

                        // Binds the message to the saving manager before Execute, as in the
                        // recount method.
                        msg.DomainEntityManager = domainEm;

                        msg.Execute();

                        var concreteMsg = msg;

                        if (concreteMsg != null)
                        {
                            // The result replaces the empty list, so the caller sees exactly what
                            // this message processed.
                            attendancesProcessed = concreteMsg.AttendancesProcessed;
                        }
                    }
                    else if (actual.GetEntityStatus() == BaseEntity.EntityStatus.Deleted)
                    {
                        var currUser = AppUser.GetCurrentUser(actual.EntityAspect.EntityManager);
                        var msg = new DeleteTrainingAttendanceTrainingVersion(
                                    currUser.Name, currDateTime, actual.InternalId, actual.GetType().Name, actual.ToString(),
                                    BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous, currUser.InternalId);

                        msg.DomainEntityManager = domainEm;

                        msg.Execute();

                        var concreteMsg = msg;

                        if (concreteMsg != null)
                        {
                            // For a Deleted relation, the attendances touched by the delete
                            // message are returned instead.
                            attendancesProcessed = concreteMsg.AttendancesProcessed;
                        }
                    }
                }

                // Each processed attendance refreshes its latest successful training; an empty
                // result skips this step.
                if (attendancesProcessed.FirstOrDefault() != null)
                {
                    attendancesProcessed.ForEach(a => a.UpdateRegisterLatestSucessfulTraining());
                }
            }
            // BeforeSave and the public UpdateTrainingAttendance both discard this list; only the
            // side effects of the messages remain.
            return attendancesProcessed;
        }
        #endregion

    }
    #endregion
}
