using System;
using System.Threading.Tasks;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Application.Abstractions.Services;

/// <summary>
/// Personel oturum yaşam döngüsü.</summary>
public interface IOturumServisi
{
    /// <summary>Yeni oturum başlatır.</summary>
    Task<MellanexResultDto<OturumRes>> BaslatAsync(OturumBaslatReq req);

    /// <summary>
    /// Personelin bu cihazdaki oturumu geçerli mi.
    /// </summary>
    Task<bool> OturumGecerliMiAsync(Guid personelId, string cihazKimligi);

    /// <summary>
    /// Oturumun geçersizlik nedeni.
    /// </summary>
    Task<OturumGecersizlikNedeni> GecersizlikNedeniAsync(Guid personelId, string cihazKimligi,
        DateTime? jetonUretimTarihi = null);

    /// <summary>Oturumu kapatır.</summary>
    Task<MellanexResultDto> KapatAsync(Guid personelId, string cihazKimligi);
}
