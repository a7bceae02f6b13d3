/*
 * Response for one product category with RenkKodu and Sira, the KodOneki, KodAyraci, KodBasamak
 * and SonrakiKodDegeri group, photo flags, and MerkeziMi and Aktif flags.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class UrunKategoriRes : MellanexDto, IMellanexIdDto
{
    /// <summary>
    /// SubeId is nullable, so a category can come back with no Sube.
    /// </summary>
    public Guid? SubeId { get; set; }
    public string? SubeAdi { get; set; }
    public Guid Id { get; set; }
    public string Ad { get; set; } = string.Empty;
    public string RenkKodu { get; set; } = string.Empty;
    public short Sira { get; set; }
    public string? KodOneki { get; set; }
    public string? KodAyraci { get; set; }
    public short KodBasamak { get; set; }
    public int SonrakiKodDegeri { get; set; }
    public bool FotoVarMi { get; set; }
    public bool FotoSadeceQrMenude { get; set; }
    public bool MerkeziMi { get; set; }
    public bool Aktif { get; set; }
}
