/*
 * Serves branch records together with the branch takeover and branch-list sync operations. Reads
 * of branch records go through the generic base controller and the branch service. Every create,
 * update and delete action returns a fixed Forbidden reply without touching any service. Each
 * takeover endpoint forwards to one method of the takeover service, and the sync endpoint first
 * checks the business profile for branch-management permission before asking the list synchronizer
 * to run. The three injected services are the only state the actions share.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Paylasim;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.API.Controllers.Common;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize(AuthenticationSchemes = "Mellanex")]
    public class SubelerController : MellanexCrudController<SubeReq, SubeRes, ISubeService>
    {
        /// <summary>
        /// Used only by the takeover endpoints.
        /// </summary>
        private readonly ISubeDevralmaServisi _devralmaServisi;
        /// <summary>
        /// Used only by Senkronla.
        /// </summary>
        private readonly ISubeListesiSenkronlayici _senkronlayici;
        /// <summary>
        /// Read only in Senkronla, for the permission check on the current profile.
        /// </summary>
        private readonly IIsletmeProfilKaynagi _profilKaynagi;

        public SubelerController(ISubeService servis, ISubeDevralmaServisi devralmaServisi, ISubeListesiSenkronlayici senkronlayici, IIsletmeProfilKaynagi profilKaynagi) : base(servis)
        {
            _devralmaServisi = devralmaServisi;
            _senkronlayici = senkronlayici;
            _profilKaynagi = profilKaynagi;
        }

        /// <summary>
        /// Unlike the devralma/ routes, this path begins with the branch id. A second segment other
        /// than merkezi-menuyu-devral therefore keeps it from clashing with them.
        /// </summary>
        [HttpPost("{subeId}/merkezi-menuyu-devral")]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Merkezi menuyu subeye devral", Menu = "Subeler")]
        public async Task<ActionResult> MerkeziMenuyuDevral([FromRoute] Guid subeId)
        {
            MellanexResultDto sonuc = await _devralmaServisi.MerkeziMenuyuDevralAsync(subeId);
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// The body is passed on untouched, and the service's result object becomes the reply.
        /// </summary>
        [HttpPost("devralma/istek-gonder")]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Merkezi menuyu subeye devral", Menu = "Subeler")]
        public async Task<ActionResult> DevralmaIstekGonder([FromBody] SubeDevralmaIstekReq req)
        {
            var sonuc = await _devralmaServisi.IstekGonderAsync(req);
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// This action takes no route or body input; the reply is whatever
        /// DurumSorgulaVeIceAktarAsync returns. It reuses the read-by-id permission definition.
        /// </summary>
        [HttpGet("devralma/durum")]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "Subeler")]
        public async Task<ActionResult> DevralmaDurum()
        {
            var sonuc = await _devralmaServisi.DurumSorgulaVeIceAktarAsync();
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// GET and PUT share the devralma/baglanti path, and the HTTP verb alone selects reading or
        /// saving the connection settings.
        /// </summary>
        [HttpGet("devralma/baglanti")]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "Subeler")]
        public async Task<ActionResult> DevralmaBaglantisi()
        {
            var sonuc = await _devralmaServisi.BaglantiGetirAsync();
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// The body replaces the stored connection settings through BaglantiKaydetAsync and is
        /// registered under the same Writing definition as the takeover action.
        /// </summary>
        [HttpPut("devralma/baglanti")]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Merkezi menuyu subeye devral", Menu = "Subeler")]
        public async Task<ActionResult> DevralmaBaglantisiKaydet([FromBody] SubeBaglantiReq req)
        {
            var sonuc = await _devralmaServisi.BaglantiKaydetAsync(req);
            return MellanexResult(sonuc);
        }


        /// <summary>
        /// Registered with the Reading permission kind even though it is a POST, because the
        /// template query is sent as a MerkezSablonIstegi body.
        /// </summary>
        [HttpPost("devralma/merkez-sablonlari")]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "Subeler")]
        public async Task<ActionResult> MerkezSablonlari([FromBody] MerkezSablonIstegi req)
        {
            var sonuc = await _devralmaServisi.MerkezSablonlariGetirAsync(req);
            return MellanexResult(sonuc);
        }

        [HttpPost("senkron")]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "Subeler")]
        public async Task<ActionResult> Senkronla()
        {
            // Comparing with != true treats a missing profile, a null flag and false alike. For
            // example, Profil null gives null != true, which is true, so the caller gets Forbidden
            // and the synchronizer is never called.
            if (_profilKaynagi.Profil?.SubeYonetimiIzni != true)
            {
                return MellanexResult(new MellanexResultDto<Mellanex.Restoran.Application.Dtos.Lisans.SubeSenkronSonucu>()
                    .Set(System.Net.HttpStatusCode.Forbidden, "Bu lisansta şube yönetimi izni yok."));
            }

            // The request's abort token is passed on so that a client disconnect can cancel the
            // sync.
            var sonuc = await _senkronlayici.SenkronlaAsync(HttpContext.RequestAborted);
            // A non-null result is wrapped with no status set. A null result is reported as 502
            // Bad Gateway with a message saying the list could not be fetched from the license
            // server.
            return sonuc is not null
                ? MellanexResult(new MellanexResultDto<Mellanex.Restoran.Application.Dtos.Lisans.SubeSenkronSonucu> { Result = sonuc })
                : MellanexResult(new MellanexResultDto<Mellanex.Restoran.Application.Dtos.Lisans.SubeSenkronSonucu>()
                    .Set(System.Net.HttpStatusCode.BadGateway, "Şube listesi lisans sunucusundan alınamadı."));
        }

        /// <summary>
        /// Shared Forbidden reply for every write action, since branches are added from the dealer
        /// or MELLANEX panel.
        /// </summary>
        private ActionResult YazmaKapali() => MellanexResult(new MellanexResultDto<SubeRes>()
            .Set(System.Net.HttpStatusCode.Forbidden, "Şubeler bayi veya MELLANEX panelinden eklenir."));

        /// <summary>
        /// Branch reads stay open to any caller with the scheme and read permission, while every
        /// write below is closed.
        /// </summary>
        [HttpGet]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "Subeler")]
        public Task<ActionResult> Listele(ODataQueryOptions<SubeRes> queryOptions) => ListeleAsync(queryOptions);

        /// <summary>
        /// Same binding as the other {id} routes: a value that is not a GUID fails model binding
        /// before the base call.
        /// </summary>
        [HttpGet("{id}")]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "Subeler")]
        public Task<ActionResult> Getir([FromRoute] Guid id) => GetirAsync(id);

        /// <summary>
        /// The body is bound but ignored. Task.FromResult wraps the fixed Forbidden reply so the
        /// signature stays asynchronous without any awaited work.
        /// </summary>
        [HttpPost]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "Subeler")]
        public Task<ActionResult> Ekle([FromBody] SubeReq req) => Task.FromResult(YazmaKapali());

        /// <summary>
        /// Bulk insert gets the same fixed refusal; the list is never read.
        /// </summary>
        [HttpPost("toplu")]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Toplu ekle", Menu = "Subeler")]
        public Task<ActionResult> TopluEkle([FromBody] List<SubeReq> istekler) => Task.FromResult(YazmaKapali());

        /// <summary>
        /// Both the id and the body are ignored, and the reply is the same Forbidden.
        /// </summary>
        [HttpPut("{id}")]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "Subeler")]
        public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] SubeReq req) => Task.FromResult(YazmaKapali());

        /// <summary>
        /// Deletion is refused in the same way, so no branch is removed through this controller.
        /// </summary>
        [HttpDelete("{id}")]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "Subeler")]
        public Task<ActionResult> Sil([FromRoute] Guid id) => Task.FromResult(YazmaKapali());
    }
}
