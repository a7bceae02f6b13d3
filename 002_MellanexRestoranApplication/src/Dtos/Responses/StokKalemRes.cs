/*
 * Carries one StokKalemRes record with quantity, level and cost fields as plain properties, and
 * computes none of them.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class StokKalemRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public Guid SubeId { get; set; }
    public Guid DepoId { get; set; }
    public Guid? TedarikciId { get; set; }
    public string? TedarikciAdi { get; set; }
    public string? SubeAdi { get; set; }
    public string Ad { get; set; } = string.Empty;
    public StokBirim Birim { get; set; }
    /// <summary>
    /// PaketIciAdet, SktUyariGunu and TedarikSuresiGun are ints that read as 0 when unset.
    /// </summary>
    public int PaketIciAdet { get; set; }
    public decimal MevcutMiktar { get; set; }
    public decimal KritikSeviye { get; set; }
    public int SktUyariGunu { get; set; }
    public decimal SonAlisFiyati { get; set; }
    /// <summary>
    /// KritikSeviyedeMi is a stored flag that is not computed from MevcutMiktar and KritikSeviye,
    /// so it can disagree with them if the producer sets them apart.
    /// </summary>
    public bool KritikSeviyedeMi { get; set; }
    public decimal OrtalamaMaliyet { get; set; }
    public string? Barkod { get; set; }
    public int TedarikSuresiGun { get; set; }
    public decimal MaksimumSeviye { get; set; }
    public bool PartiTakipli { get; set; }
    public bool Aktif { get; set; }
}
