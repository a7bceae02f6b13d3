using Mellanex.Restoran.Domain.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Mellanex.Restoran.Application.Constants
{
    /// <summary>
    /// Bildirim türlerinin hangi uygulamanın bildirim zilinde görüneceği. Kasa tüm
    /// işleri gösterir; eşlemede olmayan türler ise her uygulamada görünür.
    /// </summary>
    public static class BildirimUygulamalari
    {
        /// <summary>Tüm işleri gösteren uygulamalar (Kasa).</summary>
        private static readonly HashSet<CihazUygulamasi> TumunuGorenler = [CihazUygulamasi.Pos, CihazUygulamasi.Pos];

        /// <summary>Bildirim türü → onu gösteren uygulamalar.</summary>
        private static readonly IReadOnlyDictionary<string, CihazUygulamasi[]> TurUygulamalari = new Dictionary<string, CihazUygulamasi[]>
        {
            ["QrSiparisiGeldi"] = [CihazUygulamasi.GarsonMobil, CihazUygulamasi.GarsonMobil],
            ["QrGarsonCagrisi"] = [CihazUygulamasi.GarsonMobil],
            ["QrHesapIstendi"] = [CihazUygulamasi.GarsonMobil],
            ["TeslimatAtandi"] = [CihazUygulamasi.KuryeMobil],
            ["SktUyarisi"] = [CihazUygulamasi.Stok],
            ["SayimOnayBekliyor"] = [CihazUygulamasi.Stok],
            ["SayimEksikKalem"] = [CihazUygulamasi.Stok],
            ["SayimOnaylandi"] = [CihazUygulamasi.Stok],
        };

        /// <summary>Bildirim türünün verilen uygulamada gösterilip gösterilmeyeceği.</summary>
        /// <param name="uygulama">Cihaz uygulaması; boşsa tüm işler gösterilir.</param>
        /// <returns><c>true</c> ise gösterilebilir; gizlenecek durumlarda <c>false</c>.</returns>
        public static bool UygulamayaGiderMi(string tur, CihazUygulamasi? uygulama)
        {
            // A null app means no filtering, and both Kasa apps see every type; only the other
            // apps are checked against the mapping below.
            if (!uygulama.HasValue || TumunuGorenler.Contains(uygulama.Value)) return true;
            // A type that is not in the mapping is shown everywhere. Example: "Genel" is missing
            // from TurUygulamalari, so even KuryeMobil keeps it, while "SktUyarisi" is hidden from
            // KuryeMobil.
            return !TurUygulamalari.TryGetValue(tur, out var uygulamalar) || uygulamalar.Contains(uygulama.Value);
        }

        /// <summary>Bildirim listesi ve zil sorgularından dışlanacak bildirim türleri.</summary>
        /// <returns>Türlerin sunucu anahtarları.</returns>
        public static List<string> GizliTurler(CihazUygulamasi? uygulama)
        {
            // Only codes in BildirimTurleri.Katalog can be hidden, so a type added to
            // TurUygulamalari also needs a Katalog entry or it will never be excluded.
            return BildirimTurleri.Katalog
                .Select(k => k.Kod)
                .Where(tur => !UygulamayaGiderMi(tur, uygulama))
                .ToList();
        }
    }
}
