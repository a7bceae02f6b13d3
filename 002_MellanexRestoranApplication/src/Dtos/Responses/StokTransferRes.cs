/*
 * Response shapes for a stock transfer between KaynakSube/HedefSube and KaynakDepo/HedefDepo ids,
 * with nullable display names, a StokTransferDurumu status, send and receipt dates, notes and line
 * items. Each StokTransferSatiriRes line carries a StokKalemId, a StokBirim, the sent Miktar and a
 * separate TeslimAlinanMiktar.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class StokTransferRes : MellanexDto {
    public Guid Id { get; set; }
    public Guid SubeId { get; set; }
    public string? KaynakSubeAdi { get; set; }
    public Guid HedefSubeId { get; set; }
    public string? HedefSubeAdi { get; set; }
    public Guid KaynakDepoId { get; set; }
    public string? KaynakDepoAdi { get; set; }
    public Guid HedefDepoId { get; set; }
    public string? HedefDepoAdi { get; set; }
    public string? GonderenAdi { get; set; }
    public string? TeslimAlanAdi { get; set; }
    public StokTransferDurumu Durum { get; set; }
    public DateTime GonderimTarihi { get; set; }
    public DateTime? TeslimTarihi { get; set; }
    public string? Aciklama { get; set; }
    public string? SonucNotu { get; set; }
    /// <summary>
    /// Starts as an empty list, so a mapper that sets nothing still yields [] rather than null.
    /// </summary>
    public List<StokTransferSatiriRes> Satirlar { get; set; } = [];
}

public class StokTransferSatiriRes : MellanexDto {
    public Guid Id { get; set; }
    public Guid StokKalemId { get; set; }
    public string? StokKalemAdi { get; set; }
    public StokBirim Birim { get; set; }
    public decimal Miktar { get; set; }
    public decimal TeslimAlinanMiktar { get; set; }
}
