using Mellanex.Restoran.Application.Dtos.Lisans;

namespace Mellanex.Restoran.Application.Abstractions.Lisans;

/// <summary>
/// Kabuğun çevrimdışı önbelleğe aldığı işletme profilini okuma kapısı.
/// </summary>
public interface IIsletmeProfilKaynagi
{
    /// <summary>
    /// Returns the cached profile without going to the server.
    /// </summary>
    IsletmeProfilBilgisi Profil { get; }

    /// <summary>
    /// Önbellekten bağımsız, sunucudan tazeleyerek okuma.
    /// </summary>
    Task<IsletmeProfilBilgisi> YenileAsync(CancellationToken jeton);

    /// <summary>
    /// Anahtar kardeş şube envanterinde mi? <c>null</c>: sorgulanamadı.
    /// </summary>
    Task<bool?> SubeAnahtariMiAsync(string anahtar, CancellationToken jeton);
}
