namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Barkod/QR kodundan bulunabilen varlık türleri.
/// </summary>
public enum KodluVarlik
{
    /// <summary>
    /// No member has the value 0, so a default-initialised field matches none of these kinds.
    /// </summary>
    Urun = 1,
    Personel = 2,
    Cari = 3
}
