/*
 * Progress snapshot with a GuncellemeAsamasi, optional Aciklama, an int YuzdeTamamlandi, optional
 * HedefSurum and Hata strings, and an optional BaslangicTarihi.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;
public class GuncellemeDurumRes : MellanexDto
{
    public GuncellemeAsamasi Asama { get; set; }
    public string? Aciklama { get; set; }
    /// <summary>
    /// A plain int with no clamping, so nothing here keeps it within 0 to 100.
    /// </summary>
    public int YuzdeTamamlandi { get; set; }
    public string? HedefSurum { get; set; }
    public string? Hata { get; set; }
    public DateTime? BaslangicTarihi { get; set; }
}
