/*
 * Immutable pair of an optional staff id and a display name.
 */
namespace Mellanex.Restoran.Persistence.Services;

public sealed record GarsonCagriSahibi(Guid? PersonelId, string Ad);
