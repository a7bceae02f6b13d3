/*
 * One recipe line linking a product to a stock item with a quantity. Birim is nullable, so the
 * unit may be left unset, and Aktif defaults to true.
 */
using System.ComponentModel.DataAnnotations;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests
{
    public class UrunReceteReq : MellanexDto
    {
        public Guid UrunId { get; set; }
        public Guid StokKalemId { get; set; }
        public decimal Miktar { get; set; }
        public StokBirim? Birim { get; set; }
        public bool Aktif { get; set; } = true;
    }
}
