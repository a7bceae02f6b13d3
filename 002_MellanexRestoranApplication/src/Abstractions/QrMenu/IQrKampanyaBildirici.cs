namespace Mellanex.Restoran.Application.Abstractions.QrMenu;

/// <summary>
/// Akış ucunun masaya gönderilecek kampanya değişikliğini uyandırmak için kullandığı yerel kapı.
/// </summary>
public interface IQrKampanyaBildirici
{
    /// <summary>
    /// Wakes waiting streams after a campaign change. Jeton is the token they stop on.
    /// </summary>
    void KampanyaDegisti();
    CancellationToken Jeton { get; }
}
