/*
 * Request where Tur defaults to Musteri, Ad and Telefon are non-null empty strings, and the tax,
 * contact and note fields are optional.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class CariReq : MellanexDto
{
    public CariTuru Tur { get; set; } = CariTuru.Musteri;
    public string? Kod { get; set; }
    public string Ad { get; set; } = string.Empty;
    public string Telefon { get; set; } = string.Empty;
    public Guid? MusteriTuruId { get; set; }
    public string? Adres { get; set; }
    public string? Yetkili { get; set; }
    public string? Eposta { get; set; }
    public string? VergiDairesi { get; set; }
    public string? VergiNo { get; set; }
    /// <summary>
    /// EFaturaMukellefiMi and GibEtiketi are independent here; this class does not require one when
    /// the other is set.
    /// </summary>
    public bool EFaturaMukellefiMi { get; set; }
    public string? GibEtiketi { get; set; }
    /// <summary>
    /// The money fields default to 0, and VadeGunu is a short, so it cannot exceed 32767.
    /// </summary>
    public decimal AcilisBakiyesi { get; set; }
    public decimal RiskLimiti { get; set; }
    public short VadeGunu { get; set; }
    public string? Notlar { get; set; }
    public bool Aktif { get; set; } = true;
}
