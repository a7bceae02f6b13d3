namespace Mellanex.Restoran.Application.Dtos.QrMenu;

/// <summary>Tek bir görsel: içerik damgası + ham bayt.</summary>
/// <param name="Hash">içerik damgası</param>
/// <param name="Icerik">ham bayt</param>
public record QrGorsel(string Hash, byte[] Icerik);

/// <summary>Bir görselin kart ve büyük düzeyleri.</summary>
/// <param name="Kart">kart düzeyi</param>
/// <param name="Buyuk">büyük düzey</param>
public record QrGorselCifti(QrGorsel Kart, QrGorsel Buyuk);
