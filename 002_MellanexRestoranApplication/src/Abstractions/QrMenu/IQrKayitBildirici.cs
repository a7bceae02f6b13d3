namespace Mellanex.Restoran.Application.Abstractions.QrMenu;

/// <summary>
/// Kayıt değişikliğini akış ucuna bildiren yerel kapı.
/// </summary>
public interface IQrKayitBildirici
{
    /// <summary>
    /// Wakes the stream endpoint after a registration change. Jeton is the token it stops on.
    /// </summary>
    void KayitYenilendi();
    CancellationToken Jeton { get; }
}
