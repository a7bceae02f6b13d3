/*
 * Records a cheque or promissory note for one branch, tied to a current account through CariId,
 * with its kind, direction, state, amount, due date and optional bank, serial number and note.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

public class CekSenet : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    public CekSenetTuru Tur { get; set; }
    public CekSenetYon Yon { get; set; }
    /// <summary>
    /// New records start in the Portfoyde state unless another state is set.
    /// </summary>
    public CekSenetDurumu Durum { get; set; } = CekSenetDurumu.Portfoyde;
    public Guid CariId { get; set; }
    public decimal Tutar { get; set; }
    public DateTime VadeTarihi { get; set; }
    public string? BankaAdi { get; set; }
    public string? SeriNo { get; set; }
    public string? Aciklama { get; set; }

    public virtual Cari Cari { get; set; } = default!;
}
