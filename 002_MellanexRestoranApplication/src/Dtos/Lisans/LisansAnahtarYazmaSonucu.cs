/*
 * Outcome of writing a license key: a success flag, a reason and a path.
 */
namespace Mellanex.Restoran.Application.Dtos.Lisans;

public record LisansAnahtarYazmaSonucu(bool BasariliMi, string Neden, string Yol);
