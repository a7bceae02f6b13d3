using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

public class StokKalem : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    /// <summary>Kalemin tutulduğu depo.</summary>
    public Guid DepoId { get; set; }
    /// <summary>Kalemin tedarikçisi.</summary>
    public Guid? TedarikciId { get; set; }
    public Tedarikci? Tedarikci { get; set; }

    public string Ad { get; set; } = string.Empty;
    public StokBirim Birim { get; set; }
    /// <summary>1 kasa/koli kaç <see cref="Birim"/> eder.</summary>
    public int PaketIciAdet { get; set; }
    /// <summary>
    /// Changed through movements; every change should be recorded as a stock movement.
    /// </summary>
    public decimal MevcutMiktar { get; set; }
    public decimal KritikSeviye { get; set; }
    /// <summary>Sipariş verildikten sonra teslim edilene kadar geçen gün sayısı.</summary>
    public int TedarikSuresiGun { get; set; } = 2;
    public decimal SonAlisFiyati { get; set; }
    /// <summary>
    /// Average cost as opposed to the last purchase price; both can differ.
    /// </summary>
    public decimal OrtalamaMaliyet { get; set; }
    public string? Barkod { get; set; }
    public decimal MaksimumSeviye { get; set; }
    /// <summary>Kalemin parti bazında takip edilip edilmediği.</summary>
    public bool PartiTakipli { get; set; }
    /// <summary>Son kullanma tarihine kaç gün kala uyarı verileceği.</summary>
    public int SktUyariGunu { get; set; }

    /// <summary>
    /// A version number that changes with the row.
    /// </summary>
    public int Versiyon { get; set; }

    public virtual Depo Depo { get; set; } = null!;
}
