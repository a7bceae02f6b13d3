/*
 * Immutable records for cart lines, evaluation context, conditions and targets, which
 * KampanyaDegerlendirici reads when it computes campaign discounts.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Hesaplamalar;

public record KampanyaSepetKalemi(Guid UrunId, Guid KategoriId, decimal BirimFiyat, decimal Miktar, decimal SatirToplam);

public record KampanyaBaglami(DateTime Zaman, string? SatisTipi, string? KuponKodu, decimal SepetToplam);

public record KampanyaKosulKurali(KampanyaKosulTipi Tip, string? Deger);

public record KampanyaHedefKurali(Guid? UrunId, Guid? KategoriId);
