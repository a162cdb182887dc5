/*
 * Holds the settings for building request identifiers and turns them into one formatted ID string.
 * GenerateNextId uses the passed configuration, or loads the stored row keyed by a fixed default
 * GUID, then validates it. It merges a training type name into the prefix and suffix, left-pads
 * NextNo with zeros to NoOfDigits and joins the three parts. It only reads NextNo and does not
 * change it. Each property reads and writes through a static PropertyMetadata descriptor, and
 * audit logging accepts only edits to a row whose status is not Deleted.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using DomainModel.Resources;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using DomainModel;
using DordaDor.SkillCon;
using DomainModelAuditTrail;
using DordaDor.Security;
using IdeaBlade.Core;
using ValidationException = DordaDor.SkillCon.ValidationException;


namespace DomainModel {
[DataContract(IsReference = true)]
[DefaultEntitySetName("DataModelSkillConContext.ReqIdConfigs")]
[DataSourceKeyName("DataModelSkillConContext")]
public class ReqIdConfig : BaseEntity {

    /// <summary>
    /// Builds a property path string from a lambda by passing it to PropertyPath.For, so callers
    /// can write PathFor(r =&gt; r.IdPrefix) and get compile-time checking instead of a string
    /// literal.
    /// </summary>
    public static string PathFor(Expression<Func<ReqIdConfig, Object>> expr) {
    return PropertyPath.For<ReqIdConfig>(expr);
  }

    #region Property Metadata
    /// <summary>
    /// String constants that match the property names, for APIs that take a property by name; they
    /// must be kept in step with the properties below.
    /// </summary>
    public class EntityPropertyNames : BaseEntity.EntityPropertyNames {

        public const string InternalId = "InternalId";
        public const string IdPrefix = "IdPrefix";
        public const string IdSuffix = "IdSuffix";
        public const string NoOfDigits = "NoOfDigits";
        public const string NextNo = "NextNo";
        public const string ReqTypeMergeField = "ReqTypeMergeField";
        public const string RowVersion = "RowVersion";
        public const string Status = "Status";
    }

    /// <summary>
    /// Static descriptors that hold the property values for each instance; every getter and setter
    /// below goes through the matching field.
    /// </summary>
    public class PropertyMetadata{
        public static readonly DataEntityProperty<ReqIdConfig, System.Guid> InternalId = 
            new DataEntityProperty<ReqIdConfig, System.Guid>("InternalId", false, true, ConcurrencyStrategy.None , false);
        public static readonly DataEntityProperty<ReqIdConfig, string> IdPrefix = 
            new DataEntityProperty<ReqIdConfig, string>("IdPrefix", true, false, ConcurrencyStrategy.None , false);
        public static readonly DataEntityProperty<ReqIdConfig, string> IdSuffix = 
            new DataEntityProperty<ReqIdConfig, string>("IdSuffix", true, false, ConcurrencyStrategy.None , false);
        public static readonly DataEntityProperty<ReqIdConfig, int> NoOfDigits = 
            new DataEntityProperty<ReqIdConfig, int>("NoOfDigits", false, false, ConcurrencyStrategy.None , false);
        public static readonly DataEntityProperty<ReqIdConfig, int> NextNo = 
            new DataEntityProperty<ReqIdConfig, int>("NextNo", false, false, ConcurrencyStrategy.None , false);
        public static readonly DataEntityProperty<ReqIdConfig, string> ReqTypeMergeField = 
            new DataEntityProperty<ReqIdConfig, string>("ReqTypeMergeField", true, false, ConcurrencyStrategy.None , false);
        /// <summary>
        /// RowVersion is the only descriptor here with the AutoIncrement concurrency strategy,
        /// matching the attribute on the property.
        /// </summary>
        public static readonly DataEntityProperty<ReqIdConfig, int> RowVersion = 
            new DataEntityProperty<ReqIdConfig, int>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement , false);
        public static readonly DataEntityProperty<ReqIdConfig, int> Status = 
            new DataEntityProperty<ReqIdConfig, int>("Status", false, false, ConcurrencyStrategy.None , false);
    }
  #endregion Property Metadata

    /// <summary>
    /// Primary key; the default configuration row is looked up by a fixed value of this key.
    /// </summary>
    [RequiredValueVerifier(ErrorMessageResourceName = "ReqIdConfig_InternalId")]
    [Display(Name = "InternalId", AutoGenerateField = true)]
    [Editable(true)]
    [Key]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public Guid InternalId {
      get { return PropertyMetadata.InternalId.GetValue(this); }
      set { PropertyMetadata.InternalId.SetValue(this, value); }
    }

    /// <summary>
    /// Optional text placed before the number, at most 80 characters; it may contain the
    /// ReqTypeMergeField placeholder.
    /// </summary>
    [StringLengthVerifier(IsRequired = false, MaxValue = 80,  ErrorMessageResourceName = "ReqIdConfig_IdPrefix")]
    [Display(Name = "IdPrefix", AutoGenerateField = true)]
    [Editable(true)]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public String IdPrefix {
      get { return PropertyMetadata.IdPrefix.GetValue(this); }
      set { PropertyMetadata.IdPrefix.SetValue(this, value); }
    }

    /// <summary>
    /// Optional text placed after the number, at most 80 characters, merged the same way as the
    /// prefix.
    /// </summary>
    [StringLengthVerifier(IsRequired = false, MaxValue = 80,  ErrorMessageResourceName = "ReqIdConfig_IdSuffix")]
    [Display(Name = "IdSuffix", AutoGenerateField = true)]
    [Editable(true)]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public String IdSuffix {
      get { return PropertyMetadata.IdSuffix.GetValue(this); }
      set { PropertyMetadata.IdSuffix.SetValue(this, value); }
    }

    /// <summary>
    /// Minimum width of the numeric part; Validate rejects zero or negative values.
    /// </summary>
    [RequiredValueVerifier(ErrorMessageResourceName = "ReqIdConfig_NoOfDigits")]
    [Display(Name = "NoOfDigits", AutoGenerateField = true)]
    [Editable(true)]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public Int32 NoOfDigits {
      get { return PropertyMetadata.NoOfDigits.GetValue(this); }
      set { PropertyMetadata.NoOfDigits.SetValue(this, value); }
    }

    /// <summary>
    /// The number written into the generated ID; Validate rejects negative values and values with
    /// more digits than NoOfDigits.
    /// </summary>
    [RequiredValueVerifier(ErrorMessageResourceName = "ReqIdConfig_NextNo")]
    [Display(Name = "NextNo", AutoGenerateField = true)]
    [Editable(true)]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public Int32 NextNo {
      get { return PropertyMetadata.NextNo.GetValue(this); }
      set { PropertyMetadata.NextNo.SetValue(this, value); }
    }

    /// <summary>
    /// Placeholder text, at most 10 characters, that GenerateNextId replaces with the training type
    /// name.
    /// </summary>
    [StringLengthVerifier(IsRequired = false, MaxValue = 10,  ErrorMessageResourceName = "ReqIdConfig_ReqTypeMergeField")]
    [Display(Name = "ReqTypeMergeField", AutoGenerateField = true)]
    [Editable(true)]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public String ReqTypeMergeField {
      get { return PropertyMetadata.ReqTypeMergeField.GetValue(this); }
      set { PropertyMetadata.ReqTypeMergeField.SetValue(this, value); }
    }

    [RequiredValueVerifier(ErrorMessageResourceName = "ReqIdConfig_RowVersion")]
    [Display(Name = "RowVersion", AutoGenerateField = true)]
    [ConcurrencyStrategy(IdeaBlade.EntityModel.ConcurrencyStrategy.AutoIncrement)]
    [Editable(true)]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public Int32 RowVersion {
      get { return PropertyMetadata.RowVersion.GetValue(this); }
      set { PropertyMetadata.RowVersion.SetValue(this, value); }
    }

    /// <summary>
    /// Stored as an int and cast to EntityStatus by GetEntityStatus.
    /// </summary>
    [RequiredValueVerifier(ErrorMessageResourceName = "ReqIdConfig_Status")]
    [Display(Name = "Status", AutoGenerateField = true)]
    [Editable(true)]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public Int32 Status {
      get { return PropertyMetadata.Status.GetValue(this); }
      set { PropertyMetadata.Status.SetValue(this, value); }
    }

        /// <summary>
        /// Throws when no manager is given. DataSourceOnly makes the query read the data source
        /// rather than cached entities, so it sees the current stored values. It returns null when
        /// the default row does not exist.
        /// </summary>
        public static ReqIdConfig GetReqIdConfig(EntityManager em) {
            if (em == null) {
                throw new ArgumentNullException(ErrorMessages.PE_ExpectedEntityManager);
            }
            return em.GetQuery<ReqIdConfig>()
                     .With(QueryStrategy.DataSourceOnly)
                     .Where(ric => ric.InternalId == GUIDsSetupForDefaultValues.ReqIdConfigGuid)
                     .FirstOrDefault();
        }

        public static string GenerateNextId(EntityManager em, ReqIdConfig configId, bool mergeTrainingType = true, string trainingTypeName = "") {
            // Falls back to the stored default configuration when the caller passes a null entity.
            ReqIdConfig reqIdConfig = IsNullEntity(configId) ? GetReqIdConfig(em) : configId;
            // Validating first makes bad settings throw a ValidationException instead of producing
            // a malformed ID.
            reqIdConfig.Validate();

            // When merging, every occurrence of ReqTypeMergeField in the prefix is replaced by
            // trainingTypeName. With the default empty name the placeholder is simply removed.
            // An empty or null ReqTypeMergeField skips the replace, because String.Replace throws
            // on a null or empty search value. An empty or null prefix skips the replace entirely.
            String idPrefix = string.IsNullOrEmpty(reqIdConfig.IdPrefix) ? string.Empty : mergeTrainingType && !string.IsNullOrEmpty(reqIdConfig.ReqTypeMergeField) ? reqIdConfig.IdPrefix.Replace(reqIdConfig.ReqTypeMergeField, trainingTypeName) : reqIdConfig.IdPrefix;
            // The suffix follows the same merge rule as the prefix, with the same handling of an
            // empty ReqTypeMergeField.
            String idSuffix = string.IsNullOrEmpty(reqIdConfig.IdSuffix) ? string.Empty : mergeTrainingType && !string.IsNullOrEmpty(reqIdConfig.ReqTypeMergeField) ? reqIdConfig.IdSuffix.Replace(reqIdConfig.ReqTypeMergeField, trainingTypeName) : reqIdConfig.IdSuffix;
            // The numeric part starts as the plain decimal text of NextNo.
            String nextNoPrefix = reqIdConfig.NextNo.ToString();

            // Adds one leading zero for each digit that NextNo is short of NoOfDigits. For
            // example, NextNo 42 with NoOfDigits 5 gives 5 - 2 = 3 zeros, so the result is
            // "00042". When the length already equals NoOfDigits, the loop does not run.
            for (var i = reqIdConfig.NoOfDigits - nextNoPrefix.Length; i > 0;i-- ) {
                nextNoPrefix = "0" + nextNoPrefix;
            }

            // For example, prefix "REQ-", suffix "/A" and the padded number "00042" give
            // "REQ-00042/A". An empty prefix or suffix just drops out.
            return string.Format("{0}{1}{2}", idPrefix, nextNoPrefix, idSuffix);
        }

        /// <summary>
        /// Runs the checks in order and stops at the first one that throws. The compound check
        /// comes last, so it only sees a non-negative NextNo and a positive NoOfDigits.
        /// </summary>
        public void Validate() {
            ValidateNextNo();
            ValidateNoOfDigits();
            ValidateCompound();
        }

        public void ValidateNoOfDigits() {
            if (NoOfDigits <= 0) {
                throw new ValidationException(String.Format(ErrorMessages.SE_DigitsMustBeGreaterThanZero, NoOfDigits));
            }
        }

        public void ValidateNextNo() {
            if(NextNo < 0) {
                throw new ValidationException(ErrorMessages.SE_NextNumberMustBeNoLessThanZero);
            }
        }

        /// <summary>
        /// Rejects settings where NextNo cannot fit in the configured width. For example, NextNo
        /// 12345 with NoOfDigits 4 has length 5, which is greater than 4, so it throws. Without
        /// this check GenerateNextId would emit the wider number unpadded.
        /// </summary>
        private void ValidateCompound() {
            if (NextNo.ToString().Length > NoOfDigits) {
                throw new ValidationException(String.Format(ErrorMessages.SE_InvalidSettingsDigits0ShorterThanNumber1, NoOfDigits, NextNo));
            }
        }

        /// <summary>
        /// Configuration rows cannot be deleted; any delete attempt throws.
        /// </summary>
        protected override void Delete() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Converts the stored int directly to the enum with no range check.
        /// </summary>
        public override BaseEntity.EntityStatus GetEntityStatus() {
            return (EntityStatus)Status;
        }

        /// <summary>
        /// Only a modified row whose status is not Deleted is audited, as a data edit in the
        /// ReqIdConfiguration category. Adding a row, deleting it, or setting its status to Deleted
        /// all throw. Other entity states, such as unchanged, log nothing.
        /// </summary>
        protected override void OnLogAction(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp) {
            var entityState = EntityAspect.EntityState;

            switch (entityState) {
                case EntityState.Added:
                    throw new NotSupportedException();
                case EntityState.Modified:
                    if (GetEntityStatus() == EntityStatus.Deleted) {
                        throw new NotSupportedException();
                    }
                    OnLogDataEdited(em, user, dateTimeStamp, AuditActionCategoryID.ReqIdConfiguration);
                    break;
                case EntityState.Deleted:
                    throw new NotSupportedException();
            }
        }

}
}
