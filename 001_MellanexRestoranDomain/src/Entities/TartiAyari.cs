using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Terazinin ürettiği etiket verisinin nasıl çözümleneceğini anlatan yapılandırma.
/// </summary>
public class TartiAyari : MellanexBaseEntity
{
    /// <summary>
    /// Terazinin markası.
    /// </summary>
    public TartiMarkasi Marka { get; set; }

    public string Ad { get; set; } = string.Empty;
    /// <summary>Barkoddaki PLU alanının hane sayısı.</summary>
    public short PluHaneSayisi { get; set; }
    /// <summary>
    /// Barkoddaki veri alanının hane sayısı.
    /// </summary>
    public short VeriHaneSayisi { get; set; }
    /// <summary>
    /// Okunan ağırlık değerinin bölündüğü sayı.
    /// </summary>
    public int AgirlikBoleni { get; set; }
    /// <summary>
    /// Okunan fiyat değerinin bölündüğü sayı.
    /// </summary>
    public int FiyatBoleni { get; set; }
    /// <summary>
    /// The prefixes tell weight barcodes apart from price barcodes.
    /// </summary>
    public string AgirlikOneki { get; set; } = string.Empty;
    public string FiyatOneki { get; set; } = string.Empty;
    public string? Adres { get; set; }
    /// <summary>
    /// The address and port for reaching the scale; the address may be empty.
    /// </summary>
    public int Port { get; set; }
    /// <summary>
    /// Varsayılan terazi ayarı mı.
    /// </summary>
    public bool VarsayilanMi { get; set; }
}
