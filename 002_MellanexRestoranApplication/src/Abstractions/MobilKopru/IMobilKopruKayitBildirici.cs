namespace Mellanex.Restoran.Application.Abstractions.MobilKopru;

/// <summary>
/// Kayıt değişikliklerini geçitleyiciye bildiren yerel kapı.
/// </summary>
public interface IMobilKopruKayitBildirici
{
    /// <summary>
    /// Wakes the gateway after a registration change.
    /// </summary>
    void KayitYenilendi();

    /// <summary>
    /// Geçitleyicinin hizmet durduğunda sonlandırdığı simge.
    /// </summary>
    CancellationToken Jeton { get; }
}
