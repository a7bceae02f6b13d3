/*
 * Data backup contract that reads the table schema, takes a backup, inspects an archive stream and
 * restores from one; all four calls return MellanexResultDto.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Yedek;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface IVeriYedekServisi
{
    Task<MellanexResultDto<List<YedekTabloRes>>> SemaAsync();

    /// <summary>
    /// The token has no default, so every caller must pass one.
    /// </summary>
    Task<MellanexResultDto<YedekDosyasi>> AlAsync(YedekAlReq req, CancellationToken iptal);

    Task<MellanexResultDto<YedekIncelemeRes>> InceleAsync(Stream arsiv, CancellationToken iptal);

    Task<MellanexResultDto<YedekGeriYuklemeRes>> GeriYukleAsync(Stream arsiv, YedekGeriYukleReq req,
        CancellationToken iptal);
}
