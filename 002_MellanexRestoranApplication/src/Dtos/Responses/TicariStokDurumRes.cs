/*
 * Plain per-UrunId response with GirenMiktar, CikanMiktar and NetMiktar as three stored decimals;
 * nothing here computes NetMiktar.
 */
namespace Mellanex.Restoran.Application.Dtos.Responses;

public class TicariStokDurumRes
{
    public Guid UrunId { get; set; }
    public string UrunAdi { get; set; } = string.Empty;
    public decimal GirenMiktar { get; set; }
    public decimal CikanMiktar { get; set; }
    public decimal NetMiktar { get; set; }
}
