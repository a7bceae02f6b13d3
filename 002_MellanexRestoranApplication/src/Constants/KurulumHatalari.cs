/*
 * Two setup validation messages: stock items are required, and KDS needs the Restaurant module.
 */
namespace Mellanex.Restoran.Application.Constants;

/// <summary>Kayıt sırasında kullanıcıya dönülen Türkçe açıklamalar.</summary>
public static class KurulumHatalari
{
    public const string StokKalemiGerekli = "En az bir stok kalemi girilmelidir.";
    public const string KdsRestoranGerektirir = "Mutfak ekranı (KDS) yalnız Restoran modülüyle kullanılabilir; mutfak fişi yazıcısını seçin.";
}
