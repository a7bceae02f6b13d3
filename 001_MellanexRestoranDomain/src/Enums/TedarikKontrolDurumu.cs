namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Alim kaleminin miktar kontrolu sonucu. Toptanci akisi kirik/zayi/beklenmiyor alanlariyla
/// ayrica doldurur; restoran akisi bunlari null birakir.
/// </summary>
public enum TedarikKontrolDurumu
{
    /// <summary>
    /// Bekliyor is zero, so an unset check result reads as pending.
    /// </summary>
    Bekliyor = 0,
    Eksik = 1,
    Tam = 2,
    Fazla = 3
}
