namespace Mellanex.Restoran.Application.Dtos.QrMenu;

/// <param name="MenuAdresi">menü adresi</param>
public record QrKayitYaniti(string AnahtarKimligi, string GizliAnahtar, string IsletmeSlug, string SubeSlug, string MenuAdresi, DateTime LisansBitisTarihi);
