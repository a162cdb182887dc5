// Stand-in for IdeaBlade DevForce (IdeaBlade.EntityModel): the server half - the in-memory data source
// (one store per DataSourceKeyName), stored procedures and views, login, server methods and push - plus
// the host-facing EntityServer API (Reset, LoadRows, RegisterProcedure, RegisterView, StartPushService, SubscribePush).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Text.Json;
using System.Threading;

namespace IdeaBlade.EntityModel
{
    public static class EntityServer
    {
        /// <summary>A stored row: the concrete entity type and its values by property name.</summary>
        internal sealed class Row
        {
            public Type Type;
            public Dictionary<string, object> Values;
            public Row Copy() { return new Row { Type = Type, Values = new Dictionary<string, object>(Values) }; }
        }

        private static readonly object s_Lock = new object();
        // data source key -> key root type -> key -> row
        private static readonly Dictionary<string, Dictionary<Type, Dictionary<EntityKey, Row>>> s_Stores = new Dictionary<string, Dictionary<Type, Dictionary<EntityKey, Row>>>();
        private static readonly Dictionary<string, Func<EntityManager, IDictionary<string, object>, IEnumerable>> s_Procedures = new Dictionary<string, Func<EntityManager, IDictionary<string, object>, IEnumerable>>();
        private static readonly Dictionary<Type, Func<EntityManager, IEnumerable>> s_Views = new Dictionary<Type, Func<EntityManager, IEnumerable>>();
        private static readonly Dictionary<Guid, IPrincipal> s_Sessions = new Dictionary<Guid, IPrincipal>();
        private static readonly Dictionary<Guid, List<Action<object[]>>> s_PushSubscribers = new Dictionary<Guid, List<Action<object[]>>>();

        [ThreadStatic] private static int t_ServerDepth;
        internal static bool InServer { get { return t_ServerDepth > 0; } }

        #region host API

        /// <summary>Empties every store and forgets the sessions; procedures and views stay registered.</summary>
        public static void Reset()
        {
            lock (s_Lock) { s_Stores.Clear(); s_Sessions.Clear(); }
        }

        public static void LoadRows(string path)
        {
            using (var stream = File.OpenRead(path)) LoadRows(stream);
        }

        /// <summary>Loads a JSON array of {"$type": "Full.Type.Name", "Property": value, ...} rows into the stores.</summary>
        public static void LoadRows(Stream json)
        {
            using (var doc = JsonDocument.Parse(json))
            {
                var rows = new List<Row>();
                foreach (var item in doc.RootElement.EnumerateArray())
                {
                    var typeName = item.GetProperty("$type").GetString();
                    var type = FindType(typeName);
                    if (type == null) throw new InvalidOperationException("Unknown entity type '" + typeName + "' in rows file.");
                    var info = EntityTypeInfo.Get(type);
                    var row = RowOf(NewInstance(type));
                    foreach (var prop in item.EnumerateObject())
                    {
                        if (prop.Name == "$type") continue;
                        DataEntityProperty dp;
                        if (!info.DataByName.TryGetValue(prop.Name, out dp)) throw new InvalidOperationException(type.Name + " has no property '" + prop.Name + "'.");
                        row.Values[prop.Name] = FromJson(prop.Value, dp.DataType);
                    }
                    rows.Add(row);
                }
                lock (s_Lock) foreach (var row in rows) Table(row.Type)[EntityTypeInfo.Get(row.Type).KeyOf(row.Values)] = row;
            }
        }

        public static void RegisterProcedure(string dataSourceKeyName, string procedureName, Func<EntityManager, IDictionary<string, object>, IEnumerable> body)
        {
            lock (s_Lock) s_Procedures[dataSourceKeyName + "|" + procedureName] = body;
        }

        public static void RegisterView(Type entityType, Func<EntityManager, IEnumerable> rows)
        {
            lock (s_Lock) s_Views[entityType] = rows;
        }

        /// <summary>Starts the [AllowRpc] push method M(Guid, INotificationManager, EntityManager) on a background thread.</summary>
        public static void StartPushService(string typeAndAssembly, string methodName, Guid serviceKey)
        {
            var method = FindRpcMethod(typeAndAssembly, methodName);
            var thread = new Thread(() =>
            {
                t_ServerDepth++;
                try { method.Invoke(null, new object[] { serviceKey, new NotificationManager(), new EntityManager() }); }
                catch (Exception ex) { System.Diagnostics.Trace.WriteLine(ex); }
            }) { IsBackground = true, Name = "Push " + methodName };
            thread.Start();
        }

