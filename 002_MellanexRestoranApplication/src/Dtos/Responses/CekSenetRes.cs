/*
 * Record keyed by Id with a CekSenetTuru, a CekSenetYon and a CekSenetDurumu, linked to one
 * CariId. It also carries a decimal Tutar, a VadeTarihi and optional BankaAdi, SeriNo and Aciklama
 * strings.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class CekSenetRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }

    public CekSenetTuru Tur { get; set; }

    public CekSenetYon Yon { get; set; }

    /// <summary>
    /// Non-nullable, so every record names a cari, unlike BankaHareketRes where CariId is optional.
    /// </summary>
    public Guid CariId { get; set; }

    // Navigasyon özellik (Cari.Ad) tipik DTO'ya girmediği için düz alan olarak
    // dolduruluyor; handler Include ile yükler.
    public string? CariAdi { get; set; }

    public decimal Tutar { get; set; }

    public DateTime VadeTarihi { get; set; }

    /// <summary>
    /// Plain text rather than a link to BankaRes, since no BankaId is carried here.
    /// </summary>
    public string? BankaAdi { get; set; }

    public string? SeriNo { get; set; }

    public CekSenetDurumu Durum { get; set; }

    public string? Aciklama { get; set; }

    public bool Aktif { get; set; }
}
