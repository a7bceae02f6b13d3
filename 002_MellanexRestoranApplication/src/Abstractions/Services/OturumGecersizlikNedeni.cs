/*
 * Values start at 1, so default(OturumGecersizlikNedeni), which is 0, matches no member.
 */
namespace Mellanex.Restoran.Application.Abstractions.Services;

public enum OturumGecersizlikNedeni
{
    Yok = 1,
    HesapBaskaCihazda = 2,
    CihazdaBaskaKullanici = 3
}
