/*
 * Provides an IEBelgeSaglayici that contacts no external service: each operation returns a
 * completed task with a fixed answer. Sending succeeds with status Gonderildi and a new
 * 32-hex-digit ZarfId, status queries report KabulEdildi, cancellations report Iptal, and the
 * inbox is always empty. Request contents and identity are ignored. EBelgeSaglayiciSecici falls
 * back to this provider when no other provider matches.
 */
using Mellanex.Restoran.Application.Abstractions.EDonusum;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Infrastructure.EDonusum;

public class TestEBelgeSaglayici : IEBelgeSaglayici
{
    private const int VknUzunlugu = 10;

    public EBelgeSaglayici Saglayici => EBelgeSaglayici.Test;

    public Task<EBelgeGonderimSonucu> GonderAsync(EBelgeGonderimIstegi istek, CancellationToken cancellationToken = default) =>
        Task.FromResult(new EBelgeGonderimSonucu
        {
            Basarili = true,
            Durum = EBelgeDurumu.Gonderildi,
            ZarfId = Guid.NewGuid().ToString("N"),
            GibYaniti = "TEST: zarf kuyruğa alındı"
        });

    public Task<EBelgeDurumSonucu> DurumSorgulaAsync(Guid ettn, EBelgeSaglayiciKimlik kimlik, CancellationToken cancellationToken = default) =>
        Task.FromResult(new EBelgeDurumSonucu
        {
            Durum = EBelgeDurumu.KabulEdildi,
            GibYaniti = "TEST: kabul edildi"
        });

    public Task<EBelgeGonderimSonucu> IptalEtAsync(Guid ettn, string neden, EBelgeSaglayiciKimlik kimlik, CancellationToken cancellationToken = default) =>
        Task.FromResult(new EBelgeGonderimSonucu
        {
            Basarili = true,
            Durum = EBelgeDurumu.Iptal,
            GibYaniti = "TEST: iptal edildi"
        });

    /// <summary>
    /// Null becomes empty and whitespace is trimmed, so only the length counts: "1234567890" is
    /// true, while nine or eleven characters give false.
    /// </summary>
    public Task<bool> MukellefMiAsync(string vknTckn, EBelgeSaglayiciKimlik kimlik, CancellationToken cancellationToken = default) =>
        Task.FromResult((vknTckn ?? string.Empty).Trim().Length == VknUzunlugu);

    public Task<IReadOnlyList<GelenEBelge>> GelenKutusuAsync(DateTime baslangic, DateTime bitis, EBelgeSaglayiciKimlik kimlik, CancellationToken cancellationToken = default) =>
        Task.FromResult<IReadOnlyList<GelenEBelge>>(Array.Empty<GelenEBelge>());
}
