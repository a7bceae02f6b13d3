/*
 * Immutable privacy state: an anonymous flag plus non-nullable brand text.
 */
namespace Mellanex.Restoran.Application.Dtos.Gizlilik;

public sealed record GizlilikDurumu(bool Anonim, string MarkaMetni);
