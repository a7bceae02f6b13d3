/*
 * Per-platform adapter for a marketplace. It pulls order packages, pushes each order's status
 * steps, and reads or sets the store's open state. Every call takes the stored PazarYeriAyar
 * settings and a cancellation token.
 */
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Application.Dtos.PazarYeri;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.PazarYeri;

/// <summary>
/// Bir pazaryeri platformunun kendi API'si.
/// </summary>
public interface IPazarYeriAdaptoru
{
    /// <summary>
    /// Tells callers which platform this adapter serves, so several adapters can be told apart.
    /// </summary>
    PazarYeriPlatform Platform { get; }

    /// <summary>
    /// <paramref name="baslangicTarihi"/> verilirse o andan sonrasını alır.
    /// </summary>
    Task<IReadOnlyList<PazarYeriPaket>> SiparisleriCekAsync(
        PazarYeriAyar ayar,
        DateTime? baslangicTarihi,
        CancellationToken iptalBelirteci);

    /// <summary>
    /// The preparation time is given in minutes, as a short.
    /// </summary>
    Task KabulEtAsync(PazarYeriAyar ayar, PazarYeriSiparis siparis, short hazirlikSuresiDk, CancellationToken iptalBelirteci);

    Task HazirAsync(PazarYeriAyar ayar, PazarYeriSiparis siparis, CancellationToken iptalBelirteci);

    Task YolaCiktiAsync(PazarYeriAyar ayar, PazarYeriSiparis siparis, CancellationToken iptalBelirteci);

    Task TeslimEtAsync(PazarYeriAyar ayar, PazarYeriSiparis siparis, CancellationToken iptalBelirteci);

    /// <summary>
    /// The cancellation reason is passed as an int id rather than as text.
    /// </summary>
    Task IptalEtAsync(PazarYeriAyar ayar, PazarYeriSiparis siparis, int nedenId, CancellationToken iptalBelirteci);

    Task<MagazaDurumBilgisi> MagazaDurumuGetirAsync(PazarYeriAyar ayar, CancellationToken iptalBelirteci);

    /// <summary>
    /// The opening date is optional, and the result comes back as a bool.
    /// </summary>
    Task<bool> MagazaDurumuAyarlaAsync(
        PazarYeriAyar ayar,
        MagazaDurumu durum,
        DateTime? acilisTarihi,
        CancellationToken iptalBelirteci);
}