        public static void SubscribePush(Guid serviceKey, Action<object[]> callback)
        {
            lock (s_PushSubscribers)
            {
                List<Action<object[]>> list;
                if (!s_PushSubscribers.TryGetValue(serviceKey, out list)) s_PushSubscribers[serviceKey] = list = new List<Action<object[]>>();
                list.Add(callback);
            }
        }

        #endregion

        #region store

        private static Dictionary<EntityKey, Row> Table(Type type)
        {
            var info = EntityTypeInfo.Get(type);
            Dictionary<Type, Dictionary<EntityKey, Row>> store;
            if (!s_Stores.TryGetValue(info.DataSourceKeyName, out store)) s_Stores[info.DataSourceKeyName] = store = new Dictionary<Type, Dictionary<EntityKey, Row>>();
            Dictionary<EntityKey, Row> table;
            if (!store.TryGetValue(info.KeyRoot, out table)) store[info.KeyRoot] = table = new Dictionary<EntityKey, Row>();
            return table;
        }

        internal static Row RowOf(Entity entity)
        {
            var aspect = entity.EntityAspect;
            var values = new Dictionary<string, object>();
            foreach (var p in aspect.Info.DataProperties) values[p.Name] = aspect.GetRaw(p.Name);
            return new Row { Type = entity.GetType(), Values = values };
        }

        internal static Entity NewInstance(Type type)
        {
            return (Entity)Activator.CreateInstance(type, true);
        }

        /// <summary>Copies of the stored rows of the type and its subtypes (rows of a registered view come from the view).</summary>
        internal static List<Row> FetchRows(Type type, Func<Row, bool> filter)
        {
            List<KeyValuePair<Type, Func<EntityManager, IEnumerable>>> views;
            List<Row> rows;
            lock (s_Lock)
            {
                views = s_Views.Where(v => type.IsAssignableFrom(v.Key)).ToList();
                rows = Table(type).Values.Where(r => type.IsAssignableFrom(r.Type) && !views.Any(v => v.Key.IsAssignableFrom(r.Type))).Select(r => r.Copy()).ToList();
            }
            foreach (var view in views)
                rows.AddRange(RunOnServer(null, em => view.Value(em).OfType<Entity>().Select(RowOf).ToList()));
            return filter == null ? rows : rows.Where(filter).ToList();
        }

        internal static Row FetchByKey(EntityKey key)
        {
            lock (s_Lock)
            {
                Row row;
                return Table(key.EntityType).TryGetValue(key, out row) ? row.Copy() : null;
            }
        }

