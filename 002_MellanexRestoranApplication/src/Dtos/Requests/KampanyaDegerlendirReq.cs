/*
 * Request with an optional Zaman, a SatisTipi defaulting to Paket, an optional KuponKodu and a
 * Kalemler list that starts empty.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class KampanyaDegerlendirReq : MellanexDto
{
    /// <summary>
    /// Değerlendirmenin yapılacağı an; boş geçilebilir.
    /// </summary>
    public DateTime? Zaman { get; set; }

    public SatisTipi SatisTipi { get; set; } = SatisTipi.Paket;
    public string? KuponKodu { get; set; }
    public List<KampanyaSepetKalemReq> Kalemler { get; set; } = new();
}

/// <summary>
/// Each line carries its own SatirToplam beside BirimFiyat and Miktar, and nothing here checks that
/// 2 × 15 gives a SatirToplam of 30.
/// </summary>
public class KampanyaSepetKalemReq
{
    public Guid UrunId { get; set; }
    public Guid KategoriId { get; set; }
    public decimal BirimFiyat { get; set; }
    public decimal Miktar { get; set; }
    public decimal SatirToplam { get; set; }
}
