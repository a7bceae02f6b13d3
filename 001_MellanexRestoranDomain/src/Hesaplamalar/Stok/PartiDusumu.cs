/*
 * Immutable record pairing a Guid batch id with a decimal quantity.
 */
namespace Mellanex.Restoran.Domain.Hesaplamalar.Stok;

public sealed record PartiDusumu(Guid PartiId, decimal Miktar);
