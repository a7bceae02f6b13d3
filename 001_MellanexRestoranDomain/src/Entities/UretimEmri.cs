/*
 * Order to produce Miktar of one finished stock item. Its components are UretimBilesen rows
 * pointing back by UretimEmriId. StokUygulandiMi records whether the stock movements have already
 * been applied.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Yarı-mamul üretim emri.
/// </summary>
public class UretimEmri : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    /// <summary>Üretilen ürün.</summary>
    public Guid MamulStokKalemId { get; set; }
    public decimal Miktar { get; set; }
    public DateTime Tarih { get; set; }
    public UretimDurumu Durum { get; set; }

    /// <summary>Stok hareketlerinin uygulanıp uygulanmadığı.</summary>
    public bool StokUygulandiMi { get; set; }

    public string? Aciklama { get; set; }

    public virtual StokKalem? MamulStokKalem { get; set; }
}
