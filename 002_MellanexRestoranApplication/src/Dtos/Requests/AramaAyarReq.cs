/*
 * Settings request with an Etkin flag, a BaglantiTipi and two booleans; unlike most requests here,
 * it does not derive from MellanexDto.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class AramaAyarReq
{
    public bool Etkin { get; set; }
    public AramaBaglantiTipi BaglantiTipi { get; set; }
    public bool RehberAdiniKullan { get; set; }

    /// <summary>
    /// Evet ise anahtar yenilenmesi istenir.
    /// </summary>
    public bool AnahtarYenile { get; set; }
}
