namespace Mellanex.Restoran.Application.Abstractions.Lisans;

/// <summary>
/// Merkezin lisans değişikliği sinyalini yerel önbelleğe yansıtma kapısı.
/// </summary>
public interface ILisansSinyalIsleyici
{
    /// <summary>
    /// Handles a change signal from the centre, identified by name.
    /// </summary>
    Task IsleAsync(string sinyalAdi, CancellationToken jeton);

    /// <summary>
    /// Runs when the connection is made, for changes that arrived while offline.
    /// </summary>
    Task BaglantidaIsleAsync(CancellationToken jeton);
}
