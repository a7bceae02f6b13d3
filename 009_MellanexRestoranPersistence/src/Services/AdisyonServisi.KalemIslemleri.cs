/*
 * Adds, edits and moves the line items of an open bill, sends pending items to the kitchen, and
 * moves a bill to another table. Each public method first validates the request and loads the open
 * bill through AcikAdisyonGetirAsync. It then changes tracked entities, recalculates totals where
 * amounts change, and saves through CommitAsync. Item and bill events are published only after the
 * save succeeds. KalemEkleAsync is the core path: it answers retries by IslemKimligi, resolves the
 * branch price, and either grows a matching unsent row or creates a new one.
 * KalemleriTopluEkleAsync runs KalemEkleAsync for each item inside one database transaction.
 */
using System.Net;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

public partial class AdisyonServisi : MellanexService<RestoranDbContext, Adisyon, AdisyonAcReq, AdisyonRes>, IAdisyonServisi
{
    /// <summary>
    /// Checks run in a fixed order: quantity, retry id, staff, open bill, product, options, then
    /// price. The first failing check sets the status code and returns, before anything is saved.
    /// </summary>
    public async Task<MellanexResultDto<AdisyonKalemRes>> KalemEkleAsync(Guid adisyonId, AdisyonKalemEkleReq req)
    {
        var status = new MellanexResultDto<AdisyonKalemRes>();

        if (req.Miktar <= 0)
        {
            return status.Set(HttpStatusCode.BadRequest, "Miktar sıfırdan büyük olmalıdır.");
        }

        // Aynı işlem için iki kez dokunma: ağ hatasından sonra yeniden deneme
        // çift gönderim üretmesin diye istemci aynı kimliği kullanır. Yeniden
        // gönderim elimizdeki kalemi döndürür, ikinci satır açmaz.
        if (!string.IsNullOrWhiteSpace(req.IslemKimligi))
        {
            // The lookup ignores query filters, so a row with this id is found even if it was
            // soft-deleted. In that case the retry returns that row rather than creating a new
            // one.
            var mevcut = await IslemKimligiKalemiBulAsync(req.IslemKimligi);
            if (mevcut.HasValue)
            {
                return await KalemGetirAsync(mevcut.Value);
            }
        }

        // A bill item always records which staff member added it. Without a current staff id, the
        // request is refused with 403.
        var personelId = await _aktifPersonelServisi.IdGetirAsync();
        if (!personelId.HasValue)
        {
            return status.Set(HttpStatusCode.Forbidden, "Personel bulunamadı.");
        }

        var adisyon = await AcikAdisyonGetirAsync(adisyonId);
        if (adisyon == null)
        {
            return status.Set(HttpStatusCode.Conflict, "Adisyon açık durumda değil.");
        }

        // A bill whose number is still 0 gets the next number on its first item add. The number is
        // saved together with the item in the same CommitAsync.
        if (adisyon.AdisyonNo == 0)
        {
            adisyon.AdisyonNo = await SonrakiAdisyonNoAsync();
        }

        // Deleted products are reported as 404. Products that exist but are inactive are reported
        // separately as 409, so callers can tell "missing" from "not for sale".
        var urun = await _context.Urunler.FirstOrDefaultAsync(w => w.Id == req.UrunId && !w.RowIsDeleted);
        if (urun == null)
        {
            return status.Set(HttpStatusCode.NotFound, "Ürün bulunamadı.");
        }

        if (!urun.RowIsActive)
        {
            return status.Set(HttpStatusCode.Conflict, "Ürün satışa kapalı.");
        }

        // SecenekleriDogrulaAsync reports problems by writing into status. The returned list is
        // used only when status is still successful.
        var secilenSecenekler = await SecenekleriDogrulaAsync(urun.Id, req.SecenekIdleri, status);
        if (!status.IsSuccess)
        {
            return status;
        }

        var secenekEkFiyat = secilenSecenekler.Sum(s => s.EkFiyat);
        var secilenSecenekIdleri = secilenSecenekler.Select(s => s.Id).ToHashSet();

        var birimFiyat = await SubeFiyatiCozAsync(urun, adisyon.SubeId);
        // Options may carry negative surcharges, but the combined unit price must stay at or above
        // zero. For example, a price of 100 with options totalling -30 gives 70 and passes, while
        // options totalling -120 give -20 and are rejected.
        if (birimFiyat + secenekEkFiyat < 0)
        {
            return status.Set(HttpStatusCode.BadRequest, "Seçenek farkları ürün fiyatını sıfırın altına düşüremez.");
        }

        // Tek cihaz birebir aynı ürünü art arda ekliyorsa aynı satırı büyütelim.
        var kimlikli = !string.IsNullOrWhiteSpace(req.IslemKimligi);
        // Merging is skipped whenever a retry id is present. Each identified request therefore
        // keeps its own row, and its id stays unique to that row.
        var birlesecek = !kimlikli
            ? await BirlesecekKalemiBulAsync(adisyon.Id, urun.Id, secilenSecenekIdleri, birimFiyat, secenekEkFiyat)
            : null;
        // string.Equals here is an ordinal comparison in which two nulls count as equal. An item
        // without a note therefore merges only with a row that also has no note.
        if (birlesecek != null && !string.Equals(birlesecek.MutfakNotu, req.MutfakNotu))
        {
            birlesecek = null;
        }

        AdisyonKalem kalem;
        if (birlesecek != null)
        {
            // When merging, the row's stored prices are reused and only the quantity changes. The
            // line total is recomputed and Versiyon is bumped so that clients can detect the
            // change.
            birlesecek.Miktar += req.Miktar;
            birlesecek.SatirToplam = AdisyonToplamHesaplayici.SatirToplamiHesapla(
                birlesecek.BirimFiyat, birlesecek.SecenekEkFiyat, birlesecek.Miktar);
            birlesecek.Versiyon++;
            kalem = birlesecek;
        }
        else
        {
            kalem = new AdisyonKalem
            {
                AdisyonId = adisyon.Id,
                UrunId = urun.Id,
                EkleyenPersonelId = personelId.Value,
                Miktar = req.Miktar,
                BirimFiyat = birimFiyat,
                SecenekEkFiyat = secenekEkFiyat,
                KdvOrani = urun.KdvOrani,
                SatirToplam = AdisyonToplamHesaplayici.SatirToplamiHesapla(birimFiyat, secenekEkFiyat,
                    req.Miktar),
                Durum = KalemDurum.Aktif,
                MutfakNotu = req.MutfakNotu,
                IslemKimligi = kimlikli ? req.IslemKimligi : null
            };

            // Each option's surcharge is copied onto the item. Later edits to an option's price
            // then do not alter this item.
            kalem.Secenekler = secilenSecenekler
                .Select(s => new AdisyonKalemSecenek
                {
                    UrunSecenekId = s.Id,
                    EkFiyat = s.EkFiyat
                })
                .ToList();

            await _context.AdisyonKalemleri.AddAsync(kalem);
        }

        // Bill totals are recalculated before the save, so the item and the new totals are written
        // in the same CommitAsync.
        await ToplamlariGuncelleAsync(adisyon);

        try
        {
            // A save failure is caught here only when the request carried a retry id. Without an
            // id, a DbUpdateException propagates to the caller unchanged.
            await CommitAsync();
        }
        catch (DbUpdateException) when (kimlikli)
        {
            // İki istek aynı anda geldi ve öbürü bu kimlikle satırı açtı;
            // o satır döndürülür.
            var varOlan = await IslemKimligiKalemiBulAsync(req.IslemKimligi!);
            // If no row with this id exists, the failure had another cause, and the original
            // exception is rethrown.
            if (!varOlan.HasValue)
            {
                throw;
            }

            return await KalemGetirAsync(varOlan.Value);
        }

        // Events are published only after a successful save. The concurrent-duplicate path above
        // returns without publishing, because the other request publishes for that row.
        await KalemOlayiYayinlaAsync(adisyon, kalem, "KalemEklendi");
        await AdisyonOlayiYayinlaAsync(adisyon, "AdisyonGuncellendi");

        return await KalemGetirAsync(kalem.Id);
    }

