/*
 * Flattens a controlled-document view and the data of one training requirement into a single row
 * object, and extends that row with a search score and text fragments. Each factory builds a
 * default instance and copies the document fields through Assign. It then fills the requirement
 * fields from one of three sources: EmployeeTrainingsData, dwRequiredTraining or
 * ViewTrainingVersions. Nullable ids and dates pass through GetValue, which turns a missing value
 * into Guid.Empty or Defines.EmptyDate. The search-result subclass copies from a cdViewDocument
 * instead of a version-control-history view, and it returns null when any input is null.
 */
using System;

using IdeaBlade.EntityModel;
using IdeaBlade.Core;

using DomainModel;
using DomainModel.Fetchers;
using DomainModelAuditTrail;
using DomainModelAuditTrail.Controllers;
using DomainModelControlledDocuments;
using DomainModelControlledDocuments.Controllers;
using DomainModelControlledDocuments.LogSave;
using DomainModelControlledDocuments.Resources.Common;

using DordaDor;
using DordaDor.Core;

namespace DomainModel.ControlledDocuments
{
    #region EmployeeRequirementDocument class

    /// <summary>
    /// The constructor gives every property a non-null default, so each factory only overwrites the
    /// fields its source provides.
    /// </summary>
    public class EmployeeRequirementDocument
    {
        #region Properties

        #region cdDocument Properties

        public Guid cdDocumentId { get; set; }
        /// <summary>
        /// Only one of the content ids gets a value: Assign(cdViewDocument) sets
        /// cdDocumentContentId, and Assign(cdViewVersionControlHistory) sets it to Guid.Empty.
        /// </summary>
        public Guid cdDocumentContentId { get; set; }

        #endregion

        #region cdVersionControlHistory Properties

        /// <summary>
        /// These two history ids are filled only by Assign(cdViewVersionControlHistory); the
        /// cdViewDocument overload resets them to Guid.Empty.
        /// </summary>
        public Guid cdVersionControlHistoryId { get; set; }
        public Guid cdVersionControlHistoryContentId { get; set; }

        #endregion

        #region Document Properties

        public Guid OwnerEntityId { get; set; }
        public string OwnerEntityType { get; set; }
        public Guid OwnerEntityGroupId { get; set; }
        public string OwnerEntityGroupType { get; set; }

        /// <summary>
        /// State holds the integer value of a cdDocument.DocumentStateTypes member. StateName
        /// starts as the enum member's name, but Assign later overwrites it with the view's
        /// StateDescription text.
        /// </summary>
        public int State { get; set; }
        public string StateName { get; set; }

        public string Title { get; set; }
        public string Version { get; set; }
        public string FileExtension { get; set; }
        public long FileSizeInBytes { get; set; }
        public int Language { get; set; }
        public string Activity { get; set; }
        public string FieldOfWork { get; set; }
        public string WorkArea { get; set; }

        #endregion

        #region Audit Properties

        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedByEmployee { get; set; }
        public DateTime LastModifiedOn { get; set; }
        public string LastModifiedBy { get; set; }
        public string LastModifiedByEmployee { get; set; }

        #endregion

        #region EmployeeTraining Properties

        public Guid RequirementGroupId { get; set; }
        public string RequirementGroupFullName { get; set; }

        public Guid RequirementId { get; set; }
        /// <summary>
        /// RequirementId holds the training's Guid. RequirementID holds its text identifier, taken
        /// from TrainingIDName or TrainingID depending on the source.
        /// </summary>
        public string RequirementID { get; set; }

        public Guid RequirementVersionId { get; set; }
        public string RequirementVersionTitle { get; set; }
        public string RequirementVersion { get; set; }
        public DateTime RequirementEffectiveFrom { get; set; }
        /// <summary>
        /// Receives the effective-to date of the training version; GetValue turns a null into
        /// Defines.EmptyDate.
        /// </summary>
        public DateTime RequiremtntEffectiveTo { get; set; }


        public Guid RequirementTypeId { get; set; }
        public string RequirementType { get; set; }

        #endregion

        #endregion

        #region public EmployeeRequirementDocument()

