// Namespaces that callers only import; no type of theirs is used.
namespace Mellanex.Restoran.Application.Abstractions.Integrations { internal static class AdAlani { } }
namespace Mellanex.Restoran.Application.Abstractions.Repositories { internal static class AdAlani { } }
namespace Mellanex.Restoran.Application.Abstractions.Services.Entities { internal static class AdAlani { } }
namespace Mellanex.Restoran.Application.Mappers { internal static class AdAlani { } }
namespace Mellanex.Restoran.Application.Projections { internal static class AdAlani { } }
namespace Mellanex.Restoran.Application.Dtos.Requests.Raporlar { internal static class AdAlani { } }
