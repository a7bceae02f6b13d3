using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Adisyon — siparis fisi / siparis baslik kaydi.
/// </summary>
public class Adisyon : MellanexBaseEntity, ISubeliVarlik
{
    /// <summary>
    /// Branch key taken from ISubeliVarlik; every row of this entity belongs to exactly one branch.
    /// </summary>
    public Guid SubeId { get; set; }

    /// <summary>
    /// Fis numarasi.
    /// </summary>
    public long AdisyonNo { get; set; }

    /// <summary>
    /// Adisyonu acan kasa oturumu.
    /// </summary>
    public Guid KasaOturumId { get; set; }

    /// <summary>
    /// Ana masa. Bir adisyonda birden fazla masa olabilir (masa birlestirme); hepsi <see cref="Masalar"/>'ta.
    /// Null = paket / gel-al / teslimat, masasiz siparis.
    /// </summary>
    public Guid? MasaId { get; set; }

    /// <summary>
    /// Bu adisyon bir iadenin "bilgi adisyonu" ise iade edildigi asil adisyonun kimligi.
    /// </summary>
    public Guid? IadeKaynakAdisyonId { get; set; }

    /// <summary>
    /// Bu adisyonu / iadeyi acan personel.
    /// </summary>
    public Guid AcanPersonelId { get; set; }

    /// <summary>
    /// Sale type and status are enums; their members are defined elsewhere, so only the stored
    /// value is fixed here.
    /// </summary>
    public SatisTipi SatisTipi { get; set; }
    public AdisyonDurum Durum { get; set; }

    /// <summary>
    /// Masadaki misafir sayisi.
    /// </summary>
    public short MisafirSayisi { get; set; }

    /// <summary>
    /// Bilgi fisinin basilip basilmadigi. Bilgi fisi toplama dokunmaz.
    /// </summary>
    public bool BilgiFisiBasildi { get; set; }

    /// <summary>
    /// These four amounts are stored rather than derived; whoever changes lines, discounts or VAT
    /// must update them together.
    /// </summary>
    public decimal AraToplam { get; set; }
    public decimal IndirimTutari { get; set; }
    public decimal KdvTutari { get; set; }
    public decimal GenelToplam { get; set; }

    /// <summary>
    /// Adisyona uygulanan kampanyanin kimligi ve adi.
    /// </summary>
    public Guid? KampanyaId { get; set; }
    /// <summary>
    /// The campaign name is copied beside its id, so the order keeps the name it was sold under.
    /// </summary>
    public string? KampanyaAdi { get; set; }

    /// <summary>
    /// Teslimat adisyonlari icin alici/teslim bilgisi.
    /// </summary>
    public string? MusteriAdi { get; set; }
    /// <summary>
    /// Phone and address are free text stored on the order itself, not a link to a customer
    /// account.
    /// </summary>
    public string? MusteriTelefon { get; set; }
    public string? MusteriAdres { get; set; }

    /// <summary>
    /// Adisyon notu.
    /// </summary>
    public string? Aciklama { get; set; }

    /// <summary>
    /// Her kaydetmede +1.
    /// </summary>
    public int Versiyon { get; set; }

    /// <summary>
    /// KapanisTarihi stays null while the order is open.
    /// </summary>
    public DateTime AcilisTarihi { get; set; }
    public DateTime? KapanisTarihi { get; set; }

    /// <summary>
    /// Navigations are initialised with default! and are only filled when the data layer loads
    /// them.
    /// </summary>
    public virtual KasaOturum KasaOturum { get; set; } = default!;
    public virtual Masa? Masa { get; set; }
    public virtual Adisyon? IadeKaynakAdisyon { get; set; }
    public virtual Personel AcanPersonel { get; set; } = default!;
    public virtual Sube Sube { get; set; } = default!;
    /// <summary>
    /// Collections start as default! and are null until loaded or assigned.
    /// </summary>
    public virtual ICollection<AdisyonMasa> Masalar { get; set; } = default!;
    public virtual ICollection<AdisyonKalem> Kalemler { get; set; } = default!;
    public virtual ICollection<Odeme> Odemeler { get; set; } = default!;
}