        /// <summary>Checks keys and concurrency values of all the entities, then writes them; all or nothing.</summary>
        internal static void Save(List<Entity> entities)
        {
            lock (s_Lock)
            {
                // an added row with a store-generated (auto-incrementing) key not yet set gets the next value of its table
                foreach (var e in entities.Where(x => x.EntityAspect.EntityState == EntityState.Added))
                {
                    var aspect = e.EntityAspect;
                    var identity = aspect.Info.KeyProperties.FirstOrDefault(p => p.IsAutoIncrementing && p.DataType == typeof(int));
                    if (identity == null || (int)aspect.GetRaw(identity.Name) > 0) continue;
                    var oldKey = aspect.EntityKey;
                    // The next key is the largest id already in the table or in this batch's
                    // entities of the same type, plus one, so stored ids 3 and 7 with a batch
                    // holding only the new row at -1 give 8; DevForce instead lets the database
                    // assign store-generated keys when it writes the row.
                    aspect.Current[identity.Name] = Table(e.GetType()).Values.Select(r => (int)r.Values[identity.Name])
                        .Concat(entities.Where(x => x.GetType() == e.GetType()).Select(x => (int)x.EntityAspect.GetRaw(identity.Name))).DefaultIfEmpty(0).Max() + 1;
                    if (aspect.EntityManager != null) aspect.EntityManager.Reindex(e, oldKey);
                }
                var seen = new HashSet<EntityKey>();
                foreach (var e in entities)
                {
                    var aspect = e.EntityAspect;
                    var key = aspect.EntityKey;
                    var table = Table(e.GetType());
                    Row stored;
                    table.TryGetValue(key, out stored);
                    if (aspect.EntityState == EntityState.Added)
                    {
                        if (stored != null || !seen.Add(key))
                            throw new EntityManagerSaveException("Cannot insert duplicate key " + key + ".", PersistenceFailure.DuplicateKey, new List<object> { e });
                        continue;
                    }
                    var originalKey = aspect.Info.KeyOf(aspect.Original ?? aspect.Current);
                    if (!key.Equals(originalKey) || !table.TryGetValue(key, out stored))
                        throw new EntityManagerSaveException("The " + e.GetType().Name + " " + key + " no longer exists in the data source.", PersistenceFailure.Concurrency, new List<object> { e });
                    foreach (var p in aspect.Info.DataProperties.Where(x => x.ConcurrencyStrategy != ConcurrencyStrategy.None))
                        if (!object.Equals(stored.Values[p.Name], aspect.GetValueRaw(p, EntityVersion.Original)))
                            throw new EntityManagerSaveException("The " + e.GetType().Name + " " + key + " was changed by someone else (" + p.Name + ").", PersistenceFailure.Concurrency, new List<object> { e });
                }
                foreach (var e in entities)
                {
                    var aspect = e.EntityAspect;
                    var table = Table(e.GetType());
                    if (aspect.EntityState == EntityState.Deleted) { table.Remove(aspect.EntityKey); continue; }
                    foreach (var p in aspect.Info.DataProperties.Where(x => x.ConcurrencyStrategy != ConcurrencyStrategy.None))
                    {
                        object v = aspect.GetRaw(p.Name);
                        if (v is int) aspect.Current[p.Name] = (int)v + 1;
                        else if (v is long) aspect.Current[p.Name] = (long)v + 1;
                    }
                    table[aspect.EntityKey] = RowOf(e);
                }
            }
        }

        #endregion

        #region procedures, server methods, login

        /// <summary>Runs code as the server does: managers made meanwhile are server-side (IsClient false).</summary>
        internal static T RunOnServer<T>(AuthenticationContext context, Func<EntityManager, T> body)
        {
            t_ServerDepth++;
            try { return body(new EntityManager { AuthenticationContext = context }); }
            finally { t_ServerDepth--; }
        }

        internal static IEnumerable RunProcedure(EntityManager caller, StoredProcQuery query)
        {
            Func<EntityManager, IDictionary<string, object>, IEnumerable> body;
            // a query built without a key runs against the data source of its result type
            var key = query.DataSourceKeyName ?? EntityTypeInfo.Get(query.ReturnType).DataSourceKeyName;
            lock (s_Lock) s_Procedures.TryGetValue(key + "|" + query.ProcName, out body);
            if (body == null) throw new EntityServerException("Could not find stored procedure '" + query.ProcName + "'.");
            var parameters = query.Parameters.ToDictionary(p => p.Name, p => p.Value);
            return RunOnServer(caller.AuthenticationContext, em => (body(em, parameters) ?? new object[0]).Cast<object>().ToList());
        }

