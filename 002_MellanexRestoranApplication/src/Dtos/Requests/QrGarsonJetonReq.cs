/*
 * Names a MasaId and an integer GecerlilikDakikasi, which is zero when omitted.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class QrGarsonJetonReq : MellanexDto
{
    public Guid MasaId { get; set; }
    public int GecerlilikDakikasi { get; set; }
}
