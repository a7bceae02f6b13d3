/*
 * Standalone option group and option payloads. A group attaches to a product by UrunId and has
 * required and multi-select flags and minimum and maximum selection counts. An option attaches to
 * a group by GrupId and has an extra price.
 */
using System.ComponentModel.DataAnnotations;
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests
{
    public class UrunSecenekGrubuReq : MellanexDto
    {
        public Guid UrunId { get; set; }
        public string Ad { get; set; } = string.Empty;
        public bool Zorunlu { get; set; }
        public bool CokluSecim { get; set; }
        public short EnAzSecim { get; set; }
        public short EnCokSecim { get; set; }
        public short Sira { get; set; }
        public bool Aktif { get; set; } = true;
    }

    public class UrunSecenekReq : MellanexDto
    {
        public Guid GrupId { get; set; }
        public string Ad { get; set; } = string.Empty;
        public decimal EkFiyat { get; set; }
        public short Sira { get; set; }
        public bool Aktif { get; set; } = true;
    }
}
