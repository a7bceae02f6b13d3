/*
 * Holds a credit wallet and one of its movements as id-bearing DTOs; every amount is an int, and
 * each movement records a balance before and after beside its Miktar.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class KontorCuzdaniRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public KontorSahipTipi SahipTipi { get; set; }
    public int Bakiye { get; set; }
    public int DusukBakiyeEsigi { get; set; }
    public DateTime? SonKullanma { get; set; }
}

public class KontorHareketRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public KontorHareketTuru Tur { get; set; }
    public int Miktar { get; set; }
    public Guid? BelgeId { get; set; }
    public string? Aciklama { get; set; }
    public DateTime Tarih { get; set; }
    /// <summary>
    /// Neither balance is derived from Miktar here; both hold whatever was assigned.
    /// </summary>
    public int OncekiBakiye { get; set; }
    public int SonrakiBakiye { get; set; }
}
