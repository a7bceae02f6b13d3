/*
 * Carries one notification with its type code and type name, title, body, optional data string,
 * read and push-sent flags and date. It does not derive from MellanexDto, although it has an Id.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;

using IMellanexIdDto = Mellanex.Restoran.Application.Dtos.Common.IMellanexIdDto;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>
/// Personel bildirim — inbox satırı.
/// </summary>
public class PersonelBildirimRes
{
    public Guid Id { get; set; }
    public string Tur { get; set; } = string.Empty;
    public string TurAdi { get; set; } = string.Empty;
    public string Baslik { get; set; } = string.Empty;
    public string Govde { get; set; } = string.Empty;
    public string? Veri { get; set; }
    public bool OkunduMu { get; set; }
    public bool PushGonderildiMi { get; set; }
    public DateTime Tarih { get; set; }
}
