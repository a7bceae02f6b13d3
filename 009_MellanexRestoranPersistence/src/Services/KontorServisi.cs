/*
 * Keeps the business's kontör wallet and an audit trail of its movements. Every public method
 * starts with CuzdanAsync, which loads the one non-deleted wallet whose owner type is Isletme, or
 * creates and saves an empty one. DusAsync and YukleAsync record a movement with the balance
 * before and after, change Bakiye, and then save both with a single SaveChangesAsync call. The
 * read methods map the wallet or its movements to response DTOs.
 */
using System.Net;
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Tenant kontör cüzdanı ve hareket kaydı. Kontör cüzdanı e-fatura gönderim kontörüdür.
/// Cüzdan yoksa (yüklenmemiş) ilk kullanımda bakiye 0 ile oluşturulur.
/// </summary>
public class KontorServisi : IKontorServisi
{
    /// <summary>
    /// Shared by all methods; new movement rows and balance changes stay tracked here until
    /// SaveChangesAsync runs.
    /// </summary>
    private readonly RestoranDbContext fac;
    /// <summary>
    /// Only applied to wallets that CuzdanAsync creates.
    /// </summary>
    private const int DusukBakiyeVarsayilan = 100;
    /// <summary>
    /// Used by YukleAsync when the caller passes a null or whitespace description.
    /// </summary>
    private const string YuklemeAciklamasi = "Kontör yükleme";

    public KontorServisi(RestoranDbContext context) { this.fac = context; }

    /// <inheritdoc />
    public async Task<int> BakiyeAsync() 
    {
        var cuzdan = await CuzdanAsync();
        return cuzdan.Bakiye;
    }
    
    /// <inheritdoc />
    public async Task<bool> YeterliMiAsync(int miktar) 
    {
        var cuzdan = await CuzdanAsync();
        // An equal balance is enough: with balance 50, a request for 50 returns true and a request
        // for 51 returns false.
        return cuzdan.Bakiye >= miktar;
    }

    /// <inheritdoc />
    public async Task DusAsync(int miktar, Guid? belgeId, string aciklama)
    {
        var cuzdan = await CuzdanAsync();
        // Must run before the subtraction, because HareketYaz reads cuzdan.Bakiye as the previous
        // balance; with balance 120 and miktar 30 it records 120 and 90.
        HareketYaz(cuzdan, KontorHareketTuru.Dusum, miktar, cuzdan.Bakiye - miktar, belgeId, aciklama);
        cuzdan.Bakiye -= miktar;
        await fac.SaveChangesAsync();
    }

    /// <inheritdoc />
    public async Task<MellanexResultDto<KontorCuzdaniRes>> DurumAsync()
    {
        var sonuc = new MellanexResultDto<KontorCuzdaniRes>();
        var cuzdan = await CuzdanAsync();
        sonuc.Result = Dto(cuzdan);
        return sonuc;
    }

    /// <inheritdoc />
    public async Task<MellanexResultDto<KontorCuzdaniRes>> YukleAsync(int miktar, string aciklama)
    {
        var sonuc = new MellanexResultDto<KontorCuzdaniRes>();
        // Zero or negative amounts return 400 before any wallet is loaded or created.
        if (miktar <= 0) { return sonuc.Set(HttpStatusCode.BadRequest, "Kontör miktarı sıfırdan büyük olmalıdır."); }
        var cuzdan = await CuzdanAsync();
        HareketYaz(cuzdan, KontorHareketTuru.Yukleme, miktar, cuzdan.Bakiye + miktar, null, string.IsNullOrWhiteSpace(aciklama) ? YuklemeAciklamasi : aciklama);
        cuzdan.Bakiye += miktar;
        await fac.SaveChangesAsync();
        sonuc.Result = Dto(cuzdan);
        return sonuc;
    }

    /// <inheritdoc />
    public async Task<MellanexResultDto<IEnumerable<KontorHareketRes>>> HareketlerAsync()
    {
        var sonuc = new MellanexResultDto<IEnumerable<KontorHareketRes>>();
        var cuzdan = await CuzdanAsync();
        // Lists only this wallet's non-deleted movements, newest first. The projection is part of
        // the query.
        var liste = await fac.KontorHareketleri.Where(h => h.CuzdaniId == cuzdan.Id && !h.RowIsDeleted).OrderByDescending(o => o.Tarih).Select(HareketDto()).ToListAsync();
        sonuc.Result = liste;
        // An empty list is still set as Result, and the status becomes 204.
        if (liste.Count == 0) { sonuc.Set(HttpStatusCode.NoContent); }
        return sonuc;
    }

    /// <summary>Tenant cüzdanını getirir; yoksa (yüklenmemiş) ilk kullanımda bakiye 0 ile oluşturur.</summary>
    private async Task<KontorCuzdani> CuzdanAsync()
    {
        // If more than one row matches, only the first one returned is used.
        var cuzdan = await fac.KontorCuzdanlari.FirstOrDefaultAsync(c => c.SahipTipi == KontorSahipTipi.Isletme && !c.RowIsDeleted);
        if (cuzdan != null) { return cuzdan; }
        cuzdan = new KontorCuzdani { SahipTipi = KontorSahipTipi.Isletme, Bakiye = 0, DusukBakiyeEsigi = DusukBakiyeVarsayilan };
        await fac.KontorCuzdanlari.AddAsync(cuzdan);
        // Saved straight away, so even a read such as BakiyeAsync persists a new empty wallet.
        await fac.SaveChangesAsync();
        return cuzdan;
    }

    /// <summary>Kontör hareket kaydı (audit); önceki/sonraki bakiye ile.</summary>
    private void HareketYaz(KontorCuzdani cuzdan, KontorHareketTuru tur, int miktar, int sonraki, Guid? belgeId, string? aciklama)
    {
        // Only adds the row to the context; the calling method's SaveChangesAsync writes it. Tarih
        // is local time with its kind set to Unspecified.
        fac.KontorHareketleri.Add(new KontorHareket
        {
            CuzdaniId = cuzdan.Id, Tur = tur, Miktar = miktar, BelgeId = belgeId, Aciklama = aciklama,
            Tarih = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified),
            OncekiBakiye = cuzdan.Bakiye, SonrakiBakiye = sonraki
        });
    }

    private static KontorCuzdaniRes Dto(KontorCuzdani c) =>
        new() { Id = c.Id, SahipTipi = c.SahipTipi, Bakiye = c.Bakiye, DusukBakiyeEsigi = c.DusukBakiyeEsigi, SonKullanma = c.SonKullanma };

    /// <summary>
    /// Returned as an expression tree rather than a delegate so Entity Framework can translate the
    /// Select in HareketlerAsync into SQL.
    /// </summary>
    private static System.Linq.Expressions.Expression<Func<KontorHareket, KontorHareketRes>> HareketDto() =>
        h => new KontorHareketRes { Id = h.Id, Tur = h.Tur, Miktar = h.Miktar, BelgeId = h.BelgeId, Aciklama = h.Aciklama, Tarih = h.Tarih, OncekiBakiye = h.OncekiBakiye, SonrakiBakiye = h.SonrakiBakiye };
}
