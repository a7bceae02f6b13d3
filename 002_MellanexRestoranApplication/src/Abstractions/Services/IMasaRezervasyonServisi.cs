using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Services;

/// <summary>
/// Masa rezervasyonu.</summary>
public interface IMasaRezervasyonServisi
{
    /// <summary>Liste — tarih aralığı, masa ve durum süzgeçleri.</summary>
    Task<MellanexResultDto<List<MasaRezervasyonRes>>> ListeleAsync(DateTime? baslangic, DateTime? bitis,
                                                                    Guid? masaId, MasaRezervasyonDurumu? durum);

    /// <summary>Yeni rezervasyon.</summary>
    Task<MellanexResultDto<MasaRezervasyonRes>> OlusturAsync(MasaRezervasyonOlusturReq req);

    /// <summary>Rezervasyonu güncelle.</summary>
    Task<MellanexResultDto<MasaRezervasyonRes>> GuncelleAsync(Guid id, MasaRezervasyonGuncelleReq req);

    /// <summary>Rezervasyon durumunu güncelle.</summary>
    Task<MellanexResultDto<MasaRezervasyonRes>> DurumGuncelleAsync(Guid id, MasaRezervasyonDurumReq req);

    /// <summary>Rezervasyonu iptal et.</summary>
    Task<MellanexResultDto<MasaRezervasyonRes>> IptalAsync(Guid id);
}
