/*
 * Bundles permission definitions and per-role permission lists into one response.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Yetki;

public class YetkiHaritasiRes
{
    public List<YetkiTanimRes> Tanimlar { get; set; } = [];
    public List<RolYetkiRes> Roller { get; set; } = [];
}
