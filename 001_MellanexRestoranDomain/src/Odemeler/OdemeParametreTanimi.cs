/*
 * Adds only defaults for the optional parameters and GizliMi, a read-only alias of Gizli.
 */
namespace Mellanex.Restoran.Domain.Odemeler;

/// <summary>Bir ödeme sağlayıcısının ayar parametresi.</summary>
public sealed record OdemeParametreTanimi(string Anahtar, string Etiket, string? Ipucu = null,
    bool Zorunlu = false, bool Gizli = false, string? Varsayilan = null)
{
    public bool GizliMi => Gizli;
}
