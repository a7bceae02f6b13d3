/*
 * Besides Ad, Aciklama, Sira and Aktif, it carries the Kod fields KodOneki, KodAyraci, KodBasamak
 * and SonrakiKodDegeri; the numeric ones default to zero and the strings to null.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

/// <summary>Müşteri türü (segment) tanımı isteği.</summary>
public class MusteriTuruReq : MellanexDto
{
    public string Ad { get; set; } = string.Empty;
    public string? Aciklama { get; set; }
    public short Sira { get; set; }
    public bool Aktif { get; set; } = true;
    public string? KodOneki { get; set; }
    public string? KodAyraci { get; set; }
    public short KodBasamak { get; set; }
    public int SonrakiKodDegeri { get; set; }
}
