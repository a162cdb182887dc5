using System;
using System.Collections.Generic;
using System.Linq;
using IdeaBlade.EntityModel;
using DordaDor.Core;

namespace DomainModel.Fetchers
{
    /// <summary>
    /// Stores the basic training data, has a server data historical support
    /// </summary>
    public class TrainingsData
    {

        /// <summary>
        /// Holds one training or curriculum row, either from live entities or from values set
        /// directly through the property setters.
        /// </summary>
        private Training m_Training;
        private TrainingGroup m_TrainingGroup;
        /// <summary>
        /// Empty means not yet resolved, and TrainingIDName fills it in lazily.
        /// </summary>
        private string m_TrainingIDName = string.Empty;

        private Curriculum m_Curriculum;

        private TrainingVersion m_TrainingVersion;
        private Guid m_TrainingVersionId = Guid.Empty;
        private string m_TrainingGroupFullPath;
        private CurriculumVersion m_CurriculumVersion;
        /// <summary>
        /// EmptyDate marks "not cached yet", so a real date equal to EmptyDate is looked up again
        /// on every read.
        /// </summary>
        private DateTime m_TrainingVersionEffectiveFrom = Defines.EmptyDate;
        private DateTime m_TrainingVersionEffectiveTo = Defines.EmptyDate;
        private string m_TrainingVersionTitle;
        private string m_TrainingVersionName;

        private string m_CurriculumName;
        private string m_CurriculumParentFullPath;
        private string m_CurriculumVersionName;
        private DateTime m_CurriculumVersionEffectiveFrom = Defines.EmptyDate;
        private DateTime m_CurriculumVersionEffectiveTo = Defines.EmptyDate;

        private DateTime m_LastSuccessfulAttended;
        private DateTime m_NextDue;
        
        private DateTime m_ToBeDoneDate;
        private DateTime m_ManualNextAttendance;
        private bool m_IsDisabled;

        private string m_NamesOfReferencedCurriculums;

        private string m_ActionBy, m_ActionName;