    /// <summary>
    /// For example, with a general price of 100, an active branch price of 90 yields 90. If that
    /// branch price is inactive or deleted, the result is 100. Query filters are ignored so that
    /// the explicit active and deleted checks decide.
    /// </summary>
    private async Task<decimal> SubeFiyatiCozAsync(Urun urun, Guid subeId)
    {
        // Şube özel fiyatı varsa ürünün genel fiyatı yerine o geçer. Pasif ya da
        // silinmiş şube fiyatları kasaya yansımaz.
        var subeFiyati = await _context.SubeUrunFiyatlari
            .IgnoreQueryFilters()
            .Where(w => w.SubeId == subeId && w.UrunId == urun.Id && w.RowIsActive && !w.RowIsDeleted)
            .Select(s => (decimal?)s.Fiyat)
            .FirstOrDefaultAsync();

        return subeFiyati ?? urun.Fiyat;
    }

    /// <summary>
    /// Only unsent, active rows of the same product on the same bill are candidates. Their options
    /// are included so that the option sets can be compared in memory.
    /// </summary>
    private async Task<AdisyonKalem?> BirlesecekKalemiBulAsync(
        Guid adisyonId,
        Guid urunId,
        HashSet<Guid> secenekIdleri,
        decimal guncelBirimFiyat,
        decimal guncelSecenekEkFiyat)
    {
        var adaylar = await _context.AdisyonKalemleri
            .Include(w => w.Secenekler)
            .Where(w => w.AdisyonId == adisyonId
                        && w.UrunId == urunId
                        && !w.RowIsDeleted
                        // Mutfağa gönderilmiş, iptal veya ikram edilmiş
                        // kalemlere dokunmayız.
                        && w.Durum == KalemDurum.Aktif
                        && !w.MutfagaGonderildi)
            .ToListAsync();

        // Fiyat ürünün güncel fiyatıyla karşılaştırılır: ürün adisyon açıkken
        // değiştirildiyse eski fiyatlı satıra eklenmez.
        //
        // Seçenek kümesi de birebir aynı olmalı.
        return adaylar.FirstOrDefault(w =>
            w.BirimFiyat == guncelBirimFiyat
            && w.SecenekEkFiyat == guncelSecenekEkFiyat
            && w.Secenekler.Select(s => s.UrunSecenekId).ToHashSet().SetEquals(secenekIdleri));
    }

