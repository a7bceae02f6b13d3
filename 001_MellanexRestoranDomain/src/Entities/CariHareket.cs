using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Cari hareket — satis, odeme ve belge kaynakli cari hesap hareketi.
/// </summary>
public class CariHareket : MellanexBaseEntity
{
    /// <summary>
    /// Every movement belongs to one account and one staff member; the other links are optional by
    /// source.
    /// </summary>
    public Guid CariId { get; set; }
    public Guid PersonelId { get; set; }
    public Guid? OdemeId { get; set; }
    public Guid? AdisyonId { get; set; }
    /// <summary>
    /// Hareketin yapildigi odeme tipi.
    /// </summary>
    public Guid? OdemeTipiId { get; set; }
    /// <summary>
    /// Hareketin yapildigi kasa oturumu.
    /// </summary>
    public Guid? KasaOturumId { get; set; }
    /// <summary>
    /// Hareketin kaynagi olan ticari belge.
    /// </summary>
    public Guid? TicariBelgeId { get; set; }
    /// <summary>
    /// The movement type gives the meaning of Tutar; this type fixes no sign.
    /// </summary>
    public CariHareketTuru Tur { get; set; }
    public decimal Tutar { get; set; }
    public string? Aciklama { get; set; }
    /// <summary>
    /// The business date of the movement, kept apart from the record's own timestamps.
    /// </summary>
    public DateTime HareketTarihi { get; set; }

    /// <summary>
    /// Optional navigations mirror the nullable source ids above.
    /// </summary>
    public virtual Cari Cari { get; set; } = default!;
    public virtual Personel Personel { get; set; } = default!;
    public virtual Odeme? Odeme { get; set; }
    public virtual Adisyon? Adisyon { get; set; }
    public virtual OdemeTipi? OdemeTipi { get; set; }
    public virtual TicariBelge? TicariBelge { get; set; }
}
