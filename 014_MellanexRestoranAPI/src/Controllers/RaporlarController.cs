/*
 * Serves report endpoints: end of day for one till session, plus cockpit, sales summary, product
 * sales, analysis and daily sales. There is no class-level licence attribute. Instead, every
 * action except end of day first calls ModulKapaliMi on the requested RaporModulu and returns its
 * 403 envelope when that module is not licensed, and only then calls the report service. Dates and
 * the module go to the service as bound, and modul falls back to Restoran when the query omits it.
 */
using System.Net;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers
{
    /// <summary>
    /// No ModulKisitiAttribute here, because the licence to check depends on the modul value of
    /// each request and is decided inside ModulKapaliMi.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize(AuthenticationSchemes = "Mellanex")]
    public class RaporlarController : MellanexController
    {
        private readonly IRaporServisi _raporServisi;
        /// <summary>
        /// Used only by ModulKapaliMi to ask whether a licence module is open.
        /// </summary>
        private readonly ILisansModulDenetleyici _lisansModulDenetleyici;

        public RaporlarController(IRaporServisi raporServisi, ILisansModulDenetleyici lisansModulDenetleyici)
        {
            _raporServisi = raporServisi;
            _lisansModulDenetleyici = lisansModulDenetleyici;
        }

        /// <summary>
        /// End of day takes only a till session id and has no licence check, and it is the one
        /// report cashiers can also open.
        /// </summary>
        [HttpGet("gun-sonu/{kasaOturumId}")]
        [RolKisitiAttribute(PersonelRol.Yonetici, PersonelRol.Kasiyer)]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Gun sonu raporu", Menu = "Raporlar")]
        public async Task<ActionResult> GunSonu([FromRoute] Guid kasaOturumId)
        {
            var sonuc = await _raporServisi.GunSonuRaporuGetirAsync(kasaOturumId);
            return MellanexResult(sonuc);
        }

        [HttpGet("kokpit")]
        [RolKisitiAttribute(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Kokpit ciro raporu", Menu = "Raporlar")]
        public async Task<ActionResult> Kokpit([FromQuery] RaporModulu modul = RaporModulu.Restoran)
        {
            // For example, a request with no modul gets RaporModulu.Restoran, so it is checked
            // against the Restoran licence. If that licence is closed, the 403 is returned and the
            // report service is never called.
            if (ModulKapaliMi(modul, out var hata)) return hata;

            var sonuc = await _raporServisi.KokpitGetirAsync(modul);
            return MellanexResult(sonuc);
        }

        [HttpGet("satis-ozeti")]
        [RolKisitiAttribute(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Satis ozeti", Menu = "Raporlar")]
        public async Task<ActionResult> SatisOzeti([FromQuery] DateTime baslangicTarihi, [FromQuery] DateTime bitisTarihi, [FromQuery] RaporModulu modul = RaporModulu.Restoran)
        {
            if (ModulKapaliMi(modul, out var hata)) return hata;

            // The start and end dates are passed as bound, and this controller does not check
            // their order.
            var sonuc = await _raporServisi.SatisOzetiGetirAsync(baslangicTarihi, bitisTarihi, modul);
            return MellanexResult(sonuc);
        }

        [HttpGet("urun-satislari")]
        [RolKisitiAttribute(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Ürün satışları", Menu = "Raporlar")]
        public async Task<ActionResult> UrunSatislari([FromQuery] DateTime baslangicTarihi, [FromQuery] DateTime bitisTarihi, [FromQuery] RaporModulu modul = RaporModulu.Restoran)
        {
            if (ModulKapaliMi(modul, out var hata)) return hata;

            var sonuc = await _raporServisi.UrunSatislariGetirAsync(baslangicTarihi, bitisTarihi, modul);
            return MellanexResult(sonuc);
        }

        [HttpGet("analiz")]
        [RolKisitiAttribute(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Analiz raporu", Menu = "Raporlar")]
        public async Task<ActionResult> Analiz([FromQuery] AnalizSorgusuReq sorgu)
        {
            // Analysis binds all its query values into one object, so its module comes from
            // sorgu.Modul rather than from a separate parameter with a Restoran default.
            if (ModulKapaliMi(sorgu.Modul, out var hata)) return hata;

            var res = await _raporServisi.AnalizGetirAsync(sorgu);
            return MellanexResult(res);
        }

        [HttpGet("gunluk-satislar")]
        [RolKisitiAttribute(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Gunluk satislar", Menu = "Raporlar")]
        public async Task<ActionResult> GunlukSatislar([FromQuery] DateTime tarih, [FromQuery] RaporModulu modul = RaporModulu.Restoran)
        {
            if (ModulKapaliMi(modul, out var hata)) return hata;

            var sonuc = await _raporServisi.GunlukSatisRaporuGetirAsync(tarih, modul);
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// Try-style helper: it returns true together with a finished ActionResult when the module
        /// is unlicensed, and false when the caller may go on. For example, modul=HizliSatis with
        /// the HizliSatis licence closed returns true and a 403, whatever the state of the Restoran
        /// licence.
        /// </summary>
        private bool ModulKapaliMi(RaporModulu modul, out ActionResult hata)
        {
            // Only HizliSatis maps to the HizliSatis licence. Every other RaporModulu value, including
            // values added later, is checked against Restoran.
            var lisansModulu = modul == RaporModulu.HizliSatis ? LisansModulu.HizliSatis : LisansModulu.Restoran;
            if (_lisansModulDenetleyici.ModulAcikMi(lisansModulu))
            {
                // hata is only a placeholder on the success path. Every caller reads it only after
                // a true return.
                hata = null!;
                return false;
            }

            var sonuc = new MellanexResultDto();
            // The 403 goes through the same MellanexResult envelope as a normal service result, so
            // clients can handle both the same way.
            sonuc.Set(HttpStatusCode.Forbidden, "Bu modul lisansa dahil degil");

            hata = MellanexResult(sonuc);
            return true;
        }
    }
}