    /// <summary>
    /// The query runs without tracking and returns only the id. The caller then loads the full item
    /// through KalemGetirAsync.
    /// </summary>
    private Task<Guid?> IslemKimligiKalemiBulAsync(string islemKimligi)
    {
        return _context.AdisyonKalemleri
            .AsNoTracking()
            .IgnoreQueryFilters()
            .Where(w => w.IslemKimligi == islemKimligi)
            .Select(s => (Guid?)s.Id)
            .FirstOrDefaultAsync();
    }

    /// <summary>
    /// An empty or null list is rejected before the transaction is opened. On success, the list
    /// holds one response per request, in the order the requests were given.
    /// </summary>
    public async Task<MellanexResultDto<List<AdisyonKalemRes>>> KalemleriTopluEkleAsync(
        Guid adisyonId,
        IReadOnlyList<AdisyonKalemEkleReq> kalemler)
    {
        var status = new MellanexResultDto<List<AdisyonKalemRes>>();
        if (kalemler == null || kalemler.Count == 0)
        {
            return status.Set(
                HttpStatusCode.BadRequest,
                "Mutfağa gönderilecek yeni kalem yok.");
        }

        var eklenenler = new List<AdisyonKalemRes>();
        var islem = await _context.Database.BeginTransactionAsync();
        try
        {
            foreach (var ekle in kalemler)
            {
                var sonuc = await KalemEkleAsync(adisyonId, ekle);
                // On the first failing item, the transaction is rolled back and the failing item's
                // status code and message are returned. Items that were processed earlier are not
                // reported.
                if (!sonuc.IsSuccess)
                {
                    await TopluEklemeyiGeriAlAsync(islem, adisyonId);
                    return status.Set(
                        (HttpStatusCode)sonuc.Code!,
                        sonuc.Msg ?? "Mutfağa gönderilecek yeni kalem yok.");
                }

                eklenenler.Add(sonuc.Result!);
            }

            await islem.CommitAsync();
            status.Result = eklenenler;
            return status;
        }
        finally
        {
            if (islem is not null)
            {
                // The transaction is disposed on every exit: after commit, after the early failure
                // return, and when an exception escapes.
                await islem.DisposeAsync();
            }
        }
    }

