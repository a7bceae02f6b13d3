/*
 * Request where Ad and DovizKodu are the only non-null strings, with DovizKodu defaulting to TRY
 * and Aktif to true.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class BankaReq : MellanexDto
{
    public string Ad { get; set; } = string.Empty;
    public string? BankaAdi { get; set; }
    public string? Sube { get; set; }
    public string? HesapNo { get; set; }
    public string? Iban { get; set; }
    public string DovizKodu { get; set; } = "TRY";
    /// <summary>
    /// AcilisBakiyesi defaults to 0 when the request leaves it out.
    /// </summary>
    public decimal AcilisBakiyesi { get; set; }
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; } = true;
}
