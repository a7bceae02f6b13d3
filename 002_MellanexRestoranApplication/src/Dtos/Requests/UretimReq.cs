/*
 * Production requests. An order names a finished stock item, a quantity and a date, and starts as
 * UretimDurumu.Planlandi. Each component line points at an order by UretimEmriId and names a stock
 * item and quantity.
 */
using System.ComponentModel.DataAnnotations;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests
{
    public class UretimBilesenReq : MellanexDto
    {
        public Guid UretimEmriId { get; set; }
        public Guid StokKalemId { get; set; }
        public decimal Miktar { get; set; }
        public bool Aktif { get; set; } = true;
    }

    public class UretimEmriReq : MellanexDto
    {
        public Guid MamulStokKalemId { get; set; }
        public decimal Miktar { get; set; }
        public DateTime Tarih { get; set; }
        public string? Aciklama { get; set; }
        public UretimDurumu Durum { get; set; } = UretimDurumu.Planlandi;
        public bool Aktif { get; set; } = true;
    }
}