    private async Task TopluEklemeyiGeriAlAsync(
        IDbContextTransaction islem,
        Guid adisyonId)
    {
        await islem.RollbackAsync();
        // Clearing the change tracker discards the in-memory changes from the rolled-back items.
        // The bill reloaded next, and anything saved later on this context, then reflect the
        // database rather than stale entities.
        _context.ChangeTracker.Clear();
        var geri = await AcikAdisyonGetirAsync(adisyonId);
        if (geri != null)
        {
            // Clients may already have received events for the rolled-back items, so a fresh bill
            // update is published to bring them back in line with the stored state.
            await AdisyonOlayiYayinlaAsync(geri, "AdisyonGuncellendi");
        }
    }

    public async Task<MellanexResultDto<AdisyonKalemRes>> KalemMiktarGuncelleAsync(Guid kalemId,
        KalemMiktarReq req)
    {
        var status = new MellanexResultDto<AdisyonKalemRes>();

        if (req.Miktar <= 0)
        {
            return status.Set(HttpStatusCode.BadRequest, "Miktar sıfırdan büyük olmalıdır.");
        }

        var kalem = await _context.AdisyonKalemleri.FirstOrDefaultAsync(w => w.Id == kalemId
                                                                             && !w.RowIsDeleted);
        if (kalem == null)
        {
            return status.Set(HttpStatusCode.NotFound, "Adisyon kalemi bulunamadı.");
        }

        if (kalem.Durum != KalemDurum.Aktif)
        {
            return status.Set(HttpStatusCode.Conflict, "Adisyon kalemi aktif değil.");
        }

        // Mutfağa gönderilmiş kalemin miktarını değiştirmek KDS'teki miktarla
        // adisyondakini birbirinden ayırırdı.
        if (kalem.MutfagaGonderildi)
        {
            return status.Set(HttpStatusCode.Conflict,
                "Mutfağa gönderilmiş kalemin miktarı değiştirilemez.");
        }

        var adisyon = await AcikAdisyonGetirAsync(kalem.AdisyonId);
        if (adisyon == null)
        {
            return status.Set(HttpStatusCode.Conflict, "Adisyon açık durumda değil.");
        }

        // The unit price and option surcharge are kept as stored, and only the quantity and line
        // total change. Totals are then recalculated before the save.
        kalem.Miktar = req.Miktar;
        kalem.SatirToplam = AdisyonToplamHesaplayici.SatirToplamiHesapla(kalem.BirimFiyat,
            kalem.SecenekEkFiyat, req.Miktar);
        kalem.Versiyon++;

        await ToplamlariGuncelleAsync(adisyon);
        await CommitAsync();
        await KalemOlayiYayinlaAsync(adisyon, kalem, "KalemMiktarDegisti");
        await AdisyonOlayiYayinlaAsync(adisyon, "AdisyonGuncellendi");

        return await KalemGetirAsync(kalem.Id);
    }

