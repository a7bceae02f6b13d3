using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Şube stoğunun bir sayımı — birden fazla cihaz/personel aynı sayıma
/// giriş yapabilir.
/// </summary>
public class StokSayimi : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    public Guid PersonelId { get; set; }
    public DateTime SayimTarihi { get; set; }

    public string? Ad { get; set; }
    public Guid? BitirenPersonelId { get; set; }
    public DateTime? BitisTarihi { get; set; }
    public string? Aciklama { get; set; }
    /// <summary>
    /// Defaults to closed rather than open, so an open count must be set explicitly.
    /// </summary>
    public StokSayimDurumu Durum { get; set; } = StokSayimDurumu.Kapandi;

    /// <summary>
    /// Sayım özeti — sayılan satır, farklı çıkan satır, toplam fark ve tutar etkisi.
    /// </summary>
    public int SayilanSatir { get; set; }
    public int FarkliSatir { get; set; }
    /// <summary>
    /// The total difference between counted and expected quantities. For example, expected 10 and
    /// counted 8 gives -2.
    /// </summary>
    public decimal ToplamFark { get; set; }
    public decimal TutarEtkisi { get; set; }

    public Guid? KapatanPersonelId { get; set; }
    public DateTime? KapanisTarihi { get; set; }

    /// <summary>Henüz girilmemiş kalemlerin kimlikleri.</summary>
    public List<Guid> EksikKalemIdleri { get; set; } = new();

    /// <summary>Sayımdan üretilen stok hareketleri.</summary>
    public virtual ICollection<StokHareket> Hareketler { get; set; } = new List<StokHareket>();
    public virtual ICollection<StokSayimGirisi> Girisler { get; set; } = new List<StokSayimGirisi>();
    public virtual Personel Personel { get; set; } = null!;
}
