/*
 * An UrunId with a FiyatGizli flag and a short Sira value.
 */
namespace Mellanex.Restoran.Application.Dtos.Requests;

public class QrMenuSecimReq
{
    public Guid UrunId { get; set; }
    public bool FiyatGizli { get; set; }
    public short Sira { get; set; }
}
