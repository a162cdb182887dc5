// Stand-in for IdeaBlade DevForce (IdeaBlade.EntityModel): data and navigation property metadata, the
// interceptor argument types, related-entity lists and the entity relations.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using IdeaBlade.Core;

namespace IdeaBlade.EntityModel
{
    public class DataEntityPropertyGetInterceptorArgs<TInstance, TValue> : PropertyInterceptorArgs<TInstance, TValue> { }
    public class DataEntityPropertySetInterceptorArgs<TInstance, TValue> : PropertyInterceptorArgs<TInstance, TValue> { }
    public class NavigationEntityPropertyGetInterceptorArgs<TInstance, TValue> : PropertyInterceptorArgs<TInstance, TValue> { }
    public class NavigationEntityPropertySetInterceptorArgs<TInstance, TValue> : PropertyInterceptorArgs<TInstance, TValue> { }

    /// <summary>A data (column) property of an entity type.</summary>
    public abstract class DataEntityProperty
    {
        private static readonly Dictionary<Type, List<DataEntityProperty>> s_Registry = new Dictionary<Type, List<DataEntityProperty>>();
        internal bool m_IsForeignKey;

        protected DataEntityProperty(Type entityType, Type dataType, string name, bool isNullable, bool isPartOfKey, ConcurrencyStrategy concurrencyStrategy, bool isAutoIncrementing, string relatedNavigationPropertyName)
        {
            EntityType = entityType; DataType = dataType; Name = name; IsNullable = isNullable; IsPartOfKey = isPartOfKey;
            ConcurrencyStrategy = concurrencyStrategy; IsAutoIncrementing = isAutoIncrementing;
            m_IsForeignKey = relatedNavigationPropertyName != null;
            DefaultValue = dataType.IsValueType && Nullable.GetUnderlyingType(dataType) == null ? Activator.CreateInstance(dataType) : null;
            lock (s_Registry)
            {
                List<DataEntityProperty> list;
                if (!s_Registry.TryGetValue(entityType, out list)) s_Registry[entityType] = list = new List<DataEntityProperty>();
                list.RemoveAll(p => p.Name == name);
                list.Add(this);
            }
        }

        internal static List<DataEntityProperty> Registered(Type entityType)
        {
            lock (s_Registry) { List<DataEntityProperty> list; return s_Registry.TryGetValue(entityType, out list) ? list.ToList() : new List<DataEntityProperty>(); }
        }

        public string Name { get; }
        public Type EntityType { get; }
        public Type DataType { get; }
        public bool IsNullable { get; }
        public bool IsPartOfKey { get; private set; }
        public ConcurrencyStrategy ConcurrencyStrategy { get; }
        public bool IsAutoIncrementing { get; }
        public bool IsForeignKeyProperty { get { return m_IsForeignKey; } }
        internal object DefaultValue { get; }

        public void SetIsPartOfKey() { IsPartOfKey = true; }

        /// <summary>Sets the value through the interceptors, as the typed SetValue does.</summary>
        public abstract void SetValue(object entity, object value);

