using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Paylasim;

/// <summary>Merkezin şablonlarını öğrenmek için gönderilen istek.</summary>
public class MerkezSablonIstegi
{
    /// <summary>Ulaşılacak merkez adresi.</summary>
    public string? MerkezAdresi { get; set; }
}

/// <summary>Merkezin önerdiği bir şablon.</summary>
public class SablonOzeti
{
    /// <summary>
    /// Id is a string here while other records use Guid, so it can be passed straight into the
    /// SablonId fields of requests.
    /// </summary>
    public string Id { get; set; } = string.Empty;
    public string Ad { get; set; } = string.Empty;
    public string? Aciklama { get; set; }
    public int UrunSayisi { get; set; }
    public int KategoriSayisi { get; set; }

    /// <summary>Şablonun içeriğinin açık adları (ör. "Ürün Reçeteleri", "Kombo Ekleri").</summary>
    public List<string> Icerik { get; set; } = new();
}

public class PaylasimKayitRes
{
    public Guid Id { get; set; }
    public string Ad { get; set; } = string.Empty;
    public string? UstAd { get; set; }
}

/// <summary>Paylaşım reddine yazılan neden.</summary>
public class PaylasimRedReq
{
    public string? Neden { get; set; }
}

/// <summary>Merkezde adı verilmiş bir paylaşım şablonu.</summary>
public class PaylasimSablonuReq
{
    public string Ad { get; set; } = string.Empty;
    public string? Aciklama { get; set; }

    /// <summary>Varsayılan AÇIK.</summary>
    public bool SeceneklerDahil { get; set; } = true;
    /// <summary>
    /// Unlike options, recipes, combos and venue default to off, so a template created without
    /// choices shares only categories and products with options.
    /// </summary>
    public bool RecetelerDahil { get; set; }
    public bool KombolarDahil { get; set; }
    public bool MekanDahil { get; set; }

    /// <summary>Azaltılmışsa yalnız bunlar alınır; boşsa tümü.</summary>
    public List<Guid> KategoriIdleri { get; set; } = new();

    /// <summary>
    /// Per-table settings; a table not listed here carries no exclusions.
    /// </summary>
    public List<PaylasimTabloAyari> Tablolar { get; set; } = new();
    public bool Aktif { get; set; } = true;
}

/// <summary>
/// Inherits every request field, so a saved template can be edited and sent back as a request; the
/// counts are for display only.
/// </summary>
public class PaylasimSablonuRes : PaylasimSablonuReq
{
    public Guid Id { get; set; }
    public int UrunSayisi { get; set; }
    public int KategoriSayisi { get; set; }
}

public class PaylasimSutunu
{
    public string Ad { get; set; } = string.Empty;
    public string Etiket { get; set; } = string.Empty;
    public PaylasimSutunKilidi Kilit { get; set; }
}

/// <summary>Bir tablo şablona girecekse hangi sütunların ve hangi kayıtların hariç tutulacağı.
/// Boş liste = hiçbiri hariç değil.</summary>
public class PaylasimTabloAyari
{
    public PaylasimTablosu Tablo { get; set; }
    /// <summary>
    /// Defaults to included, so adding a table entry without setting Dahil keeps the table in.
    /// </summary>
    public bool Dahil { get; set; } = true;
    public List<string> HaricSutunlar { get; set; } = new();
    public List<Guid> HaricKayitlar { get; set; } = new();
}

public class PaylasimTabloSemasi
{
    public PaylasimTablosu Tablo { get; set; }
    public string Ad { get; set; } = string.Empty;
    public string Grup { get; set; } = string.Empty;
    /// <summary>
    /// Set only for tables shown under a parent table; null means a top-level table.
    /// </summary>
    public PaylasimTablosu? UstTablo { get; set; }
    public int KayitSayisi { get; set; }
    /// <summary>
    /// Starting value for Dahil when a new template is built from this schema.
    /// </summary>
    public bool VarsayilanDahil { get; set; } = true;
    public List<PaylasimSutunu> Sutunlar { get; set; } = new();
}

/// <summary>Şubenin hangi sunucuya bağlanacağı.</summary>
public class SubeBaglantiReq
{
    /// <summary>
    /// Defaults to Ic, so a request with only an address still has a connection type.
    /// </summary>
    public SubeBaglantiTuru Tur { get; set; } = SubeBaglantiTuru.SabitIp;
    public string? Adres { get; set; }
}

public class SubeBaglantiRes
{
    /// <summary>
    /// Nullable so that an unset connection can be reported.
    /// </summary>
    public SubeBaglantiTuru? Tur { get; set; }
    public string? Adres { get; set; }

    /// <summary>Üretilen hedef adres.</summary>
    public string? HedefAdres { get; set; }

    public bool KopruKullanilabilirMi { get; set; }
}
