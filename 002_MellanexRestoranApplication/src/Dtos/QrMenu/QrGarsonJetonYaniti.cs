namespace Mellanex.Restoran.Application.Dtos.QrMenu;

/// <summary>
/// Garson için üretilen jetonu döndürür.
/// </summary>
/// <param name="Jeton">garson jetonu</param>
/// <param name="MasaNo">jetonun bağlı olduğu masa numarası</param>
/// <param name="BitisTarihi">jetonun geçerlilik sonu</param>
/// <param name="MenuAdresi">menü adresi</param>
public record QrGarsonJetonYaniti(string Jeton, string MasaNo, DateTime BitisTarihi, string MenuAdresi);
