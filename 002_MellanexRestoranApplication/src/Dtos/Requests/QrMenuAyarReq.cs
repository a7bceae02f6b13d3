/*
 * Mostly nullable strings and coordinates, plus switches whose initializers set SiparisModu to
 * SadeceMenu, KonumToleransMetre to 200, KonumDogrulukMetre to 80, and FiyatlariGoster and
 * KoyuTema to true; PaketSiparisAcik and WifiPaylasilsin start false and EnAzSepetTutari at 0.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class QrMenuAyarReq
{
    public string? VurguRengi { get; set; }
    public string? IsletmeAdi { get; set; }
    public string? SubeAdi { get; set; }
    public string? LogoYaniMetni { get; set; }
    public string? SekmeBasligi { get; set; }
    /// <summary>
    /// Logo and LogoSil are independent, so a null Logo and a true LogoSil are separate states in
    /// the request.
    /// </summary>
    public byte[]? Logo { get; set; }
    public bool LogoSil { get; set; }
    public bool WifiPaylasilsin { get; set; }
    public string? WifiAdi { get; set; }
    public string? WifiSifresi { get; set; }
    public double? Enlem { get; set; }
    public double? Boylam { get; set; }
    public QrSiparisModu SiparisModu { get; set; } = QrSiparisModu.SadeceMenu;
    public int KonumToleransMetre { get; set; } = 200;
    public int KonumDogrulukMetre { get; set; } = 80;
    public bool PaketSiparisAcik { get; set; }
    public decimal EnAzSepetTutari { get; set; }
    public string? PaketTelefonu { get; set; }
    public string? CalismaSaatleri { get; set; }
    public bool FiyatlariGoster { get; set; } = true;
    public bool KoyuTema { get; set; } = true;
}
