// Namespaces that callers import but use nothing from; they only need to exist.
namespace Mellanex.Library.Localization.Exceptions { internal static class NamespaceYeri { } }
namespace Mellanex.Library.Localization.Abstractions { internal static class NamespaceYeri { } }
