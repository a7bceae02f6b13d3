/*
 * Groups the register response shapes. KasaRes and KasaHareketRes describe a register and one
 * movement, and KasaOturumRes describes one session, open or closed. KasaAnlikOzetRes is a summary
 * that nests one KasaAnlikDurumRes per session, and each of those nests per-payment-type
 * KasaOdemeTipiToplamiRes rows. KasaKapanisOnKontrolRes answers a pre-close check. None of these
 * types compute anything: every total, count and flag is whatever the producer assigns, and every
 * list starts empty.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class KasaRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public string Ad { get; set; } = string.Empty;
    /// <summary>
    /// New instances carry the code "TRY" until the producer overwrites it.
    /// </summary>
    public string DovizKodu { get; set; } = "TRY";
    public decimal AcilisBakiyesi { get; set; }
    public string? Sorumlu { get; set; }
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; }
}

public class KasaHareketRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public Guid KasaId { get; set; }
    public string? KasaAdi { get; set; }
    /// <summary>
    /// CariId and CariAdi are both nullable, so a movement can be recorded without any Cari link.
    /// </summary>
    public Guid? CariId { get; set; }
    public string? CariAdi { get; set; }
    public KasaHareketTuru Tur { get; set; }
    public DateTime Tarih { get; set; }
    public decimal Tutar { get; set; }
    public string? BelgeNo { get; set; }
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; }
}

public class KasaOdemeTipiToplamiRes : MellanexDto
{
    public Guid OdemeTipiId { get; set; }
    public string? Ad { get; set; }
    public decimal Tutar { get; set; }
    public int IslemSayisi { get; set; }
    public bool NakitMi { get; set; }
}

/// <summary>
/// Has a Guid Id but does not implement IMellanexIdDto, unlike KasaRes and KasaHareketRes.
/// </summary>
public class KasaOturumRes : MellanexDto
{
    public Guid Id { get; set; }
    public Guid SubeId { get; set; }
    public string? SubeAdi { get; set; }
    public Guid? CihazId { get; set; }
    public string? CihazAdi { get; set; }

    /// <summary>
    /// Oturumun ait olduğu kanal (Restoran/Pazaryeri/Online) — yalnız Restoran'sa CihazId doludur.
    /// </summary>
    public RaporModulu Modul { get; set; }
    public string? Ad { get; set; }
    public string? Bolge { get; set; }
    /// <summary>
    /// Bolge is free text and BolgeSalonId is an optional Guid; either may be set without the
    /// other.
    /// </summary>
    public Guid? BolgeSalonId { get; set; }
    public Guid AcanPersonelId { get; set; }
    public string? AcanPersonelAdi { get; set; }
    /// <summary>
    /// The KapatanPersonel pair and KapanisTarihi are nullable like SayilanKapanisTutari, so a
    /// session that is not closed can leave all of them empty.
    /// </summary>
    public Guid? KapatanPersonelId { get; set; }
    public string? KapatanPersonelAdi { get; set; }
    public KasaOturumDurum Durum { get; set; }
    public decimal AcilisTutari { get; set; }

    /// <summary>
    /// Kapanışta personelin elle girdiği kasadaki sayılan para. Henüz kapatılmamışsa null.
    /// </summary>
    public decimal? SayilanKapanisTutari { get; set; }
    public DateTime AcilisTarihi { get; set; }
    public DateTime? KapanisTarihi { get; set; }
}

public class KasaAnlikOzetRes : MellanexDto
{
    /// <summary>
    /// AcikKasaSayisi is an int set by the producer, and this type does not tie it to
    /// Kasalar.Count.
    /// </summary>
    public int AcikKasaSayisi { get; set; }
    public decimal ToplamNakit { get; set; }
    public decimal ToplamKart { get; set; }
    public decimal ToplamDiger { get; set; }
    public decimal ToplamCari { get; set; }
    /// <summary>
    /// GenelToplam and GenelTahsilatToplami are separate values; nothing here derives them from the
    /// four Toplam fields or from OdemeTipleri.
    /// </summary>
    public decimal GenelToplam { get; set; }
    public decimal GenelTahsilatToplami { get; set; }
    public List<KasaOdemeTipiToplamiRes> OdemeTipleri { get; set; } = [];

    /// <summary>
    /// Açık kasaların her birinin anlık durumu.
    /// </summary>
    public List<KasaAnlikDurumRes> Kasalar { get; set; } = [];
}

public class KasaAnlikDurumRes : MellanexDto
{
    public Guid KasaOturumId { get; set; }
    public Guid SubeId { get; set; }
    public string? SubeAdi { get; set; }
    public Guid? CihazId { get; set; }
    public RaporModulu Modul { get; set; }
    public Guid AcanPersonelId { get; set; }
    public string? AcanPersonelAdi { get; set; }
    public DateTime AcilisTarihi { get; set; }
    public decimal AcilisTutari { get; set; }

    public decimal NakitToplami { get; set; }
    public decimal KartToplami { get; set; }
    public decimal DigerToplam { get; set; }
    public decimal CariToplam { get; set; }

    /// <summary>
    /// BeklenenNakit is stored, not calculated here, so any link to AcilisTutari and NakitToplami
    /// comes from whoever fills it.
    /// </summary>
    public decimal BeklenenNakit { get; set; }

    public decimal TahsilatToplami { get; set; }

    /// <summary>Bu oturumdan açılmış ödenmiş adisyon sayısı.</summary>
    public int AdisyonSayisi { get; set; }

    /// <summary>Bu oturumdan açılmış ama henüz ödenmemiş adisyon sayısı.</summary>
    public int AcikAdisyonSayisi { get; set; }

    public string? CihazAdi { get; set; }
    /// <summary>
    /// SonIstekTarihi is nullable, so a device with no recorded request can still appear, with
    /// CihazCevrimiciMi left at its default of false.
    /// </summary>
    public bool CihazCevrimiciMi { get; set; }
    public DateTime? SonIstekTarihi { get; set; }

    public List<KasaOdemeTipiToplamiRes> OdemeTipleri { get; set; } = [];
}

public class KasaKapanisOnKontrolRes : MellanexDto
{
    public Guid KasaOturumId { get; set; }

    /// <summary>
    /// Defaults to false, so an instance built without setting it reports that closing is not
    /// allowed.
    /// </summary>
    public bool KapatilabilirMi { get; set; }

    /// <summary>
    /// <see cref="KapatilabilirMi"/> false'ken hangi koşulun engellediği.
    /// </summary>
    public string? EngelNedeni { get; set; }
    /// <summary>
    /// AcikAdisyonlar starts as an empty list through target-typed new(), and nothing here keeps
    /// this count and that list in step.
    /// </summary>
    public int AcikAdisyonSayisi { get; set; }
    public List<AcikAdisyonOzetRes> AcikAdisyonlar { get; set; } = new();
}
