/*
 * Pairs a StokSayimiRes summary, created empty by default, with a list of StokSayimFarkiRes rows.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class StokSayimiDetayRes : MellanexDto
{
    public StokSayimiRes Ozet { get; set; } = new();
    public List<StokSayimFarkiRes> Satirlar { get; set; } = new();
}
