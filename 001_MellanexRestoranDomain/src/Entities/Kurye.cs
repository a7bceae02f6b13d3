using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// <see cref="Personel"/> tablosuna 1:1 bağlı kurye profili.
/// </summary>
public class Kurye:MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    public Guid PersonelId { get; set; }

    /// <summary>Kuryenin kullandığı araç tipi.</summary>
    public KuryeAracTipi AracTipi { get; set; } = KuryeAracTipi.Motosiklet;

    public string? PlakaNo { get; set; }

    /// <summary>
    /// New couriers start as MesaiDisi (off shift).
    /// </summary>
    public KuryeDurumu Durum { get; set; } = KuryeDurumu.MesaiDisi;

    /// <summary>
    /// Both coordinates are null until the first location report arrives. Read them together with
    /// SonKonumTarihi.
    /// </summary>
    public double? SonEnlem { get; set; }
    
    public double? SonBoylam { get; set; }
    
    /// <summary>
    /// Son konumun doğruluğu (metre).
    /// </summary>
    public double? SonKonumDogrulugu { get; set; }
    public DateTime? SonKonumTarihi { get; set;}
    
    /// <summary>
    /// Mobilden açılan vardiyanın takibi için mesai başlangıcı (UTC)
    /// </summary>
    public DateTime? MesaiBaslangici { get; set; }

    /// <summary>
    /// Kuryenin işletmeye tahmini dönüş zamanı.
    /// </summary>
    public DateTime? TahminiDonusTarihi { get; set; }
    /// <summary>
    /// This is a per-courier cap with the same default of 3 as the branch setting in KuryeAyar.
    /// </summary>
    public short EnCokEszamanliPaket { get; set; } = 3;
    /// <summary>
    /// This is a long so that a lifetime counter will not overflow.
    /// </summary>
    public long ToplamTeslimatSayisi { get; set; }

    public virtual Personel Personel { get; set; } = null!;
    /// <summary>
    /// This is null! rather than an empty list, so it is only usable once the related rows have
    /// been loaded.
    /// </summary>
    public virtual ICollection<Teslimat> Teslimatlar { get; set; } = null!;
}
