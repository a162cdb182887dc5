/*
 * Defines the persisted system-configuration entity dwSysConfig, with eleven properties whose
 * reads and writes go through static DataEntityProperty descriptors. Those descriptors are built
 * once in PropertyMetadata from the EntityPropertyNames constants. Static helpers keep one row,
 * keyed by GUIDsSetupForDefaultValues.dwProductionDBGuid, matching the database name behind the
 * entity manager's data source. SynchronizeProductionDbName resolves that name and reads the
 * stored one through GetProductionDbName. When the two differ, ignoring case, it calls
 * SetProductionDbName, which either creates the row through Create or updates its Value and audit
 * fields; the change is saved only when commit is true.
 */
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.Design;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace DomainModel
{
    public partial class dwSysConfig
    {
        #region Properties (11) 

        /// <summary>
        /// Gets or sets the configuration id associated with this instance.
        /// </summary>
        /// <value>The configuration id.</value>
        [Display(AutoGenerateField = true, Name = "InternalId")]
        [Key]
        [RequiredValueVerifier(ErrorMessageResourceName = "dwSysConfig_InternalId")]
        [Editable(true)]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [DataMember]
        public System.Guid InternalId
        {
            // The value is kept through the shared descriptor in PropertyMetadata rather than a
            // field of this class, so every property here reads and writes the entity's own
            // managed storage.
            get { return PropertyMetadata.InternalId.GetValue(this); }
            set { PropertyMetadata.InternalId.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the name of the data configuration associated with this instance.
        /// </summary>
        /// <value>The name of the data configuration.</value>
        [Display(AutoGenerateField = true, Name = "Name")]
        [Editable(true)]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [DataMember]
        [StringLengthVerifier(MaxValue = 50, IsRequired = true, ErrorMessageResourceName = "dwSysConfig_Name")]
        public string Name
        {
            // The verifier limits Name to 50 characters and requires it; Create assigns configName
            // without checking it.
            get { return PropertyMetadata.Name.GetValue(this); }
            set { PropertyMetadata.Name.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the value associated with this instance.
        /// </summary>
        /// <value>The value.</value>
        [Display(AutoGenerateField = true, Name = "Value")]
        [Editable(true)]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [DataMember]
        [StringLengthVerifier(MaxValue = 50, IsRequired = true, ErrorMessageResourceName = "dwSysConfig_Value")]
        public string Value
        {
            // Value has the same 50-character, required rule as Name, and SetProductionDbName
            // writes the resolved database name into it unchecked.
            get { return PropertyMetadata.Value.GetValue(this); }
            set { PropertyMetadata.Value.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the data type associated with this instance.
        /// </summary>
        /// <value>The type of the data.</value>
        [Display(AutoGenerateField = true, Name = "DataType")]
        [RequiredValueVerifier(ErrorMessageResourceName = "dwSysConfig_DataType")]
        [Editable(true)]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [DataMember]
        public int DataType
        {
            // Create never assigns DataType, so a row made there keeps the int default of 0 unless
            // a caller sets it before saving.
            get { return PropertyMetadata.DataType.GetValue(this); }
            set { PropertyMetadata.DataType.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the system use only associated with this instance.
        /// </summary>
        /// <value>The system use only.</value>
        [Display(AutoGenerateField = true, Name = "SystemUseOnly")]
        [RequiredValueVerifier(ErrorMessageResourceName = "dwSysConfig_SystemUseOnly")]
        [Editable(true)]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [DataMember]
        public bool SystemUseOnly
        {
            get { return PropertyMetadata.SystemUseOnly.GetValue(this); }
            set { PropertyMetadata.SystemUseOnly.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the row version associated with this instance.
        /// </summary>
        /// <value>The row version.</value>
        [Display(AutoGenerateField = true, Name = "RowVersion")]
        [RequiredValueVerifier(ErrorMessageResourceName = "dwSysConfig_RowVersion")]
        [Editable(true)]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [DataMember]
        public int RowVersion
        {
            // RowVersion is registered below with ConcurrencyStrategy.None, like every other
            // property, so nothing in this descriptor ties it to concurrency checks.
            get { return PropertyMetadata.RowVersion.GetValue(this); }
            set { PropertyMetadata.RowVersion.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the status associated with this instance.
        /// </summary>
        /// <value>The status.</value>
        [Display(AutoGenerateField = true, Name = "Status")]
        [RequiredValueVerifier(ErrorMessageResourceName = "dwSysConfig_Status")]
        [Editable(true)]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [DataMember]
        public int Status
        {
            get { return PropertyMetadata.Status.GetValue(this); }
            set { PropertyMetadata.Status.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the created by associated with this instance.
        /// </summary>
        /// <value>The created by.</value>
        [Display(AutoGenerateField = true, Name = "CreatedBy")]
        [Editable(true)]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [DataMember]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwSysConfig_CreatedBy")]
        public string CreatedBy
        {
            // CreatedBy and LastModifiedBy allow up to 150 characters and are optional;
            // SetProductionDbName leaves LastModifiedBy untouched when no user name is given.
            get { return PropertyMetadata.CreatedBy.GetValue(this); }
            set { PropertyMetadata.CreatedBy.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the created on associated with this instance.
        /// </summary>
        /// <value>The created on.</value>
        [Display(AutoGenerateField = true, Name = "CreatedOn")]
        [Editable(true)]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [DataMember]
        public Nullable<System.DateTime> CreatedOn
        {
            // Create fills this from the local clock, DateTime.Now, not UTC.
            get { return PropertyMetadata.CreatedOn.GetValue(this); }
            set { PropertyMetadata.CreatedOn.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the last modified by associated with this instance.
        /// </summary>
        /// <value>The last modified by.</value>
        [Display(AutoGenerateField = true, Name = "LastModifiedBy")]
        [Editable(true)]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [DataMember]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwSysConfig_LastModifiedBy")]
        public string LastModifiedBy
        {
            get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
            set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the last modified on associated with this instance.
        /// </summary>
        /// <value>The last modified on.</value>
        [Display(AutoGenerateField = true, Name = "LastModifiedOn")]
        [Editable(true)]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [DataMember]
        public Nullable<System.DateTime> LastModifiedOn
        {
            get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
            set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
        }
        #endregion Properties 
        /// <summary>
        /// Holds one static descriptor per property; the property accessors above route all their
        /// get and set calls through these instances.
        /// </summary>
        public class PropertyMetadata
        {
            #region Fields (11) 

            /// <summary>
            /// The created by property.
            /// </summary>
            public static readonly DataEntityProperty<dwSysConfig, string> CreatedBy;
            /// <summary>
            /// The created on property.
            /// </summary>
            public static readonly DataEntityProperty<dwSysConfig, Nullable<System.DateTime>> CreatedOn;
            /// <summary>
            /// The internal id property.
            /// </summary>
            public static readonly DataEntityProperty<dwSysConfig, System.Guid> InternalId;
            /// <summary>
            /// The last modified by property.
            /// </summary>
            public static readonly DataEntityProperty<dwSysConfig, string> LastModifiedBy;
            /// <summary>
            /// The last modified on property.
            /// </summary>
            public static readonly DataEntityProperty<dwSysConfig, Nullable<System.DateTime>> LastModifiedOn;
            /// <summary>
            /// The name property.
            /// </summary>
            public static readonly DataEntityProperty<dwSysConfig, string> Name;
            /// <summary>
            /// The value property.
            /// </summary>
            public static readonly DataEntityProperty<dwSysConfig, string> Value;
            /// <summary>
            /// The data type property.
            /// </summary>
            public static readonly DataEntityProperty<dwSysConfig, int> DataType;
            /// <summary>
            /// The system use only property.
            /// </summary>
            public static readonly DataEntityProperty<dwSysConfig, bool> SystemUseOnly;
            /// <summary>
            /// The row version property.
            /// </summary>
            public static readonly DataEntityProperty<dwSysConfig, int> RowVersion;
            /// <summary>
            /// The status property.
            /// </summary>
            public static readonly DataEntityProperty<dwSysConfig, int> Status;
            #endregion Fields 

            #region Constructors (1) 

            /// <summary>
            /// The runtime runs this static constructor before the first use of any field here, so
            /// the first access to any dwSysConfig property builds all eleven descriptors at once.
            /// </summary>
            static PropertyMetadata()
            {
                // Each descriptor is named from EntityPropertyNames, so those strings must stay
                // equal to the property names. InternalId is the only one passing true in the
                // third argument, which lines up with its [Key] attribute.
                InternalId = new DataEntityProperty<dwSysConfig, System.Guid>(EntityPropertyNames.InternalId, false, true, ConcurrencyStrategy.None, false, null, true);
                Name = new DataEntityProperty<dwSysConfig, string>(EntityPropertyNames.Name, false, false, ConcurrencyStrategy.None, false, null, true);
                Value = new DataEntityProperty<dwSysConfig, string>(EntityPropertyNames.Value, false, false, ConcurrencyStrategy.None, false, null, true);
                DataType = new DataEntityProperty<dwSysConfig, int>(EntityPropertyNames.DataType, false, false, ConcurrencyStrategy.None, false, null, true);
                SystemUseOnly = new DataEntityProperty<dwSysConfig, bool>(EntityPropertyNames.SystemUseOnly, false, false, ConcurrencyStrategy.None, false, null, true);
                RowVersion = new DataEntityProperty<dwSysConfig, int>(EntityPropertyNames.RowVersion, false, false, ConcurrencyStrategy.None, false, null, true);
                Status = new DataEntityProperty<dwSysConfig, int>(EntityPropertyNames.Status, false, false, ConcurrencyStrategy.None, false, null, true);
                // The four audit properties are the only ones passing true in the second argument,
                // matching that they are the properties without a required verifier and, for the
                // dates, of nullable type.
                CreatedBy = new DataEntityProperty<dwSysConfig, string>(EntityPropertyNames.CreatedBy, true, false, ConcurrencyStrategy.None, false, null, true);
                CreatedOn = new DataEntityProperty<dwSysConfig, Nullable<System.DateTime>>(EntityPropertyNames.CreatedOn, true, false, ConcurrencyStrategy.None, false, null, true);
                LastModifiedBy = new DataEntityProperty<dwSysConfig, string>(EntityPropertyNames.LastModifiedBy, true, false, ConcurrencyStrategy.None, false, null, true);
                LastModifiedOn = new DataEntityProperty<dwSysConfig, Nullable<System.DateTime>>(EntityPropertyNames.LastModifiedOn, true, false, ConcurrencyStrategy.None, false, null, true);
            }
            #endregion Constructors 
        }
        #region Methods (7) 

        // Public Methods (7) 

        /// <summary>
        /// This method is used to create new configurations in the dataWarehouse DB
        /// </summary>
        /// <param name="em">DEM</param>
        /// <param name="configId">Default taken</param>
        /// <param name="configName">Pass a configuration name</param>
        /// <param name="configValue">and a configuration value</param>
        /// <returns>the configuration itself</returns>
        public static dwSysConfig Create(EntityManager em, System.Guid configId, string configName, string configValue, string userName)
        {
            // Only the caller-supplied fields are set below; DataType, SystemUseOnly, RowVersion
            // and Status keep their defaults of 0 or false.
            dwSysConfig dwConfig = em.CreateEntity<dwSysConfig>();
            // The caller picks the key; SetProductionDbName passes the fixed production-DB GUID so
            // that its later lookups find this same row.
            dwConfig.InternalId = configId;
            dwConfig.Name = configName;
            dwConfig.Value = configValue;
            dwConfig.CreatedBy = userName;
            dwConfig.CreatedOn = DateTime.Now;

            // Attaching the new entity to the manager is what lets the commit path save it and
            // lets later cache queries in the same manager see it before it is saved.
            dwConfig.EntityAspect.AddToManager();
            return dwConfig;
        }

        /// <summary>
        /// Returns the name produced by dwGetProductionDbNameSP, or an empty string when that
        /// returns no row. Returning an empty string rather than null lets the caller compare it
        /// directly.
        /// </summary>
        public static string GetProductionDbName(DomainModelEntityManager dem)
        {
            var result = string.Empty;
            // Only the first returned row is read; any further rows are ignored.
            var config = dem.dwGetProductionDbNameSP().FirstOrDefault();

            if (config != null)
                result = config.Result;

            return result;
        }

        /// <summary>
        /// Upserts the production-DB setting. With no row, it creates one named ProductionDB. With
        /// a row whose Value already equals newValue, nothing changes and nothing is saved.
        /// Otherwise it overwrites Value. When commit is false the entity is left pending in dem
        /// for a later save.
        /// </summary>
        public static void SetProductionDbName(DomainModelEntityManager dem, string newValue, string userName, bool commit)
        {
            // DataSourceThenCache reads the row from the database and also looks in the entity
            // manager cache, so a setting created earlier in this manager but not yet saved is
            // found here too.
            var dw = dem.GetQuery<dwSysConfig>().With(QueryStrategy.DataSourceThenCache).FirstOrDefault(sc => sc.InternalId.Equals(GUIDsSetupForDefaultValues.dwProductionDBGuid));
            if (dw == null)
            {
                // The row is created with the fixed GUID and the name ProductionDB; the user name
                // goes into CreatedBy, not LastModifiedBy.
                dw = Create(dem, GUIDsSetupForDefaultValues.dwProductionDBGuid, "ProductionDB", newValue, userName);
                if (commit)
                {

                    // Saving a one-item list saves only this configuration entity, leaving any
                    // other pending changes in dem unsaved.
                    IList<Entity> entities = new List<Entity>(1);
                    entities.Add(dw);

                    dem.SaveChanges(entities);
                }
            }
            else
            {
                // The comparison is case-sensitive, unlike the check in
                // SynchronizeProductionDbName. For example, a stored value that differs from
                // newValue only in case never reaches this point from that caller, but a direct
                // call here would rewrite it.
                if (!dw.Value.Equals(newValue))
                {
                    dw.Value = newValue;

                    // The modification stamp is set only when a user name is known, so the
                    // overloads that pass string.Empty update Value without touching
                    // LastModifiedBy or LastModifiedOn.
                    if (!string.IsNullOrEmpty(userName))
                    {
                        dw.LastModifiedBy = userName;
                        dw.LastModifiedOn = DateTime.Now;
                    }

                    if (commit)
                    {
                        IList<Entity> entities = new List<Entity>(1);
                        entities.Add(dw);

                        dem.SaveChanges(entities);
                    }
                }
            }

        }

        /// <summary>
        /// Passes an empty user name and no commit, so any correction is applied in memory only and
        /// carries no modification stamp.
        /// </summary>
        public static void SynchronizeProductionDbName(DomainModelEntityManager dem)
        {
            SynchronizeProductionDbName(dem, string.Empty);
        }

        /// <summary>
        /// Defaults commit to false, so the caller must save dem later for a corrected name to
        /// persist.
        /// </summary>
        public static void SynchronizeProductionDbName(DomainModelEntityManager dem, string userName)
        {
            SynchronizeProductionDbName(dem, userName, false);
        }

        /// <summary>
        /// Brings the stored production database name in line with the database behind dem's data
        /// source. It writes only when the two names differ ignoring case.
        /// </summary>
        public static void SynchronizeProductionDbName(DomainModelEntityManager dem, string userName, bool commit)
        {
            // Only the first data source key name of the resolver is used; with none, or an empty
            // one, the method throws before touching the stored setting.
            var dataSourceName = dem.DataSourceResolver.DataSourceKeyNames.FirstOrDefault();
            if (string.IsNullOrEmpty(dataSourceName))
                throw new ArgumentNullException("DataSource Name is empty!");

            var dataSourceExtension = dem != null ? dem.DataSourceExtension : string.Empty;
            // The extension is joined with an underscore. For example, key Warehouse with
            // extension Test gives Warehouse_Test, and with no extension the key Warehouse is used
            // as is.
            var dataSourceFinalName = string.IsNullOrEmpty(dataSourceExtension)
                ? dataSourceName
                : dataSourceName + "_" + dataSourceExtension;

            var appHelperConn = new DordaDor.ThirdParty.IdeaBlade.AppHelperConnections();

            // The database name is looked up for the combined key, so different extensions on the
            // same key can resolve to different databases.
            var productionDbName = appHelperConn.GetDatabaseName(dataSourceFinalName);

            // An empty result here, meaning the stored setting was not found, never equals a
            // non-empty resolved name, so SetProductionDbName runs and creates the row.
            var dbNameOnDW = GetProductionDbName(dem);
            // Both names are lower-cased before comparing. For example, stored proddb and resolved
            // ProdDB count as equal and cause no write.
            if (!dbNameOnDW.ToLower().Equals(productionDbName.ToLower()))
            {
                SetProductionDbName(dem, productionDbName, userName, commit);
            }

        }

        /// <summary>
        /// Turns a lambda over dwSysConfig into a property path string through PropertyPath.For, so
        /// callers can name a member without hard-coding its text.
        /// </summary>
        public static string PathFor(Expression<Func<dwSysConfig, object>> expr)
        {
            return PropertyPath.For<dwSysConfig>(expr);
        }

        /// <summary>
        /// Adds this entity's property names to the inherited set of names, as compile-time
        /// constants that the descriptors in PropertyMetadata are built from.
        /// </summary>
        public class EntityPropertyNames : IdeaBlade.EntityModel.Entity.EntityPropertyNames

        {
            #region Field Names (11) 


            public const string CreatedBy = "CreatedBy";
            public const string CreatedOn = "CreatedOn";
            public const string InternalId = "InternalId";
            public const string LastModifiedBy = "LastModifiedBy";
            public const string LastModifiedOn = "LastModifiedOn";
            public const string Name = "Name";
            public const string Value = "Value";
            public const string DataType = "DataType";
            public const string SystemUseOnly = "SystemUseOnly";
            public const string RowVersion = "RowVersion";
            public const string Status = "Status";
            #endregion Field Names 
        }
        #endregion Methods 
    }
}
