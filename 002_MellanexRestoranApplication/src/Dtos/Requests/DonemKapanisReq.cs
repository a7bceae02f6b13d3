/*
 * Holds a Baslangic and Bitis pair, and does not check their order.
 */
namespace Mellanex.Restoran.Application.Dtos.Requests;

public class DonemKapanisReq
{
    public DateTime Baslangic { get; set; }
    public DateTime Bitis { get; set; }
}
