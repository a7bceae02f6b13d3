/*
 * Stores one branch's QR menu settings in a single entity. These cover the server and slug
 * identifiers, the display options, the Wi-Fi and location data, the ordering mode and limits, and
 * the publication counters. The class has no methods, so the initializers below are the only
 * values it sets for itself.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Şubenin QR menü ayarları. Kaydın hangi modüle ait olduğunu
/// <see cref="Modul"/> alanı belirler.
/// </summary>
public class QrMenuAyar : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    public string SunucuAdresi { get; set; } = string.Empty;
    public string IsletmeSlug { get; set; } = string.Empty;
    public string SubeSlug { get; set; } = string.Empty;
    public string AnahtarKimligi { get; set; } = string.Empty;
    public string? GizliAnahtar { get; set; }
    public DateTime LisansBitisTarihi { get; set; }
    public string MenuAdresi { get; set; } = string.Empty;
    public string? VurguRengi { get; set; }
    public string? IsletmeAdi { get; set; }
    public string? SubeAdi { get; set; }
    public string? LogoYaniMetni { get; set; }
    public string? SekmeBasligi { get; set; }
    public byte[]? Logo { get; set; }
    /// <summary>
    /// Both flags start as true, so a new record shows prices and uses the dark theme until someone
    /// turns them off.
    /// </summary>
    public bool FiyatlariGoster { get; set; } = true;
    public bool KoyuTema { get; set; } = true;
    public bool WifiPaylasilsin { get; set; }
    public string? WifiAdi { get; set; }
    public string? WifiSifresi { get; set; }
    public double? Enlem { get; set; }
    public double? Boylam { get; set; }
    /// <summary>
    /// New records start in SadeceMenu mode.
    /// </summary>
    public QrSiparisModu SiparisModu { get; set; } = QrSiparisModu.SadeceMenu;
    /// <summary>
    /// The defaults are 200 and 80. Both are plain ints with no range check here, so zero or
    /// negative values are also accepted.
    /// </summary>
    public int KonumToleransMetre { get; set; } = 200;
    public int KonumDogrulukMetre { get; set; } = 80;
    public bool PaketSiparisAcik { get; set; }
    /// <summary>
    /// This minimum basket amount starts at 0 unless it is set.
    /// </summary>
    public decimal EnAzSepetTutari { get; set; }
    public string? PaketTelefonu { get; set; }
    public string? CalismaSaatleri { get; set; }
    /// <summary>
    /// Defaults to Restoran. As the summary says, this value decides which module the record
    /// belongs to.
    /// </summary>
    public UrunModulu Modul { get; set; } = UrunModulu.Restoran;
    public string? VarsayilanSablon { get; set; }
    /// <summary>
    /// Both counters start at 0. Nothing in this class increments them.
    /// </summary>
    public long SonSurum { get; set; }
    public long SonSinyalSirasi { get; set; }
    public bool YayindaMi { get; set; }
    public DateTime? SonGonderimTarihi { get; set; }

    /// <summary>
    /// Declared non-nullable but initialized with null!, so it stays null until it is assigned or
    /// loaded.
    /// </summary>
    public virtual Sube Sube { get; set; } = null!;
}