        /// <summary>
        /// The same placeholders appear here and in GetValue, so a field left at its default cannot
        /// be told apart from one whose source value was null.
        /// </summary>
        public EmployeeRequirementDocument()
        {
            cdDocumentId = Guid.Empty;
            cdDocumentContentId = Guid.Empty;
            cdVersionControlHistoryId = Guid.Empty;
            cdVersionControlHistoryContentId = Guid.Empty;

            OwnerEntityId = Guid.Empty;
            OwnerEntityType = string.Empty;
            OwnerEntityGroupId = Guid.Empty;
            OwnerEntityGroupType = string.Empty;

            State = (int)cdDocument.DocumentStateTypes.Undefined;
            StateName = cdDocument.DocumentStateTypes.Undefined.ToString();

            Title = string.Empty;
            Version = string.Empty;
            FileExtension = string.Empty;
            FileSizeInBytes = 0;
            // Default language value, kept only until Assign copies document.Language.
            Language = 1033;
            Activity = string.Empty;
            FieldOfWork = string.Empty;
            WorkArea = string.Empty;

            CreatedOn = Defines.EmptyDate;
            CreatedBy = string.Empty;
            CreatedByEmployee = string.Empty;

            LastModifiedOn = Defines.EmptyDate;
            LastModifiedBy = string.Empty;
            LastModifiedByEmployee = string.Empty;

            RequirementGroupId = Guid.Empty;
            RequirementGroupFullName = string.Empty;

            RequirementId = Guid.Empty;
            RequirementID = string.Empty;

            RequirementVersionId = Guid.Empty;
            RequirementVersionTitle = string.Empty;
            RequirementVersion = string.Empty;
            RequirementEffectiveFrom = Defines.EmptyDate;
            RequiremtntEffectiveTo = Defines.EmptyDate;

            RequirementTypeId = Guid.Empty;
            RequirementType = string.Empty;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Missing group and training entities are detected with BaseEntity.IsNullEntity, while
        /// TrainingType is compared with null. Either way the id becomes Guid.Empty.
        /// TrainingVersionId and both effectivity dates are copied as they are.
        /// </summary>
        public static EmployeeRequirementDocument Create(EmployeeTrainingsData employeeData, cdViewVersionControlHistory document)
        {
            EmployeeRequirementDocument returnObject = new EmployeeRequirementDocument();
            returnObject.Assign(document);

            returnObject.RequirementGroupId = BaseEntity.IsNullEntity(employeeData.TrainingGroup) == true ? Guid.Empty : employeeData.TrainingGroup.InternalId;
            returnObject.RequirementGroupFullName = employeeData.TrainingGroupFullPath;

            returnObject.RequirementId = BaseEntity.IsNullEntity(employeeData.Training) == true ? Guid.Empty : employeeData.Training.InternalId;
            returnObject.RequirementID = employeeData.TrainingIDName;

            returnObject.RequirementVersionId = employeeData.TrainingVersionId;
            returnObject.RequirementVersionTitle = employeeData.TrainingVersionTitle;
            returnObject.RequirementVersion = employeeData.TrainingVersionName;
            returnObject.RequirementEffectiveFrom = employeeData.TrainingVersionEffectiveFrom;
            returnObject.RequiremtntEffectiveTo = employeeData.TrainingVersionEffectiveTo;

            returnObject.RequirementTypeId = employeeData.TrainingType == null ? Guid.Empty : employeeData.TrainingType.InternalId;
            returnObject.RequirementType = employeeData.TrainingTypeName;

            return returnObject;
        }

        /// <summary>
        /// Every id and date passes through GetValue. For example, a null
        /// TrainingVersionEffectiveTo becomes Defines.EmptyDate and a null TrainingTypeId becomes
        /// Guid.Empty.
        /// </summary>
        public static EmployeeRequirementDocument Create(dwRequiredTraining employeeData, cdViewVersionControlHistory document)
        {
            EmployeeRequirementDocument returnObject = new EmployeeRequirementDocument();
            returnObject.Assign(document);

            returnObject.RequirementGroupId = GetValue(employeeData.TrainingGroupId);
            returnObject.RequirementGroupFullName = employeeData.TrainingGroupFullPath;

            returnObject.RequirementId = GetValue(employeeData.TrainingId);
            returnObject.RequirementID = employeeData.TrainingIDName;

            returnObject.RequirementVersionId = GetValue(employeeData.TrainingVersionId);
            returnObject.RequirementVersionTitle = employeeData.TrainingVersionTitle;
            returnObject.RequirementVersion = employeeData.TrainingVersionName;
            returnObject.RequirementEffectiveFrom = GetValue(employeeData.TrainingVersionEffectiveFrom);
            returnObject.RequiremtntEffectiveTo = GetValue(employeeData.TrainingVersionEffectiveTo);

            returnObject.RequirementTypeId = GetValue(employeeData.TrainingTypeId);
            returnObject.RequirementType = employeeData.TrainingTypeName;

            return returnObject;
        }

        /// <summary>
        /// TrainingGroupId is assigned directly. The remaining ids and dates go through GetValue,
        /// so nulls become Guid.Empty or Defines.EmptyDate.
        /// </summary>
        public static EmployeeRequirementDocument Create(ViewTrainingVersions requirementVersion, cdViewVersionControlHistory document)
        {
            EmployeeRequirementDocument returnObject = new EmployeeRequirementDocument();
            returnObject.Assign(document);

            returnObject.RequirementGroupId = requirementVersion.TrainingGroupId;
            returnObject.RequirementGroupFullName = requirementVersion.TrainingGroupName;

            returnObject.RequirementId = GetValue(requirementVersion.TrainingInternalId);
            returnObject.RequirementID = requirementVersion.TrainingID;

            returnObject.RequirementVersionId = GetValue(requirementVersion.TrainingVersionId);
            returnObject.RequirementVersionTitle = requirementVersion.Title;
            returnObject.RequirementVersion = requirementVersion.Version;
            returnObject.RequirementEffectiveFrom = GetValue(requirementVersion.EffectiveFrom);
            returnObject.RequiremtntEffectiveTo = GetValue(requirementVersion.EffectiveTo);

            returnObject.RequirementTypeId = GetValue(requirementVersion.TrainingTypeId);
            returnObject.RequirementType = requirementVersion.TrainingTypeName;

            return returnObject;
        }

        /// <summary>
        /// The history overload has no document content id, so cdDocumentContentId is forced to
        /// Guid.Empty. The history's own content id is used instead.
        /// </summary>
        protected void Assign(cdViewVersionControlHistory document)
        {
            cdDocumentId = document.cdDocumentId;
            cdDocumentContentId = Guid.Empty;
            cdVersionControlHistoryId = document.cdVersionControlHistoryId;
            cdVersionControlHistoryContentId = document.cdVersionControlHistoryContentId;

            OwnerEntityId = document.OwnerEntityId;
            OwnerEntityType = document.OwnerEntityType;
            OwnerEntityGroupId = document.OwnerEntityGroupId;
            OwnerEntityGroupType = document.OwnerEntityGroupType;

            State = document.State;
            StateName = document.StateDescription;

            Title = document.Title;
            Version = document.Version;
            FileExtension = document.FileExtension;
            FileSizeInBytes = document.FileSizeInBytes;
            Language = document.Language;
            Activity = document.Activity;
            FieldOfWork = document.FieldOfWork;
            WorkArea = document.WorkArea;

            CreatedOn = document.CreatedOn;
            CreatedBy = document.CreatedBy;
            CreatedByEmployee = document.CreatedByEmployee;

            LastModifiedOn = document.LastModifiedOn;
            LastModifiedBy = document.LastModifiedBy;
            LastModifiedByEmployee = document.LastModifiedByEmployee;
        }

        /// <summary>
        /// This overload is the mirror of the history overload: it copies cdDocumentContentId and
        /// clears both version-control-history ids.
        /// </summary>
        protected void Assign(cdViewDocument document)
        {
            cdDocumentId = document.cdDocumentId;
            cdDocumentContentId = document.cdDocumentContentId;
            cdVersionControlHistoryId = Guid.Empty;
            cdVersionControlHistoryContentId = Guid.Empty;

            OwnerEntityId = document.OwnerEntityId;
            OwnerEntityType = document.OwnerEntityType;
            OwnerEntityGroupId = document.OwnerEntityGroupId;
            OwnerEntityGroupType = document.OwnerEntityGroupType;

            State = document.State;
            StateName = document.StateDescription;

            Title = document.Title;
            Version = document.Version;
            FileExtension = document.FileExtension;
            FileSizeInBytes = document.FileSizeInBytes;
            Language = document.Language;
            Activity = document.Activity;
            FieldOfWork = document.FieldOfWork;
            WorkArea = document.WorkArea;

            CreatedOn = document.CreatedOn;
            CreatedBy = document.CreatedBy;
            CreatedByEmployee = document.CreatedByEmployee;

            LastModifiedOn = document.LastModifiedOn;
            LastModifiedBy = document.LastModifiedBy;
            LastModifiedByEmployee = document.LastModifiedByEmployee;
        }

        /// <summary>
        /// Example: a null argument returns Guid.Empty, and a Guid with a value is returned
        /// unchanged.
        /// </summary>
        protected static Guid GetValue(Guid? data)
        {
            if (data.HasValue == true)
            {
                return data.Value;
            }
            return Guid.Empty;
        }

        /// <summary>
        /// A null argument returns Defines.EmptyDate, the same placeholder the constructor uses for
        /// unset dates.
        /// </summary>
        protected static DateTime GetValue(DateTime? data)
        {
            if (data.HasValue == true)
            {
                return data.Value;
            }
            return Defines.EmptyDate;
        }

        #endregion

    }

