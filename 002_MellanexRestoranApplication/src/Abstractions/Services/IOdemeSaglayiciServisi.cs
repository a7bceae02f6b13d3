using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Services;

/// <summary>Ödeme sağlayıcı kataloğu ve ödeme tipi parametreleri.</summary>
public interface IOdemeSaglayiciServisi
{
    /// <summary>Sağlayıcı kataloğu; <paramref name="tur"/> verilirse o türe göre süzülür.</summary>
    IReadOnlyList<OdemeSaglayiciRes> KatalogGetir(OdemeTuru? tur);

    /// <summary>Ödeme tipinin parametreleri.</summary>
    Task<MellanexResultDto<OdemeParametreleriRes>> ParametreleriGetirAsync(Guid odemeTipiId);

    /// <summary>Ödeme tipinin parametrelerini kaydet.</summary>
    Task<MellanexResultDto<OdemeParametreleriRes>> ParametreleriKaydetAsync(Guid odemeTipiId, OdemeParametreleriReq req);
}
