/*
 * A SubeKurulumuMu flag paired with a SubeAdi that defaults to empty.
 */
namespace Mellanex.Restoran.Application.Dtos.Requests;

public class KurulumTuruReq
{
    public bool SubeKurulumuMu { get; set; }
    public string SubeAdi { get; set; } = string.Empty;
}
