using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Bakiyeyi değiştiren defterdeki tek kayıt — her yükleme, aktarım,
/// harcama ve iade için bir satır oluşur. Hangi belgeyle olduğu
/// <see cref="BelgeId"/> üzerinden izlenebilir.
/// </summary>
public class KontorHareket:MellanexBaseEntity
{
    /// <summary>
    /// Each ledger row points to exactly one wallet.
    /// </summary>
    public Guid CuzdaniId { get; set; }
    public KontorHareketTuru Tur { get; set; }

    /// <summary>
    /// İşlemin adedi.
    /// </summary>
    public int Miktar { get; set; }

    /// <summary>
    /// İlgili belge; yoksa null.
    /// </summary>
    public Guid? BelgeId { get; set; }
    public string? Aciklama { get; set; }
    public DateTime Tarih { get; set; }
    /// <summary>
    /// These snapshots allow the ledger to be checked row by row against the wallet balance.
    /// </summary>
    public int OncekiBakiye { get; set; }
    public int SonrakiBakiye { get; set; }

    public virtual KontorCuzdani Cuzdani { get; set; } = null!;
}
