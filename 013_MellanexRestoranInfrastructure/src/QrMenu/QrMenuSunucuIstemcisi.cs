/*
 * Talks to a QR menu server: registration, menu upload and publishing, image upload, order
 * acknowledgements, and polling of events and orders. Every public method builds its request
 * through Istek, which joins address and path and adds a bearer key, then sends it with a named
 * client from the factory. Calls that expect a body go through GonderAsync to deserialize it; the
 * others only hand the response to HataVarsaFirlatAsync. Any non-success status becomes a
 * QrMenuSunucuHatasi, and only registration retries. The server address and key arrive with each
 * call, so no per-server state is kept.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mellanex.Restoran.Application.Abstractions.QrMenu;
using Mellanex.Restoran.Application.Dtos.QrMenu;

namespace Mellanex.Restoran.Infrastructure.QrMenu
{
    /// <summary>
    ///     QR menü sunucusuyla konuşan somut istemci.
    /// </summary>
    public class QrMenuSunucuIstemcisi : IQrMenuSunucuIstemcisi
    {
        /// <summary>
        /// Every request body and response read uses these options: camelCase names,
        /// case-insensitive reading, and enums written and read by name.
        /// </summary>
        private static readonly JsonSerializerOptions JsonSecenekleri = new()
        {
            PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
            PropertyNameCaseInsensitive = true,
            Converters = { new JsonStringEnumConverter() }
        };

        private readonly IHttpClientFactory istemciUreteci;

        private const string YetkiBasligi = "Authorization";
        private const string IkiliIcerikTipi = "application/octet-stream";
        private const string MesajAlani = "mesaj";

        public QrMenuSunucuIstemcisi(IHttpClientFactory istemciUreteci)
        {
            this.istemciUreteci = istemciUreteci;
        }

        public async Task<QrKayitYaniti> KayitOlAsync(
            string sunucuAdresi,
            string lisansAnahtari,
            QrKayitIstegi kayit,
            bool yenile,
            CancellationToken iptal)
        {
            // The yenile flag picks the renewal path instead of first-time registration; the body
            // sent is the same.
            string yol = yenile ? "/api/kayit/yenile" : "/api/kayit";

            int deneme = 1;
            while (true)
            {
                // A new request message is built on each attempt because HttpClient refuses to
                // send the same message twice.
                using var istek = Istek(HttpMethod.Post, sunucuAdresi, yol, lisansAnahtari);
                istek.Content = JsonContent.Create(kayit, options: JsonSecenekleri);
                try
                {
                    return await GonderAsync<QrKayitYaniti>(istek, iptal);
                }
                catch (Exception hata) when (GeciciHataMi(hata, iptal) && deneme < 3)
                {
                    // Only transient failures on attempts 1 and 2 are caught, waiting 1500 ms and
                    // then 3000 ms. A third failure, any error status from the server, or
                    // cancellation reaches the caller.
                    await Task.Delay(1500 * deneme, iptal);
                }
                // This line is reached only after a caught failure, since a successful attempt
                // returns from inside the try.
                deneme++;
            }
        }

        public async Task<QrGonderimYaniti> MenuGonderAsync(
            string sunucuAdresi,
            string gizliAnahtar,
            QrMenuPaketi paket,
            CancellationToken iptal)
        {
            using var istek = Istek(HttpMethod.Post, sunucuAdresi, "/api/menu", gizliAnahtar);
            istek.Content = JsonContent.Create(paket, options: JsonSecenekleri);
            return await GonderAsync<QrGonderimYaniti>(istek, iptal);
        }

        public async Task GorselYukleAsync(
            string sunucuAdresi,
            string gizliAnahtar,
            string hash,
            byte[] icerik,
            CancellationToken iptal)
        {
            // The hash is appended to the path as given, and the raw bytes go out with an
            // octet-stream content type.
            using var istek = Istek(HttpMethod.Put, sunucuAdresi, "/api/gorseller/" + hash, gizliAnahtar);
            istek.Content = new ByteArrayContent(icerik);
            istek.Content.Headers.ContentType = new MediaTypeHeaderValue(IkiliIcerikTipi);

            // On success no body is read; only the status is checked.
            using var yanit = await Istemci().SendAsync(istek, iptal);
            await HataVarsaFirlatAsync(yanit, iptal);
        }

        public async Task<QrGonderimYaniti> YayinaAlAsync(
            string sunucuAdresi,
            string gizliAnahtar,
            long surum,
            CancellationToken iptal)
        {
            // The version sits between the menu path and the publish suffix; for example, version
            // 7 gives /api/menu/7/yayinla.
            using var istek = Istek(HttpMethod.Post, sunucuAdresi, $"{"/api/menu"}/{surum}/yayinla", gizliAnahtar);
            return await GonderAsync<QrGonderimYaniti>(istek, iptal);
        }

        /// <remarks>404 yok sayılır.</remarks>
        public async Task YayindanKaldirAsync(string sunucuAdresi, string gizliAnahtar, CancellationToken iptal)
        {
            using var istek = Istek(HttpMethod.Delete, sunucuAdresi, "/api/menu", gizliAnahtar);
            using var yanit = await Istemci().SendAsync(istek, iptal);
            // A 404 returns quietly as if there were nothing to remove, while any other failure
            // status still throws.
            if (yanit.StatusCode == HttpStatusCode.NotFound)
            {
                return;
            }
            await HataVarsaFirlatAsync(yanit, iptal);
        }

        public async Task<IReadOnlyList<QrSinyalMesaji>> OlaylariGetirAsync(
            string sunucuAdresi,
            string gizliAnahtar,
            long sonSira,
            CancellationToken iptal)
        {
            // A JSON list is expected. An empty list is returned as is, while a JSON null body
            // throws inside GonderAsync.
            using var istek = Istek(HttpMethod.Get, sunucuAdresi, $"{"/api/olaylar"}?sonSira={sonSira}", gizliAnahtar);
            return await GonderAsync<List<QrSinyalMesaji>>(istek, iptal);
        }

        public async Task<IReadOnlyList<QrSiparisKaydi>> SiparisleriGetirAsync(
            string sunucuAdresi,
            string gizliAnahtar,
            long sonSira,
            CancellationToken iptal)
        {
            using var istek = Istek(HttpMethod.Get, sunucuAdresi, $"{"/api/siparisler"}?sonSira={sonSira}", gizliAnahtar);
            return await GonderAsync<List<QrSiparisKaydi>>(istek, iptal);
        }

        public async Task SiparisAlindiAsync(
            string sunucuAdresi,
            string gizliAnahtar,
            Guid siparisId,
            CancellationToken iptal)
        {
            using var istek = Istek(HttpMethod.Post, sunucuAdresi, $"{"/api/siparisler"}/{siparisId}/alindi", gizliAnahtar);
            using var yanit = await Istemci().SendAsync(istek, iptal);
            await HataVarsaFirlatAsync(yanit, iptal);
        }

        public async Task<QrGarsonJetonYaniti> GarsonJetonuUretAsync(
            string sunucuAdresi,
            string gizliAnahtar,
            string masaNo,
            int gecerlilikDakikasi,
            CancellationToken iptal)
        {
            using var istek = Istek(HttpMethod.Post, sunucuAdresi, "/api/siparisler/garson-jetonu", gizliAnahtar);
            // Under the camelCase policy, the anonymous members become masaNo and
            // gecerlilikDakikasi in the body.
            istek.Content = JsonContent.Create(new
            {
                masaNo,
                gecerlilikDakikasi
            }, options: JsonSecenekleri);
            return await GonderAsync<QrGarsonJetonYaniti>(istek, iptal);
        }

        public async Task GarsonAtandiAsync(
            string sunucuAdresi,
            string gizliAnahtar,
            string masaNo,
            string garsonAdi,
            CancellationToken iptal)
        {
            using var istek = Istek(HttpMethod.Post, sunucuAdresi, "/api/garson-atandi", gizliAnahtar);
            istek.Content = JsonContent.Create(new
            {
                masaNo,
                garsonAdi
            }, options: JsonSecenekleri);
            using var yanit = await Istemci().SendAsync(istek, iptal);
            await HataVarsaFirlatAsync(yanit, iptal);
        }

        private static bool GeciciHataMi(Exception hata, CancellationToken iptal)
        {
            // Once the caller's token is cancelled, no failure counts as transient, so the retry
            // loop stops instead of waiting again.
            if (iptal.IsCancellationRequested)
            {
                return false;
            }
            // HttpClient reports its own timeout as a TaskCanceledException while the caller's
            // token is still live, which is why that type counts as transient.
            return hata is HttpRequestException or TaskCanceledException or TimeoutException;
        }

        private HttpClient Istemci()
        {
            return istemciUreteci.CreateClient("QrMenuSunucusu");
        }

        private static HttpRequestMessage Istek(HttpMethod yontem, string sunucuAdresi, string yol, string anahtar)
        {
            // A trailing slash on the address is dropped before joining, so an address ending in
            // host/ plus /api/menu gives host/api/menu with a single slash.
            var istek = new HttpRequestMessage(yontem, sunucuAdresi.TrimEnd('/') + yol);
            // The header is added without validation, so the key is sent exactly as given after
            // the Bearer prefix.
            istek.Headers.TryAddWithoutValidation(YetkiBasligi, "Bearer " + anahtar);
            return istek;
        }

        private async Task<TYanit> GonderAsync<TYanit>(HttpRequestMessage istek, CancellationToken iptal)
        {
            using var yanit = await Istemci().SendAsync(istek, iptal);
            await HataVarsaFirlatAsync(yanit, iptal);

            // A body holding JSON null deserializes to null and is reported as BadGateway instead
            // of being returned.
            var icerik = await yanit.Content.ReadFromJsonAsync<TYanit>(JsonSecenekleri, iptal);
            if (icerik == null)
            {
                throw new QrMenuSunucuHatasi(HttpStatusCode.BadGateway, "QR menü gönderimi başarısız");
            }
            return icerik;
        }

        private static async Task HataVarsaFirlatAsync(HttpResponseMessage yanit, CancellationToken iptal)
        {
            if (yanit.IsSuccessStatusCode)
            {
                return;
            }

            // The body is read before the exception is chosen so that its message can go into it.
            string govde = await yanit.Content.ReadAsStringAsync(iptal);
            // Rejected keys (401 or 403) are reported as BadGateway rather than passed through,
            // with a message naming the licence key.
            if (KimlikHatasiMi(yanit.StatusCode))
            {
                throw new QrMenuSunucuHatasi(
                    HttpStatusCode.BadGateway,
                    $"QR menü sunucusu lisans anahtarını kabul etmedi: {MesajCoz(govde)}");
            }
            throw new QrMenuSunucuHatasi(yanit.StatusCode, MesajCoz(govde));
        }

        private static bool KimlikHatasiMi(HttpStatusCode kod)
        {
            return kod == HttpStatusCode.Unauthorized || kod == HttpStatusCode.Forbidden;
        }

        /// <summary>
        /// Blank bodies give a fixed message, a JSON body with a mesaj property gives that
        /// property's string, and other bodies come back raw.
        /// </summary>
        private static string MesajCoz(string govde)
        {
            if (string.IsNullOrWhiteSpace(govde))
            {
                return "QR menü gönderimi başarısız";
            }

            try
            {
                using var belge = JsonDocument.Parse(govde);
                if (belge.RootElement.TryGetProperty(MesajAlani, out var mesaj))
                {
                    // If mesaj holds JSON null, the raw body is returned instead.
                    return mesaj.GetString() ?? govde;
                }
            }
            catch (JsonException)
            {
                // Bodies that are not JSON, such as plain text error pages, are returned
                // unchanged.
                return govde;
            }

            return govde;
        }
    }
}