        #region Constructor
        /// <summary>
        /// Date fields start at EmptyDate, which the getters treat as "not set".
        /// </summary>
        public TrainingsData()
        {
            m_LastSuccessfulAttended = Defines.EmptyDate;
            m_ManualNextAttendance = Defines.EmptyDate;
            m_NextDue = Defines.EmptyDate;
            m_ToBeDoneDate = Defines.EmptyDate;
            m_TrainingGroupFullPath = string.Empty;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Training
        /// </summary>
        public Training Training
        {
            get
            {
                return m_Training;
            }
            // Keeps TrainingGroup and TrainingGroupFullPath in step with the training; they are
            // cleared when the training is a null entity.
            set
            {
                m_Training = value;
                if (BaseEntity.IsNullEntity(m_Training))
                {
                    m_TrainingGroup = null;
                    m_TrainingGroupFullPath = string.Empty;
                }
                else
                {
                    m_TrainingGroup = m_Training.TrainingGroup;
                    // Assumes any non-null training has a TrainingGroup; a null group throws here.
                    m_TrainingGroupFullPath = m_Training.TrainingGroup.FullPath;
                }
            }
        }

        /// <summary>
        /// Training group
        /// </summary>
        public TrainingGroup TrainingGroup
        {
            get
            {
                return m_TrainingGroup;
            }
            set
            {
                this.m_TrainingGroup = value;
            }
        }

        /// <summary>
        /// Training ID/Name (like 'EHBO - First aid') in case of not deleted, historical/ID otherwise
        /// </summary>
        public string TrainingIDName
        {
            get
            {
                // Caches on first read. A value resolved from an earlier Training is kept after
                // Training changes.
                if (!string.IsNullOrEmpty(m_TrainingIDName))
                {
                    return m_TrainingIDName;
                }
                // Without a training, returns the stored value, which stays empty unless it was
                // already set.
                if (this.m_Training == null)
                {
                    return this.m_TrainingIDName;
                }
                this.m_TrainingIDName = this.m_Training.ID;
                return this.m_TrainingIDName;
            }
        }

        /// <summary>
        /// Training type of the current training, if exists, otherwise null
        /// </summary>
        public TrainingType TrainingType
        {
            get
            {
                if (BaseEntity.IsNullEntity(this.Training))
                {
                    return null;
                }
                return this.Training.TrainingType as TrainingType;
            }
        }

        /// <summary>
        /// Training type name of the current training, if exists, otherwise string.Empty
        /// </summary>
        public string TrainingTypeName
        {
            get
            {
                if (BaseEntity.IsNullEntity(this.TrainingType))
                {
                    return string.Empty;
                }
                if (string.IsNullOrEmpty(this.TrainingType.Name))
                {
                    return string.Empty;
                }
                return this.TrainingType.Name;
            }
        }

        /// <summary>
        /// Training regulation reference for the current version, if exists, else string.Empty
        /// </summary>
        public string TrainingRegulation
        {
            get
            {
                if (BaseEntity.IsNullEntity(this.TrainingVersion))
                {
                    return string.Empty;
                }
                if (string.IsNullOrEmpty(this.TrainingVersion.BasedOnRegulation))
                {
                    return string.Empty;
                }
                return this.TrainingVersion.BasedOnRegulation;
            }
        }
        /// <summary>
        /// Curriculum
        /// </summary>
        public Curriculum Curriculum
        {
            get
            {
                return m_Curriculum;
            }
            set
            {
                this.m_Curriculum = value;
            }
        }

        /// <summary>
        /// Training version 
        /// </summary>
        public TrainingVersion TrainingVersion
        {
            get
            {
                return m_TrainingVersion;
            }
            // Also sets Training, which refreshes the group fields. The cached titles, names and
            // effective dates are not reset.
            set
            {
                m_TrainingVersion = value;
                // A null version clears Training but keeps the previous TrainingVersionId.
                if (m_TrainingVersion == null)
                {
                    this.Training = null;
                    return;
                }
                this.Training = m_TrainingVersion.Training;
                this.m_TrainingVersionId = m_TrainingVersion.InternalId;
            }
        }
        /// <summary>
        /// If TrainingVersion is not available then it will return VersionInUse or the latest TrainingVersion that is available in the VirtualObject
        /// </summary>
        public TrainingVersion SmartTrainingVersionInUse
        {
            get
            {
                // Order of preference: the explicit version, then the training's VersionInUse,
                // then the version with the latest EffectiveFrom.
                if (!BaseEntity.IsNullEntity(this.TrainingVersion))
                {
                    return this.TrainingVersion;
                }
                else
                {
                    if (!BaseEntity.IsNullEntity(this.Training))
                    {
                        if (!BaseEntity.IsNullEntity(this.Training.VersionInUse))
                        {
                            return this.Training.VersionInUse;
                        }
                        else
                        {
                            TrainingVersion result;
                            // Returns null if the training has no versions.
                            result = Enumerable.FirstOrDefault<TrainingVersion>(Enumerable.OrderByDescending<TrainingVersion, DateTime>(this.Training.TrainingVersions, v => v.EffectiveFrom));
                            return result;
                        }
                    }

                    return null;
                }
            }
        }

        /// <summary>
        /// Gets or sets internal Guid for TrainingVersion entity
        /// </summary>
        public Guid TrainingVersionId
        {
            get
            {
                return m_TrainingVersionId;
            }
            set
            {
                m_TrainingVersionId = value;
            }
        }

        /// <summary>
        /// TrainingGroup.FullPath
        /// </summary>
        public string TrainingGroupFullPath
        {
            get
            {
                return m_TrainingGroupFullPath;
            }
            set
            {
                m_TrainingGroupFullPath = value;
            }
        }

        /// <summary>
        /// Curriculum version 
        /// </summary>
        public CurriculumVersion CurriculumVersion
        {
            get
            {
                return m_CurriculumVersion;
            }
            set
            {
                // Sets Curriculum directly through its field. CurriculumParentFullPath is cleared
                // only when the version is null.
                m_CurriculumVersion = value;
                if (m_CurriculumVersion == null)
                {
                    this.m_Curriculum = null;
                    this.m_CurriculumParentFullPath = string.Empty;
                    return;
                }
                this.m_Curriculum = m_CurriculumVersion.Curriculum;
            }
        }

        /// <summary>
        /// Effective From of the current version
        /// </summary>
        public DateTime TrainingVersionEffectiveFrom
        {
            get
            {
                // The stored value wins once it differs from EmptyDate, so a later TrainingVersion
                // change is not picked up.
                if (m_TrainingVersionEffectiveFrom != Defines.EmptyDate)
                {
                    return m_TrainingVersionEffectiveFrom;
                }
                m_TrainingVersionEffectiveFrom = this.m_TrainingVersion != null ? this.m_TrainingVersion.EffectiveFrom : Defines.EmptyDate;
                return m_TrainingVersionEffectiveFrom;
            }
            set
            {
                m_TrainingVersionEffectiveFrom = value;
            }
        }
        /// <summary>
        /// Effective To of the current version
        /// </summary>
        public DateTime TrainingVersionEffectiveTo
        {
            get
            {
                if (m_TrainingVersionEffectiveTo != Defines.EmptyDate)
                {
                    return m_TrainingVersionEffectiveTo;
                }
                m_TrainingVersionEffectiveTo = this.m_TrainingVersion != null ? this.m_TrainingVersion.EffectiveTo : Defines.EmptyDate;
                return m_TrainingVersionEffectiveTo;
            }
            set
            {
                m_TrainingVersionEffectiveTo = value;
            }
        }
        /// <summary>
        /// Title of current TrainingVersion if exists, otherwise string.Empty
        /// </summary>
        public string TrainingVersionTitle
        {
            get
            {
                // Empty or null counts as not cached, so the value is looked up again on every
                // read until it is non-empty.
                if (!string.IsNullOrEmpty(m_TrainingVersionTitle))
                {
                    return m_TrainingVersionTitle;
                }
                m_TrainingVersionTitle = this.m_TrainingVersion != null ? this.m_TrainingVersion.Title : string.Empty;
                return m_TrainingVersionTitle;
            }
            set
            {
                m_TrainingVersionTitle = value;
            }
        }
        /// <summary>
        /// Version of current TrainingVersion if exists, otherwise string.Empty
        /// </summary>
        public string TrainingVersionName
        {
            get
            {
                if (!string.IsNullOrEmpty(m_TrainingVersionName))
                {
                    return m_TrainingVersionName;
                }
                m_TrainingVersionName = this.m_TrainingVersion != null ? this.m_TrainingVersion.Version : string.Empty;
                return m_TrainingVersionName;
            }
            set
            {
                m_TrainingVersionName = value;
            }
        }

        /// <summary>
        /// Curriculum.Name reference, like "TSO - EHBO - First Aid/EHBO" where 
        /// the curriculum name is "EHBO" and CurriculumParentFullPath is "TSO - EHBO - First Aid"
        /// </summary>
        public string CurriculumName
        {
            // Example for the group path "TSO - EHBO - First Aid/EHBO": this returns "EHBO" and
            // CurriculumParentFullPath holds "TSO - EHBO - First Aid".
            get
            {
                if (!string.IsNullOrEmpty(m_CurriculumName))
                {
                    return m_CurriculumName;
                }
                m_CurriculumName = this.m_Curriculum != null ? this.m_Curriculum.Name : string.Empty;
                return m_CurriculumName;
            }
            set
            {
                m_CurriculumName = value;
            }
        }

        /// <summary>
        /// CurriculumGroup.FullPath reference, like "TSO - EHBO - First Aid/EHBO" where 
        /// the group name is "TSO - EHBO - First Aid" and CurriculumName is "EHBO"
        /// </summary>
        public string CurriculumParentFullPath
        {
            get
            {
                return m_CurriculumParentFullPath;
            }
            set
            {
                m_CurriculumParentFullPath = value;
            }
        }
        /// <summary>
        /// Version of the current curriculum if exists, otherwise string.Empty
        /// </summary>
        public string CurriculumVersionName
        {
            get
            {
                if (!string.IsNullOrEmpty(m_CurriculumVersionName))
                {
                    return m_CurriculumVersionName;
                }
                m_CurriculumVersionName = this.m_CurriculumVersion != null ? this.m_CurriculumVersion.Version : string.Empty;

                return m_CurriculumVersionName;
            }
            set
            {
                m_CurriculumVersionName = value;
            }
        }
        /// <summary>
        /// Effective From of the current CurriculumVersion
        /// </summary>
        public DateTime CurriculumVersionEffectiveFrom
        {
            get
            {
                if (m_CurriculumVersionEffectiveFrom != Defines.EmptyDate)
                {
                    return m_CurriculumVersionEffectiveFrom;
                }
                m_CurriculumVersionEffectiveFrom = this.m_CurriculumVersion != null ? this.m_CurriculumVersion.EffectiveFrom : Defines.EmptyDate;
                return m_CurriculumVersionEffectiveFrom;
            }
            set
            {
                m_CurriculumVersionEffectiveFrom = value;
            }
        }
        /// <summary>
        /// Effective To of the current CurriculumVersion
        /// </summary>
        public DateTime CurriculumVersionEffectiveTo
        {
            get
            {
                if (m_CurriculumVersionEffectiveTo != Defines.EmptyDate)
                {
                    return m_CurriculumVersionEffectiveTo;
                }
                m_CurriculumVersionEffectiveTo = this.m_CurriculumVersion != null ? this.m_CurriculumVersion.EffectiveTo : Defines.EmptyDate;
                return m_CurriculumVersionEffectiveTo;
            }
            set
            {
                m_CurriculumVersionEffectiveTo = value;
            }
        }

        /// <summary>
        /// Returns whether CurriculumVersion details are informed
        /// </summary>
        public bool HasCurriculumVersion
        {
            // Also checks IsNullEntity, so a null-entity placeholder counts as no curriculum
            // version.
            get { return this.m_CurriculumVersion != null && !this.m_CurriculumVersion.EntityAspect.IsNullEntity; }
        }

        /// <summary>
        /// Last successfull done training of user/employment
        /// </summary>
        public DateTime LastSuccessfulAttended
        {
            get
            {
                return m_LastSuccessfulAttended;
            }
            set
            {
                m_LastSuccessfulAttended = value;
            }
        }

        /// <summary>
        /// Next training should be satysfied before this date
        /// </summary>
        public DateTime NextDue
        {
            get
            {
                return m_NextDue;
            }
            set
            {
                m_NextDue = value;
            }
        }

        /// <summary>
        /// Date that training should be enrolled to have it done by <c>NextDue</c>
        /// </summary>
        public DateTime ToBeDoneDate
        {
            get
            {
                return m_ToBeDoneDate;
            }
            set
            {
                m_ToBeDoneDate = value;
            }
        }

        /// <summary>
        /// Date of manually updated <c>NextDue</c> that overules the one calculated by procedures
        /// </summary>
        public DateTime ManualNextAttendance
        {
            get
            {
                return m_ManualNextAttendance;
            }
            set
            {
                m_ManualNextAttendance = value;
            }
        }

        /// <summary>
        /// Is this training/curr usage disabled/discarded/inactive
        /// </summary>
        public bool IsDisabled
        {
            get
            {
                return m_IsDisabled;
            }
            set
            {
                m_IsDisabled = value;
            }
        }


        /// <summary>
        /// List of names of Curriculum only that reference a given TrainingVersion
        /// </summary>
        public string NamesOfReferencedCurriculums
        {
            get
            {
                return m_NamesOfReferencedCurriculums;
            }
            set
            {
                m_NamesOfReferencedCurriculums = value;
            }
        }

        /// <summary>
        /// Expiry Date of the Training that training belends to
        /// </summary>
        public DateTime TrainingExpiryDate
        {
            get 
            {  

                // EmptyDate is returned both when there is no training and when the training has
                // no expiry date.
                if (BaseEntity.IsNullEntity(this.Training))
                {
                    return Defines.EmptyDate;
                }
                if (this.Training.ExpiryDate.HasValue)
                {
                    return this.Training.ExpiryDate.Value;
                }
                return Defines.EmptyDate;
            }
        }

        /// <summary>
        /// The name of the connected Employee/EmployeeGroup to the training.
        /// Should be used only for SP_CurriculumGetNextDue/SP_TrainingGetNextDue SP's
        /// </summary>
        public string ActionBy 
        {
            get
            {
                return m_ActionBy;
            }
            set
            {
                m_ActionBy = value;
            }
        }

        /// <summary>
        /// The name of the action to take
        /// Should be used only for SP_CurriculumGetNextDue/SP_TrainingGetNextDue SP's
        /// </summary>
        public string ActionName
        {
            get
            {
                return m_ActionName;
            }
            set
            {
                m_ActionName = value;
            }
        }


        #endregion


        #region Public Functions
        #endregion



    }
}
