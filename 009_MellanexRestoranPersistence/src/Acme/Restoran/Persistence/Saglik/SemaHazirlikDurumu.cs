namespace Mellanex.Restoran.Persistence.Saglik
{
    /// <summary>
    /// Şema ve seed verisinin hazır olup olmadığını tutan statik bayrak.
    /// Hazır değilken sağlık kontrolü başarısız döner.
    /// </summary>
    public static class SemaHazirlikDurumu
    {
        /// <summary>
        /// volatile lets the health check thread see flags set by the startup thread without locks.
        /// The flags are only ever set, never cleared.
        /// </summary>
        private static volatile bool _semaHazirMi;
        private static volatile bool _hesaplarHazirMi;

        public static bool SemaHazirMi => _semaHazirMi;

        /// <summary>Sağlık kontrolü: şema ve hesaplar hazır mı?</summary>
        public static bool HazirMi => _semaHazirMi && _hesaplarHazirMi;

        public static void HazirIsaretle() => _semaHazirMi = true;

        /// <summary>Hesapların hazır olduğunu işaretler.</summary>
        public static void HesaplarHazirIsaretle() => _hesaplarHazirMi = true;
    }
}
