using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Hazırlık istasyonunun depodan ihtiyacını bildirmesi — <see cref="StokTransfer"/>
/// değil, aynı şube içi talep. Talep karşılanır ya da reddedilir.
/// </summary>
public class StokTalebi : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    /// <summary>
    /// Null when the request is not tied to a prep station.
    /// </summary>
    public Guid? KdsIstasyonId { get; set; }
    public Guid TalepEdenPersonelId { get; set; }
    public Guid? KarsilayanPersonelId { get; set; }
    public DateTime TalepTarihi { get; set; }
    public DateTime? SonuclanmaTarihi { get; set; }
    /// <summary>
    /// Starts as waiting; the result date and the fulfilling staff member are set when it is
    /// decided.
    /// </summary>
    public StokTalepDurumu Durum { get; set; } = StokTalepDurumu.Bekliyor;

    public string? Aciklama { get; set; }
    /// <summary>Ret gerekçesi veya karşılamada yapılan düzenleme — talep eden görsün diye.</summary>
    public string? SonucNotu { get; set; }

    public virtual KdsIstasyon? KdsIstasyon { get; set; }
    public virtual Personel TalepEdenPersonel { get; set; } = null!;
    public virtual Personel? KarsilayanPersonel { get; set; }
    public virtual ICollection<StokTalepSatiri> Satirlar { get; set; } = new List<StokTalepSatiri>();
}
