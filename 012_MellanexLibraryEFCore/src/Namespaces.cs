// Namespaces that callers import but use nothing from; they only need to exist.
namespace Mellanex.Library.EFCore.Entities { internal static class NamespaceYeri { } }
namespace Mellanex.Library.EFCore.Extensions { internal static class NamespaceYeri { } }
