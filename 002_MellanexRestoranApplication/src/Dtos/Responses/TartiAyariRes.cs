/*
 * Response for one TartiAyari entry: a TartiMarkasi, two short HaneSayisi values, two int Bolen
 * values, AgirlikOneki and FiyatOneki strings that start empty, a nullable Adres with Port, and
 * two flags.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class TartiAyariRes : MellanexDto, IMellanexIdDto {
    public Guid Id { get; set; }
    public string Ad { get; set; } = string.Empty;
    public TartiMarkasi Marka { get; set; }
    public short PluHaneSayisi { get; set; }
    public short VeriHaneSayisi { get; set; }
    /// <summary>
    /// The numeric fields have no initializer and read 0 until the mapper fills them.
    /// </summary>
    public int AgirlikBoleni { get; set; }
    public int FiyatBoleni { get; set; }
    public string AgirlikOneki { get; set; } = string.Empty;
    public string FiyatOneki { get; set; } = string.Empty;
    public string? Adres { get; set; }
    public int Port { get; set; }
    public bool VarsayilanMi { get; set; }
    public bool Aktif { get; set; }
}
