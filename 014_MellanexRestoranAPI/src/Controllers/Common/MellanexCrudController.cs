/*
 * Abstract base for controllers that do create, read, update and delete over one service: derived
 * controllers call these protected helpers, and each helper passes its input to an
 * IRestoranCrudServisi and turns the returned MellanexResultDto into a response through
 * MellanexResult. Bulk insert goes further. Rows are validated one by one with a FluentValidation
 * validator taken from the request's services, and failing rows are held back. The remaining rows
 * go to the service, and its per-row results are then renumbered and merged with the failures so
 * every row keeps its original position.
 */
using FluentValidation;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.Extensions.DependencyInjection;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services.Common;
using Mellanex.Restoran.Application.Dtos.Responses;
using System.Net;

namespace Mellanex.Restoran.API.Controllers.Common
{
    /// <summary>
    /// CRUD controller'ları için ortak taban. Listele/Getir/Ekle/Guncelle/Sil çağrıları
    /// servise iletilir ve sonuç MellanexResult ile döner.
    /// </summary>
    public abstract class MellanexCrudController<TReq, TRes, TService> : MellanexController
        where TReq : MellanexDto
        where TRes : MellanexDto
        where TService : IRestoranCrudServisi<TReq, TRes>
    {
        /// <summary>
        /// Set once in the constructor and used by every helper.
        /// </summary>
        protected readonly TService _servis;

        protected MellanexCrudController(TService servis)
        {
            _servis = servis;
        }

        [NonAction]
        protected async Task<ActionResult> ListeleAsync(ODataQueryOptions<TRes> queryOptions)
        {
            // The OData options go to the service unchanged, and the controller applies none of
            // them itself.
            MellanexResultDto<IEnumerable<TRes>> sonuc = await _servis.GetAllAsync(queryOptions);
            return MellanexResult(sonuc);
        }

        [NonAction]
        protected async Task<ActionResult> GetirAsync(Guid id)
        {
            MellanexResultDto<TRes> sonuc = await _servis.GetByIdAsync(id);
            return MellanexResult(sonuc);
        }

        [NonAction]
        protected async Task<ActionResult> EkleAsync(TReq req)
        {
            MellanexResultDto<TRes> sonuc = await _servis.AddAsync(req);
            return MellanexResult(sonuc);
        }

        /// <summary>
        /// Toplu ekleme: her satır önce FluentValidation ile doğrulanır; hatalı olanlar
        /// servise gitmez ve başarısız olarak işaretlenir, geçerli olanlar servise iletilir.
        /// Doğrulayıcı kayıtlı değilse satır doğrulama atlanır.
        /// </summary>
        [NonAction]
        protected async Task<ActionResult> TopluEkleAsync(List<TReq> istekler)
        {
            // Rejects a null or empty list with 400 before any validator or service call is made.
            if (istekler == null || istekler.Count == 0)
            {
                return MellanexResult(new MellanexResultDto<TopluEklemeSonucRes>()
                    .Set(HttpStatusCode.BadRequest, "Toplu ekleme için satır gönderilmedi."));
            }

            // Holds zero-based indices of invalid rows, in input order.
            var hataliSatirlar = await GecersizSatirlariBulAsync(istekler);

            // Hatalı satır hiç servise gitmez; geçerli olanlar orijinal sıralarıyla korunur.
            var gecerli = istekler
                .Where((_, sira) => hataliSatirlar.All(h => h.Sira != sira))
                .ToList();

            // If every row failed validation, the service gets an empty list.
            var sonuc = await _servis.TopluEkleAsync(gecerli);

            // Merging is skipped when nothing failed, because the service then saw every row and
            // its numbering already matches the input.
            if (sonuc.Result != null && hataliSatirlar.Count > 0)
            {
                // The original row count is passed so indices can be rebuilt across the whole
                // input.
                sonuc.Result = SonuclariBirlestir(sonuc.Result, hataliSatirlar, istekler.Count);
            }

            return MellanexResult(sonuc);
        }

        [NonAction]
        private async Task<List<TopluSatirSonucRes>> GecersizSatirlariBulAsync(List<TReq> istekler)
        {
            // Resolved from the current request's services on each call, so this only works inside
            // a request.
            IValidator<TReq>? dogrulayici = HttpContext.RequestServices.GetService<IValidator<TReq>>();
            var hatalar = new List<TopluSatirSonucRes>();
            // With no validator registered, the empty list lets every row through to the service.
            if (dogrulayici is null)
            {
                return hatalar;
            }

            for (int sira = 0; sira < istekler.Count; sira++)
            {
                // Rows are validated one after another, not in parallel.
                FluentValidation.Results.ValidationResult dogrulama = await dogrulayici.ValidateAsync(istekler[sira]);
                if (!dogrulama.IsValid)
                {
                    // Every error in a row becomes "Property: message", and the errors are joined
                    // with single spaces.
                    hatalar.Add(new TopluSatirSonucRes()
                    {
                        Sira = sira,
                        Basarili = false,
                        Hata = string.Join(' ', dogrulama.Errors.Select(e => $"{e.PropertyName}: {e.ErrorMessage}"))
                    });
                }
            }

            return hatalar;
        }

        [NonAction]
        private static TopluEklemeSonucRes SonuclariBirlestir(
            TopluEklemeSonucRes sonuc,
            List<TopluSatirSonucRes> hataliSatirlar,
            int toplamSatir)
        {
            // Rebuilds the same list of valid indices that was sent to the service, so position s
            // here is the original index of service row s. For example, with 5 rows where rows 1
            // and 3 fail, this gives [0,2,4], and service row 1 becomes row 2.
            var gecerliSiralar = Enumerable.Range(0, toplamSatir)
                .Where(sira => hataliSatirlar.All(h => h.Sira != sira))
                .ToList();

            // Servis, gerçekten denediği satırları sıfırdan numaralar; orijinal sıraya çevir.
            var satirlar = sonuc.Satirlar.ToList();
            // Both bounds are checked, so if the service returns more rows than were sent, the
            // extra rows keep the service's own Sira.
            for (int s = 0; s < satirlar.Count && s < gecerliSiralar.Count; s++)
            {
                satirlar[s].Sira = gecerliSiralar[s];
            }

            // Sorting by Sira puts the valid and failed rows back in input order.
            List<TopluSatirSonucRes> birlesik = satirlar
                .Concat(hataliSatirlar)
                .OrderBy(o => o.Sira)
                .ToList();

            // Counts are recomputed from the merged rows, which replaces the service's totals, and
            // ToplamSatir is the full input count.
            return new TopluEklemeSonucRes()
            {
                ToplamSatir = toplamSatir,
                BasariliSayisi = birlesik.Count(c => c.Basarili),
                HataliSayisi = birlesik.Count(c => !c.Basarili),
                Satirlar = birlesik
            };
        }

        [NonAction]
        protected async Task<ActionResult> GuncelleAsync(Guid id, TReq req)
        {
            MellanexResultDto<TRes> sonuc = await _servis.UpdateAsync(id, req);
            return MellanexResult(sonuc);
        }

        [NonAction]
        protected async Task<ActionResult> SilAsync(Guid id)
        {
            // Removal returns the non-generic result, so the response carries no entity payload.
            MellanexResultDto sonuc = await _servis.RemoveAsync(id);
            return MellanexResult(sonuc);
        }
    }
}
