using Microsoft.AspNetCore.OData.Query;
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.Localization;
using Microsoft.Extensions.Localization;
using System.Linq.Expressions;
using System.Net;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services.Common;

public abstract partial class RestoranCrudServisi<TEntity, TReq, TRes>(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IOlayYayinServisi olayYayinServisi) : MellanexService<RestoranDbContext, TEntity, TReq, TRes>(context, localizer)
    where TEntity : MellanexBaseEntity, IMellanexEntity
    where TReq : MellanexDto
    where TRes : MellanexDto, IMellanexIdDto
{
    private RestoranDbContext _restoranContext = context;
    /// <summary>
    /// With no active branch this is Guid.Empty, so branch-scoped queries match no real branch.
    /// </summary>
    protected Guid AktifSubeId => _restoranContext.AktifSubeId ?? Guid.Empty;

    /// <summary>Tanım değiştiği için açık adisyonlara «tanım değişti» bilgisi yayınlar.</summary>
    private readonly IOlayYayinServisi _olayYayinServisi = olayYayinServisi;

    protected Task TanimDegisikligiYayinlaAsync(Guid kayitId) => _olayYayinServisi.YayinlaAsync(
        OlayKanal.Pos, typeof(TEntity).Name, kayitId, "TanimDegisti",
        new { Varlik = typeof(TEntity).Name, Id = kayitId });

    public Task<MellanexResultDto<IEnumerable<TRes>>> GetAllAsync(ODataQueryOptions<TRes> queryOptions)
        => GetODataResultAsync(queryOptions);

    /// <summary>
    /// Kayıt ekler. Aynı kayda karşılık gelen silinmiş bir kayıt varsa yeni kopya açılmaz, silinmiş kayıt geri alınır.
    /// </summary>
    public async Task<MellanexResultDto<TRes>> AddAsync(TReq request)
    {
        var silinmis = await SilinmisKaydiBulAsync(request);
        if (silinmis != null)
            return await CanlandirAsync(silinmis, request);

        var sonuc = await base.AddAsync(request);
        if (sonuc.IsSuccess && sonuc.Result != null)
        {
            // A new record has no old position, so zero is passed. A clashing sibling is then
            // moved past the current largest position.
            await SiraCakismasiniCozAsync(sonuc.Result.Id, 0);
            await TanimDegisikligiYayinlaAsync(sonuc.Result.Id);
            // Kayıt DB'den yeniden okunur; çağıran doğrudan bu değeri alır.
            return await SuzgecsizGetirAsync(sonuc.Result.Id);
        }

        return sonuc;
    }

    /// <summary>Liste sayfasının kopyala/Excel'den-yapıştır ile toplu kayıt girişi.</summary>
    public async Task<MellanexResultDto<TopluEklemeSonucRes>> TopluEkleAsync(IEnumerable<TReq> istekler)
    {
        var satirlar = new List<TopluSatirSonucRes>();
        // The position counts input rows from zero, failed ones included, so the caller can match
        // each result to the row it pasted.
        var sira = 0;
        foreach (var istek in istekler)
            satirlar.Add(await SatirEkleAsync(sira++, istek));
        var basarililar = satirlar.Where(w => w.Basarili).ToList();
        // Kayıt arttı → açık adisyonlara tanım değişti haberi ver.
        if (basarililar.Count > 0)
            await TanimDegisikligiYayinlaAsync(basarililar[^1].Id ?? Guid.Empty);
        return new MellanexResultDto<TopluEklemeSonucRes>
        {
            Result = new TopluEklemeSonucRes
            {
                ToplamSatir = satirlar.Count,
                BasariliSayisi = basarililar.Count,
                HataliSayisi = satirlar.Count - basarililar.Count,
                Satirlar = satirlar
            }
        };
    }

    /// <summary>
    /// Tek satırı ekler; istisna fırlatmadan sonucu döndürür, böylece hatalı bir satır toplu eklemenin kalanını durdurmaz.
    /// </summary>
    private async Task<TopluSatirSonucRes> SatirEkleAsync(int sira, TReq istek)
    {
        try
        {
            // Each row goes through the full AddAsync, so revival, position handling and a change
            // notice happen for every row as well.
            var sonuc = await AddAsync(istek);
            return new TopluSatirSonucRes
            {
                Sira = sira,
                Basarili = sonuc.IsSuccess && sonuc.Result != null,
                Id = sonuc.Result?.Id,
                Hata = sonuc.IsSuccess ? null : (sonuc.Msg ?? sonuc.Detail)
            };
        }
        catch (Exception e)
        {
            // A thrown exception becomes a failed row, so the loop goes on with the remaining
            // rows; the refused entity is dropped from the context so it is not saved again with them.
            _restoranContext.ChangeTracker.Clear();
            return new TopluSatirSonucRes { Sira = sira, Basarili = false, Hata = e.Message };
        }
    }

    /// <summary>Sıra değiştiğinde hangi satırın boşalacağını görebilmek için kaydetmeden önceki sırayı okur.</summary>
    public async Task<MellanexResultDto<TRes>> UpdateAsync(Guid id, TReq request)
    {
        // The position must be read before the base update saves, because afterwards only the new
        // value can be read and the slot it left behind is lost.
        var eskiSira = await EskiSirayiOkuAsync(id);
        var sonuc = await base.UpdateAsync(id, request);
        if (sonuc.IsSuccess)
        {
            await SiraCakismasiniCozAsync(id, eskiSira);
            await TanimDegisikligiYayinlaAsync(id);
            // Kayıt DB'den yeniden okunur.
            return await SuzgecsizGetirAsync(id);
        }

        return sonuc;
    }

    /// <summary>
    /// Kaydı siler. Kayıt başka kayıtlarda kullanıldığı için veritabanı silmeyi reddederse
    /// kontrollü bir çakışma hatası döndürür.
    /// </summary>
    public new async Task<MellanexResultDto> RemoveAsync(Guid id)
    {
        var status = new MellanexResultDto();
        // Rows already soft-deleted count as not found, so deleting twice gives NotFound rather
        // than a second save.
        var entity = await Table.FirstOrDefaultAsync(w => w.Id == id && !w.RowIsDeleted);
        if (entity == null)
            return status.Set(HttpStatusCode.NotFound, "Kayıt bulunamadı.");
        if (!await DeleteValid(status, entity))
            return status;

        await DeleteBeforeAsync(entity);
        // Under soft delete this removal is expected to become the flag changes made in Delete. A
        // foreign key rejection is still handled below.
        _context.Remove(entity);
        try
        {
            await _context.SaveChangesAsync();
        }
        catch (DbUpdateException)
        {
            // Silme işareti geri alınır ki sonraki bir SaveChanges kaydı tekrar silmeye kalkmasın.
            _context.Entry(entity).State = EntityState.Unchanged;
            return status.Set(HttpStatusCode.Conflict,
                "Bu kayıt başka kayıtlarda kullanıldığı için silinemez.");
        }

        await TanimDegisikligiYayinlaAsync(id);
        return status;
    }

    public Task<MellanexResultDto<TRes>> GetByIdAsync(Guid id)
        => GetFirstAsync(w => w.Id == id && !w.RowIsDeleted);

    private async Task<MellanexResultDto<TRes>> SuzgecsizGetirAsync(Guid id)
    {
        // Query filters are bypassed so a record just added or revived can be read back even if a
        // global filter would hide it. Soft-deleted rows are still excluded by hand.
        var sonuc = await Table.IgnoreQueryFilters()
            .Where(w => w.Id == id && !w.RowIsDeleted)
            .Select(ToDto())
            .FirstOrDefaultAsync();
        var status = new MellanexResultDto<TRes> { Result = sonuc };
        if (sonuc == null)
            status.Set(HttpStatusCode.NotFound, "Kayıt bulunamadı.");
        return status;
    }

    protected override IQueryable<TRes> GetODataQueryable(ODataQueryOptions<TRes> queryOptions)
    {
        var sorgu = Table.Where(w => !w.RowIsDeleted).Select(ToDto());
        // If ApplyTo does not return an IQueryable of the DTO, such as after a projection, the
        // unfiltered query is returned.
        return queryOptions.ApplyTo(sorgu, new ODataQuerySettings()) as IQueryable<TRes> ?? sorgu;
    }

    /// <summary>Eklemeden önce ek doğrulama yapılmaz.</summary>
    protected override Task AddValidAsync(MellanexResultDto<TRes> status, TReq dto)
        => Task.CompletedTask;

    /// <summary>Sıralı varlıklarda kaydın veritabanındaki mevcut sırasını okur; sırasız varlıklarda 0 döner.</summary>
    private async Task<short> EskiSirayiOkuAsync(Guid kayitId)
    {
        if (!typeof(ISiraliVarlik).IsAssignableFrom(typeof(TEntity)))
            return 0;

        var eski = await Table.IgnoreQueryFilters().AsNoTracking()
            .FirstOrDefaultAsync(w => w.Id == kayitId);
        return (eski as ISiraliVarlik)?.Sira ?? 0;
    }

    /// <summary>
    /// Kaydın sırası boşsa sıradaki numarayı verir; başka bir kayıtla çakışıyorsa çakışan kayda
    /// boşalan eski sırayı, o da kullanılamıyorsa en büyük sıranın bir fazlasını atar.
    /// </summary>
    private async Task SiraCakismasiniCozAsync(Guid kayitId, short eskiSira)
    {
        if (!typeof(ISiraliVarlik).IsAssignableFrom(typeof(TEntity)))
            return;

        // Filters are bypassed and the entity stays tracked, so the new position is saved through
        // the same context in the SaveChanges calls below.
        var kayit = await Table.IgnoreQueryFilters()
            .FirstOrDefaultAsync(w => w.Id == kayitId);
        if (kayit is not ISiraliVarlik sirali)
            return;

        var kardesler = await SiraKardesleriniOkuAsync(kayit);
        // A position of zero or less counts as unset, so the record gets the next free number
        // instead of being treated as a clash.
        if (sirali.Sira <= 0)
        {
            sirali.Sira = SiraDuzenleyici.SonrakiSira(kardesler.OfType<ISiraliVarlik>());
            await _context.SaveChangesAsync();
            return;
        }

        var cakisan = kardesler.OfType<ISiraliVarlik>().FirstOrDefault(w => w.Sira == sirali.Sira);
        if (cakisan == null)
            return;

        // The clashing sibling gets the freed old position only if it was a real slot, differs
        // from the new one and no sibling holds it; otherwise it goes past the end. Example:
        // siblings at 1, 2, 3, and a record moves from 5 to 2: the sibling at 2 takes 5. If a
        // sibling already holds 5, it takes 4 instead.
        cakisan.Sira = eskiSira > 0 && eskiSira != sirali.Sira && kardesler.OfType<ISiraliVarlik>().All(w => w.Sira != eskiSira)
            ? eskiSira
            : (short)(kardesler.OfType<ISiraliVarlik>().Max(w => w.Sira) + 1);
        await _context.SaveChangesAsync();
    }

    private async Task<List<TEntity>> SiraKardesleriniOkuAsync(TEntity kayit)
    {
        var suzgec = SiraKardesSuzgeci(kayit);
        return suzgec == null ? [] : await Table.Where(suzgec).Where(w => w.Id != kayit.Id && !w.RowIsDeleted).ToListAsync();
    }

    /// <summary>Sırası birlikte değerlendirilecek kayıtları belirleyen süzgeç; varsayılanı yoktur.</summary>
    protected virtual Expression<Func<TEntity, bool>>? SiraKardesSuzgeci(TEntity kayit)
        => null;

    /// <summary>
    /// Eklenen kayda karşılık gelen silinmiş kaydı bulur; varsayılan olarak yoktur.
    /// </summary>
    protected virtual Task<TEntity?> SilinmisKaydiBulAsync(TReq dto)
        => Task.FromResult<TEntity?>(null);

    /// <summary>Silinmiş kaydı yeniden etkinleştirir ve istekteki değerlerle günceller.</summary>
    private async Task<MellanexResultDto<TRes>> CanlandirAsync(TEntity entity, TReq request)
    {
        entity.RowIsDeleted = false;
        entity.RowIsActive = true;
        // The revived flags are saved before UpdateAsync runs, because that path reads the record
        // back with soft-deleted rows excluded.
        await _context.SaveChangesAsync();
        // This goes through the public UpdateAsync, so position clashes are resolved and the
        // change is published once, here, and not again in AddAsync.
        return await UpdateAsync(entity.Id, request);
    }

    /// <summary>Kaydı silinmiş ve pasif olarak işaretler.</summary>
    protected override void Delete(ref TEntity entity)
    {
        entity.RowIsDeleted = true;
        entity.RowIsActive = false;
    }

    /// <summary>Durumu çakışma hatasıyla doldurur ve false döner.</summary>
    protected static bool KullanimdaHatasiVer(MellanexResultDto status, string mesaj)
    {
        status.Set(HttpStatusCode.Conflict, mesaj);
        return false;
    }

    /// <summary>
    /// Verilen koşula uyan silinmemiş bir kayıt varsa çakışma hatası üretir ve false döner.
    /// </summary>
    protected async Task<bool> BenzersizDegilseHataVerAsync(MellanexResultDto status, Expression<Func<TEntity, bool>> kosul, string mesaj)
    {
        // Only soft-deleted rows are excluded by hand here; any query filters on Table still
        // apply.
        if (await Table.Where(kosul).AnyAsync(w => !w.RowIsDeleted))
        {
            status.Set(HttpStatusCode.Conflict, mesaj);
            return false;
        }
        return true;
    }
}
