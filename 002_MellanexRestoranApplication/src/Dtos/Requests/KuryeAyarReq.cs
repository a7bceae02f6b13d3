/*
 * Initializers give the values a caller gets when it leaves a field out: OtomatikAtamaAcikMi true
 * with the EnYakin strategy, 3 concurrent packages, 20-second location updates, a 15000-metre
 * radius, 15 minutes preparation and 7 days of kept history; ModulAcikMi and
 * PazarYeriPaketleriDahilMi start false.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

/// <summary>TeslimatAyar güncelleme isteği.</summary>
public class KuryeAyarReq : MellanexDto
{
    public bool ModulAcikMi { get; set; }
    public bool OtomatikAtamaAcikMi { get; set; } = true;
    public KuryeAtamaStratejisi AtamaStratejisi { get; set; } = KuryeAtamaStratejisi.EnYakin;
    public short EnCokEszamanliPaket { get; set; } = 3;
    public short KonumGuncellemeSaniye { get; set; } = 20;
    public bool PazarYeriPaketleriDahilMi { get; set; }
    public int TeslimatYaricapMetre { get; set; } = 15000;
    /// <summary>
    /// IsletmeEnlem and IsletmeBoylam are nullable, so an unset position stays null instead of
    /// reading as coordinate 0,0.
    /// </summary>
    public double? IsletmeEnlem { get; set; }
    public double? IsletmeBoylam { get; set; }
    public short OrtalamaHazirlikDakikasi { get; set; } = 15;
    public bool KonumGecmisiSaklansinMi { get; set; } = true;
    public short KonumGecmisiSaklamaGunu { get; set; } = 7;
}
