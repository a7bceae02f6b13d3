using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Persistence.Services.Stok;

/// <summary>
/// Bir ürünün sayım girişinin tek satıra indirgenmiş hâli.
/// </summary>
public sealed record SayimGirisSatiri(
    Guid StokKalemId,
    string Ad,
    StokBirim Birim,
    string? Barkod,
    decimal Miktar,
    string Sayan,
    Guid? CihazId,
    DateTime Tarih);
