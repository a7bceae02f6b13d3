/*
 * Plain preference row with a Tur key string, an Ad string and a PushAcik flag; it has no
 * MellanexDto base.
 */
namespace Mellanex.Restoran.Application.Dtos.Responses;
public class BildirimTercihiRes
{
    public string Tur { get; set; } = string.Empty;
    public string Ad { get; set; } = string.Empty;
    public bool PushAcik { get; set; }
}
