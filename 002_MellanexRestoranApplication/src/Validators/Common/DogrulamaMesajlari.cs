/*
 * Holds Turkish message texts for FluentValidation rules. Some carry brace placeholders the
 * library fills in, and the rest are fixed sentences whose limits, such as PIN length and photo
 * size, are written as literal text.
 */
namespace Mellanex.Restoran.Application.Validators.Common;

/// <summary>
/// FluentValidation kural mesajları. <c>{PropertyName}</c> ve <c>{MaxLength}</c>
/// yer tutucuları FluentValidation tarafından otomatik doldurulur.
/// </summary>
public static class DogrulamaMesajlari
{
    public const string Zorunlu = "{PropertyName} zorunludur.";
    public const string EnFazlaKarakter = "{PropertyName} en fazla {MaxLength} karakter olabilir.";
    public const string SifirdanBuyuk = "{PropertyName} sıfırdan büyük olmalıdır.";
    public const string NegatifOlamaz = "{PropertyName} negatif olamaz.";
    public const string GecersizDeger = "{PropertyName} geçerli bir değer olmalıdır.";
    public const string RenkKoduFormati = "{PropertyName} #RRGGBB biçiminde olmalıdır.";
    /// <summary>
    /// The 4 and 8 are plain text, not placeholders, so changing a rule's bounds leaves this
    /// message unchanged.
    /// </summary>
    public const string PinFormati = "PIN 4 ile 8 arası rakamdan oluşmalıdır.";
    public const string FotoCokBuyuk = "Fotoğraf en fazla 3 MB olabilir.";
    public const string KullaniciAdiFormati = "Kullanıcı adı en az 3 karakter olmalı; harf, rakam, nokta, tire ve alt çizgi içerebilir. Türkçe harfler kaydedilirken ASCII karşılığına çevrilir (ş harfi s olur).";
    /// <summary>
    /// Uses {MinLength}, which FluentValidation fills for minimum-length rules such as
    /// MinimumLength. The summary above names only the other two placeholders.
    /// </summary>
    public const string SifreKisa = "Şifre en az {MinLength} karakter olmalıdır.";
    public const string VirmanKaynakTekHesap = "Kaynak olarak yalnız bir kasa ya da banka seçilmelidir.";
    public const string VirmanHedefTekHesap = "Hedef olarak yalnız bir kasa ya da banka seçilmelidir.";
    public const string VirmanFarkliHesap = "Kaynak ve hedef hesap aynı olamaz.";
}