        internal object Convert(object value)
        {
            if (value == null || DataType.IsInstanceOfType(value)) return value;
            var t = Nullable.GetUnderlyingType(DataType) ?? DataType;
            if (t.IsEnum) return Enum.ToObject(t, value);
            return System.Convert.ChangeType(value, t, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public class DataEntityProperty<TEntity, TValue> : DataEntityProperty
    {
        public DataEntityProperty(string name, bool isNullable, bool isPartOfKey, ConcurrencyStrategy concurrencyStrategy, bool isAutoIncrementing, string relatedNavigationPropertyName, bool isNativeType)
            : base(typeof(TEntity), typeof(TValue), name, isNullable, isPartOfKey, concurrencyStrategy, isAutoIncrementing, relatedNavigationPropertyName) { }
        public DataEntityProperty(string name, bool isNullable, bool isPartOfKey, ConcurrencyStrategy concurrencyStrategy, bool isAutoIncrementing, string relatedNavigationPropertyName)
            : this(name, isNullable, isPartOfKey, concurrencyStrategy, isAutoIncrementing, relatedNavigationPropertyName, true) { }
        public DataEntityProperty(string name, bool isNullable, bool isPartOfKey, ConcurrencyStrategy concurrencyStrategy, bool isAutoIncrementing)
            : this(name, isNullable, isPartOfKey, concurrencyStrategy, isAutoIncrementing, null, true) { }
        public DataEntityProperty(string name, bool isNullable, bool isPartOfKey, ConcurrencyStrategy concurrencyStrategy)
            : this(name, isNullable, isPartOfKey, concurrencyStrategy, false, null, true) { }

        public TValue GetValue(TEntity entity)
        {
            var aspect = ((Entity)(object)entity).EntityAspect;
            if (aspect.IsNullEntity) return default(TValue);
            object v = aspect.GetRaw(Name);
            bool cancel;
            v = aspect.Info.RunInterceptors<AfterGetAttribute>(Name, entity, v, out cancel);
            return v is TValue ? (TValue)v : default(TValue);
        }

        public TValue GetValue(TEntity entity, EntityVersion version)
        {
            object v = ((Entity)(object)entity).EntityAspect.GetValueRaw(this, version);
            return v is TValue ? (TValue)v : default(TValue);
        }

        public void SetValue(TEntity entity, TValue value)
        {
            var aspect = ((Entity)(object)entity).EntityAspect;
            if (aspect.IsNullEntity) return;
            bool cancel;
            object v = aspect.Info.RunInterceptors<BeforeSetAttribute>(Name, entity, value, out cancel);
            if (cancel) return;
            // An unchanged value is not written again; its AfterSet interceptors still run (Employment.Create
            // sets the range a second time so that they normalise it), but not from inside themselves.
            bool same = object.Equals(aspect.GetRaw(Name), v) && aspect.Current.ContainsKey(Name);
            if (same && aspect.InAfterSet.Contains(Name)) return;
            if (!same) aspect.SetRaw(this, v);
            bool outer = aspect.InAfterSet.Add(Name);
            try { aspect.Info.RunInterceptors<AfterSetAttribute>(Name, entity, v, out cancel); }
            finally { if (outer) aspect.InAfterSet.Remove(Name); }
        }

        public override void SetValue(object entity, object value)
        {
            object v = Convert(value);
            SetValue((TEntity)entity, v is TValue ? (TValue)v : default(TValue));
        }
    }

    /// <summary>Common part of the navigation properties: the relation they follow.</summary>
    public abstract class NavigationEntityProperty
    {
        private EntityRelation m_Relation;
        protected NavigationEntityProperty(Type entityType, string name, string relationName) { EntityType = entityType; Name = name; RelationName = relationName; }
        public string Name { get; }
        public string RelationName { get; }
        public Type EntityType { get; }

        internal EntityRelation Relation
        {
            get
            {
                if (m_Relation == null)
                {
                    m_Relation = EntityRelation.Find(RelationName);
                    if (m_Relation == null) { EntityRelation.InitializeEntityRelations(EntityType.Assembly); m_Relation = EntityRelation.Find(RelationName); }
                    if (m_Relation == null) throw new InvalidOperationException("Unknown entity relation '" + RelationName + "'.");
                }
                return m_Relation;
            }
        }

        /// <summary>Loads the related entities of the entity into its manager (as Include does: no interceptors) and returns them.</summary>
        internal abstract IEnumerable<Entity> LoadRelated(Entity entity);

        /// <summary>Key value of the principal that the FK of the dependent points to; null when the FK is empty.</summary>
        internal object PrincipalKeyOf(EntityAspect principal) { return principal.GetRaw(Relation.ToKeyProperties[0].Name); }

        /// <summary>Points the dependent's FK at the principal (link) or clears it.</summary>
        internal void SetForeignKey(Entity principal, object dependent, bool link)
        {
            var fkProp = Relation.FromKeyProperties[0];
            fkProp.SetValue(dependent, link ? PrincipalKeyOf(principal.EntityAspect) : fkProp.DefaultValue);
        }
    }

    /// <summary>Reference navigation from the dependent (FK holder) to its principal.</summary>
    public class NavigationScalarEntityProperty<TEntity, TRelated> : NavigationEntityProperty where TRelated : class
    {
        public NavigationScalarEntityProperty(string name, bool isPublic, string relationName, QueryDirection queryDirection, bool isScalar)
            : base(typeof(TEntity), name, relationName) { }

        public TRelated GetValue(TEntity entity)
        {
            var aspect = ((Entity)(object)entity).EntityAspect;
            var em = aspect.EntityManager;
            if (aspect.IsNullEntity) return em == null ? null : (TRelated)em.GetNullEntity(typeof(TRelated));
            object fk = aspect.GetRaw(Relation.FromKeyProperties[0].Name);
            object result = null;
            if (em != null)
            {
                if (fk != null) result = em.FindOrFetch(EntityTypeInfo.Get(Relation.ToType).KeyRoot, new[] { fk });
                if (!(result is TRelated)) result = em.GetNullEntity(typeof(TRelated));
            }
            bool cancel;
            result = aspect.Info.RunInterceptors<AfterGetAttribute>(Name, entity, result, out cancel);
            return result as TRelated;
        }

        internal override IEnumerable<Entity> LoadRelated(Entity entity)
        {
            var aspect = entity.EntityAspect;
            object fk = aspect.GetRaw(Relation.FromKeyProperties[0].Name);
            var related = aspect.EntityManager == null || aspect.IsNullEntity || fk == null ? null
                : aspect.EntityManager.FindOrFetch(EntityTypeInfo.Get(Relation.ToType).KeyRoot, new[] { fk });
            return related == null ? new Entity[0] : new[] { related };
        }

        public void SetValue(TEntity entity, TRelated value)
        {
            var aspect = ((Entity)(object)entity).EntityAspect;
            if (aspect.IsNullEntity) return;
            bool cancel;
            value = aspect.Info.RunInterceptors<BeforeSetAttribute>(Name, entity, value, out cancel) as TRelated;
            if (cancel) return;
            var related = value == null ? null : ((Entity)(object)value).EntityAspect;
            if (related != null && related.IsNullEntity) related = null;
            var fkProp = Relation.FromKeyProperties[0];
            fkProp.SetValue(entity, related == null ? fkProp.DefaultValue : PrincipalKeyOf(related));
            if (related != null)
            {
                if (aspect.IsAttached && !related.IsAttached) { related.EntityManager = aspect.EntityManager; related.EntityManager.Attach((Entity)related.Entity, EntityState.Added); }
                else if (!aspect.IsAttached && related.IsAttached) { aspect.EntityManager = related.EntityManager; aspect.EntityManager.Attach((Entity)(object)entity, EntityState.Added); }
            }
            aspect.Info.RunInterceptors<AfterSetAttribute>(Name, entity, value, out cancel);
        }
    }

    /// <summary>Collection navigation from the principal to its dependents in the same manager.</summary>
    public class NavigationListEntityProperty<TEntity, TRelated> : NavigationEntityProperty where TRelated : class
    {
        public NavigationListEntityProperty(string name, bool isPublic, string relationName, QueryDirection queryDirection, bool isScalar, bool isPublicList)
            : base(typeof(TEntity), name, relationName) { }
        public NavigationListEntityProperty(string name, bool isPublic, string relationName, QueryDirection queryDirection, bool isScalar)
            : this(name, isPublic, relationName, queryDirection, isScalar, true) { }

        public RelatedEntityList<TRelated> GetValue(TEntity entity)
        {
            var reference = GetEntityReference(entity);
            var aspect = ((Entity)(object)entity).EntityAspect;
            if (aspect.IsNullEntity) return new RelatedEntityList<TRelated>(Enumerable.Empty<TRelated>(), reference);
            var em = aspect.EntityManager;
            if (em != null && aspect.IsAttached && aspect.EntityState != EntityState.Added && !aspect.LoadedLists.Contains(Name)
                && em.DefaultQueryStrategy.FetchStrategy != FetchStrategy.CacheOnly)
                reference.Load(MergeStrategy.PreserveChanges);
            object list = new RelatedEntityList<TRelated>(Dependents(aspect), reference);
            bool cancel;
            list = aspect.Info.RunInterceptors<AfterGetAttribute>(Name, entity, list, out cancel);
            return list as RelatedEntityList<TRelated>;
        }

        internal override IEnumerable<Entity> LoadRelated(Entity entity)
        {
            GetEntityReference((TEntity)(object)entity).Load(MergeStrategy.PreserveChanges);
            return Dependents(entity.EntityAspect).Cast<Entity>().ToList();
        }

        public ListEntityReference<TRelated> GetEntityReference(TEntity entity)
        {
            return new ListEntityReference<TRelated>((Entity)(object)entity, this);
        }

        internal IEnumerable<TRelated> Dependents(EntityAspect principal)
        {
            var em = principal.EntityManager;
            object key = PrincipalKeyOf(principal);
            if (em == null || key == null) return Enumerable.Empty<TRelated>();
            string fk = Relation.FromKeyProperties[0].Name;
            return em.CachedEntities(typeof(TRelated)).Where(e => object.Equals(e.EntityAspect.GetRaw(fk), key)).Cast<TRelated>().ToList();
        }
    }

    public abstract class EntityReferenceBase
    {
        /// <summary>Fetches the related entities from the data source into the owner's manager.</summary>
        public abstract void Load(MergeStrategy mergeStrategy);
    }

    public class ListEntityReference<T> : EntityReferenceBase where T : class
    {
        internal ListEntityReference(Entity owner, NavigationEntityProperty property) { Owner = owner; Property = property; }
        internal Entity Owner { get; }
        internal NavigationEntityProperty Property { get; }

        public override void Load(MergeStrategy mergeStrategy)
        {
            var aspect = Owner.EntityAspect;
            var em = aspect.EntityManager;
            if (em == null || aspect.IsNullEntity) return;
            aspect.LoadedLists.Add(Property.Name);
            object key = Property.PrincipalKeyOf(aspect);
            if (key == null) return;
            em.FetchWhere(typeof(T), Property.Relation.FromKeyProperties[0].Name, key, mergeStrategy);
        }

        internal void Link(T item, bool link)
        {
            Property.SetForeignKey(Owner, item, link);
            var related = ((Entity)(object)item).EntityAspect;
            var aspect = Owner.EntityAspect;
            if (link && aspect.IsAttached && !related.IsAttached) { related.EntityManager = aspect.EntityManager; related.EntityManager.Attach((Entity)(object)item, EntityState.Added); }
        }
    }

    /// <summary>The dependents of a principal; Add links an entity (sets its FK), Remove unlinks it.</summary>
    public class RelatedEntityList<T> : IList<T>, IList where T : class
    {
        private readonly List<T> m_Items;

        public RelatedEntityList(IEnumerable<T> items, ListEntityReference<T> listReference)
        {
            m_Items = items == null ? new List<T>() : items.ToList();
            ListReference = listReference;
        }

        public ListEntityReference<T> ListReference { get; }
        public int Count { get { return m_Items.Count; } }
        public bool IsReadOnly { get { return false; } }
        public T this[int index] { get { return m_Items[index]; } set { throw new NotSupportedException(); } }

        public void Add(T item)
        {
            if (item == null || m_Items.Contains(item)) return;
            if (ListReference != null) ListReference.Link(item, true);
            m_Items.Add(item);
        }

        public bool Remove(T item)
        {
            if (!m_Items.Remove(item)) return false;
            if (ListReference != null) ListReference.Link(item, false);
            return true;
        }

        public void Clear() { foreach (var item in m_Items.ToList()) Remove(item); }
        public bool Contains(T item) { return m_Items.Contains(item); }
        public int IndexOf(T item) { return m_Items.IndexOf(item); }
        public void Insert(int index, T item) { Add(item); }
        public void RemoveAt(int index) { Remove(m_Items[index]); }
        public void CopyTo(T[] array, int arrayIndex) { m_Items.CopyTo(array, arrayIndex); }
        public void ForEach(Action<T> action) { m_Items.ToList().ForEach(action); }
        public IEnumerator<T> GetEnumerator() { return m_Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return m_Items.GetEnumerator(); }

        object IList.this[int index] { get { return m_Items[index]; } set { throw new NotSupportedException(); } }
        bool IList.IsFixedSize { get { return false; } }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return this; } }
        int IList.Add(object value) { Add((T)value); return m_Items.IndexOf((T)value); }
        bool IList.Contains(object value) { return value is T && Contains((T)value); }
        int IList.IndexOf(object value) { return value is T ? IndexOf((T)value) : -1; }
        void IList.Insert(int index, object value) { Add((T)value); }
        void IList.Remove(object value) { if (value is T) Remove((T)value); }
        void ICollection.CopyTo(Array array, int index) { ((ICollection)m_Items).CopyTo(array, index); }
    }

