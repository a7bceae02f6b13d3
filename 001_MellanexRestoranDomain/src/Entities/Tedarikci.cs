using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Tedarikçi kartı. Muhasebe hareketleri bağlı <see cref="Cari"/> üzerinden izlenir.
/// </summary>
public class Tedarikci : MellanexBaseEntity
{
    public string Ad { get; set; } = string.Empty;
    public string? Telefon { get; set; }
    public string? VergiNo { get; set; }
    public string? VergiDairesi { get; set; }
    public string? YetkiliKisi { get; set; }
    public string? Eposta { get; set; }
    public string? Adres { get; set; }
    public string? Iban { get; set; }
    public string? Notlar { get; set; }
    /// <summary>Tedarikçinin sağladığı ürünlerin listesi.</summary>
    public string? TedarikListesi { get; set; }
    /// <summary>
    /// The balance at the start, before any payments.
    /// </summary>
    public decimal AcilisBakiyesi { get; set; }
    /// <summary>Ödeme vadesi (gün).</summary>
    public int VadeGunu { get; set; }
    /// <summary>Bağlı cari hesap.</summary>
    public Guid? CariId { get; set; }
    public virtual Cari? Cari { get; set; }
}
