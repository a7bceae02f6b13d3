using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Şubenin kurye sistemi ayarları.
/// </summary>
public class KuryeAyar:MellanexBaseEntity, ISubeliVarlik
{
    /// <summary>
    /// One settings row per branch, identified by SubeId.
    /// </summary>
    public Guid SubeId { get; set; }


    /// <summary>
    /// Kurye modülünün şubede açık olup olmadığı.
    /// </summary>
    public bool ModulAcikMi { get; set; }
    
    /// <summary>
    /// Paketlerin kuryelere otomatik atanıp atanmayacağı.
    /// </summary>
    public bool OtomatikAtamaAcikMi { get; set; } = true;

    /// <summary>
    /// The strategy only matters when automatic assignment is turned on. The default is EnYakin
    /// (nearest).
    /// </summary>
    public KuryeAtamaStratejisi AtamaStratejisi { get; set; } = KuryeAtamaStratejisi.EnYakin;

    /// <summary>
    /// Bir kurye üzerinde aynı anda bulunan aktif paket üst sınırı.
    /// </summary>
    public short EnCokEszamanliPaket { get; set; } = 3;

    /// <summary>
    /// Kurye telefonunun konumunu kaç saniyede bir gönderdiği.
    /// </summary>
    public short KonumGuncellemeSaniye { get; set; } = 20;

    /// <summary>
    /// İşletme merkezli teslimat yarıçapı (metre).
    /// </summary>
    public int TeslimatYaricapMetre { get; set; } = 15000;

    /// <summary>
    /// Paketin ortalama hazırlık süresi (dakika).
    /// </summary>
    public short OrtalamaHazirlikDakikasi { get; set; } = 15;
    
    /// <summary>
    /// Left null when no route server is configured.
    /// </summary>
    public string? RotaSunucusuAdresi { get; set; }
    
    /// <summary>
    /// Both coordinates are null until the branch location is set.
    /// </summary>
    public double? IsletmeEnlem { get; set; }
    
    public double? IsletmeBoylam { get; set; }

    /// <summary>
    /// Kurye haritası için konum geçmişi saklansın mı?
    /// </summary>
    public bool KonumGecmisiSaklansinMi { get; set; } = true;

    /// <summary>
    /// Retention in days, only meaningful while KonumGecmisiSaklansinMi is true. The default is 7.
    /// </summary>
    public short KonumGecmisiSaklamaGunu { get; set; } = 7;

    /// <summary>
    /// Defaults to false, so marketplace packages stay out of the courier flow unless this is
    /// enabled.
    /// </summary>
    public bool PazarYeriPaketleriDahilMi { get; set; }
}
