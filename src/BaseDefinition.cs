namespace DomainModel {
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using IdeaBlade.Core;
    using IdeaBlade.EntityModel;
    using IdeaBlade.Validation;
    
    /// <summary>
    /// General purpose class for all of the Lookup entity types.
    /// </summary>
    [IdeaBlade.EntityModel.DataSourceKeyName("DataModelSkillConContext")]
    [IdeaBlade.EntityModel.DefaultEntitySetName("DataModelSkillConContext.BaseDefinitions")]
    [DataContract(IsReference=true)]
    public class BaseDefinition : BaseEntity {
        /// <summary>
        /// Builds a property path string from a lambda, so code that refers to a property path
        /// keeps compiling correctly when properties are renamed.
        /// </summary>
        public static string PathFor(System.Linq.Expressions.Expression<Func<BaseDefinition, object>> expr) {
            return PropertyPath.For<BaseDefinition>(expr);
        }
        public class EntityPropertyNames : Entity.EntityPropertyNames {
            public const string InternalId = "InternalId";
            public const string Sequence = "Sequence";
            public const string Name = "Name";
            public const string SystemUseOnly = "SystemUseOnly";
            public const string RowVersion = "RowVersion";
            public const string Status = "Status";
            public const string CreatedBy = "CreatedBy";
            public const string CreatedOn = "CreatedOn";
            public const string LastModifiedBy = "LastModifiedBy";
            public const string LastModifiedOn = "LastModifiedOn";
            public const string CreatedByEmployee = "CreatedByEmployee";
            public const string LastModifiedByEmployee = "LastModifiedByEmployee";
            public const string PersonSalutations = "PersonSalutations";
            public const string PersonTitles = "PersonTitles";
        }
        
        public class PropertyMetadata	{
            public static readonly DataEntityProperty<BaseDefinition, Guid> InternalId = new DataEntityProperty<BaseDefinition, Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<BaseDefinition, int> Sequence = new DataEntityProperty<BaseDefinition, int>("Sequence", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<BaseDefinition, string> Name = new DataEntityProperty<BaseDefinition, string>("Name", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<BaseDefinition, bool> SystemUseOnly = new DataEntityProperty<BaseDefinition, bool>("SystemUseOnly", false, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// Opaque concurrency on RowVersion means a save is checked against the RowVersion
            /// value the entity was loaded with.
            /// </summary>
            public static readonly DataEntityProperty<BaseDefinition, int> RowVersion = new DataEntityProperty<BaseDefinition, int>("RowVersion", false, false, ConcurrencyStrategy.Opaque, false, null, true);
            public static readonly DataEntityProperty<BaseDefinition, int> Status = new DataEntityProperty<BaseDefinition, int>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<BaseDefinition, string> CreatedBy = new DataEntityProperty<BaseDefinition, string>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<BaseDefinition, Nullable<DateTime>> CreatedOn = new DataEntityProperty<BaseDefinition, Nullable<DateTime>>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<BaseDefinition, string> LastModifiedBy = new DataEntityProperty<BaseDefinition, string>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<BaseDefinition, Nullable<DateTime>> LastModifiedOn = new DataEntityProperty<BaseDefinition, Nullable<DateTime>>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<BaseDefinition, string> CreatedByEmployee = new DataEntityProperty<BaseDefinition, string>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<BaseDefinition, string> LastModifiedByEmployee = new DataEntityProperty<BaseDefinition, string>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// Entries used as salutations are reached through the FK_Person_Salutation foreign key
            /// on Person; PersonTitles uses FK_Person_Title.
            /// </summary>
            public static readonly NavigationListEntityProperty<BaseDefinition, Person> PersonSalutations = new NavigationListEntityProperty<BaseDefinition, Person>("PersonSalutations", true, "FK_Person_Salutation", QueryDirection.Forward, false, true);
            public static readonly NavigationListEntityProperty<BaseDefinition, Person> PersonTitles = new NavigationListEntityProperty<BaseDefinition, Person>("PersonTitles", true, "FK_Person_Title", QueryDirection.Forward, false, true);
        }
        
        /// <summary>
        /// Unique identifier of this lookup item.
        /// </summary>
        [Key, DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name="InternalId", AutoGenerateField=true), RequiredValueVerifier(ErrorMessageResourceName="BaseDefinition_InternalId")]
        public System.Guid InternalId {
            get {
                return PropertyMetadata.InternalId.GetValue(this);
            }
            set {
                PropertyMetadata.InternalId.SetValue(this, value);
            }
        }
        
        /// <summary>
        /// A numeric representation of the general sequence of listings.
        /// </summary>
        [DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name="Sequence", AutoGenerateField=true), RequiredValueVerifier(ErrorMessageResourceName="BaseDefinition_Sequence")]
        public int Sequence {
            get {
                return PropertyMetadata.Sequence.GetValue(this);
            }
            set {
                PropertyMetadata.Sequence.SetValue(this, value);
            }
        }
        
        /// <summary>
        /// The name of the description of the lookup type.
        /// </summary>
        [DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name="Name", AutoGenerateField=true), StringLengthVerifier(MaxValue=50, IsRequired=true, ErrorMessageResourceName="BaseDefinition_Name")]
        public string Name {
            get {
                return PropertyMetadata.Name.GetValue(this);
            }
            set {
                PropertyMetadata.Name.SetValue(this, value);
            }
        }
        
        /// <summary>
        /// An indicator that this Lookup value is used by the system and not by a end user. Editable pieces
        /// of the producet should not allow changes to old references for example. To hold uniqueness the 
        /// system may also use these references for certain operations.
        /// </summary>
        [DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name="SystemUseOnly", AutoGenerateField=true), RequiredValueVerifier(ErrorMessageResourceName="BaseDefinition_SystemUseOnly")]
        public bool SystemUseOnly {
            get {
                return PropertyMetadata.SystemUseOnly.GetValue(this);
            }
            set {
                PropertyMetadata.SystemUseOnly.SetValue(this, value);
            }
        }
        
        /// <summary>
        /// Identifier for concurrency.
        /// </summary>
        [DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name="RowVersion", AutoGenerateField=true), RequiredValueVerifier(ErrorMessageResourceName="BaseDefinition_RowVersion"), ConcurrencyStrategy(ConcurrencyStrategy.Opaque)]
        public int RowVersion {
            get {
                return PropertyMetadata.RowVersion.GetValue(this);
            }
            set {
                PropertyMetadata.RowVersion.SetValue(this, value);
            }
        }
        
        /// <summary>
        /// Status for this lookup item.
        /// </summary>
        [DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name="Status", AutoGenerateField=true), RequiredValueVerifier(ErrorMessageResourceName="BaseDefinition_Status")]
        public int Status {
            get {
                return PropertyMetadata.Status.GetValue(this);
            }
            set {
                PropertyMetadata.Status.SetValue(this, value);
            }
        }
        
        /// <summary>
        /// Indicator of who created this record.
        /// </summary>
        [DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name="CreatedBy", AutoGenerateField=true), StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="BaseDefinition_CreatedBy")]
        public string CreatedBy {
            get {
                return PropertyMetadata.CreatedBy.GetValue(this);
            }
            set {
                PropertyMetadata.CreatedBy.SetValue(this, value);
            }
        }
        
        /// <summary>
        /// Date and time this record was created.
        /// </summary>
        [DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name="CreatedOn", AutoGenerateField=true)]
        public Nullable<System.DateTime> CreatedOn {
            get {
                return PropertyMetadata.CreatedOn.GetValue(this);
            }
            set {
                PropertyMetadata.CreatedOn.SetValue(this, value);
            }
        }
        
        /// <summary>
        /// Indicator of who last modified this record.
        /// </summary>
        [DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name="LastModifiedBy", AutoGenerateField=true), StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="BaseDefinition_LastModifiedBy")]
        public string LastModifiedBy {
            get {
                return PropertyMetadata.LastModifiedBy.GetValue(this);
            }
            set {
                PropertyMetadata.LastModifiedBy.SetValue(this, value);
            }
        }
        
        /// <summary>
        /// Last date and time this record was modified.
        /// </summary>
        [DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name="LastModifiedOn", AutoGenerateField=true)]
        public Nullable<System.DateTime> LastModifiedOn {
            get {
                return PropertyMetadata.LastModifiedOn.GetValue(this);
            }
            set {
                PropertyMetadata.LastModifiedOn.SetValue(this, value);
            }
        }
        
        /// <summary>
        /// Indicator of of this user creating the record.
        /// </summary>
        [DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name="CreatedByEmployee", AutoGenerateField=true), StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="BaseDefinition_CreatedByEmployee")]
        public string CreatedByEmployee {
            get {
                return PropertyMetadata.CreatedByEmployee.GetValue(this);
            }
            set {
                PropertyMetadata.CreatedByEmployee.SetValue(this, value);
            }
        }
        
        /// <summary>
        /// Indicator of of the user who modified the record last.
        /// </summary>
        [DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name="LastModifiedByEmployee", AutoGenerateField=true), StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="BaseDefinition_LastModifiedByEmployee")]
        public string LastModifiedByEmployee {
            get {
                return PropertyMetadata.LastModifiedByEmployee.GetValue(this);
            }
            set {
                PropertyMetadata.LastModifiedByEmployee.SetValue(this, value);
            }
        }
        
        /// <summary>
        /// Navigation property through association named PersonSalutations.
        /// </summary>
        [DataMember, Bindable(false), Display(Name="PersonSalutations", AutoGenerateField=false)]
        public RelatedEntityList<Person> PersonSalutations {
            get {
                return PropertyMetadata.PersonSalutations.GetValue(this);
            }
        }
        
        /// <summary>
        /// Navigation property through association named PersonTitles.
        /// </summary>
        [DataMember, Bindable(false), Display(Name="PersonTitles", AutoGenerateField=false)]
        public RelatedEntityList<Person> PersonTitles {
            get {
                return PropertyMetadata.PersonTitles.GetValue(this);
            }
        }
        
        /// <summary>
        /// Creates an entry with Sequence 0 and SystemUseOnly false; several entries made this way
        /// share Sequence 0, so their listing order is not set by Sequence.
        /// </summary>
        public static T Create<T>(EntityManager manager, string name) where T : BaseDefinition {
            return CreateInternal<T>(manager, 0, name, false);
        }
        
        public static T Create<T>(EntityManager manager, int seq, string name) where T : BaseDefinition {
            return CreateInternal<T>(manager, seq, name, false);
        }
        
        /// <summary>
        /// The flag argument becomes SystemUseOnly.
        /// </summary>
        public static T Create<T>(EntityManager manager, int seq, string name, bool flag) where T : BaseDefinition {
            return CreateInternal<T>(manager, seq, name, flag);
        }
        
        /// <summary>
        /// Shared body of the Create overloads: makes an entity of type T, gives it a fresh Guid
        /// key and Status Active, then adds it to the manager so it is tracked and saved with the
        /// next save.
        /// </summary>
        protected static T CreateInternal<T>(EntityManager manager, int seq, string name, bool systemUseOnly) where T : BaseDefinition {
            var def = manager.CreateEntity<T>();
            // The key is generated on the client rather than by the data source, so the entity has
            // a usable identity as soon as it is created.
            def.InternalId = System.Guid.NewGuid();
            def.Sequence = seq;
            def.Name = name;
            def.SystemUseOnly = systemUseOnly;
            def.Status = (int)EntityStatus.Active;
            // Without this step the new entity would not be added to the manager and would not be
            // saved.
            def.EntityAspect.AddToManager();
            return def;
        }
        
        public override BaseEntity.EntityStatus GetEntityStatus() {
            // Status is stored as a plain int and cast straight to EntityStatus with no range
            // check, so a stored value with no matching enum member still converts without error.
            EntityStatus status = (EntityStatus)this.Status;
            return status;
        }
        
        public override string ToString() {
            // For example, an entry of a subclass named Title with Name "Dr" gives "Title: Dr".
            string result = string.Format("{0}: {1}", this.GetType().Name, this.Name);
            return result;
        }
        
        /// <summary>
        /// Gets all definitions of a specific <see cref="BaseDefinition"/> type.
        /// This function SHOULD only be used if the BaseDefinition type does NOT inherit DataEntity (otherwize use typical Idea Blade mechanism for pulling in object).
        /// </summary>
        /// <typeparam name="T">The specific <see cref="BaseDefinition"/> type to retrieve.</typeparam>
        /// <param name="entMgr">The <see cref="IdeaBlade.EntityModel.EntityManager"/> to use for retrieval.</param>
        /// <returns>An <see cref="IList"/> of type T.</returns>
        /// <remarks>
        /// Will always return a valid (possibly empty) <see cref="IList"/> of type T.
        /// </remarks>
        public static IList<T> GetDefinitions<T>(EntityManager entMgr) where T : BaseDefinition {
            IList<T> list = new List<T>();

            // With a null manager no query is made and the empty list is returned.
            if (entMgr != null) {
                try {
                    // DataSourceOnly always goes to the data source rather than the manager's
                    // cache, so entries created in the cache but not yet saved are not returned,
                    // and each call is a round trip.
                    var items = entMgr.GetQuery<BaseDefinition>().With(QueryStrategy.DataSourceOnly).ToList();

                    foreach (var take in items) {
                        // The `is T` test filters the base-type query down to the requested
                        // subtype, so one query serves every lookup kind; deleted entries (Status
                        // Deleted, as set by Delete) are left out.
                        if (take is T && take.GetEntityStatus() != EntityStatus.Deleted) {
                            var cast = take as T;
                            if (cast != null) list.Add(cast);
                        }
                    }
                } catch (ArgumentNullException) {
                }
            }

            return list;
        }

        protected override void Delete() {
            // Reading PersonSalutations goes through AfterGetPersonSalutations, so only active
            // people are seen here; an entry linked only to inactive people passes this check and
            // can still be soft deleted.
            if (this.PersonSalutations != null && this.PersonSalutations.FirstOrDefault() != null) {
                throw new DordaDor.SkillCon.ValidationException(Resources.ErrorMessages.SE_SalutionIsUsedCannotDelete);
            }
            // The same rule for titles: an entry in use as a title by an active person cannot be
            // deleted, and the salutation check runs first, so an entry used both ways reports the
            // salutation message.
            if (this.PersonTitles != null && this.PersonTitles.FirstOrDefault() != null) {
                throw new DordaDor.SkillCon.ValidationException(Resources.ErrorMessages.SE_TitleIsUsedCannotDelete);
            }
            // Delete is a soft delete: the row stays and Status becomes Deleted, which
            // GetEntityStatus reads back as the deleted status that GetDefinitions skips.
            Status = (int)EntityStatus.Deleted;
        }
        
        [AfterGet("PersonSalutations")]
        public void AfterGetPersonSalutations(NavigationEntityPropertyGetInterceptorArgs<BaseDefinition, RelatedEntityList<Person>> args) {
            if (args != null && args.Value != null) {
                // The navigation list is replaced by a new list holding only active people,
                // reusing the original ListReference so the result stays tied to the same
                // association.
                var activeList = args.Value.Where(BaseEntity.IsActive<Person>).ToList();
                var listRef = args.Value.ListReference;
                var activeRelatedList = new RelatedEntityList<Person>(activeList, listRef);
                args.Value = activeRelatedList;
            }
        }
        
        [AfterGet("PersonTitles")]
        public void AfterGetPersonTitles(NavigationEntityPropertyGetInterceptorArgs<BaseDefinition, RelatedEntityList<Person>> args) {
            if (args != null && args.Value != null) {
                // As for salutations: callers of PersonTitles, Delete included, see only active
                // people.
                var activeList = args.Value.Where(BaseEntity.IsActive<Person>).ToList();
                var listRef = args.Value.ListReference;
                var activeRelatedList = new RelatedEntityList<Person>(activeList, listRef);
                args.Value = activeRelatedList;
            }
        }
    }
}
