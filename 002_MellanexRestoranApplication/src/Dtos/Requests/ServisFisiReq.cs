/*
 * Carries one service ticket tied to a Cari by id, with an optional personnel id, subject,
 * equipment, fault text, status, arrival and optional delivery dates, and a fee.
 */
using System.ComponentModel.DataAnnotations;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests
{
    public class ServisFisiReq : MellanexDto
    {
        public Guid CariId { get; set; }
        public Guid? PersonelId { get; set; }

        /// <summary>Teknik servis konusu.</summary>
        public string Konu { get; set; } = string.Empty;

        public string? Ekipman { get; set; }

        /// <summary>Müşterinin şikayeti.</summary>
        public string? ArizaAciklama { get; set; }

        /// <summary>
        /// An omitted status starts as ServisDurumu.Acik, and Aktif likewise defaults to true.
        /// </summary>
        public ServisDurumu Durum { get; set; } = ServisDurumu.Acik;
        /// <summary>
        /// GelisTarihi is non-nullable, so a body without it binds as DateTime.MinValue, not null.
        /// </summary>
        public DateTime GelisTarihi { get; set; }
        public DateTime? TeslimTarihi { get; set; }
        public decimal Ucret { get; set; }
        public string? Aciklama { get; set; }
        public bool Aktif { get; set; } = true;
    }
}
