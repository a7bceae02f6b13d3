/*
 * Mutable data holders that callers fill and the receipt generators read; nothing here formats or
 * prints. List properties are get-only and start empty, so callers add rows instead of assigning
 * lists.
 */
using System.Globalization;
using Mellanex.Restoran.Domain.Constants;

namespace Mellanex.Restoran.Domain.Fisler;

/// <summary>Yazıcıdan bağımsız fiş içeriği; metin ve ESC/POS üreteçleri bunu basar.</summary>
public class FisBelgesi
{
    public string Baslik { get; set; } = string.Empty;
    public string? UstBilgi { get; set; }
    public string? AltBilgi { get; set; }
    public string? KurumsalAltBilgi { get; set; }
    public string? Barkod { get; set; }
    public string? Not { get; set; }
    /// <summary>
    /// Preformatted text printed beside the fixed label TOPLAM; null leaves that line out.
    /// </summary>
    public string? GenelToplamMetni { get; set; }
    /// <summary>
    /// The generators raise anything below 16 to 16.
    /// </summary>
    public short KarakterGenisligi { get; set; } = FisSabitleri.GenisKagitGenisligi;
    /// <summary>Mutfak fişi: kalemler fiyatsız basılır.</summary>
    public bool FiyatsizMi { get; set; }
    public List<FisKalemi> Kalemler { get; } = [];
    public List<FisSatiri> BilgiSatirlari { get; } = [];
    public List<FisSatiri> ToplamSatirlari { get; } = [];
    public List<FisSatiri> OdemeSatirlari { get; } = [];
}

public class FisKalemi
{
    public string Ad { get; set; } = string.Empty;
    public decimal Miktar { get; set; }
    public decimal BirimFiyat { get; set; }
    /// <summary>
    /// Printed as given and never recomputed from Miktar and BirimFiyat; IkramMi replaces it with
    /// IKRAM.
    /// </summary>
    public decimal Tutar { get; set; }
    public bool IkramMi { get; set; }
    public string? Aciklama { get; set; }
}

/// <summary>Solda etiket, sağda değer olan satır.</summary>
public sealed record FisSatiri(string Etiket, string Deger);

public class EtiketBelgesi
{
    public string Ad { get; set; } = string.Empty;
    public decimal Fiyat { get; set; }
    public string? Barkod { get; set; }
    public int Adet { get; set; } = 1;
    public short KarakterGenisligi { get; set; } = FisSabitleri.GenisKagitGenisligi;
}

public static class FisKulturu
{
    /// <summary>
    /// Shared tr-TR culture for every amount, so 1234.5 with N2 prints as 1.234,50.
    /// </summary>
    public static CultureInfo Kultur { get; } = CultureInfo.GetCultureInfo("tr-TR");
}
