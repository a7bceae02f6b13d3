/*
 * Carries courier settings and one courier record. KuryeAyarRes holds a settings set with a Guid
 * Id but no IMellanexIdDto. KuryeRes is an id-bearing courier with its vehicle, status, load
 * limit, open-delivery count and last known position.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class KuryeAyarRes : MellanexDto
{
    public Guid Id { get; set; }
    public bool ModulAcikMi { get; set; }
    public bool OtomatikAtamaAcikMi { get; set; }
    public KuryeAtamaStratejisi AtamaStratejisi { get; set; }
    /// <summary>
    /// Short counts and durations cap at 32767; KuryeRes repeats EnCokEszamanliPaket per courier,
    /// and nothing here reconciles the two values.
    /// </summary>
    public short EnCokEszamanliPaket { get; set; }
    public short KonumGuncellemeSaniye { get; set; }
    public int TeslimatYaricapMetre { get; set; }
    public bool PazarYeriPaketleriDahilMi { get; set; }
    public string? RotaSunucusuAdresi { get; set; }
    /// <summary>
    /// Coordinates are nullable doubles, so a missing position is null rather than zero.
    /// </summary>
    public double? IsletmeEnlem { get; set; }
    public double? IsletmeBoylam { get; set; }
    public short OrtalamaHazirlikDakikasi { get; set; }
    public bool KonumGecmisiSaklansinMi { get; set; }
    public short KonumGecmisiSaklamaGunu { get; set; }
}

public class KuryeRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public Guid PersonelId { get; set; }
    public string? Ad { get; set; }
    public KuryeAracTipi AracTipi { get; set; }
    public string? PlakaNo { get; set; }
    public KuryeDurumu Durum { get; set; }
    public short EnCokEszamanliPaket { get; set; }

    /// <summary>O anda bu kuryeye atanmış, henüz teslim edilmemiş paket sayısı.</summary>
    public int AcikTeslimatSayisi { get; set; }

    public double? SonEnlem { get; set; }
    public double? SonBoylam { get; set; }
    public DateTime? SonKonumTarihi { get; set; }
    public DateTime? TahminiDonusTarihi { get; set; }
    /// <summary>
    /// A long, wider than the int AcikTeslimatSayisi.
    /// </summary>
    public long ToplamTeslimatSayisi { get; set; }
    public bool Aktif { get; set; }
}
