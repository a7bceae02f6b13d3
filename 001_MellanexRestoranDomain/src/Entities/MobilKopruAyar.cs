using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// POS ile mobil uygulamalar arasındaki köprü ayarları.
/// </summary>
public class MobilKopruAyar:MellanexBaseEntity, ISubeliVarlik
{
    /// <summary>
    /// One bridge configuration per branch, pointing at Boss by default.
    /// </summary>
    public Guid SubeId { get; set; }
    
    public KopruHedefi Hedef { get; set; } = KopruHedefi.Boss;

    public string SunucuAdresi { get; set; } = string.Empty;

    /// <summary>
    /// Şubenin köprüde kullandığı anahtar kimliği.
    /// </summary>
    public string? AnahtarKimligi { get; set; }
    
    /// <summary>
    /// Stored next to AnahtarKimligi as a key pair.
    /// </summary>
    public string? GizliAnahtar { get; set; }

    public string? IsletmeSlug { get; set; }
    
    public string? SubeSlug { get; set; }
    
    /// <summary>
    /// Boss uygulamasının bu şube için açık olup olmadığı.
    /// </summary>
    public bool BossAcikMi { get; set; }
    
    /// <summary>
    /// Courier app access is switched independently of Boss access.
    /// </summary>
    public bool KuryeAcikMi { get; set; }
    
    /// <summary>
    /// Köprü lisansının bitiş tarihi.
    /// </summary>
    public DateTime? LisansBitisTarihi { get; set; }
    
    /// <summary>POS'un son Boss'a bağlantısı.</summary>
    public DateTime? SonBaglantiTarihi { get; set; }

    /// <summary>
    /// Kept separately from SonBaglantiTarihi, the last connection time.
    /// </summary>
    public DateTime? SonKayitTarihi { get; set; }
}
