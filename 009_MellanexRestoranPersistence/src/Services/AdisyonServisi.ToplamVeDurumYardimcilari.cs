/*
 * Maps check-opening requests onto the entity, recomputes check totals from line items, and closes
 * a check once payments match its grand total. Cancelling or comping an item checks the item and
 * its open check, then refuses any change that would drop the total below what was already paid.
 * It then updates the item, recomputes totals and may close the check inside a database
 * transaction, running kitchen and stock steps for cancelled sent items before committing. Closing
 * deactivates table links and clears reservations on the linked tables. Item and check events are
 * published after the transaction commits.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services
{
  /// <summary>Adisyon yaşam döngüsü ve kalem/ödeme işlemleri.</summary>
  public partial class AdisyonServisi : MellanexService<RestoranDbContext, Adisyon, AdisyonAcReq, AdisyonRes>, IAdisyonServisi
  {
    /// <summary>Açma isteğindeki masa/misafir/açıklama bilgisini entity'ye taşır.</summary>
    protected override Task ToEntityAsync(ref Adisyon entity, AdisyonAcReq dto)
    {
      entity.SatisTipi = dto.SatisTipi;
      entity.MasaId = dto.MasaId;
      entity.MisafirSayisi = dto.MisafirSayisi;
      entity.Aciklama = dto.Aciklama;

      return Task.CompletedTask;
    }

    /// <summary>Hesaplanan toplam kırılımını adisyon alanlarına yazar.</summary>
    private static void ToplamlariYaz(Adisyon adisyon, AdisyonToplam toplam)
    {
      adisyon.AraToplam = toplam.AraToplam;
      adisyon.IndirimTutari = toplam.IndirimTutari;
      adisyon.KdvTutari = toplam.KdvTutari;
      adisyon.GenelToplam = toplam.GenelToplam;
    }

    /// <summary>Açık (kapatılmamış/iptal edilmemiş) adisyonu getirir.</summary>
    private Task<Adisyon?> AcikAdisyonGetirAsync(Guid adisyonId)
    {
      // Any status other than open, or a soft-deleted row, yields null, which callers treat as
      // "not open".
      return Table.FirstOrDefaultAsync(w => w.Id == adisyonId && w.Durum == AdisyonDurum.Acik && !w.RowIsDeleted);
    }

    /// <summary>AdisyonNoSirasi PostgreSQL sequence'inden yeni numara üretir.</summary>
    private async Task<long> SonrakiAdisyonNoAsync()
    {
      // The column alias "Value" is the name EF Core expects for a scalar SqlQueryRaw result. Each
      // call advances the PostgreSQL sequence, so a number is consumed even if the surrounding
      // work is later rolled back.
      return await _context.Database.SqlQueryRaw<long>("SELECT nextval('restoran.\"AdisyonNoSirasi\"') AS \"Value\"").FirstAsync();
    }

    /// <summary>Adisyonun silinmemiş kalem entity'lerini getirir.</summary>
    private Task<List<AdisyonKalem>> KalemEntityleriniGetirAsync(Guid adisyonId)
    {
      return _context.AdisyonKalemleri.Where(w => w.AdisyonId == adisyonId && !w.RowIsDeleted)
        .ToListAsync();
    }

    /// <summary>Kalem iptali/ikramı sonrası adisyon toplamının tahsil edilen tutarı koruyup korumayacağını denetler.</summary>
    private async Task<bool> TahsilatiKorurMuAsync(Adisyon adisyon, AdisyonKalem cikarilacakKalem)
    {
      decimal odenenToplam = await OdenenToplamiGetirAsync(adisyon.Id);
      // With nothing paid, any reduction is acceptable, so the items are not loaded at all.
      if (odenenToplam <= 0)
      {
        return true;
      }

      List<AdisyonKalem> kalemler = await KalemEntityleriniGetirAsync(adisyon.Id);
      // Totals are recomputed without the item being removed, keeping the check's current
      // discount. Example: paid 80, items 50 and 40, no discount; removing the 40 item leaves 50,
      // which is below 80, so the result is false.
      AdisyonToplam kalanToplam = AdisyonToplamHesaplayici.Hesapla(
        kalemler.Where(w => w.Id != cikarilacakKalem.Id),
        adisyon.IndirimTutari);

      return kalanToplam.GenelToplam >= odenenToplam;
    }

    /// <summary>Adisyona bağlı ödemelerin toplam tutarını getirir.</summary>
    private async Task<decimal> OdenenToplamiGetirAsync(Guid adisyonId)
    {
      return await _context.Odemeler.Where(w => w.AdisyonId == adisyonId && !w.RowIsDeleted)
        .SumAsync(s => (decimal?)s.Tutar) ?? 0;
    }

    /// <summary>Kalem listesinden toplam kırılımını hesaplar ve adisyona yazar.</summary>
    private async Task ToplamlariGuncelleAsync(Adisyon adisyon)
    {
      List<AdisyonKalem> kaydedilmisKalemler = await KalemEntityleriniGetirAsync(adisyon.Id);
      // The query above only sees saved rows, so items added to the context but not yet saved are
      // taken from the change tracker. Tracked items already loaded come back as the same
      // instances, so in-memory status changes are reflected.
      IEnumerable<AdisyonKalem> eklenecekKalemler = _context.ChangeTracker.Entries<AdisyonKalem>()
        .Where(w => w.State == EntityState.Added && w.Entity.AdisyonId == adisyon.Id)
        .Select(s => s.Entity);
      List<AdisyonKalem> kalemler = kaydedilmisKalemler.Concat(eklenecekKalemler).ToList();

      ToplamlariYaz(adisyon, AdisyonToplamHesaplayici.Hesapla(kalemler, adisyon.IndirimTutari));

      // The version is bumped on every recalculation, even when the totals are unchanged.
      adisyon.Versiyon++;
    }

    /// <summary>Kalemi iptal/ikram eder; iptal edilen kalem mutfağa gitmişse KDS kuyruğundan da çıkarılır.</summary>
    private async Task<MellanexResultDto<AdisyonKalemRes>> KalemDurumDegistirAsync(Guid kalemId, KalemDurum yeniDurum, string? neden, string olayTipi)
    {
      MellanexResultDto<AdisyonKalemRes> status = new MellanexResultDto<AdisyonKalemRes>();

      AdisyonKalem? kalem = await _context.AdisyonKalemleri.FirstOrDefaultAsync(w => w.Id == kalemId && !w.RowIsDeleted);
      if (kalem == null)
      {
        return status.Set(System.Net.HttpStatusCode.NotFound, "Adisyon kalemi bulunamadı.");
      }
      if (kalem.Durum != KalemDurum.Aktif)
      {
        return status.Set(System.Net.HttpStatusCode.Conflict, "Adisyon kalemi aktif değil.");
      }

      Adisyon? adisyon = await AcikAdisyonGetirAsync(kalem.AdisyonId);
      if (adisyon == null)
      {
        return status.Set(System.Net.HttpStatusCode.Conflict, "Adisyon açık durumda değil.");
      }
      if (!await TahsilatiKorurMuAsync(adisyon, kalem))
      {
        return status.Set(System.Net.HttpStatusCode.Conflict, "Adisyon toplamı tahsil edilen tutarın altına düşürülemez.");
      }

      // Asked before the item changes; the answer later decides whether recipe ingredients go back
      // to stock.
      bool uretimeBaslandi = await _kdsServisi.UretimeBaslandiMiAsync(kalem.Id);

      await using var islem = await _context.Database.BeginTransactionAsync();

      kalem.Durum = yeniDurum;
      kalem.IptalIkramNedeni = neden;
      kalem.Versiyon++;

      // Recalculation must follow the status change so the item's new status is reflected in the
      // totals.
      await ToplamlariGuncelleAsync(adisyon);
      // Payments are re-read against the new grand total; an exact match closes the check.
      await TahsilatTamamsaKapatAsync(adisyon, await OdenenToplamiGetirAsync(adisyon.Id));

      // Changes are saved here, but the transaction stays open until after the kitchen and stock
      // steps.
      await CommitAsync();

      // Only a cancellation of an item already sent to the kitchen touches the queue and stock;
      // comps and unsent items skip this.
      if (yeniDurum == KalemDurum.Iptal && kalem.MutfagaGonderildi)
      {
        await _kdsServisi.KuyruktanCikarAsync(kalem.Id);
        // Ingredients are returned only if production had not started; the retail stock entry runs
        // either way.
        if (!uretimeBaslandi)
        {
          await _stokServisi.ReceteIadesiUygulaAsync(kalem.Id);
        }
        await _stokServisi.PerakendeStokGirisUygulaAsync(kalem.Id);
      }

      await islem.CommitAsync();

      // Events go out only after commit, and the event type reflects whether the check just
      // closed.
      await KalemOlayiYayinlaAsync(adisyon, kalem, olayTipi);
      await AdisyonOlayiYayinlaAsync(adisyon, adisyon.Durum == AdisyonDurum.Odendi ? "AdisyonKapandi" : "AdisyonGuncellendi");

      return await KalemGetirAsync(kalem.Id);
    }

    /// <summary>Adisyonun masa bağlantılarını verilen aktiflik durumuna getirir.</summary>
    private async Task MasaBaglantilariniGuncelleAsync(Guid adisyonId, bool aktif)
    {
      List<AdisyonMasa> baglantilar = await _context.AdisyonMasalari
        .Where(w => w.AdisyonId == adisyonId && w.RowIsActive != aktif && !w.RowIsDeleted)
        .ToListAsync();

      foreach (AdisyonMasa baglanti in baglantilar)
      {
        baglanti.RowIsActive = aktif;
      }
    }

    /// <summary>Ödenen tutar genel toplama eşitse adisyonu kapatır, masa bağlantılarını pasifler ve rezervasyonları temizler.</summary>
    private async Task TahsilatTamamsaKapatAsync(Adisyon adisyon, decimal odenenToplam)
    {
      // Closing needs exact equality. Example: total 100 and paid 100 closes; paid 60 stays open;
      // a zero total with zero paid also stays open.
      if (odenenToplam <= 0 || adisyon.GenelToplam != odenenToplam)
      {
        return;
      }

      adisyon.Durum = AdisyonDurum.Odendi;
      adisyon.KapanisTarihi = DateTime.UtcNow;

      await MasaBaglantilariniGuncelleAsync(adisyon.Id, false);
      await MasaRezervasyonlariniTemizleAsync(adisyon.Id);
    }

    /// <summary>Adisyon kapandığında bağlı masaların rezervasyon bilgilerini temizler ve olay yayınlar.</summary>
    private async Task MasaRezervasyonlariniTemizleAsync(Guid adisyonId)
    {
      // This reads from the database, so links just deactivated in memory but not yet saved are
      // still found.
      List<Guid> masaIdleri = await _context.AdisyonMasalari
        .Where(w => w.AdisyonId == adisyonId && !w.RowIsDeleted)
        .Select(s => s.MasaId)
        .ToListAsync();
      // Returns early when there are no linked tables, skipping the table query.
      if (masaIdleri.Count == 0)
      {
        return;
      }

      List<Masa> rezervasyonMasalari = await _context.Masalar
        .Where(w => masaIdleri.Contains(w.Id) && w.RezerveMi && !w.RowIsDeleted)
        .ToListAsync();

      foreach (Masa rezervasyonMasasi in rezervasyonMasalari)
      {
        // All reservation fields are cleared together so no stale note, time, customer or grace
        // minutes remain.
        rezervasyonMasasi.RezerveMi = false;
        rezervasyonMasasi.RezerveNotu = null;
        rezervasyonMasasi.RezerveSaati = null;
        rezervasyonMasasi.RezerveMusteri = null;
        rezervasyonMasasi.RezerveBosDakika = null;
        // The event carries the table id, number and the now-false reservation flag.
        await _olayYayinServisi.YayinlaAsync(OlayKanal.Pos, "Masa", rezervasyonMasasi.Id, "MasaRezervasyonuKaldirildi", new { rezervasyonMasasi.Id, rezervasyonMasasi.MasaNo, rezervasyonMasasi.RezerveMi });
      }
    }
  }
}
