/*
 * Row for TedarikListesiRes; Birim is a plain string here, not the StokBirim enum used by
 * StokTransferSatiriRes.
 */
namespace Mellanex.Restoran.Application.Dtos.Responses;

public class TedarikListesiSatiriRes
{
    public Guid StokKalemId { get; set; }
    public string Ad { get; set; } = string.Empty;
    public string Birim { get; set; } = string.Empty;
    public decimal MevcutMiktar { get; set; }
    public decimal KritikSeviye { get; set; }
    public decimal OnerilenMiktar { get; set; }
}
