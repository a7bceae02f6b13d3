namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Kuryenin anlık durumu.
/// </summary>
public enum KuryeDurumu
{
    /// <summary>
    /// MesaiDisi is 1, so an unset value (0) matches no courier status.
    /// </summary>
    MesaiDisi = 1,
    Bosta = 2,
    Pakette = 3,
    Donuyor = 4,
    Molada = 5
}
