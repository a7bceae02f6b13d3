// Namespaces that callers import but use nothing from; they only need to exist.
namespace Mellanex.Library.CRUD.Data { internal static class NamespaceYeri { } }
namespace Mellanex.Library.CRUD.Extensions { internal static class NamespaceYeri { } }
namespace Mellanex.Library.CRUD.Extensions.Extentions { internal static class NamespaceYeri { } }
namespace Mellanex.Library.CRUD.Abstractions.UnitOfWorks { internal static class NamespaceYeri { } }
namespace Mellanex.Library.CRUD.Services.Abstractions.Common { internal static class NamespaceYeri { } }
