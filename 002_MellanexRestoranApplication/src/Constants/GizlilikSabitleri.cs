using System;

namespace Mellanex.Restoran.Application.Constants
{
    /// <summary>
    /// Anonim (markasız) mod ayarları ve şifre denetimi sabitleri.
    /// </summary>
    public static class GizlilikSabitleri
    {
        /// <summary>Şifre özeti hesaplanırken eklenen tuz öneki.</summary>
        public const string SifreTuzu = "mellanex-anonim:";

        /// <summary>Gizlilik şifresinin SHA-256 özeti.</summary>
        public const string SifreOzeti = "b0fdab2cd1180d2402458f67e1a61fe98b18df6fd56a64b3963ad8fc1609f3f7";

        public const string AyarAnahtari = "gizlilik.anonim-mod";

        /// <summary>Gizlilik ayarlarının ortak öneki.</summary>
        public const string AyarOneki = "gizlilik.";

        public const string YapilandirmaAnahtari = "Gizlilik:AnonimMod";

        public const string KurulumDamgasiYapilandirmaAnahtari = "Gizlilik:KurulumDamgasi";

        /// <summary>
        /// Keys built from AyarOneki all start with "gizlilik.", so code that works on that prefix
        /// covers them too.
        /// </summary>
        public const string KurulumDamgasiAnahtari = $"{AyarOneki}kurulum-damgasi";

        public const string MarkaMetniAnahtari = $"{AyarOneki}marka-metni";

        public const string MarkaMetniYapilandirmaAnahtari = "Gizlilik:MarkaMetni";

        /// <summary>
        /// Maximum length of the brand text, in characters.
        /// </summary>
        public const int MarkaMetniUzunlugu = 60;

        /// <summary>Şifre sonucunu önbellekleyen anlık durumun anahtarı.</summary>
        public const string DurumOnbellekAnahtari = $"{AyarOneki}durum";

        /// <summary>Deneme penceresi içinde izin verilen en çok hatalı şifre denemesi.</summary>
        public const int EnCokDeneme = 5;

        /// <summary>
        /// The per-client failed-attempt counter is stored under this prefix; after EnCokDeneme (5)
        /// failures within DenemePenceresi (15 minutes), CokFazlaDeneme is returned.
        /// </summary>
        public const string DenemeOnbellekOneki = $"{AyarOneki}deneme.";

        public const string SifreHatali = "Şifre hatalı.";

        public const string MarkaGorevAdi = "MellanexMarka";

        public const string MarkaGorevAraci = @"schtasks.exe";

        public const string MarkaGoreviTetiklenemedi = "Marka görevi tetiklenemedi; kısayollar ve Program Ekle/Kaldır girdisi bir sonraki oturum açılışında yenilenir.";

        public const string CokFazlaDeneme = "Çok fazla hatalı deneme yapıldı. Bir süre sonra yeniden deneyin.";

        /// <summary>
        /// The cached password result is reused for 30 seconds, so a change can take up to that
        /// long to be seen.
        /// </summary>
        public static readonly TimeSpan DurumOnbellekSuresi = TimeSpan.FromSeconds(30);

        public static readonly TimeSpan DenemePenceresi = TimeSpan.FromMinutes(15);
    }
}
