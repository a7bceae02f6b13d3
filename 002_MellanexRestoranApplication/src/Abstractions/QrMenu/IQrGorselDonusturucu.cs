using Mellanex.Restoran.Application.Dtos.QrMenu;

namespace Mellanex.Restoran.Application.Abstractions.QrMenu;

/// <summary>
/// Yüklenen görseli aynı yüklemede logolu ve logosuz olarak hazırlamak için port.
/// </summary>
public interface IQrGorselDonusturucu
{
    /// <summary>
    /// One call produces both variants from the same source bytes.
    /// </summary>
    QrGorselCifti Donustur(byte[] kaynak);
}
