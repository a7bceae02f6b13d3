/*
 * Defines an expense type that GiderFisi refers to, with a name, an optional code, a ledger
 * account code and a description.
 */
using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Gider turu.
/// </summary>
public class GiderTuru : MellanexBaseEntity
{
    public string Ad { get; set; } = string.Empty;
    public string? Kod { get; set; }
    public string? HesapKodu { get; set; }
    public string? Aciklama { get; set; }
}
