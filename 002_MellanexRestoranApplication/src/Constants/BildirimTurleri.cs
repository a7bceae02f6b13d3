using System.Collections.Generic;
using System.Linq;

namespace Mellanex.Restoran.Application.Constants
{
    /// <summary>
    /// Anlık bildirimlerin "Bildirimler" listesi için kategorileri. Push yükündeki <see cref="VeriTurAnahtari"/>
    /// verisiyle eşleştirilir.
    /// </summary>
    public static class BildirimTurleri
    {
        /// <summary>Push yükündeki veri anahtarı.</summary>
        public const string VeriTurAnahtari = "tip";

        /// <summary>Anahtar yoksa gösterilen tür.</summary>
        public const string Genel = "Genel";

        /// <summary>İstemciye dönen bildirim sayısı sınırı.</summary>
        public const int ListeSiniri = 200;

        /// <summary>Olay anahtarı için okunaklı tür adı; katalogda yoksa ham kod döner.</summary>
        /// <returns>Eşleşen tür adı ya da ham kod.</returns>
        public static string AdCoz(string kod)
        {
            // Katalog holds value tuples, so a missing code yields a default tuple whose Ad is
            // null, and the null-coalescing operator then returns the raw code. A null kod matches
            // nothing and comes back as null.
            return Katalog.FirstOrDefault(k => k.Kod == kod).Ad ?? kod;
        }

        /// <summary>Filtre açılır listesi ve adlandırması (Kod, Ad).</summary>
        public static readonly IReadOnlyList<(string Kod, string Ad)> Katalog =
        [
            ("QrSiparisiGeldi", "Yeni QR sipariş"),
            ("QrGarsonCagrisi", "Garson çağrısı"),
            ("QrHesapIstendi", "Hesap isteği"),
            ("TeslimatAtandi", "Teslimat atandı"),
            ("SktUyarisi", "Son kullanma uyarısı"),
            ("SayimOnayBekliyor", "Sayım onay bekliyor"),
            ("SayimEksikKalem", "Sayılacak kalemler"),
            ("SayimOnaylandi", "Sayım onaylandı"),
            (Genel, "Diğer bildirimler")
        ];
    }
}
