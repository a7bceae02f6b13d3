using System.Threading.Tasks;
using Mellanex.Library.CRUD.Abstractions.Services.Common;
using Mellanex.Library.CRUD.Abstractions.Services.Common.Gets;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Application.Abstractions.Services;

/// <summary>
/// Masa servisi arayüzü.
/// </summary>
public interface IMasaService :
    IRestoranCrudServisi<MasaReq, MasaRes>,
    ICommonWithGetsService<MasaReq, MasaRes>,
    ICommonGets<MasaRes>,
    IGetAll<MasaRes>,
    IGetById<MasaRes>
{
    /// <summary>Masanın rezervasyon bilgisini ayarlar.</summary>
    Task<MellanexResultDto<MasaRes>> RezervasyonAyarlaAsync(System.Guid masaId, MasaRezervasyonReq req);
}
