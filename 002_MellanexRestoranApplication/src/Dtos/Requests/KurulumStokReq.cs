/*
 * Pairs an optional DepoAdi with an initially empty list of items, each with an Ad, a StokBirim
 * defaulting to Adet and a KritikSeviye.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class KurulumStokReq
{
    public string? DepoAdi { get; set; }
    public List<KurulumStokKalemReq> Kalemler { get; set; } = new();
}

public class KurulumStokKalemReq
{
    public string Ad { get; set; } = string.Empty;
    public StokBirim Birim { get; set; } = StokBirim.Adet;
    public decimal KritikSeviye { get; set; }
}
