/*
 * Summary row for one CariId, holding identifying text, decimal totals and Bakiye, limit and term
 * settings, four Yaslandirma buckets, and a LimitAsildiMi flag. Every figure is assigned by the
 * code that builds the object and none is computed here. Bakiye is therefore not kept in step with
 * BorcToplami or TahsilatToplami automatically.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class CariBakiyeRes : MellanexDto
{
    public Guid CariId { get; set; }

    public string Ad { get; set; } = string.Empty;

    public string Telefon { get; set; } = string.Empty;

    public decimal BorcToplami { get; set; }

    public decimal TahsilatToplami { get; set; }

    public decimal Bakiye { get; set; }

    /// <summary>
    /// Nullable, so callers must not assume a date is present.
    /// </summary>
    public DateTime? SonHareketTarihi { get; set; }

    public string? Kod { get; set; }

    public decimal AcilisBakiyesi { get; set; }

    public decimal RiskLimiti { get; set; }

    public short VadeGunu { get; set; }

    public decimal VadesiGecenTutar { get; set; }

    public int GecikmeGunu { get; set; }

    public decimal Yaslandirma030 { get; set; }

    public decimal Yaslandirma3160 { get; set; }

    public decimal Yaslandirma6190 { get; set; }

    public decimal Yaslandirma90Ustu { get; set; }

    public bool LimitAsildiMi { get; set; }
}
