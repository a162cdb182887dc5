// Namespaces of the controlled-documents module that the code imports but takes no type from; each needs one type to exist.
namespace DomainModelControlledDocuments.Controllers { internal static class NamespaceMarker { } }
namespace DomainModelControlledDocuments.LogSave { internal static class NamespaceMarker { } }
namespace DomainModelControlledDocuments.Resources.Common { internal static class NamespaceMarker { } }
