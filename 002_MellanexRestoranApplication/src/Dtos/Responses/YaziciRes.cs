/*
 * Response keyed by Id and SubeId, with an optional SubeAdi, a Tip, an Adres and Port, layout
 * fields and on/off flags.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class YaziciRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public Guid SubeId { get; set; }
    public string? SubeAdi { get; set; }
    public string Ad { get; set; } = string.Empty;
    public YaziciTip Tip { get; set; }
    /// <summary>
    /// Adres is non-null and starts empty, so an unset address reads as an empty string rather than
    /// null.
    /// </summary>
    public string Adres { get; set; } = string.Empty;
    public YaziciKullanimYeri KullanimYeri { get; set; }
    public int Port { get; set; }
    /// <summary>
    /// KarakterGenisligi is a short with no default here, so it reads 0 until it is assigned.
    /// </summary>
    public short KarakterGenisligi { get; set; }
    public YaziciKarakterKumesi KarakterKumesi { get; set; }
    public string? UstBilgi { get; set; }
    public string? AltBilgi { get; set; }
    public bool VarsayilanMi { get; set; }
    public bool OtomatikMutfakFisi { get; set; }
    public bool OtomatikOdemeFisi { get; set; }
    public bool Aktif { get; set; }
}
