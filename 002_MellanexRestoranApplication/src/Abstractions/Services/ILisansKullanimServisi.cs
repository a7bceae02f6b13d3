using System.Threading.Tasks;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Application.Abstractions.Services;

/// <summary>
/// Lisans kullanım bilgisi.
/// </summary>
public interface ILisansKullanimServisi
{
    /// <summary>Mevcut kullanım.</summary>
    Task<MellanexResultDto<LisansKullanimRes>> KullanimGetirAsync();
}
