/*
 * Describes a customer type with its sort order and the parts for building customer codes: an
 * optional prefix and separator, a digit count and the next code value.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>Müşteri (cari) türü.</summary>
public class MusteriTuruRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public string Ad { get; set; } = string.Empty;
    public string? Aciklama { get; set; }
    public short Sira { get; set; }
    public string? KodOneki { get; set; }
    public string? KodAyraci { get; set; }
    public short KodBasamak { get; set; }
    public int SonrakiKodDegeri { get; set; }
    public bool Aktif { get; set; }
}
