/*
 * A branch-specific price for one product. SubeId is nullable, so a price can be sent without
 * naming a branch, while UrunId is required by type.
 */
using System.ComponentModel.DataAnnotations;
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests
{
    public class SubeUrunFiyatReq : MellanexDto
    {
        public Guid? SubeId { get; set; }
        public Guid UrunId { get; set; }
        public decimal Fiyat { get; set; }
        public bool Aktif { get; set; } = true;
    }
}
