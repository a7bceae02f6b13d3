namespace Mellanex.Restoran.Application.Dtos.QrMenu;

/// <summary>
/// Sürüm gönderiminin sonucunu taşır.
/// </summary>
/// <param name="Surum">etkin sürüm</param>
/// <param name="YayindaMi">işlem sonrası yayın durumu</param>
/// <param name="EksikGorseller">eksik görseller</param>
/// <param name="MenuAdresi">menü adresi</param>
public record QrGonderimYaniti(long Surum, bool YayindaMi, IReadOnlyList<string> EksikGorseller, string MenuAdresi);
