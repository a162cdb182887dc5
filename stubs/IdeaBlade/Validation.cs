// Stand-in for IdeaBlade DevForce (IdeaBlade.Validation): the verifier attributes checked on save and the
// delegate-verifier types used by src/Validation/WhiteSpaceVerifier.cs.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace IdeaBlade.Validation
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public abstract class PropertyValueVerifierAttribute : Attribute
    {
        public string ErrorMessageResourceName { get; set; }
        public Type ErrorMessageResourceType { get; set; }

        /// <summary>Null when the value passes, else the error text.</summary>
        internal abstract string Verify(string propertyName, object value);

        internal string Message(string propertyName, string fallback)
        {
            if (ErrorMessageResourceType != null && ErrorMessageResourceName != null)
            {
                var p = ErrorMessageResourceType.GetProperty(ErrorMessageResourceName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
                if (p != null && p.GetValue(null) is string s) return s;
            }
            return string.Format(fallback, propertyName);
        }
    }

    public sealed class RequiredValueVerifierAttribute : PropertyValueVerifierAttribute
    {
        internal override string Verify(string propertyName, object value)
        {
            if (value == null || (value is string s && s.Length == 0)) return Message(propertyName, "{0} is required");
            return null;
        }
    }

    public sealed class StringLengthVerifierAttribute : PropertyValueVerifierAttribute
    {
        public int MaxValue { get; set; }
        public bool IsRequired { get; set; }

        internal override string Verify(string propertyName, object value)
        {
            string s = value as string;
            if (IsRequired && string.IsNullOrEmpty(s)) return Message(propertyName, "{0} is required");
            if (s != null && MaxValue > 0 && s.Length > MaxValue) return Message(propertyName, "{0} must not be longer than " + MaxValue + " characters");
            return null;
        }
    }

    public enum VerifierResultCode { Ok, Error }
    public enum TriggerTiming { BeforeSet, AfterSet }
    public enum VerifierExecutionModes { Instance, OnAfterSetTriggers, InstanceAndOnAfterSetTriggers }

    public class VerifierResult
    {
        public VerifierResult(VerifierResultCode resultCode) { ResultCode = resultCode; }
        public VerifierResultCode ResultCode { get; }
    }

    public class VerifierException : Exception
    {
        public VerifierException(string message) : base(message) { }
    }

    public class VerifierContext { }

    public class TriggerItem
    {
        public TriggerItem(Type type, string memberName) { Type = type; MemberName = memberName; }
        public Type Type { get; }
        public string MemberName { get; }
    }

    public class TriggerContext
    {
        public TriggerContext(TriggerItem item, object instance, TriggerTiming timing) { TriggerItem = item; TriggerItemInstance = instance; Timing = timing; }
        public TriggerItem TriggerItem { get; }
        public object TriggerItemInstance { get; }
        public TriggerTiming Timing { get; }
    }

    public class VerifierOptions
    {
        public VerifierExecutionModes ExecutionModes { get; set; }
    }

    public abstract class Verifier
    {
        private readonly List<string> m_Triggers = new List<string>();
        protected Verifier(string description) { Description = description; }
        public string Description { get; }
        public VerifierOptions VerifierOptions { get; } = new VerifierOptions();
        public void AddTriggers(params string[] memberNames) { m_Triggers.AddRange(memberNames); }
    }

    public class DelegateVerifier<T> : Verifier
    {
        private readonly Func<T, TriggerContext, VerifierContext, VerifierResult> m_Verify;
        /// <summary>
        /// The verifier delegate is only stored here and nothing runs it, and the names given to
        /// AddTriggers are never read, unlike DevForce, whose verification engine calls a
        /// DelegateVerifier's function when it executes, including after a set of a trigger member.
        /// </summary>
        public DelegateVerifier(string description, Func<T, TriggerContext, VerifierContext, VerifierResult> verifierFn) : base(description) { m_Verify = verifierFn; }
    }
}
