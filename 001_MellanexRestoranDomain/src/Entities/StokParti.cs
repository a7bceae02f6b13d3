using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Tek bir girdi partisinin parti numaralı izi. Partisi izlenmeyen
/// (<see cref="StokKalem.PartiTakipli"/> = false) kalemlerde bu tablo kullanılmaz.
/// </summary>
public class StokParti : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    public Guid StokKalemId { get; set; }

    public string PartiNo { get; set; } = string.Empty;
    public DateTime? SonKullanmaTarihi { get; set; }
    public decimal GirisMiktari { get; set; }
    /// <summary>
    /// Starts equal to the entry quantity and goes down as stock is used.
    /// </summary>
    public decimal KalanMiktar { get; set; }
    public decimal BirimMaliyet { get; set; }
    /// <summary>
    /// Defaults to the warehouse location.
    /// </summary>
    public StokKonumu Konum { get; set; } = StokKonumu.Depo;
    /// <summary>Depo içindeki raf kodu — zorunlu değil.</summary>
    public string? RafKodu { get; set; }

    public virtual StokKalem StokKalem { get; set; } = null!;
}
