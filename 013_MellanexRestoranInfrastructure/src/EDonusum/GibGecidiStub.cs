/*
 * Implements IGibGecidi without any network call: every method returns an already-completed task
 * with a fixed successful answer. Sending reports Gonderildi with a fresh 32-hex-digit ZarfId,
 * status queries always report KabulEdildi, cancellation reports Iptal, and the inbox is always
 * empty. The envelope XML, ettn, reason, dates, sandboxMi and cancellation token arguments are
 * ignored.
 */
using Mellanex.Restoran.Application.Abstractions.EDonusum;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Infrastructure.EDonusum;

public class GibGecidiStub : IGibGecidi
{
    private const int VknUzunlugu = 10;

    public Task<EBelgeGonderimSonucu> ZarfGonderAsync(string zarfXml, Guid ettn, bool sandboxMi, CancellationToken cancellationToken = default) =>
        Task.FromResult(new EBelgeGonderimSonucu
        {
            Basarili = true,
            Durum = EBelgeDurumu.Gonderildi,
            ZarfId = Guid.NewGuid().ToString("N"),
            GibYaniti = "GİB: zarf alındı (stub)"
        });

    public Task<EBelgeDurumSonucu> DurumSorgulaAsync(Guid ettn, bool sandboxMi, CancellationToken cancellationToken = default) =>
        Task.FromResult(new EBelgeDurumSonucu
        {
            Durum = EBelgeDurumu.KabulEdildi,
            GibYaniti = "GİB: başarıyla işlendi (stub)"
        });

    public Task<EBelgeGonderimSonucu> IptalAsync(Guid ettn, string neden, bool sandboxMi, CancellationToken cancellationToken = default) =>
        Task.FromResult(new EBelgeGonderimSonucu
        {
            Basarili = true,
            Durum = EBelgeDurumu.Iptal,
            GibYaniti = "GİB: iptal işlendi (stub)"
        });

    /// <summary>
    /// The taxpayer check only measures length. Null becomes empty and whitespace is trimmed, so "
    /// 1234567890 " gives true while "123456789" gives false; the characters themselves are not
    /// checked.
    /// </summary>
    public Task<bool> MukellefMiAsync(string vknTckn, CancellationToken cancellationToken = default) =>
        Task.FromResult((vknTckn ?? string.Empty).Trim().Length == VknUzunlugu);

    public Task<IReadOnlyList<GelenEBelge>> GelenKutusuAsync(DateTime baslangic, DateTime bitis, bool sandboxMi, CancellationToken cancellationToken = default) =>
        Task.FromResult<IReadOnlyList<GelenEBelge>>(Array.Empty<GelenEBelge>());
}
