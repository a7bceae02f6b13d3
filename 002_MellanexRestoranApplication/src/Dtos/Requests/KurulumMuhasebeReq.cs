/*
 * Carries a KasaAdi, an AcilisBakiyesi and a HesapKodu that defaults to "100.01".
 */
namespace Mellanex.Restoran.Application.Dtos.Requests;

public class KurulumMuhasebeReq
{
    public string KasaAdi { get; set; } = string.Empty;
    public decimal AcilisBakiyesi { get; set; }
    public string HesapKodu { get; set; } = "100.01";
}
