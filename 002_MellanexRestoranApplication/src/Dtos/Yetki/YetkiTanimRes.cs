/*
 * Describes one permission by code, name and group; Modul is null when no module is set.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Yetki;

public class YetkiTanimRes
{
    public string Kod { get; set; } = string.Empty;
    public string Ad { get; set; } = string.Empty;
    public string Grup { get; set; } = string.Empty;
    public string? Modul { get; set; }
}
