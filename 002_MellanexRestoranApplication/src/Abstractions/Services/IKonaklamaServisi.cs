using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Application.Abstractions.Services;

/// <summary>Folyo/depozito operasyonları.</summary>
public interface IKonaklamaServisi
{
    /// <summary>Açık konaklamalar.</summary>
    Task<MellanexResultDto<IEnumerable<KonaklamaRes>>> AcikListeGetirAsync();

    /// <summary>Folyo.</summary>
    Task<MellanexResultDto<KonaklamaRes>> FolyoGetirAsync(Guid id);

    /// <summary>Folyoya hareket ekler.</summary>
    Task<MellanexResultDto<KonaklamaRes>> HareketEkleAsync(Guid id, KonaklamaHareketReq req);

    /// <summary>Çıkış yap.</summary>
    Task<MellanexResultDto<KonaklamaRes>> CikisYapAsync(Guid id);

    /// <summary>Oda ızgarası.</summary>
    Task<MellanexResultDto<IEnumerable<OdaRackRes>>> RackGetirAsync();
}
