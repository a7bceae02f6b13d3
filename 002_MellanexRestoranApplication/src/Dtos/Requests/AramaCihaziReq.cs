/*
 * Request where Ad starts as an empty string, Tip defaults to UsbModem and Aktif to true.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class AramaCihaziReq : MellanexDto
{
    public string Ad { get; set; } = string.Empty;
    public AramaCihaziTipi Tip { get; set; } = AramaCihaziTipi.UsbModem;
    public string? CihazAdresi { get; set; }
    /// <summary>
    /// AgPortu is a plain int that defaults to 0, and no range check happens here.
    /// </summary>
    public int AgPortu { get; set; }
    public string? HatNumarasi { get; set; }
    public bool Aktif { get; set; } = true;
}
