using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers
{
    /// <summary>
    /// Every action here requires the Menu licence module and the "Mellanex" authentication scheme.
    /// Actions without a role restriction are open to any authenticated staff role.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [ModulKisitiAttribute(LisansModulu.QrMenu)]
    [Authorize(AuthenticationSchemes = "Mellanex")]
    public class QrMenuController : MellanexController
    {
        /// <summary>
        /// Set once in the constructor and never reassigned.
        /// </summary>
        IQrMenuServisi qrMenuServisi;
        public QrMenuController(IQrMenuServisi servis)
        {
            qrMenuServisi=servis;
        }

        /// <summary>
        /// QR menu katalog durumunu listeler.
        /// </summary>
        /// <returns>Güncel durum döner.</returns>
        [HttpGet("durum")]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "QrMenu")]
        public async Task<ActionResult> Durum([FromQuery] UrunModulu? modul)
        {
            var sonuc = await qrMenuServisi.DurumGetirAsync(modul);
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// QR menü katalog kaydını ekler.
        /// </summary>
        /// <returns>Güncel durum döner.</returns>
        [HttpPost("kayit")]
        [RolKisitiAttribute(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "QrMenu")]
        public async Task<ActionResult> Kayit([FromBody] QrMenuKayitReq req)
        {
            var sonuc = await qrMenuServisi.KayitOlAsync(req);
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// QR menü katalog kaydını kapatır.
        /// </summary>
        /// <returns>Güncel durum döner.</returns>
        [HttpDelete("kayit")]
        [RolKisitiAttribute(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "QrMenu")]
        public async Task<ActionResult> KaydiKapat([FromQuery] UrunModulu modul)
        {
            var sonuc = await qrMenuServisi.KaydiKapatAsync(modul);
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// QR menu katalog ayarlarını günceller.
        /// </summary>
        /// <returns>Güncel durum döner.</returns>
        [HttpPut("ayar")]
        [RolKisitiAttribute(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "QrMenu")]
        public async Task<ActionResult> Ayar([FromBody] QrMenuAyarReq req, [FromQuery] UrunModulu? modul)
        {
            var sonuc = await qrMenuServisi.AyarKaydetAsync(req, modul);
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// QR menü şablonunu günceller.
        /// </summary>
        /// <returns>Güncel durum döner.</returns>
        [HttpPut("sablon")]
        [RolKisitiAttribute(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "QrMenu")]
        public async Task<ActionResult> Sablon([FromBody] QrMenuSablonReq req)
        {
            var sonuc = await qrMenuServisi.SablonKaydetAsync(req);
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// Müşteri kataloğunda gösterilecek ürün seçimlerini kaydeder.
        /// </summary>
        /// <returns>Güncel durum döner.</returns>
        [HttpPut("secimler")]
        [RolKisitiAttribute(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "QrMenu")]
        public async Task<ActionResult> Secimler([FromBody] List<QrMenuSecimReq> secimler)
        {
            var sonuc = await qrMenuServisi.SecimleriKaydetAsync(secimler);
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// Önizleme için QR menü paketini döner.
        /// </summary>
        /// <returns>QR menü paketi döner.</returns>
        [HttpGet("onizleme")]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "QrMenu")]
        public async Task<ActionResult> Onizleme([FromQuery] UrunModulu? modul)
        {
            var sonuc = await qrMenuServisi.OnizlemeGetirAsync(modul);
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// QR menü logosunu döner.
        /// </summary>
        /// <returns>WebP logo dosyası, kayıt yoksa 404 döner.</returns>
        [HttpGet("logo")]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "QrMenu")]
        public async Task<ActionResult> Logo([FromQuery] UrunModulu? modul)
        {
            var logo = await qrMenuServisi.LogoGetirAsync(modul);
            // A null array and a zero-length array both produce 404. Only a non-empty array is
            // served, and it is always labelled image/webp.
            return logo is { Length: > 0 } ? File(logo, "image/webp") : NotFound();
        }

        /// <summary>
        /// QR menüyü yayına gönderir.
        /// </summary>
        /// <returns>Gönderim sonucu döner.</returns>
        [HttpPost("gonder")]
        [RolKisitiAttribute(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "QrMenu")]
        public async Task<ActionResult> Gonder([FromQuery] UrunModulu? modul)
        {
            var sonuc = await qrMenuServisi.GonderAsync(modul);
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// QR menüyü yayından kaldırır.
        /// </summary>
        /// <returns>İşlem sonucu döner.</returns>
        [HttpDelete("yayin")]
        [RolKisitiAttribute(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "QrMenu")]
        public async Task<ActionResult> YayindanKaldir([FromQuery] UrunModulu? modul)
        {
            var sonuc = await qrMenuServisi.YayindanKaldirAsync(modul);
            return MellanexResult(sonuc);
        }
    }
}
