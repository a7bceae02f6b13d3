/*
 * Pairs the Guid and long receipt number of the newly created return with those of its source, and
 * adds the decimal IadeTutari and a StokaGeriAlindi flag that stays false unless set.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>Yeni iade adisyonu oluşturulduktan sonra dönen sonuç.</summary>
public class IadeSonucRes : MellanexDto
{
    public Guid IadeAdisyonId { get; set; }
    public long IadeFisNo { get; set; }
    public Guid KaynakAdisyonId { get; set; }
    public long KaynakFisNo { get; set; }
    public decimal IadeTutari { get; set; }

    public bool StokaGeriAlindi { get; set; }
}
