/*
 * Reports the result of applying a period close as a list of voucher ids and a list of voucher
 * numbers, each starting empty.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;
using IMellanexIdDto = Mellanex.Restoran.Application.Dtos.Common.IMellanexIdDto;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class DonemKapanisUygulamaRes
{
    public List<Guid> FisIdleri { get; set; } = new();
    public List<string> FisNolar { get; set; } = new();
}
