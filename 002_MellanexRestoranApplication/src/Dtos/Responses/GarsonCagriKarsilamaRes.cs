/*
 * Small reply with a string CagriId rather than a Guid, a GarsonAdi and a KendisiMi flag.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class GarsonCagriKarsilamaRes : MellanexDto
{
    public string CagriId { get; set; } = string.Empty;

    public string GarsonAdi { get; set; } = string.Empty;

    public bool KendisiMi { get; set; }
}
