using System.Threading.Tasks;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Application.Abstractions.Services;

/// <summary>Modül kurulum adımları.</summary>
public interface IKurulumModulAdimlari
{
    /// <summary>Stok modülü kurulumu.</summary>
    Task<KurulumDurumRes> StokKurAsync(KurulumStokReq req);

    /// <summary>Muhasebe modülü kurulumu.</summary>
    Task<KurulumDurumRes> MuhasebeKurAsync(KurulumMuhasebeReq req);
}
