using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Cari hesap — tur bilgisi <see cref="CariTuru"/> ile tutulur.
/// </summary>
public class Cari : MellanexBaseEntity
{
    /// <summary>
    /// A new account defaults to the customer type.
    /// </summary>
    public CariTuru Tur { get; set; } = CariTuru.Musteri;
    public string Ad { get; set; } = string.Empty;
    /// <summary>
    /// Telefon is required, but an empty string is allowed.
    /// </summary>
    public string Telefon { get; set; } = string.Empty;
    public string? Adres { get; set; }
    public string? Kod { get; set; }
    /// <summary>
    /// Musterinin turu (<see cref="MusteriTuru"/>). Null = tur verilmemis.
    /// </summary>
    public Guid? MusteriTuruId { get; set; }
    /// <summary>
    /// The navigation is declared non-null, yet MusteriTuruId may be null; check the id before use.
    /// </summary>
    public virtual MusteriTuru MusteriTuru { get; set; } = default!;
    public string? Yetkili { get; set; }
    public string? Eposta { get; set; }
    public string? VergiDairesi { get; set; }
    public string? VergiNo { get; set; }

    /// <summary>
    /// T.C. Kimlik No (11 hane) — gercek kisiler icin; tuzel kisilikte VKN (<see cref="VergiNo"/>, 10 hane).
    /// </summary>
    public string? Tckn { get; set; }

    /// <summary>
    /// E-Fatura mukellefi mi?
    /// </summary>
    public bool EFaturaMukellefiMi { get; set; }
    /// <summary>
    /// GIB etiketi.
    /// </summary>
    public string? GibEtiketi { get; set; }

    /// <summary>
    /// The opening balance and risk limit are plain amounts; this type does not enforce the limit.
    /// </summary>
    public decimal AcilisBakiyesi { get; set; }
    public decimal RiskLimiti { get; set; }
    /// <summary>
    /// Payment term in days, stored as a short.
    /// </summary>
    public short VadeGunu { get; set; }
    public string? Notlar { get; set; }
}
