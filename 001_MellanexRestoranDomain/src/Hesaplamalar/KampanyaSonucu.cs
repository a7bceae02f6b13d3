/*
 * Immutable record pairing a rule's Id and Ad with a decimal IndirimTutari.
 */
namespace Mellanex.Restoran.Domain.Hesaplamalar;

public record KampanyaSonucu(Guid KampanyaId, string Ad, decimal IndirimTutari);
