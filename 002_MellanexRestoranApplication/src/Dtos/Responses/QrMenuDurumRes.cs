/*
 * Defines three plain response shapes with no behaviour. QrMenuDurumRes holds the full state and
 * nests QrMenuKaydiRes entries in Kayitlar, while QrMenuGonderimRes is a separate, smaller result
 * carrying its own MenuAdresi, Surum and YayindaMi.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class QrMenuDurumRes
{
    public bool ModulAcikMi { get; set; }
    public bool KayitliMi { get; set; }
    public string? IsletmeSlug { get; set; }
    public string? SubeSlug { get; set; }
    public string? SunucuAdresi { get; set; }
    public string? MenuAdresi { get; set; }
    public string? OnizlemeAdresi { get; set; }
    public string? IsletmeAdi { get; set; }
    public string? SubeAdi { get; set; }
    public string? LogoYaniMetni { get; set; }
    public string? SekmeBasligi { get; set; }
    public bool LogoVarMi { get; set; }
    public bool FiyatlariGoster { get; set; }
    public string? VurguRengi { get; set; }
    public bool KoyuTema { get; set; }
    /// <summary>
    /// VarsayilanSablon defaults to an empty string, so it is never null unless a producer assigns
    /// null.
    /// </summary>
    public string VarsayilanSablon { get; set; } = string.Empty;
    public QrSiparisModu SiparisModu { get; set; }
    public bool WifiPaylasilsin { get; set; }
    public string? WifiAdi { get; set; }
    public string? WifiSifresi { get; set; }
    /// <summary>
    /// Enlem and Boylam are nullable doubles, so an absent location reads as null rather than as a
    /// real coordinate of zero.
    /// </summary>
    public double? Enlem { get; set; }
    public double? Boylam { get; set; }
    public int KonumToleransMetre { get; set; }
    public int KonumDogrulukMetre { get; set; }
    /// <summary>
    /// SeciliUrunSayisi is a separate int and is not computed from SeciliUrunIdleri, so nothing in
    /// this class keeps the two in step.
    /// </summary>
    public List<Guid> SeciliUrunIdleri { get; set; } = new();
    public int SeciliUrunSayisi { get; set; }
    public List<Guid> FiyatiGizliUrunIdleri { get; set; } = new();
    /// <summary>
    /// Kayitlar starts empty. A Kayitlar list can hold several QrMenuKaydiRes entries, and nothing
    /// here stops two entries from sharing the same Modul.
    /// </summary>
    public List<QrMenuKaydiRes> Kayitlar { get; set; } = new();
    public bool PaketSiparisAcik { get; set; }
    public decimal EnAzSepetTutari { get; set; }
    public string? PaketTelefonu { get; set; }
    public string? CalismaSaatleri { get; set; }
    public bool YayindaMi { get; set; }
    /// <summary>
    /// SonSurum is a long, the same type as Surum in QrMenuGonderimRes and SonSurum in
    /// QrMenuKaydiRes.
    /// </summary>
    public long SonSurum { get; set; }
    public DateTime? SonGonderimTarihi { get; set; }
    public DateTime? LisansBitisTarihi { get; set; }
}

public class QrMenuGonderimRes
{
    public string MenuAdresi { get; set; } = string.Empty;
    public long Surum { get; set; }
    public bool YayindaMi { get; set; }
    public int YuklenenGorselSayisi { get; set; }
}

public class QrMenuKaydiRes
{
    public UrunModulu Modul { get; set; }
    public bool KayitliMi { get; set; }
    public string? MenuAdresi { get; set; }
    public bool YayindaMi { get; set; }
    public long SonSurum { get; set; }
    public DateTime? SonGonderimTarihi { get; set; }
    public string VarsayilanSablon { get; set; } = string.Empty;
}
