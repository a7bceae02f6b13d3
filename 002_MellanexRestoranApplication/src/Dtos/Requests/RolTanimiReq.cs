/*
 * Besides Ad, Aciklama, Sira and Aktif, it holds a nullable TabanRol, a Moduller string list that
 * starts empty and the same Kod fields as MusteriTuruReq, whose numeric fields default to zero.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class RolTanimiReq : MellanexDto
{
    public string Ad { get; set; } = string.Empty;
    public PersonelRol? TabanRol { get; set; }
    public string? Aciklama { get; set; }
    public short Sira { get; set; }
    public bool Aktif { get; set; } = true;

    /// <summary>Roldeki tablo kodları listesi.</summary>
    public List<string> Moduller { get; set; } = new();
    public string? KodOneki { get; set; }
    public string? KodAyraci { get; set; }
    public short KodBasamak { get; set; }
    public int SonrakiKodDegeri { get; set; }
}
