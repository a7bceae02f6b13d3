using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// AdisyonKalem — adisyon satiri. Iptal ve ikram durumu tek bir Durum alaninda tutulur — bkz. <see cref="KalemDurum"/>.
/// </summary>
public class AdisyonKalem : MellanexBaseEntity
{
    /// <summary>
    /// Quantity is decimal, so fractional amounts such as 0.5 portions can be stored.
    /// </summary>
    public Guid AdisyonId { get; set; }
    public Guid UrunId { get; set; }
    public Guid EkleyenPersonelId { get; set; }
    /// <summary>
    /// Set only on a line of a return order; it points to the sold line being returned.
    /// </summary>
    public Guid? IadeKaynakKalemId { get; set; }
    public decimal Miktar { get; set; }
    public decimal BirimFiyat { get; set; }
    /// <summary>
    /// Secilen seceneklerin siparis anindaki ek fiyati.
    /// </summary>
    public decimal SecenekEkFiyat { get; set; }
    /// <summary>
    /// Bu kalemin siparis aninda urunun hangi KDV oranindan geçecegi — urun daha
    /// sonra kdv degistirse de adisyon gecmisi kendi anindan kalir.
    /// </summary>
    public decimal KdvOrani { get; set; }
    /// <summary>
    /// SatirToplam is stored, not computed here; it must be kept in step with quantity, unit price
    /// and option surcharge.
    /// </summary>
    public decimal SatirToplam { get; set; }
    public KalemDurum Durum { get; set; }

    /// <summary>
    /// Iptal/ikram nedeni; kalem basina kaydediliyor.
    /// </summary>
    public string? IptalIkramNedeni { get; set; }

    public string? MutfakNotu { get; set; }

    /// <summary>
    /// Kalemin mutfaga gonderilip gonderilmedigi.
    /// </summary>
    public bool MutfagaGonderildi { get; set; }
    /// <summary>
    /// Free-form operation key stored per line; this type places no rule on its content.
    /// </summary>
    public string? IslemKimligi { get; set; }

    /// <summary>
    /// Her kaydetmede +1 -- bkz. <c>Adisyon.Versiyon</c>.
    /// </summary>
    public int Versiyon { get; set; }

    public virtual Adisyon Adisyon { get; set; } = default!;
    public virtual Urun Urun { get; set; } = default!;
    public virtual AdisyonKalem? IadeKaynakKalem { get; set; }
    public virtual Personel EkleyenPersonel { get; set; } = default!;
    public virtual ICollection<AdisyonKalemSecenek> Secenekler { get; set; } = default!;
    /// <summary>
    /// At most one kitchen queue entry per line, since this is a single reference, not a
    /// collection.
    /// </summary>
    public virtual KdsKuyruk? KdsKuyruk { get; set; }
    public virtual ICollection<OdemeKalem> OdemeKalemleri { get; set; } = default!;
}
