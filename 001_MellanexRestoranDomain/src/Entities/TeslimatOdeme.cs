using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Bir <see cref="Teslimat"/> için tek bir ödeme satırı.
/// </summary>
public class TeslimatOdeme : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    /// <summary>
    /// Parent delivery; SubeId is repeated here so the row can be filtered by branch on its own.
    /// </summary>
    public Guid TeslimatId { get; set; }

    /// <summary>
    /// Each row carries one payment type and amount, so a delivery paid by card and cash has two
    /// rows.
    /// </summary>
    public Guid OdemeTipiId { get; set; }
    public decimal Tutar { get; set; }

    /// <summary>İlgili adisyon ödemesine isteğe bağlı bağlantı.</summary>
    public Guid? AdisyonOdemeId { get; set; }

    public virtual Teslimat? Teslimat { get; set; }
    public virtual OdemeTipi? OdemeTipi { get; set; }
}
