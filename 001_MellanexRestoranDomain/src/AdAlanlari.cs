// Namespaces that callers only import; no type of theirs is used.
namespace Mellanex.Restoran.Domain.Models { internal static class AdAlani { } }
namespace Mellanex.Restoran.Domain.QrMenu.Draft { internal static class AdAlani { } }
