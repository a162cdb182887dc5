// Stand-in for IdeaBlade DevForce (IdeaBlade.EntityModel): the Entity base class, its EntityAspect, entity
// keys, metadata, states and the attributes the generated entity classes carry.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using IdeaBlade.Core;
using IdeaBlade.Validation;

namespace IdeaBlade.EntityModel
{
    [Flags]
    public enum EntityState
    {
        Detached = 1, Unchanged = 2, Added = 4, Deleted = 8, Modified = 16,
        /// <summary>
        /// Only one combination of states is defined here, while DevForce also defines others, such
        /// as AllButDetached.
        /// </summary>
        AnyAddedModifiedOrDeleted = Added | Modified | Deleted,
    }

    public static class EntityStateFns
    {
        public static bool IsAdded(EntityState state) { return (state & EntityState.Added) != 0; }
    }

    public enum EntityVersion { Original, Current, CurrentOrDefault }
    public enum ConcurrencyStrategy { None = 0, Timestamp = 1, Database = 2, AutoIncrement = 3, Opaque = 4, IncludeInWhereClause = 5, OptimisticTimestamp = 6 }
    public enum QueryDirection { ToRole1 = 1, ToRole2 = 2, Forward, Reverse, Reference, Inverse, Backward, ChildToParent }
    public enum Multiplicity { One, ZeroOrOne, Many }
    public enum OnDeleteMode { None }
    public enum EntityServiceOption { UseDefaultService }
    public enum DiscoverableTypeMode { KnownType }
    /// <summary>
    /// Only Delete is defined here, while DevForce's EntityAction also names add, change, commit
    /// and rollback actions.
    /// </summary>
    public enum EntityAction { Delete }
    public enum PersistenceFailure { None, Concurrency, Validation, DuplicateKey, Other }
    public enum SaveStatus { Normal, Cancelled, Failed }

    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class DataSourceKeyNameAttribute : Attribute
    {
        public DataSourceKeyNameAttribute(string dataSourceKeyName) { DataSourceKeyName = dataSourceKeyName; }
        public string DataSourceKeyName { get; }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class DefaultEntitySetNameAttribute : Attribute
    {
        public DefaultEntitySetNameAttribute(string entitySetName) { EntitySetName = entitySetName; }
        public string EntitySetName { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ConcurrencyStrategyAttribute : Attribute
    {
        public ConcurrencyStrategyAttribute(ConcurrencyStrategy strategy) { Strategy = strategy; }
        public ConcurrencyStrategy Strategy { get; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class AllowRpcAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public sealed class DiscoverableTypeAttribute : Attribute
    {
        public DiscoverableTypeAttribute(DiscoverableTypeMode mode) { Mode = mode; }
        public DiscoverableTypeMode Mode { get; }
    }

    /// <summary>Base of every entity class; its values live in the EntityAspect.</summary>
    public abstract class Entity
    {
        private readonly EntityAspect m_Aspect;
        /// <summary>
        /// DevForce's Entity raises PropertyChanged when a property is set, but this stub's Entity
        /// implements no change notification.
        /// </summary>
        protected Entity() { m_Aspect = new EntityAspect(this); }
        public EntityAspect EntityAspect { get { return m_Aspect; } }

        /// <summary>The property names of the entity; generated classes derive their own.</summary>
        public class EntityPropertyNames { }
    }

    public static class EntityFns
    {
        /// <summary>True for null and for the null entity of a type.</summary>
        public static bool IsNullEntity(this Entity entity) { return entity == null || entity.EntityAspect.IsNullEntity; }
    }

    /// <summary>Identity of an entity: the root type of its key and the key values.</summary>
    public sealed class EntityKey : IEquatable<EntityKey>
    {
        /// <summary>
        /// The constructor is internal here, so callers cannot build a key themselves. DevForce
        /// lets them do so with new EntityKey(type, values).
        /// </summary>
        internal EntityKey(Type rootType, object[] values) { EntityType = rootType; Values = values; }
        public Type EntityType { get; }
        public object[] Values { get; }

        public bool Equals(EntityKey other)
        {
            if (other == null || other.EntityType != EntityType || other.Values.Length != Values.Length) return false;
            for (int i = 0; i < Values.Length; i++) if (!object.Equals(Values[i], other.Values[i])) return false;
            return true;
        }
        public override bool Equals(object obj) { return Equals(obj as EntityKey); }
        public override int GetHashCode()
        {
            int h = EntityType.GetHashCode();
            foreach (var v in Values) h = h * 31 + (v == null ? 0 : v.GetHashCode());
            return h;
        }
        public override string ToString() { return EntityType.Name + ":" + string.Join(",", Values); }
    }

    public sealed class EntityMetadata
    {
        internal EntityMetadata(EntityTypeInfo info) { EntityType = info.Type; KeyProperties = info.KeyProperties.AsReadOnly(); DataProperties = info.DataProperties.AsReadOnly(); }
        public Type EntityType { get; }
        public ReadOnlyCollection<DataEntityProperty> KeyProperties { get; }
        public ReadOnlyCollection<DataEntityProperty> DataProperties { get; }
    }

    /// <summary>The per-entity state: values, original values, state and owning manager.</summary>
    public sealed class EntityAspect
    {
        internal Dictionary<string, object> Current = new Dictionary<string, object>();
        internal Dictionary<string, object> Original;            // null for Added/Detached entities
        internal HashSet<string> LoadedLists = new HashSet<string>();
        internal HashSet<string> InAfterSet = new HashSet<string>();      // properties whose AfterSet interceptors are running

        internal EntityAspect(Entity entity) { Entity = entity; EntityState = EntityState.Detached; }

        public object Entity { get; }
        public EntityManager EntityManager { get; internal set; }
        public EntityState EntityState { get; internal set; }
        public bool IsNullEntity { get; internal set; }

        internal EntityTypeInfo Info { get { return EntityTypeInfo.Get(Entity.GetType()); } }
        internal bool IsAttached { get { return EntityState != EntityState.Detached && EntityManager != null && !IsNullEntity; } }

        public EntityKey EntityKey { get { return Info.KeyOf(Current); } }
        public EntityMetadata EntityMetadata { get { return Info.Metadata; } }

        public DataEntityProperty GetDataProperty(string propertyName)
        {
            DataEntityProperty p;
            return Info.DataByName.TryGetValue(propertyName, out p) ? p : null;
        }

        public void AddToManager()
        {
            if (IsNullEntity) throw new InvalidOperationException("A null entity cannot be added to an EntityManager.");
            if (EntityManager == null) throw new InvalidOperationException("The entity was not created by an EntityManager; use EntityManager.AddEntity.");
            EntityManager.Attach((Entity)Entity, EntityState.Added);
        }

        /// <summary>Raises the group's EntityChanging (Action Delete); unless cancelled, Added becomes Detached, others Deleted.</summary>
        public void Delete()
        {
            if (IsNullEntity || !IsAttached || EntityState == EntityState.Deleted) return;
            var args = new EntityChangingEventArgs(Entity, EntityAction.Delete);
            EntityManager.GetEntityGroup(Entity.GetType()).OnEntityChanging(args);
            if (args.Cancel) return;
            if (EntityState == EntityState.Added) EntityManager.Detach((Entity)Entity);
            else EntityState = EntityState.Deleted;
        }

        public bool HasChanges() { return (EntityState & EntityState.AnyAddedModifiedOrDeleted) != 0; }

        public void AcceptChanges()
        {
            if (EntityState == EntityState.Deleted) { EntityManager.Detach((Entity)Entity); return; }
            Original = new Dictionary<string, object>(Current);
            if (IsAttached) EntityState = EntityState.Unchanged;
        }

        public void RejectChanges()
        {
            if (EntityState == EntityState.Added) { EntityManager.Detach((Entity)Entity); return; }
            var oldKey = EntityKey;
            if (Original != null) Current = new Dictionary<string, object>(Original);
            if (IsAttached) { EntityState = EntityState.Unchanged; EntityManager.Reindex((Entity)Entity, oldKey); }
        }

        /// <summary>Writes a value without running the interceptors.</summary>
        public void SetValueRaw(DataEntityProperty property, object value) { SetRaw(property, value); }

        /// <summary>Reads a value of the given version without running the interceptors.</summary>
        public object GetValueRaw(DataEntityProperty property, EntityVersion version)
        {
            var values = version == EntityVersion.Original ? Original : Current;
            object v;
            if (values != null && values.TryGetValue(property.Name, out v)) return v;
            return version == EntityVersion.Original && Original == null ? null : property.DefaultValue;
        }

        internal object GetRaw(string name)
        {
            object v;
            if (Current.TryGetValue(name, out v)) return v;
            DataEntityProperty p;
            return Info.DataByName.TryGetValue(name, out p) ? p.DefaultValue : null;
        }

        internal void SetRaw(DataEntityProperty property, object value)
        {
            if (IsNullEntity) return;
            EntityKey oldKey = property.IsPartOfKey && IsAttached ? EntityKey : null;
            Current[property.Name] = value;
            if (EntityState == EntityState.Unchanged) EntityState = EntityState.Modified;
            if (oldKey != null) EntityManager.Reindex((Entity)Entity, oldKey);
        }
    }

    /// <summary>The entities of one type in one manager; raises EntityChanging before a delete.</summary>
    public class EntityGroup
    {
        internal EntityGroup(Type entityType) { EntityType = entityType; }
        public Type EntityType { get; }
        public string Name { get { return EntityType.Name; } }
        public event EventHandler<EntityChangingEventArgs> EntityChanging;
        internal void OnEntityChanging(EntityChangingEventArgs e) { EntityChanging?.Invoke(this, e); }
    }

    public class EntityChangingEventArgs : EventArgs
    {
        internal EntityChangingEventArgs(object entity, EntityAction action) { Entity = entity; Action = action; }
        public object Entity { get; }
        public EntityAction Action { get; }
        public bool Cancel { get; set; }
    }

    public class EntityChangedEventArgs : EventArgs
    {
        internal EntityChangedEventArgs(object entity) { Entity = entity; }
        public object Entity { get; }
    }

    /// <summary>What the stand-in knows about an entity type: data properties, key, data source, interceptors, verifiers.</summary>
    internal sealed class EntityTypeInfo
    {
        private static readonly ConcurrentDictionary<Type, EntityTypeInfo> s_Infos = new ConcurrentDictionary<Type, EntityTypeInfo>();
        public static EntityTypeInfo Get(Type t) { return s_Infos.GetOrAdd(t, x => new EntityTypeInfo(x)); }

        public readonly Type Type;
        public readonly Type KeyRoot;
        public readonly string DataSourceKeyName;
        public readonly List<DataEntityProperty> DataProperties = new List<DataEntityProperty>();
        public readonly Dictionary<string, DataEntityProperty> DataByName = new Dictionary<string, DataEntityProperty>();
        public readonly Dictionary<string, NavigationEntityProperty> NavigationByName = new Dictionary<string, NavigationEntityProperty>();
        public readonly List<DataEntityProperty> KeyProperties;
        public readonly EntityMetadata Metadata;
        public readonly List<KeyValuePair<string, PropertyValueVerifierAttribute>> Verifiers = new List<KeyValuePair<string, PropertyValueVerifierAttribute>>();
        private readonly ConcurrentDictionary<string, MethodInfo[]> m_Interceptors = new ConcurrentDictionary<string, MethodInfo[]>();

        private EntityTypeInfo(Type t)
        {
            Type = t;
            var chain = new List<Type>();
            for (var x = t; x != null && x != typeof(Entity) && x != typeof(object); x = x.BaseType) chain.Insert(0, x);
            foreach (var x in chain)
                foreach (var nested in x.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic))
                    if (!nested.IsGenericTypeDefinition)
                    {
                        RuntimeHelpers.RunClassConstructor(nested.TypeHandle);
                        foreach (var f in nested.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Where(f => typeof(NavigationEntityProperty).IsAssignableFrom(f.FieldType)))
                        {
                            var nav = f.GetValue(null) as NavigationEntityProperty;
                            if (nav != null) NavigationByName[nav.Name] = nav;
                        }
                    }
            foreach (var x in chain)
                foreach (var p in DataEntityProperty.Registered(x))
                {
                    DataEntityProperty old;
                    if (DataByName.TryGetValue(p.Name, out old)) DataProperties.Remove(old);
                    DataByName[p.Name] = p;
                    DataProperties.Add(p);
                }
            KeyProperties = DataProperties.Where(p => p.IsPartOfKey).ToList();
            if (KeyProperties.Count == 0) KeyProperties = DataProperties.ToList();
            // Subtypes (Person, Organisation) share the key, and so the table, of the first base declaring a key (Party).
            KeyRoot = chain.FirstOrDefault(x => DataEntityProperty.Registered(x).Any(p => p.IsPartOfKey)) ?? t;
            var ds = t.GetCustomAttribute<DataSourceKeyNameAttribute>(true);
            DataSourceKeyName = ds == null ? "" : ds.DataSourceKeyName;
            foreach (var pi in t.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                foreach (var va in pi.GetCustomAttributes<PropertyValueVerifierAttribute>(true))
                    Verifiers.Add(new KeyValuePair<string, PropertyValueVerifierAttribute>(pi.Name, va));
            Metadata = new EntityMetadata(this);
        }

        public EntityKey KeyOf(IDictionary<string, object> values)
        {
            var vals = new object[KeyProperties.Count];
            for (int i = 0; i < vals.Length; i++)
            {
                object v;
                vals[i] = values.TryGetValue(KeyProperties[i].Name, out v) ? v : KeyProperties[i].DefaultValue;
            }
            return new EntityKey(KeyRoot, vals);
        }

        /// <summary>Methods of the class and its bases marked with the given interceptor attribute for the property.</summary>
        public MethodInfo[] Interceptors<TAttr>(string propertyName) where TAttr : PropertyInterceptorAttribute
        {
            return m_Interceptors.GetOrAdd(typeof(TAttr).Name + ":" + propertyName, k =>
            {
                var found = new List<MethodInfo>();
                var chain = new List<Type>();
                for (var x = Type; x != null && x != typeof(object); x = x.BaseType) chain.Insert(0, x);
                foreach (var x in chain)
                    foreach (var m in x.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
                        if (m.GetCustomAttributes<TAttr>(false).Any(a => a.PropertyName == propertyName))
                        {
                            var baseDef = m.IsStatic ? m : m.GetBaseDefinition();
                            found.RemoveAll(f => !f.IsStatic && f.GetBaseDefinition() == baseDef);
                            found.Add(m);
                        }
                return found.ToArray();
            });
        }

        /// <summary>Runs the interceptors with a fresh args object of the shape each method asks for.</summary>
        public object RunInterceptors<TAttr>(string propertyName, object instance, object value, out bool cancel) where TAttr : PropertyInterceptorAttribute
        {
            cancel = false;
            foreach (var m in Interceptors<TAttr>(propertyName))
            {
                var ps = m.GetParameters();
                IInterceptorArgs args = null;
                object[] callArgs = new object[ps.Length];
                if (ps.Length == 1)
                {
                    var pt = ps[0].ParameterType;
                    if (pt.IsInterface && pt.IsGenericType) pt = typeof(PropertyInterceptorArgs<,>).MakeGenericType(pt.GetGenericArguments());
                    args = Activator.CreateInstance(pt, true) as IInterceptorArgs;
                    if (args != null) args.Init(instance, value);
                    callArgs[0] = args;
                }
                try { m.Invoke(m.IsStatic ? null : instance, callArgs); }
                catch (TargetInvocationException ex) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); }
                if (args != null)
                {
                    if (args.ValueChanged) value = args.BoxedValue;
                    if (args.Cancel) { cancel = true; break; }
                }
            }
            return value;
        }
    }
}
