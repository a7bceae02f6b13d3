/*
 * Holds a SalonAdi plus MasaSayisi and MasaKapasitesi as short values.
 */
namespace Mellanex.Restoran.Application.Dtos.Requests;

public class KurulumMekanReq
{
    public string SalonAdi { get; set; } = string.Empty;
    public short MasaSayisi { get; set; }
    public short MasaKapasitesi { get; set; }
}
