/*
 * Database backup contract with create and restore calls that, unlike IVeriYedekServisi, return
 * plain results instead of MellanexResultDto.
 */
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface IVeritabaniYedekServisi
{
    Task<VeritabaniYedegi> OlusturAsync(CancellationToken iptal);

    Task<YedekGeriYuklemeSonucu> GeriYukleAsync(Stream arsiv, CancellationToken iptal);
}
