/*
 * One contract for a Cari, with a title, period, status, start date, optional end date and amount.
 * Omitted fields default to a monthly period, SozlesmeDurumu.Aktif and Aktif = true.
 */
using System.ComponentModel.DataAnnotations;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests
{
    public class SozlesmeReq : MellanexDto
    {
        public Guid CariId { get; set; }
        public string Baslik { get; set; } = string.Empty;
        public SozlesmePeriyodu Periyot { get; set; } = SozlesmePeriyodu.Aylik;
        public SozlesmeDurumu Durum { get; set; } = SozlesmeDurumu.Aktif;
        public DateTime BaslangicTarihi { get; set; }
        public DateTime? BitisTarihi { get; set; }
        public decimal Tutar { get; set; }
        public string? Aciklama { get; set; }
        public bool Aktif { get; set; } = true;
    }
}
