/*
 * Pairs a branch slug with that branch's business number for license identity.
 */
namespace Mellanex.Restoran.Application.Dtos.Lisans;

public record SubeLisansKimligi(string Slug, string SubeIsletmeNo);