    /// <summary>Marker of the classes holding the static EntityRelation fields of a model.</summary>
    public interface IEntityRelations { }

    /// <summary>A single-column foreign key: FromType (dependent) holds the FK, ToType (principal) the key.</summary>
    public class EntityRelation
    {
        private static readonly Dictionary<string, EntityRelation> s_Relations = new Dictionary<string, EntityRelation>();
        private static readonly HashSet<Assembly> s_Initialized = new HashSet<Assembly>();

        /// <summary>
        /// The multiplicities, the two delete modes and isNativeRelation are dropped in this stub,
        /// so a relation here carries only its name, its two types and its key columns, and nothing
        /// cascades a delete through it; the DevForce EntityRelation keeps the multiplicity and
        /// delete behaviour of each end.
        /// </summary>
        public EntityRelation(Type fromType, Type toType, DataEntityProperty[] fromKeyProperties, DataEntityProperty[] toKeyProperties,
            Multiplicity fromMultiplicity, Multiplicity toMultiplicity, OnDeleteMode fromOnDelete, OnDeleteMode toOnDelete, string name, bool isNativeRelation)
        {
            FromType = fromType; ToType = toType; FromKeyProperties = fromKeyProperties; ToKeyProperties = toKeyProperties; Name = name;
            foreach (var p in fromKeyProperties) p.m_IsForeignKey = true;
            lock (s_Relations) s_Relations[name] = this;
        }

        public string Name { get; }
        public Type FromType { get; }
        public Type ToType { get; }
        public DataEntityProperty[] FromKeyProperties { get; }
        public DataEntityProperty[] ToKeyProperties { get; }

        internal static EntityRelation Find(string name)
        {
            lock (s_Relations) { EntityRelation r; return s_Relations.TryGetValue(name, out r) ? r : null; }
        }

        /// <summary>Registers the relations declared by the IEntityRelations classes of the assembly.</summary>
        public static void InitializeEntityRelations(Assembly assembly)
        {
            lock (s_Initialized) { if (!s_Initialized.Add(assembly)) return; }
            Type[] types;
            try { types = assembly.GetTypes(); } catch (ReflectionTypeLoadException ex) { types = ex.Types.Where(t => t != null).ToArray(); }
            foreach (var t in types.Where(t => typeof(IEntityRelations).IsAssignableFrom(t) && !t.IsInterface))
                RuntimeHelpers.RunClassConstructor(t.TypeHandle);
        }
    }
}
