/*
 * Sends push notifications for the stock count workflow through the staff notification service,
 * and routes every send through GuvenliAsync so that a failed send is only logged as a warning and
 * never reaches the caller. Approval requests go to the approving roles. Notices about uncounted
 * or recount items go to each distinct person who entered counts, the count's owner and any extra
 * ids. The approval notice goes to the owner only. Each message carries a small data map holding a
 * type tag and the count id.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Mellanex.Restoran.Application.Abstractions.Bildirim;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services.Stok;

/// <summary>
/// Sayım akışının telefonlara giden bildirimlerini yönetir.
///
/// <b>Hata asla akışı durdurmaz.</b> Bildirim anlık bir ağ olayıdır; sayım bunun
/// geçici arızasına bağlanmamalı. Hata burada yakalanıp günlüğe yazılır.
///
/// Kime gider:
/// <list type="bullet">
///   <item><description>Bitirilince → onaylayacak roller</description></item>
///   <item><description>Sayılmayanlar / tekrar sayılacaklar → akışa katılmış personeller</description></item>
///   <item><description>Onaylanınca → sayımın personeli</description></item>
/// </list>
/// </summary>
public class SayimBildirimci
{
    private readonly RestoranDbContext _context;
    private readonly IPersonelBildirimServisi _bildirimServisi;
    private readonly Microsoft.Extensions.Logging.ILogger<SayimBildirimci> _gunluk;

    public SayimBildirimci(
        RestoranDbContext context,
        IPersonelBildirimServisi bildirimServisi,
        Microsoft.Extensions.Logging.ILogger<SayimBildirimci> gunluk)
    {
        _context = context;
        _bildirimServisi = bildirimServisi;
        _gunluk = gunluk;
    }

    /// <summary>
    /// The caller gets a task that completes even when the send fails. CancellationToken.None means
    /// no caller token can cancel the send.
    /// </summary>
    public Task OnayIsteAsync(StokSayimi sayim) => GuvenliAsync(
        () => _bildirimServisi.RolleriBilgilendirAsync(
            SayimAkisSabitleri.OnaylayanRoller,
            "Sayım onay bekliyor",
            $"{Ad(sayim)} sayımı bitirildi; kontrol ve onay bekliyor.",
            Veri(sayim, "SayimOnayBekliyor"), CancellationToken.None));

    public Task EksikleriBildirAsync(StokSayimi sayim, int adet) => PersonellereAsync(
        sayim, Array.Empty<Guid>(),
        "Sayılacak kalemler var",
        $"{Ad(sayim)} sayımında {adet} kalem sayılmadı; sayıma devam edin.");

    public Task TekrarSaydirAsync(StokSayimi sayim, int adet, IEnumerable<Guid> sayanlar) => PersonellereAsync(
        sayim, sayanlar,
        "Tekrar sayılacak kalemler var",
        $"{Ad(sayim)} sayımında {adet} kalemin yeniden sayılması istendi.");

    private async Task PersonellereAsync(
        StokSayimi sayim, IEnumerable<Guid> ekler, string baslik, string govde)
    {
        var alicilar = await SayanlarAsync(sayim);
        // Union removes duplicates, so a counter who is also listed in ekler gets one message.
        // EksikleriBildirAsync passes an empty array, so only the counters are notified.
        foreach (var personelId in alicilar.Union(ekler))
        {
            // Each recipient is wrapped separately, so one failed send does not skip the remaining
            // recipients.
            await GuvenliAsync(
                () => _bildirimServisi.PersoneliBilgilendirAsync(
                    personelId, baslik, govde, Veri(sayim, "SayimEksikKalem"), CancellationToken.None));
        }
    }

    public Task OnaylandiAsync(StokSayimi sayim) => GuvenliAsync(
        () => _bildirimServisi.PersoneliBilgilendirAsync(
            sayim.PersonelId,
            "Sayım onaylandı",
            $"{Ad(sayim)} sayımı onaylandı ve stoklara işlendi.",
            Veri(sayim, "SayimOnaylandi"), CancellationToken.None));

    /// <summary>
    /// Akışın personelleri: sayımın personeli ve sayıma giriş yapanlar.
    /// </summary>
    private async Task<List<Guid>> SayanlarAsync(StokSayimi sayim)
    {
        // Soft-deleted entries are excluded, so a person whose only entries were deleted is not
        // notified.
        var personeller = await _context.StokSayimGirisleri
            .Where(w => w.StokSayimiId == sayim.Id && !w.RowIsDeleted)
            .Select(s => s.PersonelId)
            .Distinct()
            .ToListAsync();

        // The owner is appended and the list is deduplicated again. For example, entries by A and
        // B with owner A give [A, B].
        return personeller.Append(sayim.PersonelId).Distinct().ToList();
    }

    private async Task GuvenliAsync(Func<Task> gonder)
    {
        try
        {
            // Awaiting inside the try catches both a synchronous throw from the delegate and a
            // faulted task.
            await gonder();
        }
        catch (Exception ex)
        {
            _gunluk.LogWarning(ex, "Sayım bildirimi gönderilemedi");
        }
    }

    /// <summary>
    /// A count with a null name appears as "Adsız" in every message body.
    /// </summary>
    private static string Ad(StokSayimi sayim) => sayim.Ad ?? "Adsız";

    private static Dictionary<string, string> Veri(StokSayimi sayim, string tip) => new()
    {
        ["tip"] = tip,
        ["sayimId"] = sayim.Id.ToString()
    };
}
