/*
 * Positional record pairing a Basarili flag with an optional Hata text.
 */
namespace Mellanex.Restoran.Application.Dtos.Responses;

public record YedekGeriYuklemeSonucu(bool Basarili, string? Hata);
