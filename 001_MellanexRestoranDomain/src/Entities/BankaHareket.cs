using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// <see cref="Banka"/> hesabindaki hareket.
/// </summary>
public class BankaHareket : MellanexBaseEntity, ISubeliVarlik
{
    /// <summary>
    /// Movement rows carry their own branch id, so they are filtered by branch directly.
    /// </summary>
    public Guid SubeId { get; set; }
    public Guid BankaId { get; set; }
    /// <summary>
    /// Hareketin ilgili oldugu cari; <see cref="KasaHareket.CariId"/> ile ayni.
    /// </summary>
    public Guid? CariId { get; set; }
    /// <summary>
    /// The movement type decides the direction of the amount; Tutar carries no sign rule here.
    /// </summary>
    public BankaHareketTuru Tur { get; set; }
    public DateTime Tarih { get; set; }
    /// <summary>
    /// The amount is in the account's DovizKodu currency.
    /// </summary>
    public decimal Tutar { get; set; }
    /// <summary>
    /// Dekont no.
    /// </summary>
    public string? DekontNo { get; set; }
    public string? Aciklama { get; set; }

    /// <summary>
    /// Required link to the account this movement belongs to.
    /// </summary>
    public virtual Banka Banka { get; set; } = default!;
    public virtual Cari? Cari { get; set; }
}
