/*
 * Holds one chart-of-accounts entry, identified by code and name, with an account kind and an
 * optional parent.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Hesap plani maddesi.
/// </summary>
public class HesapPlani : MellanexBaseEntity
{
    public string Kod { get; set; } = string.Empty;
    public string Ad { get; set; } = string.Empty;
    public HesapTuru Tur { get; set; }
    /// <summary>
    /// Points to the parent entry by its Kod value, not by id.
    /// </summary>
    public string? UstHesapKodu { get; set; }
    public string? Aciklama { get; set; }
}
