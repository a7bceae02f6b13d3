using System.Net;

namespace Mellanex.Restoran.Infrastructure.QrMenu
{
    /// <summary>
    ///     QR menü sunucusuna yapılan bir isteğin HTTP üzerinden kabul edilmemesi.
    /// </summary>
    public class QrMenuSunucuHatasi : System.Exception
    {
        /// <summary>
        /// The status code is kept apart from the message so callers can branch on it; credential
        /// rejections and empty replies arrive here as BadGateway.
        /// </summary>
        public QrMenuSunucuHatasi(HttpStatusCode durumKodu, string mesaj) : base(mesaj)
        {
            DurumKodu = durumKodu;
        }

        /// <summary>Sunucunun döndüğü HTTP durum kodu.</summary>
        public HttpStatusCode DurumKodu { get; }
    }
}
