/*
 * Bundles a dashboard report for one RaporModulu: a creation timestamp plus eight sequences
 * covering periods, daily and monthly trends, products, payments, channels, hours and staff.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class KokpitRaporRes : MellanexDto
{
    public DateTime OlusturmaTarihi { get; set; }
    public RaporModulu Modul { get; set; }
    /// <summary>
    /// Each sequence defaults to Array.Empty, a shared empty array, so it can be enumerated without
    /// a null check; a lazily evaluated IEnumerable assigned here would run again on each
    /// enumeration.
    /// </summary>
    public IEnumerable<DonemOzetRes> Donemler { get; set; } = Array.Empty<DonemOzetRes>();
    public IEnumerable<GunlukCiroRes> GunlukTrend { get; set; } = Array.Empty<GunlukCiroRes>();
    public IEnumerable<AylikCiroRes> AylikTrend { get; set; } = Array.Empty<AylikCiroRes>();
    public IEnumerable<UrunSatisOzetRes> EnCokSatanlar { get; set; } = Array.Empty<UrunSatisOzetRes>();
    public IEnumerable<OdemeTipiOzetRes> OdemeDagilimi { get; set; } = Array.Empty<OdemeTipiOzetRes>();
    public IEnumerable<SatisKanaliOzetRes> KanalKirilimi { get; set; } = Array.Empty<SatisKanaliOzetRes>();
    public IEnumerable<SaatlikCiroRes> SaatlikYogunluk { get; set; } = Array.Empty<SaatlikCiroRes>();
    public IEnumerable<PersonelCiroRes> PersonelPerformansi { get; set; } = Array.Empty<PersonelCiroRes>();
}
