/*
 * Supplier or customer data. The generator writes Vkn when it is not blank, otherwise Tckn, and
 * writes empty elements for null address fields.
 */
namespace Mellanex.Restoran.Domain.EBelge;

public class UblTaraf
{
    public string? Vkn { get; set; }
    public string? Tckn { get; set; }
    public string Unvan { get; set; } = string.Empty;
    public string? VergiDairesi { get; set; }
    public string? Etiket { get; set; }
    public string? Il { get; set; }
    public string? Ilce { get; set; }
    public string? Adres { get; set; }
    public string Ulke { get; set; } = "Türkiye";
    public string? Telefon { get; set; }
    public string? Eposta { get; set; }
}
