using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Banka hesabi.
/// </summary>
public class Banka : MellanexBaseEntity, ISubeliVarlik
{
    /// <summary>
    /// Bank account scoped to one branch.
    /// </summary>
    public Guid SubeId { get; set; }
    public string Ad { get; set; } = string.Empty;
    /// <summary>
    /// Ad names the account in this system; BankaAdi is the bank's own name.
    /// </summary>
    public string? BankaAdi { get; set; }
    /// <summary>
    /// Bankanin subesi.
    /// </summary>
    public string? Sube { get; set; }
    /// <summary>
    /// Account number and IBAN are optional free text, with no format check in this type.
    /// </summary>
    public string? HesapNo { get; set; }
    public string? Iban { get; set; }
    /// <summary>
    /// Hesabin acilis bakiyesi.
    /// </summary>
    public decimal AcilisBakiyesi { get; set; }
    /// <summary>
    /// Doviz kodu — varsayilan "TRY".
    /// </summary>
    public string DovizKodu { get; set; } = "TRY";
    /// <summary>
    /// Free-text note.
    /// </summary>
    public string? Aciklama { get; set; }
}