    public async Task<MellanexResultDto<AdisyonKalemRes>> KalemNotuGuncelleAsync(Guid kalemId,
        KalemNotReq req)
    {
        var status = new MellanexResultDto<AdisyonKalemRes>();

        var kalem = await _context.AdisyonKalemleri.FirstOrDefaultAsync(w => w.Id == kalemId
                                                                             && !w.RowIsDeleted);
        if (kalem == null)
        {
            return status.Set(HttpStatusCode.NotFound, "Adisyon kalemi bulunamadı.");
        }

        if (kalem.Durum != KalemDurum.Aktif)
        {
            return status.Set(HttpStatusCode.Conflict, "Adisyon kalemi aktif değil.");
        }

        var adisyon = await AcikAdisyonGetirAsync(kalem.AdisyonId);
        if (adisyon == null)
        {
            return status.Set(HttpStatusCode.Conflict, "Adisyon açık durumda değil.");
        }

        // The note is trimmed, and a blank or whitespace-only note is stored as null. This keeps
        // the null-equals-null note matching in KalemEkleAsync consistent.
        var not = req.Not?.Trim();
        kalem.MutfakNotu = string.IsNullOrWhiteSpace(not) ? null : not;
        kalem.Versiyon++;

        await CommitAsync();
        await KalemOlayiYayinlaAsync(adisyon, kalem, "KalemMiktarDegisti");
        await AdisyonOlayiYayinlaAsync(adisyon, "AdisyonGuncellendi");

        return await KalemGetirAsync(kalem.Id);
    }

    /// <summary>
    /// Returns the labels of the missing delivery fields, in the order name, phone, address. For
    /// example, if phone and address are blank, the labels are "Müşteri telefonu" and "Teslimat
    /// adresi". Non-delivery bills always get an empty list.
    /// </summary>
    private static List<string> PaketMusteriEksikleri(Adisyon adisyon)
    {
        if (adisyon.SatisTipi != SatisTipi.Paket)
        {
            return [];
        }

        return new[]
            {
                (Deger: adisyon.MusteriAdi, Etiket: "Müşteri adı"),
                (Deger: adisyon.MusteriTelefon, Etiket: "Müşteri telefonu"),
                (Deger: adisyon.MusteriAdres, Etiket: "Teslimat adresi")
            }
            .Where(w => string.IsNullOrWhiteSpace(w.Deger))
            .Select(s => s.Etiket)
            .ToList();
    }

    public async Task<MellanexResultDto<AdisyonRes>> MutfagaGonderAsync(Guid adisyonId)
    {
        var status = new MellanexResultDto<AdisyonRes>();

        var adisyon = await AcikAdisyonGetirAsync(adisyonId);
        if (adisyon == null)
        {
            return status.Set(HttpStatusCode.Conflict, "Adisyon açık durumda değil.");
        }

        // Only active items that are not deleted and not yet sent are selected. Items sent earlier
        // are not sent again.
        var gonderilecekler = adisyon.Kalemler
            .Where(w => !w.RowIsDeleted && w.Durum == KalemDurum.Aktif && !w.MutfagaGonderildi)
            .ToList();

        if (gonderilecekler.Count == 0)
        {
            return status.Set(HttpStatusCode.BadRequest, "Mutfağa gönderilecek yeni kalem yok.");
        }

        // Paket siparişi müşteri bilgileri eksikken mutfağa gönderilmez;
        // kurye ataması bu alanlara dayanır.
        if (MutfagaDuserMi(adisyon))
        {
            // MutfagaDuserMi is true for every type except table sales, but PaketMusteriEksikleri
            // returns entries only for delivery orders. The error therefore arises only for those
            // orders.
            var eksikler = PaketMusteriEksikleri(adisyon);
            if (eksikler.Count > 0)
            {
                return status.Set(HttpStatusCode.BadRequest,
                    $"Paket siparişi için önce müşteri bilgilerini kaydedin: {string.Join(", ", eksikler)}.");
            }
        }

        foreach (var kalem in gonderilecekler)
        {
            kalem.MutfagaGonderildi = true;
        }


        // Paket siparişinde teslimat kaydı mutfağa gönderimle birlikte açılır.
        await TeslimatOlusturmayiDeneAsync(adisyon);

        await CommitAsync();
        await AdisyonOlayiYayinlaAsync(adisyon, "AdisyonGuncellendi");
        await KalemOlayiYayinlaAsync(adisyon, null, "KalemMutfagaGonderildi");
        // Only the ids of the items sent in this call are passed on, as lightweight item objects
        // carrying just Id.
        var eklenenleriTasi = gonderilecekler
            .Select(k => new AdisyonKalem { Id = k.Id })
            .ToList();
        await AdisyonOlayiYayinlaAsync(adisyon, "AdisyonGuncellendi",
            yeniKalemler: eklenenleriTasi);

        return await GetByIdAsync(adisyon.Id);
    }

