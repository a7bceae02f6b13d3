using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Satın alma siparişi — tedarikçiye gönderilen, teslimatı takip edilen belge.
/// Gönderim, son teslim ve kapanış tarihleri ayrı kolonlarda tutulur.
/// </summary>
public class SatinAlmaSiparisi : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    public Guid TedarikciId { get; set; }
    /// <summary>Hangi depoya girecekse, her satırın stoğu o depoya düşer.</summary>
    public Guid DepoId { get; set; }
    public Guid OlusturanPersonelId { get; set; }

    /// <summary>
    /// The human-facing order number, separate from the Guid key.
    /// </summary>
    public string SiparisNo { get; set; } = string.Empty;
    public DateTime SiparisTarihi { get; set; }
    public DateTime? BeklenenTeslimTarihi { get; set; }
    /// <summary>
    /// New orders start as drafts.
    /// </summary>
    public SatinAlmaDurumu Durum { get; set; } = SatinAlmaDurumu.Taslak;

    /// <summary>
    /// Siparişin tedarikçiye gönderildiği an.
    /// </summary>
    public DateTime? GonderimTarihi { get; set; }
    /// <summary>Teslimatın en geç yapılması beklenen tarih.</summary>
    public DateTime? SonTeslimTarihi { get; set; }
    /// <summary>Kapandığı an yazılır.</summary>
    public DateTime? KapanisTarihi { get; set; }

    /// <summary>
    /// Satırların birim fiyat × miktar toplamı.
    /// </summary>
    public decimal ToplamTutar { get; set; }

    public string? Aciklama { get; set; }
    /// <summary>Neden kapatıldı — fiyat anlaşmazlığı, teslim edilmedi gibi.</summary>
    public string? KapanisNedeni { get; set; }

    public virtual Tedarikci Tedarikci { get; set; } = null!;
    public virtual Depo Depo { get; set; } = null!;
    public virtual Personel OlusturanPersonel { get; set; } = null!;
    /// <summary>
    /// Initialised empty, so lines can be added without a null check.
    /// </summary>
    public virtual ICollection<SatinAlmaSiparisSatiri> Satirlar { get; set; } = new List<SatinAlmaSiparisSatiri>();
}
