/*
 * Request shapes for a stock count: starting a named count with an optional date, entering a
 * counted quantity for one stock item, and passing a list of stock item ids. Kip defaults to
 * SayimGirisKipi.Degistir when the body omits it.
 */
using System.ComponentModel.DataAnnotations;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests
{
    public class SayimBaslatReq : MellanexDto
    {
        public string Ad { get; set; } = string.Empty;
        public DateTime? SayimTarihi { get; set; }
        public string? Aciklama { get; set; }
    }

    public class SayimGirisReq : MellanexDto
    {
        public Guid StokKalemId { get; set; }
        public decimal Miktar { get; set; }
        public SayimGirisKipi Kip { get; set; } = SayimGirisKipi.Degistir;
    }

    public class SayimEksikReq : MellanexDto
    {
        public List<Guid> StokKalemIdleri { get; set; } = new();
    }
}
