namespace Mellanex.Restoran.Application.Dtos.Senkron;

/// <summary>Şubeden merkeze yüklenen paket: tablo başına JSON satır dizisi.</summary>
public class SenkronPaketi
{
    /// <summary>
    /// Package format version sent by the branch.
    /// </summary>
    public string Surum { get; set; } = string.Empty;
    /// <summary>Mobil cihaz kurulum kimliği (opsiyonel).</summary>
    public string? KurulumKimligi { get; set; }
    public List<SenkronTablosu> Tablolar { get; set; } = new();
    /// <summary>Önceki eşitlemede merkezin indirdiği son damga — o andan sonraki
    /// merkez değişiklikleri yanıtta geri gelir.</summary>
    public DateTime? CekmeDamgasi { get; set; }
}

/// <summary>
/// One table's rows in a sync package or response, keyed by table name.
/// </summary>
public class SenkronTablosu
{
    /// <summary>
    /// Name of the table the rows belong to.
    /// </summary>
    public string Tablo { get; set; } = string.Empty;
    /// <summary>O tablonun satırlarının JSON dizisi.</summary>
    public string Satirlar { get; set; } = "[]";
}

/// <summary>Merkezin uygulama sonucu — kaç satır işlendi, hangileri atlandı.</summary>
public class SenkronYaniti
{
    /// <summary>
    /// Rows the head office applied and rows it skipped from the branch package.
    /// </summary>
    public int UygulananSatir { get; set; }
    public int AtlananSatir { get; set; }
    /// <summary>Şubeye uygulanacak merkez değişiklikleri.</summary>
    public List<SenkronTablosu> MerkezDegisiklikleri { get; set; } = new();
    /// <summary>Bu eşitlemenin üst damgası — istemci "son çekme" olarak saklar.</summary>
    public DateTime CekmeDamgasi { get; set; }
    /// <summary>Bu şubede gizli kalan sayfa kodları.</summary>
    public string? GizliSayfalar { get; set; }
    /// <summary>Merkezin şubeye atadığı şube kodu (boşsa atama yok).</summary>
    public string? SubeKodu { get; set; }
    /// <summary>
    /// Anonymous mode setting sent from the head office to the branch.
    /// </summary>
    public string? AnonimMod { get; set; }
    /// <summary>Merkezin markalanma metni.</summary>
    public string? MarkaMetni { get; set; }
    /// <summary>
    /// Identifiers of the skipped records, for display on the branch.
    /// </summary>
    public List<string> AtlananKayitlar { get; set; } = new();
}
