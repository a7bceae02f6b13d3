/*
 * Kalemler is nullable and has no initializer, so an unset request holds null rather than an empty
 * list.
 */
namespace Mellanex.Restoran.Application.Dtos.Requests;

public class QrSiparisOnayReq
{
    public List<QrOnayKalemi>? Kalemler { get; set; }
}

public class QrOnayKalemi
{
    public Guid UrunId { get; set; }
    public int Miktar { get; set; }
    public List<Guid>? SecenekIdleri { get; set; }
    public string? MutfakNotu { get; set; }
}
