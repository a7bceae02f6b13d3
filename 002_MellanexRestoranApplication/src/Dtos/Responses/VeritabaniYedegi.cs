/*
 * Positional record result whose generated equality compares the Icerik array by reference.
 */
namespace Mellanex.Restoran.Application.Dtos.Responses;

public record VeritabaniYedegi(bool Basarili, string? Hata, byte[] Icerik, string DosyaAdi);
