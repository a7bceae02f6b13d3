/*
 * Republishes each branch's QR menu when its coupon-free campaign set changes. Each pass computes
 * a signature per branch from the database and sends the menu only where KampanyaYayinImzasi says
 * the signature warrants it. Passes repeat every fifteen minutes, or, after a three-second pause,
 * sooner when the notifier's token is cancelled.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Mellanex.Restoran.Application.Abstractions.QrMenu;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;


namespace Mellanex.Restoran.Infrastructure.QrMenu;

public class QrKampanyaYayinServisi : BackgroundService
{
    private readonly IServiceScopeFactory _kapsamUreteci;
    private readonly IQrKampanyaBildirici _bildirici;
    private readonly ILogger<QrKampanyaYayinServisi> _gunluk;
    /// <summary>
    /// Holds the last successfully published signature per branch. It is kept in memory only, so it
    /// starts empty on each run.
    /// </summary>
    private readonly Dictionary<Guid, string> _sonImzalar = new();

    public QrKampanyaYayinServisi(IServiceScopeFactory kapsamUreteci, IQrKampanyaBildirici bildirici,
        ILogger<QrKampanyaYayinServisi> gunluk)
    {
        _kapsamUreteci = kapsamUreteci;
        _bildirici = bildirici;
        _gunluk = gunluk;
    }

    protected override async Task ExecuteAsync(CancellationToken durdurmaIsareti)
    {
        while (!durdurmaIsareti.IsCancellationRequested)
        {
            // The token is read before the check. That way, a change signalled while the check
            // runs has already cancelled it, and the wait that follows ends at once instead of
            // missing the change.
            var degisimJetonu = _bildirici.Jeton;
            await KontrolEtAsync(durdurmaIsareti);
            await BekleAsync(degisimJetonu, durdurmaIsareti);
        }
    }

    private static async Task BekleAsync(CancellationToken degisimJetonu, CancellationToken durdurmaIsareti)
    {
        using var bekleme = CancellationTokenSource.CreateLinkedTokenSource(durdurmaIsareti, degisimJetonu);
        try
        {
            // A stop request does not pass the catch filter, so it propagates and ends
            // ExecuteAsync. Only a change signal leads to the short settle delay.
            await Task.Delay(TimeSpan.FromMinutes(15), bekleme.Token);
        }
        catch (OperationCanceledException) when (!durdurmaIsareti.IsCancellationRequested)
        {
            // Değişiklik kısa süre içinde başka kayıtlarla birleşsin diye hafif bir arka plan
            // yeniden kontrolü yapılır. Hizmet kapanırken bu gecikme iptalle kesilir.
            await Task.Delay(TimeSpan.FromSeconds(3), durdurmaIsareti);
        }
    }

    private async Task KontrolEtAsync(CancellationToken durdurmaIsareti)
    {
        List<(Guid, string)> hedefler;
        try
        {
            // A database failure skips the whole pass. Cancellation is not caught and ends the
            // loop.
            hedefler = await ImzalariHesaplaAsync(durdurmaIsareti);
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _gunluk.LogWarning(ex, "Kampanya değişikliği QR menüye gönderilemedi");
            return;
        }

        foreach (var (subeId, imza) in hedefler)
            await SubeyiTazeleAsync(subeId, imza);
    }

    private async Task SubeyiTazeleAsync(Guid subeId, string imza)
    {
        // For a branch not yet published by this run, GetValueOrDefault yields null, and
        // YayinGerekirMi decides that case.
        if (!KampanyaYayinImzasi.YayinGerekirMi(_sonImzalar.GetValueOrDefault(subeId), imza)) return;
        try
        {
            // The signature is stored only on success. A failed or throwing send keeps the old
            // value, so the branch is retried on the next pass.
            if (await MenuyuGonderAsync(subeId)) _sonImzalar[subeId] = imza;
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _gunluk.LogWarning(ex, "Kampanya değişikliği QR menüye gönderilemedi");
        }
    }

    private async Task<List<(Guid, string)>> ImzalariHesaplaAsync(CancellationToken durdurmaIsareti)
    {
        using var kapsam = _kapsamUreteci.CreateScope();
        var vt = kapsam.ServiceProvider.GetRequiredService<RestoranDbContext>();
        // Query filters are bypassed, so deleted rows are excluded here by hand. Only settings
        // with a secret key and a previous send date count.
        var subeler = await vt.QrMenuAyarlari.IgnoreQueryFilters()
            .Where(w => w.GizliAnahtar != null && w.SonGonderimTarihi != null && !w.RowIsDeleted)
            .Select(s => s.SubeId).Distinct().ToListAsync(durdurmaIsareti);
        var kampanyalar = await vt.Kampanyalar.IgnoreQueryFilters()
            .Where(w => w.RowIsActive && !w.RowIsDeleted && (w.KuponKodu == null || w.KuponKodu == string.Empty))
            .Select(s => new { s.SubeId, Ozet = new KampanyaYayinOzeti(s.Id, s.RowUpdatedDate, s.BaslangicTarihi, s.BitisTarihi) })
            .ToListAsync(durdurmaIsareti);
        var an = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
        // A campaign with no branch counts for every branch. A branch-less campaign plus one for
        // branch A both feed A's signature, while B gets only the branch-less one.
        return subeler.Select(subeId => (subeId, KampanyaYayinImzasi.Hesapla(kampanyalar
            .Where(w => w.SubeId == null || w.SubeId == subeId).Select(s => s.Ozet), an))).ToList();
    }

    private async Task<bool> MenuyuGonderAsync(Guid subeId)
    {
        using var kapsam = _kapsamUreteci.CreateScope();
        var sube = kapsam.ServiceProvider.GetRequiredService<IAktifSubeSaglayici>();
        var ozel = await sube.SubeOzelMenuMuAsync(subeId);
        // A fresh scope per send keeps this branch setting from affecting other sends.
        sube.Ayarla(subeId, false, false, !ozel, null);
        var servis = kapsam.ServiceProvider.GetRequiredService<IQrMenuServisi>();
        var sonuc = await servis.GonderAsync(null);
        if (!sonuc.IsSuccess)
            _gunluk.LogWarning("QR menü gönderimi başarısız: {Mesaj}", sonuc.Msg ?? sonuc.Detail);
        return sonuc.IsSuccess;
    }
}
