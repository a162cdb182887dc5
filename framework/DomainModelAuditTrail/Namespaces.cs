// Namespaces of the audit-trail model that the code imports but takes no type from; each needs one type to exist.
namespace DomainModelAuditTrail.Constants { internal static class NamespaceMarker { } }
namespace DomainModelAuditTrail.MessageProcessing { internal static class NamespaceMarker { } }
namespace DomainModelAuditTrail.Resources { internal static class NamespaceMarker { } }
