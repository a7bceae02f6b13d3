/*
 * Takes a payment against a bill in a fixed order: it checks the amounts, then finds the active
 * staff member, the bill from AcikAdisyonGetirAsync and a till session, then the payment type and,
 * for CariMi types, the account and its risk limit. Only after every check passes does it stage
 * the payment, an optional account debt and per-line shares, closing the bill when the balance
 * reaches zero. One CommitAsync saves it all, and events and side effects run after it. Each
 * failure returns early through result.Set with an HTTP status.
 */
using System.Net;
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Adisyon aggregate'ı için servis.
/// </summary>
public partial class AdisyonServisi : MellanexService<RestoranDbContext, Adisyon, AdisyonAcReq, AdisyonRes>,
    IAdisyonServisi
{
    public async Task<MellanexResultDto<OdemeRes>> OdemeAlAsync(Guid adisyonId, OdemeAlReq req)
    {
        var result = new MellanexResultDto<OdemeRes>();

        if (req.Tutar <= decimal.Zero) return result.Set(HttpStatusCode.BadRequest, "Tutar sıfırdan büyük olmalıdır.");
        // OdenenTutar is the amount handed over and may exceed Tutar, and the difference is stored
        // as ParaUstu; for example, Tutar 80 and OdenenTutar 100 give 20.
        if (req.OdenenTutar < req.Tutar) return result.Set(HttpStatusCode.BadRequest, "Ödenen tutar, ödeme tutarından az olamaz.");

        // Aktif personel servisten alınır (Guid).
        Guid? aktifPersonelId = await _aktifPersonelServisi.IdGetirAsync();
        if (aktifPersonelId is null) return result.Set(HttpStatusCode.Forbidden, "Personel bulunamadı.");

        var adisyon = await AcikAdisyonGetirAsync(adisyonId);
        if (adisyon is null) return result.Set(HttpStatusCode.Conflict, "Adisyon açık durumda değil.");

        // A supplied session that differs from the bill's is accepted only if it is an undeleted
        // restaurant session with Durum 1 and a device, and the bill is then moved onto it.
        if (req.KasaOturumId.HasValue && req.KasaOturumId != adisyon.KasaOturumId)
        {
            var acikKasaVar = await _context.KasaOturumlari.AnyAsync(w =>
                w.Id == req.KasaOturumId && (int)w.Durum == 1 && !w.RowIsDeleted &&
                (int)w.Modul == (int)RaporModulu.Restoran &&
                w.CihazId != null);
            if (!acikKasaVar)
            {
                return result.Set(HttpStatusCode.Conflict,
                    "Açık kasa yok. Ödeme alınabilmesi için önce kasada gün başı yapılmalıdır.");
            }
            adisyon.KasaOturumId = req.KasaOturumId.Value;
        }

        // Runs whether or not a session was supplied, so every payment passes this check against
        // the bill's current KasaOturumId.
        if (!await OdemeKasasiniHazirlaAsync(adisyon)) return result.Set(HttpStatusCode.Conflict, "Açık kasa yok. Ödeme alınabilmesi için önce kasada gün başı yapılmalıdır.");

        var odemeTipi = await _context.OdemeTipleri.FirstOrDefaultAsync(w =>
            w.Id == req.OdemeTipiId && w.RowIsActive && !w.RowIsDeleted);
        if (odemeTipi is null)
        {
            return result.Set(HttpStatusCode.NotFound, "Ödeme tipi bulunamadı.");
        }
        // Only cash types may take more than Tutar, so other types give no change.
        if (!odemeTipi.NakitMi && req.OdenenTutar != req.Tutar)
        {
            return result.Set(HttpStatusCode.BadRequest, "Nakit dışı ödemede ödenen tutar ödeme tutarına eşit olmalıdır.");
        }
        if (odemeTipi.CariMi && req.CariId is null)
        {
            return result.Set(HttpStatusCode.BadRequest, "Cari hesaba yazılan ödemede cari seçilmelidir.");
        }

        // req.CariId cannot be null here, because the previous check already returned for CariMi
        // types without it.
        var cari = odemeTipi.CariMi ? await CariGetirAsync(req.CariId!.Value) : null;
        if (odemeTipi.CariMi && cari is null)
        {
            return result.Set(HttpStatusCode.NotFound, "Cari kaydı bulunamadı.");
        }
        // A direct sale still stores the account on the payment but writes no debt and skips the
        // risk-limit check.
        var cariBorcuIslenecek = cari is not null && !req.DirektSatisMi;
        var riskLimitiAsilirMi = cariBorcuIslenecek
            && await RiskLimitiAsilirMiAsync(cari!, req.Tutar);
        if (riskLimitiAsilirMi)
        {
            return result.Set(HttpStatusCode.Conflict,
                $"{cari!.Ad} cari hesabının risk limiti ({cari.RiskLimiti:N2} ₺) aşılıyor. Önce tahsilat alın ya da limiti güncelleyin.");
        }

        var odenenToplam = await OdenenToplamiGetirAsync(adisyonId);
        // The balance is the grand total minus earlier payments; with a total of 250 and 100 paid,
        // 150 remains, so a payment of 200 is rejected.
        var kalanBakiye = adisyon.GenelToplam - odenenToplam;
        if (req.Tutar > kalanBakiye)
        {
            return result.Set(HttpStatusCode.BadRequest, "Ödeme tutarı kalan bakiyeyi aşıyor.");
        }

        // The helper writes its errors into result, so IsSuccess is checked rather than the
        // returned shares.
        var odenecekPaylar = await OdenecekPaylariDogrulaAsync(adisyon, req, kalanBakiye, result);
        if (!result.IsSuccess) return result;

        var odeme = new Odeme
        {
            AdisyonId = adisyon.Id,
            OdemeTipiId = req.OdemeTipiId,
            CariId = cari?.Id,
            AlanPersonelId = aktifPersonelId.Value,
            Tutar = req.Tutar,
            OdenenTutar = req.OdenenTutar,
            ParaUstu = req.OdenenTutar - req.Tutar,
            Aciklama = string.IsNullOrWhiteSpace(req.Aciklama) ? null : req.Aciklama.Trim(),
            OkcTerminalSeriNo = Kirp(req.OkcTerminalSeriNo),
            OkcIslemNo = Kirp(req.OkcIslemNo),
            OkcOnayKodu = Kirp(req.OkcOnayKodu),
            OkcRrn = Kirp(req.OkcRrn),
            OkcFisNo = Kirp(req.OkcFisNo),
            OkcKartMaskesi = Kirp(req.OkcKartMaskesi)
        };
        // Staged only; the debt entry, line shares and bill changes below are saved together by
        // the single CommitAsync.
        await _context.Odemeler.AddAsync(odeme);

        if (cariBorcuIslenecek)
        {
            await CariBorcuYazAsync(odeme, adisyon, cari!.Id);
        }

        foreach (var pay in odenecekPaylar)
        {
            // One row per validated share links this payment to the bill line, quantity and amount
            // it covers.
            await _context.OdemeKalemleri.AddAsync(new()
            {
                OdemeId = odeme.Id,
                AdisyonKalemId = pay.Kalem.Id,
                Miktar = pay.Miktar,
                Tutar = pay.Tutar
            });
        }

        var yeniKalanBakiye = kalanBakiye - req.Tutar;
        // With the balance check above, the new balance cannot go below zero, so this closes the
        // bill on an exact payoff; for example, 150 remaining minus a payment of 150 gives 0.
        if (yeniKalanBakiye <= 0)
        {
            adisyon.Durum = AdisyonDurum.Odendi;
            adisyon.KapanisTarihi = DateTime.UtcNow;
            adisyon.Versiyon++;
            await MasaBaglantilariniGuncelleAsync(adisyon.Id, false);
        }

        await CommitAsync();

        await _olayYayinServisi.YayinlaAsync(OlayKanal.Pos, "Odeme", odeme.Id, "OdemeAlindi",
            new { OdemeId = odeme.Id, AdisyonId = odeme.AdisyonId, Tutar = odeme.Tutar, KalanBakiye = yeniKalanBakiye });

        var adisyonKapandi = adisyon.Durum == AdisyonDurum.Odendi;
        if (adisyonKapandi)
        {
            await AdisyonOlayiYayinlaAsync(adisyon, "AdisyonKapandi");
        }

        // The auto-invoice account depends on closure, the direct-sale flag and the account; the
        // side-effect call is not awaited here.
        var otoFaturaCariId = await OtoFaturaCariIdCozAsync(adisyonKapandi, req.DirektSatisMi, cari);
        OdemeYanEtkileriniZamanla(adisyon.Id, adisyon.SubeId, odemeTipi.ParaCekmecesiAcilsin,
            adisyonKapandi, adisyon.SatisTipi == SatisTipi.HizliSatis, otoFaturaCariId, odeme.AlanPersonelId);

        // Reloads the payment by id, so the response reflects the saved record.
        return await OdemeGetirAsync(odeme.Id);
    }
}
