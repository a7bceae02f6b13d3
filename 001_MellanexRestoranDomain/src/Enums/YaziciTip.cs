namespace Mellanex.Restoran.Domain.Enums;

public enum YaziciTip
{
    Tcp = 1,
    /// <summary>
    /// Ag shares value 1 with Tcp, so ToString on 1 may return either name.
    /// </summary>
    Ag = 1,      // Eski değer — Tcp olarak adlandırıldı
    Windows = 2,
    Com = 3,
    Lpt = 4
}
