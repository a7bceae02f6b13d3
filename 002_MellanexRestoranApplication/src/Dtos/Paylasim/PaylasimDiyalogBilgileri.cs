using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Paylasim;

/// <summary>Paylaşım isteği gönderirken kullanılan istek gövdesi.</summary>
public class PaylasimIstekReq
{
    /// <summary>Alıcı işletmenin şube kimliği (ör. KY00000002).</summary>
    public string SubeKimligi { get; set; }

    /// <summary>Alıcının seçtiği şablon. Verilmezse alıcı merkezin varsayılan şablonunu kullanır.</summary>
    public string? SablonId { get; set; }

    /// <summary>İstemcide bilgi amaçlı.</summary>
    public string SubeAdi { get; set; } = string.Empty;
}

/// <summary>
/// Reply to a share request: the id used for later status queries and the status when it was
/// recorded.
/// </summary>
public class PaylasimIstekRes
{
    public Guid IstekId { get; set; }
    public PaylasimDurumu Durum { get; set; }
}

/// <summary>Alıcı durum sorgusu. Onaylı ise token döner.</summary>
public class PaylasimDurumRes
{
    /// <summary>
    /// Token and RedNedeni are nullable because each is filled only for its own outcome; per the
    /// summary, a token comes back only when approved.
    /// </summary>
    public PaylasimDurumu Durum { get; set; }
    public string? Token { get; set; }
    public string? RedNedeni { get; set; }
}

/// <summary>Premium şubenin kendi ekranında "beklemede" sayacını gösterebilmesi için.</summary>
public class PaylasimIstekSatiri
{
    public Guid Id { get; set; }
    public string SubeAdi { get; set; } = string.Empty;
    public PaylasimDurumu Durum { get; set; }
    public DateTime IstekTarihi { get; set; }
    public DateTime? YanitTarihi { get; set; }
    public string? SablonAdi { get; set; }
    public string? RedNedeni { get; set; }
}

/// <summary>Devralmayı başlatmak için.</summary>
public class SubeDevralmaIstekReq
{
    /// <summary>
    /// No default, so it is null unless the caller sets it.
    /// </summary>
    public string MerkezAdresi { get; set; }

    /// <summary>Devralınacak şablon. Verilmezse merkezin varsayılanı kullanılır.</summary>
    public string? SablonId { get; set; }
}

/// <summary>
/// Durum is nullable so the reply can carry progress and a message even when no share status is
/// known yet.
/// </summary>
public class SubeDevralmaDurumRes
{
    public PaylasimDurumu? Durum { get; set; }

    /// <summary>Onaylandı ve yerele aktarıldı.</summary>
    public bool IceAktarildi { get; set; }

    /// <summary>Alınan kategori sayısı.</summary>
    public int KategoriSayisi { get; set; }
    public int UrunSayisi { get; set; }
    public string? Mesaj { get; set; }

    /// <summary>
    /// Empty by default, not null, so clients can show it directly.
    /// </summary>
    public string Asama { get; set; } = string.Empty;

    /// <summary>Tablo tablo ne alındı dökümü.</summary>
    public List<string> AktarilanAdlar { get; set; } = new();
}
