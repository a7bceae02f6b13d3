/*
 * Carries a MagazaDurumu plus an optional AcilisTarihi and Neden, both null unless sent.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class MagazaDurumReq
{
    public MagazaDurumu Durum { get; set; }
    public DateTime? AcilisTarihi { get; set; }
    public string? Neden { get; set; }
}
