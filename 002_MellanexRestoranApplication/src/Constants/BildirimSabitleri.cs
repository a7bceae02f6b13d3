using System.Collections.Generic;

namespace Mellanex.Restoran.Application.Constants
{
    /// <summary>
    /// Firebase Cloud Messaging üzerinden gönderilen iş olaylarının sabitleri.
    /// </summary>
    public static class BildirimSabitleri
    {
        /// <summary>
        /// Configuration key for the Firebase project ID that fills the {0} in GonderimAdresi.
        /// </summary>
        public const string ProjeKimligiAyari = "Bildirim:ProjeKimligi";

        public const string ServisHesabiAyari = "Bildirim:ServisHesabiDosyasi";

        public const string IstemciAdi = "FcmBildirim";

        /// <summary>HTTP v1 gönderim adresi; segmentteki <c>{0}</c> Firebase proje ID'si ile doldurulur.</summary>
        public const string GonderimAdresi = "https://fcm.googleapis.com/v1/projects/{0}/messages:send";

        /// <summary>
        /// The OAuth token endpoint where the service-account assertion is exchanged for the access
        /// token cached for JetonOmruDakika.
        /// </summary>
        public const string JetonAdresi = "https://oauth2.googleapis.com/token";

        /// <summary>
        /// The scope requested for that token; it must cover FCM message sending.
        /// </summary>
        public const string Kapsam = "https://www.googleapis.com/auth/firebase.messaging";

        /// <summary>Service account'tan alınan erişim jetonunun önbellekte kalma süresi (Google ~1 saat geçerli tutar).</summary>
        public const int JetonOmruDakika = 55;

        /// <summary>
        /// Upper bound on device tokens handled in one batch; callers are expected to split larger
        /// recipient lists into chunks of at most this size.
        /// </summary>
        public const int EnCokJetonSayisi = 500;

        /// <summary>Bir personele bağlı en çok FCM cihaz kaydı.</summary>
        public const int PersonelBasinaEnCokCihaz = 5;

        /// <summary>FCM veri iletisindeki olay türü anahtarı.</summary>
        public const string OlayTuruAnahtari = "eventType";

        /// <summary>FCM gönderim HTTP isteğinin zaman aşımı.</summary>
        public const int IstekZamanAsimiSaniye = 15;

        public const string GomuluKaynakAdi = "firebase-servis-hesabi.enc";

        public const string GomuluParola = "<GOMULU_PAROLA>";

        public const string GomuluTuz = "<GOMULU_TUZ>";

        /// <summary>
        /// Key derivation iteration count for the embedded service account; changing it or the salt
        /// makes the existing resource undecryptable.
        /// </summary>
        public const int GomuluTurevAdimi = 120000;

        /// <summary>
        /// Lengths in bytes: a 32-byte key, a 12-byte nonce and a 16-byte tag, which are the sizes
        /// AES-GCM with a 256-bit key uses.
        /// </summary>
        public const int GomuluAnahtarUzunlugu = 32;

        public const int GomuluNonceUzunlugu = 12;

        public const int GomuluEtiketUzunlugu = 16;

        /// <summary>Veri yüküyle gönderilen olaylar.</summary>
        public static readonly IReadOnlySet<string> VeriPushOlaylari = new HashSet<string> { "GARSON_CAGRI", "HESAP_ISTEGI" };
    }
}
