/*
 * Flat response object with a Guid Id, a required Ad, an AramaCihaziTipi value, an int port, two
 * optional strings and an Aktif flag.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;
public class AramaCihaziRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public string Ad { get; set; } = string.Empty;
    public AramaCihaziTipi Tip { get; set; }
    /// <summary>
    /// A plain int with no range check here, so an unset value reads as 0.
    /// </summary>
    public int AgPortu { get; set; }
    public string? CihazAdresi { get; set; }
    public string? HatNumarasi { get; set; }
    public bool Aktif { get; set; }
}