    /// <summary>
    /// True for every sales type other than table service.
    /// </summary>
    private static bool MutfagaDuserMi(Adisyon adisyon) =>
        adisyon.SatisTipi != SatisTipi.Masa;

    private async Task TeslimatOlusturmayiDeneAsync(Adisyon adisyon)
    {
        if (adisyon.SatisTipi != SatisTipi.Paket)
        {
            return;
        }

        try
        {
            // Any exception is swallowed, so a delivery failure never blocks the items from being
            // marked as sent.
            await _kuryeServisi.AdisyondanTeslimatOlusturAsync(adisyon.Id);
        }
        catch
        {
            // Teslimat kaydı açılamasa da sipariş mutfağa gider.
        }
    }

    /// <summary>
    /// Cancelling and comping share KalemDurumDegistirAsync. They differ only in the target status
    /// and the event name.
    /// </summary>
    public Task<MellanexResultDto<AdisyonKalemRes>> KalemIptalEtAsync(Guid kalemId,
        KalemDurumDegistirReq req) =>
        KalemDurumDegistirAsync(kalemId, KalemDurum.Iptal, req.Neden, "KalemIptalEdildi");

    public Task<MellanexResultDto<AdisyonKalemRes>> KalemIkramEtAsync(Guid kalemId,
        KalemDurumDegistirReq req) =>
        KalemDurumDegistirAsync(kalemId, KalemDurum.Ikram, req.Neden, "KalemIkramEdildi");

    public async Task<MellanexResultDto<AdisyonRes>> MasaTransferEtAsync(Guid adisyonId,
        MasaTransferReq req)
    {
        var status = new MellanexResultDto<AdisyonRes>();

        var adisyon = await AcikAdisyonGetirAsync(adisyonId);
        if (adisyon == null)
        {
            return status.Set(HttpStatusCode.Conflict, "Adisyon açık durumda değil.");
        }

        // Table suitability is checked before the same-table test. A request for the bill's
        // current table that fails the suitability check therefore returns that error, not the
        // "already here" message.
        var masaHatasi = await MasaUygunlugunuDogrulaAsync(req.YeniMasaId, adisyon.Id);
        if (masaHatasi.HasValue)
        {
            return status.Set(masaHatasi.Value.Statu, masaHatasi.Value.Neden);
        }

        if (adisyon.MasaId == req.YeniMasaId)
        {
            return status.Set(HttpStatusCode.BadRequest, "Adisyon zaten bu masada.");
        }

        // The main table link is updated in place when it exists, and created otherwise. The bill
        // then has one main link pointing at the new table.
        var anaMasa = await AnaMasaBaglantisiGetirAsync(adisyon.Id);
        if (anaMasa == null)
        {
            await _context.AdisyonMasalari.AddAsync(new AdisyonMasa
            {
                AdisyonId = adisyon.Id,
                MasaId = req.YeniMasaId,
                AnaMasaMi = true
            });
        }
        else
        {
            anaMasa.MasaId = req.YeniMasaId;
        }

        adisyon.MasaId = req.YeniMasaId;
        // Moving a bill to a table also turns its sales type into table service, whatever it was
        // before.
        adisyon.SatisTipi = SatisTipi.Masa;
        adisyon.Versiyon++;

        await CommitAsync();
        await AdisyonOlayiYayinlaAsync(adisyon, "AdisyonMasasiDegisti");

        return await GetByIdAsync(adisyon.Id);
    }
}
