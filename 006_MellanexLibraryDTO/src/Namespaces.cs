// Namespaces that callers import but use nothing from; they only need to exist.
namespace Mellanex.Library.DTO.Extensions { internal static class NamespaceYeri { } }
namespace Mellanex.Library.DTO.Paging { internal static class NamespaceYeri { } }
