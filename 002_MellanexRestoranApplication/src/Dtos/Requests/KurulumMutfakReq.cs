/*
 * A KdsKullanilacakMi flag plus optional IstasyonAdi, YaziciAdi and YaziciAdresi; YaziciPortu and
 * KarakterGenisligi stay zero when unset.
 */
namespace Mellanex.Restoran.Application.Dtos.Requests;

public class KurulumMutfakReq
{
    public bool KdsKullanilacakMi { get; set; }
    public string? IstasyonAdi { get; set; }
    public string? YaziciAdi { get; set; }
    public string? YaziciAdresi { get; set; }
    public int YaziciPortu { get; set; }
    public short KarakterGenisligi { get; set; }
}