        internal static object InvokeServerMethod(EntityManager caller, string typeAndAssembly, string methodName, object[] args)
        {
            var method = FindRpcMethod(typeAndAssembly, methodName);
            var context = caller.AuthenticationContext;
            return RunOnServer(context, em =>
            {
                try { return method.Invoke(null, new object[] { context == null ? null : context.Principal, em, args }); }
                catch (TargetInvocationException ex) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); throw; }
            });
        }

        private static MethodInfo FindRpcMethod(string typeAndAssembly, string methodName)
        {
            var type = Type.GetType(typeAndAssembly, false);
            if (type == null)
            {
                var parts = typeAndAssembly.Split(',');
                var file = parts.Length > 1 ? Path.Combine(AppContext.BaseDirectory, parts[1].Trim() + ".dll") : null;
                type = FindType(parts[0].Trim()) ?? (file != null && File.Exists(file) ? Assembly.LoadFrom(file).GetType(parts[0].Trim()) : null);
            }
            if (type == null) throw new EntityServerException("Could not find type '" + typeAndAssembly + "'.");
            var method = type.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static);
            if (method == null || method.GetCustomAttribute<AllowRpcAttribute>() == null)
                throw new EntityServerException("'" + typeAndAssembly + "." + methodName + "' is not a static [AllowRpc] method.");
            return method;
        }

        internal static AuthenticationContext Login(ILoginCredential credential)
        {
            var manager = FindLoginManager();
            var principal = RunOnServer(null, em => manager.Login(credential, em));
            if (principal == null) throw new LoginException(LoginExceptionType.BadCredentials, credential == null ? null : credential.Domain, credential == null ? null : credential.UserName);
            Thread.CurrentPrincipal = principal;
            var context = new AuthenticationContext(principal, Guid.NewGuid());
            lock (s_Lock) s_Sessions[context.SessionKey] = principal;
            return context;
        }

        internal static void Logout(AuthenticationContext context)
        {
            if (context == null) return;
            var principal = context.Principal;
            context.Principal = new GenericPrincipal(new GenericIdentity(string.Empty), new string[0]); // logged out: no longer authenticated
            bool known;
            lock (s_Lock) known = s_Sessions.Remove(context.SessionKey);
            if (!known) return;
            var manager = FindLoginManager();
            RunOnServer(context, em => { manager.Logout(principal, em); return 0; });
        }

        private static Type s_LoginManagerType;

        private static IEntityLoginManager FindLoginManager()
        {
            if (s_LoginManagerType != null) return (IEntityLoginManager)Activator.CreateInstance(s_LoginManagerType, true);
            Func<IEnumerable<Assembly>, Type> find = assemblies => assemblies.SelectMany(TypesOf)
                .FirstOrDefault(t => typeof(IEntityLoginManager).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface);
            var type = find(AppDomain.CurrentDomain.GetAssemblies());
            var file = Path.Combine(AppContext.BaseDirectory, "LoginManager.dll");
            if (type == null && File.Exists(file)) type = find(new[] { Assembly.LoadFrom(file) });
            if (type == null) throw new LoginException("No login manager (IEntityLoginManager) found on the server.");
            s_LoginManagerType = type;
            return (IEntityLoginManager)Activator.CreateInstance(type, true);
        }

        private sealed class NotificationManager : INotificationManager
        {
            public void Send(Guid serviceKey, params object[] data)
            {
                List<Action<object[]>> list;
                lock (s_PushSubscribers) list = s_PushSubscribers.TryGetValue(serviceKey, out list) ? list.ToList() : new List<Action<object[]>>();
                foreach (var callback in list) callback(data);
            }
        }

        #endregion

        #region types and values

        internal static IEnumerable<Type> TypesOf(Assembly assembly)
        {
            try { return assembly.GetTypes(); }
            catch (ReflectionTypeLoadException ex) { return ex.Types.Where(t => t != null); }
        }

        private static Type FindType(string fullName)
        {
            var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName, false)).FirstOrDefault(t => t != null);
            if (type != null) return type;
            foreach (var name in AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetReferencedAssemblies()).ToList())
            {
                try { type = Assembly.Load(name).GetType(fullName, false); } catch (IOException) { } catch (BadImageFormatException) { }
                if (type != null) return type;
            }
            return null;
        }

        private static object FromJson(JsonElement value, Type type)
        {
            if (value.ValueKind == JsonValueKind.Null) return null;
            var t = Nullable.GetUnderlyingType(type) ?? type;
            if (t == typeof(string)) return value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
            if (t == typeof(Guid)) return value.GetGuid();
            if (t == typeof(DateTime)) return DateTime.Parse(value.GetString(), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            if (t == typeof(DateTimeOffset)) return DateTimeOffset.Parse(value.GetString(), CultureInfo.InvariantCulture);
            if (t == typeof(byte[])) return value.GetBytesFromBase64();
            if (t == typeof(bool)) return value.GetBoolean();
            if (t.IsEnum) return value.ValueKind == JsonValueKind.String ? Enum.Parse(t, value.GetString()) : Enum.ToObject(t, value.GetInt64());
            if (t == typeof(decimal)) return value.GetDecimal();
            if (t == typeof(double)) return value.GetDouble();
            if (t == typeof(float)) return value.GetSingle();
            if (t == typeof(long)) return value.GetInt64();
            if (t == typeof(int)) return value.GetInt32();
            if (t == typeof(short)) return value.GetInt16();
            if (t == typeof(byte)) return value.GetByte();
            return Convert.ChangeType(value.GetRawText(), t, CultureInfo.InvariantCulture);
        }

        #endregion
    }

    public class AuthenticationContext
    {
        public AuthenticationContext(IPrincipal principal, Guid sessionKey) { Principal = principal; SessionKey = sessionKey; }
        public IPrincipal Principal { get; internal set; }
        public Guid SessionKey { get; }
    }

    public interface ILoginCredential
    {
        string UserName { get; }
        string Password { get; }
        string Domain { get; }
    }

    public class LoginCredential : ILoginCredential
    {
        public LoginCredential(string userName, string password, string domain) { UserName = userName; Password = password; Domain = domain; }
        public string UserName { get; }
        public string Password { get; }
        public string Domain { get; }
    }

    public enum LoginExceptionType { NameNotFound, PasswordUnacceptable, BadCredentials }

    public class LoginException : Exception
    {
        public LoginException(string message) : base(message) { }
        public LoginException(LoginExceptionType failureType, string domain, string userName)
            : base(string.Format("Login failed for '{0}{1}' ({2}).", string.IsNullOrEmpty(domain) ? "" : domain + "\\", userName, failureType)) { FailureType = failureType; }
        public LoginException(LoginExceptionType failureType, string message) : base(message) { FailureType = failureType; }
        public LoginExceptionType FailureType { get; }
    }

    /// <summary>The server's login manager, found by Authenticator in the loaded assemblies or LoginManager.dll.</summary>
    public interface IEntityLoginManager
    {
        IPrincipal Login(ILoginCredential credential, EntityManager entityManager);
        void Logout(IPrincipal principal, EntityManager entityManager);
    }

    public interface INotificationManager
    {
        void Send(Guid serviceKey, params object[] data);
    }
}

