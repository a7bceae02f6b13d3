/*
 * Moves an amount on a date from a source to a target. Each side is given as an optional cash-box
 * id or bank id, and all four ids are nullable.
 */
using System.ComponentModel.DataAnnotations;
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests
{
    public class VirmanReq : MellanexDto
    {
        public DateTime Tarih { get; set; }
        public decimal Tutar { get; set; }
        public Guid? KaynakKasaId { get; set; }
        public Guid? KaynakBankaId { get; set; }
        public Guid? HedefKasaId { get; set; }
        public Guid? HedefBankaId { get; set; }
        public string? Aciklama { get; set; }
        public bool Aktif { get; set; } = true;
    }
}
