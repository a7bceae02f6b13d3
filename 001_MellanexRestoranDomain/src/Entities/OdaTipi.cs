using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Otel oda tipi — Single, Double, King, Suite vb. Kişi kapasitesi
/// ve varsayılan fiyat gibi başlangıç bilgileri buradan gelir.
/// </summary>
public class OdaTipi:MellanexBaseEntity
{
    public string Ad { get; set; } = string.Empty;
    
    /// <summary>
    /// Kısa kod — ekranlarda kısaltma olarak kullanılır.
    /// </summary>
    public string Kod { get; set; } = string.Empty;
    
    /// <summary>En fazla kaç kişi kalabilir.</summary>
    public short Kapasite { get; set; } = 2;
    
    /// <summary>Toplam yatak sayısı.</summary>
    public short YatakSayisi { get; set; } = 1;
    
    /// <summary>
    /// Varsayılan gecelik fiyat.
    /// </summary>
    public decimal VarsayilanGecelikFiyat { get; set; }

    public string? RenkKodu { get; set; }
    public string? Aciklama { get; set; }
    public virtual ICollection<Oda>? Odalar { get; set; }
}
