// Stand-in for IdeaBlade DevForce (IdeaBlade.Core, IdeaBlade.Core.Composition): property paths, tracing,
// the property-interceptor attributes and their argument types.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;

namespace IdeaBlade.Core
{
    /// <summary>Dotted property paths from lambdas: PropertyPath.For&lt;Employee&gt;(e => e.Person.Name) is "Person.Name".</summary>
    public static class PropertyPath
    {
        public static string For<T>(Expression<Func<T, object>> expr)
        {
            var names = new List<string>();
            Expression body = expr.Body;
            while (true)
            {
                if (body is UnaryExpression u && (u.NodeType == ExpressionType.Convert || u.NodeType == ExpressionType.ConvertChecked || u.NodeType == ExpressionType.TypeAs)) body = u.Operand;
                else if (body is MemberExpression m) { names.Insert(0, m.Member.Name); if (m.Expression == null) break; body = m.Expression; }
                else break;
            }
            return string.Join(".", names);
        }
    }

    public static class TraceFns
    {
        public static void WriteLine(string format, params object[] args)
        {
            System.Diagnostics.Trace.WriteLine(args == null || args.Length == 0 ? format : string.Format(format, args));
        }
    }

    public static class EnumerableFns
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items.ToList()) action(item);
        }
    }

    /// <summary>Compared with the int Status column of the model (0 is the unchanged, active row).</summary>
    public static class ObjectStatus
    {
        public const int Unchanged = 0;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class IdeaBladeGuidAttribute : Attribute
    {
        public IdeaBladeGuidAttribute(string guid, string version) { Guid = guid; Version = version; }
        public string Guid { get; }
        public string Version { get; }
    }

    /// <summary>Base of the interceptor attributes; the argument is the name of the intercepted property.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true, Inherited = true)]
    public abstract class PropertyInterceptorAttribute : Attribute
    {
        /// <summary>
        /// A property name is required here. DevForce's interceptor attributes can also be declared
        /// without one, and then they apply to every property.
        /// </summary>
        protected PropertyInterceptorAttribute(string propertyName) { PropertyName = propertyName; }
        public string PropertyName { get; }
    }

    public sealed class AfterGetAttribute : PropertyInterceptorAttribute { public AfterGetAttribute(string propertyName) : base(propertyName) { } }
    public sealed class AfterSetAttribute : PropertyInterceptorAttribute { public AfterSetAttribute(string propertyName) : base(propertyName) { } }
    public sealed class BeforeSetAttribute : PropertyInterceptorAttribute { public BeforeSetAttribute(string propertyName) : base(propertyName) { } }

    public interface IPropertyInterceptorArgs<out TInstance, TValue>
    {
        TInstance Instance { get; }
        TValue Value { get; set; }
        bool Cancel { get; set; }
    }

    /// <summary>Untyped access used by the property machinery to fill and read back interceptor args of any shape.</summary>
    internal interface IInterceptorArgs
    {
        void Init(object instance, object value);
        bool ValueChanged { get; }
        object BoxedValue { get; }
        bool Cancel { get; }
    }

    public class PropertyInterceptorArgs<TInstance, TValue> : IPropertyInterceptorArgs<TInstance, TValue>, IInterceptorArgs
    {
        private TValue m_Value;
        private bool m_Changed;
        public TInstance Instance { get; private set; }
        public TValue Value { get { return m_Value; } set { m_Value = value; m_Changed = true; } }
        public bool Cancel { get; set; }

        void IInterceptorArgs.Init(object instance, object value)
        {
            if (instance is TInstance i) Instance = i;
            if (value is TValue v) m_Value = v;
        }
        bool IInterceptorArgs.ValueChanged { get { return m_Changed; } }
        object IInterceptorArgs.BoxedValue { get { return m_Value; } }
        bool IInterceptorArgs.Cancel { get { return Cancel; } }
    }
}

namespace IdeaBlade.Core.Composition
{
    /// <summary>The assemblies the server probes: here the assembly files beside the program.</summary>
    public class CompositionHost
    {
        private static readonly CompositionHost s_Instance = new CompositionHost();
        public static CompositionHost Instance { get { return s_Instance; } }

        public string[] ProbeAssemblyNames
        {
            get
            {
                return Directory.GetFiles(AppContext.BaseDirectory, "*.dll")
                    .Select(f => Path.GetFileNameWithoutExtension(f)).ToArray();
            }
        }
    }
}
