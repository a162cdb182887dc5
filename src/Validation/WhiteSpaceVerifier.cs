/*
 * Builds a validation rule for one named property that fails when its value is null or only
 * whitespace. The factory wraps the private check in a delegate verifier that runs on
 * whole-instance verification and after the property is set. When a trigger context is present,
 * the check reads the object and property from it; otherwise it uses the entity and the name given
 * to the factory.
 */
using DordaDor.Core;
using DordaDor.Core.Reflection;
using DordaDor.Core.ErrorHandling;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;

using DomainModel;
using DomainModel.Resources;

namespace DomainModel.Validation {
    public class WhiteSpaceVerifier {
        public static Verifier GetWhiteSpaceVerifier<T>(string propertyName) where T : class {
            string message = string.Format(ErrorMessages.PE_IsRequired, propertyName);
            var verifier = new DelegateVerifier<T>(message, (entity, triggerContext, verifierContext) =>
                WhitespaceVerifier(entity, triggerContext, verifierContext, propertyName));
            verifier.AddTriggers(propertyName);
            verifier.VerifierOptions.ExecutionModes = VerifierExecutionModes.InstanceAndOnAfterSetTriggers;
            return verifier;
        }

        private static VerifierResult WhitespaceVerifier<T>(T entity, TriggerContext triggerContext,
            VerifierContext verifierContext, string propertyName) {
            // Only after-set and whole-instance runs are handled; a before-set trigger raises a
            // VerifierException instead of returning a result.
            if (null != triggerContext && triggerContext.Timing == TriggerTiming.BeforeSet)
                throw new VerifierException(ErrorMessages.PE_WhiteSpaceVerifierNotImplementedForPreset);

            // The value is read by name from the trigger context; a whole-instance check has no
            // trigger context, so it reads the verifier's property from the entity argument.
            object entityInstance = null == triggerContext ? entity : triggerContext.TriggerItemInstance;
            System.Type entityType = null == triggerContext ? typeof(T) : triggerContext.TriggerItem.Type;
            string name = null == triggerContext ? propertyName : triggerContext.TriggerItem.MemberName;
            // A property the type does not have passes, and so does any non-string value that is
            // not null.
            if (!PropertyHelper.HasProperty(entityType, name))
                return new VerifierResult(VerifierResultCode.Ok);
            object value = PropertyHelper.GetPropertyValue(entityInstance, name);
            if (null == value)
                return new VerifierResult(VerifierResultCode.Error);
            if (!(value is string))
                return new VerifierResult(VerifierResultCode.Ok);
            string stringValue = value as string;
            // Trimming turns whitespace-only input into an empty string: "  " becomes "" and
            // fails, while " a " becomes "a" and passes.
            stringValue = stringValue.Trim();
            if (string.IsNullOrEmpty(stringValue))
                return new VerifierResult(VerifierResultCode.Error);
            return new VerifierResult(VerifierResultCode.Ok);
        }
    }
}