    #endregion

    #region class EmployeeRequirementDocumentSearchResult

    /// <summary>
    /// Adds full-text search data to the row; the base constructor runs first, so all inherited
    /// fields start at their defaults.
    /// </summary>
    public class EmployeeRequirementDocumentSearchResult : EmployeeRequirementDocument
    {
        #region Properties

        public float Score { get; set; }
        /// <summary>
        /// Text fragments taken from SearchResult.BestFragments; empty until Create sets it.
        /// </summary>
        public string BestFragments { get; set; }

        #endregion

        #region public EmployeeRequirementDocumentSearchResult()

        public EmployeeRequirementDocumentSearchResult()
            : base()
        {
            Score = 0;
            BestFragments = string.Empty;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Returns null instead of throwing when any argument is null, so callers must check the
        /// result. Here the training version fields are assigned directly, without GetValue.
        /// </summary>
        public static EmployeeRequirementDocumentSearchResult Create(DordaDor.Core.InformationRetrieval.SearchResult searchResult, 
                                                                     ViewTrainingVersions trainingVersion, cdViewDocument document)
        {
            if (searchResult == null || trainingVersion == null || document == null)
            {
                return null;
            }
            EmployeeRequirementDocumentSearchResult returnObject = new EmployeeRequirementDocumentSearchResult();
            // Uses the cdViewDocument overload, so the version-control-history ids stay Guid.Empty
            // and cdDocumentContentId is filled.
            returnObject.Assign(document);
            returnObject.Score = searchResult.Score;
            returnObject.BestFragments = searchResult.BestFragments;
            returnObject.RequirementGroupId = trainingVersion.TrainingGroupId;
            returnObject.RequirementGroupFullName = trainingVersion.TrainingGroupName;
            returnObject.RequirementId = trainingVersion.TrainingInternalId;
            returnObject.RequirementID = trainingVersion.TrainingID;
            returnObject.RequirementVersionId = trainingVersion.TrainingVersionId;
            returnObject.RequirementVersionTitle = trainingVersion.Title;
            returnObject.RequirementVersion = trainingVersion.Version;
            returnObject.RequirementEffectiveFrom = trainingVersion.EffectiveFrom;
            returnObject.RequiremtntEffectiveTo = trainingVersion.EffectiveTo;
            returnObject.RequirementTypeId = trainingVersion.TrainingTypeId;
            returnObject.RequirementType = trainingVersion.TrainingTypeName;

            return returnObject;
        }

        #endregion
    }

    #endregion
}