namespace IdeaBlade.EntityModel.Security
{
    public class Authenticator
    {
        private static readonly Authenticator s_Instance = new Authenticator();
        public static Authenticator Instance { get { return s_Instance; } }

        /// <summary>Asks the server's login manager; a LoginException from it reaches the caller.</summary>
        public AuthenticationContext Login(ILoginCredential credential, object loginOptions = null) { return EntityServer.Login(credential); }

        public void Logout(AuthenticationContext authenticationContext) { EntityServer.Logout(authenticationContext); }
    }
}

namespace IdeaBlade.EntityModel.Server
{
    /// <summary>
    /// The server's save hook: a host plugs in by deriving from it. Each save creates the first concrete
    /// subclass found in the loaded assemblies or the assemblies beside the program (none: the plain save).
    /// </summary>
    public class EntityServerSaveInterceptor
    {
        private static Type s_Type;
        private static bool s_Searched;
        private Action m_Save;

        /// <summary>The manager whose changes are being saved.</summary>
        protected EntityManager EntityManager { get; private set; }

        /// <summary>The entities of this save.</summary>
        protected IList<Entity> Entities { get; private set; }

        protected IPrincipal Principal { get { return EntityManager.AuthenticationContext == null ? null : EntityManager.AuthenticationContext.Principal; } }

        /// <summary>Writes the entities (and any the interceptor added to the manager) to the data source.</summary>
        protected virtual bool ExecuteSave()
        {
            m_Save();
            return true;
        }

        internal static void Run(EntityManager manager, List<Entity> entities, Action save)
        {
            var type = FindType();
            var interceptor = type == null ? new EntityServerSaveInterceptor() : (EntityServerSaveInterceptor)Activator.CreateInstance(type, true);
            interceptor.EntityManager = manager;
            interceptor.Entities = entities;
            interceptor.m_Save = save;
            interceptor.ExecuteSave();
        }

        private static Type FindType()
        {
            if (s_Searched) return s_Type;
            Func<IEnumerable<Assembly>, Type> find = assemblies => assemblies.SelectMany(EntityServer.TypesOf)
                .FirstOrDefault(t => typeof(EntityServerSaveInterceptor).IsAssignableFrom(t) && t != typeof(EntityServerSaveInterceptor) && !t.IsAbstract);
            s_Type = find(AppDomain.CurrentDomain.GetAssemblies());
            foreach (var name in IdeaBlade.Core.Composition.CompositionHost.Instance.ProbeAssemblyNames)
            {
                if (s_Type != null) break;
                try { s_Type = find(new[] { Assembly.Load(new AssemblyName(name)) }); } catch (Exception) { }
            }
            s_Searched = true;
            return s_Type;
        }
    }
}
