/*
 * Defines the BaseType entity, whose typed properties keep no fields of their own and read and
 * write through static descriptors in the nested PropertyMetadata class. CreateInternal builds an
 * instance with a new Guid key, the given name and Active status, then adds it to the
 * EntityManager. GetCodes reads every BaseType row from the data source and keeps those of the
 * requested subtype that are not marked Deleted; GetCodesForUI narrows that list further through
 * the overridable HideFromUI hook. Delete is a soft delete that refuses while related child rows
 * exist. The AfterGet interceptors cut the Address, EmailAddress and TelephoneNumber lists down to
 * active children, so only active children of those three kinds block deletion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using IdeaBlade.EntityModel;
using IdeaBlade.Core;
using IdeaBlade.Validation;
using DomainModel;
using DordaDor.SkillCon;
namespace DomainModel {
    /// <summary>
    /// Class definition.
    /// Contains the entity definition and property metadata.
    /// </summary>
    [IdeaBlade.EntityModel.DefaultEntitySetName("DataModelSkillConContext.BaseTypes")]
    [DataSourceKeyName("DataModelSkillConContext")]
    [DataContract(IsReference = true)]
    public class BaseType : BaseEntity {

        #region Property Names

        /// <summary>
        /// Holds one static descriptor per entity property; every getter and setter below calls
        /// GetValue or SetValue on these, so the entity keeps no backing fields of its own.
        /// </summary>
        public class PropertyMetadata {
            /// <summary>
            /// Scalar column descriptors, typed by entity and value type; CreatedOn and
            /// LastModifiedOn are the only nullable value types.
            /// </summary>
            public static readonly DataEntityProperty<BaseType, Guid> InternalId;
            public static readonly DataEntityProperty<BaseType, Int32> RowVersion;
            public static readonly DataEntityProperty<BaseType, Int32> Status;
            public static readonly DataEntityProperty<BaseType, String> Name;
            public static readonly DataEntityProperty<BaseType, String> CreatedBy;
            public static readonly DataEntityProperty<BaseType, DateTime?> CreatedOn;
            public static readonly DataEntityProperty<BaseType, String> LastModifiedBy;
            public static readonly DataEntityProperty<BaseType, DateTime?> LastModifiedOn;
            public static readonly DataEntityProperty<BaseType, String> CreatedByEmployee;
            public static readonly DataEntityProperty<BaseType, String> LastModifiedByEmployee;

            /// <summary>
            /// Child-collection descriptors, one per foreign-key association from the child table
            /// back to BaseType.
            /// </summary>
            public static readonly NavigationListEntityProperty<BaseType, Address> Address;
            public static readonly NavigationListEntityProperty<BaseType, EmailAddress> EmailAddress;
            public static readonly NavigationListEntityProperty<BaseType, RelTrainingVersionResourceLink> RelTrainingVersionResourceLink;
            public static readonly NavigationListEntityProperty<BaseType, TelephoneNumber> TelephoneNumber;

            /// <summary>
            /// Runs once, before the first use of any descriptor. The name strings here repeat the
            /// constants in EntityPropertyNames and the property names, so a rename has to touch
            /// all three places.
            /// </summary>
            static PropertyMetadata() {
                // InternalId is the only descriptor whose second boolean argument is true; every
                // other data property passes false there.
                InternalId = new DataEntityProperty<BaseType, Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
                // RowVersion is the only property given ConcurrencyStrategy.AutoIncrement,
                // matching the attribute on the RowVersion property.
                RowVersion = new DataEntityProperty<BaseType, Int32>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
                Status = new DataEntityProperty<BaseType, Int32>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
                Name = new DataEntityProperty<BaseType, String>("Name", false, false, ConcurrencyStrategy.None, false, null, true);
                // The six audit descriptors from here down pass true as the first argument, where
                // the four above pass false.
                CreatedBy = new DataEntityProperty<BaseType, String>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
                CreatedOn = new DataEntityProperty<BaseType, DateTime?>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
                LastModifiedBy = new DataEntityProperty<BaseType, String>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
                LastModifiedOn = new DataEntityProperty<BaseType, DateTime?>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
                CreatedByEmployee = new DataEntityProperty<BaseType, String>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
                LastModifiedByEmployee = new DataEntityProperty<BaseType, String>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);

                // Each navigation descriptor names its association by a string such as
                // "FK_Address_BaseType"; these strings have to match the association names in the
                // model.
                Address = new NavigationListEntityProperty<BaseType, Address>("Address", true, "FK_Address_BaseType", QueryDirection.ToRole2, false, true);
                EmailAddress = new NavigationListEntityProperty<BaseType, EmailAddress>("EmailAddress", true, "FK_EmailAddress_BaseType", QueryDirection.ToRole2, false, true);
                RelTrainingVersionResourceLink = new NavigationListEntityProperty<BaseType, RelTrainingVersionResourceLink>("RelTrainingVersionResourceLink", true, "FK_RelTrainingVersionResourceLink_BaseType", QueryDirection.ToRole2, false, true);
                TelephoneNumber = new NavigationListEntityProperty<BaseType, TelephoneNumber>("TelephoneNumber", true, "FK_TelephoneNumber_BaseType", QueryDirection.ToRole2, false, true);
            }
        }

        /// <summary>
        /// Hides the base EntityPropertyNames with 'new' and inherits its constants, so callers can
        /// use both the base names and these property names as compile-time strings.
        /// </summary>
        public new class EntityPropertyNames : Entity.EntityPropertyNames {
            public const String InternalId = "InternalId";
            public const String RowVersion = "RowVersion";
            public const String Status = "Status";
            public const String Name = "Name";
            public const String CreatedBy = "CreatedBy";
            public const String CreatedOn = "CreatedOn";
            public const String LastModifiedBy = "LastModifiedBy";
            public const String LastModifiedOn = "LastModifiedOn";
            public const String CreatedByEmployee = "CreatedByEmployee";
            public const String LastModifiedByEmployee = "LastModifiedByEmployee";

            public const String Address = "Address";
            public const String EmailAddress = "EmailAddress";
            public const String RelTrainingVersionResourceLink = "RelTrainingVersionResourceLink";
            public const String TelephoneNumber = "TelephoneNumber";
        }

        /// <summary>
        /// Turns a lambda over BaseType, such as bt =&gt; bt.Name, into a property path string
        /// through PropertyPath.For; this gives a rename-safe alternative to the literal constants
        /// above.
        /// </summary>
        public static String PathFor(Expression<Func<BaseType,object>> expr) {
            return PropertyPath.For(expr);
        }

        #endregion

        #region Data Properties

        /// <summary>
        /// Gets/sets the value of the 'internalId' property.
        /// </summary>
        [Key]
        [RequiredValueVerifier(ErrorMessageResourceName = "BaseType_InternalId")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "InternalId", AutoGenerateField = true)]
        public System.Guid InternalId
 {
            get {
                // Reads through the descriptor; the entity has no field holding the key.
                return BaseType.PropertyMetadata.InternalId.GetValue(this);
            }
            set {
                // New entities get this key from Guid.NewGuid in CreateInternal. Setting it by
                // hand on an attached entity changes its identity.
                BaseType.PropertyMetadata.InternalId.SetValue(this, value);
            }
        }

        /// <summary>
        /// Gets/sets the value of the 'rowVersion' property.
        /// </summary>
        [DataMember]
        [Display(Name = "RowVersion", AutoGenerateField = true)]
        [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "BaseType_RowVersion")]
        public System.Int32 RowVersion
 {
            get {
                // The RowVersion value is managed by the AutoIncrement concurrency strategy
                // declared on the property.
                return BaseType.PropertyMetadata.RowVersion.GetValue(this);
            }
            set {
                BaseType.PropertyMetadata.RowVersion.SetValue(this, value);
            }
        }


        /// <summary>
        /// Gets/sets the value of the 'status' property.
        /// </summary>
        [RequiredValueVerifier(ErrorMessageResourceName = "BaseType_Status")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "Status", AutoGenerateField = true)]
        public System.Int32 Status
 {
            get {
                // Holds an EntityStatus value stored as Int32. CreateInternal writes Active,
                // Delete writes Deleted, and GetEntityStatus casts it back.
                return BaseType.PropertyMetadata.Status.GetValue(this);
            }
            set {
                BaseType.PropertyMetadata.Status.SetValue(this, value);
            }
        }


        /// <summary>
        /// Gets/sets the value of the 'name' property.
        /// </summary>
        [StringLengthVerifier(MaxValue = 50, IsRequired = true, ErrorMessageResourceName = "BaseType_Name")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "Name", AutoGenerateField = true)]
        public System.String Name
 {
            get {
                // Limited to 50 characters and required by the StringLengthVerifier; ToString
                // shows this value after the type name.
                return BaseType.PropertyMetadata.Name.GetValue(this);
            }
            set {
                BaseType.PropertyMetadata.Name.SetValue(this, value);
            }
        }


        /// <summary>
        /// Gets/sets the value of the 'createdBy' property.
        /// </summary>
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "BaseType_CreatedBy")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "CreatedBy", AutoGenerateField = true)]
        public System.String CreatedBy
 {
            get {
                // The audit strings CreatedBy, LastModifiedBy, CreatedByEmployee and
                // LastModifiedByEmployee are optional and capped at 150 characters by their
                // verifiers.
                return BaseType.PropertyMetadata.CreatedBy.GetValue(this);
            }
            set {
                BaseType.PropertyMetadata.CreatedBy.SetValue(this, value);
            }
        }


        /// <summary>
        /// Gets/sets the value of the 'createdOn' property.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "CreatedOn", AutoGenerateField = true)]
        public System.Nullable<System.DateTime> CreatedOn
 {
            get {
                // Nullable and without a verifier, so an entity may have no creation time; the
                // same holds for LastModifiedOn.
                return BaseType.PropertyMetadata.CreatedOn.GetValue(this);
            }
            set {
                BaseType.PropertyMetadata.CreatedOn.SetValue(this, value);
            }
        }


        /// <summary>
        /// Gets/sets the value of the 'lastModifiedBy' property.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "LastModifiedBy", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "BaseType_LastModifiedBy")]
        public System.String LastModifiedBy
 {
            get {
                return BaseType.PropertyMetadata.LastModifiedBy.GetValue(this);
            }
            set {
                BaseType.PropertyMetadata.LastModifiedBy.SetValue(this, value);
            }
        }


        /// <summary>
        /// Gets/sets the value of the 'lastModifiedOn' property.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "LastModifiedOn", AutoGenerateField = true)]
        public System.Nullable<System.DateTime> LastModifiedOn
 {
            get {
                return BaseType.PropertyMetadata.LastModifiedOn.GetValue(this);
            }
            set {
                BaseType.PropertyMetadata.LastModifiedOn.SetValue(this, value);
            }
        }


        /// <summary>
        /// Gets/sets the value of the 'createdByEmployee' property.
        /// </summary>
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "BaseType_CreatedByEmployee")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "CreatedByEmployee", AutoGenerateField = true)]
        public System.String CreatedByEmployee
 {
            get {
                return BaseType.PropertyMetadata.CreatedByEmployee.GetValue(this);
            }
            set {
                BaseType.PropertyMetadata.CreatedByEmployee.SetValue(this, value);
            }
        }


        /// <summary>
        /// Gets/sets the value of the 'lastModifiedByEmployee' property.
        /// </summary>
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "BaseType_LastModifiedByEmployee")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "LastModifiedByEmployee", AutoGenerateField = true)]
        public System.String LastModifiedByEmployee
 {
            get {
                return BaseType.PropertyMetadata.LastModifiedByEmployee.GetValue(this);
            }
            set {
                BaseType.PropertyMetadata.LastModifiedByEmployee.SetValue(this, value);
            }
        }


        /// <summary>
        /// Gets the Address entities related to this BaseType.
        /// </summary>
        [DataMember]
        [Display(Name = "Address", AutoGenerateField = false)]
        [Bindable(false)]
        public RelatedEntityList<Address> Address
 {
            get {
                // The value returned here has passed through AfterGetAddress, so callers and
                // Delete see only active addresses.
                return BaseType.PropertyMetadata.Address.GetValue(this);
            }
        }

        /// <summary>
        /// Gets the EmailAddress entities related to this BaseType.
        /// </summary>
        [DataMember]
        [Display(Name = "EmailAddress", AutoGenerateField = false)]
        [Bindable(false)]
        public RelatedEntityList<EmailAddress> EmailAddress
 {
            get {
                // Filtered by AfterGetEmailAddress, so inactive email addresses never appear here.
                return BaseType.PropertyMetadata.EmailAddress.GetValue(this);
            }
        }

        /// <summary>
        /// Gets the RelTrainingVersionResourceLink entities related to this BaseType.
        /// </summary>
        [DataMember]
        [Display(Name = "RelTrainingVersionResourceLink", AutoGenerateField = false)]
        [Bindable(false)]
        public RelatedEntityList<RelTrainingVersionResourceLink> RelTrainingVersionResourceLink
 {
            get {
                // No AfterGet interceptor exists for this list, so it returns every linked row,
                // whatever its status.
                return BaseType.PropertyMetadata.RelTrainingVersionResourceLink.GetValue(this);
            }
        }

        /// <summary>
        /// Gets the TelephoneNumber entities related to this BaseType.
        /// </summary>
        [DataMember]
        [Display(Name = "TelephoneNumber", AutoGenerateField = false)]
        [Bindable(false)]
        public RelatedEntityList<TelephoneNumber> TelephoneNumber
 {
            get {
                // Filtered by AfterGetTelephoneNumber to active numbers only.
                return BaseType.PropertyMetadata.TelephoneNumber.GetValue(this);
            }
        }

        #endregion

        /// <summary>
        /// Create a BaseType entity.
        /// </summary>
        /// <param name="manager">The <see cref="EntityManager"/> in which this entity should be added.</param>
        public new static T Create<T>(EntityManager manager, string name) where T : BaseType {
            // Forwards to CreateInternal, so a null manager yields null instead of an exception.
            return CreateInternal<T>(manager, name);
        }

        /// <summary>
        /// Create a BaseType entity.
        /// </summary>
        /// <param name="manager">The <see cref="EntityManager"/> in which this entity should be added.</param>
        protected static new T CreateInternal<T>(EntityManager manager, string name) where T : BaseType {
            // Stays null when no manager is given; callers must check the result.
            T entity = null;

            if (manager != null) {
                // The fields are filled in before AddToManager below, so the entity joins the
                // manager with its key, name and Active status already set.
                entity = manager.CreateEntity<T>();
                // A fresh Guid per call, so two creates with the same name still give two distinct
                // entities.
                entity.InternalId = Guid.NewGuid();
                entity.Name = name;
                // Every created entity starts Active; GetCodes includes it straight away.
                entity.Status = (Int32)EntityStatus.Active;
                // Only this step adds the entity to the manager, after the fields are set.
                entity.EntityAspect.AddToManager();
            }

            return entity;
        }

        #region Custom Logic

        public override BaseEntity.EntityStatus GetEntityStatus() {
            // A plain cast of the stored Int32. A number with no named EntityStatus member still
            // converts without error and is returned as is.
            BaseEntity.EntityStatus enumStatus = (BaseEntity.EntityStatus)this.Status;
            return enumStatus;
        }

        public override string ToString() {
            // Uses the runtime type name, so a BaseType named "Home" gives "BaseType: Home" and a
            // subclass shows its own type name.
            string retVal = String.Format("{0}: {1}", this.GetType().Name, this.Name);
            return retVal;
        }

        /// <summary>
        /// Returns a strongly-typed collection of BaseTypes read from the data source which are not deleted.
        /// </summary>
        /// <typeparam name="T">The type of collection to being returned.  All entities in the collection will be of this type.</typeparam>
        /// <param name="em">The current EntityManager</param>
        /// <returns></returns>
        public static IList<T> GetCodes<T>(EntityManager em) where T : BaseType {
            // Starts empty, and stays empty when em is null or the query throws
            // ArgumentNullException.
            IList<T> retVal = new List<T>();
            if (em != null) {
                try {
                    // DataSourceOnly sends the query to the data source rather than answering from
                    // the cache. All BaseType rows are loaded, and the filtering by subtype
                    // happens in memory below.
                    IList<BaseType> nonRefreshedBaseTypes = em.GetQuery<BaseType>().With(QueryStrategy.DataSourceOnly).ToList();
                    T c;
                    // For example, with rows of subtypes A and B and T = A, only the A rows come
                    // through. Any A with status Deleted is dropped, while A rows with any other
                    // status, not only Active, are kept.
                    foreach (BaseType bt in nonRefreshedBaseTypes) {
                        //only include the item if it is not deleted and of the specified type
                        if (bt is T && bt.GetEntityStatus() != EntityStatus.Deleted) {
                            c = bt as T;
                            if (c != null) {
                                retVal.Add(c);
                            }
                        }
                    }
                }
                catch (ArgumentNullException) {
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns a strongly-typed collection of <see cref="BaseType"/> entities that may be displayed in the User Interface, where Status = Active.
        /// </summary>
        public static IList<T> GetCodesForUI<T>(EntityManager em) where T : BaseType {
            // Starts from the non-deleted list of subtype T; this method adds no status test of
            // its own.
            IList<T> allCodes = GetCodes<T>(em);
            List<T> uiOnlyCodes = new List<T>();
            foreach (T code in allCodes) {
                // HideFromUI returns false in this class, so unless a subclass overrides it, the
                // result holds the same items as GetCodes.
                if (!code.HideFromUI()) {
                    uiOnlyCodes.Add(code);
                }
            }
            return uiOnlyCodes;
        }

        /// <summary>
        /// Defines deletion behavior for this class.
        /// </summary>
        protected override void Delete() {
            //check to see if the object is referenced by any Address, 
            if (this.Address != null && this.Address.FirstOrDefault() != null) {
                // The checks run in order Address, EmailAddress, TelephoneNumber,
                // RelTrainingVersionResourceLink, and the first match throws and leaves Status
                // unchanged. Because the Address getter is filtered, only active addresses block
                // the delete here.
                throw new DordaDor.SkillCon.ValidationException(Resources.ErrorMessages.SE_AddressTypeIsUsedCannotDelete);
            }
            //check to see if the object is referenced by any EmailAddress, 
            if (this.EmailAddress != null && this.EmailAddress.FirstOrDefault() != null) {
                // Only active email addresses count here, since the getter goes through
                // AfterGetEmailAddress.
                throw new DordaDor.SkillCon.ValidationException(Resources.ErrorMessages.SE_EmailAddressTypeIsUsedCannotDelete);
            }
            //check to see if the object is referenced by any TelephoneNumber, 
            if (this.TelephoneNumber != null && this.TelephoneNumber.FirstOrDefault() != null) {
                // Only active telephone numbers count, through AfterGetTelephoneNumber.
                throw new DordaDor.SkillCon.ValidationException(Resources.ErrorMessages.SE_PhoneNumberTypeIsUsedCannotDelete);
            }
            //check to see if the object is referenced by any RelTrainingVersionResourceLink, 
            if (this.RelTrainingVersionResourceLink != null && this.RelTrainingVersionResourceLink.FirstOrDefault() != null) {
                // This list is unfiltered, so any linked row blocks deletion, even one that is not
                // active. When none of the four checks throws, Status becomes Deleted: the row
                // remains, and GetCodes leaves it out from then on.
                throw new DordaDor.SkillCon.ValidationException(Resources.ErrorMessages.SE_ResourceLinkTypeIsUsedCannotDelete);
            }

            //if the object is not referenced by anything, mark it as deleted
            Status = (Int32)EntityStatus.Deleted;
        }

        /// <summary>
        /// Hook for subclasses to keep an item out of GetCodesForUI while it still appears in
        /// GetCodes.
        /// </summary>
        protected virtual bool HideFromUI() {
            return false;
        }

        #region Interceptors

        /// <summary>
        /// Runs after every read of the Address property and swaps the list the caller receives.
        /// </summary>
        [AfterGet("Address")]
        public void AfterGetAddress(NavigationEntityPropertyGetInterceptorArgs<BaseType, RelatedEntityList<Address>> args) {
            if (args != null && args.Value != null) {
                // BaseEntity.IsActive decides which children stay; for example, three addresses
                // with one inactive give a list of two.
                List<Address> activeChildren = args.Value.Where(BaseEntity.IsActive).ToList();
                //we need to create a new RelatedEntityList which has the same list reference (FK)
                ListEntityReference<Address> listReference = args.Value.ListReference;
                // The new list reuses the original ListReference so that it keeps the same
                // foreign-key link back to this BaseType.
                RelatedEntityList<Address> activeRelatedChildren = new RelatedEntityList<Address>(activeChildren, listReference);
                // Replacing args.Value is what the caller of the Address getter receives; the
                // filtered list is built anew on each read.
                args.Value = activeRelatedChildren;
            }
        }

        /// <summary>
        /// Same filtering as AfterGetAddress, applied to email addresses.
        /// </summary>
        [AfterGet("EmailAddress")]
        public void AfterGetEmailAddress(NavigationEntityPropertyGetInterceptorArgs<BaseType, RelatedEntityList<EmailAddress>> args) {
            if (args != null && args.Value != null) {
                List<EmailAddress> activeChildren = args.Value.Where(BaseEntity.IsActive).ToList();
                //we need to create a new RelatedEntityList which has the same list reference (FK)
                ListEntityReference<EmailAddress> listReference = args.Value.ListReference;
                RelatedEntityList<EmailAddress> activeRelatedChildren = new RelatedEntityList<EmailAddress>(activeChildren, listReference);
                args.Value = activeRelatedChildren;
            }
        }

        /// <summary>
        /// Same filtering as AfterGetAddress, applied to telephone numbers.
        /// </summary>
        [AfterGet("TelephoneNumber")]
        public void AfterGetTelephoneNumber(NavigationEntityPropertyGetInterceptorArgs<BaseType, RelatedEntityList<TelephoneNumber>> args) {
            if (args != null && args.Value != null) {
                List<TelephoneNumber> activeChildren = args.Value.Where(BaseEntity.IsActive).ToList();
                //we need to create a new RelatedEntityList which has the same list reference (FK)
                ListEntityReference<TelephoneNumber> listReference = args.Value.ListReference;
                RelatedEntityList<TelephoneNumber> activeRelatedChildren = new RelatedEntityList<TelephoneNumber>(activeChildren, listReference);
                args.Value = activeRelatedChildren;
            }
        }

        #endregion

        #endregion
    }
}
