using System.Threading.Tasks;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Application.Abstractions.Services;

/// <summary>Kurulum ilerleyişi — web kurulum ekranının durum adımları.</summary>
public interface IKurulumDurumServisi
{
    /// <summary>Kurulumun güncel durumu.</summary>
    Task<KurulumDurumRes> DurumGetirAsync();

    /// <summary>Kurulum modu mu.</summary>
    Task<bool> KurulumModuMuAsync();

    /// <summary>İlk yöneticiyi oluşturur.</summary>
    Task<MellanexResultDto<KurulumDurumRes>> IlkYoneticiOlusturAsync(KurulumYoneticiReq req);

    /// <summary>Kurulum türünü kaydet.</summary>
    Task<KurulumDurumRes> KurulumTuruKaydetAsync(KurulumTuruReq req);

    /// <summary>Mekan kurulumu.</summary>
    Task<KurulumDurumRes> MekanKurAsync(KurulumMekanReq req);

    /// <summary>Katalog kurulumu.</summary>
    Task<KurulumDurumRes> KatalogKurAsync(KurulumKatalogReq req);

    /// <summary>Mutfak kurulumu.</summary>
    Task<KurulumDurumRes> MutfakKurAsync(KurulumMutfakReq req);
}
