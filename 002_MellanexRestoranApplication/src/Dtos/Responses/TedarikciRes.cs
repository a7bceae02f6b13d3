/*
 * Response for one Tedarikci: an Ad that starts empty, optional contact, tax, IBAN and note
 * strings, an optional CariId link, VadeGunu and AcilisBakiyesi values, and an Aktif flag.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class TedarikciRes : MellanexDto, IMellanexIdDto {
    public Guid Id { get; set; }
    public string Ad { get; set; } = string.Empty;
    public string? Telefon { get; set; }
    public string? VergiNo { get; set; }
    public string? VergiDairesi { get; set; }
    public string? YetkiliKisi { get; set; }
    public string? Eposta { get; set; }
    public string? Adres { get; set; }
    public string? Iban { get; set; }
    public Guid? CariId { get; set; }
    public int VadeGunu { get; set; }
    public decimal AcilisBakiyesi { get; set; }
    public string? Notlar { get; set; }
    /// <summary>
    /// TedarikListesi is a single nullable string here, not the TedarikListesiRes shape.
    /// </summary>
    public string? TedarikListesi { get; set; }
    public bool Aktif { get; set; }
}
