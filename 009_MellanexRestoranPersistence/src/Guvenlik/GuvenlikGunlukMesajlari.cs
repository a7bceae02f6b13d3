namespace Mellanex.Restoran.Persistence.Guvenlik
{
    /// <summary>
    /// Güvenlik işlemlerinde kullanılan günlük mesaj şablonları.
    /// </summary>
    internal static class GuvenlikGunlukMesajlari
    {
        /// <summary>
        /// {Sayi} is a structured logging placeholder filled with the record count.
        /// </summary>
        internal const string DuzMetinKayitSifrelendi = "Duz metin saklanan {Sayi} hassas kayit sifrelendi.";
    }
}
