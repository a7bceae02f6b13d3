namespace Mellanex.Restoran.Application.Dtos.Yedek;

/// <summary>Bir tablonun özeti — yedeklenebilir tablolar listesi için.</summary>
public class YedekTabloRes
{
    /// <summary>
    /// Table key used to select this table in backup and restore requests; Ad is its display name.
    /// </summary>
    public string Tablo { get; set; } = string.Empty;
    public string Ad { get; set; } = string.Empty;
    public string Grup { get; set; } = string.Empty;
    /// <summary>Bağımlı olduğu üst tablolar (geri yüklemede ilişki doğrulaması için).</summary>
    public List<string> Bagimliliklar { get; set; } = new();
    /// <summary>
    /// Columns of this table that can be included in a backup.
    /// </summary>
    public List<YedekSutunuRes> Sutunlar { get; set; } = new();
    /// <summary>Tablodaki kayıt sayısı (rapor özetleri için).</summary>
    public long KayitSayisi { get; set; }
    /// <summary>Şube ağacına bağlı işletme verisi mi?</summary>
    public bool SubeliMi { get; set; }
}

/// <summary>Tek tablo seçimi: hangi tablo ve hangi sütunları alınsın?</summary>
public class YedekTabloSecimi
{
    /// <summary>
    /// Must match a table key from the backupable table list.
    /// </summary>
    public string Tablo { get; set; } = string.Empty;
    /// <summary>Boşsa o tablonun tüm yedeklenebilir sütunları alınır.</summary>
    public List<string> Sutunlar { get; set; } = new();
}

/// <summary>Yedek alma isteği — seçili tablo ve sütunları kapsar. Boş liste → tümü.</summary>
public class YedekAlReq
{
    /// <summary>Boşsa tüm yedeklenebilir tablolar tüm sütunlarla alınır.</summary>
    public List<YedekTabloSecimi> Tablolar { get; set; } = new();
}

/// <summary>Yedek incelemede bir tablonun kaç kayıt içerdiği.</summary>
public class YedekTabloOzeti
{
    /// <summary>
    /// Table key as it appears in the backup file.
    /// </summary>
    public string Tablo { get; set; } = string.Empty;
    public string Ad { get; set; } = string.Empty;
    /// <summary>
    /// Records that will be or were loaded after rows with missing parents were dropped.
    /// </summary>
    public int KayitSayisi { get; set; }
    /// <summary>Doğrulama yüzünden dosyadan çıkarılan eksik ebeveynli kayıt sayısı.</summary>
    public int AtlananSayisi { get; set; }
}

/// <summary>Seçilen yedeklenebilir tabloları şifreli, indirilebilir bir dosyada döndürür.</summary>
/// <param name="Icerik">Şifrelenmiş yedek dosyası.</param>
/// <param name="DosyaAdi">İndirilme adı.</param>
public record YedekDosyasi(byte[] Icerik, string DosyaAdi);

/// <summary>Geri yükleme analizi: dosya okunup doğrulandı, ne yüklenecek — henüz hiçbir şey değişmedi.</summary>
public class YedekIncelemeRes
{
    public List<YedekTabloOzeti> Tablolar { get; set; } = new();
    /// <summary>
    /// Business and branch the backup file says it came from, if recorded.
    /// </summary>
    public string? IsletmeNo { get; set; }
    public string? SubeAdi { get; set; }
    /// <summary>
    /// Time the backup was taken, read from the file.
    /// </summary>
    public DateTime Tarih { get; set; }

    /// <summary>Kurulum bağımsız yedekte bu cihaz uygun değilse false.</summary>
    public bool UygunMu { get; set; }
    /// <summary>
    /// Reason shown when UygunMu is false.
    /// </summary>
    public string? Neden { get; set; }
}

/// <summary>Onaylanan geri yükleme isteği.</summary>
public class YedekGeriYukleReq
{
    /// <summary>Mevcut kayıtlar kaldırılsın mı?</summary>
    public bool MevcutlariKaldir { get; set; }
    /// <summary>
    /// Table keys chosen from the inspection result for restore.
    /// </summary>
    public List<string> Tablolar { get; set; } = new();
}

/// <summary>Geri yükleme sonucu raporu.</summary>
public class YedekGeriYuklemeRes
{
    /// <summary>
    /// Per-table counts of loaded and skipped records after the restore.
    /// </summary>
    public List<YedekTabloOzeti> Tablolar { get; set; } = new();
}
