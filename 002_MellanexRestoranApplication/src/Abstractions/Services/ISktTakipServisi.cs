/*
 * Declares the SKT tracking report, whose scope depends on the tumunuGoster flag. It also declares
 * a location change keyed by partiId, a cancellable warning scan that returns a bare int, and GS1
 * decoding of a string code.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Stok;

namespace Mellanex.Restoran.Application.Abstractions.Services;

/// <summary>SKT takip raporu + konum değiştirme.</summary>
public interface ISktTakipServisi
{
    Task<MellanexResultDto<SktTakibiRes>> TakipAsync(bool tumunuGoster);
    Task<MellanexResultDto<SktKaydiRes>> KonumDegistirAsync(Guid partiId, PartiKonumReq req);

    Task<int> UyarilariTaraAsync(CancellationToken jeton);

    Task<MellanexResultDto<Gs1EtiketRes>> Gs1CozAsync(string kod);
}
